/*
 * Checks what opening the detail report's filter sets up on a new database: period mode with dates
 * from the current AccountPeriod row, the condition pickers and bill-state combo, the filter
 * columns, a saved default scheme for the operator, and the six show options in their initial
 * order.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Romens.Common.Win.Controls;
using Xunit;

namespace ERP.Win.ReportFilter.Tests
{
    public class OpenFilterTests
    {
        [Fact]
        public void OpeningShowsTheReportsConditionsAndMakesTheDefaultScheme()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);

            Assert.True(Host.Get<RadioButton>(frm, "rBPeriod").Checked);
            // The expected begin date is the StartDate of today's year and month, so the sample
            // data must hold the current period. The end date is the day before the same date one
            // month later; for example, a start of 2026-03-26 gives 2026-04-25.
            DateTime start = DateTime.Parse(Host.Sql(db, $"select StartDate from AccountPeriod where FYear={DateTime.Today.Year} and FPeriod={DateTime.Today.Month}").ToString());
            Assert.Equal(start, Host.Get<DateTimePicker>(frm, "dTPBeginDate").Value);
            Assert.Equal(start.AddMonths(1).AddDays(-1), Host.Get<DateTimePicker>(frm, "dTPEndDate").Value);
            Assert.Equal(new[] { "客户", "商品" }, Host.Get<Panel>(frm, "pnlSelect").Controls.OfType<RmText>().Select(r => r.Caption));
            ComboBox state = Host.Get<Panel>(frm, "pnlBillState").Controls.OfType<ComboBox>().Single(c => c.Name != "cobGroupCondit");
            Assert.Equal("单据状态", state.Tag);
            Assert.Equal(new[] { "数量", "金额" }, Host.Get<WinFilter>(frm, "WFInfo").FilterColumns.Select(c => c.Caption));
            Assert.Equal("默认方案", Host.Get<ListBox>(frm, "lstScheme").Text);
            // The count query returns a long, so the expected value is 1L. Exactly one row shows
            // the default scheme is created once and saved under the opening operator.
            Assert.Equal(1L, Host.Sql(db, "select count(*) from FilterScheme where Name='默认方案' and OperatorGuid='OP-ADMIN'"));
            Assert.Equal(new[] { "单据号", "单据日期", "客户", "商品", "数量", "金额" },
                Host.Get<ShowOptionGrid>(frm, "dgvShowOption").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FieldName"].Value.ToString()));
            frm.Close();
        }
    }
}
