// Written from its callers (023's reports, 005's StatisticalReportFrm): a report's progress.
namespace CalmeVik.GBMMS.StatisticalReport.Common
{
    /// <summary>
    /// 报表完成进度, a percentage from 0 to 100.
    /// </summary>
    public delegate void CompleteHandler(int present);
}
