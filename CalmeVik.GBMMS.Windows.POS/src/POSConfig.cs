// Missing from the first commit: the front desk's settings that SellMedicine, PayCash and the
// wholesale desk read. Load reads them from POSConfig.xml next to the exe (missing keys keep the
// defaults below); Save writes them back (PosDisposition).
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace CalmeVik.GBMMS.Windows.POS
{
    /// <summary>
    /// 前台参数
    /// </summary>
    public class POSConfig
    {
        private const string FILE_NAME = "POSConfig.xml";

        public static int PosPrinter = 0;               // 打印机类型(POSPrinterType)
        public static bool IsNetPrint = false;          // 网络打印
        public static int PaperWidth = 58;              // 纸宽
        public static string PrintFont = "宋体,8.25";   // 字体
        public static int LineMidHeight = 3;            // 行距
        public static string PaperSize = "58mm";        // 纸张
        public static int TicketStyle = 0;              // 小票样式
        public static bool PayedPrint = true;           // 结帐后打印小票
        public static bool ChsDetail = true;            // 打印中药明细
        public static int PosEndBlank = 3;              // 结尾空行
        public static string User_PosHead = "";         // 小票抬头
        public static string User_Address = "";         // 地址
        public static string User_Telephone = "";       // 电话
        public static string User_PosRoot1 = "谢谢惠顾！祝您健康！";
        public static string User_PosRoot2 = "";
        public static string User_PosRoot3 = "";
        public static bool CashBoxEnable = false;       // 禁用钱箱
        public static int CashBoxType = 0;              // 钱箱类型
        public static string CashBoxPort = "";          // 钱箱端口
        public static bool PoleDisplayer = true;        // 禁用客显
        public static string PoleDisplayerPort = "";    // 客显端口
        public static bool PaySound = false;            // 语音报价
        public static string InputLanguage = "";        // 输入法
        public static string PayWayShortCut = "现金";   // 快捷结帐的付款方式

        /// <summary>
        /// 参数文件(程序目录下)
        /// </summary>
        public static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME); }
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        public static void Load()
        {
            if (!File.Exists(FileName)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(FileName);
            foreach (FieldInfo field in typeof(POSConfig).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                XmlNode node = doc.DocumentElement.SelectSingleNode(field.Name);
                if (node != null)
                    field.SetValue(null, Convert.ChangeType(node.InnerText, field.FieldType));
            }
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        public static void Save()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("POSConfig"));
            foreach (FieldInfo field in typeof(POSConfig).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                XmlElement node = doc.CreateElement(field.Name);
                node.InnerText = Convert.ToString(field.GetValue(null));
                doc.DocumentElement.AppendChild(node);
            }
            doc.Save(FileName);
        }
    }
}
