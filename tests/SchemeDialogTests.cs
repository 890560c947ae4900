/*
 * Drives the scheme toolbar of frmReportFilter (new, save, grant and delete) through its dialogs
 * and checks the listed schemes, the stored scheme rows and the messages shown. Each dialog is
 * answered by a handler passed to Host.OnDialog, registered before the click that opens the dialog
 * so it is in place when the dialog appears. Messages gather in Host.Messages, and the reply to a
 * confirmation comes from Host.Answer.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Romens.Common.Win;
using Xunit;

namespace ERP.Win.ReportFilter.Tests
{
    public class SchemeDialogTests
    {
        /// <summary>新增 with the name typed in the scheme-name dialog, or 取消 when name is null.</summary>
        private static void NewScheme(frmReportFilter frm, string name)
        {
            Host.OnDialog<frmSchemeName>(dialog =>
            {
                Host.Get<TextBox>(dialog, "txtSchemeName").Text = name ?? "";
                Host.Click(dialog, name == null ? "btnCancel" : "btnOK");
            });
            Host.Click(frm, "tsbtnNew");
        }

        private static string[] Schemes(frmReportFilter frm)
        {
            return Host.Get<ListBox>(frm, "lstScheme").Items.Cast<DataRowView>().Select(r => r["Name"].ToString()).ToArray();
        }

        [Fact]
        public void NewNamesASchemeSavedWithTheScreenAndCancelSavesNothing()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);
            Host.Select(frm, "客户").GUID = "C003";
            // The padded name is stored trimmed, as 方案甲; the cancelled second dialog adds no
            // scheme and shows no message.
            NewScheme(frm, " 方案甲 ");
            NewScheme(frm, null);

            Assert.Equal(new[] { "默认方案", "方案甲" }, Schemes(frm));
            Assert.Equal("C003", Host.Sql(db, "select d.FValue from FilterSchemeDetail d join FilterScheme s on s.Guid = d.FilterSchemeGuid where s.Name = '方案甲' and d.FKey = '客户'"));
            // The new scheme keeps six FilterSchemeField rows along with customer C003, which was
            // picked before the scheme was created; the count is compared as a 64-bit value, hence
            // 6L.
            Assert.Equal(6L, Host.Sql(db, "select count(*) from FilterSchemeField f join FilterScheme s on s.Guid = f.FilterSchemeGuid where s.Name = '方案甲'"));
            Assert.Empty(Host.Messages);
        }

        [Fact]
        public void AnEmptyOrTakenNameIsRefusedAndTheDialogStaysOpen()
        {
            frmReportFilter frm = Host.Open(Host.NewDatabase());
            // Starts true and is ANDed with the dialog's visibility after each refused OK, so a
            // single closing turns it false for good.
            bool stayedOpen = true;
            Host.OnDialog<frmSchemeName>(dialog =>
            {
                foreach (string name in new[] { "  ", "默认方案" })
                {
                    Host.Get<TextBox>(dialog, "txtSchemeName").Text = name;
                    // A blank name gives 方案名称不能为空. and the existing 默认方案 gives 方案名称已经存在., and each
                    // leaves the dialog open.
                    Host.Click(dialog, "btnOK");
                    stayedOpen &= dialog.Visible;
                }
                // Neither refused name ends the dialog, so the handler closes it itself, and no
                // scheme is added.
                dialog.Close();
            });
            Host.Click(frm, "tsbtnNew");

            Assert.True(stayedOpen);
            Assert.Equal(new[] { "方案名称不能为空.", "方案名称已经存在." }, Host.Messages);
            Assert.Equal(new[] { "默认方案" }, Schemes(frm));
        }

        [Fact]
        public void SaveOnAnotherSchemeOffersItsNameRenamesItAndStoresTheScreen()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);
            NewScheme(frm, "方案甲");
            // Index 1 is 方案甲, after 默认方案 at index 0.
            Host.Get<ListBox>(frm, "lstScheme").SelectedIndex = 1;
            Host.Select(frm, "客户").GUID = "C001";
            string offered = null;
            Host.OnDialog<frmSchemeName>(dialog =>
            {
                // SchemeName holds the selected scheme's name when the dialog opens; entering
                // another name renames that scheme in place rather than adding a third.
                offered = dialog.SchemeName;
                Host.Get<TextBox>(dialog, "txtSchemeName").Text = "方案乙";
                Host.Click(dialog, "btnOK");
            });
            Host.Click(frm, "tsbtnSave");

            Assert.Equal("方案甲", offered);
            Assert.Equal(new[] { "方案保存成功." }, Host.Messages);
            Assert.Equal(new[] { "默认方案", "方案乙" }, Schemes(frm));
            Assert.Equal("C001", Host.Sql(db, "select d.FValue from FilterSchemeDetail d join FilterScheme s on s.Guid = d.FilterSchemeGuid where s.Name = '方案乙' and d.FKey = '客户'"));
        }

        /// <summary>权限 as OP-ADMIN: in the grant dialog, check or uncheck the targets of each scheme and 保存.</summary>
        private static void Grant(frmReportFilter frm, params (int scheme, string target, bool granted)[] grants)
        {
            Host.OnDialog<frmSchemeRight>(dialog =>
            {
                ListBox schemes = Host.Get<ListBox>(dialog, "lstScheme");
                CheckedListBox targets = Host.Get<CheckedListBox>(dialog, "clbOperator");
                foreach (var grant in grants)
                {
                    schemes.SelectedIndex = grant.scheme;
                    // Targets are found by their display text: operators by name and groups with
                    // the [组] prefix. btnSave runs once per tuple, so each tuple gives one 授权成功.
                    // message.
                    targets.SetItemChecked(targets.Items.IndexOf(grant.target), grant.granted);
                    Host.Click(dialog, "btnSave");
                }
                Host.Click(dialog, "btnClose");
            });
            Host.Click(frm, "tsbtnRight");
        }

        [Fact]
        public void GrantedSchemesAreListedReadOnlyForTheGranteesAlone()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);
            NewScheme(frm, "方案甲");
            NewScheme(frm, "方案乙");
            // Index 1 is 方案甲 and index 2 is 方案乙; 甲 goes to operator 张三 and 乙 to the group 销售组.
            Grant(frm, (1, "张三", true), (2, "[组]销售组", true));
            Assert.Equal(new[] { "授权成功.", "授权成功." }, Host.Messages);
            frm.Close();

            frm = Host.Open(db, op: "OP-ZHANG");
            // OP-ZHANG sees both granted schemes but not 默认方案, and the condition group is
            // disabled.
            Assert.Equal(new[] { "方案甲", "方案乙" }, Schemes(frm));
            Assert.False(Host.Get<GroupBox>(frm, "gBCondit").Enabled);
            frm.Close();

            frm = Host.Open(db);
            Grant(frm, (1, "张三", false));
            Host.Get<ListBox>(frm, "lstScheme").SelectedIndex = 2;
            // 方案乙 is still granted to the group, so delete asks for confirmation, and answering No
            // keeps it.
            Host.Answer = emMessageResult.No;
            Host.Click(frm, "tsbtnDelete");
            Assert.Equal(new[] { "授权成功.", "方案方案乙已经授权给其他用户,删除后其他用户将不可使用.确认删除?" }, Host.Messages);
            frm.Close();

            // Revoking 张三's grant drops 方案甲, while the group grant keeps 方案乙 listed.
            Assert.Equal(new[] { "方案乙" }, Schemes(Host.Open(db, op: "OP-ZHANG")));
        }
    }
}
