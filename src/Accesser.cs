namespace ERP.Win.ReportFilter
{
    using Romens.Common;
    using Romens.RCP.NET;

    /// <summary>
    /// Wraps calls to the "ReportFilter" facade, sending the current user's guid with each one.
    /// </summary>
    internal class Accesser
    {
        private string ExecFacadeName = "ReportFilter";
        private NetAccesser accesser = null;

        public Accesser(string FacadeURL, emLinkType LinkType)
        {
            this.accesser = new NetAccesser(FacadeURL, LinkType);
        }

        public object ExecMethod(string methodName, object param)
        {
            object obj2 = this.accesser.DoPostBack(this.ExecFacadeName, PublicString.UserGuid, methodName, param, 0x708, true);
            // A server-side failure is thrown here rather than returned, so callers never get a
            // result alongside an error.
            if (this.accesser.HasError)
                throw this.accesser.Error;
            return obj2;
        }

        /// <summary>
        /// Same as the two-argument overload, except the caller chooses isZip; the other overloads
        /// always pass true.
        /// </summary>
        public object ExecMethod(string methodName, object param, bool isZip)
        {
            object obj2 = this.accesser.DoPostBack(this.ExecFacadeName, PublicString.UserGuid, methodName, param, 0x708, isZip);
            if (this.accesser.HasError)
                throw this.accesser.Error;
            return obj2;
        }

        public object ExecMethod(string methodName)
        {
            object obj2 = this.accesser.DoPostBack(this.ExecFacadeName, PublicString.UserGuid, methodName, null, 0x708, true);
            if (this.accesser.HasError)
                throw this.accesser.Error;
            return obj2;
        }
    }
}
