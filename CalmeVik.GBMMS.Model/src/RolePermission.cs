/*
 * Links a role ID to a permission Code; both fields carry Primarykey(false).
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("RolePermission")]
    public class RolePermission
    {
        [Primarykey(false)]
        public int RoleID;
        [Primarykey(false)]
        public string Code;
    }
}
