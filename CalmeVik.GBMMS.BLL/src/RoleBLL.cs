/*
 * Business layer for roles that forwards to one RoleDAL. It looks roles up by name or int id,
 * inserts, updates, deletes one role or all, and reads the highest id.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    public class RoleBLL
    {
        RoleDAL roleDAL = new RoleDAL();

        public DataTable GetRoleByName(string name)
        {
            return roleDAL.GetRoleByName(name);
        }

        public DataTable GetRole()
        {

            return roleDAL.GetRole();
        }

        public DataTable GetRole(int id)
        {

            return roleDAL.GetRole(id);
        }

        public int Insert(Role role)
        {
            return roleDAL.Insert(role);
        }


        public int Update(Role role)
        {

            return roleDAL.Update(role);
        }

        /// <summary>
        /// 清空表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return roleDAL.Delete();
        }

        public int Delete(int id)
        {

            return roleDAL.Delete(id);
        }

        public int GetMaxID()
        {

            // The DAL must return at least one row; an empty table throws IndexOutOfRangeException
            // before the DBNull check is reached.
            DataTable dt = roleDAL.GetMaxID();
            // Parses MaxID of the first row; an empty role table
            // yields 0.
            int id = dt.Rows[0]["MaxID"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["MaxID"].ToString());
            return id;
        }
    }
}
