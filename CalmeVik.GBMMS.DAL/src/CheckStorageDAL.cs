/*
 * Reads stock-count data through OleDb: each public method picks one of the constant SELECT texts,
 * fills it with parameters or formatted text, and returns the DataTable that
 * SQLHelper.ExecuteDataTable yields. There are two parallel families: one over MdcRoom, MdcBatch
 * and Retail keyed by BarCode with BaseInfo rows of MdsType 'X', and one over MdcChsRoom,
 * MdcChsBatch and RetailChs keyed by ID with MdsType 'Z'. "Check" texts list Retail or RetailChs
 * rows whose ConsumptionID starts with P, with the negated quantity as CheckCount; "uncheck" texts
 * list items with IsUnSell=0 that have no such row in the range. The whole-range methods time
 * their query and store the rounded seconds in the UnCheckStorageTime or UnCheckChsStorageTime
 * setting, which the other methods pass to SQLHelper.SetOpenDBTime before they run.
 */
using System;
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;
using System.Data;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// Has no fields; the only mutable state its methods touch is Properties.Settings.Default and
    /// the value passed to SQLHelper.SetOpenDBTime. All query texts share one shape. Scalar
    /// subqueries on BaseInfo turn codes into display names by matching Code together with an
    /// MdsType and NodeType pair. Per-item columns such as Location, InStorageDate and
    /// SupplyFactoryCode come from a top 1 subquery over the item's batches ordered by
    /// InStorageDate descending, so the newest batch supplies them.
    /// </summary>
    public class CheckStorageDAL
    {
        private const string SQL_SELECT_BATCH_STORAGE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                               (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory  
                                                               ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,                                                             
                                                               MdcRoom.BarCode,  MdcRoom.Name, 
                                                               MdcRoom.LicenseTitle,  MdcRoom.Standards, 
                                                               MdcRoom.ProductionFactoryCode,  MdcRoom.UnitCode, 
                                                               MdcRoom.TypeCode,  MdcBatch.[Count],  MdcBatch.InStorageDate, 
                                                               MdcBatch.SupplyFactoryCode,  MdcBatch.InPrice, 
                                                               MdcBatch.OutPrice,PriceCode
                                                        FROM  MdcRoom RIGHT OUTER JOIN
                                                               MdcBatch ON  MdcRoom.BarCode =  MdcBatch.BarCode 
                                                        where MdcRoom.BarCode=@BarCode  and MdcBatch.InStorageDate=@InStorageDate
                                                        ORDER BY  MdcBatch.BarCode";
        private const string SQL_SELECT_BATCH_CHS_STORAGE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                               (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                               (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea                                                                                                          
                                                              ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code= MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,                                                     
                                                                   MdcChsRoom.TypeCode,  MdcChsRoom.Name, 
                                                                   MdcChsRoom.Standards,  MdcChsRoom.ProductionAreaCode, 
                                                                   MdcChsRoom.UnitCode,  MdcChsBatch.ID,  MdcChsBatch.InPrice, 
                                                                   MdcChsBatch.OutPrice,  MdcChsBatch.SupplyFactoryCode, 
                                                                   MdcChsBatch.InStorageDate,  MdcChsBatch.[Count],MdcChsBatch.PriceCode
                                                            FROM  MdcChsRoom RIGHT OUTER JOIN
                                                                   MdcChsBatch ON  MdcChsRoom.ID =  MdcChsBatch.ID
                                                             where MdcChsBatch.ID=@ID and MdcChsBatch.InStorageDate=@InStorageDate";

        //************盘点药品库存*************//
        private const string SQL_SELECT_UNCHECK_STORAGE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                             ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                                   ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch  where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                     ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM MdcRoom left join   (select distinct BarCode from  Retail where ConsumptionID like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=Cdate('{1}')) as checked on  MdcRoom.BarCode=checked.BarCode   where MdcRoom.IsUnSell=0 and MdcRoom.BarCode not like '%*' and Checked.BarCode is NULL order by    TypeCode";
        private const string SQL_SELECT_UNCHECK_STORAGE_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                             ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                                  ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum([Count])), 0, sum([Count]) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                     ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM  MdcRoom left join   (select distinct BarCode from  Retail where ConsumptionID like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}')) as checked on  MdcRoom.BarCode=checked.BarCode   where  MdcRoom.IsUnSell=0 and MdcRoom.BarCode not like '%*' and Checked.BarCode is NULL and TypeCode =@TypeCode ";
        private const string SQL_SELECT_UNCHECK_STORAGE_ITEM = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                               ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                               ,(select top 1 PriceCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as PriceCode
                                                       ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                     ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM MdcRoom where IsUnSell=0 and  BarCode = @BarCode";
        private const string SQL_SELECT_CHECK_STORAGE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                    
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       , InPrice, OutPrice 
                                            ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                                    ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode
                                                  ,- Retail.[Count] as CheckCount,   Retail.RetailDate,  Retail.ConsumptionID,  Consumption.Worker
                                              FROM (( Consumption RIGHT OUTER JOIN   Retail ON  Consumption.ID =  Retail.ConsumptionID) LEFT OUTER JOIN
                                               MdcRoom ON  Retail.BarCode =  MdcRoom.BarCode) where IsUnSell=0 and Retail.BarCode not like '%*'  and  Retail.ConsumptionID like 'P%'   and RetailDate>=@StartDate and RetailDate<=@EndDate  order by TypeCode";
        private const string SQL_SELECT_CHECK_STORAGE_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                     
                                                       ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       , InPrice, OutPrice 
                                                   ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                             ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                               ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode
                                                  ,- Retail.[Count] as CheckCount,   Retail.RetailDate,  Retail.ConsumptionID,  Consumption.Worker
                                              FROM (( Consumption RIGHT OUTER JOIN   Retail ON  Consumption.ID =  Retail.ConsumptionID) LEFT OUTER JOIN
                                               MdcRoom ON  Retail.BarCode =  MdcRoom.BarCode) where IsUnSell=0 and TypeCode =@TypeCode and Retail.BarCode not like '%*'  and  Retail.ConsumptionID like 'P%'   and RetailDate>=@StartDate and RetailDate<=@EndDate  order by TypeCode";

        //************员工盘点材料库存**************//

        private const string SQL_SELECT_CHS_UNCHECK = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice
                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                         ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        
                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom  left join (select distinct ChsMdcID from  RetailChs where ConsumptionID like 'P%' and RetailDate>=Cdate('{0}') and RetailDate<=Cdate('{1}')) as Checked on MdcChsRoom.ID=Checked.ChsMdcID where IsUnSell=0 and ID not like '%*' and Checked.ChsMdcID is Null  order by TypeCode";
        /// <summary>
        /// Lists MdcChsRoom items that have IsUnSell=0, an ID not ending in *, and a TypeCode equal
        /// to the quoted text at {2}, and that have no RetailChs row with a P-prefixed
        /// ConsumptionID between the cdate bounds {0} and {1}. Unlike the other Chs uncheck texts,
        /// it returns no OutPrice column, and it also has no PriceCode or InStorageDate, so code
        /// reading those columns must not use this table. Count is the sum over all MdcChsBatch
        /// rows of the ID, or 0 when there are none.
        /// </summary>
        private const string SQL_SELECT_CHS_UNCHECK_TYPE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                   ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                           ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom  left join (select distinct ChsMdcID from  RetailChs where ConsumptionID like 'P%' and RetailDate>=Cdate('{0}') and RetailDate<=Cdate('{1}')) as Checked on MdcChsRoom.ID=Checked.ChsMdcID where IsUnSell=0 and ID not like '%*' and Checked.ChsMdcID is Null and TypeCode='{2}' ";
        private const string SQL_SELECT_CHS_UNCHECK_ITEM = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                    ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                          ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode
                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                         
                                                      ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate                                                     
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice                                                     
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom where IsUnSell=0  and ID =@ID  order by TypeCode";
        private const string SQL_SELECT_CHS_CHECK_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                       , InPrice, OutPrice 
                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                         ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count],- RetailChs.[Count] as CheckCount
                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage , Consumption.Worker, RetailChs.RetailDate                                                 
                                                      FROM (( Consumption RIGHT OUTER JOIN  RetailChs ON   Consumption.ID =  RetailChs.ConsumptionID) LEFT OUTER JOIN  MdcChsRoom ON  RetailChs.ChsMdcID =  MdcChsRoom.ID)
                                                      where IsUnSell=0 and TypeCode =@TypeCode and RetailChs.ChsMdcID not like '%*'  and  RetailChs.ConsumptionID like 'P%'   and RetailDate>=@StartDate and RetailDate<=@EndDate  order by TypeCode";
        private const string SQL_SELECT_CHS_CHECK = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      , InPrice, OutPrice 
                                                    ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                          ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count],- RetailChs.[Count] as CheckCount
                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage , Consumption.Worker, RetailChs.RetailDate                                            
                                                      FROM (( Consumption RIGHT OUTER JOIN  RetailChs ON   Consumption.ID =  RetailChs.ConsumptionID) LEFT OUTER JOIN  MdcChsRoom ON  RetailChs.ChsMdcID =  MdcChsRoom.ID)
                                                      where IsUnSell=0  and RetailChs.ChsMdcID not like '%*'  and  RetailChs.ConsumptionID like 'P%'   and RetailDate>=@StartDate and RetailDate<=@EndDate  order by TypeCode";


        //************查询员工盘点材料库存**************//
        private const string SQL_FIND_CHECK_STORAGE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                     
                                                     ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                         ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       , InPrice, OutPrice 
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode
                                                  ,- Retail.[Count] as CheckCount,   Retail.RetailDate,  Retail.ConsumptionID as ID,  Consumption.Worker
                                              FROM (( Consumption RIGHT OUTER JOIN   Retail ON  Consumption.ID =  Retail.ConsumptionID )LEFT OUTER JOIN
                                               MdcRoom ON  Retail.BarCode =  MdcRoom.BarCode) where IsUnSell=0 and Retail.BarCode not like '%*'  and  Retail.ConsumptionID like 'P%'   {0}  order by TypeCode";
        /// <summary>
        /// Fixed part of the RetailChs listing, with no date bound. {0} takes raw SQL placed after
        /// ConsumptionID like 'P%' and before ORDER BY, so the fragment must be empty or begin with
        /// a connector such as and. Besides MdcChsRoom.ID, it returns RetailChs.ConsumptionID under
        /// its own name.
        /// </summary>
        private const string SQL_FIND_CHS_CHECK = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                       , InPrice, OutPrice 
                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                         ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count],- RetailChs.[Count] as CheckCount
                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage , Consumption.Worker, RetailChs.RetailDate,RetailChs.ConsumptionID                                            
                                                      FROM (( Consumption RIGHT OUTER JOIN  RetailChs ON   Consumption.ID =  RetailChs.ConsumptionID )LEFT OUTER JOIN  MdcChsRoom ON  RetailChs.ChsMdcID =  MdcChsRoom.ID)
                                                      where IsUnSell=0  and RetailChs.ChsMdcID not like '%*'  and  RetailChs.ConsumptionID like 'P%'   {0}  order by TypeCode";
        private const string SQL_SELECT_CHS_CHECK_ID = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                      , InPrice, OutPrice 
                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                         ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count],- RetailChs.[Count] as CheckCount
                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage , Consumption.Worker, RetailChs.RetailDate                                            
                                                      FROM (( Consumption RIGHT OUTER JOIN  RetailChs ON   Consumption.ID =  RetailChs.ConsumptionID) LEFT OUTER JOIN  MdcChsRoom ON  RetailChs.ChsMdcID =  MdcChsRoom.ID)
                                                      where IsUnSell=0  and RetailChs.ChsMdcID not like '%*'  and  RetailChs.ConsumptionID like 'P%'  and RetailChs.ChsMdcID ='{0}'  and RetailDate>=@StartDate and RetailDate<=@EndDate  order by TypeCode";
        /// <summary>
        /// RetailChs listing for items whose ChsCode begins with the text at {0}: code ab matches
        /// ChsCode abc but not cab. Rows sort by the length of Name and then by Name, so names Abc,
        /// B and Ab come out as B, Ab, Abc. With an empty code the pattern is % alone, and every
        /// non-null ChsCode matches.
        /// </summary>
        private const string SQL_SELECT_CHS_CHECK_CODE = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                       , InPrice, OutPrice 
                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                         ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count],- RetailChs.[Count] as CheckCount
                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage , Consumption.Worker, RetailChs.RetailDate                                            
                                                      FROM (( Consumption RIGHT OUTER JOIN  RetailChs ON   Consumption.ID =  RetailChs.ConsumptionID) LEFT OUTER JOIN  MdcChsRoom ON  RetailChs.ChsMdcID =  MdcChsRoom.ID)
                                                      where IsUnSell=0  and RetailChs.ChsMdcID not like '%*' and ChsCode like '{0}%'  and  RetailChs.ConsumptionID like 'P%'  and RetailDate>=@StartDate and RetailDate<=@EndDate order by     len(Name),Name";
        /// <summary>
        /// Uncheck test for a single MdcChsRoom ID given at {2}, with the range as cdate text at
        /// {0} and {1}. The text has no parameter placeholders, which is why
        /// GetUnCheckChsStorageByID passes null. An ID that has a P-prefixed RetailChs row in the
        /// range yields an empty table.
        /// </summary>
        private const string SQL_SELECT_CHS_UNCHECK_ID = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                         ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom  left join (select distinct ChsMdcID from  RetailChs where ConsumptionID like 'P%' and RetailDate>=Cdate('{0}') and RetailDate<=Cdate('{1}')) as Checked on MdcChsRoom.ID=Checked.ChsMdcID where IsUnSell=0 and ID not like '%*' and Checked.ChsMdcID is Null and ID='{2}' ";
        /// <summary>
        /// Uncheck list for items whose ChsCode begins with {2}, sorted by Name length and then by
        /// Name. Like the ID variant, it takes every value as formatted text, so it carries no
        /// parameter placeholders.
        /// </summary>
        private const string SQL_SELECT_CHS_UNCHECK_CODE = @"SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea
                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location
                                                         ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]
                                                     ,ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage
                                              FROM MdcChsRoom  left join (select distinct ChsMdcID from  RetailChs where ConsumptionID like 'P%' and RetailDate>=Cdate('{0}') and RetailDate<=Cdate('{1}')) as Checked on MdcChsRoom.ID=Checked.ChsMdcID where IsUnSell=0 and ID not like '%*' and Checked.ChsMdcID is Null and ChsCode like '{2}%'order by     len(Name),Name";


        private const string SQL_SELECT_UNCHECK_STORAGE_BARCODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                         ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                     ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM MdcRoom left join   (select distinct BarCode from  Retail where ConsumptionID like 'P%' and RetailDate>=@StartDate and RetailDate<=@EndDate) as checked on  MdcRoom.BarCode=checked.BarCode   where  MdcRoom.IsUnSell=0 and MdcRoom.BarCode not like '%*' and Checked.BarCode is NULL and  MdcRoom.BarCode='{0}' ";
        /// <summary>
        /// Like the BarCode variant, but matches items whose ChsCode or IDCode begins with {0}.
        /// That placeholder appears twice and both copies are filled from the single format
        /// argument. An item qualifies if either column matches; rows sort by Name length, then
        /// Name.
        /// </summary>
        private const string SQL_SELECT_UNCHECK_STORAGE_CODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                         ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                     ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM    MdcRoom left join   (select distinct BarCode from  Retail where ConsumptionID like 'P%' and RetailDate>=@StartDate and RetailDate<=@EndDate) as checked on  MdcRoom.BarCode=checked.BarCode   where  MdcRoom.IsUnSell=0 and MdcRoom.BarCode not like '%*' and Checked.BarCode is NULL and  (ChsCode like '{0}%' or IDCode  like '{0}%')   order by     len(Name),Name";

        private const string SQL_SELECT_CHECK_BARCODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      , InPrice, OutPrice 
                                                     ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                         ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                      ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode
                                                  ,- Retail.[Count] as CheckCount,   Retail.RetailDate,  Retail.ConsumptionID,  Consumption.Worker
                                              FROM (( Consumption RIGHT OUTER JOIN   Retail ON  Consumption.ID =  Retail.ConsumptionID) LEFT OUTER JOIN
                                               MdcRoom ON  Retail.BarCode =  MdcRoom.BarCode )where IsUnSell=0 and Retail.BarCode not like '%*' and MdcRoom.BarCode='{0}'   and  Retail.ConsumptionID like 'P%'   and RetailDate>=@StartDate and RetailDate<=@EndDate  ";
        /// <summary>
        /// Retail listing for items whose ChsCode or IDCode starts with {0}, inside the two date
        /// parameters, sorted by Name length and then by Name, so shorter names come first.
        /// </summary>
        private const string SQL_SELECT_CHECK_CODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                     
                                                     ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as Location
                                                         ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       , InPrice, OutPrice 
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode
                                                  ,- Retail.[Count] as CheckCount,   Retail.RetailDate,  Retail.ConsumptionID,  Consumption.Worker
                                              FROM (( Consumption RIGHT OUTER JOIN   Retail ON  Consumption.ID =  Retail.ConsumptionID) LEFT OUTER JOIN
                                               MdcRoom ON  Retail.BarCode =  MdcRoom.BarCode) where IsUnSell=0 and Retail.BarCode not like '%*' and ( ChsCode like '{0}%' or IDCode  like '{0}%')    and  Retail.ConsumptionID like 'P%'   and RetailDate>=@StartDate and RetailDate<=@EndDate  order by     len(Name),Name";


        /// <summary>
        /// Doubles every single quote so the value stays inside the quoted literal it is formatted
        /// into: a'b becomes a''b, which the query reads back as a'b. Wildcard characters such as %
        /// are left as typed, so inside a like pattern they still act as wildcards.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // A null value stays null, and string.Format then inserts an empty string, so a
            // pattern like '{0}%' becomes like '%' and an exact test compares with an empty
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the item row for barCode only when it has no P-prefixed Retail row between
        /// startDate and endDate. The dates are bound as parameters and the BarCode is escaped into
        /// the text, so an empty table means the item is unknown, excluded, or already present in
        /// the range.
        /// </summary>
        public DataTable GetUnCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            // OleDbType.DBDate holds year, month and day, so each bound travels as a calendar
            // date.
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            // The array order must match the placeholders in the text, @StartDate then @EndDate,
            // since OleDb binds parameters by position.
            OleDbParameter[] prams = { param1, param2 };
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_UNCHECK_STORAGE_BARCODE, EscapeSql(barCode)), prams);
        }
        /// <summary>
        /// Code-prefix version of the uncheck lookup. An empty or null code expands to like '%' on
        /// both ChsCode and IDCode, so every qualifying item with at least one of those columns
        /// non-null is listed, sorted by Name length and then Name.
        /// </summary>
        public DataTable GetUnCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            OleDbParameter[] prams = { param1, param2 };
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_UNCHECK_STORAGE_CODE, EscapeSql(code)), prams);
        }
        /// <summary>
        /// Lists RetailChs rows for one ChsMdcID in the range. The id is escaped into quotes, and
        /// the two dates are bound in placeholder order.
        /// </summary>
        public DataTable GetCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            OleDbParameter[] prams = { param1, param2 };
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHS_CHECK_ID, EscapeSql(id)), prams);
        }
        /// <summary>
        /// Lists RetailChs rows whose item's ChsCode starts with code, ordered by Name length and
        /// then by Name, with the dates bound as parameters.
        /// </summary>
        public DataTable GetCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            OleDbParameter[] prams = { param1, param2 };
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHS_CHECK_CODE, EscapeSql(code)), prams);
        }
        /// <summary>
        /// Takes every value as text: both dates become their midnight value printed by
        /// DateTime.ToString in the current culture, and the id is escaped into quotes.
        /// </summary>
        public DataTable GetUnCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            // Passes null for the parameters because this query text holds no placeholders. Cdate
            // in the query must be able to read the date text in the form the current culture
            // prints it.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHS_UNCHECK_ID, startDate.Date.ToString(), endDate.Date.ToString(), EscapeSql(id)), null);
        }
        /// <summary>
        /// Passes the stored UnCheckChsStorageTime to SQLHelper.SetOpenDBTime first, then runs the
        /// ChsCode-prefix uncheck query. This method reads that setting but never updates it.
        /// </summary>
        public DataTable GetUnCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckChsStorageTime);
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            OleDbParameter[] prams = { param1, param2 };
            // Passes null as the parameter list because the formatted text contains no
            // placeholders; the dates reach the query only through {0} and {1}, and the code
            // through {2}.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHS_UNCHECK_CODE, startDate.Date.ToString(), endDate.Date.ToString(), EscapeSql(code)), null);
        }
        /// <summary>
        /// Lists P-prefixed Retail rows for one BarCode in the range, with CheckCount, Worker and
        /// the item's batch columns.
        /// </summary>
        public DataTable GetCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            OleDbParameter[] prams = { param1, param2 };
            // barCode is escaped into {0} while the dates stay bound parameters, @StartDate before
            // @EndDate.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHECK_BARCODE, EscapeSql(barCode)), prams);
        }
        /// <summary>
        /// Lists P-prefixed Retail rows in the range whose item's ChsCode or IDCode starts with
        /// code, with shorter names first.
        /// </summary>
        public DataTable GetCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            OleDbParameter[] prams = { param1, param2 };
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHECK_CODE, EscapeSql(code)), prams);
        }
        /// <summary>
        /// Inserts where unchanged into the Retail listing after the fixed ConsumptionID like 'P%'
        /// test, because it is SQL itself and its quotes must survive. It must be empty or start
        /// with a connector such as and. The fixed text has no date bound, so any range must come
        /// from the fragment. Results carry Retail.ConsumptionID under the alias ID.
        /// </summary>
        public DataTable FindCheckStorage(string where)
        {
            // Passes null parameters because the fixed text has no placeholders, so any values
            // must already be written into the fragment.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_FIND_CHECK_STORAGE, where), null);
        }
        /// <summary>
        /// Same raw-fragment search over RetailChs. Its rows return RetailChs.ConsumptionID under
        /// its own name, next to MdcChsRoom.ID.
        /// </summary>
        public DataTable FindCheckChsStorage(string where)
        {
            return SQLHelper.ExecuteDataTable(string.Format(SQL_FIND_CHS_CHECK, where), null);
        }
        /// <summary>
        /// Lists RetailChs rows of one TypeCode in the range. It applies the stored
        /// UnCheckChsStorageTime but, unlike the all-type overload, never re-measures or saves it.
        /// </summary>
        public DataTable GetCheckChsStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckChsStorageTime);
            // Declared as an 8-character VarChar. It must be first in the array because @TypeCode
            // precedes the dates in the text.
            OleDbParameter param1 = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param1.Value = typeCode;
            OleDbParameter param2 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param2.Value = startDate;
            OleDbParameter param3 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param3.Value = endDate;
            OleDbParameter[] prams = { param1, param2, param3 };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHS_CHECK_TYPE, prams);
        }
        /// <summary>
        /// Runs the all-type RetailChs listing and times it, keeping UnCheckChsStorageTime near the
        /// real run time in whole seconds.
        /// </summary>
        public DataTable GetCheckChsStorage(DateTime startDate, DateTime endDate)
        {
            // The stored value is applied before the run, so this run still uses the previous
            // measurement.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckChsStorageTime);
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            OleDbParameter[] prams = { param1, param2 };
            // Only the ExecuteDataTable call lies inside the measured wall-clock span; building
            // the parameters is outside it.
            DateTime sTime = DateTime.Now;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_CHS_CHECK, prams);
            TimeSpan ts = DateTime.Now - sTime;
            // Convert.ToInt32 rounds to the nearest whole number, with halves going to the even
            // neighbour: 2.5 s gives 2, 3.5 s gives 4, and 3.4 s gives 3.
            int ss = Convert.ToInt32(ts.TotalSeconds);
            // The stored value is kept while it lies in the window from ss to ss+1 and is replaced
            // otherwise. With ss at 3, a stored 3 or 4 is kept, a stored 5 is lowered to 3, and a
            // stored 2 is raised to 3. The single | evaluates both comparisons but gives the same
            // result as ||.
            if (Properties.Settings.Default.UnCheckChsStorageTime < ss | Properties.Settings.Default.UnCheckChsStorageTime > ss + 1)
            {
                // Save persists the new value, so later runs and the other methods that read it
                // start from this figure.
                Properties.Settings.Default.UnCheckChsStorageTime = ss;
                Properties.Settings.Default.Save();
                // Passes the new value to SQLHelper.SetOpenDBTime right away, rather than waiting
                // for the next method that calls it.
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckChsStorageTime);
            }
            return dt;
        }

        /// <summary>
        /// Uncheck list for one TypeCode. The range goes in as cdate text, while TypeCode is bound
        /// as a parameter. The stored UnCheckStorageTime is applied but not updated.
        /// </summary>
        public DataTable GetUnCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckStorageTime);
            OleDbParameter param1 = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param1.Value = typeCode;
            OleDbParameter param2 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param2.Value = startDate;
            OleDbParameter param3 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param3.Value = endDate;
            // Only @TypeCode goes in the array because it is the text's single placeholder; the
            // dates reach the query through {0} and {1}.
            OleDbParameter[] prams = { param1 };
            // .Date cuts both bounds to midnight before printing, so the range runs from the start
            // day's midnight to the end day's midnight.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_UNCHECK_STORAGE_TYPE, startDate.Date.ToString(), endDate.Date.ToString()), prams);
        }
        /// <summary>
        /// Full uncheck list: every MdcRoom item with IsUnSell=0 and a BarCode not ending in * that
        /// has no P-prefixed Retail row between the two dates, sorted by TypeCode, with Count
        /// summed over its batches. The run is timed and updates UnCheckStorageTime.
        /// </summary>
        public DataTable GetUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            // Applies the value measured by the previous full run before this query starts.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckStorageTime);
            DateTime sTime = DateTime.Now;
            // Every value is text in this query, so null is passed for the parameters. The dates
            // are printed by ToString in the current culture and read back by Cdate.
            DataTable dt = SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_UNCHECK_STORAGE, startDate.Date.ToString(), endDate.Date.ToString()), null);
            TimeSpan ts = DateTime.Now - sTime;
            int ss = Convert.ToInt32(ts.TotalSeconds);
            // Uses the same window as the Chs version, applied to UnCheckStorageTime.
            // GetCheckStorage and the typed GetUnCheckStorage also read that setting.
            if (Properties.Settings.Default.UnCheckStorageTime < ss | Properties.Settings.Default.UnCheckStorageTime > ss + 1)
            {
                Properties.Settings.Default.UnCheckStorageTime = ss;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckStorageTime);
            }
            return dt;
        }
        /// <summary>
        /// The id argument ends up at {2}, which is the TypeCode comparison in
        /// SQL_SELECT_CHS_UNCHECK_TYPE, so it selects a type rather than one item. The result has
        /// no OutPrice, PriceCode or InStorageDate column.
        /// </summary>
        public DataTable GetChsUnCheckStorage(string id, DateTime startDate, DateTime endDate)
        {
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckChsStorageTime);
            // Dates are cut to midnight and printed as text; id is escaped because it sits inside
            // quotes.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHS_UNCHECK_TYPE, startDate.Date.ToString(), endDate.Date.ToString(), EscapeSql(id)), null);
        }
        /// <summary>
        /// Full Chs uncheck list, sorted by TypeCode, with each item's newest-batch Location,
        /// prices, SupplyFactoryCode and PriceCode. It is timed like the others and updates
        /// UnCheckChsStorageTime, the same setting the Chs check methods read.
        /// </summary>
        public DataTable GetChsUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckChsStorageTime);
            DateTime sTime = DateTime.Now;
            // Both dates and no parameters: the query text carries no placeholders.
            DataTable dt = SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_CHS_UNCHECK, startDate.Date.ToString(), endDate.Date.ToString()), null);
            TimeSpan ts = DateTime.Now - sTime;
            int ss = Convert.ToInt32(ts.TotalSeconds);
            // Keeps the stored seconds if they fall between ss and ss+1; otherwise it overwrites
            // and saves them.
            if (Properties.Settings.Default.UnCheckChsStorageTime < ss | Properties.Settings.Default.UnCheckChsStorageTime > ss + 1)
            {
                Properties.Settings.Default.UnCheckChsStorageTime = ss;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckChsStorageTime);
            }
            return dt;
        }
        /// <summary>
        /// Single-item lookup by ID with no date range and no RetailChs test. It makes no
        /// SetOpenDBTime call before running.
        /// </summary>
        public DataTable GetChsUnCheckStorage(string id)
        {
            // @ID is declared as a 30-character VarChar and is the query's only placeholder.
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param1.Value = id;
            OleDbParameter[] prams = { param1 };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHS_UNCHECK_ITEM, prams);
        }

        /// <summary>
        /// Retail listing for one TypeCode. The stored UnCheckStorageTime is applied but not
        /// updated.
        /// </summary>
        public DataTable GetCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckStorageTime);
            OleDbParameter param1 = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            param1.Value = typeCode;
            OleDbParameter param2 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param2.Value = startDate;
            OleDbParameter param3 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param3.Value = endDate;
            // The array order mirrors the placeholder order @TypeCode, @StartDate, @EndDate;
            // swapping entries would bind the type code into a date slot.
            OleDbParameter[] prams = { param1, param2, param3 };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHECK_STORAGE_TYPE, prams);
        }
        /// <summary>
        /// All-type Retail listing, timed to update UnCheckStorageTime, so this check listing and
        /// the full uncheck listing share one stored run time.
        /// </summary>
        public DataTable GetCheckStorage(DateTime startDate, DateTime endDate)
        {
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckStorageTime);
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;
            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
            OleDbParameter[] prams = { param1, param2 };
            DateTime sTime = DateTime.Now;
            // Both dates are bound as DBDate parameters; only this call is inside the timing span.
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_CHECK_STORAGE, prams);
            TimeSpan ts = DateTime.Now - sTime;
            int ss = Convert.ToInt32(ts.TotalSeconds);
            // Same window rule as the other timed methods: a stored value outside ss to ss+1 is
            // replaced by ss and saved.
            if (Properties.Settings.Default.UnCheckStorageTime < ss | Properties.Settings.Default.UnCheckStorageTime > ss + 1)
            {
                Properties.Settings.Default.UnCheckStorageTime = ss;
                Properties.Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.UnCheckStorageTime);
            }
            return dt;
        }

        /// <summary>
        /// Looks up one item by BarCode with no Retail or date test, so it returns the item even
        /// after a P-prefixed Retail row exists for it. An unknown BarCode, or one whose IsUnSell
        /// is not 0, gives an empty table.
        /// </summary>
        public DataTable GetUnCheckStorageItem(string barCode)
        {
            // Declared as a 30-character VarChar; it is the only placeholder in
            // SQL_SELECT_UNCHECK_STORAGE_ITEM.
            OleDbParameter param1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            param1.Value = barCode;
            OleDbParameter[] prams = { param1 };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNCHECK_STORAGE_ITEM, prams);
        }

        /// <summary>
        /// Fetches the MdcBatch rows of one BarCode received on inStorageDate. The match is
        /// equality, so a stored InStorageDate must equal the bound value exactly.
        /// </summary>
        public DataTable GetCheckBatchStorageItem(string barCode, DateTime inStorageDate)
        {
            OleDbParameter param1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            param1.Value = barCode;
            OleDbParameter param2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param2.Value = inStorageDate;
            // BarCode first, then the date, matching the order of the placeholders in
            // SQL_SELECT_BATCH_STORAGE.
            OleDbParameter[] prams = { param1, param2 };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_BATCH_STORAGE, prams);
        }

        /// <summary>
        /// Chs counterpart keyed by ID. A matching batch whose ID has no MdcChsRoom row is still
        /// returned, with null room columns.
        /// </summary>
        public DataTable GetCheckBatchChsStorageItem(string id, DateTime inStorageDate)
        {
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            param1.Value = id;
            OleDbParameter param2 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param2.Value = inStorageDate;
            // ID first, then the date, as they appear in SQL_SELECT_BATCH_CHS_STORAGE.
            OleDbParameter[] prams = { param1, param2 };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_BATCH_CHS_STORAGE, prams);
        }
    }
}
