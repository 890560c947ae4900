// Part of the stand-in for the ERP application server: the "ReportFilter" facade over the
// server's SQLite database. The current operator is the userGuid of the call.
namespace Romens.RCP.NET
{
    using System;
    using System.Collections;
    using System.Data;

    internal class ReportFilterFacade
    {
        private ServerDatabase db;
        private string userGuid;

        public ReportFilterFacade(ServerDatabase db, string userGuid)
        {
            this.db = db;
            this.userGuid = userGuid;
        }

        public DataSet GetAnalayseReport(object reportGuid)
        {
            DataSet ds = new DataSet();
            this.AddTable(ds, "AnalyseReport", "select Guid, Code, Name, FilterString, SqlString, SqlString2, PageSize, IsNotZip from AnalyseReport where Guid = @Guid", "@Guid", reportGuid);
            this.AddTable(ds, "AnalyseReportConditDefine", "select Guid, AnalyseReportGuid, ConditDefine, GroupCondit, BillState, IsGroupSum, IsDateVisible, ShowBillDate, ShowAuditingDate, ShowOKDate from AnalyseReportConditDefine where AnalyseReportGuid = @Guid", "@Guid", reportGuid);
            return ds;
        }

        public DataTable GetSelectGuid(object conditDefineGuid)
        {
            return this.db.Fill("select DataSelectType, SelectGuid from ConditSelectGuid where ConditDefineGuid = @Guid", "@Guid", conditDefineGuid);
        }

        /// <summary>
        /// [0]报表的全部方案,[1]这些方案的授权,[2]当前操作员所在的组
        /// </summary>
        public DataSet GetSchemeBaseInfo(object reportGuid)
        {
            DataSet ds = new DataSet();
            this.AddTable(ds, "FilterScheme", "select Guid, Name, OperatorGuid, @User as CurOperatorGuid from FilterScheme where AnalyseReportGuid = @Guid order by rowid", "@Guid", reportGuid, "@User", this.userGuid);
            this.AddTable(ds, "FilterSchemeRight", "select r.FilterSchemeGuid, r.IsGroup, r.OperatorGroupGuid from FilterSchemeRight r join FilterScheme s on s.Guid = r.FilterSchemeGuid where s.AnalyseReportGuid = @Guid", "@Guid", reportGuid);
            this.AddTable(ds, "OperatorGroup", "select GroupGuid from OperatorGroupMember where OperatorGuid = @User", "@User", this.userGuid);
            return ds;
        }

        public DataSet GetFilterScheme(object schemeGuid)
        {
            DataSet ds = new DataSet();
            this.AddTable(ds, "FilterScheme", "select Guid, Name, AnalyseReportGuid, OperatorGuid from FilterScheme where Guid = @Guid", "@Guid", schemeGuid);
            this.AddTable(ds, "FilterSchemeDetail", "select FKey, FValue, FType from FilterSchemeDetail where FilterSchemeGuid = @Guid order by rowid", "@Guid", schemeGuid);
            this.AddTable(ds, "FilterSchemeField", "select Guid, FieldName, FieldDescription, OrderIndex, IsVisible from FilterSchemeField where FilterSchemeGuid = @Guid order by OrderIndex", "@Guid", schemeGuid);
            return ds;
        }

        /// <summary>
        /// 保存方案(FTYPE 0新增,1更新)及其明细和显示字段
        /// </summary>
        public bool SaveFilterScheme(Hashtable ht)
        {
            string schemeGuid = ht["SCHEMEGUID"].ToString();
            if (Convert.ToInt32(ht["FTYPE"]) == 0)
            {
                this.db.Execute("insert into FilterScheme (Guid, Name, AnalyseReportGuid, OperatorGuid) values (@Guid, @Name, @Report, @User)", "@Guid", schemeGuid, "@Name", ht["SCHEMENAME"], "@Report", ht["REPORTGUID"], "@User", this.userGuid);
            }
            else
            {
                this.db.Execute("update FilterScheme set Name = @Name where Guid = @Guid", "@Guid", schemeGuid, "@Name", ht["SCHEMENAME"]);
            }
            this.db.Execute("delete from FilterSchemeDetail where FilterSchemeGuid = @Guid", "@Guid", schemeGuid);
            this.db.Execute("delete from FilterSchemeField where FilterSchemeGuid = @Guid", "@Guid", schemeGuid);
            foreach (DataRow row in ((DataTable)ht["SCHEMEDETAILTABLE"]).Rows)
            {
                this.db.Execute("insert into FilterSchemeDetail (FilterSchemeGuid, FKey, FValue, FType) values (@Guid, @FKey, @FValue, @FType)", "@Guid", schemeGuid, "@FKey", row["FKey"], "@FValue", row["FValue"], "@FType", row["FType"]);
            }
            foreach (DataRow row in ((DataTable)ht["SCHEMEFIELDTABLE"]).Rows)
            {
                this.db.Execute("insert into FilterSchemeField (FilterSchemeGuid, Guid, FieldName, FieldDescription, OrderIndex, IsVisible) values (@Scheme, @Guid, @FieldName, @FieldDescription, @OrderIndex, @IsVisible)", "@Scheme", schemeGuid, "@Guid", row["Guid"], "@FieldName", row["FieldName"], "@FieldDescription", row["FieldDescription"], "@OrderIndex", row["OrderIndex"], "@IsVisible", row["IsVisible"]);
            }
            return true;
        }

