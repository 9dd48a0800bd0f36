/*
 * Builds and shows a Crystal Reports table of drug sales per product, supplier and sale date
 * within a date range, with quantity, cost, takings and their difference, optionally for one
 * supplier. The constructor creates a panel with date pickers and a supplier combo box and relays
 * the base class's progress event. Show reads those controls, loads the sales layout, applies
 * printer settings, and sets the title and date parameters. It then picks one of two SQL texts
 * depending on whether a supplier is chosen, adds an optional consumption filter from
 * configuration, and binds the query result to the report before displaying it.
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
    /****************药品供应商销售统计报表*************/
    public class MdcPurchaseSellDetailSumReport : ReportBase
    {

        public override event CompleteHandler Completed;//报表生成进度
        private string strTitle = "药品供应商销售统计报表";//标题
        /// <summary>
        /// Show needs controls named dtpStart, dtpEnd and cboType in this panel, and the combo
        /// box's selected item must be a Bind.
        /// </summary>
        private GroupBox paramGPBControl = null;//参数
        /// <summary>
        /// 供应商销售统计报表构造函数
        /// </summary>
        public MdcPurchaseSellDetailSumReport()
        {
            //初始化时间.
            this.paramGPBControl = base.GetParametMdsSupplyFactoryDate(
                DateTime.Now.AddMonths(-1),
                DateTime.Now);

            // Forwards base-class progress so that callers watching Completed also see it.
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
            // The layout must define ReportTitle, @StartDate and @EndDate, and must bind to the
            // column names the query returns.
            this.CurReportDocument.Load(
                base.GetReportPath(Report_PaperSize.A4) + "MdcPurchaseSellSumReport.rpt");
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            this.Completed(20);
            ParameterFields lstParameterFields = this.CurReportViewer.ParameterFieldInfo;
            base.ConnectReports(this.CurReportDocument);
            // Only a printer name other than the default-printer text overrides the document's
            // printer.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")      //指定打印名称
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
            }
            // Paper is set only for a raw kind of zero or more.
            if (SysDispositionFCD.A4_RawKind > -1) this.CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;    //指定打印纸张的类型大小
            //报表参数
            this.Completed(30);
            ParameterValues values = new ParameterValues();
            ParameterDiscreteValue lstTitle = new ParameterDiscreteValue();
            lstTitle.Value = Title;
            ParameterDiscreteValue lstTime = new ParameterDiscreteValue();
            // Date removes the time of day, so both bounds are midnight of the selected days.
            DateTime startTime = ((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            lstTime.Value = startTime.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue lstEndTime = new ParameterDiscreteValue();
            this.Completed(40);
            DateTime endTime = ((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            lstEndTime.Value = endTime.Date.ToString("yyyy年MM月dd日");

            ComboBox cboType = (ComboBox)this.paramGPBControl.Controls["cboType"];
            // If nothing is selected or the item is not a Bind, bind is null and the Code check
            // below throws.
            Bind bind = cboType.SelectedItem as Bind;

            //设置参数
            lstParameterFields["ReportTitle"].CurrentValues.Add(lstTitle);
            lstParameterFields["@StartDate"].CurrentValues.Add(lstTime);
            lstParameterFields["@EndDate"].CurrentValues.Add(lstEndTime);

            //查询类型参数设置
            this.Completed(50);

            // Retail rows are matched to storage history on both BarCode and InStorageDate to find
            // each sale's supplier. DISTINCT leaves one row for each retail row and supplier pair.
            // Rows whose ConsumptionID starts with 'P' are dropped, and the rest are summed per
            // barcode, supplier and sale date. For example, 2 units at an OutPrice of 10 with a
            // Discount of 90 give a RealPay of 18; at an InPrice of 6 the Cost is 12, so InCome is
            // 6. Each sum is then joined to MdcRoom for product details.
            string strCommand = " SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n"
                              + "              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n"
                              + "              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory  ,\r\n"
                              + "              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory ,RetailDate,\r\n"
                              + "               MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,SumSell.SumCount,SumSell.Cost,SumSell.RealPay , SumSell.RealPay-SumSell.Cost as InCome                   \r\n"
                              + "                FROM MdcRoom , (select Retail.BarCode,SupplyFactoryCode,RetailDate, sum( Retail.Count) as SumCount,  sum(InPrice*[Retail.Count])  as Cost,sum(OutPrice*[Retail.Count]*Discount/100) as RealPay \r\n"
                              + "               from (select distinct Retail.*, SupplyFactoryCode from   Retail , InStorageHistory  where   Retail.BarCode= InStorageHistory.BarCode  and Retail.InStorageDate= InStorageHistory.InStorageDate ) where ConsumptionID not like 'P%' and    RetailDate>=Cdate('{0}') and RetailDate<=Cdate('{1}') {2} group by Retail.BarCode,SupplyFactoryCode,RetailDate)     as SumSell   \r\n"
                              + "               where MdcRoom.BarCode=SumSell.BarCode order by TypeCode,MdcRoom.BarCode"; 

            OleDbParameter[] parameters = null;
            // A non-empty Code selects the query text that adds SupplyFactoryCode=? inside the
            // grouped subquery; otherwise every supplier is included and parameters stays null.
            if (bind.Code!="")
            {
                strCommand = " SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n"
                             + "              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n"
                             + "              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory  ,\r\n"
                             + "              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory ,RetailDate,\r\n"
                             + "               MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,SumSell.SumCount,SumSell.Cost,SumSell.RealPay , SumSell.RealPay-SumSell.Cost as InCome                   \r\n"
                             + "                FROM MdcRoom , (select Retail.BarCode,SupplyFactoryCode,RetailDate, sum( Retail.Count) as SumCount,  sum(InPrice*[Retail.Count])  as Cost,sum(OutPrice*[Retail.Count]*Discount/100) as RealPay \r\n"
                             + "               from (select distinct Retail.*, SupplyFactoryCode from   Retail , InStorageHistory  where   Retail.BarCode= InStorageHistory.BarCode  and Retail.InStorageDate= InStorageHistory.InStorageDate ) where ConsumptionID not like 'P%' and   SupplyFactoryCode=? and RetailDate>=Cdate('{0}') and RetailDate<=Cdate('{1}') {2} group by Retail.BarCode,SupplyFactoryCode,RetailDate)     as SumSell   \r\n"
                             + "               where MdcRoom.BarCode=SumSell.BarCode order by TypeCode,MdcRoom.BarCode";
                // The single positional parameter fills the only ? marker; its name is not used
                // for matching.
                parameters = new OleDbParameter[] { new OleDbParameter("SupplyFactoryCode", bind.Code) };
            }
            string strOutStoage = "";
            // When this setting is on, rows whose ConsumptionID starts with 'C' are also excluded.
            // The clause fills {2} in whichever query text was chosen, and stays empty when the
            // setting is off.
            if (SysDispositionFCD.OutStorageSellReport)
            {
                strOutStoage = " and ConsumptionID not like 'C%'";
            }
            // The date bounds are inserted as text in the current culture's default format for
            // Cdate to parse; the supplier code travels as an OleDb parameter.
            DataTable dateTable = SQLHelper.ExecuteDataTable(string.Format(strCommand, startTime.Date.ToString(), endTime.Date.ToString(),strOutStoage), parameters);

            // Each row carries the product, supplier and sale date with SumCount, Cost, RealPay
            // and InCome, ordered by TypeCode and then by barcode.
            this.CurReportDocument.SetDataSource(dateTable);
            this.Completed(75);
            //显示
            base.ShowReport();
            // This is raised only after ShowReport returns without an exception.
            this.Completed(100);
        }
    }
}
