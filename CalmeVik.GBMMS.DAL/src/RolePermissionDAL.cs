/*
 * Manages the RolePermission table, which links a role ID to permission codes, one row per pair.
 * GetRootCode works out, from the codes a role holds, the distinct top-level codes they belong to.
 * GetSubCode returns the role's codes under a given prefix, which follows PermissionDAL's root and
 * sub-item queries but only for what one role holds. Update and Delete(int) act on every row of a
 * role at once, because both match on RoleID alone. Parameters are positional, so each array
 * follows its statement's placeholder order.
 */
using System.Linq;

using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    public class RolePermissionDAL
    {
        /// <summary>
        /// Sql语句 - 插入
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO RolePermission(RoleID,Code) VALUES(@RoleID,@Code)";
        /// <summary>
        /// Sql语句 - 修改
        /// </summary>
        private const string SQL_EDIT = "UPDATE  RolePermission SET Code=@Code WHERE RoleID=@RoleID";
        /// <summary>
        /// Sql语句 - 按RoleID删除
        /// </summary>
        private const string SQL_DELETE_ID = "delete  from  RolePermission where RoleID=@RoleID";
        /// <summary>
        /// Sql语句 - 删除全表
        /// </summary>
        private const string SQL_DELETE = "delete  from  RolePermission ";
        /// <summary>
        /// Sql语句 -  按RoleID查询
        /// </summary>
        private const string SQL_SELECT_ID = "Select RoleID,Code from  RolePermission where RoleID=@RoleID";
        /// <summary>
        /// Sql语句 -  查询全表
        /// </summary>
        private const string SQL_SELECT = "Select RoleID,Code from  RolePermission";

        /// <summary>
        /// Maps each held code to its root by length: a 4-character code keeps its first 2
        /// characters plus "00", so "0102" becomes "0100", and a 5-character code keeps its first 3
        /// plus "00", so "10203" becomes "10200". The inner iif has no else branch, so codes of any
        /// other length give a null RootCode. distinct then merges codes that share a root into one
        /// row.
        /// </summary>
        private const string SQL_SELECT_ROOTCODE = "select distinct  iif(Len(Code)=4, MID(code,1,2)+'00',iif(Len(Code)=5,MID(code,1,3)+'00')) as RootCode   from   RolePermission  where RoleID=@RoleID";

        /// <summary>
        /// Matches every code of the role that starts with the prefix; unlike PermissionDAL's
        /// sub-item query, the root code itself is not excluded.
        /// </summary>
        private const string SQL_SELECT_SUBCODE = "select distinct Code  from   RolePermission  where RoleID=@RoleID and Code like @PreCode";
 
        /// <summary>
        /// Returns RoleID then Code, matching SQL_INSERT; Update reverses them, and Code is
        /// declared 20 characters wide.
        /// </summary>
        private OleDbParameter[] GetParamArr(RolePermission rolePermission)
        {
            OleDbParameter idParam = new OleDbParameter("@RoleID", OleDbType.Integer); idParam.Value = rolePermission.RoleID;
            OleDbParameter nameParam = new OleDbParameter("@Code", OleDbType.VarChar,20); nameParam.Value = rolePermission.Code;
            OleDbParameter[] sqlParam = { idParam, nameParam };
            return sqlParam;
        }
        /// <summary>
        /// 获取某一级下一级code
        /// </summary>
        /// <param name="roleID"></param>
        /// <param name="preCode"></param>
        /// <returns></returns>
        public DataTable  GetSubCode(int roleID,string  preCode)
        {
            OleDbParameter idParam = new OleDbParameter("@RoleID", OleDbType.Integer); idParam.Value = roleID;
            // For preCode "01" the pattern is "01%", so "0100", "0101" and any other code the role
            // holds under that prefix are all returned; RoleID is bound first, as in the SQL.
            OleDbParameter codeParam = new OleDbParameter("@PreCode", OleDbType.VarChar, 255); codeParam.Value = preCode + "%";
            OleDbParameter[] sqlParam = { idParam, codeParam };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_SUBCODE, sqlParam);
        }
        /// <summary>
        /// 获取角色根权限
        /// </summary>
        /// <param name="roleID"></param>
        /// <returns></returns>
        public DataTable GetRootCode(int roleID)
        {
            // Returns one RootCode row per distinct root among the role's codes, and no rows when
            // the role has none.
            OleDbParameter idParam = new OleDbParameter("@RoleID", OleDbType.Integer); idParam.Value = roleID;
            OleDbParameter[] sqlParam = { idParam };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ROOTCODE, sqlParam);
        }
        /// <summary>
        /// 查询全部角色权限
        /// </summary>
        /// <returns></returns>
        public DataTable GetRolePermission()
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }
        /// <summary>
        /// 按ID查询角色权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetRolePermission(int id)
        {
            // Returns every code linked to the role, one row per link.
            OleDbParameter idParam = new OleDbParameter("@RoleID", OleDbType.Integer); idParam.Value = id;
            OleDbParameter[] sqlParam = { idParam };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, sqlParam);
        }
        /// <summary>
        /// 插入角色权限
        /// </summary>
        /// <param name="rolePermission">待插入角色权限</param>
        /// <returns></returns>
        public int Insert(RolePermission rolePermission)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(rolePermission));
        }
        /// <summary>
        /// 修改角色权限
        /// </summary>
        /// <param name="rolePermission"></param>
        /// <returns></returns>
        public int Update(RolePermission rolePermission)
        {
            OleDbParameter[] param = GetParamArr(rolePermission);
            // SQL_EDIT binds Code before RoleID, hence the swap; since the WHERE clause matches
            // only RoleID, every row of that role is set to the same new code.
            OleDbParameter[] sqlParam = { param[1], param[0] };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, sqlParam);
        }
        /// <summary>
        /// 删除全表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Removes all links for all roles.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 按ID删除角色权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Removes every permission link of the role at once, not a single role and code pair.
            OleDbParameter idParam = new OleDbParameter("@RoleID", OleDbType.Integer); idParam.Value = id;
            OleDbParameter[] sqlParam = { idParam };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, sqlParam);
        }
    }
}
