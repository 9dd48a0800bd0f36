/*
 * Facade for user, role and permission management, plus a registration check, built on four
 * business-logic objects held as fields. Lookups return DataTables, or Bind arrays of display text
 * and value. Write calls hand back the integer results of the BLL unchanged. It also relays the
 * DBCompleted notification of the user logic to its own subscribers.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.BLL;
namespace CalmeVik.GBMMS.Facade
{
    public sealed class UserFCD
    {
        private UserBLL userBLL = new UserBLL();
        private RoleBLL roleBLL = new RoleBLL();
        private RolePermissionBLL rolePermissionBLL = new RolePermissionBLL();
        private PermissionBLL permissionBLL = new PermissionBLL();
        
        public delegate void DBCompletedEventHandler(int value);
        /// <summary>
        /// Each add or remove first detaches the relay handler from userBLL and reattaches it only
        /// if a subscriber remains. As a result, userBLL holds the relay at most once and drops it
        /// when the last subscriber leaves.
        /// </summary>
        public event DBCompletedEventHandler DBCompleted
        {
            add { dbCompleted += value; userBLL.DBCompleted -= DBCompeling; if (dbCompleted != null) userBLL.DBCompleted += DBCompeling; }
            remove { dbCompleted -= value; userBLL.DBCompleted -= DBCompeling; if (dbCompleted != null) userBLL.DBCompleted += DBCompeling; }
        }
        private DBCompletedEventHandler dbCompleted;
        /// <summary>
        /// Relay handler that forwards the value from userBLL to this facade's subscribers, if
        /// there are any.
        /// </summary>
        private void DBCompeling(int value)
        {
            if (dbCompleted != null) dbCompleted(value);
        }

        public UserFCD()
        { 
        }
        #region 角色管理
        public DataTable GetRoleByName(string name)
        {
            return roleBLL.GetRoleByName(name);
        }
        public DataTable GetRolePermissionSubCode(int roleID, string preCode)
        {
            return rolePermissionBLL.GetSubCode(roleID, preCode);
        }
        public DataTable GetRolePermissionRootCode(int roleID)
        {
            return rolePermissionBLL.GetRootCode(roleID);
        }

        #endregion
        #region 用户管理
        public DataTable GetUserInfo()
        {
            return userBLL.GetUserInfo();
        }
        public DataTable GetUserInfo(int id)
        {
            return userBLL.GetUserInfo(id);
        }
        /// <summary>
        /// Maps each role row to a Bind with Name as text and ID as value, keeping table order; an
        /// empty table gives an empty array.
        /// </summary>
        public Bind[] GetRole()
        {
            DataTable role = roleBLL.GetRole();
            Bind[] bind = new Bind[role.Rows.Count];
            foreach (DataRow dr in role.Rows)
            {
                int i = role.Rows.IndexOf(dr);
                bind[i] = new Bind(dr["Name"].ToString(), dr["ID"].ToString());
            }
            return bind;
        }
        public int InsertUser(UserInfo user)
        {
            return userBLL.Insert(user);
        }
        public int UpdateUser(UserInfo user)
        {
            return userBLL.Update(user);
        }
        public int DeleteUser(int id)
        {
            return userBLL.Delete(id);
        }
        public bool IsExistUserName(string name)
        {
            return userBLL.IsExistName(name);
        }

        public bool UpdatePassword(int id, string pdw)
        {
            // Returns true only if at least one row was updated.
            if (userBLL.UpdatePassword(id, pdw) > 0) return true;
            return false;
        }
        /// <summary>
        /// userID must parse as an integer and match an existing user; when no row matches, reading
        /// Rows[0] throws.
        /// </summary>
        public int GetUserRoleID(string userID)
        {
            DataTable dt = userBLL.GetUserInfo(int.Parse(userID));
            string roleid = dt.Rows[0]["RoleID"].ToString();
            return int.Parse(roleid);
        }
        /// <summary>
        /// The new ID is the current maximum plus one, so a maximum of 7 gives 8; nothing is
        /// reserved by this call.
        /// </summary>
        public int GetNewUserID()
        {
            return userBLL.GetMaxID() + 1;
        }
        #endregion

        #region 权限管理
        public DataTable GetPermissionRoot()
        {
            return permissionBLL.GetPermissionRoot();
        }

        /// <summary>
        /// Same mapping as GetRole, except the value is the permission Code.
        /// </summary>
        public Bind[] GetPermissionSubItem(string preSubCode)
        {
            DataTable dt = permissionBLL.GetPermissionSubItem(preSubCode);
            Bind[] bind = new Bind[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                bind[i] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return bind;
        }

        public int InsertRolePermission(RolePermission rolePerm)
        {
            return rolePermissionBLL.Insert(rolePerm);
        }

        /// <summary>
        /// Takes only a role id, not a single permission code.
        /// </summary>
        public int DeleteRolePermission(int roleId)
        {
            return rolePermissionBLL.Delete(roleId);
        }

        public DataTable GetRolePermission(int roleID)
        {
            return rolePermissionBLL.GetRolePermission(roleID);
        }

        /// <summary>
        /// Same maximum-plus-one rule as GetNewUserID, applied to roles.
        /// </summary>
        public int GetNewRoleID()
        {
            return roleBLL.GetMaxID() + 1;
        }

        public int InsertRole(Role role)
        {
            return roleBLL.Insert(role);
        }
        
        public int UpdateRole(Role role)
        {
            return roleBLL.Update(role);
        }
        
        public int DeleteRole(int roleID)
        {
            return roleBLL.Delete(roleID);
        }
        #endregion
        /// <summary>
        /// Re-checks the stored registration code on every call and writes the result to
        /// DataBaseInfo.IsRegister as a side effect. An unregistered copy still counts as official
        /// while EffectiveUse is above 0.
        /// </summary>
        public bool IsOfficialCustomer()
        {
            KeyCode code = new KeyCode();
            DataBaseInfo.IsRegister = code.IsRegisterCode(RegisterInfo.Code);
            if (DataBaseInfo.IsRegister)
            {
                return true;
            }
            if (DataBaseInfo.EffectiveUse > 0)
            {
                return true;
            }
            return false;
        }
    }
}
