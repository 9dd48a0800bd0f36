/*
 * Holds one SysPermission row keyed on the string Code, with a Name and a Key.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SysPermission")]
    public class Permission
    {
        [Primarykey(false)]
        public string Code;
        public string Name;
        public string Key;
    }
}
