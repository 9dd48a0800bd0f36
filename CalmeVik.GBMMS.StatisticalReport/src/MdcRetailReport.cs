/*
 * Builds and shows the drug sales record report in Crystal Reports for a chosen date range. The
 * constructor creates a parameter group box with start and end pickers defaulting to one month ago
 * and now. It also links the base class's Completed event to this class's subscribers. Show loads
 * MdcRetailReport.rpt, sets the printer if one is configured, and passes title and dates as
 * parameters. It then fills the document from Retail rows matched to InStorageHistory and lets the
 * base class display it. Progress is reported as 0, 10, 20, 30, 40, 50, 70 and 100.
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
    public class MdcRetailReport : ReportBase
    {
        /// <summary>
        /// Backing delegate for Completed. Because Show calls it without going through the event, a
        /// handler has to be attached before Show is called.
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
        /// Completing forwards every value the base class raises on its own Completed to this
        /// class's subscribers.
        /// </summary>
        public MdcRetailReport()
        {
            this.strTitle = "药品销售记录";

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

            // Show casts the controls named dtpStart and dtpEnd to DateTimePicker. Any group box
            // assigned here must contain both controls under those names.
            set
            {
                paramGPBControl = value;
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.药库管理;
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
            OnCompleted(0);
            this.CurReportViewer = new CrystalReportViewer();
            this.CurReportDocument = new ReportDocument();

            OnCompleted(10);
            //载入报表
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "MdcRetailReport.rpt");
            // When a specific printer is configured, the document is bound to it, and the A4 raw
            // kind is cast to Crystal's PaperSize for that printer.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;

            }
            //报表显示控件的属性设置。
            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            //设置报表的数据源
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            OnCompleted(20);
            /****报表传参开始****/
            ParameterFields ccuParameterFields = this.CurReportViewer.ParameterFieldInfo;
            /****在报表上显示当前用户信息开始****/
            base.ConnectReports(this.CurReportDocument);
            /****在报表上显示当前用户信息结束****/
            OnCompleted(30);

            ParameterValues pvClCollection = new ParameterValues();

            ParameterDiscreteValue pdvReportTitle = new ParameterDiscreteValue();
            pdvReportTitle.Value = this.Title;
            ParameterDiscreteValue pdvBeginData = new ParameterDiscreteValue();
            // Report parameters get the dates as yyyy年MM月dd日 text for display. The query later
            // uses each date's default ToString, both at midnight via .Date.
            pdvBeginData.Value = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue pdvEndData = new ParameterDiscreteValue();
            OnCompleted(40);
            pdvEndData.Value = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString("yyyy年MM月dd日");


            // Parameter keys must exist in MdcRetailReport.rpt with these exact names, including
            // the @ prefix on the two date fields.
            ccuParameterFields["ReportTitle"].CurrentValues.Add(pdvReportTitle);
            ccuParameterFields["@StartDate"].CurrentValues.Add(pdvBeginData);
            ccuParameterFields["@EndDate"].CurrentValues.Add(pdvEndData);
            /****报表传参结束****/
            OnCompleted(50);
            //加载报表数据源

            this.CurReportDocument.SetDataSource(
                SQLHelper.ExecuteDataTable(string.Format(
                @"select distinct Retail.*,
                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=TypeCode)) as Type,
                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,  
                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory ,                                                                                                                                 
                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm  , 
                                                   (select Worker from Consumption  where (ID=Retail.ConsumptionID)) as Worker,             
                                                    iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,                                                                
                                                    Name,LicenseTitle,BatchNumber,
                                                    (select top 1 Standards  from InStorageHistory where Retail.BarCode=InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate )  as Standards
                                     from Retail ,InStorageHistory where ConsumptionID like 'X%' and Retail.BarCode=InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') "
                , ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString(),
                                ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString())
                              ));
            // In the query above, Retail joins InStorageHistory on BarCode and InStorageDate.
            // DISTINCT collapses identical rows when several history rows match one sale.
            // Standards comes from the first such history row via top 1, and Worker from the
            // Consumption row whose ID is the sale's ConsumptionID. Only sales whose ConsumptionID
            // starts with X count. RetailDate is bounded inclusively by midnight of the start and
            // end days. Every BaseInfo lookup uses MdsType 'X'. EffectiveDate is blanked when it
            // formats as 1753-01-01.
            OnCompleted(70);
            /****显示报表****/
            base.ShowReport();
            OnCompleted(100);
        }
        #endregion
    }
}
