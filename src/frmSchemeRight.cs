/*
 * Lets the user pick a filter scheme and choose which operators and operator groups may use it. On
 * load, one "GetSchemeRight" call returns the schemes, the existing grants, the operators and the
 * groups. Operators and then groups are appended to dtTarget and to the checked list in the same
 * order, so row i of dtTarget always describes item i of clbOperator. Selecting a scheme re-checks
 * items from the cached dtRight. Saving sends the checked set to "SaveSchemeRight" and, on
 * success, replaces that scheme's cached rows so later selections show the new grants.
 */
namespace ERP.Win.ReportFilter
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using Romens.Common;
    using Romens.Common.Win;

    /// <summary>
    /// 方案授权
    /// </summary>
    internal class frmSchemeRight : FormBase
    {
        private Label lblScheme;
        private Label lblOperator;
        private ListBox lstScheme;
        private CheckedListBox clbOperator;
        private Button btnSave;
        private Button btnClose;
        /// <summary>
        /// Passed as the argument to "GetSchemeRight", so it must be set before the form loads.
        /// </summary>
        private string analyseReportGuid = string.Empty;
        /// <summary>
        /// When false, the scheme list is filtered to schemes whose OperatorGuid is the current
        /// operator's guid.
        /// </summary>
        private bool isHasRight = false;
        private Accesser accesser = null;
        /// <summary>
        /// Cached grant rows matched on FilterSchemeGuid, IsGroup and OperatorGroupGuid;
        /// btnSave_Click adds rows by position in that column order.
        /// </summary>
        private DataTable dtRight = null;
        /// <summary>
        /// 授权对象:IsGroup 0操作员/1操作员组,Guid,与clbOperator的项一一对应
        /// </summary>
        private DataTable dtTarget = null;

        public string AnalyseReportGuid
        {
            get { return this.analyseReportGuid; }
            set { this.analyseReportGuid = value; }
        }

        public bool IsHasRight
        {
            get { return this.isHasRight; }
            set { this.isHasRight = value; }
        }

        public frmSchemeRight()
        {
            this.InitializeComponent();
            this.Load += new EventHandler(this.frmSchemeRight_Load);
            this.lstScheme.SelectedIndexChanged += new EventHandler(this.lstScheme_SelectedIndexChanged);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
        }

        /// <summary>
        /// 列出方案(有方案权限时全部,否则当前操作员的)和授权对象
        /// </summary>
        private void frmSchemeRight_Load(object sender, EventArgs e)
        {
            try
            {
                // Kept in a field because btnSave_Click reuses it for the save call.
                this.accesser = new Accesser(this.FacadeURL, this.LinkType);
                DataSet ds = this.accesser.ExecMethod("GetSchemeRight", this.analyseReportGuid) as DataSet;
                this.dtRight = ds.Tables["FilterSchemeRight"];
                this.dtTarget = new DataTable();
                this.dtTarget.Columns.Add("IsGroup", typeof(int));
                this.dtTarget.Columns.Add("Guid", typeof(string));
                // Operators must be added before groups and each row paired with its list item;
                // the selection and save handlers both rely on this index alignment.
                foreach (DataRow dr in ds.Tables["Operator"].Rows)
                {
                    this.dtTarget.Rows.Add(0, dr["Guid"]);
                    this.clbOperator.Items.Add(dr["Name"].ToString());
                }
                foreach (DataRow dr in ds.Tables["OperatorGroup"].Rows)
                {
                    this.dtTarget.Rows.Add(1, dr["Guid"]);
                    this.clbOperator.Items.Add("[组]" + dr["Name"].ToString());
                }
                DataTable dtScheme = ds.Tables["FilterScheme"];
                if (!this.isHasRight)
                {
                    // Single quotes are doubled so the guid stays a valid RowFilter string
                    // literal.
                    dtScheme.DefaultView.RowFilter = "OperatorGuid = '" + PublicString.OperatorInfo.userGuid.Replace("'", "''") + "'";
                }
                this.lstScheme.DisplayMember = "Name";
                this.lstScheme.ValueMember = "Guid";
                // dtTarget and dtRight are filled before binding, so the selection handler has its
                // data once the list is bound.
                this.lstScheme.DataSource = dtScheme.DefaultView;
            }
            catch (Exception err)
            {
                this.ShowMessage(err.Message);
            }
        }

        /// <summary>
        /// 勾选选中方案已授权的对象
        /// </summary>
        private void lstScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Covers selection events raised before loading finishes or after a failed load.
            if (this.lstScheme.SelectedValue == null || this.dtTarget == null)
            {
                return;
            }
            string schemeGuid = this.lstScheme.SelectedValue.ToString();
            // A target is checked only if some grant matches the scheme, the IsGroup flag and the
            // guid, so an operator and a group sharing a guid are not confused.
            for (int i = 0; i < this.dtTarget.Rows.Count; i++)
            {
                bool isChecked = false;
                foreach (DataRow dr in this.dtRight.Rows)
                {
                    if (dr["FilterSchemeGuid"].ToString() == schemeGuid && Convert.ToInt32(dr["IsGroup"]) == Convert.ToInt32(this.dtTarget.Rows[i]["IsGroup"])
                        && dr["OperatorGroupGuid"].ToString() == this.dtTarget.Rows[i]["Guid"].ToString())
                    {
                        isChecked = true;
                    }
                }
                this.clbOperator.SetItemChecked(i, isChecked);
            }
        }

        /// <summary>
        /// 保存选中方案的授权
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lstScheme.SelectedValue == null)
                {
                    return;
                }
                string schemeGuid = this.lstScheme.SelectedValue.ToString();
                DataTable dt = new DataTable("FilterSchemeRight");
                dt.Columns.Add("IsGroup", typeof(int));
                dt.Columns.Add("OperatorGroupGuid", typeof(string));
                // Checked indices map to dtTarget rows by position; with nothing checked, an empty
                // table is sent.
                foreach (int i in this.clbOperator.CheckedIndices)
                {
                    dt.Rows.Add(this.dtTarget.Rows[i]["IsGroup"], this.dtTarget.Rows[i]["Guid"]);
                }
                Hashtable ht = new Hashtable();
                ht.Add("SchemeGuid".ToUpper(), schemeGuid);
                ht.Add("RightTable".ToUpper(), dt);
                // If the server returns false, the cache is left unchanged and no message is
                // shown.
                if (Convert.ToBoolean(this.accesser.ExecMethod("SaveSchemeRight", ht)))
                {
                    // Select returns an array, so removing rows while looping is allowed; this
                    // drops the old grants before the saved ones are added.
                    foreach (DataRow dr in this.dtRight.Select("FilterSchemeGuid = '" + schemeGuid.Replace("'", "''") + "'"))
                    {
                        this.dtRight.Rows.Remove(dr);
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        this.dtRight.Rows.Add(schemeGuid, dr["IsGroup"], dr["OperatorGroupGuid"]);
                    }
                    this.ShowMessage("授权成功.");
                }
            }
            catch (Exception err)
            {
                this.ShowMessage(err.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose is also the form's CancelButton, so Esc closes the dialog the same way.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblScheme = new Label();
            this.lblOperator = new Label();
            this.lstScheme = new ListBox();
            this.clbOperator = new CheckedListBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblScheme.AutoSize = true;
            this.lblScheme.Location = new System.Drawing.Point(12, 9);
            this.lblScheme.Name = "lblScheme";
            this.lblScheme.Text = "方案:";
            this.lblOperator.AutoSize = true;
            this.lblOperator.Location = new System.Drawing.Point(200, 9);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Text = "授权给操作员和操作员组:";
            this.lstScheme.Location = new System.Drawing.Point(12, 27);
            this.lstScheme.Name = "lstScheme";
            this.lstScheme.Size = new System.Drawing.Size(176, 280);
            this.clbOperator.CheckOnClick = true;
            this.clbOperator.Location = new System.Drawing.Point(200, 27);
            this.clbOperator.Name = "clbOperator";
            this.clbOperator.Size = new System.Drawing.Size(240, 280);
            this.btnSave.Location = new System.Drawing.Point(280, 318);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(77, 25);
            this.btnSave.Text = "保存(&S)";
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(363, 318);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(77, 25);
            this.btnClose.Text = "关闭(&C)";
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(452, 355);
            this.Controls.Add(this.lblScheme);
            this.Controls.Add(this.lblOperator);
            this.Controls.Add(this.lstScheme);
            this.Controls.Add(this.clbOperator);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSchemeRight";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "方案授权";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
