/*
 * Business layer for supplier licence records, forwarding to one SupplyFactoryMdcChsDAL instance.
 * Three methods build where clauses themselves. GetCompanyEffect compares licence dates against a
 * date one month ahead. GetSupplyFactoryInfo and IsExistSupplyFactory look up one supplier code.
 * The other reads, writes and deletes pass a condition or an entity to the DAL untouched.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{ 
    /// <summary>
    /// SupplyFactoryMdcChsDAL 的摘要说明
    /// 中西药相关证件表BLL
    /// </summary>
    public class SupplyFactoryMdcChsBLL
	{
        #region 构造函数
        public SupplyFactoryMdcChsBLL()
		{}
		#endregion
        /// <summary>
        /// Shared by every method; the class holds no other state.
        /// </summary>
        private SupplyFactoryMdcChsDAL supplyFactoryMdcDAL = new SupplyFactoryMdcChsDAL();

        /// <summary>
        /// 获取Company报警数据
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>取Company报警数据</returns>
        public DataTable GetCompanyEffect(DateTime date)
        {
            // Matches rows whose LicenceEnableDate or GSPEnableDate falls before the given date
            // plus one month. AddMonths clamps to month length, so the last day of January gives
            // the last day of February. The limit is written as yyyy-MM-dd text inside cdate.
            return this.supplyFactoryMdcDAL.Select(string.Format(" where LicenceEnableDate<cdate('{0}')  or GSPEnableDate<cdate('{0}') ", date.AddMonths(1).ToString("yyyy-MM-dd")));
        }

        /// <summary>
        /// 获取当前供应商的信息
        /// </summary>
        /// <param name="SupplyFactoryCode">供应商条码</param>
        /// <returns>当前供应商的信息</returns>
        public DataTable GetSupplyFactoryInfo(string SupplyFactoryCode)
        {
            // Single quotes in the code are doubled, and null becomes an empty string, which then
            // matches only rows whose code is empty.
            return supplyFactoryMdcDAL.Select(String.Format(" where  SupplyFactoryCode ='{0}'", (SupplyFactoryCode ?? "").Replace("'", "''")));
        }


        /// <summary>
        /// 插入供应商中西药所有证件信息
        /// </summary>
        /// <param name="sfMdc">实体类</param>
        /// <returns>经营范围！licenceImage=null</returns>
        public int InsertALL(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.InsertALL(sfMdc);
        }

        /// <summary>
        /// 更新供应商中西药所有证件信息
        /// </summary>
        /// <param name="sfMdc">实体类</param>
        /// <returns>经营范围！licenceImage=null</returns>
        public int UpdateALL(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.UpdateALL(sfMdc);
        }

        /// <summary>
        /// 插入供应商中西药所有证件信息
        /// </summary>
        /// <param name="sfMdc">实体类</param>
        /// <returns>经营范围！licenceImage=null</returns>
        public int Insert(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.Insert(sfMdc);
        }

        /// <summary>
        /// 更新供应商中西药所有证件信息
        /// </summary>
        /// <param name="sfMdc">实体类</param>
        /// <returns>经营范围！licenceImage=null</returns>
        public int Update(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.Update(sfMdc);
        }

        /// <summary>
        /// 删除供应商中西药所有证件信息
        /// </summary>
        /// <returns>删除供应商中西药所有证件信息</returns>
        public int Delete()
        {
            return supplyFactoryMdcDAL.Delete();
        }
        /// <summary>
        /// 按条件删除供应商中西药所有证件信息
        /// </summary>
        /// <param name="strSqlWhere">删除条件</param>
        /// <returns>删除供应商中西药所有证件信息</returns>
        public int Delete(string strSqlWhere)
        {
            // The condition is used as given, so the caller writes the full where text.
            return supplyFactoryMdcDAL.Delete(strSqlWhere);
        }

        /// <summary>
        /// 获取供应商中西药所有证件信息
        /// </summary>
        /// <returns>供应商中西药所有证件信息</returns>
        public DataTable Select()
        {
            return supplyFactoryMdcDAL.Select();
        }

        /// <summary>
        /// 该供应商是否存在
        /// </summary>
        /// <param name="SupplyFactoryCode">供应商条码</param>
        /// <returns>供应商是否存在</returns>
        public bool IsExistSupplyFactory(string SupplyFactoryCode)
        {
            // Same query as GetSupplyFactoryInfo; any matching row means the supplier exists.
            DataTable db = supplyFactoryMdcDAL.Select(String.Format(" where  SupplyFactoryCode ='{0}'", (SupplyFactoryCode ?? "").Replace("'", "''")));
            if (db.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

	}
}
