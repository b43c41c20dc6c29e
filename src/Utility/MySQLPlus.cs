/*
 * Static helpers that run SQL text from a StringBuilder against MySQL, each call opening its own
 * connection from ConnectionString. ExecuteScalar and ExecuteNonQuery open, run and dispose the
 * connection within the call. ExecuteReader hands the open connection to the returned reader, so
 * it stays open until the caller closes that reader. ExecuteDataTable leaves opening and closing
 * to the adapter while it fills a new table. ValueParameter turns text into a parameter value for
 * the methods that accept parameters.
 */
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;

namespace Ralrotix.Utility
{
    /// <summary>
    /// MySQL 数据访问帮助类
    /// </summary>
    public static class MySQLPlus
    {
        #region 属性

        /// <summary>
        /// 数据库连接字符串，宿主程序启动时设置
        /// </summary>
        public static string ConnectionString = "Server=localhost;Database=ralrotix;Uid=ralrotix;Pwd=ralrotix;CharSet=utf8mb4";

        #endregion 属性

        #region 方法

        /// <summary>
        /// 执行查询，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(StringBuilder strSql, params MySqlParameter[] param)
        {
            // The using blocks dispose the command and the connection when the result is returned,
            // even if execution throws.
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(strSql.ToString(), conn))
            {
                // With no extra arguments, param is an empty array, so the command runs with no
                // parameters.
                cmd.Parameters.AddRange(param);
                conn.Open();
                // By ADO.NET convention, this returns null when there are no rows and DBNull when
                // the first column holds NULL.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 执行语句，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(StringBuilder strSql, params MySqlParameter[] param)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(strSql.ToString(), conn))
            {
                cmd.Parameters.AddRange(param);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询，返回 MySqlDataReader；关闭 reader 时一并关闭连接
        /// </summary>
        public static MySqlDataReader ExecuteReader(StringBuilder strSql, params MySqlParameter[] param)
        {
            MySqlConnection conn = new MySqlConnection(ConnectionString);
            MySqlCommand cmd = new MySqlCommand(strSql.ToString(), conn);
            cmd.Parameters.AddRange(param);
            try
            {
                conn.Open();
                // CloseConnection ties the connection to the reader: closing or disposing the
                // reader closes conn, so the caller must close the reader.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // When opening or executing fails, no reader exists to close the connection, so it
                // is closed here before the exception is rethrown.
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 按文本值创建参数：整数按数值传入（如 BIT 列的 1、0），其余按字符串传入
        /// </summary>
        public static MySqlParameter ValueParameter(string name, string value)
        {
            long number;
            // Text becomes a long only when it round-trips exactly: "1" binds as 1, but "007"
            // parses to 7, 7 does not print as "007", so "007" stays a string, as do "O'Brien" and
            // "2025-06-01".
            return new MySqlParameter(name, long.TryParse(value, out number) && number.ToString() == value ? (object)number : value);
        }

        /// <summary>
        /// 执行查询，返回 DataTable
        /// </summary>
        public static DataTable ExecuteDataTable(StringBuilder strSql)
        {
            DataTable dt = new DataTable();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(strSql.ToString(), ConnectionString))
            {
                // Fill opens the closed connection itself and closes it again after reading.
                adapter.Fill(dt);
            }
            return dt;
        }

        #endregion 方法
    }
}
