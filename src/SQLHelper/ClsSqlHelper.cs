/*
 * Sends one SQL text per call to MySQL over a fresh connection named by the subclass, turning a
 * leading exec into CALL. It returns a DataSet, or null with the error text in a ref string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;
using Pub_Class;

namespace SQLHelper
{
    /// <summary>
    /// 数据库访问：执行一条语句，返回数据集；"exec 过程 参数" 按 CALL 过程(参数) 发送
    /// </summary>
    public class ClsSqlHelper
    {
        private readonly string sConnName;

        public ClsSqlHelper(string sConnectionName)
        {
            sConnName = sConnectionName;
        }

        /// <summary>打开一个新连接（单据的事务读写用）</summary>
        public MySqlConnection OpenConnection()
        {
            // A missing connection name makes the indexer return null, and this line then throws.
            // The caller must dispose the returned open connection.
            MySqlConnection cn = new MySqlConnection(ConfigurationManager.ConnectionStrings[sConnName].ConnectionString);
            cn.Open();
            return cn;
        }

        public DataSet RunProcReturn(string sql, string sTableName)
        {
            return RunProcReturn(sql, sTableName, ref ClsPub.sExeReturnInfo);
        }

        /// <summary>执行语句，失败时返回 null，sReturn 为错误信息</summary>
        public DataSet RunProcReturn(string sql, string sTableName, ref string sReturn)
        {
            // exec p 'a', 1 becomes CALL p('a', 1); the argument text is passed through unchanged.
            Match m = Regex.Match(sql, @"^\s*exec\s+([\w\.]+)\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
                sql = "CALL " + m.Groups[1].Value + "(" + m.Groups[2].Value.Trim() + ")";
            try
            {
                using (MySqlConnection cn = OpenConnection())
                using (MySqlDataAdapter da = new MySqlDataAdapter(sql, cn))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds, sTableName);
                    // A statement with no result set fills no table, so an empty one is added and
                    // Tables[0] still exists for callers.
                    if (ds.Tables.Count == 0)
                        ds.Tables.Add(sTableName);
                    sReturn = "";
                    return ds;
                }
            }
            catch (Exception e)
            {
                // Every failure, including an unknown connection name or an SQL error, ends here
                // as null plus the message.
                sReturn = e.Message;
                return null;
            }
        }
    }
}
