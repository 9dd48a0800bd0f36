/*
 * Extends MdcChsBatch with SupplyFactory, taken from SupplyFactoryMdc.UnitName, and PriceName,
 * taken from SysPrice.Name, matched on SupplyFactoryCode and PriceCode.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcChsBatch")]
    public class MdcChsBatchView : MdcChsBatch
    {
        [ReferenceColumn("SupplyFactory", "SupplyFactoryMdc", "UnitName", Where = "SupplyFactoryMdc.SupplyFactoryCode=MdcChsBatch.SupplyFactoryCode")]
        public string SupplyFactory;
        [ReferenceColumn("PriceName", "SysPrice", "Name", Where = "SysPrice.Code=MdcChsBatch.PriceCode")]
        public string PriceName;
    }
}
