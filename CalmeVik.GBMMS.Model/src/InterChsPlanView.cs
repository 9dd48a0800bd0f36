/*
 * Extends InterChsPlan with Type, Unit, ProductionArea and SupplyFactory names; three come from
 * SysDisposition lists chosen by ClassName, and SupplyFactory from SupplyFactoryMdc.UnitName, each
 * matched to a code field of InterChsPlan.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("InterChsPlan")]
    public class InterChsPlanView : InterChsPlan
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>

        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcChsType' and SysDisposition.KeyCode=InterChsPlan.TypeCode")]
        public string Type;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=InterChsPlan.UnitCode")]
        public string Unit;
        /// <summary>
        /// ProductionArea uses the 'MdcProductionArea' list with ProductionAreaCode; there is no
        /// ProductionFactory lookup because InterChsPlan has no factory code.
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionArea' and SysDisposition.KeyCode=InterChsPlan.ProductionAreaCode")]
        public string ProductionArea;
        [ReferenceColumn("Name", "SupplyFactoryMdc", "UnitName", Where = "SupplyFactoryMdc.SupplyFactoryCode=InterChsPlan.SupplyFactoryCode")]
        public string SupplyFactory;
    }
}
