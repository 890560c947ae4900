// Part of the stand-in for the ERP application server: the "RCP" facade.
namespace Romens.RCP.NET
{
    internal class RCPFacade
    {
        private ServerDatabase db;

        public RCPFacade(ServerDatabase db, string userGuid)
        {
            this.db = db;
        }

        /// <summary>
        /// 返回第一行第一列的值,没有时为null
        /// </summary>
        public object GetValue(object sql)
        {
            return this.db.Scalar(sql.ToString());
        }
    }
}
