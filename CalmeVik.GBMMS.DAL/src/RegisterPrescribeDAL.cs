/*
 * Stores and looks up prescription registration records in RegisterPrescribe by ConsumptionID, and
 * returns batch details for the retail rows sold under a consumption ID. Insert and Update bind
 * all fifteen fields from a RegisterPrescribe object in one fixed order, while the lookups and the
 * single-ID delete bind only the consumption ID. Two join queries pair retail rows with their
 * InStorageHistory or InChsStorageHistory rows and resolve unit, factory, type and production-area
 * codes to names through BaseInfo. A backup, restore and drop trio copies the records tied to
 * TempConsumption into a scratch table and back, and must be called in that order.
 */
using System;
using System.Linq;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
using System.Data;
using System.Data.OleDb;

namespace CalmeVik.GBMMS.DAL
{
    public class RegisterPrescribeDAL
    {
        #region SQL语句
        //Insert-Update-Delete-Select
        //通过ID获取
        private const string SQL_SELECT_ID = "SELECT * from RegisterPrescribe where ConsumptionID=@ConsumptionID";
    
        //插入
        private const string SQL_INSERT = @"INSERT INTO RegisterPrescribe(Illness,Checker,Taker,Doctor,RegPartType,RegAddress,RegDate,Address,Telephone,[Memo],Age,Sex,Name,PersonID,ConsumptionID)
                                                                VALUES(@Illness,@Checker,@Taker,@Doctor,@RegPartType,@RegAddress,@RegDate,@Address,@Telephone,@Memo,@Age,@Sex,@Name,@PersonID,@ConsumptionID)";
        //修改
        private const string SQL_EDIT = "UPDATE RegisterPrescribe SET Illness=@Illness,Checker=@Checker,Taker=@Taker,Doctor=@Doctor,RegPartType=@RegPartType,RegAddress=@RegAddress,RegDate=@RegDate,Address=@Address,Telephone=@Telephone,[Memo]=@Memo,Age=@Age,Sex=@Sex,Name=@Name,PersonID=@PersonID where ConsumptionID=@ConsumptionID";
        //通过ID删除
        private const string SQL_DEL = "Delete from RegisterPrescribe where ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Joins Retail to InStorageHistory on both BarCode and InStorageDate, so each sale row
        /// meets the history row with the same stock-in date, then keeps only the given
        /// ConsumptionID. Each BaseInfo subquery turns a code into a name by MdsType 'X' and a
        /// NodeType: 'DW' for UnitCode, 'SC' for ProductionFactoryCode and 'GY' for
        /// SupplyFactoryCode. Standards comes from a top 1 subquery on the same join keys, so it
        /// yields one value even when several history rows match. The distinct keyword drops
        /// repeated result rows.
        /// </summary>
        private const string SQL_FINDBATCH = @"SELECT distinct (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,                                             
                                               Retail.BarCode,   Retail.[Count], 
                                               Retail.UnitCode,  Retail.InPrice,  Retail.OutPrice,  Retail.Discount, ConsumptionID,
                                               Retail.RetailDate,  InStorageHistory.TypeCode,  InStorageHistory.Name, 
                                               InStorageHistory.LicenseTitle,   InStorageHistory.BatchNumber,
                                              (select top 1   Standards from   InStorageHistory where Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate ) as Standards,
                                               InStorageHistory.ProductionFactoryCode,
                                               InStorageHistory.ProductionFactoryCode,Retail.InStorageDate                                              
                                        FROM   Retail, InStorageHistory where  Retail.BarCode =  InStorageHistory.BarCode and  Retail.InStorageDate=InStorageHistory.InStorageDate and ConsumptionID=@ConsumptionID";
        /// <summary>
        /// Follows the same pattern for RetailChs and InChsStorageHistory, joined on ChsMdcID and
        /// InStorageDate. BaseInfo rows of MdsType 'Z' resolve unit ('DW'), type ('FL'), production
        /// area ('CD') and supply factory ('GY'). There is no distinct here, so duplicate join
        /// matches come back as separate rows.
        /// </summary>
        private const string SQL_FIND_CHSBATCH = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,
                                         (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea, 
                                        (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory, 
                                         RetailChs.ChsMdcID,   InChsStorageHistory.TypeCode, 
                                               InChsStorageHistory.Name,  InChsStorageHistory.Standards, 
                                               InChsStorageHistory.ProductionAreaCode, RetailChs.InStorageDate,
                                               InChsStorageHistory.SupplyFactoryCode,  RetailChs.UnitCode, 
                                               RetailChs.InPrice,  RetailChs.OutPrice,  RetailChs.Discount, 
                                               RetailChs.RetailDate,  RetailChs.[Count],ConsumptionID
                                        FROM  RetailChs ,InChsStorageHistory where
                                               RetailChs.InStorageDate =  InChsStorageHistory.InStorageDate AND 
                                               RetailChs.ChsMdcID =  InChsStorageHistory.ChsMdcID and
                                               RetailChs.ConsumptionID=@ConsumptionID";
        //删除全部
        private const string SQL_DELETE = "Delete from RegisterPrescribe";
        /// <summary>
        /// SELECT INTO creates TempRegisterPrescribe and fills it with the RegisterPrescribe rows
        /// whose ConsumptionID appears as an ID in TempConsumption. TempConsumption must already
        /// exist, and the statement fails if TempRegisterPrescribe is still present from an earlier
        /// backup.
        /// </summary>
        private const string SQL_BACKUP_INSTORAGE_BATCH = "SELECT distinct RegisterPrescribe.* into TempRegisterPrescribe FROM RegisterPrescribe,TempConsumption where RegisterPrescribe.ConsumptionID=TempConsumption.ID";
        private const string SQL_DROP_INSTORAGE_BATCH = "drop table TempRegisterPrescribe";
        /// <summary>
        /// The select * works because the scratch table was created from RegisterPrescribe with the
        /// same columns in the same order. It only inserts, so rows still in RegisterPrescribe for
        /// those IDs are not removed first.
        /// </summary>
        private const string SQL_RESTORE_INSTORAGE_BATCH = "insert   into RegisterPrescribe  select *  from TempRegisterPrescribe";
        //备份当前批次药品（入库批次表）
        public int BackUpCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_INSTORAGE_BATCH);
        }
        //回滚当前批次药品（入库批次表）
        public int RestoreCurBatch()
        {
            // Needs the table made by BackUpCurBatch, so it must run after a backup and before
            // DropCurBatch.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_INSTORAGE_BATCH);
        }
        //删除此次备份的当前批次药品（入库批次表）
        public int DropCurBatch()
        {
            // Drops the scratch table. It must be called before the next BackUpCurBatch, because
            // that call cannot create the table while it still exists.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_INSTORAGE_BATCH);

        }
        //删除全部
        public int Delete()
        {
            // Removes every RegisterPrescribe row, with no filter.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
        #endregion

        #region 公共方法
        //获取参数
        private OleDbParameter[] GetParamArr(RegisterPrescribe registerPrescribe)
        {
            // Parameters are bound by position, so this array must keep the column order of
            // SQL_INSERT, which SQL_EDIT repeats in its SET list. ConsumptionID is last because it
            // is also the key in the update's WHERE clause. Each value is taken from the object as
            // it stands, without conversion.
            OleDbParameter oleDbParameter0 = new OleDbParameter("@Illness", OleDbType.VarChar, 50);
            oleDbParameter0.Value = registerPrescribe.Illness;
            OleDbParameter oleDbParameter1 = new OleDbParameter("@Checker", OleDbType.VarChar, 20);
            oleDbParameter1.Value = registerPrescribe.Checker;
            OleDbParameter oleDbParameter2 = new OleDbParameter("@Taker", OleDbType.VarChar, 20);
            oleDbParameter2.Value = registerPrescribe.Taker;
            OleDbParameter oleDbParameter3 = new OleDbParameter("@Doctor", OleDbType.VarChar, 20);
            oleDbParameter3.Value = registerPrescribe.Doctor;
            OleDbParameter oleDbParameter4 = new OleDbParameter("@RegPartType", OleDbType.VarChar, 40);
            oleDbParameter4.Value = registerPrescribe.RegPartType;
            OleDbParameter oleDbParameter5 = new OleDbParameter("@RegAddress", OleDbType.VarChar, 30);
            oleDbParameter5.Value = registerPrescribe.RegAddress;
            // RegDate is bound as DBDate and Sex as Boolean, so these model values must convert to
            // a date and to a true/false value.
            OleDbParameter oleDbParameter6 = new OleDbParameter("@RegDate", OleDbType.DBDate);
            oleDbParameter6.Value = registerPrescribe.RegDate;
            OleDbParameter oleDbParameter7 = new OleDbParameter("@Address", OleDbType.VarChar, 30);
            oleDbParameter7.Value = registerPrescribe.Address;
            OleDbParameter oleDbParameter8 = new OleDbParameter("@Telephone", OleDbType.VarChar, 16);
            oleDbParameter8.Value = registerPrescribe.Telephone;
            OleDbParameter oleDbParameter9 = new OleDbParameter("@Memo", OleDbType.VarChar, 100);
            oleDbParameter9.Value = registerPrescribe.Memo;
            OleDbParameter oleDbParameter10 = new OleDbParameter("@Age", OleDbType.Integer);
            oleDbParameter10.Value = registerPrescribe.Age;
            OleDbParameter oleDbParameter11 = new OleDbParameter("@Sex", OleDbType.Boolean);
            oleDbParameter11.Value = registerPrescribe.Sex;
            OleDbParameter oleDbParameter12 = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            oleDbParameter12.Value = registerPrescribe.Name;
            OleDbParameter oleDbParameter13 = new OleDbParameter("@PersonID", OleDbType.VarChar, 20);
            oleDbParameter13.Value = registerPrescribe.PersonID;
            OleDbParameter oleDbParameter14 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 20);
            oleDbParameter14.Value = registerPrescribe.ConsumptionID;
            OleDbParameter[] oleDPArr = { oleDbParameter0, oleDbParameter1, oleDbParameter2,oleDbParameter3,oleDbParameter4,
                                          oleDbParameter5, oleDbParameter6,oleDbParameter7,oleDbParameter8,oleDbParameter9,
                                          oleDbParameter10,oleDbParameter11,oleDbParameter12,oleDbParameter13,oleDbParameter14,};
            return oleDPArr;
        }

