/*
 * Extends InChsStorageHistory with five display names read through ReferenceColumn attributes
 * against the InChsStorage mapping; the lookups are the same five that InChsStorageView uses.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("InChsStorage")]
    public class InChsStorageHistoryView : InChsStorageHistory
    {
        /// <summary>
        /// 设置前缀C_InChsStorageHistory，避免和服务器端关键字冲突
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcChsType' and SysDisposition.KeyCode=InChsStorage.TypeCode")]
        public string Type;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=InChsStorage.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionArea' and SysDisposition.KeyCode=InChsStorage.ProductionAreaCode")]
        public string ProductionArea;
        /// <summary>
        /// SupplyFactory is the one lookup here not made against SysDisposition: it reads UnitName
        /// from the SupplyFactoryMdc row whose SupplyFactoryCode equals this row's
        /// SupplyFactoryCode.
        /// </summary>
        [ReferenceColumn("Name", "SupplyFactoryMdc", "UnitName", Where = "SupplyFactoryMdc.SupplyFactoryCode=InChsStorage.SupplyFactoryCode")]
        public string SupplyFactory;
        /// <summary>
        /// ProductionFactory uses the 'MdcProductionFactory' list, while ProductionArea above uses
        /// 'MdcProductionArea'; the two come from separate code fields.
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionFactory' and SysDisposition.KeyCode=InChsStorage.ProductionFactoryCode")]
        public string ProductionFactory;
    }
}
