/*
 * Extends InterPlan with five names for its code fields; its Where conditions name the table
 * C_InterPlan rather than the InterPlan mapping, and its SupplyFactory lookup reads
 * SupplyFactory.Name matched on SupplyFactory.Code.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("InterPlan")]
    public class InterPlanView : InterPlan
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>

        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcType' and SysDisposition.KeyCode=C_InterPlan.TypeCode")]
        public string Type;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=C_InterPlan.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionFactory' and SysDisposition.KeyCode=C_InterPlan.ProductionFactoryCode")]
        public string ProductionFactory;
        /// <summary>
        /// Here the supplier name comes from the SupplyFactory table's Name, not from
        /// SupplyFactoryMdc.UnitName as in InStorageView.
        /// </summary>
        [ReferenceColumn("Name", "SupplyFactory", "Name", Where = "SupplyFactory.Code=C_InterPlan.SupplyFactoryCode")]
        public string SupplyFactory;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcDrugForm' and SysDisposition.KeyCode=C_InterPlan.DrugFormCode")]
        public string DrugForm;
    }
}
