/*
 * Builds and shows a Crystal Reports outbound-by-type report over RetailChs sales records. The
 * constructor creates a parameter panel with start and end dates, defaulting to the month ending
 * now, and an out-type choice; Show later reads that panel. Show loads the .rpt layout and applies
 * the configured printer. It binds the viewer, fills the title, date, type-name and company report
 * parameters, and runs an OleDb query filtered by the chosen type and date range. The result table
 * becomes the report's data source before display. Progress percentages from 0 to 100 are raised
 * through Completed, and progress raised by the base class is forwarded to the same subscribers.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.StatisticalReport.Common;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class OutMdcChsStorageTypeReport : ReportBase
    {
        #region field
        /// <summary>
        /// Backing delegate for the overridden Completed event; Show and Completing invoke it
        /// directly to report progress.
        /// </summary>
        private CompleteHandler completedHandler;
        private string strTitle;
        private GroupBox paramGPBControl;
        #endregion

        #region event

        /// <summary>
        /// Keeps its own subscriber list instead of the base one; the constructor subscribes
        /// Completing to the base event so progress raised there also reaches these subscribers.
        /// </summary>
        public override event CompleteHandler Completed
        {
            add
            {
                // Lock-free add: combine onto a snapshot and publish it only if no other thread
                // replaced the field meanwhile, otherwise retry with the newer value.
                CompleteHandler tmp = this.completedHandler;
                CompleteHandler comparand;
                do
                {
                    comparand = tmp;
                    CompleteHandler value2 = (CompleteHandler)Delegate.Combine(comparand, value);
                    tmp = System.Threading.Interlocked.CompareExchange<CompleteHandler>(ref this.completedHandler, value2, comparand);
                }
                while ((tmp != comparand));
            }
            remove
            {
                // Same compare-and-retry loop as add, removing the handler instead.
                CompleteHandler tmp = this.completedHandler;
                CompleteHandler comparand;
                do
                {
                    comparand = tmp;
                    CompleteHandler value2 = (CompleteHandler)Delegate.Remove(comparand, value);
                    tmp = System.Threading.Interlocked.CompareExchange<CompleteHandler>(ref this.completedHandler, value2, comparand);
                }
                while ((tmp != comparand));
            }
        }
        #endregion
        public OutMdcChsStorageTypeReport()
		{
			strTitle="中药出库类型报表";
            // Show looks up children named dtpStart, dtpEnd and cboType in this panel and casts
            // them, so whatever panel is used must contain those controls.
            paramGPBControl = GetParametOutTypeDate(System.DateTime.Now.AddMonths(-1), System.DateTime.Now);
			// Relays progress raised by the base class into this class's own Completed
			// subscribers.
			base.Completed+=new CompleteHandler(this.Completing);
		}
        #region Property

        public override String Title
        {
            get { return strTitle; }
        }

        public override GroupBox ParametControl
        {
            get { return paramGPBControl; }
            // Settable, so Show reads whichever panel is current when it runs, not necessarily the
            // one built in the constructor.
            set { paramGPBControl = value; }
        }

        public override Common.ReportType Type
        {
            get { return ReportType.中药出库类型报表; }
        }
        #endregion
        private void Completing(int present)
        {
            completedHandler.Invoke(present);
        }
		public override void Show()
		{
            this.completedHandler.Invoke(0);
            this.CurReportViewer = new CrystalReportViewer();
            this.CurReportDocument = new ReportDocument(); ;
            this.completedHandler.Invoke(10);
            // Only the page layout comes from the A4 report folder; the rows come later from
            // SetDataSource.
            this.CurReportDocument.Load(this.GetReportPath(Report_PaperSize.A4) + "OutMdcChsStorageTypeReport.rpt");

        #region 打印机设置
            // A configured printer name overrides the layout's printer and paper size; the
            // default-printer text leaves the stored print options alone.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
        #endregion

            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            // Parameter values below are added to the viewer's ParameterFieldInfo, not to the
            // document, so the viewer must already point at this document.
            this.CurReportViewer.ReportSource = this.CurReportDocument;
            this.completedHandler.Invoke(20);
            ParameterFields info = this.CurReportViewer.ParameterFieldInfo;
            //打印连接方式
            this.ConnectReports(this.CurReportDocument);
            this.completedHandler.Invoke(30);
            ParameterValues collection = new ParameterValues();
            ParameterDiscreteValue titleValue = new ParameterDiscreteValue();
            titleValue.Value = Title;
            ParameterDiscreteValue startDateValue = new ParameterDiscreteValue();
            // Each picked date is used twice: as year-month-day text for the report header, and
            // truncated to midnight as a query bound.
            DateTime dt=((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            startDateValue.Value = dt.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue endDateValue = new ParameterDiscreteValue();
            this.completedHandler.Invoke(40);
            DateTime dtEnd=((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            endDateValue.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue outTypeCodeValue = new ParameterDiscreteValue();
            // The selected item is expected to be a Bind whose Code ends in the two-character type
            // code. For example, a Code ending in 05 yields 05, giving the LIKE pattern CZ05%
            // below. A Code shorter than two characters makes Substring throw.
            Bind b = ((ComboBox)paramGPBControl.Controls["cboType"]).SelectedItem as Bind;
            outTypeCodeValue.Value = b.Code.Substring(b.Code.Length - 2, 2);

            ParameterDiscreteValue outTypeNameValue = new ParameterDiscreteValue();
            outTypeNameValue.Value = b.Name;
            // These names must match parameter fields defined in the loaded .rpt, since the
            // indexer looks them up by name.
            info["ReportTitle"].CurrentValues.Add(titleValue);
            info["@StartDate"].CurrentValues.Add(startDateValue);
            info["@EndDate"].CurrentValues.Add(endDateValue);
            info["OutTypeName"].CurrentValues.Add(outTypeNameValue);
            this.completedHandler.Invoke(50);
            ParameterDiscreteValue companyValue = new ParameterDiscreteValue();
            companyValue.Value = this.CompanyName;
            info["Company"].CurrentValues.Add(companyValue);
            // Each scalar subquery turns a code into its BaseInfo name by MdsType and NodeType.
            // OutStorageName rebuilds a storage code from the third and fourth characters of
            // Consumption.ID, so an ID starting CZ05 looks up code 000005. RealPay and Cost are
            // quantity times out price and in price. The WHERE test on Consumption.ID drops rows
            // for which the left join found no consumption.
            string strSql = @" SELECT distinct (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+mid(Consumption.ID,3,2))) as OutStorageName,
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea, 
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,     
                                                  Consumption.ID, RetailChs.InStorageDate, RetailChs.ConsumptionID, 
                                                  OutContactShop.ContactShopCode, Consumption.Worker, 
                                                  RetailChs.[Count], RetailChs.ChsMdcID, RetailChs.InPrice, 
                                                  RetailChs.OutPrice, RetailChs.RetailDate, InChsStorageHistory.Name, 
                                                  InChsStorageHistory.TypeCode, InChsStorageHistory.Standards,RetailChs.[Count]*RetailChs.OutPrice as RealPay,RetailChs.[Count]*RetailChs.InPrice as Cost
                                             FROM (((OutContactShop RIGHT OUTER JOIN
                                                  RetailChs ON 
                                                  OutContactShop.ConsumptionID = RetailChs.ConsumptionID) LEFT OUTER JOIN
                                                  InChsStorageHistory ON 
                                                  RetailChs.ChsMdcID = InChsStorageHistory.ChsMdcID AND 
                                                  RetailChs.InStorageDate = InChsStorageHistory.InStorageDate) LEFT OUTER JOIN
                                                  Consumption ON RetailChs.ConsumptionID = Consumption.ID)
                                                   WHERE (Consumption.ID LIKE ? and RetailDate>=? and RetailDate<=? ) order by RetailChs.RetailDate desc,RetailChs.ConsumptionID";
            // OleDb binds ? placeholders by position, so this array must stay in the order ID
            // pattern, start date, end date. Both date bounds are compared inclusively.
            OleDbParameter[] sqlParams = new OleDbParameter[]
            {
                new OleDbParameter("@ID", "CZ" + outTypeCodeValue.Value.ToString() + "%"),
                new OleDbParameter("@StartDate", dt.Date),
                new OleDbParameter("@EndDate", dtEnd.Date)
            };
            // The returned table replaces the layout's own database query as the report's data.
            System.Data.DataTable dtMdcInfo = SQLHelper.ExecuteDataTable(strSql, sqlParams);
            this.CurReportDocument.SetDataSource(dtMdcInfo);
            this.completedHandler.Invoke(75);
            // Displayed only after every parameter and the data source are set.
            this.ShowReport();
            this.completedHandler.Invoke(100);
        }
    }
}
