/*
 * Produces a Crystal Reports listing from StorageManageFCD.GetXUnSelledDetail, using a cutoff date
 * that lies a chosen number of days before today. The constructor builds a day-count group box
 * seeded from SysDispositionFCD.UnSelledDay and forwards the base class's progress events. Show
 * loads UnSelledReport.rpt, calls base.ConnectReports, applies printer settings, fills the
 * ReportTitle and Day parameters from the numDay control, then computes the cutoff string and
 * binds the returned data, raising Completed from 10 to 100.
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
    /// 药品滞销统计报表类
    /// </summary>
    public class UnSelledDetailReport : ReportBase
    {
        #region 成员变量

        /// <summary>
        /// This event carries the progress values that Show raises, together with those forwarded
        /// from the base class.
        /// </summary>
        public override event CompleteHandler Completed;

        /// <summary>
        /// 参数化控制对象
        /// </summary>
        GroupBox paramGPBControl;

        /// <summary>
        /// 报表标题
        /// </summary>
        string strTitle = "滞销药品报表";

        #endregion

        #region 构造函数

        public UnSelledDetailReport()
            : base()
        {
            //设置报表属性

            
            paramGPBControl = GetParametUnSellDay(SysDispositionFCD.UnSelledDay);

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
            Completed(10);

            this.CurReportViewer = new CrystalReportViewer();
            //加载报表
            this.CurReportDocument = new ReportDocument();
            Completed(20);
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "UnSelledReport.rpt");
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            this.CurReportViewer.ReportSource= this.CurReportDocument ;
            Completed(30);
            //连接数据库
            base.ConnectReports(this.CurReportDocument);
            //设置默认打印机
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
            }
            ParameterFields paraFields = CurReportViewer.ParameterFieldInfo;

            Completed(40);

            //设置统一参数
            ParameterValues myvalues = new ParameterValues();
            CrystalDecisions.Shared.ParameterDiscreteValue discrete = new CrystalDecisions.Shared.ParameterDiscreteValue();
            discrete.Value = Title;
            ParameterDiscreteValue discreteDay = new ParameterDiscreteValue();
            //设置数据集
            Completed(50);
            NumericUpDown tbControl = paramGPBControl.Controls["numDay"] as NumericUpDown;

            // The Day parameter receives the control's decimal value as it is.
            discreteDay.Value = tbControl.Value;
            paraFields["ReportTitle"].CurrentValues.Add(discrete);
            paraFields["Day"].CurrentValues.Add(discreteDay);

            Completed(55);
            //执行查询
            StorageManageFCD storMag = new StorageManageFCD();
            // Convert.ToInt32 rounds the decimal to the nearest whole number, with ties going to
            // the even number. For example, 30 gives the date 30 days before today in yyyy-MM-dd
            // form.
            string strDay = DateTime.Now.Date.AddDays(-Convert.ToInt32 (tbControl.Value)).ToString("yyyy-MM-dd");
            //制定第一份报表的数据源
            this.CurReportDocument.SetDataSource(storMag.GetXUnSelledDetail(strDay));
            Completed(70);
            base.ShowReport();
            Completed(100);


        }

        #endregion
    }
}
