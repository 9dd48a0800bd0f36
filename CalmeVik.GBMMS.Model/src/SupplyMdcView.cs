/*
 * Extends SupplyMdc with Unit, ProductionFactory, SupplyFactory and DrugForm names; three come
 * from SysDisposition lists chosen by ClassName, with KeyCode equal to the row's code, and
 * SupplyFactory comes from SupplyFactoryMdc.UnitName.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SupplyMdc")]
    public class SupplyMdcView : SupplyMdc
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=SupplyMdc.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionFactory' and SysDisposition.KeyCode=SupplyMdc.ProductionFactoryCode")]
        public string ProductionFactory;
        [ReferenceColumn("Name", "SupplyFactoryMdc", "UnitName", Where = "SupplyFactoryMdc.SupplyFactoryCode=SupplyMdc.SupplyFactoryCode")]
        public string SupplyFactory;
        /// <summary>
        /// DrugForm matches the 'MdcDrugForm' list against DrugFormCode, the one code field that
        /// SupplyMdcChs lacks.
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcDrugForm' and SysDisposition.KeyCode=SupplyMdc.DrugFormCode")]
        public string DrugForm;
    }

}
