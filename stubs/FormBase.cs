// Stand-in for the framework's Romens.Common.Win.FormBase, the base of the client's forms:
// connection settings, form parameters, rights and message boxes.
namespace Romens.Common.Win
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using Romens.Common;
    using Romens.RCP.NET;

    public enum emMessageButton
    {
        YESNO,
        YesNo
    }

    public enum emMessageType
    {
        Question
    }

    public enum emMessageResult
    {
        YES,
        No,
        Abort
    }

    public class FormBase : Form
    {
        /// <summary>
        /// 设置后,消息不再弹出MessageBox,而是交给它处理并取它的回答
        /// </summary>
        public static Func<string, emMessageResult> MessageHook = null;

        protected string formParas = string.Empty;
        protected string rightModelGuid = string.Empty;
        protected string rightModelCode = string.Empty;
        protected string netInfo = string.Empty;
        private string facadeURL = string.Empty;
        private emLinkType linkType = emLinkType.RemotingTcp;
        private Form mdiForm = null;

        public FormBase()
        {
            this.KeyPreview = true;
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

        public string FormParas
        {
            get { return this.formParas; }
            set { this.formParas = value; }
        }

        public string RightModelGuid
        {
            get { return this.rightModelGuid; }
            set { this.rightModelGuid = value; }
        }

        public string RightModelCode
        {
            get { return this.rightModelCode; }
            set { this.rightModelCode = value; }
        }

        public string NetInfo
        {
            get { return this.netInfo; }
            set { this.netInfo = value; }
        }

        public Form MDIForm
        {
            get { return this.mdiForm; }
            set { this.mdiForm = value; }
        }

        public void ShowMessage(string text)
        {
            if (MessageHook != null)
            {
                MessageHook(text);
            }
            else
            {
                MessageBox.Show(text, this.Text);
            }
        }

        public emMessageResult ShowMessage(string text, emMessageButton button)
        {
            return this.ShowMessage(text, button, emMessageType.Question);
        }

        public emMessageResult ShowMessage(string text, emMessageButton button, emMessageType type)
        {
            if (MessageHook != null)
            {
                return MessageHook(text);
            }
            return MessageBox.Show(text, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes ? emMessageResult.YES : emMessageResult.No;
        }

        /// <summary>
        /// 当前操作员是否有权限模型中的该项权限(向服务端查询)
        /// </summary>
        public bool GetRightValue(string rightModelGuid, string rightText)
        {
            Hashtable ht = new Hashtable();
            ht.Add("RightModelGuid", rightModelGuid);
            ht.Add("RightText", rightText);
            NetAccesser na = new NetAccesser(this.FacadeURL, this.LinkType);
            object result = na.DoPostBack("Right", PublicString.UserGuid, "HasRight", ht);
            if (na.HasError)
            {
                throw na.Error;
            }
            return Convert.ToBoolean(result);
        }
    }
}
