using CalmeVik.GBMMS.DAL;
using System.Data;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{ 
    /// <summary>
    /// InterPlanBLL 的摘要说明
    /// 相互推荐表BLL
    /// </summary>
    public class InterPlanBLL
	{
        #region 构造函数
        public InterPlanBLL()
		{}
		#endregion
        private InterPlanDAL interPlanDal = new InterPlanDAL();

        /// <summary>
        /// 更改相互推荐
        /// </summary>
        /// <param name="interPlan">相互推荐实体</param>
        /// <param name="barCode">药品条码</param>
        /// <param name="name">药品名</param>
        /// <returns>更新行数</returns>
        public int Update(InterPlan interPlan, string barCode, string name)
        {
            return interPlanDal.Update(interPlan, barCode, name);
        }

        /// <summary>
        /// 获得供应商为空的相互推荐记录
        /// </summary>
        /// <returns>找到的相互推荐记录</returns>
        public DataTable GetInterPlanBySFNull()
        {
            return interPlanDal.GetInterPlanBySFNull();
        }

        /// <summary>
        /// 获得供应商为空且中西药类型的相互推荐记录
        /// </summary>
        /// <param name="typeCode">中西药类型</param>
        /// <returns>找到的相互推荐记录</returns>
        public DataTable GetInterPlanBySFNull(string typeCode)
        {
            return interPlanDal.GetInterPlanBySFNull(typeCode);
        }
        /// <summary>
        /// 通过供应商编号来找指定的相互推荐记录
        /// </summary>
        /// <param name="supplyFactoryCode">供应商编号</param>
        /// <returns></returns>
        public DataTable GetInterPlanBySF(string supplyFactoryCode)
        {
            return interPlanDal.GetInterPlanBySF(supplyFactoryCode);
        }
        /// <summary>
        /// 按中西药类型通过供应商编号来找指定的相互推荐记录
        /// </summary>
        /// <param name="typeCode">中西药类型</param>
        /// <param name="supplyFactoryCode">供应商编号</param>
        /// <returns>记录集</returns>
        public DataTable GetInterPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interPlanDal.GetInterPlanBySF(typeCode, supplyFactoryCode);
        }

        /// <summary>
        /// 查询指定相互推荐的记录
        /// </summary>
        /// <param name="chsCode">中西药类型</param>
        /// <returns>记录集</returns>
        public DataTable GetInterPlanByChsCode(string chsCode)
        {
            return interPlanDal.GetInterPlanByChsCode(chsCode);
        }
        /// <summary>
        /// 查询所有相互推荐的记录
        /// </summary>
        /// <returns>记录集</returns>
        public DataTable GetInterPlan()
        {
            return interPlanDal.GetInterPlan();
        }
        /// <summary>
        /// 按指定的中西药类型查询所有相互推荐的记录
        /// </summary>
        /// <param name="typeCode">中西药类型</param>
        /// <returns>记录集</returns>
        public DataTable GetInterPlan(string typeCode)
        {
            return interPlanDal.GetInterPlan(typeCode);
        }
        /// <summary>
        /// 插入相互推荐
        /// </summary>
        /// <param name="interPlan">相互推荐实体</param>
        /// <returns>插入行数</returns>
        public int Insert(InterPlan interPlan)
        {
            return interPlanDal.Insert(interPlan);
        }

        /// <summary>
        /// 更改相互推荐
        /// </summary>
        /// <param name="interPlan">相互推荐实体</param>
        /// <returns>更新行数</returns>
        public int Update(InterPlan interPlan)
        {
            return interPlanDal.Update(interPlan);
        }

        /// <summary>
        /// 删除相互推荐
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="name">药品名</param>
        /// <returns>删除行数</returns>
        public int Delete(string barCode, string name)
        {
            return interPlanDal.Delete(barCode, name);
        }

        /// <summary>
        /// 删除相互推荐
        /// </summary>
        /// <returns>删除行数</returns>
        public int Delete()
        {
            return interPlanDal.Delete();
        }
        /// <summary>
        /// 是否存在药品相互推荐
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="name">药品名</param>
        /// <returns>是否存在药品相互推荐</returns>
        public bool IsExistName(string barCode, string name)
        {
            return interPlanDal.IsExistName(barCode, name);
        }
	}
}
