/*
 * Runs every database statement of the program on one static OleDb connection. The connection is
 * created on first use and reopened whenever it is found closed. Each execution reports progress
 * through the static DBCompleted event: a first value when the command is prepared, derived from
 * the time given to SetOpenDBTime, and then 100 when it finishes. Close drops the connection so
 * that the next use builds a new one, and ReConnect does that and opens the new connection at
 * once.
 */
namespace CalmeVik.GBMMS.DBUtility
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using CalmeVik.GBMMS.Common;

    /// <summary>
    /// 数据库访问:全程序共用一个连接
    /// </summary>
    public class SQLHelper
    {
        public delegate void DBCompletedEventHandler(int value);

        /// <summary>
        /// 执行进度(0-100)
        /// </summary>
        public static event DBCompletedEventHandler DBCompleted;

        /// <summary>
        /// Shared by all callers. It is null until the Connection getter first runs, and again
        /// after Close.
        /// </summary>
        private static OleDbConnection conn;
        /// <summary>
        /// Stays at its last value until SetOpenDBTime is called again, so it affects every later
        /// command.
        /// </summary>
        private static int openDBTime = 2;

        /// <summary>
        /// 设置下一次执行的预计时间(秒),进度按它报告
        /// </summary>
        public static void SetOpenDBTime(int time)
        {
            openDBTime = time;
        }

        private static OleDbConnection Connection
        {
            get
            {
                if (conn == null)
                {
                    if (DataBaseInfo.DataBasePath == null)
                    {
                        // Settings are loaded from BaseInfo.dll under the application path, but
                        // only while no database path is known.
                        DataBaseInfo.Load(DataBaseInfo.AppPath() + "BaseInfo.dll");
                    }
                    // The connection string template receives the database path as {0} and the
                    // password as {1}.
                    conn = new OleDbConnection(string.Format(DataBaseInfo.ConnectionString, DataBaseInfo.DataBasePath, DataBaseInfo.Password));
                }
                // A connection that exists but is closed is opened again here, so callers never
                // get a closed one.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                return conn;
            }
        }

        private static void Completed(int value)
        {
            if (DBCompleted != null)
                DBCompleted(value);
        }

        private static OleDbCommand PrepareCommand(CommandType cmdType, string cmdText, OleDbParameter[] cmdParms)
        {
            // Integer division gives 100/(openDBTime+1): the default of 2 reports 33, and 4
            // reports 20. A time of zero or below reports 0.
            Completed(openDBTime > 0 ? 100 / (openDBTime + 1) : 0);
            OleDbCommand cmd = new OleDbCommand(cmdText, Connection);
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (OleDbParameter parm in cmdParms)
                {
                    // Null values are swapped for DBNull.Value so the provider sends a database
                    // null.
                    if (parm.Value == null)
                        parm.Value = DBNull.Value;
                    cmd.Parameters.Add(parm);
                }
            }
            return cmd;
        }

        public static DataTable ExecuteDataTable(string cmdText, params OleDbParameter[] cmdParms)
        {
            OleDbCommand cmd = PrepareCommand(CommandType.Text, cmdText, cmdParms);
            DataTable dt = new DataTable();
            new OleDbDataAdapter(cmd).Fill(dt);
            // Clearing detaches the parameters, because an OleDbParameter can belong to only one
            // command's collection at a time.
            cmd.Parameters.Clear();
            Completed(100);
            return dt;
        }

        public static int ExecuteNonQuery(string cmdText)
        {
            return ExecuteNonQuery(CommandType.Text, cmdText, null);
        }

        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params OleDbParameter[] cmdParms)
        {
            OleDbCommand cmd = PrepareCommand(cmdType, cmdText, cmdParms);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            Completed(100);
            return val;
        }

        /// <summary>
        /// 关闭连接(压缩、还原数据库前)
        /// </summary>
        public static void Close()
        {
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// 重新连接数据库
        /// </summary>
        public static void ReConnect()
        {
            // Close nulls the field, so reading Connection builds a new connection and opens it;
            // the local variable only forces that read.
            Close();
            OleDbConnection reconnect = Connection;
        }
    }
}
