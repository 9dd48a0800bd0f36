/*
 * Stores sales returns in ReturnedMedicine and reports how much a given worker has refunded today.
 * Insert maps a ReturnedMedicine model onto fourteen positional parameters. The two sum methods
 * share one query and differ only in the consumption-ID prefix. BackUpCurBatch, RestoreCurBatch
 * and DropCurBatch work as a sequence around TempReturnedMedicine: the backup creates that table
 * from returns whose ConsumptionID appears in TempConsumption, the restore copies those rows back,
 * and the drop removes the table again.
 */
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
using System;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// 销售退回表业务逻辑类
    /// </summary>
    public class ReturnedMedicineDAL
    {        
        #region 连接数据库的SQL语句字段

        /// <summary>
        /// 新增
        /// </summary>
        private const string SQL_INSERT = 
@"INSERT INTO ReturnedMedicine(ConsumptionID,BarCode,InPrice,OutPrice,[Count],UnitCode,Discount,PayWay,RetailDate,RetailWorker,ReturnDate,ReturnWorker,Reason,InStorageDate)
                                                                VALUES(@ConsumptionID,@BarCode,@InPrice,@OutPrice,@Count,@UnitCode,@Discount,@PayWay,@RetailDate,@RetailWorker,@ReturnDate,@ReturnWorker,@Reason,@InStorageDate)";

        /// <summary>
        /// 删除
        /// </summary>
        private const string SQL_DELETE = @"delete  from  ReturnedMedicine";

        /// <summary>
        /// 备份零售退回表
        /// </summary>
        private const string SQL_BACKUP_REMDC = @"SELECT  ReturnedMedicine.* into TempReturnedMedicine  FROM ReturnedMedicine ,TempConsumption where  TempConsumption.ID= ReturnedMedicine.ConsumptionID";

        /// <summary>
        /// 还原零售退药表
        /// </summary>
        private const string SQL_RESTORE_REMDC =
            @"insert   into ReturnedMedicine   select *  from TempReturnedMedicine";

        /// <summary>
        /// 删除临时零售退药表
        /// </summary>
        private const string SQL_DROP_REMDC = @" drop table TempReturnedMedicine";

        /// <summary>
        /// 计算个人退货总额
        /// </summary>
        private const string SQL_USER_RETURN =
            @"select sum(ReturnedMedicine.Discount*ReturnedMedicine.OutPrice*ReturnedMedicine.[Count]/100 ) as ReturnSum from ReturnedMedicine where ReturnWorker=@ReturnWorker and ReturnDate=@ReturnDate and RetailDate<@RetailDate and  ReturnedMedicine.ConsumptionID like @ConsumptionID";
        #endregion

        #region 业务逻辑

        /// <summary>
        /// 获取退货总额查询的投影
        /// </summary>
        /// <param name="userName">用户</param>
        /// <param name="idPrefix">单号前缀</param>
        /// <returns>投影数组</returns>
        private OleDbParameter[] GetReturnSumParamArr(string userName, string idPrefix)
        {
            // SQL_USER_RETURN's placeholders are bound by position in the order ReturnWorker,
            // ReturnDate, RetailDate, ConsumptionID, and this array follows that order.
            OleDbParameter ReturnWorker = new OleDbParameter("@ReturnWorker", OleDbType.VarChar, 20);
            ReturnWorker.Value = userName ?? string.Empty;

            OleDbParameter ReturnDate = new OleDbParameter("@ReturnDate", OleDbType.Date);
            // ReturnDate and RetailDate both get today's date with no time part. The query
            // therefore keeps returns made today on sales from earlier days, and RetailDate <
            // today leaves out returns on sales made today.
            ReturnDate.Value = DateTime.Now.Date;

            OleDbParameter RetailDate = new OleDbParameter("@RetailDate", OleDbType.Date);
            RetailDate.Value = DateTime.Now.Date;

            OleDbParameter ConsumptionId = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 20);
            // The prefix gets a trailing % for LIKE, so "SX" becomes "SX%" and matches IDs that
            // start with SX. "X%" matches only IDs that start with X, so it does not pick up SX
            // IDs. A null prefix yields just "%", which matches every ID.
            ConsumptionId.Value = idPrefix + "%";

            OleDbParameter[] param = { ReturnWorker, ReturnDate, RetailDate, ConsumptionId };
            return param;
        }

        /// <summary>
        /// 计算个人退货总额
        /// </summary>
        /// <param name="userName">用户</param>
        /// <param name="isSale">是否为销售单</param>
        /// <returns>表数据</returns>
        public DataTable GetReturnMdcSum(string userName, bool isSale)
        {
            // The query yields one row with a ReturnSum column, summing Discount * OutPrice *
            // Count / 100 over the matching rows. For example, discount 90, price 12.5 and count 2
            // give 22.5. When nothing matches, SUM gives DBNull rather than 0. isSale picks the
            // prefix: SX when true, X otherwise.
            if (isSale)
            {
                return SQLHelper.ExecuteDataTable(SQL_USER_RETURN, GetReturnSumParamArr(userName, "SX"));
            }
            else
                return SQLHelper.ExecuteDataTable(SQL_USER_RETURN, GetReturnSumParamArr(userName, "X"));
        }

        /// <summary>
        /// 计算个人退货总额
        /// </summary>
        /// <param name="userName">用户</param>
        /// <param name="isSale">是否为销售单</param>
        /// <returns>表数据</returns>
        public DataTable GetReturnMdcChsSum(string userName, bool isSale)
        {
            // Runs the same query as GetReturnMdcSum with the prefix SZ when isSale is true and Z
            // otherwise. Only consumption IDs starting with that prefix are summed.
            if (isSale)
            {
                return SQLHelper.ExecuteDataTable(SQL_USER_RETURN, GetReturnSumParamArr(userName, "SZ"));
            }
            else
                return SQLHelper.ExecuteDataTable(SQL_USER_RETURN, GetReturnSumParamArr(userName, "Z"));
        }

        /// <summary>
        /// 获取投影
        /// </summary>
        /// <param name="returnedMedicine">销售退回类</param>
        /// <returns>投影数组</returns>
        private OleDbParameter[] GetParamArr(ReturnedMedicine returnedMedicine)
        {
            // The order must match the INSERT column list exactly, because OleDb binds by
            // position. Adding a column means adding its parameter at the matching place. Each
            // value is taken from the model as is, with no null replacement.
            OleDbParameter ConsumptionId = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            ConsumptionId.Value = returnedMedicine.ConsumptionID;

            OleDbParameter BarCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            BarCode.Value = returnedMedicine.BarCode;

            OleDbParameter InPrice = new OleDbParameter("@InPrice", OleDbType.Single);
            InPrice.Value = returnedMedicine.InPrice;

            OleDbParameter OutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            OutPrice.Value = returnedMedicine.OutPrice;

            OleDbParameter Count = new OleDbParameter("@Count", OleDbType.Single);
            Count.Value = returnedMedicine.Count;

            OleDbParameter UnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            UnitCode.Value = returnedMedicine.UnitCode;

            OleDbParameter Discount = new OleDbParameter("@Discount", OleDbType.SmallInt);
            Discount.Value = returnedMedicine.Discount;

            OleDbParameter PayWay = new OleDbParameter("@PayWay", OleDbType.VarChar, 8);
            PayWay.Value = returnedMedicine.PayWay;

            // The three dates use DBDate. Reason is sent as a long Unicode string, unlike the
            // sized VarChar fields.
            OleDbParameter RetailDate = new OleDbParameter("@RetailDate", OleDbType.DBDate);
            RetailDate.Value = returnedMedicine.RetailDate;

            OleDbParameter RetailWorker = new OleDbParameter("@RetailWorker", OleDbType.VarChar, 20);
            RetailWorker.Value = returnedMedicine.RetailWorker;

            OleDbParameter ReturnDate = new OleDbParameter("@ReturnDate", OleDbType.DBDate);
            ReturnDate.Value = returnedMedicine.ReturnDate;

            OleDbParameter ReturnWorker = new OleDbParameter("@ReturnWorker", OleDbType.VarChar, 20);
            ReturnWorker.Value = returnedMedicine.ReturnWorker;

            OleDbParameter Reason = new OleDbParameter("@Reason", OleDbType.LongVarWChar);
            Reason.Value = returnedMedicine.Reason;

            OleDbParameter InStorageDate = new OleDbParameter("@InStorageDate", OleDbType.DBDate);
            InStorageDate.Value = returnedMedicine.InStorageDate;

            OleDbParameter[] param = { ConsumptionId, BarCode, InPrice, OutPrice, Count, UnitCode, Discount, PayWay, RetailDate, RetailWorker, ReturnDate, ReturnWorker, Reason, InStorageDate };
            return param;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="returnedMedicine">销售退回类</param>
        /// <returns>-1失败，1成功</returns>
        public int Insert(ReturnedMedicine returnedMedicine)
        {
            // Returns whatever SQLHelper.ExecuteNonQuery reports for the single INSERT built from
            // the model.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(returnedMedicine));
        }

        /// <summary>
        /// 删除所有记录
        /// </summary>
        /// <returns>-1失败</returns>
        public int Delete()
        {
            // There is no WHERE clause, so every return record is removed. Rows already copied out
            // by BackUpCurBatch stay in TempReturnedMedicine.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 备份当批次零售退药表
        /// </summary>
        /// <returns>-1失败,1成功</returns>
        public int BackUpCurBatch()
        {
            // SELECT INTO creates TempReturnedMedicine with ReturnedMedicine's columns. It fills
            // it with returns whose ConsumptionID matches an ID in TempConsumption. Because this
            // statement creates the table, DropCurBatch removes it before a later backup.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_REMDC, null);
        }

        /// <summary>
        /// 还原当批次零售退药表
        /// </summary>
        /// <returns>-1失败,1成功</returns>
        public int RestoreCurBatch()
        {
            // SELECT * relies on TempReturnedMedicine having the same columns in the same order as
            // ReturnedMedicine. That holds because the backup copied ReturnedMedicine.*. Run this
            // after BackUpCurBatch and before DropCurBatch; rows still present in ReturnedMedicine
            // are not checked against the copied ones.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_REMDC, null);
        }

        /// <summary>
        /// 删除临时零售退药表
        /// </summary>
        /// <returns>-1失败,1成功</returns>
        public int DropCurBatch()
        {
            // Removes the temporary table together with its rows, so anything not restored by then
            // is gone.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_REMDC, null);
        }
        #endregion
    }
}
