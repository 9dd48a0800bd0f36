/*
 * Builds and shows a Crystal Reports summary of what each Chinese-medicine supplier delivered
 * within a date range, split by payment state. The constructor creates a panel of date pickers and
 * relays the base class's progress event. Show then reads the two dates from that panel, loads the
 * layout file, applies the configured printer and paper, passes the title and dates as report
 * parameters, runs one grouped SQL query and binds its table to the report before displaying it.
 * Progress is raised at fixed steps from 0 to 100 along the way.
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
    /****************中药供应商结算统计报表*************/
    public class MdcChsPurchasePaySumReport : ReportBase
    {

        /// <summary>
        /// Subscribers receive one stream of percentages: Show raises its own steps here, and
        /// Completing forwards whatever the base class raises.
        /// </summary>
        public override event CompleteHandler Completed;//报表生成进度
        private string strTitle = "中药供应商结算统计报表";//标题
        /// <summary>
        /// Show looks up DateTimePickers named dtpStart and dtpEnd in this panel, so any panel
        /// assigned through ParametControl must contain controls with those names.
        /// </summary>
        private GroupBox paramGPBControl = null;//参数
        /// <summary>
        /// 供应商结算统计报表构造函数
        /// </summary>
        public MdcChsPurchasePaySumReport()
        {
            //初始化时间.
            this.paramGPBControl = base.GetParametDate(
                DateTime.Now.AddMonths(-1),
                DateTime.Now);

            // Without this handler, progress raised by the base class would not reach subscribers
            // of this class's Completed event.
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
            get { return ReportType.ChsMdcReport; }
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
            // The layout comes from the base class's A4 report folder; it must define the
            // ReportTitle, @StartDate and @EndDate parameters that are filled in below.
            this.CurReportDocument.Load(
                base.GetReportPath(Report_PaperSize.A4) + "SupplyFactoryPayReport.rpt");
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            this.Completed(20);
            // Values are added to the viewer's parameter collection, so they take effect when the
            // viewer renders the report.
            ParameterFields lstParameterFields = this.CurReportViewer.ParameterFieldInfo;
            base.ConnectReports(this.CurReportDocument);
            // A printer is set explicitly only when the configured name differs from the
            // default-printer text; otherwise the document keeps its own printer.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")      //指定打印名称
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
            }
            // A raw kind of -1 or less leaves the layout's paper size unchanged; any other value
            // is cast directly to the Crystal paper-size enum.
            if (SysDispositionFCD.A4_RawKind > -1) this.CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;    //指定打印纸张的类型大小
            //报表参数
            this.Completed(30);
            ParameterValues values = new ParameterValues();
            ParameterDiscreteValue lstTitle = new ParameterDiscreteValue();
            lstTitle.Value = Title;
            ParameterDiscreteValue lstTime = new ParameterDiscreteValue();
            // Both bounds use Date, which drops the time of day, so the query runs from midnight
            // of the start day up to midnight of the end day.
            DateTime startTime = ((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            // The printed dates are plain text in a year, month, day pattern with Chinese unit
            // characters, not date values.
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
            // Joins each voucher to its storage-history lines, skips lines whose ChsMdcID ends in
            // an asterisk, keeps vouchers dated within the range, and totals Price times Count for
            // each supplier and payment state. For example, lines of 2×3 and 5×1 for the same
            // supplier and state give an InSum of 11. The supplier name is looked up in BaseInfo
            // where MdsType is 'Z' and NodeType is 'GY'.
            string strCommandText = "SELECT "
                                    + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=SupplyFactoryCode))as SupplyFactory ,"
                                    + " SupplyFactoryCode,PayState,  sum(Price*[Count]) as InSum"
                                    + " FROM ("
                                    + "  select [Count], Price ,MdcChsInVouchers.*  from MdcChsInVouchers,InChsStorageHistory where MdcChsInVouchers.ID=InChsStorageHistory.InStorageID "
                                    + " and  ChsMdcID not like '%*' and   VoucherDate>=cdate('{0}') and VoucherDate<=cdate('{1}') ) tempInStorageHistory group by PayState,SupplyFactoryCode ";

            // The date bounds are written into the SQL as text in the current culture's default
            // format for cdate to parse, and no OleDb parameters are passed.
            DataTable dateTable = SQLHelper.ExecuteDataTable(
                string.Format(strCommandText, startTime.Date.ToString(), endTime.Date.ToString()), null);
            this.CurReportDocument.SetDataSource(dateTable);
            this.Completed(75);
            //显示
            base.ShowReport();
            // Progress reaches 100 only after ShowReport returns; if an earlier step throws, the
            // last value reported stays the latest.
            this.Completed(100);
        }
    }
}
