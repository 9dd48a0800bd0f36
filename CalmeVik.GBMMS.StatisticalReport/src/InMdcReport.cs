/*
 * Builds the purchase record report for items in InStorageHistory over a date range taken from two
 * DateTimePickers, which default to the last month. The constructor sets the title and builds the
 * date GroupBox. It also subscribes to the base Completed event, so base progress reaches this
 * class's own subscribers. Show loads InMdcReport.rpt, sets printer options, connects the report
 * and fills the title and date parameters. It then binds the result of a two-branch UNION ALL
 * query and raises progress from 10 to 100.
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
    /// 药品购进记录
    /// </summary>
    public class InMdcReport : ReportBase
    {
        /// <summary>
        /// Backing delegate for the overridden Completed event. Completing calls it directly, so a
        /// subscriber must exist before Show or any forwarded base progress.
        /// </summary>
        private CompleteHandler completedHandler;
        public override event CompleteHandler Completed
        {
            add { completedHandler += value; }
            remove { completedHandler -= value; }
        }
        public InMdcReport()
        {
            strTitle = "药品购进记录";
            // Show looks up dtpStart and dtpEnd in this box, with one month before now and now as
            // the defaults.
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
            // Whatever box is assigned must still contain DateTimePickers named dtpStart and
            // dtpEnd, because Show casts them by name.
            set
            {
                paramGPBControl = value;
            }
        }

        public override CalmeVik.GBMMS.StatisticalReport.Common.ReportType Type
        {
            get
            {
                // Files this report under ReportType.Total.
                return ReportType.Total;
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

            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "InMdcReport.rpt");

            #region 打印设置

            // Only a printer choice other than the default label changes the printer name and
            // paper size. The paper size comes from the stored A4 raw kind.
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

            // Read after ReportSource is set. The names used below, ReportTitle, @StartDate and
            // @EndDate, must match parameters in InMdcReport.rpt.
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
            // The parameter values are display strings in the yyyy年MM月dd日 pattern. The SQL
            // receives the dates separately.
            paramStartDate.Value = dtpStart.Value.Date.ToString("yyyy年MM月dd日");

            paramEndDate.Value = dtpEnd.Value.Date.ToString("yyyy年MM月dd日");

            fields["ReportTitle"].CurrentValues.Add(paramTitle);
            fields["@StartDate"].CurrentValues.Add(paramStartDate);
            fields["@EndDate"].CurrentValues.Add(paramEndDate);

            Completing(55);

            // The first branch reads history rows by InStorageDate, keeping only those whose
            // InStorageID has exactly 11 characters. The second joins MdcInVouchers on
            // InStorageID, filters on VoucherDate and returns it under the InStorageDate alias, so
            // both branches share one column list. Each branch skips BarCodes ending in an
            // asterisk, and BaseInfo subqueries turn codes into names. An EffectiveDate that
            // formats as 1753-01-01 becomes an empty string. The ORDER BY on InStorageDate is
            // written inside the parenthesised second branch. Dates reach cdate in the current
            // culture's default format, and both bounds are inclusive.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,  
              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory ,                                                                                                                                 
              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm  ,  
              iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,              
               BarCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,[Count] ,BatchNumber,Worker ,InStorageDate     
                FROM InStorageHistory  where BarCode not like '%*' and InStorageDate >=cdate('{0}') and InStorageDate<=cdate('{1}') and   len(InStorageID)=11
              union all
               (SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,  
              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory ,                                                                                                                                 
              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm  ,  
              iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,              
               BarCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,[Count] ,BatchNumber,Worker ,VoucherDate as InStorageDate     
                FROM InStorageHistory,MdcInVouchers  where  InStorageHistory.InStorageID=MdcInVouchers.ID  and BarCode not like '%*' and VoucherDate >=cdate('{0}') and VoucherDate<=cdate('{1}') order by InStorageDate)",
                                                                                                                                   dtpStart.Value.Date, dtpEnd.Value.Date
                                                        )));
            Completing(70);
            // Displays the report only after the data source is set, then progress reaches 100.
            ShowReport();
            Completing(100);
        }

    }
}
