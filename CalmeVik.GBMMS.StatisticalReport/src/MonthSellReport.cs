/*
 * Shows sales totals per calendar month over a chosen range. The constructor builds a date-range
 * panel defaulting to the past year and relays base-class progress to this class's Completed
 * event. Show loads the monthly layout, applies printer settings, and fills the title, date and
 * company parameters. It then aggregates Consumption by year and month and binds the rows before
 * display, raising progress from 0 to 100.
 */
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.StatisticalReport.Common;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 销售月报表
    /// </summary>
    public class MonthSellReport : ReportBase
    {
        /// <summary>
        /// 完成情况
        /// </summary>
        public override event CompleteHandler Completed;
        private string strTitle = "销售统计月报表";
        private GroupBox paramGPBControl;

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public MonthSellReport()
        {
            // The default start is one year back, so a first run spans thirteen calendar months.
            // For example, 15 March 2023 to 15 March 2024 touches March 2023 through March 2024.
            // Show reads dtpStart and dtpEnd from this panel by name.
            paramGPBControl = GetParametDate(DateTime.Now.AddYears(-1), DateTime.Now);
            base.Completed += new CompleteHandler(this.Completing);
        }
        #endregion
        
        #region 属性区
        /// <summary>
        /// 报表名称
        /// </summary>
        public override string Title
        {
            get { return strTitle; }
        }

        /// <summary>
        /// 报表参数操作控件
        /// </summary>
        public override GroupBox ParametControl
        {
            get { return paramGPBControl; }
            set { paramGPBControl = value; }
        }

        /// <summary>
        /// 报表类型
        /// </summary>
        public override ReportType Type
        {
            get { return ReportType.Sell; }
        }
        #endregion

        private void Completing(int present)
        {
            Completed(present);
        }

        #region 显示区
        /// <summary>
        /// 显示
        /// </summary>
        public override void Show()
        {
            Completed(0);

            //初始化窗体
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            Completed(10);

            //载入报表文件
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "MonthSellInComeReport.rpt");
            Completed(20);

            //是否有打印机存在
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                //打印设置
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }

            //设置窗体参数
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;
            // The parameter names used below (ReportTitle, @StartDate, @EndDate, Company) must
            // match those defined in MonthSellInComeReport.rpt, and they are read from the viewer
            // once the loaded document is its source.
            ParameterFields paraFields = CurReportViewer.ParameterFieldInfo;
            Completed(30);
         
            //设置查询条件
            ConnectReports(CurReportDocument);
             
            Completed(40);
            ParameterValues paraValues = new ParameterValues();
            ParameterDiscreteValue paraDiscreteValue = new ParameterDiscreteValue();
            paraDiscreteValue.Value = Title;
            ParameterDiscreteValue paraDiscreteValue1 = new ParameterDiscreteValue();
            DateTime dtmStarDate=((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            // The displayed start date drops its time part, so 15 March 2023 becomes 2023年03月15日.
            // The query below uses the same midnight value as an inclusive bound.
            paraDiscreteValue1.Value = dtmStarDate.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue paraDiscreteValue1_2 = new ParameterDiscreteValue();
            Completed(50);
            DateTime dtmEndDate = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            paraDiscreteValue1_2.Value = dtmEndDate.Date.ToString("yyyy年MM月dd日");
            paraFields["ReportTitle"].CurrentValues.Add(paraDiscreteValue);
            paraFields["@StartDate"].CurrentValues.Add(paraDiscreteValue1);
            paraFields["@EndDate"].CurrentValues.Add(paraDiscreteValue1_2); 
            Completed(60);
            ParameterDiscreteValue paraDiscreteValue1_3 = new ParameterDiscreteValue();
            paraDiscreteValue1_3.Value = CompanyName;
            paraFields["Company"].CurrentValues.Add(paraDiscreteValue1_3);

            
            string CStr = "";
            // Turning the switch on drops consumption records whose ID starts with C. The clause
            // fills placeholder {2} inside the WHERE parentheses. The Month column carries only
            // the month number, and the monthly cost keeps the DayCost alias of the daily query,
            // so the layout's fields must use those names.
            if (SysDispositionFCD.OutStorageSellReport)
            {
                CStr = " and ID not like 'C%'";
            }

            // Rows are grouped by year and month, so one month in different years gives separate
            // rows. For example, March 2023 and March 2024 in one range give two rows with
            // Month 3.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(
                 string.Format(@"SELECT month(PayDate)  as [Month], sum(Cost) as DayCost , sum(RealPay) as RealPay,sum(RealPay-Cost) as InCome FROM Consumption  where(PayDate>=cdate('{0}') and PayDate<=cdate('{1}') {2})  group by  year(PayDate), month(PayDate) order by year(PayDate), month(PayDate)"
             , dtmStarDate.Date, dtmEndDate.Date, CStr)));

            Completed(70);
            ShowReport();
            // Progress reaches 100 only after ShowReport returns.
            Completed(100); 
        }
        #endregion
    }
}
