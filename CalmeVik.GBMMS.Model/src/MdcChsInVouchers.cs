/*
 * Holds one stock-in voucher header keyed on ID, with supplier, voucher number and date, worker,
 * in-storage type, memo and pay state; IsIn starts false until it is set.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcChsInVouchers")]
    public class MdcChsInVouchers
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
