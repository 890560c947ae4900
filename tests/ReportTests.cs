/*
 * Runs the report through btnOK and checks how each filter input shapes the result. On the detail
 * report these are the date range, the condition pickers, the bill state and the filter rows, and
 * then the show options for visibility, captions and column order. On the sum report it checks
 * grouping when there is no MDI parent, where the report opens as a modal dialog, and a group
 * caption containing the letters "as". It also checks that a failed rights query leaves the report
 * with no rights.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Romens.Common.Win;
using Xunit;

namespace ERP.Win.ReportFilter.Tests
{
    public class ReportTests
    {
        [Fact]
        public void ConditionsBillStateFilterRowsAndDatesEachNarrowTheRows()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);
            Host.Dates(frm, "2026-10-01", "2026-12-31");
            // All 10 sample bills fall inside this date range, so the later assertions show each
            // added input removing rows.
            Assert.Equal(10, Host.Run(frm).Rows.Count);

            // Setting GUID to comma-separated codes selects two customers at once.
            Host.Select(frm, "客户").GUID = "C001,C002";
            Host.BillState(frm).Text = "已审核";
            Host.FilterRows(frm).Rows.Add("数量", ">=", "5");
            Assert.Equal(new[] { "S001", "S003", "S006" }, Host.Column(Host.Run(frm), "单据号"));
            // Moving the begin date later removes S001 while the other inputs stay unchanged.
            Host.Dates(frm, "2026-10-10", "2026-12-31");
            Assert.Equal(new[] { "S003", "S006" }, Host.Column(Host.Run(frm), "单据号"));
            // The filter row becomes a column comparison with the value in quotes, and the bill
            // state 已审核 is expected to add the condition BillState=1.
            Assert.Contains("b.Qty >= '5'", frm.SQL);
            Assert.Contains("and b.BillState=1", frm.SQL);
        }

        [Fact]
        public void ShowOptionsDropHiddenColumnsAndGiveCaptionsAndOrder()
        {
            frmReportFilter frm = Host.Open(Host.NewDatabase());
            Host.Dates(frm, "2026-12-01", "2026-12-05");
            Host.Get<TabControl>(frm, "tabControl").SelectedIndex = 2;
            DataGridView options = Host.ShowOptions(frm);
            // Row 1 (单据日期) is hidden, and row 5 (金额) gets a new caption and is moved up one place.
            // The result's columns keep their field names in the new order and carry the new
            // caption.
            options.Rows[1].Cells["IsVisible"].Value = false;
            options.Rows[5].Cells["FieldDescription"].Value = "销售金额";
            options.CurrentCell = options.Rows[5].Cells["FieldDescription"];
            Host.Click(frm, "btnUp");

            DataTable dt = Host.Run(frm);
            Assert.Equal(new[] { "单据号", "客户", "商品", "金额", "数量" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("销售金额", dt.Columns["金额"].Caption);
        }

        [Fact]
        public void GroupSumReportRunsGroupedByTheChosenConditionAsADialog()
        {
            // With no MDI parent the report opens modally, so its table and title are captured in
            // OnDialog and the window is closed there. The title gains the chosen group's caption.
            frmReportFilter frm = Host.Open(Host.NewDatabase(), "RPT-SALE-SUM", mdiParent: false);
            Host.Periods(frm, 2026, 11, 2026, 12);
            Host.Get<ComboBox>(frm, "cobGroupCondit").Text = "商品";
            DataTable dt = null;
            string title = null;
            Host.OnDialog<frmWinReport>(report => { dt = report.DataSource.Tables[0]; title = report.ReportName; report.Close(); });
            Host.Click(frm, "btnOK");

            Assert.Equal("销售汇总表(按商品汇总)", title);
            Assert.Equal(new[] { "商品", "数量", "金额" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Rows are sorted as strings before the comparison, so the assertion does not depend
            // on the order of the grouped rows.
            Assert.Equal(new[] { "G001:19", "G002:15", "G003:6" }, dt.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).OrderBy(s => s));
        }

        [Fact]
        public void AGroupCaptionHoldingTheLettersAsStillGivesTheReport()
        {
            string db = Host.NewDatabase();
            Host.Open(db, "RPT-SALE-SUM").Close();
            // The caption GoodsClass contains the letters "as" with no spaces around them. The
            // report must still name the column GoodsClass and raise no message.
            Host.Sql(db, "update AnalyseReportConditDefine set GroupCondit = 'b.GoodsCode;GoodsClass'");
            frmReportFilter frm = Host.Open(db, "RPT-SALE-SUM");
            Host.Periods(frm, 2026, 11, 2026, 12);
            Assert.Equal(new[] { "GoodsClass", "数量", "金额" }, Host.Run(frm).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Empty(Host.Messages);
        }

        [Fact]
        public void AFailedRightQueryGivesTheReportNoRights()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);
            // Renaming the table makes the rights query fail when the report runs. Exactly one
            // message naming the table is expected, and the report's AccString must contain no
            // '1'.
            Host.Sql(db, "alter table RightItem rename to RightItemGone");
            Host.Run(frm);
            Assert.Contains("RightItem", Host.Messages.Single());
            Assert.DoesNotContain('1', Host.Get<frmWinReport>(frm, "report").AccString);
        }
    }
}
