// Stand-in for the cash drawer (a device), missing from the first commit: OpenCashBox sends the
// drawer-kick code to the port that BoxPort names (COMn through SerialPort, anything else is
// taken as a device or file path); with no port set it does nothing.
using System;
using System.IO;
using System.IO.Ports;

namespace CalmeVik.GBMMS.Windows.POS.Print
{
    /// <summary>
    /// 钱箱
    /// </summary>
    public class CashBox
    {
        /// <summary>
        /// 钱箱类型:0 打印机驱动(ESC p),其他 直连钱箱
        /// </summary>
        public static int BoxType = 0;

        /// <summary>
        /// 钱箱端口
        /// </summary>
        public static string BoxPort = "";

        /// <summary>
        /// 打开钱箱
        /// </summary>
        public static void OpenCashBox(object sender)
        {
            if (string.IsNullOrEmpty(BoxPort))
            {
                return;
            }
            byte[] code = BoxType == 0 ? new byte[] { 27, 112, 0, 60, 255 } : new byte[] { 7 };
            if (BoxPort.ToUpper().StartsWith("COM"))
            {
                using (SerialPort port = new SerialPort(BoxPort))
                {
                    port.Open();
                    port.Write(code, 0, code.Length);
                }
            }
            else
            {
                using (FileStream fs = new FileStream(BoxPort, FileMode.Append, FileAccess.Write))
                {
                    fs.Write(code, 0, code.Length);
                }
            }
        }
    }
}
