/*
 * Holds one payment line for a consumption; ConsumptionID, Pay and PayWay all carry
 * Primarykey(false), so no single field alone is marked as the key.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("ConsumptionPay")]
    public class ConsumptionPay
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ConsumptionID;
        [Primarykey(false)]
        public float Pay;
        [Primarykey(false)]
        public string PayWay;

    }
}
