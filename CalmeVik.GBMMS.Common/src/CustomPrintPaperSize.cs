/*
 * Finds a paper by name on a printer and returns its RawKind, or 0 when no paper matches or
 * reading the printer throws.
 */
using System;
using System.Drawing.Printing;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// 打印机的自定义纸张
    /// </summary>
    public sealed class CustomPrintPaperSize
    {
        /// <summary>
        /// 取打印机中指定名称纸张的RawKind,找不到时返回0
        /// </summary>
        public static int GetPaperSizeRawKind(string printerName, string paperName)
        {
            try
            {
                PrinterSettings settings = new PrinterSettings();
                // A null or empty printer name keeps the default printer.
                if (!string.IsNullOrEmpty(printerName))
                    settings.PrinterName = printerName;
                foreach (PaperSize size in settings.PaperSizes)
                {
                    // Names are compared case-sensitively, and the first match wins.
                    if (size.PaperName == paperName)
                        return size.RawKind;
                }
            }
            catch
            {
            }
            return 0;
        }
    }
}
