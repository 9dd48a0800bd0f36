/*
 * Builds a purchase record report from InChsStorageHistory over a date range picked in two
 * DateTimePickers, which default to the last month. The constructor sets the title, builds the
 * date GroupBox and forwards base progress to this class's Completed subscribers. Show loads
 * InMdcChsReport.rpt, applies printer settings, connects the report and fills the title and date
 * parameters. It then runs a two-branch UNION ALL query and binds the result, reporting progress
 * from 10 to 100.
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
    /// 饮片（中药材）购进记录
    /// </summary>
    public class InMdcChsReport : ReportBase
    {
        /// <summary>
        /// Subscribers stored by the overridden Completed event. Completing invokes it directly, so
        /// a handler must be attached before any progress is raised.
        /// </summary>
        private CompleteHandler completedHandler;
        public override event CompleteHandler Completed
        {
            add { completedHandler += value; }
            remove { completedHandler -= value; }
        }
        public InMdcChsReport()
        {
            // The title is set here and later passed to the report as its ReportTitle parameter.
            strTitle = "饮片（中药材）购进记录";
            // The default range runs from one month before now to now. Show reads the pickers
            // named dtpStart and dtpEnd from this box.
            paramGPBControl = base.GetParametDate(System.DateTime.Now.AddMonths(-1), System.DateTime.Now);
            base.Completed += new CompleteHandler(Completing);
        }

        private string strTitle;
        public override string Title
        {
            get { return strTitle; }
        }

        private GroupBox paramGPBControl;
        public override GroupBox ParametControl
        {
            get
            {
                return paramGPBControl;
            }
            // A replacement box must hold DateTimePickers named dtpStart and dtpEnd, or the casts
            // in Show fail.
            set
            {
                paramGPBControl = value;
            }
        }

        public override CalmeVik.GBMMS.StatisticalReport.Common.ReportType Type
        {
            get
            {
                // Files this report under ReportType.Chs.
                return ReportType.Chs;
            }
        }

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

            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "InMdcChsReport.rpt");

            #region 打印设置
           
            // A non-default printer choice overrides the printer name and sets the paper size from
            // the stored A4 raw kind.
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

            // Taken after ReportSource is assigned, so ReportTitle, @StartDate and @EndDate must
            // exist in the loaded .rpt file.
            ParameterFields fields = CurReportViewer.ParameterFieldInfo;

            Completing(40);
            //参数值
            ParameterValues paramValues = new ParameterValues();
            ParameterDiscreteValue paramTitle = new ParameterDiscreteValue();
            paramTitle.Value = Title;

            ParameterDiscreteValue paramStartDate = new ParameterDiscreteValue();
            ParameterDiscreteValue paramEndDate = new ParameterDiscreteValue();

            Completing(50);
            DateTimePicker dtpStart = (DateTimePicker)paramGPBControl.Controls["dtpStart"];
            DateTimePicker dtpEnd = (DateTimePicker)paramGPBControl.Controls["dtpEnd"];
            // The report parameters get display text in the yyyy年MM月dd日 pattern, which is separate
            // from the values placed into the SQL below.
            paramStartDate.Value = dtpStart.Value.Date.ToString("yyyy年MM月dd日");

            paramEndDate.Value = dtpEnd.Value.Date.ToString("yyyy年MM月dd日");

            fields["ReportTitle"].CurrentValues.Add(paramTitle);
            fields["@StartDate"].CurrentValues.Add(paramStartDate);
            fields["@EndDate"].CurrentValues.Add(paramEndDate);


            Completing(55);

            // The first branch takes history rows by InStorageDate whose InStorageID is exactly 11
            // characters long. The second joins MdcChsInVouchers on InStorageID, filters on
            // VoucherDate and reports that date as InStorageDate. Both branches skip ChsMdcID
            // values ending in an asterisk, and UNION ALL appends them without removing
            // duplicates. The bounds are the pickers' midnight values, formatted by string.Format
            // in the current culture's default pattern before cdate parses them, and both bounds
            // are inclusive.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=ProductionAreaCode)) as ProductionArea,  
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory , 
               ChsMdcID,Name,[Count],Standards,InStorageDate,Worker    
                FROM InChsStorageHistory  where ChsMdcID not like '%*'  and InStorageDate >=cdate('{0}') and InStorageDate<=cdate('{1}') and   len(InStorageID)=11
              union all
               SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=ProductionAreaCode)) as ProductionArea,  
              (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory , 
               ChsMdcID,Name,[Count],Standards,VoucherDate as InStorageDate,Worker    
                FROM InChsStorageHistory ,MdcChsInVouchers where  InChsStorageHistory.InStorageID=MdcChsInVouchers.ID  and ChsMdcID not like '%*'  and VoucherDate >=cdate('{0}') and VoucherDate<=cdate('{1}') 
             ",
                dtpStart.Value.Date, dtpEnd.Value.Date
                                                        )));
            Completing(70);
            // Runs only once the data source is bound, then progress is closed at 100.
            ShowReport();
            Completing(100);
        }

    }
}
