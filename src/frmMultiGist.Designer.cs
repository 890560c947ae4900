namespace ERP.Win.ReportFilter
{
    using Romens.Common.Win;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    internal class frmMultiGist : FormBase
    {
        private Button btnOK;
        private Button btnCancel;
        private GroupBox groupBox;
        private Button btnLeft;
        private Button btnLeftAll;
        private Button btnRightAll;
        private Button btnRight;
        private Button btnDown;
        private Button btnUp;
        private Button btnDelete;
        private DataGridView GridCondited;
        private DataGridView GridCondit;
        private string analyseReportGuid = "";
        private string groupCondit = string.Empty;
        private string detailGuid = string.Empty;
        private string ActiveGridName = "";
        private IContainer components = null;

        public string AnalyseReportGuid
        {
            get
            {
                return this.analyseReportGuid;
            }
            set
            {
                this.analyseReportGuid = value;
            }
        }

        public string GroupCondit
        {
            get
            {
                return this.groupCondit;
            }
            set
            {
                this.groupCondit = value;
            }
        }

        public string DetailGuid
        {
            get
            {
                return this.detailGuid;
            }
            set
            {
                this.detailGuid = value;
            }
        }

        public frmMultiGist()
        {
            this.InitializeComponent();
            this.Load += new EventHandler(this.frmMultiGist_Load);
            GridCondit.DoubleClick += new EventHandler(this.GridCondit_DoubleClick);
            btnLeft.Click += new EventHandler(this.btnLeft_Click);
            btnLeftAll.Click += new EventHandler(this.btnLeftAll_Click);
            GridCondited.DoubleClick += new EventHandler(this.GridCondited_DoubleClick);
            btnRight.Click += new EventHandler(this.btnRight_Click);
            btnRightAll.Click += new EventHandler(this.btnRightAll_Click);
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            btnDown.Click += new EventHandler(this.btnDown_Click);
            btnUp.Click += new EventHandler(this.btnUp_Click);
            btnDelete.Click += new EventHandler(this.btnDelete_Click);
            GridCondit.Enter += new EventHandler(this.GridCondit_Enter);
            GridCondited.Enter += new EventHandler(this.GridCondited_Enter);
            this.KeyDown += new KeyEventHandler(this.frmMultiGist_KeyDown);
        }

        private void frmMultiGist_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    base.Close();
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void GridCondited_Enter(object sender, EventArgs e)
        {
            try
            {
                ActiveGridName = GridCondited.Name;
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void GridCondit_Enter(object sender, EventArgs e)
        {
            try
            {
                ActiveGridName = GridCondit.Name;
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if ((GridCondit.Rows[GridCondit.CurrentCell.RowIndex].Cells[0].Value.ToString().Split(",".ToCharArray()).GetLength(0) > 1) && (base.ShowMessage("确实要删除该组合吗?", emMessageButton.YesNo, emMessageType.Question) != emMessageResult.No))
                {
                    (GridCondit.DataSource as DataTable).Rows.RemoveAt(GridCondit.CurrentCell.RowIndex);
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveGridName == GridCondit.Name)
                {
                    this.btnDownClick(GridCondit);
                }
                else
                {
                    this.btnDownClick(GridCondited);
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnDownClick(DataGridView Grid)
        {
            try
            {
                if (Grid.CurrentCell.RowIndex != Grid.Rows.Count - 1)
                {
                    object key = Grid.Rows[Grid.CurrentCell.RowIndex].Cells[0].Value;
                    object name = Grid.Rows[Grid.CurrentCell.RowIndex].Cells[1].Value;
                    Grid.Rows[Grid.CurrentCell.RowIndex].Cells[0].Value = Grid.Rows[Grid.CurrentCell.RowIndex + 1].Cells[0].Value;
                    Grid.Rows[Grid.CurrentCell.RowIndex].Cells[1].Value = Grid.Rows[Grid.CurrentCell.RowIndex + 1].Cells[1].Value;
                    Grid.Rows[Grid.CurrentCell.RowIndex + 1].Cells[0].Value = key;
                    Grid.Rows[Grid.CurrentCell.RowIndex + 1].Cells[1].Value = name;
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveGridName == GridCondit.Name)
                {
                    this.btnUpClick(GridCondit);
                }
                else
                {
                    this.btnUpClick(GridCondited);
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnUpClick(DataGridView Grid)
        {
            try
            {
                if (Grid.CurrentCell.RowIndex != 0)
                {
                    object key = Grid.Rows[Grid.CurrentCell.RowIndex].Cells[0].Value;
                    object name = Grid.Rows[Grid.CurrentCell.RowIndex].Cells[1].Value;
                    Grid.Rows[Grid.CurrentCell.RowIndex].Cells[0].Value = Grid.Rows[Grid.CurrentCell.RowIndex - 1].Cells[0].Value;
                    Grid.Rows[Grid.CurrentCell.RowIndex].Cells[1].Value = Grid.Rows[Grid.CurrentCell.RowIndex - 1].Cells[1].Value;
                    Grid.Rows[Grid.CurrentCell.RowIndex - 1].Cells[0].Value = key;
                    Grid.Rows[Grid.CurrentCell.RowIndex - 1].Cells[1].Value = name;
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.OK();
        }

        private void OK()
        {
            try
            {
                if (GridCondited.Rows.Count == 1)
                {
                    base.ShowMessage("组合依据必须是一条以上的条件组合.");
                }
                else
                {
                    string strKey = "";
                    string strName = "";
                    for (int i = 0; i < GridCondited.Rows.Count; i++)
                    {
                        strKey = strKey + GridCondited.Rows[i].Cells[0].Value.ToString() + ",";
                        strName = strName + GridCondited.Rows[i].Cells[1].Value.ToString() + "+";
                    }
                    strKey = strKey.TrimEnd(",".ToCharArray());
                    strName = strName.TrimEnd("+".ToCharArray());
                    if (this.IsExistInKey(strKey))
                    {
                        base.ShowMessage("组合依据已经存在.");
                    }
                    else
                    {
                        string strGroupCondit = "";
                        for (int j = 0; j < GridCondit.Rows.Count; j++)
                        {
                            strGroupCondit = strGroupCondit + GridCondit.Rows[j].Cells[0].Value.ToString() + ";" + GridCondit.Rows[j].Cells[1].Value.ToString() + "|";
                        }
                        if (strKey != "")
                        {
                            strGroupCondit = strGroupCondit + strKey + ";" + strName;
                        }
                        else
                        {
                            strGroupCondit = strGroupCondit.TrimEnd("|".ToCharArray());
                        }
                        Accesser accesser = new Accesser(base.FacadeURL, base.LinkType);
                        Hashtable paraHash = new Hashtable();
                        paraHash.Add("Guid".ToUpper(), DetailGuid);
                        paraHash.Add("GroupCondit".ToUpper(), strGroupCondit.Replace("'", "''"));
                        bool isSuccess = Convert.ToBoolean(accesser.ExecMethod("UpdateGroupCondit", paraHash));
                        if (isSuccess)
                        {
                            base.ShowMessage("保存成功.");
                            this.groupCondit = strGroupCondit;
                            base.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            base.ShowMessage("保存失败.");
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private bool IsExistInKey(string strKey)
        {
            for (int i = 0; i < GridCondit.Rows.Count; i++)
            {
                if (GridCondit.Rows[i].Cells[0].Value.ToString().Trim() == strKey)
                {
                    return true;
                }
            }
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void GridCondited_DoubleClick(object sender, EventArgs e)
        {
            this.GridConditedDoubleClick();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            this.GridConditedDoubleClick();
        }

        private void GridConditedDoubleClick()
        {
            try
            {
                if ((GridCondited.Rows.Count > 0) && (GridCondited.CurrentCell != null))
                {
                    (GridCondited.DataSource as DataTable).Rows.RemoveAt(GridCondited.CurrentCell.RowIndex);
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnRightAll_Click(object sender, EventArgs e)
        {
            this.RightAll();
        }

        private void RightAll()
        {
            try
            {
                while (GridCondited.Rows.Count > 0)
                {
                    (GridCondited.DataSource as DataTable).Rows.RemoveAt(0);
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void GridCondit_DoubleClick(object sender, EventArgs e)
        {
            this.GridConditDoubleClick();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            this.GridConditDoubleClick();
        }

        private void GridConditDoubleClick()
        {
            try
            {
                if ((GridCondit.Rows.Count > 0) && (GridCondit.CurrentCell != null) &&
                    (GridCondit.Rows[GridCondit.CurrentCell.RowIndex].Cells[0].Value.ToString().Split(',').Length <= 1) &&
                    !this.IsExist(GridCondit.Rows[GridCondit.CurrentCell.RowIndex].Cells[0].Value, GridCondit.Rows[GridCondit.CurrentCell.RowIndex].Cells[1].Value) &&
                    (GridCondit.Rows[GridCondit.CurrentCell.RowIndex].Cells[0].Value.ToString().Split(",".ToCharArray()).GetLength(0) == 1))
                {
                    DataTable table = GridCondited.DataSource as DataTable;
                    DataRow row = table.NewRow();
                    row[0] = GridCondit.Rows[GridCondit.CurrentCell.RowIndex].Cells[0].Value;
                    row[1] = GridCondit.Rows[GridCondit.CurrentCell.RowIndex].Cells[1].Value;
                    table.Rows.Add(row);
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnLeftAll_Click(object sender, EventArgs e)
        {
            this.LeftAll();
        }

        private void LeftAll()
        {
            try
            {
                for (int i = 0; i < GridCondit.Rows.Count; i++)
                {
                    string key = GridCondit.Rows[i].Cells[0].Value.ToString();

                    if ((key.Split(',').Length <= 1) && !this.IsExist(
                            GridCondit.Rows[i].Cells[0].Value, GridCondit.Rows[i].Cells[1].Value) &&
                        (GridCondit.Rows[i].Cells[0].Value.ToString().Split(",".ToCharArray()).GetLength(0) == 1))
                    {
                        DataTable table = GridCondited.DataSource as DataTable;
                        DataRow row = table.NewRow();
                        row[0] = GridCondit.Rows[i].Cells[0].Value;
                        row[1] = GridCondit.Rows[i].Cells[1].Value;
                        table.Rows.Add(row);
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private bool IsExist(object Key, object Value)
        {
            for (int i = 0; i < GridCondited.Rows.Count; i++)
            {
                if ((GridCondited.Rows[i].Cells[0].Value.ToString().Trim() == Key.ToString().Trim()) && (GridCondited.Rows[i].Cells[1].Value.ToString().Trim() == Value.ToString().Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        private void frmMultiGist_Load(object sender, EventArgs e)
        {
            try
            {
                this.InitGridCondit();
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void InitGridCondit()
        {
            try
            {
                string[] strArray = GroupCondit.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                DataTable table = this.GetTable();
                for (int i = 0; i < strArray.GetUpperBound(0) + 1; i++)
                {
                    DataRow row = table.NewRow();
                    row[0] = strArray[i].Split(";".ToCharArray())[0];
                    row[1] = strArray[i].Split(";".ToCharArray())[1];
                    table.Rows.Add(row);
                }
                GridCondit.DataSource = table;
                GridCondited.DataSource = this.GetTable();
                GridCondit.Columns[0].Visible = false;
                GridCondited.Columns[0].Visible = false;
                if (GridCondit.Rows.Count > 0)
                {
                    GridCondit.CurrentCell = GridCondit.Rows[0].Cells[1];
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private DataTable GetTable()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("值", Type.GetType("System.String"));
            table.Columns.Add(column);
            column = new DataColumn("名称", Type.GetType("System.String"));
            table.Columns.Add(column);
            return table;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmMultiGist));
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox = new GroupBox();
            this.btnLeft = new Button();
            this.btnLeftAll = new Button();
            this.btnRightAll = new Button();
            this.btnRight = new Button();
            this.btnDown = new Button();
            this.btnUp = new Button();
            this.btnDelete = new Button();
            this.GridCondited = new DataGridView();
            this.GridCondit = new DataGridView();
            ((ISupportInitialize)(this.GridCondited)).BeginInit();
            ((ISupportInitialize)(this.GridCondit)).BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            manager.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.btnLeftAll, "btnLeftAll");
            this.btnLeftAll.Name = "btnLeftAll";
            this.btnLeftAll.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.btnRightAll, "btnRightAll");
            this.btnRightAll.Name = "btnRightAll";
            this.btnRightAll.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.Name = "btnRight";
            this.btnRight.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.GridCondited.AllowUserToAddRows = false;
            this.GridCondited.AllowUserToDeleteRows = false;
            this.GridCondited.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            manager.ApplyResources(this.GridCondited, "GridCondited");
            this.GridCondited.MultiSelect = false;
            this.GridCondited.Name = "GridCondited";
            this.GridCondited.ReadOnly = true;
            this.GridCondited.RowTemplate.Height = 23;
            this.GridCondited.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GridCondit.AllowUserToAddRows = false;
            this.GridCondit.AllowUserToDeleteRows = false;
            this.GridCondit.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            manager.ApplyResources(this.GridCondit, "GridCondit");
            this.GridCondit.MultiSelect = false;
            this.GridCondit.Name = "GridCondit";
            this.GridCondit.ReadOnly = true;
            this.GridCondit.RowTemplate.Height = 23;
            this.GridCondit.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.GridCondit);
            base.Controls.Add(this.GridCondited);
            base.Controls.Add(this.btnDelete);
            base.Controls.Add(this.btnUp);
            base.Controls.Add(this.btnDown);
            base.Controls.Add(this.btnRightAll);
            base.Controls.Add(this.btnRight);
            base.Controls.Add(this.btnLeftAll);
            base.Controls.Add(this.btnLeft);
            base.Controls.Add(this.groupBox);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmMultiGist";
            ((ISupportInitialize)(this.GridCondited)).EndInit();
            ((ISupportInitialize)(this.GridCondit)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
