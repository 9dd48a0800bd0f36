/*
 * Forwards ticket printing, test printing and cash-drawer opening to one PrintTicketBase printer,
 * which the constructor picks from a POSPrinterType index and keeps for the object's life. Print,
 * OpenCashBox, PrintOverHand and TestPrint(string) catch any exception and show its message in a
 * stop-icon box, so their callers never see the failure. TestPrint(Ticket) and GetPrintTXT let
 * exceptions pass to the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS.Windows.POS.Print
{
    /// <summary>
    /// DataSet,指定彩种打印小票(中奖/售出)(Stake/销售),开箱
    /// </summary>
    public class PosPrint
    {
        private PrintTicketBase CurPrinter = null;
        public PosPrint(int indexPrinter)
        {
            // The int is read as a POSPrinterType value, so callers must pass that enum's
            // numbering; the printer created here serves every later call on this object.
            switch ((POSPrinterType)indexPrinter)
            {
                case POSPrinterType.File:
                    CurPrinter = new FilePrinter();
                    break;
                case POSPrinterType.Net:
                    CurPrinter = new NetPrinter();
                    break;
                case POSPrinterType.Com:
                    break;
                case POSPrinterType.Usb:
                    break;

            }
        }
        /// <summary>
        /// 打印测试票样
        /// </summary>
        /// <param name="ticket"></param>
        /// <returns></returns>
        public PrintDocument TestPrint(Ticket ticket)
        {
            // Unlike the other printing calls this one has no try/catch, so a printer error
            // reaches the caller, who also receives the PrintDocument to use.
            return CurPrinter.TestPrint(ticket);
        }
        /// <summary>
        /// 打印中奖机，售出票反机
        /// </summary>
        /// <param name="ticket"></param>
        public void Print(Ticket ticket)
        {
            try 
            {
                CurPrinter.Print(ticket);
            }
            catch(Exception ex)
            {
                // The error is shown to the user and swallowed, so Print returns normally whether
                // or not the ticket printed.
                MessageBox.Show (ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// 弹钱箱
        /// </summary>
        /// <param name="boxType"></param>
        /// <param name="boxPort"></param>
        public void OpenCashBox(int boxType,string boxPort)
        {
            try 
            {
                CurPrinter.OpenCashBox(boxType,boxPort);
             }
            catch(Exception ex)
            {
                MessageBox.Show (ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// 打印工作小票
        /// </summary>
        /// <param name="ticket"></param>
        public void Print(WorkTicket ticket)
        {
            try
            {
                CurPrinter.Print(ticket);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// 打印购出小票
        /// </summary>
        public void PrintOverHand(object sender, PrintPageEventArgs e, WorkTicket ticket)
        {
            try
            {
                // The PrintPage sender and event arguments are passed through unchanged with the
                // work ticket; any failure is shown in a message box rather than thrown.
                CurPrinter.PrintOverHand(sender, e, ticket);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        public void TestPrint(string txtPrint)
        {
            try
            {
                CurPrinter.TestPrint(txtPrint);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        public string GetPrintTXT()
        {
           // No exception handling here, so errors from the printer propagate to the caller.
           return CurPrinter.GetPrintTXT();
        }
    }

}
