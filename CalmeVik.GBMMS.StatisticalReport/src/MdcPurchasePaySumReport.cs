/*
 * Builds and shows a Crystal Reports summary of drug deliveries from the MdcInVouchers and
 * InStorageHistory tables, totalled per supplier and payment state over a date range. The
 * constructor creates a date-range panel and relays the base class's progress event. Show reads
 * the start and end pickers, loads the supplier-payment layout, applies printer and paper
 * settings, fills the title and date parameters, and runs one grouped query whose table becomes
 * the report's data source before the report is shown.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using System.Data;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /****************药品供应商结算统计报表*************/
    public class MdcPurchasePaySumReport : ReportBase
    {

        public override event CompleteHandler Completed;//报表生成进度
        private string strTitle = "药品供应商结算统计报表";//标题
        /// <summary>
        /// Show reads child controls named dtpStart and dtpEnd from this panel, so a replacement
        /// panel must keep those names and control types.
        /// </summary>
        private GroupBox paramGPBControl = null;//参数
        /// <summary>
        /// 供应商结算统计报表构造函数
        /// </summary>
        public MdcPurchasePaySumReport()
        {
            //初始化时间.
            this.paramGPBControl = base.GetParametDate(
                DateTime.Now.AddMonths(-1),
                DateTime.Now);

            // Relays every progress percentage raised by the base class to this class's
            // subscribers.
            base.Completed += new CompleteHandler(Completing);
        }
        /// <summary>
        /// 报表标题
        /// </summary>
        public override string Title
        {
            get { return strTitle; }
        }
        /// <summary>
        /// 参数
        /// </summary>
        public override GroupBox ParametControl
        {
            get
            {
                return this.paramGPBControl;
            }
            set
            {
                this.paramGPBControl = value;
            }
        }
        /// <summary>
        /// 报表类型
        /// </summary>
        public override ReportType Type
        {
            // Returns MdcReport, whereas the Chinese-medicine reports return ChsMdcReport.
            get { return ReportType.MdcReport; }
        }
        /// <summary>
        /// 数据加载完成
        /// </summary>
        /// <param name="present"></param>
        private void Completing(int present)
        {
            this.Completed(present);
        }
        /// <summary>
        /// 显示报表
        /// </summary>
        public override void Show()
        {
            //重设进度
            this.Completed(0);
            //新建报表对象
            this.CurReportViewer = new CrystalReportViewer();
            this.CurReportDocument = new ReportDocument();
            //准备进度
            this.Completed(10);
            // This uses the same layout file as the Chinese-medicine payment summary, so the query
            // below must produce the same column names: SupplyFactory, SupplyFactoryCode, PayState
            // and InSum.
            this.CurReportDocument.Load(
                base.GetReportPath(Report_PaperSize.A4) + "SupplyFactoryPayReport.rpt");
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            this.Completed(20);
            ParameterFields lstParameterFields = this.CurReportViewer.ParameterFieldInfo;
            base.ConnectReports(this.CurReportDocument);
            // A configured printer name other than the default-printer text replaces the
            // document's printer.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")      //指定打印名称
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
            }
            // Values below zero keep the layout's paper; others are cast to the Crystal paper-size
            // enum.
            if (SysDispositionFCD.A4_RawKind > -1) this.CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;    //指定打印纸张的类型大小
            //报表参数
            this.Completed(30);
            ParameterValues values = new ParameterValues();
            ParameterDiscreteValue lstTitle = new ParameterDiscreteValue();
            lstTitle.Value = Title;
            ParameterDiscreteValue lstTime = new ParameterDiscreteValue();
            // Date strips the time of day, so the range runs from midnight of the start day to
            // midnight of the end day.
            DateTime startTime = ((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            lstTime.Value = startTime.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue lstEndTime = new ParameterDiscreteValue();
            this.Completed(40);
            DateTime endTime = ((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            lstEndTime.Value = endTime.Date.ToString("yyyy年MM月dd日");

            //设置参数
            lstParameterFields["ReportTitle"].CurrentValues.Add(lstTitle);
            lstParameterFields["@StartDate"].CurrentValues.Add(lstTime);
            lstParameterFields["@EndDate"].CurrentValues.Add(lstEndTime);

            //查询类型参数设置
            this.Completed(50);
            // Voucher lines are matched to history rows by InStorageID. Rows whose BarCode ends in
            // an asterisk are skipped, and Price times Count is summed per payment state and
            // supplier. Supplier names come from BaseInfo entries with MdsType 'X' and NodeType
            // 'GY'.
            string strCommandText = "SELECT "
                                    + " (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode))as SupplyFactory ,"
                                    + " SupplyFactoryCode,PayState,  sum(Price*[Count]) as InSum"
                                    + " FROM ("
                                    + "  select [Count], Price ,MdcInVouchers.*  from MdcInVouchers,InStorageHistory where MdcInVouchers.ID=InStorageHistory.InStorageID "
                                    + " and  BarCode not like '%*'  and   VoucherDate>=cdate('{0}') and VoucherDate<=cdate('{1}')) tempInStorageHistory group by PayState,SupplyFactoryCode ";

            // The dates are inserted as culture-formatted text for cdate to parse, and no
            // parameters are passed.
            DataTable dateTable = SQLHelper.ExecuteDataTable(
                string.Format(strCommandText, startTime.Date.ToString(), endTime.Date.ToString()), null);
            this.CurReportDocument.SetDataSource(dateTable);
            this.Completed(75);
            //显示
            base.ShowReport();
            // This is reached only if every earlier step succeeded.
            this.Completed(100);
        }
    }
}
