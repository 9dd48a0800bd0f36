using System;
using CalmeVik.GBMMS.DAL;
using System.Data;

namespace CalmeVik.GBMMS.BLL
{ 
    /// <summary>
    ///MdcChsPriceBLL 的摘要说明
    ///中西药价格产品推荐操作类;
    /// </summary>
	public class MdcChsPriceBLL
	{
		#region 构造函数
        public MdcChsPriceBLL()
		{}
		#endregion
        private MdcChsPriceDAL mdcPriceDAL = new MdcChsPriceDAL();

        /// <summary>
        /// 修改中西药所有信息
        /// </summary>
        /// <param name="mdcPrice"></param>
        /// <returns>返回更改行数</returns>
        public int UpdateMdcChsPrice(Model.MdcChsPrice mdcPrice)
        {
            return mdcPriceDAL.UpdateMdcChsPrice(mdcPrice);
        }

        /// <summary>
        /// 按id更改中西药价格产品推荐信息
        /// </summary>
        /// <param name="id">中西药价格产品推荐表主键</param>
        /// <param name="code">价格码</param>
        /// <returns>中西药价格产品推荐信息</returns>
        public DataTable SelectMdcChsPrice(string id, string code)
        {
            return mdcPriceDAL.SelectMdcChsPrice(id, code);
        }

        /// <summary>
        /// 插入中西药价格产品推荐
        /// </summary>
        /// <param name="mdcPrice">mdcPrice</param>
        /// <returns>插入行数</returns>
        public int Insert(Model.MdcChsPrice mdcPrice)
        {
            return mdcPriceDAL.Insert(mdcPrice);
        }

        /// <summary>
        /// 删除所有化妆品推荐价格
        /// </summary>
        /// <returns>删除行数</returns>
        public int Delete()
        {
            return mdcPriceDAL.Delete();
        }

        /// <summary>
        /// 删除指定化妆品推荐价格
        /// </summary>
        /// <param name="chsMdcID">化妆品ID</param>
        /// <returns>删除行数</returns>
        public int Delete(string chsMdcID)
        {
            return mdcPriceDAL.Delete(chsMdcID);
        }

        /// <summary>
        /// 获得改化妆品价格明细
        /// </summary>
        /// <param name="chsMdcID">化妆品ID</param>
        /// <returns>改化妆品价格明细</returns>
        public DataTable GetMdcChsPrice(string chsMdcID)
        {
            return mdcPriceDAL.GetMdcChsPrice(chsMdcID);
        }

        /// <summary>
        /// 获得改化妆品指定价格
        /// </summary>
        /// <param name="chsMdcID">化妆品ID</param>
        /// <param name="value">化妆品价格标识</param>
        /// <returns>化妆品价格</returns>
        public float GetMdcChsPrice(string chsMdcID, string value)
        {
            float retVal = 0;
            DataTable chsMdcPrice = mdcPriceDAL.GetMdcChsPrice(chsMdcID, value);
            if (chsMdcPrice.Rows.Count > 0)
            {
                retVal = Convert.ToSingle(chsMdcPrice.Rows[0]["Price"]);
            }
            return retVal;
        }

        /// <summary>
        /// 临时备份零售单药品
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatch()
        {
            return mdcPriceDAL.BackUpCurBatch();
        }

        /// <summary>
        /// 还原零售单
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            return mdcPriceDAL.RestoreCurBatch();
        }
        /// <summary>
        /// 删除零售单备份
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            return mdcPriceDAL.DropCurBatch();
        }
	}
}
