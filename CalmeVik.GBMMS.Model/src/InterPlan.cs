/*
 * Holds one plan line keyed on BarCode, with price, a whole-number Count, licence title,
 * standards, in date and worker, plus type, unit, factory, supplier and drug-form codes that
 * InterPlanView resolves to names.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model

{
    [Serializable]
    [Mapping("InterPlan")]
    public class InterPlan
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string BarCode;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public float Price;
        public int Count;
        public string UnitCode;
        public string LicenseTitle;
        public string Standards;
        public string ProductionFactoryCode;
        public string SupplyFactoryCode;
        public DateTime InDate;
        public string DrugFormCode;
        public string Worker;
    }
}
