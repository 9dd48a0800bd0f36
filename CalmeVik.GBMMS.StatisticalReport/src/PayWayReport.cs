/*
 * Shows a payment-method report that sums ConsumptionPay.Pay for each BaseInfo name of NodeType
 * 'JS' over a chosen PayDate range. The constructor creates the default date box and forwards the
 * base class's progress event to this class's Completed subscribers. Show loads PayWayReport.rpt
 * and applies printer settings. It fills the title, date and company parameters, optionally
 * narrows the query by configuration, binds the grouped totals and lets the base class display
 * them.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.Shared;
using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 结算方式统计图
    /// </summary>
   public class PayWayReport :ReportBase
    {
        /// <summary>
        /// Called directly in Show and Completing, so a subscriber must exist first.
        /// </summary>
        private CompleteHandler m_Completed;
        public override event CompleteHandler Completed
        {
            // Retries the combine-and-swap until no other thread has replaced the delegate between
            // the read and CompareExchange.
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
            // Same retry loop as add, with Delegate.Remove.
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
       public PayWayReport()
        {
            strTitle = @"结算方式统计图报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Subscribing via base wires ReportBase's own event to Completing, which relays the
            // values.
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
                // Returns the 所有统计报表 category, unlike the purchase and return reports, which
                // return narrower ReportType values.
                return ReportType.所有统计报表;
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
            CurReportDocument.Load(GetReportPath(0) + "PayWayReport.rpt");

            #region 打印纸张部分

            // The printer and the paper size are both set only inside this branch, so with the
            // default-printer setting the paper size stays as stored in the .rpt.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }

            #endregion
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;


            #endregion

            m_Completed(20);


            // Attaches the document before ParameterFieldInfo is read, so the collection comes
            // from the loaded report.
            CurReportViewer.ReportSource = CurReportDocument;
            ParameterFields pfields = CurReportViewer.ParameterFieldInfo;



            m_Completed(30);
            base.ConnectReports(CurReportDocument);

            m_Completed(40);



            #region 参数集
            ParameterValues pvalues = new ParameterValues();
            ParameterDiscreteValue pdvtitle = new ParameterDiscreteValue();
            pdvtitle.Value = Title;
            ParameterDiscreteValue pdvDateStart = new ParameterDiscreteValue();

            // The pickers are looked up by name; a parameter box without them makes .Value throw.
            // Dates reach the report as formatted text of the date part.
            DateTime startDate = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;

            pdvDateStart.Value = startDate.Date.ToString(@"yyyy年MM月dd日");
            ParameterDiscreteValue pdvDateEnd = new ParameterDiscreteValue();
            DateTime endDate = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            pdvDateEnd.Value = endDate.Date.ToString(@"yyyy年MM月dd日");

            m_Completed(50);
            ParameterDiscreteValue pdvallpayway = new ParameterDiscreteValue();
            pdvallpayway.Value = @"*";
            // Parameter names must match the .rpt. Each Show starts with a new document, so each
            // list gets exactly one value.
            pfields["ReportTitle"].CurrentValues.Add(pdvtitle);
            pfields["@StartDate"].CurrentValues.Add(pdvDateStart);
            pfields["@EndDate"].CurrentValues.Add(pdvDateEnd);
            m_Completed(60);

            ParameterDiscreteValue pdvcompany = new ParameterDiscreteValue();
            pdvcompany.Value = CompanyName;
            // The company name is taken from the base class's CompanyName and sent as the Company
            // parameter.
            pfields["Company"].CurrentValues.Add(pdvcompany);

            #endregion

            #region 加载数据部分            

            string temp = @"";
            // When OutStorageSellReport is on, payments whose ConsumptionID starts with 'C' are
            // left out. The clause is a fixed literal, and it is empty otherwise.
            if(SysDispositionFCD.OutStorageSellReport)
            {
               temp=" and ConsumptionID not like 'C%'";
            }
            // Bound by position to the two ? marks in order: PayDate lower bound, then upper
            // bound, both at midnight.
            OleDbParameter[] parms = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = startDate.Date },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = endDate.Date }
            };
            // The RIGHT OUTER JOIN keeps payments with no Consumption row, and the LEFT JOIN maps
            // PayWay codes to BaseInfo names. The NodeType = 'JS' filter drops payments with no
            // matching BaseInfo row. Totals are grouped by Name, e.g. payments of 20 and 30 under
            // one name give Payed 50.
            DataTable dtpastmp = SQLHelper.ExecuteDataTable(string.Format(@" SELECT BaseInfo.Name,   sum(ConsumptionPay.Pay)  as Payed                                              
                                              FROM ((Consumption RIGHT OUTER JOIN  ConsumptionPay ON   Consumption.ID = ConsumptionPay.ConsumptionID) LEFT OUTER JOIN   BaseInfo ON ConsumptionPay.PayWay = BaseInfo.Code)
                                         where(PayDate>=? and PayDate<=? {0} and BaseInfo.NodeType = 'JS')  group by Name", temp), parms);

            // Binds the name/total rows as the report's data before the base class shows it.
            CurReportDocument.SetDataSource(dtpastmp);

            #endregion

            m_Completed(75);
            base.ShowReport();

            m_Completed(100);
        }
    }
}
