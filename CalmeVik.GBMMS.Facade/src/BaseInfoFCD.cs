/*
 * Forwards base-info, drug dictionary and supplier-factory requests to their business-layer
 * objects, splitting most areas into a plain pair and a Chs pair. Most methods return the lower
 * layer's result untouched; the exceptions are worth knowing before changing anything. Deletes
 * build their own WHERE clauses with quotes escaped. Chs-code lookups may gain a leading wildcard
 * from the SysDispositionFCD.ChsCodeLike setting. GetDictionaryCode either finds a name's code or
 * creates a new base-info row with the next six-digit code. Each instance makes its own
 * business-layer objects, so no state is shared between instances apart from the static settings
 * they read.
 */
using System.Data;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// Each public method maps to one business-layer call, apart from the delete, lookup and
    /// code-allocation helpers described on them.
    /// </summary>
    public class BaseInfoFCD
    {
        BaseInfoBLL baseInfoBll = new BaseInfoBLL();

        DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();
        DictionaryMdcChsBLL dictionaryMdcChsBLL = new DictionaryMdcChsBLL();

        SupplyFactoryMdcBLL SupplyFactoryMdcBLL = new SupplyFactoryMdcBLL();
        SupplyFactoryMdcChsBLL SupplyFactoryMdcChsBLL = new SupplyFactoryMdcChsBLL();
        SupplyMdcBLL SupplyMdcBLL =new SupplyMdcBLL();
        SupplyMdcChsBLL SupplyMdcChsBLL = new SupplyMdcChsBLL();

        /// <summary>
        /// Format string for new base-info codes, which pads a number to at least six digits. 42
        /// becomes "000042", while a seven-digit number keeps all its digits.
        /// </summary>
        const string CODE_FORMAT = "000000";

        #region 供应商商品信息中药
        public bool IsExistSupplyFactoryChs(string code)
        {
            return SupplyFactoryMdcChsBLL.IsExistSupplyFactory(code);
        }

        public DataTable GetSupplyFactoryInfoChs(string code)
        {
            return SupplyFactoryMdcChsBLL.GetSupplyFactoryInfo(code);
        }
        public int InsertALLChs(SupplyFactoryMdc sfMdc)
        {
            return SupplyFactoryMdcChsBLL.InsertALL(sfMdc);
        }
        public int UpdateALLChs(SupplyFactoryMdc sfMdc)
        {
            return SupplyFactoryMdcChsBLL.UpdateALL(sfMdc);
        }
        #endregion

        #region 供应商商品信息
        public bool IsExistSupplyFactory(string code)
        {
            return SupplyFactoryMdcBLL.IsExistSupplyFactory(code);
        }

        public DataTable GetSupplyFactoryInfo(string code)
        {
            return SupplyFactoryMdcBLL.GetSupplyFactoryInfo(code);
        }
        public int InsertALL(SupplyFactoryMdc sfMdc)
        {
            return SupplyFactoryMdcBLL.InsertALL(sfMdc);
        }
        public int UpdateALL(SupplyFactoryMdc sfMdc)
        {
            return SupplyFactoryMdcBLL.UpdateALL(sfMdc);
        }

        /// <summary>
        /// Removes the factory row first and then the supply rows that share the same
        /// SupplyFactoryCode, passing the same WHERE text to both. If the second call throws, the
        /// first delete has already run. The text starts with a space, so the lower layer can
        /// append it directly after its own statement.
        /// </summary>
        public void DeleteSupplyFactoryMdc(string supplyFactoryCode)
        {
            SupplyFactoryMdcBLL.Delete(string.Format(" where SupplyFactoryCode='{0}'", EscapeSql(supplyFactoryCode)));
            SupplyMdcBLL.DeleteSupplyMdc(string.Format(" where SupplyFactoryCode='{0}'", EscapeSql(supplyFactoryCode)));
        }

        /// <summary>
        /// Chs counterpart of DeleteSupplyFactoryMdc, with the same order and the same WHERE text,
        /// sent to the Chs factory and supply objects.
        /// </summary>
        public void DeleteSupplyFactoryMdcChs(string supplyFactoryCode)
        {
            SupplyFactoryMdcChsBLL.Delete(string.Format(" where SupplyFactoryCode='{0}'", EscapeSql(supplyFactoryCode)));
            SupplyMdcChsBLL.DeleteSupplyMdcChs(string.Format(" where SupplyFactoryCode='{0}'", EscapeSql(supplyFactoryCode)));
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside the quoted SQL literal: O'B becomes
        /// O''B. A null value returns null, which string.Format then inserts as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        public DataTable GetBaseInfos(char mdsType, string nodeType)
        {
            return baseInfoBll.GetBaseInfos(mdsType, nodeType);
        }
        
        public int Delete(BaseInfo baseInfo)
        {
            return baseInfoBll.Delete(baseInfo);
        }
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            return baseInfoBll.IsExistName(mdsType, nodeType, name);
        }

        public int GetMaxCode(char mdsType, string nodeType)
        {
            return baseInfoBll.GetMaxCode(mdsType, nodeType);
        }

        #region 基础表操作

        public int Insert(BaseInfo baseInfo)
        {
            return baseInfoBll.Insert(baseInfo);
        }

        public int Update(BaseInfo baseInfo)
        {
            return baseInfoBll.Update(baseInfo);
        }

        #endregion

        #region 新药品字典信息操作
        public DataTable GetNewDictionaryMdc()
        {
            return dictionaryMdcBLL.GetNewDictionaryMdc();
        }
        public DataTable GetDictionaryMdc()
        {
            return dictionaryMdcBLL.GetDictionaryMdc();
        }
        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            return dictionaryMdcBLL.GetDictionaryMdcByBarCode(barCode);
        }
        public bool IsExistDictionaryMdc(string name, string standards, string productionFactoryCode)
        {
            return dictionaryMdcBLL.IsExistDictionaryMdc(name, standards, productionFactoryCode);
        }
        /// <summary>
        /// Checks by bar code by fetching the matching rows. The result is true when at least one
        /// row comes back and false for an empty table.
        /// </summary>
        public bool IsExistDictionaryMdc(string barCode)
        {
            DataTable dt = dictionaryMdcBLL.GetDictionaryMdcByBarCode(barCode);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// When ChsCodeLike is on, the SQL LIKE wildcard is put in front, so "abc" becomes "%abc".
        /// When the setting is off, the code is passed unchanged.
        /// </summary>
        public DataTable GetDictionaryMdcByChsCode(string chsCode)
        {
            if (SysDispositionFCD.ChsCodeLike)
                chsCode="%"+chsCode;
            return dictionaryMdcBLL.GetDictionaryMdcByChsCode(chsCode);
        }
        public int DeleteDictionaryMdc(int id)
        {
            return dictionaryMdcBLL.Delete(id);
        }
        public int GetDictionaryMdcMaxNo()
        {
            return dictionaryMdcBLL.GetDictionaryMdcMaxNo();
        }
        public int Insert(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcBLL.Insert(dictionaryMdc);
        }
        public int Update(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcBLL.Update(dictionaryMdc);
        }
        public int DeleteDictionaryMdc()
        {
            return dictionaryMdcBLL.Delete();
        }
        #endregion

        #region 新中药药品字典信息操作

        public DataTable GetNewDictionaryMdcChs()
        {
            return dictionaryMdcChsBLL.GetNewDictionaryMdcChs();
        }
        public DataTable GetDictionaryMdcChs()
        {
            return dictionaryMdcChsBLL.GetDictionaryMdcChs();
        }
        public int GetDictionaryMdcChsMaxNo()
        {
            return dictionaryMdcChsBLL.GetDictionaryMdcChsMaxNo();
        }
        /// <summary>
        /// Applies the same optional "%" prefix as GetDictionaryMdcByChsCode before the Chs
        /// dictionary lookup.
        /// </summary>
        public DataTable GetDictionaryMdcChsByChsCode(string chsCode)
        {
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;
            return dictionaryMdcChsBLL.GetGetDictionaryMdcChsByChsCode(chsCode);
        }
        public int DeleteDictionaryMdcChs()
        {
            return dictionaryMdcChsBLL.Delete();
        }
        public int DeleteDictionaryMdcChs(int id)
        {
            return dictionaryMdcChsBLL.Delete(id);
        }
        public int Insert(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcChsBLL.Insert(dictionaryMdc);
        }
        public int Update(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcChsBLL.Update(dictionaryMdc);
        }

        public bool IsExistDictionaryMdcChs(string name, string standards, string productionAreaCode, string unitCode)
        {
            return dictionaryMdcChsBLL.IsExistDictionaryMdcChs(name, standards,productionAreaCode,unitCode);
        }
        #endregion

        #region 补充基础表查询功能
        /// <summary>
        /// Returns the code already stored for this name, type and node type. If there is none,
        /// inserts a new base-info row and returns its code. The starting value "000000" is
        /// replaced in both branches.
        /// </summary>
        public string GetDictionaryCode(char mdsType, string nodeType, string name)
        {
            string code = CODE_FORMAT;
            if (baseInfoBll.IsExistName(mdsType, nodeType, name))
            {
                code = baseInfoBll.GetBaseInfoCode(mdsType, nodeType, name);
            }
            else
            {
                BaseInfo baseInfo = new BaseInfo();
                // ChsCode is derived from the name through Tool.ToChsCode so the new row can be
                // found by that code later.
                baseInfo.ChsCode = Tool.ToChsCode(name);
                baseInfo.MdsType = mdsType.ToString();
                baseInfo.Name =name;
                baseInfo.NodeType = nodeType;
                // Reads the highest existing code for this type pair and adds one. For a highest
                // code of 41 the new row gets "000042". The insert happens after the code is
                // chosen.
                int maxCode =baseInfoBll.GetMaxCode(mdsType, nodeType) + 1;
                baseInfo.Code = code = maxCode.ToString(CODE_FORMAT);

                baseInfoBll.Insert(baseInfo);
            }
            return code;
        }
        #endregion 
    }
}
