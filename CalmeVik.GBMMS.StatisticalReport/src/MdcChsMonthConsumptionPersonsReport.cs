/*
 * Builds a monthly Crystal Reports view of sale counts for Consumption records whose ID starts
 * with Z or SZ, from a date range picked in a parameter group box that defaults to the past year.
 * It uses the same template as the daily form. The constructor forwards the base class's progress
 * into this class's Completed event. Show loads and connects the template, sets printer options,
 * fills the title, date and company parameters, binds the grouped query result and shows the
 * viewer, reporting percentages as it goes.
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
    public class MdcChsMonthConsumptionPersonsReport : ReportBase
    {

        /// <summary>
        /// Invoked directly by Show and by Completing, so Completed needs at least one subscriber
        /// before Show is called, or the null delegate call throws.
        /// </summary>
        private CompleteHandler CompleteTheEvent;
        private string strTitle;
        private GroupBox paramGPBControl;

        public override event CompleteHandler Completed
        {
            // Compare-and-swap loop: the combined delegate replaces the field only if no other
            // thread changed it since the snapshot; otherwise the loop retries with the newer
            // value.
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
            // Mirrors add with Delegate.Remove; a handler that was never added leaves the list as
            // it was.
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

        public MdcChsMonthConsumptionPersonsReport()
        {
            strTitle = "中药消费人员流量统计月报表";

            // A one-year default range, so the monthly grouping starts with about twelve or
            // thirteen year-month rows.
            paramGPBControl = GetParametDate(DateTime.Now.AddYears(-1), DateTime.Now);

            // Routes the base class's own progress calls into this class's subscribers.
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
            // Show finds dtpStart and dtpEnd inside this group box by name, so a replacement has
            // to provide DateTimePickers with those names.
            set
            {
                paramGPBControl = value;
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.中药消费人员流量统计日报表;
            }
        }

        private void Completing(int present)
        {
            CompleteTheEvent(present);
        }

        public override void Show()
        {
            // Completed receives 10, 20, 30, 40, 50, 55 and 70 before the report shows, then 100.
            CompleteTheEvent(10);

            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();

            CompleteTheEvent(20);
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "ConsumptionPersonsReport.rpt");

            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;

            CompleteTheEvent(30);

            ConnectReports(CurReportDocument);

            ParameterFields field = CurReportViewer.ParameterFieldInfo;

            // The print options are set only for a printer other than the 默认打印机 setting; that
            // setting keeps the template's printer and paper.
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
            // The header text keeps the day even though the rows are monthly: year, month and day,
            // each with its Chinese unit character.
            dvFromD.Value = dt.Date.ToString("yyyy年MM月dd日"); ;

            ParameterDiscreteValue dvToD = new ParameterDiscreteValue();
            DateTime dt1 = ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value;
            dvToD.Value = dt1.Date.ToString("yyyy年MM月dd日");

            // The parameter names must match the template; the date keys begin with @.
            field["ReportTitle"].CurrentValues.Add(dvTiles);
            field["@StartDate"].CurrentValues.Add(dvFromD);
            field["@EndDate"].CurrentValues.Add(dvToD);
            CompleteTheEvent(55);
            ParameterDiscreteValue dvComp = new ParameterDiscreteValue();
            dvComp.Value = CompanyName;
            field["Company"].CurrentValues.Add(dvComp);
            // Rows are keyed by year and month, so March of two different years gives two rows.
            // count(ConsumptionID) counts member sales only.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(
               String.Format(@"select count(ID) as PersonTimes,count(ConsumptionID ) as MemberTimes  ,format(PayDate,'yyyy年MM月') as [Date] from Consumption  left  OUTER JOIN MemberConsumption on Consumption.ID=MemberConsumption.ConsumptionID  
                                    where(PayDate>=cdate('{0}') and PayDate<=cdate('{1}') and (ID like 'Z%' or ID like 'SZ%' ))   group by format(PayDate,'yyyy年MM月') order by format(PayDate,'yyyy年MM月') ",
                                    dt.Date, dt1.Date)));
           
            // The data source is bound before ShowReport, so the viewer renders with these rows.
            CompleteTheEvent(70);

            ShowReport();
            CompleteTheEvent(100);
        }

    }
}
