/*
 * Holds one PriceValue under the MdcPrice mapping for the pair BarCode and PriceCode, both of
 * which are marked Primarykey(false).
 */
using System;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [ORMapping.Mapping("MdcPrice")]
    public class MdcPrice
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [ORMapping.Primarykey(false)]
        public string BarCode;
        [ORMapping.Primarykey(false)]
        public string PriceCode;
        public float PriceValue;
    }
}
