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
        /// 绑定显示选项表并设置列标题
        /// </summary>
        public void BoundToDataTable(DataTable dt)
        {
            this.DataSource = dt;
            foreach (DataGridViewColumn column in this.Columns)
            {
                switch (column.DataPropertyName.ToLower())
                {
                    case "fieldname":
                        column.HeaderText = "字段名";
                        break;
                    case "fielddescription":
                        column.HeaderText = "显示名称";
                        break;
                    case "orderindex":
                        column.HeaderText = "顺序号";
                        break;
                    case "isvisible":
                        column.HeaderText = "是否显示";
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
