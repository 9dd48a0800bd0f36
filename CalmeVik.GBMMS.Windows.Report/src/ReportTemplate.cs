using System;
using System.Windows.Forms;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.OleDb;
using System.Data;

using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Windows.Report
{
    /// <summary>
    /// 报表功能
    /// </summary>
    public class ReportTemplate
    {
        /// <summary>
        /// The progress value is a percentage from 0 to 100. Callers must subscribe before calling
        /// any report method, because Completed is raised without a null check and would throw with
        /// no handler.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// 报表准备进度
        /// </summary>
        public static event CompleteHandler Completed;

        #region 路径
       
        /// <summary>
        /// The date format used for every date shown in a report heading.
        /// </summary>
        private const string DATE_FOMAT = "yyyy年MM月dd日";

        /// <summary>
        /// Relative folder under Application.StartupPath that holds the full-page report templates.
        /// GetReportPath adds the paper-size folder after it, so the trailing backslash is needed
        /// for the concatenation to produce a valid path.
        /// </summary>
        private const string REPORT_FILE_PATH = @"Report\";

        /// <summary>
        /// 获得报表路径
        /// </summary>
        public static string GetReportPath(GBMMS_PaperSize paerSize)
        {
            // Every full-page report is loaded from Report\P_A4\ under the application folder. All
            // paper sizes currently use the A4 folder.
            string path = Application.StartupPath + "\\" + REPORT_FILE_PATH;

            // Both branches append the same folder, so any GBMMS_PaperSize value resolves to P_A4.
            // A paper size only loads from a different folder if it gets its own case here with a
            // different suffix.
            switch (paerSize)
            {
                case GBMMS_PaperSize.A4:
                    path += @"P_A4\";

                    break;
                default:
                    path += @"P_A4\";
                    break;

            }
            // The result always ends in a backslash, so callers append a bare file name, for
            // example <startup>\Report\P_A4\ plus InStorageReport.rpt. The price-tag methods
            // insert an extra PriceTag\ segment between this path and the file name.
            return path;

        }

        /// <summary>
        /// 获得小票报表路径
        /// </summary>
        private static string GetSaleReportPath(string paerSize)
        {
            // Receipt templates are kept apart from the full-page ones, under WholeSaleReport
            // instead of Report. This means a receipt layout and a full-page layout can share a
            // file name without clashing.
            string path = Application.StartupPath + "\\WholeSaleReport\\";
            // The paper size string is used verbatim as the folder suffix, so a value of 58 gives
            // WholeSaleReport\P_58\. Nothing checks that the folder exists, so a wrong value only
            // surfaces when ReportDocument.Load is called on the resulting path, inside the
            // caller's try block.
            path = path + "P_" + paerSize + "\\";
            return path;
        }

        /// <summary>
        /// OleDb matches the ? placeholders in order, so parameters must be passed in the same
        /// order as the placeholders. The names are labels only.
        /// </summary>
        private static OleDbParameter CreateParameter(string name, object value)
        {
            // A null value is sent as an empty string instead of null, because OleDb needs a value
            // for every parameter.
            return new OleDbParameter(name, value ?? string.Empty);
        }
        #endregion

        #region 零售报损
        /// <summary>
        /// 药品报损
        /// </summary>
        public static void CheckMdcStorageReport(GBMMS_PaperSize paperSize,DateTime start,DateTime end,DataTable chkTable)
        {
            // Everything from the first progress report to Show runs inside this try. Any failure,
            // whether in loading the template, a parameter lookup or the query, closes the
            // document, reports 100 percent so a progress display can finish, and rethrows.
            try
            {
                Completed(0);
                // A new viewer replaces the shared one at the start of each report. A form opened
                // earlier by Show still holds the old viewer as its control, so that form is
                // unaffected by the parameters set on this new instance.
                CurReportViewer = new CrystalReportViewer();
                string title = "药品盘点明细报表";
                // A non-null chkTable switches both the title and the .rpt file to the plan
                // version. Null means detail rows are read for the date range.
                if (chkTable!=null)
                {
                    title = "药品盘点计划报表";
                }
                // Assigning a new document only drops the static reference to the previous one.
                // The previous document stays open in its form and is closed by FormClosed when
                // that form closes.
                reportDocument = new ReportDocument();
                Completed(5);
                if (chkTable != null)
                {
                    // The plan and detail templates sit in the same folder and differ only in file
                    // name and in the columns they expect.
                    reportDocument.Load(GetReportPath(paperSize) + "CheckMdcStoragePlanReport.rpt");  
                }
                else
                {
                    reportDocument.Load(GetReportPath(paperSize) + "CheckMdcStorageReport.rpt");  
                }             

                // The configured printer and A4 raw paper size are applied only when a printer
                // other than the default entry (默认打印机) is chosen. Otherwise the printer and paper
                // size saved in the .rpt file stay.
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    // The printer name must be one known to the system. A4_RawKind is cast
                    // straight to the Crystal PaperSize enum below, so its integer must be a value
                    // that enum and the chosen printer accept.
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }     
                    
                Completed(10);
                // ConnectReports runs after the print options are set and before ReportSource is
                // assigned. This way the viewer receives a document whose tables already point at
                // the database in DataBaseInfo.
                ConnectReports(reportDocument);
                Completed(20);
                // ParameterFieldInfo is read only after ReportSource is set, so the collection it
                // returns belongs to the document just loaded and not to a previous one.
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                // The title goes into its own ParameterValues collection, which is then assigned
                // as a whole, so the ReportTitle parameter ends up with exactly one value.
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                // The parameter is looked up by name, so the template must declare ReportTitle. A
                // name the template does not declare ends in an exception, which the catch block
                // handles by disposing the document and rethrowing.
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue startvalue = new ParameterDiscreteValue();
                // The dates are shown as text in yyyy年MM月dd日 format. Filtering uses the separate
                // string.Format values in the query.
                startvalue.Value = start.Date.ToString(DATE_FOMAT);
                ParameterDiscreteValue endvalue = new ParameterDiscreteValue();
                endvalue.Value = end.Date.ToString(DATE_FOMAT); 

                // These lookups use names that include the @ sign, so the template's parameters
                // must be named exactly @StartDate and @EndDate. Unlike the title, these values
                // are appended to each parameter's current values.
                parameterField["@StartDate"].CurrentValues.Add(startvalue);
                parameterField["@EndDate"].CurrentValues.Add(endvalue);
                Completed(50);

                // When a plan table is passed in, it is bound as is and the database is not
                // queried. Its columns must match the plan .rpt file.
                if (chkTable != null)
                {
                    reportDocument.SetDataSource(chkTable);
                }
                else {
                    // Stock-check detail rows are Retail lines whose receipt ID starts with P and
                    // whose count is non-zero. Counts and amounts are negated so that a stock
                    // shortfall recorded as a negative sale shows as a positive check quantity.
                    // Bar codes ending in * are left out.
                    reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory , InPrice , OutPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select sum(Count) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode
                                                  ,-Retail.[Count] as CheckCount,  Retail.RetailDate, Retail.ConsumptionID, Consumption.Worker,-InPrice*Retail.[Count]  as CheckInPrice,-OutPrice*Retail.[Count] as CheckOutPrice
                                              FROM ((Consumption RIGHT OUTER JOIN  Retail ON Consumption.ID = Retail.ConsumptionID) LEFT OUTER JOIN
                                              MdcRoom ON Retail.BarCode = MdcRoom.BarCode) where IsUnSell=0 and Retail.BarCode not like '%*' and Retail.[Count]<>0  and Retail.ConsumptionID like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') order by TypeCode,MdcRoom.BarCode", start.Date.ToString(), end.Date.ToString())));

                
                }
                Completed(75);
                // Passing true shows the group tree, because the detail and plan templates group
                // their rows, for example by the TypeCode ordering used in the query.
                Show(title, true);
                
            }
            catch (Exception ex)
            {
                // Dispose closes whichever document the static field holds. After a failure that
                // is the one this call just created, so no half-built document is kept for the
                // next report.
                Dispose();
                Completed(100);
                // After cleanup the exception goes on to the caller, which decides how to report
                // it. Completed(100) has already been raised, so a progress display does not stay
                // stuck at the last step.
                throw ex;

            }
        }

        /// <summary>
        /// 中药报损
        /// </summary>
        public static void CheckMdcChsStorageReport(GBMMS_PaperSize paperSize, DateTime start, DateTime end, DataTable chkTable)
        {
          
            // This runs the same sequence as the medicine stock-check report, but against
            // RetailChs and MdcChsRoom. Here items are keyed by ID instead of bar code, and the
            // templates have their own Chs file names.
            try
            {
                Completed(0);
                
                CurReportViewer = new CrystalReportViewer();
                string title = "中药盘点明细报表";
                if (chkTable != null)
                {
                    // The plan title replaces the detail title only when the caller passes a plan
                    // table. The same null test picks the template just below, so the title and
                    // the layout always change together.
                    title = "中药盘点计划报表";
                }               
                reportDocument = new ReportDocument();
                Completed(5);

                if (chkTable != null)
                {
                    // The plan layout is bound later to chkTable as it is, so chkTable's columns
                    // must match this Chs plan template.
                    reportDocument.Load(GetReportPath(paperSize) + "CheckMdcChsStoragePlanReport.rpt");
                }
                else {
                    reportDocument.Load(GetReportPath(paperSize) + "CheckMdcChsStorageReport.rpt");
                }

                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }   
               
                // Progress here jumps from 5 to 15 and then 20, while the medicine version reports
                // 10. The numbers only feed Completed and have no effect on the report.
                Completed(15);
                ConnectReports(reportDocument);
                Completed(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue startvalue = new ParameterDiscreteValue();
                startvalue.Value = start.Date.ToString(DATE_FOMAT);
                ParameterDiscreteValue endvalue = new ParameterDiscreteValue();
                endvalue.Value = end.Date.ToString(DATE_FOMAT);

                parameterField["@StartDate"].CurrentValues.Add(startvalue);
                parameterField["@EndDate"].CurrentValues.Add(endvalue);
                Completed(50);
                if (chkTable != null)
                {
                    reportDocument.SetDataSource(chkTable);
                }
                else {
                    // Chinese-medicine check rows come from RetailChs joined to MdcChsRoom on
                    // ChsMdcID. Batch columns come from the newest MdcChsBatch row for the same
                    // ID, and Count sums all of that ID's batches. Rows whose ChsMdcID ends in *
                    // are left out, and counts and amounts are negated as in the medicine query.
                    // This layout has MinStorage, MaxStorage and ProductionArea but no expiry
                    // date.
                    reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      , InPrice  , OutPrice 
                                                      ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select sum(Count) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count],-RetailChs.[Count] as CheckCount,-RetailChs.[Count]*InPrice as CheckInPrice,-RetailChs.[Count]*OutPrice as CheckOutPrice
                                                      ,MdcChsRoom.[ID],Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage ,Consumption.Worker,RetailChs.RetailDate   ,RetailChs.ConsumptionID                                         
                                                      FROM ((Consumption RIGHT OUTER JOIN RetailChs ON  Consumption.ID = RetailChs.ConsumptionID) LEFT OUTER JOIN MdcChsRoom ON RetailChs.ChsMdcID = MdcChsRoom.ID)
                                                      where IsUnSell=0  and RetailChs.ChsMdcID not like '%*' and RetailChs.[Count]<>0 and  RetailChs.ConsumptionID like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}')   order by TypeCode,MdcChsRoom.ID", start.Date.ToString(), end.Date.ToString())));
                
                }
                
                Completed(75);
                // This report is grouped, so the group tree is shown, as in the medicine
                // stock-check report.
                Show(title, true);

            }
            catch (Exception ex)
            {
                // This is the same cleanup as the medicine stock-check report. The static document
                // is closed and cleared before 100 percent is reported.
                Dispose();
                Completed(100);
                throw ex;

            }
        }
        #endregion

        #region 零售出库报表
        /// <summary>
        /// 中药零售出库,分单据打印
        /// </summary>
        public static void OutMdcChsStorageReport(GBMMS_PaperSize paperSize,string id)
        {
            // Each sold line joins to its intake history on both item and InStorageDate, so each
            // line shows the batch it came from.
            string sql = @"select  
                                (  SELECT Name   FROM BaseInfo  WHERE   MdsType = 'Z' AND NodeType = 'FL' AND Code = InChsStorageHistory.TypeCode)   AS Type,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'DW' AND Code = InChsStorageHistory.UnitCode)  AS Unit,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'SC' AND Code = InChsStorageHistory.ProductionFactoryCode) AS ProductionFactory,
                                 (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'CD' AND  Code = ProductionAreaCode)) AS ProductionArea,                                      
                                                                 InPrice,
                                                                   RetailChs.InStorageDate,
                                                                      ( iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) ) AS EffectiveDate,
                                                                      ( iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  ) AS ProductionDate,
                                                                     BatchNumber,
                                 (SELECT Name  FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'GY' AND Code =SupplyFactoryCode) AS SupplyFactory,                                     
                                
                                                                      RetailChs.ChsMdcID as ID, Name, TypeCode, ChsCode, RetailChs.UnitCode,   Standards, ProductionFactoryCode, RetailChs.OutPrice, 
                                                                      RetailChs.Count as SellCount,  (RetailChs.OutPrice * RetailChs.Count) AS Pay
                                 from   RetailChs,InChsStorageHistory where   RetailChs.InStorageDate=InChsStorageHistory.InStorageDate and RetailChs.ChsMdcID=InChsStorageHistory.ChsMdcID and  ConsumptionID=?";

            // Turns the shop code stored in OutContactShop for this slip into its BaseInfo name,
            // under MdsType Z and NodeType WL. The single ? takes the slip ID.
            string sqlShop = @" select (SELECT Name    FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'WL' AND Code =ContactShopCode) AS ContactShop  from  OutContactShop WHERE ConsumptionID=?";

            // The outbound store name is looked up with code '0000' followed by characters 3 and 4
            // of the slip ID. For example, an ID of XC05… gives the code 000005.
            string sqlOutStorage = @" select Name as OutStorageName from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+mid(?,3,2)) ";

            // The three SQL strings are built before the try, so only the steps that touch the
            // report, the viewer and the database can end in the catch.
            try
            {
                Completed(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "中药出库报表";
               
                reportDocument = new ReportDocument();
                Completed(5);
                // The slip template is loaded from the full-page folder, so slips print on the
                // same paper choice as the other A4 reports.
                reportDocument.Load(GetReportPath(paperSize) + "OutMdcChsStorageReport.rpt");
             
                Completed(10);
               
              
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(20);
                // The viewer gets the document as soon as the printer options are set, and the
                // parameter values below are added through the viewer's ParameterFieldInfo.
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
               
                ParameterDiscreteValue companyvalue = new ParameterDiscreteValue();
                // The store name from RegisterInfo.Drugstore goes into the Company parameter for
                // the slip heading.
                companyvalue.Value = RegisterInfo.Drugstore;
                ParameterDiscreteValue idvalue = new ParameterDiscreteValue();
                idvalue.Value = id;
                ParameterDiscreteValue outtypevalue = new ParameterDiscreteValue();
                ParameterDiscreteValue contactshop = new ParameterDiscreteValue();
                // A missing shop row or store row leaves the parameter as an empty string, so the
                // report always gets a value for it.
                DataTable temp = SQLHelper.ExecuteDataTable(sqlShop, new OleDbParameter[] { CreateParameter("@ID", id) });
                // If the query returns no row, the shop is blank instead of making the parameter
                // lookup fail. If it returns several rows, only the first one is used.
                if (temp.Rows.Count > 0)
                {
                    // A DBNull cell is not null, so an empty Name still reaches ToString and
                    // becomes an empty string.
                    if (temp.Rows[0]["ContactShop"] != null)
                    {
                        contactshop.Value = temp.Rows[0]["ContactShop"].ToString();
                    }
                    else
                    {
                        contactshop.Value = "";
                    }

                }
                else
                {
                    contactshop.Value = "";
                }

                // The same slip ID is bound again. Each query gets a new parameter array, because
                // a parameter object is built per command and OleDb fills the ? by position.
                temp = SQLHelper.ExecuteDataTable(sqlOutStorage, new OleDbParameter[] { CreateParameter("@ID", id) });
                if (temp.Rows.Count > 0)
                {
                    // As with the shop name, a DBNull store name becomes an empty string through
                    // ToString, and a missing row gives an empty string directly.
                    if (temp.Rows[0]["OutStorageName"] != null)
                    {
                        outtypevalue.Value = temp.Rows[0]["OutStorageName"].ToString();
                    }
                    else
                    {
                        outtypevalue.Value = "";
                    }
                }
                else {
                    outtypevalue.Value = "";               
                }   

                // These four calls append to each parameter's CurrentValues, so the template must
                // declare Company, ID, OutType and ConnectShop. The shop value is passed under the
                // name ConnectShop.
                parameterField["Company"].CurrentValues.Add(companyvalue);
                parameterField["ID"].CurrentValues.Add(idvalue);
                parameterField["OutType"].CurrentValues.Add(outtypevalue);
                parameterField["ConnectShop"].CurrentValues.Add(contactshop);
               
                Completed(50);

                // The detail lines are bound last, after every parameter is filled. The query's
                // single ? takes the slip ID, so only this slip's RetailChs lines appear.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql, new OleDbParameter[] { CreateParameter("@ID", id) }));

                Completed(75);
                // Slips are not grouped, so Show hides the group tree and its toolbar button.
                Show(title, false);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;

            }
        }


        /// <summary>
        ///药品零售出库,分单据打印
        /// </summary>
        public static void OutMdcStorageReport(GBMMS_PaperSize paperSize, string id)
        {
            // This is the medicine counterpart of the Chinese-medicine slip query. Retail lines
            // are joined to InStorageHistory on bar code and intake date, a dosage-form name is
            // added, and there is no production area. Pay is OutPrice*Count with no discount, so 3
            // at 12.5 gives 37.5.
            string sql = @" select  
                                (  SELECT Name   FROM BaseInfo  WHERE   MdsType = 'X' AND NodeType = 'FL' AND Code = InStorageHistory.TypeCode)   AS Type,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'DW' AND Code = InStorageHistory.UnitCode)  AS Unit,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'SC' AND Code = InStorageHistory.ProductionFactoryCode) AS ProductionFactory,
                                                                    InPrice,
                                                                   Retail.InStorageDate,
                                                                      ( iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) ) AS EffectiveDate,
                                                                      ( iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  ) AS ProductionDate,
                                                                     BatchNumber,
                                 (SELECT Name  FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'GY' AND Code =SupplyFactoryCode) AS SupplyFactory,                                     
                                (SELECT Name  FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'JX' AND   Code = DrugFormCode) AS DrugForm, DrugFormCode, 
                                                                      Retail.BarCode, Name, TypeCode, ChsCode, Retail.UnitCode, LicenseTitle,  Standards, ProductionFactoryCode, Retail.OutPrice, 
                                                                      Retail.Count as SellCount,  (Retail.OutPrice * Retail.Count) AS Pay
                                 from   Retail,InStorageHistory where   Retail.InStorageDate=InStorageHistory.InStorageDate and Retail.BarCode=InStorageHistory.BarCode and ConsumptionID=?";

            // The shop name comes from the medicine branch of BaseInfo (MdsType X). The
            // Chinese-medicine slip uses Z for the same lookup.
            string sqlShop = @" select (SELECT Name    FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'WL' AND Code =ContactShopCode) AS ContactShop  from  OutContactShop WHERE ConsumptionID=?";

            // The store code is built from characters 3 and 4 of the slip ID, in the same way as
            // in the Chinese-medicine slip.
            string sqlOutStorage = @" select Name as OutStorageName from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+mid(?,3,2)) ";

            // Here Completed(0) is raised before the try, so an exception from that first call
            // reaches the caller directly, without Dispose or a final Completed(100).
            Completed(0);
            try
            {
                
                CurReportViewer = new CrystalReportViewer();
                string title = "药品出库报表";
            
                reportDocument = new ReportDocument();
                Completed(5);
                reportDocument.Load(GetReportPath(paperSize) + "OutMdcStorageReport.rpt");
                Completed(10);
             
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
               
                ParameterDiscreteValue companyvalue = new ParameterDiscreteValue();
                companyvalue.Value = RegisterInfo.Drugstore;
                ParameterDiscreteValue idvalue = new ParameterDiscreteValue();
                idvalue.Value = id;
                ParameterDiscreteValue outtypevalue = new ParameterDiscreteValue();
                ParameterDiscreteValue contactshop = new ParameterDiscreteValue();
                // The shop lookup follows the same rules as the Chinese-medicine slip: no row or a
                // DBNull name gives an empty ConnectShop value.
                DataTable temp = SQLHelper.ExecuteDataTable(sqlShop, new OleDbParameter[] { CreateParameter("@ID", id) });
                if (temp.Rows.Count > 0)
                {
                    if (temp.Rows[0]["ContactShop"] != null)
                    {
                        contactshop.Value = temp.Rows[0]["ContactShop"].ToString();
                    }
                    else
                    {
                        contactshop.Value = "";
                    }

                }
                else {
                    contactshop.Value = "";                
                }
                // With no matching BaseInfo row, the OutType parameter is blank instead of
                // missing, so the template still receives a value.
                temp = SQLHelper.ExecuteDataTable(sqlOutStorage, new OleDbParameter[] { CreateParameter("@ID", id) });
                if (temp.Rows.Count > 0)
                {
                    if (temp.Rows[0]["OutStorageName"] != null)
                    {
                        outtypevalue.Value = temp.Rows[0]["OutStorageName"].ToString();
                    }
                    else
                    {
                        outtypevalue.Value = "";
                    }
                }
                else {
                    outtypevalue.Value = "";
                }   
                parameterField["Company"].CurrentValues.Add(companyvalue);
                parameterField["ID"].CurrentValues.Add(idvalue);
                parameterField["OutType"].CurrentValues.Add(outtypevalue);
                parameterField["ConnectShop"].CurrentValues.Add(contactshop);
             
                Completed(50);
                // Only this slip's lines are bound, through the ConsumptionID filter. The
                // template's column names must match the aliases in sql, such as SellCount and
                // Pay.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql, new OleDbParameter[] { CreateParameter("@ID", id) }));
                Completed(75);
                // This is a non-grouped slip layout, so the group tree stays hidden.
                Show(title, false);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;

            }
        }

        /// <summary>
        /// This overload prints the slip being edited from OutMdcStorage. The caller supplies
        /// outType and shop instead of having them looked up, and id is shown only as a parameter
        /// and not used as a filter.
        /// </summary>
        public static void OutMdcStorageReport(GBMMS_PaperSize paperSize, string id,string outType,string shop)
        {
            // This overload looks up nothing itself. It takes its heading values from the
            // arguments and its lines from the pending OutMdcStorage rows.
            try
            {
                Completed(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "药品出库报表";              
               
                reportDocument = new ReportDocument();
                Completed(5);
                // This uses the same template as the saved-slip overload, so both versions must
                // produce the same columns and parameters.
                reportDocument.Load(GetReportPath(paperSize) + "OutMdcStorageReport.rpt");
              
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }   
                
                Completed(10);
                // This overload connects the report to the configured database before binding,
                // just as the stock-check reports do.
                ConnectReports(reportDocument);
                Completed(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(40);

                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue companyvalue = new ParameterDiscreteValue();
                companyvalue.Value = RegisterInfo.Drugstore;
                ParameterDiscreteValue idvalue = new ParameterDiscreteValue();
                idvalue.Value = id;
                ParameterDiscreteValue outtypevalue = new ParameterDiscreteValue();
                // outType and shop are passed through unchanged, with no lookup and no replacement
                // of null by an empty string, unlike the saved-slip overload.
                outtypevalue.Value = outType;
                ParameterDiscreteValue contactshop = new ParameterDiscreteValue();
                contactshop.Value = shop;
                parameterField["Company"].CurrentValues.Add(companyvalue);
                parameterField["ID"].CurrentValues.Add(idvalue);
                parameterField["OutType"].CurrentValues.Add(outtypevalue);
                parameterField["ConnectShop"].CurrentValues.Add(contactshop);
                Completed(50);
                // Batch columns come from the oldest MdcBatch row, using ascending InStorageDate,
                // and Count sums every batch of the bar code. Pay is OutPrice*SellCount, so 4 at 6
                // gives 24. The inner join drops any pending row whose bar code has no MdcRoom
                // entry.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"SELECT (SELECT Name FROM BaseInfo WHERE (MdsType = 'X' AND NodeType = 'FL' AND Code = MdcRoom.TypeCode))   AS Type,
                                      (SELECT Name   FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = MdcRoom.UnitCode))  AS Unit,
                                      (SELECT Name   FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'SC' AND Code = MdcRoom.ProductionFactoryCode)) AS ProductionFactory,
                                      (SELECT TOP 1 InPrice FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate) AS InPrice,
                                      (SELECT TOP 1 SupplyFactoryCode FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate) AS SupplyFactoryCode,
                                      (SELECT TOP 1 InStorageDate FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode  ORDER BY InStorageDate) AS InStorageDate,
                                      (SELECT TOP 1  iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode  ORDER BY InStorageDate ) AS EffectiveDate,
                                      (SELECT TOP 1 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate ) AS ProductionDate,
                                      (SELECT TOP 1 BatchNumber FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate ) AS BatchNumber,
                                      (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'GY' AND Code =(SELECT TOP 1 SupplyFactoryCode FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate))) AS SupplyFactory,
                                      (SELECT SUM(COUNT)  FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode) AS [COUNT],
                                      (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm, DrugFormCode, 
                                      OutMdcStorage.BarCode, Name, TypeCode, ChsCode, UnitCode, LicenseTitle,  Standards, ProductionFactoryCode, OutMdcStorage.OutPrice, 
                                      OutMdcStorage.SellCount,  (OutMdcStorage.OutPrice * OutMdcStorage.SellCount) AS Pay
                                 FROM OutMdcStorage INNER JOIN    MdcRoom ON OutMdcStorage.BarCode = MdcRoom.BarCode"));
                Completed(75);
                // The document goes to a new form without a group tree. The form's FormClosed
                // handler closes it later.
                Show(title, false);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;
            }
        }

        /// <summary>
        /// This works like the medicine overload above, but uses the pending rows in
        /// OutMdcChsStorage.
        /// </summary>
        public static void OutMdcChsStorageReport(GBMMS_PaperSize paperSize, string id, string outType, string shop)
        {
            
            // This is the Chinese-medicine version of the pending-slip overload. It uses the same
            // template as the saved Chinese-medicine slip, so both must bind the same parameter
            // names.
            try
            {

                Completed(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "中药出库报表";
               
                reportDocument = new ReportDocument();
                Completed(5);
                reportDocument.Load(GetReportPath(paperSize) + "OutMdcChsStorageReport.rpt");
                
                Completed(10);
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                } 
                // Here the logon is applied after the printer settings and after progress 10, and
                // it comes before the viewer gets the document.
                ConnectReports(reportDocument);
                Completed(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
                
                ParameterDiscreteValue companyvalue = new ParameterDiscreteValue();
                companyvalue.Value = RegisterInfo.Drugstore;
                ParameterDiscreteValue idvalue = new ParameterDiscreteValue();
                idvalue.Value = id;
                ParameterDiscreteValue outtypevalue = new ParameterDiscreteValue();
                // The caller's outType and shop become the OutType and ConnectShop parameters
                // directly. A null value is not replaced with an empty string here.
                outtypevalue.Value = outType;

                ParameterDiscreteValue contactshop = new ParameterDiscreteValue();
                contactshop.Value = shop;

                
                parameterField["Company"].CurrentValues.Add(companyvalue);
                parameterField["ID"].CurrentValues.Add(idvalue);
                parameterField["OutType"].CurrentValues.Add(outtypevalue);
                parameterField["ConnectShop"].CurrentValues.Add(contactshop);
                Completed(50);
                // Rows come from OutMdcChsStorage inner-joined to MdcChsRoom on ChsMdcID, with
                // price, supplier and intake date taken from the oldest MdcChsBatch row. Unlike
                // the saved Chinese-medicine slip, there are no expiry, production-date or
                // batch-number columns. Pay is OutPrice*SellCount, so 2 at 8.5 gives 17.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"SELECT (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'FL' AND  Code = MdcChsRoom.TypeCode)) AS Type,
                                          (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'DW' AND  Code = MdcChsRoom.UnitCode)) AS Unit,
                                          (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'CD' AND  Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea,
                                          (SELECT TOP 1 InPrice   FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID   ORDER BY InStorageDate) AS InPrice,
                                          (SELECT TOP 1 SupplyFactoryCode   FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate) AS SupplyFactoryCode,
                                          (SELECT TOP 1 InStorageDate  FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate) AS InStorageDate,
                                          (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'Z' AND NodeType = 'GY' AND Code = (SELECT TOP 1 SupplyFactoryCode
                                                  FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate))) AS SupplyFactory,
                                          (SELECT SUM(COUNT)    FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID) AS [COUNT], ID, Name, TypeCode, 
                                      ChsCode, UnitCode, Standards, ProductionAreaCode, OutMdcChsStorage.OutPrice,  OutMdcChsStorage.SellCount, (OutPrice * SellCount) AS Pay
                                FROM MdcChsRoom INNER JOIN    OutMdcChsStorage ON MdcChsRoom.ID = OutMdcChsStorage.ChsMdcID"));
                Completed(75);
                // The form title and the ReportTitle parameter both use the same 中药出库报表 text.
                Show(title, false);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;                
            }
        }

        #endregion

        #region 入库单
        /// <summary>
        /// 药品入库单. Written from its caller (InStorageFrm's 单据打印) beside the stock-out slips:
        /// the voucher's heading goes in as parameters, and its lines come from the stock-in
        /// history once the voucher is stored (IsIn), else from the pending InStorage rows.
        /// </summary>
        public static void InStorageReport(GBMMS_PaperSize paperSize, MdcInVouchersView mdcInVouchers)
        {
            // The two voucher reports differ only in title, template file and the isChs flag.
            // InVoucherReport does all the work, including progress and error handling.
            InVoucherReport(paperSize, "药品入库单", "InStorageReport.rpt", mdcInVouchers, false);
        }

        /// <summary>
        /// 中药入库单, as InStorageReport for the Chinese-medicine lines.
        /// </summary>
        public static void InChsStorageReport(GBMMS_PaperSize paperSize, MdcInVouchersView mdcInVouchers)
        {
            // Passing true makes InVoucherReport use the Chinese-medicine queries of InStorageFCD
            // instead of the medicine ones.
            InVoucherReport(paperSize, "中药入库单", "InChsStorageReport.rpt", mdcInVouchers, true);
        }

        /// <summary>
        /// This is the shared body of both voucher reports. It follows the common chain but fills
        /// its parameters from a table of name and value pairs. It takes its rows from InStorageFCD
        /// instead of inline SQL. A null mdcInVouchers fails while building that table, inside the
        /// try, so the catch disposes the document and rethrows.
        /// </summary>
        private static void InVoucherReport(GBMMS_PaperSize paperSize, string title, string reportFile, MdcInVouchersView mdcInVouchers, bool isChs)
        {
            try
            {
                Completed(0);
                CurReportViewer = new CrystalReportViewer();
                reportDocument = new ReportDocument();
                Completed(5);
                // reportFile is a bare file name from the two public wrappers, added to the
                // full-page folder.
                reportDocument.Load(GetReportPath(paperSize) + reportFile);

                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(10);
                ConnectReports(reportDocument);
                Completed(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                // Each row pairs a template parameter name with its value. To add a parameter, add
                // a row here and declare it in both voucher templates, because both are filled by
                // this one loop. VoucherDate is reduced to its date and written in the DATE_FOMAT
                // pattern.
                string[,] values = {
                    { "ReportTitle", title }, { "Company", RegisterInfo.Drugstore }, { "ID", mdcInVouchers.ID },
                    { "VoucherNo", mdcInVouchers.VoucherNo }, { "VoucherDate", mdcInVouchers.VoucherDate.Date.ToString(DATE_FOMAT) },
                    { "InWorker", mdcInVouchers.InWorker }, { "SupplyFactory", mdcInVouchers.SupplyFactory },
                    { "InStorageType", mdcInVouchers.InStorageType }, { "Memo", mdcInVouchers.Memo } };
                // GetLength(0) counts the rows of the table, nine here, so the loop sets each
                // parameter exactly once.
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    ParameterDiscreteValue value = new ParameterDiscreteValue();
                    // A null voucher field is sent as an empty string, so each of the nine
                    // parameters always gets a value.
                    value.Value = values[i, 1] ?? "";
                    // Each name must exist in the loaded template. The first one that does not
                    // exist stops the loop with an exception, and the catch then runs.
                    parameterField[values[i, 0]].CurrentValues.Add(value);
                }
                Completed(50);
                InStorageFCD inStorageFCD = new InStorageFCD();
                string id = mdcInVouchers.ID;
                // There are four possible sources. When IsIn is true the ...ByID method is used,
                // and otherwise the other method. isChs then picks between the Chinese-medicine
                // pair and the medicine pair.
                DataTable data = isChs ? (mdcInVouchers.IsIn ? inStorageFCD.GetInChsStorageByID(id) : inStorageFCD.GetInChsStorage(id))
                                       : (mdcInVouchers.IsIn ? inStorageFCD.GetInStorageByID(id) : inStorageFCD.GetInStorage(id));
                reportDocument.SetDataSource(data);
                Completed(75);
                // Vouchers are single documents, so the group tree is not shown.
                Show(title, false);
            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;
            }
        }
        #endregion

        #region 库存报表
        /// <summary>
        /// 药品出入库报表
        /// </summary>
        public static void InOutStorageReport(GBMMS_PaperSize paperSize, string barCode)
        {
            // This builds the stock card for one bar code. The card has one row per intake batch,
            // with intake, sales and current stock.
            try
            {
                Completed(0);
                CurReportViewer = new CrystalReportViewer();
                // This title is used both for the form caption and for the ReportTitle parameter.
                string title = "零售经营企业购销存登记卡";
               
                reportDocument = new ReportDocument();
                Completed(5);
             
                reportDocument.Load(GetReportPath(paperSize) + "InOutStorageReport.rpt");
               
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                } 
                Completed(10);
                ConnectReports(reportDocument);
               
                Completed(20);                
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
                // This report has no parameter other than the title. Everything else comes from
                // the query below.
                Completed(50);
               
                // Shows one row per intake of this bar code, made unique by DISTINCT. SellCount
                // counts only Retail lines with IDs starting with CX or X. CurCount and
                // CurOutPrice come from the matching live batch, so they are null once that batch
                // is gone.
                DataTable data = SQLHelper.ExecuteDataTable(@"select  distinct  (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = InStorageHistory.UnitCode))  AS Unit,
                                          (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'SC' AND  Code = InStorageHistory.ProductionFactoryCode)) AS ProductionFactory,
                                            (SELECT Name FROM BaseInfo WHERE (MdsType = 'X' AND NodeType = 'GY' AND Code =SupplyFactoryCode )) AS SupplyFactory,
                                             iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01'  or cstr(EffectiveDate)='1753-1-1','' ,cstr(EffectiveDate)) as EffectiveDate ,
                                            (select avg(OutPrice)  from Retail where Retail.BarCode=InStorageHistory.BarCode and Retail.InStorageDate=InStorageHistory.InStorageDate ) as OutPrice,
                                            (select sum(Count)  from Retail where (Retail.BarCode=InStorageHistory.BarCode and Retail.InStorageDate=InStorageHistory.InStorageDate) and (ConsumptionID  like 'CX%' or ConsumptionID  like 'X%')) as SellCount,
                                            (select Count from  MdcBatch where (MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate)) as CurCount ,
                                            (select OutPrice from  MdcBatch where (MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate)) as CurOutPrice,
                                            (select OutPrice*Count from  MdcBatch where (MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate)) as CurInSum,
                                            (select sum([Count]) from InStorageHistory tt where tt.BarCode=InStorageHistory.BarCode and tt.InStorageDate= InStorageHistory.InStorageDate  group by tt.InStorageDate) as InCount ,                                            
                                            InStorageDate,LicenseTitle, BatchNumber,Standards,Name,Price as InPrice,Cstr(Year(InStorageDate)) as YearStr
                                     from InStorageHistory where BarCode=?", new OleDbParameter[] { CreateParameter("@BarCode", barCode) });
               
                // InCount totals all history rows with the same bar code and intake date, and
                // OutPrice averages that batch's Retail prices. For example, sales at 10 and 12
                // show 11. YearStr gives the intake year as text for the template to use.
                reportDocument.SetDataSource(data);
                Completed(75);
                // The stock card is not grouped, so the group tree is hidden.
                Show(title, false);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;

            }
        }
        #endregion

        #region 药品进货计划清单
        /// <summary>
        /// 药品进货计划单
        /// </summary>
        public static void InterPlanReport(GBMMS_PaperSize paperSize)
        {
            // The purchase plan report lists the whole InterPlan table. It takes only the paper
            // size, so there is no filter.
            try
            {
                Completed(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "药品进货计划清单";
              
                reportDocument = new ReportDocument();
                Completed(5);
                
                reportDocument.Load(GetReportPath(paperSize) + "InterPlanReport.rpt");
              
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(10);
                ConnectReports(reportDocument);
                Completed(20);
               
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);

                Completed(40);

                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
                ParameterDiscreteValue companyvalue = new ParameterDiscreteValue();
                companyvalue.Value = RegisterInfo.Drugstore;
                // The store name is appended as the Company parameter, as on the slips.
                parameterField["Company"].CurrentValues.Add(companyvalue);
                Completed(50);         
                // Each InterPlan row becomes a line, with code columns turned into BaseInfo names
                // under MdsType X. Paying is Price*[Count], so 20 at 1.5 gives 30. Rows whose
                // codes have no BaseInfo match show empty names and still appear.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"SELECT (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'FL' AND Code = InterPlan.TypeCode))   AS Type,
                                    (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = InterPlan.UnitCode))  AS Unit,
                                    (SELECT Name FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'SC' AND  Code = InterPlan.ProductionFactoryCode)) AS ProductionFactory,
                                    (SELECT Name  FROM BaseInfo       WHERE (MdsType = 'X' AND NodeType = 'GY' AND  Code = InterPlan.SupplyFactoryCode)) AS SupplyFactory, 
                                     InDate, Name, Price, [Count], LicenseTitle, Standards, TypeCode,  (Price * [Count]) AS Paying 
                                    FROM InterPlan"));
                Completed(75);
                // Purchase plans are grouped, so the group tree is shown.
                Show(title, true);

            }
            catch (Exception ex)
            {
                Dispose();

                Completed(100);
                throw ex;                
            }
        }
        #endregion

        #region 中药进货计划清单
        /// <summary>
        /// 中药进货计划清单
        /// </summary>
        public static void InterChsPlanReport(GBMMS_PaperSize paperSize)
        {
            // This is the Chinese-medicine purchase plan. It runs the same chain as
            // InterPlanReport against InterChsPlan.
            try
            {
                Completed(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "中药进货计划清单";
               
                reportDocument = new ReportDocument();
                Completed(5);
             
                reportDocument.Load(GetReportPath(paperSize) + "InterChsPlanReport.rpt");
              
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(10);
                ConnectReports(reportDocument);

                // The progress steps here are 15, 25 and 35, which differ from the medicine plan.
                // They only drive Completed.
                Completed(15);
                CurReportViewer.ReportSource = reportDocument;
                Completed(25);
                
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(35);
                value.Value = title;
                currentValues.Add(value);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
                
                ParameterDiscreteValue companyvalue = new ParameterDiscreteValue();
                companyvalue.Value = RegisterInfo.Drugstore;
                parameterField["Company"].CurrentValues.Add(companyvalue);

                Completed(50);               
                
                // This uses the Chinese-medicine columns: a production-area name instead of a
                // factory, and no LicenseTitle. Paying is Price*[Count] as in the medicine plan,
                // so 12 at 2 gives 24.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"SELECT (SELECT Name FROM BaseInfo WHERE (MdsType = 'Z' AND NodeType = 'FL' AND Code = InterChsPlan.TypeCode)) AS Type,
                                     (SELECT Name      FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'DW' AND Code = InterChsPlan.UnitCode)) AS Unit,
                                     (SELECT Name    FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'CD' AND   Code = InterChsPlan.ProductionAreaCode)) AS ProductionArea,
                                     (SELECT Name    FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'GY' AND Code = InterChsPlan.SupplyFactoryCode)) AS SupplyFactory, 
                                     InDate , Name, Price, [Count], Standards, TypeCode, (Price * [Count])  AS Paying
                                    FROM InterChsPlan"));
                Completed(75);
                // The plan is grouped, so the group tree is shown.
                Show(title, true);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
               throw ex;
            }
        }
        #endregion

        #region 药品库存清单
        /// <summary>
        /// 药品库存清单
        /// </summary>
        public static void MdcRoomReport(GBMMS_PaperSize paperSize)
        {
            try
            {
                Completed(0);
                // The viewer is new for each report, so subscribing here attaches the handler only
                // to this report's viewer. Old viewers keep their own subscriptions.
                CurReportViewer = new CrystalReportViewer();
                // Subreport rows are loaded only when the user drills down.
                CurReportViewer.DrillDownSubreport += new DrillSubreportEventHandler(MdcRoom_DrillDownSubreport);
                string title = "药品库存清单";
              
                reportDocument = new ReportDocument();
                Completed(5);
                
                // The stock list template must contain at least one subreport, because the
                // drill-down handler fills Subreports[0].
                reportDocument.Load(GetReportPath(paperSize) + "MdcRoomReport.rpt");
            
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(10);
                ConnectReports(reportDocument);           
                Completed(20);
                CurReportViewer.ReportSource = reportDocument;               
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;                
                Completed(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                // Unlike the other reports, this adds the title value to the existing
                // CurrentValues instead of replacing the collection.
                Field.CurrentValues.Add(value);
                ParameterDiscreteValue companyvalue = new ParameterDiscreteValue();
                companyvalue.Value = RegisterInfo.Drugstore;
                // Company is appended after the title, in the same way as the purchase plans.
                parameterField["Company"].CurrentValues.Add(companyvalue);
                Completed(50);
                // The stock list shows only items still on sale (IsUnSell = 0). Price, expiry and
                // supplier come from the newest batch. Count and Cost add up all batches, so Cost
                // = the sum of Count*InPrice. For example, 10 at 2.5 plus 4 at 3 gives 37.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"SELECT (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'FL' AND Code = MdcRoom.TypeCode)) AS Type,
                                      (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = MdcRoom.UnitCode))  AS Unit,
                                      (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'SC' AND Code = MdcRoom.ProductionFactoryCode)) AS ProductionFactory,
                                      (SELECT TOP 1 InPrice FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate DESC) AS InPrice,
                                      (SELECT TOP 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01'  or cstr(EffectiveDate)='1753-1-1','' ,cstr(EffectiveDate)) as EffectiveDate  FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate DESC) AS EffectiveDate,
                                      (SELECT Name  FROM BaseInfo WHERE (MdsType = 'X' AND NodeType = 'GY' AND Code =(SELECT TOP 1 SupplyFactoryCode FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate DESC))) AS SupplyFactory,
                                      (SELECT SUM(COUNT)     FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode) AS [COUNT],
                                    (SELECT SUM(COUNT * InPrice)  FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode) AS Cost, BarCode, Name, LicenseTitle, Standards FROM MdcRoom WHERE IsUnSell = 0"));
                Completed(75);
                // The stock list is grouped, so the group tree is shown and the user can drill
                // into each item's batches.
                Show(title, true);

            }
            catch (Exception ex)
            {
                // The catch block clears the document in the same way as the other reports.
                Dispose(); ;
                Completed(100);
                throw ex;

            }
        }   

        /// <summary>
        /// Loads the whole MdcBatch table into the first subreport. Filtering down to the drilled
        /// item is left to the subreport's own links.
        /// </summary>
        static void MdcRoom_DrillDownSubreport(object source, DrillSubreportEventArgs e)
        {
            // ProductionDate and EffectiveDate are compared as text against both 1753-01-01 and
            // 1753-1-1, so the placeholder date is blanked whichever of those two forms cstr
            // produces. Cost is InPrice*[Count] for each batch, so 5 at 2.4 gives 12.
            string sql = @"SELECT iif( cstr(ProductionDate)='1753-01-01' or cstr(ProductionDate)='1753-1-1','' ,cstr(ProductionDate)) as ProductionDate ,  iif( cstr(EffectiveDate)='1753-01-01'  or cstr(EffectiveDate)='1753-1-1','' ,cstr(EffectiveDate)) as EffectiveDate , InStorageDate ,BarCode, InPrice, BatchNumber,  [Count], InCount,InPrice*[Count] as Cost FROM MdcBatch";
           
            // The rows are bound to the first subreport of the document that is shown in the
            // viewer that raised the event. They are bound again on every drill-down.
            ViewerDocument(source).Subreports[0].SetDataSource(SQLHelper.ExecuteDataTable(sql));
          
        }

        /// <summary>
        /// The document of the viewer that raised a drill-down; the event's source is the viewer's
        /// page, inside the viewer.
        /// </summary>
        static ReportDocument ViewerDocument(object source)
        {
            // The event source can be a control nested inside the viewer. Walking up through
            // Parent reaches the CrystalReportViewer that hosts it.
            Control viewer = source as Control;
            while (viewer != null && !(viewer is CrystalReportViewer))
            {
                viewer = viewer.Parent;
            }
            // The document is read from that viewer instead of the static field. This way,
            // drilling into an older form still reaches that form's own document after a newer
            // report has replaced reportDocument.
            return ((CrystalReportViewer)viewer).ReportSource as ReportDocument;
        }

        /// <summary>
        /// This works like the medicine drill-down, but for MdcChsBatch.
        /// </summary>
        static void MdcChsRoom_DrillDownSubreport(object source, DrillSubreportEventArgs e)
        {
            // Chinese-medicine batch rows have no production or expiry dates in this query. Cost
            // is InPrice*[Count] for each batch, and the subreport's own links narrow the rows to
            // the drilled item.
            string sql = "SELECT   InStorageDate, ID,InPrice,[Count],InCount,(inPrice*[Count]) as Cost   FROM MdcChsBatch";
            // The rows are set on Subreports[0] of the viewer's document, so the Chinese-medicine
            // stock template must also have its batch subreport first.
            ViewerDocument(source).Subreports[0].SetDataSource(SQLHelper.ExecuteDataTable(sql));
        }

        #endregion

        #region 中药库存清单
        /// <summary>
        /// 中药库存清单
        /// </summary>
        public static void MdcChsRoomReport(GBMMS_PaperSize paperSize)
        {
            try
            {
                Completed(0);
                CurReportViewer = new CrystalReportViewer();
               
                string title = "中药库存清单";
                // This uses the Chinese-medicine drill-down, which fills the subreport from
                // MdcChsBatch instead of MdcBatch.
                CurReportViewer.DrillDownSubreport += new DrillSubreportEventHandler(MdcChsRoom_DrillDownSubreport);
               
                reportDocument = new ReportDocument();
              
                Completed(5);

                reportDocument.Load(GetReportPath(paperSize) + "MdcChsRoomReport.rpt");
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(15);
                ConnectReports(reportDocument);
              
                Completed(20);
      
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
               
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
               
                ParameterField Field = parameterField["ReportTitle"];
              
                // Here the title collection is assigned as a whole, whereas the medicine stock
                // list appends to it.
                Field.CurrentValues = currentValues;
                ParameterDiscreteValue companyvalue = new ParameterDiscreteValue();
                companyvalue.Value = RegisterInfo.Drugstore;
                parameterField["Company"].CurrentValues.Add(companyvalue);
                Completed(50);
                // This is the same stock list layout as the medicine version, keyed by ID. InPrice
                // and SupplyFactory come from the newest batch. Count and Cost sum every batch for
                // the ID, so 3 at 4 plus 2 at 5 gives a Count of 5 and a Cost of 22. Only items
                // with IsUnSell = 0 appear.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"SELECT (SELECT Name FROM BaseInfo WHERE (MdsType = 'Z' AND NodeType = 'FL' AND  Code = MdcChsRoom.TypeCode)) AS Type,
                                    (SELECT Name  FROM BaseInfo WHERE (MdsType = 'Z' AND NodeType = 'DW' AND  Code = MdcChsRoom.UnitCode)) AS Unit,
                                    (SELECT Name  FROM BaseInfo WHERE (MdsType = 'Z' AND NodeType = 'CD' AND  Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea,
                                    (SELECT TOP 1 InPrice  FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID   ORDER BY InStorageDate DESC) AS InPrice,
                                    (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'GY' AND Code = (SELECT TOP 1 SupplyFactoryCode   FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate DESC))) AS SupplyFactory,
                                    (SELECT SUM(COUNT)  FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID) AS [COUNT],
                                    (SELECT SUM(COUNT * InPrice) FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID) AS Cost, ID, Name, Standards
                             FROM MdcChsRoom WHERE IsUnSell = 0"));
                Completed(75);
                // This is a grouped report, so the group tree is shown.
                Show(title, true);
            }
            catch (Exception ex)
            {
                Dispose();

                Completed(100);
                throw ex;

            }
        }    
        
      
        #endregion
        
        #region 交班销售明细报表
        /// <summary>
        /// 药品交班销售报表
        /// </summary>
        public static void WorkOverReport(GBMMS_PaperSize paperSize, DateTime workDate, string worker)
        {

            // Completed(0) is raised outside the try, as in the medicine saved-slip report.
            Completed(0);
            try
            {
                
                CurReportViewer = new CrystalReportViewer();
                string title = "交班销售明细报表";              
              
                reportDocument = new ReportDocument();
                Completed(5);
                reportDocument.Load(GetReportPath(paperSize) + "WorkOverReport.rpt");
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                } 

                Completed(15);
                ConnectReports(reportDocument);
                Completed(20);
               
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
                
                ParameterDiscreteValue workDateValue = new ParameterDiscreteValue();
                // workDate is formatted without .Date, but DATE_FOMAT has no time part, so the
                // result is the same as for a date.
                workDateValue.Value = workDate.ToString(DATE_FOMAT);
                ParameterDiscreteValue workerValue = new ParameterDiscreteValue();
                workerValue.Value = worker;
                // The template takes the worker and the shift date as the Worker and WorkDate
                // parameters, beside the title.
                parameterField["Worker"].CurrentValues.Add(workerValue);
                parameterField["WorkDate"].CurrentValues.Add(workDateValue);

                Completed(45);
                // WorkOverReport is a staging table. It is emptied first so that rows from an
                // earlier run cannot mix into this shift's report.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"delete from WorkOverReport"));
                Completed(50);
                // The medicine rows take receipts whose IDs start with X or SX, paid on workDate
                // by this worker. Amount is fixed at 1 for medicine, while Chinese-medicine rows
                // below copy their own Amount. The pay-way name comes from the first
                // ConsumptionPay row of each receipt.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"insert INTO WorkOverReport(MdcType,MdcID ,[Count],Discont,OutPrice,Name,Worker,Amount, PayWayName,Standards,Unit,ProductionFactory ) 
                                               SELECT  '药品',  BarCode,TempRetail.[Count],TempRetail.Discount,TempRetail.OutPrice, TempRetail.Name ,Worker,  1, TempRetail.PayWayName ,
                                              TempRetail.Standards ,TempRetail.Unit ,TempRetail.ProductionFactory  from Consumption  
                                              left join  (select distinct  Retail.*, (select top 1 (select Name from BaseInfo Where (MdsType='C' and NodeType='JS'  and Code=PayWay)) from ConsumptionPay where 
                                                       ConsumptionPay.ConsumptionID= Retail.ConsumptionID) as PayWayName ,                                                     
                                                      InStorageHistory.Name,
                                                     ( SELECT TOP 1 Standards FROM InStorageHistory where InStorageHistory.BarCode=Retail.BarCode  and InStorageHistory.InStorageDate=Retail.InStorageDate ) as Standards ,
                                                     (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =  InStorageHistory.UnitCode )) as Unit,
                                                     (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =ProductionFactoryCode )) as ProductionFactory 
                                                     from Retail,InStorageHistory  where InStorageHistory.BarCode=Retail.BarCode  and InStorageHistory.InStorageDate=Retail.InStorageDate  and RetailDate=cdate('{0}')) as TempRetail
                                               on Consumption.ID= TempRetail.ConsumptionID where (ID like 'X%' or ID like 'SX%') and PayDate=cdate('{0}') and Worker=? order by TempRetail.ConsumptionID", workDate.Date.ToString()), new OleDbParameter[] { CreateParameter("@Worker", worker) });
                Completed(55);
                // Chinese-medicine rows take receipts with IDs starting Z or SZ, joined to
                // RetailChs and InChsStorageHistory. The production-area name is written into the
                // ProductionFactory column, so both kinds share one staging layout.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"insert INTO WorkOverReport(MdcType,MdcID ,[Count],Discont,OutPrice,Name,Worker,Amount, PayWayName,Standards,Unit,ProductionFactory ) 
                                                  SELECT  '中药',  ChsMdcID,TempRetail.[Count],TempRetail.Discount,TempRetail.OutPrice, TempRetail.Name ,Worker,  Amount, TempRetail.PayWayName ,
                                                  TempRetail.Standards ,TempRetail.Unit ,TempRetail.ProductionArea  from Consumption   left join 
                                                  (select  RetailChs.*, (select top 1 (select Name from BaseInfo Where (MdsType='C' and NodeType='JS'  and Code=PayWay)) from ConsumptionPay where 
                                                       ConsumptionPay.ConsumptionID=RetailChs.ConsumptionID) as PayWayName , 
                                                      InChsStorageHistory.Name, InChsStorageHistory.Standards ,
                                                     (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code =  InChsStorageHistory.UnitCode )) as Unit,
                                                     (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code =ProductionAreaCode )) as ProductionArea 
                                                    from RetailChs,InChsStorageHistory where  InChsStorageHistory.ChsMdcID=RetailChs.ChsMdcID and RetailChs.InStorageDate=InChsStorageHistory.InStorageDate  and RetailDate=cdate('{0}'))  as TempRetail 
                                             on Consumption.ID= TempRetail.ConsumptionID  where ( ID like 'Z%' or ID like 'SZ%') and PayDate=cdate('{0}') and Worker=? order by TempRetail.ConsumptionID", workDate.Date.ToString()), new OleDbParameter[] { CreateParameter("@Worker", worker) });
                Completed(60);
                // RealPay treats Discont as a percentage. For example, a discount of 90, a count
                // of 2 and a price of 15 give 90*2*15/100 = 27.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"select *, Discont*[Count]*OutPrice/100 as RealPay from WorkOverReport "));
                Completed(70);
                // The staging rows are cleared right after binding, so the table is empty again
                // for the next run. SetDataSource has already copied the rows into the report.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"delete from WorkOverReport"));
                Completed(75);
                // Shift reports are grouped, so the group tree is shown.
                Show(title, true);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;
           }
        }
        /// <summary>
        /// 销售交班明细报表
        /// </summary>
        public static void WorkSaleOverReport(GBMMS_PaperSize paperSize, DateTime workDate, string worker)
        {

            // This shares the template and the staging table with WorkOverReport. Both methods
            // empty and refill WorkOverReport, so they must not run at the same time.
            Completed(0);
            try
            {
                
                CurReportViewer = new CrystalReportViewer();
                string title = "交班销售明细报表";
               
                reportDocument = new ReportDocument();

                Completed(5);
                reportDocument.Load(GetReportPath(paperSize) + "WorkOverReport.rpt");
               
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                } 
                Completed(15);
                ConnectReports(reportDocument);
              
                Completed(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
                
                ParameterDiscreteValue workDateValue = new ParameterDiscreteValue();
                workDateValue.Value = workDate.ToString(DATE_FOMAT);
                ParameterDiscreteValue workerValue = new ParameterDiscreteValue();
                workerValue.Value = worker;
                parameterField["Worker"].CurrentValues.Add(workerValue);
                parameterField["WorkDate"].CurrentValues.Add(workDateValue);
                Completed(45);
                // The staging table is emptied before the insert, exactly as in WorkOverReport, so
                // rows from the other shift report cannot leak in.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"delete from WorkOverReport"));
                Completed(50);
                // Unlike WorkOverReport, this version takes only IDs starting with SX and SZ, so
                // it lists only that family of receipts.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"insert INTO WorkOverReport(MdcType,MdcID ,[Count],Discont,OutPrice,Name,Worker,Amount, PayWayName,Standards,Unit,ProductionFactory ) 
                                              SELECT  '药品',  BarCode,TempRetail.[Count],TempRetail.Discount,TempRetail.OutPrice, TempRetail.Name ,Worker,  1, TempRetail.PayWayName ,
                                              TempRetail.Standards ,TempRetail.Unit ,TempRetail.ProductionFactory  from Consumption  
                                              left join  (select distinct Retail.*, (select top 1 (select Name from BaseInfo Where (MdsType='C' and NodeType='JS'  and Code=PayWay)) from ConsumptionPay where 
                                                       ConsumptionPay.ConsumptionID= Retail.ConsumptionID) as PayWayName ,                                                   
                                                      InStorageHistory.Name, InStorageHistory.Standards ,
                                                     (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =  InStorageHistory.UnitCode )) as Unit,
                                                     (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =ProductionFactoryCode )) as ProductionFactory 
                                                     from Retail,InStorageHistory  where InStorageHistory.BarCode=Retail.BarCode  and InStorageHistory.InStorageDate=Retail.InStorageDate  and RetailDate=cdate('{0}')) as TempRetail
                                               on Consumption.ID= TempRetail.ConsumptionID where ID like 'SX%' and PayDate=cdate('{0}') and Worker=? order by TempRetail.ConsumptionID", workDate.Date.ToString()), new OleDbParameter[] { CreateParameter("@Worker", worker) });
                Completed(55);
                // Chinese-medicine rows are limited to SZ receipts, which matches the SX filter on
                // the medicine insert above.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"insert INTO WorkOverReport(MdcType,MdcID ,[Count],Discont,OutPrice,Name,Worker,Amount, PayWayName,Standards,Unit,ProductionFactory ) 
                                                  SELECT  '中药',  ChsMdcID,TempRetail.[Count],TempRetail.Discount,TempRetail.OutPrice, TempRetail.Name ,Worker,  Amount, TempRetail.PayWayName ,
                                                  TempRetail.Standards ,TempRetail.Unit ,TempRetail.ProductionArea  from Consumption   left join 
                                                  (select  RetailChs.*, (select top 1 (select Name from BaseInfo Where (MdsType='C' and NodeType='JS'  and Code=PayWay)) from ConsumptionPay where 
                                                       ConsumptionPay.ConsumptionID=RetailChs.ConsumptionID) as PayWayName , 
                                                      InChsStorageHistory.Name, InChsStorageHistory.Standards ,
                                                     (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code =  InChsStorageHistory.UnitCode )) as Unit,
                                                     (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code =ProductionAreaCode )) as ProductionArea 
                                                    from RetailChs,InChsStorageHistory where  InChsStorageHistory.ChsMdcID=RetailChs.ChsMdcID and RetailChs.InStorageDate=InChsStorageHistory.InStorageDate  and RetailDate=cdate('{0}'))  as TempRetail 
                                             on Consumption.ID= TempRetail.ConsumptionID  where ID like 'SZ%' and PayDate=cdate('{0}') and Worker=? order by TempRetail.ConsumptionID", workDate.Date.ToString()), new OleDbParameter[] { CreateParameter("@Worker", worker) });
                Completed(60);
                // RealPay uses the same percentage formula as WorkOverReport: Discont times Count
                // times OutPrice divided by 100.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"select *, Discont*[Count]*OutPrice/100 as RealPay from WorkOverReport "));
                Completed(70);
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"delete from WorkOverReport"));
                Completed(75);
                // The form uses the same title and group tree as the other shift report.
                Show(title, true);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;
            }
        }
        #endregion 
  
        #region 会员销售明细
        /// <summary>
        /// 会员消费明细统计
        /// </summary>
        public static void MemberConsumptionReport(GBMMS_PaperSize paperSize,DateTime startDate, DateTime endDate, string name, string identfy, string id)
        {

            // Completed(0) is raised before the try, so a failure in that call skips the cleanup.
            Completed(0);
            try
            {
          
                CurReportViewer = new CrystalReportViewer();
                string title = "会员消费明细报表";              
               
                reportDocument = new ReportDocument();
               
                Completed(5);

                reportDocument.Load(GetReportPath(paperSize) + "MemberConsumptionReport.rpt");
              
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }                
               
                Completed(15);
                ConnectReports(reportDocument);
              
                Completed(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                // This template names its title parameter Title instead of ReportTitle.
                ParameterField Field = parameterField["Title"];
                Field.CurrentValues = currentValues;
               
                ParameterDiscreteValue startDateValue = new ParameterDiscreteValue();
                startDateValue.Value = startDate.ToString(DATE_FOMAT);
                ParameterDiscreteValue endDateValue = new ParameterDiscreteValue();
                endDateValue.Value = endDate.ToString(DATE_FOMAT);
                ParameterDiscreteValue idValue = new ParameterDiscreteValue();
                idValue.Value = id;
                ParameterDiscreteValue nameValue = new ParameterDiscreteValue();
                nameValue.Value = name;
                // start, end, name and CardID are the template's parameter names for the heading.
                // The identity card number filters the data but is not shown as a parameter.
                parameterField["start"].CurrentValues.Add(startDateValue);
                parameterField["end"].CurrentValues.Add(endDateValue);
                parameterField["name"].CurrentValues.Add(nameValue);
                parameterField["CardID"].CurrentValues.Add(idValue);

                Completed(45);
                // MemberConsumptionReport is a staging table, emptied before it is filled for this
                // member and date range.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"delete from MemberConsumptionReport"));
                Completed(50);

                // The medicine rows are receipts whose ConsumptionID contains X. Both date bounds
                // are inclusive, and the member is matched on both identity card and card ID.
                SQLHelper.ExecuteNonQuery((CommandType.Text), string.Format(@"insert into MemberConsumptionReport(MdcType,ConsumptionID , ID ,RetailDate ,Name  ,ProductionFactoryName ,Unit ,OutPrice ,Discount ,[Count])
                                            select '药品',MemberConsumption.ConsumptionID,BarCode as ID,RetailDate, 
                                            (select Name from MdcRoom where MdcRoom.BarCode= Retail.BarCode) as Name,
                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =(select ProductionFactoryCode from MdcRoom where MdcRoom.BarCode= Retail.BarCode) )) as ProductionFactoryName ,
                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =  UnitCode )) as Unit,
                                              OutPrice,Discount,Count
                                              from MemberConsumption ,Retail where MemberConsumption.ConsumptionID=Retail.ConsumptionID and MemberConsumption.ConsumptionID like '%X%'
                                             and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') and IdentityCard =? and CardID=?", startDate.Date, endDate.Date), new OleDbParameter[] { CreateParameter("@IdentityCard", identfy), CreateParameter("@CardID", id) });
                Completed(55);
                // Chinese-medicine rows take receipts whose ConsumptionID contains Z. The
                // production-area name goes into ProductionFactoryName, so one template column
                // serves both kinds.
                SQLHelper.ExecuteNonQuery((CommandType.Text), string.Format(@"insert into MemberConsumptionReport(MdcType,ConsumptionID , ID ,RetailDate ,Name  ,ProductionFactoryName ,Unit ,OutPrice ,Discount ,[Count])
                                                select '中药',MemberConsumption.ConsumptionID,ChsMdcID as ID,RetailDate, 
                                                (select Name from MdcChsRoom where MdcChsRoom.ID= RetailChs.ChsMdcID) as Name,
                                                (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code =(select ProductionAreaCode from MdcChsRoom where MdcChsRoom.ID= RetailChs.ChsMdcID) )) as ProductionFactoryName ,
                                                (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code =  UnitCode )) as Unit,
                                                  OutPrice,Discount,Count
                                                  from MemberConsumption ,RetailChs where MemberConsumption.ConsumptionID=RetailChs.ConsumptionID and MemberConsumption.ConsumptionID like '%Z%'and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') and IdentityCard =? and CardID=?", startDate.Date, endDate.Date), new OleDbParameter[] { CreateParameter("@IdentityCard", identfy), CreateParameter("@CardID", id) });
                // RealPay uses Discount as a percentage, as in the shift report, so a discount of
                // 95, a count of 4 and a price of 10 give 38.
                Completed(60);
                // The pay-way name is looked up by NodeType 'JS' only, with no MdsType filter, and
                // it takes the first matching payment.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"select *, Discount*[Count]*OutPrice/100 as RealPay , (select  top 1 Name from BaseInfo, ConsumptionPay where BaseInfo.Code=ConsumptionPay.PayWay and BaseInfo.NodeType = 'JS' and ConsumptionPay.ConsumptionID=MemberConsumptionReport.ConsumptionID) as PayWayName from MemberConsumptionReport "));
                Completed(70);
                // The staging rows are removed once bound, the same pattern as in the shift
                // report.
                SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(@"delete from MemberConsumptionReport"));
                Completed(75);
                // The member report is grouped, so the group tree is shown.
                Show(title, true);

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;

            }

           

        }
        #endregion

        #region 小票打印
        /// <summary>
        /// 小票打印(药品)
        /// </summary>
        public static void MdcSaleReport(string paperSize,BillData billData,int rawKind)
        {

            // Sum applies the discount as a percentage, so 2 at 15 with Discount 90 gives 27. The
            // only ? takes the receipt's ConsumptionID.
            string sql = @"select  
                                (  SELECT Name   FROM BaseInfo  WHERE   MdsType = 'X' AND NodeType = 'FL' AND Code = InStorageHistory.TypeCode)   AS Type,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'DW' AND Code = InStorageHistory.UnitCode)  AS Unit,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'SC' AND Code = InStorageHistory.ProductionFactoryCode) AS ProductionFactory,
                                                                    InPrice,
                                                                   Retail.InStorageDate,
                                                                      ( iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) ) AS EffectiveDate,
                                                                      ( iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  ) AS ProductionDate,
                                                                     BatchNumber,
                                 (SELECT Name  FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'GY' AND Code =SupplyFactoryCode) AS SupplyFactory,                                     
                                (SELECT Name  FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'JX' AND   Code = DrugFormCode) AS DrugForm, DrugFormCode, 
                                                                      Retail.BarCode, Name, TypeCode, ChsCode, Retail.UnitCode, LicenseTitle,  Standards, ProductionFactoryCode, Retail.OutPrice, 
                                                                      Retail.Count as SellCount,  (Retail.OutPrice * Retail.Count*Discount/100) AS [Sum]
                                 from   Retail,InStorageHistory where   Retail.InStorageDate=InStorageHistory.InStorageDate and Retail.BarCode=InStorageHistory.BarCode and ConsumptionID=?";

            // Completed(0) is raised before the try, as in the shift and member reports.
            Completed(0);
            try
            {
              
                // The header totals come from Consumption joined to its payments. When a receipt
                // has several payments, only the first row sets PayWay, Worker and Sum. With no
                // row, billData keeps the values the caller passed in.
                string sqlBillPay = @"SELECT Consumption.*,(SELECT Name  FROM BaseInfo  WHERE MdsType = 'C' AND NodeType = 'JS' AND Code =PayWay) as PayWay from Consumption,ConsumptionPay where ID=? and Consumption.ID=ConsumptionPay.ConsumptionID";
                DataTable temp = SQLHelper.ExecuteDataTable(sqlBillPay, new OleDbParameter[] { CreateParameter("@ID", billData.ConsumptionID) });
                if (temp.Rows.Count > 0)
                {
                    billData.PayWay = temp.Rows[0]["PayWay"].ToString();
                    billData.Worker = temp.Rows[0]["Worker"].ToString();
                    billData.Sum = Convert.ToDouble(temp.Rows[0]["RealPay"]);
                    // The total is also passed to the report in its capital-numeral form for the
                    // LargeSum parameter.
                    billData.LargeSum = Tool.GetLargeMoney(billData.Sum);
                }   
                            

                // Member details are filled only for member sales. For other receipts, Fraction
                // and DrugName stay as the caller set them.
                sqlBillPay = @"SELECT MemberConsumption.*,DrugName,Name,MemberCard.Fraction as AllFraction from MemberConsumption,MemberCard where ConsumptionID=?  and  MemberCard.IdentityCard=MemberConsumption.IdentityCard ";
                temp = SQLHelper.ExecuteDataTable(sqlBillPay, new OleDbParameter[] { CreateParameter("@ConsumptionID", billData.ConsumptionID) });
                if (temp.Rows.Count > 0)
                {
                    // Fraction comes from the MemberConsumption row for this receipt, not from the
                    // card total selected as AllFraction.
                    billData.Fraction = temp.Rows[0]["Fraction"].ToString();
                    billData.DrugName = temp.Rows[0]["DrugName"].ToString();
                }
                CurReportViewer = new CrystalReportViewer();
                string title = billData.Title;
              
                reportDocument = new ReportDocument();
                Completed(5);
               
                // The paper size string picks the WholeSaleReport subfolder, so receipts use their
                // own narrow layouts instead of the A4 ones.
                reportDocument.Load(GetSaleReportPath(paperSize) + "SaleMdcReport.rpt");
                Completed(10);
               
                // Receipts use their own printer setting, BillReportPrinter. Unlike full-page
                // reports, they set the paper size only from rawKind.
                if (SysDispositionFCD.BillReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.BillReportPrinter;
                }
                // A rawKind of 0 or less keeps the paper size stored in the .rpt file. A positive
                // value is cast straight to a Crystal paper size.
                if (rawKind > 0)
                {
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)rawKind;
                }
                Completed(15);
                // The logon is applied after the print options and before the viewer receives the
                // document, as in the full-page reports.
                ConnectReports(reportDocument);
               
                Completed(20);
                ParameterFields parameterField = null;                
                
                CurReportViewer.ReportSource = reportDocument;
                parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);
                // Here data is bound after ReportSource is set and before parameters are set. The
                // parameter values are still applied, because they are added to the viewer's
                // ParameterFieldInfo collection.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql, new OleDbParameter[] { CreateParameter("@ConsumptionID", billData.ConsumptionID) }));
                Completed(40);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(50);
                // Receipt templates call the title parameter Title, as the member report does.
                ParameterField Field = parameterField["Title"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue consumptionID = new ParameterDiscreteValue();
                consumptionID.Value = billData.ConsumptionID;
                ParameterDiscreteValue head = new ParameterDiscreteValue();
                head.Value = billData.Head;
                ParameterDiscreteValue maker = new ParameterDiscreteValue();
                maker.Value = billData.Maker;
                ParameterDiscreteValue worker = new ParameterDiscreteValue();
                worker.Value = billData.Worker;
                ParameterDiscreteValue checker = new ParameterDiscreteValue();
                checker.Value = billData.Checker;
                ParameterDiscreteValue foot = new ParameterDiscreteValue();
                foot.Value = billData.Foot;
                ParameterDiscreteValue largeSum = new ParameterDiscreteValue();
                largeSum.Value = billData.LargeSum;               
               
                ParameterDiscreteValue sender = new ParameterDiscreteValue();
                sender.Value = billData.Sender;
                ParameterDiscreteValue drugname = new ParameterDiscreteValue();
                drugname.Value = billData.DrugName;
                ParameterDiscreteValue sum = new ParameterDiscreteValue();
                sum.Value = billData.Sum;
                ParameterDiscreteValue endValue = new ParameterDiscreteValue();
                endValue.Value = billData.End;
                Completed(60);
                // Each of these names must exist in SaleMdcReport.rpt. A parameter the template
                // lacks makes the lookup fail, and the catch runs.
                parameterField["ConsumptionID"].CurrentValues.Add(consumptionID);
                parameterField["Head"].CurrentValues.Add(head);

                parameterField["Worker"].CurrentValues.Add(worker);

                parameterField["Checker"].CurrentValues.Add(checker);
                parameterField["Foot"].CurrentValues.Add(foot);
                parameterField["LargeSum"].CurrentValues.Add(largeSum);
                parameterField["Sender"].CurrentValues.Add(sender);
                // The medicine receipt template names this parameter SmalSum, while the
                // Chinese-medicine template uses Sum. The name must match the .rpt file or the
                // lookup fails.
                parameterField["SmalSum"].CurrentValues.Add(sum);
                parameterField["DrugName"].CurrentValues.Add(drugname);
                parameterField["End"].CurrentValues.Add(endValue);

                Completed(75);
                // Receipts are not grouped, so the group tree is hidden.
                Show(title, false);
               

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;

            }
        }  
     

        /// <summary>
        /// This overload reads the pending sale from MdcSale instead of a saved receipt. When
        /// isPrint is true it prints one copy directly without showing the viewer, so parameters go
        /// to the document's own ParameterFields.
        /// </summary>
        public static void MdcSaleReport(string paperSize, BillData billData, bool isPrint, int rawKind)
        {
           
            // Completed(0) comes before the try, so an exception from that first call skips
            // Dispose.
            Completed(0);
            try
            {
               
                // A viewer is created even when printing directly. In that case it just never gets
                // the document and is never shown.
                CurReportViewer = new CrystalReportViewer();
                string title = billData.Title;
              
                reportDocument = new ReportDocument();
                
                Completed(5);
                
                reportDocument.Load(GetSaleReportPath(paperSize) + "SaleMdcReport.rpt");
               
                Completed(10);
               
                if (SysDispositionFCD.BillReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.BillReportPrinter;
                }
                if (rawKind > 0)
                {
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)rawKind;
                }
                Completed(15);
                ConnectReports(reportDocument);
               
                Completed(20);
                
                ParameterFields parameterField=null;
                // When printing directly, the viewer is never attached, so parameters have to go
                // to the document's own ParameterFields. The viewer path uses ParameterFieldInfo
                // as the other reports do.
                if (isPrint)
                {
                    parameterField = reportDocument.ParameterFields;
                }                
                else
                {
                    CurReportViewer.ReportSource = reportDocument;
                    parameterField = CurReportViewer.ParameterFieldInfo;
                }
                
                
                
                Completed(30);
                // The batch columns take the earliest batch by InStorageDate (ascending order),
                // while the stock lists use the newest.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"SELECT (SELECT Name FROM BaseInfo WHERE (MdsType = 'X' AND NodeType = 'FL' AND Code = MdcRoom.TypeCode))   AS Type,
                                      (SELECT Name   FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = MdcRoom.UnitCode))  AS Unit,
                                      (SELECT Name   FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'SC' AND Code = MdcRoom.ProductionFactoryCode)) AS ProductionFactory,
                                      (SELECT TOP 1 InPrice FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate) AS InPrice,
                                      (SELECT TOP 1 SupplyFactoryCode FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate) AS SupplyFactoryCode,
                                      (SELECT TOP 1 InStorageDate FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode  ORDER BY InStorageDate) AS InStorageDate,
                                      (SELECT TOP 1  iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode  ORDER BY InStorageDate ) AS EffectiveDate,
                                      (SELECT TOP 1 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate ) AS ProductionDate,
                                      (SELECT TOP 1 BatchNumber FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate ) AS BatchNumber,
                                      (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'GY' AND Code =(SELECT TOP 1 SupplyFactoryCode FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate))) AS SupplyFactory,
                                      (SELECT SUM(COUNT)  FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode) AS [COUNT],
                                      (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm, DrugFormCode, 
                                      MdcSale.BarCode, Name, TypeCode, ChsCode, UnitCode, LicenseTitle,  Standards, ProductionFactoryCode, MdcSale.OutPrice, 
                                      MdcSale.SellCount,  (MdcSale.OutPrice * MdcSale.SellCount*MdcSale.Discount/100) AS [Sum]
                                 FROM MdcSale INNER JOIN    MdcRoom ON MdcSale.BarCode = MdcRoom.BarCode"));
                // The data is bound before the parameters in both branches. Sum is
                // OutPrice*SellCount*Discount/100 from the pending MdcSale rows, and the inner
                // join drops any row without an MdcRoom match.
                Completed(40);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(50);
                ParameterField Field = parameterField["Title"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue consumptionID = new ParameterDiscreteValue();
                consumptionID.Value = billData.ConsumptionID;
                ParameterDiscreteValue head = new ParameterDiscreteValue();
                head.Value = billData.Head;
                ParameterDiscreteValue maker = new ParameterDiscreteValue();
                maker.Value = billData.Maker;
                ParameterDiscreteValue worker = new ParameterDiscreteValue();
                worker.Value = billData.Worker;
                ParameterDiscreteValue checker = new ParameterDiscreteValue();
                checker.Value = billData.Checker;
                ParameterDiscreteValue foot = new ParameterDiscreteValue();
                foot.Value = billData.Foot;
                ParameterDiscreteValue largeSum = new ParameterDiscreteValue();
                largeSum.Value = billData.LargeSum;                
               
                ParameterDiscreteValue sender = new ParameterDiscreteValue();
                sender.Value = billData.Sender;
                ParameterDiscreteValue drugname = new ParameterDiscreteValue();
                drugname.Value = billData.DrugName;
                ParameterDiscreteValue sum = new ParameterDiscreteValue();
                sum.Value = billData.Sum;
                ParameterDiscreteValue end = new ParameterDiscreteValue();
                end.Value = billData.End;
                Completed(60);
                parameterField["ConsumptionID"].CurrentValues.Add(consumptionID);
                parameterField["Head"].CurrentValues.Add(head);

                parameterField["Worker"].CurrentValues.Add(worker);

                parameterField["Checker"].CurrentValues.Add(checker);
                parameterField["Foot"].CurrentValues.Add(foot);
                parameterField["LargeSum"].CurrentValues.Add(largeSum);
                parameterField["Sender"].CurrentValues.Add(sender);
                parameterField["SmalSum"].CurrentValues.Add(sum);
                parameterField["DrugName"].CurrentValues.Add(drugname);
                parameterField["End"].CurrentValues.Add(end);

                {
                    // These braces form a plain block with no condition. They only group the final
                    // print-or-show step.
                    Completed(75);
                    if (isPrint)
                    {                       
                        // Completion is reported before printing starts, because printing ends the
                        // method without calling Show.
                        Completed(100);
                        // Prints one copy with no collation, and 0 to 0 means every page.
                        reportDocument.PrintToPrinter(1, false, 0, 0);
                        // The document is closed right after printing, because no form will be
                        // opened whose FormClosed handler could close it.
                        Dispose();
                    }
                    else
                    {
                        // In preview mode the viewer already holds the document, so Show only
                        // needs to host it in a form.
                        Show(title, false);
                    }
                    
                }

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
               throw ex;              
            }
        }  


        /// <summary>
        /// This prints a receipt for a saved Chinese-medicine sale. Like the medicine version that
        /// takes only rawKind, it refreshes pay way, worker, total and member data from the
        /// database. It then binds the RetailChs lines for the receipt.
        /// </summary>
        public static void MdcChsSaleReport(string paperSize, BillData billData,int rawKind)
        {
            // Sum includes the discount percentage, so 3 at 10 with Discount 80 gives 24. The
            // Discount column itself is also selected, for the template to show.
            string sql = @"select  
                                (  SELECT Name   FROM BaseInfo  WHERE   MdsType = 'Z' AND NodeType = 'FL' AND Code = InChsStorageHistory.TypeCode)   AS Type,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'DW' AND Code = InChsStorageHistory.UnitCode)  AS Unit,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'SC' AND Code = InChsStorageHistory.ProductionFactoryCode) AS ProductionFactory,
                                 (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'CD' AND  Code = ProductionAreaCode)) AS ProductionArea,                                      
                                                                 InPrice,
                                                                   RetailChs.InStorageDate,
                                                                      ( iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) ) AS EffectiveDate,
                                                                      ( iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  ) AS ProductionDate,
                                                                     BatchNumber,
                                 (SELECT Name  FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'GY' AND Code =SupplyFactoryCode) AS SupplyFactory,                                     
                                
                                                                      RetailChs.ChsMdcID as ID, Name, TypeCode, ChsCode, RetailChs.UnitCode,   Standards, ProductionFactoryCode, RetailChs.OutPrice, Discount,
                                                                      RetailChs.Count as SellCount,  (RetailChs.OutPrice * RetailChs.Count*Discount/100) AS [Sum]
                                 from   RetailChs,InChsStorageHistory where   RetailChs.InStorageDate=InChsStorageHistory.InStorageDate and RetailChs.ChsMdcID=InChsStorageHistory.ChsMdcID and  ConsumptionID=?";

           // Completed(0) is raised before the try, as in the medicine receipt.
           Completed(0);
            try
            {              
              
                CurReportViewer = new CrystalReportViewer();
                string title = billData.Title;
              
                reportDocument = new ReportDocument();
                Completed(5);
               
                // Here the template is loaded before the database lookups, which is the reverse of
                // the medicine receipt. A failed lookup therefore finds a loaded document for
                // Dispose to close.
                reportDocument.Load(GetSaleReportPath(paperSize) + "SaleMdcChsReport.rpt");
                string sqlBillPay = @"SELECT Consumption.*,(SELECT Name  FROM BaseInfo  WHERE MdsType = 'C' AND NodeType = 'JS' AND Code =PayWay) as PayWay from Consumption,ConsumptionPay where ID=? and Consumption.ID=ConsumptionPay.ConsumptionID";
                DataTable temp = SQLHelper.ExecuteDataTable(sqlBillPay, new OleDbParameter[] { CreateParameter("@ID", billData.ConsumptionID) });
                if (temp.Rows.Count > 0)
                {
                    billData.PayWay = temp.Rows[0]["PayWay"].ToString();
                    billData.Worker = temp.Rows[0]["Worker"].ToString();
                    billData.Sum = Convert.ToDouble(temp.Rows[0]["RealPay"]);
                    billData.LargeSum = Tool.GetLargeMoney(billData.Sum);
                }     


                sqlBillPay = @"SELECT MemberConsumption.*,DrugName,Name,MemberCard.Fraction as AllFraction from MemberConsumption,MemberCard where ConsumptionID=?  and  MemberCard.IdentityCard=MemberConsumption.IdentityCard ";
                temp = SQLHelper.ExecuteDataTable(sqlBillPay, new OleDbParameter[] { CreateParameter("@ConsumptionID", billData.ConsumptionID) });
                if (temp.Rows.Count > 0)
                {
                    billData.Fraction = temp.Rows[0]["Fraction"].ToString();
                    billData.DrugName = temp.Rows[0]["DrugName"].ToString();
                }
                Completed(10);
                
                // This sets paper size before the printer name, the reverse of the medicine
                // receipt. Both settings are applied before ConnectReports.
                if (rawKind > 0)
                {
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)rawKind;
                }
                if (SysDispositionFCD.BillReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.BillReportPrinter;
                }
                Completed(15);
                ConnectReports(reportDocument);
                Completed(20);
                ParameterFields parameterField = null;
                // The viewer receives the document before the data is bound. Parameters are then
                // added through ParameterFieldInfo.
                CurReportViewer.ReportSource = reportDocument;
                parameterField = CurReportViewer.ParameterFieldInfo;
                Completed(30);

                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql, new OleDbParameter[] { CreateParameter("@ConsumptionID", billData.ConsumptionID) }));
                Completed(40);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(50);
                ParameterField Field = parameterField["Title"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue consumptionID = new ParameterDiscreteValue();
                consumptionID.Value = billData.ConsumptionID;
                ParameterDiscreteValue head = new ParameterDiscreteValue();
                head.Value = billData.Head;
                ParameterDiscreteValue maker = new ParameterDiscreteValue();
                maker.Value = billData.Maker;
                ParameterDiscreteValue worker = new ParameterDiscreteValue();
                worker.Value = billData.Worker;
                ParameterDiscreteValue checker = new ParameterDiscreteValue();
                checker.Value = billData.Checker;
                ParameterDiscreteValue foot = new ParameterDiscreteValue();
                foot.Value = billData.Foot;
                ParameterDiscreteValue largeSum = new ParameterDiscreteValue();
                largeSum.Value = billData.LargeSum;               
               
                ParameterDiscreteValue sender = new ParameterDiscreteValue();
                sender.Value = billData.Sender;
                ParameterDiscreteValue drugname = new ParameterDiscreteValue();
                drugname.Value = billData.DrugName;
                ParameterDiscreteValue sum = new ParameterDiscreteValue();
                sum.Value = billData.Sum;
                ParameterDiscreteValue end = new ParameterDiscreteValue();
                end.Value = billData.End;
                Completed(60);
                parameterField["ConsumptionID"].CurrentValues.Add(consumptionID);
                parameterField["Head"].CurrentValues.Add(head);

                parameterField["Worker"].CurrentValues.Add(worker);

                parameterField["Checker"].CurrentValues.Add(checker);
                parameterField["Foot"].CurrentValues.Add(foot);
                parameterField["LargeSum"].CurrentValues.Add(largeSum);
                parameterField["Sender"].CurrentValues.Add(sender);
                // The Chinese-medicine template's total parameter is named Sum, not SmalSum.
                parameterField["Sum"].CurrentValues.Add(sum);
                parameterField["DrugName"].CurrentValues.Add(drugname);
                parameterField["End"].CurrentValues.Add(end);

                Completed(75);
                // The Chinese-medicine receipt is not grouped, so the group tree is hidden.
                Show(title, false);


            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;
            }
        }  

        /// <summary>
        /// This works like the medicine overload that has isPrint, but it reads the pending
        /// Chinese-medicine sale from MdcChsSale.
        /// </summary>
        public static void MdcChsSaleReport(string paperSize, BillData billData, bool isPrint, int rawKind)
        {

            // This is the Chinese-medicine receipt for the pending sale in MdcChsSale.
            // Completed(0) is raised outside the try here too.
            Completed(0);
            try
            {
                
                CurReportViewer = new CrystalReportViewer();
                string title =billData.Title;
            
                reportDocument = new ReportDocument();
                Completed(5);
              
                reportDocument.Load(GetSaleReportPath(paperSize) + "SaleMdcChsReport.rpt");      
               
                
                
                Completed(10);
                if (rawKind > 0)
                {
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)rawKind;
                }
                if (SysDispositionFCD.BillReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.BillReportPrinter;
                }
                Completed(15);
                ConnectReports(reportDocument);
                Completed(20);
                ParameterFields parameterField = null;
                if (isPrint)
                {
                    // With isPrint true the viewer is bypassed, so the parameters are set on the
                    // document itself.
                    parameterField = reportDocument.ParameterFields;
                }
                else
                {
                    CurReportViewer.ReportSource = reportDocument;
                    parameterField = CurReportViewer.ParameterFieldInfo;
                }
                Completed(30);
                // Production and expiry dates are checked for null before the 1753-01-01 test, so
                // a missing date shows as an empty string. Batch columns come from the oldest
                // MdcChsBatch row, and Sum applies the discount percentage as on the saved
                // receipt.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(@"SELECT (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'FL' AND  Code = MdcChsRoom.TypeCode)) AS Type,
                                          (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'DW' AND  Code = MdcChsRoom.UnitCode)) AS Unit,
                                          (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'CD' AND  Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea,
                                          (SELECT TOP 1 InPrice   FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID   ORDER BY InStorageDate) AS InPrice,
                                          (SELECT TOP 1 SupplyFactoryCode   FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate) AS SupplyFactoryCode,
                                          (SELECT TOP 1 InStorageDate  FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate) AS InStorageDate,
                                           (select top 1  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) ) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as ProductionDate   
                                             , (select top 1 iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as EffectiveDate                                              
                                               ,(select top 1 BatchNumber from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as BatchNumber
                                             ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,
                                          (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'Z' AND NodeType = 'GY' AND Code = (SELECT TOP 1 SupplyFactoryCode
                                                  FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate))) AS SupplyFactory,
                                          (SELECT SUM(COUNT)    FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID) AS [COUNT], ID, Name, TypeCode, 
                                      ChsCode, UnitCode, Standards, ProductionAreaCode, MdcChsSale.OutPrice,  MdcChsSale.SellCount, (MdcChsSale.OutPrice * MdcChsSale.SellCount*MdcChsSale.Discount/100) AS [Sum] ,MdcChsSale.Discount, MdcChsSale.ChsMdcID
                                FROM MdcChsRoom INNER JOIN    MdcChsSale ON MdcChsRoom.ID = MdcChsSale.ChsMdcID"));
                Completed(40);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                Completed(50);
                ParameterField Field = parameterField["Title"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue consumptionID = new ParameterDiscreteValue();
                consumptionID.Value = billData.ConsumptionID;
                ParameterDiscreteValue head = new ParameterDiscreteValue();
                head.Value = billData.Head;
                ParameterDiscreteValue maker = new ParameterDiscreteValue();
                maker.Value = billData.Maker;
                ParameterDiscreteValue worker = new ParameterDiscreteValue();
                worker.Value = billData.Worker;
                ParameterDiscreteValue checker = new ParameterDiscreteValue();
                checker.Value = billData.Checker;
                ParameterDiscreteValue foot = new ParameterDiscreteValue();
                foot.Value = billData.Foot;
                ParameterDiscreteValue largeSum = new ParameterDiscreteValue();
                largeSum.Value = billData.LargeSum;                
               
                ParameterDiscreteValue sender = new ParameterDiscreteValue();
                sender.Value = billData.Sender;
                ParameterDiscreteValue drugname = new ParameterDiscreteValue();
                drugname.Value = billData.DrugName;
                ParameterDiscreteValue sum = new ParameterDiscreteValue();
                sum.Value = billData.Sum;
                ParameterDiscreteValue end = new ParameterDiscreteValue();
                end.Value = billData.End;
                Completed(60);
                parameterField["ConsumptionID"].CurrentValues.Add(consumptionID);
                parameterField["Head"].CurrentValues.Add(head);

                parameterField["Worker"].CurrentValues.Add(worker);

                parameterField["Checker"].CurrentValues.Add(checker);
                parameterField["Foot"].CurrentValues.Add(foot);
                parameterField["LargeSum"].CurrentValues.Add(largeSum);
                parameterField["Sender"].CurrentValues.Add(sender);
                // The pending Chinese-medicine receipt uses the same Sum parameter name as the
                // saved one.
                parameterField["Sum"].CurrentValues.Add(sum);
                parameterField["DrugName"].CurrentValues.Add(drugname);
                parameterField["End"].CurrentValues.Add(end);

                {
                    Completed(75);
                    if (isPrint)
                    {                        
                        Completed(100);
                        // This prints one copy, uncollated, with 0 and 0 covering every page.
                        // Completed(100) was raised just before, and the document is closed right
                        // after.
                        reportDocument.PrintToPrinter(1, false, 0, 0);
                        Dispose();
                    }
                    else
                    {
                        // Preview hosts the viewer in a form, and Show takes progress from 80 to
                        // 100.
                        Show(title, false);
                    }
                }

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;

            }
        

        }  
        #endregion

        #region 会员打印
        /// <summary>
        /// This reports prescription registrations for one batch. It loads the batch template, sets
        /// only the title, and binds registrations whose retail lines match the given bar code and
        /// intake date.
        /// </summary>
        public static void RegisterMdcBatchPrescribe(GBMMS_PaperSize paperSize, string barCode, DateTime inDate)
        {
            // Progress 0 and 5 are raised back to back before the try.
            Completed(0);
            Completed(5);
            try
            {
               
                CurReportViewer = new CrystalReportViewer();
                string title = "处方药登记批次销售报表";
              
                reportDocument = new ReportDocument();
                Completed(10);
               
                reportDocument.Load(GetReportPath(paperSize) + "RegisterMdcBatchPrescribeReport.rpt");
                Completed(20);
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                ConnectReports(reportDocument);
                Completed(30);
              
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(40);
                value.Value = title;
                currentValues.Add(value);
                Completed(50);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;

                Completed(60);
                // Lists prescription registrations for one batch, matched on bar code and intake
                // date. Sex is stored as a boolean where true shows as 女 (female).
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"select InStorageHistory.Name as MdcName,BatchNumber,iif( Sex ,'女' ,'男') as Sex ,                                        
                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =UnitCode)) as Unit ,
                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =ProductionFactoryCode )) as ProductionFactory ,
                             TempRetail.* from InStorageHistory, ( select BarCode,[Count],RetailDate,InStorageDate, RegisterPrescribe.* from   Retail,RegisterPrescribe where Retail.ConsumptionID=RegisterPrescribe.ConsumptionID and BarCode=? and InStorageDate=cdate('{0}') ) as TempRetail where InStorageHistory.BarCode=TempRetail.BarCode and InStorageHistory.InStorageDate=TempRetail.InStorageDate", inDate.Date.ToString()), new OleDbParameter[] { CreateParameter("@BarCode", barCode) }));
                Completed(70);
                // Progress stops at 70 here, and Show then reports 80, 90, 95 and 100.
                Show(title, false);

            }
            catch (Exception ex)
            {
                Dispose();
               
                Completed(100);
                throw ex;
            }
        }

        /// <summary>
        /// 会员充值还款记录报表
        /// </summary>
        public static void MemberFillCashReport(GBMMS_PaperSize paperSize, DateTime date)
        {
            // Progress 0 and 5 are raised before the try, as in the prescription report.
            Completed(0);
            Completed(5);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "会员充值还款记录报表";

                reportDocument = new ReportDocument();
                Completed(10);

                reportDocument.Load(GetReportPath(paperSize) + "MemberFillCashReport.rpt");
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(20);
                ConnectReports(reportDocument);
                Completed(30);

                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(40);
                // The worker parameter shows the logged-in user's name. UserLogin.UserID below
                // picks that user's records.
                value.Value = UserLogin.UserName;
                currentValues.Add(value);
                Completed(50);
                // This report's only parameter is the worker name, not a title.
                ParameterField Field = parameterField["worker"];
                Field.CurrentValues = currentValues;

                Completed(60);
                // Lists top-ups and repayments on this exact date for the logged-in user. Top-ups
                // are stored with the worker code C followed by the user ID, and repayments with H
                // followed by the user ID. Here Sex 0 shows as 女, and CardState 1 and 2 show as
                // lost (挂失) and cancelled (注销), with anything else shown as normal (正常).
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"SELECT  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday,                                                  
                                                      iif(Sex=0 ,'女','男')  as Sex,iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as  Card_State,
                                                     MemberCard.ID,Name,MemberCard.IdentityCard,Telephone,Mobilephone,Address,IsEffective,MemberCard.Cash,Fraction,Discount,Remarks, MemberFillCash.Cash AS FillCash,FillDate
                                            FROM MemberFillCash INNER JOIN      MemberCard ON MemberFillCash.IdentityCard = MemberCard.IdentityCard  
                                            WHERE (MemberFillCash.Worker = ? or MemberFillCash.Worker = ?) AND (YEAR(FillDate) ='{0}') AND (MONTH(FillDate) = '{1}') AND  (DAY(FillDate) = '{2}')", date.Year, date.Month, date.Day),
                    new OleDbParameter[] { CreateParameter("@FillWorker", "C" + UserLogin.UserID), CreateParameter("@RepayWorker", "H" + UserLogin.UserID) }));
                Completed(70);
                // This report is not grouped, so the group tree is hidden.
                Show(title, false);

            }
            catch (Exception ex)
            {
                Dispose();

                Completed(100);
                throw ex;
            }
        }

        #endregion

        #region 药品养护
        /// <summary>
        /// 药品养护记录表
        /// </summary>
        public static void MdcMaintenanceReport(GBMMS_PaperSize paperSize,DateTime start,DateTime end,DataTable tableNotMaintenance)
        {

            // Completed(0) is raised outside the try, as in several other reports.
            Completed(0);
            try
            {
               
                CurReportViewer = new CrystalReportViewer();
                string title = "药品养护记录表";
                // A non-null tableNotMaintenance switches both the title and the template to the
                // plan version. A null value means records are read for the date range.
                if (tableNotMaintenance!=null)
                {
                    title = "药品陈列养护计划表";
                }              

                reportDocument = new ReportDocument();
                Completed(5);

                if (tableNotMaintenance != null)
                {
                    reportDocument.Load(GetReportPath(paperSize) + "MdcMaintenancePlanReport.rpt");
                }
                else
                {
                    reportDocument.Load(GetReportPath(paperSize) + "MdcMaintenanceReport.rpt");
                }
               
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }                
               
                Completed(15);
                ConnectReports(reportDocument);
                Completed(20);
             
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue startvalue = new ParameterDiscreteValue();
                startvalue.Value = start.Date.ToString(DATE_FOMAT);
                ParameterDiscreteValue endvalue = new ParameterDiscreteValue();
                endvalue.Value = end.Date.ToString(DATE_FOMAT);

                // The dates only label the heading. For a plan table they are shown even though
                // the caller's rows decide the content.
                parameterField["@StartDate"].CurrentValues.Add(startvalue);
                parameterField["@EndDate"].CurrentValues.Add(endvalue);

                Completed(50);
                if (tableNotMaintenance == null)
                {
                    // Records come from MdcMaintenance left-joined to MdcRoom, with both dates
                    // inclusive at midnight. Count falls back to 0 through iif(IsNull(sum(Count)))
                    // when an item has no batches. Because IsUnSell=0 is tested in WHERE, a record
                    // without a MdcRoom row does not appear. Codes ending in * are left out.
                    reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                    
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode                                                  
                                                        ,(SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm                                                      
                                                        ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber                                                       
                                                        ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],BatchNumber
                                                    FROM MdcMaintenance LEFT OUTER JOIN
                                               MdcRoom ON  MdcMaintenance.BarCode =  MdcRoom.BarCode where IsUnSell=0 and MdcMaintenance.BarCode not like '%*'  and   MaintenanceDate>=cdate('{0}') and MaintenanceDate<=cdate('{1}')  order by TypeCode", start.Date.ToString(), end.Date.ToString())));
                }
                else { 
                     // The plan table gets the empty maintenance columns the plan .rpt file
                     // expects. The check is on MaintenancePerson alone, so a table that already
                     // has it is assumed to have all five columns.
                     if (!tableNotMaintenance.Columns.Contains("MaintenancePerson"))
                     {
                         tableNotMaintenance.Columns.Add("MaintenancePerson");
                         tableNotMaintenance.Columns.Add("MaintenanceCount");
                         tableNotMaintenance.Columns.Add("MaintenanceDate");
                         tableNotMaintenance.Columns.Add("MaintenanceInfo");
                         tableNotMaintenance.Columns.Add("Memo");

                     }
                     // The caller's table is bound after padding, so any extra columns it carries
                     // are simply part of the data source.
                     reportDocument.SetDataSource(tableNotMaintenance);
                       
                
                }
                
                Completed(75);
                // Maintenance reports pass false, so the group tree is hidden.
                Show(title, false);                

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;

            }
        }
        /// <summary>
        /// 中药养护记录表
        /// </summary>
        public static void MdcChsMaintenanceReport(GBMMS_PaperSize paperSize, DateTime start, DateTime end, DataTable tableNotMaintenance)
        {

            // This is the Chinese-medicine version of the maintenance report. It follows the same
            // plan-or-records switch with Chs templates.
            Completed(0);
            try
            {
               
                CurReportViewer = new CrystalReportViewer();
                string title = "中药养护记录表";
                // As in the medicine version, the plan title and the plan template are both chosen
                // by whether a table was passed in.
                if (tableNotMaintenance != null)
                {
                    title = "中药养护计划表";
                }              

                reportDocument = new ReportDocument();
                Completed(5);

                if (tableNotMaintenance != null)
                {
                    reportDocument.Load(GetReportPath(paperSize) + "MdcChsMaintenancePlanReport.rpt");
                }
                else
                {
                    reportDocument.Load(GetReportPath(paperSize) + "MdcChsMaintenanceReport.rpt");
                }

                
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }      
                Completed(15);
                ConnectReports(reportDocument);
                Completed(20);
               
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;

                ParameterDiscreteValue startvalue = new ParameterDiscreteValue();
                startvalue.Value = start.Date.ToString(DATE_FOMAT);
                ParameterDiscreteValue endvalue = new ParameterDiscreteValue();
                endvalue.Value = end.Date.ToString(DATE_FOMAT);

                parameterField["@StartDate"].CurrentValues.Add(startvalue);
                parameterField["@EndDate"].CurrentValues.Add(endvalue);

                Completed(50);
                if (tableNotMaintenance == null)
                {
                    // This also selects the newest batch's InPrice, OutPrice and PriceCode, and
                    // MinStorage and MaxStorage from MdcChsRoom. Count falls back to 0 when the ID
                    // has no batches. Only records with a non-starred ChsMdcID inside the
                    // inclusive date range appear.
                    reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(string.Format(@"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        
                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo]
                                                    FROM MdcChsMaintenance LEFT OUTER JOIN
                                               MdcChsRoom ON  MdcChsMaintenance.ChsMdcID =  MdcChsRoom.ID where IsUnSell=0 and MdcChsMaintenance.ChsMdcID not like '%*'  and   MaintenanceDate>=cdate('{0}') and MaintenanceDate<=cdate('{1}')  order by TypeCode", start.Date.ToString(), end.Date.ToString())));
                }
                else {
                     // The plan table gets the same five padding columns as in the medicine
                     // version, again checking only for MaintenancePerson.
                     if (!tableNotMaintenance.Columns.Contains("MaintenancePerson"))
                     {
                         tableNotMaintenance.Columns.Add("MaintenancePerson");
                         tableNotMaintenance.Columns.Add("MaintenanceCount");
                         tableNotMaintenance.Columns.Add("MaintenanceDate");
                         tableNotMaintenance.Columns.Add("MaintenanceInfo");
                         tableNotMaintenance.Columns.Add("Memo");

                     }
                     reportDocument.SetDataSource(tableNotMaintenance);
                
                }
                Completed(75);
                // This is not grouped, so the group tree is hidden.
                Show(title, false);            

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;              
            }
        }
        #endregion

        #region 价签打印
        /// <summary>
        /// 打印药品价签
        /// </summary>
        public static void MdcPriceTagReport(GBMMS_PaperSize paperSize,string title,string style, DataTable dataTemplate) {
            // The default name is set before the switch, and the switch's default branch sets it
            // again. Any style outside the four names gives the first layout.
            string reportFileName = "MdcPriceTagReport.rpt";
            
            // Maps the style name to a price-tag .rpt file. An unknown style falls back to the
            // first layout.
            switch (style)
            {
                case "样式一":
                    reportFileName = @"MdcPriceTagReport.rpt";

                    break;
                case "样式二":
                    reportFileName = @"MdcPriceTagReport_1.rpt";

                    break;
                case "样式三":
                    reportFileName = @"MdcPriceTagReport_2.rpt";
                    break;
                case "样式四":

                    reportFileName = @"MdcPriceTagReport_3.rpt";

                    break;

                default:
                    reportFileName = @"MdcPriceTagReport.rpt";
                    break;

            }

            // Choosing the file happens before the first Completed, so a bad style can never raise
            // an exception or report progress.
            Completed(0);
            try
            {
                
                CurReportViewer = new CrystalReportViewer();
              
                reportDocument = new ReportDocument();
                Completed(5);
                
                // Price-tag layouts are stored in a PriceTag subfolder under the paper-size
                // folder.
                reportDocument.Load(GetReportPath(paperSize) + @"PriceTag\" + reportFileName);

               
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(15);
                // The logon is applied even though the data comes from the caller's table,
                // matching the chain used elsewhere.
                ConnectReports(reportDocument);
                Completed(20);
               
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;                


                Completed(50);
                // The caller's table is bound as it is, so its columns must match the chosen
                // layout.
                reportDocument.SetDataSource(dataTemplate);                
               
                Completed(75);
                // The caller's title serves as both the form caption and the ReportTitle
                // parameter.
                Show(title, false);
                

            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;

            }
        }     

       
        /// <summary>
        /// This prints Chinese-medicine price tags. It uses the same style-to-layout mapping, the
        /// PriceTag subfolder and the caller-supplied table as MdcPriceTagReport, with
        /// MdcChsPriceTagReport file names.
        /// </summary>
        public static void MdcChsPriceTagReport(GBMMS_PaperSize paperSize, string title,string style, DataTable dataTable) {
            string reportFileName = "MdcChsPriceTagReport.rpt";
            
            // Style names map to numbered files in the same order as the medicine tags, so 样式二
            // gives the _1 layout.
            switch (style)
            {
                case "样式一":
                    reportFileName = @"MdcChsPriceTagReport.rpt";
                    
                    break;
                case "样式二":
                    reportFileName = @"MdcChsPriceTagReport_1.rpt";

                    break;
                case "样式三":
                    reportFileName = @"MdcChsPriceTagReport_2.rpt";
                    break;
                case "样式四":                    
                    reportFileName = @"MdcChsPriceTagReport_3.rpt";

                    break;

                default:
                    reportFileName = @"MdcChsPriceTagReport.rpt";
                    break;

            }

            Completed(0);
            try
            {
                
                CurReportViewer = new CrystalReportViewer();
               
                reportDocument = new ReportDocument();
                Completed(5);
                // The layouts are read from the PriceTag subfolder under the paper-size folder.
                reportDocument.Load(GetReportPath(paperSize) + @"PriceTag\" + reportFileName);
               
                if (SysDispositionFCD.ReportPrinter != "默认打印机")
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)SysDispositionFCD.A4_RawKind;
                }
                Completed(15);
                ConnectReports(reportDocument);

                Completed(20);
               
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterField = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                Completed(30);
                value.Value = title;
                currentValues.Add(value);
                Completed(40);
                ParameterField Field = parameterField["ReportTitle"];
                Field.CurrentValues = currentValues;
               
                Completed(50);
                // dataTable is bound as it is, so its columns must match whichever of the four Chs
                // layouts was chosen.
                reportDocument.SetDataSource(dataTable);               
                
                Completed(75);
                Show(title, false);
            }
            catch (Exception ex)
            {
                Dispose();
                Completed(100);
                throw ex;
               
            }
        }    
        #endregion



        /// <summary>
        /// Closes and drops the one static report document. Every report method calls this from its
        /// catch block before reporting 100 percent and rethrowing, so a failed report never leaves
        /// a half-loaded document behind. It is safe to call when no document is loaded.
        /// </summary>
        public static void Dispose()
        {
            if (reportDocument != null)
            {
               
                // Close releases the loaded report. The field is then cleared, so a second call,
                // or a later FormClosed, finds nothing left to close.
                reportDocument.Close();
            }
            reportDocument = null;
           
        }
        /// <summary>
        /// This runs when a form opened by Show closes. It reads the viewer from the form's first
        /// control, which is where Show puts it as the only control it adds. It then closes the
        /// document shown there, and clears the static field only if it still points to that same
        /// document.
        /// </summary>
        static void FormClosed(object sender, FormClosedEventArgs e)
        {
            // If the first control is not a CrystalReportViewer, viewer is null and nothing is
            // closed.
            CrystalReportViewer viewer = ((Form)sender).Controls[0] as CrystalReportViewer;
            ReportDocument document = viewer == null ? null : viewer.ReportSource as ReportDocument;
            if (document != null)
            {
                document.Close();
            }
            // If report A's form closes after report B was opened, document is A's and
            // reportDocument is B's, so B stays loaded for its own form.
            if (document == reportDocument)
            {
                reportDocument = null;
            }
        }
        /// <summary>
        /// Hosts the shared viewer in a new maximized form. When that form closes, the report
        /// document shown in that form is closed, and the static document is released if it is
        /// still that one. Progress goes 80, 90, 95 and then ends at 100.
        /// </summary>
        public static void Show(string title,bool isGroup)
        {
            Completed(80);
            // Each call builds a new form and opens it without waiting, so the report method
            // returns while the form stays open.
            Form frm = new Form();
            frm.FormClosed += new FormClosedEventHandler(FormClosed);

            frm.WindowState = FormWindowState.Maximized;
            // The fixed dialog border stops the user from resizing the maximized form by dragging.
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.Text = title;
            frm.Icon = GBMMS.Windows.Report.Properties.Resources.Report_Bound;
            Completed(90);
            // The viewer fills the form, and it is the form's only control, which FormClosed
            // relies on when it reads Controls[0].
            CurReportViewer.Dock = DockStyle.Fill;
            // Refresh is hidden because the data comes from tables set with SetDataSource. Some of
            // those tables are built in staging tables that are emptied right after binding, so a
            // refresh could not rebuild them.
            CurReportViewer.ShowRefreshButton = false;
            // The group tree button and panel are shown only for grouped reports (isGroup true).
            // Receipts and slips pass false.
            CurReportViewer.ShowGroupTreeButton = isGroup;
            CurReportViewer.DisplayGroupTree = isGroup;
            frm.Controls.Add(CurReportViewer);
            Completed(95);
            // Form.Show is modeless, so Completed(100) is raised right after the window appears,
            // not when it closes.
            frm.Show();
            Completed(100);
        }
        /// <summary>
        /// Points every table in the report at the database named in DataBaseInfo. This must run
        /// after Load and before data or parameters are bound, otherwise the tables keep the logon
        /// details stored in the .rpt file.
        /// </summary>
        public static void ConnectReports(ReportDocument reportDocument)
        {

            // A new ConnectionInfo is built on each call from the values in DataBaseInfo, so
            // changes to those settings apply to the next report.
            ConnectionInfo crConnectionInfo = new ConnectionInfo();
            crConnectionInfo.DatabaseName = DataBaseInfo.Database;
            crConnectionInfo.UserID = DataBaseInfo.User;
            crConnectionInfo.Password =DataBaseInfo.Password;
            crConnectionInfo.ServerName = DataBaseInfo.Server;
            // The same ConnectionInfo object is applied to every table of the main report.
            SetDBLogonForReport(crConnectionInfo, reportDocument);
        }
     
        /// <summary>
        /// Applies the same connection to each main-report table one by one. Subreport tables are
        /// not touched here.
        /// </summary>
        private static void SetDBLogonForReport(ConnectionInfo connectionInfo, ReportDocument reportDocument)
        {
            CrystalDecisions.CrystalReports.Engine.Tables tables = reportDocument.Database.Tables;
            foreach (CrystalDecisions.CrystalReports.Engine.Table table in tables)
            {
                // Each table's current LogOnInfo is taken, its ConnectionInfo is replaced, and
                // ApplyLogOnInfo writes it back to the table.
                TableLogOnInfo tableLogOnInfo = table.LogOnInfo;
                tableLogOnInfo.ConnectionInfo = connectionInfo;
                table.ApplyLogOnInfo(tableLogOnInfo);
            }
        }   

        /// <summary>
        /// Only one report document exists at a time. Each report method replaces it, and the
        /// drill-down handlers read it back from the viewer's ReportSource.
        /// </summary>
        private static ReportDocument reportDocument = null;      
       
        /// <summary>
        /// The shared viewer is recreated at the start of every report, so handlers and parameter
        /// info from the previous report do not carry over.
        /// </summary>
        public static CrystalReportViewer CurReportViewer = new CrystalReportViewer();
    }
}
