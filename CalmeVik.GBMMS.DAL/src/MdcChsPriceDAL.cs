/*
 * Stores price values for each item and price code in MdcChsPrice, keyed by the ChsMdcID and
 * PriceCode pair, through SQLHelper with OleDb parameters. Insert and UpdateMdcChsPrice both start
 * from GetParamArr; the update reorders that array to fit its own placeholder order. Lookups by
 * one or two keys go through CreateParam. BackUpCurBatch, RestoreCurBatch and DropCurBatch share a
 * TempMdcChsPrice table, which exists only from a backup until the next drop.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    public class MdcChsPriceDAL
    {
        const string SQL_INSERT = "INSERT INTO MdcChsPrice(ChsMdcID,PriceCode,PriceValue)\r\n                                                                VALUES(@ChsMdcID,@PriceCode,@PriceValue)";
        const string SQL_DELETE = "delete  from MdcChsPrice where ChsMdcID=@ChsMdcID";
        const string SQL_DELETE_ALL = "delete  from MdcChsPrice ";
        const string SQL_SELECT = "SELECT *  FROM MdcChsPrice  where ChsMdcID=@ChsMdcID";
        /// <summary>
        /// Returns a single Price column in which a NULL PriceValue comes back as 0. No matching
        /// row still gives an empty table, so callers must check the row count.
        /// </summary>
        const string SQL_SELECT_VALUE = "SELECT iif( IsNull(PriceValue), 0, PriceValue ) as Price  FROM MdcChsPrice  where ChsMdcID=@ChsMdcID and PriceCode=@PriceCode";
        const string SQL_SELECT_PRICE = "SELECT *  FROM MdcChsPrice  where ChsMdcID=@ChsMdcID and PriceCode=@PriceCode";
        /// <summary>
        /// The placeholder order is PriceValue, ChsMdcID, PriceCode, which is why UpdateMdcChsPrice
        /// rearranges the parameter array.
        /// </summary>
        const string SQL_SELECT_EDIT = "UPDATE  MdcChsPrice SET PriceValue=@PriceValue  WHERE  ChsMdcID=@ChsMdcID and PriceCode=@PriceCode";
        /// <summary>
        /// //MdcChsPrice表对应原价零售批次数据的更新实现
        /// </summary>
        /// <param name="mdcChsPrice"></param>
        /// <returns></returns>
        public int UpdateMdcChsPrice(MdcChsPrice mdcChsPrice)
        {
            OleDbParameter[] pArr = GetParamArr(mdcChsPrice);
            // GetParamArr returns ChsMdcID, PriceCode, PriceValue. Taking indexes 2, 0 and 1 gives
            // PriceValue, ChsMdcID, PriceCode, the positional order of SQL_SELECT_EDIT. Every row
            // with that ChsMdcID and PriceCode pair is updated.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_SELECT_EDIT, new OleDbParameter[] { pArr[2], pArr[0], pArr[1] });
        }

        
        /// <summary>
        /// 查询零售中原价批次数据
        /// </summary>
        /// <param name="chsMdcID">药品唯一id</param>
        /// <param name="code">查询标志</param>
        /// <returns>数据集</returns>
        public DataTable SelectMdcChsPrice(string chsMdcID, string code)
        {
            // Uses the same filter as the two-argument GetMdcChsPrice, but returns all columns and
            // leaves a NULL PriceValue as it is.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_PRICE, new OleDbParameter[] { CreateParam("@ChsMdcID", chsMdcID), CreateParam("@PriceCode", code) });
        }
        private static OleDbParameter CreateParam(string name, string value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.VarChar);
            // Null becomes an empty string, so it matches rows whose key is an empty string but
            // never rows whose key is NULL.
            param.Value = value ?? string.Empty;
            return param;
        }
        /// <summary>
        /// The order ChsMdcID, PriceCode, PriceValue matches the column list of SQL_INSERT and is
        /// the source order that UpdateMdcChsPrice remaps. PriceValue is sent as a single-precision
        /// float.
        /// </summary>
        private OleDbParameter[] GetParamArr(MdcChsPrice mdcPrice)
        {
            OleDbParameter pID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            pID.Value = mdcPrice.ChsMdcID;
            OleDbParameter pPriceCode = new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            pPriceCode.Value = mdcPrice.PriceCode;
            OleDbParameter pPriceValue = new OleDbParameter("@PriceValue", OleDbType.Single);
            pPriceValue.Value = mdcPrice.PriceValue;
            return new OleDbParameter[] { pID, pPriceCode, pPriceValue };

        }
        /// <summary>
        /// 插入一行新的原价零售价格数据
        /// </summary>
        /// <param name="mdcPrice"></param>
        /// <returns>-1异常,diy错误ID,int前插入行数</returns>
        public int Insert(MdcChsPrice mdcPrice)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcPrice));
        }
        /// <summary>
        /// 清空MdcChsPrice表中数据
        /// </summary>
        /// <returns>-1异常,否则删除行数</returns>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL);
        }
        /// <summary>
        /// 清空MdcChsPrice其中id的行的数据
        /// </summary>
        /// <param name="chsMdcID">唯一id</param>
        /// <returns>-1异常,否则删除行数</returns>
        public int Delete(string chsMdcID)
        {
            // Removes every price code of the item at once.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, new OleDbParameter[] { CreateParam("@ChsMdcID", chsMdcID) });
        }
        /// <summary>
        /// 查询MdcChsPrice其中id的一行的数据
        /// </summary>
        /// <param name="chsMdcID">唯一id</param>
        /// <returns>数据集</returns>
        public DataTable GetMdcChsPrice(string chsMdcID)
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT, new OleDbParameter[] { CreateParam("@ChsMdcID", chsMdcID) });
        }
        /// <summary>
        /// 查询MdcChsPrice其中id的一行的数据
        /// </summary>
        /// <param name="chsMdcID">唯一id</param>
        /// <param name="value">PriceCode</param>
        /// <returns>数据集</returns>
        public DataTable GetMdcChsPrice(string chsMdcID, string value)
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT_VALUE, new OleDbParameter[] { CreateParam("@ChsMdcID", chsMdcID), CreateParam("@PriceCode", value) });
        }
        /// <summary>
        /// SELECT INTO copies each price row whose ChsMdcID equals an ID in MdcChsBatch, and
        /// DISTINCT removes duplicates the join would create. The statement fails if
        /// TempMdcChsPrice still exists from an earlier backup.
        /// </summary>
        const string SQL_BACKUP_RETAIL_BATCH = "select distinct MdcChsPrice.* into TempMdcChsPrice from MdcChsPrice ,MdcChsBatch where MdcChsPrice.ChsMdcID=MdcChsBatch.ID ";
        const string SQL_DROP_RETAIL_BATCH = " drop table TempMdcChsPrice";
        /// <summary>
        /// Relies on the temp table keeping the column order of MdcChsPrice, which SELECT INTO with
        /// MdcChsPrice.* produces.
        /// </summary>
        const string SQL_RESTORE_RETAIL_BATCH = "insert   into MdcChsPrice   select *  from TempMdcChsPrice";
        /// <summary>
        /// 备份当前零售原价数据批次
        /// </summary>
        /// <returns>-1异常，int备份行数</returns>
        public int BackUpCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_RETAIL_BATCH);
        }
        /// <summary>
        /// 恢复上次零售原价数据批次
        /// </summary>
        /// <returns>-1异常,int恢复行数</returns>
        public int RestoreCurBatch()
        {
            // Only works after BackUpCurBatch and before DropCurBatch.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_RETAIL_BATCH);
        }
        /// <summary>
        /// 恢复上次后丢弃备份的原价零售数据批次
        /// </summary>
        /// <returns>-1异常，0正常</returns>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_RETAIL_BATCH);
        }
    }
}
