/*
 * Links consumption records to contact shop codes in OutContactShop and keeps a backup copy of
 * those links. Insert writes one link per call. BackUpCurBatch copies the links of the
 * consumptions listed in TempConsumption into TempOutContactShop, RestoreCurBatch inserts them
 * back and DropCurBatch removes the copy. A restore therefore only works after a backup and before
 * the next drop.
 */
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;
using System.Data;

namespace CalmeVik.GBMMS.DAL
{
    public class OutContactShopDAL
    {
        const string SQL_INSERT = "INSERT INTO OutContactShop(ConsumptionID,ContactShopCode) VALUES(@ConsumptionID,@ContactShopCode)";
        const string SQL_DELETE = "delete  from  OutContactShop";

        /// <summary>
        /// SELECT INTO creates the temp table and fails if it already exists. DISTINCT drops
        /// duplicates produced by the join with TempConsumption, which must already be filled.
        /// </summary>
        const string SQL_BACKUP_OUT = "SELECT distinct OutContactShop.* into TempOutContactShop  FROM OutContactShop ,TempConsumption where  TempConsumption.ID= OutContactShop.ConsumptionID";
        const string SQL_RESTORE_OUT = "insert   into OutContactShop   select *  from TempOutContactShop";
        const string SQL_DROP_OUT = " drop table TempOutContactShop";




        /// <summary>
        /// 插入联营柜组的消费单据
        /// </summary>
        /// <param name="consumptionID">消费单据ID</param>
        /// <param name="contactShopCode">联营柜组Code</param>
        /// <returns>-1异常,否则影响行数</returns>
        public int Insert(string consumptionID, string contactShopCode)
        {
            // Sizes 18 and 8 cap the text of the two codes. The array order matches the two VALUES
            // placeholders, which the provider fills by position.
            OleDbParameter pConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            pConsumptionID.Value = consumptionID;
           
            OleDbParameter pContactShopCode = new OleDbParameter("@ContactShopCode", OleDbType.VarChar,8);
            pContactShopCode .Value =contactShopCode ;
          
           
            OleDbParameter[] pArr = new OleDbParameter[] {  pConsumptionID   , pContactShopCode };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, pArr);
        }
        /// <summary>
        /// 删除中间表中Outer Join的数据
        /// </summary>
        /// <returns>-1异常,否则影响行数</returns>
        public int Delete()
        {
            // There is no WHERE clause, so every link is removed, not only those of one
            // consumption.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
         
        /// <summary>
        /// 结算备份中间表中数据
        /// </summary>
        /// <returns>-1异常,否则影响行数</returns>
        public int BackUpCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_OUT);
        }
        /// <summary>
        /// 结算恢复上次结算证券
        /// </summary>
        /// <returns>-1异常,否则影响行数</returns>
        public int RestoreCurBatch()
        {
            // Needs the table made by BackUpCurBatch and not yet dropped.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_OUT);
        }
        /// <summary>
        /// 结算释放表中丢弃更新前批次
        /// </summary>
        /// <returns>-1即更新失败，否则返回删除行数</returns>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_OUT);
        }
     
    }
}
