/*
 * Produces purchase totals per day and supplier for a date range, optionally limited to one
 * supplier. The constructor builds a panel with start and end pickers and a supplier combo box,
 * and forwards the base class's Completed notifications to this class's subscribers. Show loads a
 * Crystal Reports template, applies the configured printer and paper size, and fills the title and
 * date parameters. It then unions two sources of stock-in history rows, groups them by date and
 * supplier and binds the summed amounts as the data source, reporting progress from 0 to 100.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class MdcPurchaseSumReport : ReportBase
    {
        /// <summary>
        /// Subscriber list for Completed, invoked directly by Show and Completing, so a handler
        /// must be attached before either runs.
        /// </summary>
        private CompleteHandler completedHandler;

        public override event CompleteHandler Completed
        {
            // The combined delegate is stored only if the field is unchanged since it was read;
            // otherwise CompareExchange returns the newer list and the loop retries.
            add
            {
                CompleteHandler handler2;
                CompleteHandler completed = this.completedHandler;
                do
                {
                    handler2 = completed;
                    CompleteHandler handler3 = (CompleteHandler)Delegate.Combine(handler2, value);
                    completed = Interlocked.CompareExchange<CompleteHandler>(ref this.completedHandler, handler3, handler2);
                }
                while (completed != handler2);
            }
            remove
            {
                CompleteHandler handler2;
                CompleteHandler completed = this.completedHandler;
                do
                {
                    handler2 = completed;
                    CompleteHandler handler3 = (CompleteHandler)Delegate.Remove(handler2, value);
                    completed = Interlocked.CompareExchange<CompleteHandler>(ref this.completedHandler, handler3, handler2);
                }
                while (completed != handler2);
            }
        }
        public MdcPurchaseSumReport()
        {
            this.strTitle = "药品供应采购统计报表";
            // Show reads dtpStart, dtpEnd and cboType from this panel by name.
            this.paramGPBControl = base.GetParametMdsSupplyFactoryDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            base.Completed += new CompleteHandler(this.Completing);
        }

        public override string Title
        {
            get
            {
                return strTitle;
            }
        }
        public override System.Windows.Forms.GroupBox ParametControl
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
            get
            {
                return ReportType.采购报表;
            }
        }
        private void Completing(int present)
        {
            this.completedHandler(present);
        }

        public override void Show()
        {
            this.completedHandler(0);
            base.CurReportViewer = new CrystalReportViewer();
            base.CurReportDocument = new ReportDocument();

            this.completedHandler(10);
            base.CurReportDocument.Load(base.GetReportPath(Report_PaperSize.A5_) + "PurchaseSumReport.rpt");

            base.CurReportViewer.ShowGroupTreeButton = false;
            base.CurReportViewer.DisplayGroupTree = false;

            base.CurReportViewer.ReportSource = base.CurReportDocument;


            this.completedHandler(20);
            ParameterFields fields = base.CurReportViewer.ParameterFieldInfo;
            base.ConnectReports(base.CurReportDocument);

            // The printer override depends on the printer setting alone. Paper size is applied
            // whenever A4_RawKind is not negative, even when the default printer is kept.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {

                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
            }
            if (SysDispositionFCD.A4_RawKind > -1)
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;

            this.completedHandler(30);
            CrystalDecisions.Shared.ParameterValues parameterValues = new CrystalDecisions.Shared.ParameterValues();
            ParameterDiscreteValue titleValue = new ParameterDiscreteValue();
            titleValue.Value = this.Title;

            ParameterDiscreteValue startDateValue = new ParameterDiscreteValue();
            DateTime start = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            startDateValue.Value = start.Date.ToString("yyyy年MM月dd日");

            ParameterDiscreteValue endDateValue = new ParameterDiscreteValue();
            this.completedHandler(40);
            DateTime end = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            endDateValue.Value = end.Date.ToString("yyyy年MM月dd日");

            ComboBox cboSupplyFactory = ((ComboBox)paramGPBControl.Controls["cboType"]);
            // SelectedItem must be a Bind, or reading Code below throws. An empty Code means all
            // suppliers.
            Bind SupplyFactory = cboSupplyFactory.SelectedItem as Bind;

            string strWhereBySupplyFactory = "";
            OleDbParameter[] parameters = null;
            if (!SupplyFactory.Code.Equals(""))
            {
                strWhereBySupplyFactory = " and InStorageHistory.SupplyFactoryCode=? ";
                // The filter text is substituted for {2} in both branches of the union, which
                // gives two ? placeholders. OLE DB binds them by position, so the same code is
                // supplied twice.
                parameters = new OleDbParameter[] { new OleDbParameter("@SupplyFactoryCode1", SupplyFactory.Code), new OleDbParameter("@SupplyFactoryCode2", SupplyFactory.Code) };
            }

            fields["ReportTitle"].CurrentValues.Add(titleValue);
            fields["@StartDate"].CurrentValues.Add(startDateValue);
            fields["@EndDate"].CurrentValues.Add(endDateValue);
            this.completedHandler(50);

            // The first branch takes history rows directly, dated by InStorageDate and limited to
            // 11-character InStorageIDs. The second takes rows whose InStorageID matches an
            // MdcInVouchers ID, dated by VoucherDate. Both drop barcodes ending in *. Rows are
            // grouped by that date and SupplyFactoryCode, and InSum adds Price*Count: Count 5 at
            // Price 4 plus Count 3 at Price 10 give 50. The supplier name comes from BaseInfo
            // under MdsType X and NodeType GY.
            string strSql = @"SELECT  (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode))as SupplyFactory , SupplyFactoryCode,InsertDate as VoucherDate ,  sum(Price*[Count]) as InSum FROM (
                                select InStorageHistory.* ,InStorageDate as InsertDate from InStorageHistory where  BarCode not like '%*' and InStorageDate>=cdate('{0}') and InStorageDate<=cdate('{1}') and len(InStorageID)=11 {2} UNION all
                                select InStorageHistory.* ,VoucherDate as InsertDate from MdcInVouchers,InStorageHistory where MdcInVouchers.ID=InStorageHistory.InStorageID  and  BarCode not like '%*' and   VoucherDate>=cdate('{0}') and VoucherDate<=cdate('{1}') {2}) tempInStorageHistory group by InsertDate,SupplyFactoryCode order by InsertDate";


            // The bounds are the picked days at midnight, turned into text by the current
            // culture's ToString and parsed back by cdate inside the SQL.
            DataTable dt = SQLHelper.ExecuteDataTable(
                string.Format(strSql, start.Date.ToString(), end.Date.ToString(),strWhereBySupplyFactory),parameters);

            CurReportDocument.SetDataSource(dt);


            this.completedHandler(75);
            // Display is left to the base class once the data source is bound; 100 is reported
            // only after it returns.
            base.ShowReport();
            this.completedHandler(100);
        }

        string strTitle;
        GroupBox paramGPBControl;
    }
}
