/*
 * Business-layer wrapper over RolePermissionDAL for the permissions granted to roles. It reads a
 * role's root codes and sub-codes under a parent code, and offers full reads, insert, update and
 * delete. Each method forwards to the DAL and returns its result.
 */
using System.Data;


using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;


namespace CalmeVik.GBMMS.BLL
{
    public class RolePermissionBLL
    {
        /// <summary>
        /// One DAL instance per BLL object.
        /// </summary>
        private RolePermissionDAL rolePermissionDAL = new RolePermissionDAL();

        /// <summary>
        /// Takes a role id and a parent code, so a caller can walk a role's tree level by level
        /// from the codes GetRootCode returns.
        /// </summary>
        public DataTable GetSubCode(int roleID, string preCode)
        {
            return rolePermissionDAL.GetSubCode(roleID, preCode);
        }

        public DataTable GetRolePermission()
        {
            return rolePermissionDAL.GetRolePermission();
        }

        public DataTable GetRootCode(int roleID)
        {
            return rolePermissionDAL.GetRootCode(roleID);
        }

        public DataTable GetRolePermission(int id)
        {
            return rolePermissionDAL.GetRolePermission(id);
        }

        public int Insert(RolePermission rolePermission)
        {
            return rolePermissionDAL.Insert(rolePermission);
        }

        public int Update(RolePermission rolePermission)
        {
            return rolePermissionDAL.Update(rolePermission);
        }

        public int Delete()
        {
            return rolePermissionDAL.Delete();
        }

        /// <summary>
        /// Deletes by int id. The parameterless Delete above passes no key, so what it removes is
        /// decided by the DAL.
        /// </summary>
        public int Delete(int id)
        {
            return rolePermissionDAL.Delete(id);
        }
	}
}
