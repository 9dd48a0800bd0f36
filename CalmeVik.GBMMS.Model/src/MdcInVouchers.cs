/*
 * Holds one stock-in voucher header keyed on ID; its fields match MdcChsInVouchers one for one,
 * and IsIn starts false. The supplier and in-storage type are stored as codes.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcInVouchers")]
    public class MdcInVouchers
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ID;
        public string SupplyFactoryCode;
        public string VoucherNo;
        public string InWorker;
        public DateTime VoucherDate;
        public string InStorageTypeCode;
        public string Memo;
        public string PayState;
        public bool IsIn = false;
    }
}
