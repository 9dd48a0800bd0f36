/*
 * Holds one batch row keyed on BarCode, with in and out prices, batch number and dates, a supplier
 * code, whole-number Count and InCount, a PriceCode and a location.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcBatch")]
    public class MdcBatch
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string BarCode;
        public float InPrice;
        public float OutPrice;
        public string BatchNumber;
        public DateTime ProductionDate;
        public DateTime EffectiveDate;
        public string SupplyFactoryCode;
        public DateTime InStorageDate;
        public int Count;
        public int InCount;
        public string PriceCode;
        public string Location;          //货位
        /// <summary>
        /// SupervisionCode starts empty rather than null.
        /// </summary>
        public string SupervisionCode = "";  //监管码号
    }
}
