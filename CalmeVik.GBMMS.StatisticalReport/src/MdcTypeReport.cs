/*
 * Summarises retail sales per drug category over a chosen date range. The constructor builds a
 * date-range panel defaulting to the past month and relays base-class progress to this class's
 * Completed event. Show loads the category layout, applies printer settings, and fills the title,
 * date and company parameters. It then runs one aggregate query over Retail lines joined to their
 * drug and category name, and binds the result for display while raising progress from 0 to 100.
 */
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System;
using System.Linq;
using System.Windows.Forms;
using CalmeVik.GBMMS.StatisticalReport.Common;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 药品分类报表
    /// </summary>
    public class MdcTypeReport : ReportBase 
    {
        /// <summary>
        /// 完成情况
        /// </summary>
        public override event CompleteHandler Completed;
        private string strTitle = "药品分类统计报表";
        private GroupBox paramGPBControl;

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public MdcTypeReport()
        {
            // Show reads DateTimePicker controls named dtpStart and dtpEnd from this panel by
            // name, so a panel set through ParametControl must provide both.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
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
            get { return ReportType.Retail; }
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

            //载入报表文件
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            Completed(10);
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "TypeInComeReport.rpt");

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
            Completed(20);

            //设置查询条件
            ParameterFields paraFields = CurReportViewer.ParameterFieldInfo;

             ConnectReports(CurReportDocument);
            Completed(30);
            ParameterValues paraValues = new ParameterValues();
            ParameterDiscreteValue paraDiscreteValue = new ParameterDiscreteValue();
            paraDiscreteValue.Value = Title;
            ParameterDiscreteValue paraDiscreteValue1 = new ParameterDiscreteValue();
            DateTime dtmStarDate=((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            paraDiscreteValue1.Value = dtmStarDate.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue paraDiscreteValue1_2 = new ParameterDiscreteValue();
            Completed(40);
            DateTime dtmEndDate = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            paraDiscreteValue1_2.Value = dtmEndDate.Date.ToString("yyyy年MM月dd日");
            paraFields["ReportTitle"].CurrentValues.Add(paraDiscreteValue);
            paraFields["@StartDate"].CurrentValues.Add(paraDiscreteValue1);
            paraFields["@EndDate"].CurrentValues.Add(paraDiscreteValue1_2);
            Completed(50);
            ParameterDiscreteValue paraDiscreteValue1_3 = new ParameterDiscreteValue();
            paraDiscreteValue1_3.Value = CompanyName;
            paraFields["Company"].CurrentValues.Add(paraDiscreteValue1_3);
            

            string CStr = "";
            // When the switch is on, retail lines whose ConsumptionID starts with C are left out.
            // This report filters on Retail.ConsumptionID, whereas the daily and monthly reports
            // filter on the ID column of Consumption.
            if (SysDispositionFCD.OutStorageSellReport)
            {
                CStr = " and ConsumptionID not like 'C%'";
            }

            // The right outer join keeps every Retail line, even when its bar code has no MdcRoom
            // entry or its category has no BaseInfo name. Such lines fall into one group with null
            // Name and TypeCode. Cost is InPrice times Count, and OutPay is OutPrice times Count
            // times Discount/100. Grouping by Name and TypeCode gives one row per category, and
            // InComePer is the margin over summed OutPay: Cost 60 and OutPay 80 give InCome 20 and
            // InComePer 25. A zero OutPay sum yields 0.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(
                 string.Format(@"select Name as TypeName,sum(Cost) as Cost,sum(OutPay) as OutPay ,Sum(OutPay-Cost)  as InCome ,TypeCode,iif(sum(OutPay)=0,0, Sum(OutPay-Cost)*100/sum(OutPay)) as InComePer     from 
                                         (SELECT   Retail.BarCode, TypeCode,Retail.RetailDate,  Retail.ConsumptionID, BaseInfo.Name, Retail.InPrice * Retail.Count  as Cost ,Retail.OutPrice*Retail.Count*Retail.Discount/100  as OutPay
                                               FROM ((MdcRoom LEFT OUTER JOIN      BaseInfo ON ( MdcRoom.TypeCode = BaseInfo.Code and BaseInfo.MdsType='X' and BaseInfo.NodeType='FL')) RIGHT OUTER JOIN
                                           Retail ON MdcRoom.BarCode = Retail.BarCode))  as MdcRetailView 
                                         where  ConsumptionID not like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') {2} group by Name ,TypeCode"
          , dtmStarDate.Date, dtmEndDate.Date, CStr)));

            Completed(70);
            ShowReport();
            Completed(100);
        }
        #endregion
    }
}
