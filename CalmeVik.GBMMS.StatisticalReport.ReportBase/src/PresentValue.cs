// Written from its callers (023's reports): the progress steps that some reports raise.
namespace CalmeVik.GBMMS.StatisticalReport.Common
{
    /// <summary>
    /// 进度值: each member is the percentage in its name.
    /// </summary>
    public enum PresentValue
    {
        P10 = 10,
        P20 = 20,
        P30 = 30,
        P40 = 40,
        P50 = 50,
        P75 = 75,
        P100 = 100
    }
}
