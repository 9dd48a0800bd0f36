// Written from its callers: 005's StatisticalReportFrm files each report under one of five
// categories, and the 48 reports of 023 name their category under some 35 other names. Each name
// is a member whose value is the category its reports belong to:
//   Common (统计): Sell, Detail, 所有统计报表, 人员结算统计报表 - the sales and payment totals of
//     both kinds of medicine.
//   Medicine (药品): MDC, 药品, MedicineMin, Result, MdcReport, Retail, 采购报表, 药品统计报表,
//     药品消费人员流量统计月报表, 药品出库类型报表 - the western-medicine reports.
//   MedicineChs (中药): MDCCHS, 中药, MedicineStorage, Chart, ChsMdcReport, 药品报表, 中药统计报表,
//     中药消费人员流量统计日报表, 中药出库类型报表 - the Chinese-medicine reports.
//   Medicine_GSP (药品GSP报表): Total, 药库管理, 药品养护记录表, 处方药登记销售报表 - the western-
//     medicine records that GSP asks for (purchase, acceptance, maintenance, near expiry, sales,
//     split packs, prescriptions).
//   Medicine_GSPChs (中药GSP报表): Chs, 药品管理, 中药养护记录表 - the same records for Chinese
//     medicine.
namespace CalmeVik.GBMMS.StatisticalReport.Common
{
    /// <summary>
    /// 报表分类
    /// </summary>
    public enum ReportType
    {
        Common = 0,
        Medicine = 1,
        MedicineChs = 2,
        Medicine_GSP = 3,
        Medicine_GSPChs = 4,

        Sell = Common,
        Detail = Common,
        所有统计报表 = Common,
        人员结算统计报表 = Common,

        MDC = Medicine,
        药品 = Medicine,
        MedicineMin = Medicine,
        Result = Medicine,
        MdcReport = Medicine,
        Retail = Medicine,
        采购报表 = Medicine,
        药品统计报表 = Medicine,
        药品消费人员流量统计月报表 = Medicine,
        药品出库类型报表 = Medicine,

        MDCCHS = MedicineChs,
        中药 = MedicineChs,
        MedicineStorage = MedicineChs,
        Chart = MedicineChs,
        ChsMdcReport = MedicineChs,
        药品报表 = MedicineChs,
        中药统计报表 = MedicineChs,
        中药消费人员流量统计日报表 = MedicineChs,
        中药出库类型报表 = MedicineChs,

        Total = Medicine_GSP,
        药库管理 = Medicine_GSP,
        药品养护记录表 = Medicine_GSP,
        处方药登记销售报表 = Medicine_GSP,

        Chs = Medicine_GSPChs,
        药品管理 = Medicine_GSPChs,
        中药养护记录表 = Medicine_GSPChs
    }
}
