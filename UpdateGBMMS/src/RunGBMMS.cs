/*
 * Entry point of the patch. It reads the installed setup into SetupInfo and checks the installed
 * version and edition against the patch; any failed check shows a message and ends the program. If
 * all checks pass, UpdateFrm runs either as a window or without one, depending on
 * SetupInfo.ShowForm. Any exception raised on the way is shown in a message box.
 */
using System;
using System.Windows.Forms;

namespace UpdateGBMMS
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                #region 检测补丁
                // Must run first: the checks below read CurSetupPath and CurVerson, which this
                // call fills in.
                SetupInfo.GetRegeditValue();
                if (SetupInfo.CurSetupPath == "")
                {
                    MessageBox.Show("未安装[龙脑通]系统，请安装后升级！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Example: an installed 3.20 against a 3.10 patch stops here, while equal versions
                // pass, so the same patch can run again.
                if (SetupInfo.CurVerson > SetupInfo.UPDATE_VER)
                {
                    MessageBox.Show("该补丁版本较低！", "版本警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (SetupInfo.CurVerson < SetupInfo.UPDATE_MIN_VER)
                {
                    MessageBox.Show(string.Format("该补丁最低版本要求V{0}。\n请升级到V{0}版本后，再使用本补丁升级！",
                        SetupInfo.UPDATE_MIN_VER), "版本警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (SetupInfo.GetVerType() != SetupInfo.UPDATE_TYPE)
                {
                    MessageBox.Show("请下载[" + SetupInfo.GetVerType() + "]补丁升级！\n" +
                    "本补丁为   [" + SetupInfo.UPDATE_TYPE + "]！", "版本错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                #endregion


                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                UpdateFrm f = new UpdateFrm();
                
                // The windowless path calls StartUpdate directly and skips the edition and
                // server-code checks done in btnUpdate_Click.
                if (SetupInfo.ShowForm)
                {
                    Application.Run(f);
                }
                else
                {
                    f.StartUpdate();
                    Application.Exit();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
