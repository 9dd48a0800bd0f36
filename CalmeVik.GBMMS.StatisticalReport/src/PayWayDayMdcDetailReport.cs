/*
 * Builds and shows a daily report of payment totals per settlement method for consumptions whose
 * ID contains X, over a user-chosen date range. The constructor prepares the date box and relays
 * base-class progress into this class's Completed event, which Show raises at fixed percentages.
 * Show loads the PayWayDayDetailReport A4 layout, applies the configured printer, and sets the
 * title, date and Company parameters. It then supplies ConsumptionPay totals grouped by method
 * name and PayDate before calling base.ShowReport.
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
    /// 药品结算方式统计日报表
    /// </summary>
    public class PayWayDayMdcDetailReport : ReportBase
    {
        string strTitle;
        /// <summary>
        /// Show looks up pickers named "dtpStart" and "dtpEnd" in this box, so a box assigned
        /// through ParametControl must keep those names, or Show throws on the null lookup.
        /// </summary>
        GroupBox paramGPBControl;

        public override event CompleteHandler Completed;

        public PayWayDayMdcDetailReport()
        {
            strTitle = "药品结算方式统计日报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Without this relay, progress raised by the base class would not reach this class's
            // subscribers.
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
            get { return ReportType.MDC; }

        }
        //同步完成
        private void Completing(int present)
        {
            // The event is invoked without a null check, so at least one handler must be attached
            // first.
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
            // A configured printer other than the default-printer setting value replaces the
            // printer and paper size stored in the .rpt file.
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
            // Parameters are filled through the viewer's collection, which requires the document
            // to be its ReportSource already.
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
            // The header shows the date only, formatted with zero-padded month and day between 年,
            // 月 and 日.
            sdtrpValStartDate.Value = dtStart.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue sdtrpValEndDate = new ParameterDiscreteValue();
            DateTime dtEnd = ((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            sdtrpValEndDate.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            Completed(50);

            ParameterDiscreteValue sdtrpValType = new ParameterDiscreteValue();
            sdtrpValType.Value = "X";

            // Each name must match a parameter defined in PayWayDayDetailReport.rpt.
            pArFI["ReportTitle"].CurrentValues.Add(dValTitle);
            pArFI["@StartDate"].CurrentValues.Add(sdtrpValStartDate);
            pArFI["@EndDate"].CurrentValues.Add(sdtrpValEndDate);
            Completed(60);
            //添加参数           
            ParameterDiscreteValue pdVal = new ParameterDiscreteValue();
            pdVal.Value = this.CompanyName;
            pArFI["Company"].CurrentValues.Add(pdVal);
            // When the OutStorageSellReport setting is on, consumptions whose ID starts with C are
            // excluded; otherwise the clause is empty.
            string strPlus = "";
             if (CalmeVik.GBMMS.Facade.SysDispositionFCD.OutStorageSellReport == true)
                 strPlus = " and ConsumptionID not like 'C%'";
            // Conditions on PayDate and NodeType in WHERE drop rows left null by either outer
            // join, so only payments tied to a consumption and a JS settlement entry count. Totals
            // are per method name and day: payments of 12 and 8 by one method on one day become
            // one row with PaySum 20. The ? placeholders bind by position, so the start date comes
            // first.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"SELECT   BaseInfo.Name, sum(ConsumptionPay.Pay) as PaySum,   Consumption.PayDate
                                              FROM ((Consumption RIGHT OUTER JOIN    ConsumptionPay ON    Consumption.ID = ConsumptionPay.ConsumptionID) LEFT OUTER JOIN
                                              BaseInfo ON ConsumptionPay.PayWay = BaseInfo.Code)
                                         where (PayDate>=? and PayDate<=?  and BaseInfo.NodeType = 'JS' and Consumption.ID like '%X%' {0})   group by Name, PayDate", strPlus),
                new OleDbParameter[] { new OleDbParameter("@StartDate", dtStart.Date), new OleDbParameter("@EndDate", dtEnd.Date) }));
            Completed(75);
            // The data source is set before ShowReport so the viewer renders the grouped totals.
            base.ShowReport();
            Completed(100);
        }
    }
}