        public bool DeleteFilterScheme(object schemeGuid)
        {
            foreach (string table in new string[] { "FilterSchemeDetail", "FilterSchemeField", "FilterSchemeRight" })
            {
                this.db.Execute("delete from " + table + " where FilterSchemeGuid = @Guid", "@Guid", schemeGuid);
            }
            this.db.Execute("delete from FilterScheme where Guid = @Guid", "@Guid", schemeGuid);
            return true;
        }

        /// <summary>
        /// 报表是否有方案授权给了其他用户
        /// </summary>
        public bool IsRightOther(object reportGuid)
        {
            return Convert.ToInt32(this.db.Scalar("select count(*) from FilterSchemeRight r join FilterScheme s on s.Guid = r.FilterSchemeGuid where s.AnalyseReportGuid = @Guid", "@Guid", reportGuid)) > 0;
        }

        public int GetReportPageSize(object reportGuid)
        {
            object size = this.db.Scalar("select PageSize from AnalyseReport where Guid = @Guid", "@Guid", reportGuid);
            return size == null ? 0 : Convert.ToInt32(size);
        }

        public Hashtable GetReportDataSourceAndSQL(Hashtable ht)
        {
            string sql = this.GetReportSql(ht);
            Hashtable result = new Hashtable();
            result.Add("DataTable", this.GetPage(sql, ht));
            result.Add("SQL", sql);
            return result;
        }

        public DataTable GetReportDataSource(Hashtable ht)
        {
            return this.GetPage(this.GetReportSql(ht), ht);
        }

        /// <summary>
        /// 替换条件定义的分组依据
        /// </summary>
        public bool UpdateGroupCondit(Hashtable ht)
        {
            this.db.Execute("update AnalyseReportConditDefine set GroupCondit = @GroupCondit where Guid = @Guid", "@Guid", ht["GUID"], "@GroupCondit", ht["GROUPCONDIT"]);
            return true;
        }

        /// <summary>
        /// 报表的其他方案是否已有该名称
        /// </summary>
        public bool IsExistSchemeName(Hashtable ht)
        {
            return this.db.Scalar("select 1 from FilterScheme where AnalyseReportGuid = @Report and Name = @Name and Guid <> @Guid", "@Report", ht["REPORTGUID"], "@Name", ht["SCHEMENAME"], "@Guid", Convert.ToString(ht["SCHEMEGUID"])) != null;
        }

        public DataSet GetSchemeRight(object reportGuid)
        {
            DataSet ds = new DataSet();
            this.AddTable(ds, "FilterScheme", "select Guid, Name, OperatorGuid from FilterScheme where AnalyseReportGuid = @Guid order by rowid", "@Guid", reportGuid);
            this.AddTable(ds, "Operator", "select Guid, Name from Operator order by Code");
            this.AddTable(ds, "OperatorGroup", "select Guid, Name from OperatorGroup order by Name");
            this.AddTable(ds, "FilterSchemeRight", "select r.FilterSchemeGuid, r.IsGroup, r.OperatorGroupGuid from FilterSchemeRight r join FilterScheme s on s.Guid = r.FilterSchemeGuid where s.AnalyseReportGuid = @Guid", "@Guid", reportGuid);
            return ds;
        }

        /// <summary>
        /// 以RIGHTTABLE(IsGroup, OperatorGroupGuid)替换方案的授权
        /// </summary>
        public bool SaveSchemeRight(Hashtable ht)
        {
            this.db.Execute("delete from FilterSchemeRight where FilterSchemeGuid = @Guid", "@Guid", ht["SCHEMEGUID"]);
            foreach (DataRow row in ((DataTable)ht["RIGHTTABLE"]).Rows)
            {
                this.db.Execute("insert into FilterSchemeRight (FilterSchemeGuid, IsGroup, OperatorGroupGuid) values (@Guid, @IsGroup, @OperatorGroupGuid)", "@Guid", ht["SCHEMEGUID"], "@IsGroup", row["IsGroup"], "@OperatorGroupGuid", row["OperatorGroupGuid"]);
            }
            return true;
        }

        /// <summary>
        /// 报表SQL:替换分组依据和过滤条件标记
        /// </summary>
        private string GetReportSql(Hashtable ht)
        {
            string sql = Convert.ToString(this.db.Scalar("select SqlString from AnalyseReport where Guid = @Guid", "@Guid", ht["REPORTGUID"]));
            sql = sql.Replace("[分组依据字段名和标题]", Convert.ToString(ht["GROUPCONDITCAPTION"]));
            sql = sql.Replace("[分组依据字段名]", Convert.ToString(ht["GROUPCONDIT"]));
            return sql.Replace("[过滤条件]", ht["CONDITDEFINE"] + " " + ht["BILLSTATE"] + " " + ht["FILTERINFO"]);
        }

        /// <summary>
        /// PAGESIZE大于0时取第PAGEINDEX页
        /// </summary>
        private DataTable GetPage(string sql, Hashtable ht)
        {
            if (Convert.ToInt32(ht["PAGESIZE"]) > 0)
            {
                sql = "select * from (" + sql + ") limit @PAGESIZE offset @PAGESIZE * @PAGEINDEX";
            }
            return this.db.FillWith(sql, ht);
        }

        private void AddTable(DataSet ds, string tableName, string sql, params object[] pairs)
        {
            DataTable dt = this.db.Fill(sql, pairs);
            dt.TableName = tableName;
            ds.Tables.Add(dt);
        }
    }
}
