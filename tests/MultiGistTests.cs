/*
 * Exercises the group-by combination dialog frmMultiGist, which the sales-sum report's btnSum
 * opens modally. Combine registers the dialog work with Host.OnDialog before the click, because
 * the click returns only after the dialog closes. The tests therefore copy grid contents into
 * locals inside the dialog and assert on them after the click. GroupCondit reads the saved
 * combination list straight from AnalyseReportConditDefine. The list is stored as '|'-separated
 * entries of 'fields;caption', with a combination's fields separated by commas.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ERP.Win.ReportFilter.Tests
{
    public class MultiGistTests
    {
        /// <summary>
        /// Two single conditions followed by their combination, whose caption joins the two
        /// captions with '+'.
        /// </summary>
        private const string CustomerAndGoods = "b.CustomerCode;客户|b.GoodsCode;商品|b.CustomerCode,b.GoodsCode;客户+商品";

        /// <summary>Opens the ... button's dialog and works it.</summary>
        private static void Combine(frmReportFilter frm, Action<Form> work)
        {
            Host.OnDialog<frmMultiGist>(dialog => work(dialog));
            Host.Click(frm, "btnSum");
        }

        /// <summary>Makes row of the grid current, then clicks the button.</summary>
        private static void Pick(Form dialog, string grid, int row, string button)
        {
            DataGridView view = Host.Get<DataGridView>(dialog, grid);
            view.Focus();
            // Column 1 of both dialog grids holds the captions that Names reads. The grid is
            // focused first so that setting the current cell takes effect on an active grid.
            view.CurrentCell = view.Rows[row].Cells[1];
            Host.Click(dialog, button);
        }

        private static string[] Names(Form dialog, string grid)
        {
            return Host.Get<DataGridView>(dialog, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray();
        }

        private static string GroupCondit(string db)
        {
            // Throws if the query returns null, so the CD-SALE-SUM row must exist.
            return Host.Sql(db, "select GroupCondit from AnalyseReportConditDefine where Guid = 'CD-SALE-SUM'").ToString();
        }

        [Fact]
        public void ChosenConditionsInOrderAreSavedAsACombinationThatGroupsTheReport()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db, "RPT-SALE-SUM");
            string[] ordered = null;
            Combine(frm, dialog =>
            {
                // Trace of the chosen list: 商品 is moved left from row 1, and double-clicking row 0
                // adds 客户, giving [商品, 客户]. Then Down on row 0 gives [客户, 商品], Up on row 1 gives
                // [商品, 客户], and Down on row 0 gives [客户, 商品] again, which is the order asserted
                // below.
                Pick(dialog, "GridCondit", 1, "btnLeft");
                DataGridView available = Host.Get<DataGridView>(dialog, "GridCondit");
                available.CurrentCell = available.Rows[0].Cells[1];
                // OnDoubleClick is protected, so it is raised by reflection. A double-click on an
                // available condition must choose it just as btnLeft does.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(available, new object[] { EventArgs.Empty });
                Pick(dialog, "GridCondited", 0, "btnDown");
                Pick(dialog, "GridCondited", 1, "btnUp");
                Pick(dialog, "GridCondited", 0, "btnDown");
                ordered = Names(dialog, "GridCondited");
                Host.Click(dialog, "btnOK");
            });

            Assert.Equal(new[] { "客户", "商品" }, ordered);
            Assert.Equal(new[] { "保存成功." }, Host.Messages);
            // OK saves one message and appends the new combination to the existing list in the
            // chosen order.
            Assert.Equal(CustomerAndGoods, GroupCondit(db));
            ComboBox groupBy = Host.Get<ComboBox>(frm, "cobGroupCondit");
            // Choosing the combination's caption groups the report by both fields. The result has
            // one key column per field, followed by the sums, and 8 rows from the sample data.
            groupBy.Text = "客户+商品";
            Host.Periods(frm, 2026, 11, 2026, 12);
            DataTable dt = Host.Run(frm);
            Assert.Equal(new[] { "客户", "商品", "数量", "金额" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(8, dt.Rows.Count);
        }

        [Fact]
        public void RefusalsUnchoosingDeletingAndClosingWithoutSaving()
        {
            string db = Host.NewDatabase();
            // The database path starts empty, so one Open and Close comes first to give the update
            // a CD-SALE-SUM row to change.
            Host.Open(db, "RPT-SALE-SUM").Close();
            Host.Sql(db, $"update AnalyseReportConditDefine set GroupCondit = '{CustomerAndGoods}' where Guid = 'CD-SALE-SUM'");
            frmReportFilter frm = Host.Open(db, "RPT-SALE-SUM");
            string[] afterRight = null, afterLeftAll = null, afterSingleDelete = null;
            Combine(frm, dialog =>
            {
                // OK with a single chosen condition is refused. Adding 商品 is refused again because
                // 客户+商品 is already saved. Both refusals keep the dialog open and add one message
                // each.
                Pick(dialog, "GridCondit", 0, "btnLeft");
                Host.Click(dialog, "btnOK");
                Pick(dialog, "GridCondit", 1, "btnLeft");
                Host.Click(dialog, "btnOK");
                Pick(dialog, "GridCondited", 0, "btnRight");
                afterRight = Names(dialog, "GridCondited");
                // btnLeftAll is expected to choose only the two single conditions, not the saved
                // combination.
                Host.Click(dialog, "btnRightAll");
                Host.Click(dialog, "btnLeftAll");
                afterLeftAll = Names(dialog, "GridCondited");
                Host.Click(dialog, "btnRightAll");
                // Deleting row 0, a single condition, is expected to do nothing and ask nothing.
                // Deleting row 2, the combination, asks for confirmation, which Host.Answer
                // accepts, and the following OK saves the list without it.
                Pick(dialog, "GridCondit", 0, "btnDelete");
                afterSingleDelete = Names(dialog, "GridCondit");
                Pick(dialog, "GridCondit", 2, "btnDelete");
                Host.Click(dialog, "btnOK");
            });

            Assert.Equal(new[] { "商品" }, afterRight);
            Assert.Equal(new[] { "客户", "商品" }, afterLeftAll);
            Assert.Equal(new[] { "客户", "商品", "客户+商品" }, afterSingleDelete);
            Assert.Equal(new[] { "组合依据必须是一条以上的条件组合.", "组合依据已经存在.", "确实要删除该组合吗?", "保存成功." }, Host.Messages);
            Assert.Equal("b.CustomerCode;客户|b.GoodsCode;商品", GroupCondit(db));

            // Cancel and Escape must both close the dialog without saving. Messages is not cleared
            // between these dialogs, so its count staying at 4 shows that neither one raised a
            // message.
            Combine(frm, dialog =>
            {
                Host.Click(dialog, "btnLeftAll");
                Host.Click(dialog, "btnCancel");
            });
            Combine(frm, dialog =>
            {
                Host.Click(dialog, "btnLeftAll");
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { new KeyEventArgs(Keys.Escape) });
            });
            Assert.Equal("b.CustomerCode;客户|b.GoodsCode;商品", GroupCondit(db));
            Assert.Equal(4, Host.Messages.Count);
        }

        [Fact]
        public void AnEmptyGroupByListOpensWithBothListsReady()
        {
            string db = Host.NewDatabase();
            Host.Open(db, "RPT-SALE-SUM").Close();
            // The update has no where clause, so every condition definition loses its group-by
            // list.
            Host.Sql(db, "update AnalyseReportConditDefine set GroupCondit = ''");
            frmReportFilter frm = Host.Open(db, "RPT-SALE-SUM");
            bool bound = false;
            Combine(frm, dialog =>
            {
                // Even after the failure message, both grids must be bound to DataTables so the
                // dialog's buttons still have tables to work on.
                bound = Host.Get<DataGridView>(dialog, "GridCondit").DataSource is DataTable && Host.Get<DataGridView>(dialog, "GridCondited").DataSource is DataTable;
                Host.Click(dialog, "btnCancel");
            });
            Assert.True(bound);
            Assert.Equal(new[] { "没有设置分组依据数据源，初始化分组依据失败." }, Host.Messages);
        }
    }
}
