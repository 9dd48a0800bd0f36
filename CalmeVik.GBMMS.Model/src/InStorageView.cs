/*
 * Extends InStorage with five names for its code fields; four come from SysDisposition, chosen by
 * a fixed ClassName and a KeyCode equal to the code, and SupplyFactory comes from
 * SupplyFactoryMdc.UnitName.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("InStorage")]
    public class InStorageView : InStorage
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcType' and SysDisposition.KeyCode=InStorage.TypeCode")]
        public string Type;
        /// <summary>
        /// With UnitCode 'BOX', Unit is the Name of the SysDisposition row whose ClassName is
        /// 'MdcUnit' and KeyCode is 'BOX'.
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=InStorage.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionFactory' and SysDisposition.KeyCode=InStorage.ProductionFactoryCode")]
        public string ProductionFactory;
        [ReferenceColumn("Name", "SupplyFactoryMdc", "UnitName", Where = "SupplyFactoryMdc.SupplyFactoryCode=InStorage.SupplyFactoryCode")]
        public string SupplyFactory;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcDrugForm' and SysDisposition.KeyCode=InStorage.DrugFormCode")]
        public string DrugForm;
    }
}
