/*
 * Builds a Crystal Reports view of commission totals per Guider, computed as sum(Count*WorkMoney)
 * over Retail lines linked through GuideRecord and matched to MdcRoom by BarCode, where WorkMoney
 * is above 0 and RetailDate lies within a chosen range. The constructor creates the date-range
 * group box and forwards the base class's progress events. Show loads WorkedMoneyReport.rpt, sets
 * printer, title and date parameters, runs a positional OleDb query and binds it. When a subreport
 * is drilled into, the handler reads the stored dates back and fills the first subreport with
 * per-line commission detail.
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
    /// 店员提成统计报表
    /// </summary>
    public class WorkMoneyReport : ReportBase
    {
        #region 成员变量

        /// <summary>
        /// Both the progress percentages from Show and the values forwarded from the base class
        /// through Completing reach subscribers through this event.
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

        public WorkMoneyReport()
            : base()
        {
            //设置报表属性

            strTitle = "销售人员药品提成报表";

            // The default range runs from one month ago to now. Show and the drill-down handler
            // depend on pickers named "dtpStart" and "dtpEnd" in this box.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);

            // Wiring this in the constructor lets progress raised inside the base class reach this
            // class's subscribers.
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
            get { return ReportType.MedicineMin; }
        }


        #endregion

        #region ReportBase方法重载

        /// <summary>
        /// 将完成情况发送出去
        /// </summary>
        /// <param name="present">百分比</param>
        private void Completing(int present)
        {
            // Re-raises the base class's progress value on this class's own event.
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
            // The A4 report directory is concatenated directly with the file name.
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "WorkedMoneyReport.rpt");
            //添加子报表显示事件
            this.CurReportViewer.DrillDownSubreport += new DrillSubreportEventHandler(Guider_DrillDownSubreport);
  
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;

            //载入20%
            Completed(20);
            //设置报表源
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            //设置统一参数            
            ParameterFields paraFields = CurReportViewer.ParameterFieldInfo;
                //设置默认打印机
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                // These settings apply only when a printer other than the default-printer setting
                // is configured.
                this.CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
            }

            //载入30%
            Completed(30);

            ParameterValues myvalues = new ParameterValues();
            // The title value is placed in a fresh collection that replaces the ReportTitle
            // field's current values.
            CrystalDecisions.Shared.ParameterDiscreteValue discrete = new CrystalDecisions.Shared.ParameterDiscreteValue();
            discrete.Value = strTitle;
            myvalues.Add(discrete);

            //载入40%
            Completed(40);
            //设置标题参数
            CrystalDecisions.Shared.ParameterField myfield = paraFields["ReportTitle"];
            // Assignment replaces any existing values, whereas the date fields below use Add.
            myfield.CurrentValues = myvalues;

            DateTimePicker dtpStr = paramGPBControl.Controls["dtpStart"] as DateTimePicker;
            //设置开始时间
            ParameterDiscreteValue dateStart = new ParameterDiscreteValue();
            // The date is stored as yyyy-MM-dd text. The drill-down handler reads it back from
            // CurrentValues[0] and converts it to a DateTime.
            dateStart.Value = dtpStr.Value.ToString("yyyy-MM-dd");
            //设置结束时间
            DateTimePicker dtpEnd = paramGPBControl.Controls["dtpEnd"] as DateTimePicker;
            ParameterDiscreteValue dateEnd = new ParameterDiscreteValue();
            dateEnd.Value = dtpEnd.Value.ToString("yyyy-MM-dd");

            // Because the viewer is new on each Show, each of these values lands at index 0.
            paraFields["startDate"].CurrentValues.Add(dateStart);
            paraFields["EndDate"].CurrentValues.Add(dateEnd);



            //执行查询
            string strSql = @"select  (select Name from UserInfo where ID=Guider) as GuiderName,Guider,sum( [Count]*WorkMoney) as WorkedMoney from MdcRoom ,
                                            (SELECT Retail.BarCode,Retail.RetailDate,[Count],Guider from GuideRecord,Retail where GuideRecord.ConsumptionID=Retail.ConsumptionID and  Retail.RetailDate>=? and Retail.RetailDate<=?) GuideRecordTemp
                                            where MdcRoom.BarCode=GuideRecordTemp.BarCode and WorkMoney>0 group by Guider";
            // Both '?' placeholders sit inside the derived table and bind by position: start goes
            // to RetailDate>=? and end to RetailDate<=?, each at midnight.
            OleDbParameter[] sqlParams = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = dtpStr.Value.Date },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = dtpEnd.Value.Date }
            };

            //载入50%
            Completed(50);
            // The grouped table becomes the main report's data source before the base class
            // displays the report.
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(strSql, sqlParams));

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
        private void Guider_DrillDownSubreport(object source, DrillSubreportEventArgs e)
        {
            // The sender is treated as a PageView so that the parameters set by Show can be read
            // back from it.
            PageView view = source as PageView;
            //获取传递的参数
            CrystalDecisions.Shared.ParameterDiscreteValue dq1 = view.ParameterFieldInfo["startDate"].CurrentValues[0] as ParameterDiscreteValue; //起始时间
            // The text dates stored by Show are converted back with Convert.ToDateTime in the
            // parameter array below.
            CrystalDecisions.Shared.ParameterDiscreteValue dq2 = view.ParameterFieldInfo["EndDate"].CurrentValues[0] as ParameterDiscreteValue;  //结束时间               
            // Unit and ProductionFactory names come from BaseInfo rows with MdsType 'X' and
            // NodeType 'DW' or 'SC'. WorkedMoney here is per line, WorkMoney*Count, so the lines
            // of a Guider add up to that Guider's total in the main query. Rows are ordered by
            // RetailDate, then ConsumptionID.
            string strSql = @"SELECT   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =GuideRecordTemp.UnitCode)) as Unit ,
                                    (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =MdcRoom.ProductionFactoryCode )) as ProductionFactory ,       
                                     GuideRecordTemp.BarCode,  GuideRecordTemp.[Count],  WorkMoney,
                                     WorkMoney*[Count] as  WorkedMoney,
                                       GuideRecordTemp.RetailDate,  MdcRoom.Name, 
                                       MdcRoom.LicenseTitle,  MdcRoom.Standards, 
                                       Guider, 
                                       ConsumptionID                                    
                                FROM  MdcRoom ,
                                            (SELECT Retail.BarCode,Retail.RetailDate,[Count],Guider ,GuideRecord.ConsumptionID,UnitCode from GuideRecord,Retail where GuideRecord.ConsumptionID=Retail.ConsumptionID and  Retail.RetailDate>=? and Retail.RetailDate<=?) GuideRecordTemp
                                            where MdcRoom.BarCode=GuideRecordTemp.BarCode and WorkMoney>0 order by GuideRecordTemp.RetailDate ,ConsumptionID";
            // These are positional to match the two '?' placeholders in the derived table, start
            // first.
            OleDbParameter[] sqlParams = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = Convert.ToDateTime(dq1.Value) },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = Convert.ToDateTime(dq2.Value) }
            };
                    CurReportDocument = CurReportViewer.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                    // Only the first subreport is given the detail table, whichever subreport was
                    // drilled into.
                    CurReportDocument.Subreports[0].SetDataSource(SQLHelper.ExecuteDataTable(strSql, sqlParams));
        }
        #endregion
    }
}
