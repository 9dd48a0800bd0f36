/*
 * Maintains MdcSale rows, each carrying a barcode with its out price, sell count and discount.
 * Insert and Update take the values as separate arguments and share GetParamArr, which also turns
 * a zero discount into 100 before it reaches the database. Deletes use only the barcode through
 * GetKeyParam, and all work goes through the static SQLHelper.
 */
using System;
using CalmeVik.GBMMS.DBUtility;
using System.Data;
using System.Data.OleDb;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// No instance state beyond SQL constants.
    /// </summary>
    public class MdcSaleDAL
    {
        #region SQL
        //读取
        private const string SQL_SELECT_ALL = @"select * from MdcSale";

        //删除
        private const string SQL_DELETE_ALL = @"delete  from  MdcSale ";

        //删除
        private const string SQL_DELETE = @"delete  from  MdcSale  WHERE (BarCode=@BarCode)";

        //插入
        private const string SQL_INSERT = @"INSERT INTO MdcSale(OutPrice,SellCount,Discount,BarCode)
                                                              VALUES(@OutPrice,@SellCount,@Discount,@BarCode)";

        //编辑
        private const string SQL_EDIT = @"UPDATE  MdcSale SET OutPrice=@OutPrice ,SellCount=@SellCount,Discount=@Discount
                                              WHERE (BarCode=@BarCode)";
        #endregion
        /// <summary>
        /// 准备参数
        /// </summary>        
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(string barCode, float outPrice, int sellCount, int discount)
        {
            //条形码
            OleDbParameter para_barCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            // Built first but placed last in the array, since @BarCode is the last placeholder in
            // both SQL_INSERT and SQL_EDIT.
            para_barCode.Value = barCode;
            //出库价格
            OleDbParameter para_outPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            para_outPrice.Value = outPrice;
            //出库数量
            OleDbParameter para_sellCount = new OleDbParameter("@SellCount", OleDbType.Integer);
            // Integer is a 32-bit count.
            para_sellCount.Value = sellCount;
            //药品折扣
            OleDbParameter para_discount = new OleDbParameter("@Discount", OleDbType.SmallInt);
            // Example: 0 is stored as 100 while 85 is stored as 85; any other value, including a
            // negative one, passes through unchanged.
            if (discount == 0)//为0则取其制件的默认为100
            {
                para_discount.Value = 100;
            }
            else para_discount.Value = discount;



            // OleDb ignores the names and fills placeholders left to right, so this order has to
            // match OutPrice, SellCount, Discount, BarCode in both statements.
            OleDbParameter[] parameterArr = 
            {
                para_outPrice,
                para_sellCount,
                para_discount,
                para_barCode
            };
            return parameterArr;

        }

        /// <summary>
        /// 准备条形码参数
        /// </summary>
        private OleDbParameter[] GetKeyParam(string barCode)
        {
            OleDbParameter para_barCode = new OleDbParameter("@BarCode", OleDbType.VarWChar);
            // Null becomes empty text, so a null barcode matches only an empty barcode.
            para_barCode.Value = barCode ?? "";

            OleDbParameter[] parameterArr = 
            {
                para_barCode
            };
            return parameterArr;
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <returns>数据集</returns>
        public DataTable GetMdcSale()
        {
            // All rows, no filter and no lookups.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null);

        }

        /// <summary>
        /// 添加药品
        /// </summary>
        /// <param name="barCode">条形码</param>
        /// <param name="outPrice">出库价</param>
        /// <param name="sellCount">销售数量</param>
        /// <param name="discount">折扣</param>
        public int Insert(string barCode, float outPrice, int sellCount, int discount)
        {
            // Each call adds a row, even for a barcode already present; Update is the way to
            // change an existing one.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(barCode, outPrice, sellCount, discount));

        }
        /// <summary>
        /// 修改药品
        /// </summary>
        /// <param name="barCode">条形码</param>
        /// <param name="outPrice">出库价</param>
        /// <param name="sellCount">销售数量</param>
        /// <param name="discount">折扣</param>
        public int Update(string barCode, float outPrice, int sellCount, int discount)
        {
            // Matches on barcode only, so every row with that barcode receives the new price,
            // count and discount.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(barCode, outPrice, sellCount, discount));
        }

        public int Delete(string barCode)
        {
            // Removes every row with this barcode.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, GetKeyParam(barCode));
        }

        public int Delete()
        {
            // No where clause, so this empties MdcSale.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }
    }
}
