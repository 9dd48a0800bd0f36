/*
 * Adds InStorageDate and a PriceState starting at 0 to InStorage, under the same InStorage
 * mapping.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("InStorage")]
    public class InStorageHistory : InStorage
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        public DateTime InStorageDate;
        public int PriceState = 0;
    }
}
