// Stand-in for the framework's report window Romens.Common.Win.frmWinReport: shows the first
// table of DataSource read-only in a grid, with the columns' captions as headers.
namespace Romens.Common.Win
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public class frmWinReport : FormBase
    {
        private DataGridView grid;
        private DataSet dataSource = null;
        private string reportCode = string.Empty;
        private string accString = string.Empty;
        private string reportGuid = string.Empty;
        private string sqlString = string.Empty;
        private bool showSelect = true;
        private Form optionForm = null;

        public frmWinReport()
        {
            this.grid = new DataGridView();
            this.grid.Dock = DockStyle.Fill;
            this.grid.ReadOnly = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.Name = "grid";
            this.Controls.Add(this.grid);
            this.Width = 700;
            this.Height = 450;
        }

        public string ReportName
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string ReportCode
        {
            get { return this.reportCode; }
            set { this.reportCode = value; }
        }

        public DataSet DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.BindData();
            }
        }

        public string AccString
        {
            get { return this.accString; }
            set { this.accString = value; }
        }

        public string ReportGuid
        {
            get { return this.reportGuid; }
            set { this.reportGuid = value; }
        }

        public Form OptionForm
        {
            get { return this.optionForm; }
            set { this.optionForm = value; }
        }

        public string SqlString
        {
            get { return this.sqlString; }
            set { this.sqlString = value; }
        }

        public bool ShowSelect
        {
            get { return this.showSelect; }
            set { this.showSelect = value; }
        }

        /// <summary>
        /// 显示第一个表,列标题取列的Caption
        /// </summary>
        private void BindData()
        {
            DataTable dt = this.dataSource.Tables[0];
            this.grid.AutoGenerateColumns = false;
            this.grid.Columns.Clear();
            foreach (DataColumn column in dt.Columns)
            {
                this.grid.Columns[this.grid.Columns.Add(column.ColumnName, column.Caption)].DataPropertyName = column.ColumnName;
            }
            this.grid.DataSource = dt;
        }
    }
}
