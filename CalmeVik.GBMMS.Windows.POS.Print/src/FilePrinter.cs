// Missing from the first commit: the printer PosPrint makes for POSPrinterType.File. It fills the
// ticket template (TicketMouble) and writes the text to the file that its TicketFile setting names.
using System;
using System.IO;
using System.Text;
using CalmeVik.GBMMS.Windows.POS.PrintBase;

namespace CalmeVik.GBMMS.Windows.POS.Print
{
    /// <summary>
    /// 文件打印(按小票模版输出到文件)
    /// </summary>
    public class FilePrinter : PrintTicketBase
    {
        /// <summary>
        /// Holds the text of the most recent write, so GetPrintTXT returns exactly what was last
        /// sent to the file; it stays empty until the first print.
        /// </summary>
        private string printTxt = "";

        /// <summary>
        /// 打印输出文件,相对路径在程序目录下
        /// </summary>
        public static string TicketFile
        {
            get
            {
                string file = Properties.Settings.Default.TicketFile;
                // A rooted setting is used as it stands; a relative one such as the default
                // PosTicket.txt is joined to the application base directory, so the file sits
                // beside the program whatever the working directory is.
                return Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            }
        }

        public override void TestPrint(string txtPrint)
        {
            printTxt = txtPrint;
            // Appends rather than overwrites, so every ticket builds up in the same UTF-8 file,
            // each followed by one more CRLF.
            File.AppendAllText(TicketFile, txtPrint + "\r\n", Encoding.UTF8);
        }

        public override void Print(Ticket ticket)
        {
            string txt = TicketMouble.GetTicketPrintTxt(ticket);
            // Adds one CRLF per PosEndBlank: with PosEndBlank 3 the ticket ends in three extra
            // line breaks plus the one TestPrint adds; zero or a negative value adds none.
            for (int i = 0; i < ticket.PosEndBlank; i++)
            {
                txt += "\r\n";
            }
            TestPrint(txt);
        }

        public override void Print(WorkTicket ticket)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(ticket.Title);
            sb.AppendLine("时间:" + ticket.Time);
            sb.AppendLine("交班人:" + ticket.WorkOver);
            foreach (string key in ticket.EndPay.Keys)
            {
                // One line per pay way, in EndPay's key order, with two decimals; for example,
                // 12.5 prints as 12.50.
                sb.AppendLine(key + ":" + ticket.EndPay[key].ToString("0.00"));
            }
            sb.AppendLine("总计:" + ticket.Sum.ToString("0.00"));
            sb.AppendLine("接班人:" + ticket.WorkHand);
            TestPrint(sb.ToString());
        }

        public override string GetPrintTXT()
        {
            return printTxt;
        }

        public override void OpenCashBox(int boxType, string boxPort)
        {
            // These are static fields, so the values stay set for later CashBox calls too; an
            // empty boxPort makes the call return without writing.
            CashBox.BoxType = boxType;
            CashBox.BoxPort = boxPort;
            CashBox.OpenCashBox(null);
        }
    }
}
