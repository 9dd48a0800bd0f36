/*
 * Reads and writes medicine maintenance records in the MdcMaintenance table, and reports which
 * items in MdcRoom were or were not maintained within a date window. Every public method takes the
 * same path: it builds OleDbParameter objects from its arguments, passes one of the SQL constants
 * and the parameter array to SQLHelper, and returns either the resulting DataTable or the count
 * that SQLHelper reports. The class keeps no instance state, since its only fields are constants,
 * so one instance can serve any number of calls. The lookup queries add names from BaseInfo and
 * figures from the item's newest MdcBatch row to each item. The three temp-table methods work as a
 * sequence: backup, then restore, then drop.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// Data access for maintenance records. Apart from the backup, restore and drop sequence, its
    /// methods are independent of one another. The OLE DB provider binds parameters by position,
    /// not by name, so in every method the array order must follow the order in which the @
    /// placeholders appear in the SQL text.
    /// </summary>
    public class MdcMaintenanceDAL
    {
        #region SQL
        /// <summary>
        /// The column list and the VALUES list share one order and both end with ID, so the array
        /// from GetParamArr binds straight through. Memo is bracketed here, as it is in every
        /// statement in this class.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO MdcMaintenance(MaintenancePerson,MaintenanceCount,MaintenanceInfo,[Memo],BarCode,  InStorageDate,MaintenanceDate,ID)\r\n                                                                VALUES(@MaintenancePerson,@MaintenanceCount,@MaintenanceInfo,@Memo,@BarCode,  @InStorageDate,@MaintenanceDate,@ID)";
        /// <summary>
        /// Sets every column except ID and selects the row by ID in the WHERE clause. Because ID is
        /// the last placeholder, the same eight-element array that serves SQL_INSERT lines up here
        /// too. An ID that matches no row leaves the table unchanged.
        /// </summary>
        private const string SQL_UPDATE = "UPDATE  MdcMaintenance SET MaintenancePerson=@MaintenancePerson,MaintenanceCount=@MaintenanceCount,MaintenanceInfo=@MaintenanceInfo,[Memo]=@Memo , BarCode=@BarCode , InStorageDate=@InStorageDate , MaintenanceDate =@MaintenanceDate where ID=@ID";
        /// <summary>
        /// Returns all columns of the record with the given ID. An empty result table means there
        /// is no such record.
        /// </summary>
        private const string SQL_SELECT = "select * from MdcMaintenance where ID=@ID ";
        /// <summary>
        /// Has no WHERE clause, so it removes every row of MdcMaintenance.
        /// </summary>
        private const string SQL_DELETE = "delete from  MdcMaintenance ";

        /// <summary>
        /// Creates TempMdcMaintenance with SELECT INTO and fills it with each maintenance record
        /// whose BarCode and InStorageDate both match some MdcBatch row. DISTINCT collapses the
        /// repeats the join would otherwise produce. For example, a record that matches two batch
        /// rows is still copied once.
        /// </summary>
        private const string SQL_BACKUP_CONPPAY = "SELECT distinct MdcMaintenance.* into TempMdcMaintenance  FROM  MdcMaintenance ,MdcBatch where   MdcMaintenance.BarCode= MdcBatch.BarCode and  MdcMaintenance.InStorageDate= MdcBatch.InStorageDate ";
        /// <summary>
        /// Appends every row of TempMdcMaintenance back into MdcMaintenance. SELECT * works here
        /// because SQL_BACKUP_CONPPAY built the temp table from MdcMaintenance.*, so the column
        /// order is the same.
        /// </summary>
        private const string SQL_RESTORE_CONPPAY = "insert   into MdcMaintenance   select *  from TempMdcMaintenance";
        /// <summary>
        /// Removes the temp table so that the next SQL_BACKUP_CONPPAY can create it again.
        /// </summary>
        private const string SQL_DROP_CONPPAY = "drop table TempMdcMaintenance";

        private const string SQL_SELECT_UNMAINRENANCE_BARCODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch  where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                      ,(SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm 
                                                       ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber  
                                                      ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as Location  
                                                     ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM MdcRoom left join   (select distinct BarCode from  MdcMaintenance where MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate) as checked on  MdcRoom.BarCode=checked.BarCode   where MdcRoom.IsUnSell=0 and MdcRoom.BarCode=@BarCode and MdcRoom.BarCode not like '%*' and Checked.BarCode is NULL order by    TypeCode,MdcRoom.BarCode";

        /// <summary>
        /// Uses the same columns and anti-join as SQL_SELECT_UNMAINRENANCE_BARCODE, but an item
        /// qualifies when either ChsCode or IDCode matches a LIKE pattern. Ordering by len(Name)
        /// and then Name puts shorter names first, so a two-character name comes before a
        /// five-character one whatever their letters. EffectiveDate is returned as text by cstr, or
        /// as an empty string when format() of it equals the date literal written in the query.
        /// </summary>
        private const string SQL_SELECT_UNMAINRENANCE_CHSCODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch  where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                     ,(SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm 
                                                       ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber  
                                                      ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as Location  
                                                      ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM MdcRoom left join   (select distinct BarCode from  MdcMaintenance where MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate) as checked on  MdcRoom.BarCode=checked.BarCode   where MdcRoom.IsUnSell=0 and (MdcRoom.ChsCode like @ChsCode or IDCode  like @IDCode)  and MdcRoom.BarCode not like '%*' and Checked.BarCode is NULL order by     len(Name),Name,MdcRoom.BarCode";

        private const string SQL_SELECT_MAINRENANCE_STORAGE_BARCODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                    
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode                                                  
                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],MdcMaintenance.ID as MaintenanceID
                                                    FROM MdcMaintenance LEFT OUTER JOIN
                                               MdcRoom ON  MdcMaintenance.BarCode =  MdcRoom.BarCode where IsUnSell=0 and MdcMaintenance.BarCode not like '%*'  and   MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate  and MdcRoom.BarCode=@BarCode order by TypeCode";

        private const string SQL_SELECT_MAINRENANCE_STORAGE_CHSCODE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                    
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode                                                  
                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],MdcMaintenance.ID as MaintenanceID
                                                    FROM MdcMaintenance LEFT OUTER JOIN
                                               MdcRoom ON  MdcMaintenance.BarCode =  MdcRoom.BarCode where IsUnSell=0 and MdcMaintenance.BarCode not like '%*'  and   MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate  and (MdcRoom.ChsCode like @ChsCode or IDCode  like @IDCode)  order by     len(Name),Name";


        private const string SQL_SELECT_UNMAINRENANCE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch  where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                      ,(SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm 
                                                       ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber  
                                                      ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as Location  
                                                     ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM MdcRoom left join   (select distinct BarCode from  MdcMaintenance where MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate) as checked on  MdcRoom.BarCode=checked.BarCode   where MdcRoom.IsUnSell=0 and MdcRoom.BarCode not like '%*' and Checked.BarCode is NULL order by    TypeCode,MdcRoom.BarCode";

        private const string SQL_SELECT_UNMAINRENANCE_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                                       ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum([Count])), 0, sum([Count]) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                      ,(SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm 
                                                       ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber  
                                                     ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as Location  
                                                      ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM  MdcRoom left join   (select distinct BarCode from  MdcMaintenance where MaintenanceDate>=cdate('{0}') and MaintenanceDate<=Cdate('{1}')) as checked  on  MdcRoom.BarCode=checked.BarCode   where  MdcRoom.IsUnSell=0 and MdcRoom.BarCode not like '%*' and Checked.BarCode is NULL and TypeCode =@TypeCode order by MdcRoom.BarCode";

        /// <summary>
        /// Returns item details for one bar code with no date filter and no check of maintenance
        /// history, so the item comes back whether or not it was maintained. It is the only query
        /// here that also returns PriceCode from the newest batch. An unknown bar code, or one
        /// whose item has IsUnSell other than 0, gives an empty table.
        /// </summary>
        private const string SQL_SELECT_UNMAINRENANCE_ITEM = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory
                                                      ,(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InPrice
                                                      ,(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as OutPrice
                                                      ,(select top 1 PriceCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as PriceCode
                                                       ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode                                                         
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count]
                                                      ,(SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm 
                                                       ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber  
                                                     ,(select top 1 Location from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as Location  
                                                      ,MdcRoom.BarCode,Name,TypeCode,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage
                                              FROM MdcRoom where IsUnSell=0 and  BarCode = @BarCode order by MdcRoom.BarCode";


        /// <summary>
        /// Returns every maintenance record dated within the window, joined to its sellable item
        /// and ordered by TypeCode, with one row per record.
        /// </summary>
        private const string SQL_SELECT_MAINRENANCE_STORAGE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                    
                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode                                                  
                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],MdcMaintenance.ID as MaintenanceID
                                                    FROM MdcMaintenance LEFT OUTER JOIN
                                               MdcRoom ON  MdcMaintenance.BarCode =  MdcRoom.BarCode where IsUnSell=0 and MdcMaintenance.BarCode not like '%*'  and   MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate  order by TypeCode";

        private const string SQL_SELECT_MAINRENANCE_STORAGE_TYPE = @"SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                     
                                                       ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode  
                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate
                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate
                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory
                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode
                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo] ,MdcMaintenance.ID as MaintenanceID                                             
                                                    FROM MdcMaintenance LEFT OUTER JOIN
                                               MdcRoom ON  MdcMaintenance.BarCode =  MdcRoom.BarCode where IsUnSell=0 and TypeCode =@TypeCode and MdcMaintenance.BarCode not like '%*'  and MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate  order by TypeCode";

        /// <summary>
        /// Finds the greatest ID that starts with the prefix by sorting IDs as text, descending.
        /// Text order matches numeric order only while the numeric parts share one width. For
        /// example, "YH0100" sorts above "YH0099", but "YH99" sorts above "YH100".
        /// </summary>
        private const string SQL_MAX = "select top 1 ID as MaxID from MdcMaintenance where ID like @Head order by ID desc";
        #endregion

        /// <summary>
        /// 取得未养护药品
        /// </summary>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            // The array is ordered start date, end date, bar code. That is placeholder order,
            // because the dates sit in the joined subquery, which comes before the outer WHERE
            // clause that holds @BarCode.
            OleDbParameter paramStartDate = new OleDbParameter("@StartDate", OleDbType.DBDate);
            paramStartDate.Value = startDate;

            OleDbParameter paramEndDate = new OleDbParameter("@EndDate", OleDbType.DBDate);
            paramEndDate.Value = endDate;

            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar);
            // A null bar code is sent as an empty string, so the parameter never carries null; the
            // query then matches only an item whose BarCode is empty.
            paramBarCode.Value = barCode ?? string.Empty;

            OleDbParameter[] paramArr = new OleDbParameter[3] { paramStartDate, paramEndDate, paramBarCode };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNMAINRENANCE_BARCODE, paramArr);
        }

        /// <summary>
        /// 通过唯一主键取得养护记录
        /// </summary>
        public DataTable GetMdcMaintenance(string id)
        {
            // The lookup is by the record's ID, not by bar code. A null id becomes an empty
            // string, which finds a record only if one has an empty ID.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar);
            paramID.Value = id ?? string.Empty;

            return SQLHelper.ExecuteDataTable(SQL_SELECT, new OleDbParameter[1] { paramID });
        }

        /// <summary>
        /// 取得未养护药品
        /// </summary>
        public DataTable GetUnMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // Both dates come first because @StartDate and @EndDate sit in the joined subquery,
            // ahead of the code filters in the outer WHERE clause.
            OleDbParameter paramStartDate = new OleDbParameter("@StartDate", OleDbType.DBDate);
            paramStartDate.Value = startDate;

            OleDbParameter paramEndDate = new OleDbParameter("@EndDate", OleDbType.DBDate);
            paramEndDate.Value = endDate;

            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Appending "%" makes the input a prefix match. For example, "ab" becomes "ab%", which
            // matches "ab" and "abc". A null chsCode yields "%", which matches every item with a
            // non-null code.
            paramChsCode.Value = chsCode + "%";

            OleDbParameter paramIDCode = new OleDbParameter("@IDCode", OleDbType.VarChar);
            // The same pattern goes into a second parameter because the provider binds by
            // position. Each placeholder needs its own entry even when the value is identical.
            paramIDCode.Value = chsCode + "%";

            OleDbParameter[] paramArr = new OleDbParameter[4] { paramStartDate, paramEndDate, paramChsCode, paramIDCode };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNMAINRENANCE_CHSCODE, paramArr);
        }

        /// <summary>
        /// 取得养护过的药品
        /// </summary>
        public DataTable GetMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            // Dates precede the bar code, following the WHERE clause order of
            // SQL_SELECT_MAINRENANCE_STORAGE_BARCODE. The result has one row per maintenance
            // record, so it can hold several rows for this one bar code.
            OleDbParameter paramStartDate = new OleDbParameter("@StartDate", OleDbType.DBDate);
            paramStartDate.Value = startDate;

            OleDbParameter paramEndDate = new OleDbParameter("@EndDate", OleDbType.DBDate);
            paramEndDate.Value = endDate;

            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar);
            // A null bar code becomes an empty string, as in the unmaintained lookup above.
            paramBarCode.Value = barCode ?? string.Empty;

            OleDbParameter[] paramArr = new OleDbParameter[3] { paramStartDate, paramEndDate, paramBarCode };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAINRENANCE_STORAGE_BARCODE, paramArr);
        }

        /// <summary>
        /// 取得养护过的药品
        /// </summary>
        public DataTable GetMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // Builds the same four parameters, in the same order, as GetUnMdcMaintenanceByChsCode,
            // but runs the record listing instead of the unmaintained-item listing.
            OleDbParameter paramStartDate = new OleDbParameter("@StartDate", OleDbType.DBDate);
            paramStartDate.Value = startDate;

            OleDbParameter paramEndDate = new OleDbParameter("@EndDate", OleDbType.DBDate);
            paramEndDate.Value = endDate;

            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // This is a prefix match on ChsCode. A null chsCode gives "%", which matches any
            // non-null code.
            paramChsCode.Value = chsCode + "%";

            OleDbParameter paramIDCode = new OleDbParameter("@IDCode", OleDbType.VarChar);
            // Reuses the same prefix for IDCode, so typing either code finds the item.
            paramIDCode.Value = chsCode + "%";

            OleDbParameter[] paramArr = new OleDbParameter[4] { paramStartDate, paramEndDate, paramChsCode, paramIDCode };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAINRENANCE_STORAGE_CHSCODE, paramArr);
        }

        /// <summary>
        /// 取当前表单最大号
        /// </summary>
        public int GetMaxID(string head)
        {
            // Stays 0 when no ID starts with head.
            int result = 0;
            OleDbParameter paramHead = new OleDbParameter("@Head", OleDbType.VarChar);
            // Turns head into a prefix pattern. A null head gives "%", which matches every ID.
            paramHead.Value = head + "%";

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_MAX, new OleDbParameter[1] { paramHead });
            if (dt.Rows.Count > 0)
            {
                // Replacing head with "0" leaves only digits for Convert.ToInt32. For example,
                // head "YH" and MaxID "YH0042" become "00042", which gives 42. Replace acts on
                // every occurrence of head in the ID, not only the prefix. A remainder that is not
                // a whole number makes Convert.ToInt32 throw FormatException, and a null head
                // throws ArgumentNullException once a row exists.
                result = Convert.ToInt32(dt.Rows[0]["MaxID"].ToString().Replace(head, "0"));
            }
            return result;
        }

        /// <summary>
        /// Builds the eight parameters shared by Insert and Update, in the order both statements
        /// expect: person, count, info, memo, bar code, stock-in date, maintenance date, ID. For
        /// the VarChar entries, the sizes 20, 200, 200, 30 and 20 set the most text each parameter
        /// transmits.
        /// </summary>
        private OleDbParameter[] GetParamArr(MdcMaintenance mdcMaintenance)
        {
            OleDbParameter paramMaintenancePerson = new OleDbParameter("@MaintenancePerson", OleDbType.VarChar, 20);
            paramMaintenancePerson.Value = mdcMaintenance.MaintenancePerson;

            // MaintenanceCount is bound as an Integer.
            OleDbParameter paramMaintenanceCount = new OleDbParameter("@MaintenanceCount", OleDbType.Integer);
            paramMaintenanceCount.Value = mdcMaintenance.MaintenanceCount;

            OleDbParameter paramMaintenanceInfo = new OleDbParameter("@MaintenanceInfo", OleDbType.VarChar, 200);
            paramMaintenanceInfo.Value = mdcMaintenance.MaintenanceInfo;

            OleDbParameter paramMemo = new OleDbParameter("@Memo", OleDbType.VarChar, 200);
            paramMemo.Value = mdcMaintenance.Memo;

            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            // Together with InStorageDate, BarCode ties a record to a batch. SQL_BACKUP_CONPPAY
            // keeps exactly the records whose pair of values matches an MdcBatch row.
            paramBarCode.Value = mdcMaintenance.BarCode;

            OleDbParameter paramInStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            paramInStorageDate.Value = mdcMaintenance.InStorageDate;

            OleDbParameter paramMaintenanceDate = new OleDbParameter("@MaintenanceDate", OleDbType.DBDate);
            // MaintenanceDate is the column that every date-window query here compares against
            // @StartDate and @EndDate.
            paramMaintenanceDate.Value = mdcMaintenance.MaintenanceDate;

            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            // ID goes last because it is the last VALUES entry in SQL_INSERT and the WHERE key in
            // SQL_UPDATE. In both statements it is the final placeholder.
            paramID.Value = mdcMaintenance.ID;

            OleDbParameter[] paramArr = new OleDbParameter[8]{paramMaintenancePerson, paramMaintenanceCount,paramMaintenanceInfo,
                    paramMemo, paramBarCode, paramInStorageDate, paramMaintenanceDate,paramID};
            return paramArr;
        }


        /// <summary>
        /// 取得未养护药品信息
        /// </summary>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode)
        {
            // Runs SQL_SELECT_UNMAINRENANCE_ITEM, which ignores maintenance dates; despite the
            // overload shared with the windowed version, this one returns the item whatever its
            // history. A null bar code becomes an empty string.
            OleDbParameter paramBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar);
            paramBarCode.Value = barCode ?? string.Empty;

            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNMAINRENANCE_ITEM, new OleDbParameter[1] { paramBarCode });
        }


        /// <summary>
        /// 取得未养护记录
        /// </summary>
        public DataTable GetUnMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            // Only the two dates are bound, both used inside the joined subquery. The result
            // covers every sellable item that was not maintained in that window.
            OleDbParameter paramStartDate = new OleDbParameter("@StartDate", OleDbType.DBDate);
            paramStartDate.Value = startDate;

            OleDbParameter paramEndDate = new OleDbParameter("@EndDate", OleDbType.DBDate);
            paramEndDate.Value = endDate;

            OleDbParameter[] paramArr = new OleDbParameter[2] { paramStartDate, paramEndDate };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNMAINRENANCE, paramArr);
        }

        /// <summary>
        /// 取得未养护记录
        /// </summary>
        public DataTable GetUnMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            // TypeCode is bound as VarChar with size 8.
            OleDbParameter paramTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paramTypeCode.Value = typeCode;

            OleDbParameter[] paramArr = new OleDbParameter[1] { paramTypeCode };
            // Both dates are written into the SQL text rather than bound. .Date sets each bound to
            // midnight, and ToString() uses the current culture's format, which cdate in the query
            // has to read back. For example, an endDate of 15:30 on some day becomes midnight at
            // the start of that day.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_UNMAINRENANCE_TYPE, startDate.Date.ToString(), endDate.Date.ToString()), paramArr);
        }

        /// <summary>
        /// 取得养护过的药品
        /// </summary>
        public DataTable GetMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            // Binds just the two window dates. The result has one row per maintenance record in
            // the window, of any type.
            OleDbParameter paramStartDate = new OleDbParameter("@StartDate", OleDbType.DBDate);
            paramStartDate.Value = startDate;

            OleDbParameter paramEndDate = new OleDbParameter("@EndDate", OleDbType.DBDate);
            paramEndDate.Value = endDate;

            OleDbParameter[] paramArr = new OleDbParameter[2] { paramStartDate, paramEndDate };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAINRENANCE_STORAGE, paramArr);
        }
        /// <summary>
        /// 取得养护过的药品
        /// </summary>
        public DataTable GetMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            // TypeCode comes first in the array because its placeholder precedes the dates in the
            // WHERE clause of SQL_SELECT_MAINRENANCE_STORAGE_TYPE.
            OleDbParameter paramTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paramTypeCode.Value = typeCode;

            OleDbParameter paramStartDate = new OleDbParameter("@StartDate", OleDbType.DBDate);
            paramStartDate.Value = startDate;

            OleDbParameter paramEndDate = new OleDbParameter("@EndDate", OleDbType.DBDate);
            paramEndDate.Value = endDate;

            OleDbParameter[] paramArr = new OleDbParameter[3] { paramTypeCode, paramStartDate, paramEndDate };
            // The result has one row per maintenance record of that type dated in the window.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_MAINRENANCE_STORAGE_TYPE, startDate.Date.ToString(), endDate.Date.ToString()), paramArr);
        }

        /// <summary>
        /// 删除养护记录
        /// </summary>
        public int Delete()
        {
            // Removes every maintenance record, with no parameters. If it runs after
            // BackUpCurBatch and before RestoreCurBatch, the table ends up holding only the
            // records that match an MdcBatch row on bar code and stock-in date.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 增加养护记录
        /// </summary>
        public int Insert(MdcMaintenance mdcMaintenance)
        {
            // The record's ID comes from the model as set by the caller; this method does not
            // generate it.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcMaintenance));
        }

        /// <summary>
        /// Overwrites all non-key columns of the record whose ID equals mdcMaintenance.ID with the
        /// model's current values, so every column is rewritten, not just changed ones. It returns
        /// the count reported by SQLHelper.
        /// </summary>
        public int Update(MdcMaintenance mdcMaintenance)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, GetParamArr(mdcMaintenance));
        }

        /// <summary>
        /// 有批次的养护记录复制到临时表
        /// </summary>
        public int BackUpCurBatch()
        {
            // Creates TempMdcMaintenance, so it must run while that table does not exist. Calling
            // DropCurBatch after RestoreCurBatch clears the way for the next backup.
            return SQLHelper.ExecuteNonQuery(System.Data.CommandType.Text, SQL_BACKUP_CONPPAY, null);
        }

        /// <summary>
        /// 临时表数据还原
        /// </summary>
        public int RestoreCurBatch()
        {
            // Reads the temp table made by BackUpCurBatch. Each run appends every copied row
            // again, so two runs add each record twice.
            return SQLHelper.ExecuteNonQuery(System.Data.CommandType.Text, SQL_RESTORE_CONPPAY, null);
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            // This is the last step of the sequence. After it, RestoreCurBatch has no table to
            // read until BackUpCurBatch runs again.
            return SQLHelper.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DROP_CONPPAY, null);
        }
    }
}
