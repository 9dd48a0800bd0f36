/*
 * Business layer over BaseInfoDal for coded lookup nodes. Each public method delegates to the
 * single BaseInfoDal instance the class holds and adds only a few rules of its own. Lookups return
 * DataTables straight from the DAL, except GetBaseInfoCode and GetMaxCode, which read the "Code"
 * column of the first row. Node type "SC" is handled apart: GetBaseInfos, GetMaxCode and
 * IsExistName all replace the caller's mdsType with 'X' for it. That way reads, new codes and
 * duplicate checks for that node type all look at the same rows.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 基础信息BLL;
    /// </summary>
    public class BaseInfoBLL
    {
        /// <summary>
        /// Created with the BLL instance and shared by every method; the class holds no other
        /// state.
        /// </summary>
        private BaseInfoDal baseinfo = new BaseInfoDal();
        /// <summary>
        /// 通过类型,节点类型,名字获取节点码;
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetBaseInfoCode(char mdsType, string nodeType, string name)
        {
            // Fallback returned when the DAL finds no matching row; a found row's Code is not
            // checked, so a DBNull there comes back as an empty string.
            string retVal = "000000";
            DataTable db = baseinfo.GetBaseInfo(mdsType, nodeType, name);
            if (db.Rows.Count > 0)
            {
                // Only the first row counts; if several nodes share the same type and name, the
                // rest are ignored.
                retVal = db.Rows[0]["Code"].ToString();
            }
            return retVal;
        }
        /// <summary>
        /// 获取当前系统中定义的供应商
        /// </summary>
        /// <returns></returns>
        public DataTable GetBaseInfoJG()
        {
            // The mdsType here is fixed to 'C', unlike GetBaseInfoJS, which passes the caller's
            // value through.
            return baseinfo.GetBaseInfos('C', "JG");
        }

        /// <summary>
        /// 获取当前系统中定义的剂型
        /// </summary>
        /// <param name="mdsType">药品中西药类型</param>
        /// <returns></returns>
        public DataTable GetBaseInfoJS(char mdsType)
        {
            return baseinfo.GetBaseInfos(mdsType, "JS");
        }

        /// <summary>
        /// 通过药品的中西药类型查询所有的节点
        /// </summary>
        /// <param name="mdsType">药品的中西药类型</param>
        /// <param name="nodeType">节点类型</param>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType, string nodeType)
        {
            // Dispatch on nodeType: "JS", "FL" and "JG" each go to their own DAL query keyed by
            // mdsType, and anything else falls through to the generic query; a null nodeType
            // throws NullReferenceException at this first Equals.
            if (nodeType.Equals("JS"))
            {
                return baseinfo.GetBaseInfoJS(mdsType);
            }
            else if (nodeType.Equals("FL"))
            {
                return baseinfo.GetBaseInfoFL(mdsType);
            }
            else if( nodeType.Equals("JG"))
            {
                return baseinfo.GetBaseInfoJG(mdsType);
            }
            else if (nodeType.Equals("SC"))
            {
                // For "SC" the caller's mdsType is discarded and 'X' is used, matching GetMaxCode
                // and IsExistName.
                return baseinfo.GetBaseInfos('X', nodeType);
            }
            return baseinfo.GetBaseInfos(mdsType, nodeType);
        }


        /// <summary>
        /// 插入基础信息
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Insert(BaseInfo baseInfo)
        {
            return baseinfo.Insert(baseInfo);
        }


        /// <summary>
        /// 更新基础信息
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Update(BaseInfo baseInfo)
        {
            return baseinfo.Update(baseInfo);
        }


        /// <summary>
        /// 删除基础信息
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Delete(BaseInfo baseInfo)
        {
            return baseinfo.Delete(baseInfo);
        }

        /// <summary>
        /// 初始化基础信息
        /// </summary>
        /// <returns></returns>
        public int Init()
        {
            return baseinfo.Init();
        }

        /// <summary>
        /// 删除基础信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return baseinfo.Delete();
        }


        /// <summary>
        /// 获得最后录入的码.
        /// </summary>
        /// <param name="mdsType">中西药类型</param>
        /// <param name="nodeType">节点类型</param>
        /// <returns></returns>
        public int GetMaxCode(char mdsType, string nodeType)
        {
            // Same override as in GetBaseInfos, so the next code for "SC" is counted among the
            // rows that query shows.
            if (nodeType == "SC")
            {
                mdsType = 'X';
            }
            //获得义的最后录入码
            DataTable dt = baseinfo.GetLastCode(mdsType, nodeType);
            if (dt.Rows.Count > 0)
            {
                // The code text is parsed as an int, so leading zeros drop away: a Code of
                // "000042" returns 42, and text that is not a number throws FormatException.
                return Convert.ToInt32(dt.Rows[0]["Code"].ToString());
            }
            // No row yet for this type, so callers start numbering from zero.
            return 0;
        }

        /// <summary>
        /// 是否存在相同名称
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            if (nodeType == "SC")
            {
                mdsType = 'X';
            }
            // The duplicate check is delegated whole; only the "SC" override above is added.
            return baseinfo.IsExistName(mdsType, nodeType, name);
        }

        /// <summary>
        /// 查询中药的药品分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdsType()
        {
            //得到中西药
            return baseinfo.GetBaseInfos('X', "FL");
        }
        /// <summary>
        /// 查询化妆品的分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetChsMdsType()
        {
            //得到中西药
            return baseinfo.GetBaseInfos('Z', "FL");
        }

        /// <summary>
        /// 通过药品的中西药类型查询所有的节点
        /// </summary>
        /// <param name="mdsType">药品的中西药类型</param>
        /// <param name="nodeType">节点类型</param>
        /// <param name="chsCode">所属节点类型码</param>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType, string nodeType, string chsCode)
        {
            // Unlike the two-argument overload, no node-type dispatch or "SC" override happens
            // here; the filter code goes straight to the DAL.
            return baseinfo.GetBaseInfos(mdsType, nodeType, chsCode);
        }
    }
}
