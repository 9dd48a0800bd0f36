/*
 * Reads and writes the InStorageHistory table through OLE DB and the shared SQLHelper. Each public
 * method builds an OleDbParameter array whose order must match the placeholders in one of the SQL
 * constants, then hands the text to SQLHelper, which returns a DataTable or a row count. The
 * select queries turn code columns into display names through BaseInfo subqueries and show a fixed
 * placeholder day as an empty string. The batch-tracking query also adds totals from MdcBatch and
 * Retail. GetInStorage and GetInStorageByBarCode tune a saved open timeout from their own run
 * time, and BackUpCurBatch, RestoreCurBatch and DropCurBatch form a three-step sequence over a
 * temporary table.
 */
#region 引用
using System;
using System.Data;
using System.Data.OleDb;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
#endregion

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// 入库历史数据访问类
    /// </summary>
    public class InStorageHistoryDAL
    {
        #region sql server查询字串

        //查询字串
        private const string SQL_SELECT_INSTOREID = @"SELECT  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                        iif(format(InDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(InDate)) as InDate  ,
                                                         iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) as ProductionDate  ,
                                                         iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate  ,
                                                         iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(InStorageDate)) as InStorageDate  ,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                        
                                                        BarCode,TypeCode ,ChsCode,Price,Count,Price*[Count] as InSum ,  Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,Location,SupervisionCode,PriceState,IDCode
                                                    FROM InStorageHistory  WHERE (InStorageID=@InStorageID and BarCode not like '%*') order by Name";
     
        /// <summary>
        /// Returns every history row ordered by TypeCode. InDate and InStorageDate stay dates here,
        /// while ProductionDate and EffectiveDate become text through cstr, blank when they fall on
        /// the placeholder day compared in the query, so callers must read those two as strings.
        /// Each BaseInfo subquery must find at most one row for its code, because a scalar subquery
        /// with several matches makes the query fail; an unknown code leaves the name null.
        /// </summary>
        private const string SQL_SELECT_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate , iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate ,InStorageDate ,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                        
                                                        BarCode,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,Location,SupervisionCode,IDCode
                                                       FROM InStorageHistory order by TypeCode";


        /// <summary>
        /// Same columns as SQL_SELECT_ALL, limited to one TypeCode and without an ORDER BY, so the
        /// database decides the row order.
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate , iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate,InStorageDate ,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                        
                                                        BarCode,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,Location,SupervisionCode,IDCode
                                                   FROM InStorageHistory WHERE TypeCode=@TypeCode";

        /// <summary>
        /// Barcode lookup, newest InStorageDate first. Unlike the other listings it also returns
        /// InStorageID and PriceState but not SupervisionCode, so callers cannot assume the same
        /// column set across these queries.
        /// </summary>
        private const string SQL_SELECT_BARCODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate , iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,InStorageDate ,
                                                         (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                                                                                
                                                        BarCode,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,InStorageID,Location,PriceState,IDCode
                                                       FROM InStorageHistory where BarCode=@BarCode order by InStorageDate desc";

        /// <summary>
        /// Full-row update used by Update(InStorageHistory). OLE DB binds the @ names by position,
        /// not by name, so the twenty SET values followed by the three WHERE keys (InStorageID,
        /// BarCode, Name) must line up with the array from GetParameterArr. Because Name is one of
        /// the keys, a row cannot be renamed through this statement.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  InStorageHistory SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,InStorageDate=@InStorageDate,Worker=@Worker,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,
                                              UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate,DrugFormCode=@DrugFormCode,Location=@Location,SupervisionCode=@SupervisionCode,PriceState=@PriceState,IDCode=@IDCode
                                              WHERE (InStorageID =@InStorageID and BarCode=@BarCode AND Name=@Name)";

        private const string SQL_EDIT_ROOM = @"UPDATE  InStorageHistory SET TypeCode=@TypeCode ,ChsCode=@ChsCode, UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,DrugFormCode=@DrugFormCode,IDCode=@IDCode,Name=@Name
                                              WHERE InStorageHistory.BarCode=@BarCode and InStorageDate in (select distinct InStorageDate from MdcBatch where BarCode=@BatchBarCode)";

        /// <summary>
        /// Updates the batch fields of all rows that share one BarCode and InStorageDate; if
        /// several rows share that pair, all of them get the same values.
        /// </summary>
        private const string SQL_EDIT_BATCH = @"UPDATE  InStorageHistory SET Price=@Price,[Count]=@Count,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,
                                              SupplyFactoryCode=@SupplyFactoryCode ,Location=@Location,SupervisionCode=@SupervisionCode  WHERE (BarCode=@BarCode AND InStorageDate=@InStorageDate)";

        /// <summary>
        /// The column order here equals the parameter order produced by GetParameterArr. A new
        /// column needs its parameter at the same position there, or every later value shifts into
        /// the wrong column.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO InStorageHistory(TypeCode ,ChsCode,Price,[Count],InStorageDate,Worker,BatchNumber,ProductionDate,EffectiveDate,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,InDate,DrugFormCode,Location,SupervisionCode,PriceState,IDCode,InStorageID,BarCode,Name)
                                                                VALUES(@TypeCode ,@ChsCode,@Price,@Count,@InStorageDate,@Worker,@BatchNumber,@ProductionDate,@EffectiveDate,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@SupplyFactoryCode,@InDate,@DrugFormCode,@Location,@SupervisionCode,@PriceState,@IDCode,@InStorageID,@BarCode,@Name)";

        /// <summary>
        /// Deletes only the rows for one barcode and name pair.
        /// </summary>
        private const string SQL_DELETE_CODE_NAME = @"delete  from   InStorageHistory  WHERE (BarCode=@BarCode AND Name=@Name)";
        /// <summary>
        /// Deletes every row of the barcode, whatever its name or date.
        /// </summary>
        private const string SQL_DELETE_CODE = @"delete  from   InStorageHistory  WHERE (BarCode=@BarCode)";
        /// <summary>
        /// No WHERE clause, so this empties the whole table.
        /// </summary>
        private const string SQL_DELETE = @"delete  from   InStorageHistory ";
        /// <summary>
        /// Deletes the rows of one stock-in, identified by barcode plus InStorageDate.
        /// </summary>
        private const string SQL_DELETE_BATCH = @"delete  from   InStorageHistory  WHERE (BarCode=@BarCode AND InStorageDate=@InStorageDate)";
       

        /// <summary>
        /// These SELECT * lookups serve only existence checks through the row count, so they fetch
        /// whole rows although no column is read.
        /// </summary>
        private const string SQL_SELECT_NAME = @"SELECT * FROM InStorageHistory  WHERE (BarCode=@BarCode AND Name=@Name)";

        /// <summary>
        /// Existence by actual stock-in date; used by IsInStore.
        /// </summary>
        private const string SQL_SELECT_INSTORE = @"SELECT * FROM InStorageHistory  WHERE (BarCode=@BarCode AND InStorageDate=@InStorageDate)";

        /// <summary>
        /// Existence by InDate; used by IsPlanInStore.
        /// </summary>
        private const string SQL_SELECT_INSTORE_PLAN = @"SELECT * FROM InStorageHistory  WHERE (BarCode=@BarCode AND InDate=@InDate)";

         /// <summary>
         /// Tracking view of one barcode on one stock-in day. The {0} is filled by string.Format
         /// and parsed back by Cdate, so the running culture's date text must be one Cdate accepts.
         /// Count and CurCount come from the matching MdcBatch row's InCount and Count. Retail
         /// totals are summed by ConsumptionID prefix, with iif/IsNull turning an empty sum into 0;
         /// CheckCount is negated, and 'X%' matches only IDs that start with X. ScrapsCount counts
         /// rows whose barcode is the requested one plus '*'.
         /// </summary>
         private const string SQL_SELECT_BATCH = @"SELECT distinct
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                         (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,
                                                        iif(format(InStorageHistory.ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(InStorageHistory.ProductionDate)) as ProductionDate  , iif( format(InStorageHistory.EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageHistory.EffectiveDate)) as EffectiveDate,
                                                     InStorageHistory.BarCode, InStorageHistory.Name, 
                                                    InStorageHistory.LicenseTitle, InStorageHistory.Standards, 
                                                    InStorageHistory.InDate, 
                                                    InStorageHistory.Worker, 
                                                    InStorageHistory.BatchNumber,
                                                    IDCode, 
                                                    InStorageHistory.InStorageDate, 
                                                    InStorageHistory.Price as  InPrice, 
                                                     (select  InCount from MdcBatch where MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate ) AS [Count],
                                                    (select  [Count] from MdcBatch where MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate ) AS CurCount,
                                                    (select iif( IsNull(sum(Count)), 0, sum(Count) )  from Retail where Retail.BarCode=InStorageHistory.BarCode and Retail.InStorageDate= InStorageHistory.InStorageDate and ConsumptionID like 'CX%') AS OutCount,
                                                     -(select iif( IsNull(sum(Count)), 0, sum(Count) )  from Retail where Retail.BarCode=InStorageHistory.BarCode and Retail.InStorageDate= InStorageHistory.InStorageDate and ConsumptionID like 'PX%') AS CheckCount,
                                                    (select iif( IsNull(sum(Count)), 0, sum(Count) )  from Retail where Retail.BarCode=InStorageHistory.BarCode and Retail.InStorageDate= InStorageHistory.InStorageDate and ConsumptionID like 'SX%') AS SaleCount,
                                                    (select iif( IsNull(sum(Count)), 0, sum(Count) )  from Retail where Retail.BarCode=InStorageHistory.BarCode and Retail.InStorageDate= InStorageHistory.InStorageDate and ConsumptionID like 'X%') AS SellCount,                                                    
                                                    (select count(*) from InStorageHistory where InStorageHistory.BarCode=@ScrapBarCode and InStorageHistory.InStorageDate= Cdate('{0}')) AS ScrapsCount,Location
                                                FROM InStorageHistory 
                                                where InStorageHistory.BarCode=@BarCode  and InStorageHistory.InStorageDate=Cdate('{0}')";


        /// <summary>
        /// FindInStorage puts its text between FROM and ORDER BY, so that text must be a whole
        /// clause starting with WHERE. An empty string lists every row ordered by TypeCode, then
        /// BarCode.
        /// </summary>
        private const string SQL_INSTORAGE_FIND = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                                                                               
                                                        InDate , iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate  ,  InStorageDate  ,
                                                         BarCode,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,Location,InStorageID,IDCode
                                                       FROM InStorageHistory {0} order by TypeCode,BarCode";
      

        /// <summary>
        /// An aggregate without GROUP BY returns exactly one row. For an unknown barcode
        /// InStorageCount is 0, and InStorageSum is 0 rather than null because of the iif/IsNull
        /// guard.
        /// </summary>
        private const string SQL_SUM_BARCODE = @"SELECT count(* ) as InStorageCount, iif( IsNull(sum(Count)), 0, sum(Count) )  as InStorageSum  FROM InStorageHistory where BarCode=@BarCode";

        /// <summary>
        /// SELECT ... INTO creates TempInStorageHistory, so it fails if that table already exists.
        /// Only history rows with a matching MdcBatch row by barcode and InStorageDate are copied,
        /// and a history row that matches several MdcBatch rows is copied once per match.
        /// </summary>
        private const string SQL_BACKUP_INSTORAGE_BATCH = @"SELECT  InStorageHistory.* into TempInStorageHistory FROM MdcBatch,InStorageHistory where MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate";
        /// <summary>
        /// Drops the temporary table after a restore so the next backup can create it again.
        /// </summary>
        private const string SQL_DROP_INSTORAGE_BATCH = @" drop table TempInStorageHistory ";
        /// <summary>
        /// Copies every backed-up row back with SELECT *. This works because the temporary table
        /// was built from InStorageHistory.* with the same column order.
        /// </summary>
        private const string SQL_RESTORE_INSTORAGE_BATCH = @"insert   into InStorageHistory   select *  from TempInStorageHistory";


        //查询最近入库数
        private const string SQL_SELECT_INSTORE_COUNT = @"SELECT top 90 * FROM InStorageHistory  WHERE ( InStorageDate>=cdate(@Date))";
        #endregion
        /// <summary>
        /// Counts rows whose InStorageDate is on or after the given date. SELECT TOP 90 caps the
        /// result, so any larger count comes back as 90.
        /// </summary>
        public int GetInInStorageCount(string date)
        {
            // Sent as text rather than as a date, so cdate in the database does the conversion and
            // the string must be in a form cdate accepts. A null date is sent as an empty string.
            OleDbParameter paraDate = new OleDbParameter("@Date", OleDbType.VarChar);
            paraDate.Value = date ?? string.Empty;
            OleDbParameter[] paraArr = new OleDbParameter[1] { paraDate };
            // All matching rows are loaded into a DataTable only to read Rows.Count.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INSTORE_COUNT, paraArr).Rows.Count;

        }

        /// <summary>
        /// 分析ID ,供统计数据有无效率
        /// </summary> 
        /// <returns></returns>
        public DataTable GetInStorageByID(string id)
        {
            // Lists the rows of one stock-in document (InStorageID) ordered by Name, skipping
            // barcodes that end in '*'. All four date columns come back as text, blank for the
            // placeholder day. InSum is computed in the query as Price*Count, so a price of 2.5
            // and a count of 4 give 10.
            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            // A null id becomes an empty string, so the query then matches only rows with an empty
            // InStorageID.
            paraInStorageID.Value = id ?? string.Empty;
            OleDbParameter[] paraArr = new OleDbParameter[1] { paraInStorageID };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INSTOREID, paraArr);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="mdcRoom"></param>
        /// <returns></returns>
        public int Update(MdcRoom mdcRoom)
        {
            // The number given to each OleDbParameter is its Size. The order of the final array,
            // not the order of creation here, decides which placeholder each value fills.
            OleDbParameter paraTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paraTypeCode.Value = mdcRoom.TypeCode;
            OleDbParameter paraChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            paraChsCode.Value = mdcRoom.ChsCode;
            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paraName.Value = mdcRoom.Name;
            OleDbParameter paraUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            paraUnitCode.Value = mdcRoom.UnitCode;
            OleDbParameter paraLicenseTitle = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            paraLicenseTitle.Value = mdcRoom.LicenseTitle;
            OleDbParameter paraStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paraStandards.Value = mdcRoom.Standards;
            OleDbParameter paraProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            paraProductionFactoryCode.Value = mdcRoom.ProductionFactoryCode;
            OleDbParameter paraDrugFormCode = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 20);
            paraDrugFormCode.Value = mdcRoom.DrugFormCode;
            OleDbParameter paraIDCode = new OleDbParameter("@IDCode", OleDbType.VarChar, 30);
            paraIDCode.Value = mdcRoom.IDCode;
            // The same BarCode fills both @BarCode and @BatchBarCode: the first picks the history
            // rows and the second picks the MdcBatch dates. A null barcode becomes an empty string
            // for both.
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar);
            paraBarCode.Value = mdcRoom.BarCode ?? string.Empty;
            OleDbParameter paraBatchBarCode = new OleDbParameter("@BatchBarCode", OleDbType.VarChar);
            paraBatchBarCode.Value = mdcRoom.BarCode ?? string.Empty;
            // This order must mirror SQL_EDIT_ROOM: nine SET values with Name last, then BarCode,
            // then BatchBarCode.
            OleDbParameter[] paraArr = new OleDbParameter[]{paraTypeCode,paraChsCode,paraUnitCode,paraLicenseTitle,paraStandards,
                                     paraProductionFactoryCode,paraDrugFormCode,paraIDCode,paraName,paraBarCode,paraBatchBarCode};
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_ROOM, paraArr);

        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="mdcBatch"></param>
        /// <returns></returns>
        public int Update(MdcBatch mdcBatch)
        {
            // MdcBatch holds the stock-in price and quantity as InPrice and InCount, and they are
            // written into the history columns Price and Count. The price is passed as a
            // single-precision value.
            OleDbParameter paraPrice = new OleDbParameter("@Price", OleDbType.Single);
            paraPrice.Value = mdcBatch.InPrice;
            OleDbParameter paraCount = new OleDbParameter("@Count", OleDbType.Integer);
            paraCount.Value = mdcBatch.InCount;
            OleDbParameter paraBatchNumber = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            paraBatchNumber.Value = mdcBatch.BatchNumber;
            OleDbParameter paraProductionDate = new OleDbParameter("@ProductionDate", OleDbType.DBDate);
            paraProductionDate.Value = mdcBatch.ProductionDate;
            OleDbParameter paraEffectiveDate = new OleDbParameter("@EffectiveDate", OleDbType.DBDate);
            paraEffectiveDate.Value = mdcBatch.EffectiveDate;
            OleDbParameter paraSupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            paraSupplyFactoryCode.Value = mdcBatch.SupplyFactoryCode;
            OleDbParameter paraLocation = new OleDbParameter("@Location", OleDbType.VarChar, 16);
            paraLocation.Value = mdcBatch.Location;
            OleDbParameter paraSupervisionCode = new OleDbParameter("@SupervisionCode", OleDbType.VarChar, 30);
            paraSupervisionCode.Value = mdcBatch.SupervisionCode;

            // BarCode and InStorageDate fill the WHERE clause of SQL_EDIT_BATCH, which is why they
            // come last in the array.
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = mdcBatch.BarCode;
            OleDbParameter paraInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paraInStorageDate.Value = mdcBatch.InStorageDate;
            // This order follows SQL_EDIT_BATCH: eight SET values, then the two keys.
            OleDbParameter[] paraArr = new OleDbParameter[] { paraPrice, paraCount, paraBatchNumber, paraProductionDate, paraEffectiveDate,
                                              paraSupplyFactoryCode,paraLocation,paraSupervisionCode,paraBarCode,paraInStorageDate};
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_BATCH, paraArr);

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <param name="inStorageDate">入库时间</param>
        public void DeleteBatch(string barCode, DateTime inStorageDate)
        {
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = barCode;
            OleDbParameter paraInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paraInStorageDate.Value = inStorageDate;
            OleDbParameter[] paraArr = new OleDbParameter[2] { paraBarCode, paraInStorageDate };
            // The row count from SQLHelper is not returned, so callers get no sign of how many
            // rows were removed.
            SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BATCH, paraArr);
        }

        /// <summary>
        /// 根据条码查询其出入条数与合计 
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetSumInStorageByBarCode(string barCode)
        {
            //参数集
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            // The result always has one row; see SQL_SUM_BARCODE for how an unknown barcode yields
            // zeros.
            paraBarCode.Value = barCode;
            OleDbParameter[] paraArr = new OleDbParameter[1] { paraBarCode };
            return SQLHelper.ExecuteDataTable(SQL_SUM_BARCODE, paraArr);
        }

        /// <summary>
        /// 根据巧妙或药品查询入库信息 select查询字串
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        public DataTable FindInStorage(string sqlWhere)
        {
            // The caller's text goes into the statement as written, with no parameters. An empty
            // string returns every row.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_INSTORAGE_FIND, sqlWhere));
        }


        /// <summary>
        /// 按条码和时间跟踪批次信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetTrackBatch(string barCode, DateTime inStorageDate)
        {
            // The scrap barcode is the requested barcode with '*' appended, so "123" becomes
            // "123*", and it fills @ScrapBarCode for the ScrapsCount subquery. A null barCode
            // gives just "*" here.
            OleDbParameter paraScrapBarCode = new OleDbParameter("@ScrapBarCode", OleDbType.VarChar);
            paraScrapBarCode.Value = barCode + "*";
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar);
            paraBarCode.Value = barCode ?? string.Empty;
            // ScrapBarCode comes first because its placeholder appears in the ScrapsCount subquery
            // before the outer WHERE's @BarCode.
            OleDbParameter[] paraArr = new OleDbParameter[2] { paraScrapBarCode, paraBarCode };

            // inStorageDate.Date drops the time of day, and the result is inserted into both
            // Cdate('{0}') spots. Rows whose InStorageDate carries a time other than midnight do
            // not match the equality tests.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_BATCH, inStorageDate.Date), paraArr);
        }

        /// <summary>
        /// 查询全部
        /// </summary>
        /// <returns></returns>
        public DataTable GetInStorage()
        {
            // Applies the saved timeout before the full-table query. The same setting is shared
            // with GetInStorageByBarCode and GetInStorage(typeCode).
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.InStorageHistoryTime);//打开数据库超时设置

            // DateTime.Now serves as a wall-clock stopwatch around the single query.
            DateTime start = DateTime.Now;//开始时间
            DataTable tableRet = SQLHelper.ExecuteDataTable(SQL_SELECT_ALL);

            TimeSpan ts = DateTime.Now - start;
            // Convert.ToInt32 rounds to the nearest whole second, with halves going to even, so
            // 2.5 s gives 2 and 3.5 s gives 4.
            int span = Convert.ToInt32(ts.TotalSeconds);
            // The saved value is kept while it lies between span and span+1 inclusive, and
            // replaced otherwise. Example: saved 5 with a 2.4 s query gives span 2, and since 5 >
            // 3, 2 is saved. Saved 3 with span 2 stays. Saved 5 with a 5.6 s query (span 6) is
            // raised to 6. The single | evaluates both comparisons, which changes nothing because
            // neither has side effects.
            if (Properties.Settings.Default.InStorageHistoryTime < span | Properties.Settings.Default.InStorageHistoryTime > span + 1)
            {
                // Save writes the new value to the settings store so later runs start with it, and
                // the timeout is applied again at once for the calls that follow.
                Properties.Settings.Default.InStorageHistoryTime = span;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.InStorageHistoryTime);//打开数据库超时设置
            }
            // The query result is returned unchanged, whether or not the timing adjusted the
            // setting.
            return tableRet;
        }

        /// <summary>
        /// 根据条码查询
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            // Same timing logic as GetInStorage on the same setting, so a quick barcode lookup can
            // lower the timeout later used by the full listing, and the reverse.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.InStorageHistoryTime);//打开数据库超时设置
            //参数集
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = barCode;
            OleDbParameter[] paraArr = new OleDbParameter[1] { paraBarCode };

            DateTime start = DateTime.Now;//开始时间
            DataTable tableRet = SQLHelper.ExecuteDataTable(SQL_SELECT_BARCODE, paraArr);
            TimeSpan ts = DateTime.Now - start;
            int span = Convert.ToInt32(ts.TotalSeconds);
            // Same keep-or-replace window as in GetInStorage: the value changes only when it is
            // below span or above span+1.
            if (Properties.Settings.Default.InStorageHistoryTime < span | Properties.Settings.Default.InStorageHistoryTime > span + 1)
            {
                Properties.Settings.Default.InStorageHistoryTime = span;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.InStorageHistoryTime);//打开数据库超时设置
            }
            return tableRet;
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public DataTable GetInStorage(string typeCode)
        {
            // Applies the saved timeout but, unlike its two siblings, does not measure the query
            // or adjust the setting.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.InStorageHistoryTime);//打开数据库超时设置
            //参数集
            OleDbParameter paraTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paraTypeCode.Value = typeCode;
            OleDbParameter[] paraArr = new OleDbParameter[1] { paraTypeCode };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM, paraArr);
        }

        /// <summary>
        /// 构建参数
        /// </summary>
        /// <param name="inStorage"></param>
        /// <returns></returns>
        private OleDbParameter[] GetParameterArr(InStorageHistory inStorage)
        {
            // Builds one array shared by SQL_INSERT and SQL_EDIT. The order of creation here does
            // not matter; only the order of the final array does.
            OleDbParameter paraTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paraTypeCode.Value = inStorage.TypeCode;
            OleDbParameter paraChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            paraChsCode.Value = inStorage.ChsCode;
            OleDbParameter paraPrice = new OleDbParameter("@Price", OleDbType.Single);
            paraPrice.Value = inStorage.Price;
            OleDbParameter paraCount = new OleDbParameter("@Count", OleDbType.Integer);
            paraCount.Value = inStorage.Count;

            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paraName.Value = inStorage.Name;
            OleDbParameter paraUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            paraUnitCode.Value = inStorage.UnitCode;
            OleDbParameter paraLicenseTitle = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            paraLicenseTitle.Value = inStorage.LicenseTitle;
            OleDbParameter paraStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paraStandards.Value = inStorage.Standards;
            OleDbParameter paraProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            paraProductionFactoryCode.Value = inStorage.ProductionFactoryCode;
            OleDbParameter paraSupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            paraSupplyFactoryCode.Value = inStorage.SupplyFactoryCode;
            OleDbParameter paraInDate = new OleDbParameter("@InDate", OleDbType.DBDate);
            paraInDate.Value = inStorage.InDate;
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = inStorage.BarCode;
            OleDbParameter paraInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paraInStorageDate.Value = inStorage.InStorageDate;
            OleDbParameter paraWorker = new OleDbParameter("@Worker", OleDbType.VarChar, 20);
            paraWorker.Value = inStorage.Worker;
            OleDbParameter paraBatchNumber = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            paraBatchNumber.Value = inStorage.BatchNumber;
            OleDbParameter paraProductionDate = new OleDbParameter("@ProductionDate", OleDbType.DBDate);
            paraProductionDate.Value = inStorage.ProductionDate;
            OleDbParameter paraEffectiveDate = new OleDbParameter("@EffectiveDate", OleDbType.DBDate);
            paraEffectiveDate.Value = inStorage.EffectiveDate;
            OleDbParameter paraDrugFormCode = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 8);
            paraDrugFormCode.Value = inStorage.DrugFormCode;
            // InStorageID, BarCode and Name are placed last in the array because SQL_EDIT uses
            // them as its WHERE keys after the twenty SET values, and SQL_INSERT also lists those
            // three columns last.
            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            paraInStorageID.Value = inStorage.InStorageID;
            OleDbParameter paraLocation = new OleDbParameter("@Location", OleDbType.VarChar, 16);
            paraLocation.Value = inStorage.Location;
            OleDbParameter paraSupervisionCode = new OleDbParameter("@SupervisionCode", OleDbType.VarChar, 30);
            paraSupervisionCode.Value = inStorage.SupervisionCode;
            OleDbParameter paraPriceState = new OleDbParameter("@PriceState", OleDbType.Integer);
            paraPriceState.Value = inStorage.PriceState;
            OleDbParameter paraIDCode = new OleDbParameter("@IDCode", OleDbType.VarChar, 30);
            paraIDCode.Value = inStorage.IDCode;

            // 23 parameters: the 20 shared columns in SQL_INSERT and SQL_EDIT order, then the
            // three keys.
            OleDbParameter[] paraArr = new OleDbParameter[]{paraTypeCode ,paraChsCode,paraPrice,paraCount,paraInStorageDate,paraWorker,
                                 paraBatchNumber,paraProductionDate,paraEffectiveDate,paraUnitCode,paraLicenseTitle,paraStandards,
                                 paraProductionFactoryCode,paraSupplyFactoryCode,paraInDate,paraDrugFormCode,paraLocation,paraSupervisionCode,
                                 paraPriceState,paraIDCode,paraInStorageID,paraBarCode,paraName};
            return paraArr;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="inStorage"></param>
        /// <returns></returns>
        public int Insert(InStorageHistory inStorage)
        {
            // Returns whatever count SQLHelper.ExecuteNonQuery reports for the insert.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParameterArr(inStorage));
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="inStorage"></param>
        /// <returns></returns>
        public int Update(InStorageHistory inStorage)
        {
            // Rows are matched on InStorageID, BarCode and Name together, so a record whose stored
            // Name differs from inStorage.Name is not updated.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParameterArr(inStorage));
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="barCode">条码</param>
        public int Delete(string barCode)
        {
            //参数集
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = barCode;
            OleDbParameter[] paraArr = new OleDbParameter[1] { paraBarCode };
            // Unlike Delete(barCode, name), this removes every name and date recorded for the
            // barcode.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_CODE, paraArr);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <param name="name">药品名</param>
        public int Delete(string barCode, string name)
        {
            //参数集
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = barCode;
            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paraName.Value = name;
            OleDbParameter[] paraArr = new OleDbParameter[2] { paraBarCode, paraName };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_CODE_NAME, paraArr);
        }
        /// <summary>
        /// 删除所有
        /// </summary>
        public int Delete()
        {
            // Clears the entire table and returns the number of rows SQLHelper reports.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }


        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsExistName(string barCode, string name)
        {
            //参数集
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = barCode;
            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paraName.Value = name;
            OleDbParameter[] paraArr = new OleDbParameter[2] { paraBarCode, paraName };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, paraArr);
            // Only the row count is tested, so duplicate matching rows still give true.
            return (dt.Rows.Count > 0);
        }

        /// <summary>
        /// 按计划入库存在判断
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public bool IsPlanInStore(string barCode, DateTime inDate)
        {
            //参数集
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = barCode;
            OleDbParameter paraInDate = new OleDbParameter("@InDate", OleDbType.DBDate);
            // Checks InDate, the planned date, where IsInStore checks InStorageDate.
            paraInDate.Value = inDate;
            OleDbParameter[] paraArr = new OleDbParameter[2] { paraBarCode, paraInDate };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_INSTORE_PLAN, paraArr);
            return (dt.Rows.Count > 0);
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public bool IsInStore(string barCode, DateTime inDate)
        {
            //参数集
            OleDbParameter paraBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paraBarCode.Value = barCode;
            // The parameter is named @InStorageDate to fill SQL_SELECT_INSTORE, although the
            // argument is called inDate.
            OleDbParameter paraInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paraInDate.Value = inDate;
            OleDbParameter[] paraArr = new OleDbParameter[2] { paraBarCode, paraInDate };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_INSTORE, paraArr);
            return (dt.Rows.Count > 0);
        }


        /// <summary>
        /// 备份入库批次信息到临时表
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatch()
        {
            // The expected sequence is BackUpCurBatch, then RestoreCurBatch, then DropCurBatch. A
            // second backup before the drop fails because the temporary table already exists.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_INSTORAGE_BATCH);
        }
        /// <summary>
        /// 恢复入库批次信息到源表
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            // Restore appends rather than replaces, so any backed-up rows still present in
            // InStorageHistory end up duplicated unless they were removed first.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_INSTORAGE_BATCH);
        }
        /// <summary>
        /// 删除临时表
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            // Removes the temporary table. Calling it without an earlier backup fails because the
            // table does not exist.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_INSTORAGE_BATCH);
        }

    }
}
