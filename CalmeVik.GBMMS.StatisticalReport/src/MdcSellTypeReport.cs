/*
 * Produces a per-drug sales report that can be limited to one drug category. The constructor
 * builds a panel with a date range defaulting to the past month plus a category combo box, and
 * relays base-class progress to this class's Completed event. Show loads the report layout, sets
 * printer options and the title and date parameters, then picks one of two SQL texts depending on
 * the selected category. Retail lines are totalled per bar code and joined to the drug master
 * data, so each row carries quantity, cost, revenue, margin and margin percentage.
 */
using CrystalDecisions.Shared;
using System;
using System.Linq;
using System.Windows.Forms;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CrystalDecisions.CrystalReports.Engine;
using CalmeVik.GBMMS.StatisticalReport.Common;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 药品分类销售 报表
    /// </summary>
    public class MdcSellTypeReport:ReportBase
    {
        /// <summary>
        /// 完成情况
        /// </summary>
        public override event CompleteHandler Completed;
        private string strTitle = "药品分类销售报表";
        private GroupBox paramGPBControl;

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public MdcSellTypeReport()
        {
            // Show later reads controls named dtpStart, dtpEnd and cboType from the returned
            // panel. Any panel assigned through ParametControl therefore needs all three, with the
            // first two as DateTimePicker and the last as ComboBox.
            paramGPBControl = GetParametTypeDate(DateTime.Now.AddMonths(-1), DateTime.Now, true);
            base.Completed += new CompleteHandler(this.Completing);
        }
        #endregion
        
        
        #region 属性区
        /// <summary>
        /// 报表名称
        /// </summary>
        public override string Title
        {
            get { return strTitle; }
        }

        /// <summary>
        /// 报表参数操作控件
        /// </summary>
        public override GroupBox ParametControl
        {
            get { return paramGPBControl; }
           set { paramGPBControl = value; }
        }

        /// <summary>
        /// 报表类型
        /// </summary>
        public override ReportType Type
        {
            get { return ReportType.Retail; }
        }
        #endregion

        /// <summary>
        /// Forwards each base-class progress value unchanged to this class's Completed subscribers.
        /// </summary>
        private void Completing(int present)
        {
            Completed(present);
        }

        #region 显示区
        /// <summary>
        /// 显示
        /// </summary>
        public override void Show()
        {
            Completed(0);


            //初始化窗体
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();

            //载入报表文件
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            Completed(10);
            CurReportDocument.Load(GetReportPath(Report_PaperSize.A4) + "MdcSellTypeSumReport.rpt");
            //是否有打印机存在
            if (SysDispositionFCD.ReportPrinter != "默认打印机")
            {
                //打印设置
                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;
            }

            //设置窗体参数
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;
            CurReportViewer.ReportSource = CurReportDocument;
            Completed(20);
            //设置查询条件
            ParameterFields paraFields = CurReportViewer.ParameterFieldInfo;

            ConnectReports(CurReportDocument);
            Completed(30);
            ParameterValues paraValues = new ParameterValues();
            ParameterDiscreteValue paraDiscreteValue = new ParameterDiscreteValue();
            paraDiscreteValue.Value = Title;
            ParameterDiscreteValue paraDiscreteValue1 = new ParameterDiscreteValue();
            DateTime dtmStarDate = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            paraDiscreteValue1.Value = dtmStarDate.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue paraDiscreteValue1_2 = new ParameterDiscreteValue();
           
            Completed(40);
            DateTime dtmEndDate = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            paraDiscreteValue1_2.Value = dtmEndDate.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue paraDiscreteValue1_3 = new ParameterDiscreteValue();
            // A Bind item must be selected in cboType, because its Code decides below whether the
            // category filter is added to the query.
            CalmeVik.GBMMS.Facade.Bind bind = ((ComboBox)paramGPBControl.Controls["cboType"]).SelectedItem as CalmeVik.GBMMS.Facade.Bind;
            paraDiscreteValue1_3.Value = bind.Code;
            Completed(50);
            paraFields["ReportTitle"].CurrentValues.Add(paraDiscreteValue);
            paraFields["@StartDate"].CurrentValues.Add(paraDiscreteValue1);
            paraFields["@EndDate"].CurrentValues.Add(paraDiscreteValue1_2);
 
            // Retail lines in the date range whose ConsumptionID starts with P are excluded, and
            // the rest are summed per bar code. The WHERE join to MdcRoom keeps only bar codes
            // present there, so sold items missing from MdcRoom produce no row. The three
            // subselects fetch BaseInfo display names for the category, unit and manufacturer
            // codes. Rows are ordered by category code, then bar code.
            string strSql =
                 @" SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                                                                   
               ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,SumSell.SumCount,SumSell.Cost,SumSell.RealPay , SumSell.RealPay-SumSell.Cost as InCome  ,iif (SumSell.RealPay=0 ,0,(SumSell.RealPay-SumSell.Cost)*100/ SumSell.RealPay)   as   InComePer                     
                FROM MdcRoom , (select BarCode, sum( Count) as SumCount,  sum(InPrice*[Count])  as Cost,sum(OutPrice*[Count]*Discount/100) as RealPay from Retail where ConsumptionID not like 'P%' and RetailDate>=Cdate('{0}') and RetailDate<=Cdate('{1}')  {2}  group by BarCode)     as SumSell   where MdcRoom.BarCode=SumSell.BarCode order by TypeCode,MdcRoom.BarCode";
            // The code * means every category and keeps the query above. Any other code adds a
            // TypeCode filter. Single quotes in the code are doubled so it stays one SQL literal,
            // and a null code is compared as an empty string.
            if (bind.Code != "*")
            {
                strSql =
                    @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                                                                   
               ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,SumSell.SumCount,SumSell.Cost,SumSell.RealPay ,     SumSell.RealPay-SumSell.Cost as InCome  ,iif (SumSell.RealPay=0 ,0,(SumSell.RealPay-SumSell.Cost)*100/ SumSell.RealPay)   as   InComePer                                          
                FROM MdcRoom , (select BarCode, sum( Count) as SumCount,sum(InPrice*[Count])  as Cost,sum(OutPrice*[Count]*Discount/100) as RealPay from Retail where ConsumptionID not like 'P%'   and RetailDate>=Cdate('{0}') and RetailDate<=Cdate('{1}') {2}  group by BarCode)
                as SumSell   where MdcRoom.BarCode=SumSell.BarCode and TypeCode='" + (bind.Code ?? "").Replace("'", "''") + "' order by TypeCode, MdcRoom.BarCode";
            }

            // With this switch on, consumption IDs starting with C are also excluded, in addition
            // to the P exclusion written into both query texts.
            string CStr = "";
            if (SysDispositionFCD.OutStorageSellReport)
            {
                CStr = " and ConsumptionID not like 'C%'";
            }

            // Placeholders {0} and {1} receive the start and end dates at midnight, and {2}
            // receives the optional exclusion clause, in whichever query text was chosen. RealPay
            // treats Discount as a percentage. For example, OutPrice 10, Count 3 and Discount 90
            // give 27; with Cost 18, InCome is 9 and InComePer is 9*100/27, about 33.3. A zero
            // RealPay yields 0 instead of a division by zero.
            CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(
                 string.Format(strSql
         , dtmStarDate.Date, dtmEndDate.Date, CStr)));
            Completed(75);
            // Progress jumps from 75 to 100 only after ShowReport returns.
            ShowReport();
            Completed(100);
        }
        #endregion
    }
}
