// Stand-in for the framework's data-select box Romens.Common.Win.Controls.RmText: a caption and a
// text box where the user types the wanted key values (the SelectGuid column of DataSelectType),
// comma-separated.
namespace Romens.Common.Win.Controls
{
    using System;
    using System.Windows.Forms;
    using Romens.RCP.NET;

    public enum emTextBoxType
    {
        RmTextList
    }

    public enum emRefreshType
    {
        All
    }

    public class RmText : UserControl
    {
        private Label lblCaption;
        private TextBox txtValue;
        private string facadeURL = string.Empty;
        private emLinkType linkType = emLinkType.RemotingTcp;
        private string dataSelectType = string.Empty;
        private emTextBoxType type = emTextBoxType.RmTextList;
        private emRefreshType refreshType = emRefreshType.All;
        private bool isSpaceAllSelect = false;
        private int multiSelectStyle = 0;
        private string selectGuid = string.Empty;

        public RmText()
        {
            this.lblCaption = new Label();
            this.lblCaption.Dock = DockStyle.Left;
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtValue = new TextBox();
            this.txtValue.Dock = DockStyle.Fill;
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblCaption);
            this.Height = 22;
        }

        public string Caption
        {
            get { return this.lblCaption.Text; }
            set { this.lblCaption.Text = value; }
        }

        public int CaptionWidth
        {
            get { return this.lblCaption.Width; }
            set { this.lblCaption.Width = value; }
        }

        /// <summary>
        /// 选中的值,逗号分隔;没有时为空串
        /// </summary>
        public string GUID
        {
            get { return string.Join(",", this.txtValue.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)); }
            set { this.txtValue.Text = value; }
        }

        public void RefreshText(string guids)
        {
            this.txtValue.Text = guids;
        }

        public string FacadeURL
        {
            get { return this.facadeURL; }
            set { this.facadeURL = value; }
        }

        public emLinkType LinkType
        {
            get { return this.linkType; }
            set { this.linkType = value; }
        }

        public string DataSelectType
        {
            get { return this.dataSelectType; }
            set { this.dataSelectType = value; }
        }

        public emTextBoxType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public emRefreshType RefreshType
        {
            get { return this.refreshType; }
            set { this.refreshType = value; }
        }

        public bool IsSpaceAllSelect
        {
            get { return this.isSpaceAllSelect; }
            set { this.isSpaceAllSelect = value; }
        }

        public int MultiSelectStyle
        {
            get { return this.multiSelectStyle; }
            set { this.multiSelectStyle = value; }
        }

        public string SelectGuid
        {
            get { return this.selectGuid; }
            set { this.selectGuid = value; }
        }
    }
}
