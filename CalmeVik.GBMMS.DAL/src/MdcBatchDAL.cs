/*
 * Reads and writes rows of the MdcBatch table through OLE DB. Each batch row is identified by a
 * BarCode together with an InStorageDate. Read queries join MdcRoom for item details and use
 * scalar subqueries on BaseInfo to turn code columns into display names, so the results come back
 * as DataTables ready to show. OLE DB binds parameters by position, not by name, so every
 * parameter array here must list values in the same order as the placeholders in its SQL text.
 * GetParamArr builds one array that both Insert and Update rely on, and the PriceEditDate that
 * UpdatePriceDate writes is what GetBatchPriceInfo(DateTime, DateTime) later filters on.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;
namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// MdcBatch
    /// </summary>
    public class MdcBatchDAL
    {

        #region 

        /// <summary>
        /// Template for FindBatch, where {0} is replaced verbatim by caller text placed between the
        /// join and ORDER BY, so that text must be empty or begin with its own WHERE keyword. RIGHT
        /// OUTER JOIN keeps every MdcBatch row even when no MdcRoom row matches; the MdcRoom
        /// columns of such rows come back null. Each BaseInfo subquery yields null when no code
        /// matches. A production or effective date equal to the fixed literal is returned as an
        /// empty string, and any other date is converted to text with cstr.
        /// </summary>
        private const string SQL_FIND = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                   iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate , InStorageDate,       
                                                    MdcRoom.Name,  MdcRoom.UnitCode,  MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,  MdcRoom.ProductionFactoryCode, 
                                                    MdcRoom.IsFraction,  MdcRoom.FractionBase,  MdcRoom.IsDiscount, MdcRoom.MaxStorage,MdcRoom.IsUnSell,
                                                    MdcRoom.Discount,  MdcBatch.InPrice,  MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber,  MdcBatch.SupplyFactoryCode, 
                                                    MdcBatch.[Count],  MdcRoom.ChsCode,InStorageDate,MdcRoom.MinStorage ,Location                                                 
                                            FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode  {0}
                                            ORDER BY  MdcRoom.TypeCode,  MdcRoom.BarCode";

        /// <summary>
        /// Returns all batches of one bar code along with a companion lookup in InStorageHistory
        /// for the same bar code with '*' appended and the same InStorageDate. For example, bar
        /// code 6901 with a given date reads the unit, count and ID stored under 6901* for that
        /// date. Each of these subqueries uses top 1 so that it returns a single value. The not
        /// like '%*' test drops item rows whose own bar code ends in '*'.
        /// </summary>
        private const string SQL_BATCH_BARCODE = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                   iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,       
                                                    MdcRoom.Name,  MdcRoom.UnitCode,  MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,  MdcRoom.ProductionFactoryCode, 
                                                    MdcRoom.IsFraction,  MdcRoom.FractionBase,  MdcRoom.IsDiscount, 
                                                    MdcRoom.Discount,  MdcBatch.InPrice,  MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber,  MdcBatch.SupplyFactoryCode, PriceCode,
                                                    MdcBatch.[Count],  MdcRoom.ChsCode,MdcBatch.InStorageDate,
                                                    (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                    ( select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=( select top 1 UnitCode from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate))) as ScrapsUnit,
                                                    (select top 1 [Count] from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate) as ScrapsCount,
                                                    ( select Top 1 InStorageID from InStorageHistory where BarCode=MdcBatch.BarCode and InStorageDate=MdcBatch.InStorageDate) as InStorageID
                                            FROM  MdcRoom , MdcBatch where  MdcRoom.BarCode =  MdcBatch.BarCode and  MdcBatch.BarCode=@BarCode and  MdcRoom.BarCode not like '%*'
                                            ORDER BY  MdcRoom.BarCode";

        /// <summary>
        /// Same column set as SQL_BATCH_BARCODE, plus Location, but matched by a ChsCode LIKE
        /// pattern. Although the join is written as RIGHT OUTER, the WHERE tests on MdcRoom columns
        /// reject the null-filled rows. As a result, only batches with a matching MdcRoom row are
        /// returned. This query has no ORDER BY.
        /// </summary>
        private const string SQL_BATCH_CHSCODE = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate,InStorageDate ,       
                                                    MdcRoom.Name,  MdcRoom.UnitCode,  MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,  MdcRoom.ProductionFactoryCode, 
                                                    MdcRoom.IsFraction,  MdcRoom.FractionBase,  MdcRoom.IsDiscount, 
                                                    MdcRoom.Discount,  MdcBatch.InPrice,  MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, MdcBatch.SupplyFactoryCode, 
                                                    MdcBatch.[Count],  MdcRoom.ChsCode, PriceCode,Location,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=( select top 1 UnitCode from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate))) as ScrapsUnit,
                                                   (select top 1 [Count] from InStorageHistory where BarCode=MdcRoom.BarCode+'*' and InStorageDate=MdcBatch.InStorageDate) as ScrapsCount,
                                                   ( select Top 1 InStorageID from InStorageHistory where BarCode=MdcBatch.BarCode and InStorageDate=MdcBatch.InStorageDate) as InStorageID
                                            FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where  MdcRoom.ChsCode like @ChsCode and  MdcRoom.BarCode not like '%*'
                                            ";



        /// <summary>
        /// The SET list and then the WHERE pair (InStorageDate, BarCode) appear in exactly the
        /// order that GetParamArr returns its values. Reordering either one would silently put
        /// values into the wrong columns.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  MdcBatch SET InPrice=@InPrice,OutPrice=@OutPrice,[Count]=@Count,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,
                                              SupplyFactoryCode=@SupplyFactoryCode,InCount=@InCount,PriceCode=@PriceCode,Location=@Location, SupervisionCode=@SupervisionCode
                                              WHERE (InStorageDate=@InStorageDate AND BarCode=@BarCode)";

        /// <summary>
        /// The column list deliberately follows the UPDATE statement's order, so the same
        /// GetParamArr array binds correctly here as well.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MdcBatch(InPrice,OutPrice,[Count],BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InCount,PriceCode,Location,SupervisionCode,InStorageDate,BarCode)
                                                                VALUES(@InPrice,@OutPrice,@Count,@BatchNumber,@ProductionDate,@EffectiveDate,@SupplyFactoryCode,@InCount,@PriceCode,@Location,@SupervisionCode,@InStorageDate,@BarCode)";

        /// <summary>
        /// Removes one batch row identified by the bar code and in-storage date pair.
        /// </summary>
        private const string SQL_DELETE_CODE = @"delete  from  MdcBatch  WHERE (BarCode=@BarCode and InStorageDate=@InStorageDate)";

        private const string SQL_DELETE_BARCODE = @"delete  from  MdcBatch  WHERE (BarCode=@BarCode)";

        /// <summary>
        /// Removes only the batches of a bar code whose Count is zero or negative, and keeps any
        /// batch with stock left.
        /// </summary>
        private const string SQL_DELETE_INSTORAGE = @"delete  from  MdcBatch  WHERE (BarCode=@BarCode) and Count<=0";

        /// <summary>
        /// Has no WHERE clause, so it clears the whole MdcBatch table.
        /// </summary>
        private const string SQL_DELETE = @"delete  from  MdcBatch  ";

        /// <summary>
        /// This is the only query whose price lookup uses MdsType 'C' rather than 'X'. Ordering by
        /// InStorageDate returns the oldest batch first.
        /// </summary>
        private const string SQL_SELECT_CODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=MdcBatch.PriceCode)) as PriceName,
                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate , InStorageDate ,
                                                 BarCode,InPrice,OutPrice,[Count],SupplyFactoryCode,BatchNumber,InCount,PriceCode,Location,SupervisionCode
                                               FROM MdcBatch  WHERE (BarCode=@BarCode) order by InStorageDate ";

        /// <summary>
        /// Fetches the batch rows for one bar code and in-storage date pair, with placeholders in
        /// BarCode, InStorageDate order.
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                 iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate ,InStorageDate,
                                                 BarCode,InPrice,OutPrice,[Count],SupplyFactoryCode,BatchNumber,InCount,Location,SupervisionCode
                                               FROM MdcBatch  WHERE (BarCode=@BarCode and InStorageDate=@InStorageDate) ";

        /// <summary>
        /// Looks up a bar code's batches by batch number rather than by date, with placeholders in
        /// BarCode, BatchNumber order.
        /// </summary>
        private const string SQL_SELECT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                 iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate,
                                                 BarCode,InPrice,OutPrice,[Count],SupplyFactoryCode,InStorageDate,InCount,Location,SupervisionCode
                                               FROM MdcBatch  WHERE (BarCode=@BarCode and BatchNumber=@BatchNumber)";

        /// <summary>
        /// Returns raw MdcBatch columns without any name lookups, oldest in-storage date first.
        /// </summary>
        private const string SQL_SELECT_OUTSELL = @"select * from MdcBatch  WHERE BarCode=@BarCode order by InStorageDate";

        /// <summary>
        /// Placeholder order is Count, BarCode, InStorageDate, which the count-only Update overload
        /// matches.
        /// </summary>
        private const string SQL_EDIT_COUNT = @"UPDATE  MdcBatch SET [Count]=@Count
                                              WHERE (BarCode=@BarCode AND InStorageDate=@InStorageDate)";
        #region
        /// <summary>
        /// Placeholder order is PriceEditDate, InStorageDate, BarCode, and UpdatePriceDate fills
        /// them in that order.
        /// </summary>
        private const string SQL_EDIT_PRICE_DATE = @"UPDATE  MdcBatch SET PriceEditDate =@PriceEditDate 
                                              WHERE (InStorageDate=@InStorageDate AND BarCode=@BarCode)";

        /// <summary>
        /// Supplies the reduced column set read by the GetBatchPriceInfo family for a single bar
        /// code. Because the filter compares an MdcRoom column, a batch with no matching MdcRoom
        /// row is not returned.
        /// </summary>
        private const string SQL_PRICE_TAG_BAR = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    InStorageDate ,       
                                                    MdcRoom.Name,    MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,    MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, 
                                                    MdcBatch.[Count], Location,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm                                                   
                                                 
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   MdcRoom.BarCode =@BarCode
                                            ORDER BY  MdcRoom.BarCode";

        /// <summary>
        /// Same columns as SQL_PRICE_TAG_BAR, but filtered by a ChsCode prefix pattern.
        /// </summary>
        private const string SQL_PRICE_TAG_CHS = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    InStorageDate ,       
                                                    MdcRoom.Name,    MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,    MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, 
                                                    MdcBatch.[Count], Location,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm                                                   
                                                 
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   MdcRoom.ChsCode like @ChsCode
                                            ORDER BY  MdcRoom.BarCode";
        /// <summary>
        /// {0} and {1} are replaced with date text that cdate converts back to dates. Both bounds
        /// are inclusive and checked against PriceEditDate.
        /// </summary>
        private const string SQL_PRICE_TAG_DATE = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    InStorageDate ,       
                                                    MdcRoom.Name,    MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,    MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, 
                                                    MdcBatch.[Count], Location,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm                                                   
                                                 
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   PriceEditDate >=cdate('{0}') and PriceEditDate <=cdate('{1}') 
                                           ";
        /// <summary>
        /// Same format slots as SQL_PRICE_TAG_DATE, but the inclusive range is tested against
        /// InStorageDate.
        /// </summary>
        private const string SQL_PRICE_TAG_INSTR = @"SELECT   MdcRoom.BarCode,  MdcRoom.TypeCode, 
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,
                                                    InStorageDate ,       
                                                    MdcRoom.Name,    MdcRoom.LicenseTitle, 
                                                    MdcRoom.Standards,    MdcBatch.OutPrice, 
                                                    MdcBatch.BatchNumber, 
                                                    MdcBatch.[Count], Location,
                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm                                                   
                                                 
                                                FROM  MdcRoom RIGHT OUTER JOIN
                                                   MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode where   InStorageDate >=cdate('{0}') and InStorageDate <=cdate('{1}') 
                                            ";
        #endregion
        
        #endregion

        #region  

        /// <summary>
        /// Stores editDate as the PriceEditDate of one batch row, which makes that row visible to
        /// GetBatchPriceInfo(DateTime, DateTime).
        /// </summary>
        public int UpdatePriceDate(string id, DateTime inDate, DateTime editDate)
        {
            OleDbParameter pId = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            pId.Value = id;
            OleDbParameter pIndate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pIndate.Value = inDate;
            OleDbParameter pEditDate = new OleDbParameter("@PriceEditDate", OleDbType.DBDate);
            pEditDate.Value = editDate;
            // Positional binding makes this array order the only thing that matters. The id value
            // is third, so it fills the BarCode slot even though its parameter is named @ID.
            OleDbParameter[] iParams = new OleDbParameter[]{pEditDate,pIndate,
                                                            pId};
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_PRICE_DATE, iParams);
        }
        /// <summary>
        /// Builds the query text itself instead of using parameters, so no parameter array is
        /// passed.
        /// </summary>
        public DataTable GetBatchPriceInfoInStr(DateTime start, DateTime end)
        {
            
            // Using .Date sets each bound to midnight of its day. Format renders each bound as
            // text in the current culture's default DateTime form, and cdate must be able to read
            // that text back.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_PRICE_TAG_INSTR, start.Date, end.Date), null);

        }
        /// <summary>
        /// Uses the same text-splicing approach as GetBatchPriceInfoInStr, but selects by the
        /// PriceEditDate range.
        /// </summary>
        public DataTable GetBatchPriceInfo(DateTime start, DateTime end)
        {
            return SQLHelper.ExecuteDataTable(string.Format(SQL_PRICE_TAG_DATE, start.Date, end.Date), null);
            
        }
        /// <summary>
        /// Prefix search on ChsCode. For example, chs "ab" becomes the pattern "ab%", which matches
        /// "abc" and "ab". A null chs becomes just "%".
        /// </summary>
        public DataTable GetBatchPriceInfoByChs(string chs)
        {
            OleDbParameter pChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            pChsCode.Value = chs + "%";

            OleDbParameter[] iParams = new OleDbParameter[] { pChsCode };

            return SQLHelper.ExecuteDataTable(SQL_PRICE_TAG_CHS, iParams);
        }

        /// <summary>
        /// Returns the price-tag columns for every batch of one bar code.
        /// </summary>
        public DataTable GetBatchPriceInfo(string barCode)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            // A null bar code is turned into an empty string, so the lookup matches rows with an
            // empty BarCode.
            pBarCode.Value = barCode ?? string.Empty;

            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode };

            return SQLHelper.ExecuteDataTable(SQL_PRICE_TAG_BAR, iParams);
        }
        /// <summary>
        /// The where text is inserted directly into SQL_FIND by string.Format, so it is executed
        /// exactly as written.
        /// </summary>
        public DataTable FindBatch(string where)
        {
            return SQLHelper.ExecuteDataTable(string.Format(SQL_FIND, where), null);
        }

        /// <summary>
        /// Returns all raw batch rows of one bar code from SQL_SELECT_OUTSELL, ordered from the
        /// earliest in-storage date.
        /// </summary>
        public DataTable GetOutSellGetMdcBatch(string barCode)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;

            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_OUTSELL, iParams);
        }

        /// <summary>
        /// Parameter order BarCode, InDate matches the WHERE clause of SQL_SELECT_ITEM.
        /// </summary>
        public DataTable GetMdcBatch(string barCode, DateTime inDate)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;
            OleDbParameter pInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pInDate.Value = inDate;
            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode, pInDate };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM, iParams);
        }

        /// <summary>
        /// Returns every batch of the bar code with supplier and price names resolved, in ascending
        /// InStorageDate order.
        /// </summary>
        public DataTable GetMdcBatch(string barCode)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;

            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_CODE, iParams);
        }



        /// <summary>
        /// Both Insert and Update use this array. It is built in the exact column order of
        /// SQL_INSERT and of SQL_EDIT's SET list followed by its WHERE pair. Any new column must be
        /// added at the same position in both SQL strings and in this array.
        /// </summary>
        private OleDbParameter[] GetParamArr(Model.MdcBatch mdcBatch)
        {
            // Both prices are sent as OleDbType.Single, so they travel as single-precision floats.
            OleDbParameter pInPrice = new OleDbParameter("@InPrice", OleDbType.Single);
            pInPrice.Value = mdcBatch.InPrice;

            OleDbParameter pOutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            pOutPrice.Value = mdcBatch.OutPrice;

            OleDbParameter pCount = new OleDbParameter("@Count", OleDbType.Integer);
            pCount.Value = mdcBatch.Count;

            OleDbParameter pSupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            pSupplyFactoryCode.Value = mdcBatch.SupplyFactoryCode;

            OleDbParameter pInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pInStorageDate.Value = mdcBatch.InStorageDate;

            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = mdcBatch.BarCode;

            OleDbParameter pBatchNumber = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            pBatchNumber.Value = mdcBatch.BatchNumber;

            OleDbParameter pProductionDate = new OleDbParameter("@ProductionDate", OleDbType.DBDate);
            pProductionDate.Value = mdcBatch.ProductionDate;

            OleDbParameter pEffectiveDate = new OleDbParameter("@EffectiveDate", OleDbType.DBDate);
            pEffectiveDate.Value = mdcBatch.EffectiveDate;

            OleDbParameter pInCount = new OleDbParameter("@InCount", OleDbType.Integer);
            pInCount.Value = mdcBatch.InCount;

            OleDbParameter pPriceCode = new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            pPriceCode.Value = mdcBatch.PriceCode;

            OleDbParameter pLocation = new OleDbParameter("@Location", OleDbType.VarChar, 16);
            pLocation.Value = mdcBatch.Location;

            OleDbParameter pSupervisionCode = new OleDbParameter("@SupervisionCode", OleDbType.VarChar, 30);
            pSupervisionCode.Value = mdcBatch.SupervisionCode;

            // This order, not the order of the declarations above, decides which value fills each
            // placeholder. For example, InStorageDate and BarCode come last because the UPDATE's
            // WHERE clause comes last.
            return new OleDbParameter[] { pInPrice, pOutPrice, pCount, pBatchNumber, pProductionDate, pEffectiveDate,
                    pSupplyFactoryCode,pInCount,pPriceCode, pLocation,pSupervisionCode,pInStorageDate,pBarCode };
        }


        /// <summary>
        /// Adds one batch row using GetParamArr's values and returns whatever
        /// SQLHelper.ExecuteNonQuery reports. For example, batches of one bar code with counts 5, 0
        /// and -2 lose the last two when InStorageDelete runs.
        /// </summary>
        public int Insert(Model.MdcBatch mdcBatch)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcBatch));
        }

        /// <summary>
        /// Removes the batches of this bar code whose Count is zero or below, using
        /// SQL_DELETE_INSTORAGE.
        /// </summary>
        public int InStorageDelete(string barCode)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;

            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode };

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_INSTORAGE, iParams);
        }

        /// <summary>
        /// Rewrites every editable column of the row matched by the model's InStorageDate and
        /// BarCode. The key fields themselves cannot be changed through this call.
        /// </summary>
        public int Update(Model.MdcBatch mdcBatch)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcBatch));
        }

        /// <summary>
        /// Parameter order BarCode, InDate matches SQL_DELETE_CODE, so exactly one bar code and
        /// date pair is targeted.
        /// </summary>
        public int Delete(string barCode, DateTime inDate)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;
            OleDbParameter pInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pInDate.Value = inDate;
            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode, pInDate };

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_CODE, iParams);
        }

        /// <summary>
        /// Runs SQL_DELETE with no parameters, which empties MdcBatch entirely.
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// Removes every batch of the bar code, whatever their counts.
        /// </summary>
        public int Delete(string barCode)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;

            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode };

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BARCODE, iParams);
        }

        /// <summary>
        /// Parameter order BarCode, BatchNumber matches SQL_SELECT_BATCH.
        /// </summary>
        public DataTable GetMdcBatch(string barCode, string batchNumber)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;

            OleDbParameter pBatchNumber = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            pBatchNumber.Value = batchNumber;

            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode, pBatchNumber };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_BATCH, iParams);
        }


        /// <summary>
        /// Changes only the Count of one bar code and date pair and leaves every other column as it
        /// is. The array order Count, BarCode, InStorageDate follows SQL_EDIT_COUNT.
        /// </summary>
        public int Update(string barCode, DateTime inStorageDate, int count)
        {
            OleDbParameter pCount = new OleDbParameter("@Count", OleDbType.Integer);
            pCount.Value = count;

            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;

            OleDbParameter pInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pInStorageDate.Value = inStorageDate;

            OleDbParameter[] iParams = new OleDbParameter[] { pCount, pBarCode, pInStorageDate };

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_COUNT, iParams);
        }
        /// <summary>
        /// Returns one bar code's batches together with the scrap unit, scrap count and storage ID
        /// found under the same bar code with '*' appended.
        /// </summary>
        public DataTable GetScrapsMdcBatchByBarCode(string barCode)
        {
            OleDbParameter pBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pBarCode.Value = barCode;

            OleDbParameter[] iParams = new OleDbParameter[] { pBarCode };

            return SQLHelper.ExecuteDataTable(SQL_BATCH_BARCODE,iParams);
        }
        /// <summary>
        /// Same result shape as GetScrapsMdcBatchByBarCode, but selected by a ChsCode prefix.
        /// </summary>
        public DataTable GetScrapsMdcBatchByChsCode(string chsCode)
        {
            OleDbParameter pChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Appending "%" turns the code into a prefix pattern. A null chsCode becomes "%",
            // which matches every non-null ChsCode.
            pChsCode.Value = chsCode + "%";

            OleDbParameter[] iParams = new OleDbParameter[] { pChsCode };

            return SQLHelper.ExecuteDataTable(SQL_BATCH_CHSCODE, iParams);
        }
        #endregion  
    }
}
