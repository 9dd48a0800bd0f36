/*
 * Builds a Crystal Reports listing of registered prescription sales over a date range, optionally
 * limited to one type picked in a combo box. The constructor makes a group box with date pickers
 * and a type list defaulting to the past month, and forwards the base class's progress into this
 * class's Completed event. Show loads and connects the template, sets printer options, fills the
 * title and date parameters, then builds a query. The query joins retail lines with their
 * prescription registrations and matches each line to its stock-in history by barcode and stock-in
 * date. The result is bound as the data source and shown.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class RegisterPrescribeReport : ReportBase
    {

        /// <summary>
        /// Called directly from Show and Completing, so Completed must have a subscriber before
        /// Show runs; a null delegate call throws.
        /// </summary>
        private CompleteHandler CompleteTheEvent;
        private  string strTitle;
        private GroupBox paramGPBControl;
    
        public override event CompleteHandler Completed
        {
            // Lock-free subscription: the combined delegate is written only if the field still
            // equals the snapshot, and otherwise the loop tries again.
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
            // Removes with the same compare-and-swap retry; an absent handler leaves the field
            // unchanged.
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

        public RegisterPrescribeReport()
        {
            strTitle = "处方药登记销售报表";
            // Show reads dtpStart, dtpEnd and cboType back from this group box by name.
            paramGPBControl = GetParametTypeDate(DateTime.Now.AddMonths(-1),DateTime.Now,true);

         

            // Base progress reaches this class's subscribers only through this forwarding.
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
            // A replacement group box needs dtpStart, dtpEnd and a ComboBox named cboType whose
            // items are Bind objects, since Show casts all three.
            set
            {
                paramGPBControl = value;
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.处方药登记销售报表;
            }
        }

        private void Completing(int present)
        {
            CompleteTheEvent(present);
        }

        public override void Show()
        {
            // This report's progress runs 0, 10, 20, 30, 40, 50, 60 and 75, then 100 once the
            // report is shown.
            CompleteTheEvent(0);
            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();
            CompleteTheEvent(10);
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4)+"RegisterPrescribeReport.rpt");
          
            CurReportViewer.ShowGroupTreeButton=false;
            CurReportViewer.DisplayGroupTree = false;
            CompleteTheEvent(20);
            CurReportViewer.ReportSource = CurReportDocument;
      
            ParameterFields field = CurReportViewer.ParameterFieldInfo;

            CompleteTheEvent(30);

            ConnectReports(CurReportDocument);
            // The printer and A4 paper kind are set only when the configured printer is not the
            // 默认打印机 setting.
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
            DateTime dt = ((DateTimePicker)(paramGPBControl.Controls["dtpStart"])).Value;
            dvFromD.Value = dt.Date.ToString("yyyy年MM月dd日"); ;

            ParameterDiscreteValue dvToD = new ParameterDiscreteValue();
            DateTime dt1 = ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value;
            dvToD.Value = dt1.Date.ToString("yyyy年MM月dd日");
            CompleteTheEvent(50);
            ParameterDiscreteValue dvMdsType= new ParameterDiscreteValue();
            // The selected item is read as Bind, and its Code picks the type filter further down.
            Bind bind = ((ComboBox)(paramGPBControl.Controls["cboType"])).SelectedItem as Bind;
            dvMdsType.Value = bind.Code;

            // This template's date parameters are BegDate and EndDate without an @ prefix, and it
            // takes no Company value.
            field["ReportTitle"].CurrentValues.Add(dvTiles);
            field["BegDate"].CurrentValues.Add(dvFromD);
            field["EndDate"].CurrentValues.Add(dvToD);
            CompleteTheEvent(60);

            // The inner query keeps Retail lines registered in RegisterPrescribe within the
            // RetailDate range. The outer query matches each line to InStorageHistory by BarCode
            // and InStorageDate and looks up unit and factory names in BaseInfo by code. Sex true
            // becomes 女 and false becomes 男. Slot {2} takes an optional type filter, and distinct
            // drops repeated rows.
            string strSQL = @" select distinct InStorageHistory.Name as MdcName,BatchNumber,iif( Sex ,'女' ,'男') as Sex ,                                        
                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =UnitCode)) as Unit ,
                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =ProductionFactoryCode )) as ProductionFactory ,
                             TempRetail.* from InStorageHistory, ( select BarCode,[Count],RetailDate,InStorageDate, RegisterPrescribe.* from   Retail,RegisterPrescribe where Retail.ConsumptionID=RegisterPrescribe.ConsumptionID and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') ) as TempRetail where InStorageHistory.BarCode=TempRetail.BarCode  {2}   and InStorageHistory.InStorageDate=TempRetail.InStorageDate order by ConsumptionID";
            // A code of "*" leaves slot {2} empty, so every type is listed.
            if (bind.Code == "*")//判断
            {
                strSQL = string.Format(strSQL, dt.Date, dt1.Date, "");
            }
            else
            {
                // Any other code adds a TypeCode condition. Single quotes are doubled, so a code
                // O'B becomes 'O''B', and a null code becomes an empty string.
                strSQL = string.Format(strSQL, dt.Date, dt1.Date, string.Format(" and TypeCode='{0}' ", (bind.Code ?? "").Replace("'", "''")));
            }
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(strSQL));
            CompleteTheEvent(75);
            ShowReport();

            CompleteTheEvent(100);

        }

    }
}
