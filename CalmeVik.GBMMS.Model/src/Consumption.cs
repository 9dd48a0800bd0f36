/*
 * Holds one row of the Consumption mapping, keyed on the string ID.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("Consumption")]
    public class Consumption
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ID;
        public float Cost;
        public float RealPay;
        public DateTime PayDate;
        /// <summary>
        /// Amount is an Int16, so it only holds -32768 to 32767.
        /// </summary>
        public Int16 Amount;
        public string Worker;
        /// <summary>
        /// IsPrescribe starts false until it is set.
        /// </summary>
        public bool IsPrescribe = false;
    }
}
