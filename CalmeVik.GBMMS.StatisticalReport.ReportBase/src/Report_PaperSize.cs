// Written from its callers (023's reports): the paper a report's layout is made for.
namespace CalmeVik.GBMMS.StatisticalReport.Common
{
    /// <summary>
    /// 报表纸张
    /// </summary>
    public enum Report_PaperSize
    {
        A4,
        A5_
    }
}
