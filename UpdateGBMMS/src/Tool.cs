/*
 * Patch helpers built around one shared OleDb connection. GetDBConnect builds the connection
 * string from the installed configuration file, and Connect opens it. RunSql and GetGBMMSVerDB
 * then run against that connection, so Connect must come first. GetDB_SQL splits the .sql scripts
 * in a folder into single statements in a fixed order. GetFiles and CreateDir list the files to
 * copy and prepare their target folders.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using CalmeVik.GBMMS.Common;

namespace UpdateGBMMS
{
    /// <summary>
    /// 升级用工具:数据库连接、执行SQL、取升级脚本及升级文件
    /// </summary>
    public class Tool
    {
        private const string APP_FILE = "BaseInfo.dll";         //保存数据库路径的配置文件
        private const string SQL_DB_VER = "select [Value] from SysDisposition where KeyCode='DBVersion'";

        /// <summary>
        /// Shared by every query method. It is null until Connect and again after ConnectClose.
        /// </summary>
        private static OleDbConnection conn;

        /// <summary>
        /// 由安装路径下的配置文件取数据库连接字符串
        /// </summary>
        public static string GetDBConnect(string setupPath)
        {
            // The path is joined without a separator, so setupPath must already end with one.
            SettingsXml.Read(setupPath + APP_FILE);
            // ConnectionStr is used as a format string and filled with the data path and password
            // read from that file.
            return string.Format(SettingsXml.ConnectionStr, SettingsXml.DataPath, SettingsXml.Password);
        }

        public static void Connect(string connectionString)
        {
            // Any earlier connection is closed and disposed first, so calling Connect again
            // replaces it.
            ConnectClose();
            conn = new OleDbConnection(connectionString);
            conn.Open();
        }

        public static void ConnectClose()
        {
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        public static int RunSql(string sql)
        {
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 数据库中记录的数据库版本
        /// </summary>
        public static float GetGBMMSVerDB()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            new OleDbDataAdapter(new OleDbCommand(SQL_DB_VER, conn)).Fill(dt);
            // No DBVersion row, or an empty value, is read as version 0.
            if (dt.Rows.Count == 0 || dt.Rows[0][0].ToString() == "")
                return 0;
            return float.Parse(dt.Rows[0][0].ToString());
        }

        /// <summary>
        /// 升级脚本:目录中的*.sql文件按文件名顺序,每条语句以行尾的分号结束
        /// </summary>
        public static string[] GetDB_SQL(string path)
        {
            List<string> sqls = new List<string>();
            if (!Directory.Exists(path))
                return sqls.ToArray();
            string[] files = Directory.GetFiles(path, "*.sql");
            // The ordinal, case-insensitive sort fixes the run order by file name: "10.sql" runs
            // before "2.sql".
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                // A statement ends only at a semicolon followed by optional spaces or tabs and a
                // line break, so semicolons inside a line do not split it. The appended "\n" lets
                // a final ";" with no trailing newline still split. For example, "a;\r\nb;" gives
                // "a" and "b", and the empty remainder is dropped.
                foreach (string sql in Regex.Split(File.ReadAllText(file) + "\n", @";[ \t]*\r?\n"))
                {
                    if (sql.Trim().Length > 0)
                        sqls.Add(sql.Trim());
                }
            }
            return sqls.ToArray();
        }

        /// <summary>
        /// 升级文件:目录及其子目录中的所有文件
        /// </summary>
        public static FileInfo[] GetFiles(string path)
        {
            if (!Directory.Exists(path))
                return new FileInfo[0];
            return new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories);
        }

        /// <summary>
        /// 创建文件所在的目录
        /// </summary>
        public static void CreateDir(string fileName)
        {
            string dir = Path.GetDirectoryName(fileName);
            // A bare file name yields an empty directory, and then nothing is created.
            if (dir.Length > 0 && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }
    }
}
