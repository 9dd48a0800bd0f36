// Stand-in for the pole display (customer display, a device), missing from the first commit: it
// writes the display's text lines to the serial port that PortName names (POSConfig.PoleDisplayerPort);
// with no port set it does nothing.
using System;
using System.IO.Ports;

namespace CalmeVik.GBMMS.Windows.POS
{
    /// <summary>
    /// 客显
    /// </summary>
    public class SerialPortOutput
    {
        /// <summary>
        /// 客显串口
        /// </summary>
        public static string PortName = "";

        private static SerialPort port = null;

        /// <summary>
        /// 打开串口
        /// </summary>
        public static void Init()
        {
            if (port != null && port.IsOpen) port.Close();
            port = null;
            if (string.IsNullOrEmpty(PortName)) return;
            port = new SerialPort(PortName, 2400, Parity.None, 8, StopBits.One);
            port.Open();
        }

        private static void Write(string text)
        {
            if (port == null || !port.IsOpen) return;
            port.Write(text + "\r\n");
        }

        /// <summary>
        /// 总计
        /// </summary>
        public static void Sum(string sum)
        {
            Write("总计:" + sum);
        }

        /// <summary>
        /// 收款
        /// </summary>
        public static void RealPay(string realPay)
        {
            Write("收款:" + realPay);
        }

        /// <summary>
        /// 找零
        /// </summary>
        public static void GiveSmall(string giveSmall)
        {
            Write("找零:" + giveSmall);
        }

        /// <summary>
        /// 清屏
        /// </summary>
        public static void Clear()
        {
            Write("\f");
        }

        /// <summary>
        /// 关闭客显
        /// </summary>
        public static void AllBlack()
        {
            Clear();
            if (port != null && port.IsOpen) port.Close();
        }
    }
}
