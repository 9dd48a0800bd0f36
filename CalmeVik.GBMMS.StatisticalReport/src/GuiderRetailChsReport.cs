/*
 * Builds a Crystal Reports view that totals, for each Guider, the RealPay and Cost sums and their
 * difference (Own) over consumptions whose ID contains 'Z' within a chosen date range. The
 * constructor creates the date-range group box and routes the base class's progress events into
 * this class's Completed event. Show loads GuiderRetailChsReport.rpt, applies printer settings,
 * fills the title and date parameters, runs a positional OleDb query and binds the resulting
 * table, raising progress percentages along the way. When a subreport is drilled into, the handler
 * reads the stored date parameters back and fills the first subreport with detail rows.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.Windows.Forms;
using System.Drawing.Printing;
namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 店员中药销售统计报表
    /// </summary>
    public class GuiderRetailChsReport : ReportBase
    {
        #region 成员变量

        /// <summary>
        /// Show raises this event directly with progress percentages, and Completing forwards the
        /// base class's progress into it.
        /// </summary>
        public override event CompleteHandler Completed;

        /// <summary>
        /// 报表标题
        /// </summary>
        string strTitle;

        /// <summary>
        /// 参数化控制对象
        /// </summary>
        GroupBox paramGPBControl;
        #endregion

        #region 构造函数

        public GuiderRetailChsReport()
            : base()
        {
            //设置报表属性

            strTitle = "销售人员中药销售报表";

            // The default range runs from one month before now to now. Show looks up controls
            // named "dtpStart" and "dtpEnd" in this box, so any box assigned through
            // ParametControl must contain DateTimePickers with those names.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);

            // Subscribing here means progress raised by the base class also reaches subscribers of
            // this class's Completed event.
            base.Completed += new CompleteHandler(Completing);
        }

        #endregion      

        #region ReportBase属性重载

        /// <summary>
        /// 设置或获取报表名称
        /// </summary>
        public override string Title
        {
            get { return strTitle; }
        }

        /// <summary>
        /// 设置或获取参数化查询的控制对象(客户可以使用自己的控制插件)
        /// </summary>
        public override GroupBox ParametControl
        {
            get { return paramGPBControl; }
            set { paramGPBControl = value; }
        }

        /// <summary>
        /// 设置或获取报表类别
        /// </summary>
        public override ReportType Type
        {
            get { return ReportType.MedicineStorage; }
        }


        #endregion

        #region ReportBase方法重载

        /// <summary>
        /// 将完成情况发送出去
        /// </summary>
        /// <param name="present">百分比</param>
        private void Completing(int present)
        {
            // Re-raises the base class's progress value unchanged on this class's own event.
            Completed(present);
        }

        /// <summary>
        /// 显示报表
        /// </summary>
        public override void Show()
        {
            //载入0%
            Completed(0);
            #region 装载报表
            //装载制定的报表
            this.CurReportViewer = new CrystalReportViewer();

            this.CurReportDocument = new ReportDocument();

            //载入10%
            Completed(10);
           #region  加载报表并设置相关属性
            // The A4 report path is joined directly to the file name with no separator added.
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "GuiderRetailChsReport.rpt");
            //设置默认打印机
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                // These settings apply only when the configured printer is not the default-printer
                // setting. A4_RawKind is cast straight to the Crystal PaperSize enum.
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
            }
            //添加子报表显示事件
            this.CurReportViewer.DrillDownSubreport += new DrillSubreportEventHandler(GuiderChs_DrillDownSubreport);
  
            // Both group-tree switches are turned off, so the viewer shows only the report pages.
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;

            //载入20%
            Completed(20);
            //设置报表源
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            //设置统一参数            
            ParameterFields paraFields = CurReportViewer.ParameterFieldInfo;

            //载入30%
            Completed(30);

            // The title is wrapped in its own ParameterValues collection so it can replace the
            // ReportTitle field's values as a whole.
            ParameterValues myvalues = new ParameterValues();
            CrystalDecisions.Shared.ParameterDiscreteValue discrete = new CrystalDecisions.Shared.ParameterDiscreteValue();
            discrete.Value = strTitle;
            myvalues.Add(discrete);

            //载入40%
            Completed(40);
            //设置标题参数
            CrystalDecisions.Shared.ParameterField myfield = paraFields["ReportTitle"];
            // Assigning CurrentValues replaces any values the field already had, unlike the Add
            // calls used for the dates below.
            myfield.CurrentValues = myvalues;

            // The control is found by name in the parameter box, and the cast yields a
            // DateTimePicker only if the control has that type.
            DateTimePicker dtpStr = paramGPBControl.Controls["dtpStart"] as DateTimePicker;
            //设置开始时间
            ParameterDiscreteValue dateStart = new ParameterDiscreteValue();
            // Only the date part is kept, in yyyy-MM-dd form. The drill-down handler later
            // converts this string back into a DateTime.
            dateStart.Value = dtpStr.Value.ToString("yyyy-MM-dd");
            //设置结束时间
            DateTimePicker dtpEnd = paramGPBControl.Controls["dtpEnd"] as DateTimePicker;
            ParameterDiscreteValue dateEnd = new ParameterDiscreteValue();
            dateEnd.Value = dtpEnd.Value.ToString("yyyy-MM-dd");

            // Add appends to the field's values. Because the viewer is new on each Show, this
            // value is at index 0, which is the index the drill-down handler reads.
            paraFields["startDate"].CurrentValues.Add(dateStart);
            paraFields["EndDate"].CurrentValues.Add(dateEnd);



            //执行查询
            string strSql = @"select (select Name from UserInfo where ID=Guider) as GuiderName, Guider,sum(RealPay) as Pays,sum(Cost) as Costs, (sum(RealPay) -sum(Cost)) as Own from Consumption,GuideRecord where ID=ConsumptionID and ConsumptionID like '%Z%'  and PayDate>=? and   PayDate<=? group by Guider";
            // OleDb binds '?' placeholders by position and ignores these names, so start must come
            // before end to match PayDate>=? and PayDate<=?. Both bounds are truncated to midnight
            // with .Date.
            OleDbParameter[] sqlParams = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = dtpStr.Value.Date },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = dtpEnd.Value.Date }
            };

            //载入50%
            Completed(50);
            // The query groups by Guider, and Own is computed as sum(RealPay) minus sum(Cost). For
            // example, payments of 150 against costs of 100 give an Own of 50.
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(strSql, sqlParams));

            // Progress jumps from 50 to 75 once the data source is bound, before the base class
            // displays the report.
            Completed(75);
            //显示报表
            base.ShowReport();

            
            #endregion

            Completed(100);


            #endregion

        }

        #endregion

        #region  子报表反向查询过程

        /// <summary>
        ///显示子报表
        /// </summary>     
        private void GuiderChs_DrillDownSubreport(object source, DrillSubreportEventArgs e)
        {
            // The sender is treated as the viewer's PageView, whose parameter fields still hold
            // the values set by Show.
            PageView view = source as PageView;
            //获取传递的参数
            CrystalDecisions.Shared.ParameterDiscreteValue dq1 = view.ParameterFieldInfo["startDate"].CurrentValues[0] as ParameterDiscreteValue; //起始时间
            // CurrentValues[0] is the value Show added. Its yyyy-MM-dd string is converted back
            // with Convert.ToDateTime below.
            CrystalDecisions.Shared.ParameterDiscreteValue dq2 = view.ParameterFieldInfo["EndDate"].CurrentValues[0] as ParameterDiscreteValue;  //结束时间               
            // Unit and ProductionArea names come from BaseInfo rows with MdsType 'Z' and NodeType
            // 'DW' or 'CD'. SumPay is OutPrice*Count*Discount/100, so a price of 20, a count of 3
            // and a discount of 90 give 54. Rows are ordered by RetailDate, then ConsumptionID.
            string strSql = @"SELECT   (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code =RetailChs.UnitCode)) as Unit ,
                                    (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code =MdcChsRoom.ProductionAreaCode )) as ProductionArea ,       
                                     RetailChs.ChsMdcID,  RetailChs.[Count],    RetailChs.InPrice,OutPrice*[Count]*RetailChs.Discount/100 as  SumPay,
                                       RetailChs.OutPrice,  RetailChs.Discount,  RetailChs.RetailDate,  MdcChsRoom.Name, 
                                        MdcChsRoom.Standards, 
                                       GuideRecord.Guider, 
                                       GuideRecord.ConsumptionID, 
                                       Consumption.Worker as [Work]
                                FROM (Consumption RIGHT JOIN (GuideRecord LEFT JOIN RetailChs ON GuideRecord.ConsumptionID = RetailChs.ConsumptionID) ON Consumption.ID = GuideRecord.ConsumptionID) LEFT JOIN MdcChsRoom ON RetailChs.ChsMdcID = MdcChsRoom.ID where GuideRecord.ConsumptionID like '%Z%'
                                    and RetailChs.RetailDate>=? and RetailChs.RetailDate<=? order by RetailChs.RetailDate ,GuideRecord.ConsumptionID";
            // These are positional in the same way as in Show: the first parameter feeds
            // RetailDate>=? and the second feeds RetailDate<=?.
            OleDbParameter[] sqlParams = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = Convert.ToDateTime(dq1.Value) },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = Convert.ToDateTime(dq2.Value) }
            };
                    // CurReportDocument is re-read from the viewer's ReportSource before its
                    // subreport is filled.
                    CurReportDocument = CurReportViewer.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                    // Only Subreports[0] receives the detail table, whichever subreport triggered
                    // the event.
                    CurReportDocument.Subreports[0].SetDataSource(SQLHelper.ExecuteDataTable(strSql, sqlParams));
        }
        #endregion
    }
}
