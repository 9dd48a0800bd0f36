/*
 * Builds and shows the drug split-packing record from InStorageHistory through a Crystal Reports
 * document. The constructor makes a date-range group box defaulting to the last month and forwards
 * base-class progress to this class's Completed subscribers. Show loads ScrapsMdcReport.rpt, sets
 * the printer, and fills in title and date parameters. It then loads the matching rows and lets
 * the base class show the report. Subscribers see progress 10, 20, 30, 40, 50, 55, 70 and 100.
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
    public class ScrapsMdcReport : ReportBase
    {
        /// <summary>
        /// Delegate behind Completed. Show calls it directly, so it needs at least one subscriber
        /// before Show starts.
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
        /// The base event is wired to Completing so progress the base raises reaches this class's
        /// handlers as well.
        /// </summary>
        public ScrapsMdcReport()
        {
            this.strTitle = "药品拆零记录表";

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

            // Any group box set here must hold DateTimePicker controls named dtpStart and dtpEnd,
            // since Show casts them by those names.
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
            this.OnCompleted(10);

            this.CurReportViewer = new CrystalReportViewer();
            this.CurReportDocument = new ReportDocument();

            this.OnCompleted(20);
            //载入报表
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "ScrapsMdcReport.rpt");
            //报表显示控件的属性设置。
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                // Applied only when the configured printer is not the default marker. The A4 raw
                // kind integer is cast to Crystal's PaperSize.
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;

            }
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

    

                this.OnCompleted(40);

            ParameterValues pvClCollection = new ParameterValues();

            ParameterDiscreteValue pdvReportTitle = new ParameterDiscreteValue();
            pdvReportTitle.Value = this.Title;
            ParameterDiscreteValue pdvBeginData = new ParameterDiscreteValue();
            this.OnCompleted(50);
            // The two date parameters are display strings in yyyy年MM月dd日 form. The query builds
            // its own strings from the same pickers with default formatting.
            pdvBeginData.Value = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue pdvEndData = new ParameterDiscreteValue();
            pdvEndData.Value = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString("yyyy年MM月dd日");

         
            // Keys must match the parameter fields in ScrapsMdcReport.rpt.
            ccuParameterFields["ReportTitle"].CurrentValues.Add(pdvReportTitle);
            ccuParameterFields["@StartDate"].CurrentValues.Add(pdvBeginData);
            ccuParameterFields["@EndDate"].CurrentValues.Add(pdvEndData);
            /****报表传参结束****/
            this.OnCompleted(55);
            //加载报表数据源

            this.CurReportDocument.SetDataSource(
                SQLHelper.ExecuteDataTable(string.Format(
                @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,  
              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory ,                                                                                                                                 
              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm  ,  
              iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,              
               BarCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,[Count] ,BatchNumber,Worker ,InStorageDate ,InDate   
                FROM InStorageHistory  where BarCode like '%*' and InDate >=cdate('{0}') and InDate<=cdate('{1}')"
                ,((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString(),
                                ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString())
                              ));

            // The query above keeps InStorageHistory rows whose BarCode ends in '*' and whose
            // InDate lies between the two midnights inclusive. Code columns are turned into names
            // through BaseInfo with MdsType 'X', including the dosage-form code. EffectiveDate is
            // blanked when it formats as 1753-01-01 and kept as text otherwise.
            this.OnCompleted(70);

            /****显示报表****/
            base.ShowReport();

            this.OnCompleted(100);
        }
        #endregion
    }
}
