/*
 * Runs parameterised SQL against PostgreSQL. Each call opens its own connection through Command
 * and closes it when it ends; GetModel and Insert match property names to column names.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using Npgsql;

namespace EvreTix.Common
{
    /// <summary>
    /// 数据库访问（PostgreSQL），连接串取 web.config 的 Connection；参数依次为 @p0、@p1 ...
    /// </summary>
    public static class SqlHelper
    {
        private static NpgsqlCommand Command(string sql, object[] values)
        {
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Connection"].ConnectionString);
            conn.Open();
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                // Value i is bound as parameter pi, matching @p0, @p1 in the SQL; a null argument
                // is sent as SQL NULL.
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        public static DataTable ExecuteTable(string sql, params object[] values)
        {
            // Disposing both the command and its connection closes the connection once the reader
            // has been fully loaded.
            using (NpgsqlCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                DataTable dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
                return dt;
            }
        }

        public static object ExecuteScalar(string sql, params object[] values)
        {
            using (NpgsqlCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                // Gives the first column of the first row, or null when the query returns no rows.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 首行按列名填入模型的同名属性，无记录得空模型
        /// </summary>
        public static T GetModel<T>(string sql, params object[] values) where T : new()
        {
            T model = new T();
            DataTable dt = ExecuteTable(sql, values);
            if (dt.Rows.Count > 0)
            {
                foreach (var p in typeof(T).GetProperties())
                {
                    // Properties with no same-named column, and NULL values, are skipped and keep
                    // their defaults.
                    if (dt.Columns.Contains(p.Name) && dt.Rows[0][p.Name] != DBNull.Value)
                    {
                        // ChangeType turns the column value into the property type, for example a
                        // numeric column into decimal money.
                        p.SetValue(model, Convert.ChangeType(dt.Rows[0][p.Name], p.PropertyType), null);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// 模型的属性写入同名列，返回新记录的 id 列
        /// </summary>
        public static int Insert(string table, string idColumn, object model)
        {
            var props = model.GetType().GetProperties();
            // For M_GM_Card this builds "insert into T (faceno,money) values (@p0,@p1) returning
            // X", binding the property values in that same order.
            string sql = "insert into " + table + " (" + string.Join(",", props.Select(p => p.Name)) + ") values ("
                + string.Join(",", props.Select((p, i) => "@p" + i)) + ") returning " + idColumn;
            return Convert.ToInt32(ExecuteScalar(sql, props.Select(p => p.GetValue(model, null)).ToArray()));
        }
    }
}
