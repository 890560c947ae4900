namespace ERP.Win.ReportFilter
{
    using System;
    using Romens.Common.Win;

    /// <summary>
    /// 方案授权
    /// </summary>
    internal class frmSchemeRight : FormBase
    {
        private string analsyeReortGuid = string.Empty;
        private bool isHasRight = false;

        public string AnalsyeReortGuid
        {
            get { return this.analsyeReortGuid; }
            set { this.analsyeReortGuid = value; }
        }

        public bool IsHasRight
        {
            get { return this.isHasRight; }
            set { this.isHasRight = value; }
        }
    }
}
