// The example host: does the ERP shell's part in opening the report filter, and no more.
// Arguments: [database] [report guid] [operator guid] [right model guid].
namespace ReportFilterHost
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using ERP.Win.ReportFilter;
    using Romens.Common;
    using Romens.RCP.NET;

    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string database = args.Length > 0 ? args[0] : "reportfilter.db";
            string reportGuid = args.Length > 1 ? args[1] : "RPT-SALE-DETAIL";
            string operatorGuid = args.Length > 2 ? args[2] : "OP-ADMIN";
            string rightModelGuid = args.Length > 3 ? args[3] : "RM-REPORT";

            Application.EnableVisualStyles();
            PublicString.UserGuid = operatorGuid;
            PublicString.OperatorInfo.userGuid = operatorGuid;

            frmReportFilter frm = new frmReportFilter();
            frm.FacadeURL = Path.GetFullPath(database);
            frm.LinkType = emLinkType.RemotingTcp;
            frm.FormParas = reportGuid;
            frm.RightModelGuid = rightModelGuid;
            frm.ShowDialog();
        }
    }
}
