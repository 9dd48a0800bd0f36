/*
 * Reads and writes retail inbound voucher rows in MdcChsInVouchers through SQLHelper, sending each
 * statement as text with OleDb parameters. The listing, single-row and navigation queries return a
 * DataTable. Each of their rows carries three looked-up columns: the inbound type name and the
 * supplier name from BaseInfo, and the first matching date from InStorageHistory. Insert and
 * Update share the parameter array from GetParamArr, and the lookups keyed by one string use
 * CreateParam. BackUpCurBatch, RestoreCurBatch and DropCurBatch all work on one
 * TempMdcChsInVouchers table, so a restore only finds rows between a backup and the following
 * drop.
 */
using System;
using System.Linq;
using CalmeVik.GBMMS.Model;
using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    public class MdcChsInVouchersDAL
    {
        const string SQL_INSERT = "INSERT INTO MdcChsInVouchers(SupplyFactoryCode,VoucherNo,InWorker,VoucherDate,IsIn,InStorageTypeCode,[Memo],PayState,ID)\r\n                                                                VALUES(@SupplyFactoryCode,@VoucherNo,@InWorker,@VoucherDate,@IsIn,@InStorageTypeCode,@Memo,@PayState,@ID)";
        /// <summary>
        /// This uses the same parameter array as SQL_INSERT, which only works because ID is also
        /// the last placeholder here, in the WHERE clause. Moving ID earlier in either statement
        /// would bind values to the wrong columns.
        /// </summary>
        const string SQL_EDIT = "Update MdcChsInVouchers set SupplyFactoryCode=@SupplyFactoryCode,VoucherNo=@VoucherNo,InWorker=@InWorker,VoucherDate=@VoucherDate,IsIn=@IsIn,InStorageTypeCode=@InStorageTypeCode,[Memo]=@Memo,PayState=@PayState\r\n                                           where ID=@ID";
        /// <summary>
        /// There is no WHERE clause, so this removes every voucher row.
        /// </summary>
        const string SQL_DELETE = "delete  from MdcChsInVouchers";
        const string SQL_DELETE_ID = "delete  from MdcChsInVouchers where ID=@ID";

        /// <summary>
        /// Only the IsIn flag is changed; all other columns keep their stored values.
        /// </summary>
        const string SQL_UPDATE_STATE = "Update MdcChsInVouchers set IsIn=1  where ID=@ID";
        /// <summary>
        /// Counts the whole table with no filter and returns a single row with the column
        /// CountPage.
        /// </summary>
        const string SQL_SELECT_COUNT = "SELECT  Count(*) as CountPage\r\n                                            FROM MdcChsInVouchers";
        /// <summary>
        /// Lists every voucher ordered by VoucherDate. InStorageType is the BaseInfo Name where
        /// MdsType is 'C', NodeType is 'RK' and Code equals InStorageTypeCode. SupplyFactory is the
        /// BaseInfo Name for 'Z', 'GY' and SupplyFactoryCode. InStorageDate is taken from the first
        /// InStorageHistory row matched by InStorageID=ID. It is an empty string when that date
        /// formats to the fixed date in the query; otherwise it is the date converted to text with
        /// cstr.
        /// </summary>
        const string SQL_SELECT = "SELECT  *,\r\n                                                     (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                                     (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,\r\n                                                     (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                            FROM MdcChsInVouchers order by VoucherDate";
        /// <summary>
        /// LIKE compares against the prefix plus the trailing % added by GetMaxID, so only IDs
        /// starting with that prefix are considered. MAX over no matching rows still yields one
        /// row, with a null MaxID.
        /// </summary>
        const string SQL_SELECT_MAXID = "select max(ID) as MaxID from MdcChsInVouchers where ID like @PreID";
        /// <summary>
        /// Has the same derived columns as SQL_SELECT but returns only the row with the lowest ID.
        /// SQL_NEXT, SQL_PREVIOUS and SQL_LAST also order by ID, not by VoucherDate.
        /// </summary>
        const string SQL_FIRST = "select  top 1 *,\r\n                                             (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                             (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,\r\n                                             (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                         from MdcChsInVouchers order by ID";
        const string SQL_NEXT = "select  top 1 *,\r\n                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                                 (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,\r\n                                                 (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                        from MdcChsInVouchers where ID>@ID order by ID";
        const string SQL_LAST = "select  top 1 *,\r\n                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                                 (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,\r\n                                                 (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                        from MdcChsInVouchers order by ID desc";
        const string SQL_PREVIOUS = "select  top 1 *,\r\n                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                                 (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,\r\n                                                 (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                            from MdcChsInVouchers where ID<@ID order by ID desc";
        const string SQL_SELECT_ID = "select  *,\r\n                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                                 (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,\r\n                                                  (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                            from MdcChsInVouchers where ID=@ID";
        /// <summary>
        /// Matches on VoucherNo instead of ID; if several vouchers share a number, all of them are
        /// returned.
        /// </summary>
        const string SQL_SELECT_No = "select  *,\r\n                                                 (select Name from BaseInfo Where (MdsType='C' and NodeType='RK' and Code=MdcChsInVouchers.InStorageTypeCode)) as InStorageType,\r\n                                                 (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,\r\n                                                  (select top 1 iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(InStorageDate)) as InStorageDate  from InStorageHistory Where  InStorageHistory.InStorageID=ID) as InStorageDate\r\n                                            from MdcChsInVouchers where VoucherNo=@VoucherNo";

        /// <summary>
        /// SELECT INTO creates TempMdcChsInVouchers and fills it with a copy of each voucher whose
        /// ID appears as an InStorageID in TempInChsStorageHistory. DISTINCT keeps one copy when
        /// several history rows point to the same voucher. Because this statement creates the
        /// table, it fails while an earlier TempMdcChsInVouchers still exists.
        /// </summary>
        const string SQL_BACKUP_INSTORAGE_BATCH = "SELECT distinct MdcChsInVouchers.* into TempMdcChsInVouchers FROM MdcChsInVouchers,TempInChsStorageHistory where MdcChsInVouchers.ID=TempInChsStorageHistory.InStorageID";
        const string SQL_DROP_INSTORAGE_BATCH = "drop table TempMdcChsInVouchers";
        /// <summary>
        /// Copies every backed-up row back with SELECT *. This relies on the temp table having the
        /// same column order as MdcChsInVouchers, which SELECT INTO from MdcChsInVouchers.*
        /// produces.
        /// </summary>
        const string SQL_RESTORE_INSTORAGE_BATCH = "insert   into MdcChsInVouchers  select *  from TempMdcChsInVouchers";

        /// <summary>
        /// Overwrites every editable column of the voucher whose ID equals mdcInVouchers.ID and
        /// returns SQLHelper's result.
        /// </summary>
        public int Update(MdcChsInVouchers mdcInVouchers)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcInVouchers));
        }
        /// <summary>
        /// 备份当前入库批次
        /// </summary>
        /// <returns>-1失败即，否则备份行数</returns>
        public int BackUpCurBatch()
        {
            // Reads TempInChsStorageHistory, so that table must already hold this batch; if it is
            // empty, the backup table is created with no rows.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_INSTORAGE_BATCH);
        }
        /// <summary>
        /// 结算恢复上次结算证券
        /// </summary>
        /// <returns>-1恢复失败，否则返回恢复行数</returns>
        public int RestoreCurBatch()
        {
            // Only valid between BackUpCurBatch and DropCurBatch; outside that window the temp
            // table does not exist and the statement fails.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_INSTORAGE_BATCH);
        }
        /// <summary>
        ///结算释放表中丢弃更新前批次
        /// </summary>
        /// <returns>-1即更新失败，否则返回删除行数</returns>
        public int DropCurBatch()
        {
            // Removes the backup table, so RestoreCurBatch has nothing to read afterwards and
            // BackUpCurBatch can create the table again.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_INSTORAGE_BATCH);
        }
        /// <summary>
        /// 清空MdcChsInVouchers表中数据
        /// </summary>
        /// <returns>-1异常,否则删除行数</returns>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
        /// <summary>
        /// 根据单号查询对应的单据
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public DataTable GetMdcChsInVouchersByNo(string no)
        {
            // A null number is sent as an empty string by CreateParam. It then matches only
            // vouchers stored with an empty VoucherNo, never those with NULL.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_No, new OleDbParameter[] { CreateParam("@VoucherNo", no) });
        }
        /// <summary>
        /// 根据ID查询对应零售入库单据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcChsInVouchers(string id)
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { CreateParam("@ID", id) });
        }
        /// <summary>
        /// 得到当前查询到的零售入库单据的数量,详细过程见SQL_SELECT
        /// </summary>
        /// <returns>-1发生异常,否则统计结果CountPage字段</returns>
        public DataTable GetVouchersCount()
        {
            // The result is a DataTable, not a number; callers read CountPage from its single row.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_COUNT);
        }
        /// <summary>
        /// 根据查询条件查询首(时间最早)的一行单据
        /// </summary>
        /// <returns>-1发生错误,否则为Data数据集</returns>
        public DataTable FirstInVouchers()
        {
            return SQLHelper.ExecuteDataTable(SQL_FIRST);
        }
        /// <summary>
        /// 根据查询条件和消费单据ID查询下(时间大于给定的消费单据时间)(时间最近之后的)一行单据
        /// </summary>
        /// <returns>-1发生错误,否则为Data数据集</returns>
        public DataTable NextInVouchers(string id)
        {
            // id is the ID of the current voucher. The result holds at most one row, and an empty
            // table means the current voucher has the highest ID.
            return SQLHelper.ExecuteDataTable(SQL_NEXT, new OleDbParameter[] { CreateParam("@ID", id) });
        }
        /// <summary>
        /// 根据查询条件和消费单据ID查询上(时间小于给定的消费单据时间)(时间最近之前的)一行单据
        /// </summary>
        /// <returns>-1发生错误,否则为Data数据集</returns>
        public DataTable PreviousInVouchers(string id)
        {
            // An empty result means id is already the lowest ID in the table.
            return SQLHelper.ExecuteDataTable(SQL_PREVIOUS, new OleDbParameter[] { CreateParam("@ID", id) });
        }
        /// <summary>
        /// 根据查询条件查询首(时间最晚)的一行单据
        /// </summary>
        /// <returns>-1发生错误,否则为Data数据集</returns>
        public DataTable LastInVouchers()
        {
            // Returns the highest ID, which is the row where repeated NextInVouchers calls stop.
            return SQLHelper.ExecuteDataTable(SQL_LAST);
        }
        /// <summary>
        /// 查询所有零售入库单据
        /// </summary>
        /// <returns>-1发生错误,否则为Data数据集</returns>
        public DataTable GetMdcChsInVouchers()
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT);
        }
        /// <summary>
        /// Builds a text parameter with no size limit; null is replaced by an empty string, so
        /// every parameter is sent with a value.
        /// </summary>
        private static OleDbParameter CreateParam(string name, string value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.VarChar);
            param.Value = value ?? string.Empty;
            return param;
        }
        /// <summary>
        /// Builds the nine parameters for SQL_INSERT and SQL_EDIT. The text sizes 20, 8, 20, 20, 8,
        /// 100 and 10 cap the length of each value sent.
        /// </summary>
        private OleDbParameter[] GetParamArr(MdcChsInVouchers mdcInVouchers)
        {
            OleDbParameter pID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            pID.Value = mdcInVouchers.ID;
            OleDbParameter pSupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            pSupplyFactoryCode.Value = mdcInVouchers.SupplyFactoryCode;
            OleDbParameter pVoucherNo = new OleDbParameter("@VoucherNo", OleDbType.VarChar, 20);
            pVoucherNo.Value = mdcInVouchers.VoucherNo;
            OleDbParameter pInWorker = new OleDbParameter("@InWorker", OleDbType.VarChar, 20);
            pInWorker.Value = mdcInVouchers.InWorker;
            OleDbParameter pVoucherDate = new OleDbParameter("@VoucherDate", OleDbType.DBDate);
            pVoucherDate.Value = mdcInVouchers.VoucherDate;
            OleDbParameter pIsIn = new OleDbParameter("@IsIn", OleDbType.Boolean);
            pIsIn.Value = mdcInVouchers.IsIn;
            OleDbParameter pInStorageTypeCode = new OleDbParameter("@InStorageTypeCode", OleDbType.VarChar, 8);
            pInStorageTypeCode.Value = mdcInVouchers.InStorageTypeCode;
            OleDbParameter pMemo = new OleDbParameter("@Memo", OleDbType.VarChar, 100);
            pMemo.Value = mdcInVouchers.Memo;
            OleDbParameter pPayState = new OleDbParameter("@PayState", OleDbType.VarChar, 10);
            pPayState.Value = mdcInVouchers.PayState;
            // This array order is the binding order. It must stay in step with the column list of
            // SQL_INSERT and the SET-then-WHERE order of SQL_EDIT, with ID last.
            return new OleDbParameter[] { pSupplyFactoryCode, pVoucherNo, pInWorker, pVoucherDate, pIsIn, pInStorageTypeCode, pMemo, pPayState, pID };

        }
        /// <summary>
        /// 插入零售入库单据
        /// </summary>
        /// <param name="mdcInVouchers">零售入库单据对象</param>
        /// <returns>-1异常,否则影响行数</returns>
        public int Insert(MdcChsInVouchers mdcInVouchers)
        {
            // ID is taken from the object as it is, so it must already be set; the database does
            // not generate it.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcInVouchers));
        }
        /// <summary>
        /// 根据单据ID删除零售入库单据
        /// </summary>
        /// <param name="id">唯一标识ID</param>
        /// <returns>-1异常,否则影响行数</returns>
        public int Delete(string id)
        {

            // Deletes only the voucher with this ID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, new OleDbParameter[] { CreateParam("@ID", id) });
        }
        /// <summary>
        /// 更新零售单据出入库状态字段
        /// </summary>
        /// <param name="id">唯一标识ID</param>
        public void UpdateIn(string id)
        {
            // The affected-row count from SQLHelper is discarded, so the caller cannot tell
            // whether a row changed.
            SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_STATE, new OleDbParameter[] { CreateParam("@ID", id) });
        }
        /// <summary>
        /// 得到该月最大的单据ID
        /// </summary>
        /// <param name="preId">单据前缀</param>
        /// <returns>包含最大单据ID的数据集</returns>
        public DataTable GetMaxID(string preId)
        {
            // Example: preId "AB" binds "AB%", which matches AB01 and AB02 but not XAB1; the
            // single result row holds the greatest matching ID in MaxID.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAXID, new OleDbParameter[] { CreateParam("@PreID", preId + "%") });
        }
    }
}
