/*
 * Builds and shows a Crystal Reports stock-check profit and loss report for the MdcRoom items over
 * a user-chosen date range, reporting progress through Completed. The constructor prepares the
 * date-range parameter box and relays base-class progress into this class's event. Show loads the
 * A4 layout, applies the configured printer, binds the viewer, fills the title and date
 * parameters, and sets a DataTable built from Retail rows summed per BarCode before calling
 * base.ShowReport.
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
    /// 库存盘点盈亏报表
    /// </summary>
    public class CheckMdcStorageReport : ReportBase
    {
        string strTitle;
        /// <summary>
        /// Show finds its pickers here by the names "dtpStart" and "dtpEnd", so a replacement
        /// assigned through ParametControl must hold DateTimePickers with those names, or Show
        /// throws on the null lookup.
        /// </summary>
        GroupBox paramGPBControl;

        public override event CompleteHandler Completed;

        public CheckMdcStorageReport()
        {
            strTitle = "药品盘点盈亏报表";
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Relays progress raised by the base class to subscribers of this class's Completed
            // event.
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
            get { return ReportType.MDC; }

        }
        //同步完成
        private void Completing(int present)
        {
            // The event is invoked without a null check, so a handler must be attached before any
            // progress is raised.
            Completed(present);
        }
        public override void Show()
        {
            Completed(0);
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            Completed(10);
            //从文件读取Report
            CurReportDocument.Load(this.GetReportPath(Report_PaperSize.A4) + "CheckMdcStorageSumReport.rpt");
            // Only a configured printer other than the default-printer setting value overrides the
            // printer name and paper size held in the .rpt file.
            if (CalmeVik.GBMMS.Facade.SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = CalmeVik.GBMMS.Facade.SysDispositionFCD.ReportPrinter;
                // A4_RawKind is cast directly to Crystal's PaperSize, so it must hold a value that
                // enum recognises.
                CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)CalmeVik.GBMMS.Facade.SysDispositionFCD.A4_RawKind;
            }
            //屏蔽节点树
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            Completed(20);
            //Report绑定到报表
            CurReportViewer.ReportSource = CurReportDocument;
            // Values are added through the viewer's parameter collection, so the document is bound
            // as ReportSource first.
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
            // The time of day is dropped and the date is formatted with zero-padded month and day
            // between 年, 月 and 日, for the report header only; the query receives the DateTime
            // itself.
            sdtrpValStartDate.Value = dtStart.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue sdtrpValEndDate = new ParameterDiscreteValue();
            DateTime dtEnd = ((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            sdtrpValEndDate.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            Completed(50);


            // These names must match parameters defined in CheckMdcStorageSumReport.rpt.
            pArFI["ReportTitle"].CurrentValues.Add(dValTitle);
            pArFI["@StartDate"].CurrentValues.Add(sdtrpValStartDate);
            pArFI["@EndDate"].CurrentValues.Add(sdtrpValEndDate);
            Completed(60);
            // Retail rows with a ConsumptionID starting with P, a nonzero Count and a RetailDate
            // within both bounds inclusive are summed per BarCode and negated. For example, Counts
            // of -2 and -1 at OutPrice 5 give SumOutCash 15 and SumCount 3. Only MdcRoom items
            // with a matching BarCode and IsUnSell of 0 appear, ordered by TypeCode then BarCode;
            // names come from BaseInfo under MdsType 'X'. The ? placeholders are bound by
            // position.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(
@"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                                                                   
               ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,SumCheck.SumCount,SumCheck.SumOutCash                                              
                FROM MdcRoom ,(SELECT BarCode, -sum(OutPrice* [Count]) as SumOutCash ,  -sum([Count]) as SumCount FROM Retail where   ConsumptionID like 'P%' and [Count]<>0   and RetailDate>=? and RetailDate<=?  group by BarCode) as SumCheck where SumCheck.BarCode = MdcRoom.BarCode and IsUnSell=0   order by TypeCode,MdcRoom.BarCode",
new OleDbParameter[] { new OleDbParameter("@StartDate", dtStart.Date), new OleDbParameter("@EndDate", dtEnd.Date) }));
            Completed(75);
            // The data source is set before ShowReport so the viewer renders the queried rows.
            base.ShowReport();
            Completed(100);
        }
    }
}
