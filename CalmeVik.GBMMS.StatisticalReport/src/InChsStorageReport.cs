/*
 * Builds and shows the Chinese-medicine inbound acceptance report in Crystal Reports for a date
 * range the user picks. The constructor creates a parameter group box whose start and end pickers
 * default to one month ago and now. It also routes the base class's Completed event to this
 * class's own subscribers. Show loads InChsStoragedReport.rpt, applies the configured printer, and
 * passes the title and both dates as report parameters. It then fills the document from
 * InChsStorageHistory joined to MdcChsInVouchers and hands it to the base class for display.
 * Subscribers receive progress values 10, 20, 30, 40, 50, 55, 70 and 100 in that order.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class InChsStorageReport : ReportBase
    {
        /// <summary>
        /// Backing delegate for Completed. Show invokes it directly, so at least one handler must
        /// be attached before Show runs.
        /// </summary>
        private CompleteHandler OnCompleted;
        private string strTitle;
        private GroupBox paramGPBControl;

        public override event CompleteHandler Completed
        {
            add
            {
                this.OnCompleted += value;
            }
            remove
            {
                this.OnCompleted -= value;
            }
        }

        /// <summary>
        /// Subscribing Completing to base.Completed means progress raised by the base
        /// implementation reaches the same handlers that Show reports to.
        /// </summary>
        public InChsStorageReport()
        {
            this.strTitle = "中药入库验收记录";

            /****参数初始化值开始****/
            this.paramGPBControl = base.GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            /****参数初始化值结束****/

            base.Completed += new CompleteHandler(this.Completing);
        }

        #region 属性

        public override string Title
        {
            get
            {
                return strTitle;
            }
        }

        public override GroupBox ParametControl
        {
            get
            {
                return paramGPBControl;
            }

            // A replacement group box must hold DateTimePicker controls named dtpStart and dtpEnd,
            // because Show looks them up by name and casts them.
            set
            {
                paramGPBControl = value;
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.药品管理;
            }
        }
        #endregion

        #region 运行进度条事件
        private void Completing(int present)
        {
            OnCompleted(present);
        }
        #endregion
        #region Show
        public override void Show()
        {
            this.OnCompleted(10);

            this.CurReportViewer = new CrystalReportViewer();
            this.CurReportDocument = new ReportDocument();

            this.OnCompleted(20);
            //载入报表
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "InChsStoragedReport.rpt");
            //报表显示控件的属性设置。
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            //设置报表的数据源
            this.CurReportViewer.ReportSource = this.CurReportDocument;

            this.OnCompleted(30);
            /****在报表上显示当前用户信息开始****/
            base.ConnectReports(this.CurReportDocument);
            /****在报表上显示当前用户信息结束****/
            /****报表传参开始****/
            ParameterFields ccuParameterFields = this.CurReportViewer.ParameterFieldInfo;

            // Print options change only when the configured printer differs from the
            // default-printer marker string. The paper size is the configured A4 raw kind cast to
            // Crystal's PaperSize enum.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;

            }
            this.OnCompleted(40);

            ParameterValues pvClCollection = new ParameterValues();

            ParameterDiscreteValue pdvReportTitle = new ParameterDiscreteValue();
            pdvReportTitle.Value = this.Title;
            ParameterDiscreteValue pdvBeginData = new ParameterDiscreteValue();
            this.OnCompleted(50);
            // The displayed dates use the yyyy年MM月dd日 pattern. The query below formats the same
            // pickers with the default ToString. Both go through .Date first, so any time of day
            // is dropped.
            pdvBeginData.Value = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue pdvEndData = new ParameterDiscreteValue();
            pdvEndData.Value = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString("yyyy年MM月dd日");

           
            // These keys must match parameter fields defined in the loaded .rpt file. Each
            // receives one discrete value.
            ccuParameterFields["ReportTitle"].CurrentValues.Add(pdvReportTitle);
            ccuParameterFields["@StartDate"].CurrentValues.Add(pdvBeginData);
            ccuParameterFields["@EndDate"].CurrentValues.Add(pdvEndData);
            /****报表传参结束****/
            this.OnCompleted(55);
            //加载报表数据源

            this.CurReportDocument.SetDataSource(
                SQLHelper.ExecuteDataTable(string.Format(
                @"
               SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=TypeCode)) as Type,
                (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory, 
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=ProductionAreaCode)) as ProductionArea,  
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory , 
            
              iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,                   
              ChsMdcID as BarCode,Name,[Count],Standards,ProductionFactoryCode  ,BatchNumber,Worker, InStorageDate,Worker   ,InWorker    
                FROM InChsStorageHistory ,MdcChsInVouchers where  InChsStorageHistory.InStorageID=MdcChsInVouchers.ID  and ChsMdcID not like '%*'  and InStorageDate >=cdate('{0}') and InStorageDate<=cdate('{1}') 
             ",((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString(),
                                ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString())
                              ));

            // The query above keeps only rows whose ChsMdcID does not end in '*'.
            // ScrapsMdcChsReport selects exactly the complement from the same table. Both date
            // bounds are midnight, so the end bound matches the end day only at its first instant.
            // Each BaseInfo subquery maps a code to its Name. EffectiveDate becomes an empty
            // string when it formats as 1753-01-01 and its text form otherwise.
            this.OnCompleted(70);

            /****显示报表****/
            base.ShowReport();

            this.OnCompleted(100);
        }
        #endregion
    }
}
