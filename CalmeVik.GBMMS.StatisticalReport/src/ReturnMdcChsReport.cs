/*
 * Shows a report of returned items recorded in ReturnedMedicine for a chosen ReturnDate range,
 * keeping only ConsumptionIDs that contain 'Z'. Each return row is enriched with stock details
 * from InChsStorageHistory and with names from BaseInfo rows of MdsType 'Z'. The constructor sets
 * up a one-month date box and relays the base class's progress event through this class's
 * Completed event. Show loads ReturnChsMdcReport.rpt and applies printer settings. It fills the
 * title, date and company parameters, runs one query, binds the table and passes display to the
 * base class, reporting progress 0 to 100.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.Shared;
using System.Windows.Forms;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 出售中药退回统计报表
    /// </summary>
    public class ReturnMdcChsReport : ReportBase
    {
         /// <summary>
         /// Must have a subscriber before Show runs, because Show and Completing call it without a
         /// null check.
         /// </summary>
         private CompleteHandler m_Completed;
        public override event CompleteHandler Completed
        {
            // Combines the new handler and stores it with CompareExchange, looping until the field
            // was not changed by another thread in between.
            add
            {
                CompleteHandler handler = m_Completed;
                CompleteHandler tmphandler;
                do
                {
                    tmphandler = handler;
                    CompleteHandler newhandler = (CompleteHandler)Delegate.Combine(tmphandler, value);
                    handler = System.Threading.Interlocked.
                        CompareExchange(ref m_Completed, newhandler, tmphandler);
                }
                while (handler != tmphandler);
            }
            // Same loop as add, removing instead of combining.
            remove
            {
                CompleteHandler handler = m_Completed;
                CompleteHandler tmphandler;
                do
                {
                    tmphandler = handler;
                    CompleteHandler newhandler = (CompleteHandler)Delegate.Remove(tmphandler, value);
                    handler = System.Threading.Interlocked.
                        CompareExchange(ref m_Completed, newhandler, tmphandler);
                }
                while (handler != tmphandler);
            }
        }
        #region 参数设置部分
        private string strTitle;//标题
        private GroupBox paramGPBControl;//参数控件

        /// <summary>
        /// 默认构造函数
        /// </summary>
         public ReturnMdcChsReport()
        {
            strTitle = @"出售中药退回报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Uses the base accessor so that ReportBase's event feeds Completing, which forwards
            // to this class's handlers.
            base.Completed += new CompleteHandler(Completing);
        }
        /// <summary>
        /// 获取报表标题
        /// </summary>
        public override string Title
        {
            get
            {
                return strTitle;
            }
        }
        /// <summary>
        /// 参数组件控制组件
        /// </summary>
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
                return ReportType.中药统计报表;
            }

        }//报表类型

        private void Completing(int present)
        {
            m_Completed(present);
        }
        #endregion
        /// <summary>
        /// 主要方法（显示报表）
        /// </summary>
        public override void Show()
        {
            m_Completed(0);
            #region 报表环境部分
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();


            #endregion
            #region 加载文件部分
            m_Completed(10);
            // The layout file name, ReturnChsMdcReport.rpt, differs in word order from the class
            // name.
            CurReportDocument.Load(GetReportPath(0) + "ReturnChsMdcReport.rpt");
            // Both printer and paper size are overridden only when a non-default printer is
            // configured.
            if (SysDispositionFCD.ReportPrinter != @"默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;

            #endregion

            m_Completed(20);
             // The document is attached to the viewer before the parameter collection is taken
             // from it.
             CurReportViewer.ReportSource = CurReportDocument;
            #region 参数部分
            ParameterFields pfields = CurReportViewer.ParameterFieldInfo;
            m_Completed(30);
            base.ConnectReports(CurReportDocument);
            m_Completed(40);

            #region 参数集
            ParameterValues pvalues = new ParameterValues();
            ParameterDiscreteValue pdvtitle = new ParameterDiscreteValue();
            pdvtitle.Value = Title;
            ParameterDiscreteValue pdvDateStart = new ParameterDiscreteValue();


            // Picker lookups by key return null if absent, which makes .Value throw. Only the date
            // part is formatted for the report.
            DateTime startDate = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            pdvDateStart.Value = startDate.Date.ToString(@"yyyy年MM月dd日");
            ParameterDiscreteValue pdvDateEnd = new ParameterDiscreteValue();
            DateTime endDate = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            pdvDateEnd.Value = endDate.Date.ToString(@"yyyy年MM月dd日");
            m_Completed(50);



            // Each .rpt parameter receives one value per Show, since the document is new each
            // time.
            pfields["ReportTitle"].CurrentValues.Add(pdvtitle);
            pfields["@StartDate"].CurrentValues.Add(pdvDateStart);
            pfields["@EndDate"].CurrentValues.Add(pdvDateEnd);
            m_Completed(60);

            // Company shows the base class's CompanyName on the report.
            ParameterDiscreteValue pdvcompany = new ParameterDiscreteValue();
            pdvcompany.Value = CompanyName;
            pfields["Company"].CurrentValues.Add(pdvcompany);


            #endregion




            #endregion
            #region 加载数据部分            

            // The two values fill the ? marks by position: the ReturnDate lower bound, then the
            // upper bound, both at midnight.
            OleDbParameter[] parms = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = startDate.Date },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = endDate.Date }
            };
            // The LEFT JOIN matches on both barcode and InStorageDate, so a return with no
            // matching stock row still appears with empty stock columns. ReturnPay =
            // Discount*OutPrice*Count/100, e.g. Discount 90, OutPrice 10, Count 3 gives 27.
            // ProductionDate and EffectiveDate become an empty string when they equal the fixed
            // date in the iif; otherwise they are converted to text with cstr.
            DataTable dtmdps = SQLHelper.ExecuteDataTable(@" select
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                               (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=ReturnedMedicine.UnitCode)) as Unit,
                                               (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,
                                              (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory,     
                                              ReturnedMedicine.OutPrice, ReturnedMedicine.[Count],
                                             ReturnedMedicine.BarCode as ID,ReturnedMedicine.Discount*ReturnedMedicine.OutPrice*ReturnedMedicine.[Count]/100 as ReturnPay,
                                              ReturnedMedicine.Discount, ReturnedMedicine.PayWay, 
                                              ReturnedMedicine.RetailDate, ReturnedMedicine.RetailWorker, 
                                              ReturnedMedicine.ReturnDate, ReturnedMedicine.ReturnWorker, 
                                              ReturnedMedicine.UnitCode, 
                                              ReturnedMedicine.ConsumptionID, 
                                              InChsStorageHistory.TypeCode, InChsStorageHistory.Name,       
                                              Standards,
                                              InChsStorageHistory.BatchNumber,  iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate , 
                                            iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,   InChsStorageHistory.InStorageDate ,
                                              InChsStorageHistory.Worker,Reason
                                        from ReturnedMedicine left join InChsStorageHistory on ReturnedMedicine.BarCode=InChsStorageHistory.ChsMdcID and ReturnedMedicine.InStorageDate=InChsStorageHistory.InStorageDate where (ReturnDate>=? and ReturnDate<=? )  and  ReturnedMedicine.ConsumptionID like '%Z%'", parms);

            // The returned columns, including ID, ReturnPay and the text date columns, become the
            // report's data.
            CurReportDocument.SetDataSource(dtmdps);


            #endregion

            m_Completed(75);
            // The base class shows the bound report, and the final progress value follows.
            base.ShowReport();

            m_Completed(100);
        }
    }
}
