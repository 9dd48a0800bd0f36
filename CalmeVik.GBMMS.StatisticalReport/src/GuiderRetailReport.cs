/*
 * Builds a Crystal Reports view of sales totals per guider over a user-chosen date range, with a
 * drill-down subreport that lists the retail lines behind those totals. The constructor creates
 * the date-picker group box and relays the base class's progress reports to this class's own
 * Completed event. Show loads the .rpt layout, fills the report's parameters from the pickers,
 * queries per-guider totals through SQLHelper and hands the table to the document. When the user
 * drills into the subreport, Guider_DrillDownSubreport reads the dates back from the viewer's
 * parameters and fills the first subreport with its own query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 销售人员销售报表
    /// </summary>
    public class GuiderRetailReport : ReportBase
    {
        #region Event
        /// <summary>
        /// Backing delegate for Completed; Show and Completing call it directly to report progress
        /// from 0 up to PresentValue.P100.
        /// </summary>
        private Common.CompleteHandler completedHandler;

        public override event Common.CompleteHandler Completed
        {
            // Lock-free add: it combines the new handler with a snapshot, and CompareExchange
            // stores the result only if the field still holds that snapshot; if another thread
            // changed it first, the loop retries from the newer value.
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
                } while (_CompletedDel != _Del);
            }
            remove
            {
                // Same retry loop as add, but Delegate.Remove takes the handler out of the
                // snapshot.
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
        /// <summary>
        /// Set once in the constructor; Show passes it to the report as the ReportTitle parameter.
        /// </summary>
        private string strTitle = "";
        /// <summary>
        /// Must hold DateTimePicker controls named "dtpStart" and "dtpEnd", because Show looks them
        /// up by those names and casts them.
        /// </summary>
        private GroupBox paramGPBControl = null;

        public GuiderRetailReport()
        {
            strTitle = "销售人员药品销售报表";

            // The default range runs from one month before now up to now.
            paramGPBControl = GetParametDate(System.DateTime.Now.AddMonths(-1), System.DateTime.Now);
      
            // Subscribing Completing here makes progress raised by the base class reach this
            // class's subscribers too.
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
            // Relays a base-class progress value unchanged to this class's subscribers.
            completedHandler(present);
        }
        /// <summary>
        /// Steps run in order: load the layout, set the printer, attach the viewer, fill the
        /// parameters, query the data, then ShowReport; a progress value goes out between steps.
        /// </summary>
        public override void Show()
        {         
            completedHandler(0);
            CurReportViewer = new CrystalReportViewer();
            CurReportDocument = new ReportDocument();
            completedHandler((int)PresentValue.P10);
            CurReportDocument.Load(base.GetReportPath(Report_PaperSize.A4) + "GuiderRetailReport.rpt");
            // A configured printer other than the literal "默认打印机" overrides the layout's printer
            // and paper size; otherwise the layout's own settings stay.
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                // A4_RawKind is cast straight to the Crystal PaperSize enum, so it must hold a
                // value of that enum.
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }
            // 添加事件
            CurReportViewer.DrillDownSubreport += new DrillSubreportEventHandler(Guider_DrillDownSubreport);
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            completedHandler((int)PresentValue.P20);
            
            #region 设置报表参数            
            
            // The document is attached to the viewer first, and pfs is then read from the viewer's
            // ParameterFieldInfo.
            CurReportViewer.ReportSource = CurReportDocument;
            ParameterFields pfs = CurReportViewer.ParameterFieldInfo;
            
            completedHandler((int)PresentValue.P30);

            // 报表标题
            ParameterValues pvsTitle = new ParameterValues();
            ParameterDiscreteValue pdsTitle = new ParameterDiscreteValue();
            pdsTitle.Value = strTitle;
            pvsTitle.Add(pdsTitle);
            completedHandler((int)PresentValue.P40);
            ParameterField pfReportTitle = pfs["ReportTitle"];
            // The title replaces the parameter's whole CurrentValues collection, while the two
            // dates below are appended with Add.
            pfReportTitle.CurrentValues = pvsTitle;
            
            // 统计日期
            ParameterDiscreteValue pdsTime = new ParameterDiscreteValue();
            // The "yyyy-MM-dd" text becomes the report parameter, the SQL argument and, later, the
            // value the drill-down handler reads back.
            pdsTime.Value = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value.ToString("yyyy-MM-dd");
            
            ParameterDiscreteValue pdsEndTime = new ParameterDiscreteValue();
            pdsEndTime.Value = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value.ToString("yyyy-MM-dd");
                       
            // 添加参数
            pfs["startDate"].CurrentValues.Add(pdsTime);
            pfs["EndDate"].CurrentValues.Add(pdsEndTime);           
            
            #endregion
            #region 创建主报表数据源
            DataTable tabGuider;
            // Groups joined Consumption/GuideRecord rows by Guider; Own is RealPay minus Cost, so
            // a guider with Pays 500 and Costs 320 shows Own 180. GuiderName comes from a UserInfo
            // lookup on the guider's ID.
            string sqlGuider = "select (select Name from UserInfo where ID=Guider) as GuiderName, Guider,sum(RealPay) as Pays,sum(Cost) as Costs, (sum(RealPay) -sum(Cost)) as Own from Consumption,GuideRecord where ID=ConsumptionID and ConsumptionID like '%X%' and PayDate>=cdate(?) and   PayDate<=cdate(?) group by Guider";
            // OLE DB fills "?" placeholders by position, not by name, so the start date must come
            // before the end date to match the SQL.
            OleDbParameter[] guiderParams = new OleDbParameter[]
            {
                new OleDbParameter("@startDate", pdsTime.Value.ToString()),
                new OleDbParameter("@EndDate", pdsEndTime.Value.ToString())
            };
            completedHandler((int)PresentValue.P50);
            tabGuider = SQLHelper.ExecuteDataTable(sqlGuider, guiderParams);
            // The table's columns must match the fields the .rpt layout expects for the main
            // report.
            CurReportDocument.SetDataSource(tabGuider);
            #endregion
            completedHandler((int)PresentValue.P75);
            // Shown only after every parameter and the data source are set.
            base.ShowReport();
            completedHandler((int)PresentValue.P100);
        }
        #endregion

        #region 子报表事件、操作
        // 设置报表各子报表的数据源的方法
        void Guider_DrillDownSubreport(object source, DrillSubreportEventArgs e)
        {
            // The dates come back from the clicked page's parameters, i.e. the strings Show
            // stored; CurrentValues[0] is the first value added there.
            PageView pv = source as PageView;
            ParameterDiscreteValue startDate = pv.ParameterFieldInfo["startDate"].CurrentValues[0] as ParameterDiscreteValue;
            ParameterDiscreteValue endDate = pv.ParameterFieldInfo["EndDate"].CurrentValues[0] as ParameterDiscreteValue;

            // The outer joins keep each GuideRecord row even without matching Retail or MdcRoom
            // rows. SumPay treats Discount as a percentage: OutPrice 10, Count 3, Discount 90
            // gives 10*3*90/100 = 27. Unit and ProductionFactory are names looked up in BaseInfo
            // by code.
            string strGuider_Sub = @"SELECT   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =Retail.UnitCode)) as Unit ,
                                    (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =MdcRoom.ProductionFactoryCode )) as ProductionFactory ,       
                                     Retail.BarCode,  Retail.[Count],    Retail.InPrice,OutPrice*[Count]*Retail.Discount/100 as  SumPay,
                                       Retail.OutPrice,  Retail.Discount,  Retail.RetailDate,  MdcRoom.Name, 
                                       MdcRoom.LicenseTitle,  MdcRoom.Standards, 
                                       GuideRecord.Guider, 
                                       GuideRecord.ConsumptionID, 
                                       Consumption.Worker as [Work]
                                FROM (Consumption RIGHT JOIN (GuideRecord LEFT JOIN Retail ON GuideRecord.ConsumptionID = Retail.ConsumptionID) ON Consumption.ID = GuideRecord.ConsumptionID) LEFT JOIN MdcRoom ON Retail.BarCode = MdcRoom.BarCode
                                where GuideRecord.ConsumptionID like '%X%' and Retail.RetailDate>=cdate(?) and Retail.RetailDate<=cdate(?) order by Retail.RetailDate ,GuideRecord.ConsumptionID";
            // Positional again: start date first, end date second.
            OleDbParameter[] subParams = new OleDbParameter[]
            {
                new OleDbParameter("@startDate", startDate.Value.ToString()),
                new OleDbParameter("@EndDate", endDate.Value.ToString())
            };
            
            // The shared field is re-read from the viewer so that the subreport is set on the
            // document the viewer is actually showing.
            CurReportDocument = CurReportViewer.ReportSource as ReportDocument;

            // Only the first subreport receives data; the layout is expected to have it at index
            // 0.
            CurReportDocument.Subreports[0].SetDataSource(SQLHelper.ExecuteDataTable(strGuider_Sub, subParams));
        }

        #endregion
    }
}
