/*
 * Extends SupplyFactoryMdc with SupplyFactory, read as UnitName from the SupplyFactoryView row
 * whose Code equals SupplyFactoryCode.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SupplyFactoryMdc")]
    public class SupplyFactoryMdcView : SupplyFactoryMdc
    {
        [ReferenceColumn("Name", "SupplyFactoryView", "UnitName", Where = "SupplyFactoryView.Code=SupplyFactoryMdc.SupplyFactoryCode")]
        public string SupplyFactory;
    }
}
