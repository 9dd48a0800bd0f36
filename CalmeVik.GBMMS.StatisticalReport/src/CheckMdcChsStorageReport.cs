/*
 * Builds and shows a Crystal Reports stock-check profit and loss report for the MdcChsRoom items
 * over a user-chosen date range, raising progress percentages through Completed as it goes. The
 * constructor prepares a date-range parameter box and forwards base-class progress into this
 * class's event. Show loads the A4 layout, applies the configured printer, binds the viewer, fills
 * the title and date parameters from the box's pickers, then supplies a DataTable queried from
 * RetailChs before calling base.ShowReport.
 */
using System;
using CalmeVik.GBMMS.StatisticalReport.Common;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CalmeVik.GBMMS.Facade;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 中药库存盘点盈亏报表
    /// </summary>
    public class CheckMdcChsStorageReport : ReportBase
    {
        string strTitle;
        /// <summary>
        /// Show finds its DateTimePickers in this box by the names "dtpStart" and "dtpEnd", so a
        /// box assigned through ParametControl must hold pickers with those names, or the lookup
        /// yields null and Show throws.
        /// </summary>
        GroupBox paramGPBControl;

        public override event CompleteHandler Completed;

        public CheckMdcChsStorageReport()
        {
            strTitle = "中药盘点盈亏报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Without this hookup, progress raised by the base class would not reach subscribers
            // of this class's own Completed event.
            base.Completed += new CompleteHandler(Completing);
            IsGroupTree = true;
        }
        public override string Title
        {
            get { return strTitle; }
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
            get { return ReportType.MDCCHS; }

        }
        //同步完成
        private void Completing(int present)
        {
            // The event is invoked without a null check, so a handler must be attached before the
            // base raises progress or Show runs; with none it throws NullReferenceException.
            Completed(present);
        }
        public override void Show()
        {
            // Show reports progress in fixed steps of 0, 10, 20, 30, 40, 50, 60, 75 and 100.
            Completed(0);
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            Completed(10);
            //从文件读取Report
            CurReportDocument.Load(this.GetReportPath(Report_PaperSize.A4) + "CheckMdcChsStorageSumReport.rpt");
            // The printer and paper are overridden only when the configured printer differs from
            // the default-printer setting value; otherwise the layout keeps the print options
            // stored in the .rpt file.
            if (CalmeVik.GBMMS.Facade.SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = CalmeVik.GBMMS.Facade.SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)CalmeVik.GBMMS.Facade.SysDispositionFCD.A4_RawKind;
            }
            //屏蔽节点树
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            Completed(20);
            //Report绑定到报表
            CurReportViewer.ReportSource = CurReportDocument;
            // Parameter values are added through the viewer's field collection, which is why the
            // document is bound as ReportSource first.
            ParameterFields pArFI = CurReportViewer.ParameterFieldInfo;
            Completed(30);
            //报表连接数据库
            this.ConnectReports(CurReportDocument);
            Completed(40);
            //报表参数确定
            ParameterValues pcurValues = new CrystalDecisions.Shared.ParameterValues();
            ParameterDiscreteValue dValTitle = new ParameterDiscreteValue();
            dValTitle.Value = Title;
            ParameterDiscreteValue sdtrpValStartDate = new ParameterDiscreteValue();
            DateTime dtStart = ((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            // Only the date part is used, formatted with four-digit year and zero-padded month and
            // day between the 年, 月 and 日 characters, for display in the report header.
            sdtrpValStartDate.Value = dtStart.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue sdtrpValEndDate = new ParameterDiscreteValue();
            DateTime dtEnd = ((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            sdtrpValEndDate.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            Completed(50);

            // Each indexer name must match a parameter defined in the loaded .rpt file.
            pArFI["ReportTitle"].CurrentValues.Add(dValTitle);
            pArFI["@StartDate"].CurrentValues.Add(sdtrpValStartDate);
            pArFI["@EndDate"].CurrentValues.Add(sdtrpValEndDate);
            Completed(60);
            // The derived table sums RetailChs rows whose ConsumptionID starts with P, whose Count
            // is nonzero and whose RetailDate lies within both bounds inclusive, and negates the
            // sums. For Counts of -3 and +1 at OutPrice 2, SumOutCash is -(-6+2)=4 and SumCount is
            // 2. Items with no matching rows or with IsUnSell set are left out; names come from
            // BaseInfo under MdsType 'Z'. OLE DB binds the ? placeholders by position, so the
            // start date must come first.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@" SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                    (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                    (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea                                                     
                                    ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode   ,SumCheck.SumOutCash,SumCheck.SumCount                                    
                                    FROM MdcChsRoom ,(SELECT ChsMdcID, -sum(OutPrice* [Count]) as SumOutCash ,  -sum([Count]) as SumCount FROM RetailChs where   ConsumptionID like 'P%' and [Count]<>0  and RetailDate>=? and RetailDate<=?   group by ChsMdcID) as SumCheck where MdcChsRoom.ID= SumCheck.ChsMdcID and IsUnSell=0 order by TypeCode,MdcChsRoom.ID",
new OleDbParameter[] { new OleDbParameter("@StartDate", dtStart.Date), new OleDbParameter("@EndDate", dtEnd.Date) }));
            Completed(75);
            // The data source is set before ShowReport so the viewer renders the queried rows.
            base.ShowReport();
            Completed(100);
        }
    }
}
