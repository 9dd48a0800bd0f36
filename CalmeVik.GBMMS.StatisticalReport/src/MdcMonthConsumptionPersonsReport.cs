/*
 * Builds a monthly Crystal Reports view of sale counts for Consumption records whose ID starts
 * with X or SX, over a date range picked in a parameter group box with a one-year default. It
 * shares its .rpt template with the two other consumption-persons forms. Progress from the base
 * class is forwarded to this class's Completed event through Completing. Show creates and loads
 * the report, connects it, sets printer options, fills the title, date and company parameters,
 * binds the query result and displays it, raising Completed at each stage.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.StatisticalReport.Common;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class MdcMonthConsumptionPersonsReport : ReportBase
    {
       
        /// <summary>
        /// Holds Completed's subscribers. Show and Completing call it without a null check, so at
        /// least one handler must be attached before Show.
        /// </summary>
        private CompleteHandler CompleteTheEvent;
        private string strTitle;
        private GroupBox paramGPBControl;

        public override event CompleteHandler Completed
        {
            // Retries until CompareExchange confirms the field was not replaced by another thread
            // between reading it and writing the combined delegate.
            add
            {
                CompleteHandler handler2;
                CompleteHandler handler = CompleteTheEvent;
                do
                {
                    handler2 = handler;
                    CompleteHandler handler3 = (CompleteHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<CompleteHandler>(ref CompleteTheEvent, handler3, handler2);
                }
                while (handler != handler2);
            }
            // Removal uses the same retry loop; Delegate.Remove returns the list unchanged when
            // the handler is absent.
            remove
            {
                CompleteHandler handler2;
                CompleteHandler handler = CompleteTheEvent;
                do
                {
                    handler2 = handler;
                    CompleteHandler handler3 = (CompleteHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<CompleteHandler>(ref CompleteTheEvent, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        public MdcMonthConsumptionPersonsReport()
        {
            strTitle = "药品消费人员流量统计月报表";
         
            // Starts one year back so the monthly rows cover a full year by default.
            paramGPBControl = GetParametDate(DateTime.Now.AddYears(-1), DateTime.Now);
            
            // Without this line, progress raised by the base class would not reach subscribers of
            // this class's Completed.
            base.Completed += new CompleteHandler(Completing);
        }

        public override string Title
        {
            get
            {
                return strTitle;
            }
        }

        public override GroupBox ParametControl
        {
            get
            {
                return paramGPBControl;
            }
            // Any group box assigned here must hold DateTimePickers named dtpStart and dtpEnd, or
            // the lookup and cast in Show fail.
            set
            {
                paramGPBControl = value;
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.药品消费人员流量统计月报表;
            }
        }

        private void Completing(int present)
        {
            CompleteTheEvent(present);
        }

        public override void Show()
        {
            // Progress sequence: 10, 20, 30, 40, 50, 55, 70, then 100 after ShowReport.
            CompleteTheEvent(10);

            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();

            CompleteTheEvent(20);
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "ConsumptionPersonsReport.rpt");

            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;

            CompleteTheEvent(30);

            // The connection is applied to the loaded document before its parameters and data
            // source are set.
            ConnectReports(CurReportDocument);

            ParameterFields field = CurReportViewer.ParameterFieldInfo;

            // The configured printer and A4 paper kind replace the template's settings unless the
            // printer is the 默认打印机 setting.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }

            CompleteTheEvent(40);
            ParameterValues cvTiles = new ParameterValues();
            ParameterDiscreteValue dvTiles = new ParameterDiscreteValue();
            dvTiles.Value = Title;

            ParameterDiscreteValue dvFromD = new ParameterDiscreteValue();
            CompleteTheEvent(50);
            DateTime dt = ((DateTimePicker)(paramGPBControl.Controls["dtpStart"])).Value;
            // Each date becomes text with a four-digit year, two-digit month and two-digit day
            // plus their Chinese unit characters; the time of day is dropped by Date.
            dvFromD.Value = dt.Date.ToString("yyyy年MM月dd日");

            ParameterDiscreteValue dvToD = new ParameterDiscreteValue();
            DateTime dt1 = ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value;
            dvToD.Value = dt1.Date.ToString("yyyy年MM月dd日");

            // The parameter names have to match the template; the dates use @StartDate and
            // @EndDate here.
            field["ReportTitle"].CurrentValues.Add(dvTiles);
            field["@StartDate"].CurrentValues.Add(dvFromD);
            field["@EndDate"].CurrentValues.Add(dvToD);
            CompleteTheEvent(55);
            ParameterDiscreteValue dvComp = new ParameterDiscreteValue();
            dvComp.Value = CompanyName;
            field["Company"].CurrentValues.Add(dvComp);
            // The left join keeps every sale. count(ConsumptionID) skips the nulls of non-member
            // sales, so 5 sales with 2 member rows give PersonTimes 5 and MemberTimes 2. Rows are
            // keyed by year and month, so the same month of different years gets its own row.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(
                    String.Format(@"select count(ID) as PersonTimes,count(ConsumptionID ) as MemberTimes  ,format(PayDate,'yyyy年MM月') as [Date] from Consumption  left  OUTER JOIN MemberConsumption on Consumption.ID=MemberConsumption.ConsumptionID  
                                    where(PayDate>=cdate('{0}') and PayDate<=cdate('{1}') and  (ID like 'X%' or ID like 'SX%')) group by format(PayDate,'yyyy年MM月') order by format(PayDate,'yyyy年MM月') ",
                                    dt.Date, dt1.Date)));

            // ShowReport runs only after the data source has been bound, so the first render
            // already holds the query rows.
            CompleteTheEvent(70);

            ShowReport();
            CompleteTheEvent(100);
        }
        
    }
}
