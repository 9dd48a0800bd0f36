/*
 * Starts the point-of-sale front end with a splash form, but only when no other process of the
 * same name is running; otherwise it warns and exits.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace CalmeVik.GBMMS.Windows.POS
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Process ps = Process.GetCurrentProcess();
            Process[] pss = Process.GetProcessesByName(ps.ProcessName);
            // The list includes this process itself, so a count of one means no other instance is
            // running.
            if (pss.Length == 1)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);             
                Application.Run(new SplashFrm());
            }
            else
            {
                MessageBox.Show("龙脑通前台已经运行！", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
