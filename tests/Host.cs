/*
 * Test harness shared by the test classes. It imitates the host application: it gives a new
 * database path, sets PublicString's operator fields, creates frmReportFilter with an optional MDI
 * parent, shows it and pumps messages so the load handlers run. Message boxes go through
 * FormBase.MessageHook into the static Messages list and are answered with Answer. Because
 * Messages, Answer and PublicString are static and shared, test parallelization is disabled for
 * the assembly. Open clears Messages, so a test must read the messages from one Open before it
 * calls the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ERP.Win.ReportFilter;
using Romens.Common;
using Romens.Common.Win;
using Romens.Common.Win.Controls;
using Romens.RCP.NET;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ERP.Win.ReportFilter.Tests
{
    /// <summary>
    /// Does what the host does: a fresh database from the sample data, PublicString set, the
    /// filter made with an MDI parent and shown; messages answered through FormBase's hook.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// Every message text in the order it was raised. This list is reset only by Open.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// The answer returned to every message. Open resets it to YES, so confirmations such as
        /// deleting a combination are accepted unless a test changes it after Open.
        /// </summary>
        public static emMessageResult Answer = emMessageResult.YES;

        static Host()
        {
            // The static constructor installs the hook once, before Host is first used, and the
            // hook stays in place for the whole test run.
            FormBase.MessageHook = text => { Messages.Add(text); return Answer; };
        }

        public static string NewDatabase()
        {
            // The "N" format gives 32 hex digits with no dashes, so each call returns a new path.
            // The file is not created or deleted here.
            return Path.Combine(Path.GetTempPath(), "rf-" + Guid.NewGuid().ToString("N") + ".db");
        }

        public static frmReportFilter Open(string db, string report = "RPT-SALE-DETAIL", string op = "OP-ADMIN", bool mdiParent = true)
        {
            // Both operator fields are set to the same id so that every code path reading either
            // field sees the chosen operator.
            PublicString.UserGuid = op;
            PublicString.OperatorInfo.userGuid = op;
            Messages.Clear();
            Answer = emMessageResult.YES;
            Form mdi = mdiParent ? new Form { IsMdiContainer = true } : null;
            mdi?.Show();
            // FacadeURL receives the database path, so the form's data access goes to this test's
            // file. FormParas carries the report code.
            frmReportFilter frm = new frmReportFilter { FacadeURL = db, FormParas = report, RightModelGuid = "RM-REPORT", MDIForm = mdi };
            frm.Show();
            // Lets the load and shown handlers finish before the test reads any control.
            Application.DoEvents();
            return frm;
        }

        public static T Get<T>(object owner, string field)
        {
            // GetField with these flags finds only fields of the runtime type itself, not private
            // fields of base classes. A wrong name gives a NullReferenceException, and a wrong T
            // gives an InvalidCastException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Sql(string db, string sql)
        {
            // Runs any SQL statement, select or update, against the test database through the
            // GetValue call and returns its single result.
            return new NetAccesser(db, emLinkType.RemotingTcp).DoPostBack("RCP", "", "GetValue", sql);
        }

        public static void Click(object owner, string button)
        {
            object control = owner.GetType().GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            // A toolbar item is clicked by raising its owner's ItemClicked event with that item,
            // so handlers attached to the strip's ItemClicked event run. Any other control must be
            // a Button, or the cast fails.
            if (control is ToolStripItem)
            {
                ToolStripItem item = (ToolStripItem)control;
                item.Owner.GetType().GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
            }
            else
            {
                ((Button)control).PerformClick();
            }
            // Pumps the messages queued by the click, such as a report window opening, before the
            // caller goes on.
            Application.DoEvents();
        }

        /// <summary>OK, then the report window's rows.</summary>
        public static DataTable Run(frmReportFilter frm)
        {
            // This helper serves only the MDI case. Without an MDI parent the report opens as a
            // modal dialog and this click would not return until it closed. Every Run call also
            // checks that the report window is parented to the host's MDI form.
            Click(frm, "btnOK");
            frmWinReport report = Get<frmWinReport>(frm, "report");
            Assert.Same(frm.MDIForm, report.MdiParent);
            return report.DataSource.Tables[0];
        }

        /// <summary>Works a modal dialog of type T once it opens.</summary>
        public static void OnDialog<T>(Action<T> work) where T : Form
        {
            // This is a WinForms timer, so it ticks on the UI thread inside the modal loop. That
            // is why OnDialog must be called before the click that opens the dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (dialog != null)
                {
                    // The timer is disposed before work runs because work pumps messages through
                    // Click and would otherwise let the timer fire again. Work must close the
                    // dialog, or the click that opened it never returns.
                    timer.Dispose();
                    work(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>Sets the date range by date.</summary>
        public static void Dates(frmReportFilter frm, string begin, string end)
        {
            // DateTime.Parse reads the strings with the current culture, so callers pass
            // yyyy-MM-dd values.
            Get<RadioButton>(frm, "rBDate").Checked = true;
            Get<DateTimePicker>(frm, "dTPBeginDate").Value = DateTime.Parse(begin);
            Get<DateTimePicker>(frm, "dTPEndDate").Value = DateTime.Parse(end);
        }

        public static void Periods(frmReportFilter frm, int beginYear, int beginPeriod, int endYear, int endPeriod)
        {
            // Only the spinners are set, not the radio button. This relies on period mode, which
            // OpenFilterTests shows is selected on opening. A value outside a spinner's
            // Minimum–Maximum range throws.
            Get<NumericUpDown>(frm, "nUDBeginYear").Value = beginYear;
            Get<NumericUpDown>(frm, "nUDBeginPeriod").Value = beginPeriod;
            Get<NumericUpDown>(frm, "nUDEndYear").Value = endYear;
            Get<NumericUpDown>(frm, "nUDEndPeriod").Value = endPeriod;
        }

        public static RmText Select(frmReportFilter frm, string caption)
        {
            // Single throws unless exactly one picker has this caption.
            return Get<Panel>(frm, "pnlSelect").Controls.OfType<RmText>().Single(r => r.Caption == caption);
        }

        public static ComboBox BillState(frmReportFilter frm)
        {
            // The bill-state panel also holds the group-by combo cobGroupCondit, so that combo is
            // excluded by name and exactly one other combo must remain.
            return Get<Panel>(frm, "pnlBillState").Controls.OfType<ComboBox>().Single(c => c.Name != "cobGroupCondit");
        }

        /// <summary>The filter-info tab's rows grid.</summary>
        public static DataGridView FilterRows(frmReportFilter frm)
        {
            // Reflection reaches into the WinFilter control itself to get its private grid.
            return Get<DataGridView>(Get<WinFilter>(frm, "WFInfo"), "gridFilter");
        }

        public static DataGridView ShowOptions(frmReportFilter frm)
        {
            return Get<DataGridView>(frm, "dgvShowOption");
        }

        public static string[] Column(DataTable dt, string name)
        {
            // Values are converted with ToString, so a DBNull cell gives an empty string.
            return dt.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
        }
    }
}
