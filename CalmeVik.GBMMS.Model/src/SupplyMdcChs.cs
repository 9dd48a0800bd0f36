/*
 * Holds one supplied item keyed on ID, which starts as "0", with price, standards, login date, and
 * the unit, production-area and supplier codes that SupplyMdcChsView resolves to names.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// 设置前缀C_，避免和服务器端关键字冲突
    /// </summary>
    [Serializable]
    [Mapping("SupplyMdcChs")]
    public class SupplyMdcChs
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ID = "0";
        public string Name;
        public string ChsCode;
        public float Price;
        public string UnitCode;
        public string Standards;
        public string ProductionAreaCode;
        public string SupplyFactoryCode;
        public DateTime LoginDate;
    }

}
