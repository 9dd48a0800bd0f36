/*
 * Produces a Crystal Reports viewer that lists MdcChsMaintenance records, joined to their
 * MdcChsRoom items, for a date range the user picks. The constructor builds the date group box and
 * relays the base class's progress event. Show then loads the .rpt layout and applies printer
 * settings. It fills the ReportTitle and date parameters from the box's pickers, runs one query
 * into a DataTable, binds it and calls ShowReport. Progress percentages from 0 to 100 go to
 * Completed subscribers along the way, so a handler must be attached before Show runs.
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
    public class MdcChsMaintenanceReport : ReportBase
    {
        /// <summary>
        /// Backing delegate for Completed; Show and Completing invoke it directly with no null
        /// check, so it needs at least one subscriber by then.
        /// </summary>
        private CompleteHandler _OnCompleted;

        private string strTitle;

        /// <summary>
        /// Handlers are kept in this class's own delegate rather than on the base event, which is
        /// why the constructor wires base progress through Completing.
        /// </summary>
        public override event CompleteHandler Completed
        {
            add { _OnCompleted += value; }
            remove { _OnCompleted -= value; }
        }

        public MdcChsMaintenanceReport()
        {
            strTitle = "中药养护记录表";

            // The default range runs from one month back to the current moment; Show later looks
            // up the pickers named dtpStart and dtpEnd inside this box.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Progress raised through the base class's Completed event is forwarded to the
            // subscribers of this class's event.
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
        /// A box assigned through ParametControl replaces the default one, so it must also hold
        /// DateTimePicker controls named dtpStart and dtpEnd or Show fails when it casts them.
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
            
            // Progress starts at 0 and rises in steps until it reaches 100 once ShowReport
            // returns.
            _OnCompleted(0);


            // Every call creates a new viewer and document and overwrites whatever the base
            // properties held before.
            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();
			
            // After reporting 10, the layout file is loaded from the path GetReportPath gives for
            // the enum's zero value.
            _OnCompleted(10);
            //装载报表
            CurReportDocument.Load(GetReportPath((Report_PaperSize)0) + "MdcChsMaintenanceReport.rpt");
            //指定打印纸张


            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                // These settings apply only when the configured printer differs from the
                // default-printer marker string; then the printer name and the A4 raw paper kind
                // are written into the print options. Otherwise the document keeps its own print
                // setup.
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
            }


            // The group tree is hidden, and the viewer is bound to the document before its
            // parameter collection is read.
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;

            // obj refers to the viewer's parameter fields, and values added to it below are what
            // the report receives.
            _OnCompleted(20);
            //实际赋值给参数 赋值给当前对象        
            ParameterFields obj = CurReportViewer.ParameterFieldInfo;

            //连接数据源
            ConnectReports(CurReportDocument);

            _OnCompleted(30);
            ParameterValues parameterValues = new ParameterValues();
            ParameterDiscreteValue value = new ParameterDiscreteValue();
            value.Value = this.Title;

            ParameterDiscreteValue StartVlaue = new ParameterDiscreteValue();
            // Only the date part is used, formatted as display text: a four-digit year, then a
            // two-digit month and a two-digit day, each followed by its Chinese unit character.
            StartVlaue.Value = ((DateTimePicker)(paramGPBControl.Controls["dtpStart"])).Value.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue EndVlaue = new ParameterDiscreteValue();
            _OnCompleted(40);

            EndVlaue.Value = ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value.Date.ToString("yyyy年MM月dd日");
            // The names ReportTitle, @StartDate and @EndDate must match parameter fields defined
            // in the loaded .rpt.
            obj["ReportTitle"].CurrentValues.Add(value);
            obj["@StartDate"].CurrentValues.Add(StartVlaue);
            obj["@EndDate"].CurrentValues.Add(EndVlaue);
            _OnCompleted(50);


            // Access-style SQL (iif, IsNull, cdate, top) keeps rows where IsUnSell=0 and
            // MaintenanceDate lies between the two picker dates, ordered by TypeCode. Type, Unit,
            // ProductionArea and SupplyFactory are looked up as names in BaseInfo. Prices and
            // supplier come from the item's batch with the latest InStorageDate. Count sums all
            // its batches, and iif turns an empty sum into 0.
            DataTable table = SQLHelper.ExecuteDataTable(string.Format(
                                                      @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        
                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo]
                                                    FROM MdcChsMaintenance LEFT OUTER JOIN
                                               MdcChsRoom ON  MdcChsMaintenance.ChsMdcID =  MdcChsRoom.ID where IsUnSell=0 and MdcChsMaintenance.ChsMdcID not like '%*'  and   MaintenanceDate>=cdate('{0}') and MaintenanceDate<=cdate('{1}')  order by TypeCode", ((DateTimePicker)(paramGPBControl.Controls["dtpStart"])).Value.Date, ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value.Date));




            // The query result becomes the report's data, and ShowReport then displays it.
            CurReportDocument.SetDataSource(table);
            _OnCompleted(70); 
			
            ShowReport();
			_OnCompleted(100);
        }

    }
}
