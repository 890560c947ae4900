// Stand-in for the framework's SQL splitter Romens.Common.Spliter.StringSpliter.
namespace Romens.Common.Spliter
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class StringSpliter
    {
        /// <summary>
        /// 取select列表的字段:Alias为as后的别名,否则为去掉表前缀的列名;FieldIndex从1开始
        /// </summary>
        public static DataTable SpliterSqlStringGetFieldsAsDataTable(string sql)
        {
            DataTable dt = new DataTable("Fields");
            dt.Columns.Add("Alias", typeof(string));
            dt.Columns.Add("FieldIndex", typeof(int));
            List<string> fields = SplitTopLevel(sql.Trim());
            for (int i = 0; i < fields.Count; i++)
            {
                string field = fields[i].Trim();
                int asIndex = field.LastIndexOf(" as ", StringComparison.OrdinalIgnoreCase);
                string alias = asIndex >= 0 ? field.Substring(asIndex + 4) : field.Substring(field.LastIndexOf('.') + 1);
                dt.Rows.Add(alias.Trim().Trim('[', ']', '"', '\''), i + 1);
            }
            return dt;
        }

        /// <summary>
        /// 拆分select与from之间的字段列表,只在括号和引号之外的逗号处拆分
        /// </summary>
        private static List<string> SplitTopLevel(string sql)
        {
            List<string> fields = new List<string>();
            int depth = 0;
            char quote = '\0';
            int start = sql.StartsWith("select", StringComparison.OrdinalIgnoreCase) ? 6 : 0;
            int end = sql.Length;
            for (int i = start; i < end; i++)
            {
                char c = sql[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '(' || c == '[')
                {
                    depth++;
                }
                else if (c == ')' || c == ']')
                {
                    depth--;
                }
                else if (depth == 0 && c == ',')
                {
                    fields.Add(sql.Substring(start, i - start));
                    start = i + 1;
                }
                else if (depth == 0 && char.IsWhiteSpace(c) && string.Compare(sql, i + 1, "from", 0, 4, StringComparison.OrdinalIgnoreCase) == 0
                    && (i + 5 >= sql.Length || char.IsWhiteSpace(sql[i + 5])))
                {
                    end = i;
                }
            }
            fields.Add(sql.Substring(start, end - start));
            return fields;
        }
    }
}
