using System.Data;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 软件参数数据操作类
    /// </summary>
    public class SysDispositionBLL
    {
        private SysDispositionDAL sysDispositionDAL = new SysDispositionDAL();



        /// <summary>
        /// 修改软件参数
        /// </summary>
        /// <param name="keyCode">参数键</param>
        /// <param name="value">参数值</param>
        /// <returns>修改数</returns>
        public int Update(string keyCode, string value)
        {
            return sysDispositionDAL.Update(keyCode, value);
        }

        /// <summary>
        /// 添加软件参数
        /// </summary>
        /// <param name="sysDisp">系统参数</param>
        /// <returns>添加数</returns>
        public int Insert(SysDisposition sysDisp)
        {
            return sysDispositionDAL.Insert(sysDisp);
        }
        /// <summary>
        /// 获取全部软件参数
        /// </summary>
        /// <returns>全部软件参数</returns>
        public DataTable GetSysDisposition()
        {
            return sysDispositionDAL.GetSysDisposition();
        }

        /// <summary>
        /// 获取软件参数
        /// </summary>
        /// <param name="keyCode">keyCode</param>
        /// <returns>软件参数</returns>
        public DataTable GetSysDisposition(string keyCode)
        {
            return sysDispositionDAL.GetSysDisposition(keyCode);
        }


    }
}
