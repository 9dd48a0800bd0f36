/*
 * Starts the application on SplashFrm, handing it the command-line arguments through the static
 * SplashFrm.ArgCommand.
 */
using System;
using System.Windows.Forms;

namespace CalmeVik.GBMMS
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。参数为数据库操作命令,如 Restore|备份文件|数据文件、Optimize|数据文件
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // This is set before SplashFrm is constructed. No arguments give an empty string.
            SplashFrm.ArgCommand = string.Join(" ", args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SplashFrm());
        }
    }
}
