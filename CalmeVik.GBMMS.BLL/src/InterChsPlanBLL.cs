using System.Data;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 中间方案数据信息逻辑类
    /// </summary>
    public class InterChsPlanBLL
    {

        /// <summary>
        /// 中间方案数据处理对象
        /// </summary>
        private InterChsPlanDAL interPlanDal = new InterChsPlanDAL();

        /// <summary>
        /// 修改中间方案明细
        /// </summary>
        /// <param name="interPlan">InterChsPlan</param>
        /// <param name="id">自编码</param>
        /// <param name="name">通用名</param>
        /// <returns>修改数</returns>
        public int Update(InterChsPlan interPlan, string id, string name)
        {
            return interPlanDal.Update(interPlan, id, name);
        }
        /// <summary>
        /// 设空对象
        /// </summary>
        /// <returns>设空对象</returns>
        public DataTable GetInterChsPlanBySFNull()
        {
            return interPlanDal.GetInterChsPlanBySFNull();
        }

        /// <summary>
        /// 设空对象
        /// </summary>
        /// <param name="typeCode">药品类别</param>
        /// <returns>设空对象</returns>
        public DataTable GetInterChsPlanBySFNull(string typeCode)
        {
            return interPlanDal.GetInterChsPlanBySFNull(typeCode);
        }

        /// <summary>
        /// 供应商非公司类总账信息
        /// </summary>
        /// <param name="SupplyFactoryCode">SupplyFactoryCode</param>
        /// <returns>供应商非公司类总账信息</returns>
        public DataTable GetInterChsPlanBySF(string SupplyFactoryCode)
        {
            return interPlanDal.GetInterChsPlanBySF(SupplyFactoryCode);
        }
        /// <summary>
        /// 供应商非公司类总账信息
        /// </summary>
        /// <param name="typeCode">药品类别</param>
        /// <param name="supplyFactoryCode">supplyFactoryCode</param>
        /// <returns>供应商非公司类总账信息</returns>
        public DataTable GetInterChsPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interPlanDal.GetInterChsPlanBySF(typeCode, supplyFactoryCode);
        }
        /// <summary>
        /// 根据药品CHS编码获取药品的中间方案信息,以过滤重复的药品
        /// </summary>
        /// <param name="chsCode">药品CHS编码</param>
        /// <returns>药品的中间方案信息</returns>
        public DataTable GetInterChsPlanByChsCode(string chsCode)
        {
            return interPlanDal.GetInterChsPlanByChsCode(chsCode);
        }
        /// <summary>
        /// 供应商非公司类总账信息
        /// </summary>
        /// <returns>供应商非公司类总账信息</returns>
        public DataTable GetInterChsPlan()
        {
            return interPlanDal.GetInterChsPlan();
        }

        /// <summary>
        /// 供应商非公司类总账信息
        /// </summary>
        /// <param name="typeCode">药品类别</param>
        /// <returns>供应商非公司类总账信息</returns>
        public DataTable GetInterChsPlan(string typeCode)
        {
            return interPlanDal.GetInterChsPlan(typeCode);
        }

        /// <summary>
        /// 插入中间方案对象
        /// </summary>
        /// <param name="interPlan">interPlan</param>
        /// <returns>插入数</returns>
        public int Insert(InterChsPlan interPlan)
        {
            return interPlanDal.Insert(interPlan);
        }

        /// <summary>
        /// 修改中间方案明细
        /// </summary>
        /// <param name="interPlan">InterChsPlan</param>
        /// <returns>修改数</returns>
        public int Update(InterChsPlan interPlan)
        {
            return interPlanDal.Update(interPlan);
        }
        /// <summary>
        /// 删除药品与供应商的关系记录
        /// </summary>
        /// <param name="barCode">药品自编码</param>
        /// <param name="name">通用名</param>
        /// <returns>删除数</returns>
        public int Delete(string barCode, string name)
        {
            return interPlanDal.Delete(barCode, name);

        }
        /// <summary>
        /// 清空数据
        /// </summary>
        /// <returns>删除数</returns>
        public int Delete()
        {
            return interPlanDal.Delete();

        }

        /// <summary>
        /// 判断修改的名称是否存在
        /// </summary>
        /// <param name="barCode">barCode</param>
        /// <param name="name">name</param>
        /// <returns>存在为true</returns>
        public bool IsExistName(string barCode, string name)
        {
            return interPlanDal.IsExistName(barCode, name);

        }
    }
}
