/*
 * Provides queries and writes for the Role table through SQLHelper, where each role has an integer
 * ID and a name. Listing all roles leaves out the role with ID 0, while lookups by ID or by name
 * do not, so that row can be reached only directly. Insert writes the ID that the Role carries,
 * and GetMaxID reports the largest ID already stored. Parameters are bound in the order of the
 * placeholders in each statement.
 */
using System.Linq;

using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    public class RoleDAL
    {
        /// <summary>
        /// Sql语句 - 插入
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO Role(ID,Name) VALUES(@ID,@Name)";
        /// <summary>
        /// Sql语句 - 修改
        /// </summary>
        private const string SQL_EDIT = "UPDATE  Role SET Name=@Name WHERE ID=@ID";
        /// <summary>
        /// Sql语句 - 按ID删除
        /// </summary>
        private const string SQL_DELETE_ID = "delete  from  Role where ID=@ID";
        /// <summary>
        /// Sql语句 - 删除全表
        /// </summary>
        private const string SQL_DELETE = "delete  from  Role ";
        /// <summary>
        /// Sql语句 -  按ID查询
        /// </summary>
        private const string SQL_SELECT_ID = "Select ID,Name from  Role where ID=@ID";
        /// <summary>
        /// Sql语句 -  查询全表
        /// </summary>
        private const string SQL_SELECT = "Select ID,Name from  Role where ID<>0";
        /// <summary>
        /// Sql语句 -  查询最大ID
        /// </summary>
        private const string SQL_SELECT_MAXID = "Select max(ID) as MaxID from  Role";
        /// <summary>
        /// Sql语句 -  按名称查询
        /// </summary>
        private const string SQL_SELECT_Name = "Select ID,Name from  Role where Name=@Name";
        /// <summary>
        /// 按角色名称返回角色
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataTable GetRoleByName(string name)
        {
            // Name is sent as a Unicode string declared 20 characters wide; the result holds every
            // role whose name matches exactly, and it is empty when none does.
            OleDbParameter nameParam = new OleDbParameter("@Name", OleDbType.VarWChar, 20); nameParam.Value = name;
            OleDbParameter[] sqlParam = { nameParam };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_Name, sqlParam);
        }

        /// <summary>
        /// Returns ID then Name, the order SQL_INSERT expects; Update reverses them.
        /// </summary>
        private OleDbParameter[] GetParamArr(Role role)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = role.ID;
            OleDbParameter nameParam = new OleDbParameter("@Name", OleDbType.VarWChar, 20); nameParam.Value = role.Name;
            OleDbParameter[] sqlParam = { idParam, nameParam };
            return sqlParam;
        }

        /// <summary>
        /// 查询全部角色
        /// </summary>
        /// <returns></returns>
        public DataTable GetRole()
        {
            // Uses SQL_SELECT, which leaves out the role with ID 0.
            return SQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }
        /// <summary>
        /// 查询最大ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxID()
        {
            // The result has one row with column MaxID; on an empty table, SQL MAX gives null, so
            // that value is DBNull rather than 0.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAXID, null);
        }
        /// <summary>
        /// 按ID查询角色
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetRole(int id)
        {
            // ID 0 is not excluded here, unlike in GetRole().
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = id;
            OleDbParameter[] sqlParam = { idParam };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, sqlParam);
        }
        /// <summary>
        /// 插入角色
        /// </summary>
        /// <param name="role">待插入角色</param>
        /// <returns></returns>
        public int Insert(Role role)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(role));
        }
        /// <summary>
        /// 修改角色
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public int Update(Role role)
        {
            OleDbParameter[] param = GetParamArr(role);
            // SQL_EDIT sets Name before it matches ID, so the pair is reversed to bind Name first
            // and ID second.
            OleDbParameter[] sqlParam = { param[1], param[0] };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, sqlParam);
        }
        /// <summary>
        /// 删除全表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Removes every role, including the one with ID 0.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 按ID删除角色
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = id;
            OleDbParameter[] sqlParam = { idParam };
            // The row is deleted outright; there is no soft-delete flag as in
            // UserInfoDAL.Delete(int).
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, sqlParam);
        }
    }
}
