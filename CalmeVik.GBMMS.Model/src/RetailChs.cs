/*
 * Holds one retail line keyed on ChsMdcID, with a float Count, in and out prices, discount, dates
 * and a price code; it matches Retail apart from the key, the count type and two code fields.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("RetailChs")]
    public class RetailChs
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ChsMdcID;
        public float Count;
        public string UnitCode;
        public float InPrice;
        public float OutPrice;
        public string ConsumptionID;
        public float Discount;
        public DateTime RetailDate;
        public DateTime InStorageDate;
        public string PriceCode;
    }
}
