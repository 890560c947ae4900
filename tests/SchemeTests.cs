/*
 * Checks how filter schemes are saved, restored, deleted and cleared on frmReportFilter.
 * CopyDefaultScheme writes another scheme straight into the database by copying the 默认方案 rows of
 * FilterScheme, FilterSchemeDetail and FilterSchemeField under a new Guid and name, with the 客户
 * value replaced. Tests then reopen the form so that the copied schemes are listed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Romens.Common.Win;
using Xunit;

namespace ERP.Win.ReportFilter.Tests
{
    public class SchemeTests
    {
        /// <summary>A copy of 默认方案 with another customer, as another operator's save would leave it.</summary>
        private static void CopyDefaultScheme(string db, string guid, string name, string customer)
        {
            Host.Sql(db, $"insert into FilterScheme select '{guid}', '{name}', AnalyseReportGuid, OperatorGuid from FilterScheme where Name = '默认方案'");
            // Every detail row in the table is copied, with only the 客户 value swapped for the
            // given customer.
            Host.Sql(db, $"insert into FilterSchemeDetail select '{guid}', FKey, case FKey when '客户' then '{customer}' else FValue end, FType from FilterSchemeDetail");
            Host.Sql(db, $"insert into FilterSchemeField select '{guid}', Guid, FieldName, FieldDescription, OrderIndex, IsVisible from FilterSchemeField");
        }

        [Fact]
        public void SavingTheDefaultSchemeStoresTheScreenAndChoosingASchemeRestoresIt()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);
            Host.Select(frm, "客户").GUID = "C002";
            Host.BillState(frm).Text = "未审核";
            Host.FilterRows(frm).Rows.Add("金额", ">", "50");
            // Row 3 of the options grid is hidden so that the saved field rows carry a visibility
            // to restore.
            Host.ShowOptions(frm).Rows[3].Cells["IsVisible"].Value = false;
            // Saving while 默认方案 is selected opens no name dialog and reports 方案保存成功.
            Host.Click(frm, "tsbtnSave");
            Assert.Equal(new[] { "方案保存成功." }, Host.Messages);
            frm.Close();

            CopyDefaultScheme(db, "S2", "方案二", "C003");
            frm = Host.Open(db);
            ListBox schemes = Host.Get<ListBox>(frm, "lstScheme");
            schemes.SelectedIndex = 1;
            Assert.Equal("C003", Host.Select(frm, "客户").GUID);
            schemes.SelectedIndex = 0;
            Assert.Equal("C002", Host.Select(frm, "客户").GUID);
            Assert.Equal("未审核", Host.BillState(frm).Text);
            // GetGridString joins a filter row's cells with tabs, so the condition 金额 > 50 reads
            // "金额\t>\t50".
            Assert.Equal("金额\t>\t50", Host.Get<Romens.Common.Win.Controls.WinFilter>(frm, "WFInfo").GetGridString());
            Assert.Equal(false, Host.ShowOptions(frm).Rows[3].Cells["IsVisible"].Value);
        }

        [Fact]
        public void DeleteRefusesTheDefaultSchemeAndDeletesAnotherAfterTheQuestion()
        {
            string db = Host.NewDatabase();
            Host.Open(db).Close();
            CopyDefaultScheme(db, "S2", "方案二", "C003");
            CopyDefaultScheme(db, "S3", "方案三", "C001");
            frmReportFilter frm = Host.Open(db);
            ListBox schemes = Host.Get<ListBox>(frm, "lstScheme");

            // The form opens on 默认方案, so the first delete is refused; deleting 方案二 asks a plain
            // question and succeeds while Host.Answer is not yet set.
            Host.Click(frm, "tsbtnDelete");
            schemes.SelectedIndex = 1;
            Host.Click(frm, "tsbtnDelete");
            Host.Sql(db, "insert into FilterSchemeRight values ('S3', 0, 'OP-ZHANG')");
            // Once 方案二 is gone, index 1 holds 方案三; the grant inserted straight into
            // FilterSchemeRight turns its question into the warning about other users, and
            // answering No keeps it.
            schemes.SelectedIndex = 1;
            Host.Answer = emMessageResult.No;
            Host.Click(frm, "tsbtnDelete");

            Assert.Equal(new[] { "对不起，[默认方案]不能删除!", "确实要删除方案: 方案二 吗?", "删除成功.",
                "方案方案三已经授权给其他用户,删除后其他用户将不可使用.确认删除?" }, Host.Messages);
            Assert.Equal(2, schemes.Items.Count);
            // 方案二's field rows are removed together with the scheme.
            Assert.Equal(0L, Host.Sql(db, "select count(*) from FilterSchemeField where FilterSchemeGuid = 'S2'"));
            Assert.Equal(1L, Host.Sql(db, "select count(*) from FilterScheme where Guid = 'S3'"));
        }

        [Fact]
        public void ClearingTheSchemeEmptiesTheConditionsWithoutAddingThemTwice()
        {
            frmReportFilter frm = Host.Open(Host.NewDatabase());
            Host.Select(frm, "客户").GUID = "C002";
            Host.BillState(frm).Text = "已审核";
            Host.Click(frm, "tsbtnClear");
            // Clearing resets the customer to empty and the bill state to 全部, and the filter
            // offers 数量 and 金额 once each.
            Assert.Equal("", Host.Select(frm, "客户").GUID);
            Assert.Equal("全部", Host.BillState(frm).Text);
            Assert.Equal(new[] { "数量", "金额" }, Host.Get<Romens.Common.Win.Controls.WinFilter>(frm, "WFInfo").FilterColumns.Select(c => c.Caption));
            Assert.Empty(Host.Messages);
        }
    }
}
