/*
 * Builds a Crystal Reports summary of sales per item from the MdcChsRoom catalogue for one price
 * type over a date range. The constructor creates a parameter group box with start and end pickers
 * and a price-type combo box, and forwards base-class progress to this class's Completed event.
 * Show loads the layout, connects it through the base class, fills the title, date and price-type
 * parameters, runs one aggregate query through SQLHelper and shows the result, raising progress
 * values as it goes.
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
    public class MdcChsPriceTypeReport : ReportBase
    {
        #region Event
        /// <summary>
        /// Backing delegate for Completed, invoked directly from Show and Completing to report
        /// progress.
        /// </summary>
        private Common.CompleteHandler completedHandler;

        public override event Common.CompleteHandler Completed
        {
            // Retries until CompareExchange succeeds, so a handler added on another thread at the
            // same moment is not lost.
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
                }
                while (_CompletedDel != _Del);
            }
            remove
            {
                // Mirrors add, using Delegate.Remove inside the same compare-and-retry loop.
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
        /// Must contain "dtpStart", "dtpEnd" and a ComboBox "cboType" whose items are Bind objects;
        /// Show reads them by name.
        /// </summary>
        private GroupBox paramGPBControl = null;

        public MdcChsPriceTypeReport()
        {
            strTitle = "中药价格类型报表";

            // The pickers start at one month before now and now.
            paramGPBControl = GetParametPriceTypeDate(System.DateTime.Now.AddMonths(-1), System.DateTime.Now);
      
            // Routes progress raised by the base class through Completing to this class's own
            // subscribers.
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
                return ReportType.中药;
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
        /// The order matters: the layout is loaded and attached to the viewer before its parameters
        /// are read, and the data source is set before ShowReport.
        /// </summary>
        public override void Show()
        {         
            completedHandler(0);
            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();
            completedHandler((int)PresentValue.P10);
            CurReportDocument.Load(base.GetReportPath(Report_PaperSize.A4) + "MdcChsPriceTypeSumReport.rpt");
            // Any printer setting other than the literal "默认打印机" replaces the layout's printer
            // name and paper size.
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
            // Called before the parameter values are filled in.
            base.ConnectReports(CurReportDocument);
            completedHandler((int)PresentValue.P30);
            // 报表标题
            ParameterValues pvsTitle = new ParameterValues();
            ParameterDiscreteValue pdsTitle = new ParameterDiscreteValue();
            pdsTitle.Value = Title;
            // 统计日期
            
            ParameterDiscreteValue pdsTime = new ParameterDiscreteValue();
            DateTime dtp = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            // The dates the report shows use the "yyyy年MM月dd日" text, while the query gets
            // dtp.Date, which drops the time of day.
            pdsTime.Value = dtp.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue pdsEndTime = new ParameterDiscreteValue();
            completedHandler((int)PresentValue.P40);
            DateTime dtp1 = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            pdsEndTime.Value = dtp1.Date.ToString("yyyy年MM月dd日");
            //药品价格类型
            ParameterDiscreteValue pdsPriceType = new ParameterDiscreteValue();
            // The selected Bind provides two values: Code filters the query, and Name is what the
            // report prints as PriceType.
            Bind bind = ((ComboBox)paramGPBControl.Controls["cboType"]).SelectedItem as Bind;
            pdsPriceType.Value = bind.Code;

            ParameterDiscreteValue pds = new ParameterDiscreteValue();
            pds.Value = bind.Name;
            
            // 添加参数
            pfs["ReportTitle"].CurrentValues.Add(pdsTitle);
            // The parameter names here include "@", unlike ReportTitle and PriceType, so they must
            // match the .rpt's field names exactly.
            pfs["@StartDate"].CurrentValues.Add(pdsTime);
            pfs["@EndDate"].CurrentValues.Add(pdsEndTime);
            pfs["PriceType"].CurrentValues.Add(pds);
            
            completedHandler((int)PresentValue.P50);

            // SumSell adds up each ChsMdcID's RetailChs rows for the range and price code, leaving
            // out ConsumptionIDs that start with "P". The join keeps only items that sold in the
            // range. InComePer is the margin percent: RealPay 200 and Cost 150 give InCome 50 and
            // InComePer 25, and iif returns 0 when RealPay is 0 so there is no division by zero.
            string sql = @" SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                              (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea                                                     
                               ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode   ,SumSell.ChsMdcID,SumSell.SumCount ,SumSell.Cost ,SumSell.RealPay ,SumSell.RealPay - SumSell.Cost as InCome    ,iif(SumSell.RealPay=0,0,(SumSell.RealPay-SumSell.Cost)*100/ SumSell.RealPay)  as   InComePer                                      
                               FROM MdcChsRoom ,(select ChsMdcID, sum( Count) as SumCount,  sum(InPrice*[Count])  as Cost, sum(OutPrice*[Count]*Discount/100) as RealPay from RetailChs where ConsumptionID not like 'P%' and RetailDate>=cdate(?) and RetailDate<=cdate(?) and PriceCode=?  group by ChsMdcID) as SumSell
                            where MdcChsRoom.ID=SumSell.ChsMdcID  order by TypeCode,ID";
            // Positional OLE DB parameters: the order start date, end date, price code matches the
            // three "?" in the SQL.
            OleDbParameter[] parms = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", dtp.Date.ToString()),
                new OleDbParameter("@EndDate", dtp1.Date.ToString()),
                new OleDbParameter("@PriceCode", pdsPriceType.Value)
            };
            DataTable MdcChsRoomTable = SQLHelper.ExecuteDataTable(sql, parms);
            // The result is sorted by TypeCode then ID, which the layout can use for grouping by
            // type.
            CurReportDocument.SetDataSource(MdcChsRoomTable);
            #endregion
            completedHandler((int)PresentValue.P75);
            // Shown only after the data source and all parameters are in place.
            base.ShowReport();
            completedHandler((int)PresentValue.P100);
        }
        #endregion

        
    }
}
