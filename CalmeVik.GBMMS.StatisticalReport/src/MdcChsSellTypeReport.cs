/*
 * Produces a per-item retail sales summary for a date range and an optional item type. The
 * constructor builds a parameter panel with start and end dates and a type combo box, and forwards
 * the base class's Completed notifications to this class's own subscribers. Show loads a Crystal
 * Reports template and fills its title and date parameters from the panel. It then runs an
 * aggregate OLE DB query over RetailChs joined to MdcChsRoom, binds the table as the data source
 * and hands off to the base class for display, raising progress steps from 0 to 100 along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CalmeVik.GBMMS.Facade;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class MdcChsSellTypeReport : ReportBase
    {
        /// <summary>
        /// Combined subscriber list for Completed. Show and Completing invoke it directly, so a
        /// handler must be attached before either runs.
        /// </summary>
        private CompleteHandler completedHandler;

        public override event CompleteHandler Completed
        {
            // Lock-free add: the combined delegate is stored only if the field still holds the
            // list read at the start of the pass. If another thread changed it meanwhile,
            // CompareExchange returns the newer list and the loop retries with it.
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
            // Same compare-and-swap retry as add, using Delegate.Remove; removing a handler that
            // was never added leaves the list unchanged.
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
        public MdcChsSellTypeReport()
        {
            this.strTitle = "中药分类销售报表";
            // The default range runs from one month ago to now. Show reads the dtpStart, dtpEnd
            // and cboType controls from this panel by name, so the panel must contain controls
            // with those names.
            this.paramGPBControl = base.GetParametTypeDate(DateTime.Now.AddMonths(-1), DateTime.Now, false);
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
            base.CurReportDocument.Load(base.GetReportPath(Report_PaperSize.A5_) + "MdcChsSellTypeSumReport.rpt");
            // Only a configured printer other than the default-printer setting string overrides
            // the template's printer and paper size; otherwise the print options stay as loaded
            // from the template.
            if (Facade.SysDispositionFCD.ReportPrinter != "默认打印机")
            {

                CurReportDocument.PrintOptions.PrinterName = CalmeVik.GBMMS.Facade.SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)Facade.SysDispositionFCD.A4_RawKind;

            }

            base.CurReportViewer.ShowGroupTreeButton = false;
            base.CurReportViewer.DisplayGroupTree = false;

            this.completedHandler(20);
            base.CurReportViewer.ReportSource = base.CurReportDocument;
            
            // Read after ReportSource is set, so the collection comes from the loaded template;
            // values added to it below are the ones the viewer applies.
            ParameterFields fields = base.CurReportViewer.ParameterFieldInfo;

            this.completedHandler(30);
            base.ConnectReports(base.CurReportDocument);

            this.completedHandler(40);
            CrystalDecisions.Shared.ParameterValues parameterValues = new CrystalDecisions.Shared.ParameterValues();
            ParameterDiscreteValue titleValue = new ParameterDiscreteValue();
            titleValue.Value = this.Title;

            ParameterDiscreteValue startDateValue = new ParameterDiscreteValue();
            // Zero-padded year, month and day joined by literal characters. These strings are for
            // display only; the query below uses the DateTime values themselves.
            startDateValue.Value = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString("yyyy年MM月dd日");

            ParameterDiscreteValue endDateValue = new ParameterDiscreteValue();
            endDateValue.Value = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString("yyyy年MM月dd日");


            ParameterDiscreteValue typeCodeValue = new ParameterDiscreteValue();
            // cboType must have a selected Bind item; otherwise the as cast yields null and
            // reading Code throws. The same Code decides which query shape runs below.
            Bind toResearch = ((ComboBox)paramGPBControl.Controls["cboType"]).SelectedItem as Bind; typeCodeValue.Value = toResearch.Code;


            this.completedHandler(50);
            fields["ReportTitle"].CurrentValues.Add(titleValue);
            fields["@StartDate"].CurrentValues.Add(startDateValue);
            fields["@EndDate"].CurrentValues.Add(endDateValue);
            this.completedHandler(60);
            this.completedHandler(65);

            // Each SumSell row totals one ChsMdcID over the range. Cost sums InPrice*Count, and
            // RealPay sums OutPrice*Count*Discount/100, e.g. OutPrice 10, Count 3 and Discount 90
            // give 27. InComePer is margin as a percentage, and iif makes a zero RealPay yield 0
            // instead of dividing: RealPay 200 and Cost 150 give 50*100/200 = 25.
            string strSql = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea                                                     
                                    ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode   ,SumSell.ChsMdcID,SumSell.SumCount ,SumSell.Cost ,SumSell.RealPay     ,SumSell.RealPay - SumSell.Cost as InCome  ,iif(SumSell.RealPay=0,0, (SumSell.RealPay-SumSell.Cost)*100/ SumSell.RealPay) as   InComePer                               
                                   FROM MdcChsRoom ,(select ChsMdcID, sum( Count) as SumCount,  sum(InPrice*[Count]) as Cost,sum(OutPrice*[Count]*Discount/100) as RealPay from RetailChs where ConsumptionID not like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}')   {2}  group by ChsMdcID) as SumSell
                                where MdcChsRoom.ID=SumSell.ChsMdcID  order by TypeCode,ID";
            OleDbParameter[] parameters = null;
            // A code of "*" means every type, so the unfiltered query runs with no parameters. Any
            // other code adds TypeCode=? to the outer where clause, bound by the single
            // OleDbParameter.
            if (toResearch.Code != "*")
            {
                strSql =@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                              (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea                                                     
                               ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode   ,SumSell.ChsMdcID,SumSell.SumCount ,SumSell.Cost ,SumSell.RealPay ,SumSell.RealPay - SumSell.Cost as InCome    ,iif(SumSell.RealPay=0,0,(SumSell.RealPay-SumSell.Cost)*100/ SumSell.RealPay)  as   InComePer                                      
                               FROM MdcChsRoom ,(select ChsMdcID, sum( Count) as SumCount,  sum(InPrice*[Count])  as Cost,sum(OutPrice*[Count]*Discount/100) as RealPay from RetailChs where ConsumptionID not like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}')  {2}  group by ChsMdcID) as SumSell
                            where MdcChsRoom.ID=SumSell.ChsMdcID  and TypeCode=? order by TypeCode,ID";
                parameters = new OleDbParameter[] { new OleDbParameter("@TypeCode", toResearch.Code) };
            }


            // Substituted for {2} inside the subquery. Rows whose ConsumptionID starts with P are
            // excluded in every case, and when OutStorageSellReport is on, rows starting with C
            // are excluded as well.
            string strReportFlag = "";
            if (CalmeVik.GBMMS.Facade.SysDispositionFCD.OutStorageSellReport)
            {
                strReportFlag = " and ConsumptionID not like 'C%'";
            }

            // Both bounds are the picked days truncated to midnight. They are formatted by
            // DateTime's current-culture ToString and parsed back by cdate in the SQL.
            CurReportDocument.SetDataSource(CalmeVik.GBMMS.DBUtility.SQLHelper.ExecuteDataTable(
                string.Format(strSql, ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date,
                        ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date,strReportFlag), parameters));



            this.completedHandler(75);
            base.ShowReport();
            this.completedHandler(100);
        }

        string strTitle;
        GroupBox paramGPBControl;
    }
}
