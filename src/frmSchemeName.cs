/*
 * Asks for a filter scheme's name and closes with OK only when the trimmed name is not empty and
 * the IsExistSchemeName call returns false. The caller sets ReportGuid, SchemeGuid and the
 * inherited FacadeURL and LinkType before showing the dialog, and reads SchemeName after an OK.
 */
namespace ERP.Win.ReportFilter
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using Romens.Common.Win;

    /// <summary>
    /// 方案名称
    /// </summary>
    internal class frmSchemeName : FormBase
    {
        private Label lblSchemeName;
        private TextBox txtSchemeName;
        private Button btnOK;
        private Button btnCancel;
        private string reportGuid = string.Empty;
        private string schemeGuid = string.Empty;

        public string SchemeName
        {
            get { return this.txtSchemeName.Text.Trim(); }
            set { this.txtSchemeName.Text = value; }
        }

        public string ReportGuid
        {
            get { return this.reportGuid; }
            set { this.reportGuid = value; }
        }

        public string SchemeGuid
        {
            get { return this.schemeGuid; }
            set { this.schemeGuid = value; }
        }

        public frmSchemeName()
        {
            this.InitializeComponent();
            // Only OK is wired here, because it must validate before closing; Cancel closes
            // through its own DialogResult.
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        /// <summary>
        /// 确定:方案名称不能为空,也不能与报表的其他方案重名
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Input of only spaces counts as empty too, since SchemeName trims.
                if (this.SchemeName == string.Empty)
                {
                    this.ShowMessage("方案名称不能为空.");
                    return;
                }
                Hashtable ht = new Hashtable();
                ht.Add("ReportGuid".ToUpper(), this.reportGuid);
                ht.Add("SchemeGuid".ToUpper(), this.schemeGuid);
                ht.Add("SchemeName".ToUpper(), this.SchemeName);
                // A true result keeps the dialog open. Any exception from the call goes to the
                // catch below, which shows its message and leaves the dialog open.
                if (Convert.ToBoolean(new Accesser(this.FacadeURL, this.LinkType).ExecMethod("IsExistSchemeName", ht)))
                {
                    this.ShowMessage("方案名称已经存在.");
                    return;
                }
                // Setting DialogResult closes the modal dialog with OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                this.ShowMessage(err.Message);
            }
        }

        private void InitializeComponent()
        {
            this.lblSchemeName = new Label();
            this.txtSchemeName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblSchemeName.AutoSize = true;
            this.lblSchemeName.Location = new System.Drawing.Point(12, 19);
            this.lblSchemeName.Name = "lblSchemeName";
            this.lblSchemeName.Text = "方案名称:";
            this.txtSchemeName.Location = new System.Drawing.Point(80, 15);
            this.txtSchemeName.MaxLength = 50;
            this.txtSchemeName.Name = "txtSchemeName";
            this.txtSchemeName.Size = new System.Drawing.Size(200, 21);
            this.btnOK.Location = new System.Drawing.Point(122, 50);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 25);
            this.btnOK.Text = "确定(&O)";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(203, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 25);
            this.btnCancel.Text = "取消(&C)";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(296, 88);
            this.Controls.Add(this.lblSchemeName);
            this.Controls.Add(this.txtSchemeName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSchemeName";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "方案名称";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
