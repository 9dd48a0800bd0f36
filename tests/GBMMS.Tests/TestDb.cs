using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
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
            Sqlite(file, File.ReadAllText(Path.Combine(Root, "CalmeVik.GBMMS/GBMMS_DB/GBMMS_Data.sql")) + (extraSql ?? ""));
            DataBaseInfo.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";
            DataBaseInfo.DataBasePath = file;
            SQLHelper.ReConnect();
            return file;
        }

        /// <summary>
        /// Runs the action; each form that the code under test shows meanwhile and that matches is
        /// handed once to answer (a message box answered, a dialog filled and confirmed).
        /// </summary>
        public static void Answering(Predicate<Form> which, Action<Form> answer, Action action)
        {
            System.Collections.ArrayList answered = new System.Collections.ArrayList();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (!answered.Contains(f) && which(f))
                    {
                        answered.Add(f);
                        answer(f);
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        public static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        /// <summary>Closes every message box that the code under test shows while this runs.</summary>
        public static void WithMessageBoxesClosed(Action action)
        {
            Answering(IsMessageBox, f => f.Close(), action);
        }

        /// <summary>
        /// Scans each code into a sale or stock-out form (code, quantity pairs) and types its
        /// quantity in the 数量 box, through the form's own handlers.
        /// </summary>
        public static void Scan(Form desk, params object[] lines)
        {
            System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            Func<string, Control> control = name => (Control)desk.GetType().GetField(name, own).GetValue(desk);
            // The list's window is made, as on screen, so that the first line scanned is the selected one.
            IntPtr list = control("dgvSellList").Handle;
            for (int i = 0; i < lines.Length; i += 2)
            {
                control("txtBarCode").Text = (string)lines[i];
                desk.GetType().GetMethod("txtBarCode_KeyDown", own).Invoke(desk, new object[] { null, new KeyEventArgs(Keys.Return) });
                control("nebSellCount").Text = lines[i + 1].ToString();
                desk.GetType().GetMethod("nebSellCount_Validating", own).Invoke(desk, new object[] { null, new System.ComponentModel.CancelEventArgs() });
            }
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
