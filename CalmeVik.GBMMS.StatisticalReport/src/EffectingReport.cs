/*
 * Builds a Crystal report of stock batches whose EffectiveDate falls between today and a number of
 * days ahead chosen in a NumericUpDown. The constructor builds the parameter GroupBox from
 * SysDispositionFCD.EffectiveDay and forwards the base class's progress to this class's Completed
 * subscribers. Show loads the A4 .rpt file and applies printer settings. It then connects the
 * report, fills the title and day parameters, queries MdcRoom joined to MdcBatch through SQLHelper
 * and binds the table, raising progress from 10 to 100 along the way.
 */
using System;
using CalmeVik.GBMMS.StatisticalReport.Common;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 近效期药品汇总表
    /// </summary>
    public class EffectingReport : ReportBase
    {
        /// <summary>
        /// Holds the subscribers added through the overridden Completed event. Completing invokes
        /// it directly, so a handler must be attached before Show runs or the base class raises
        /// progress.
        /// </summary>
        private CompleteHandler completedHandler;
        public override event CompleteHandler Completed
        {
            add { completedHandler += value; }
            remove { completedHandler -= value; }
        }
        public EffectingReport()
        {
            paramGPBControl = base.GetParametDay(SysDispositionFCD.EffectiveDay);
            // Passes progress raised by the base class on to this class's subscribers, which the
            // overridden event keeps separately in completedHandler.
            base.Completed += new CompleteHandler(Completing);
        }

        private string strTitle = "近效期药品表";
        public override string Title
        {
            get { return strTitle; }
        }

        private GroupBox paramGPBControl;
        /// <summary>
        /// Show reads a NumericUpDown named numDay from this group box, so any replacement assigned
        /// here must contain one under that name.
        /// </summary>
        public override GroupBox ParametControl
        {
            get
            {
                return paramGPBControl;
            }
            set
            {
                paramGPBControl = value;
            }
        }

        public override CalmeVik.GBMMS.StatisticalReport.Common.ReportType Type
        {
            get
            {
                return ReportType.Total;
            }
        }

        /// <summary>
        /// Raises a progress value to subscribers. Show passes rising steps from 10 to 100.
        /// </summary>
        private void Completing(int present)
        {
            completedHandler(present);
        }

        public override void Show()
        {
            Completing(10);

            this.CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

            Completing(20);

            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "MdcEffectingReport.rpt");

            #region 打印设置

            // A printer other than the default label in SysDispositionFCD overrides the report's
            // printer and sets its paper size from the stored A4 raw kind. Otherwise the .rpt
            // file's own print options stay in effect.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;
            #endregion
            Completing(30);

            //设置链接，避免参数错误
            ConnectReports(CurReportDocument);

            // Read after ReportSource is set, so the viewer exposes the loaded report's
            // parameters. ReportTitle and @Day must be defined in MdcEffectingReport.rpt.
            ParameterFields fields = CurReportViewer.ParameterFieldInfo;

            Completing(40);
            //参数值
            ParameterValues paramValues = new ParameterValues();
            ParameterDiscreteValue paramTitle = new ParameterDiscreteValue();
            paramTitle.Value = Title;

            ParameterDiscreteValue paramDay = new ParameterDiscreteValue();

            Completing(50);
            // The cast fails if the control is not a NumericUpDown. If no numDay control exists,
            // the lookup yields null and the next line fails.
            NumericUpDown nupDay = (NumericUpDown)paramGPBControl.Controls["numDay"];

            paramDay.Value = nupDay.Value;

            fields["ReportTitle"].CurrentValues.Add(paramTitle);
            fields["@Day"].CurrentValues.Add(paramDay);
            Completing(55);

            string strEnd;
            // End of the window is today's date plus the chosen days. For example, numDay 30 gives
            // the date 30 days from today. Convert.ToInt32 rounds any fraction in the decimal
            // value.
            strEnd = (DateTime.Now.Date).AddDays(Convert.ToInt32(nupDay.Value)).ToString("yyyy-MM-dd");

            // Both bounds are inclusive and passed as yyyy-MM-dd text for cdate, and only batches
            // with Count above zero are kept. Each BaseInfo subquery turns a code column into its
            // Name. A date that formats as 1753-01-01 comes back as an empty string instead of the
            // date text.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@" select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm, 
                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as ProductionDate,
                                                 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate))  as EffectiveDate,
                                                 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,
                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,[Count]
                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <=cdate('{1}') and EffectiveDate>=cdate('{0}') and Count>0"
                                        , DateTime.Now.ToString("yyyy-MM-dd"), strEnd)));
            Completing(70);
            // Called only after SetDataSource, so the viewer renders the report with the queried
            // rows.
            ShowReport();
            Completing(100);
        }

    }
}
