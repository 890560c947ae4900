/*
 * Implements a report filter dialog. The user picks a saved filter scheme, sets date or period
 * ranges, reference filters, bill-state combos, grouping and visible columns, and then runs the
 * report. On load, InitControl reads the report definition through accesser and builds the dynamic
 * filter controls. InitScheme then binds the scheme list and loads the first scheme into those
 * controls. Saving turns the current control values into detail and field tables keyed by FType.
 * ShowReport collects the same values into the shared ht hashtable, pages the data in from the
 * service and hands a reordered DataSet to a reused frmWinReport.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Romens.RCP.NET;
using Romens.Common;
using Romens.Common.Win;
using Romens.Common.Win.Controls;
using Romens.Common.Spliter;

namespace ERP.Win.ReportFilter
{
    /// <summary>
    /// 报表过滤器
    /// </summary>
    public partial class frmReportFilter : Romens.Common.Win.FormBase
    {
        /// <summary>
        /// Guards frmReportFilter_Load so its setup runs once per instance. It is set to true even
        /// when loading throws, so a failed load is not retried when the form is shown again.
        /// </summary>
        private bool isLoaded = false;

        #region"  一般字段定义  "

        /// <summary>
        /// Holds the SQL text that the last ShowReport call received from the service under the
        /// "SQL" key. It is exposed through the SQL property and also passed to the report as
        /// SqlString.
        /// </summary>
        private string strSQL = "";

        #region"Public Field"

        /// <summary>
        /// 报表查询SQL
        /// </summary>
        public string SQL
        {
            get { return strSQL; }
            set { strSQL = value; }
        }
        #endregion

        /// <summary>
        /// Service proxy created in the Load handler from FacadeURL and LinkType. Every ExecMethod
        /// call in this form goes through it, so none of them may run before Load.
        /// </summary>
        private Accesser accesser = null;

        /// <summary>
        /// Request hashtable that ShowReport clears and refills before each run. SaveFilterScheme
        /// replaces it with the table built by GetSaveHashtable, so its contents after a save are
        /// the save parameters.
        /// </summary>
        private Hashtable ht = null;

        /// <summary>
        /// Condition definition (date mode, filter list, grouping, bill states) built from the
        /// first AnalyseReportConditDefine row in InitControl. It stays null when that table is
        /// empty, and the layout and report methods dereference it.
        /// </summary>
        private ReportConditDefine ConditDefineModel = null;

        /// <summary>
        /// Report header built in InitControl. Its Name, Code, SqlString and FilterString feed the
        /// window title, the report titles, the default field list and WFInfo.
        /// </summary>
        private AnalyseReport analyseReport = null;

        /// <summary>
        /// Factory that InitControl uses to turn service rows into the analyseReport and
        /// ConditDefineModel objects.
        /// </summary>
        private ReportFilterEntity reportFilterEntity = null;

        #region 字段

        /// <summary>
        /// True until the first load has set the default scheme selection and the year and period
        /// spinners to today.
        /// </summary>
        private bool isFirst = true;

        /// <summary>
        /// Guid of the scheme that InitScheme loaded first. It gets a fresh Guid when the user has
        /// no schemes yet.
        /// </summary>
        private string filterSchemeGuid = string.Empty;

        /// <summary>
        /// Report guid taken from FormParas in the Load handler. It is the key for all report- and
        /// scheme-level service calls.
        /// </summary>
        private string analyseReportGuid = string.Empty;

        /// <summary>
        /// Result of the last SaveFilterScheme call. It is reset to false at the start of each
        /// save.
        /// </summary>
        private bool isSuccess = false;

        /// <summary>
        /// True when the operator holds either the "新增方案" or the "修改方案" right. It decides whether
        /// all schemes or only own and granted ones are listed, whether the column grid can be
        /// edited and which tab buttons appear.
        /// </summary>
        private bool isHasRight = false;

        /// <summary>
        /// When true, the year and period ValueChanged handlers skip recomputing the date pickers.
        /// LoadFilterScheme resets it to false in its finally block.
        /// </summary>
        private bool isLoadScheme = false;

        /// <summary>
        /// Report window created on the first ShowReport call and reused by later runs, so repeated
        /// OK clicks refresh the same window.
        /// </summary>
        private frmWinReport report = null;

        /// <summary>
        /// Operator right string for the report's right model. ShowReport fills it lazily from
        /// GetRightValueString when it is empty and passes it on to the report.
        /// </summary>
        private string accString;

        public string AccString
        {
            get { return accString; }
            set { accString = value; }
        }

        #endregion

        #endregion

        #region"Constructor"

        /// <summary>
        /// frmReportFilter 构造函数
        /// </summary>
        public frmReportFilter()
        {
            // The designer controls must exist before the handlers below can be attached to them.
            InitializeComponent();

            // Setup happens in Load rather than here because FormParas, FacadeURL and LinkType are
            // assigned only after construction.
            this.Load += new System.EventHandler(this.frmReportFilter_Load);

            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);

            this.KeyDown += new KeyEventHandler(frmReportFilter_KeyDown);
            this.rBPeriod.CheckedChanged += new EventHandler(rBPeriod_CheckedChanged);
            this.rBDate.CheckedChanged += new EventHandler(rBDate_CheckedChanged);
            this.lstScheme.SelectedIndexChanged += new EventHandler(lstScheme_SelectedIndexChanged);

            this.nUDBeginYear.ValueChanged += new EventHandler(nUDBeginYear_ValueChanged);
            this.nUDBeginPeriod.ValueChanged += new EventHandler(nUDBeginPeriod_ValueChanged);
            this.nUDEndYear.ValueChanged += new EventHandler(nUDEndYear_ValueChanged);
            this.nUDEndPeriod.ValueChanged += new EventHandler(nUDEndPeriod_ValueChanged);
            this.btnSum.Click += new EventHandler(btnSum_Click);

            this.btnSelectAll.Click += new EventHandler(btnSelectAll_Click);
            this.btnClearAll.Click += new EventHandler(btnClearAll_Click);
            this.btnUp.Click += new EventHandler(btnUp_Click);
            this.btnDown.Click += new EventHandler(btnDown_Click);
            this.tsMain.ItemClicked += new ToolStripItemClickedEventHandler(tsMain_ItemClicked);
            this.tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
        }

        #endregion

        #region"事件方法"

        /// <summary>
        /// Moves the current row of the column-option grid one place down. It swaps cell values
        /// rather than rows, which works whether or not the grid is data-bound.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvShowOption.CurrentCell == null) return;
            int i = dgvShowOption.CurrentCell.RowIndex;
            int j = dgvShowOption.CurrentCell.ColumnIndex;
            // The last row has nothing below it, so pressing down there does nothing.
            if (i == dgvShowOption.Rows.Count - 1) return;

            for (int q = 0; q < dgvShowOption.Columns.Count; q++)
            {
                // The "顺序号" column is skipped, so the sequence number stays with its position
                // while the rest of the row moves. For example, moving row 2 down swaps every
                // other cell of rows 2 and 3.
                if (dgvShowOption.Columns[q].HeaderText != "顺序号")
                {
                    object obj = dgvShowOption.Rows[i].Cells[q].Value;
                    dgvShowOption.Rows[i].Cells[q].Value = dgvShowOption.Rows[i + 1].Cells[q].Value;
                    dgvShowOption.Rows[i + 1].Cells[q].Value = obj;
                }
            }

            // Moves the current cell and the selection with the row so that repeated clicks keep
            // moving the same field.
            dgvShowOption.CurrentCell = dgvShowOption.Rows[i + 1].Cells[j];
            dgvShowOption.Rows[i + 1].Selected = true;
        }

        /// <summary>
        /// Mirror of btnDown_Click that swaps the current row with the one above it, again leaving
        /// the "顺序号" column in place.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgvShowOption.CurrentCell == null) return;
            int i = dgvShowOption.CurrentCell.RowIndex;
            int j = dgvShowOption.CurrentCell.ColumnIndex;
            // The first row cannot move up.
            if (i == 0) return;

            for (int q = 0; q < dgvShowOption.Columns.Count; q++)
            {
                if (dgvShowOption.Columns[q].HeaderText != "顺序号")
                {
                    object obj = dgvShowOption.Rows[i].Cells[q].Value;
                    dgvShowOption.Rows[i].Cells[q].Value = dgvShowOption.Rows[i - 1].Cells[q].Value;
                    dgvShowOption.Rows[i - 1].Cells[q].Value = obj;
                }
            }

            dgvShowOption.CurrentCell = dgvShowOption.Rows[i - 1].Cells[j];
            dgvShowOption.Rows[i - 1].Selected = true;
        }

        /// <summary>
        /// Keeps the shared bottom buttons in step with the tab that is now shown.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowTabStatus(tabControl.SelectedIndex);
        }

        /// <summary>
        /// 显示选项卡切换对应的事件
        /// </summary>
        /// <param name="selectIndex"></param>
        private void ShowTabStatus(int selectIndex)
        {
            // Tab 0 is the condition tab, tab 1 the filter-grid tab and tab 2 the column-option
            // grid. The single btnSelectAll button changes its caption per tab, and
            // btnSelectAll_Click branches on that caption.
            switch (selectIndex)
            {
                case 0:
                    btnSelectAll.Visible = false;
                    btnClearAll.Visible = false;
                    btnUp.Visible = false;
                    btnDown.Visible = false;
                    break;
                // On tab 1 btnSelectAll is relabelled "全部清除", so clicking it clears the WFInfo
                // filter instead of ticking columns.
                case 1:
                    btnSelectAll.Visible = true;
                    btnSelectAll.Text = "全部清除";
                    btnClearAll.Visible = false;
                    btnUp.Visible = false;
                    btnDown.Visible = false;
                    break;
                case 2:
                    // Column-order and visibility tools appear only for operators with scheme
                    // rights. Without them the grid is read-only and grey (see BoundShowOption).
                    if (isHasRight)
                    {
                        btnSelectAll.Text = "全选";
                        btnSelectAll.Visible = true;
                        btnClearAll.Visible = true;
                        btnUp.Visible = true;
                        btnDown.Visible = true;
                    }
                    else
                    {
                        btnSelectAll.Text = "全选";
                        btnSelectAll.Visible = false;
                        btnClearAll.Visible = false;
                        btnUp.Visible = false;
                        btnDown.Visible = false;
                    }

                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Dispatches the scheme toolbar by item name. Each action first calls RightCheck with its
        /// right text and showMsg set to true, so a refused action shows a message and does
        /// nothing.
        /// </summary>
        private void tsMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                // Item names that match no case are ignored by the default branch.
                case "tsbtnNew":
                    if (RightCheck("新增方案", true)) //没有权限,弹出提示
                    {
                        NewScheme();
                    }
                    break;
                case "tsbtnSave":
                    if (RightCheck("修改方案", true)) //没有权限,弹出提示
                    {
                        EditScheme();
                    }
                    break;
                case "tsbtnDelete":
                    if (RightCheck("删除方案", true)) //没有权限,弹出提示
                    {
                        DeleteScheme();
                    }
                    break;
                case "tsbtnClear":
                    if (RightCheck("清除方案", true)) //没有权限,弹出提示
                    {
                        ClearScheme();
                    }
                    break;
                case "tsbtnRight":
                    if (RightCheck("授权方案", true)) //没有权限,弹出提示
                    {
                        RightScheme();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 方案授权
        /// </summary>
        private void RightScheme()
        {
            // Opens the scheme authorisation dialog modally for this report, passing the same
            // connection, rights flag and right model. The dialog is disposed once it closes.
            try
            {
                frmSchemeRight frmSchemeRight = new frmSchemeRight();
                frmSchemeRight.FacadeURL = FacadeURL;
                frmSchemeRight.LinkType = LinkType;
                frmSchemeRight.AnalyseReportGuid = analyseReportGuid;
                frmSchemeRight.IsHasRight = isHasRight;
                frmSchemeRight.RightModelGuid = RightModelGuid;

                frmSchemeRight.ShowDialog();
                frmSchemeRight.Dispose();
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }

        }

        /// <summary>
        /// 清除方案
        /// </summary>
        private void ClearScheme()
        {
            try
            {
                // Clearing a scheme does not touch the stored scheme. It only rebuilds the filter
                // controls from the report definition, which resets them to their initial values.
                InitControl();
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        private void DeleteScheme()
        {
            try
            {
                // Works on the selected scheme. The built-in "默认方案" is refused, because InitScheme
                // depends on at least one scheme existing.
                if (this.lstScheme.SelectedItems.Count > 0)
                {
                    if (this.lstScheme.Text.ToString() == "默认方案")
                    {
                        ShowMessage("对不起，[" + this.lstScheme.Text + "]不能删除!");
                        return;
                    }
                    // Asks the service whether schemes of this report have been granted to other
                    // users. If so, a stronger confirmation text is shown before deleting.
                    bool IsRightOther = Convert.ToBoolean(accesser.ExecMethod("IsRightOther", analyseReportGuid));
                    string strMsg = "确实要删除方案: " + this.lstScheme.Text.ToString() + " 吗?";
                    if (IsRightOther)
                    {
                        strMsg = string.Format("方案{0}已经授权给其他用户,删除后其他用户将不可使用.确认删除?", this.lstScheme.Text.ToString());
                    }
                    if (ShowMessage(strMsg, emMessageButton.YESNO) == emMessageResult.YES)
                    {

                        // Deletes by the selected scheme Guid. On success the list is rebound,
                        // which changes the selection and reloads the scheme through
                        // lstScheme_SelectedIndexChanged.
                        bool isSuccess = Convert.ToBoolean(accesser.ExecMethod("DeleteFilterScheme", this.lstScheme.SelectedValue.ToString()));
                        if (isSuccess)
                        {
                            ShowMessage("删除成功.");
                            BoundLstScheme();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 绑定到List控件
        /// </summary>
        private void BoundLstScheme()
        {
            // Fetches scheme rows for this report and binds them to lstScheme with Name displayed
            // and Guid as value. The returned DataSet must hold at least three tables: schemes
            // with OperatorGuid and CurOperatorGuid, grants, and the current operator's groups.
            DataSet ds = accesser.ExecMethod("GetSchemeBaseInfo", analyseReportGuid) as DataSet;
            DataTable dt = new DataTable("SchemeTable");
            DataColumn dc = new DataColumn("Guid", System.Type.GetType("System.String"));
            dt.Columns.Add(dc);
            dc = new DataColumn("Name", System.Type.GetType("System.String"));
            dt.Columns.Add(dc);
            // DisplayMember and ValueMember are set before DataSource. Rebinding raises
            // SelectedIndexChanged, which reads Text and SelectedValue.
            lstScheme.DisplayMember = "Name";
            lstScheme.ValueMember = "Guid";
            //判断用户是否有维护方案的权限
            if (!isHasRight)
            {
                // Without maintenance rights, the copy table lists only schemes the current user
                // owns plus schemes granted to the user directly or through a group.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Owner test against the logged-in operator. Schemes that pass it skip the
                    // grant lookup.
                    if (ds.Tables[0].Rows[i]["OperatorGuid"].ToString() == PublicString.OperatorInfo.userGuid)
                    {
                        DataRow dr = dt.NewRow();
                        dr["Guid"] = ds.Tables[0].Rows[i]["Guid"];
                        dr["Name"] = ds.Tables[0].Rows[i]["Name"];
                        dt.Rows.Add(dr);
                    }
                    else if (HasShowSchemeRight(ds, ds.Tables[0].Rows[i]["Guid"].ToString()))
                    {
                        DataRow dr = dt.NewRow();
                        dr["Guid"] = ds.Tables[0].Rows[i]["Guid"];
                        dr["Name"] = ds.Tables[0].Rows[i]["Name"];
                        dt.Rows.Add(dr);
                    }

                }

                lstScheme.DataSource = dt;
            }
            else
            {
                // Operators with scheme rights see every scheme of the report unfiltered.
                lstScheme.DataSource = ds.Tables[0];
            }
        }

        /// <summary>
        /// 判断是否有显示方案的权限
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="schemeGuid"></param>
        /// <returns></returns>
        private bool HasShowSchemeRight(DataSet ds, string schemeGuid)
        {
            // The current operator Guid is read from the first scheme row. This method is only
            // called while iterating those rows, so the row exists.
            string curOperatorGuid = ds.Tables[0].Rows[0]["CurOperatorGuid"].ToString();
            int IsGroup = 0;
            for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
            {
                if (ds.Tables[1].Rows[i]["FilterSchemeGuid"].ToString() == schemeGuid)
                {
                    // A null IsGroup is treated as 0, meaning the grant is read as a grant to a
                    // single operator.
                    IsGroup = ds.Tables[1].Rows[i]["IsGroup"] == DBNull.Value ? 0 : Convert.ToInt32(ds.Tables[1].Rows[i]["IsGroup"]);
                    // Direct grant: IsGroup is 0 and the grantee Guid equals the current operator.
                    if (IsGroup == 0 && ds.Tables[1].Rows[i]["OperatorGroupGuid"].ToString() == curOperatorGuid)
                    {
                        return true;
                    }
                    else
                    {
                        // Any other grant row for this scheme matches when its OperatorGroupGuid
                        // appears as a GroupGuid in the third table, the groups of the current
                        // user. The first match returns true, and false is returned only after all
                        // grant rows are checked.
                        for (int j = 0; j < ds.Tables[2].Rows.Count; j++)
                        {
                            if (ds.Tables[1].Rows[i]["OperatorGroupGuid"].ToString() == ds.Tables[2].Rows[j]["GroupGuid"].ToString())
                                return true;

                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// 编辑方案
        /// </summary>
        private void EditScheme()
        {
            try
            {
                // Saves the current control values over the selected scheme. Nothing happens when
                // the list is empty.
                if (lstScheme.Items.Count > 0)
                {
                    // The default scheme is saved in place without asking for a name. Only if that
                    // save fails does the code fall through to the rename dialog below.
                    if (lstScheme.Text == "默认方案")
                    {
                        if (SaveFilterScheme("默认方案", 1))
                        {
                            BoundLstScheme();
                            return;
                        }
                    }
                    // The name dialog is prefilled with the current name and Guid. The edited name
                    // is then saved with flag 1, which keeps the selected Guid.
                    frmSchemeName frmSch = new frmSchemeName();
                    frmSch.FacadeURL = FacadeURL;
                    frmSch.LinkType = LinkType;
                    frmSch.SchemeName = lstScheme.Text;
                    frmSch.ReportGuid = analyseReportGuid;
                    frmSch.SchemeGuid = lstScheme.SelectedValue.ToString();
                    // Cancelling the dialog saves nothing, but the dialog is still disposed.
                    if (frmSch.ShowDialog() == DialogResult.OK)
                    {
                        string schemeName = frmSch.SchemeName;
                        if (SaveFilterScheme(schemeName, 1))
                        {
                            BoundLstScheme();
                        }
                    }
                    frmSch.Dispose();
                }
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 新增方案
        /// </summary>
        private void NewScheme()
        {
            try
            {
                // Asks for a new scheme name, then saves the current controls as a new scheme
                // (flag 0 gives it a fresh Guid) and rebinds the list.
                frmSchemeName frmSch = new frmSchemeName();
                frmSch.FacadeURL = FacadeURL;
                frmSch.LinkType = LinkType;
                frmSch.ReportGuid = analyseReportGuid;
                if (frmSch.ShowDialog() == DialogResult.OK)
                {
                    string schemeName = frmSch.SchemeName;
                    if (SaveFilterScheme(schemeName, 0))
                    {
                        BoundLstScheme();
                    }
                }
                frmSch.Dispose();
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 清空显示选项
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Unticks IsVisible on every column-option row. ShowReport then removes those
                // columns from the result table.
                for (int i = 0; i < this.dgvShowOption.Rows.Count; i++)
                {
                    dgvShowOption.Rows[i].Cells["IsVisible"].Value = false;
                }
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 全选显示选项
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The branch follows the caption that ShowTabStatus gave the button. On tab 2 it
                // reads "全选" and ticks all columns, otherwise it clears the WFInfo grid filter.
                if (btnSelectAll.Text == "全选")
                {
                    // Ticking is limited to a three-tab layout, where the column grid exists as
                    // tab 2.
                    if (tabControl.TabCount == 3)
                    {
                        for (int i = 0; i < this.dgvShowOption.Rows.Count; i++)
                        {
                            dgvShowOption.Rows[i].Cells["IsVisible"].Value = true;
                        }
                    }
                }
                else
                {
                    // On the filter tab this wipes the rows entered in the WFInfo filter grid, so
                    // GetFilterInfo then returns an empty string.
                    WFInfo.ClearFilter();
                }



            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }



        /// <summary>
        /// 点击金额(按汇总依据汇总)
        /// </summary>
        private void btnSum_Click(object sender, EventArgs e)
        {
            // Lets the user edit the list of grouping choices in frmMultiGist. Only on OK is the
            // combo rebuilt from the edited list.
            frmMultiGist frm = new frmMultiGist();
            frm.FacadeURL = FacadeURL;
            frm.LinkType = LinkType;
            frm.AnalyseReportGuid = analyseReportGuid;
            frm.DetailGuid = ConditDefineModel.Guid;
            frm.GroupCondit = ConditDefineModel.GroupCondit;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The edited GroupCondit is written back into ConditDefineModel, so later
                // GetGroupCondit and GetGroupConditCaption calls use it.
                ConditDefineModel.GroupCondit = frm.GroupCondit;
                DataTable dt = new DataTable();
                dt.Columns.Add("DataValue");
                dt.Columns.Add("DataMember");
                // GroupCondit is "value;caption" entries joined by "|". The value is a comma list
                // of fields and the caption joins their names with "+". For example,
                // "a.X,a.Y;X+Y|a.Z;Z" becomes two combo rows.
                string[] myArr = ConditDefineModel.GroupCondit.Split("|".ToCharArray());
                for (int j = 0; j < myArr.GetUpperBound(0) + 1; j++)
                    dt.Rows.Add(myArr[j].ToString().Split(";".ToCharArray()));

                cobGroupCondit.DataSource = dt;
                cobGroupCondit.DisplayMember = "DataMember";
                cobGroupCondit.ValueMember = "DataValue";
                cobGroupCondit.Visible = true;
                btnSum.Visible = true;
                label3.Visible = true;
                gBGroup.Text = "汇总和单据状态";
            }
        }

        /// <summary>
        /// 开始年
        /// </summary>
        private void nUDBeginYear_ValueChanged(object sender, EventArgs e)
        {
            // All four spinner handlers recompute a date picker from the year and period unless
            // isLoadScheme is set. Begin spinners fill dTPBeginDate and end spinners fill
            // dTPEndDate.
            if (!isLoadScheme)
                GetDateByPeriod(nUDBeginYear.Value, nUDBeginPeriod.Value, true);
        }

        /// <summary>
        /// 开始期
        /// </summary>

        private void nUDBeginPeriod_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoadScheme)
                GetDateByPeriod(nUDBeginYear.Value, nUDBeginPeriod.Value, true);
        }

        /// <summary>
        /// 截止年
        /// </summary>
        private void nUDEndYear_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoadScheme)
                GetDateByPeriod(nUDEndYear.Value, nUDEndPeriod.Value, false);
        }

        /// <summary>
        /// 截止期
        /// </summary>
        private void nUDEndPeriod_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoadScheme)
                GetDateByPeriod(nUDEndYear.Value, nUDEndPeriod.Value, false);
        }

        /// <summary>
        /// 通过期间自动获取日期
        /// </summary>
        private void GetDateByPeriod(object Year, object Period, bool IsStart)
        {
            try
            {
                // Looks up the StartDate of the accounting period (FType 0) for the given year and
                // period through the RCP GetValue call. It then fills the begin or end date
                // picker.
                NetAccesser na = new NetAccesser(FacadeURL, LinkType);
                // Year and Period are the decimal values of the numeric spinners. Their ToString
                // gives plain integers, and those are placed directly into the query text.
                string strSql = "Select StartDate From AccountPeriod Where FYear=" + Year.ToString() + " And FPeriod=" + Period.ToString() + " And FType=0";
                object objDate = na.DoPostBack("RCP", PublicString.UserGuid, "GetValue", strSql);
                if (objDate != null && objDate.ToString() != "")
                {
                    // The begin picker takes the period's start date. The end picker takes start
                    // plus one month minus one day, so a period starting on the first of a month
                    // ends on that month's last day.
                    if (IsStart)
                        dTPBeginDate.Value = DateTime.Parse(objDate.ToString());
                    else
                        dTPEndDate.Value = DateTime.Parse(objDate.ToString()).AddMonths(1).AddDays(-1);
                }
                else
                {
                    // When the chosen year has no such period, the begin date retries the same
                    // period in the current year and falls back to today.
                    if (IsStart)
                    {
                        strSql = "Select StartDate From AccountPeriod Where FYear=" + DateTime.Today.Year.ToString() + " And FPeriod=" + Period.ToString() + " And FType=0";
                        object objDateToday = na.DoPostBack("RCP", PublicString.UserGuid, "GetValue", strSql);
                        if (objDateToday != null && objDateToday.ToString() != "")
                            dTPBeginDate.Value = DateTime.Parse(objDateToday.ToString());
                        else
                            dTPBeginDate.Value = DateTime.Today;
                    }
                    else
                    {
                        // The end date falls back to the last day of period 12 of the current
                        // year, and to today if that period is missing too.
                        strSql = "Select StartDate From AccountPeriod Where FYear=" + DateTime.Today.Year.ToString() + " And FPeriod=12 And FType=0";
                        object objDateToday = na.DoPostBack("RCP", PublicString.UserGuid, "GetValue", strSql);
                        if (objDateToday != null && objDateToday.ToString() != "")
                            dTPEndDate.Value = DateTime.Parse(objDateToday.ToString()).AddMonths(1).AddDays(-1);
                        else
                            dTPEndDate.Value = DateTime.Today;
                    }

                }
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 选择日期开始
        /// </summary>
        private void rBDate_CheckedChanged(object sender, EventArgs e)
        {
            RBCheckedChanged();
        }

        /// <summary>
        /// 选择期间开始
        /// </summary>
        private void rBPeriod_CheckedChanged(object sender, EventArgs e)
        {
            RBCheckedChanged();
        }

        /// <summary>
        /// 使年、期不可用
        /// </summary>
        private void RBCheckedChanged()
        {
            try
            {
                // Period mode enables the four year and period spinners and disables the two date
                // pickers, and date mode does the opposite. Both radio buttons route here, so the
                // state is consistent whichever one fires.
                if (rBPeriod.Checked)
                {
                    nUDBeginYear.Enabled = true;
                    nUDBeginPeriod.Enabled = true;
                    nUDEndYear.Enabled = true;
                    nUDEndPeriod.Enabled = true;
                    dTPBeginDate.Enabled = false;
                    dTPEndDate.Enabled = false;
                }
                else
                {
                    nUDBeginYear.Enabled = false;
                    nUDBeginPeriod.Enabled = false;
                    nUDEndYear.Enabled = false;
                    nUDEndPeriod.Enabled = false;
                    dTPBeginDate.Enabled = true;
                    dTPEndDate.Enabled = true;
                }
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 按Esc可以退出
        /// </summary>
        private void frmReportFilter_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape closes the dialog from any control because the form-level KeyDown handler
                // is attached in the constructor.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK runs the report. Its errors are caught and reported inside btnOKClick.
            btnOKClick();
        }

        /// <summary>
        /// 获取过滤条件
        /// </summary>
        private string GetConditDefine()
        {
            // Builds an SQL fragment from the reference selectors in pnlSelect. Each selector
            // contributes "  and  (...)" only when it has selected Guids.
            string s = string.Empty;
            foreach (System.Windows.Forms.Control ctr in pnlSelect.Controls)
            {
                string strWhere = "";
                // The cast assumes pnlSelect holds only RmText controls. ShowFilterControl clears
                // the panel and adds only RmText, which keeps that true.
                RmText rmt = (RmText)ctr;
                if (rmt.GUID != string.Empty)
                {
                    // GUID holds the selected keys separated by commas, and Tag holds the field
                    // expression set in ShowFilterControl.
                    string[] GUIDArr = rmt.GUID.ToString().Split(",".ToCharArray());
                    for (int i = 0; i < GUIDArr.GetUpperBound(0) + 1; i++)
                    {
                        // Single quotes inside a key are doubled before quoting. For example, Tag
                        // "a.Dept" with GUID "g1,g2" builds "a.Dept = 'g1' or a.Dept = 'g2' or ".
                        strWhere = strWhere + rmt.Tag + " = '" + GUIDArr[i].Replace("'", "''") + "' or ";
                    }
                }
                // TrimEnd removes trailing 'o', 'r' and space characters. It stops at the closing
                // quote of the last value, so the example becomes "a.Dept = 'g1' or a.Dept =
                // 'g2'".
                strWhere = strWhere.TrimEnd("or ".ToCharArray());
                // An empty selector adds nothing, so with no selections the whole result is an
                // empty string.
                if (strWhere != "")
                    s = s + "  and  " + "(" + strWhere + ")";
            }
            return s;
        }

        //获取汇总依据
        private string GetGroupCondit()
        {
            string s = string.Empty;
            // Returns the comma list of grouping fields for the chosen combo entry, or an empty
            // string when the report has no group summing.
            if (ConditDefineModel.IsGroupSum)
            {
                // The number of "+" parts in the caption decides how many comma parts of the value
                // are taken, so the value needs at least that many. For example, "X+Y" with
                // "a.X,a.Y" gives "a.X,a.Y".
                string[] st = cobGroupCondit.Text.Split("+".ToCharArray());
                string[] cobArr = cobGroupCondit.SelectedValue.ToString().Split(",".ToCharArray());
                for (int i = 0; i < st.GetUpperBound(0) + 1; i++)
                {
                    if (i != st.GetUpperBound(0))
                        s = s + cobArr[i] + ",";
                    else
                        s = s + cobArr[i];
                }
            }
            return s;
        }
        //获取汇总依据
        private string GetGroupConditCaption()
        {
            string s = string.Empty;
            // Pairs each grouping field with its caption part. "X+Y" with "a.X,a.Y" gives "a.X as
            // X,a.Y as Y", which ShowReport later splits to put those columns first.
            if (ConditDefineModel.IsGroupSum)
            {
                string[] st = cobGroupCondit.Text.Split("+".ToCharArray());
                string[] cobArr = cobGroupCondit.SelectedValue.ToString().Split(",".ToCharArray());
                for (int i = 0; i < st.GetUpperBound(0) + 1; i++)
                {
                    s = s + cobArr[i] + " as " + st[i];
                    if (i != st.GetUpperBound(0))
                        s = s + ",";
                }
            }
            return s;
        }

        //获取状态
        private string GetBillState()
        {
            string s = "";
            // Concatenates the SelectedValue of every bill-state combo in pnlBillState, joined by
            // two spaces. The grouping combo is excluded, and so is any combo whose text is "全部".
            foreach (System.Windows.Forms.Control ctr in pnlBillState.Controls)
            {
                if (ctr.Name != "cobGroupCondit")
                    if (ctr is System.Windows.Forms.ComboBox)
                    {
                        System.Windows.Forms.ComboBox c = (System.Windows.Forms.ComboBox)ctr;
                        // A combo left on "全部" adds nothing, so with all combos on "全部" the result
                        // is empty.
                        if (c.Text != "全部")
                            s = s + "  " + c.SelectedValue.ToString();
                    }
            }
            return s;
        }

        /// <summary>
        /// 确认重要方法
        /// </summary>
        private void btnOKClick()
        {
            try
            {
                // Shows a wait cursor while ShowReport runs. The finally block restores it even
                // when the report fails.
                Cursor.Current = Cursors.WaitCursor;
                ShowReport();
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 获取过滤器中的where语句
        /// </summary>
        /// <returns>过滤器where语句</returns>
        private string GetFilterInfo()
        {
            // Wraps the WFInfo grid filter text as "And ( ... )" so it can be appended to a WHERE
            // clause. An empty filter stays empty.
            string gridStr = WFInfo.GetFilter(Romens.Common.Win.Controls.FilterType.TEXT);
            if (!string.IsNullOrEmpty(gridStr))
            {
                gridStr = "And ( " + gridStr + ")";
            }
            return gridStr;
        }

        /// <summary>
        /// 显示报表
        /// </summary>
        private void ShowReport()
        {
            // Page size for paged fetching. A value of 0 or less turns off the follow-up page
            // requests below.
            int PSize = Convert.ToInt32(accesser.ExecMethod("GetReportPageSize", analyseReportGuid)); //返回报表单页大小
            NetAccesser nt = new NetAccesser(FacadeURL, LinkType);
            // Reads the report's IsNotZip flag. A null or DBNull result is treated as "0", meaning
            // the default transfer call is used.
            object isNotZip = nt.DoPostBack("RCP", PublicString.UserGuid, "GetValue", "Select IsNotZip From AnalyseReport Where Guid='" + analyseReportGuid.Replace("'", "''") + "'");
            // Parameter keys are upper-cased throughout. The service side is expected to read them
            // in that form, and the paging loop updates PAGEINDEX under the same key.
            if (isNotZip == null || isNotZip == DBNull.Value)
            {
                isNotZip = "0";
            }
            int PIndex = 0;
            string gCaption = GetGroupConditCaption();
            // ht is cleared first because Hashtable.Add throws on a duplicate key. Without the
            // Clear, a second OK click would fail.
            ht.Clear();
            ht.Add("ReportGuid".ToUpper(), analyseReportGuid);
            ht.Add("StartYear".ToUpper(), nUDBeginYear.Value);
            ht.Add("StartPeriod".ToUpper(), nUDBeginPeriod.Value);
            ht.Add("EndYear".ToUpper(), nUDEndYear.Value);
            ht.Add("EndPeriod".ToUpper(), nUDEndPeriod.Value);
            ht.Add("StartDate".ToUpper(), dTPBeginDate.Value);
            ht.Add("EndDate".ToUpper(), dTPEndDate.Value);
            ht.Add("ConditDefine".ToUpper(), GetConditDefine());
            ht.Add("GroupCondit".ToUpper(), GetGroupCondit());
            ht.Add("GroupConditCaption".ToUpper(), gCaption);
            ht.Add("BillState".ToUpper(), GetBillState());
            ht.Add("FilterInfo".ToUpper(), GetFilterInfo());
            // PAGEINDEX starts at 0 for the first request, which also returns the SQL text.
            ht.Add("PageSize".ToUpper(), PSize);
            ht.Add("PageIndex".ToUpper(), PIndex);
            DataSet ds = null;
            Hashtable htDT = new Hashtable();
            // IsNotZip set as "1" or "TRUE" in any letter case selects the call overload with an
            // extra false argument. Any other value uses the two-argument call.
            if (isNotZip.ToString() == "1" || isNotZip.ToString().ToUpper() == "TRUE")
                htDT = accesser.ExecMethod("GetReportDataSourceAndSQL", ht, false) as Hashtable;
            else
                htDT = accesser.ExecMethod("GetReportDataSourceAndSQL", ht) as Hashtable;
            // The combined call returns a Hashtable with the first page under "DataTable" and the
            // generated SQL under "SQL".
            DataTable dt = htDT["DataTable"] as DataTable;
            strSQL = htDT["SQL"].ToString();
            // More pages are fetched only when the first page is exactly full. For example, with
            // PSize 500 and pages of 500, 500 and 120 rows, the loop requests pages 1 and 2 and
            // ends with 1120 rows.
            if (dt.Rows.Count == PSize && PSize > 0)
            {
                while (true)
                {
                    PIndex++;
                    ht[("PageIndex").ToUpper()] = PIndex;
                    // Follow-up pages use the lighter GetReportDataSource call with the same
                    // parameters and only PAGEINDEX changed.
                    DataTable dtPage = accesser.ExecMethod("GetReportDataSource", ht) as DataTable;
                    if (dtPage.Rows.Count != 0)
                    {
                        // Each non-empty page is merged into the first table with preserveChanges
                        // set to true.
                        dt.Merge(dtPage, true);
                    }
                    // A short page, including an empty one, is the last. A full page means another
                    // request follows.
                    if (dtPage.Rows.Count < PSize)
                    {
                        break;
                    }
                    // Forces a garbage collection between pages, since large pages can hold a lot
                    // of memory.
                    GC.Collect();
                }
            }
            // The report needs a DataSet. A table not owned by any DataSet is wrapped in a new
            // one.
            ds = dt.DataSet;
            if (ds == null)         //如果临时表未删除或数据未返回,ds为空,重新创建.
            {
                ds = new DataSet();
                ds.Tables.Add(dt);
            }


            #region 20100304增加过滤字段的恢复显示

            //增加过滤字段的恢复显示
            string strTemp = gCaption.ToLower();
            // Splits the lower-cased captions on " as " and ",". "a.x as x,a.y as y" becomes
            // ["a.x","x","a.y","y"], so odd indexes hold the result column names.
            string[] strTemps = strTemp.Split(new string[] { " as ", "," }, StringSplitOptions.None);
            string filterFieldName = string.Empty;
            string filterFieldDescription = string.Empty;
            bool isVisible = true;
            // The column settings are walked in OrderIndex order, so the grid's order decides the
            // output column order.
            DataView dgvDV = (dgvShowOption.DataSource as DataTable).DefaultView;
            dgvDV.Sort = "OrderIndex Asc";

            #region 添加方案顺序字段
            //把过滤方案用到的字段放在第一位
            int setOrder = 0;
            int i = 0;
            // Grouping columns that exist in the result are moved to ordinals 0, 1 and so on, in
            // caption order. setOrder then counts on from there.
            for (i = 0; i + 1 < strTemps.Length; i += 2)
            {
                filterFieldName = strTemps[i + 1];
                if (dt.Columns.Contains(filterFieldName))
                {
                    dt.Columns[filterFieldName].SetOrdinal(setOrder);
                    setOrder++;
                }
            }
            #endregion

            #region 设置方案中是否显示
            //设置过滤方案中字段的配置顺序
            foreach (DataRowView dr in dgvDV)
            {
                // Each settings row supplies the column name, its display caption and its
                // visibility.
                filterFieldName = dr["FieldName"].ToString();
                filterFieldDescription = dr["FieldDescription"].ToString();
                // IsVisible is converted through its string form, so each settings row must hold a
                // boolean value.
                isVisible = Convert.ToBoolean(dr["IsVisible"].ToString());
                if (dt.Columns.Contains(filterFieldName))
                {
                    dt.Columns[filterFieldName].Caption = filterFieldDescription;
                    // Hidden columns are removed from the data table itself, so the report never
                    // receives them.
                    if (!isVisible)
                    {
                        dt.Columns.Remove(dt.Columns[filterFieldName]);
                    }
                    else
                    {
                        // Visible columns are placed after the grouping columns in grid order.
                        // Result columns with no settings row are not moved.
                        dt.Columns[filterFieldName].SetOrdinal(setOrder);
                        setOrder++;
                    }
                }
            }
            #endregion

            #endregion

            // The right string is fetched once and then cached in AccString for later runs.
            if (string.IsNullOrEmpty(AccString))
            {
                AccString = GetRightValueString(RightModelGuid);
            }

            // The report window is created once and named "Frm" plus formParas. Later runs reuse
            // it and only replace its data and titles.
            if (report == null)
            {
                report = new frmWinReport();
                report.Name = "Frm" + formParas;
            }
            report.FacadeURL = FacadeURL;
            report.LinkType = LinkType;
            report.NetInfo = netInfo;
            // A visible grouping combo means a grouped run. Both the code and the name get a
            // suffix with the chosen grouping caption.
            if (cobGroupCondit.Visible)
            {
                report.ReportCode = analyseReport.Code + "(按" + cobGroupCondit.Text + "汇总)";
                report.ReportName = analyseReport.Name + "(按" + cobGroupCondit.Text + "汇总)";
            }
            else
            {
                report.ReportCode = analyseReport.Code;
                report.ReportName = analyseReport.Name;
            }
            report.RightModelCode = rightModelCode;
            report.RightModelGuid = rightModelGuid;
            report.DataSource = ds;
            report.AccString = AccString;
            report.ReportGuid = this.FormParas;
            // Gives the report a reference back to this dialog as OptionForm.
            report.OptionForm = this;
            report.SqlString = strSQL;
            report.ShowSelect = false;//隐藏功能按钮
            report.NetInfo = this.netInfo;
            // Inside an MDI host the report is shown as a child window and this dialog returns OK.
            // Without a host the dialog result is set to Cancel and the report is shown modally.
            if (MDIForm != null)
            {
                report.MdiParent = MDIForm;
                report.Show();
                Cursor.Current = Cursors.Default;
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                report.ShowDialog();
            }
        }

        /// <summary>
        /// 获取桌面是否有权限
        /// </summary>
        /// <returns>权限串</returns>
        private string GetRightValueString(string RightModelGuid)
        {
            try
            {
                // An empty right model returns the all-'1' string instead of querying the Right
                // service.
                if (RightModelGuid.Length == 0)
                {
                    return "1111111111111111111111111111111111111111111111111111111111111111111111111111";
                }
                Hashtable ht = new Hashtable();
                ht.Add("RightModelGuid", RightModelGuid);
                ht.Add("IsOperatorCode", false);
                NetAccesser na = new NetAccesser(FacadeURL, LinkType);
                object objRightValueString = na.DoPostBack("Right", PublicString.UserGuid, "GetOperatorRightString", ht);
                // A service error shows its message and returns the all-'0' string. An exception
                // does the same in the catch block.
                if (na.HasError)
                {
                    ShowMessage(na.Error.Message);
                    return "0000000000000000000000000000000000000000000000000000000000000000000000000000";
                }
                // A null or DBNull answer from the service also gives the all-'1' string.
                if (objRightValueString == null || objRightValueString == DBNull.Value)
                {
                    objRightValueString = "1111111111111111111111111111111111111111111111111111111111111111111111111111";
                }
                return objRightValueString.ToString();
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
                return "0000000000000000000000000000000000000000000000000000000000000000000000000000";
            }
        }


        /// <summary>
        /// 获取数据权限sql语句
        /// </summary>
        /// <returns>数据权限sql语句</returns>
        private string GetDataRightWhere(string dataRightItem, string dataRightTypeGuid)
        {
            bool isDataRightTypeGuid = false;//数据权限是否启用
            bool isOneWhere = false;//是否只用where判断Warehouse
            string whereResult = "";
            try
            {
                isDataRightTypeGuid = Convert.ToBoolean(accesser.ExecMethod("IsStartDataRight", dataRightTypeGuid));

                return whereResult;
            }
            catch
            {
                return whereResult;
            }
        }

        #endregion

        #region"重写方法"

        /// <summary>
        /// 报表过滤器Load事件
        /// </summary>
        private void frmReportFilter_Load(object sender, EventArgs e)
        {
            try
            {
                // Load can be raised again, for example when the dialog is shown a second time.
                // The flag keeps the controls, scheme list and spinners from being rebuilt.
                if (isLoaded) return;
                bool isInit = true;
                accesser = new Accesser(FacadeURL, LinkType);
                analyseReportGuid = FormParas.ToString();
                ht = new Hashtable();
                reportFilterEntity = new ReportFilterEntity();
                // Scheme rights need either right. Without both, the column grid, filter panel and
                // condition group are locked read-only.
                if (!RightCheck("新增方案", false) && !RightCheck("修改方案", false))
                {
                    isHasRight = false;
                    dgvShowOption.ReadOnly = true;
                    pnlFilterInfo.Enabled = false;
                    gBCondit.Enabled = false;
                }
                else
                    isHasRight = true;

                // InitControl must run before InitScheme. Loading a scheme needs analyseReport,
                // the dynamically built selectors and the bill-state combos.
                InitControl();
                InitScheme();
                // A user without scheme rights who can see no scheme has nothing to filter with,
                // so the dialog closes.
                if (!isHasRight && lstScheme.Items.Count == 0)
                {
                    ShowMessage("当前用户没有方案权限.");
                    this.Close();
                }
                // isInit is always true here, so the defaults depend only on isFirst.
                if (isFirst && isInit)
                {
                    if (lstScheme.Items.Count > 0)
                        lstScheme.SelectedIndex = 0;
                    // Setting the spinners raises their ValueChanged handlers, which fill both
                    // date pickers from the current year and month period unless isLoadScheme is
                    // set.
                    nUDBeginYear.Value = System.DateTime.Today.Year;
                    nUDBeginPeriod.Value = System.DateTime.Today.Month;
                    nUDEndYear.Value = System.DateTime.Today.Year;
                    nUDEndPeriod.Value = System.DateTime.Today.Month;
                    isFirst = false;
                }
                ShowTabStatus(0);
                isLoaded = true;
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
                // isLoaded is also set after a failure, so a broken load is not repeated on a
                // later Load event.
                isLoaded = true;
            }
        }

        /// <summary>
        /// 选择方案
        /// </summary>
        private void lstScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires while BoundLstScheme changes the DataSource. The check avoids loading
            // when nothing is selected.
            if (lstScheme.SelectedItems.Count > 0)
            {
                // Uses analyseReport for the caption, so it relies on InitControl having run
                // first.
                this.Text = analyseReport.Name + "-- 方案:" + lstScheme.Text.ToString();
                LoadFilterScheme();
            }
        }

        /// <summary>
        /// 清除控件值
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Resets the filter controls by rebuilding them from the report definition, the same
            // as the toolbar clear action.
            InitControl();
        }

        #endregion

        #region"其它方法"

        /// <summary>
        /// 从数据库中得到方案信息
        /// </summary>
        private void LoadFilterScheme()
        {
            try
            {
                // Dates are reset to today before the scheme is applied.
                dTPBeginDate.Value = System.DateTime.Today;
                dTPEndDate.Value = System.DateTime.Today;
                // Loads the selected scheme as the tables FilterScheme, FilterSchemeDetail (FKey,
                // FValue, FType) and FilterSchemeField (column settings).
                DataSet ds = accesser.ExecMethod("GetFilterScheme", lstScheme.SelectedValue.ToString()) as DataSet;
                string strFilterSchemeGuid = "";
                if (ds.Tables[0].Rows.Count > 0)
                {
                    strFilterSchemeGuid = ds.Tables["FilterScheme"].Rows[0]["Guid"].ToString();
                }
                // Each detail row is applied by its FKey. Radio-button keys and the grouping combo
                // have fixed names, and everything else is matched by FType.
                for (int i = 0; i < ds.Tables["FilterSchemeDetail"].Rows.Count; i++)
                    switch (ds.Tables["FilterSchemeDetail"].Rows[i]["FKey"].ToString())
                    {
                        case "rBPeriod":
                            // Radio states are stored as boolean text. An empty value leaves the
                            // radio unchanged.
                            if (ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"] != null && ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString() != "")
                                rBPeriod.Checked = Convert.ToBoolean(ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"]);
                            break;
                        case "rBDate":
                            if (ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"] != null && ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString() != "")
                                rBDate.Checked = Convert.ToBoolean(ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"]);
                            break;
                        case "BillDate":
                            if (ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"] != null && ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString() != "")
                                rBBillDate.Checked = Convert.ToBoolean(ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"]);
                            break;
                        case "AuditingDate":
                            if (ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"] != null && ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString() != "")
                                rBAuditingDate.Checked = Convert.ToBoolean(ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"]);
                            break;
                        case "OKDate":
                            if (ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"] != null && ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString() != "")
                                rBOKDate.Checked = Convert.ToBoolean(ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"]);
                            break;
                        // The grouping combo is restored by value. A value missing from the
                        // current list leaves the combo with no valid selection.
                        case "cobGroupCondit":
                            cobGroupCondit.SelectedValue = ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString();
                            break;
                        default:
                            // FType 1 rows hold selector Guids. The selector whose Caption equals
                            // FKey gets the comma list and refreshes its text.
                            if (ds.Tables["FilterSchemeDetail"].Rows[i]["FType"] != null
                                && ds.Tables["FilterSchemeDetail"].Rows[i]["FType"].ToString() != ""
                                && int.Parse(ds.Tables["FilterSchemeDetail"].Rows[i]["FType"].ToString()) == 1)
                            {
                                foreach (object o in pnlSelect.Controls)
                                {
                                    System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)o;
                                    RmText rmt = (RmText)ctrl;
                                    if (rmt.Caption == ds.Tables["FilterSchemeDetail"].Rows[i]["FKey"].ToString())
                                    {
                                        rmt.GUID = ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString();
                                        rmt.RefreshText(rmt.GUID);
                                    }
                                }
                            }
                            else if (ds.Tables["FilterSchemeDetail"].Rows[i]["FType"] != null
                                && ds.Tables["FilterSchemeDetail"].Rows[i]["FType"].ToString() != ""
                                && int.Parse(ds.Tables["FilterSchemeDetail"].Rows[i]["FType"].ToString()) == 2)
                            {
                                // FType 2 rows hold bill-state values. The combo whose Tag, the
                                // label text set in ShowBillState, equals FKey is set by value.
                                foreach (object o in pnlBillState.Controls)
                                {
                                    System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)o;
                                    if (ctrl.Tag != null && ctrl.Tag.ToString() == ds.Tables["FilterSchemeDetail"].Rows[i]["FKey"].ToString())
                                    {
                                        System.Windows.Forms.ComboBox cbx = (System.Windows.Forms.ComboBox)ctrl;
                                        cbx.SelectedValue = ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString();
                                    }
                                }
                            }
                            else if (ds.Tables["FilterSchemeDetail"].Rows[i]["FKey"].ToString() == "FilterInfo")
                            {
                                //添加key值为FilterInfo判断
                                WFInfo.SetGridString(ds.Tables["FilterSchemeDetail"].Rows[i]["FValue"].ToString());
                            }
                            break;
                    }
                // A scheme without column settings gets one visible row per field alias parsed
                // from the report SQL, ordered by FieldIndex.
                if (ds.Tables["FilterSchemeField"].Rows.Count == 0)
                {
                    // The default rows are added only to the loaded table, not saved. They reach
                    // the database only when the scheme is saved again.
                    DataTable dtStringSplit = StringSpliter.SpliterSqlStringGetFieldsAsDataTable(analyseReport.SqlString);
                    DataRow drInsert = null;
                    dTPBeginDate.Value = System.DateTime.Today;
                    dTPEndDate.Value = System.DateTime.Today;
                    foreach (DataRow dr in dtStringSplit.Rows)
                    {
                        drInsert = ds.Tables["FilterSchemeField"].NewRow();
                        drInsert["Guid"] = Guid.NewGuid();
                        drInsert["FieldName"] = dr["Alias"];
                        drInsert["FieldDescription"] = dr["Alias"];
                        drInsert["orderindex"] = dr["FieldIndex"];
                        drInsert["IsVisible"] = true;
                        ds.Tables["FilterSchemeField"].Rows.Add(drInsert);
                    }
                }
                // Binds the column settings to the grid that ShowReport and the next save read
                // from.
                BoundShowOption(ds.Tables["FilterSchemeField"]);
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
            finally
            {
                // Clears isLoadScheme even after an error, so the year and period spinners update
                // the dates again.
                isLoadScheme = false;
            }
        }


        /// <summary>
        /// 初始化方案下拉框
        /// </summary>
        private void InitScheme()
        {
            try
            {
                // Binding raises SelectedIndexChanged, which may already load the selected scheme.
                BoundLstScheme();

                // A report with no schemes gets a "默认方案" created with flag 0, but only for users
                // with scheme rights. Others keep an empty list, and the Load handler then closes.
                if (this.lstScheme.Items.Count == 0)
                {
                    filterSchemeGuid = Guid.NewGuid().ToString();
                    if (isHasRight)
                    {
                        if (SaveFilterScheme("默认方案", 0))
                            BoundLstScheme();
                    }
                }
                // The first scheme's Guid is remembered. LoadFilterScheme itself uses the list's
                // current SelectedValue.
                if (this.lstScheme.Items.Count > 0)
                {
                    // The cast works because lstScheme is bound to a DataTable, so each item is a
                    // DataRowView with a Guid column.
                    DataSet ds = accesser.ExecMethod("GetFilterScheme", ((System.Data.DataRowView)lstScheme.Items[0])["Guid"].ToString()) as DataSet;
                    filterSchemeGuid = ds.Tables["FilterScheme"].Rows[0]["Guid"].ToString();
                    LoadFilterScheme();
                }
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }


        }

        /// <summary>
        /// 绑定过滤列
        /// </summary>
        /// <param name="dt">datatable来源</param>
        private void BoundShowOption(DataTable dt)
        {
            // BoundToDataTable binds the settings table to the grid. The Guid column is hidden and
            // field names are locked, so only captions, order and visibility can be edited.
            dgvShowOption.BoundToDataTable(dt);
            dgvShowOption.Columns["Guid"].Visible = false;
            dgvShowOption.Columns["FieldName"].ReadOnly = true;
            // A grey row style marks the grid as read-only for users without scheme rights.
            if (!isHasRight)
            {
                DataGridViewCellStyle dgcs = new DataGridViewCellStyle();
                dgcs.BackColor = Color.LightGray;
                dgvShowOption.RowsDefaultCellStyle = dgcs;
            }
        }

        /// <summary>
        /// 保存方案信息(flag=0时新增,flag=1时更新)
        /// </summary>
        /// <param name="schemeName">方案名</param>
        /// <param name="flag">0:新增方案;1:更新方案;</param>
        /// <returns>true:保存成功;false:保存失败</returns>
        private bool SaveFilterScheme(string schemeName, int flag)
        {
            try
            {
                // Flags other than 0 and 1 send nothing and return false.
                isSuccess = false;
                // EndEdit commits a cell still being edited, so the last change in the column grid
                // is included in the save.
                dgvShowOption.EndEdit();
                // The shared ht is cleared and then replaced by the save parameters. ShowReport
                // clears it again before its next use.
                ht.Clear();
                ht = GetSaveHashtable(schemeName, flag);
                if (flag == 0)
                {
                    // A new scheme saves silently, and a null or DBNull result counts as failure.
                    // Callers rebind the list only on success.
                    object result = accesser.ExecMethod("SaveFilterScheme", ht);
                    if (result == null || result == DBNull.Value)
                    {
                        isSuccess = false;
                    }
                    else
                    {
                        isSuccess = Convert.ToBoolean(result);
                    }
                }
                else if (flag == 1)
                {
                    // Updates show a success message. Failures only return false, and exceptions
                    // are reported by the catch block.
                    isSuccess = Convert.ToBoolean(accesser.ExecMethod("SaveFilterScheme", ht));
                    if (isSuccess)
                    {
                        ShowMessage("方案保存成功.");
                    }
                }
                return isSuccess;
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
                return false;
            }
        }


        /// <summary>
        /// 保存方案的Hashtable
        /// </summary>
        /// <param name="schemeName">方案名</param>
        /// <param name="flag">0:新增方案;1:更新方案;</param>
        /// <returns>Hashtable</returns>
        private Hashtable GetSaveHashtable(string schemeName, int flag)
        {
            // Builds the save request: FTYPE, SCHEMEGUID, SCHEMENAME, REPORTGUID, the detail table
            // of control values and the column settings table.
            Hashtable ht = new Hashtable();
            ht.Add("FType".ToUpper(), flag);
            if (flag == 1)
            {
                // An update keeps the selected scheme's Guid. A new scheme gets a fresh Guid
                // object.
                ht.Add("SchemeGuid".ToUpper(), lstScheme.SelectedValue.ToString());
            }
            else
            {
                ht.Add("SchemeGuid".ToUpper(), Guid.NewGuid());
            }

            DataTable dtField = null;
            // A new default scheme starts from an empty settings table, so it is filled from the
            // report SQL below instead of from the grid.
            if (schemeName == "默认方案" && flag == 0)
            {
                dtField = CreateFieldTable();
            }
            else
            {
                dtField = dgvShowOption.DataSource as DataTable;
            }

            // An empty settings table gets one visible row per SQL field alias, the same as in
            // LoadFilterScheme. The date pickers are also reset to today.
            if (dtField.Rows.Count == 0)
            {
                DataTable dtStringSplit = StringSpliter.SpliterSqlStringGetFieldsAsDataTable(analyseReport.SqlString);
                DataRow drInsert = null;
                dTPBeginDate.Value = System.DateTime.Today;
                dTPEndDate.Value = System.DateTime.Today;
                foreach (DataRow dr in dtStringSplit.Rows)
                {
                    drInsert = dtField.NewRow();
                    drInsert["Guid"] = Guid.NewGuid();
                    drInsert["FieldName"] = dr["Alias"];
                    drInsert["FieldDescription"] = dr["Alias"];
                    drInsert["orderindex"] = dr["FieldIndex"];
                    drInsert["IsVisible"] = true;
                    dtField.Rows.Add(drInsert);
                }
            }

            // The detail table is built last, after any date reset above, so its saved dates
            // reflect that reset.
            ht.Add("SchemeName".ToUpper(), schemeName);
            ht.Add("ReportGuid".ToUpper(), analyseReportGuid);
            ht.Add("SchemeDetailTable".ToUpper(), CreateFilterSchemeDetailTable(schemeName, flag));
            ht.Add("SchemeFieldTable".ToUpper(), dtField);
            return ht;
        }

        /// <summary>
        /// 创建FilterSchemeField表
        /// </summary>
        /// <returns>FilterSchemeField表</returns>
        private DataTable CreateFieldTable()
        {
            // Empty settings table with the columns used by the default field rows. FilterColumn
            // is declared but not filled here.
            DataTable dtField = new DataTable("FilterSchemeField");
            DataColumn dc = new DataColumn("Guid", System.Type.GetType("System.String"));
            dtField.Columns.Add(dc);
            dc = new DataColumn("FilterColumn", System.Type.GetType("System.String"));
            dtField.Columns.Add(dc);
            dc = new DataColumn("FieldName", System.Type.GetType("System.String"));
            dtField.Columns.Add(dc);
            dc = new DataColumn("FieldDescription", System.Type.GetType("System.String"));
            dtField.Columns.Add(dc);
            dc = new DataColumn("orderindex", System.Type.GetType("System.Int32"));
            dtField.Columns.Add(dc);
            dc = new DataColumn("IsVisible", System.Type.GetType("System.Boolean"));
            dtField.Columns.Add(dc);
            return dtField;
        }

        /// <summary>
        /// 创建FilterSchemeDetail表
        /// </summary>
        /// <returns>FilterSchemeDetail表</returns>
        private DataTable CreateFilterSchemeDetailTable(string schemeName, int flag)
        {
            // One row per saved control value. FType 1 marks selectors, 2 bill-state combos, 3 the
            // WFInfo filter and 0 dates, the same codes LoadFilterScheme reads.
            DataTable dtDetail = new DataTable();
            DataColumn dc = new DataColumn("FKey", System.Type.GetType("System.String"));
            dtDetail.Columns.Add(dc);
            dc = new DataColumn("FValue", System.Type.GetType("System.String"));
            dtDetail.Columns.Add(dc);
            dc = new DataColumn("FType", System.Type.GetType("System.Int32"));
            dtDetail.Columns.Add(dc);

            DataRow drInsert = null;
            // Selectors are stored by Caption and restored by Caption, so two selectors with the
            // same caption would collide.
            foreach (object o in pnlSelect.Controls)
            {              //存储选择控件(rmText)
                System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)o;
                if (ctrl is RmText)
                {
                    drInsert = dtDetail.NewRow();
                    RmText rmt = (RmText)ctrl;
                    drInsert["FKey"] = rmt.Caption;
                    drInsert["FValue"] = rmt.GUID;
                    drInsert["FType"] = 1;
                    dtDetail.Rows.Add(drInsert);
                }
            }

            int j = 0;
            // Bill-state combos are stored under their Tag, the label text, excluding the grouping
            // combo. Each must have a selected value, which ShowBillState gives by selecting index
            // 0.
            foreach (object o in pnlBillState.Controls)
            {              //其它comBox控件
                System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)o;
                if (ctrl is System.Windows.Forms.ComboBox && ctrl.Name != "cobGroupCondit")
                {
                    drInsert = dtDetail.NewRow();
                    System.Windows.Forms.ComboBox cbx = (System.Windows.Forms.ComboBox)ctrl;
                    drInsert["FKey"] = cbx.Tag;
                    drInsert["FValue"] = cbx.SelectedValue.ToString();
                    drInsert["FType"] = 2;
                    dtDetail.Rows.Add(drInsert);
                    j++;
                }
            }

            // The WFInfo grid content is stored as its serialized grid string under the fixed key
            // "FilterInfo".
            drInsert = dtDetail.NewRow();           //过滤信息
            drInsert["FKey"] = "FilterInfo";
            drInsert["FValue"] = WFInfo.GetGridString();
            drInsert["FType"] = 3;
            dtDetail.Rows.Add(drInsert);


            // A new default scheme stores empty dates. Any other save stores the current begin and
            // end picker values.
            drInsert = dtDetail.NewRow();           //开始日期
            drInsert["FKey"] = "StartDate";
            //如果是默认方案和新增，需要把弹出框中设置的日期信息清除掉
            if (schemeName == "默认方案" && flag == 0)
                drInsert["FValue"] = string.Empty;
            else
                drInsert["FValue"] = dTPBeginDate.Value;
            drInsert["FType"] = 0;
            dtDetail.Rows.Add(drInsert);

            drInsert = dtDetail.NewRow();          //截止日期
            drInsert["FKey"] = "EndDate";
            //如果是默认方案和新增，需要把弹出框中设置的日期信息清除掉
            if (schemeName == "默认方案" && flag == 0)
                drInsert["FValue"] = string.Empty;
            else
                drInsert["FValue"] = dTPEndDate.Value;
            drInsert["FType"] = 0;
            dtDetail.Rows.Add(drInsert);

            return dtDetail;
        }
        /// <summary>
        /// 清除控件值
        /// </summary>
        private void InitControl()
        {
            try
            {
                // Rebuilds the condition area from the report definition. Both the first load and
                // the clear actions use it to reset every filter control.
                dTPBeginDate.Value = System.DateTime.Today;
                dTPEndDate.Value = System.DateTime.Today;
                // The dataset must contain the tables AnalyseReport and AnalyseReportConditDefine.
                // Only the first row of each is used.
                DataSet ds = accesser.ExecMethod("GetAnalayseReport", analyseReportGuid) as DataSet;
                if (ds.Tables["AnalyseReport"].Rows.Count > 0)
                {
                    analyseReport = reportFilterEntity.CreateAnalyseReport(ds.Tables["AnalyseReport"].Rows[0], analyseReportGuid);
                }
                // Without a condition definition the layout methods are skipped, so the controls
                // keep their designer or previous state.
                if (ds.Tables["AnalyseReportConditDefine"].Rows.Count > 0)
                {
                    // The order matters. ShowBillState positions its combos under cobGroupCondit,
                    // so ShowGroupCondition must run first, and SetFilterInfo needs analyseReport.
                    ConditDefineModel = reportFilterEntity.CreateReportConditDefine(ds.Tables["AnalyseReportConditDefine"].Rows[0]);
                    ShowDateCondition();
                    ShowFilterControl();
                    ShowGroupCondition();
                    ShowBillState();
                    SetFilterInfo();

                }
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
            }
        }

        private void SetFilterInfo()
        {
            //设置默认过滤条件
            WFInfo.IsSQLWhere = true;
            // Points WFInfo at the same service and loads its column list from the report's
            // FilterString. The filter text is produced as an SQL WHERE body in TEXT form.
            WFInfo.FacadeURL = this.FacadeURL;
            WFInfo.LinkType = this.LinkType;
            WFInfo.FilterColumns.Clear();
            // Existing columns are cleared first so that repeated InitControl calls do not
            // duplicate them.
            WFInfo.FilterColumns.AddRange(WFInfo.convertFormatStrToColumnsType(analyseReport.FilterString));
            WFInfo.SetColumns();
            WFInfo.FilterDescriptionType = Romens.Common.Win.Controls.FilterType.TEXT;
        }

        /// <summary>
        /// 设置过滤条件
        /// </summary>
        private void ShowFilterControl()
        {
            // Clearing the panel first keeps GetConditDefine's assumption that it holds only
            // RmText controls.
            pnlSelect.Controls.Clear();
            if (!string.IsNullOrEmpty(ConditDefineModel.ConditDefine))
            {
                // ConditDefine holds entries "field;caption;selectType" joined by "|". Index 0
                // becomes the Tag used in the WHERE text, 1 the Caption and 2 the DataSelectType.
                string[] DRstring = ConditDefineModel.ConditDefine.Split("|".ToCharArray());
                int iLen = DRstring.GetUpperBound(0) + 1;
                // One lookup table of select Guids is fetched for all selectors instead of one
                // call per selector.
                DataTable dtSG = accesser.ExecMethod("GetSelectGuid", ConditDefineModel.Guid) as DataTable;
                for (int i = 0; i < iLen; i++)
                {
                    RmText rmt = new RmText();
                    // The trimmed caption doubles as the key for saving and restoring this
                    // selector's value.
                    rmt.Caption = DRstring[i].Split(";".ToCharArray())[1].Trim();
                    rmt.CaptionWidth = 60;
                    rmt.Name = ("rmtxt_ConditDefine" + i.ToString());
                    rmt.FacadeURL = FacadeURL;
                    rmt.LinkType = LinkType;
                    rmt.DataSelectType = DRstring[i].Split(";".ToCharArray())[2];
                    rmt.Type = emTextBoxType.RmTextList;
                    rmt.RefreshType = Romens.Common.Win.Controls.emRefreshType.All;
                    rmt.IsSpaceAllSelect = true;
                    rmt.Tag = DRstring[i].Split(";".ToCharArray())[0];
                    rmt.Width = 200;
                    rmt.MultiSelectStyle = 1;
                    rmt.SelectGuid = GetSelectGuid(rmt.DataSelectType, dtSG);
                    // Two selectors per row. Even indexes go to x=20 and odd ones to x=230, and
                    // each pair shares a top of i*12 rounded down to the even index. For example,
                    // selectors 2 and 3 both sit at 24.
                    if (i % 2 == 0)
                    {
                        rmt.Top = i * 12;
                        rmt.Left = 20;
                    }
                    else
                    {
                        rmt.Top = (i - 1) * 12;
                        rmt.Left = 230;
                    }
                    pnlSelect.Controls.Add(rmt);
                }
            }
        }

        /// <summary>
        /// Returns the SelectGuid of the first row with a matching DataSelectType. Rows with a null
        /// SelectGuid are skipped, and the literal "Guid" is returned when nothing matches.
        /// </summary>
        private string GetSelectGuid(string dataSelectType, DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["SelectGuid"] == DBNull.Value)
                    continue;
                if (dt.Rows[i]["DataSelectType"].ToString() == dataSelectType)
                    return dt.Rows[i]["SelectGuid"].ToString();
            }
            return "Guid";
        }

        /// <summary>
        /// 设置单据状态
        /// </summary>
        private void ShowBillState()
        {
            // Removes the combos and labels generated last time, identified by their name
            // prefixes. The loop runs backwards so RemoveAt does not skip the control that slides
            // into the removed index.
            for (int k = pnlBillState.Controls.Count - 1; k >= 0; k--)
                if (pnlBillState.Controls[k].Name.StartsWith("combo_BillState") || pnlBillState.Controls[k].Name.StartsWith("lbl_combo"))
                    pnlBillState.Controls.RemoveAt(k);
            // BillState holds entries "label;value&member;value&member" joined by "|". Each entry
            // becomes a label plus a combo of value and member pairs.
            if (!string.IsNullOrEmpty(ConditDefineModel.BillState.Trim()))
            {
                string[] DRStrings = ConditDefineModel.BillState.Split("|".ToCharArray());
                int iLen = DRStrings.GetUpperBound(0) + 1;
                for (int i = 0; i < iLen; i++)
                {
                    Label lb = new Label();
                    System.Windows.Forms.ComboBox cmb = new System.Windows.Forms.ComboBox();
                    cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmb.Name = ("combo_BillState" + i.ToString());
                    lb.Name = ("lbl_combo" + i.ToString());
                    // The first non-empty ';' piece is the label. It is also stored as the combo's
                    // Tag, which is the key used when saving and restoring.
                    lb.Text = DRStrings[i].Split(";".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                    cmb.Tag = lb.Text;

                    DataTable dt = new DataTable();
                    dt.Columns.Add("DataValue");
                    dt.Columns.Add("DataMember");
                    // Pieces after the label are split on '&' into DataValue and DataMember. For
                    // example, "Status;1&Open;0&Closed" gives two choices.
                    string[] myArr = DRStrings[i].Split(";".ToCharArray());
                    for (int j = 1; j < myArr.GetUpperBound(0) + 1; j++)
                        dt.Rows.Add(myArr[j].ToString().Split("&".ToCharArray()));

                    cmb.DataSource = dt;
                    cmb.DisplayMember = "DataMember";
                    cmb.ValueMember = "DataValue";

                    // Combos start under the grouping combo when grouping is on, otherwise 5
                    // pixels from the panel top.
                    int topValue = 0;
                    if (!ConditDefineModel.IsGroupSum)
                        topValue = 5;
                    else
                        topValue = cobGroupCondit.Bottom + 5;
                    // Two combos per row at x=20/85 and x=280/345, with pairs 26 pixels apart.
                    // Entries 0 and 1 share the first row.
                    if (i % 2 == 0)
                    {
                        lb.Width = 65;
                        lb.Top = topValue + i * 13 + 2;
                        lb.Left = 20;
                        cmb.Width = 160;
                        cmb.Top = topValue + i * 13;
                        cmb.Left = 85;
                    }
                    else
                    {
                        lb.Width = 65;
                        lb.Top = topValue + (i - 1) * 13 + 2;
                        lb.Left = 280;
                        cmb.Width = 160;
                        cmb.Top = topValue + (i - 1) * 13;
                        cmb.Left = 345;
                    }

                    pnlBillState.Controls.Add(lb);
                    pnlBillState.Controls.Add(cmb);
                    // Each new combo defaults to its first entry, so CreateFilterSchemeDetailTable
                    // always finds a SelectedValue.
                    if (cmb.Items.Count > 0 && cmb.SelectedIndex < 0)
                    {
                        cmb.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // With no bill states and no grouping, the group box is hidden and the condition
                // box takes its space: 120 pixels more, or a fixed 331 when dates are hidden.
                if (!ConditDefineModel.IsGroupSum)
                {
                    gBGroup.Visible = false;
                    if (ConditDefineModel.IsDateVisible != 0)
                        gBCondit.Height = gBCondit.Height + 120;
                    else
                        gBCondit.Height = 331;
                }
                else
                {
                    // With grouping only, the group box shrinks to one row at a fixed position,
                    // and the condition box fills the space between the date group and it.
                    gBGroup.Text = "汇总选择";
                    gBGroup.Height = 55;
                    gBGroup.Top = 427;
                    gBCondit.Height = gBGroup.Top - gpDateCondition.Bottom - 20;
                }
            }
        }

        /// <summary>
        /// 设置汇总依据
        /// </summary>
        private void ShowGroupCondition()
        {
            // With group summing the grouping combo is filled from GroupCondit in the same
            // "value;caption|..." form that btnSum_Click parses.
            if (ConditDefineModel.IsGroupSum)
            {
                gBGroup.Visible = true;
                if (string.IsNullOrEmpty(ConditDefineModel.GroupCondit))
                {
                    if (ShowMessage("没有设置分组依据数据源，初始化分组依据失败.", emMessageButton.YESNO, emMessageType.Question) == emMessageResult.Abort)
                        return;
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("DataValue");
                dt.Columns.Add("DataMember");
                // An empty GroupCondit still yields one row, because splitting an empty string
                // gives one empty piece. The combo then holds a single blank entry.
                string[] myArr = ConditDefineModel.GroupCondit.Split("|".ToCharArray());
                for (int j = 0; j < myArr.GetUpperBound(0) + 1; j++)
                    dt.Rows.Add(myArr[j].ToString().Split(";".ToCharArray()));
                cobGroupCondit.DataSource = dt;
                cobGroupCondit.DisplayMember = "DataMember";
                cobGroupCondit.ValueMember = "DataValue";
                cobGroupCondit.Visible = true;
                btnSum.Visible = true;
                label3.Visible = true;
                gBGroup.Text = "汇总和单据状态";

            }
            else
            {
                // Without summing, the grouping controls are hidden. GetGroupCondit and
                // GetGroupConditCaption return empty strings because IsGroupSum is false.
                cobGroupCondit.Visible = false;
                btnSum.Visible = false;
                label3.Visible = false;
                gBGroup.Text = "单据状态";
            }
        }


        /// <summary>
        /// 设置日期条件显示格式
        /// </summary>
        private void ShowDateCondition()
        {
            // IsDateVisible selects the date layout. 0 hides it, 1 shows date and period ranges, 2
            // shows a date range only, 3 a period range only, 4 a single begin date and 5 a single
            // begin year and period. Other values leave the layout as it is.
            switch (ConditDefineModel.IsDateVisible)
            {
                // Without dates the condition box moves to the top and stretches down to the group
                // box.
                case 0:
                    gpDateCondition.Visible = false;
                    gBCondit.Left = 6;
                    gBCondit.Top = 4;
                    gBCondit.Height = gBGroup.Top - 10;
                    break;
                // Both modes stay available. The date-type radios follow the report flags, and
                // when none is shown the group box collapses to 80 pixels.
                case 1:
                    gpDateCondition.Visible = true;
                    //是否显示单据日期
                    rBBillDate.Visible = ConditDefineModel.IsShowBillDate;
                    //是否显示审核日期
                    rBAuditingDate.Visible = ConditDefineModel.IsShowAuditingDate;
                    //是否显示确认日期
                    rBOKDate.Visible = ConditDefineModel.IsShowOKDate;
                    // If no date-type radio is visible, the radio row is hidden and the condition
                    // box moves up under the smaller date group.
                    if (!rBOKDate.Visible && !rBBillDate.Visible && !rBAuditingDate.Visible)
                    {
                        gDateType.Visible = false;
                        gpDateCondition.Height = 80;
                        gBCondit.Top = gpDateCondition.Bottom + 10;
                        gBCondit.Height = gBGroup.Top - gBCondit.Top - 10;
                    }
                    break;
                // Date-range only. The period controls are hidden and date mode is forced, so
                // RBCheckedChanged enables the pickers.
                case 2:
                    gpDateCondition.Visible = true;
                    //是否显示单据日期
                    rBBillDate.Visible = ConditDefineModel.IsShowBillDate;
                    //是否显示审核日期
                    rBAuditingDate.Visible = ConditDefineModel.IsShowAuditingDate;
                    //是否显示确认日期
                    rBOKDate.Visible = ConditDefineModel.IsShowOKDate;
                    if (!rBOKDate.Visible && !rBBillDate.Visible && !rBAuditingDate.Visible)
                    {
                        gDateType.Visible = false;
                        dTPBeginDate.Top = gpDateCondition.Top + 10;
                        dTPEndDate.Top = gpDateCondition.Top + 10;
                        rBDate.Top = gpDateCondition.Top + 12;
                        label2.Top = rBDate.Top;
                        gpDateCondition.Height = dTPBeginDate.Bottom - gpDateCondition.Top + 10;
                        gBCondit.Top = gpDateCondition.Bottom + 10;
                        gBCondit.Height = gBGroup.Top - gBCondit.Top - 10;
                    }
                    label6.Visible = false;
                    label7.Visible = false;
                    label8.Visible = false;
                    label9.Visible = false;
                    label10.Visible = false;
                    rBPeriod.Visible = false;
                    nUDBeginPeriod.Visible = false;
                    nUDBeginYear.Visible = false;
                    nUDEndPeriod.Visible = false;
                    nUDEndYear.Visible = false;
                    rBPeriod.Checked = false;
                    rBDate.Checked = true;
                    break;
                // Period-range only. The date controls are hidden and period mode is checked, so
                // the spinners are used.
                case 3:
                    gDateType.Visible = false;
                    gpDateCondition.Visible = true;
                    label2.Visible = false;
                    rBDate.Visible = false;
                    dTPBeginDate.Visible = false;
                    dTPEndDate.Visible = false;
                    rBDate.Checked = false;
                    rBPeriod.Checked = true;
                    label7.Visible = true;
                    label8.Visible = true;
                    label9.Visible = true;

                    if (!rBOKDate.Visible && !rBBillDate.Visible && !rBAuditingDate.Visible)
                    {
                        nUDBeginYear.Top = gpDateCondition.Top + 12;
                        nUDBeginYear.Top = gpDateCondition.Top + 12;
                        rBPeriod.Top = gpDateCondition.Top + 14;
                        label6.Top = rBPeriod.Top + 2;
                        label7.Top = rBPeriod.Top + 2;
                        label8.Top = rBPeriod.Top + 2;
                        label9.Top = rBPeriod.Top + 2;
                        gpDateCondition.Height = nUDBeginYear.Bottom - gpDateCondition.Top+20;
                        gBCondit.Top = gpDateCondition.Bottom + 10;
                        gBCondit.Height = gBGroup.Top - gBCondit.Top - 10;
                    }
                    break;
                // Single date. Only dTPBeginDate remains visible, with date mode forced.
                case 4:
                    gDateType.Visible = false;
                    gpDateCondition.Visible = true;
                    label6.Visible = false;
                    label7.Visible = false;
                    label8.Visible = false;
                    label9.Visible = false;
                    label10.Visible = false;
                    rBPeriod.Visible = false;
                    nUDBeginPeriod.Visible = false;
                    nUDBeginYear.Visible = false;
                    nUDEndPeriod.Visible = false;
                    nUDEndYear.Visible = false;
                    rBPeriod.Checked = false;
                    rBDate.Checked = true;
                    label2.Visible = false;
                    dTPEndDate.Visible = false;
                    if (!rBOKDate.Visible && !rBBillDate.Visible && !rBAuditingDate.Visible)
                    {
                        gDateType.Visible = false;
                        dTPBeginDate.Top = gpDateCondition.Top + 10;
                        dTPEndDate.Top = gpDateCondition.Top + 10;
                        rBDate.Top = gpDateCondition.Top + 12;
                        label2.Top = rBDate.Top;
                        gpDateCondition.Height = dTPBeginDate.Bottom - gpDateCondition.Top + 10;
                        gBCondit.Top = gpDateCondition.Bottom + 10;
                        gBCondit.Height = gBGroup.Top - gBCondit.Top - 10;
                    }
                    break;
                // Single period. Only the begin year and period spinners remain, with period mode
                // forced.
                case 5:
                    gpDateCondition.Visible = true;
                    label6.Visible = true;
                    label7.Visible = true;
                    label8.Visible = false;
                    label9.Visible = false;
                    label10.Visible = false;
                    rBPeriod.Visible = true;
                    nUDBeginPeriod.Visible = true;
                    nUDBeginYear.Visible = true;
                    nUDEndPeriod.Visible = false;
                    nUDEndYear.Visible = false;
                    rBPeriod.Checked = true;
                    rBDate.Visible = false;
                    label2.Visible = false;
                    dTPEndDate.Visible = false;
                    dTPBeginDate.Visible = false;
                    gDateType.Visible = false;

                    if (!rBOKDate.Visible && !rBBillDate.Visible && !rBAuditingDate.Visible)
                    {
                        nUDBeginYear.Top = gpDateCondition.Top + 12;
                        nUDBeginYear.Top = gpDateCondition.Top + 12;
                        rBPeriod.Top = gpDateCondition.Top + 14;
                        label6.Top = rBPeriod.Top  + 2;
                        label7.Top = rBPeriod.Top  + 2;
                        label8.Top = rBPeriod.Top  + 2;
                        label9.Top = rBPeriod.Top  + 2;
                        gpDateCondition.Height = nUDBeginYear.Bottom - gpDateCondition.Top + 20;
                        gBCondit.Top = gpDateCondition.Bottom + 10;
                        gBCondit.Height = gBGroup.Top - gBCondit.Top- 10;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 权限验证
        /// </summary>
        /// <param name="rightText">权限名称</param>
        /// <param name="showMsg">验证失败是否弹出提示</param>
        /// <returns>权限验证结果:true 验证通过;false 验证失败</returns>
        private bool RightCheck(string rightText, bool showMsg)
        {
            try
            {
                // An empty right model allows every action without asking the service.
                if (RightModelGuid.Length == 0)
                {
                    return true;
                }
                // The right is checked by its display text against the right model. On refusal a
                // message is shown only when showMsg is true, and exceptions also count as
                // refusal.
                bool checkright = GetRightValue(rightModelGuid, rightText);
                if (!checkright)
                {
                    if (showMsg)
                    {
                        ShowMessage("对不起,你无此权限!");
                    }
                    return false;
                }
                return checkright;
            }
            catch (Exception err)
            {
                ShowMessage(err.Message);
                return false;
            }
        }
        #endregion
    }
}
