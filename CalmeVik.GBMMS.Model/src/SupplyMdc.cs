/*
 * Holds one supplied item keyed on ID, which starts as the string "0", with price, licence title,
 * standards, and the unit, factory, supplier and drug-form codes that SupplyMdcView resolves to
 * names.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SupplyMdc")]
    public class SupplyMdc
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
        public string LicenseTitle;
        public string Standards;
        public string ProductionFactoryCode;
        public string SupplyFactoryCode;
        public DateTime LoginDate;
        public string DrugFormCode;
    }

}
