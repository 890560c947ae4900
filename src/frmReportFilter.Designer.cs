namespace ERP.Win.ReportFilter
{
    partial class frmReportFilter
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportFilter));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlLeftMain = new System.Windows.Forms.Panel();
            this.pnlLeftTop = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage = new System.Windows.Forms.TabPage();
            this.gBGroup = new System.Windows.Forms.GroupBox();
            this.pnlBillState = new System.Windows.Forms.Panel();
            this.btnSum = new System.Windows.Forms.Button();
            this.cobGroupCondit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gBCondit = new System.Windows.Forms.GroupBox();
            this.pnlSelect = new System.Windows.Forms.Panel();
            this.gpDateCondition = new System.Windows.Forms.GroupBox();
            this.gDateType = new System.Windows.Forms.GroupBox();
            this.rBOKDate = new System.Windows.Forms.RadioButton();
            this.rBAuditingDate = new System.Windows.Forms.RadioButton();
            this.rBBillDate = new System.Windows.Forms.RadioButton();
            this.dTPBeginDate = new System.Windows.Forms.DateTimePicker();
            this.rBDate = new System.Windows.Forms.RadioButton();
            this.nUDBeginYear = new System.Windows.Forms.NumericUpDown();
            this.rBPeriod = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.nUDEndPeriod = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.nUDEndYear = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.nUDBeginPeriod = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.dTPEndDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.tpFilterInfo = new System.Windows.Forms.TabPage();
            this.pnlFilterInfo = new System.Windows.Forms.Panel();
            this.WFInfo = new Romens.Common.Win.Controls.WinFilter();
            this.tpColumnShow = new System.Windows.Forms.TabPage();
            this.dgvShowOption = new ERP.Win.ReportFilter.ShowOptionGrid();
            this.pnlLeftBotton = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlRightMain = new System.Windows.Forms.Panel();
            this.pnlRightBottom = new System.Windows.Forms.Panel();
            this.lstScheme = new System.Windows.Forms.ListBox();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRight = new System.Windows.Forms.ToolStripButton();
            this.pnlRightTop = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlLeftMain.SuspendLayout();
            this.pnlLeftTop.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage.SuspendLayout();
            this.gBGroup.SuspendLayout();
            this.pnlBillState.SuspendLayout();
            this.gBCondit.SuspendLayout();
            this.gpDateCondition.SuspendLayout();
            this.gDateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUDBeginYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDEndPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDEndYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDBeginPeriod)).BeginInit();
            this.tpFilterInfo.SuspendLayout();
            this.pnlFilterInfo.SuspendLayout();
            this.tpColumnShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowOption)).BeginInit();
            this.pnlLeftBotton.SuspendLayout();
            this.pnlRightMain.SuspendLayout();
            this.pnlRightBottom.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.pnlRightTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "管理.png");
            // 
            // pnlLeftMain
            // 
            this.pnlLeftMain.Controls.Add(this.pnlLeftTop);
            this.pnlLeftMain.Controls.Add(this.pnlLeftBotton);
            this.pnlLeftMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLeftMain.Location = new System.Drawing.Point(109, 0);
            this.pnlLeftMain.Name = "pnlLeftMain";
            this.pnlLeftMain.Size = new System.Drawing.Size(578, 553);
            this.pnlLeftMain.TabIndex = 5;
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.Controls.Add(this.tabControl);
            this.pnlLeftTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftTop.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftTop.Size = new System.Drawing.Size(578, 511);
            this.pnlLeftTop.TabIndex = 3;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage);
            this.tabControl.Controls.Add(this.tpFilterInfo);
            this.tabControl.Controls.Add(this.tpColumnShow);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(578, 511);
            this.tabControl.TabIndex = 5;
            // 
            // tabPage
            // 
            this.tabPage.Controls.Add(this.gBGroup);
            this.tabPage.Controls.Add(this.gBCondit);
            this.tabPage.Controls.Add(this.gpDateCondition);
            this.tabPage.Location = new System.Drawing.Point(4, 22);
            this.tabPage.Name = "tabPage";
            this.tabPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage.Size = new System.Drawing.Size(570, 485);
            this.tabPage.TabIndex = 0;
            this.tabPage.Text = "条件";
            this.tabPage.UseVisualStyleBackColor = true;
            // 
            // gBGroup
            // 
            this.gBGroup.Controls.Add(this.pnlBillState);
            this.gBGroup.Location = new System.Drawing.Point(6, 352);
            this.gBGroup.Name = "gBGroup";
            this.gBGroup.Size = new System.Drawing.Size(544, 130);
            this.gBGroup.TabIndex = 3;
            this.gBGroup.TabStop = false;
            this.gBGroup.Text = "汇总和单据状态";
            // 
            // pnlBillState
            // 
            this.pnlBillState.AutoScroll = true;
            this.pnlBillState.Controls.Add(this.btnSum);
            this.pnlBillState.Controls.Add(this.cobGroupCondit);
            this.pnlBillState.Controls.Add(this.label3);
            this.pnlBillState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBillState.Location = new System.Drawing.Point(3, 17);
            this.pnlBillState.Name = "pnlBillState";
            this.pnlBillState.Size = new System.Drawing.Size(538, 110);
            this.pnlBillState.TabIndex = 0;
            // 
            // btnSum
            // 
            this.btnSum.Location = new System.Drawing.Point(479, 3);
            this.btnSum.Name = "btnSum";
            this.btnSum.Size = new System.Drawing.Size(29, 20);
            this.btnSum.TabIndex = 5;
            this.btnSum.Text = "...";
            this.btnSum.UseVisualStyleBackColor = true;
            this.btnSum.Visible = false;
            // 
            // cobGroupCondit
            // 
            this.cobGroupCondit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobGroupCondit.FormattingEnabled = true;
            this.cobGroupCondit.Location = new System.Drawing.Point(84, 3);
            this.cobGroupCondit.Name = "cobGroupCondit";
            this.cobGroupCondit.Size = new System.Drawing.Size(392, 20);
            this.cobGroupCondit.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "汇总依据：";
            // 
            // gBCondit
            // 
            this.gBCondit.Controls.Add(this.pnlSelect);
            this.gBCondit.Location = new System.Drawing.Point(6, 102);
            this.gBCondit.Name = "gBCondit";
            this.gBCondit.Size = new System.Drawing.Size(544, 240);
            this.gBCondit.TabIndex = 4;
            this.gBCondit.TabStop = false;
            this.gBCondit.Text = "条件选择";
            // 
            // pnlSelect
            // 
            this.pnlSelect.AutoScroll = true;
            this.pnlSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelect.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlSelect.Location = new System.Drawing.Point(3, 17);
            this.pnlSelect.Name = "pnlSelect";
            this.pnlSelect.Size = new System.Drawing.Size(538, 220);
            this.pnlSelect.TabIndex = 0;
            // 
            // gpDateCondition
            // 
            this.gpDateCondition.Controls.Add(this.gDateType);
            this.gpDateCondition.Controls.Add(this.dTPBeginDate);
            this.gpDateCondition.Controls.Add(this.rBDate);
            this.gpDateCondition.Controls.Add(this.nUDBeginYear);
            this.gpDateCondition.Controls.Add(this.rBPeriod);
            this.gpDateCondition.Controls.Add(this.label9);
            this.gpDateCondition.Controls.Add(this.nUDEndPeriod);
            this.gpDateCondition.Controls.Add(this.label10);
            this.gpDateCondition.Controls.Add(this.nUDEndYear);
            this.gpDateCondition.Controls.Add(this.label8);
            this.gpDateCondition.Controls.Add(this.label7);
            this.gpDateCondition.Controls.Add(this.nUDBeginPeriod);
            this.gpDateCondition.Controls.Add(this.label6);
            this.gpDateCondition.Controls.Add(this.dTPEndDate);
            this.gpDateCondition.Controls.Add(this.label2);
            this.gpDateCondition.Location = new System.Drawing.Point(6, 4);
            this.gpDateCondition.Name = "gpDateCondition";
            this.gpDateCondition.Size = new System.Drawing.Size(544, 92);
            this.gpDateCondition.TabIndex = 2;
            this.gpDateCondition.TabStop = false;
            this.gpDateCondition.Text = "日期条件选择";
            // 
            // gDateType
            // 
            this.gDateType.Controls.Add(this.rBOKDate);
            this.gDateType.Controls.Add(this.rBAuditingDate);
            this.gDateType.Controls.Add(this.rBBillDate);
            this.gDateType.Location = new System.Drawing.Point(399, 8);
            this.gDateType.Name = "gDateType";
            this.gDateType.Size = new System.Drawing.Size(138, 79);
            this.gDateType.TabIndex = 16;
            this.gDateType.TabStop = false;
            this.gDateType.Text = "日期类型";
            // 
            // rBOKDate
            // 
            this.rBOKDate.AutoSize = true;
            this.rBOKDate.Location = new System.Drawing.Point(22, 57);
            this.rBOKDate.Name = "rBOKDate";
            this.rBOKDate.Size = new System.Drawing.Size(71, 16);
            this.rBOKDate.TabIndex = 3;
            this.rBOKDate.Text = "确认日期";
            this.rBOKDate.UseVisualStyleBackColor = true;
            // 
            // rBAuditingDate
            // 
            this.rBAuditingDate.AutoSize = true;
            this.rBAuditingDate.Location = new System.Drawing.Point(22, 38);
            this.rBAuditingDate.Name = "rBAuditingDate";
            this.rBAuditingDate.Size = new System.Drawing.Size(71, 16);
            this.rBAuditingDate.TabIndex = 1;
            this.rBAuditingDate.Text = "审核日期";
            this.rBAuditingDate.UseVisualStyleBackColor = true;
            // 
            // rBBillDate
            // 
            this.rBBillDate.AutoSize = true;
            this.rBBillDate.Checked = true;
            this.rBBillDate.Location = new System.Drawing.Point(22, 19);
            this.rBBillDate.Name = "rBBillDate";
            this.rBBillDate.Size = new System.Drawing.Size(71, 16);
            this.rBBillDate.TabIndex = 0;
            this.rBBillDate.TabStop = true;
            this.rBBillDate.Text = "单据日期";
            this.rBBillDate.UseVisualStyleBackColor = true;
            // 
            // dTPBeginDate
            // 
            this.dTPBeginDate.Location = new System.Drawing.Point(76, 46);
            this.dTPBeginDate.Name = "dTPBeginDate";
            this.dTPBeginDate.Size = new System.Drawing.Size(136, 21);
            this.dTPBeginDate.TabIndex = 2;
            // 
            // rBDate
            // 
            this.rBDate.AutoSize = true;
            this.rBDate.Location = new System.Drawing.Point(19, 48);
            this.rBDate.Name = "rBDate";
            this.rBDate.Size = new System.Drawing.Size(59, 16);
            this.rBDate.TabIndex = 15;
            this.rBDate.Text = "日期：";
            this.rBDate.UseVisualStyleBackColor = true;
            // 
            // nUDBeginYear
            // 
            this.nUDBeginYear.Location = new System.Drawing.Point(76, 16);
            this.nUDBeginYear.Maximum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.nUDBeginYear.Minimum = new decimal(new int[] {
            2007,
            0,
            0,
            0});
            this.nUDBeginYear.Name = "nUDBeginYear";
            this.nUDBeginYear.Size = new System.Drawing.Size(52, 21);
            this.nUDBeginYear.TabIndex = 5;
            this.nUDBeginYear.Value = new decimal(new int[] {
            2007,
            0,
            0,
            0});
            // 
            // rBPeriod
            // 
            this.rBPeriod.AutoSize = true;
            this.rBPeriod.Checked = true;
            this.rBPeriod.Location = new System.Drawing.Point(18, 18);
            this.rBPeriod.Name = "rBPeriod";
            this.rBPeriod.Size = new System.Drawing.Size(59, 16);
            this.rBPeriod.TabIndex = 14;
            this.rBPeriod.TabStop = true;
            this.rBPeriod.Text = "期间：";
            this.rBPeriod.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(376, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 13;
            this.label9.Text = "期";
            // 
            // nUDEndPeriod
            // 
            this.nUDEndPeriod.Location = new System.Drawing.Point(333, 16);
            this.nUDEndPeriod.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nUDEndPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUDEndPeriod.Name = "nUDEndPeriod";
            this.nUDEndPeriod.Size = new System.Drawing.Size(40, 21);
            this.nUDEndPeriod.TabIndex = 12;
            this.nUDEndPeriod.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(312, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 11;
            this.label10.Text = "年";
            // 
            // nUDEndYear
            // 
            this.nUDEndYear.Location = new System.Drawing.Point(257, 16);
            this.nUDEndYear.Maximum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.nUDEndYear.Minimum = new decimal(new int[] {
            2007,
            0,
            0,
            0});
            this.nUDEndYear.Name = "nUDEndYear";
            this.nUDEndYear.Size = new System.Drawing.Size(52, 21);
            this.nUDEndYear.TabIndex = 10;
            this.nUDEndYear.Value = new decimal(new int[] {
            2007,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(224, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 9;
            this.label8.Text = "至";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(195, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "期";
            // 
            // nUDBeginPeriod
            // 
            this.nUDBeginPeriod.Location = new System.Drawing.Point(152, 16);
            this.nUDBeginPeriod.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nUDBeginPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUDBeginPeriod.Name = "nUDBeginPeriod";
            this.nUDBeginPeriod.Size = new System.Drawing.Size(40, 21);
            this.nUDBeginPeriod.TabIndex = 7;
            this.nUDBeginPeriod.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(131, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "年";
            // 
            // dTPEndDate
            // 
            this.dTPEndDate.Location = new System.Drawing.Point(257, 46);
            this.dTPEndDate.Name = "dTPEndDate";
            this.dTPEndDate.Size = new System.Drawing.Size(136, 21);
            this.dTPEndDate.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "至";
            // 
            // tpFilterInfo
            // 
            this.tpFilterInfo.Controls.Add(this.pnlFilterInfo);
            this.tpFilterInfo.Location = new System.Drawing.Point(4, 22);
            this.tpFilterInfo.Name = "tpFilterInfo";
            this.tpFilterInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpFilterInfo.Size = new System.Drawing.Size(570, 485);
            this.tpFilterInfo.TabIndex = 1;
            this.tpFilterInfo.Text = "过滤信息";
            this.tpFilterInfo.UseVisualStyleBackColor = true;
            // 
            // pnlFilterInfo
            // 
            this.pnlFilterInfo.Controls.Add(this.WFInfo);
            this.pnlFilterInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilterInfo.Location = new System.Drawing.Point(3, 3);
            this.pnlFilterInfo.Name = "pnlFilterInfo";
            this.pnlFilterInfo.Size = new System.Drawing.Size(564, 479);
            this.pnlFilterInfo.TabIndex = 105;
            // 
            // WFInfo
            // 
            this.WFInfo.CtrlObject = null;
            this.WFInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WFInfo.Edition = "Other";
            this.WFInfo.FacadeURL = "";
            this.WFInfo.FilterDescription = "";
            this.WFInfo.FilterDescriptionType = Romens.Common.Win.Controls.FilterType.TEXT;
            this.WFInfo.ForUltraGrid = false;
            this.WFInfo.IsSQLWhere = false;
            this.WFInfo.LinkType = Romens.RCP.NET.emLinkType.RemotingTcp;
            this.WFInfo.Location = new System.Drawing.Point(0, 0);
            this.WFInfo.Name = "WFInfo";
            this.WFInfo.NetInfo = "";
            this.WFInfo.Size = new System.Drawing.Size(564, 479);
            this.WFInfo.SysDate = new System.DateTime(((long)(0)));
            this.WFInfo.TabIndex = 0;
            this.WFInfo.UseOperator = false;
            // 
            // tpColumnShow
            // 
            this.tpColumnShow.Controls.Add(this.dgvShowOption);
            this.tpColumnShow.Location = new System.Drawing.Point(4, 22);
            this.tpColumnShow.Name = "tpColumnShow";
            this.tpColumnShow.Padding = new System.Windows.Forms.Padding(3);
            this.tpColumnShow.Size = new System.Drawing.Size(570, 485);
            this.tpColumnShow.TabIndex = 2;
            this.tpColumnShow.Text = "显示选项";
            this.tpColumnShow.UseVisualStyleBackColor = true;
            // 
            // dgvShowOption
            // 
            this.dgvShowOption.AllowUserToAddRows = false;
            this.dgvShowOption.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvShowOption.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvShowOption.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShowOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShowOption.Location = new System.Drawing.Point(3, 3);
            this.dgvShowOption.Name = "dgvShowOption";
            this.dgvShowOption.RowTemplate.Height = 23;
            this.dgvShowOption.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShowOption.Size = new System.Drawing.Size(564, 479);
            this.dgvShowOption.TabIndex = 3;
            // 
            // pnlLeftBotton
            // 
            this.pnlLeftBotton.Controls.Add(this.btnDown);
            this.pnlLeftBotton.Controls.Add(this.btnUp);
            this.pnlLeftBotton.Controls.Add(this.btnClearAll);
            this.pnlLeftBotton.Controls.Add(this.btnSelectAll);
            this.pnlLeftBotton.Controls.Add(this.btnCancel);
            this.pnlLeftBotton.Controls.Add(this.btnOK);
            this.pnlLeftBotton.Controls.Add(this.groupBox1);
            this.pnlLeftBotton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLeftBotton.Location = new System.Drawing.Point(0, 511);
            this.pnlLeftBotton.Name = "pnlLeftBotton";
            this.pnlLeftBotton.Size = new System.Drawing.Size(578, 42);
            this.pnlLeftBotton.TabIndex = 2;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Location = new System.Drawing.Point(255, 12);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(77, 25);
            this.btnDown.TabIndex = 207;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Location = new System.Drawing.Point(172, 12);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(77, 25);
            this.btnUp.TabIndex = 206;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearAll.Location = new System.Drawing.Point(89, 12);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(77, 25);
            this.btnClearAll.TabIndex = 205;
            this.btnClearAll.Text = "全清";
            this.btnClearAll.UseVisualStyleBackColor = true;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAll.Location = new System.Drawing.Point(6, 12);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(77, 25);
            this.btnSelectAll.TabIndex = 204;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(494, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 25);
            this.btnCancel.TabIndex = 203;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(412, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 25);
            this.btnOK.TabIndex = 202;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(-55, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(689, 2);
            this.groupBox1.TabIndex = 201;
            this.groupBox1.TabStop = false;
            // 
            // pnlRightMain
            // 
            this.pnlRightMain.Controls.Add(this.pnlRightBottom);
            this.pnlRightMain.Controls.Add(this.pnlRightTop);
            this.pnlRightMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightMain.Location = new System.Drawing.Point(0, 0);
            this.pnlRightMain.Name = "pnlRightMain";
            this.pnlRightMain.Size = new System.Drawing.Size(109, 553);
            this.pnlRightMain.TabIndex = 6;
            // 
            // pnlRightBottom
            // 
            this.pnlRightBottom.Controls.Add(this.lstScheme);
            this.pnlRightBottom.Controls.Add(this.tsMain);
            this.pnlRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightBottom.Location = new System.Drawing.Point(0, 21);
            this.pnlRightBottom.Name = "pnlRightBottom";
            this.pnlRightBottom.Size = new System.Drawing.Size(109, 532);
            this.pnlRightBottom.TabIndex = 6;
            // 
            // lstScheme
            // 
            this.lstScheme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstScheme.FormattingEnabled = true;
            this.lstScheme.ItemHeight = 12;
            this.lstScheme.Location = new System.Drawing.Point(0, 25);
            this.lstScheme.Name = "lstScheme";
            this.lstScheme.Size = new System.Drawing.Size(109, 496);
            this.lstScheme.TabIndex = 0;
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnNew,
            this.tsbtnSave,
            this.tsbtnDelete,
            this.tsbtnClear,
            this.tsbtnRight});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(109, 25);
            this.tsMain.TabIndex = 9;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbtnNew
            // 
            this.tsbtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnNew.Image")));
            this.tsbtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNew.Name = "tsbtnNew";
            this.tsbtnNew.Size = new System.Drawing.Size(23, 22);
            this.tsbtnNew.Text = "新增";
            this.tsbtnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSave.Image")));
            this.tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSave.Name = "tsbtnSave";
            this.tsbtnSave.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSave.Text = "保存";
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDelete.Image")));
            this.tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDelete.Text = "删除";
            // 
            // tsbtnClear
            // 
            this.tsbtnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnClear.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnClear.Image")));
            this.tsbtnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClear.Name = "tsbtnClear";
            this.tsbtnClear.Size = new System.Drawing.Size(23, 20);
            this.tsbtnClear.Text = "清除";
            this.tsbtnClear.Visible = false;
            // 
            // tsbtnRight
            // 
            this.tsbtnRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRight.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRight.Image")));
            this.tsbtnRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRight.Name = "tsbtnRight";
            this.tsbtnRight.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRight.Text = "权限";
            // 
            // pnlRightTop
            // 
            this.pnlRightTop.Controls.Add(this.label4);
            this.pnlRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRightTop.Location = new System.Drawing.Point(0, 0);
            this.pnlRightTop.Name = "pnlRightTop";
            this.pnlRightTop.Size = new System.Drawing.Size(109, 21);
            this.pnlRightTop.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "方案:";
            // 
            // frmReportFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(687, 553);
            this.Controls.Add(this.pnlRightMain);
            this.Controls.Add(this.pnlLeftMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReportFilter";
            this.Text = "报表选项";
            this.pnlLeftMain.ResumeLayout(false);
            this.pnlLeftTop.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage.ResumeLayout(false);
            this.gBGroup.ResumeLayout(false);
            this.pnlBillState.ResumeLayout(false);
            this.pnlBillState.PerformLayout();
            this.gBCondit.ResumeLayout(false);
            this.gpDateCondition.ResumeLayout(false);
            this.gpDateCondition.PerformLayout();
            this.gDateType.ResumeLayout(false);
            this.gDateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUDBeginYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDEndPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDEndYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDBeginPeriod)).EndInit();
            this.tpFilterInfo.ResumeLayout(false);
            this.pnlFilterInfo.ResumeLayout(false);
            this.tpColumnShow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowOption)).EndInit();
            this.pnlLeftBotton.ResumeLayout(false);
            this.pnlRightMain.ResumeLayout(false);
            this.pnlRightBottom.ResumeLayout(false);
            this.pnlRightBottom.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.pnlRightTop.ResumeLayout(false);
            this.pnlRightTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel pnlLeftMain;
        private System.Windows.Forms.Panel pnlLeftBotton;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlRightMain;
        private System.Windows.Forms.Panel pnlRightBottom;
        private System.Windows.Forms.Panel pnlRightTop;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbtnNew;
        private System.Windows.Forms.ToolStripButton tsbtnSave;
        private System.Windows.Forms.ToolStripButton tsbtnDelete;
        private System.Windows.Forms.ToolStripButton tsbtnClear;
        private System.Windows.Forms.Panel pnlLeftTop;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage;
        private System.Windows.Forms.GroupBox gBGroup;
        private System.Windows.Forms.Panel pnlBillState;
        private System.Windows.Forms.Button btnSum;
        private System.Windows.Forms.ComboBox cobGroupCondit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gBCondit;
        private System.Windows.Forms.Panel pnlSelect;
        private System.Windows.Forms.GroupBox gpDateCondition;
        private System.Windows.Forms.GroupBox gDateType;
        private System.Windows.Forms.RadioButton rBOKDate;
        private System.Windows.Forms.RadioButton rBAuditingDate;
        private System.Windows.Forms.RadioButton rBBillDate;
        private System.Windows.Forms.DateTimePicker dTPBeginDate;
        private System.Windows.Forms.RadioButton rBDate;
        private System.Windows.Forms.NumericUpDown nUDBeginYear;
        private System.Windows.Forms.RadioButton rBPeriod;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nUDEndPeriod;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nUDEndYear;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nUDBeginPeriod;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dTPEndDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tpFilterInfo;
        private System.Windows.Forms.Panel pnlFilterInfo;
        private System.Windows.Forms.TabPage tpColumnShow;
        private System.Windows.Forms.ToolStripButton tsbtnRight;
        private ERP.Win.ReportFilter.ShowOptionGrid dgvShowOption;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.ListBox lstScheme;
        private Romens.Common.Win.Controls.WinFilter WFInfo;
    }
}
