/*
 * Business-layer wrapper for prescription records in which every method forwards its arguments to
 * one RegisterPrescribeDAL and returns that object's result unchanged. No method adds checks or
 * conversions of its own. The three batch methods and the parameterless Delete take no arguments
 * and return the integer the data layer reports.
 */
using CalmeVik.GBMMS.DAL;
using System.Data;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 快速处方和慢病处方数据层类
    /// </summary>
    public class RegisterPrescribeBLL
    {
        /// <summary>
        /// Created with each instance by the field initializer, so the empty constructor below
        /// needs no setup.
        /// </summary>
        private RegisterPrescribeDAL registerPrescribeDAL = new RegisterPrescribeDAL();

        public RegisterPrescribeBLL()
        { }

        /// <summary>
        /// BackUpCurBatch, RestoreCurBatch and DropCurBatch have no summaries here; each returns
        /// the integer from the data-layer method of the same name.
        /// </summary>
        public int BackUpCurBatch()
        {
            return registerPrescribeDAL.BackUpCurBatch();
        }

        public int RestoreCurBatch()
        {
            return registerPrescribeDAL.RestoreCurBatch();
        }

        public int DropCurBatch()
        {
            return registerPrescribeDAL.DropCurBatch();
        }

        /// <summary>
        /// The parameterless Delete is separate from Delete(id) below, which passes a register_ID.
        /// </summary>
        public int Delete()
        {
            return registerPrescribeDAL.Delete();
        }

        /// <summary>
        /// 插入快速处方
        /// </summary>
        /// <param name="registerPrescribe">registerPrescribe</param>
        /// <returns>返回int</returns>
        public int Insert(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeDAL.Insert(registerPrescribe);
        }

        /// <summary>
        /// 修改快速处方
        /// </summary>
        /// <param name="registerPrescribe">registerPrescribe</param>
        /// <returns>返回int</returns>
        public int Update(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeDAL.Update(registerPrescribe);
        }

        /// <summary>
        /// 根据register_ID得到快速处方
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>返回registerPrescribe</returns>
        public DataTable GetRegisterPrescribe(string id)
        {
            return registerPrescribeDAL.GetRegisterPrescribe(id);
        }

        /// <summary>
        /// 根据register_ID删除快速处方
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>返回int</returns>
        public int Delete(string id)
        {
            return registerPrescribeDAL.Delete(id);
        }
        /// <summary>
        /// 获取零售单批号信息
        /// </summary>
        /// <param name="consumptionID">零售单ID</param>
        /// <returns>零售单批号信息</returns>
        public DataTable GetRetailBatch(string consumptionID)
        {
            // Looks up batch rows by retail-slip ID; GetRetailChsBatch below does the same for
            // key-monitored drugs.
            return registerPrescribeDAL.GetRetailBatch(consumptionID);
        }
        /// <summary>
        /// 获得重点监控药品零售单的批次信息
        /// </summary>
        /// <param name="consumptionID">零售单ID</param>
        /// <returns>批次信息</returns>
        public DataTable GetRetailChsBatch(string consumptionID)
        {
            return registerPrescribeDAL.GetRetailChsBatch(consumptionID);
        }

    }
}
