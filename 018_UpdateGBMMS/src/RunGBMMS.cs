using System;
using System.Windows.Forms;

namespace UpdateGBMMS
{
    /// <summary>
    /// Int32与byte[]之间的相互转换 (最高字节在前)
    /// </summary>
    class IntAndBytesConverter
    {
        /// <summary>
        /// int to byte[]
        /// </summary>
        /// <param name="intValue">intValue</param>
        /// <returns>byte[]</returns>
        public static byte[] ConvertInttoBytes(int intValue)
        {
            byte[] buffer = new byte[4];
            buffer[0] = (byte)((intValue & 0xFF000000L) >> 24);
            buffer[1] = (byte)((intValue & 0x00FF0000) >> 16);
            buffer[2] = (byte)((intValue & 0x0000FF00) >> 8);
            buffer[3] = (byte)((intValue & 0x000000FF));
            return buffer;
        }

        /// <summary>
        /// byte[] 转 int
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <returns>int</returns>
        public static int ConvertBytestoInt(byte[] buffer)
        {
            int result = 0;
            int th = buffer[0];
            th = th << 24;
            result += th;

            th = buffer[1];
            th = th << 16;
            result += th;

            th = buffer[2];
            th = th << 8;
            result += th;

            th = buffer[3];
            result += th;
            return result;
        }
    }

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
                SetupInfo.GetRegeditValue();
                if (SetupInfo.CurSetupPath == "")
                {
                    MessageBox.Show("未安装[龙脑通]系统，请安装后升级！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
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
