namespace ERP.Win.ReportFilter
{
    using System;
    using System.Data;

    internal class ReportFilterEntity
    {
        public AnalyseReport CreateAnalyseReport(DataRow row, string analyseReportGuid)
        {
            string str = row["SqlString"].ToString();
            // Removes the marker and everything up to and including the next comma after it, e.g.
            // "A,[marker]X,B" becomes "A,B". A comma must follow the marker.
            if (str.Contains("[分组依据字段名和标题]"))
            {
                int num2 = str.IndexOf("[分组依据字段名和标题]");
                int num3 = str.IndexOf(',', (int) (num2 + 1));
                str = str.Substring(0, num2) + str.Substring(num3 + 1, (str.Length - num3) - 1);
            }
            return new AnalyseReport { Guid = analyseReportGuid, Code = row["Code"].ToString(), Name = row["Name"].ToString(), FilterString = row["FilterString"].ToString(), SqlString = str, SqlString2 = row["SqlString2"].ToString() };
        }

        public ReportConditDefine CreateReportConditDefine(DataRow row)
        {
            // Flag columns that are null become false, and IsDateVisible becomes 0. Text columns
            // go through ToString, so a null gives an empty string.
            return new ReportConditDefine { Guid = row["Guid"].ToString(), AnalseReportGuid = row["AnalyseReportGuid"].ToString(), ConditDefine = row["ConditDefine"].ToString(), GroupCondit = row["GroupCondit"].ToString(), BillState = row["BillState"].ToString(), IsGroupSum = (row["IsGroupSum"] != DBNull.Value) && Convert.ToBoolean(row["IsGroupSum"]), IsDateVisible = (row["IsDateVisible"] == DBNull.Value) ? 0 : Convert.ToInt32(row["IsDateVisible"]), IsShowBillDate = (row["ShowBillDate"] != DBNull.Value) && Convert.ToBoolean(row["ShowBillDate"]), IsShowAuditingDate = (row["ShowAuditingDate"] != DBNull.Value) && Convert.ToBoolean(row["ShowAuditingDate"]), IsShowOKDate = (row["ShowOKDate"] != DBNull.Value) && Convert.ToBoolean(row["ShowOKDate"]) };
        }
    }
}
