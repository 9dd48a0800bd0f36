/*
 * Reads and writes the InChsStorageHistory table through OleDb and the static SQLHelper, using
 * Access-dialect SQL (iif, format, cstr, IsNull) kept as one constant per statement. Each public
 * method builds fresh parameters, picks one constant and returns a DataTable, an affected-row
 * count or a row-exists flag. Most selects add display names from BaseInfo through scalar
 * subqueries and turn null dates, or dates formatted as 1753-01-01, into empty strings. OleDb
 * binds parameters by position, so every array must follow the order of the placeholders in its
 * SQL text. Several readers also time their query and store the rounded duration in application
 * settings for SQLHelper.SetOpenDBTime.
 */
using System;
using System.Linq;
using CalmeVik.GBMMS.Model;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.DAL.Properties;


namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// Keeps no instance state: every method works only through constants, the static SQLHelper and
    /// Settings.Default, so any instance behaves like another, though creating one already applies
    /// the stored open time.
    /// </summary>
    public class InChsStorageHistoryDAL
    {
        //Select 所有
        private const string SQL_SELECT_INSTOREID = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorageHistory.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory,\r\n                                                         iif(format(InDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(InDate)) as InDate  ,  BatchNumber,ProductionFactoryCode,\r\n                                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,\r\n                                                                  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,\r\n                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,  \r\n                                                         iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(InStorageDate)) as InStorageDate  ,\r\n                                                         ChsMdcID,TypeCode ,ChsCode,Price,Count,Price*[Count] as InSum ,Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location,PriceState\r\n                                                       FROM InChsStorageHistory   WHERE (InStorageID=@InStorageID and ChsMdcID not like '%*') order by Name ";
        /// <summary>
        /// Unlike the InStorageID query above, it returns InDate and InStorageDate as raw values,
        /// omits PriceState and the InSum product, keeps rows whose ChsMdcID ends in '*', and
        /// orders by TypeCode. A code with no matching BaseInfo row yields a null name column.
        /// </summary>
        private const string SQL_SELECT_ALL = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorageHistory.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory,\r\n                                                         InDate ,InStorageDate , BatchNumber,ProductionFactoryCode,\r\n                                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,\r\n                                                                  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,\r\n                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,                    \r\n                                                         ChsMdcID,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location\r\n                                                       FROM InChsStorageHistory order by TypeCode";
        /// <summary>
        /// Filters on one TypeCode with no ORDER BY, so row order is whatever the database returns;
        /// the columns match SQL_SELECT_ALL.
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate , InStorageDate , BatchNumber,ProductionFactoryCode,
                                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,
                                                                iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,                      
                                                         ChsMdcID,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location
                                                   FROM InChsStorageHistory WHERE TypeCode=@TypeCode";
        /// <summary>
        /// Adds InStorageID and PriceState to the SQL_SELECT_ALL columns and puts the newest
        /// InStorageDate first, giving the full inbound history of one ChsMdcID.
        /// </summary>
        private const string SQL_SELECT_BARCODE = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorageHistory.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory,\r\n                                                         InDate ,InStorageDate ,InStorageID, BatchNumber,ProductionFactoryCode,\r\n                                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,\r\n                                                                  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,\r\n                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,  \r\n                                                         ChsMdcID,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location,PriceState\r\n                                                       FROM InChsStorageHistory where ChsMdcID=@ChsMdcID order by InStorageDate desc";
        /// <summary>
        /// The single WHERE triple (InStorageID, ChsMdcID, Name) identifies the rows; Name appears
        /// only there, so this statement can never rename a row. Its placeholders come in the same
        /// order as SQL_INSERT's, which lets both share GetParameterArr.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  InChsStorageHistory SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,InStorageDate=@InStorageDate,Worker=@Worker,
                                              UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate
                                               ,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,ProductionFactoryCode=@ProductionFactoryCode,Location=@Location,PriceState=@PriceState
                                              WHERE (InStorageID=@InStorageID and ChsMdcID=@ChsMdcID AND Name=@Name)";
        /// <summary>
        /// Rewrites descriptive columns, including Name, on every history row of ChsMdcID whose
        /// InStorageDate occurs among the MdcChsBatch rows with the given ID; Update(MdcChsRoom)
        /// binds the same value to ChsMdcID and ID.
        /// </summary>
        private const string SQL_EDIT_ROOM = @"UPDATE  InChsStorageHistory SET TypeCode=@TypeCode ,ChsCode=@ChsCode,UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,Name=@Name,ProductionFactoryCode=@ProductionFactoryCode
                                          WHERE   ChsMdcID=@ChsMdcID and InStorageDate in (select distinct InStorageDate from MdcChsBatch where ID=@ID)";
        /// <summary>
        /// Touches only the rows of one (ChsMdcID, InStorageDate) pair and changes price, quantity,
        /// supplier, batch, dates and location, leaving names and codes alone.
        /// </summary>
        private const string SQL_EDIT_BATCH = @"UPDATE  InChsStorageHistory SET Price=@Price,[Count]=@Count,SupplyFactoryCode=@SupplyFactoryCode,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,Location=@Location
                                              WHERE (ChsMdcID=@ChsMdcID AND InStorageDate=@InStorageDate)";

        /// <summary>
        /// Column list and VALUES list follow the exact order of GetParameterArr; adding a column
        /// means adding it at the same position in both this text and that array.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO InChsStorageHistory(TypeCode ,ChsCode,Price,[Count],InStorageDate,Worker,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,InDate,BatchNumber,ProductionDate,EffectiveDate,ProductionFactoryCode,Location,PriceState,InStorageID,ChsMdcID,Name)\r\n                                                                VALUES(@TypeCode ,@ChsCode,@Price,@Count,@InStorageDate,@Worker,@UnitCode,@Standards,@ProductionAreaCode,@SupplyFactoryCode,@InDate,@BatchNumber,@ProductionDate,@EffectiveDate,@ProductionFactoryCode,@Location,@PriceState,@InStorageID,@ChsMdcID,@Name)";
        /// <summary>
        /// The three keyed deletes narrow down from every row of an ID, to an ID and Name, to an ID
        /// and one InStorageDate; SQL_DELETE below has no WHERE at all.
        /// </summary>
        private const string SQL_DELETE_ID = "delete  from   InChsStorageHistory  WHERE (ChsMdcID=@ChsMdcID)";
        private const string SQL_DELETE_ID_NAME = "delete  from  InChsStorageHistory  WHERE (ChsMdcID=@ChsMdcID AND Name=@Name)";
        private const string SQL_DELETE = "delete  from  InChsStorageHistory";
        private const string SQL_DELETE_BATCH = "delete  from  InChsStorageHistory  where ChsMdcID=@ChsMdcID and  InStorageDate=@InStorageDate";

        /// <summary>
        /// The three SELECT * lookups feed only the existence checks, which look at the row count
        /// and never at the columns.
        /// </summary>
        private const string SQL_SELECT_NAME = "SELECT * FROM InChsStorageHistory  WHERE (ChsMdcID=@ChsMdcID AND Name=@Name)";

        private const string SQL_SELECT_INSTORE = "SELECT * FROM InChsStorageHistory  WHERE (ChsMdcID=@ChsMdcID AND InStorageDate=@InStorageDate)";
        /// <summary>
        /// Matches on InDate rather than InStorageDate, so it finds planned rows even when their
        /// storage date differs.
        /// </summary>
        private const string SQL_SELECT_INSTORE_PLAN = "SELECT * FROM InChsStorageHistory  WHERE (ChsMdcID=@ChsMdcID AND InDate=@InDate)";

        private const string SQL_SELECT_CHSBATCH = @"SELECT distinct (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                     (select iif( IsNull(sum(Count)), 0, sum(Count) )  from InChsStorageHistory where ChsMdcID= @ScrapsID and InStorageDate = @ScrapsDate) as ScrapsCount,                                                   
                                                    InChsStorageHistory.ChsMdcID,  InChsStorageHistory.Name, 
                                                    (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code in (select top 1 UnitCode from InChsStorageHistory where ChsMdcID=@ScrapsUnitID and InStorageDate  = InChsStorageHistory.InStorageDate))) as ScrapsUnit, 
                                                    InChsStorageHistory.Standards, 
                                                    InChsStorageHistory.InDate, 
                                                    InChsStorageHistory.Worker,                                                     
                                                    InChsStorageHistory.InStorageDate, 
                                                    InChsStorageHistory.Price as  InPrice, 
                                                 ( select  InCount from MdcChsBatch where   MdcChsBatch.ID= InChsStorageHistory.ChsMdcID  AND 
                                                    MdcChsBatch.InStorageDate= InChsStorageHistory.InStorageDate )  AS [Count],
                                                 ( select  [Count] from MdcChsBatch where   MdcChsBatch.ID= InChsStorageHistory.ChsMdcID  AND 
                                                    MdcChsBatch.InStorageDate= InChsStorageHistory.InStorageDate )  AS CurCount,Location,
                                                     (select iif( IsNull(sum(Count)), 0, sum(Count) )  from RetailChs where RetailChs.ChsMdcID=InChsStorageHistory.ChsMdcID and RetailChs.InStorageDate= InChsStorageHistory.InStorageDate and ConsumptionID like 'Z%') AS SellCount,
                                                    -(select iif( IsNull(sum(Count)), 0, sum(Count) )  from RetailChs where RetailChs.ChsMdcID=InChsStorageHistory.ChsMdcID and RetailChs.InStorageDate= InChsStorageHistory.InStorageDate and ConsumptionID like 'PZ%') AS CheckCount,
                                                    (select iif( IsNull(sum(Count)), 0, sum(Count) )  from RetailChs where RetailChs.ChsMdcID=InChsStorageHistory.ChsMdcID and RetailChs.InStorageDate= InChsStorageHistory.InStorageDate and ConsumptionID like 'CZ%') AS OutCount,
                                                    (select iif( IsNull(sum(Count)), 0, sum(Count) )  from RetailChs where RetailChs.ChsMdcID=InChsStorageHistory.ChsMdcID and RetailChs.InStorageDate= InChsStorageHistory.InStorageDate and ConsumptionID like 'SZ%') AS SaleCount
                                                    FROM   InChsStorageHistory 
                                                    where InChsStorageHistory.ChsMdcID=@ChsMdcID and  InChsStorageHistory.InStorageDate=@InStorageDate";

        /// <summary>
        /// {0} is replaced by string.Format with the caller's text, which must bring its own WHERE
        /// keyword; an empty string returns every row. Ordering by TypeCode and then ChsMdcID
        /// groups each item's rows together.
        /// </summary>
        private const string SQL_INCHSSTORAGE_FIND = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate ,  InStorageDate ,BatchNumber,
                                                         iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,                      
                                                         ChsMdcID,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location,InStorageID
                                                       FROM InChsStorageHistory {0} order by TypeCode,ChsMdcID";

        //批次盘点
        private const string SQL_SUM_MDCCHSID = "select count(* ) as InStorageCount, iif( IsNull(sum(Count)), 0, sum(Count) ) as InStorageSum FROM InChsStorageHistory where ChsMdcID=@ChsMdcID";

        /// <summary>
        /// SELECT INTO creates TempInChsStorageHistory holding a copy of each history row that
        /// matches a current MdcChsBatch row on both ID and InStorageDate; it needs the scratch
        /// table to be absent, so a DropCurBatch has to come between two backups.
        /// </summary>
        private const string SQL_BACKUP_INSTORAGE_BATCH = "SELECT  InChsStorageHistory.* into TempInChsStorageHistory FROM MdcChsBatch,InChsStorageHistory where MdcChsBatch.ID=InChsStorageHistory.ChsMdcID and MdcChsBatch.InStorageDate=InChsStorageHistory.InStorageDate";
        private const string SQL_DROP_INSTORAGE_BATCH = " drop table TempInChsStorageHistory ";
        /// <summary>
        /// INSERT ... SELECT * works because the scratch table was built from InChsStorageHistory.*
        /// and has the same column order; rows still in the main table are not removed first, so
        /// restoring without deleting them adds a second copy.
        /// </summary>
        private const string SQL_RESTORE_INSTORAGE_BATCH = "insert   into InChsStorageHistory   select *  from TempInChsStorageHistory";

        /// <summary>
        /// Returns every item line of one inbound document (InStorageID) except lines whose
        /// ChsMdcID ends in '*', sorted by Name, with InSum computed as Price times Count for each
        /// line.
        /// </summary>
        public DataTable GetInChsStorageByID(string id)
        {
            OleDbParameter parameter = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            parameter.Value = id;
            OleDbParameter[] parameters = { parameter };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INSTOREID, parameters);
        }
        //materialRoom

        public int Update(MdcChsRoom mdcRoom)
        {
            // Order matches the placeholders in SQL_EDIT_ROOM: seven SET values, then ChsMdcID,
            // then the ID used inside the MdcChsBatch subquery.
            OleDbParameter[] parameter = 
			{
                new OleDbParameter("@TypeCode", OleDbType.VarChar,8),
                new OleDbParameter("@ChsCode", OleDbType.VarChar,20),
                new OleDbParameter("@UnitCode", OleDbType.VarChar,8),
                new OleDbParameter("@Standards", OleDbType.VarChar,40),
                new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar,8),
                new OleDbParameter("@Name", OleDbType.VarChar,40),
                new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar,8),
                new OleDbParameter("@ChsMdcID", OleDbType.VarChar,30),
                new OleDbParameter("@ID", OleDbType.VarChar,30)
             };
            parameter[0].Value = mdcRoom.TypeCode;
            parameter[1].Value = mdcRoom.ChsCode;
            parameter[2].Value = mdcRoom.UnitCode;
            parameter[3].Value = mdcRoom.Standards;
            parameter[4].Value = mdcRoom.ProductionAreaCode;
            parameter[5].Value = mdcRoom.Name;
            parameter[6].Value = mdcRoom.ProductionFactoryCode;
            // Both the ChsMdcID and the ID placeholder get the room's ID as text, so the subquery
            // only looks at batch rows of the same item.
            parameter[7].Value = Convert.ToString(mdcRoom.ID);
            parameter[8].Value = Convert.ToString(mdcRoom.ID);
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_ROOM, parameter);
        }

        /// <summary>
        /// Applies the stored duration as soon as the DAL is created, before any query runs.
        /// </summary>
        public InChsStorageHistoryDAL()
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);
        }
        //更新批次
        public int Update(MdcChsBatch mdcChsBatch)
        {
            // Order matches SQL_EDIT_BATCH: seven SET values, then the WHERE pair ChsMdcID and
            // InStorageDate.
            OleDbParameter[] parameter = 
			{   
                new OleDbParameter("@Price", OleDbType.Single),
                new OleDbParameter("@Count", OleDbType.Single),
                new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar,8),
                new OleDbParameter("@BatchNumber", OleDbType.VarChar,40),
                new OleDbParameter("@ProductionDate", OleDbType.DBDate),
                new OleDbParameter("@EffectiveDate", OleDbType.DBDate),
                new OleDbParameter("@Location", OleDbType.VarChar,16),
                new OleDbParameter("@ChsMdcID", OleDbType.VarChar,30),
                new OleDbParameter("@InStorageDate", OleDbType.DBDate)
                };

            // The batch's InPrice and InCount become the history row's Price and Count, and the
            // batch ID becomes ChsMdcID.
            parameter[0].Value = mdcChsBatch.InPrice;
            parameter[1].Value = mdcChsBatch.InCount;
            parameter[2].Value = mdcChsBatch.SupplyFactoryCode;
            parameter[3].Value = mdcChsBatch.BatchNumber;
            parameter[4].Value = mdcChsBatch.ProductionDate;
            parameter[5].Value = mdcChsBatch.EffectiveDate;
            parameter[6].Value = mdcChsBatch.Location;
            parameter[7].Value = mdcChsBatch.ID;
            parameter[8].Value = mdcChsBatch.InStorageDate;
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_BATCH, parameter);
        }

        /// <summary>
        /// Always returns exactly one row: the number of history rows for the ID and the sum of
        /// their Count, with 0 for both when no rows exist.
        /// </summary>
        public DataTable GetSumInChsStorageByChsMdcID(string id)
        {
            OleDbParameter parameter = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter.Value = id;
            OleDbParameter[] parameters = { parameter };
            return SQLHelper.ExecuteDataTable(SQL_SUM_MDCCHSID, parameters);
        }

        /// <summary>
        /// Passes no parameters, so any values in sqlWhere must already be written into the text by
        /// the caller.
        /// </summary>
        public DataTable FindInChsStorage(string sqlWhere)
        {
            return SQLHelper.ExecuteDataTable(string.Format(SQL_INCHSSTORAGE_FIND, sqlWhere));
        }

        /// <summary>
        /// Returns the SQL_SELECT_CHSBATCH summary for one item ID and one storage day.
        /// </summary>
        public DataTable GetTrackChsBatch(string id, DateTime inDate)
        {
            OleDbParameter parameter1 = new OleDbParameter("@ScrapsID", OleDbType.VarChar, 31);
            // Scrap rows carry the item ID with '*' appended, e.g. "A001" becomes "A001*", so the
            // size is 31, one more than the 30 of a plain ID.
            parameter1.Value = id + "*";
            OleDbParameter parameter2 = new OleDbParameter("@ScrapsDate", OleDbType.DBDate);
            // .Date drops the time of day, so both date placeholders compare against midnight of
            // inDate.
            parameter2.Value = inDate.Date;
            // The same value is bound a second time because OleDb fills placeholders by position:
            // @ScrapsUnitID is a separate placeholder in the SQL and cannot reuse @ScrapsID.
            OleDbParameter parameter3 = new OleDbParameter("@ScrapsUnitID", OleDbType.VarChar, 31);
            parameter3.Value = id + "*";
            OleDbParameter parameter4 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter4.Value = id;
            OleDbParameter parameter5 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            parameter5.Value = inDate.Date;

            // Array order follows the placeholders as they appear in the text: the three scrap
            // placeholders in the select list come before the two WHERE values.
            OleDbParameter[] parameters = { parameter1, parameter2, parameter3, parameter4, parameter5 };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHSBATCH, parameters);
        }
        /// <summary>
        /// Reads every history row and then updates the stored open time from how long that read
        /// took.
        /// </summary>
        public DataTable GetInChsStorage()
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);

            DateTime start = DateTime.Now;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_ALL);
            TimeSpan span = DateTime.Now - start;

            // Convert.ToInt32 rounds to the nearest whole second, with halves going to the even
            // number, so a 2.5 s query gives 2 and a 3.5 s query gives 4.
            int time = Convert.ToInt32(span.TotalSeconds);

            // Keeps the setting while it lies within time and time + 1, and replaces it otherwise.
            // With the setting at 3: a 2.4 s query gives 2 and keeps 3; a 1.2 s query gives 1 and,
            // since 3 > 2, stores 1; a 4.6 s query gives 5 and, since 3 < 5, stores 5.
            if ((Settings.Default.InChsStorageHistoryTime < time) | (Settings.Default.InChsStorageHistoryTime > time + 1))
            {
                Settings.Default.InChsStorageHistoryTime = time;
                // Save persists the new duration in the settings store, so the next run of the
                // application starts with it.
                Settings.Default.Save();

                SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);
            }
            return dt;
        }

        /// <summary>
        /// Same timing and settings logic as GetInChsStorage(), applied to the history of one
        /// ChsMdcID, newest first.
        /// </summary>
        public DataTable GetInChsStorageByChsMdcID(string id)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);

            OleDbParameter parameter = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter.Value = id;
            OleDbParameter[] parameters = { parameter };

            DateTime start = DateTime.Now;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_BARCODE, parameters);
            TimeSpan span = DateTime.Now - start;

            int time = Convert.ToInt32(span.TotalSeconds);

            if ((Settings.Default.InChsStorageHistoryTime < time) | (Settings.Default.InChsStorageHistoryTime > time + 1))
            {
                Settings.Default.InChsStorageHistoryTime = time;
                Settings.Default.Save();

                SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);
            }
            return dt;
        }

        /// <summary>
        /// Applies the stored time but never measures this query, so it never changes the setting.
        /// </summary>
        public DataTable GetInChsStorage(string typeCode)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);

            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            parameter.Value = typeCode;
            OleDbParameter[] parameters = { parameter };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM, parameters);

        }

        /// <summary>
        /// Shared by Insert and Update(InChsStorageHistory): both SQL texts list their placeholders
        /// in this order, so reordering either text without this array binds values to the wrong
        /// columns.
        /// </summary>
        private OleDbParameter[] GetParameterArr(InChsStorageHistory inChsStorage)
        {
            // The last three entries (InStorageID, ChsMdcID, Name) are the WHERE key in SQL_EDIT
            // and ordinary column values in SQL_INSERT.
            OleDbParameter[] parameter = 
			{
                new OleDbParameter("@TypeCode", OleDbType.VarChar,8),
                new OleDbParameter("@ChsCode", OleDbType.VarChar,20),
                new OleDbParameter("@Price", OleDbType.Single),
                new OleDbParameter("@Count", OleDbType.Single),
                new OleDbParameter("@InStorageDate", OleDbType.DBDate),
                new OleDbParameter("@Worker", OleDbType.VarChar,20), 
                new OleDbParameter("@UnitCode", OleDbType.VarChar,8),
                new OleDbParameter("@Standards", OleDbType.VarChar,40),
                new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar,8),
                new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar,8),
                new OleDbParameter("@InDate", OleDbType.DBDate),
                new OleDbParameter("@BatchNumber", OleDbType.VarChar,40),
                new OleDbParameter("@ProductionDate", OleDbType.DBDate),
                new OleDbParameter("@EffectiveDate", OleDbType.DBDate),
                new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar,8),
                new OleDbParameter("@Location", OleDbType.VarChar,16),
                new OleDbParameter("@PriceState", OleDbType.Integer),
                new OleDbParameter("@InStorageID", OleDbType.VarChar,20), 
                new OleDbParameter("@ChsMdcID", OleDbType.VarChar,30),
                new OleDbParameter("@Name", OleDbType.VarChar,40)
             };
            parameter[0].Value = inChsStorage.TypeCode;
            parameter[1].Value = inChsStorage.ChsCode;
            parameter[2].Value = inChsStorage.Price;
            parameter[3].Value = inChsStorage.Count;
            parameter[4].Value = inChsStorage.InStorageDate;
            parameter[5].Value = inChsStorage.Worker;
            parameter[6].Value = inChsStorage.UnitCode;
            parameter[7].Value = inChsStorage.Standards;
            parameter[8].Value = inChsStorage.ProductionAreaCode;
            parameter[9].Value = inChsStorage.SupplyFactoryCode;
            parameter[10].Value = inChsStorage.InDate;
            parameter[11].Value = inChsStorage.BatchNumber;
            parameter[12].Value = inChsStorage.ProductionDate;
            parameter[13].Value = inChsStorage.EffectiveDate;
            parameter[14].Value = inChsStorage.ProductionFactoryCode;
            parameter[15].Value = inChsStorage.Location;
            parameter[16].Value = inChsStorage.PriceState;
            parameter[17].Value = inChsStorage.InStorageID;
            parameter[18].Value = inChsStorage.ChsMdcID;
            parameter[19].Value = inChsStorage.Name;
            return parameter;

        }
        /// <summary>
        /// Returns the number of rows inserted, 1 when the insert succeeds.
        /// </summary>
        public int Insert(InChsStorageHistory inChsStorage)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParameterArr(inChsStorage));
        }

        /// <summary>
        /// Returns how many rows matched the InStorageID, ChsMdcID and Name triple; 0 means nothing
        /// was changed.
        /// </summary>
        public int Update(InChsStorageHistory inChsStorage)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParameterArr(inChsStorage));
        }

        /// <summary>
        /// Removes the rows of one batch of an item; inDate is bound as given, without the .Date
        /// truncation used in GetTrackChsBatch.
        /// </summary>
        public int Delete(string id, DateTime inDate)
        {
            OleDbParameter parameter1 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter1.Value = id;
            OleDbParameter parameter2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            parameter2.Value = inDate;

            OleDbParameter[] parameters = { parameter1, parameter2 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BATCH, parameters);
        }
        /// <summary>
        /// Empties the whole table and returns the number of deleted rows.
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }

        /// <summary>
        /// Removes only the rows whose ChsMdcID and Name both match.
        /// </summary>
        public int Delete(string id, string name)
        {
            OleDbParameter parameter1 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter1.Value = id;
            OleDbParameter parameter2 = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            parameter2.Value = name;
            OleDbParameter[] parameters = { parameter1, parameter2 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID_NAME, parameters);
        }

        /// <summary>
        /// Removes every row of the ID, on every storage date and under any name.
        /// </summary>
        public int Delete(string id)
        {
            OleDbParameter parameter = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter.Value = id;
            OleDbParameter[] parameters = { parameter };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, parameters);
        }

        //判断名称
        public bool IsExistName(string id, string name)
        {
            // True when at least one row has this ID together with this Name.
            OleDbParameter parameter1 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter1.Value = id;
            OleDbParameter parameter2 = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            parameter2.Value = name;

            OleDbParameter[] parameters = { parameter1, parameter2 };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, parameters);
            return dt.Rows.Count > 0;

        }
        //判断计划入库
        public bool IsPlanInStore(string id, DateTime inDate)
        {
            // True when a row of this ID is planned for inDate, matched on InDate rather than
            // InStorageDate.
            OleDbParameter parameter1 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter1.Value = id;
            OleDbParameter parameter2 = new OleDbParameter("@InDate", OleDbType.DBDate);
            parameter2.Value = inDate;

            OleDbParameter[] parameters = { parameter1, parameter2 };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_INSTORE_PLAN, parameters);
            return dt.Rows.Count > 0;

        }
        /// <summary>
        /// True when a row of this ID was stored on inDate, matched on InStorageDate.
        /// </summary>
        public bool IsInStore(string id, DateTime inDate)
        {
            OleDbParameter parameter1 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            parameter1.Value = id;
            OleDbParameter parameter2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            parameter2.Value = inDate;

            OleDbParameter[] parameters = { parameter1, parameter2 };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_INSTORE, parameters);
            return dt.Rows.Count > 0;

        }
        //当前批次备份
        public int BackUpCurBatch()
        {
            // Returns the number of rows copied into the scratch table.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_INSTORAGE_BATCH);
        }

        public int RestoreCurBatch()
        {
            // Fails if the scratch table is missing, so it needs a BackUpCurBatch before it and no
            // DropCurBatch in between.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_INSTORAGE_BATCH);
        }

        public int DropCurBatch()
        {
            // Removes the scratch table so that a later BackUpCurBatch can create it again; once
            // dropped, the backed-up rows can no longer be restored.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_INSTORAGE_BATCH);
        }
    }
}
