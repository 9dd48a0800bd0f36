/*
 * Reads and writes inbound stock voucher rows in MdcInVouchers through the static SQLHelper, using
 * fixed SQL text held in constants. Most reads add three looked-up columns: an in-storage type
 * name and a supplier name from BaseInfo, and an in-storage date as text from InStorageHistory.
 * Insert and Update share GetParamArr, whose array order must follow the placeholder order of both
 * SQL_INSERT and SQL_EDIT, because OleDb fills placeholders by position, not by name. Single-value
 * reads, navigation and deletes share GetKeyParam. The three batch methods create, read back and
 * drop a TempMdcInVouchers table built from the vouchers referenced by TempInStorageHistory, and
 * only work in that order.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;


namespace CalmeVik.GBMMS.DAL
{   //入库凭证
    /// <summary>
    /// Holds no instance state beyond the SQL constants, and every method goes through the static
    /// SQLHelper, so one instance can serve any number of calls.
    /// </summary>
    public class MdcInVouchersDAL
    {

        #region SQL
        //添加
        private const string SQL_INSERT = @"INSERT INTO MdcInVouchers(SupplyFactoryCode,VoucherNo,InWorker,VoucherDate,IsIn,InStorageTypeCode,[Memo],PayState,ID)
                                                                VALUES(@SupplyFactoryCode,@VoucherNo,@InWorker,@VoucherDate,@IsIn,@InStorageTypeCode,@Memo,@PayState,@ID)";
        //编辑
        private const string SQL_EDIT = @"Update MdcInVouchers set SupplyFactoryCode=@SupplyFactoryCode,VoucherNo=@VoucherNo,InWorker=@InWorker,VoucherDate=@VoucherDate,IsIn=@IsIn,InStorageTypeCode=@InStorageTypeCode,[Memo]=@Memo,PayState=@PayState
                                           where ID=@ID";
        //删除
        private const string SQL_DELETE = @"delete  from MdcInVouchers ";

        private const string SQL_DELETE_ID = @"delete  from MdcInVouchers where ID=@ID";

        //读取凭证数量
        private const string SQL_SELECT_COUNT = @"SELECT  Count(*) as CountPage
                                            FROM MdcInVouchers";
        //读取
        private const string SQL_SELECT = @"SELECT  *,
                                                     (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                                     (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                     (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                            FROM MdcInVouchers order by VoucherDate";

        //读取最大的凭证ID
        private const string SQL_SELECT_MAXID = @"select max(ID) as MaxID from MdcInVouchers where ID like @ID";

        //首记录
        private const string SQL_FIRST = @"select  top 1 *,
                                             (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                             (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                             (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                         from MdcInVouchers order by ID";

        //下一记录
        private const string SQL_NEXT = @"select  top 1 *,
                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                 (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                        from MdcInVouchers where ID>@ID order by ID";

        //尾记录
        private const string SQL_LAST = @"select  top 1 *,
                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                 (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                        from MdcInVouchers order by ID desc";
        //前一记录
        private const string SQL_PREVIOUS = @"select  top 1 *,
                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                 (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                            from MdcInVouchers where ID<@ID order by ID desc";

        /*
        -----------------------------------------------------------------------------------------------
        新版编码规则： 进库票据编码    入库人编码 + 入库年月日 + 3位自动增长数    (统一用 ID 字段）
        旧版编码规则： RK+年份+3位自动增长数           (保留旧编码用 VoucherNo 字段）
        --------------------------------------------------------------------------------------------------
        */

        //按编号读取凭证
        private const string SQL_SELECT_ID = @"select   *,
                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                 (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                            from MdcInVouchers where ID=@ID";

        //按凭证号读取凭证
        private const string SQL_SELECT_No = @"select   *,
                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcInVouchers.InStorageTypeCode)) as InStorageType,
                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory,
                                                 (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate
                                            from MdcInVouchers where VoucherNo=@VoucherNo";
        //批量导入备份（临时）表 
        private const string SQL_BACKUP_INSTORAGE_BATCH = @"SELECT distinct MdcInVouchers.* into TempMdcInVouchers FROM MdcInVouchers,TempInStorageHistory where MdcInVouchers.ID=TempInStorageHistory.InStorageID";

        //删除批量导入备份（临时）表 
        private const string SQL_DROP_INSTORAGE_BATCH = @"drop table TempMdcInVouchers";

        //从批量导入备份（临时）表中，恢复数据
        private const string SQL_RESTORE_INSTORAGE_BATCH = @"insert   into MdcInVouchers  select *  from TempMdcInVouchers";

        #endregion
        /// <summary>
        /// 备份上一次的批量导入库数据
        /// </summary>
        public int BackUpCurBatch()
        {
            // SELECT INTO creates TempMdcInVouchers as a copy of every voucher that has at least
            // one row in TempInStorageHistory; distinct collapses the repeats the join produces
            // when a voucher has several history rows. Because the statement creates the table, it
            // fails if TempMdcInVouchers already exists, so DropCurBatch has to run before another
            // backup.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_INSTORAGE_BATCH, null);
        }

        /// <summary>
        /// 恢复上一次的批量导入库数据
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends every row of TempMdcInVouchers back into MdcInVouchers with select *, which
            // matches columns by position; this lines up because the temp table was created from
            // MdcInVouchers.*. Without a prior BackUpCurBatch the table does not exist and the
            // statement fails.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_INSTORAGE_BATCH, null);
        }

        /// <summary>
        /// 删除上一次的批量导入库数据
        /// </summary>
        public int DropCurBatch()
        {
            // Drops the temp table itself, not just its rows, so RestoreCurBatch has nothing to
            // read until the next backup.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_INSTORAGE_BATCH, null);
        }


        /// <summary>
        /// SQL_DELETE has no where clause, so this empties the whole MdcInVouchers table;
        /// Delete(string) removes a single ID instead.
        /// </summary>
        public int Delete()
        {
            // No placeholders in the statement, hence the null parameter array.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// Matches on VoucherNo, the field that keeps old-style numbers. A null argument becomes
        /// empty text in GetKeyParam, so it finds only rows whose VoucherNo is an empty string.
        /// </summary>
        public DataTable GetMdcInVouchersByNo(string no)
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT_No, GetKeyParam("@VoucherNo", no));
        }

        /// <summary>
        /// Fetches a voucher by ID, the field holding new-style numbers, with the three lookup
        /// columns added; an unknown ID yields a table with no rows.
        /// </summary>
        public DataTable GetMdcInVouchers(string id)
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, GetKeyParam("@ID", id));
        }


        /// <summary>
        /// 获取凭证数量
        /// </summary>
        public DataTable GetVouchersCount()
        {

            // Returns a one-row table whose column CountPage holds the number of vouchers;
            // Count(*) gives 0, not an empty table, when there are no vouchers.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_COUNT, null);
        }

        #region 读取窗体数据
        /// <summary>
        /// 首记录  
        /// </summary>
        /// <returns>数据集</returns>
        public DataTable FirstInVouchers()
        {
            // Ordering by ID and taking top 1 returns the voucher with the smallest ID; on an
            // empty table the result has no rows. In every navigation query InStorageDate comes
            // back as text, and a history date that formats to 1753-01-01 is shown as an empty
            // string.
            return SQLHelper.ExecuteDataTable(SQL_FIRST, null);
        }

        /// <summary>
        /// 下一记录  
        /// </summary>
        /// <param name="id">当前凭证编号</param>
        /// <returns>数据集</returns>
        public DataTable NextInVouchers(string id)
        {
            // Picks the first ID strictly greater than the given one; at the last voucher nothing
            // qualifies and an empty table comes back. The ID is passed as text, so if the column
            // is text the order is by characters, where "10" sorts before "9".
            return SQLHelper.ExecuteDataTable(SQL_NEXT, GetKeyParam("@ID", id));
        }

        /// <summary>
        /// 前一记录
        /// </summary>
        /// <param name="id">当前凭证编号</param>
        /// <returns>数据集</returns>
        public DataTable PreviousInVouchers(string id)
        {
            // Mirror of NextInVouchers: descending order with top 1 gives the largest ID strictly
            // below the given one, and at the first voucher the table is empty.
            return SQLHelper.ExecuteDataTable(SQL_PREVIOUS, GetKeyParam("@ID", id));
        }

        /// <summary>
        /// 尾记录
        /// </summary>
        /// <returns>数据集</returns>
        public DataTable LastInVouchers()
        {
            // Descending order makes top 1 the voucher with the largest ID; no rows when the table
            // is empty.
            return SQLHelper.ExecuteDataTable(SQL_LAST, null);
        }

        /// <summary>
        /// 入库凭证读取
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcInVouchers()
        {
            // Unlike the navigation reads, this returns every voucher ordered by VoucherDate
            // rather than by ID, with the same three lookup columns.
            return SQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }
        #endregion

        #region 更新和添加

        /// <summary>
        /// 准备单个条件参数
        /// </summary>
        private OleDbParameter[] GetKeyParam(string name, string value)
        {
            // VarWChar with no size, so the length is taken from the value; the same helper feeds
            // the exact matches on @ID and @VoucherNo and the LIKE pattern in GetMaxID.
            OleDbParameter para_key = new OleDbParameter(name, OleDbType.VarWChar);
            // Null is replaced by empty text so the parameter never carries a null; a null id
            // therefore searches for an empty string.
            para_key.Value = value ?? "";

            // One element is enough because each statement that takes this array (by ID, by
            // number, next, previous, delete, set IsIn, max ID) has exactly one placeholder.
            OleDbParameter[] parameterArr = 
            {
                para_key
            };
            return parameterArr;
        }

        /// <summary>
        /// 准备参数
        /// </summary>
        /// <param name="mdcInVouchers"></param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(Model.MdcInVouchers mdcInVouchers)
        {
            //凭证编号
            OleDbParameter para_id = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            // The ID parameter is built first but placed last in the array, matching its last
            // position both in the INSERT value list and in the WHERE of SQL_EDIT.
            para_id.Value = mdcInVouchers.ID;
            //供应厂家编码
            OleDbParameter para_SupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            // The supplier code is what the SupplyFactory lookup resolves in BaseInfo under
            // MdsType 'X' and NodeType 'GY'.
            para_SupplyFactoryCode.Value = mdcInVouchers.SupplyFactoryCode;

            //凭证号
            OleDbParameter para_VoucherNo = new OleDbParameter("@VoucherNo", OleDbType.VarChar, 20);
            para_VoucherNo.Value = mdcInVouchers.VoucherNo;
            //入库人
            OleDbParameter para_InWorker = new OleDbParameter("@InWorker", OleDbType.VarChar, 20);
            para_InWorker.Value = mdcInVouchers.InWorker;
            //凭证日期
            OleDbParameter para_VoucherDate = new OleDbParameter("@VoucherDate", OleDbType.DBDate);
            // DBDate describes a date without time of day.
            para_VoucherDate.Value = mdcInVouchers.VoucherDate;
            //是否已入库
            OleDbParameter para_IsIn = new OleDbParameter("@IsIn", OleDbType.Boolean);
            // UpdateIn later sets this column to 1 directly, without going through this array.
            para_IsIn.Value = mdcInVouchers.IsIn;
            //入库类型编码
            OleDbParameter para_InStorageTypeCode = new OleDbParameter("@InStorageTypeCode", OleDbType.VarChar, 8);
            // Resolved in reads to InStorageType through BaseInfo under MdsType 'C' and NodeType
            // 'RK'.
            para_InStorageTypeCode.Value = mdcInVouchers.InStorageTypeCode;
            //备注
            OleDbParameter para_Memo = new OleDbParameter("@Memo", OleDbType.VarChar, 100);
            para_Memo.Value = mdcInVouchers.Memo;
            //付款标示
            OleDbParameter para_PayState = new OleDbParameter("@PayState", OleDbType.VarChar, 10);
            para_PayState.Value = mdcInVouchers.PayState;



            // This order is what binds: OleDb fills the placeholders left to right, so the array
            // must run SupplyFactoryCode through PayState and then ID, as the INSERT column list
            // does and as the SET list followed by WHERE ID does in SQL_EDIT. Reordering either
            // the SQL or this array shifts values into the wrong columns without any error while
            // the types still convert.
            OleDbParameter[] parameterArr = 
            {
                para_SupplyFactoryCode,
                para_VoucherNo,
                para_InWorker,
                para_VoucherDate,
                para_IsIn,
                para_InStorageTypeCode,
                para_Memo,
                para_PayState,
                para_id
                
            };
            // A fresh array is built on each call, so Insert and Update never share parameter
            // objects.
            return parameterArr;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mdcInVouchers">入库凭证实体</param>
        public int Update(Model.MdcInVouchers mdcInVouchers)
        {
            // Matches the row by the entity's ID, so a voucher's ID cannot be changed here; if no
            // row has that ID nothing is updated.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcInVouchers));
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="mdcInVouchers">入库凭证实体</param>
        public int Insert(Model.MdcInVouchers mdcInVouchers)
        {
            // The ID comes from the caller, for example built on top of the value GetMaxID returns
            // for a prefix; the statement generates no key of its own.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcInVouchers));
        }

        #endregion

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public int Delete(string id)
        {
            // Removes at most the rows with exactly this ID; a null id becomes empty text and
            // matches only an empty ID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, GetKeyParam("@ID", id));
        }

        /// <summary>
        /// 更新入库标志位
        /// </summary>
        /// <param name="id"></param>
        public void UpdateIn(string id)
        {
            // Sets IsIn to 1 for the given ID and discards the affected-row count, so the caller
            // cannot tell whether a row was found.
            SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_STATE, GetKeyParam("@ID", id));
        }

        /// <summary>
        /// 获取当前最大ID
        /// </summary>
        public DataTable GetMaxID(string preId)
        {
            // Appends "%" so LIKE matches every ID beginning with preId: "W01" becomes "W01%", and
            // among W01001 and W01002 the max is W01002. When nothing matches, MAX still returns
            // one row whose MaxID is null, so callers must handle a null value rather than an
            // empty table.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAXID, GetKeyParam("@ID", preId + "%"));
        }


        //更新入库标志位
        private const string SQL_UPDATE_STATE = @"Update MdcInVouchers set IsIn=1  where ID=@ID";

    }
}
