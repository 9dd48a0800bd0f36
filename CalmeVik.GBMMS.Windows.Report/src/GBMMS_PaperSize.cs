// Written from its callers (the screens' report buttons and ReportTemplate.GetReportPath): the
// paper a report layout is made for.
namespace CalmeVik.GBMMS.Windows.Report
{
    /// <summary>
    /// 报表纸张
    /// </summary>
    public enum GBMMS_PaperSize
    {
        A4,
        A4Landscape,
        A5XZ,
        Landscape
    }
}
