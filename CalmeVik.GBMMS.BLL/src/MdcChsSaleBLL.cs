using CalmeVik.GBMMS.DAL;
using System.Data;

namespace CalmeVik.GBMMS.BLL
{ 
    /// <summary>
    /// MdcChsSaleBLL 的摘要说明
    /// 中西药特价商品读取更新类;
    /// </summary>
    public class MdcChsSaleBLL
	{
		#region 构造函数
        public MdcChsSaleBLL()
		{}
		#endregion
        private MdcChsSaleDAL mdcChsSaleDAL = new MdcChsSaleDAL();
        /// <summary>
        /// 返回化妆品特价商品详细
        /// </summary>
        /// <returns>化妆品特价商品详细</returns>
        public DataTable GetMdcChsSale()
        {
            return mdcChsSaleDAL.GetMdcChsSale();
        }
        /// <summary>
        /// 插入化妆品特价商品
        /// </summary>
        /// <param name="chsMdcID">化妆品特价商品批次号</param>
        /// <param name="outPrice">促销价格</param>
        /// <param name="sellCount">计划销售数量</param>
        /// <param name="discount">打折比例</param>
        /// <returns>插入行数</returns>
        public int Insert(string chsMdcID, float outPrice, float sellCount, int discount)
        {
            return mdcChsSaleDAL.Insert(chsMdcID, outPrice, sellCount, discount);
        }

        /// <summary>
        /// 更新化妆品特价商品
        /// </summary>
        /// <param name="chsMdcID">化妆品特价商品批次号</param>
        /// <param name="outPrice">促销价格</param>
        /// <param name="sellCount">计划销售数量</param>
        /// <param name="discount">销售比例</param>
        /// <returns>插入行数</returns>
        public int Update(string chsMdcID, float outPrice, float sellCount, int discount)
        {
            return mdcChsSaleDAL.Update(chsMdcID, outPrice, sellCount, discount);
        }

        /// <summary>
        /// 删除特定化妆品特价商品
        /// </summary>
        /// <param name="chsMdcID">化妆品批次</param>
        /// <returns></returns>
        public int Delete(string chsMdcID)
        {
            return mdcChsSaleDAL.Delete(chsMdcID);
        }

        /// <summary>
        /// 删除所有中西药特价商品
        /// </summary>
        /// <returns>删除所有中西药特价商品</returns>
        public int Delete()
        {
            return mdcChsSaleDAL.Delete();
        }

	}
}