        //获取消费ID参数
        private OleDbParameter[] GetIDParamArr(string id)
        {
            // A null ID becomes an empty string, so the parameter always carries a value; lookups
            // and deletes then match only rows whose ConsumptionID is empty. This one array serves
            // every query that filters on ConsumptionID alone.
            OleDbParameter oleDbParameter0 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar);
            oleDbParameter0.Value = id ?? String.Empty;
            OleDbParameter[] oleDPArr = { oleDbParameter0 };
            return oleDPArr;
        }

        //插入
        public int Insert(RegisterPrescribe registerPrescribe)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(registerPrescribe));
        }
        //修改
        public int Update(RegisterPrescribe registerPrescribe)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(registerPrescribe));
        }

        //返回id的入库登记表的数据
        public DataTable GetRegisterPrescribe(string id)
        {
            // Returns every RegisterPrescribe row for the ID; the table is empty when none exists.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, GetIDParamArr(id));
        }
        //通过ID删除
        public int Delete(string id)
        { 
            return  SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DEL, GetIDParamArr(id));
        }

        //返回consumptiond 药品的批次信息
        public DataTable GetRetailBatch(string consumptionID)
        {
            // Each result row is one matched pair of Retail and InStorageHistory rows for the
            // consumption ID.
            return (SQLHelper.ExecuteDataTable(SQL_FINDBATCH, GetIDParamArr(consumptionID)));
        }
        //返回consumptiond 中药饮片的批次信息
        public DataTable GetRetailChsBatch(string consumptionID)
        {
            return SQLHelper.ExecuteDataTable(SQL_FIND_CHSBATCH, GetIDParamArr(consumptionID));
        }
        #endregion
    }
}
