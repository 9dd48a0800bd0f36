/*
 * Reads and writes the MdcRoom table over OleDb by passing SQL text and OleDbParameter arrays to
 * SQLHelper, which returns a DataTable for queries or an int for ExecuteNonQuery calls. Most
 * queries swap code columns for display names through correlated subqueries on BaseInfo, and many
 * add stock figures from the MdcBatch rows that share the item's BarCode. Parameters are bound by
 * position, so each array is built in the order its placeholders appear in the SQL, and a value
 * used twice is passed twice. Several methods splice caller text into the SQL through
 * string.Format or concatenation, so callers must supply ready-made SQL fragments with the right
 * keywords and spacing. GetMdcRoom keeps a timing figure in Settings.Default and hands it to
 * SQLHelper.SetOpenDBTime.
 */
namespace CalmeVik.GBMMS.DAL
{
    using CalmeVik.GBMMS.DAL.Properties;
    using CalmeVik.GBMMS.DBUtility;
    using CalmeVik.GBMMS.Model;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Threading;

    /// <summary>
    /// Holds no instance fields, so each method builds its own SQL and parameters and calls may
    /// come in any order; the only state shared across calls is Settings.Default.MdcRoomTime. The
    /// SQL_* constants hold query texts, but some methods reference them by name while others embed
    /// their SQL inline, so editing a constant changes only the methods that reference it.
    /// </summary>
    public class MdcRoomDAL
    {
        /// <summary>
        /// Returns every catalogue column plus four display names, each a scalar subquery on
        /// BaseInfo with MdsType 'X' and a NodeType code: 'FL' for TypeCode, 'DW' for UnitCode,
        /// 'SC' for ProductionFactoryCode and 'JX' for DrugFormCode. A code with no BaseInfo match
        /// gives a null name and does not drop the row. The {0} slot follows FROM MdcRoom directly,
        /// so the text put there must carry its own WHERE keyword, or be empty to list all rows
        /// sorted by TypeCode.
        /// </summary>
        private const string SQL_SELECT_ALL = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                         BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,LimiteCount,IDCode\r\n                                                       FROM MdcRoom {0} order by TypeCode";
        /// <summary>
        /// Same projection plus a [Count] column holding the summed Count of all MdcBatch rows for
        /// the BarCode. iif(IsNull(...)) turns the null sum of an item with no batches into 0:
        /// batches of 5 and 3 give 8, and no batches give 0. {0} follows WHERE and must be a full
        /// condition. {1} is appended after it, so it must start with a connector such as and.
        /// Sorting by len(Name) and then Name puts every two-letter name ahead of any three-letter
        /// name, whatever the letters.
        /// </summary>
        private const string SQL_SELECT_CHSCODE = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        (select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]\r\n                                                     , BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,LimiteCount,IDCode\r\n                                                       FROM MdcRoom where {0}  {1} order by     len(Name),Name";
        private const string SQL_SELECT_ITEM = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,LimiteCount,IDCode\r\n                                                        FROM MdcRoom WHERE TypeCode=@TypeCode {0}";
        /// <summary>
        /// Overwrites every editable column of the row whose BarCode matches; BarCode itself serves
        /// only as the key. The placeholders run from TypeCode, ChsCode, FractionBase and Discount
        /// through IDCode and Name, with BarCode last, which is the order GetParamArr returns, so
        /// one parameter array serves both this text and SQL_INSERT.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  MdcRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,FractionBase=@FractionBase,Discount=@Discount,\r\n                                                UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,IsUnSell=@IsUnSell,DrugFormCode=@DrugFormCode,WorkMoney=@WorkMoney,LimiteCount=@LimiteCount,IDCode=@IDCode,Name=@Name\r\n                                              WHERE (BarCode=@BarCode)";
        /// <summary>
        /// Updates only the descriptive columns: type, unit, factory and drug-form codes, ChsCode,
        /// LicenseTitle, Standards, IDCode and Name. Storage limits, flags, FractionBase, Discount,
        /// WorkMoney and LimiteCount keep their stored values. Its ten placeholders are bound by
        /// position to the array UpdateInfo assembles, with BarCode last as the key.
        /// </summary>
        private const string SQL_EDIT_INFO = "UPDATE  MdcRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,\r\n                                                    Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,DrugFormCode=@DrugFormCode,IDCode=@IDCode,Name=@Name\r\n                                              WHERE (BarCode=@BarCode)";
        /// <summary>
        /// The column list and the VALUES list follow the same order as GetParamArr's array, ending
        /// with Name and BarCode. Because OleDb binds these parameters by position, adding or
        /// moving a column here requires the same change in that array, or values land in the wrong
        /// columns.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO MdcRoom(TypeCode ,ChsCode,FractionBase,Discount,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,DrugFormCode,WorkMoney,LimiteCount,IDCode,Name,BarCode)\r\n                                                              VALUES(@TypeCode ,@ChsCode,@FractionBase,@Discount,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@MinStorage,@MaxStorage,@IsFraction,@IsDiscount,@IsUnSell,@DrugFormCode,@WorkMoney,@LimiteCount,@IDCode,@Name,@BarCode)";
        /// <summary>
        /// Removes the row for one BarCode; rows in MdcBatch or other tables that share that
        /// BarCode are not touched by this statement.
        /// </summary>
        private const string SQL_DELETE = "delete  from  MdcRoom  WHERE (BarCode=@BarCode)";
        /// <summary>
        /// Has no WHERE clause, so it removes every row of MdcRoom.
        /// </summary>
        private const string SQL_DELETE_ALL = "delete  from  MdcRoom ";
        /// <summary>
        /// Fetches one item's full catalogue row with its four BaseInfo names by exact BarCode. No
        /// MdcBatch data is joined, so the row is returned even for an item that has no batches.
        /// </summary>
        private const string SQL_SELECT_CODE = "select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                ,BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,LimiteCount,IDCode\r\n                                                FROM MdcRoom  WHERE (BarCode=@BarCode)";
        /// <summary>
        /// Lists sellable items (IsUnSell=false) whose BarCode does not end in '*', with figures
        /// from the newest batch. Each 'top 1 ... order by InStorageDate desc' subquery picks the
        /// latest MdcBatch row on its own, for InPrice, SupplyFactoryCode and EffectiveDate. An
        /// EffectiveDate equal to the sentinel date becomes an empty string, and any other value
        /// becomes its cstr text. [Count] is the zero-defaulted stock total. RetailDate is the
        /// latest Retail date for the BarCode, null if the item was never sold.
        /// </summary>
        private const string SQL_SELECT_INPLAN = "SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         \r\n                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]\r\n                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode                                                     \r\n                                                      ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,\r\n                                                      (select max(RetailDate) from Retail where BarCode=MdcRoom.BarCode) as RetailDate\r\n                                              FROM MdcRoom where IsUnSell=false and BarCode not like '%*' order by TypeCode";
        private const string SQL_SELECT_INPLAN_TYPE = "SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         \r\n                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]\r\n                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,\r\n                                                       (select max(RetailDate) from Retail where BarCode=MdcRoom.BarCode) as RetailDate\r\n                                              FROM MdcRoom where IsUnSell=false and TypeCode =@TypeCode and BarCode not like '%*'";
        /// <summary>
        /// Returns the row for one BarCode. Its batch columns (BatchNumber, prices, PriceCode,
        /// supplier, Location, InStorageDate, EffectiveDate) all come from the oldest MdcBatch row,
        /// by ascending InStorageDate, each through its own top-1 subquery, while [Count] still
        /// totals every batch. An item with no batches still returns its row, with null batch
        /// fields and a Count of 0.
        /// </summary>
        private const string SQL_SELECT_SELL = "SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as BatchNumber\r\n                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as OutPrice\r\n                                                      ,(select top 1 PriceCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as PriceCode\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as SupplyFactoryCode \r\n                                                        ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as Location \r\n                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as InStorageDate                                                                              \r\n                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]\r\n                                                     , (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                    ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,LimiteCount,IDCode\r\n                                              FROM MdcRoom where (BarCode=@BarCode) order by TypeCode";
        private const string SQL_SELECT_SELL_SC = "SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,BatchNumber, InPrice, OutPrice, PriceCode , SupplyFactoryCode ,Location ,InStorageDate  , [Count]  \r\n                                                       ,(select Name from BaseInfo Where (MdsType='C' and NodeType='JG' and Code=PriceCode)) as PriceName\r\n                                                       ,( iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate))) as EffectiveDate \r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory\r\n                                                     , (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,LimiteCount,IDCode\r\n                                              FROM MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and (SupervisionCode like @SupervisionCode) order by TypeCode";
        private const string SQL_SELECT_MAXSYSCODE = "select max(BarCode) as MaxCode FROM MdcRoom where len(BarCode)={0} and BarCode like @PreHead";
        /// <summary>
        /// The WHERE tests IsUnSell=false and not a BarCode, so one statement gives every item
        /// still on sale the same FractionBase, Discount, storage limits, flags and WorkMoney.
        /// </summary>
        private const string SQL_EDIT_BATCHMNG = "UPDATE  MdcRoom SET FractionBase=@FractionBase,Discount=@Discount,\r\n                                                MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,WorkMoney=@WorkMoney\r\n                                              WHERE ( IsUnSell=false )";
        /// <summary>
        /// {0} takes a complete SET list, for example MinStorage=5,MaxStorage=50, which is applied
        /// to every row with IsUnSell=false.
        /// </summary>
        private const string SQL_EDIT_BATCHMNG_S = "UPDATE  MdcRoom SET  {0}\r\n                                              WHERE ( IsUnSell=false )";
        /// <summary>
        /// Starts from MdcBatch and left-joins MdcRoom, so a batch whose BarCode has no MdcRoom row
        /// still comes back, with null item columns. It selects batches by BarCode and exact
        /// InStorageDate. Here the supplier name follows the joined batch's own SupplyFactoryCode.
        /// </summary>
        private const string SQL_SELECT_BATCH_SELL = "SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,MdcBatch.InPrice ,MdcBatch.OutPrice ,MdcBatch.SupplyFactoryCode ,MdcBatch.PriceCode\r\n                                                       ,MdcBatch.InStorageDate  ,iif( format(MdcBatch.EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(MdcBatch.EffectiveDate)) as EffectiveDate,MdcBatch.BatchNumber\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory\r\n                                                      ,MdcBatch.[Count] ,MdcBatch.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,Location\r\n                                              FROM  MdcBatch LEFT OUTER JOIN   MdcRoom ON  MdcBatch.BarCode =  MdcRoom.BarCode\r\n                                              WHERE (MdcBatch.BarCode=@BarCode) and InStorageDate=@InStorageDate";
        /// <summary>
        /// Searches sellable items whose BarCode does not end in '*', by prefix on ChsCode or
        /// IDCode; both LIKE patterns arrive as parameters in that order. The supplier name comes
        /// from the newest batch. Shorter names sort first, then names alphabetically.
        /// </summary>
        private const string SQL_SELECT_INSTORAGE_CHS = "SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                        TypeCode,UnitCode,ProductionFactoryCode,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                     ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                     ,BarCode,Name,TypeCode,ChsCode,LicenseTitle,Standards,ProductionFactoryCode,IDCode\r\n                                              FROM MdcRoom where IsUnSell=false and  BarCode not like '%*' and (ChsCode like @ChsCode or MdcRoom.IDCode like @IDCode)  order by     len(Name),Name";
        /// <summary>
        /// Looks up one sellable item whose code does not end in '*' by exact BarCode. Its Price
        /// column is the InPrice of the newest batch, so an item without batches returns a null
        /// Price and a null supplier.
        /// </summary>
        private const string SQL_SELECT_INSTORAGE_BARCODE = "SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                        TypeCode,ProductionFactoryCode,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Price\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                           \r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IDCode\r\n                                              FROM MdcRoom where IsUnSell=false and  BarCode not like '%*' and  BarCode=@BarCode";
        /// <summary>
        /// Export query whose column aliases are Chinese display headings. The LEFT OUTER JOIN to
        /// MdcBatch yields one row per batch, and a single row with blank batch fields for an item
        /// that has none. {0} follows the join, so it must hold its own WHERE keyword or be empty.
        /// Rows sort by TypeCode and then BarCode.
        /// </summary>
        private const string SQL_SELECT_TO_EXCEL = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as 分类,\r\n                                                       MdcRoom.BarCode as 条形码,Name as 名称, LicenseTitle as 批准文号,Standards as 规格,\r\n                                                      (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as  剂型,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as 单位,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as 生产厂商,WorkMoney as 提成金额,  MinStorage \r                                                       as 最小库存,MaxStorage as 最大库存,FractionBase as 积分基数,Discount as 折扣, FORMAT(MdcBatch.OutPrice, '####.00') as 售价,MdcBatch.BatchNumber as 产品批号,\r                                                        iif( format(iif(ProductionDate is NULL,'1753-01-01',ProductionDate),'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as 生产日期 ,\r                                                       iif( format(iif(EffectiveDate is NULL,'1753-01-01',EffectiveDate),'YYYY-MM-DD')='1753-01-01','' ,cstr(MdcBatch.EffectiveDate)) as  有效日期, MdcBatch.Count as 当前库存,(select Name from \r                                                       BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as 供应厂商,InStorageDate as 入库时间\r\n                                                    FROM MdcRoom  LEFT OUTER JOIN   MdcBatch ON  MdcRoom.BarCode=MdcBatch.BarCode {0} order by TypeCode, MdcRoom.BarCode";
        /// <summary>
        /// Catalogue rows with IsUnSell=true, sorted by TypeCode; {0} is appended after that test,
        /// so it must be empty or start with a connector such as and.
        /// </summary>
        private const string SQL_SELECT_UNSELL = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode FROM MdcRoom where IsUnSell=true {0} order by TypeCode";
        private const string SQL_SELECT_UNSELL_TYPE = "SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                      FROM MdcRoom where IsUnSell=true and TypeCode=@TypeCode {0}";
        /// <summary>
        /// The derived table MdcBatchRoomView right-joins MdcBatch to MdcRoom, giving one row per
        /// batch with its item's columns, which are null when the batch's BarCode has no MdcRoom
        /// row. The IsUnSell=false test then drops those orphan rows, because a null flag does not
        /// equal false. {0} is a condition over batch or item columns. The outer projection keeps
        /// only item columns, so DISTINCT folds the batches of one item into one row: an item with
        /// three zero-priced batches appears once.
        /// </summary>
        private const string SQL_SELECT_NOOUTPRICE_ALL = "SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                       FROM  ( SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, \r\n                                                          MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, MdcRoom.Standards, MdcRoom.ProductionFactoryCode, \r\n                                                          MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber, \r\n                                                          MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate,  MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN\r\n                                                          MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false order by TypeCode";
        private const string SQL_SELECT_NOOUTPRICE_TYPE = "SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                        FROM (SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, \r\n                                                          MdcRoom.Standards, MdcRoom.ProductionFactoryCode,  MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, \r\n                                                          MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber,  MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate, \r\n                                                          MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN   MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false and TypeCode=@TypeCode";
        /// <summary>
        /// The LittleStorage derived table sums batch Counts per BarCode and MinStorage and keeps
        /// the groups at or below MinStorage. With MinStorage 10, batches of 4 and 5 give 9 and
        /// qualify, while batches of 6 and 5 give 11 and do not. The join is inner, so only items
        /// with at least one batch can appear. SupplyFactory comes from a top-1 batch row chosen
        /// with no ORDER BY.
        /// </summary>
        private const string SQL_XLITTLEMDC = "select  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,\r\n                                                   (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,\r\n                                                    LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,LittleStorage.MinStorage,LittleStorage.CurStorage as [Count],Standards from  MdcRoom, \r\n                                                   (select MdcBatch.BarCode,MinStorage, sum([Count]) as CurStorage from  MdcBatch,MdcRoom where MdcBatch.BarCode =MdcRoom.BarCode group by MdcBatch.BarCode ,MinStorage\r\n                                         having  sum([Count])<=MinStorage) as LittleStorage  where MdcRoom.BarCode=LittleStorage.BarCode and IsUnSell=false and MdcRoom.BarCode not like '%*' ";
        /// <summary>
        /// Returns every MdcInVouchers column for rows with IsIn=0, plus the InStorageType name
        /// (MdsType 'C', NodeType 'RK') and the supplier name. InStorageDate is taken as text from
        /// an InStorageHistory row whose InStorageID equals the voucher's ID, and the sentinel date
        /// becomes empty.
        /// </summary>
        private const string SQL_XNOT_INSTORAGE = "select *,\r\n                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory, \r\n                                                 (select top 1 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                         from MdcInVouchers where IsIn=0";
        /// <summary>
        /// Yields one row per batch with OutPrice 0 of a sellable item. An item with two such
        /// batches is listed twice, each row with its own supplier and stock-in date.
        /// </summary>
        private const string SQL_XNO_PRICE = "select  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode )) as SupplyFactory,\r\n                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,\r\n                                             iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,\r\n                                             LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards \r\n                                      from MdcRoom, MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  OutPrice=0 and IsUnSell=false  ";
        /// <summary>
        /// Sellable items whose code does not end in '*' and whose MinStorage is 0. It reads
        /// MdcRoom alone, so items with no batches are included, with a null SupplyFactory.
        /// </summary>
        private const string SQL_XNO_MINSTORAGE = "select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  \r\n                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards \r\n                                           from MdcRoom where   MinStorage=0 and IsUnSell=false   and MdcRoom.BarCode not like '%*' ";
        /// <summary>
        /// Every item flagged IsUnSell=true, with its display names; neither a stock filter nor the
        /// '*' filter applies.
        /// </summary>
        private const string SQL_XSTOP = "select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  \r\n                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards \r\n                                           from MdcRoom where  IsUnSell=true ";
        /// <summary>
        /// {0} is the start and {1} the end of an inclusive EffectiveDate window, both converted
        /// from text by cdate. Only batches with Count above 0 of sellable items count. Days is the
        /// whole-day difference from {0} to EffectiveDate, so a batch expiring twelve days after
        /// the start shows 12. {0} appears twice, as the lower bound and as the Days base.
        /// </summary>
        private const string SQL_XEFFECTING = " select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm, \r\n                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as ProductionDate,\r\n                                                 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate))  as EffectiveDate,\r\n                                                 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,\r\n                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,Count, datediff ('d',cdate('{0}'),EffectiveDate) as Days\r\n                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <=cdate('{1}') and EffectiveDate>=cdate('{0}')  and Count>0 and IsUnSell=false  ";
        /// <summary>
        /// Batches with stock, of sellable items, whose EffectiveDate is before {0}. The sentinel
        /// date is excluded, so batches without a real expiry never count as expired.
        /// </summary>
        private const string SQL_XEFFECTED = " select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  \r\n                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as ProductionDate,\r\n                                                 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate))  as EffectiveDate,\r\n                                                 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,\r\n                                                 LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,Count\r\n                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <cdate('{0}') and EffectiveDate<>cdate('1753-01-01')  and Count>0 and IsUnSell=false  ";
        /// <summary>
        /// Finds stocked items with no sale since the cutoff {0}. Retailed holds the distinct
        /// BarCodes with a Retail row after the cutoff whose ConsumptionID starts with 'X' or 'SX'.
        /// The left join plus 'Retailed.BarCode is null' keeps only items absent from that set. The
        /// outer filter then needs a positive batch total and a newest InStorageDate before the
        /// cutoff, so an item restocked after the cutoff is left out. An item with no batches has a
        /// null total and fails [Count]&gt;0.
        /// </summary>
        private const string SQL_XUNSELLED_RETAIL = "select * from ( select MdcRoom.BarCode,TypeCode ,Name,LicenseTitle,Standards ,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory,\r\n                                              (select sum([Count]) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode) as [Count],\r\n                                              (select  top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,\r\n                                              (select max(RetailDate) from  Retail where Retail.BarCode=MdcRoom.BarCode and (ConsumptionID like 'X%'or ConsumptionID like 'SX%')) as RetailDate\r\n                                            from MdcRoom left join ( select distinct BarCode from Retail where RetailDate >cdate('{0}')  and( ConsumptionID like 'X%' or ConsumptionID like 'SX%')) as Retailed  on\r\n                                            MdcRoom.BarCode=Retailed.BarCode  where Retailed.BarCode is null and MdcRoom.IsUnSell=0) as temp where temp.[Count] >0 and temp.InStorageDate<cdate('{0}')";
        /// <summary>
        /// Counts the groups SQL_XLITTLEMDC would list; here the sellable and non-'*' filters sit
        /// inside the grouped subquery instead of the outer query.
        /// </summary>
        private const string SQL_LITTLEMDC = "select count(*)  as XLittleMdc  from (select MdcBatch.BarCode,MinStorage, sum([Count]) as CurStorage from MdcBatch,MdcRoom where MdcBatch.BarCode =MdcRoom.BarCode and IsUnSell=false   and MdcRoom.BarCode not like '%*'\r\n                                               group by MdcBatch.BarCode ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage";
        /// <summary>
        /// Counts the vouchers with IsIn=0, the same rows SQL_XNOT_INSTORAGE lists.
        /// </summary>
        private const string SQL_NOT_INSTORAGE = "select count(*) as XNotInStorage from MdcInVouchers where IsIn=0 ";
        /// <summary>
        /// Counts joined item and batch rows, not distinct items: an item with two zero-priced
        /// batches adds 2, matching the number of rows SQL_XNO_PRICE returns.
        /// </summary>
        private const string SQL_NO_PRICE = "select count(MdcRoom.BarCode)  as XNoPrice from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  OutPrice=0 and IsUnSell=false ";
        /// <summary>
        /// Counts the same rows SQL_XNO_MINSTORAGE lists, one per sellable, non-'*' item with
        /// MinStorage 0.
        /// </summary>
        private const string SQL_NO_MINSTORAGE = "select count( BarCode) as XNoMinStorage   from MdcRoom where MinStorage=0 and IsUnSell=false  and MdcRoom.BarCode not like '%*' ";
        /// <summary>
        /// As in SQL_XEFFECTING, {1} is the upper bound and {0} the lower bound of the inclusive
        /// EffectiveDate window, although {1} appears first in the text.
        /// </summary>
        private const string SQL_EFFECTING = "select count(*)  as XEffecting from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  EffectiveDate <=cdate('{1}') and EffectiveDate>=cdate('{0}' )  and Count>0 and IsUnSell=false ";
        /// <summary>
        /// Counts the batch rows SQL_XEFFECTED lists, one per expired batch with stock.
        /// </summary>
        private const string SQL_EFFECTED = " select count(*)  as XEffected from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <cdate('{0}') and \r\n                                              EffectiveDate<>cdate('1753-01-01')  and Count>0 and IsUnSell=false  ";
        /// <summary>
        /// Counting form of SQL_XUNSELLED_RETAIL with the same cutoff rules. The inner select
        /// carries MdcRoom.*, so the outer count can reach MdcRoom.BarCode through the derived
        /// table.
        /// </summary>
        private const string SQL_XUNSELLED = "select count(MdcRoom.BarCode) as UnSelledRetailCount  from (select (select sum([Count]) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode) as [Count],\r\n                                        (select  top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,MdcRoom.*\r\n                                        from MdcRoom left join ( select distinct BarCode from Retail where RetailDate >cdate('{0}')  and ( ConsumptionID like 'X%' or ConsumptionID like 'SX%') ) as Retailed  on\r\n                                        MdcRoom.BarCode=Retailed.BarCode  where Retailed.BarCode is null and MdcRoom.IsUnSell=0) as temp where temp.[Count] >0 and  temp.InStorageDate<cdate('{0}')";
        /// <summary>
        /// Counts the items with IsUnSell=true, the rows SQL_XSTOP lists.
        /// </summary>
        private const string SQL_STOP = "select count( BarCode) as XStop   from MdcRoom where IsUnSell=true ";

        /// <summary>
        /// Formats where into the export query right after the MdcRoom and MdcBatch join, so the
        /// argument must be empty or a complete clause beginning with WHERE, for example "where
        /// TypeCode='01'". No parameters are passed, so any values must already be literals in that
        /// text.
        /// </summary>
        public DataTable ToMdcRoomExcel(string @where)
        {
            // Date columns pass through two iif steps: a null date is first replaced by the
            // sentinel date, and the sentinel then becomes an empty string, so null and sentinel
            // both export as blank. OutPrice is formatted with '####.00', which always shows two
            // decimals but drops a leading zero: 12.5 becomes 12.50 and 0.5 becomes .50.
            return SQLHelper.ExecuteDataTable(string.Format("SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as 分类,\r\n                                                       MdcRoom.BarCode as 条形码,Name as 名称, LicenseTitle as 批准文号,Standards as 规格,\r\n                                                      (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as  剂型,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as 单位,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as 生产厂商,WorkMoney as 提成金额,  MinStorage \r                                                       as 最小库存,MaxStorage as 最大库存,FractionBase as 积分基数,Discount as 折扣, FORMAT(MdcBatch.OutPrice, '####.00') as 售价,MdcBatch.BatchNumber as 产品批号,\r                                                        iif( format(iif(ProductionDate is NULL,'1753-01-01',ProductionDate),'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as 生产日期 ,\r                                                       iif( format(iif(EffectiveDate is NULL,'1753-01-01',EffectiveDate),'YYYY-MM-DD')='1753-01-01','' ,cstr(MdcBatch.EffectiveDate)) as  有效日期, MdcBatch.Count as 当前库存,(select Name from \r                                                       BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as 供应厂商,InStorageDate as 入库时间\r\n                                                    FROM MdcRoom  LEFT OUTER JOIN   MdcBatch ON  MdcRoom.BarCode=MdcBatch.BarCode {0} order by TypeCode, MdcRoom.BarCode", @where), null);
        }

        /// <summary>
        /// Copies seven values from mdcRoom onto every sellable row; the model's BarCode, name and
        /// code fields are not read. The result is passed straight back from
        /// SQLHelper.ExecuteNonQuery.
        /// </summary>
        public int Update_BatchMng(MdcRoom mdcRoom)
        {
            // GetParamBatchMng returns its parameters in the SET clause order FractionBase,
            // Discount, MinStorage, MaxStorage, IsFraction, IsDiscount, WorkMoney, which
            // positional binding relies on.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "UPDATE  MdcRoom SET FractionBase=@FractionBase,Discount=@Discount,\r\n                                                MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,WorkMoney=@WorkMoney\r\n                                              WHERE ( IsUnSell=false )", GetParamBatchMng(mdcRoom));
        }

        /// <summary>
        /// Takes a raw SET list instead of a model, so a caller can change any chosen columns on
        /// all sellable rows. No parameters are bound, so values must be literals in the text, for
        /// example "Discount=90,IsDiscount=true".
        /// </summary>
        public int Update_BatchMng(string mdcRoom)
        {
            // An empty argument leaves SET with nothing after it, which is not valid SQL.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format("UPDATE  MdcRoom SET  {0}\r\n                                              WHERE ( IsUnSell=false )", mdcRoom), null);
        }

        public DataTable GetUnSell(string typeCode, string @where)
        {
            // VarChar of size 8, the size every TypeCode parameter in this class uses, including
            // the one GetParamArr writes.
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = typeCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_UNSELL_TYPE, @where), parameters);
        }

        /// <summary>
        /// All-types variant, sorted by TypeCode. where follows IsUnSell=true directly, so "" lists
        /// every stopped item and text such as " and Name like 'A%'" narrows the list.
        /// </summary>
        public DataTable GetUnSell(string @where)
        {
            return SQLHelper.ExecuteDataTable(string.Format("SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode FROM MdcRoom where IsUnSell=true {0} order by TypeCode", @where), null);
        }

        /// <summary>
        /// Finds sellable items of one type that have at least one batch with OutPrice 0. The
        /// condition is "OutPrice=0 " plus where, placed into {0} of the batch-view query, so where
        /// must be empty or begin with a connector: "and Count&gt;0" gives "OutPrice=0 and
        /// Count&gt;0".
        /// </summary>
        public DataTable GetNoOutPrice(string typeCode, string @where)
        {
            string condition = "OutPrice=0 " + @where;
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = typeCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            // The view has one row per batch, so the test applies to each batch, but DISTINCT over
            // item columns returns each qualifying item once. Items with no batches can never
            // qualify.
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                        FROM (SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, \r\n                                                          MdcRoom.Standards, MdcRoom.ProductionFactoryCode,  MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, \r\n                                                          MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber,  MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate, \r\n                                                          MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN   MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false and TypeCode=@TypeCode", condition), parameters);
        }

        /// <summary>
        /// All-types form, ordered by TypeCode, with the same condition building and the same rule
        /// for where.
        /// </summary>
        public DataTable GetNoOutPrice(string @where)
        {
            string str = "OutPrice=0 " + @where;
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                       FROM  ( SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, \r\n                                                          MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, MdcRoom.Standards, MdcRoom.ProductionFactoryCode, \r\n                                                          MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber, \r\n                                                          MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate,  MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN\r\n                                                          MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false order by TypeCode", str), null);
        }

        /// <summary>
        /// Same batch-view query with FractionBase=0 as the base condition. FractionBase is an item
        /// column, so every batch of an item carries the same value, and an item with no batches is
        /// left out even when its FractionBase is 0.
        /// </summary>
        public DataTable GetNoFraction(string typeCode, string @where)
        {
            // where is appended after the trailing space, so "and TypeCode like '0%'" reads as
            // "FractionBase=0 and TypeCode like '0%'".
            string condition = "FractionBase=0 " + @where;
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = typeCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                        FROM (SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, \r\n                                                          MdcRoom.Standards, MdcRoom.ProductionFactoryCode,  MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, \r\n                                                          MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber,  MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate, \r\n                                                          MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN   MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false and TypeCode=@TypeCode", condition), parameters);
        }

        /// <summary>
        /// All-types form; where is appended after "FractionBase=0 " and must bring its own
        /// connector.
        /// </summary>
        public DataTable GetNoFraction(string @where)
        {
            string str = "FractionBase=0 " + @where;
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                       FROM  ( SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, \r\n                                                          MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, MdcRoom.Standards, MdcRoom.ProductionFactoryCode, \r\n                                                          MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber, \r\n                                                          MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate,  MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN\r\n                                                          MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false order by TypeCode", str), null);
        }

        /// <summary>
        /// The base condition is (MinStorage=0 or MaxStorage=0). The parentheses make a caller's
        /// trailing "and ..." apply to both alternatives; without them AND binds tighter, and the
        /// text would read MinStorage=0 or (MaxStorage=0 and ...). As with the other view queries,
        /// only items with at least one batch are found.
        /// </summary>
        public DataTable GetNoStorageRange(string typeCode, string @where)
        {
            string condition = "(MinStorage=0 or MaxStorage=0) " + @where;
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = typeCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                        FROM (SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, \r\n                                                          MdcRoom.Standards, MdcRoom.ProductionFactoryCode,  MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, \r\n                                                          MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber,  MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate, \r\n                                                          MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN   MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false and TypeCode=@TypeCode", condition), parameters);
        }

        /// <summary>
        /// All-types form, ordered by TypeCode; where joins the condition the same way as in the
        /// overload above.
        /// </summary>
        public DataTable GetNoStorageRange(string @where)
        {
            string str = "(MinStorage=0 or MaxStorage=0) " + @where;
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                       FROM  ( SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, \r\n                                                          MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, MdcRoom.Standards, MdcRoom.ProductionFactoryCode, \r\n                                                          MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber, \r\n                                                          MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate,  MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN\r\n                                                          MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false order by TypeCode", str), null);
        }

        /// <summary>
        /// Lists sellable items of one type with at least one expired batch still in stock:
        /// EffectiveDate at or before the current moment, not the sentinel date, and Count above 0.
        /// The current time is embedded as DateTime.Now.ToString(), so its text follows the current
        /// culture and must be a date cdate can read.
        /// </summary>
        public DataTable GetEffectived(string typeCode, string @where)
        {
            // where is appended straight after "Count>0" with no space, so it must start with a
            // space, as in " and Name like 'A%'".
            string condition = "EffectiveDate<=Cdate('" + DateTime.Now.ToString() + "') and EffectiveDate<> Cdate('1753-01-01') and Count>0" + @where;
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = typeCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                        FROM (SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, \r\n                                                          MdcRoom.Standards, MdcRoom.ProductionFactoryCode,  MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, \r\n                                                          MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber,  MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate, \r\n                                                          MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN   MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false and TypeCode=@TypeCode", condition), parameters);
        }

        /// <summary>
        /// All-types form; here a space follows Count&gt;0, so where only needs its own connector.
        /// </summary>
        public DataTable GetEffectived(string @where)
        {
            string str = "EffectiveDate<=Cdate('" + DateTime.Now.ToString() + "') and EffectiveDate<> Cdate('1753-01-01') and Count>0 " + @where;
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                       FROM  ( SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, \r\n                                                          MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, MdcRoom.Standards, MdcRoom.ProductionFactoryCode, \r\n                                                          MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber, \r\n                                                          MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate,  MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN\r\n                                                          MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false order by TypeCode", str), null);
        }

        /// <summary>
        /// Lists items with batches that expire soon: EffectiveDate after midnight today and at or
        /// before the current moment plus day days. The lower bound uses DateTime.Now.Date and the
        /// upper bound DateTime.Now, so with day 30 a batch expiring later today is included, while
        /// one expiring exactly at today's midnight is not. Day 0 keeps only batches expiring
        /// between midnight and now, and a negative day gives an empty window.
        /// </summary>
        public DataTable GetEffectiving(string typeCode, int day, string @where)
        {
            // where follows "Count>0" with no separating space, so it must supply its own leading
            // space and connector.
            string str = "EffectiveDate>Cdate('" + DateTime.Now.Date.ToString() + "') and EffectiveDate<=Cdate('" + DateTime.Now.AddDays(day).ToString() + "') and EffectiveDate<>Cdate('1753-01-01') and Count>0" + @where;
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = typeCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                        FROM (SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, \r\n                                                          MdcRoom.Standards, MdcRoom.ProductionFactoryCode,  MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, \r\n                                                          MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber,  MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate, \r\n                                                          MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN   MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false and TypeCode=@TypeCode", str), parameters);
        }

        /// <summary>
        /// All-types form, ordered by TypeCode, with the same window and the same spacing rule for
        /// where.
        /// </summary>
        public DataTable GetEffectiving(int day, string @where)
        {
            string str = "EffectiveDate>Cdate('" + DateTime.Now.Date.ToString() + "') and EffectiveDate<=Cdate('" + DateTime.Now.AddDays(day).ToString() + "') and EffectiveDate<>Cdate('1753-01-01') and Count>0" + @where;
            return SQLHelper.ExecuteDataTable(string.Format("SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcBatchRoomView.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcBatchRoomView.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcBatchRoomView.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcBatchRoomView.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                       BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,IDCode\r\n                                                       FROM  ( SELECT MdcRoom.BarCode, MdcRoom.TypeCode, MdcRoom.Name, \r\n                                                          MdcRoom.ChsCode, MdcRoom.UnitCode, MdcRoom.LicenseTitle, MdcRoom.Standards, MdcRoom.ProductionFactoryCode, \r\n                                                          MdcRoom.MinStorage, MdcRoom.MaxStorage, MdcRoom.IsFraction, MdcRoom.FractionBase, MdcRoom.IsDiscount, MdcRoom.Discount, MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.BatchNumber, \r\n                                                          MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.SupplyFactoryCode, MdcBatch.InStorageDate,  MdcBatch.[Count], MdcBatch.InCount, MdcRoom.IsUnSell,MdcRoom.DrugFormCode,WorkMoney,IDCode\r\n                                                    FROM MdcRoom RIGHT OUTER JOIN\r\n                                                          MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode) as MdcBatchRoomView where {0} and IsUnSell=false order by TypeCode", str), null);
        }

        /// <summary>
        /// Returns the largest BarCode that has exactly length characters and starts with preHead,
        /// as one row with a MaxCode column. With length 8 and preHead "SYS", the codes SYS00001 to
        /// SYS00012 give SYS00012. If nothing matches, the single row holds a null MaxCode.
        /// </summary>
        public DataTable GetMaxSysBarCode(int length, string preHead)
        {
            // A trailing % turns preHead into a prefix pattern, so any % or _ inside preHead also
            // act as LIKE wildcards.
            OleDbParameter parameter = new OleDbParameter("@PreHead", OleDbType.VarChar) {
                Value = preHead + "%"
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            // length is formatted into the text as a number, not bound as a parameter, so @PreHead
            // stays the only placeholder.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_MAXSYSCODE, length), parameters);
        }

        /// <summary>
        /// Returns the row for an exact barCode, with batch fields from its oldest batch by
        /// InStorageDate and [Count] totalled over all batches. An unknown barCode yields an empty
        /// table. A known one without batches yields null batch fields and a Count of 0.
        /// </summary>
        public DataTable GetSell(string barCode)
        {
            OleDbParameter parameter = new OleDbParameter("@BarCode", OleDbType.VarChar, 30) {
                Value = barCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable("SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as BatchNumber\r\n                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as OutPrice\r\n                                                      ,(select top 1 PriceCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as PriceCode\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as SupplyFactoryCode \r\n                                                        ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as Location \r\n                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate )  as InStorageDate                                                                              \r\n                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]\r\n                                                     , (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                    ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,LimiteCount,IDCode\r\n                                              FROM MdcRoom where (BarCode=@BarCode) order by TypeCode", parameters);
        }

        /// <summary>
        /// Searches by SupervisionCode prefix. The value gets a trailing % and is bound as the only
        /// parameter of SQL_SELECT_SELL_SC, and the result has one row per matching batch joined to
        /// its item.
        /// </summary>
        public DataTable GetSell(string barCode, string SupervisionCode)
        {
            OleDbParameter parameter = new OleDbParameter("@SupervisionCode", OleDbType.VarChar) {
                Value = SupervisionCode + "%"
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_SELL_SC, parameters);
        }

        /// <summary>
        /// Returns the batches of barCode received at exactly inDate, each with its item columns
        /// from a left join, so a batch whose item row no longer exists still comes back, with null
        /// item fields.
        /// </summary>
        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {
            OleDbParameter parameter = new OleDbParameter("@BarCode", OleDbType.VarChar, 30) {
                Value = barCode
            };
            // inDate is bound as OleDbType.DBDate, the second placeholder after @BarCode, matching
            // their order in the WHERE clause.
            OleDbParameter parameter2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate) {
                Value = inDate
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter, parameter2 };
            // The batch columns come from the matched row, but SupplyFactory here names the
            // supplier of the oldest batch for the BarCode, through a nested top-1 subquery
            // ordered by InStorageDate.
            return SQLHelper.ExecuteDataTable("SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,MdcBatch.InPrice ,MdcBatch.OutPrice ,MdcBatch.SupplyFactoryCode ,MdcBatch.PriceCode\r\n                                                       ,MdcBatch.InStorageDate  ,iif( format(MdcBatch.EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(MdcBatch.EffectiveDate)) as EffectiveDate,MdcBatch.BatchNumber\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate))) as SupplyFactory\r\n                                                      ,MdcBatch.[Count] ,MdcBatch.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,Location\r\n                                              FROM  MdcBatch LEFT OUTER JOIN   MdcRoom ON  MdcBatch.BarCode =  MdcRoom.BarCode\r\n                                              WHERE (MdcBatch.BarCode=@BarCode) and InStorageDate=@InStorageDate", parameters);
        }

        /// <summary>
        /// Planning list for one type: sellable items whose BarCode does not end in '*', with the
        /// newest batch's InPrice, supplier and EffectiveDate, the total stock and the last
        /// RetailDate. Rows come back unordered.
        /// </summary>
        public DataTable GetInPlanRoom(string typeCode)
        {
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = typeCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable("SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         \r\n                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]\r\n                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,\r\n                                                       (select max(RetailDate) from Retail where BarCode=MdcRoom.BarCode) as RetailDate\r\n                                              FROM MdcRoom where IsUnSell=false and TypeCode =@TypeCode and BarCode not like '%*'", parameters);
        }

        /// <summary>
        /// Same planning list across all types, sorted by TypeCode.
        /// </summary>
        public DataTable GetInPlanRoom()
        {
            return SQLHelper.ExecuteDataTable("SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         \r\n                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]\r\n                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode                                                     \r\n                                                      ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,\r\n                                                      (select max(RetailDate) from Retail where BarCode=MdcRoom.BarCode) as RetailDate\r\n                                              FROM MdcRoom where IsUnSell=false and BarCode not like '%*' order by TypeCode", null);
        }

        /// <summary>
        /// Runs SQL_SELECT_ALL with where placed right after FROM MdcRoom, so it must be empty or
        /// begin with WHERE. It also keeps Settings.Default.MdcRoomTime in step with how long the
        /// query actually took.
        /// </summary>
        public DataTable GetMdcRoom(string @where)
        {
            // The figure measured on an earlier call is applied before this query runs, so each
            // call uses the duration stored last time.
            SQLHelper.SetOpenDBTime(Settings.Default.MdcRoomTime);
            DateTime now = DateTime.Now;
            DataTable table = SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_ALL, @where), null);
            TimeSpan span = (TimeSpan) (DateTime.Now - now);
            // Convert.ToInt32 rounds the elapsed seconds to the nearest whole number, with halves
            // going to the even neighbour: 2.5 s gives 2, 3.5 s gives 4 and 5.4 s gives 5.
            int num = Convert.ToInt32(span.TotalSeconds);
            // The stored value is kept while it lies between num and num+1, and replaced
            // otherwise. With num 5, a stored 5 or 6 stays, a stored 3 is raised to 5 and a stored
            // 7 is lowered to 5. The setting therefore rises as soon as a query is slower, and
            // falls only when the query is more than a second faster.
            if ((Settings.Default.MdcRoomTime < num) || (Settings.Default.MdcRoomTime > (num + 1)))
            {
                Settings.Default.MdcRoomTime = num;
                // Saving persists the new figure so later runs start from it, and the next line
                // passes it to SQLHelper at once.
                Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Settings.Default.MdcRoomTime);
            }
            return table;
        }

        /// <summary>
        /// Searches items whose ChsCode, IDCode or Name begins with chsCode, and returns them with
        /// their stock totals, shorter names first. where is formatted after the search condition,
        /// so it must be empty or start with a connector.
        /// </summary>
        public DataTable GetMdcRoomByChsCode(string chsCode, string @where)
        {
            // All three placeholders get the same prefix pattern, so their positional order cannot
            // mix up the values.
            string pattern = chsCode + "%";
            string str = "(ChsCode like @ChsCode or MdcRoom.IDCode like @IDCode or Name like @Name)";
            OleDbParameter[] parameters = new OleDbParameter[] {
                new OleDbParameter("@ChsCode", OleDbType.VarChar) { Value = pattern },
                new OleDbParameter("@IDCode", OleDbType.VarChar) { Value = pattern },
                new OleDbParameter("@Name", OleDbType.VarChar) { Value = pattern }
            };
            // The IDCode test is dropped when the input, with % turned into spaces and trimmed, is
            // a contiguous piece of "SYS". "S", "SY", "YS" and "SYS" qualify, and so does empty or
            // all-% input, because IndexOf of an empty string returns 0. The comparison is
            // case-sensitive, so "sys" keeps the IDCode test. A null chsCode throws at Replace.
            if ("SYS".IndexOf(chsCode.Replace('%', ' ').Trim()) > -1)
            {
                str = "(ChsCode like @ChsCode or  Name like @Name)";
                // The array is rebuilt with two entries to match the two placeholders left in the
                // narrower condition; keeping three would leave an extra value bound to nothing.
                parameters = new OleDbParameter[] {
                    new OleDbParameter("@ChsCode", OleDbType.VarChar) { Value = pattern },
                    new OleDbParameter("@Name", OleDbType.VarChar) { Value = pattern }
                };
            }
            // {0} receives the parenthesised OR condition and {1} the caller's where, in that
            // order within SQL_SELECT_CHSCODE.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHSCODE, str, @where), parameters);
        }

        public DataTable GetMdcRoom(string typeCode, string @where)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.MdcRoomTime);
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = typeCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(string.Format("SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                                        BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,LimiteCount,IDCode\r\n                                                        FROM MdcRoom WHERE TypeCode=@TypeCode {0}", @where), parameters);
        }

        /// <summary>
        /// Builds the nineteen parameters shared by Insert and Update. The types follow the
        /// columns: Integer for MinStorage, MaxStorage and LimiteCount, Boolean for the three
        /// flags, Single for FractionBase and WorkMoney, SmallInt for Discount. The text sizes
        /// declare maximum lengths: 8 for the type, unit and factory codes, 20 for ChsCode and
        /// DrugFormCode, 30 for BarCode and IDCode, 40 for Name and Standards, 60 for LicenseTitle.
        /// </summary>
        private OleDbParameter[] GetParamArr(MdcRoom mdcRoom)
        {
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = mdcRoom.TypeCode
            };
            OleDbParameter parameter2 = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20) {
                Value = mdcRoom.ChsCode
            };
            OleDbParameter parameter3 = new OleDbParameter("@Name", OleDbType.VarChar, 40) {
                Value = mdcRoom.Name
            };
            OleDbParameter parameter4 = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8) {
                Value = mdcRoom.UnitCode
            };
            OleDbParameter parameter5 = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60) {
                Value = mdcRoom.LicenseTitle
            };
            OleDbParameter parameter6 = new OleDbParameter("@Standards", OleDbType.VarChar, 40) {
                Value = mdcRoom.Standards
            };
            OleDbParameter parameter7 = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8) {
                Value = mdcRoom.ProductionFactoryCode
            };
            OleDbParameter parameter8 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30) {
                Value = mdcRoom.BarCode
            };
            OleDbParameter parameter9 = new OleDbParameter("@MinStorage", OleDbType.Integer) {
                Value = mdcRoom.MinStorage
            };
            OleDbParameter parameter10 = new OleDbParameter("@MaxStorage", OleDbType.Integer) {
                Value = mdcRoom.MaxStorage
            };
            OleDbParameter parameter11 = new OleDbParameter("@IsFraction", OleDbType.Boolean) {
                Value = mdcRoom.IsFraction
            };
            OleDbParameter parameter12 = new OleDbParameter("@IsDiscount", OleDbType.Boolean) {
                Value = mdcRoom.IsDiscount
            };
            OleDbParameter parameter13 = new OleDbParameter("@IsUnSell", OleDbType.Boolean) {
                Value = mdcRoom.IsUnSell
            };
            OleDbParameter parameter14 = new OleDbParameter("@FractionBase", OleDbType.Single) {
                Value = mdcRoom.FractionBase
            };
            OleDbParameter parameter15 = new OleDbParameter("@Discount", OleDbType.SmallInt) {
                Value = mdcRoom.Discount
            };
            OleDbParameter parameter16 = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 20) {
                Value = mdcRoom.DrugFormCode
            };
            OleDbParameter parameter17 = new OleDbParameter("@WorkMoney", OleDbType.Single) {
                Value = mdcRoom.WorkMoney
            };
            OleDbParameter parameter18 = new OleDbParameter("@LimiteCount", OleDbType.Integer) {
                Value = mdcRoom.LimiteCount
            };
            OleDbParameter parameter19 = new OleDbParameter("@IDCode", OleDbType.VarChar, 30) {
                Value = mdcRoom.IDCode
            };
            // The array follows the column order of SQL_INSERT and SQL_EDIT, not creation order:
            // FractionBase and Discount come third and fourth, Name next to last, and BarCode last
            // as Update's WHERE key. OleDb binds by position, so reordering this array without the
            // SQL would write values into the wrong columns.
            return new OleDbParameter[] { parameter, parameter2, parameter14, parameter15, parameter4, parameter5, parameter6, parameter7, parameter9, parameter10, parameter11, parameter12, parameter13, parameter16, parameter17, parameter18, parameter19, parameter3, parameter8 };
        }

