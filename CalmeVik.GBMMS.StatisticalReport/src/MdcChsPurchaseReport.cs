/*
 * Builds and shows a purchase statistics report over InChsStorageHistory rows for a date range the
 * user picks, with codes resolved to names through BaseInfo rows of MdsType 'Z'. The constructor
 * creates the date-range parameter box and subscribes to the base class's progress event, which
 * this class relays through its own Completed event. Show runs in a fixed order: create viewer and
 * document, load the .rpt file, apply printer settings, fill the title and date parameters, query
 * the database, bind the table and hand off to the base class for display. Progress values from 0
 * up to 100 are raised along the way.
 */
using System;
using System.Collections.Generic;
using CalmeVik.GBMMS.StatisticalReport.Common;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 中药采购统计
    /// </summary>
    public class MdcChsPurchaseReport : ReportBase
    {
        /// <summary>
        /// Backing delegate for Completed. Show and Completing invoke it directly, so a handler
        /// must be attached before either runs, or the call throws NullReferenceException.
        /// </summary>
        private CompleteHandler m_Completed;
        public override event CompleteHandler Completed
        {
            // Lock-free add. It reads the current delegate, builds a combined one and swaps it in
            // only if the field still holds what was read. If another thread changed the field in
            // between, CompareExchange returns that newer value and the loop retries with it.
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
            // Uses the same compare-and-swap loop as add, with Delegate.Remove. Removing a handler
            // that was never added leaves the list unchanged.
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
        public MdcChsPurchaseReport()
        {
            strTitle = @"中药采购统计报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Subscribes through the base accessor rather than this override, so progress raised
            // by the base class's own event reaches Completing and is passed on to this class's
            // subscribers.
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
                // A replacement group box must still contain DateTimePicker controls keyed
                // dtpStart and dtpEnd, because Show looks them up by those names.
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
            // A fresh viewer and document are built on every call, so parameter values added below
            // do not pile up across repeated Show calls.
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

            #endregion
            #region 加载文件部分
            m_Completed(10);
            CurReportDocument.Load(GetReportPath(0) + "MdcChsPurchaseReport.rpt");
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;

            CurReportViewer.ReportSource = CurReportDocument;
            #endregion

            m_Completed(20);
            #region 参数部分
            ParameterFields pfields = CurReportViewer.ParameterFieldInfo;
            base.ConnectReports(CurReportDocument);

            #region 打印纸张部分

            // The printer is overridden only when the configured name differs from the
            // default-printer text; otherwise the document keeps its own printer.
            if (SysDispositionFCD.ReportPrinter != @"默认打印机")
            {

                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                

            }
            // Paper size is set separately from the printer choice. A negative setting leaves the
            // document's paper size as loaded.
            if (SysDispositionFCD.A4_RawKind > -1)
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;

            #endregion
            m_Completed(30);

            #region 参数集
            ParameterValues pvalues = new ParameterValues();
            ParameterDiscreteValue pdvtitle = new ParameterDiscreteValue();
            pdvtitle.Value = Title;
            ParameterDiscreteValue pdvDateStart = new ParameterDiscreteValue();
            // Controls[...] returns null for a missing key, so a box without dtpStart makes .Value
            // throw. Only the date part is passed to the report, as formatted text.
            DateTime startDate = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            pdvDateStart.Value = startDate.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue pdvDateEnd = new ParameterDiscreteValue();
            m_Completed(40);
            DateTime endDate = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            pdvDateEnd.Value = endDate.Date.ToString("yyyy年MM月dd日");


            pfields["ReportTitle"].CurrentValues.Add(pdvtitle);
            pfields["@StartDate"].CurrentValues.Add(pdvDateStart);
            pfields["@EndDate"].CurrentValues.Add(pdvDateEnd);
            #endregion

            #endregion

            m_Completed(50);
            #region 加载数据部分
            // Two SELECTs are joined by UNION ALL, so a row that meets both filters appears twice.
            // The first keeps rows whose InStorageDate is in range and whose InStorageID is 11
            // characters long. The second joins MdcChsInVouchers on InStorageID and filters by
            // VoucherDate instead. Both skip ChsMdcIDs ending in '*' and compute SumCash as
            // Count*Price, e.g. 4 at 2.5 gives 10.
            string SqlStr = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=ProductionAreaCode)) as ProductionArea,  
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory , 
               ChsMdcID,Name,[Count],Standards,InStorageDate,Worker,Price,[Count]*Price as SumCash
                FROM InChsStorageHistory  where ChsMdcID not like '%*'  and InStorageDate >=? and InStorageDate<=? and len(InStorageID)=11 order by InStorageDate
               union all
                 SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=ProductionAreaCode)) as ProductionArea,  
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory , 
               ChsMdcID,Name,[Count],Standards,InStorageDate,Worker,Price,[Count]*Price as SumCash
                FROM InChsStorageHistory ,MdcChsInVouchers where ChsMdcID not like '%*' and InChsStorageHistory.InStorageID =MdcChsInVouchers.ID   and VoucherDate >=? and VoucherDate<=? order by InStorageDate
                ";
            DataTable dtmdps = null;
            // OleDb binds ? placeholders by position, not by name, so this order must match the
            // query: the InStorageDate bounds first, then the VoucherDate bounds. Each bound is
            // midnight of the chosen day.
            OleDbParameter[] parms = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = startDate.Date },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = endDate.Date },
                new OleDbParameter("@VoucherStartDate", OleDbType.Date) { Value = startDate.Date },
                new OleDbParameter("@VoucherEndDate", OleDbType.Date) { Value = endDate.Date }
            };
            dtmdps = SQLHelper.ExecuteDataTable(SqlStr, parms);
          
            CurReportDocument.SetDataSource(dtmdps);

            #endregion
            m_Completed(75);
            // Display is left to the base class once the data source is bound, and progress then
            // reaches 100.
            base.ShowReport();
            m_Completed(100);
        }
    }
}
