/*
 * Reads and writes per-batch stock rows in the MdcChsBatch table. Each batch is keyed by a
 * medicine ID plus its intake date, and carries in and out prices, a count, a supplier, a batch
 * number, production and expiry dates and a shelf location. Read methods return DataTables that
 * join batches to the MdcChsRoom medicine records and look up display names for code columns in
 * BaseInfo. Write methods insert, update or delete batch rows, and every statement runs through
 * SQLHelper. OleDb binds parameters by position rather than by name, so each parameter array is
 * built in the exact order its placeholders appear in the SQL text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// The constants below hold the Access SQL (iif, format, cstr, cdate) for each method. The
    /// joined queries use MdcChsRoom RIGHT OUTER JOIN MdcChsBatch, so a batch row is kept even
    /// without a medicine record, and its medicine columns are then null. Correlated BaseInfo
    /// subqueries turn TypeCode, UnitCode, ProductionAreaCode and SupplyFactoryCode into names, and
    /// yield null when no code matches. ProductionDate and EffectiveDate come back as text: null,
    /// or a date whose year-month-day equals 1753-01-01, becomes an empty string, and any other
    /// date is converted with cstr.
    /// </summary>
    public class MdcChsBatchDAL
    {
        //查询方法sql字符串
        private const string SQL_FIND = @"SELECT  MdcChsRoom.ID,  MdcChsRoom.TypeCode,  MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                            (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'GY' AND 
                                                               Code = MdcChsBatch.SupplyFactoryCode)) AS SupplyFactory, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsRoom.UnitCode,  MdcChsRoom.ProductionAreaCode, 
                                                       MdcChsRoom.IsFraction,  MdcChsRoom.MinStorage, 
                                                       MdcChsRoom.MaxStorage,  MdcChsRoom.IsDiscount, 
                                                       MdcChsRoom.IsUnSell,  MdcChsRoom.FractionBase, 
                                                       MdcChsRoom.Discount,  MdcChsBatch.InPrice,  MdcChsBatch.OutPrice, 
                                                       MdcChsBatch.SupplyFactoryCode,  MdcChsBatch.InStorageDate, 
                                                       MdcChsBatch.[Count],BatchNumber,  ProductionFactoryCode,Location,
                                                                  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID {0} order by Name";
        //报损查询方法sql字符串
        private const string SQL_SCRAPS_ID = @"SELECT  MdcChsRoom.ID,  MdcChsRoom.TypeCode,  MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsRoom.UnitCode,  MdcChsRoom.ProductionAreaCode, 
                                                       MdcChsRoom.IsFraction,  MdcChsRoom.MinStorage, 
                                                       MdcChsRoom.MaxStorage,  MdcChsRoom.IsDiscount, 
                                                       MdcChsRoom.IsUnSell,  MdcChsRoom.FractionBase, 
                                                       MdcChsRoom.Discount,  MdcChsBatch.InPrice,  MdcChsBatch.OutPrice, 
                                                       MdcChsBatch.SupplyFactoryCode,  MdcChsBatch.InStorageDate, 
                                                       MdcChsBatch.[Count] ,PriceCode,
                                                      (select top 1 InStorageID from InChsStorageHistory where InChsStorageHistory.ChsMdcID=MdcChsBatch.ID and InStorageDate= MdcChsBatch.InStorageDate )  as InStorageID
                                                      ,BatchNumber,  ProductionFactoryCode,Location,
                                                                iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where  MdcChsBatch.ID=@ID  and  MdcChsRoom.ID not like '%*' order by Name";
        //报损查询方法sql字符串
        private const string SQL_SCRAPS_CHSCODE = @"SELECT  MdcChsRoom.ID,  MdcChsRoom.TypeCode,  MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsRoom.UnitCode,  MdcChsRoom.ProductionAreaCode, 
                                                       MdcChsRoom.IsFraction,  MdcChsRoom.MinStorage, 
                                                       MdcChsRoom.MaxStorage,  MdcChsRoom.IsDiscount, 
                                                       MdcChsRoom.IsUnSell,  MdcChsRoom.FractionBase, 
                                                       MdcChsRoom.Discount,  MdcChsBatch.InPrice,  MdcChsBatch.OutPrice, 
                                                       MdcChsBatch.SupplyFactoryCode,  MdcChsBatch.InStorageDate, 
                                                       MdcChsBatch.[Count], PriceCode,Location,
                                                      (select top 1 InStorageID from InChsStorageHistory where InChsStorageHistory.ChsMdcID=MdcChsBatch.ID and InStorageDate= MdcChsBatch.InStorageDate )  as InStorageID
                                                        ,BatchNumber,  ProductionFactoryCode,
                                                                 iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate
                                                        FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where ChsCode like @ChsCode and  MdcChsRoom.ID not like '%*' order by Name";

       //药品修改sql字符串
        private const string SQL_EDIT = @"UPDATE  MdcChsBatch SET InPrice=@InPrice,OutPrice=@OutPrice,[Count]=@Count,
                                              SupplyFactoryCode=@SupplyFactoryCode,InCount=@InCount,PriceCode=@PriceCode,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,Location=@Location
                                              WHERE (ID=@ID AND InStorageDate=@InStorageDate)";
       
         //药品批次入库sql字符串
        private const string SQL_INSERT = @"INSERT INTO MdcChsBatch(InPrice,OutPrice,[Count],SupplyFactoryCode,InCount,PriceCode,BatchNumber,ProductionDate,EffectiveDate,Location,ID,InStorageDate)
                                                                VALUES(@InPrice,@OutPrice,@Count,@SupplyFactoryCode,@InCount,@PriceCode,@BatchNumber,@ProductionDate,@EffectiveDate,@Location,@ID,@InStorageDate)";

        /// <summary>
        /// Targets the full key, so it removes only rows matching both ID and intake date; a pair
        /// that matches nothing deletes nothing.
        /// </summary>
        private const string SQL_DELETE = @"delete  from  MdcChsBatch  WHERE (ID=@ID and InStorageDate=@InStorageDate)";
        /// <summary>
        /// Ignores the intake date and removes every batch of the medicine ID at once.
        /// </summary>
        private const string SQL_DELETE_ID = @"delete  from  MdcChsBatch  WHERE (ID=@ID )";
        /// <summary>
        /// Removes only the batches of the ID whose Count has dropped to zero or below; batches
        /// still holding stock are kept.
        /// </summary>
        private const string SQL_DELETE_INSTORAGE = @"delete  from  MdcChsBatch  WHERE (ID=@ID ) and [Count]<=0";
        /// <summary>
        /// Has no WHERE clause, so it empties the whole table.
        /// </summary>
        private const string SQL_DELETE_ALL = @"delete  from  MdcChsBatch";

        /// <summary>
        /// Lists every batch of one ID, oldest intake first. It adds a supplier name from 'Z'/'GY'
        /// BaseInfo nodes and a price-category name from 'C'/'JG' nodes, with the same text
        /// conversion of the two dates as the joined queries.
        /// </summary>
        private const string SQL_SELECT_CODE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,
                                                (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=MdcChsBatch.PriceCode)) as PriceName,
                                                 InStorageDate ,ID,InPrice,OutPrice,[Count],SupplyFactoryCode,InCount,PriceCode,BatchNumber, 
                                                          iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,  Location 
                                               FROM MdcChsBatch  WHERE (ID=@ID) order by InStorageDate";         
        /// <summary>
        /// Fetches the batch for one ID and one intake date, with a supplier name but without
        /// PriceCode or its name.
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,
                                                ID,InPrice,OutPrice,[Count],SupplyFactoryCode,InCount,InStorageDate,BatchNumber, 
                                                 iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) ) as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate ,Location 
                                               FROM MdcChsBatch  WHERE (ID=@ID and InStorageDate=@InStorageDate) ";
        /// <summary>
        /// Returns raw columns for every batch of an ID, oldest intake first, with no name lookups
        /// and no date-to-text conversion, so null and sentinel dates come back as stored.
        /// </summary>
        private const string SQL_SELECT_OUTSELL = @"select * from MdcChsBatch  WHERE ID=@ID order by InStorageDate";

        //药品拆分后的数量调整
        private const string SQL_EDIT_COUNT = @"UPDATE  MdcChsBatch SET [Count]=@Count
                                              WHERE (ID=@ID AND InStorageDate=@InStorageDate)";
        //更新价格修改日期
        private const string SQL_EDIT_PRICE_DATE = @"UPDATE  MdcChsBatch SET PriceEditDate =@PriceEditDate 
                                              WHERE (InStorageDate=@InStorageDate AND ID=@ID)";
        //根据编码获取药品的所有价格
        private const string SQL_PRICE_CHSCODE = @"SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate  ,Location                                                    
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where ChsCode like @ChsCode  order by Name";
        //根据ID获取药品的所有价格
        private const string SQL_PRICE_ID = @"SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate   ,Location                                                   
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where MdcChsRoom.ID= @ID  order by Name";
        //根据更新价格操作时间获取药品的所有价格
        private const string SQL_PRICE_EDIT_DATE = @"SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate    ,Location                                                  
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where PriceEditDate >=cdate( '{0}') and PriceEditDate <=cdate( '{1}')  ";
        //根据入库时间获取药品的所有价格
        private const string SQL_PRICE_INSTORAGE_DATE = @"SELECT  MdcChsRoom.ID,   MdcChsRoom.Name,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'FL' AND 
                                                               Code = MdcChsRoom.TypeCode)) AS Type,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'DW' AND 
                                                               Code = MdcChsRoom.UnitCode)) AS Unit,
                                                          (SELECT Name
                                                         FROM BaseInfo
                                                         WHERE (MdsType = 'Z' AND NodeType = 'CD' AND 
                                                               Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea, 
                                                       MdcChsRoom.ChsCode,  MdcChsRoom.Standards, 
                                                       MdcChsBatch.OutPrice, MdcChsBatch.InStorageDate   ,Location                                                   
                                                FROM  MdcChsRoom RIGHT OUTER JOIN
                                                       MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID where InStorageDate >=cdate( '{0}') and InStorageDate <=cdate( '{1}')  ";

        /// <summary>
        /// 填写药品录入增价时间段的药品价格表
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetPriceInfoByInStr(DateTime start, DateTime end)
        {
            // Both bounds pass through DateTime.Date, so they are midnight values. string.Format
            // writes them into the text using the current culture, and cdate parses them back
            // inside the query. The test is inclusive on both ends: with start on day 2 and end on
            // day 5, rows match from day 2 00:00 through day 5 00:00, so a day-5 value with a
            // later time of day is left out.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_PRICE_INSTORAGE_DATE, start.Date, end.Date), null);
        }

        /// <summary>
        /// Works like GetPriceInfoByInStr but filters on PriceEditDate, the column stamped by
        /// UpdatePriceDate. A batch whose PriceEditDate is null fails both comparisons and never
        /// appears.
        /// </summary>
        public DataTable GetPriceInfo(DateTime start,DateTime end)
        {
            return SQLHelper.ExecuteDataTable(string.Format(SQL_PRICE_EDIT_DATE, start.Date,end.Date), null);
        }

        /// <summary>
        /// Matches MdcChsRoom.ID exactly, so batches with no medicine record cannot appear even
        /// though the join keeps them.
        /// </summary>
        public DataTable GetPriceInfo(string id)
        {
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            // A null id is swapped for an empty string so the parameter always has a value; the
            // query then matches only a medicine whose ID is the empty string.
            param.Value = id ?? string.Empty;
            OleDbParameter[] parameters = { param };
            return SQLHelper.ExecuteDataTable(SQL_PRICE_ID, parameters);
        }

        public DataTable GetPriceInfoByChs(string chs)
        {
            OleDbParameter param = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Appending % turns the lookup into a ChsCode prefix match: "AB" finds "AB" and "ABC".
            // In C#, null + "%" is "%", so a null or empty chs matches every batch whose medicine
            // has a non-null ChsCode.
            param.Value = chs + "%";
            OleDbParameter[] parameters = { param };
            return SQLHelper.ExecuteDataTable(SQL_PRICE_CHSCODE, parameters);
        }


        /// <summary>
        /// Stamps PriceEditDate on the batch chosen by ID and intake date. GetPriceInfo(start, end)
        /// later reads it back by range.
        /// </summary>
        public int UpdatePriceDate(string id, DateTime inDate, DateTime editDate)
        {
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = id;
            OleDbParameter param1 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param1.Value = inDate;

            OleDbParameter param2 = new OleDbParameter("@PriceEditDate", OleDbType.DBDate);
            param2.Value = editDate;
            // The order is PriceEditDate, InStorageDate, ID because the SQL uses them in that
            // order: the SET value first, then InStorageDate before ID in the WHERE. Listing them
            // in declaration order would bind values to the wrong placeholders.
            OleDbParameter[] parameters = { param2,param1, param };
           
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_PRICE_DATE, parameters);
        }

        /// <summary>
        /// 查询药品信息DAL方法
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable FindChsBatch(string where)
        {
            // The where text is pasted verbatim into the {0} slot before ORDER BY, so it must be a
            // complete clause including the WHERE keyword, or an empty string to return all
            // batches. With no fixed filter, batches lacking a medicine record are included with
            // null medicine columns. This query also adds the supplier name.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_FIND, where), null);
        }

        /// <summary>
        /// 查询药品信息报损DAL方法
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetScrapsMdcChsBatchByID(string id)
        {
            // Returns the batches of one exact ID. It adds InStorageID from InChsStorageHistory
            // rows with the same ID and intake date: TOP 1 has no ORDER BY, so when several rows
            // match which one is returned is not fixed, and it is null when none match. The NOT
            // LIKE '%*' test drops room IDs matching that pattern, and since a null ID fails it,
            // batches without a medicine record are dropped too.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = id;
            OleDbParameter[] parameters = { param };
            return SQLHelper.ExecuteDataTable(SQL_SCRAPS_ID, parameters);
        }

        /// <summary>
        /// 查询药品信息报损DAL方法
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetScrapsMdcChsBatchByChsCode(string chsCode)
        {
            // Selects the same fields as the ID scrap lookup, but by ChsCode prefix. Location sits
            // right after PriceCode instead of after ProductionFactoryCode, so callers reading
            // columns by index see different positions. A null or empty chsCode becomes "%" and
            // matches every code.
            OleDbParameter param = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            param.Value = chsCode + "%";
            OleDbParameter[] parameters = { param };
            return SQLHelper.ExecuteDataTable(SQL_SCRAPS_CHSCODE, parameters);
        }


        /// <summary>
        /// 入库数量为0时执行删除指定batch
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int  InstorageDelete(string id)
        {
            // Takes only an ID, yet deletes every batch of it whose Count is zero or below, so one
            // call can remove several rows; stocked batches remain.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = id;
            OleDbParameter[] parameters = { param };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_INSTORAGE, parameters);
        }
        #region 基本增删改查方法

        /// <summary>
        /// 药品信息查询DAL方法
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetOutSellGetMdcChsBatch(string barCode)
        {
            // barCode is bound as the batch ID. The result holds every raw column of each batch,
            // oldest intake first.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = barCode;
            OleDbParameter[] parameters = { param};
            return SQLHelper.ExecuteDataTable(SQL_SELECT_OUTSELL, parameters);
        }
        /// <summary>
        /// 药品信息查询DAL方法
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public DataTable GetMdcChsBatch(string barCode, DateTime inDate)
        {
            // ID is listed before the intake date because the WHERE clause names them in that
            // order.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = barCode;
            OleDbParameter param1 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param1.Value = inDate;
            OleDbParameter[] parameters = { param,param1 };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM, parameters);
        }

        /// <summary>
        /// 药品信息查询DAL方法
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetMdcChsBatch(string barCode)
        {
            // Returns all batches of the ID, ordered by intake date, with supplier and
            // price-category names resolved.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = barCode;
            OleDbParameter[] parameters = { param };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CODE, parameters);
        }

        /// <summary>
        /// Builds one parameter list shared by Insert and Update. Its order is the ten value
        /// fields, then ID, then InStorageDate. That fits the INSERT column list, which also ends
        /// with ID and InStorageDate, and the UPDATE SET list followed by its WHERE ID and
        /// InStorageDate. Adding a column means placing its parameter at the same position in both
        /// SQL texts and in this array. New parameter objects are created on every call.
        /// </summary>
        private OleDbParameter[] GetParamArr(Model.MdcChsBatch mdcBatch)
        {   //参数

            // Prices, Count and InCount are sent as OleDbType.Single, a 32-bit float, so values
            // are rounded to single precision before they reach the table.
            OleDbParameter param = new OleDbParameter("@InPrice", OleDbType.Single);
            param.Value = mdcBatch.InPrice;
            OleDbParameter param1 = new OleDbParameter("@OutPrice", OleDbType.Single);
            param1.Value = mdcBatch.OutPrice;
            OleDbParameter param2 = new OleDbParameter("@Count", OleDbType.Single);
            param2.Value = mdcBatch.Count;
            OleDbParameter param3 = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            param3.Value = mdcBatch.SupplyFactoryCode;
            
            OleDbParameter param6 = new OleDbParameter("@InCount", OleDbType.Single);
            param6.Value = mdcBatch.InCount;
            OleDbParameter param7= new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            param7.Value = mdcBatch.PriceCode;
            OleDbParameter param8 = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            param8.Value = mdcBatch.BatchNumber;                                  
            OleDbParameter param9 = new OleDbParameter("@ProductionDate", OleDbType.DBDate);
            param9.Value = mdcBatch.ProductionDate;
            OleDbParameter param10 = new OleDbParameter("@EffectiveDate", OleDbType.DBDate);
            param10.Value = mdcBatch.EffectiveDate;
            OleDbParameter param11 = new OleDbParameter("@Location", OleDbType.VarChar, 16);
            param11.Value = mdcBatch.Location;



            //批次主键参数
            OleDbParameter paramUpdateCode = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            // These two key fields go last: the INSERT writes them as its final columns and the
            // UPDATE uses them only to find the row.
            paramUpdateCode.Value = mdcBatch.ID;
            OleDbParameter param4 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param4.Value = mdcBatch.InStorageDate;


            // The variable numbers do not follow array position: param4 holds InStorageDate and
            // goes last, after paramUpdateCode.
            OleDbParameter[] parameters = {param, param1, param2, param3,param6,param7,param8, param9, param10, param11 , paramUpdateCode,param4};

            return parameters;
        }


        /// <summary>
        /// 药品入库DAL方法
        /// </summary>
        /// <param name="mdcBatch"></param>
        /// <returns></returns>
        public int Insert(Model.MdcChsBatch mdcBatch)
        {
            // Adds a new batch row whose key is the model's ID and InStorageDate, with every value
            // column taken from the model.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcBatch));
        }


        /// <summary>
        /// 修改药品信息DAL方法
        /// </summary>
        /// <param name="mdcBatch"></param>
        /// <returns></returns>
        public int Update(Model.MdcChsBatch mdcBatch)
        {
            // Overwrites all ten value columns of the batch matching the model's ID and
            // InStorageDate. The key itself cannot change this way because both parts appear only
            // in the WHERE. A model whose pair matches no row changes nothing.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcBatch));
        }


        /// <summary>
        /// 退库的DAL方法
        /// </summary>
        /// <param name="id"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public int Delete(string id, DateTime inDate)
        {
            // Removes the batch for one ID and one intake date; other batches of the same ID stay.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = id;
            OleDbParameter param1 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param1.Value = inDate;
            OleDbParameter[] parameters = { param,param1 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, parameters);
        }

        /// <summary>
        /// Removes every batch of the ID, whatever its intake date or count.
        /// </summary>
        public int Delete(string id)
        {
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = id;
            OleDbParameter[] parameters = { param};
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, parameters);
        }
        /// <summary>
        /// Runs the unfiltered delete and clears every batch of every medicine.
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL,null);
        }

        /// <summary>
        /// 修改药品DAL方法
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inStorageDate"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public int Update(string barCode, DateTime inStorageDate, float count)
        {
            // Changes only Count on one batch, leaving prices, dates and the other columns
            // untouched. The float count is sent as Single.
            OleDbParameter param = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param.Value = barCode;
            OleDbParameter param2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param2.Value = inStorageDate;
            OleDbParameter param1 = new OleDbParameter("@Count", OleDbType.Single);
            param1.Value = count;
            // Count comes first, then ID and intake date, matching the SET value and then the
            // WHERE order in SQL_EDIT_COUNT.
            OleDbParameter[] praram = { param1,param,param2 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_COUNT, praram);
        }

        #endregion
    }
}