        /// <summary>
        /// Seven-parameter subset for the bulk update; from the model it reads only the storage
        /// limits, the fraction and discount settings and WorkMoney.
        /// </summary>
        private OleDbParameter[] GetParamBatchMng(MdcRoom mdcRoom)
        {
            OleDbParameter parameter = new OleDbParameter("@MinStorage", OleDbType.Integer) {
                Value = mdcRoom.MinStorage
            };
            OleDbParameter parameter2 = new OleDbParameter("@MaxStorage", OleDbType.Integer) {
                Value = mdcRoom.MaxStorage
            };
            OleDbParameter parameter3 = new OleDbParameter("@IsFraction", OleDbType.Boolean) {
                Value = mdcRoom.IsFraction
            };
            OleDbParameter parameter4 = new OleDbParameter("@IsDiscount", OleDbType.Boolean) {
                Value = mdcRoom.IsDiscount
            };
            OleDbParameter parameter5 = new OleDbParameter("@FractionBase", OleDbType.Single) {
                Value = mdcRoom.FractionBase
            };
            OleDbParameter parameter6 = new OleDbParameter("@Discount", OleDbType.SmallInt) {
                Value = mdcRoom.Discount
            };
            OleDbParameter parameter7 = new OleDbParameter("@WorkMoney", OleDbType.Single) {
                Value = mdcRoom.WorkMoney
            };
            // Returned in the SET clause order of the bulk update, with FractionBase first, not in
            // creation order.
            return new OleDbParameter[] { parameter5, parameter6, parameter, parameter2, parameter3, parameter4, parameter7 };
        }

