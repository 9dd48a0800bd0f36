/*
 * Extends MdcInVouchers with the supplier's UnitName from SupplyFactoryMdc and the in-storage type
 * name from the SysDisposition list 'MdcInStorageType', each matched on the voucher's own code.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcInVouchers")]
    public class MdcInVouchersView : MdcInVouchers
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [ReferenceColumn("Name", "SupplyFactoryMdc", "UnitName", Where = "SupplyFactoryMdc.SupplyFactoryCode=MdcInVouchers.SupplyFactoryCode")]
        public string SupplyFactory;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcInStorageType' and SysDisposition.KeyCode=MdcInVouchers.InStorageTypeCode")]
        public string InStorageType;
    }
}
