/*
 * Reads and writes rows of the OutMdcStorage table, keyed by BarCode, through SQLHelper. Insert
 * and Update share one parameter builder, and the two Delete overloads remove either one bar
 * code's rows or every row.
 */
using System;
using System.Linq;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;
using System.Data;
namespace CalmeVik.GBMMS.DAL
{
    public class OutMdcStorageDAL
    {
        #region SQL语句
        //Insert-Update-Delete-Select     
        //查询全部
        private const string SQL_SELECT_ALL = "select * from OutMdcStorage";
        //删除
        private const string SQL_DELETE_ALL = "delete  from  OutMdcStorage ";
        private const string SQL_DELETE = "delete  from  OutMdcStorage  WHERE (BarCode=@BarCode)";
        //插入
        private const string SQL_INSERT = @"INSERT INTO OutMdcStorage(OutPrice,SellCount,BarCode)
                                                              VALUES(@OutPrice,@SellCount,@BarCode)";
        //修改
        private const string SQL_EDIT = @"UPDATE  OutMdcStorage SET OutPrice=@OutPrice ,SellCount=@SellCount
                                              WHERE (BarCode=@BarCode)";

        #endregion

        #region 公共方法
        //获取参数
        private OleDbParameter[] GetParamArr(string barCode, float outPrice, int sellCount)
        {
            // OLE DB binds parameters by position, so the array is ordered OutPrice, SellCount,
            // BarCode to match both SQL_INSERT and SQL_EDIT. BarCode comes last because it is the
            // WHERE key of the update. Unlike MdcChsSaleDAL, SellCount is bound as an Integer and
            // there is no discount column.
            OleDbParameter oleDbParameter0 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            oleDbParameter0.Value = barCode;
            OleDbParameter oleDbParameter1 = new OleDbParameter("@OutPrice", OleDbType.Single);
            oleDbParameter1.Value = outPrice;
            OleDbParameter oleDbParameter2 = new OleDbParameter("@SellCount", OleDbType.Integer);
            oleDbParameter2.Value = sellCount;
            OleDbParameter[] oleDPArr = { oleDbParameter1, oleDbParameter2, oleDbParameter0 };
            return oleDPArr;
        }

        //查询所有
        public  DataTable GetOutMdcStorage()
        {
            return (SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null));
        }
        //插入
        public int Insert(string barCode, float outPrice, int sellCount)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(barCode, outPrice, sellCount));
        }
        //修改
        public int Update(string barCode, float outPrice, int sellCount)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(barCode, outPrice, sellCount));
        }

        //删除
        public int Delete(string barCode)
        {
            OleDbParameter oleDbParameter0 = new OleDbParameter("@BarCode", OleDbType.VarChar);
            // A null bar code becomes an empty string, so the statement then deletes only rows
            // whose BarCode is empty. No length is set on this parameter, unlike the 30 used in
            // GetParamArr.
            oleDbParameter0.Value = barCode ?? String.Empty;
            OleDbParameter[] oleDPArr = { oleDbParameter0 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, oleDPArr);
        }
        //删除全部
        public int Delete()
        {
            // Empties the whole table, since nothing limits the statement.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL);
        }




        #endregion
    }
}