        /// <summary>
        /// Adds one row with all nineteen mapped columns, BarCode included, and returns whatever
        /// SQLHelper.ExecuteNonQuery reports.
        /// </summary>
        public int Insert(MdcRoom mdcRoom)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO MdcRoom(TypeCode ,ChsCode,FractionBase,Discount,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,DrugFormCode,WorkMoney,LimiteCount,IDCode,Name,BarCode)\r\n                                                              VALUES(@TypeCode ,@ChsCode,@FractionBase,@Discount,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@MinStorage,@MaxStorage,@IsFraction,@IsDiscount,@IsUnSell,@DrugFormCode,@WorkMoney,@LimiteCount,@IDCode,@Name,@BarCode)", GetParamArr(mdcRoom));
        }

        /// <summary>
        /// Rewrites every other column of the row keyed by mdcRoom.BarCode. The Insert array works
        /// here because the SET list followed by the WHERE key repeats the insert column order. An
        /// unmatched BarCode changes nothing.
        /// </summary>
        public int Update(MdcRoom mdcRoom)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "UPDATE  MdcRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,FractionBase=@FractionBase,Discount=@Discount,\r\n                                                UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,IsUnSell=@IsUnSell,DrugFormCode=@DrugFormCode,WorkMoney=@WorkMoney,LimiteCount=@LimiteCount,IDCode=@IDCode,Name=@Name\r\n                                              WHERE (BarCode=@BarCode)", GetParamArr(mdcRoom));
        }

        /// <summary>
        /// Changes only descriptive fields; storage limits, flags, FractionBase, Discount,
        /// WorkMoney and LimiteCount keep their stored values.
        /// </summary>
        public int UpdateInfo(MdcRoom mdcRoom)
        {
            OleDbParameter parameter = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8) {
                Value = mdcRoom.TypeCode
            };
            OleDbParameter parameter2 = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20) {
                Value = mdcRoom.ChsCode
            };
            OleDbParameter parameter3 = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8) {
                Value = mdcRoom.UnitCode
            };
            OleDbParameter parameter4 = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60) {
                Value = mdcRoom.LicenseTitle
            };
            OleDbParameter parameter5 = new OleDbParameter("@Standards", OleDbType.VarChar, 40) {
                Value = mdcRoom.Standards
            };
            OleDbParameter parameter6 = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8) {
                Value = mdcRoom.ProductionFactoryCode
            };
            OleDbParameter parameter7 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30) {
                Value = mdcRoom.BarCode
            };
            OleDbParameter parameter8 = new OleDbParameter("@Name", OleDbType.VarChar, 40) {
                Value = mdcRoom.Name
            };
            OleDbParameter parameter9 = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 20) {
                Value = mdcRoom.DrugFormCode
            };
            OleDbParameter parameter10 = new OleDbParameter("@IDCode", OleDbType.VarChar, 30) {
                Value = mdcRoom.IDCode
            };
            // Slots are filled in SQL order, not in variable order: DrugFormCode and IDCode come
            // before Name, and BarCode is last for the WHERE.
            OleDbParameter[] parameters = new OleDbParameter[10];
            parameters[0] = parameter;
            parameters[1] = parameter2;
            parameters[2] = parameter3;
            parameters[3] = parameter4;
            parameters[4] = parameter5;
            parameters[5] = parameter6;
            parameters[6] = parameter9;
            parameters[7] = parameter10;
            parameters[8] = parameter8;
            parameters[9] = parameter7;
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "UPDATE  MdcRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,\r\n                                                    Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,DrugFormCode=@DrugFormCode,IDCode=@IDCode,Name=@Name\r\n                                              WHERE (BarCode=@BarCode)", parameters);
        }

        /// <summary>
        /// Removes only the MdcRoom row; batches and history rows keyed by the same BarCode stay as
        /// they are.
        /// </summary>
        public int Delete(string barCode)
        {
            OleDbParameter parameter = new OleDbParameter("@BarCode", OleDbType.VarChar, 30) {
                Value = barCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete  from  MdcRoom  WHERE (BarCode=@BarCode)", parameters);
        }

        /// <summary>
        /// Empties the whole MdcRoom table in one statement.
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete  from  MdcRoom ", null);
        }

        /// <summary>
        /// Exact BarCode lookup of the catalogue row with its display names; an unknown code yields
        /// an empty table.
        /// </summary>
        public DataTable GetMdcRoomByCode(string barCode)
        {
            OleDbParameter parameter = new OleDbParameter("@BarCode", OleDbType.VarChar, 30) {
                Value = barCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable("select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                ,BarCode,TypeCode ,ChsCode,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,WorkMoney,LimiteCount,IDCode\r\n                                                FROM MdcRoom  WHERE (BarCode=@BarCode)", parameters);
        }

        /// <summary>
        /// Finds sellable items whose code does not end in '*' and whose ChsCode or IDCode starts
        /// with chsCode. Unlike GetMdcRoomByChsCode, it has no Name match, no "SYS" special case
        /// and no extra where text.
        /// </summary>
        public DataTable GetInStorageByChsCode(string chsCode)
        {
            string pattern = chsCode + "%";
            // Both placeholders get the same pattern, in the order ChsCode then IDCode, as they
            // appear in SQL_SELECT_INSTORAGE_CHS.
            OleDbParameter[] parameters = new OleDbParameter[] {
                new OleDbParameter("@ChsCode", OleDbType.VarChar) { Value = pattern },
                new OleDbParameter("@IDCode", OleDbType.VarChar) { Value = pattern }
            };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INSTORAGE_CHS, parameters);
        }

        /// <summary>
        /// Looks up one sellable item whose code does not end in '*' by exact BarCode, with the
        /// newest batch's InPrice returned as Price and its supplier. A stopped item or a '*' code
        /// yields an empty table.
        /// </summary>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            OleDbParameter parameter = new OleDbParameter("@BarCode", OleDbType.VarChar, 30) {
                Value = barCode
            };
            OleDbParameter[] parameters = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable("SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                        TypeCode,ProductionFactoryCode,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory\r\n                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Price\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                           \r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode\r\n                                                     ,BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IDCode\r\n                                              FROM MdcRoom where IsUnSell=false and  BarCode not like '%*' and  BarCode=@BarCode", parameters);
        }

        public DataTable GetXUnSelledDetail(string retailDate)
        {
            return SQLHelper.ExecuteDataTable("select * from ( select MdcRoom.BarCode,TypeCode ,Name,LicenseTitle,Standards ,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,DrugFormCode,\r\n                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory,\r\n                                              (select sum([Count]) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode) as [Count],\r\n                                              (select  top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,\r\n                                              (select max(RetailDate) from  Retail where Retail.BarCode=MdcRoom.BarCode and (ConsumptionID like 'X%'or ConsumptionID like 'SX%')) as RetailDate\r\n                                            from MdcRoom left join ( select distinct BarCode from Retail where RetailDate >cdate(@Date0)  and( ConsumptionID like 'X%' or ConsumptionID like 'SX%')) as Retailed  on\r\n                                            MdcRoom.BarCode=Retailed.BarCode  where Retailed.BarCode is null and MdcRoom.IsUnSell=0) as temp where temp.[Count] >0 and temp.InStorageDate<cdate(@Date1)", GetDateParams(retailDate, retailDate));
        }

        /// <summary>
        /// Counting form returning one row with UnSelledRetailCount, built with the same two-value
        /// parameter list for the two cutoff occurrences.
        /// </summary>
        public DataTable GetXUnSelledDetailCount(string retailDate)
        {
            return SQLHelper.ExecuteDataTable("select count(MdcRoom.BarCode) as UnSelledRetailCount  from (select (select sum([Count]) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode) as [Count],\r\n                                        (select  top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,MdcRoom.*\r\n                                        from MdcRoom left join ( select distinct BarCode from Retail where RetailDate >cdate(@Date0)  and ( ConsumptionID like 'X%' or ConsumptionID like 'SX%') ) as Retailed  on\r\n                                        MdcRoom.BarCode=Retailed.BarCode  where Retailed.BarCode is null and MdcRoom.IsUnSell=0) as temp where temp.[Count] >0 and  temp.InStorageDate<cdate(@Date1)", GetDateParams(retailDate, retailDate));
        }

        /// <summary>
        /// Returns one row whose XLittleMdc column counts the sellable, non-'*' items at or below
        /// MinStorage; an item with no batches never counts.
        /// </summary>
        public DataTable GetXLittleMdcCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*)  as XLittleMdc  from (select MdcBatch.BarCode,MinStorage, sum([Count]) as CurStorage from MdcBatch,MdcRoom where MdcBatch.BarCode =MdcRoom.BarCode and IsUnSell=false   and MdcRoom.BarCode not like '%*'\r\n                                               group by MdcBatch.BarCode ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage", null);
        }

        /// <summary>
        /// One row with XNotInStorage, the number of vouchers whose IsIn is 0.
        /// </summary>
        public DataTable GetXNotInStorageCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) as XNotInStorage from MdcInVouchers where IsIn=0 ", null);
        }

        /// <summary>
        /// One row with XNoPrice, counting zero-priced batch rows of sellable items, so one item
        /// can add more than 1.
        /// </summary>
        public DataTable GetXNoPriceCount()
        {
            return SQLHelper.ExecuteDataTable("select count(MdcRoom.BarCode)  as XNoPrice from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  OutPrice=0 and IsUnSell=false ", null);
        }

        /// <summary>
        /// One row with XNoMinStorage, counting sellable, non-'*' items whose MinStorage is 0.
        /// </summary>
        public DataTable GetXNoMinStorageCount()
        {
            return SQLHelper.ExecuteDataTable("select count( BarCode) as XNoMinStorage   from MdcRoom where MinStorage=0 and IsUnSell=false  and MdcRoom.BarCode not like '%*' ", null);
        }

        public DataTable GetXEffectingCount(string nowDate, string laterDate)
        {
            return SQLHelper.ExecuteDataTable("select count(*)  as XEffecting from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and  EffectiveDate <=cdate(@Date0) and EffectiveDate>=cdate(@Date1 )  and Count>0 and IsUnSell=false ", GetDateParams(laterDate, nowDate));
        }

        /// <summary>
        /// One row with XEffected, counting stocked batches of sellable items that expired before
        /// nowDate, with the sentinel date excluded.
        /// </summary>
        public DataTable GetXEffectedCount(string nowDate)
        {
            return SQLHelper.ExecuteDataTable(" select count(*)  as XEffected from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <cdate(@Date0) and \r\n                                              EffectiveDate<>cdate('1753-01-01')  and Count>0 and IsUnSell=false  ", GetDateParams(nowDate));
        }

        /// <summary>
        /// One row with XStop, the number of items flagged IsUnSell=true.
        /// </summary>
        public DataTable GetXStopCount()
        {
            return SQLHelper.ExecuteDataTable("select count( BarCode) as XStop   from MdcRoom where IsUnSell=true ", null);
        }

        /// <summary>
        /// Detail rows behind GetXStopCount, via SQL_XSTOP.
        /// </summary>
        public DataTable GetXStop()
        {
            return SQLHelper.ExecuteDataTable(SQL_XSTOP, null);
        }

        /// <summary>
        /// Detail rows behind GetXLittleMdcCount, via SQL_XLITTLEMDC; [Count] is the batch total
        /// and MinStorage the limit it was compared with.
        /// </summary>
        public DataTable GetXLittleMdc()
        {
            return SQLHelper.ExecuteDataTable(SQL_XLITTLEMDC, null);
        }

        /// <summary>
        /// Detail rows behind GetXNotInStorageCount: every voucher column plus InStorageType,
        /// SupplyFactory and an InStorageDate text.
        /// </summary>
        public DataTable GetXNotInStorage()
        {
            return SQLHelper.ExecuteDataTable("select *,\r\n                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory, \r\n                                                 (select top 1 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                         from MdcInVouchers where IsIn=0", null);
        }

        /// <summary>
        /// Detail rows behind GetXNoPriceCount via SQL_XNO_PRICE, one per zero-priced batch.
        /// </summary>
        public DataTable GetXNoPrice()
        {
            return SQLHelper.ExecuteDataTable(SQL_XNO_PRICE, null);
        }

        /// <summary>
        /// Detail rows behind GetXNoMinStorageCount, one per item, with the supplier of an
        /// arbitrary batch or null.
        /// </summary>
        public DataTable GetXNoMinStorage()
        {
            return SQLHelper.ExecuteDataTable("select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode) )) as SupplyFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  \r\n                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards \r\n                                           from MdcRoom where   MinStorage=0 and IsUnSell=false   and MdcRoom.BarCode not like '%*' ", null);
        }

        /// <summary>
        /// Passes nowDate, laterDate, nowDate because the placeholders occur as the Days base, the
        /// upper bound and then the lower bound. With these values, Days counts whole days from
        /// nowDate to each batch's EffectiveDate.
        /// </summary>
        public DataTable GetXEffecting(string nowDate, string laterDate)
        {
            return SQLHelper.ExecuteDataTable(" select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm, \r\n                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as ProductionDate,\r\n                                                 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate))  as EffectiveDate,\r\n                                                 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,\r\n                                                  LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,Count, datediff ('d',cdate(@Date0),EffectiveDate) as Days\r\n                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <=cdate(@Date1) and EffectiveDate>=cdate(@Date2)  and Count>0 and IsUnSell=false  ", GetDateParams(nowDate, laterDate, nowDate));
        }

        /// <summary>
        /// Detail rows behind GetXEffectedCount, with production, expiry and stock-in dates as text
        /// and the sentinel date shown as empty.
        /// </summary>
        public DataTable GetXEffected(string nowDate)
        {
            return SQLHelper.ExecuteDataTable(" select (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode) ) as SupplyFactory,\r\n                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm,  \r\n                                                 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  as ProductionDate,\r\n                                                 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate))  as EffectiveDate,\r\n                                                 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  as InStorageDate,\r\n                                                 LicenseTitle,MdcRoom.BarCode,MdcRoom.Name,Standards ,BatchNumber,Count\r\n                                           from MdcRoom,MdcBatch where MdcRoom.BarCode=MdcBatch.BarCode and   EffectiveDate <cdate(@Date0) and EffectiveDate<>cdate('1753-01-01')  and Count>0 and IsUnSell=false  ", GetDateParams(nowDate));
        }

        private OleDbParameter[] GetDateParams(params string[] dates)
        {
            OleDbParameter[] parameters = new OleDbParameter[dates.Length];
            for (int i = 0; i < dates.Length; i++)
            {
                parameters[i] = new OleDbParameter("@Date" + i, OleDbType.VarChar) {
                    Value = dates[i] ?? string.Empty
                };
            }
            return parameters;
        }

        /// <summary>
        /// Renames a BarCode in twelve tables, running each statement twice: once from oldBarCode
        /// to newBarCode, and once for the same codes with '*' appended, so both forms move
        /// together. Returns 0 when all twelve succeed and minus the number of failed tables
        /// otherwise; two failures give -2. Nothing here undoes the tables already renamed when a
        /// later one fails.
        /// </summary>
        public int UpdateBarCode(string oldBarCode, string newBarCode)
        {
            // Starts at minus the number of statements so that each success counts up toward 0;
            // the array and this starting value must change together.
            int num = -12;
            string[] strArray = new string[] { 
                " update  MdcRoom set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  MdcBatch set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  Retail set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  InStorageHistory set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  MdcMaintenance set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  ReturnedMedicine set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  InStorage set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  InterPlan set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  DictionaryMdc set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  MdcPrice set BarCode=@NewBarCode  where BarCode=@OldBarCode", " update  MdcPriceTag set BarCode=@NewBarCode  where BarCode=@OldBarCode", 
                " update  OutMdcStorage set BarCode=@NewBarCode  where BarCode=@OldBarCode"
             };
            // A table counts only if both runs succeed. If the plain rename works and the '*' run
            // throws, the count is not raised, but the plain change stays.
            for (int i = 0; i < strArray.Length; i++)
            {
                try
                {
                    // ExecuteDataTable runs the UPDATE and its returned table is discarded, so
                    // rows affected are not checked and a table with no matching rows still counts
                    // as a success.
                    SQLHelper.ExecuteDataTable(strArray[i], GetBarCodeParams(newBarCode, oldBarCode));
                    Thread.Sleep(100);
                    // The '*' variants are the codes that the not like '%*' filters in this class
                    // leave out of the sellable and in-storage lists; renaming both keeps the pair
                    // consistent.
                    SQLHelper.ExecuteDataTable(strArray[i], GetBarCodeParams(newBarCode + "*", oldBarCode + "*"));
                    num++;
                }
                catch
                {
                    // The exception is swallowed after a 100 ms pause, so the remaining tables are
                    // still attempted.
                    Thread.Sleep(100);
                }
            }
            return num;
        }

        private OleDbParameter[] GetBarCodeParams(string newBarCode, string oldBarCode)
        {
            OleDbParameter parameter = new OleDbParameter("@NewBarCode", OleDbType.VarChar) {
                Value = newBarCode ?? string.Empty
            };
            OleDbParameter parameter2 = new OleDbParameter("@OldBarCode", OleDbType.VarChar) {
                Value = oldBarCode ?? string.Empty
            };
            return new OleDbParameter[] { parameter, parameter2 };
        }
    }
}
