/*
 * Builds a result-type Crystal Reports view listing returned items whose ReturnDate falls in a
 * chosen range and whose ConsumptionID contains X. Each row carries stock-in details and the
 * return amount. The constructor creates the date-range GroupBox and relays the base class's
 * Completed progress into Completing. Show loads the template, connects it and applies the
 * configured printer, then sets the title, date and company parameters. It binds a query joining
 * ReturnedMedicine to InStorageHistory and calls ShowReport, raising progress from 0 to 100.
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
    public class ReturnMdcReport : CalmeVik.GBMMS.StatisticalReport.Common.ReportBase
    {
        /// <summary>
        /// Delegate behind the Completed event; Show calls it unguarded, so a handler must be
        /// attached before Show or NullReferenceException is thrown.
        /// </summary>
        CalmeVik.GBMMS.StatisticalReport.Common.CompleteHandler Completing;


        string strTitle;
        GroupBox paramGPBControl;

        public override event CompleteHandler Completed
        {
            add { Completing += value; }
            remove { Completing -= value; }
        }


        public ReturnMdcReport()
        {
            strTitle = "出售药品退回报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Base-class progress is forwarded through Completing, so callers subscribe only to
            // Completed.
            base.Completed += new CompleteHandler(ReturnMdcReport_Completed);
        }

        public override string Title { get { return strTitle; } }
        /// <summary>
        /// Show reads DateTimePickers named dtpStart and dtpEnd from this GroupBox, so a
        /// replacement must contain both.
        /// </summary>
        public override GroupBox ParametControl { get { return paramGPBControl; } set { paramGPBControl = value; } }
        public override ReportType Type { get { return ReportType.Result; } }


        private void ReturnMdcReport_Completed(int present)
        {
            Completing(present);
        }


        public override void Show()
        {
            Completing(0);
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            CurReportDocument = new ReportDocument();
            Completing(10);
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "ReturnMdcReport.rpt");
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            Completing(20);
            //加载参数
            CurReportViewer.ReportSource = CurReportDocument;
            ParameterFields paramFields = CurReportViewer.ParameterFieldInfo;
            Completing(30);
            ConnectReports(CurReportDocument);
            // Here the printer settings are applied after ConnectReports rather than before it. A
            // configured printer other than the default-printer text replaces the template's
            // printer name and A4 paper kind.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
            //加载表头
            Completing(40);
            ParameterValues curValues = new ParameterValues();
            ParameterDiscreteValue dicTitle = new ParameterDiscreteValue();
            dicTitle.Value = Title;
            ParameterDiscreteValue dicStart = new ParameterDiscreteValue();
            DateTime dtStart = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            // .Date removes the time of day, and the header shows year, month and day marked with
            // 年, 月 and 日.
            dicStart.Value = dtStart.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue dicEnd = new ParameterDiscreteValue();
            DateTime dtEnd = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            dicEnd.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            Completing(50);
            // ReportTitle, @StartDate, @EndDate and Company must exist in ReturnMdcReport.rpt. No
            // OutStorageSellReport condition applies to this report.
            paramFields["ReportTitle"].CurrentValues.Add(dicTitle);
            paramFields["@StartDate"].CurrentValues.Add(dicStart);
            paramFields["@EndDate"].CurrentValues.Add(dicEnd);
            Completing(60);
            ParameterDiscreteValue dicCompany = new ParameterDiscreteValue();
            dicCompany.Value = CompanyName;
            paramFields["Company"].CurrentValues.Add(dicCompany);

            //加载数据
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"select
                                         (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                               (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=ReturnedMedicine.UnitCode)) as Unit,
                                               (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,     
                                              ReturnedMedicine.OutPrice, ReturnedMedicine.[Count],
                                              ReturnedMedicine.BarCode,ReturnedMedicine.Discount*ReturnedMedicine.OutPrice*ReturnedMedicine.[Count]/100 as ReturnPay,
                                              ReturnedMedicine.Discount, ReturnedMedicine.PayWay, 
                                             ReturnedMedicine.RetailDate, ReturnedMedicine.RetailWorker, 
                                              ReturnedMedicine.ReturnDate, ReturnedMedicine.ReturnWorker, 
                                              ReturnedMedicine.UnitCode, 
                                              ReturnedMedicine.ConsumptionID, 
                                              InStorageHistory.TypeCode, InStorageHistory.Name, 
                                              InStorageHistory.LicenseTitle, 
                                              Standards,
                                              InStorageHistory.BatchNumber, 
                                            InStorageHistory.BatchNumber,  iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate , 
                                            iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,   InStorageHistory.InStorageDate ,
                                              InStorageHistory.Worker,Reason
                                        from ReturnedMedicine left join InStorageHistory on ReturnedMedicine.BarCode=InStorageHistory.BarCode and ReturnedMedicine.InStorageDate=InStorageHistory.InStorageDate where (ReturnDate>=cdate('{0}') and ReturnDate<=cdate('{1}') )  and  ReturnedMedicine.ConsumptionID like '%X%'", dtStart.Date, dtEnd.Date)));
            // Each bound row is one ReturnedMedicine record, left-joined to the InStorageHistory
            // row with the same BarCode and InStorageDate, so a return with no match keeps nulls
            // in the history columns. Type, Unit, ProductionFactory and SupplyFactory are names
            // looked up in BaseInfo rows of MdsType X by NodeType FL, DW, SC and GY. ReturnPay
            // treats Discount as a percentage: discount 90, price 10 and count 3 give 90*10*3/100
            // = 27. ProductionDate and EffectiveDate become empty text when they equal the fixed
            // date in the query, otherwise their cstr text.
            Completing(75);
            ShowReport();
            Completing(100);
        }
    }
}
