/*
 * Builds a detail-type Crystal Reports view listing, for each settlement way, the total paid on
 * each PayDate within a chosen range. No consumption ID filter applies here. The constructor
 * creates a date-range GroupBox and forwards base-class progress to subscribers of Completed. Show
 * loads the template and applies the configured printer. It then sets the title, date and company
 * parameters, binds a query grouped by name and pay date, and calls ShowReport, raising progress 0
 * to 100.
 */
using System;
using System.Windows.Forms;

using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class PayWayDayDetailReport : CalmeVik.GBMMS.StatisticalReport.Common.ReportBase
    {
        /// <summary>
        /// Target of Completed's add and remove accessors; invoked directly by Show, so with no
        /// handler attached the first call throws NullReferenceException.
        /// </summary>
        CalmeVik.GBMMS.StatisticalReport.Common.CompleteHandler Completing;


        string strTitle;
        GroupBox paramGPBControl;

        public override event CompleteHandler Completed
        {
            add { Completing += value; }
            remove { Completing -= value; }
        }


        public PayWayDayDetailReport()
        {
            strTitle = "结算方式统计日报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Subscribing to the base event relays its progress values into Completing unchanged.
            base.Completed += new CompleteHandler(PayWayDayDetailReport_Completed);
        }

        public override string Title { get { return strTitle; } }
        /// <summary>
        /// Show needs DateTimePickers named dtpStart and dtpEnd inside this GroupBox, so a
        /// replacement must keep those names.
        /// </summary>
        public override GroupBox ParametControl { get { return paramGPBControl; } set { paramGPBControl = value; } }
        public override ReportType Type { get { return ReportType.Detail; } }


        private void PayWayDayDetailReport_Completed(int present)
        {
            Completing(present);
        }


        public override void Show()
        {
            Completing(0);
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            CurReportDocument = new ReportDocument();
            Completing(10);
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "PayWayDayDetailReport.rpt");
            // Unless the configured printer is the default-printer text, the template's printer
            // name and paper size are set to the configured printer and A4 raw kind.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            Completing(20);
            //加载参数
            CurReportViewer.ReportSource = CurReportDocument;
            // Fetched after the viewer's ReportSource is set; ReportTitle, @StartDate, @EndDate
            // and Company must be defined in PayWayDayDetailReport.rpt.
            ParameterFields paramFields = CurReportViewer.ParameterFieldInfo;
            Completing(30);
            ConnectReports(CurReportDocument);

            Completing(40);
            ParameterValues curValues = new ParameterValues();
            ParameterDiscreteValue dicTitle = new ParameterDiscreteValue();
            dicTitle.Value = Title;
            ParameterDiscreteValue dicStart = new ParameterDiscreteValue();
            DateTime dtStart = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            // The time part is dropped with .Date, and the header text shows year, month and day
            // each followed by 年, 月 or 日.
            dicStart.Value = dtStart.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue dicEnd = new ParameterDiscreteValue();
            DateTime dtEnd = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            dicEnd.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            Completing(50);
            ParameterDiscreteValue dicMDC = new ParameterDiscreteValue();
            dicMDC.Value = "*";
            paramFields["ReportTitle"].CurrentValues.Add(dicTitle);
            paramFields["@StartDate"].CurrentValues.Add(dicStart);
            paramFields["@EndDate"].CurrentValues.Add(dicEnd);
            Completing(60);
            ParameterDiscreteValue dicCompany = new ParameterDiscreteValue();
            dicCompany.Value = CompanyName;
            paramFields["Company"].CurrentValues.Add(dicCompany);

            // The query yields one PaySum row per BaseInfo.Name and PayDate pair, limited to pay
            // ways mapped to BaseInfo NodeType JS. Both bounds are midnight of the picked days
            // because .Date is passed, and cdate converts the formatted text back to a date.
            string itemWhere = "";
            if (SysDispositionFCD.OutStorageSellReport)
            {
                // When OutStorageSellReport is on, this last WHERE condition leaves out payments
                // whose ConsumptionID starts with C.
                itemWhere = @" and ConsumptionID not like 'C%'";
            }

            //加载数据
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(
                string.Format(
                @"SELECT   BaseInfo.Name, sum(ConsumptionPay.Pay)  as  PaySum, Consumption.PayDate
                                              FROM ((Consumption RIGHT OUTER JOIN    ConsumptionPay ON    Consumption.ID = ConsumptionPay.ConsumptionID) LEFT OUTER JOIN
                                              BaseInfo ON ConsumptionPay.PayWay = BaseInfo.Code)
                                        where( PayDate>=cdate('{0}') and PayDate<=cdate('{1}') and BaseInfo.NodeType = 'JS' {2} )  group by Name, PayDate"
                    , dtStart.Date, dtEnd.Date, itemWhere)));
            Completing(75);
            // Progress is reported as 100 only once ShowReport has returned.
            ShowReport();
            Completing(100);
        }
    }
}
