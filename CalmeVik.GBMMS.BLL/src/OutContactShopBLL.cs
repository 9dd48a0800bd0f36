/*
 * Forwards temporary sale-line storage to one OutContactShopDAL instance: Insert pairs a sale flow
 * number with an item code, and Delete clears the stored lines. The backup, restore and drop calls
 * manage a copy of those lines. The class adds no checks or ordering of its own.
 */
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{ 
    /// <summary>
    /// OutContactShopBLL 的摘要说明
    /// 保存零售单药品(临时保存)UpBatch前临时保存的明细帐BLL;
    /// </summary>
    public class OutContactShopBLL
	{
		#region 构造函数
        public OutContactShopBLL()
		{}
		#endregion
        /// <summary>
        /// Single DAL instance shared by every method.
        /// </summary>
        private OutContactShopDAL outContactShopDAL = new OutContactShopDAL();

        /// <summary>
        /// 插入零售单药品(临时保存)
        /// </summary>
        /// <param name="consumptionID">当前销售流水号</param>
        /// <param name="contactShopCode">每笔销售药品的条码</param>
        /// <returns>插入行数</returns>
        public int Insert(string consumptionID, string contactShopCode)
        {
            // Both arguments go to the DAL as given; nothing here checks for null or duplicates.
            return outContactShopDAL.Insert(consumptionID, contactShopCode);
        }

        /// <summary>
        /// 更新零售单药品(临时保存),防止调用零售单查询失败
        /// </summary>
        /// <returns>更新行数</returns>
        public int Delete()
        {
            return outContactShopDAL.Delete();
        }

        /// <summary>
        /// 临时备份零售单药品
        /// </summary>
        /// <returns>临时备份零售单药品</returns>
        public int BackUpCurBatch()
        {
            return outContactShopDAL.BackUpCurBatch();
        }

        /// <summary>
        /// 还原零售单药品
        /// </summary>
        /// <returns>还原零售单药品</returns>
        public int RestoreCurBatch()
        {
            return outContactShopDAL.RestoreCurBatch();
        }

        /// <summary>
        /// 删除临时保存成功备份零售单药品
        /// </summary>
        /// <returns>删除临时保存成功备份零售单药品</returns>
        public int DropCurBatch()
        {
            return outContactShopDAL.DropCurBatch();
        }
	}
}
