/*
 * Reads and writes rows of the MdcPrice table, keyed by barcode plus price code, by running fixed
 * SQL statements through SQLHelper with OLE DB parameters. Each public method builds its parameter
 * array and runs one statement. CreateTextParam turns null text into an empty string, while
 * GetParamArr, used by Insert, sends null text as DBNull. The three batch methods copy the prices
 * of barcodes found in MdcBatch into TempMdcPrice, insert them back, and drop that table, so
 * restore and drop need a prior backup.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.DAL
{
    public class MdcPriceDAL
    {
        /// <summary>
        /// The placeholders follow the column order, and GetParamArr supplies its parameters in
        /// that same order.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MdcPrice(BarCode,PriceCode,PriceValue)
                                                                VALUES(@BarCode,@PriceCode,@PriceValue)";
        private const string SQL_DELETE = @"delete  from MdcPrice where BarCode=@BarCode";

        private const string SQL_DELETE_ALL = @"delete  from MdcPrice";
        private const string SQL_SELECT = @"SELECT *  FROM MdcPrice  where BarCode=@BarCode";
        /// <summary>
        /// iif and IsNull turn a NULL PriceValue into 0, but a missing row still gives an empty
        /// table, not 0.
        /// </summary>
        private const string SQL_SELECT_VALUE = @"SELECT iif( IsNull(PriceValue), 0, PriceValue ) as Price  FROM MdcPrice  where BarCode=@BarCode and PriceCode=@PriceCode";
        private const string SQL_SELECT_PRICE = @"SELECT *  FROM MdcPrice  where BarCode=@BarCode and PriceCode=@PriceCode";
        private const string SQL_SELECT_EDIT = @"UPDATE  MdcPrice SET PriceValue=@PriceValue  WHERE  BarCode=@BarCode and PriceCode=@PriceCode";

        /// <summary>
        /// SELECT INTO creates TempMdcPrice; a barcode listed twice in MdcBatch joins each of its
        /// price rows twice, and distinct keeps one copy.
        /// </summary>
        private const string SQL_BACKUP_RETAIL_BATCH = @"select distinct MdcPrice.* into TempMdcPrice from MdcPrice ,MdcBatch where MdcPrice.BarCode=MdcBatch.BarCode";
        private const string SQL_DROP_RETAIL_BATCH = @" drop table TempMdcPrice";
        /// <summary>
        /// select * relies on TempMdcPrice having MdcPrice's columns in the same order, which holds
        /// because it was built from MdcPrice.*.
        /// </summary>
        private const string SQL_RESTORE_RETAIL_BATCH = @"insert   into MdcPrice   select *  from TempMdcPrice";

       

        public int UpdateMdcPrice(MdcPrice mdcPrice)
        {
            // OLE DB binds parameters by position, not by name, so the array order must match the
            // placeholder order in the SQL.
            OleDbParameter pValue = new OleDbParameter("@PriceValue", OleDbType.Single);
            // A null PriceValue is stored as NULL.
            pValue.Value = (object)mdcPrice.PriceValue ?? DBNull.Value;
            OleDbParameter[] para = { pValue, CreateTextParam("@BarCode", 30, mdcPrice.BarCode), CreateTextParam("@PriceCode", 8, mdcPrice.PriceCode) };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_SELECT_EDIT, para);
        }
       public DataTable SelectMdcPrice(string barCode, string code)
        {
            OleDbParameter[] para = { CreateTextParam("@BarCode", 30, barCode), CreateTextParam("@PriceCode", 8, code) };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_PRICE, para);
        }

        private static OleDbParameter CreateTextParam(string name, int size, string value)
        {
            OleDbParameter p = new OleDbParameter(name, OleDbType.VarChar, size);
            // A null barcode or code becomes an empty string, so it matches rows whose column is
            // empty, not rows where it is NULL.
            p.Value = value ?? string.Empty;
            return p;
        }

        private OleDbParameter[] GetParamArr(MdcPrice mdcPrice)
        {
            OleDbParameter p1 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            p1.Value = (object)mdcPrice.BarCode ?? DBNull.Value;

            OleDbParameter p2 = new OleDbParameter("@PriceCode", OleDbType.VarChar, 8);
            p2.Value = (object)mdcPrice.PriceCode ?? DBNull.Value;

            OleDbParameter p3 = new OleDbParameter("@PriceValue", OleDbType.Single);
            p3.Value = mdcPrice.PriceValue;
            OleDbParameter[] para = { p1, p2, p3 };
            return para;
        }

        public int Insert(MdcPrice mdcPrice)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcPrice));
        }

        public int Delete()
        {
            // No WHERE clause, so every price row is removed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }

        public int Delete(string barCode)
        {
            OleDbParameter[] para = { CreateTextParam("@BarCode", 30, barCode) };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, para);
        }

        public DataTable GetMdcPrice(string barCode)
        { 
           OleDbParameter[] para = { CreateTextParam("@BarCode", 30, barCode) };
           return SQLHelper.ExecuteDataTable(SQL_SELECT, para);
        
        }
        /// <summary>
        /// value is the price code; the result has one Price column.
        /// </summary>
        public DataTable GetMdcPrice(string barCode,string  value)
        { 
           OleDbParameter[] para = { CreateTextParam("@BarCode", 30, barCode), CreateTextParam("@PriceCode", 8, value) };
           return SQLHelper.ExecuteDataTable(SQL_SELECT_VALUE, para);
        
        }

        #region 零售批发跳转
        /// <summary>
        /// 备份临时药品价格表
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_RETAIL_BATCH, null);
        }

        /// <summary>
        /// 还原临时药品价格表
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            // Adds every TempMdcPrice row back into MdcPrice.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_RETAIL_BATCH, null);
        }

        /// <summary>
        /// 删除临时药品价格表
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            // Removes TempMdcPrice, so a later BackUpCurBatch can create it again.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_RETAIL_BATCH, null);
        }
        #endregion 
    }
}
