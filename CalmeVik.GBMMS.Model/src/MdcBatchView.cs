/*
 * Extends MdcBatch with SupplyFactory, taken from SupplyFactoryMdc.UnitName, and PriceName, taken
 * from SysPrice.Name, matched on the batch's SupplyFactoryCode and PriceCode.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcBatch")]
    public class MdcBatchView : MdcBatch
    {
        [ReferenceColumn("SupplyFactoryName", "SupplyFactoryMdc", "UnitName", Where = "SupplyFactoryMdc.SupplyFactoryCode=MdcBatch.SupplyFactoryCode")]
        public string SupplyFactory;
        [ReferenceColumn("PriceName", "SysPrice", "Name", Where = "SysPrice.Code=MdcBatch.PriceCode")]
        public string PriceName;
    }
}
