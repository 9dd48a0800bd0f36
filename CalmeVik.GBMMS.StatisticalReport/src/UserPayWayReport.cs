/*
 * Builds and shows a Crystal Reports summary of payments per settlement way and worker over a date
 * range, which defaults to today only. The constructor prepares the date panel and forwards
 * base-class progress to this class's Completed subscribers. Show loads the layout, applies
 * printer settings, and sets the title, date and company parameters from the panel. It runs a
 * grouped OleDb query over ConsumptionPay, optionally leaving out consumptions whose ID starts
 * with C, the prefix the outbound reports filter on. The grouped table is handed to the report
 * before it is displayed.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.StatisticalReport.Common;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class UserPayWayReport : ReportBase
    {
        #region field
        /// <summary>
        /// Backing delegate for this class's Completed event; Show invokes it with progress
        /// percentages.
        /// </summary>
        private CompleteHandler completedHandler;
        private GroupBox paramGPBControl;
        
        #endregion

        #region event

        /// <summary>
        /// Separate from the base event; Completing, subscribed to the base event in the
        /// constructor, relays between them.
        /// </summary>
        public override event CompleteHandler Completed
        {
            add
            {
                // Optimistic update: combine, then publish only if the field still holds the
                // snapshot, otherwise retry.
                CompleteHandler tmp = this.completedHandler;
                CompleteHandler comparand;
                do
                {
                    comparand = tmp;
                    CompleteHandler value2 = (CompleteHandler)Delegate.Combine(comparand, value);
                    tmp = System.Threading.Interlocked.CompareExchange<CompleteHandler>(ref this.completedHandler, value2, comparand);
                }
                while ((tmp != comparand));
            }
            remove
            {
                // Same retry pattern as add, using Delegate.Remove.
                CompleteHandler tmp = this.completedHandler;
                CompleteHandler comparand;
                do
                {
                    comparand = tmp;
                    CompleteHandler value2 = (CompleteHandler)Delegate.Remove(comparand, value);
                    tmp = System.Threading.Interlocked.CompareExchange<CompleteHandler>(ref this.completedHandler, value2, comparand);
                }
                while ((tmp != comparand));
            }
        }
        #endregion
        private String strTitle="人员结算统计报表";
		public UserPayWayReport()
		{
            // Both dates default to now, so the report covers the current day unless changed; Show
            // reads the pickers named dtpStart and dtpEnd.
            paramGPBControl = GetParametDate(System.DateTime.Now, System.DateTime.Now);
			base.Completed+=new CompleteHandler(this.Completing);
		}
        #region Property

        public override String Title
        {
            get { return strTitle; }
        }

        public override GroupBox ParametControl
        {
            get { return paramGPBControl; }
            set { paramGPBControl = value; }
        }

        public override Common.ReportType Type
        {
            get { return ReportType.人员结算统计报表; }
        }
        #endregion
        private void Completing(int present)
        {
            completedHandler.Invoke(present);
        }
		public override void Show()
		{
            this.completedHandler.Invoke(0);
            this.CurReportViewer = new CrystalReportViewer();
            this.CurReportDocument = new ReportDocument();;

            this.completedHandler.Invoke(10);
            // The layout is loaded from the A4 report folder and later receives its rows from
            // SetDataSource.
            this.CurReportDocument.Load(this.GetReportPath(Report_PaperSize.A4) + "UserPayWayReport.rpt");

        #region 打印机设置

            // Only a configured printer name replaces the layout's printer and paper size.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
        #endregion

            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            this.completedHandler.Invoke(20);
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            ParameterFields info = this.CurReportViewer.ParameterFieldInfo;
            this.completedHandler.Invoke(30);
            //打印连接方式
            this.ConnectReports(this.CurReportDocument);
            this.completedHandler.Invoke(40);
            ParameterValues collection = new ParameterValues();
            ParameterDiscreteValue titleValue = new ParameterDiscreteValue();
            titleValue.Value = Title;
            ParameterDiscreteValue startDateValue = new ParameterDiscreteValue();
            // Dates serve as header text and, truncated to midnight, as inclusive query bounds.
            DateTime dt=((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            startDateValue.Value = dt.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue endDateValue = new ParameterDiscreteValue();
            DateTime dtEnd=((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            endDateValue.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            this.completedHandler.Invoke(50);
            ParameterDiscreteValue allPayWayValue = new ParameterDiscreteValue();
            allPayWayValue.Value = "*";
            // Each name must exist as a parameter field in the loaded .rpt.
            info["ReportTitle"].CurrentValues.Add(titleValue);
            info["@StartDate"].CurrentValues.Add(startDateValue);
            this.completedHandler.Invoke(60);
            info["@EndDate"].CurrentValues.Add(endDateValue);
            ParameterDiscreteValue companyValue = new ParameterDiscreteValue();
            companyValue.Value = this.CompanyName;
            info["Company"].CurrentValues.Add(companyValue);

            string strAppend = "";
            // When this setting is on, the appended condition excludes consumptions whose ID
            // starts with C, such as the CZ and CX outbound records.
            if (SysDispositionFCD.OutStorageSellReport)
            {
                strAppend = " and ConsumptionID not like 'C%'";
            }

            // OleDb fills the two ? placeholders in this order: start date, then end date.
            OleDbParameter[] sqlParams = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", dt.Date),
                new OleDbParameter("@EndDate", dtEnd.Date)
            };
            // Sums Pay per settlement-way name and worker. Keeping only rows whose BaseInfo
            // NodeType is JS also drops payments with no matching BaseInfo entry despite the left
            // join. The optional filter text is spliced into the WHERE clause.
            System.Data.DataTable dtMdcInfo = SQLHelper.ExecuteDataTable(string.Format(@"  SELECT   BaseInfo.Name, sum(ConsumptionPay.Pay) as Payed,     Consumption.Worker
                                        FROM ((Consumption RIGHT OUTER JOIN   ConsumptionPay ON    Consumption.ID = ConsumptionPay.ConsumptionID) LEFT OUTER JOIN
                                              BaseInfo ON ConsumptionPay.PayWay = BaseInfo.Code)
                                          where(PayDate>=? and PayDate<=? and BaseInfo.NodeType = 'JS' {0}) group by Name,worker", strAppend), sqlParams);
            this.CurReportDocument.SetDataSource(dtMdcInfo);
            this.completedHandler.Invoke(75);
            // Shown only after parameters and data are set, then progress reaches 100.
            this.ShowReport();
            this.completedHandler.Invoke(100);
        }

    }

}
