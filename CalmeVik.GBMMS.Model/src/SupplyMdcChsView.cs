/*
 * Extends SupplyMdcChs with Unit and ProductionArea names from the SysDisposition lists 'MdcUnit'
 * and 'MdcProductionArea', and SupplyFactory as UnitName from SupplyFactoryMdc, each matched on
 * the row's own code.
 */
using System;
using CalmeVik.GBMMS.ORMapping;
namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SupplyMdcChs")]
    public class SupplyMdcChsView : SupplyMdcChs
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=SupplyMdcChs.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionArea' and SysDisposition.KeyCode=SupplyMdcChs.ProductionAreaCode")]
        public string ProductionArea;
        /// <summary>
        /// For SupplyFactoryCode 'S1', SupplyFactory is the UnitName of the SupplyFactoryMdc row
        /// whose SupplyFactoryCode is 'S1'.
        /// </summary>
        [ReferenceColumn("Name", "SupplyFactoryMdc", "UnitName", Where = "SupplyFactoryMdc.SupplyFactoryCode=SupplyMdcChs.SupplyFactoryCode")]
        public string SupplyFactory;
    }
}
