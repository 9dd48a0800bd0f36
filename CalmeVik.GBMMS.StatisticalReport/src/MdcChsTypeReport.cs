/*
 * Produces retail cost, revenue and margin totals grouped by item type for a date range. The
 * constructor prepares a date-only parameter panel and forwards the base class's Completed event
 * to this class's subscribers. Show loads a Crystal Reports template, sets its title, date and
 * company parameters, runs one aggregate query and binds the result as the data source, raising
 * progress steps from 0 to 100 along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class MdcChsTypeReport : ReportBase
    {
        /// <summary>
        /// Subscriber list for Completed, invoked directly by Show and Completing, so a handler
        /// must be attached before either runs.
        /// </summary>
        private CompleteHandler completedHandler;

        public override event CompleteHandler Completed
        {
            // Compare-and-swap loop: the combined delegate is stored only if the field still holds
            // the list read at the start of the pass; otherwise the loop retries with the newer
            // list.
            add
            {
                CompleteHandler handler2;
                CompleteHandler completed = this.completedHandler;
                do
                {
                    handler2 = completed;
                    CompleteHandler handler3 = (CompleteHandler)Delegate.Combine(handler2, value);
                    completed = Interlocked.CompareExchange<CompleteHandler>(ref this.completedHandler, handler3, handler2);
                }
                while (completed != handler2);
            }
            // Same retry loop as add, using Delegate.Remove.
            remove
            {
                CompleteHandler handler2;
                CompleteHandler completed = this.completedHandler;
                do
                {
                    handler2 = completed;
                    CompleteHandler handler3 = (CompleteHandler)Delegate.Remove(handler2, value);
                    completed = Interlocked.CompareExchange<CompleteHandler>(ref this.completedHandler, handler3, handler2);
                }
                while (completed != handler2);
            }
        }
        public MdcChsTypeReport()
        {
            this.strTitle = "中药分类统计报表";
            // Show reads the dtpStart and dtpEnd controls of this panel by name. The default range
            // is one month ago to now.
            this.paramGPBControl = base.GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            base.Completed += new CompleteHandler(this.Completing);
        }

        public override string Title
        {
            get
            {
                return strTitle;
            }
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
            get
            {
                return ReportType.药品报表;
            }
        }
        private void Completing(int present)
        {
            this.completedHandler(present);
        }

        public override void Show()
        {
            this.completedHandler(0);
            base.CurReportViewer = new CrystalReportViewer();
            base.CurReportDocument = new ReportDocument();

            this.completedHandler(10);
            base.CurReportDocument.Load(base.GetReportPath(Report_PaperSize.A5_) + "TypeChsInComeReport.rpt");
            // The template's printer and paper size are replaced only when a non-default printer
            // is configured.
            if (Facade.SysDispositionFCD.ReportPrinter != "默认打印机")
            {

                CurReportDocument.PrintOptions.PrinterName = CalmeVik.GBMMS.Facade.SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)Facade.SysDispositionFCD.A4_RawKind;

            }
            base.CurReportViewer.ShowGroupTreeButton = false;
            base.CurReportViewer.DisplayGroupTree = false;

            this.completedHandler(20);
            base.CurReportViewer.ReportSource = base.CurReportDocument;
            
            // Read after ReportSource is assigned, so it holds the loaded template's parameter
            // fields.
            ParameterFields fields = base.CurReportViewer.ParameterFieldInfo;

            this.completedHandler(30);
            base.ConnectReports(base.CurReportDocument);

            this.completedHandler(40);
            CrystalDecisions.Shared.ParameterValues parameterValues = new CrystalDecisions.Shared.ParameterValues();
            ParameterDiscreteValue titleValue = new ParameterDiscreteValue();
            titleValue.Value = this.Title;

            ParameterDiscreteValue startDateValue = new ParameterDiscreteValue();
            startDateValue.Value = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString("yyyy年MM月dd日");

            ParameterDiscreteValue endDateValue = new ParameterDiscreteValue();
            endDateValue.Value = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString("yyyy年MM月dd日");

            this.completedHandler(50);
            fields["ReportTitle"].CurrentValues.Add(titleValue);
            fields["@StartDate"].CurrentValues.Add(startDateValue);
            fields["@EndDate"].CurrentValues.Add(endDateValue);
            this.completedHandler(60);
            // This template also expects a Company parameter, filled from the base class's
            // CompanyName.
            ParameterDiscreteValue companyValue = new ParameterDiscreteValue();
            companyValue.Value = base.CompanyName;

            fields["Company"].CurrentValues.Add(companyValue);

            // Appended as {2} to the outer where clause. P-prefixed ConsumptionIDs are always
            // excluded, and C-prefixed ones are excluded too when OutStorageSellReport is on.
            string strReportFlag = "";
            if (CalmeVik.GBMMS.Facade.SysDispositionFCD.OutStorageSellReport)
            {
                strReportFlag = " and ConsumptionID not like 'C%'";
            }


            // The right outer join keeps every RetailChs row, attaching its item's TypeCode and
            // BaseInfo type name where they exist; rows without a match get null Name and TypeCode
            // and group together. Per line, Cost is InPrice*COUNT and OutPay is
            // OutPrice*COUNT*Discount/100. The outer query sums these per Name and TypeCode.
            // InComePer is 0 when total OutPay is 0, else margin*100/OutPay, e.g. OutPay 400 and
            // Cost 300 give 25. There are no ? placeholders, so no parameter array is passed.
            CurReportDocument.SetDataSource(CalmeVik.GBMMS.DBUtility.SQLHelper.ExecuteDataTable(string.Format(@"select Name as TypeName,sum(Cost) as Cost,sum(OutPay) as OutPay ,Sum(OutPay-Cost)  as InCome ,TypeCode,iif(sum(OutPay)=0,0, Sum(OutPay-Cost)*100/sum(OutPay)) as InComePer 
                                          from  (SELECT   RetailChs.ChsMdcID,  RetailChs.RetailDate, MdcChsRoom.TypeCode, RetailChs.ConsumptionID,   BaseInfo.Name,RetailChs.InPrice * RetailChs.COUNT  AS Cost, 
                                          RetailChs.OutPrice * RetailChs.COUNT * RetailChs.Discount / 100  AS OutPay
                                          FROM((MdcChsRoom LEFT OUTER JOIN   BaseInfo ON (MdcChsRoom.TypeCode = BaseInfo.Code AND  BaseInfo.MdsType = 'Z' AND BaseInfo.NodeType = 'FL')) RIGHT OUTER JOIN
                                      RetailChs ON MdcChsRoom.ID = RetailChs.ChsMdcID)) as MdcRetailChsView where  ConsumptionID not like 'P%'  and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') {2} group by Name ,TypeCode", ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date, ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date, strReportFlag)));

            this.completedHandler(75);
            base.ShowReport();
            this.completedHandler(100);
        }

        string strTitle;
        GroupBox paramGPBControl;
    }
}
