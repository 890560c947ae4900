/*
 * Turns DataRows into AnalyseReport and ReportConditDefine objects, copying columns by name as
 * text and mapping DBNull flags to defaults.
 */
namespace ERP.Win.ReportFilter
{
    using System;
    using System.Data;

    internal class ReportFilterEntity
    {
        public AnalyseReport CreateAnalyseReport(DataRow row, string analyseReportGuid)
        {
            string sqlString = row["SqlString"].ToString();
            // Only the first marker is removed, together with the text from it through the next
            // comma; for example "SELECT [分组依据字段名和标题] AS G, Qty FROM T" becomes "SELECT  Qty FROM
            // T".
            if (sqlString.Contains("[分组依据字段名和标题]"))
            {
                int markerIndex = sqlString.IndexOf("[分组依据字段名和标题]");
                int commaIndex = sqlString.IndexOf(',', markerIndex + 1);
                sqlString = sqlString.Substring(0, markerIndex) + sqlString.Substring(commaIndex + 1, sqlString.Length - commaIndex - 1);
            }
            return new AnalyseReport { Guid = analyseReportGuid, Code = row["Code"].ToString(), Name = row["Name"].ToString(), FilterString = row["FilterString"].ToString(), SqlString = sqlString, SqlString2 = row["SqlString2"].ToString() };
        }

        public ReportConditDefine CreateReportConditDefine(DataRow row)
        {
            // Every column named here must exist in the row or the indexer throws; flag columns
            // are checked against DBNull before Convert so null reads as false or 0.
            return new ReportConditDefine { Guid = row["Guid"].ToString(), AnalseReportGuid = row["AnalyseReportGuid"].ToString(), ConditDefine = row["ConditDefine"].ToString(), GroupCondit = row["GroupCondit"].ToString(), BillState = row["BillState"].ToString(), IsGroupSum = (row["IsGroupSum"] != DBNull.Value) && Convert.ToBoolean(row["IsGroupSum"]), IsDateVisible = (row["IsDateVisible"] == DBNull.Value) ? 0 : Convert.ToInt32(row["IsDateVisible"]), IsShowBillDate = (row["ShowBillDate"] != DBNull.Value) && Convert.ToBoolean(row["ShowBillDate"]), IsShowAuditingDate = (row["ShowAuditingDate"] != DBNull.Value) && Convert.ToBoolean(row["ShowAuditingDate"]), IsShowOKDate = (row["ShowOKDate"] != DBNull.Value) && Convert.ToBoolean(row["ShowOKDate"]) };
        }
    }
}
