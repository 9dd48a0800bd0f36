/*
 * Holds one retail line keyed on BarCode, with a whole-number Count, in and out prices, discount,
 * dates and a price code, linked to its sale by ConsumptionID.
 */
using System;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [ORMapping.Mapping("Retail")]
    public class Retail
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [ORMapping.Primarykey(false)]
        public string BarCode;
        public int Count;
        public string UnitCode;
        public float InPrice;
        public float OutPrice;
        public string ConsumptionID;
        public float Discount;
        public DateTime RetailDate;
        public DateTime InStorageDate;
        public string PriceCode;
        /// <summary>
        /// SupervisionCode and SNO start empty rather than null.
        /// </summary>
        public string SupervisionCode = ""; //监管码号
        public string SNO = "";          //配送单号
    }
}
