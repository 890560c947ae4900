// Part of the stand-in for the ERP application server: the "Right" facade, the operators'
// rights in a right model.
namespace Romens.RCP.NET
{
    using System.Collections;
    using System.Data;
    using System.Text;

    internal class RightFacade
    {
        private ServerDatabase db;
        private string userGuid;

        public RightFacade(ServerDatabase db, string userGuid)
        {
            this.db = db;
            this.userGuid = userGuid;
        }

        /// <summary>
        /// 当前操作员的权限串,按权限模型中的顺序每项一位'0'或'1';模型没有权限项时为null
        /// </summary>
        public string GetOperatorRightString(Hashtable ht)
        {
            DataTable dt = this.db.Fill("select exists (select 1 from OperatorRight o where o.OperatorGuid = @User and o.RightModelGuid = i.RightModelGuid and o.RightText = i.RightText) as HasRight from RightItem i where i.RightModelGuid = @Model order by i.OrderIndex", "@User", this.userGuid, "@Model", ht["RightModelGuid"]);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            StringBuilder rights = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                rights.Append(row[0].ToString() == "1" ? '1' : '0');
            }
            return rights.ToString();
        }

        /// <summary>
        /// 当前操作员是否有权限模型中名为RightText的权限
        /// </summary>
        public bool HasRight(Hashtable ht)
        {
            return this.db.Scalar("select 1 from OperatorRight where OperatorGuid = @User and RightModelGuid = @Model and RightText = @Text", "@User", this.userGuid, "@Model", ht["RightModelGuid"], "@Text", ht["RightText"]) != null;
        }
    }
}
