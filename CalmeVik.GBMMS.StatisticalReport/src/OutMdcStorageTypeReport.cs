/*
 * Builds and shows the Crystal Reports outbound-by-type report for ordinary Retail sales records.
 * It mirrors the RetailChs version but joins InStorageHistory by bar code and uses BaseInfo
 * entries with MdsType X. The constructor prepares a parameter panel with a date range, defaulting
 * to the month ending now, and an out-type choice. Show loads the layout, applies printer
 * settings, and fills the title, date, type and company report parameters from that panel. It then
 * queries sales whose consumption ID matches the CX prefix plus the chosen type within the date
 * range and feeds the table to the report. Progress goes out as percentages through Completed,
 * including progress the base class raises.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class OutMdcStorageTypeReport : ReportBase
    {
        #region field
        /// <summary>
        /// Subscribers of this class's Completed event, invoked directly at each progress step of
        /// Show.
        /// </summary>
        private CompleteHandler completedHandler;
        private string strTitle;
        private GroupBox paramGPBControl;
        #endregion

        #region event

        /// <summary>
        /// Overrides the base event with a separate delegate; Completing, hooked to the base event
        /// in the constructor, bridges the two.
        /// </summary>
        public override event CompleteHandler Completed
        {
            add
            {
                // Retries the combine until CompareExchange confirms no concurrent add or remove
                // changed the field between read and write.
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
                // Removal uses the same optimistic retry as add.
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
        public OutMdcStorageTypeReport()
		{
            strTitle = "药品出库类型报表";
            // The returned panel must hold controls named dtpStart, dtpEnd and cboType, because
            // Show finds them by those names and casts them.
            paramGPBControl = GetParametOutTypeDate(System.DateTime.Now.AddMonths(-1), System.DateTime.Now);
			// Base-class progress is passed on unchanged to this class's subscribers.
			base.Completed += new CompleteHandler(this.Completing);
		}
        #region Property

        public override string Title
        {
            get { return strTitle; }
        }

        public override GroupBox ParametControl
        {
            get { return paramGPBControl; }
            // A replaced panel is read by the next Show call, so it must keep the same child
            // control names.
            set { paramGPBControl = value; }
        }

        public override Common.ReportType Type
        {
            get { return ReportType.药品出库类型报表; }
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
            this.CurReportDocument = new ReportDocument();
            this.completedHandler.Invoke(10);
            // The layout supplies formatting only; the rows are injected later from the query.
            this.CurReportDocument.Load(this.GetReportPath(Report_PaperSize.A4) + "OutMdcStorageTypeReport.rpt");

        #region 打印机设置
            // A configured printer overrides both printer name and paper size; the default-printer
            // text keeps the layout's own settings.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                this.CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
        #endregion

            this.CurReportViewer.ShowGroupTreeButton = false;
            this.CurReportViewer.DisplayGroupTree = false;
            // The report parameters below are filled through the viewer's ParameterFieldInfo,
            // which belongs to the document bound here.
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
            // The start date appears as year-month-day text in the header and, as its midnight
            // value, as the lower query bound.
            DateTime dt=((DateTimePicker)this.paramGPBControl.Controls["dtpStart"]).Value;
            startDateValue.Value = dt.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue endDateValue = new ParameterDiscreteValue();
            this.completedHandler.Invoke(40);
            DateTime dtEnd=((DateTimePicker)this.paramGPBControl.Controls["dtpEnd"]).Value;
            endDateValue.Value = dtEnd.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue outTypeCodeValue = new ParameterDiscreteValue();
            // Takes the last two characters of the chosen Bind's Code as the type. For example, a
            // Code ending in 12 gives 12 and the pattern CX12%. Codes under two characters make
            // Substring throw.
            Bind b = ((ComboBox)paramGPBControl.Controls["cboType"]).SelectedItem as Bind;
            outTypeCodeValue.Value = b.Code.Substring(b.Code.Length - 2, 2);

            ParameterDiscreteValue outTypeNameValue = new ParameterDiscreteValue();
            outTypeNameValue.Value = b.Name;
            // Each name has to exist as a parameter field in the .rpt; lookups are by name.
            info["ReportTitle"].CurrentValues.Add(titleValue);
            info["@StartDate"].CurrentValues.Add(startDateValue);
            info["@EndDate"].CurrentValues.Add(endDateValue);
            info["OutTypeName"].CurrentValues.Add(outTypeNameValue);
            this.completedHandler.Invoke(50);
            ParameterDiscreteValue companyValue = new ParameterDiscreteValue();
            companyValue.Value = this.CompanyName;
            info["Company"].CurrentValues.Add(companyValue);
            // The scalar subqueries translate codes into BaseInfo names, and OutStorageName uses
            // the third and fourth characters of Consumption.ID, so CX12... maps to storage code
            // 000012. The unaliased subquery takes one Standards value for the row's bar code and
            // in-storage date. RealPay and Cost multiply the count by out and in price. Filtering
            // on Consumption.ID in WHERE removes rows with no matching consumption despite the
            // outer join.
            string strSql = @" SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+mid(Consumption.ID,3,2))) as OutStorageName,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,     
                                            (select top 1 Standards from  InStorageHistory where Retail.BarCode = InStorageHistory.BarCode AND Retail.InStorageDate = InStorageHistory.InStorageDate),
                                          Consumption.ID, Retail.BarCode, Retail.InStorageDate, 
                                          Retail.RetailDate, Retail.OutPrice, Retail.[Count], 
                                          InStorageHistory.TypeCode, InStorageHistory.Name, 
                                          InStorageHistory.LicenseTitle, 
                                           InStorageHistory.BatchNumber, 
                                          InStorageHistory.ProductionFactoryCode, 
                                          InStorageHistory.SupplyFactoryCode, Consumption.Worker, Retail.OutPrice* Retail.[Count] as RealPay,Retail.InPrice* Retail.[Count] as Cost,
                                          Retail.ConsumptionID, OutContactShop.ContactShopCode,Retail.InPrice
                                    FROM (((OutContactShop RIGHT OUTER JOIN      Retail ON 
                                          OutContactShop.ConsumptionID = Retail.ConsumptionID) LEFT OUTER JOIN
                                          Consumption ON   Retail.ConsumptionID = Consumption.ID) LEFT OUTER JOIN
                                          InStorageHistory ON Retail.BarCode = InStorageHistory.BarCode AND Retail.InStorageDate = InStorageHistory.InStorageDate )
                                           WHERE (Consumption.ID LIKE ? and RetailDate>=? and RetailDate<=? ) order by Retail.RetailDate desc,Consumption.ID";
            // Positional binding: OleDb ignores these names and fills ? in array order, so ID
            // pattern, start and end must stay in this sequence. Both bounds are inclusive.
            OleDbParameter[] sqlParams = new OleDbParameter[]
            {
                new OleDbParameter("@ID", "CX" + outTypeCodeValue.Value.ToString() + "%"),
                new OleDbParameter("@StartDate", dt.Date),
                new OleDbParameter("@EndDate", dtEnd.Date)
            };
            // The table returned here becomes the report's data source in place of its built-in
            // query.
            System.Data.DataTable dtMdcInfo = SQLHelper.ExecuteDataTable(strSql, sqlParams);
            this.CurReportDocument.SetDataSource(dtMdcInfo);
            this.completedHandler.Invoke(75);
            // Called last, once data and all parameters are in place.
            this.ShowReport();
            this.completedHandler.Invoke(100);
        }

    }

}
