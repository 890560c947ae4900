/*
 * Sends named method calls to the fixed "ReportFilter" facade through one NetAccesser, tagging
 * each with PublicString.UserGuid; after every call HasError is checked and Error rethrown, so
 * callers get either a result or an exception.
 */
namespace ERP.Win.ReportFilter
{
    using Romens.Common;
    using Romens.RCP.NET;

    internal class Accesser
    {
        /// <summary>
        /// Facade name shared by all three overloads.
        /// </summary>
        private string ExecFacadeName = "ReportFilter";
        private NetAccesser accesser = null;

        public Accesser(string FacadeURL, emLinkType LinkType)
        {
            this.accesser = new NetAccesser(FacadeURL, LinkType);
        }

        /// <summary>
        /// Passes true for the final DoPostBack flag, which the next overload exposes to the caller
        /// as isZip.
        /// </summary>
        public object ExecMethod(string methodName, object param)
        {
            object result = this.accesser.DoPostBack(this.ExecFacadeName, PublicString.UserGuid, methodName, param, 1800, true);
            if (this.accesser.HasError)
                throw this.accesser.Error;
            return result;
        }

        public object ExecMethod(string methodName, object param, bool isZip)
        {
            object result = this.accesser.DoPostBack(this.ExecFacadeName, PublicString.UserGuid, methodName, param, 1800, isZip);
            if (this.accesser.HasError)
                throw this.accesser.Error;
            return result;
        }

        /// <summary>
        /// Sends null as the parameter object.
        /// </summary>
        public object ExecMethod(string methodName)
        {
            object result = this.accesser.DoPostBack(this.ExecFacadeName, PublicString.UserGuid, methodName, null, 1800, true);
            if (this.accesser.HasError)
                throw this.accesser.Error;
            return result;
        }
    }
}
