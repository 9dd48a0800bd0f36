/*
 * Builds a Crystal Reports daily view that counts consumptions, and how many of them have a
 * matching member-consumption row, for IDs starting with 'X' or 'SX' within a chosen date range.
 * The constructor creates the date-range group box and forwards the base class's progress events.
 * Show loads ConsumptionPersonsReport.rpt, calls base.ConnectReports, fills the title, start-date,
 * end-date and Company parameters, runs a positional OleDb query and binds the table, raising
 * Completed from 10 up to 100.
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
    /// 药品消费人流统计日报表类
    /// </summary>
    public class MdcDayConsumptionPersonsReport : ReportBase
    {
        #region 成员变量

        /// <summary>
        /// Subscribers receive the progress percentages raised in Show, plus those forwarded from
        /// the base class through Completing.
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

        public MdcDayConsumptionPersonsReport()
            : base()
        {
            //设置报表属性

            strTitle = "药品消费人员流量统计日报表";

            // The default range runs from one month ago to now. Show expects DateTimePickers named
            // "dtpStart" and "dtpEnd" in this box.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);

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
            Completed(present);
        }

        /// <summary>
        /// 显示报表
        /// </summary>
        public override void Show()
        {
            // Progress reporting in this report starts at 10 rather than 0.
            Completed(10);

            this.CurReportViewer = new CrystalReportViewer();
            //加载报表
            this.CurReportDocument = new ReportDocument();
            Completed(20);
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "ConsumptionPersonsReport.rpt");
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            Completed(30);
            //连接数据库
            base.ConnectReports(this.CurReportDocument);

            ParameterFields paraFields = CurReportViewer.ParameterFieldInfo;
            //设置默认打印机
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                // These settings apply only when a specific printer is configured, and the A4 raw
                // kind is cast to the Crystal PaperSize enum.
                this.CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
            }
            Completed(40);

            //设置统一参数
            ParameterValues myvalues = new ParameterValues();
            CrystalDecisions.Shared.ParameterDiscreteValue discrete = new CrystalDecisions.Shared.ParameterDiscreteValue();
            // Title returns strTitle, so the report heading matches the name this class exposes.
            discrete.Value =Title;
            ParameterDiscreteValue discreteFirstDay = new ParameterDiscreteValue();

            ParameterDiscreteValue discreteLastDay=new ParameterDiscreteValue();
            Completed(50);
            //设置数据集
            DateTimePicker dtpFirst = paramGPBControl.Controls["dtpStart"] as DateTimePicker;
            // This Chinese-style date text is used only for display. The query below receives the
            // picker's DateTime separately.
            discreteFirstDay.Value = dtpFirst.Value .Date .ToString("yyyy年MM月dd日");

            DateTimePicker dtpLast = paramGPBControl.Controls["dtpEnd"] as DateTimePicker;
            discreteLastDay.Value = dtpLast.Value .Date .ToString("yyyy年MM月dd日");

            paraFields["ReportTitle"].CurrentValues.Add(discrete);
            // The field names "@StartDate" and "@EndDate" must match the parameter names defined
            // in ConsumptionPersonsReport.rpt.
            paraFields["@StartDate"].CurrentValues.Add(discreteFirstDay);
            paraFields["@EndDate"].CurrentValues.Add(discreteLastDay);

            Completed(55);

            
            //为参数列表增加一个企业名称
            ParameterDiscreteValue dvCompany = new ParameterDiscreteValue();
            // The company name comes from the base class and is passed to the report's Company
            // field.
            dvCompany.Value = base.CompanyName;
            paraFields["Company"].CurrentValues.Add(dvCompany);

            // COUNT(ID) counts every joined row, while COUNT(ConsumptionID) skips the nulls the
            // left join produces when no member row matches. For example, 5 consumptions with 2
            // member matches give PersonTimes 5 and MemberTimes 2. Groups are formed on the raw
            // PayDate value.
            string str = @"select count(ID) as PersonTimes,count(ConsumptionID ) as MemberTimes  ,format(PayDate,'YYYY-MM-DD') as [Date] from Consumption  left  OUTER JOIN MemberConsumption on Consumption.ID=MemberConsumption.ConsumptionID  
                                    where(PayDate>=? and PayDate<=? and (ID like 'X%' or ID like 'SX%'))  group by PayDate order by PayDate ";
            // The '?' placeholders bind by position, so start precedes end. Both bounds are taken
            // at midnight.
            OleDbParameter[] sqlParams = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = dtpFirst.Value.Date },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = dtpLast.Value.Date }
            };
            //执行查询
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(str, sqlParams));
            // The data is bound before this point, so 70 marks the query as complete and the
            // remaining step is display by the base class.
            Completed(70);
            base.ShowReport();
            Completed(100);


        }

        #endregion
    }
}
