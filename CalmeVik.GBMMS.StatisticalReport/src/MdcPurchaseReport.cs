/*
 * Builds and shows a purchase statistics report over InStorageHistory rows for a chosen date
 * range, with type, unit, factory and form codes turned into names through BaseInfo rows of
 * MdsType 'X'. The constructor supplies a default one-month date box and links the base class's
 * progress event to this class's Completed event. Show creates the viewer and document, loads
 * MdcPurchaseReport.rpt, applies printer and paper settings, and fills the title and date
 * parameters from the pickers. It then runs a two-part query, binds the resulting DataTable and
 * lets the base class display it, raising progress from 0 to 100.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CrystalDecisions.Shared;
using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.StatisticalReport
{
    /// <summary>
    /// 药品采购统计报表
    /// </summary>
    public class MdcPurchaseReport : ReportBase
    {
        /// <summary>
        /// Invoked directly by Show and Completing, so it must have at least one subscriber before
        /// they run.
        /// </summary>
        private CompleteHandler m_Completed;
        public override event CompleteHandler Completed
        {
            // Compare-and-swap loop: the combined delegate is stored only if the field has not
            // changed since it was read. Otherwise the loop repeats with the value CompareExchange
            // returned, so concurrent subscribers are not lost.
            add
            {
                CompleteHandler handler = m_Completed;
                CompleteHandler tmphandler;
                do
                {
                    tmphandler = handler;
                    CompleteHandler newhandler = (CompleteHandler)Delegate.Combine(tmphandler, value);
                    handler = System.Threading.Interlocked.
                        CompareExchange(ref m_Completed, newhandler, tmphandler);
                }
                while (handler != tmphandler);
            }
            // Mirrors add with Delegate.Remove, retrying until the swap succeeds against an
            // unchanged field.
            remove
            {
                CompleteHandler handler = m_Completed;
                CompleteHandler tmphandler;
                do
                {
                    tmphandler = handler;
                    CompleteHandler newhandler = (CompleteHandler)Delegate.Remove(tmphandler, value);
                    handler = System.Threading.Interlocked.
                        CompareExchange(ref m_Completed, newhandler, tmphandler);
                }
                while (handler != tmphandler);
            }
        }
        #region 参数设置部分
        private string strTitle;//标题
        private GroupBox paramGPBControl;//参数控件

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MdcPurchaseReport()
        {
            strTitle = @"药品采购统计报表";
            // The default range runs from one month before construction time up to construction
            // time. For example, an instance built on the 15th starts the range on the 15th of the
            // previous month.
            paramGPBControl = GetParametDate(DateTime.Now.AddMonths(-1), DateTime.Now);
            // Goes through the base accessor, so events raised by ReportBase land in Completing
            // and are forwarded.
            base.Completed += new CompleteHandler(Completing);
        }
        /// <summary>
        /// 获取报表标题
        /// </summary>
        public override string Title
        {
            get
            {
                return strTitle;
            }
        }
        /// <summary>
        /// 参数组件控制组件
        /// </summary>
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
        public override StatisticalReport.Common.ReportType Type
        {
            get
            {
                return ReportType.药品统计报表;
            }

        }//报表类型

        /// <summary>
        /// Forwards each base progress value unchanged to this class's subscribers.
        /// </summary>
        private void Completing(int present)
        {
            m_Completed(present);
        }
        #endregion
        /// <summary>
        /// 主要方法（显示报表）
        /// </summary>
        public override void Show()
        {

            m_Completed(0);
            #region 报表环境部分
            // A new viewer and document on each call keep parameter values from an earlier Show
            // out of this one.
            CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            CurReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

            #endregion
            #region 加载文件部分
            m_Completed(10);
            // Loads the layout from the folder given by GetReportPath(0). The parameter and field
            // names used below must exist in this file.
            CurReportDocument.Load(GetReportPath(0) + "MdcPurchaseReport.rpt");
            CurReportViewer.ShowGroupTreeButton = false;
            CurReportViewer.DisplayGroupTree = false;

            CurReportViewer.ReportSource = CurReportDocument;
            #endregion

            m_Completed(20);
            #region 参数部分
            ParameterFields pfields = CurReportViewer.ParameterFieldInfo;
            base.ConnectReports(CurReportDocument);

            #region 打印纸张部分

            // The printer is replaced only when the setting is not the default-printer text.
            if (SysDispositionFCD.ReportPrinter != @"默认打印机")
            {

                CurReportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                

            }
            // Applied regardless of the printer branch. Any value of -1 or lower skips the
            // paper-size change.
            if (SysDispositionFCD.A4_RawKind > -1)
                CurReportDocument.PrintOptions.PaperSize = (PaperSize)SysDispositionFCD.A4_RawKind;

            #endregion
            m_Completed(30);

            #region 参数集
            ParameterValues pvalues = new ParameterValues();
            ParameterDiscreteValue pdvtitle = new ParameterDiscreteValue();
            pdvtitle.Value = Title;
            ParameterDiscreteValue pdvDateStart = new ParameterDiscreteValue();
            // The pickers are found by name in the parameter box, and a missing one causes a
            // NullReferenceException on .Value. The report receives text built from the date part
            // only.
            DateTime startDate = ((DateTimePicker)paramGPBControl.Controls["dtpStart"]).Value;
            pdvDateStart.Value = startDate.Date.ToString("yyyy年MM月dd日");
            ParameterDiscreteValue pdvDateEnd = new ParameterDiscreteValue();
            m_Completed(40);
            DateTime endDate = ((DateTimePicker)paramGPBControl.Controls["dtpEnd"]).Value;
            pdvDateEnd.Value = endDate.Date.ToString("yyyy年MM月dd日");


            // The same title and date strings shown on the report are added as current values of
            // the .rpt parameters.
            pfields["ReportTitle"].CurrentValues.Add(pdvtitle);
            pfields["@StartDate"].CurrentValues.Add(pdvDateStart);
            pfields["@EndDate"].CurrentValues.Add(pdvDateEnd);
            #endregion



            #endregion

            m_Completed(50);
            #region 加载数据部分

            // The first SELECT takes InStorageHistory rows with InStorageDate in range and an
            // 11-character InStorageID. The parenthesised second SELECT joins MdcInVouchers on
            // InStorageID and filters by VoucherDate. UNION ALL keeps duplicates between the two.
            // Both skip BarCodes ending in '*', look up names in BaseInfo by NodeType (FL, DW, SC,
            // GY, JX) and compute SumCash = Count*Price, e.g. 3 at 12 gives 36.
            string SqlStr = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,  
              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory ,                                                                                                                                 
              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm  ,               
               BarCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,[Count] ,Price,  [Count]*Price as SumCash, BatchNumber,Worker ,InStorageDate     
                FROM InStorageHistory  where BarCode not like '%*' and InStorageDate >=? and InStorageDate<=?  and len(InStorageID)=11 order by InStorageDate
              union all (SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=TypeCode)) as Type,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=UnitCode)) as Unit,
              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,  
              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory ,                                                                                                                                 
              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm  ,               
               BarCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode  ,[Count] ,Price,  [Count]*Price as SumCash, BatchNumber,Worker ,InStorageDate     
                FROM InStorageHistory,MdcInVouchers  where  InStorageHistory.InStorageID=MdcInVouchers.ID  and BarCode not like '%*' and VoucherDate >=? and VoucherDate<=? order by InStorageDate)

               ";
            // Positional OleDb binding: the names are ignored and the values fill the four ? marks
            // in order, InStorageDate bounds then VoucherDate bounds, each truncated to midnight.
            OleDbParameter[] parms = new OleDbParameter[]
            {
                new OleDbParameter("@StartDate", OleDbType.Date) { Value = startDate.Date },
                new OleDbParameter("@EndDate", OleDbType.Date) { Value = endDate.Date },
                new OleDbParameter("@VoucherStartDate", OleDbType.Date) { Value = startDate.Date },
                new OleDbParameter("@VoucherEndDate", OleDbType.Date) { Value = endDate.Date }
            };
            DataTable dtmdps = SQLHelper.ExecuteDataTable(SqlStr, parms);
            // The DataTable's columns, including the aliases above, become the report's data.
            CurReportDocument.SetDataSource(dtmdps);


            #endregion
            m_Completed(75);
            // Handed to the base class for display after binding, then progress is set to 100.
            base.ShowReport();
            m_Completed(100);
        }
    }
}
