/*
 * Maps SysUser like UserInfo but does not inherit from it; it leaves out Password and adds
 * RoleName, read from SysRole.Name where SysRole.ID equals SysUser.RoleID.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SysUser")]
    public class UserInfoView
    {
        [Primarykey(false)]
        public int ID;
        public string Name;
        [ReferenceColumn("Name", "SysRole", "Name", Where = "SysRole.ID=SysUser.RoleID")]
        public string RoleName;
        public int RoleID;
        public bool IsEffective;
    }
}
