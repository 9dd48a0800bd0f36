/*
 * Builds and runs the SQL for retail line rows in the Retail table. Reads join Retail with
 * Consumption, ConsumptionPay, InStorageHistory, MdcRoom and BaseInfo; writes cover inserts,
 * quantity updates, deletes and a backup and restore of batch rows through TempRetail. Each method
 * hands a constant SQL text and an OleDbParameter array to SQLHelper, then returns its DataTable
 * or its count; the class keeps no state of its own. The OLE DB provider binds parameters by
 * position, so each array follows the order in which its placeholders appear in the SQL. Three
 * batch lookups also read and rewrite timing values in Properties.Settings, and restore and drop
 * only work after a backup has created TempRetail.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;


namespace CalmeVik.GBMMS.DAL
{
    public class RetailDAL
    {
        #region 执行查询
        /// <summary>
        /// Query text for outbound rows, filled in by FindOutStorage through string.Format. Retail
        /// is the kept side of the right join to OutContactShop, so a line without a contact shop
        /// still appears, with a null ContactShopName. The LIKE 'CX%' test on Consumption.ID then
        /// drops lines that have no matching Consumption row. The {0} slot sits after that test
        /// inside the parentheses, so the caller's text must be empty or start with a connector
        /// such as ' and '. Rows come newest RetailDate first, then by ID.
        /// </summary>
        const string SQL_OUT_FIND = @"SELECT  (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+Mid(Consumption.ID,3,2))) as OutStorageName,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,     
                                           iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,                                            
                                           Consumption.ID,  Retail.BarCode,  Retail.InStorageDate, 
                                           Retail.RetailDate,  Retail.OutPrice,  Retail.[Count], 
                                           InStorageHistory.TypeCode,  InStorageHistory.Name, 
                                           InStorageHistory.LicenseTitle,  InStorageHistory.BatchNumber, 
                                          ( select top 1  Standards from  InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate) as  Standards,
                                           InStorageHistory.ProductionFactoryCode, 
                                           InStorageHistory.SupplyFactoryCode,  Consumption.Worker,  Retail.OutPrice*  Retail.[Count] as RealPay,
                                           Retail.ConsumptionID,  OutContactShop.ContactShopCode, Retail.InPrice
                                    FROM  (((OutContactShop RIGHT OUTER JOIN
                                           Retail ON 
                                           OutContactShop.ConsumptionID =  Retail.ConsumptionID) LEFT OUTER JOIN
                                           Consumption ON 
                                           Retail.ConsumptionID =  Consumption.ID )LEFT OUTER JOIN
                                           InStorageHistory ON  Retail.BarCode =  InStorageHistory.BarCode AND 
                                           Retail.InStorageDate =  InStorageHistory.InStorageDate )
                                           WHERE ( Consumption.ID LIKE 'CX%'{0}) order by  Retail.RetailDate desc, Consumption.ID";
        /// <summary>
        /// Query text for sales lines, used by FindSell; {0} is the whole WHERE condition. Because
        /// it starts from Consumption with left joins, a consumption appears even with no payment
        /// or Retail rows. The left join to ConsumptionPay repeats each line once per payment row,
        /// and DISTINCT collapses only rows that match in every selected column. ProductionDate and
        /// EffectiveDate come back as text: empty when the stored date formats as the literal in
        /// the iif, otherwise the cstr form of the date.
        /// </summary>
        const string SQL_FIND = @"SELECT distinct  (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                               (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                             iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,                                            
                                               Consumption.ID,  Consumption.PayDate,  Consumption.Worker, 
                                               Retail.BarCode,  ConsumptionPay.PayWay,  Retail.[Count], Retail.SNO,
                                                Retail.InPrice,  Retail.OutPrice,  Retail.Discount, 
 ( select top 1  Standards from  InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate) as  Standards,
                                               Retail.RetailDate,  InStorageHistory.TypeCode,  InStorageHistory.Name, 
                                               InStorageHistory.LicenseTitle,   InStorageHistory.BatchNumber,
                                             InStorageHistory.ProductionFactoryCode,
                                               InStorageHistory.ProductionFactoryCode,Retail.InStorageDate,
                                               Consumption.Cost,   Consumption.RealPay
                                        FROM  (((Consumption LEFT OUTER  JOIN
                                               ConsumptionPay ON 
                                               Consumption.ID =  ConsumptionPay.ConsumptionID) LEFT OUTER JOIN
                                               Retail ON  Consumption.ID =  Retail.ConsumptionID) LEFT OUTER  JOIN
                                               InStorageHistory ON  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate)
                                        WHERE ({0}) order by  Retail.RetailDate desc, Consumption.ID";
        #endregion
        #region 执行增删改
        /// <summary>
        /// Counts Retail rows dated on or after the cutoff literal in the query. TOP 80 caps what
        /// is fetched, so the result tops out at 80 even when more rows qualify. The full rows are
        /// loaded into a DataTable only to read their count.
        /// </summary>
        public int GetUnSellCount()
        {
            const string SQL_MAXCOUNT = "select top 80 *  from  Retail where RetailDate >=cdate('2017-10-01')";
            return SQLHelper.ExecuteDataTable(SQL_MAXCOUNT).Rows.Count;
        }
        /// <summary>
        /// Has twelve placeholders, filled by GetParamArr in this same column order. Because the
        /// provider matches parameters by position, reordering the column list here means
        /// reordering that array as well.
        /// </summary>
        const string SQL_INSERT = @"INSERT INTO Retail(BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,PriceCode,SupervisionCode,SNO,RetailDate,InStorageDate)
                                                              VALUES(@BarCode,@Count,@UnitCode,@InPrice,@OutPrice,@ConsumptionID,@Discount,@PriceCode,@SupervisionCode,@SNO,@RetailDate,@InStorageDate)";

        /// <summary>
        /// Returns every sale line for one bar code across all batches and consumptions, newest
        /// RetailDate first. Unit and MdcRoom names are looked up per row, so a bar code missing
        /// from MdcRoom still returns its lines, with a null Name.
        /// </summary>
        const string SQL_SELECT_BARCODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                 (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                 BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode order by RetailDate desc";
        /// <summary>
        /// Holds the lines of one consumption for GetReturnMedicine. The comma joins act as inner
        /// joins, so a line is left out if its bar code has no MdcRoom row or its consumption has
        /// no Consumption row. PayWay shows the name of the highest PayWay code among that
        /// consumption's payments (TOP 1 ordered descending). IsFraction and FractionBase are
        /// carried over from MdcRoom.
        /// </summary>
        const string SQL_SELECT_CONSUMPID = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,                                                          
                                                           (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=(select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=Retail.ConsumptionID order by PayWay desc))) as PayWay,  
                                                           (select top 1 PayWay from ConsumptionPay where ConsumptionPay.ConsumptionID=Retail.ConsumptionID) as PayWayCode,    SNO,                                    
                                                           InStorageDate, Consumption.Worker  as RetailWorker,  MdcRoom.Name as Name, MdcRoom.IsFraction as IsFraction,  MdcRoom.FractionBase as FractionBase,       
                                                 Retail.BarCode,[Count],Retail.UnitCode,InPrice,OutPrice,Retail.ConsumptionID,Retail.Discount,RetailDate from Retail ,Consumption,MdcRoom where (Retail.BarCode = MdcRoom.BarCode and Consumption.ID=Retail.ConsumptionID) and ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Changes only the quantity of one line, picked out by bar code, consumption, in-storage
        /// date and SNO together. Count is the first placeholder, which is why Update puts it at
        /// index 0 ahead of the WHERE values. If no row matches all four, nothing changes.
        /// </summary>
        const string SQL_UPDATE = @"UPDATE  Retail SET [Count]=@Count WHERE BarCode=@BarCode and ConsumptionID=@ConsumptionID and InStorageDate=@InStorageDate and SNO=@SNO";
        /// <summary>
        /// Returns every sale line of one bar code and in-storage date, with Worker taken from the
        /// owning Consumption row. Unlike the other batch queries, it applies no ConsumptionID
        /// prefix filter and no ordering.
        /// </summary>
        const string SQL_SELECT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                        BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate";
        /// <summary>
        /// Returns the lines of one consumption, with Consumption totals and MdcRoom details. The
        /// inner join drops lines whose consumption is missing. The left join to MdcRoom keeps
        /// lines with an unknown bar code, leaving Name, Standards and the type and factory names
        /// null. PayWayName uses the largest PayWay code among the consumption's payments, so a
        /// consumption paid two ways shows a single name.
        /// </summary>
        const string SQL_SELECT_RETAILLIST = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                               (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                                (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,                                                              
                                                                  (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=(select  max(PayWay) from ConsumptionPay where ConsumptionPay.ConsumptionID= Consumption.ID))) as PayWayName,                                                                                                                              
                                                                Retail.BarCode, Retail.[Count],  Retail.InPrice, 
                                                              Retail.OutPrice, Retail.Discount, Retail.RetailDate, 
                                                               MdcRoom.Name, MdcRoom.LicenseTitle, ConsumptionID, RealPay,IDCode,
                                                              MdcRoom.Standards,Consumption.Amount, Consumption.Worker
                                                        FROM ((Retail INNER JOIN
                                                              Consumption ON 
                                                              Retail.ConsumptionID = Consumption.ID) LEFT OUTER JOIN
                                                              MdcRoom ON Retail.BarCode = MdcRoom.BarCode)
                                                          where ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Has no WHERE clause, so every Retail row is removed.
        /// </summary>
        const string SQL_DELETE = @"delete  from  Retail";
        /// <summary>
        /// Removes all lines of one bar code and in-storage date, whichever consumption they belong
        /// to.
        /// </summary>
        const string SQL_DELETE_BATCH = @"delete  from  Retail where BarCode=@BarCode and InStorageDate=@InStorageDate";

        /// <summary>
        /// Returns batch lines limited to consumption IDs that match a LIKE pattern. The caller
        /// passes a prefix and GetRetail appends '%', so the prefix 'CX' becomes 'CX%'. PriceName
        /// resolves Retail.PriceCode through BaseInfo, and rows come newest RetailDate first.
        /// </summary>
        const string SQL_SELECT_TYPE_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=Retail.PriceCode)) as PriceName,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,  
                                                      BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and ConsumptionID like @PreConsumptionIDCode order by RetailDate desc";
        /// <summary>
        /// Returns batch lines whose consumption ID starts with PX, with the quantity negated into
        /// CheckCount. A stored Count of 5 reads as -5, and a stored -3 reads as 3. No plain Count
        /// column and no ordering are returned.
        /// </summary>
        const string SQL_SELECT_CHECK_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                        BarCode,-[Count] as CheckCount,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate from Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and ConsumptionID like 'PX%'";

        /// <summary>
        /// Returns batch lines whose consumption ID starts with CX, with the contact shop name from
        /// a left join; lines without an OutContactShop row keep a null ContactShopName.
        /// OutStorageName builds a BaseInfo code from characters three and four of the ID, prefixed
        /// by '0000': the ID 'CXAB0001' looks up '0000AB'. A consumption with several
        /// OutContactShop rows repeats each of its lines. ConsumptionID is qualified because both
        /// joined tables carry it.
        /// </summary>
        const string SQL_SELECT_OUT_BATCH = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                                       (select Worker from Consumption where ID=Retail.ConsumptionID) as Worker,
                                                       (select Name from MdcRoom Where (BarCode=Retail.BarCode)) as Name,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='WL' and Code=OutContactShop.ContactShopCode)) as ContactShopName,  
                                                        (select Name from BaseInfo Where (MdsType='C' and NodeType='CK' and Code='0000'+mid(Retail.ConsumptionID,3,2))) as OutStorageName,                                                        
                                                        BarCode,[Count] ,UnitCode,InPrice,OutPrice,Retail.ConsumptionID,RetailDate,InStorageDate 
                                                        from  Retail LEFT OUTER JOIN     OutContactShop ON 
                                                         Retail.ConsumptionID =  OutContactShop.ConsumptionID where BarCode=@BarCode and InStorageDate=@InStorageDate and Retail.ConsumptionID like 'CX%'";




        /// <summary>
        /// Returns one row holding SellCount, the number of matching lines, and SellSum, their
        /// total quantity, for one batch and consumption ID prefix. The prefix gets '%' appended
        /// before binding, so a null or empty prefix becomes '%' and matches every line whose ID is
        /// not null. The array order follows SQL_SUM_TYPE_BATCH: bar code, in-storage date,
        /// pattern.
        /// </summary>
        public DataTable GetSumRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = barCode;
            OleDbParameter paramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInDate.Value = inDate;
            OleDbParameter paramPreCode = new OleDbParameter("@PreConsumptionIDCode", OleDbType.VarChar, 20);
            paramPreCode.Value = preConsumptionIDCode + "%";
            OleDbParameter[] paramArr = new OleDbParameter[3];
            paramArr[0] = paramBarCode;
            paramArr[1] = paramInDate;
            paramArr[2] = paramPreCode;

            return SQLHelper.ExecuteDataTable(SQL_SUM_TYPE_BATCH, paramArr);
        }

        /// <summary>
        /// An aggregate with no GROUP BY yields exactly one row. When no line matches, SUM gives
        /// Null and the iif turns it into 0, so an empty batch reads SellCount 0 and SellSum 0.
        /// </summary>
        const string SQL_SUM_TYPE_BATCH = @"SELECT count(* ) as SellCount,iif( IsNull(sum([Count])), 0, sum([Count]) )  as SellSum from  Retail where BarCode=@BarCode and InStorageDate=@InStorageDate and Retail.ConsumptionID like @PreConsumptionIDCode";
        /// <summary>
        /// Splices the caller's text into SQL_OUT_FIND right after the CX test, inside the same
        /// parentheses. It must therefore be empty, which lists all CX lines, or begin with ' and '
        /// followed by further conditions on the joined tables.
        /// </summary>
        public DataTable FindOutStorage(string where)
        {
            return SQLHelper.ExecuteDataTable(string.Format(SQL_OUT_FIND, where));
        }
        /// <summary>
        /// Places the caller's text as the entire parenthesised WHERE condition of SQL_FIND, so it
        /// must be a complete, non-empty boolean expression over the joined tables.
        /// </summary>
        public DataTable FindSell(string where)
        {
            return SQLHelper.ExecuteDataTable(string.Format(SQL_FIND, where));
        }

        /// <summary>
        /// Binds the single consumption ID and returns the SQL_SELECT_RETAILLIST rows, one per line
        /// of that consumption; an ID with no Retail lines gives an empty table.
        /// </summary>
        public DataTable GetRetailList(string consumptionID)
        {
            OleDbParameter paramConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            paramConsumptionID.Value = consumptionID;
            OleDbParameter[] paramArr = new OleDbParameter[1];
            paramArr[0] = paramConsumptionID;

            return SQLHelper.ExecuteDataTable(SQL_SELECT_RETAILLIST, paramArr);
        }

        public int Update(string id, string barCode, string consumptionID, int count, DateTime inDate)
        {
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = barCode;
            OleDbParameter paramConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            paramConsumptionID.Value = consumptionID;
            OleDbParameter paramCount = new OleDbParameter("@Count", OleDbType.Integer);
            paramCount.Value = count;
            OleDbParameter paramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInDate.Value = inDate;
            OleDbParameter paramSNO = new OleDbParameter("@SNO", OleDbType.VarChar, 4);
            paramSNO.Value = id ?? string.Empty;
            OleDbParameter[] paramArr = new OleDbParameter[5];
            paramArr[1] = paramBarCode;
            paramArr[2] = paramConsumptionID;
            paramArr[0] = paramCount;
            paramArr[3] = paramInDate;
            paramArr[4] = paramSNO;

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, paramArr);
        }

        /// <summary>
        /// Builds the twelve INSERT parameters from a Retail model. The objects are created in one
        /// order, but binding follows only the array indices, which match SQL_INSERT's column list;
        /// that is why RetailDate and InStorageDate sit last, at 10 and 11. Prices and Discount are
        /// bound as Single, Count as Integer, and the two dates as DBDate.
        /// </summary>
        private OleDbParameter[] GetParamArr(Retail retail)
        {
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = retail.BarCode;
            OleDbParameter paramCount = new OleDbParameter("@Count", OleDbType.Integer);
            paramCount.Value = retail.Count;
            OleDbParameter paramUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            paramUnitCode.Value = retail.UnitCode;
            OleDbParameter paramInPrice = new OleDbParameter("@InPrice", OleDbType.Single);
            paramInPrice.Value = retail.InPrice;
            OleDbParameter paramOutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            paramOutPrice.Value = retail.OutPrice;
            OleDbParameter paramConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            paramConsumptionID.Value = retail.ConsumptionID;
            OleDbParameter paramRetailDate = new OleDbParameter("@RetailDate", OleDbType.DBDate);
            paramRetailDate.Value = retail.RetailDate;
            OleDbParameter paramInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInStorageDate.Value = retail.InStorageDate;
            OleDbParameter paramDiscount = new OleDbParameter("@Discount", OleDbType.Single);
            paramDiscount.Value = retail.Discount;
            OleDbParameter paramPriceCode = new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            paramPriceCode.Value = retail.PriceCode;
            OleDbParameter paramSupervisionCode = new OleDbParameter("@SupervisionCode", OleDbType.VarChar, 30);
            paramSupervisionCode.Value = retail.SupervisionCode;
            OleDbParameter paramSNO = new OleDbParameter("@SNO", OleDbType.VarChar, 4);
            paramSNO.Value = retail.SNO;
            OleDbParameter[] paramArr = new OleDbParameter[12];

            paramArr[0] = paramBarCode;
            paramArr[1] = paramCount;
            paramArr[2] = paramUnitCode;
            paramArr[3] = paramInPrice;
            paramArr[4] = paramOutPrice;
            paramArr[5] = paramConsumptionID;
            paramArr[6] = paramDiscount;
            paramArr[7] = paramPriceCode;
            paramArr[8] = paramSupervisionCode;
            paramArr[9] = paramSNO;
            paramArr[10] = paramRetailDate;
            paramArr[11] = paramInStorageDate;
            return paramArr;
        }
        /// <summary>
        /// 获得批次药品明细
        /// </summary>
        public DataTable GetRetail(string barCode, DateTime inDate)
        {
            // Binds the bar code and then the in-storage date, matching SQL_SELECT_BATCH's
            // placeholder order. Unlike the other batch lookups, this one reads and writes no
            // timing setting.
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = barCode;
            OleDbParameter paramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInDate.Value = inDate;

            OleDbParameter[] paramArr = new OleDbParameter[2];
            paramArr[0] = paramBarCode;
            paramArr[1] = paramInDate;

            return SQLHelper.ExecuteDataTable(SQL_SELECT_BATCH, paramArr);
        }

        /// <summary>
        /// 获得盘点药品明细
        /// </summary>
        public DataTable GetCheckRetail(string barCode, DateTime inDate)
        {
            // Hands SQLHelper the duration stored for this query before running it. The value
            // lives in the user settings and is saved below, so it carries over between runs.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.CheckStorageTime);

            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = barCode;
            OleDbParameter paramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInDate.Value = inDate;

            OleDbParameter[] paramArr = new OleDbParameter[2];
            paramArr[0] = paramBarCode;
            paramArr[1] = paramInDate;

            // Times only the query itself, by wall clock; building the parameters happens before
            // this point.
            DateTime start = DateTime.Now;

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_CHECK_BATCH, paramArr);

            TimeSpan runTime = DateTime.Now - start;
            // Convert.ToInt32 rounds to the nearest whole second, with halves going to even: 1.4 s
            // gives 1, 2.5 s gives 2, 3.5 s gives 4.
            int ts = Convert.ToInt32(runTime.TotalSeconds);
            // Replaces the stored value when it is below the measured seconds or more than one
            // second above them. With a stored 2, a 3 s run raises it to 3, a 1 s run keeps 2 (2 >
            // 2 is false), and a 0 s run lowers it to 0. The single | evaluates both comparisons,
            // and neither has side effects.
            if (Properties.Settings.Default.CheckStorageTime < ts | Properties.Settings.Default.CheckStorageTime > ts + 1)
            {
                // Save persists the new figure, and SetOpenDBTime is called again so SQLHelper
                // holds the updated value straight away rather than the one set before the query.
                Properties.Settings.Default.CheckStorageTime = ts;
                Properties.Settings.Default.Save();

                SQLHelper.SetOpenDBTime(Properties.Settings.Default.CheckStorageTime);
            }
            return dt;
        }

        public DataTable GetOutRetail(string barCode, DateTime inDate)
        {
            // Follows the same measure-and-store cycle as GetCheckRetail, but keeps its own
            // OutRetailTime setting, so each of the three timed lookups adjusts independently.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.OutRetailTime);

            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = barCode;
            OleDbParameter paramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInDate.Value = inDate;

            OleDbParameter[] paramArr = new OleDbParameter[2];
            paramArr[0] = paramBarCode;
            paramArr[1] = paramInDate;

            DateTime start = DateTime.Now;

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_OUT_BATCH, paramArr);

            TimeSpan runTime = DateTime.Now - start;
            int ts = Convert.ToInt32(runTime.TotalSeconds);
            // Uses the same tolerance: the stored value stays while it lies between the measured
            // seconds and one more; otherwise it is replaced and pushed to SQLHelper.
            if (Properties.Settings.Default.OutRetailTime < ts | Properties.Settings.Default.OutRetailTime > ts + 1)
            {
                Properties.Settings.Default.OutRetailTime = ts;
                Properties.Settings.Default.Save();

                SQLHelper.SetOpenDBTime(Properties.Settings.Default.OutRetailTime);
            }
            return dt;
        }



        /// <summary>
        /// 获得明细
        /// </summary>
        public DataTable GetRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            // Uses the RetailTime setting for the same measure-and-store cycle as the other two
            // timed batch lookups.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.RetailTime);

            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = barCode;
            OleDbParameter paramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInDate.Value = inDate;
            OleDbParameter paramPreCode = new OleDbParameter("@PreConsumptionIDCode", OleDbType.VarChar, 20);
            // The prefix 'PX' becomes 'PX%'. A null or empty prefix yields '%', which matches
            // every line with a non-null consumption ID.
            paramPreCode.Value = preConsumptionIDCode + "%";

            OleDbParameter[] paramArr = new OleDbParameter[3];
            paramArr[0] = paramBarCode;
            paramArr[1] = paramInDate;
            paramArr[2] = paramPreCode;

            DateTime start = DateTime.Now;

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_TYPE_BATCH, paramArr);

            TimeSpan runTime = DateTime.Now - start;
            int ts = Convert.ToInt32(runTime.TotalSeconds);
            // Rewrites RetailTime only when it falls outside the range from the measured seconds
            // to one more; for example, stored 5 and measured 3 gives 3.
            if (Properties.Settings.Default.RetailTime < ts | Properties.Settings.Default.RetailTime > ts + 1)
            {
                Properties.Settings.Default.RetailTime = ts;
                Properties.Settings.Default.Save();

                SQLHelper.SetOpenDBTime(Properties.Settings.Default.RetailTime);
            }
            return dt;
        }
        /// <summary>
        /// Lists every recorded line for a bar code over all batches, newest first, through
        /// SQL_SELECT_BARCODE, with no date or consumption filter.
        /// </summary>
        public DataTable GetRetail(string barCode)
        {
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = barCode;
            OleDbParameter[] paramArr = new OleDbParameter[1];
            paramArr[0] = paramBarCode;
            return SQLHelper.ExecuteDataTable(SQL_SELECT_BARCODE, paramArr);
        }
        /// <summary>
        /// 查询药品退货时原零售单的药品信息
        /// </summary>
        /// <param name="consumptionID"></param>
        /// <returns></returns>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            // Fetches the lines of an earlier consumption together with their MdcRoom fraction
            // settings and payment way; only lines whose bar code exists in MdcRoom come back.
            OleDbParameter paramConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            paramConsumptionID.Value = consumptionID;
            OleDbParameter[] paramArr = new OleDbParameter[1];
            paramArr[0] = paramConsumptionID;

            return SQLHelper.ExecuteDataTable(SQL_SELECT_CONSUMPID, paramArr);
        }
        /// <summary>
        /// Adds one Retail row built by GetParamArr and returns SQLHelper's result for the
        /// statement unchanged.
        /// </summary>
        public int Insert(Retail retail)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(retail));
        }

        /// <summary>
        /// 清空零售单
        /// </summary>
        public int Delete()
        {
            // Passes null for the parameter array because the statement has no placeholders; the
            // call empties the whole Retail table.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 删除当前批次药品
        /// </summary>
        public int Delete(string barCode, DateTime inDate)
        {
            // A null bar code is bound as an empty string, and inDate.Date drops the time of day.
            // A value of 14:30 on a given day is therefore sent as midnight of that day.
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            paramBarCode.Value = barCode ?? string.Empty;
            OleDbParameter paramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInDate.Value = inDate.Date;
            OleDbParameter[] paramArr = new OleDbParameter[2];
            paramArr[0] = paramBarCode;
            paramArr[1] = paramInDate;
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BATCH, paramArr);
        }

        /// <summary>
        /// SELECT ... INTO creates TempRetail with Retail's columns and copies the lines of every
        /// bar code and in-storage date pair listed in MdcBatch. DISTINCT keeps a line once even
        /// when MdcBatch holds several rows for the same pair.
        /// </summary>
        const string SQL_BACKUP_RETAIL_BATCH = "select distinct Retail.* into TempRetail from Retail ,MdcBatch where Retail.BarCode=MdcBatch.BarCode and Retail.InStorageDate=MdcBatch.InStorageDate";
        /// <summary>
        /// 备份当前批次药品
        /// </summary>
        public int BackUpCurBatch()
        {
            // Has to run before RestoreCurBatch and DropCurBatch, since both need the TempRetail
            // table that this statement creates.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_RETAIL_BATCH, null);
        }

        /// <summary>
        /// Appends every TempRetail row to Retail with SELECT *, relying on TempRetail having
        /// Retail's column order, as the backup's Retail.* creates it. Nothing is removed first, so
        /// any line still present in Retail ends up stored twice.
        /// </summary>
        const string SQL_RESTORE_RETAIL_BATCH = "insert   into Retail   select *  from TempRetail";
        /// <summary>
        /// 还原当前批次药品
        /// </summary>
        public int RestoreCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_RETAIL_BATCH, null);
        }
        /// <summary>
        /// Removes TempRetail, so the next backup starts with no such table in place.
        /// </summary>
        const string SQL_DROP_RETAIL_BATCH = " drop table TempRetail";
        /// <summary>
        /// 删除备份表
        /// </summary>
        public int DropCurBatch()
        {
            // Call after RestoreCurBatch: dropping the table first discards the backed-up rows
            // before they can be copied back.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_RETAIL_BATCH, null);
        }
        #endregion
    }
}
