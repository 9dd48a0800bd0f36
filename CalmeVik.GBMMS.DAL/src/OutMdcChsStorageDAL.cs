/*
 * Reads and writes the OutMdcChsStorage table, keyed by ChsMdcID, through SQLHelper. Each
 * operation has one fixed SQL text, and its parameters are built in the order their placeholders
 * appear. Insert and Update share GetParamArr, while both Delete overloads build their own
 * arguments.
 */
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.DAL
{
    public class OutMdcChsStorageDAL
    {
        #region 连接数据库的SQL语句字段

        /// <summary>
        /// 查询所有
        /// </summary>
        private const string SQL_SELECT_ALL = @"select * from OutMdcChsStorage";

        /// <summary>
        /// 删除所有
        /// </summary>
        private const string SQL_DELETE_ALL = @"delete  from  OutMdcChsStorage ";

        /// <summary>
        /// 删除某条记录
        /// </summary>
        private const string SQL_DELETE = @"delete  from  OutMdcChsStorage  WHERE (ChsMdcID=@ChsMdcID)";

        /// <summary>
        /// 新增
        /// </summary>
        private const string SQL_INSERT =
            @"INSERT INTO OutMdcChsStorage(OutPrice,SellCount,ChsMdcID)
                                                              VALUES(@OutPrice,@SellCount,@ChsMdcID)";

        /// <summary>
        /// 修改
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  OutMdcChsStorage SET OutPrice=@OutPrice ,SellCount=@SellCount
                                              WHERE (ChsMdcID=@ChsMdcID)";
        #endregion

        /// <summary>
        /// 获取投影
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <param name="outPrice">售价</param>
        /// <param name="sellCount">数量</param>
        /// <returns>投影数组</returns>
        private OleDbParameter[] GetParamArr(string barCode, float outPrice, float sellCount)
        {
            // The OleDb provider binds the parameters of a text command by position, not by name.
            // So the array below must follow the placeholder order OutPrice, SellCount, ChsMdcID.
            // That order fits both the INSERT column list and the UPDATE SET list followed by its
            // WHERE key.
            OleDbParameter chsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            chsMdcID.Value = barCode;

            // Price and count are both sent as Single. The barcode is assigned as is, with no null
            // replacement.
            OleDbParameter OutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            OutPrice.Value = outPrice;

            OleDbParameter SellCount = new OleDbParameter("@SellCount", OleDbType.Single);
            SellCount.Value = sellCount;

            OleDbParameter[] param = { OutPrice, SellCount, chsMdcID};
            return param;
        }

        /// <summary>
        /// 获取所有中药销售表数据
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetOutMdcChsStorage()
        {
            // No parameters are bound. Every row and column of the table comes back in one
            // DataTable built by SQLHelper.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null);
        }

        /// <summary>
        /// 新增一条记录
        /// </summary>
        /// <param name="chsMdcID">中药ID</param>
        /// <param name="outPrice">出售价</param>
        /// <param name="sellCount">数量</param>
        /// <returns>-1失败，1成功</returns>
        public int Insert(string chsMdcID,float outPrice,int sellCount)
        {
            // The int sellCount is widened to float on its way into GetParamArr, e.g. 5 becomes
            // 5.0, and is stored through a Single parameter. The result is whatever
            // SQLHelper.ExecuteNonQuery reports for the INSERT.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(chsMdcID, outPrice, sellCount));
        }

        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="chsMdcID">中药ID</param>
        /// <param name="outPrice">出售价</param>
        /// <param name="sellCount">数量</param>
        /// <returns>-1失败，1成功</returns>
        public int Update(string chsMdcID, float outPrice, float sellCount)
        {
            // Only OutPrice and SellCount change. ChsMdcID is the last parameter, so it fills the
            // WHERE placeholder, and a key that matches no row leaves the table unchanged.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(chsMdcID,outPrice,sellCount));
        }

        /// <summary>
        /// 删除某条记录
        /// </summary>
        /// <returns>-1失败</returns>
        public int Delete(string chsMdcID)
        {
            OleDbParameter ChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            // A null ID is sent as an empty string, so the parameter always carries a value.
            ChsMdcID.Value = chsMdcID ?? string.Empty;

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, new OleDbParameter[] { ChsMdcID });
        }

        /// <summary>
        /// 删除所有记录
        /// </summary>
        /// <returns>-1失败</returns>
        public int Delete()
        {
            // There is no WHERE clause, so every row of the table is removed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }
    }
}
