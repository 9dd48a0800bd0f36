/*
 * Builds and shows a daily report of payment totals per settlement method for consumptions whose
 * ID contains Z, over a user-chosen date range. Progress goes out through Completed, and the
 * constructor relays base-class progress into it. Show loads the PayWayDayDetailReport A4 layout,
 * applies the configured printer, and fills the title, date and Company parameters. It then
 * queries ConsumptionPay totals grouped by method name and PayDate, optionally excluding
 * consumptions whose ID starts with C, and calls base.ShowReport.
 */
using System;
using CalmeVik.GBMMS.StatisticalReport.Common;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CalmeVik.GBMMS.Facade;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 中药结算方式统计日明细报表
    /// </summary>
    public class PayWayDayMdcChsDetailReport : ReportBase
    {
        string strTitle;
        /// <summary>
        /// Show reads DateTimePickers named "dtpStart" and "dtpEnd" from this box, so any box
        /// assigned through ParametControl must contain pickers with those names.
        /// </summary>
        GroupBox paramGPBControl;

        public override event CompleteHandler Completed;

        public PayWayDayMdcChsDetailReport()
        {
            strTitle = "中药结算方式统计日报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Forwards base-class progress to subscribers of this class's own Completed event.
            base.Completed += new CompleteHandler(Completing);
        }
        public override string Title
        {
            get { return strTitle; }
        }
        public override System.Windows.Forms.GroupBox ParametControl
        {
            get
            {
                return paramGPBControl;
            }
            set
            {
                paramGPBControl = value;
            }
        }
       
       
        public override ReportType Type
        {
            get { return ReportType.MDCCHS; }

        }
        //同步完成
        private void Completing(int present)
        {
            // The event is raised without a null check, so a subscriber must exist before progress
            // is raised.
            Completed(present);
        }
        public override void Show()
        {
            Completed(0);
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            Completed(10);
            //从文件读取Report
            CurReportDocument.Load(this.GetReportPath(Report_PaperSize.A4) + "PayWayDayDetailReport.rpt");
            // The printer name and paper size are set only when the configured printer differs
            // from the default-printer setting value; otherwise the .rpt settings stay.
            if (CalmeVik.GBMMS.Facade.SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = CalmeVik.GBMMS.Facade.SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)CalmeVik.GBMMS.Facade.SysDispositionFCD.A4_RawKind;
            }
            //屏蔽节点树
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            Completed(20);
            //Report绑定到报表
            CurReportViewer.ReportSource = CurReportDocument;
            // Parameter values are added through the viewer, so it is bound to the document first.
            ParameterFields pArFI = CurReportViewer.ParameterFieldInfo;
            Completed(30);
            //报表连接数据库
            this.ConnectReports(CurReportDocument);
            Completed(40);

            //报表参数确定
            ParameterValues pcurValues = new CrystalDecisions.Shared.ParameterValues();
            ParameterDiscreteValue dValTitle = new ParameterDiscreteValue();
            dValTitle.Value = Title;
            ParameterDiscreteValue sdtrpValStartDate = new ParameterDiscreteValue();
            DateTime dtStart = ((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            // Only the date is shown, with zero-padded month and day between 年, 月 and 日; the query
            // uses the DateTime values instead.
            sdtrpValStartDate.Value = dtStart.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue sdtrpValEndDate = new ParameterDiscreteValue();
            DateTime dtEnd = ((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            sdtrpValEndDate.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            Completed(50);

            ParameterDiscreteValue sdtrpValType = new ParameterDiscreteValue();
            sdtrpValType.Value = "Z";

            // The names ReportTitle, @StartDate, @EndDate and Company must exist in the loaded
            // .rpt file.
            pArFI["ReportTitle"].CurrentValues.Add(dValTitle);
            pArFI["@StartDate"].CurrentValues.Add(sdtrpValStartDate);
            pArFI["@EndDate"].CurrentValues.Add(sdtrpValEndDate);
            Completed(60);

            //添加参数           
            ParameterDiscreteValue pdVal = new ParameterDiscreteValue();
            pdVal.Value = this.CompanyName;
            pArFI["Company"].CurrentValues.Add(pdVal);
            // strPlus is either empty or a fixed clause, and it is spliced into the query's WHERE
            // through {0}.
            string strPlus = "";
            if (CalmeVik.GBMMS.Facade.SysDispositionFCD.OutStorageSellReport == true)
                strPlus = " and ConsumptionID not like 'C%'";
            // The WHERE tests on PayDate and BaseInfo.NodeType reject rows where either outer join
            // found no match, so only payments with a consumption and a JS entry are counted.
            // Payments are summed per method name and PayDate: two payments of 30 and 20 by one
            // method on one day give a single row with PaySum 50. The ? placeholders bind by
            // position, start date first.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(
                @"SELECT   BaseInfo.Name,sum( ConsumptionPay.Pay) as  PaySum,  Consumption.PayDate
                                              FROM ((Consumption RIGHT OUTER JOIN    ConsumptionPay ON    Consumption.ID = ConsumptionPay.ConsumptionID) LEFT OUTER JOIN
                                              BaseInfo ON ConsumptionPay.PayWay = BaseInfo.Code)
                                          where (PayDate>=? and PayDate<=?  and BaseInfo.NodeType = 'JS'  and ID like '%Z%' {0})  group by Name, PayDate", strPlus),
                new OleDbParameter[] { new OleDbParameter("@StartDate", dtStart.Date), new OleDbParameter("@EndDate", dtEnd.Date) }));
            Completed(75);
            // The data source is set before ShowReport so the viewer renders the grouped totals.
            base.ShowReport();
            Completed(100);
        }
    }
}
