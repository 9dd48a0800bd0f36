/*
 * Holds one member purchase line keyed on CardID, linking the card and identity number to a
 * ConsumptionID together with its Consumption amount and Fraction.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MemberConsumption")]
    public class MemberConsumption
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string CardID;
        public string IdentityCard;
        public float Fraction;
        public string ConsumptionID;
        public float Consumption;

    }
}
