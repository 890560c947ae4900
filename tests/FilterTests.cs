/*
 * Drives frmReportFilter through Host and checks how its controls react: the period and date radio
 * buttons switch which pair of inputs is enabled, period numbers fill the date pickers, the
 * buttons on the filter-info and show-option tabs clear rows and set, clear and reorder show
 * options, operators without rights are refused, and Cancel or Escape dispose the form. Each test
 * opens the form on a new temporary database. Private controls are reached by field name through
 * reflection, so renaming a field in the form breaks these tests.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ERP.Win.ReportFilter.Tests
{
    public class FilterTests
    {
        [Fact]
        public void PeriodAndDateRadiosEnableOnePairAndPeriodsFillTheDates()
        {
            frmReportFilter frm = Host.Open(Host.NewDatabase());
            // Checking rBDate must disable the period spinners and enable the date pickers, and
            // checking rBPeriod afterwards must reverse both, so the handler has to work in both
            // directions.
            Host.Get<RadioButton>(frm, "rBDate").Checked = true;
            Assert.False(Host.Get<NumericUpDown>(frm, "nUDBeginYear").Enabled);
            Assert.True(Host.Get<DateTimePicker>(frm, "dTPEndDate").Enabled);
            Host.Get<RadioButton>(frm, "rBPeriod").Checked = true;
            Assert.True(Host.Get<NumericUpDown>(frm, "nUDEndPeriod").Enabled);
            Assert.False(Host.Get<DateTimePicker>(frm, "dTPBeginDate").Enabled);

            // The expected dates are not calendar month edges: period 3 of 2025 is expected to
            // begin on 2025-02-26 and period 5 to end on 2025-05-25.
            Host.Periods(frm, 2025, 3, 2025, 5);
            Assert.Equal(new DateTime(2025, 2, 26), Host.Get<DateTimePicker>(frm, "dTPBeginDate").Value);
            Assert.Equal(new DateTime(2025, 5, 25), Host.Get<DateTimePicker>(frm, "dTPEndDate").Value);
        }

        [Fact]
        public void ShowOptionButtonsAndClearingTheFilterRows()
        {
            frmReportFilter frm = Host.Open(Host.NewDatabase());
            TabControl tabs = Host.Get<TabControl>(frm, "tabControl");
            // Button.PerformClick does nothing when the button cannot be selected, so the tab
            // holding a button is selected before it is clicked. On this tab, btnSelectAll is
            // expected to remove every filter row except the new-row placeholder.
            tabs.SelectedIndex = 1;
            Host.FilterRows(frm).Rows.Add("数量", "=", "1");
            Host.Click(frm, "btnSelectAll");
            Assert.Equal(0, Host.FilterRows(frm).Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));

            tabs.SelectedIndex = 2;
            // On the show-option tab the same btnSelectAll sets every IsVisible cell to true, so
            // what the button does depends on the selected tab.
            DataGridView options = Host.ShowOptions(frm);
            Host.Click(frm, "btnClearAll");
            Assert.All(options.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(false, r.Cells["IsVisible"].Value));
            Host.Click(frm, "btnSelectAll");
            Assert.All(options.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells["IsVisible"].Value));
            // Row 1 holds 单据日期 in the default order. Moving it down must also rewrite OrderIndex
            // to 3 for grid index 2. The value is boxed as a long, so the assertion compares it
            // with 3L.
            options.CurrentCell = options.Rows[1].Cells["FieldName"];
            Host.Click(frm, "btnDown");
            Assert.Equal("单据日期", options.Rows[2].Cells["FieldName"].Value);
            Assert.Equal(3L, options.Rows[2].Cells["OrderIndex"].Value);
            Host.Click(frm, "btnUp");
            Host.Click(frm, "btnUp");
            Assert.Equal("单据日期", options.Rows[0].Cells["FieldName"].Value);
            Assert.Equal("单据号", options.Rows[1].Cells["FieldName"].Value);
        }

        [Fact]
        public void OperatorsWithoutTheRightAreRefused()
        {
            string db = Host.NewDatabase();
            // This operator is expected to be refused both deleting a scheme and setting rights,
            // each with the same message, and the single scheme must remain.
            frmReportFilter frm = Host.Open(db, op: "OP-LI");
            Host.Click(frm, "tsbtnDelete");
            Host.Click(frm, "tsbtnRight");
            Assert.Equal(new[] { "对不起,你无此权限!", "对不起,你无此权限!" }, Host.Messages);
            Assert.Single(Host.Get<ListBox>(frm, "lstScheme").Items);
            frm.Close();

            // The same database is reused, so the default scheme already exists. An operator with
            // no scheme rights is expected to get one message and to be left with a hidden form.
            frm = Host.Open(db, op: "OP-ZHANG");
            Assert.Equal(new[] { "当前用户没有方案权限." }, Host.Messages);
            Assert.False(frm.Visible);
        }

        [Fact]
        public void CancelAndEscapeCloseTheFilter()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);
            Host.Click(frm, "btnCancel");
            Assert.True(frm.IsDisposed);

            frm = Host.Open(db);
            // OnKeyDown is protected, so it is invoked by reflection to simulate Escape. This
            // bypasses ProcessDialogKey, so the form must handle Escape in its own key-down
            // handling for the test to pass.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { new KeyEventArgs(Keys.Escape) });
            Assert.True(frm.IsDisposed);
        }
    }
}
