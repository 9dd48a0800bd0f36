/*
 * Extends MdcRoom with Type, Unit, ProductionFactory and DrugForm names, all taken from
 * SysDisposition, where ClassName picks the list ('MdcType', 'MdcUnit', 'MdcProductionFactory',
 * 'MdcDrugForm') and KeyCode must equal the row's code field.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcRoom")]
    public class MdcRoomView : MdcRoom
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcType' and SysDisposition.KeyCode=MdcRoom.TypeCode")]
        public string Type;
        /// <summary>
        /// Unlike MdcChsRoomView, this view has no ProductionArea lookup, because MdcRoom carries
        /// no area code.
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=MdcRoom.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionFactory' and SysDisposition.KeyCode=MdcRoom.ProductionFactoryCode")]
        public string ProductionFactory;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcDrugForm' and SysDisposition.KeyCode=MdcRoom.DrugFormCode")]
        public string DrugForm;
    }
}
