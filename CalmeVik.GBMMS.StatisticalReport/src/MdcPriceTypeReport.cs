/*
 * Builds a Crystal Reports summary of sales per bar code from the MdcRoom catalogue for one price
 * type over a date range. The constructor creates a parameter group box with start and end pickers
 * and a price-type combo box, and forwards base-class progress to this class's Completed event.
 * Show loads the layout, connects it through the base class, fills the title, date and price-type
 * parameters, aggregates Retail rows through SQLHelper and shows the result, raising progress
 * values after each stage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.StatisticalReport
{
    public class MdcPriceTypeReport : ReportBase
    {
        #region Event
        /// <summary>
        /// Backing delegate for Completed; Show and Completing invoke it directly with progress
        /// values.
        /// </summary>
        private Common.CompleteHandler completedHandler;

        public override event Common.CompleteHandler Completed
        {
            // If another thread replaced the delegate between the read and the swap,
            // CompareExchange returns the newer value and the loop combines again with it.
            add
            {
                Common.CompleteHandler _CompletedDel = completedHandler;
                Common.CompleteHandler _Del;
                do
                {
                    _Del = _CompletedDel;
                    Common.CompleteHandler combined = (Common.CompleteHandler)Delegate.Combine(_Del, value);
                    _CompletedDel = System.Threading.Interlocked.CompareExchange<Common.CompleteHandler>(ref completedHandler, combined, _Del);
                    //    _Del    原来的值    combined 替换 原来的值 
                }while (_CompletedDel != _Del);
            }
            remove
            {
                // The same compare-and-retry loop as add, but removing the handler.
                Common.CompleteHandler _CompletedDel = completedHandler;
                Common.CompleteHandler _Del;
                do
                {
                    _Del = _CompletedDel;
                    Common.CompleteHandler combined = (Common.CompleteHandler)Delegate.Remove(_Del, value);
                    _CompletedDel = System.Threading.Interlocked.CompareExchange<Common.CompleteHandler>(ref completedHandler, combined, _Del);
                } while (_CompletedDel != _Del);
            }
        }
        #endregion       

        #region Common Method
        private string strTitle = "";
        /// <summary>
        /// Holds "dtpStart", "dtpEnd" and the ComboBox "cboType" of Bind items that Show reads by
        /// name and casts.
        /// </summary>
        private GroupBox paramGPBControl = null;

        public MdcPriceTypeReport()
        {
            strTitle = "药品价格类型报表";

            // The default range runs from one month before now to now.
            paramGPBControl = GetParametPriceTypeDate(System.DateTime.Now.AddMonths(-1), System.DateTime.Now);
      
            // Makes progress raised by the base class reach this class's subscribers through
            // Completing.
            base.Completed += new CalmeVik.GBMMS.StatisticalReport.Common.CompleteHandler(Completing);
        }

        /// <summary>
        /// 获取或设置报表标题
        /// </summary>
        public override string Title
        {
            get
            {
                return strTitle;
            }
        }
        /// <summary>
        /// 获取或设置参数组件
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
        /// <summary>
        /// 获取报表类型
        /// </summary>
        public override ReportType Type
        {
            get 
            {
                return ReportType.药品;
            }
        }


        /// <summary>
        /// 报表构造完成后进行的操作
        /// </summary>
        private void Completing(int present)
        {
            completedHandler(present);
        }
        /// <summary>
        /// Progress goes out at 0, then at PresentValue steps up to P100, after the viewer shows
        /// the report.
        /// </summary>
        public override void Show()
        {         
            completedHandler(0);
            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();
            completedHandler((int)PresentValue.P10);
            CurReportDocument.Load(base.GetReportPath(Report_PaperSize.A4) + "MdcPriceTypeSumReport.rpt");
            // A printer setting other than the literal "默认打印机" overrides the layout's printer and
            // sets the paper size from A4_RawKind.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;
            completedHandler((int)PresentValue.P20);
            #region 设置报表参数
            ParameterFields pfs = CurReportViewer.ParameterFieldInfo;
            // Called after the document is attached and before its parameters are filled.
            base.ConnectReports(CurReportDocument);
            completedHandler((int)PresentValue.P30);
            // 报表标题
            ParameterValues pvsTitle = new ParameterValues();
            ParameterDiscreteValue pdsTitle = new ParameterDiscreteValue();
            pdsTitle.Value = Title;
            // 统计日期
            
            ParameterDiscreteValue pdsTime = new ParameterDiscreteValue();
            DateTime dtp = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            // This text is only for display; the SQL below gets dtp.Date, the date with its time
            // cut to midnight.
            pdsTime.Value = dtp.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue pdsEndTime = new ParameterDiscreteValue();
            completedHandler((int)PresentValue.P40);
            DateTime dtp1 = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            pdsEndTime.Value = dtp1.Date.ToString("yyyy年MM月dd日");
            //药品价格类型
            ParameterDiscreteValue pdsPriceType = new ParameterDiscreteValue();
            // Code from the selected Bind goes to the query as PriceCode; Name goes to the report
            // as the PriceType label.
            Bind bind = ((ComboBox)paramGPBControl.Controls["cboType"]).SelectedItem as Bind;
            pdsPriceType.Value = bind.Code;

            ParameterDiscreteValue pds = new ParameterDiscreteValue();
            pds.Value = bind.Name;
            
            // 添加参数
            pfs["ReportTitle"].CurrentValues.Add(pdsTitle);
            // These field names carry "@" and must match the layout's parameter names character
            // for character.
            pfs["@StartDate"].CurrentValues.Add(pdsTime);
            pfs["@EndDate"].CurrentValues.Add(pdsEndTime);
            pfs["PriceType"].CurrentValues.Add(pds);
            
            completedHandler((int)PresentValue.P50);

            // SumSell totals each BarCode's Retail rows for the range and price code, skipping
            // ConsumptionIDs that start with "P". The join drops catalogue items with no sales.
            // InComePer = (RealPay-Cost)*100/RealPay: RealPay 80 and Cost 60 give InCome 20 and 25
            // percent, and iif returns 0 when RealPay is 0.
            string sql = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                                                                   
               ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,SumSell.SumCount,SumSell.Cost,SumSell.RealPay , SumSell.RealPay-SumSell.Cost as InCome  ,iif(SumSell.RealPay=0,0,(SumSell.RealPay-SumSell.Cost)*100/ SumSell.RealPay )  as   InComePer                                          
                FROM MdcRoom , (select BarCode, sum( Count) as SumCount,sum(InPrice*[Count])  as Cost,sum(OutPrice*[Count]*Discount/100) as RealPay from Retail where ConsumptionID not like 'P%'   and RetailDate>=Cdate(?) and RetailDate<=Cdate(?)  and PriceCode=?  group by BarCode)
                as SumSell   where MdcRoom.BarCode=SumSell.BarCode  order by TypeCode, MdcRoom.BarCode";
            // OLE DB binds by position, so this order has to match the three "?" markers: start,
            // end, price code.
            OleDbParameter[] parms = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", dtp.Date.ToString()),
                new OleDbParameter("@EndDate", dtp1.Date.ToString()),
                new OleDbParameter("@PriceCode", pdsPriceType.Value)
            };
            DataTable MdcRoomTable = SQLHelper.ExecuteDataTable(sql, parms);
            // The rows come sorted by TypeCode then BarCode, so items of one type appear together.
            CurReportDocument.SetDataSource(MdcRoomTable);
            #endregion
            completedHandler((int)PresentValue.P75);
            // Shown only once the parameters and the data source are set.
            base.ShowReport();
            completedHandler((int)PresentValue.P100);
        }
        #endregion

    }
}
