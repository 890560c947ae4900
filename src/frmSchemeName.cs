namespace ERP.Win.ReportFilter
{
    using System;
    using Romens.Common.Win;

    /// <summary>
    /// 方案名称
    /// </summary>
    internal class frmSchemeName : FormBase
    {
        private string schemeName = string.Empty;
        private string reportGuid = string.Empty;
        private string schemeGuid = string.Empty;

        public string SchemeName
        {
            get { return this.schemeName; }
            set { this.schemeName = value; }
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
    }
}
