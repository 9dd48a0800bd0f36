// Missing from the first commit: the printer kinds that PosPrint's constructor switches on. The
// value is POSConfig.PosPrinter cast as it is, so File is 0, the type that uses the ticket template.
namespace CalmeVik.GBMMS.Windows.POS.Print
{
    /// <summary>
    /// 小票打印机类型
    /// </summary>
    public enum POSPrinterType
    {
        File,       // 文本文件(小票模版)
        Net,        // 网络/驱动打印机
        Com,        // 串口打印机
        Usb         // USB打印机
    }
}
