/*
 * Builds a daily sales summary in a Crystal Reports viewer. The constructor creates a date-range
 * panel that defaults to the past month, and it relays base-class progress to this class's own
 * Completed event. Show loads the report file and applies the configured printer. It then fills
 * the title, date and company parameters from the panel, queries Consumption for one row per
 * payment date, and binds the result before ShowReport displays it. Progress is raised from 10 to
 * 100 along the way.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.StatisticalReport.Common;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 销售日报表
    /// </summary>
    public class DaySellReport : ReportBase
    {
        /// <summary>
        /// 完成情况
        /// </summary>
        public override event CompleteHandler Completed;
        private string strTitle = "销售统计日报表";
        private GroupBox paramGPBControl;

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public DaySellReport()
        {
            // Show casts controls named dtpStart and dtpEnd from this panel to DateTimePicker. Any
            // panel assigned later through ParametControl must provide both controls under those
            // names.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Progress raised by the base class goes through Completing, so subscribers of this
            // class's own Completed event receive the same percentages.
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
        /// 报表分类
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
            Completed(10);

            //初始化窗体
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();

            //载入报表文件
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            Completed(20);
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "DaySellInComeReport.rpt");

            //是否有打印机存在
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                //打印设置
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                // Printer name and paper size are overridden only when the configured printer
                // differs from the default-printer text. The A4 raw kind is cast straight to the
                // Crystal PaperSize enumeration.
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }

            //设置窗体参数
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;
            Completed(30);
            //设置查询条件
            ConnectReports(CurReportDocument);

            // Parameter fields are taken from the viewer once its ReportSource is the loaded
            // document. The names used below (ReportTitle, @StartDate, @EndDate, Company) must
            // match parameters defined in DaySellInComeReport.rpt.
            ParameterFields paraFields = CurReportViewer.ParameterFieldInfo;


            Completed(40);
            ParameterValues paraValues = new ParameterValues();
            ParameterDiscreteValue paraDiscreteValue = new ParameterDiscreteValue();
            paraDiscreteValue.Value = Title;
            ParameterDiscreteValue paraDiscreteValue1 = new ParameterDiscreteValue();
            Completed(50);
            DateTime dtmStarDate = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            // The displayed dates drop the time part and use year, month and day characters, so 5
            // March 2024 becomes 2024年03月05日.
            paraDiscreteValue1.Value = dtmStarDate.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue paraDiscreteValue1_2 = new ParameterDiscreteValue();
            DateTime dtmEndDate = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            paraDiscreteValue1_2.Value = dtmEndDate.Date.ToString("yyyy年MM月dd日");
            paraFields["ReportTitle"].CurrentValues.Add(paraDiscreteValue);
            paraFields["@StartDate"].CurrentValues.Add(paraDiscreteValue1);
            paraFields["@EndDate"].CurrentValues.Add(paraDiscreteValue1_2);
            Completed(55);
            ParameterDiscreteValue paraDiscreteValue1_3 = new ParameterDiscreteValue();
            paraDiscreteValue1_3.Value = CompanyName;
            paraFields["Company"].CurrentValues.Add(paraDiscreteValue1_3);

            string CStr = "";
            // When this switch is on, consumption records whose ID starts with C are excluded. The
            // clause fills placeholder {2} inside the WHERE parentheses, next to the date bounds.
            if (SysDispositionFCD.OutStorageSellReport)
            {
                CStr = " and ID not like 'C%'";
            }

            // Both bounds are midnight of the picked days and both are inclusive. Each distinct
            // PayDate gives one row with summed Cost and RealPay, and InCome is their difference:
            // Cost 80 and RealPay 100 give InCome 20.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(
                 string.Format(@" SELECT PayDate as [Day], sum(Cost) as DayCost , sum(RealPay) as RealPay  ,sum(RealPay-Cost) as InCome FROM Consumption  where(PayDate>=cdate('{0}') and PayDate<=cdate('{1}') {2})  group by PayDate order by PayDate "
                 , dtmStarDate.Date, dtmEndDate.Date,CStr)));

            Completed(70);
            ShowReport();
            Completed(100);
        }
        #endregion
    }
}
