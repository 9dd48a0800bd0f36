/*
 * Builds and shows a Crystal Reports summary of Chinese-medicine purchase amounts per supplier per
 * day over a chosen date range, optionally narrowed to one supplier. The constructor builds a
 * panel with date pickers and a supplier combo box and relays the base class's progress event.
 * Show reads those controls, loads the purchase-summary layout, applies printer settings, sets the
 * title and date parameters, and runs a UNION query over two sources of storage-history rows. It
 * then binds the resulting table to the report and displays it.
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
    /****************中药供应统计报表*************/
    public class MdcChsPurchaseSumReport : ReportBase
    {

        public override event CompleteHandler Completed;//报表生成进度
        private string strTitle = "中药供应采购统计报表";//标题
        /// <summary>
        /// Show expects controls named dtpStart, dtpEnd and cboType in this panel; if a panel set
        /// through ParametControl lacks them, the lookups return null and the following member
        /// access throws.
        /// </summary>
        private GroupBox paramGPBControl = null;//参数
        /// <summary>
        /// 供应商采购统计报表构造函数
        /// </summary>
        public MdcChsPurchaseSumReport()
        {
            //初始化时间.
            this.paramGPBControl = base.GetParametMdsChsSupplyFactoryDate(
                DateTime.Now.AddMonths(-1),
                DateTime.Now);

            // Forwards each progress value the base class raises to this class's own Completed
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
            // The layout file comes from the A4 report folder; the parameter names filled in below
            // must exist in it.
            this.CurReportDocument.Load(
                base.GetReportPath(Report_PaperSize.A4) + "PurchaseSumReport.rpt");
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            this.Completed(20);
            ParameterFields lstParameterFields = this.CurReportViewer.ParameterFieldInfo;
            base.ConnectReports(this.CurReportDocument);
            if (SysDispositionFCD.ReportPrinter != "默认打印机")      //指定打印名称
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
            }
            // Paper is overridden only for a raw kind of zero or more, cast straight to the
            // Crystal paper-size enum.
            if (SysDispositionFCD.A4_RawKind > -1) this.CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;    //指定打印纸张的类型大小
            //报表参数
            this.Completed(30);
            ParameterValues values = new ParameterValues();
            ParameterDiscreteValue lstTitle = new ParameterDiscreteValue();
            lstTitle.Value = Title;
            ParameterDiscreteValue lstTime = new ParameterDiscreteValue();
            // Taking Date drops the picker's time, so both bounds are midnight of the chosen days.
            DateTime startTime = ((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            lstTime.Value = startTime.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue lstEndTime = new ParameterDiscreteValue();
            this.Completed(40);
            DateTime endTime = ((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            lstEndTime.Value = endTime.Date.ToString("yyyy年MM月dd日");

            ComboBox cboType = (ComboBox)this.paramGPBControl.Controls["cboType"];
            // The selected item must be a Bind; with no selection or an item of another type, bind
            // is null and reading Code throws.
            Bind bind = cboType.SelectedItem as Bind;
            string strFactory = "";
            OleDbParameter[] parameters = null;

            // An empty Code means all suppliers, so the filter text stays empty and parameters
            // stays null. Otherwise the same clause goes into both halves of the UNION. Because
            // OleDb matches ? markers by position rather than by name, two parameters with the
            // same code are supplied, one for each marker.
            if (!bind.Code.Equals(""))
            {
                strFactory = " and InChsStorageHistory.SupplyFactoryCode=? ";
                parameters = new OleDbParameter[] { new OleDbParameter("SupplyFactoryCode1", bind.Code), new OleDbParameter("SupplyFactoryCode2", bind.Code) };
            }

            //设置参数
            lstParameterFields["ReportTitle"].CurrentValues.Add(lstTitle);
            lstParameterFields["@StartDate"].CurrentValues.Add(lstTime);
            lstParameterFields["@EndDate"].CurrentValues.Add(lstEndTime);

            //查询类型参数设置
            this.Completed(50);
            // The first half takes history rows whose InStorageID is 11 characters long and dates
            // them by InStorageDate. The second takes history rows linked to a voucher and dates
            // them by VoucherDate. Both halves skip ChsMdcID values ending in an asterisk. UNION
            // ALL keeps every row from both halves; the rows are then totalled as Price times
            // Count per date and supplier and sorted by date.
            string strCommand = "SELECT "
                                    + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=SupplyFactoryCode))as SupplyFactory ,"
                                    + " SupplyFactoryCode,InsertDate as VoucherDate"
                                    + " ,  sum(Price*[Count]) as InSum"
                                    +" FROM (\r\n"
                                    +"                                select InChsStorageHistory.* ,InStorageDate as InsertDate from InChsStorageHistory where "
                                    +" ChsMdcID not like '%*' and InStorageDate>=cdate('{0}') and InStorageDate<=cdate('{1}') and len(InStorageID)=11 {2} UNION all\r\n"
                                    +"                                select InChsStorageHistory.* ,VoucherDate as InsertDate from MdcChsInVouchers,InChsStorageHistory where MdcChsInVouchers.ID=InChsStorageHistory.InStorageID "
                                    +" and  ChsMdcID not like '%*' and   VoucherDate>=cdate('{0}') and VoucherDate<=cdate('{1}') {2}) tempInStorageHistory group by InsertDate,SupplyFactoryCode order by InsertDate";
            
            // The placeholders {0} and {1} receive the date bounds as text in the current
            // culture's default format, and {2} receives the supplier clause, which appears in
            // both halves.
            DataTable dateTable = SQLHelper.ExecuteDataTable(
                string.Format(strCommand, startTime.Date.ToString(), endTime.Date.ToString(),strFactory), parameters);
            // The table's columns SupplyFactory, SupplyFactoryCode, VoucherDate and InSum are what
            // the layout binds to; VoucherDate here is the per-half InsertDate alias.
            this.CurReportDocument.SetDataSource(dateTable);
            this.Completed(75);
            //显示
            base.ShowReport();
            // Progress stops at its last reported value if any earlier step throws.
            this.Completed(100);
        }
    }
}
