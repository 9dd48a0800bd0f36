/*
 * Holds one plan line keyed on ChsMdcID, with price, a float Count, in date and worker, plus type,
 * unit, area and supplier codes that InterChsPlanView resolves to names.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model

{
    [Serializable]
    [Mapping("InterChsPlan")]
    public class InterChsPlan
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ChsMdcID;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public float Price;
        public float Count;
        public string UnitCode;
        public string Standards;
        public string ProductionAreaCode;
        public string SupplyFactoryCode;
        public DateTime InDate;
        public string Worker;
    }
}
