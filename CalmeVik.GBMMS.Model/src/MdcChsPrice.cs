/*
 * Holds one PriceValue; ChsMdcID and PriceCode both carry Primarykey(false), pairing a medicine ID
 * with a price code.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcChsPrice")]
    public class MdcChsPrice
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ChsMdcID;
        [Primarykey(false)]
        public string PriceCode;
        public float PriceValue;
    }
}
