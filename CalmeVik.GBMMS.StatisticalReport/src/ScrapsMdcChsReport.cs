/*
 * Builds and shows the split-packing record for decoction pieces and Chinese herbs, drawn from
 * InChsStorageHistory through a Crystal Reports document. The constructor prepares a group box
 * whose date pickers default to the last month and ties the base class's Completed event to this
 * class's subscribers. Show loads ScrapsMdcChsReport.rpt, applies printer settings, and sets the
 * title and formatted date parameters. It then loads the rows and passes everything to the base
 * class for display. Progress runs 10, 20, 30, 40, 50, 55, 70, 100.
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
    public class ScrapsMdcChsReport : ReportBase
    {
        /// <summary>
        /// Holds the handlers added through Completed. Show invokes it directly, so a handler must
        /// exist before Show is called.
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
        /// Chaining Completing onto base.Completed sends the base class's progress values to the
        /// same subscribers.
        /// </summary>
        public ScrapsMdcChsReport()
        {
            this.strTitle = "饮片（中药材）拆零记录表";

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

            // Replacing the group box requires DateTimePicker controls named dtpStart and dtpEnd
            // inside it, as Show reads both by name.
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
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "ScrapsMdcChsReport.rpt");
            // Only a non-default configured printer overrides the document's printer and paper
            // size.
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
            // The parameters show each date as yyyy年MM月dd日, while the query uses the default
            // ToString of the same midnight value.
            pdvBeginData.Value = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue pdvEndData = new ParameterDiscreteValue();
            pdvEndData.Value = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString("yyyy年MM月dd日");

           
            // The names must match the .rpt file's parameter fields. @StartDate and @EndDate carry
            // display text, not date values.
            ccuParameterFields["ReportTitle"].CurrentValues.Add(pdvReportTitle);
            ccuParameterFields["@StartDate"].CurrentValues.Add(pdvBeginData);
            ccuParameterFields["@EndDate"].CurrentValues.Add(pdvEndData);
            /****报表传参结束****/
            this.OnCompleted(55);
            //加载报表数据源

            this.CurReportDocument.SetDataSource(
                SQLHelper.ExecuteDataTable(string.Format(
                @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=ProductionAreaCode)) as ProductionArea,  
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory , 
               ChsMdcID,Name,[Count],Standards,InStorageDate,Worker ,InDate   
                FROM InChsStorageHistory  where ChsMdcID  like '%*'  and InDate >=cdate('{0}') and InDate<=cdate('{1}')"
                ,((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.Date.ToString(),
                                ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.Date.ToString())
                              ));

            // The query above keeps only ChsMdcID values ending in '*', which are the rows
            // InChsStorageReport excludes. It filters on InDate rather than InStorageDate,
            // inclusive at midnight on both ends. Its BaseInfo lookups use MdsType 'Z', and
            // EffectiveDate is not selected.
            this.OnCompleted(70);

            /****显示报表****/
            base.ShowReport();

            this.OnCompleted(100);
        }
        #endregion
    }
}
