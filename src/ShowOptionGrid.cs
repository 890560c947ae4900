/*
 * Rebuilds the grid's columns from a DataTable's schema and then binds the table, so the grid
 * shows just that table's columns, with a check box for each bool column and a fixed caption for
 * four known field names.
 */
namespace ERP.Win.ReportFilter
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// 显示选项表格
    /// </summary>
    public class ShowOptionGrid : DataGridView
    {
        /// <summary>
        /// 按表的列建立表格列并设置标题,再绑定表
        /// </summary>
        public void BoundToDataTable(DataTable dt)
        {
            // With auto-generation off, binding adds no columns of its own, so only the columns
            // built below appear; clearing first lets the method be called again for another table
            // without piling up columns.
            this.AutoGenerateColumns = false;
            this.Columns.Clear();
            foreach (DataColumn dc in dt.Columns)
            {
                // Only bool columns get a check box; every other type, numbers included, is shown
                // as text.
                DataGridViewColumn column = dc.DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Name = dc.ColumnName;
                column.DataPropertyName = dc.ColumnName;
                column.HeaderText = this.GetHeaderText(dc.ColumnName);
                this.Columns.Add(column);
            }
            this.DataSource = dt;
        }

        private string GetHeaderText(string columnName)
        {
            // Matching ignores case, so "IsVisible" and "ISVISIBLE" get the same caption; any
            // other name is used as its own header.
            switch (columnName.ToLower())
            {
                case "fieldname":
                    return "字段名";
                case "fielddescription":
                    return "显示名称";
                case "orderindex":
                    return "顺序号";
                case "isvisible":
                    return "是否显示";
                default:
                    return columnName;
            }
        }
    }
}
