using System;
using CalmeVik.GBMMS.DAL;
using System.Data;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 药品维护数据操作类
    /// </summary>
    public class MdcMaintenanceBLL
    {
        /// <summary>
        /// Every call in this class goes straight to this one data-access instance.
        /// </summary>
        private MdcMaintenanceDAL mdcMaintenanceDAL = new MdcMaintenanceDAL();
        /// <summary>
        /// 根据药品维护ID查找药品维护信息
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>药品维护信息</returns>
        public DataTable GetMdcMaintenance(string id)
        {
            return mdcMaintenanceDAL.GetMdcMaintenance(id);
        }

        /// <summary>
        /// 根据自编码查找药品维护明细信息
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <returns>药品维护明细信息</returns>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode)
        {
            return mdcMaintenanceDAL.GetUnMdcMaintenanceByBarCode(barCode);
        }


        /// <summary>
        /// 根据维护日期范围查找药品维护明细信息
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护明细信息</returns>
        public DataTable GetUnMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcMaintenance(startDate, endDate);
        }
        /// <summary>
        /// 根据维护药品和 类型 日期范围查找药品维护明细信息
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护明细信息</returns>
        public DataTable GetUnMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcMaintenance(typeCode, startDate, endDate);
        }



        /// <summary>
        /// 根据维护日期范围查找药品维护信息
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护信息</returns>
        public DataTable GetMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcMaintenance(startDate, endDate);
        }
        /// <summary>
        /// 根据维护药品和类型 和 日期范围查找药品维护信息
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护信息</returns>
        public DataTable GetMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcMaintenance(typeCode, startDate, endDate);
        }

        /// <summary>
        /// 清空药品维护信息
        /// </summary>
        /// <returns>删除数</returns>
        public int Delete()
        {
            return mdcMaintenanceDAL.Delete();
        }

        /// <summary>
        /// 添加药品维护信息
        /// </summary>
        /// <param name="mdcMaintenance">mdcMaintenance</param>
        /// <returns>添加数</returns>
        public int Insert(MdcMaintenance mdcMaintenance)
        {
            return mdcMaintenanceDAL.Insert(mdcMaintenance);
        }
        /// <summary>
        /// 修改药品维护明细
        /// </summary>
        /// <param name="mdcMaintenance">mdcMaintenance</param>
        /// <returns>修改数</returns>
        public int Update(MdcMaintenance mdcMaintenance)
        {
            return mdcMaintenanceDAL.Update(mdcMaintenance);
        }

        /// <summary>
        /// 备份药品维护信息
        /// </summary>
        /// <returns>备份数</returns>
        public int BackUpCurBatch()
        {
            // Copies the current maintenance data aside; RestoreCurBatch brings it back and
            // DropCurBatch discards the copy.
            return mdcMaintenanceDAL.BackUpCurBatch();
        }
        /// <summary>
        /// 恢复药品维护信息
        /// </summary>
        /// <returns>恢复数</returns>
        public int RestoreCurBatch()
        {
            return mdcMaintenanceDAL.RestoreCurBatch();
        }
        /// <summary>
        /// 删除药品维护的备份信息
        /// </summary>
        /// <returns>删除数</returns>
        public int DropCurBatch()
        {
            return mdcMaintenanceDAL.DropCurBatch();
        }

        /// <summary>
        /// 获取药品维护ID号
        /// </summary>
        /// <returns>药品维护ID号</returns>
        public string GetNewMaintenanceID()
        {
            // The custom format "00000" pads to at least five digits but does not cut longer
            // numbers, so 100000 would give six digits.
            string idFormat = "00000";
            string preString = "YX" + DateTime.Now.ToString("yyyyMMdd");

            // GetMaxID is read for today's prefix only. Example: a maximum of 41 gives 42, and the
            // ID becomes "YX" + date + "00042".
            int id = mdcMaintenanceDAL.GetMaxID(preString) + 1;
            return preString + id.ToString(idFormat);
        }

        /// <summary>
        /// 查找自编码和日期范围药品维护明细信息
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护明细信息</returns>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcMaintenanceByBarCode(barCode, startDate, endDate);
        }

        /// <summary>
        /// 查找药品店内编码和日期范围药品维护明细信息
        /// </summary>
        /// <param name="chsCode">药品店内编码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护明细信息</returns>
        public DataTable GetUnMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        /// <summary>
        /// 查找自编码和日期范围药品维护信息
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护信息</returns>
        public DataTable GetMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcMaintenanceByBarCode(barCode, startDate, endDate);
        }
        /// <summary>
        /// 查找药品店内编码和日期范围药品维护信息
        /// </summary>
        /// <param name="chsCode">药品店内编码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护信息</returns>
        public DataTable GetMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcMaintenanceByChsCode(chsCode, startDate, endDate);
        }
    }
}
