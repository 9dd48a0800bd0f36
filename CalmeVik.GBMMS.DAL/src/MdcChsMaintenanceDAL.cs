/*
 * Reads and writes medicine maintenance records kept in the MdcChsMaintenance table through OLE
 * DB, using Access-style SQL (iif, IsNull, cdate, top 1, SELECT INTO). Most methods build
 * OleDbParameter arrays and pass them with a fixed SQL constant to SQLHelper, which returns a
 * DataTable for reads or an affected-row count for writes. Lookup queries answer two questions
 * over a maintenance date window: which in-stock items have no maintenance record in it, and which
 * maintenance records fall inside it. Insert and Update share one parameter builder. A separate
 * group of calls copies matching records into a temporary table, clears the main table, copies the
 * rows back and drops the copy.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// Every lookup constant except SQL_SELECT, SQL_MAX and the write statements starts with the
    /// same column block. It resolves TypeCode, UnitCode, ProductionAreaCode and the supplier code
    /// to names through correlated BaseInfo subqueries, each filtered by MdsType 'Z' and its own
    /// NodeType. InPrice, OutPrice, SupplyFactoryCode, PriceCode and Location are taken from the
    /// MdcChsBatch row with the latest InStorageDate for the item. Count sums all of that item's
    /// batches, and iif turns the null sum of an item with no batches into 0. Items flagged
    /// IsUnSell are always excluded, and most queries also drop IDs that end in an asterisk.
    /// </summary>
    public class MdcChsMaintenanceDAL
    {
        //插入
        private const string SQL_INSERT = "INSERT INTO MdcChsMaintenance(MaintenancePerson,MaintenanceCount,MaintenanceInfo,[Memo],ChsMdcID,  InStorageDate,MaintenanceDate,ID)\r\n                                                                VALUES(@MaintenancePerson,@MaintenanceCount,@MaintenanceInfo,@Memo,@ChsMdcID,  @InStorageDate,@MaintenanceDate,@ID)";
        //修改
        private const string SQL_UPDATE = "UPDATE  MdcChsMaintenance SET MaintenancePerson=@MaintenancePerson,MaintenanceCount=@MaintenanceCount,MaintenanceInfo=@MaintenanceInfo,[Memo]=@Memo , ChsMdcID=@ChsMdcID , InStorageDate=@InStorageDate , MaintenanceDate =@MaintenanceDate where ID=@ID";
        //根据ID获取药品维护信息
        private const string SQL_SELECT = "select * from MdcChsMaintenance where ID=@ID ";
        //删除所有药品维护信息
        private const string SQL_DELETE = "delete from  MdcChsMaintenance ";
        //备份本期药品维护信息
        private const string SQL_BACKUP_CONPPAY = "SELECT distinct MdcChsMaintenance.* into TempMdcChsMaintenance  FROM  MdcChsMaintenance ,MdcChsBatch where   MdcChsMaintenance.ChsMdcID= MdcChsBatch.ID and  MdcChsMaintenance.InStorageDate= MdcChsBatch.InStorageDate ";
        //恢复本期药品维护信息
        private const string SQL_RESTORE_CONPPAY = "insert   into MdcChsMaintenance   select *  from TempMdcChsMaintenance";
        //删除备份本期药品维护信息
        private const string SQL_DROP_CONPPAY = "drop table TempMdcChsMaintenance";

        //查询非维护的药品库存(条码)
        private const string SQL_SELECT_UNMAINRENANCE_BARCODE = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                      ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location  \r\n                                                     ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                              FROM MdcChsRoom left join   (select distinct ChsMdcID from  MdcChsMaintenance where MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate) as checked on  MdcChsRoom.ID=checked.ChsMdcID   where MdcChsRoom.IsUnSell=0 and MdcChsRoom.ID=@ID and MdcChsRoom.ID not like '%*' and Checked.ChsMdcID is NULL order by    TypeCode,MdcChsRoom.ID";
        //查询非维护的药品库存(药品编码)
        private const string SQL_SELECT_UNMAINRENANCE_CHSCODE = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location  \r\n                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                              FROM MdcChsRoom left join   (select distinct ChsMdcID from  MdcChsMaintenance where MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate) as checked on  MdcChsRoom.ID=checked.ChsMdcID   where MdcChsRoom.IsUnSell=0 and MdcChsRoom.ChsCode like @ChsCode and MdcChsRoom.ID not like '%*' and Checked.ChsMdcID is NULL order by     len(Name),Name,MdcChsRoom.ID";
        //查询药品库存维护(条码)
        private const string SQL_SELECT_MAINRENANCE_STORAGE_BARCODE = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],MdcChsMaintenance.ID as MaintenanceID    \r\n                                                    FROM MdcChsMaintenance LEFT OUTER JOIN\r\n                                               MdcChsRoom ON  MdcChsMaintenance.ChsMdcID =  MdcChsRoom.ID where IsUnSell=0 and MdcChsMaintenance.ChsMdcID not like '%*'  and   MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate  and MdcChsRoom.ID=@ID order by TypeCode";
        //查询药品库存维护(药品编码)
        private const string SQL_SELECT_MAINRENANCE_STORAGE_CHSCODE = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],MdcChsMaintenance.ID as MaintenanceID    \r\n                                                    FROM MdcChsMaintenance LEFT OUTER JOIN\r\n                                               MdcChsRoom ON  MdcChsMaintenance.ChsMdcID =  MdcChsRoom.ID where IsUnSell=0 and MdcChsMaintenance.ChsMdcID not like '%*'  and   MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate  and MdcChsRoom.ChsCode like @ChsCode order by     len(Name),Name";
        //查询非维护的药品库存(全部)
        private const string SQL_SELECT_UNMAINRENANCE = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode   \r\n                                                     ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate             \r\n                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location  \r\n                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                              FROM MdcChsRoom left join   (select distinct ChsMdcID from  MdcChsMaintenance where MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate) as checked on  MdcChsRoom.ID=checked.ChsMdcID   where MdcChsRoom.IsUnSell=0 and MdcChsRoom.ID not like '%*' and Checked.ChsMdcID is NULL order by    TypeCode,MdcChsRoom.ID";
        //查询非维护的药品库存(按种类)
        private const string SQL_SELECT_UNMAINRENANCE_TYPE = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                           ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate                                                                   \r\n                                                        ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location  \r\n                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                              FROM  MdcChsRoom left join   (select distinct ChsMdcID from  MdcChsMaintenance where MaintenanceDate>=cdate('{0}') and MaintenanceDate<=Cdate('{1}')) as checked  on  MdcChsRoom.ID=checked.ChsMdcID   where  MdcChsRoom.IsUnSell=0 and MdcChsRoom.ID not like '%*' and Checked.ChsMdcID is NULL and TypeCode =@TypeCode order by MdcChsRoom.ID";
        //查询非维护的药品库存(按药品)
        private const string SQL_SELECT_UNMAINRENANCE_ITEM = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                           ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate                                                                   \r\n                                                        ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,(select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as Location  \r\n                                                      ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                              FROM MdcChsRoom where IsUnSell=0 and  ID = @ID order by MdcChsRoom.ID";
        //查询药品库存维护(全部)
        private const string SQL_SELECT_MAINRENANCE_STORAGE = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],MdcChsMaintenance.ID as MaintenanceID    \r\n                                                    FROM MdcChsMaintenance LEFT OUTER JOIN\r\n                                               MdcChsRoom ON  MdcChsMaintenance.ChsMdcID =  MdcChsRoom.ID where IsUnSell=0 and MdcChsMaintenance.ChsMdcID not like '%*'  and   MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate  order by TypeCode";
        //查询药品库存维护(按种类)
        private const string SQL_SELECT_MAINRENANCE_STORAGE_TYPE = "SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo]  ,MdcChsMaintenance.ID as MaintenanceID                                                \r\n                                                    FROM MdcChsMaintenance LEFT OUTER JOIN\r\n                                               MdcChsRoom ON  MdcChsMaintenance.ChsMdcID =  MdcChsRoom.ID where IsUnSell=0 and TypeCode =@TypeCode and MdcChsMaintenance.ChsMdcID not like '%*'  and MaintenanceDate>=@StartDate and MaintenanceDate<=@EndDate  order by TypeCode";
        //查询每日药品库存维护门诊最大流水号
        private const string SQL_MAX = "select top 1 ID as MaxID from MdcChsMaintenance where ID like @Head order by ID desc";

        /// <summary>
        /// 通过本字典表的ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcChsMaintenance(String id)
        {
            // OLE DB binds parameters by position, not by name. Here there is only one parameter,
            // so the order cannot go wrong.
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.VarChar);
            // A null id becomes an empty string so that the parameter always carries a value. The
            // query then returns no rows unless some record has an empty ID.
            idParam.Value = id ?? string.Empty;
            OleDbParameter[] sqlParams = new OleDbParameter[] { idParam };
            // SQL_SELECT uses select *, so the table has every MdcChsMaintenance column. It has at
            // most the rows whose ID matches exactly, and it is empty when nothing matches.
            return SQLHelper.ExecuteDataTable(SQL_SELECT, sqlParams);
        }

        /// <summary>
        /// 根据条码获取库存药品未维护药品信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnMdcChsMaintenanceByChsMdcID(string id, DateTime startDate, DateTime endDate)
        {
            // These parameters must go in the same order as their first use in the SQL. Both dates
            // appear in the join subquery before @ID appears in the outer WHERE clause, so the
            // array has to be start date, end date, then ID.
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;

            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;

            OleDbParameter param3 = new OleDbParameter("@ID", OleDbType.VarChar);
            // A null barcode becomes an empty string, which no room ID is expected to equal, so
            // the result is simply empty.
            param3.Value = id ?? string.Empty;

            OleDbParameter[] sqlParams = new OleDbParameter[] { param1, param2, param3 };
            // The query left-joins each room item to the distinct ChsMdcIDs that have a
            // MaintenanceDate between the two dates, then keeps rows where the joined ID is NULL.
            // This is an anti-join. For example, if item A was maintained inside the window and
            // item B was not, only B comes back. The single row (or none) is additionally
            // restricted to MdcChsRoom.ID equal to the barcode.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNMAINRENANCE_BARCODE, sqlParams);
        }

        /// <summary>
        /// 根据药品编码获取所有的药品库存未维护药品信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // The order is start date, end date, then the code pattern, which matches the order in
            // which they appear in SQL_SELECT_UNMAINRENANCE_CHSCODE.
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;

            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;

            OleDbParameter param3 = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Appending % turns the code into a prefix match, with % as the wildcard. For example,
            // "ab" becomes "ab%" and matches "ab", "abc" and "ab12". A null chsCode concatenates
            // to just "%", which matches every code.
            param3.Value = chsCode + "%";

            OleDbParameter[] sqlParams = new OleDbParameter[] { param1, param2, param3 };
            // This gives the same unmaintained-item anti-join as the barcode lookup, but across
            // every item whose ChsCode starts with the prefix. Results are sorted by len(Name) and
            // then Name, so shorter names come first. For example, a two-character name sorts
            // before a four-character one even when the longer name would come first
            // alphabetically.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNMAINRENANCE_CHSCODE, sqlParams);
        }

        /// <summary>
        /// 根据条码获取库存药品维护药品信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsMaintenanceByChsMdcID(string id, DateTime startDate, DateTime endDate)
        {
            // The dates come before the ID here as well, because
            // SQL_SELECT_MAINRENANCE_STORAGE_BARCODE filters MaintenanceDate before it compares
            // MdcChsRoom.ID.
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;

            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;

            OleDbParameter param3 = new OleDbParameter("@ID", OleDbType.VarChar);
            // A null barcode is sent as an empty string rather than a null parameter.
            param3.Value = id ?? string.Empty;

            OleDbParameter[] sqlParams = new OleDbParameter[] { param1, param2, param3 };
            // The query starts from MdcChsMaintenance and adds room details, so each maintenance
            // record inside the window is its own row. An item maintained twice in the window
            // therefore gives two rows. The IsUnSell=0 condition is false when no room row joined,
            // so maintenance records without a matching room never appear. The record's own key is
            // returned as MaintenanceID because ID here is the room's ID.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAINRENANCE_STORAGE_BARCODE, sqlParams);
        }

        /// <summary>
        /// 根据药品编码获取所有的药品库存已维护药品信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // The order is start date, end date, then the code pattern, following their order of
            // use in the SQL text.
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;

            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;

            OleDbParameter param3 = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // This is the same prefix rule as the unmaintained lookup. A code like "ab" becomes
            // "ab%", and a null code matches everything.
            param3.Value = chsCode + "%";

            OleDbParameter[] sqlParams = new OleDbParameter[] { param1, param2, param3 };
            // This returns one row per maintenance record in the window for every item whose
            // ChsCode starts with the prefix. Rows are ordered by name length and then by name.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAINRENANCE_STORAGE_CHSCODE, sqlParams);
        }

        /// <summary>
        /// 取得每日药品库存门诊维护最大的流水号
        /// </summary>
        /// <param name="head"></param>
        /// <returns></returns>
        public int GetMaxID(string head)
        {
            // The method returns 0 when no ID starts with the given head, so the caller's first
            // serial number of the period starts from 0.
            int MaxID = 0;
            OleDbParameter headParam = new OleDbParameter("@Head", OleDbType.VarChar);
            // The head plus % selects every record ID that begins with the head.
            headParam.Value = head + "%";
            OleDbParameter[] sqlParams = new OleDbParameter[] { headParam };
            // SQL_MAX orders the IDs descending as text and takes the first one. This is the
            // numerically largest serial only while every serial after the head has the same
            // number of digits. For example, "H9" would sort above "H10".
            DataTable table = SQLHelper.ExecuteDataTable(SQL_MAX, sqlParams);
            // An empty table means no matching ID exists, so MaxID stays 0.
            if (table.Rows.Count > 0)
            {
                // The head is replaced with "0" and the rest is parsed as an integer. For example,
                // head "MC" and ID "MC0042" give "00042", which parses to 42. Because the
                // replacement is "0" rather than "", an ID equal to the head alone becomes "0"
                // instead of an empty string. A non-numeric remainder makes Convert.ToInt32 throw.
                MaxID = Convert.ToInt32(table.Rows[0]["MaxID"].ToString().Replace(head, "0"));
            }
            return MaxID;
        }
        /// <summary>
        /// 获得参数列表
        /// </summary>
        /// <param name="mdcMaintenance"></param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(MdcChsMaintenance mdcMaintenance)
        {
            // The eight parameters are built in the exact column order of both SQL_INSERT and
            // SQL_UPDATE. This positional match is what lets Insert and Update share the array.
            // Reordering either the SQL or this array would write values into the wrong columns.
            OleDbParameter param1 = new OleDbParameter("@MaintenancePerson", OleDbType.VarChar, 20);
            param1.Value = mdcMaintenance.MaintenancePerson;

            // The count is sent as a single-precision float, so fractional maintenance quantities
            // are accepted.
            OleDbParameter param2 = new OleDbParameter("@MaintenanceCount", OleDbType.Single);
            param2.Value = mdcMaintenance.MaintenanceCount;

            OleDbParameter param3 = new OleDbParameter("@MaintenanceInfo", OleDbType.VarChar, 200);
            param3.Value = mdcMaintenance.MaintenanceInfo;

            OleDbParameter param4 = new OleDbParameter("@Memo", OleDbType.VarChar, 200);
            param4.Value = mdcMaintenance.Memo;

            OleDbParameter param5 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            param5.Value = mdcMaintenance.ChsMdcID;

            // InStorageDate is stored on each record. The backup query later matches it against
            // MdcChsBatch.InStorageDate together with ChsMdcID.
            OleDbParameter param6 = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            param6.Value = mdcMaintenance.InStorageDate;

            OleDbParameter param7 = new OleDbParameter("@MaintenanceDate", OleDbType.DBDate);
            param7.Value = mdcMaintenance.MaintenanceDate;

            // ID is deliberately last. In SQL_INSERT it fills the last column, and in SQL_UPDATE
            // it binds to the trailing WHERE ID=@ID, so an update changes only the record with
            // that key.
            OleDbParameter param8 = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            param8.Value = mdcMaintenance.ID;

            // The array is returned new on each call. Insert and Update each build their own
            // parameters rather than sharing instances between commands.
            OleDbParameter[] sqlParams = new OleDbParameter[] { param1, param2, param3, param4, param5, param6, param7, param8 };
            return sqlParams;
        }

        /// <summary>
        /// Despite its name, SQL_SELECT_UNMAINRENANCE_ITEM has no join to MdcChsMaintenance. It
        /// returns the item's stock row, with its latest batch details and total count, whether or
        /// not the item has been maintained. Unlike the other lookups, it does not exclude IDs
        /// ending in an asterisk.
        /// </summary>
        public DataTable GetUnMdcChsMaintenanceByChsMdcID(string id)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.VarChar);
            // A null id becomes an empty string, so the query returns no rows instead of being
            // given a null parameter.
            idParam.Value = id ?? string.Empty;
            OleDbParameter[] sqlParams = new OleDbParameter[] { idParam };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNMAINRENANCE_ITEM, sqlParams);
        }

        /// <summary>
        /// 获取非维护药品库存(全部)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataTable GetUnMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            // Start date and end date fill the only two parameters, both inside the anti-join
            // subquery.
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;

            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
                                                
            OleDbParameter[] sqlParams = new OleDbParameter[] { param1, param2 };
            // This returns every sellable item with no maintenance record between the two dates,
            // ordered by TypeCode and then ID. Unlike the barcode and code variants, the column
            // block here also returns the latest batch's InStorageDate.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_UNMAINRENANCE, sqlParams);
        }

        /// <summary>
        /// 获取非维护药品库存(类型)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataTable GetUnMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            // Only @TypeCode is passed as a parameter, because this query's date bounds are placed
            // into the SQL text rather than bound. The size limit of 8 applies to the type code
            // value.
            OleDbParameter typeParam = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            typeParam.Value = typeCode;
            OleDbParameter[] sqlParams = new OleDbParameter[] { typeParam };
            // string.Format fills {0} and {1} inside the two cdate('...') calls with each date's
            // Date part converted by ToString. This means both bounds are midnight of their day
            // and are written in the current culture's date format, which cdate then parses. The
            // remaining @TypeCode parameter restricts the anti-join to one type.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_UNMAINRENANCE_TYPE, startDate.Date.ToString(), endDate.Date.ToString()), sqlParams);
        }

        /// <summary>
        /// This returns every maintenance record whose MaintenanceDate lies between the two dates,
        /// joined to its room item and ordered by TypeCode. It is the all-items form of the
        /// maintained lookups.
        /// </summary>
        public DataTable GetMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            OleDbParameter param1 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param1.Value = startDate;

            OleDbParameter param2 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param2.Value = endDate;
           

            OleDbParameter[] sqlParams = new OleDbParameter[] { param1, param2 };
            // Maintenance rows whose ChsMdcID ends in an asterisk, or whose item is marked
            // IsUnSell, are left out.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAINRENANCE_STORAGE, sqlParams);
        }

        /// <summary>
        /// This is the same maintained-record listing as above, restricted to one TypeCode.
        /// </summary>
        public DataTable GetMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            OleDbParameter typeParam = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            typeParam.Value = typeCode;
            // The type code comes first in the array because @TypeCode appears in the WHERE clause
            // before the two date parameters. OLE DB fills placeholders by position.
            OleDbParameter param2 = new OleDbParameter("@StartDate", OleDbType.DBDate);
            param2.Value = startDate;

            OleDbParameter param3 = new OleDbParameter("@EndDate", OleDbType.DBDate);
            param3.Value = endDate;
                                             
            OleDbParameter[] sqlParams = new OleDbParameter[] { typeParam, param2, param3 };
            // SQL_SELECT_MAINRENANCE_STORAGE_TYPE contains no {0} or {1} placeholders. Format
            // therefore returns the text unchanged, and the dates reach the query only through the
            // bound parameters.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_MAINRENANCE_STORAGE_TYPE, startDate.Date.ToString(), endDate.Date.ToString()), sqlParams);
        }

        /// <summary>
        /// 删除药品维护信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // The statement has no WHERE clause, so it removes every maintenance record. The
            // return value is the number of rows deleted.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="mdcMaintenance"></param>
        /// <returns></returns>
        public int Insert(MdcChsMaintenance mdcMaintenance)
        {
            // The record is added with all eight columns, including the caller-supplied ID.
            // GetMaxID can supply the last serial used under a given head. The method returns the
            // affected-row count.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcMaintenance));
        }
        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="mdcMaintenance"></param>
        /// <returns></returns>
        public int Update(MdcChsMaintenance mdcMaintenance)
        {
            // Every non-key column of the record with the same ID is overwritten. The return value
            // is 0 when no record has that ID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, GetParamArr(mdcMaintenance));
        }
    
      
        /// <summary>
        /// 备份本期药品维护信息
        /// </summary>
        /// <returns>res</returns>
        public int BackUpCurBatch()
        {
            // SELECT ... INTO creates TempMdcChsMaintenance. It copies only the maintenance rows
            // whose ChsMdcID and InStorageDate both match a row in MdcChsBatch. DISTINCT collapses
            // the duplicates that arise when several batch rows match one record. Because the
            // statement creates the table, running it again while the temp table still exists
            // fails.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CONPPAY);
        }
        /// <summary>
        /// 恢复本期药品维护信息
        /// </summary>
        /// <returns>res</returns>
        public int RestoreCurBatch()
        {
            // All rows in TempMdcChsMaintenance are appended to MdcChsMaintenance with select *.
            // This works because the temp table was created from MdcChsMaintenance.* and so has
            // the same column order. If the main table still holds those IDs, the copied rows are
            // added alongside them.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_CONPPAY);
        }
        /// <summary>
        /// 删除备份本期药品维护信息
        /// </summary>
        /// <returns>res</returns>
        public int DropCurBatch()
        {
            // The temporary table is removed, after which BackUpCurBatch can create it again.
            // Calling this when the table does not exist makes the DROP fail.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_CONPPAY);
        }
    }
}
