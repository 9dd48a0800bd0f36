/*
 * Business layer for supplier-to-item supply rows over one SupplyMdcDAL instance. InsertSupplyMdc
 * assigns each new row its ID as the DAL's current maximum plus one. The by-ID helpers build a
 * where clause on id. Every other call passes straight through to the DAL.
 */
using System;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;
using System.Data;

namespace CalmeVik.GBMMS.BLL
{ 
    /// <summary>
    /// SupplyMdcBLL 的摘要说明;供应商药品供应关系;
    /// </summary>
	public class SupplyMdcBLL
	{
		#region 构造函数
        public SupplyMdcBLL()
		{}
		#endregion
        private SupplyMdcDAL supplyMdcDAL = new SupplyMdcDAL();


        /// <summary>
        /// 插入供应商药品供应关系表;
        /// </summary>
        /// <param name="supplyMdc"></param>
        /// <returns></returns>
        public int InsertSupplyMdc(SupplyMdc supplyMdc)
        {
            // Overwrites any ID the caller set; for example, a stored maximum of 41 gives the
            // string "42".
            supplyMdc.ID = Convert.ToString(supplyMdcDAL.GetMaxID() + 1);
            return supplyMdcDAL.InsertSupplyMdc(supplyMdc);
        }

        /// <summary>
        /// 更新供应商药品供应关系表
        /// </summary>
        /// <param name="supplyMdc"></param>
        /// <returns></returns>
        public int UpdateSupplyMdc(SupplyMdc supplyMdc)
        {
            return supplyMdcDAL.UpdateSupplyMdc(supplyMdc);
        }

        /// <summary>
        /// 获取供应商药品供应关系表
        /// </summary>
        /// <returns></returns>
        public DataTable GetSupplyMdc(string strSQLWhere)
        {
            return supplyMdcDAL.GetSupplyMdc(strSQLWhere);
        }


        /// <summary>
        /// 获取供应商药品供应关系表
        /// </summary>
        /// <returns></returns>
        public DataTable GetSupplyMdcByID(string id)
        {
            // The id has its single quotes doubled, and null turned into an empty string, before
            // it goes into the where clause; DeleteSupplyMdcByID builds the same clause.
            return supplyMdcDAL.GetSupplyMdc(String.Format(" where id='{0}'", (id ?? "").Replace("'", "''")));
        }
        /// <summary>
        /// 删除供应商药品供应关系表
        /// </summary>
        /// <returns></returns>
        public int DeleteSupplyMdc(string strSqlWhere)
        {
            return supplyMdcDAL.DeleteSupplyMdc(strSqlWhere);
        }

        /// <summary>
        /// 通过主键删除供应商药品供应关系表
        /// </summary>
        /// <returns></returns>
        public int DeleteSupplyMdcByID(string id)
        {
            return supplyMdcDAL.DeleteSupplyMdc(String.Format(" where id='{0}'", (id ?? "").Replace("'", "''")));
        }


        /// <summary>
        /// 获得最大编号&(已经+1);
        /// </summary>
        /// <returns></returns>
        public int GetMaxID()
        {
            // Already incremented, so it equals the ID InsertSupplyMdc would assign at that
            // moment; callers must not add one again.
            return supplyMdcDAL.GetMaxID() + 1;
        }
	}
}
