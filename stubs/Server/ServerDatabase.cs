// Part of the stand-in for the ERP application server: its database, a SQLite file at the path
// that the client gives as FacadeURL. A missing file is created from ServerData.sql (schema and
// sample data). One instance serves one call, in one transaction.
namespace Romens.RCP.NET
{
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using Mono.Data.Sqlite;

    internal class ServerDatabase : IDisposable
    {
        private SqliteConnection connection;
        private SqliteTransaction transaction;

        public ServerDatabase(string path)
        {
            bool isNew = !File.Exists(path);
            this.connection = new SqliteConnection("Data Source=" + path);
            this.connection.Open();
            this.transaction = this.connection.BeginTransaction();
            if (isNew)
            {
                using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ServerData.sql")))
                {
                    this.Execute(reader.ReadToEnd());
                }
            }
        }

        /// <summary>
        /// 执行查询;pairs为参数名和值的序列
        /// </summary>
        public DataTable Fill(string sql, params object[] pairs)
        {
            return this.FillWith(sql, ToHashtable(pairs));
        }

        /// <summary>
        /// 执行查询,SQL中出现的每个@KEY绑定parameters中的值
        /// </summary>
        public DataTable FillWith(string sql, IDictionary parameters)
        {
            using (SqliteCommand cmd = this.CreateCommand(sql, parameters))
            using (IDataReader reader = cmd.ExecuteReader())
            {
                DataTable dt = new DataTable();
                dt.Load(reader);
                return dt;
            }
        }

        public object Scalar(string sql, params object[] pairs)
        {
            using (SqliteCommand cmd = this.CreateCommand(sql, ToHashtable(pairs)))
            {
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public int Execute(string sql, params object[] pairs)
        {
            using (SqliteCommand cmd = this.CreateCommand(sql, ToHashtable(pairs)))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public void Commit()
        {
            this.transaction.Commit();
            this.transaction = null;
        }

        public void Dispose()
        {
            if (this.transaction != null)
            {
                this.transaction.Rollback();
            }
            this.connection.Dispose();
        }

        private SqliteCommand CreateCommand(string sql, IDictionary parameters)
        {
            SqliteCommand cmd = new SqliteCommand(sql, this.connection, this.transaction);
            foreach (DictionaryEntry entry in parameters)
            {
                string name = "@" + entry.Key.ToString().TrimStart('@');
                if (sql.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    cmd.Parameters.Add(new SqliteParameter(name, entry.Value ?? DBNull.Value));
                }
            }
            return cmd;
        }

        private static Hashtable ToHashtable(object[] pairs)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                ht[pairs[i]] = pairs[i + 1];
            }
            return ht;
        }
    }
}
