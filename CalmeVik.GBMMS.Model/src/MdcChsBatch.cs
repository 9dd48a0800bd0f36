/*
 * Holds one batch row keyed on the string ID, with in and out prices, supplier and price codes,
 * batch dates and location; Count and InCount are floats, unlike the ints in MdcBatch.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcChsBatch")]
    public class MdcChsBatch
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ID;
        public float InPrice;
        public float OutPrice;
        public string SupplyFactoryCode;
        public DateTime InStorageDate;
        public float Count;
        public float InCount;
        public string PriceCode;
        public string BatchNumber;
        public DateTime ProductionDate;
        public DateTime EffectiveDate;
        public string Location;                 //货位
    }
}
