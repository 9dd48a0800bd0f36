/*
 * Adds an InStorageDate and a PriceState starting at 0 to InChsStorage, while keeping the same
 * InChsStorage mapping.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("InChsStorage")]
    public class InChsStorageHistory : InChsStorage
    {
        /// <summary>
        /// 设置前缀C_InChsStorageHistory，避免和服务器端关键字冲突
        /// </summary>
        public DateTime InStorageDate;
        public int PriceState = 0;
    }
}
