/*
 * Runs xUnit checks on report filtering: how CreateAnalyseReport strips the group marker from a
 * report's SQL, which date controls each IsDateVisible layout shows, how period bounds fall back
 * to dates, how paged results are gathered, how a failing report is shown, and which schemes an
 * operator without scheme rights sees. Each test gets a new database from Host.NewDatabase. A test
 * that updates AnalyseReport or AnalyseReportConditDefine opens and closes the form first and
 * reopens it afterwards, so only the second form sees the change.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ERP.Win.ReportFilter.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// The marker and everything up to and including the next comma is removed, while the space
        /// before the marker and the one after the comma stay, hence the double space in "select a,
        /// sum(b)"; SQL without the marker comes back unchanged.
        /// </summary>
        [Theory]
        [InlineData("select a, [分组依据字段名和标题], sum(b) as s from t", "select a,  sum(b) as s from t")]
        [InlineData("select a, b from t", "select a, b from t")]
        public void CreateAnalyseReportCutsTheGroupMarkerUpToTheNextComma(string sql, string expected)
        {
            // Rows.Add fills columns by position, so this order puts the test SQL into SqlString
            // and empty strings into FilterString and SqlString2.
            DataTable dt = new DataTable();
            foreach (string column in new[] { "SqlString", "Code", "Name", "FilterString", "SqlString2" })
            {
                dt.Columns.Add(column);
            }
            DataRow row = dt.Rows.Add(sql, "C", "N", "", "");
            Assert.Equal(expected, new ReportFilterEntity().CreateAnalyseReport(row, "G").SqlString);
        }

        /// <summary>
        /// Layouts: 0 hides the date group, 1 shows every control, 2 only the date range, 3 only
        /// the period range, 4 a single begin date and 5 a single begin period; only 1 to 3 show
        /// gDateType.
        /// </summary>
        [Theory]
        [InlineData(0, false, "")]
        [InlineData(1, true, "rBPeriod rBDate nUDBeginYear nUDBeginPeriod nUDEndYear nUDEndPeriod dTPBeginDate dTPEndDate gDateType")]
        [InlineData(2, true, "rBDate dTPBeginDate dTPEndDate gDateType")]
        [InlineData(3, true, "rBPeriod nUDBeginYear nUDBeginPeriod nUDEndYear nUDEndPeriod")]
        [InlineData(4, true, "rBDate dTPBeginDate")]
        [InlineData(5, true, "rBPeriod nUDBeginYear nUDBeginPeriod")]
        public void EachDateLayoutShowsItsControls(int isDateVisible, bool dateBlock, string shown)
        {
            string db = Host.NewDatabase();
            Host.Open(db).Close();
            Host.Sql(db, $"update AnalyseReportConditDefine set IsDateVisible = {isDateVisible}");
            frmReportFilter frm = Host.Open(db);
            Assert.Equal(dateBlock, Host.Get<GroupBox>(frm, "gpDateCondition").Visible);
            foreach (string name in "rBPeriod rBDate nUDBeginYear nUDBeginPeriod nUDEndYear nUDEndPeriod dTPBeginDate dTPEndDate gDateType".Split(' '))
            {
                // Each of the nine controls must be visible exactly when it is listed in shown;
                // the control name is passed as the failure message.
                Assert.True(shown.Split(' ').Contains(name) == Host.Get<Control>(frm, name).Visible, name);
            }
            // With only one range visible, rBPeriod must be checked for layout 3 and unchecked for
            // layout 2.
            if (isDateVisible == 2 || isDateVisible == 3)
            {
                Assert.Equal(isDateVisible == 3, Host.Get<RadioButton>(frm, "rBPeriod").Checked);
            }
        }

        [Fact]
        public void APeriodMissingFallsBackToThisYearsPeriodThenToToday()
        {
            string db = Host.NewDatabase();
            frmReportFilter frm = Host.Open(db);
            // The expected dates come from this year's AccountPeriod rows, not from 2030's.
            Host.Periods(frm, 2030, 3, 2030, 3);
            int year = DateTime.Today.Year;
            Assert.Equal(DateTime.Parse(Host.Sql(db, $"select StartDate from AccountPeriod where FYear={year} and FPeriod=3").ToString()), Host.Get<DateTimePicker>(frm, "dTPBeginDate").Value);
            // The expected end is the day before next year's first period starts, not the end of
            // period 3.
            Assert.Equal(DateTime.Parse(Host.Sql(db, $"select StartDate from AccountPeriod where FYear={year + 1} and FPeriod=1").ToString()).AddDays(-1), Host.Get<DateTimePicker>(frm, "dTPEndDate").Value);

            // With this year's periods deleted there is no row to fall back to, so both pickers
            // show today, compared by date alone so any time part is ignored.
            Host.Sql(db, $"delete from AccountPeriod where FYear={year}");
            Host.Periods(frm, 2031, 4, 2031, 4);
            Assert.Equal(DateTime.Today, Host.Get<DateTimePicker>(frm, "dTPBeginDate").Value.Date);
            Assert.Equal(DateTime.Today, Host.Get<DateTimePicker>(frm, "dTPEndDate").Value.Date);
        }

        /// <summary>
        /// A page size of 0 and a page size of 5 must both yield S001 to S010, once each and in
        /// order.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(5)]
        public void PagesAreFetchedUntilAShortPage(int pageSize)
        {
            string db = Host.NewDatabase();
            Host.Open(db).Close();
            Host.Sql(db, $"update AnalyseReport set PageSize = {pageSize}");
            frmReportFilter frm = Host.Open(db);
            Host.Dates(frm, "2026-10-01", "2026-12-31");
            Assert.Equal(Enumerable.Range(1, 10).Select(i => $"S{i:000}"), Host.Column(Host.Run(frm), "单据号"));
        }

        [Fact]
        public void AFailingReportShowsTheServersErrorAndNoReport()
        {
            string db = Host.NewDatabase();
            Host.Open(db).Close();
            Host.Sql(db, "update AnalyseReport set SqlString = 'select x from NoSuchTable'");
            frmReportFilter frm = Host.Open(db);
            Host.Click(frm, "btnOK");
            Assert.Contains("NoSuchTable", Host.Messages.Single());
            // The failed run leaves the MDI parent without any child report window.
            Assert.Empty(frm.MDIForm.MdiChildren);
        }

        [Fact]
        public void AUserWithoutSchemeRightsSeesHisOwnAndTheGrantedSchemesReadOnly()
        {
            string db = Host.NewDatabase();
            Host.Open(db).Close();
            string[] schemes = { "S-OWN:OP-ZHANG", "S-USER:OP-ADMIN", "S-GROUP:OP-ADMIN", "S-OTHER:OP-ADMIN", "S-LI:OP-ADMIN" };
            foreach (string[] scheme in schemes.Select(s => s.Split(':')))
            {
                Host.Sql(db, $"insert into FilterScheme values ('{scheme[0]}', '{scheme[0]}', 'RPT-SALE-DETAIL', '{scheme[1]}')");
            }
            // The 0 rows pair with operator codes and the 1 row with a group code; S-GROUP being
            // listed for OP-ZHANG ties him to GR-SALE, while S-OTHER, granted to nobody, and S-LI,
            // granted to OP-LI, stay hidden.
            Host.Sql(db, "insert into FilterSchemeRight values ('S-USER', 0, 'OP-ZHANG'), ('S-GROUP', 1, 'GR-SALE'), ('S-LI', 0, 'OP-LI')");

            frmReportFilter frm = Host.Open(db, op: "OP-ZHANG");
            Assert.Equal(new[] { "S-OWN", "S-USER", "S-GROUP" }, Host.Get<ListBox>(frm, "lstScheme").Items.Cast<DataRowView>().Select(r => r["Name"].ToString()));
            // Without scheme rights the options grid is read-only and the filter panel and
            // condition group are disabled.
            Assert.True(Host.ShowOptions(frm).ReadOnly);
            Assert.False(Host.Get<Panel>(frm, "pnlFilterInfo").Enabled);
            Assert.False(Host.Get<GroupBox>(frm, "gBCondit").Enabled);
        }
    }
}
