/*
 * Reads and writes the MdcChsRoom drug table through OleDb, using Jet/Access SQL functions such as
 * iif, cstr and format. Every command is built from the constant SQL templates declared at the top
 * and run through SQLHelper. Most queries turn code columns into display names with correlated
 * subqueries on BaseInfo, and several join MdcChsBatch to report per-batch prices, dates and
 * summed stock. Templates containing {0} receive caller text through String.Format, while fixed
 * values travel as OleDbParameter objects that bind by position, so each parameter array is built
 * in placeholder order. The class keeps no fields; only GetMdcChsRoom reads and rewrites a saved
 * application setting that it hands to SQLHelper.SetOpenDBTime.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// Each public method builds its own parameters, runs one statement and returns either a
    /// DataTable or the affected-row count from SQLHelper. Because nothing is stored between calls,
    /// the methods can be called in any order.
    /// </summary>
    public class MdcChsRoomDAL
    {
        /// <summary>
        /// Template for the full drug list. {0} is placed right after FROM MdcChsRoom, so a caller
        /// must pass either an empty string or a complete clause starting with the WHERE keyword.
        /// Each BaseInfo subquery picks the Name whose Code matches one code column under a fixed
        /// MdsType/NodeType pair, yielding Type, Unit, ProductionArea and ProductionFactory. A code
        /// with no BaseInfo match gives a null name, but the drug row still appears.
        /// </summary>
        private const string SQL_SELECT_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,                                                         
                                                        ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcChsRoom {0} order by TypeCode";

        /// <summary>
        /// Search template used by GetMdcChsRoomByChsCode. A drug matches when either ChsCode or
        /// Name fits its pattern. [Count] sums Count over all MdcChsBatch rows with the same ID,
        /// and iif/IsNull turns the null sum of a drug without batches into 0. Sorting by len(Name)
        /// first puts shorter names above longer ones, so a 4-character name comes before a
        /// 10-character one.
        /// </summary>
        private const string SQL_SELECT_CHSCODE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,                                                      
                                                        (select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcChsRoom where ChsCode like @ChsCode or Name like @Name  order by     len(Name),Name";

        /// <summary>
        /// Same columns as SQL_SELECT_ALL but restricted to one TypeCode. {0} follows the TypeCode
        /// test, so the fragment must begin with 'and' or be empty to keep the WHERE clause valid.
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,                                                        
                                                        ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                        FROM MdcChsRoom WHERE TypeCode=@TypeCode {0} order by TypeCode";

        /// <summary>
        /// Updates only the descriptive and code columns of one drug, leaving stock limits, flags,
        /// FractionBase and Discount untouched. OleDb binds the placeholders by position, so
        /// UpdateInfo must list TypeCode, ChsCode, UnitCode, Standards, ProductionAreaCode,
        /// ProductionFactoryCode, Name and finally ID for the WHERE test.
        /// </summary>
        private const string SQL_EDIT_INFO = @"UPDATE  MdcChsRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,UnitCode=@UnitCode,
                                                    Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,ProductionFactoryCode=@ProductionFactoryCode,Name=@Name
                                              WHERE (ID=@ID)";

        /// <summary>
        /// Full update of one drug row keyed by ID. Its placeholder order is the same as
        /// SQL_INSERT's column order, ending in ID, which lets Insert and Update share the single
        /// array from GetParamArr. Reordering either statement without changing the array would put
        /// values into the wrong columns.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  MdcChsRoom SET TypeCode=@TypeCode ,ChsCode=@ChsCode,FractionBase=@FractionBase,Discount=@Discount,
                                                UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount,IsUnSell=@IsUnSell,ProductionFactoryCode=@ProductionFactoryCode,Name=@Name
                                              WHERE (ID=@ID)";

        /// <summary>
        /// Inserts one drug with an ID supplied by the caller. ID is listed last so that the same
        /// positional array as SQL_EDIT fits, since ID is also SQL_EDIT's final placeholder.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MdcChsRoom(TypeCode ,ChsCode,FractionBase,Discount,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,ProductionFactoryCode,Name,ID)
                                                              VALUES(@TypeCode ,@ChsCode,@FractionBase,@Discount,@UnitCode,@Standards,@ProductionAreaCode,@MinStorage,@MaxStorage,@IsFraction,@IsDiscount,@IsUnSell,@ProductionFactoryCode,@Name,@ID)";

        /// <summary>
        /// Deletes the drug row with the given ID; the statement touches only MdcChsRoom.
        /// </summary>
        private const string SQL_DELETE = @"delete  from  MdcChsRoom  WHERE (ID=@ID)";

        /// <summary>
        /// Removes every row of MdcChsRoom with no filter; only the parameterless Delete runs it.
        /// </summary>
        private const string SQL_DELETE_ALL = @"delete  from  MdcChsRoom ";

        /// <summary>
        /// Exact lookup by ID with the same resolved name columns as SQL_SELECT_ALL. It returns no
        /// row for an unknown ID and has no IsUnSell or asterisk filter.
        /// </summary>
        private const string SQL_SELECT_CODE = @"select (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,                                                       
                                                        ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                FROM MdcChsRoom  WHERE (ID=@ID)";

        /// <summary>
        /// Lists every drug with IsUnSell false and an ID not matching '%*'. Under OleDb the % is
        /// the wildcard and * is literal, so IDs ending in an asterisk are excluded. InPrice and
        /// SupplyFactoryCode come from the most recent batch, because each subquery orders
        /// MdcChsBatch by InStorageDate descending and takes the top row. SupplyFactory repeats
        /// that lookup inside a BaseInfo subquery to turn the code into a name. [Count] totals all
        /// batches, or gives 0 when there are none.
        /// </summary>
        private const string SQL_SELECT_INPLAN = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom where IsUnSell=false and ID not like '%*' order by TypeCode";

        private const string SQL_SELECT_INPLAN_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]

                                                        ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom where IsUnSell=false and TypeCode =@TypeCode  and ID not like '%*' order by TypeCode";

        /// <summary>
        /// Per-drug detail for one ID. Unlike the INPLAN queries, every batch subquery sorts
        /// InStorageDate ascending, so the prices, PriceCode, supplier, Location, InStorageDate,
        /// BatchNumber and both dates come from the oldest batch, while [Count] still sums every
        /// batch. ProductionDate and EffectiveDate become an empty string when null or when
        /// format() of the value equals the fixed date literal; otherwise they are cstr() text, so
        /// both columns are strings.
        /// </summary>
        private const string SQL_SELECT_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as InPrice
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as OutPrice
                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as PriceCode
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as SupplyFactoryCode  
                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as Location        
                                                       ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as InStorageDate                                                      
                                                        ,(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode                                                     
                                                        ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate))) as SupplyFactory
  ,(select top 1  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) ) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as ProductionDate   
 , (select top 1 iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as EffectiveDate                                              
   ,(select top 1 BatchNumber from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate )  as BatchNumber
                                            
,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount
                                              FROM MdcChsRoom where (ID=@ID) order by TypeCode";

        private const string SQL_SELECT_MAXID = @"SELECT Max(ID)   as MaxID     FROM MdcChsRoom where ID not Like '%*' and ID like @ID";

        /// <summary>
        /// Bulk update with no ID filter: every drug with IsUnSell false receives the same
        /// FractionBase, Discount, MinStorage, MaxStorage, IsFraction and IsDiscount, and stopped
        /// drugs keep their values. GetParamBatchMng follows this placeholder order.
        /// </summary>
        private const string SQL_EDIT_BATCHMNG = @"UPDATE  MdcChsRoom SET FractionBase=@FractionBase,Discount=@Discount,
                                                MinStorage=@MinStorage,MaxStorage=@MaxStorage,IsFraction=@IsFraction,IsDiscount=@IsDiscount
                                              WHERE IsUnSell=false ";

        /// <summary>
        /// Bulk update whose SET list is supplied as text in {0}, applied to every drug with
        /// IsUnSell false.
        /// </summary>
        private const string SQL_EDIT_BATCHMNG_S = @"UPDATE  MdcChsRoom SET {0}
                                              WHERE IsUnSell=false ";

        /// <summary>
        /// Returns a single batch rather than a per-drug summary. The RIGHT OUTER JOIN keeps the
        /// MdcChsBatch row even when no MdcChsRoom row shares its ID, in which case the drug
        /// columns are null. The filter on both ID and InStorageDate picks the batch, and the two
        /// values must be bound in that order, as GetBatchSell does.
        /// </summary>
        private const string SQL_SELECT_BATCH_SELL = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,MdcChsBatch.InPrice,MdcChsBatch.OutPrice ,MdcChsBatch.SupplyFactoryCode,MdcChsBatch.InStorageDate , MdcChsBatch.PriceCode                                                   
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory
                                                       , (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode                                                     
                                                        ,MdcChsBatch.Count,MdcChsBatch.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsUnSell,Discount,IsFraction,FractionBase,IsDiscount,Location
                                              FROM  MdcChsRoom RIGHT OUTER JOIN  MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID
                                               where (MdcChsBatch.ID=@ID) and InStorageDate=@InStorageDate";

        /// <summary>
        /// Finds sellable drugs by a ChsCode pattern and exposes ID under the alias ChsMdcID.
        /// SupplyFactory is the name of the supplier on the latest batch by InStorageDate. Rows
        /// sort by name length, then name, then TypeCode.
        /// </summary>
        private const string SQL_SELECT_INSTORAGE_CHS = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                       ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                        ,(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode                                                      
                                                        ,ID as ChsMdcID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode
                                              FROM MdcChsRoom where IsUnSell=false  and ID not like '%*' and  ChsCode like @ChsCode  order by     len(Name),Name, TypeCode ";

        /// <summary>
        /// Exact-ID variant of SQL_SELECT_INSTORAGE_CHS that also returns the latest batch's
        /// InPrice, under the alias Price, and its SupplyFactoryCode. A stopped drug or an ID
        /// ending in an asterisk returns no row even when the ID exists.
        /// </summary>
        private const string SQL_SELECT_INSTORAGE_ID = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Price
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode
                                                      ,ID as ChsMdcID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode
                                              FROM MdcChsRoom where IsUnSell=false  and ID not like '%*' and  ID=@ID order by TypeCode";

        /// <summary>
        /// Lists drugs with IsUnSell true. {0} follows that test, so it takes an 'and ...' fragment
        /// or an empty string.
        /// </summary>
        private const string SQL_SELECT_UNSELL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                          ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcChsRoom where IsUnSell=true {0} order by TypeCode";

        private const string SQL_SELECT_UNSELL_TYPE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                          ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       FROM MdcChsRoom where IsUnSell=true and TypeCode=@TypeCode {0} order by TypeCode";

        /// <summary>
        /// Batch-level search. The derived table MdcChsBatchRoomView joins each MdcChsBatch row to
        /// its drug, so a drug with three batches appears three times. A batch without a drug row
        /// gets null drug columns, which the IsUnSell=false test then drops, since null=false is
        /// not true. {0} sits directly after WHERE, so it must be a complete condition; the GetNo*
        /// methods supply one such as 'OutPrice=0 ' followed by the caller's 'and' fragment.
        /// </summary>
        private const string SQL_SELECT_CASE_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsBatchRoomView.ProductionAreaCode)) as ProductionArea,
                                                         ProductionFactory,ProductionFactoryCode,ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       from (SELECT MdcChsRoom.ID, MdcChsRoom.TypeCode, MdcChsRoom.Name,  MdcChsRoom.ChsCode, MdcChsRoom.Standards, 
                                                          MdcChsRoom.UnitCode, MdcChsRoom.ProductionAreaCode, MdcChsRoom.MinStorage, MdcChsRoom.MaxStorage, 
                                                         MdcChsRoom.IsFraction, MdcChsRoom.IsDiscount,  MdcChsRoom.IsUnSell, MdcChsRoom.FractionBase, 
                                                          MdcChsRoom.Discount, MdcChsBatch.InPrice, MdcChsBatch.OutPrice,  MdcChsBatch.SupplyFactoryCode, MdcChsBatch.InStorageDate, 
                                                           (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                          MdcChsBatch.[Count], MdcChsBatch.InCount
                                                    FROM MdcChsRoom RIGHT OUTER JOIN   MdcChsBatch ON MdcChsRoom.ID = MdcChsBatch.ID) as MdcChsBatchRoomView  where {0} and IsUnSell=false order by TypeCode";

        private const string SQL_SELECT_CASE_TYPE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsBatchRoomView.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsBatchRoomView.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsBatchRoomView.ProductionAreaCode)) as ProductionArea,
                                                         ProductionFactory,ProductionFactoryCode,ID,TypeCode ,ChsCode,Name,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount
                                                       from (SELECT MdcChsRoom.ID, MdcChsRoom.TypeCode, MdcChsRoom.Name,  MdcChsRoom.ChsCode, MdcChsRoom.Standards, 
                                                          MdcChsRoom.UnitCode, MdcChsRoom.ProductionAreaCode, MdcChsRoom.MinStorage, MdcChsRoom.MaxStorage, 
                                                         MdcChsRoom.IsFraction, MdcChsRoom.IsDiscount,  MdcChsRoom.IsUnSell, MdcChsRoom.FractionBase, 
                                                          MdcChsRoom.Discount, MdcChsBatch.InPrice, MdcChsBatch.OutPrice,  MdcChsBatch.SupplyFactoryCode, MdcChsBatch.InStorageDate, 
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,ProductionFactoryCode,
                                                           MdcChsBatch.[Count], MdcChsBatch.InCount
                                                    FROM MdcChsRoom RIGHT OUTER JOIN   MdcChsBatch ON MdcChsRoom.ID = MdcChsBatch.ID) as MdcChsBatchRoomView  where {0} and IsUnSell=false and TypeCode=@TypeCode order by TypeCode";

        /// <summary>
        /// Export query whose column aliases serve as the headings of the exported table. The LEFT
        /// OUTER JOIN keeps drugs with no batch, leaving their batch columns null, and gives one
        /// row per batch otherwise. {0} follows the join, so the caller passes a full WHERE clause
        /// or an empty string. OutPrice is formatted with four decimal places, dates equal to the
        /// fixed literal become empty, and rows sort by TypeCode then ID.
        /// </summary>
        private const string SQL_SELECT_TO_EXCEL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as 分类,MdcChsRoom.ID,Name as 名称,Standards as 规格,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as 单位,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as 产地,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as 生产厂商,
                                                        MinStorage as 最小库存,MaxStorage as 最大库存,FractionBase as 积分基数 ,Discount as 折扣,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as 供应厂商,
                                                          BatchNumber as 批号,
                                                         iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) as 生产日期  ,
                                                         iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as 有效日期,  
                                                          FORMAT(OutPrice, '####.0000') as 售价,[Count] as 当前库存,InStorageDate as 入库时间
                                                      FROM MdcChsRoom  LEFT OUTER JOIN   MdcChsBatch ON  MdcChsRoom.ID=MdcChsBatch.ID {0} order by TypeCode,MdcChsRoom.ID";

        /// <summary>
        /// Low-stock detail. The derived table LittleStorage sums Count per drug across batches and
        /// keeps drugs whose total is at most MinStorage. For example, batches of 4 and 5 with
        /// MinStorage 10 give 9 and qualify, while 6 and 5 give 11 and do not. Only drugs with at
        /// least one batch can appear, because the sum comes from an inner join. SupplyFactory
        /// takes whichever supplier code the unordered top 1 returns.
        /// </summary>
        private const string SQL_ZLITTLEMDC = @"select  (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                      (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where 
                                                       MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,MdcChsRoom.ID,MdcChsRoom.Name,Standards, LittleStorage.CurStorage as [Count],LittleStorage.MinStorage
                                                       from  MdcChsRoom,(select MdcChsBatch.ID,MinStorage, sum([Count]) as CurStorage  from  MdcChsBatch,MdcChsRoom where MdcChsBatch.ID =MdcChsRoom.ID and IsUnSell=false  and MdcChsRoom.ID not like '%*'
                                             group by MdcChsBatch.ID ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage  where MdcChsRoom.ID=LittleStorage.ID";

        /// <summary>
        /// Lists all columns of MdcChsInVouchers rows with IsIn=0, adding the names of their
        /// in-storage type and supplier. InStorageDate comes from an unordered top 1 row of
        /// InChsStorageHistory and is blanked when it matches the fixed literal. The concatenated
        /// carriage return is only whitespace inside the SQL text.
        /// </summary>
        private const string SQL_ZNOT_INSTORAGE = @"select  *,
                                                         (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory," + "\r" + @"                                                          (select top 1 iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate))  from InChsStorageHistory Where  InChsStorageHistory.InStorageID=ID) as InStorageDate
                                                    from MdcChsInVouchers where IsIn=0";

        /// <summary>
        /// Returns one row per batch whose OutPrice is 0 for a drug that is not stopped, so a drug
        /// with two unpriced batches is listed twice. InStorageDate is returned as text.
        /// </summary>
        private const string SQL_ZNO_PRICE = @"select (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                           (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode )) as SupplyFactory,   
                                            iif( format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate ,
                                            MdcChsRoom.ID,MdcChsRoom.Name,Standards 
                                         from MdcChsRoom, MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID and  OutPrice=0 and IsUnSell=false";

        /// <summary>
        /// Lists sellable drugs with MinStorage equal to 0, excluding IDs ending in an asterisk;
        /// MaxStorage is not tested.
        /// </summary>
        private const string SQL_ZNOMINSTORAGE = @"select   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from 
                                                         MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,   
                                                   MdcChsRoom.ID,MdcChsRoom.Name,Standards  from MdcChsRoom where   MinStorage=0 and IsUnSell=false  and MdcChsRoom.ID not like '%*'";

        /// <summary>
        /// Lists all drugs with IsUnSell true, with resolved names and a supplier name taken from
        /// an unordered top 1 of their batches.
        /// </summary>
        private const string SQL_ZSTOP = @"select   (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,
                                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from 
                                                         MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID) )) as SupplyFactory,   
                                                   MdcChsRoom.ID,MdcChsRoom.Name,Standards  from MdcChsRoom where   IsUnSell=true";

        /// <summary>
        /// Counts the same grouped set as SQL_ZLITTLEMDC and returns a single row with column
        /// ZLittleMdc. The count and the detail list stay in agreement only while both filters are
        /// changed together.
        /// </summary>
        private const string SQL_LITTLEMDC = @"select count(*) as ZLittleMdc from (select MdcChsBatch.ID,MinStorage, sum([Count]) as CurStorage from  MdcChsBatch,MdcChsRoom where MdcChsBatch.ID =MdcChsRoom.ID and IsUnSell=false  and MdcChsRoom.ID not like '%*'
                                              group by MdcChsBatch.ID ,MinStorage having  sum([Count])<=MinStorage) as LittleStorage";

        /// <summary>
        /// Counts MdcChsInVouchers rows with IsIn=0, the same rows SQL_ZNOT_INSTORAGE lists, in
        /// column ZNotInStorage.
        /// </summary>
        private const string SQL_NOT_INSTORAGE = @"select count(*)  as ZNotInStorage from MdcChsInVouchers where IsIn=0";


        /// <summary>
        /// Counts joined batch rows, not distinct drugs, using the same filter as SQL_ZNO_PRICE;
        /// the result column is ZNoPrice.
        /// </summary>
        private const string SQL_NOPRICE = @"select count(MdcChsRoom.ID)   as ZNoPrice  from MdcChsRoom, MdcChsBatch where MdcChsRoom.ID=MdcChsBatch.ID and  OutPrice=0 and IsUnSell=false";


        /// <summary>
        /// Uses the same MinStorage=0, IsUnSell and asterisk filters as SQL_ZNOMINSTORAGE; the
        /// result column is ZNoMinStorage.
        /// </summary>
        private const string SQL_NOMIN = @"select count( ID)  as ZNoMinStorage   from MdcChsRoom where MinStorage=0 and IsUnSell=false  and MdcChsRoom.ID not like '%*' ";

        /// <summary>
        /// Counts stopped drugs, the same set SQL_ZSTOP lists; the result column is ZStop.
        /// </summary>
        private const string SQL_STOP = @"select count( ID)  as ZStop   from MdcChsRoom where IsUnSell=true";
          


        /// <summary>
        ///   获取指定药房内的所有药品,按国际码匹配查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetInStorageByChsCode(string chsCode)
        {
            // The appended % turns the argument into a prefix match, so '690' becomes '690%'. An
            // empty or null argument becomes '%' alone and matches every non-null ChsCode, because
            // C# concatenation treats null as empty.
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            paramChsCode.Value = chsCode + "%";
            OleDbParameter[] prams = { paramChsCode };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INSTORAGE_CHS, prams);
        }
        /// <summary>
        ///   获取指定药房内的所有药品,按药品编码查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetInStorageByID(string  id)
        {
            // This is an exact match with no wildcard added, so the ID must be given in full.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            paramID.Value = id;
            OleDbParameter[] prams = { paramID };         
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INSTORAGE_ID, prams);
        }


        /// <summary>
        ///     修改批量管理信息
        /// </summary>
        public int Update_BatchMng(MdcChsRoom mdcRoom)
        {   
            // Only the six batch fields of mdcRoom are read. Its ID is ignored because
            // SQL_EDIT_BATCHMNG updates every non-stopped drug, and the return value is the number
            // of rows changed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_BATCHMNG, GetParamBatchMng(mdcRoom));
        }
        /// <summary>
        ///     修改批量管理信息
        /// </summary>
        public int Update_BatchMng(string mdcRoom)
        {
            // The argument is placed verbatim as the SET list. For example,
            // 'MinStorage=0,MaxStorage=0' yields UPDATE MdcChsRoom SET MinStorage=0,MaxStorage=0
            // WHERE IsUnSell=false, so it must be valid SQL assignments. No parameters are passed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                String.Format(SQL_EDIT_BATCHMNG_S, mdcRoom), null);
        }

        /// <summary>
        /// 药品信息导出到Excel
        /// </summary>
        /// <returns></returns>
        public DataTable ToMdcRoomExcel(string where )
        {
           
            // where is placed after the join unchanged, so it must be empty or begin with WHERE. A
            // column that exists in both tables, such as ID, has to carry its MdcChsRoom or
            // MdcChsBatch prefix inside it.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_TO_EXCEL, where), null);
        }

        /// <summary>
        /// 查询条件下未定价药品的信息,按药品分类
        /// </summary>
        /// <param name="typeCode">药品分类编码</param>
        /// <param name="where">查询条件语句,以'and'开头</param>
        /// <returns></returns>
        public DataTable GetNoOutPrice(string typeCode, string where)
        {
            // Prefixes the fixed test so the template's WHERE always starts with a condition. For
            // example, 'and MinStorage>5' becomes 'OutPrice=0 and MinStorage>5', which lands in
            // 'where OutPrice=0 and MinStorage>5 and IsUnSell=false and TypeCode=@TypeCode'. A
            // null where gives the same result as an empty one, since concatenating null adds
            // nothing.
            if (where == "")
                where = "OutPrice=0 ";
            else
                where = "OutPrice=0 " + where;
            // @TypeCode is the only parameter and binds to the last placeholder in
            // SQL_SELECT_CASE_TYPE.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param.Value = typeCode;
            OleDbParameter[] prams = { param };
            // Rows are batches, not drugs, so the same drug can appear once for each unpriced
            // batch.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_CASE_TYPE, where), prams);
        }

        /// <summary>
        /// 查询条件下未定价药品的信息
        /// </summary>
        /// <param name="where">查询条件语句,以'and'开头</param>
        /// <returns></returns>
        public DataTable GetNoOutPrice(string where)
        {
            // Uses the same prefixing as the typed overload. With an empty where, the final
            // condition is 'OutPrice=0 and IsUnSell=false'.
            if (where == "")
                where = "OutPrice=0 ";
            else
                where = "OutPrice=0 " + where;
            // No parameters are needed because SQL_SELECT_CASE_ALL has no placeholders.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_CASE_ALL, where), null);
            
        }


        /// <summary>
        /// 查询条件下未设置积分基数的药品的信息,按药品分类
        /// </summary>
        /// <param name="typeCode">药品分类编码</param>
        /// <param name="where">查询条件语句,以'and'开头</param>
        /// <returns></returns>
        public DataTable GetNoFraction(string typeCode, string where)
        {
            // Builds the leading condition FractionBase=0 and then appends the caller's 'and'
            // fragment. FractionBase is a drug column, so every batch row of a qualifying drug is
            // returned.
            if (where == "")
                where = "FractionBase=0 ";
            else
                where = "FractionBase=0 " + where;
            // typeCode binds to the single @TypeCode placeholder at the end of
            // SQL_SELECT_CASE_TYPE.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param.Value = typeCode;
            OleDbParameter[] prams = { param };
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_CASE_TYPE, where), prams);
        }

        /// <summary>
        /// 查询条件下未设置积分基数的药品的信息
        /// </summary>
        /// <param name="where">查询条件语句,以'and'开头</param>
        /// <returns></returns>
        public DataTable GetNoFraction(string where)
        {
            // Untyped variant with the same FractionBase=0 prefix, run against
            // SQL_SELECT_CASE_ALL.
            if (where == "")
                where = "FractionBase=0 ";
            else
                where = "FractionBase=0 " + where;          
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_CASE_ALL, where), null);
            
        }
        /// <summary>
        /// 查询条件下未设置库存上下限药品的信息,按药品分类
        /// </summary>
        /// <param name="typeCode">药品分类编码</param>
        /// <param name="where">查询条件语句,以'and'开头</param>
        /// <returns></returns>
        public DataTable GetNoStorageRange(string typeCode, string where)
        {

            // The OR is wrapped in parentheses so that the caller's 'and' fragment and the
            // template's trailing 'and' tests apply to both alternatives. Without them,
            // 'MinStorage=0 or MaxStorage=0 and ...' would attach the later conditions only to
            // MaxStorage=0, because AND binds tighter than OR.
            if (where == "")
                where = "(MinStorage=0 or MaxStorage=0) ";
            else
                where = "(MinStorage=0 or MaxStorage=0) " + where;
            // typeCode binds to @TypeCode, and one row is returned per batch of each matching
            // drug.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param.Value = typeCode;
            OleDbParameter[] prams = { param };
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_CASE_TYPE, where), prams);
        }
        /// <summary>
        /// 查询条件下未设置库存上下限药品的信息
        /// </summary>
        /// <param name="where">查询条件语句,以'and'开头</param>
        /// <returns></returns>
        public DataTable GetNoStorageRange(string where)
        {
            // Uses the same parenthesised range test for the untyped query. A drug with MinStorage
            // 0 and MaxStorage 50 qualifies, and so does one with 10 and 0.
            if (where == "")
                where = "(MinStorage=0 or MaxStorage=0) ";
            else
                where = "(MinStorage=0 or MaxStorage=0) " + where;
            // Runs against the batch-level view with no parameters, so stopped drugs are excluded
            // by the template itself.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_CASE_ALL, where), null);
        }

        /// <summary>
        /// 查询条件下停用药品的信息,按药品分类
        /// </summary>
        /// <param name="typeCode">药品分类编码</param>
        /// <param name="where">查询条件语句,以'and'开头</param>
        /// <returns></returns>
        public DataTable GetUnSell(string typeCode, string where)
        {
           
            // Unlike the GetNo* methods, no condition is prefixed, because SQL_SELECT_UNSELL_TYPE
            // already holds IsUnSell=true and the TypeCode test before {0}. where should therefore
            // be empty or start with 'and'.
            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param.Value = typeCode;
            OleDbParameter[] prams = { param };
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_UNSELL_TYPE, where), prams);
        }

        /// <summary>
        /// 查询条件下停用药品的信息
        /// </summary>
        /// <param name="where">查询条件语句,以'and'开头</param>
        /// <returns></returns>
        public DataTable GetUnSell(string where)
        {           
            // where follows 'where IsUnSell=true', so an empty string lists every stopped drug.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_UNSELL, where), null);
        }



      /// <summary>
      /// 获取指定前缀对应表中最大的药品ID
      /// </summary>
      /// <param name="preHead"></param>
      /// <returns></returns>
        public DataTable GetMaxID(string preHead)
        {
            // The prefix plus % restricts Max to IDs starting with preHead, so 'AB' becomes 'AB%'.
            // The result is always a one-row table, and its MaxID is DBNull when no ID has that
            // prefix, rather than the table being empty.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar);
            paramID.Value = preHead + "%";
            OleDbParameter[] prams = { paramID };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAXID, prams);
        }
        
      

        /// <summary>
        /// 药房销售用的批次药品信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetSell(string barCode)
        {


            // barCode is bound to @ID for an exact match on MdcChsRoom.ID. The row's batch columns
            // describe the oldest batch, while [Count] covers all batches.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            paramID.Value = barCode;          
            OleDbParameter[] prams = { paramID };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_SELL, prams);
        }


        /// <summary>
        /// Returns the single batch of barCode received on inDate, joined to its drug details. The
        /// parameters are added ID first, then date, matching the placeholder order of
        /// SQL_SELECT_BATCH_SELL.
        /// </summary>
        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {


            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            paramID.Value = barCode;
            // The date is bound as OleDbType.DBDate and compared for equality with InStorageDate.
            OleDbParameter paramInDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInDate.Value = inDate;
            OleDbParameter[] prams = { paramID, paramInDate };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_BATCH_SELL, prams);
        }

        /// <summary>
        /// 计划采购指定分类药房内的所有药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetInPlanRoom(string typeCode)
        {

            // typeCode binds to the single @TypeCode placeholder. Each row's price and supplier
            // reflect the batch with the latest InStorageDate.
            OleDbParameter paramTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paramTypeCode.Value = typeCode;
            OleDbParameter[] prams = { paramTypeCode };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INPLAN_TYPE, prams);
        }


        /// <summary>
        /// 计划采购药房内的所有药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetInPlanRoom()
        {
            // Returns every non-stopped drug whose ID does not end in an asterisk, with the latest
            // batch's price and supplier and the total stock over all batches.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INPLAN, null);
        }


        /// <summary>
        /// 药品房基本信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsRoom(string  where)
        {
            // The stored seconds value from the MdcChsRoomTime setting is handed to
            // SQLHelper.SetOpenDBTime before the query runs.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.MdcChsRoomTime);

            // The elapsed wall-clock time is measured around the ExecuteDataTable call alone.
            DateTime d1 = DateTime.Now;           
            DataTable dt = SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_ALL,where), null);            
            TimeSpan d2 = DateTime.Now - d1;
            // Convert.ToInt32 rounds the seconds to the nearest integer, sending halves to the
            // even neighbour: 2.4 s gives 2, 2.5 s gives 2 and 3.5 s gives 4.
            int ts = Convert.ToInt32(d2.TotalSeconds);
            // The setting is rewritten when it is below the measured time or more than one second
            // above it. With a stored 5 and a measured 2, 5 > 3 triggers an update to 2; with a
            // stored 3 and a measured 2, neither test holds and the setting stays. The
            // non-short-circuit | evaluates both comparisons, which has no side effects here.
            if (Properties.Settings.Default.MdcChsRoomTime < ts | Properties.Settings.Default.MdcChsRoomTime > ts + 1)
            {
                // Save persists the new value in the application settings, and the value is then
                // passed to SetOpenDBTime again.
                Properties.Settings.Default.MdcChsRoomTime = ts;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.MdcChsRoomTime);
            }
            return dt;
        }

        /// <summary>
        /// Searches with one text used as a prefix for both ChsCode and Name, so 'am' becomes 'am%'
        /// in both parameters and a drug matches if either column starts with it. Two separate
        /// parameters are needed because OleDb binds by position and the query has two
        /// placeholders.
        /// </summary>
        public DataTable GetMdcChsRoomByChsCode(string  chsCode)
        {
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            paramChsCode.Value = chsCode + "%";
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar);
            paramName.Value = chsCode + "%";
            OleDbParameter[] prams = { paramChsCode, paramName };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHSCODE, prams);
        }


        /// <summary>
        /// 根据药品分类获取所有药品信息
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public DataTable GetMdcChsRoom(string typeCode, string where)
        {
            // Applies the stored open time like the single-argument overload, but does not measure
            // the query or update the setting.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.MdcChsRoomTime);

            OleDbParameter param = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param.Value = typeCode;
            OleDbParameter[] prams = { param };
            // where is placed after the TypeCode test, so it must be empty or begin with 'and'.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_ITEM, where), prams);
        }

        /// <summary>
        /// Builds the six values for SQL_EDIT_BATCHMNG in its placeholder order: FractionBase,
        /// Discount, MinStorage, MaxStorage, IsFraction, IsDiscount. The parameter names do not
        /// decide binding; only the array order does.
        /// </summary>
        private OleDbParameter[] GetParamBatchMng(MdcChsRoom mdcRoom)
        {
            OleDbParameter paramMinStorage = new OleDbParameter("@MinStorage", OleDbType.Integer);
            paramMinStorage.Value = mdcRoom.MinStorage;
            OleDbParameter paramMaxStorage = new OleDbParameter("@MaxStorage", OleDbType.Integer);
            paramMaxStorage.Value = mdcRoom.MaxStorage;
            OleDbParameter paramIsFraction = new OleDbParameter("@IsFraction", OleDbType.Boolean);
            paramIsFraction.Value = mdcRoom.IsFraction;
            OleDbParameter paramIsDiscount = new OleDbParameter("@IsDiscount", OleDbType.Boolean);
            paramIsDiscount.Value = mdcRoom.IsDiscount;
          
            // FractionBase is sent as a single-precision float, and Discount below as SmallInt,
            // the 16-bit integer type.
            OleDbParameter paramFractionBase = new OleDbParameter("@FractionBase", OleDbType.Single);

            paramFractionBase.Value = mdcRoom.FractionBase;
            OleDbParameter paramDiscount = new OleDbParameter("@Discount", OleDbType.SmallInt);
            paramDiscount.Value = mdcRoom.Discount;

            // The order here must follow the SET list of SQL_EDIT_BATCHMNG; swapping MinStorage
            // and MaxStorage in the array would store each value in the other's column.
            OleDbParameter[] prams = { paramFractionBase, paramDiscount, paramMinStorage, paramMaxStorage, paramIsFraction, paramIsDiscount };
            return prams;
        }

        /// <summary>
        /// Builds the fifteen values shared by Insert and Update. The array order matches both
        /// SQL_INSERT's column list and SQL_EDIT's SET list followed by its WHERE ID, so one array
        /// serves both statements.
        /// </summary>
        private OleDbParameter[] GetParamArr(MdcChsRoom mdcRoom)
        {
            OleDbParameter paramTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paramTypeCode.Value  = mdcRoom.TypeCode ;
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            paramChsCode.Value = mdcRoom.ChsCode;
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paramName.Value = mdcRoom.Name;
            OleDbParameter paramUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            paramUnitCode.Value = mdcRoom.UnitCode;
            OleDbParameter paramStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paramStandards.Value = mdcRoom.Standards;
            OleDbParameter paramProductionAreaCode = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            paramProductionAreaCode.Value = mdcRoom.ProductionAreaCode;
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            paramID.Value = mdcRoom.ID;
            OleDbParameter paramMinStorage = new OleDbParameter("@MinStorage", OleDbType.Integer);
            paramMinStorage.Value = mdcRoom.MinStorage;
            OleDbParameter paramMaxStorage = new OleDbParameter("@MaxStorage", OleDbType.Integer);
            paramMaxStorage.Value = mdcRoom.MaxStorage;
            OleDbParameter paramIsFraction = new OleDbParameter("@IsFraction", OleDbType.Boolean);
            paramIsFraction.Value = mdcRoom.IsFraction;
            OleDbParameter paramIsDiscount = new OleDbParameter("@IsDiscount", OleDbType.Boolean);
            paramIsDiscount.Value = mdcRoom.IsDiscount;
            OleDbParameter paramIsUnSell = new OleDbParameter("@IsUnSell", OleDbType.Boolean);
            paramIsUnSell.Value = mdcRoom.IsUnSell;
            OleDbParameter paramFractionBase = new OleDbParameter("@FractionBase", OleDbType.Single);
            paramFractionBase.Value = mdcRoom.FractionBase;
            OleDbParameter paramDiscount = new OleDbParameter("@Discount", OleDbType.SmallInt);
            paramDiscount.Value = mdcRoom.Discount;
            OleDbParameter paramProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            paramProductionFactoryCode.Value = mdcRoom.ProductionFactoryCode;

            // ID comes last because in SQL_EDIT it is the WHERE placeholder after all SET
            // placeholders, and SQL_INSERT lists the ID column last to match.
            OleDbParameter[] prams = { paramTypeCode, paramChsCode, paramFractionBase, paramDiscount, paramUnitCode, paramStandards, paramProductionAreaCode, paramMinStorage, paramMaxStorage, paramIsFraction,
                                     paramIsDiscount,paramIsUnSell,paramProductionFactoryCode,paramName,paramID};
            return prams;
        }
      
        /// <summary>
        ///     药品房插入
        /// </summary>
        public int Insert(MdcChsRoom mdcRoom)
        {
            // Returns the affected-row count from SQLHelper. The ID is taken from mdcRoom and is
            // not generated here.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcRoom));
        }

        /// <summary>
        ///     药品房修改
        /// </summary>
        public int Update(MdcChsRoom mdcRoom)
        {

            // Overwrites every editable column of the row whose ID equals mdcRoom.ID; the returned
            // count is 0 when no row has that ID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcRoom));
        }

        /// <summary>
        ///     药品房基本信息修改
        /// </summary>
        public int UpdateInfo(MdcChsRoom mdcRoom)
        {
                  
            // Builds its own eight parameters instead of calling GetParamArr, because
            // SQL_EDIT_INFO has fewer placeholders. Passing the fifteen-value array would shift
            // values into the wrong columns.
            OleDbParameter paramTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paramTypeCode.Value = mdcRoom.TypeCode;
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            paramChsCode.Value = mdcRoom.ChsCode;
            OleDbParameter paramUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            paramUnitCode.Value = mdcRoom.UnitCode;
            OleDbParameter paramStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paramStandards.Value = mdcRoom.Standards;
            OleDbParameter paramProductionAreaCode = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            paramProductionAreaCode.Value = mdcRoom.ProductionAreaCode;
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paramName.Value = mdcRoom.Name;
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            paramID.Value = mdcRoom.ID;
            OleDbParameter paramProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            paramProductionFactoryCode.Value = mdcRoom.ProductionFactoryCode;

            // The seven SET values are listed in statement order, then ID for the WHERE test.
            OleDbParameter[] prams = {paramTypeCode, paramChsCode,  paramUnitCode, paramStandards, paramProductionAreaCode,paramProductionFactoryCode,paramName,paramID};
            
            // Returns the number of rows changed; stock limits, flags, FractionBase and Discount
            // keep their stored values.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_INFO, prams);

        }

        /// <summary>
        /// 根据国际码删除药品基本信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public int Delete(string barCode )
        {

            // barCode is matched exactly against MdcChsRoom.ID, and the return is 0 when no drug
            // has that ID.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            paramID.Value = barCode;

            OleDbParameter[] prams = {  paramID };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, prams);
        }

        /// <summary>
        /// 删除所有药品
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Empties MdcChsRoom entirely and returns how many rows were removed; no parameters
            // are needed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }

        /// <summary>
        /// 根据条码获取药品信息
        /// </summary>
        /// <param name="barCode">药品国际码</param>
        /// <returns></returns>
        public DataTable GetMdcChsRoomByCode(string barCode)
        {
            // Exact ID lookup that, unlike GetInStorageByID, also returns stopped drugs and IDs
            // ending in an asterisk.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 30);        
            paramID.Value=barCode ;                  
            OleDbParameter[] prams =  {  paramID };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CODE,prams);
        
        }

        /// <summary>
        ///     获取少量药品行数
        /// </summary>
        public DataTable GetZLittleMdcCount()
        {
            // Returns one row whose ZLittleMdc column counts the drugs GetZLittleMdc would list.
            return SQLHelper.ExecuteDataTable(SQL_LITTLEMDC, null);
        }

        /// <summary>
        ///     获取指定药房待入库行数
        /// </summary>
        public DataTable GetZNotInStorageCount()
        {
            // Returns one row with ZNotInStorage, the number of vouchers GetZNotInStorage would
            // list.
            return SQLHelper.ExecuteDataTable(SQL_NOT_INSTORAGE, null);
        }


        /// <summary>
        ///     获取无定价药品行数
        /// </summary>
        public DataTable GetZNoPriceCount()
        {
            // Returns one row with ZNoPrice, which counts unpriced batch rows rather than distinct
            // drugs.
            return SQLHelper.ExecuteDataTable(SQL_NOPRICE, null);
        }

        /// <summary>
        ///     获取无库存上下限药品
        /// </summary>
        public DataTable GetZNoMinStorageCount()
        {
            // Returns one row with ZNoMinStorage; only MinStorage is tested, not MaxStorage.
            return SQLHelper.ExecuteDataTable(SQL_NOMIN, null);
        }


        /// <summary>
        ///     获获取指定药房所有停用的药品行数
        /// </summary>
        public DataTable GetStopCount()
        {
            // Returns one row with ZStop, the number of drugs flagged IsUnSell true.
            return SQLHelper.ExecuteDataTable(SQL_STOP, null);
        }

       

        /// <summary>
        ///     少量药品信息
        /// </summary>
        public DataTable GetZLittleMdc()
        {
            // Returns the detail rows behind GetZLittleMdcCount; [Count] here is the summed stock
            // from the LittleStorage derived table.
            return SQLHelper.ExecuteDataTable(SQL_ZLITTLEMDC, null);
        }


        /// <summary>
        ///     待入库药品基本信息
        /// </summary>
        public DataTable GetZNotInStorage()
        {
            // Returns every column of each voucher with IsIn=0, plus resolved names and a text
            // InStorageDate.
            return SQLHelper.ExecuteDataTable(SQL_ZNOT_INSTORAGE, null);
        }


        /// <summary>
        ///     药品信息
        /// </summary>
        public DataTable GetZNoPrice()
        {
            // Lists each unpriced batch of a sellable drug with its supplier name and its
            // in-storage date as text.
            return SQLHelper.ExecuteDataTable(SQL_ZNO_PRICE, null);
        }
  

        /// <summary>
        ///     无库存上下限药品基本信息
        /// </summary>
        public DataTable GetZNoMinStorage()
        {
            // Lists sellable drugs whose MinStorage is 0, with their names resolved from BaseInfo.
            return SQLHelper.ExecuteDataTable(SQL_ZNOMINSTORAGE, null);
        }


        /// <summary>
        ///     所有停用的药品
        /// </summary>
        public DataTable GetZStop()
        {
            // Lists stopped drugs. The supplier name comes from an unordered top 1 batch, so a
            // drug with several suppliers may show any one of them.
            return SQLHelper.ExecuteDataTable(SQL_ZSTOP, null);
        }
    }
}
