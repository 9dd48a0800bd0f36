/*
 * Reads and writes rows of the MdcChsSale table, keyed by ChsMdcID, through SQLHelper with OLE DB
 * parameters. Insert and Update share one parameter builder, which fixes the parameter order and
 * replaces a zero discount. The two Delete overloads remove either one ID's rows or the whole
 * table.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using System.Data;
namespace CalmeVik.GBMMS.DAL
{
    public class MdcChsSaleDAL
    {
        #region SQL语句
        //Insert-Update-Delete-Select     
        //查询全部
        private const string SQL_SELECT_ALL = "select * from MdcChsSale";
        //删除
        private const string SQL_DELETE_ALL = "delete  from  MdcChsSale ";
        private const string SQL_DELETE = "delete  from  MdcChsSale  WHERE (ChsMdcID=@ChsMdcID)";
        //插入
        private const string SQL_INSERT = @"INSERT INTO MdcChsSale(OutPrice,SellCount,Discount,ChsMdcID)
                                                              VALUES(@OutPrice,@SellCount,@Discount,@ChsMdcID)";
        //修改
        private const string SQL_EDIT = @"UPDATE  MdcChsSale SET OutPrice=@OutPrice ,SellCount=@SellCount,Discount=@Discount
                                              WHERE (ChsMdcID=@ChsMdcID)";

        #endregion

        #region 公共方法
        //获取参数
        private OleDbParameter[] GetParamArr(string barCode, float outPrice, float sellCount,int discount)
        {
            // OLE DB binds these parameters by position, not by name, so the array order must
            // follow the placeholder order in the SQL: OutPrice, SellCount, Discount, ChsMdcID.
            // Both SQL_INSERT and SQL_EDIT put ChsMdcID last, which is why one array serves both
            // statements.
            OleDbParameter oleDbParameter0 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            oleDbParameter0.Value = barCode;
            OleDbParameter oleDbParameter1 = new OleDbParameter("@OutPrice", OleDbType.Single);
            oleDbParameter1.Value = outPrice;
            // SellCount is a Single because herbal quantities can be fractional.
            OleDbParameter oleDbParameter2 = new OleDbParameter("@SellCount", OleDbType.Single);
            oleDbParameter2.Value = sellCount;
            OleDbParameter oleDbParameter3 = new OleDbParameter("@Discount", OleDbType.SmallInt);
            // A discount of 0 is stored as 100, while any other value, such as 85, passes through
            // unchanged; no range check is made.
            if (discount == 0)
            {
                oleDbParameter3.Value = 100;
            }
            else
                oleDbParameter3.Value = discount;

            OleDbParameter[] oleDPArr = { oleDbParameter1, oleDbParameter2, oleDbParameter3, oleDbParameter0 };
            return oleDPArr;
        }
        //查询所有
        public  DataTable GetMdcChsSale()
        {
            return (SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null));
        }
        //插入
        public int Insert(string chsMdcID, float outPrice, float sellCount,int discount)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(chsMdcID, outPrice, sellCount, discount));
        }
        //修改
        public int Update(string chsMdcID, float outPrice, float sellCount, int discount)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr( chsMdcID, outPrice,  sellCount, discount));
        }
        //删除
        public int Delete(string chsMdcID)
        {
            OleDbParameter oleDbParameter0 = new OleDbParameter("@ChsMdcID", OleDbType.VarChar);
            // A null ID becomes an empty string, so the parameter always has a value and the
            // statement then matches only rows whose ChsMdcID is empty.
            oleDbParameter0.Value = chsMdcID ?? String.Empty;
            OleDbParameter[] oleDPArr = { oleDbParameter0 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, oleDPArr);
        }
        //删除全部
        public int Delete()
        {
            // There is no WHERE clause, so every MdcChsSale row is removed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL);
        }

        #endregion
    }
}
