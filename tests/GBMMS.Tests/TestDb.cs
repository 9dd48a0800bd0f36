using System;
using System.Diagnostics;
using System.IO;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.DBUtility;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GBMMS.Tests
{
    /// <summary>
    /// A fresh database made from the shipped SQL in a temp folder, for one test class at a time.
    /// </summary>
    public static class TestDb
    {
        public static readonly string Root = FindRoot();

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "GBMMS.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>Makes a new database file, points the program at it and returns its path.</summary>
        public static string Fresh(string extraSql = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), "gbmms-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "GBMMS_Data.mdb");
            Sqlite(file, File.ReadAllText(Path.Combine(Root, "005_CalmeVikGBMMS/GBMMS_DB/GBMMS_Data.sql")) + (extraSql ?? ""));
            DataBaseInfo.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";
            DataBaseInfo.DataBasePath = file;
            SQLHelper.ReConnect();
            return file;
        }

        public static void Sqlite(string file, string sql)
        {
            ProcessStartInfo info = new ProcessStartInfo("sqlite3", "\"" + file + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardError = true;
            using (Process p = Process.Start(info))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception(err);
            }
        }
    }
}
