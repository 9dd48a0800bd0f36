/*
 * Builds a Crystal Reports viewer listing RetailChs sale rows in a user-chosen date range, each
 * matched to its InChsStorageHistory entry. The constructor creates the date group box and
 * forwards base-class progress to this class's event. Show loads the layout, applies printer
 * settings, connects the report and fills the title and date parameters. It then queries the rows,
 * binds the DataTable and calls ShowReport. Progress is reported to Completed handlers from 10 up
 * to 100, so a handler must be subscribed before Show runs.
 */
using System;

using System.Linq;
using System.Windows.Forms;
using System.Data;

using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.StatisticalReport.Common;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

using CrystalDecisions.Shared;


namespace CalmeVik.GBMMS.StatisticalReport
{
    public class MdcRetailChsReport : ReportBase
    {
        /// <summary>
        /// Completed handlers live here; Show calls it without a null check, so it must have a
        /// subscriber first.
        /// </summary>
        private CompleteHandler _OnCompleted;

        private string strTitle;

        public override event CompleteHandler Completed
        {
            add { _OnCompleted += value; }
            remove { _OnCompleted -= value; }
        }

        public MdcRetailChsReport()
        {
            strTitle = "中药销售记录";

            // The default range runs from one month back through now; Show later reads the
            // dtpStart and dtpEnd pickers from this box.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1),DateTime.Now);
            // Forwards progress raised through the base class's event to this class's subscribers.
            base.Completed += Completing;
        }

        public override string Title
        {
            get
            {
                return strTitle;
            }
        }


        /// <summary>
        /// A box assigned through ParametControl must keep DateTimePicker controls named dtpStart
        /// and dtpEnd for Show's casts.
        /// </summary>
        private GroupBox paramGPBControl;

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

        public override ReportType Type
        {
            get { return ReportType.中药养护记录表; }
        }

        /// <summary>
        /// 操作过程处理
        /// </summary>
        private void Completing(int present)
        {
            _OnCompleted(present);
        }

        public override void Show()
        {
            // Unlike the 0 start in the other reports, progress here begins at 10.
            _OnCompleted(10);


            // New viewer and document objects are created on each call; after progress 20 the
            // layout loads from the path GetReportPath gives for the enum's zero value.
            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();
            _OnCompleted(20);


            //装载报表
            CurReportDocument.Load(GetReportPath((Report_PaperSize)0) + "MdcRetailChsReport.rpt");
            //指定打印纸张


            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                // Applied only when the configured printer differs from the default-printer marker
                // string; the printer name and A4 raw paper kind then override the layout's
                // settings.
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
            }


            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;


            // Here ConnectReports runs before the viewer's parameter collection is read, and
            // values added to obj become the report's parameters.
            _OnCompleted(30);

            //连接数据源
            ConnectReports(CurReportDocument);



            //实际赋值给参数 赋值给当前对象        
            ParameterFields obj = CurReportViewer.ParameterFieldInfo;

            _OnCompleted(40);

            ParameterValues parameterValues = new ParameterValues();
            ParameterDiscreteValue value = new ParameterDiscreteValue();
            value.Value = this.Title;

            ParameterDiscreteValue StartVlaue = new ParameterDiscreteValue();
            _OnCompleted(50);

            // Start and end are sent as display text: the date part only, with the year, month and
            // day each followed by its Chinese unit character.
            StartVlaue.Value = ((DateTimePicker)(paramGPBControl.Controls["dtpStart"])).Value.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue EndVlaue = new ParameterDiscreteValue();
            EndVlaue.Value = ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value.Date.ToString("yyyy年MM月dd日");
            // These three names must match parameter fields defined in the loaded .rpt.
            obj["ReportTitle"].CurrentValues.Add(value);
            obj["@StartDate"].CurrentValues.Add(StartVlaue);
            obj["@EndDate"].CurrentValues.Add(EndVlaue);
            _OnCompleted(55);


            // Access-style SQL joins RetailChs to InChsStorageHistory on both ChsMdcID and
            // InStorageDate, keeps ConsumptionID values starting with Z and RetailDate between the
            // picker dates, and removes duplicate rows with distinct. Names for Type, Unit,
            // ProductionArea and SupplyFactory come from BaseInfo, and Worker comes from the
            // matching Consumption row. With no ORDER BY, row order is left to the database.
            DataTable table = SQLHelper.ExecuteDataTable(string.Format(
                                    @"select distinct RetailChs.*,
                                                  (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=TypeCode)) as Type,
                                                  (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                  (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=ProductionAreaCode)) as ProductionArea,  
                                                  (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory , 
                                                   (select Worker from Consumption  where (ID=RetailChs.ConsumptionID)) as Worker,  
                                                    Name,Standards 
                                     from RetailChs ,InChsStorageHistory where ConsumptionID like 'Z%' and RetailChs.ChsMdcID=InChsStorageHistory.ChsMdcID and  RetailChs.InStorageDate=InChsStorageHistory.InStorageDate   and RetailDate >=cdate('{0}') and RetailDate<=cdate('{1}')", ((DateTimePicker)(paramGPBControl.Controls["dtpStart"])).Value.Date, ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value.Date));

            // Binds the result as the report data, then ShowReport displays it and progress
            // reaches 100.
            CurReportDocument.SetDataSource(table);
            _OnCompleted(70);
            ShowReport();
            _OnCompleted(100);
        }




    }
}
