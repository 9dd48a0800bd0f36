/*
 * Holds one SysDisposition row keyed on the int ID, with KeyCode, Name and Value, so it shares its
 * mapping name with BaseInfo but has different fields.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SysDisposition")]
    public class SysDisposition
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public int ID;
        public string KeyCode;
        public string Name;
        public string Value;
    }
}
