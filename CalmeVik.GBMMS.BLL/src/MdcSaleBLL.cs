using CalmeVik.GBMMS.DAL;
using System.Data;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{ 
    /// <summary>
    /// SaleBLL 的摘要说明
    /// 特价商品读取更新类;
    /// </summary>
    public class MdcSaleBLL
	{
		#region 构造函数
        public MdcSaleBLL()
		{}
		#endregion
        private MdcSaleDAL mdcSaleDal = new MdcSaleDAL();

        /// <summary>
        /// 返回药品特价商品详细
        /// </summary>
        /// <returns>药品特价商品详细</returns>
        public DataTable GetMdcSale()
        {
            return mdcSaleDal.GetMdcSale();
        }

        /// <summary>
        /// 插入药品特价商品
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="outPrice">促销价格</param>
        /// <param name="sellCount">计划销售数量</param>
        /// <param name="discount">打折比例</param>
        /// <returns>插入行数</returns>
        public int Insert(string barCode, float outPrice, int sellCount, int discount)
        {
            return mdcSaleDal.Insert(barCode, outPrice, sellCount, discount);
        }

        /// <summary>
        /// 更新药品特价商品
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="outPrice">促销价格</param>
        /// <param name="sellCount">计划销售数量</param>
        /// <param name="discount">打折比例</param>
        /// <returns>更新行数</returns>
        public int Update(string barCode, float outPrice, int sellCount, int discount)
        {
            return mdcSaleDal.Update(barCode, outPrice, sellCount, discount);
        }

        /// <summary>
        /// 删除特定药品特价商品
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>删除行数</returns>
        public int Delete(string barCode)
        {
            return mdcSaleDal.Delete(barCode);
        }

        /// <summary>
        /// 删除所有药品化妆品特价商品
        /// </summary>
        /// <returns>删除所有药品化妆品特价商品</returns>
        public int Delete()
        {
            return mdcSaleDal.Delete();
        }
	}
}
