/*
 * Holds one SysUser row keyed on the int ID, with name, password, role ID and an IsEffective flag.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SysUser")]
    public class UserInfo
    {
        [Primarykey(false)]
        public int ID;
        public string Name;
        public string Password;
        public int RoleID;
        public bool IsEffective;
    }
}
