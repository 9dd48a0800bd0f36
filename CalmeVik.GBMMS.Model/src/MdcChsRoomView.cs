/*
 * Extends MdcChsRoom with Type, Unit, ProductionArea and ProductionFactory names, all read from
 * SysDisposition: ClassName selects the list and KeyCode must equal the matching code field of
 * MdcChsRoom.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcChsRoom")]
    public class MdcChsRoomView : MdcChsRoom
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcChsType' and SysDisposition.KeyCode=MdcChsRoom.TypeCode")]
        public string Type;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=MdcChsRoom.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionArea' and SysDisposition.KeyCode=MdcChsRoom.ProductionAreaCode")]
        public string ProductionArea;
        /// <summary>
        /// With ProductionFactoryCode 'F1', ProductionFactory is the Name of the SysDisposition row
        /// with ClassName 'MdcProductionFactory' and KeyCode 'F1'.
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionFactory' and SysDisposition.KeyCode=MdcChsRoom.ProductionFactoryCode")]
        public string ProductionFactory;
    }
}
