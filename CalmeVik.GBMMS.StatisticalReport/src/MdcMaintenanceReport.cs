/*
 * Builds a Crystal Reports viewer listing MdcMaintenance rows, joined by BarCode to their MdcRoom
 * items, within a user-selected date range. The constructor creates the date group box and
 * forwards base-class progress to this class's event. Show creates the viewer and document, loads
 * the layout, sets the printer and fills three report parameters from the box. It then queries the
 * rows, binds the table and calls ShowReport. Progress steps from 0 to 100 are sent to Completed
 * handlers, so at least one handler must be attached before Show is called.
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
    public class MdcMaintenanceReport : ReportBase
    {
        /// <summary>
        /// Holds the Completed handlers; it is invoked directly without a null check, so calling
        /// Show with no subscriber fails.
        /// </summary>
        private CompleteHandler _OnCompleted;

        private string strTitle;

        /// <summary>
        /// Custom accessors store handlers here instead of on the base event, so progress from the
        /// base reaches subscribers only through Completing.
        /// </summary>
        public override event CompleteHandler Completed
        {
            add { _OnCompleted += value; }
            remove { _OnCompleted -= value; }
        }

        public MdcMaintenanceReport()
        {
            strTitle = "药品养护记录表";

            // The date box defaults to one month before now through now; Show reads its dtpStart
            // and dtpEnd pickers by name.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Relays progress raised by the base class's Completed event to this report's own
            // subscribers.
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
        /// A replacement box set through ParametControl must contain DateTimePicker controls named
        /// dtpStart and dtpEnd, since Show casts them by those names.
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
            get { return ReportType.药品养护记录表; }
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
            // Progress begins at 0 and climbs through fixed steps to 100.
            _OnCompleted(0);


            // A new viewer and document replace any held from an earlier call.
            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();
            // Next, the layout is loaded from the folder GetReportPath returns for the enum's zero
            // value, and the file name must exist there.
            _OnCompleted(10);


            //装载报表
            CurReportDocument.Load(GetReportPath((Report_PaperSize)0) + "MdcMaintenanceReport.rpt");
            //指定打印纸张


            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                // This runs only when the configured printer is not the default-printer marker
                // string; then the printer name and the A4 raw paper kind override the layout's
                // print settings.
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
            }


            // The group tree is turned off and the document is attached to the viewer; the
            // parameter collection taken from the viewer next carries the values the report
            // receives.
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;

            _OnCompleted(20);

            //实际赋值给参数 赋值给当前对象        
            ParameterFields obj = CurReportViewer.ParameterFieldInfo;

            //连接数据源
            ConnectReports(CurReportDocument);
            _OnCompleted(30);

            ParameterValues parameterValues = new ParameterValues();
            ParameterDiscreteValue value = new ParameterDiscreteValue();
            // The title parameter gets the fixed title string.
            value.Value = this.Title;

            ParameterDiscreteValue StartVlaue = new ParameterDiscreteValue();
            // The start and end values are the picker dates without their time, formatted as
            // display text with the year, month and day each followed by its Chinese unit
            // character.
            StartVlaue.Value = ((DateTimePicker)(paramGPBControl.Controls["dtpStart"])).Value.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue EndVlaue = new ParameterDiscreteValue();
            _OnCompleted(40);

            EndVlaue.Value = ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value.Date.ToString("yyyy年MM月dd日");
            // ReportTitle, @StartDate and @EndDate must be parameter names defined in the loaded
            // .rpt.
            obj["ReportTitle"].CurrentValues.Add(value);
            obj["@StartDate"].CurrentValues.Add(StartVlaue);
            obj["@EndDate"].CurrentValues.Add(EndVlaue);
            _OnCompleted(50);


            // Access-style SQL keeps maintenance rows with IsUnSell=0 and MaintenanceDate between
            // the picker dates, ordered by TypeCode. Type, Unit, ProductionFactory, DrugForm and
            // SupplyFactory are resolved to names in BaseInfo. Supplier code, InStorageDate,
            // EffectiveDate and BatchNumber come from the batch for the same BarCode with the
            // latest InStorageDate. If that EffectiveDate formats to the fixed date in the query,
            // an empty string is returned instead of the date text. Count totals all batches, and
            // iif turns an empty sum into 0.
            DataTable table = SQLHelper.ExecuteDataTable(string.Format(
                                                      @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                    
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode                                                  
                                                        ,(SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm                                                      
                                                        ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber                                                       
                                                        ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],BatchNumber
                                                    FROM MdcMaintenance LEFT OUTER JOIN
                                               MdcRoom ON  MdcMaintenance.BarCode =  MdcRoom.BarCode where IsUnSell=0 and MdcMaintenance.BarCode not like '%*'  and   MaintenanceDate>=cdate('{0}') and MaintenanceDate<=cdate('{1}')  order by TypeCode", ((DateTimePicker)(paramGPBControl.Controls["dtpStart"])).Value.Date, ((DateTimePicker)(paramGPBControl.Controls["dtpEnd"])).Value.Date));




           
            // The DataTable is bound as the report's data before ShowReport displays it.
            CurReportDocument.SetDataSource(table);
            _OnCompleted(70);
            ShowReport();
            _OnCompleted(100);

        }

    }
}
