// Stand-in for the framework's filter-row editor Romens.Common.Win.Controls.WinFilter: the user
// adds rows of field, comparison and value; GetFilter gives them as a SQL condition.
namespace Romens.Common.Win.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Romens.RCP.NET;

    public enum FilterType
    {
        TEXT
    }

    public class WinFilter : UserControl
    {
        private DataGridView gridFilter;
        private DataGridViewComboBoxColumn colField;
        private DataGridViewComboBoxColumn colCompare;
        private DataGridViewTextBoxColumn colValue;
        private List<DataColumn> filterColumns = new List<DataColumn>();
        private object ctrlObject = null;
        private string edition = string.Empty;
        private string facadeURL = string.Empty;
        private string filterDescription = string.Empty;
        private FilterType filterDescriptionType = FilterType.TEXT;
        private bool forUltraGrid = false;
        private bool isSQLWhere = false;
        private emLinkType linkType = emLinkType.RemotingTcp;
        private string netInfo = string.Empty;
        private DateTime sysDate = DateTime.MinValue;
        private bool useOperator = false;

        public WinFilter()
        {
            this.colField = new DataGridViewComboBoxColumn();
            this.colField.HeaderText = "字段";
            this.colField.Width = 160;
            this.colCompare = new DataGridViewComboBoxColumn();
            this.colCompare.HeaderText = "比较";
            this.colCompare.Items.AddRange(new object[] { "=", "<>", ">", ">=", "<", "<=", "like" });
            this.colValue = new DataGridViewTextBoxColumn();
            this.colValue.HeaderText = "值";
            this.colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.gridFilter = new DataGridView();
            this.gridFilter.Name = "gridFilter";
            this.gridFilter.Dock = DockStyle.Fill;
            this.gridFilter.Columns.AddRange(new DataGridViewColumn[] { this.colField, this.colCompare, this.colValue });
            this.Controls.Add(this.gridFilter);
        }

        /// <summary>
        /// 可过滤的字段:ColumnName为字段,Caption为标题
        /// </summary>
        public List<DataColumn> FilterColumns
        {
            get { return this.filterColumns; }
        }

        /// <summary>
        /// 把"字段;标题|字段;标题"转为字段列
        /// </summary>
        public DataColumn[] convertFormatStrToColumnsType(string formatStr)
        {
            List<DataColumn> columns = new List<DataColumn>();
            foreach (string item in formatStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split(';');
                DataColumn column = new DataColumn(parts[0].Trim());
                column.Caption = parts.Length > 1 ? parts[1].Trim() : column.ColumnName;
                columns.Add(column);
            }
            return columns.ToArray();
        }

        /// <summary>
        /// 把FilterColumns提供给字段列
        /// </summary>
        public void SetColumns()
        {
            this.colField.Items.Clear();
            foreach (DataColumn column in this.filterColumns)
            {
                this.colField.Items.Add(column.Caption);
            }
        }

        /// <summary>
        /// 过滤行组成的SQL条件,以" and "连接;没有行时为空串
        /// </summary>
        public string GetFilter(FilterType type)
        {
            List<string> conditions = new List<string>();
            foreach (string[] row in this.GetRows())
            {
                DataColumn column = this.filterColumns.Find(delegate(DataColumn c) { return c.Caption == row[0]; });
                if (column == null || row[1] == string.Empty)
                {
                    continue;
                }
                string value = row[2].Replace("'", "''");
                if (row[1] == "like")
                {
                    value = "%" + value + "%";
                }
                conditions.Add(column.ColumnName + " " + row[1] + " '" + value + "'");
            }
            return string.Join(" and ", conditions.ToArray());
        }

        /// <summary>
        /// 过滤行保存为文本:每行"字段标题\t比较\t值",行间换行
        /// </summary>
        public string GetGridString()
        {
            List<string> lines = new List<string>();
            foreach (string[] row in this.GetRows())
            {
                lines.Add(string.Join("\t", row));
            }
            return string.Join("\n", lines.ToArray());
        }

        public void SetGridString(string gridString)
        {
            this.ClearFilter();
            foreach (string line in gridString.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                this.gridFilter.Rows.Add(line.Split('\t'));
            }
        }

        public void ClearFilter()
        {
            this.gridFilter.Rows.Clear();
        }

        private List<string[]> GetRows()
        {
            this.gridFilter.EndEdit();
            List<string[]> rows = new List<string[]>();
            foreach (DataGridViewRow row in this.gridFilter.Rows)
            {
                if (!row.IsNewRow && row.Cells[0].Value != null)
                {
                    rows.Add(new string[] { row.Cells[0].Value.ToString(), Convert.ToString(row.Cells[1].Value), Convert.ToString(row.Cells[2].Value) });
                }
            }
            return rows;
        }

        public object CtrlObject
        {
            get { return this.ctrlObject; }
            set { this.ctrlObject = value; }
        }

        public string Edition
        {
            get { return this.edition; }
            set { this.edition = value; }
        }

        public string FacadeURL
        {
            get { return this.facadeURL; }
            set { this.facadeURL = value; }
        }

        public string FilterDescription
        {
            get { return this.filterDescription; }
            set { this.filterDescription = value; }
        }

        public FilterType FilterDescriptionType
        {
            get { return this.filterDescriptionType; }
            set { this.filterDescriptionType = value; }
        }

        public bool ForUltraGrid
        {
            get { return this.forUltraGrid; }
            set { this.forUltraGrid = value; }
        }

        public bool IsSQLWhere
        {
            get { return this.isSQLWhere; }
            set { this.isSQLWhere = value; }
        }

        public emLinkType LinkType
        {
            get { return this.linkType; }
            set { this.linkType = value; }
        }

        public string NetInfo
        {
            get { return this.netInfo; }
            set { this.netInfo = value; }
        }

        public DateTime SysDate
        {
            get { return this.sysDate; }
            set { this.sysDate = value; }
        }

        public bool UseOperator
        {
            get { return this.useOperator; }
            set { this.useOperator = value; }
        }
    }
}
