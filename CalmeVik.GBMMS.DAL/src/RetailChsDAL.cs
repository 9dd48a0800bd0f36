/*
 * Reads and writes the RetailChs table over OLE DB, using Access SQL functions such as Mid, iif
 * and IsNull, and looks up display names from BaseInfo through correlated subqueries filtered on
 * MdsType and NodeType. Most methods build OleDbParameter objects in the same order as the
 * placeholders of one SQL constant and pass both to SQLHelper to run. FindRetailChs and
 * FindOutChsStorage instead splice the caller's condition text into their SQL with string.Format.
 * Three per-batch queries pass a stored seconds value from Properties.Settings to SQLHelper before
 * running, time themselves, and save a new value when the run falls outside that value's range.
 * BackUpCurBatch, RestoreCurBatch and DropCurBatch share the table TempRetailChs, so the backup
 * must come before the restore and the drop.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.DAL
{
		/// <summary>
	/// 数据访问类:RetailChs
	/// </summary>
	public class RetailChsDAL
	{
        /// <summary>
        /// Joins RetailChs with OutContactShop, InChsStorageHistory and Consumption. The outer
        /// joins keep each RetailChs row even when it has no contact shop or history row. The fixed
        /// test Consumption.ID LIKE 'CZ%' drops rows with no Consumption match, because a null ID
        /// never matches. {0} is appended after that test, so the fragment must be empty or begin
        /// with its own AND. OutStorageName uses '0000' plus characters 3 and 4 of the ID, so
        /// 'CZ07...' gives code '000007'. RealPay is Count times OutPrice.
        /// </summary>
        private const string SQL_OUT_FIND =
    @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                                   (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Mid(Consumption.ID,3,2))) as OutStorageName,
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea, 
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                                   (select Name from BaseInfo Where (MdsType='Z' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,     
                                                   Consumption.ID,  RetailChs.InStorageDate,  RetailChs.ConsumptionID, 
                                                   OutContactShop.ContactShopCode,  Consumption.Worker, 
                                                   RetailChs.[Count],  RetailChs.ChsMdcID,  RetailChs.InPrice, 
                                                   RetailChs.OutPrice,  RetailChs.RetailDate,  InChsStorageHistory.Name, 
                                                   InChsStorageHistory.TypeCode,  InChsStorageHistory.Standards, RetailChs.[Count]* RetailChs.OutPrice as RealPay
                                             FROM  (((OutContactShop RIGHT OUTER JOIN
                                                   RetailChs ON 
                                                   OutContactShop.ConsumptionID =  RetailChs.ConsumptionID) LEFT OUTER JOIN
                                                   InChsStorageHistory ON 
                                                   RetailChs.ChsMdcID =  InChsStorageHistory.ChsMdcID AND 
                                                   RetailChs.InStorageDate =  InChsStorageHistory.InStorageDate) LEFT OUTER JOIN
                                                   Consumption ON  RetailChs.ConsumptionID =  Consumption.ID)
                                                   WHERE ( Consumption.ID LIKE 'CZ%'{0} ) order by  RetailChs.RetailDate desc, RetailChs.ConsumptionID";
        /// <summary>
        /// {0} fills the whole WHERE condition, so it must be a complete expression. ConsumptionPay
        /// is right-joined onto the Consumption, RetailChs and history tree. That keeps every
        /// Consumption row, even one without RetailChs rows, and repeats a sale's rows once per
        /// matching ConsumptionPay row. Rows come newest RetailDate first, then by ConsumptionID.
        /// </summary>
        private const string SQL_FIND =
	@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                        (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea, 
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                         RetailChs.ChsMdcID,  Consumption.Worker,Consumption.IsPrescribe, 
                                               RetailChs.ConsumptionID,  InChsStorageHistory.TypeCode, 
                                               InChsStorageHistory.Name,  InChsStorageHistory.Standards, 
                                               InChsStorageHistory.ProductionAreaCode, RetailChs.InStorageDate,
                                               InChsStorageHistory.SupplyFactoryCode,  RetailChs.UnitCode, 
                                               RetailChs.InPrice,  RetailChs.OutPrice,  RetailChs.Discount, 
                                               RetailChs.RetailDate,  ConsumptionPay.PayWay,  RetailChs.[Count]
                                        FROM  (ConsumptionPay RIGHT OUTER JOIN
                                               (Consumption LEFT OUTER JOIN
                                               (RetailChs LEFT OUTER JOIN
                                               InChsStorageHistory ON 
                                               RetailChs.InStorageDate =  InChsStorageHistory.InStorageDate AND 
                                               RetailChs.ChsMdcID =  InChsStorageHistory.ChsMdcID) ON 
                                               Consumption.ID =  RetailChs.ConsumptionID) ON 
                                               ConsumptionPay.ConsumptionID =  Consumption.ID)
                                        WHERE ({0} ) order by  RetailChs.RetailDate desc, RetailChs.ConsumptionID";

        /// <summary>
        /// The OLE DB provider binds these placeholders by position, not by name, so GetParamArr
        /// must list its parameters in exactly this column order.
        /// </summary>
        private const string SQL_INSERT =
	@"INSERT INTO RetailChs(ChsMdcID,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,PriceCode,RetailDate,InStorageDate)
                                                              VALUES(@ChsMdcID,@Count,@UnitCode,@InPrice,@OutPrice,@ConsumptionID,@Discount,@PriceCode,@RetailDate,@InStorageDate)";

        /// <summary>
        /// Returns every sale of one ChsMdcID across all its InStorageDate values, newest
        /// RetailDate first. Name comes from MdcChsRoom by ID and is null when no room row exists.
        /// </summary>
        private const string SQL_SELECT_ID =
	@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                 (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,
                                                 ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID order by RetailDate desc";
                                                

        /// <summary>
        /// The comma joins with the WHERE clause act as inner joins, so a RetailChs row with no
        /// matching Consumption or MdcChsRoom row is left out. PayWay is the name of the highest
        /// PayWay code for the consumption, while PayWayCode takes a top 1 row with no ORDER BY.
        /// IsFraction and FractionBase come from MdcChsRoom.
        /// </summary>
        private const string SQL_SELECT_CONSUMPID =
	@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,                                                          
                                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=(select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=RetailChs.ConsumptionID order by PayWay desc))) as PayWay,                                       
                                                           (select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=RetailChs.ConsumptionID) as PayWayCode,                                                            
                                                           InStorageDate, Consumption.Worker  as RetailWorker,  MdcChsRoom.Name as Name, MdcChsRoom.IsFraction as IsFraction,  MdcChsRoom.FractionBase as FractionBase,       
                                                 RetailChs.ChsMdcID,Count,RetailChs.UnitCode,InPrice,OutPrice,RetailChs.ConsumptionID,RetailChs.Discount,RetailDate from RetailChs ,Consumption,MdcChsRoom where (RetailChs.ChsMdcID =MdcChsRoom.ID and Consumption.ID=RetailChs.ConsumptionID) and ConsumptionID=@ConsumptionID";
                                              
        /// <summary>
        /// Changes only [Count]. A row is identified by ChsMdcID, ConsumptionID and InStorageDate
        /// together, and every row matching all three is updated.
        /// </summary>
        private const string SQL_UPDATE =
	@"UPDATE  RetailChs SET [Count]=@Count WHERE ChsMdcID=@ChsMdcID and ConsumptionID=@ConsumptionID and InStorageDate=@InStorageDate";

        /// <summary>
        /// Returns all sales of one ChsMdcID and InStorageDate pair, whatever the ConsumptionID
        /// prefix. Worker comes from the linked Consumption row.
        /// </summary>
        private const string SQL_SELECT_CHSBATCH =
	@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,
                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate";
                                               

        /// <summary>
        /// The INNER JOIN to Consumption keeps only rows whose consumption exists. The LEFT join to
        /// MdcChsRoom keeps rows whose item has no room record, with Name, Standards, Type and
        /// ProductionArea null. PayWayName uses the largest PayWay among the consumption's
        /// ConsumptionPay rows, so payment rows never multiply the item rows.
        /// </summary>
        private const string SQL_SELECT_RETAILLIST =
	@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                               (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                                (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,                                                              
                                                                  (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=(select  max(PayWay) from ConsumptionPay where ConsumptionPay.ConsumptionID= Consumption.ID))) as PayWayName,                                                                                                                                
                                                                RetailChs.ChsMdcID, RetailChs.[Count],  RetailChs.InPrice, 
                                                              RetailChs.OutPrice, RetailChs.Discount, RetailChs.RetailDate, 
                                                               MdcChsRoom.Name, ConsumptionID,RealPay,
                                                              MdcChsRoom.Standards,Consumption.Amount, Consumption.Worker
                                                        FROM ((RetailChs INNER JOIN
                                                              Consumption ON 
                                                              RetailChs.ConsumptionID = Consumption.ID )LEFT OUTER JOIN
                                                              MdcChsRoom ON RetailChs.ChsMdcID = MdcChsRoom.ID)
                                                        where ConsumptionID=@ConsumptionID";
                                                        
        /// <summary>
        /// Has no WHERE clause, so it removes every row of RetailChs.
        /// </summary>
        private const string SQL_DELETE =
	@"delete  from  RetailChs";
        /// <summary>
        /// Removes all rows of one ChsMdcID and InStorageDate pair, whatever their ConsumptionID.
        /// </summary>
        private const string SQL_DELETE_BATCH =
    @"delete  from  RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate";

        private const string SQL_SELECT_TYPE_CHSBATCH =
@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                          ( select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=RetailChs.PriceCode)) as PriceName,
                                                          (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,
                                                          (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,
                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate
           from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like @PreConsumptionIDCode";
        /// <summary>
        /// Returns the pair's rows whose ConsumptionID starts with 'PZ', with Count negated as
        /// CheckCount, so a stored Count of 3 comes back as -3.
        /// </summary>
        private const string SQL_SELECT_CHECK_CHSBATCH =
	@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,
                                                        (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,
                                                        ChsMdcID,-Count as CheckCount,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from RetailChs where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like 'PZ%'";

        /// <summary>
        /// Returns the pair's rows whose ConsumptionID starts with 'CZ'. The LEFT join to
        /// OutContactShop keeps rows with no contact shop, leaving ContactShopName null, and
        /// repeats a row when several OutContactShop rows share its ConsumptionID. OutStorageName
        /// uses the same '0000' plus Mid code rule as SQL_OUT_FIND.
        /// </summary>
        private const string SQL_SELECT_OUT_CHSBATCH =
	@"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=RetailChs.ConsumptionID) as Worker,
                                                        (select Name from MdcChsRoom Where (ID=RetailChs.ChsMdcID)) as Name,
                                                          (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Mid(RetailChs.ConsumptionID,3,2))) as OutStorageName,                                                       
                                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName, 
                                                        ChsMdcID,Count,UnitCode,InPrice,OutPrice,RetailChs.ConsumptionID,Discount,RetailDate,InStorageDate 
                                                        FROM  RetailChs LEFT OUTER JOIN    OutContactShop ON 
                                                         RetailChs.ConsumptionID =  OutContactShop.ConsumptionID where ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and  RetailChs.ConsumptionID like 'CZ%'";
        /// <summary>
        /// Gives SellCount and SellSum for one pair and ConsumptionID prefix. A sum over no rows is
        /// Null, and iif turns that into 0, so no matching rows yields 0 and 0.
        /// </summary>
        private const string SQL_SUM_TYPE_CHSBATCH = @"SELECT count(* ) as SellCount, iif( IsNull(sum(Count)), 0, sum(Count) )  as SellSum  from RetailChs where  ChsMdcID=@ChsMdcID and InStorageDate=@InStorageDate and ConsumptionID like @PreConsumptionIDCode";
        /// <summary>
        /// SELECT INTO creates TempRetailChs from the RetailChs rows whose ChsMdcID and
        /// InStorageDate match a MdcChsBatch row. DISTINCT removes the duplicates the join makes
        /// when several MdcChsBatch rows match, and it also merges identical RetailChs rows. The
        /// statement fails if TempRetailChs already exists.
        /// </summary>
        private const string SQL_BACKUP_RETAIL_BATCH = @"select distinct RetailChs.* into TempRetailChs from RetailChs ,MdcChsBatch where RetailChs.ChsMdcID=MdcChsBatch.ID and RetailChs.InStorageDate=MdcChsBatch.InStorageDate";
        /// <summary>
        /// Removes the backup table. Run it after RestoreCurBatch and before the next backup, which
        /// recreates the table.
        /// </summary>
        private const string SQL_DROP_RETAIL_BATCH = @" drop table TempRetailChs";
        /// <summary>
        /// Copies every backup row back with select *, whose columns line up because TempRetailChs
        /// was created from RetailChs.*. It only adds rows, so any row still present in RetailChs
        /// is inserted a second time.
        /// </summary>
        private const string SQL_RESTORE_RETAIL_BATCH = @"insert   into RetailChs   select *  from TempRetailChs";

        /// <summary>
        /// 统计药品批次走货笔数及数量
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetSumRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            pramChsMdcID.Value = chsMdcID;
            OleDbParameter pramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pramInDate.Value = inDate;
            OleDbParameter pramPreCode = new OleDbParameter("@PreConsumptionIDCode", OleDbType.VarChar);
            // Turns the prefix into a LIKE pattern, so 'CZ' becomes 'CZ%'. An empty or null prefix
            // becomes '%', which matches every ConsumptionID.
            pramPreCode.Value = preConsumptionIDCode + "%";
            // The order matches the placeholders: ChsMdcID, then InStorageDate, then the pattern.
            OleDbParameter[] parms = { pramChsMdcID, pramInDate, pramPreCode };
            return SQLHelper.ExecuteDataTable(SQL_SUM_TYPE_CHSBATCH, parms);
        }
        /// <summary>
        /// 出库药品信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable FindOutChsStorage(string where)
        {
            // The where text goes in verbatim after the fixed CZ test. Pass an empty string for no
            // extra filter, or text starting with " and ", such as " and Consumption.Worker='x'".
            return SQLHelper.ExecuteDataTable(string.Format(SQL_OUT_FIND, where));
        }

        /// <summary>
        /// 药品走货查询
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable FindRetailChs(string where)
        {
            
            // The where text becomes the entire condition inside WHERE ( ), so it must be a
            // complete condition; for example "RetailChs.ChsMdcID='x'" gives WHERE
            // (RetailChs.ChsMdcID='x').
            return SQLHelper.ExecuteDataTable(string.Format(SQL_FIND, where));
        }
		/// <summary>
		/// 通过消费单Id获取药品列表
		/// </summary>
		/// <param name="consumptionID">消费单Id</param>
		/// <returns>DataTable</returns>
		public DataTable GetRetailChsList(string consumptionID)
		{     
            OleDbParameter pramConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            pramConsumptionID.Value = consumptionID;			 
			OleDbParameter[] parms = {pramConsumptionID};
		    // Returns one row per RetailChs row of the consumption, and only when the
		    // consumption's Consumption row exists.
		    return SQLHelper.ExecuteDataTable(SQL_SELECT_RETAILLIST, parms);
		}
		/// <summary>
		/// 通过药品Id查询单品的药品列表
		/// </summary>
		/// <param name="chsMdcID">药品Id</param>
		/// <returns>DataTable</returns>
		public DataTable GetRetailChs(string chsMdcID, DateTime inDate)
		{
			OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
			pramChsMdcID.Value = chsMdcID;
            OleDbParameter pramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pramInDate.Value = inDate;			 
            OleDbParameter[] parms = { pramChsMdcID, pramInDate };
		    // Returns the sales of every ConsumptionID prefix for the pair; the three-argument
		    // overload filters them by prefix.
		    return SQLHelper.ExecuteDataTable(SQL_SELECT_CHSBATCH , parms);
		}
        /// <summary>
        /// 通过药品Id查询单品的药品列表
        /// </summary>
        /// <param name="chsMdcID">药品Id</param>
        /// <returns>DataTable</returns>
        public DataTable GetCheckRetailChs(string chsMdcID, DateTime inDate)
        {
            // Passes the seconds value saved from earlier runs to SQLHelper.SetOpenDBTime before
            // querying.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.CheckChsStorageTime);
            OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            pramChsMdcID.Value = chsMdcID;
            OleDbParameter pramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pramInDate.Value = inDate;
            OleDbParameter[] parms = { pramChsMdcID, pramInDate };
            // Times the query call alone, excluding parameter setup.
            DateTime start = DateTime.Now;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_CHECK_CHSBATCH, parms);
            TimeSpan span = DateTime.Now  - start;
            // Convert.ToInt32 rounds to the nearest whole second, and halves go to the even
            // number, so 2.5 s gives 2 and 3.5 s gives 4.
            Int32 time = Convert.ToInt32(span.TotalSeconds);
            // Keeps the stored value between time and time+1 seconds. With time 2, a stored 1 or 4
            // is replaced by 2, while a stored 2 or 3 is kept.
            if (Properties.Settings.Default.CheckChsStorageTime < time | Properties.Settings.Default.CheckChsStorageTime > time + 1)
            {
                // Save persists the new value, so later calls and later runs start from it.
                // SetOpenDBTime is then called again with that value.
                Properties.Settings.Default.CheckChsStorageTime = time;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.CheckChsStorageTime);
            }
            // Rows come back as SQL_SELECT_CHECK_CHSBATCH defines them, with CheckCount negative
            // wherever the stored count is positive.
            return dt;
        }
        /// <summary>
        /// 通过药品Id查询单品的药品列表
        /// </summary>
        /// <param name="chsMdcID">药品Id</param>
        /// <returns>DataTable</returns>
        public DataTable GetOutRetailChs(string chsMdcID, DateTime inDate)
        {
            // Uses the same timing scheme as GetCheckRetailChs, but keeps its own setting,
            // OutRetailChsTime, so this query's duration is tracked on its own.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.OutRetailChsTime);
            OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            pramChsMdcID.Value = chsMdcID;
            OleDbParameter pramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pramInDate.Value = inDate;
            OleDbParameter[] parms = { pramChsMdcID, pramInDate };
            DateTime start = DateTime.Now;
            // Runs SQL_SELECT_OUT_CHSBATCH for the pair, limited to CZ consumptions.
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_OUT_CHSBATCH, parms);
            TimeSpan span = DateTime.Now  - start;
            Int32 time = Convert.ToInt32(span.TotalSeconds);
            // For example, with a stored 6 and a 3.2 s query, time is 3; since 6 > 4, the value 3
            // is saved.
            if (Properties.Settings.Default.OutRetailChsTime < time | Properties.Settings.Default.OutRetailChsTime > time + 1)
            {
                Properties.Settings.Default.OutRetailChsTime = time;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.OutRetailChsTime);
            }
            return dt;
        }
		/// <summary>
		/// Overload of GetRetailChs that also filters by ConsumptionID prefix and times the query
		/// under RetailChsTime, the same way GetCheckRetailChs does.
		/// </summary>
		public DataTable GetRetailChs(string chsMdcID, DateTime inDate,string preConsumptionIDCode)
		{
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.RetailChsTime);
			OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
			pramChsMdcID.Value = chsMdcID;
            OleDbParameter pramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pramInDate.Value = inDate;			 
            OleDbParameter pramPreCode = new OleDbParameter("@PreConsumptionIDCode", OleDbType.VarChar);
            // Uses the same prefix rule as GetSumRetailChs, so for equal arguments both methods
            // see the same set of rows.
            pramPreCode.Value = preConsumptionIDCode + "%";
            OleDbParameter[] parms = { pramChsMdcID, pramInDate, pramPreCode };
            DateTime start = DateTime.Now;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_TYPE_CHSBATCH, parms);
            TimeSpan span = DateTime.Now  - start;
            Int32 time = Convert.ToInt32(span.TotalSeconds);
            // For example, with a stored 0 and a 1.6 s query, time becomes 2; since 0 < 2, the
            // value 2 is saved.
            if (Properties.Settings.Default.RetailChsTime < time | Properties.Settings.Default.RetailChsTime>time+1)
            {
                Properties.Settings.Default.RetailChsTime = time;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.RetailChsTime);
            }
            return dt;
		}
        /// <summary>
        /// 修改走货
        /// </summary>
        /// <param name="count">走货数量</param>
        /// <returns>int</returns>
        public int Update(string chsMdcID, string consumptionID, float count,DateTime inDate)
        {
            // All three key values must match an existing row, or nothing changes.
            OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar,30);
            pramChsMdcID.Value = chsMdcID;
            OleDbParameter pramConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            pramConsumptionID.Value = consumptionID;
            // The float maps to OleDbType.Single, the same type GetParamArr uses to send Count.
            OleDbParameter pramCount = new OleDbParameter("@Count", OleDbType.Single);
            pramCount.Value = count;
            OleDbParameter pramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pramInDate.Value = inDate;
            // Count comes first because @Count is the first placeholder in SQL_UPDATE, followed by
            // the three keys in WHERE order. Any other order would bind values to the wrong
            // placeholders.
            OleDbParameter[] parms = { pramCount, pramChsMdcID,pramConsumptionID ,pramInDate};
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, parms);
        }
        /// <summary>
        /// Builds the ten parameters for SQL_INSERT from a RetailChs model.
        /// </summary>
        private OleDbParameter[] GetParamArr(RetailChs retail)
        {
            OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar,30);
            pramChsMdcID.Value = retail.ChsMdcID;
            OleDbParameter pramCount = new OleDbParameter("@Count", OleDbType.Single);
            pramCount.Value = retail.Count;
            OleDbParameter pramUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            pramUnitCode.Value = retail.UnitCode;
            OleDbParameter pramInPrice = new OleDbParameter("@InPrice", OleDbType.Single);
            pramInPrice.Value = retail.InPrice;
            OleDbParameter pramOutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            pramOutPrice.Value = retail.OutPrice;
            OleDbParameter pramConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            pramConsumptionID.Value = retail.ConsumptionID;
            OleDbParameter pramRetailDate = new OleDbParameter("@RetailDate", OleDbType.DBDate);
            pramRetailDate.Value =  retail.RetailDate;
            OleDbParameter pramDiscount = new OleDbParameter("@Discount", OleDbType.Single);
            pramDiscount.Value = retail.Discount;
            OleDbParameter pramInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            pramInStorageDate.Value =  retail.InStorageDate;
            OleDbParameter pramPriceCode = new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            pramPriceCode.Value = retail.PriceCode;
            // The array follows the INSERT column list, with Discount and PriceCode before
            // RetailDate and InStorageDate. This differs from the order the locals are created in,
            // and only the array order counts.
            OleDbParameter[] parms = {pramChsMdcID, pramCount, pramUnitCode, pramInPrice, pramOutPrice, pramConsumptionID,
                                     pramDiscount,pramPriceCode,
                                     pramRetailDate, pramInStorageDate };
            return parms;
        }
        #region BasicDAL 方法
        /// <summary>
        /// 获取对应的药品ID走货数据
        /// </summary>
        /// <param name="chsMdcID">药品Id</param>
        /// <returns>DataTable</returns>
        public DataTable GetRetailChs(string chsMdcID)
        {
            OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            pramChsMdcID.Value = chsMdcID;			 
			OleDbParameter[] parms = {pramChsMdcID};
            // Returns every sale of the item over all InStorageDate values, newest first.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, parms);
        }

        /// <summary>
        /// Loads every RetailChs row of one consumption with the item name, fraction fields, worker
        /// and pay way. A row is included only when its Consumption and MdcChsRoom rows both exist.
        /// </summary>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            OleDbParameter pramConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar,18);
            pramConsumptionID.Value = consumptionID;
            OleDbParameter[] parms = {pramConsumptionID};
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CONSUMPID, parms);
        }
        /// <summary>
        ///  增加一条数据 
        /// </summary>
        public int Insert(RetailChs retail)
        {
            // Parameters are rebuilt on each call, so one RetailChs object can be inserted more
            // than once. Nothing here checks for an existing row with the same keys.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(retail));
        }
        /// <summary>
        /// 删除全部走货
        /// </summary>
        /// <returns>int</returns>
        public int Delete()
        {
            // Takes no arguments and clears the whole table.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }

        /// <summary>
        /// 删除药品批次
        /// </summary>
        /// <returns>int</returns>
        public int Delete(string id,DateTime inDate)
        {
            OleDbParameter pramChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            pramChsMdcID.Value = id;
            OleDbParameter pramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            // .Date drops the time of day, so 5 p.m. on a day is sent as midnight of that day.
            pramInDate.Value = inDate.Date;
            OleDbParameter[] parms = { pramChsMdcID, pramInDate };
            // Removes the pair's rows for all ConsumptionID prefixes.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BATCH, parms);
        }
        /// <summary>
        /// 备份药品批次信息
        /// </summary>
        /// <returns>int</returns>
        public int BackUpCurBatch()
        {
            // Call this before RestoreCurBatch and DropCurBatch, both of which need the table it
            // creates.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_RETAIL_BATCH);
        }
        /// <summary>
        /// 恢复药品批次信息
        /// </summary>
        /// <returns>int</returns>
        public int RestoreCurBatch()
        {
            // Restores only what BackUpCurBatch copied; RetailChs rows that matched no MdcChsBatch
            // row were never backed up.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_RETAIL_BATCH);
        }
        /// <summary>
        /// 删除药品批次备份表
        /// </summary>
        /// <returns>int</returns>
        public int DropCurBatch()
        {
            // Removes TempRetailChs; after this, RestoreCurBatch can no longer run and a new
            // BackUpCurBatch can.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_RETAIL_BATCH);
        }
        #endregion
	}
}
