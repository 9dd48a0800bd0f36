/*
 * Reads and writes the Permission table through SQLHelper, where each permission has a code, a
 * name and a key. Codes form a two-level tree: a code ending in "00" is a top-level entry, and the
 * codes that share its leading characters are its children. GetPermissionRoot lists the top-level
 * codes. GetPermissionSubItem takes a root's prefix, which is the root code without its trailing
 * "00", and lists that root's children. OleDb binds parameters by position rather than by name, so
 * each parameter array must follow the order of the placeholders in its SQL text.
 */
using System.Linq;

using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    public class PermissionDAL
    {
        /// <summary>
        /// Sql语句 - 插入
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO Permission(Code,Name,Key) VALUES(@Code,@Name,@Key)";
        /// <summary>
        /// Sql语句 - 修改
        /// </summary>
        private const string SQL_EDIT = "UPDATE  Permission SET Name=@Name ,Key=@Key WHERE Code=@Code";
        /// <summary>
        /// Sql语句 - 按Code删除
        /// </summary>
        private const string SQL_DELETE_ID = "delete  from  Permission where Code=@Code";
        /// <summary>
        /// Sql语句 - 删除全表
        /// </summary>
        private const string SQL_DELETE = "delete  from  Permission ";
        /// <summary>
        /// Sql语句 -  按Code查询
        /// </summary>
        private const string SQL_SELECT_ID = "Select Code,Name from  Permission where Code=@Code";
        /// <summary>
        /// Sql语句 -  查询全表
        /// </summary>
        private const string SQL_SELECT = "Select Code,Name from  Permission";

        /// <summary>
        /// Top-level entries are the codes ending in "00", returned highest code first; distinct
        /// drops duplicate code and name pairs.
        /// </summary>
        private const string SQL_SELECT_ROOT = "Select distinct Code,Name from  Permission where Code like '%00' order by Code desc";

        /// <summary>
        /// Matches every code that starts with the prefix except the root itself, in ascending
        /// order; GetPermissionSubItem builds both parameters from one prefix.
        /// </summary>
        private const string SQL_SELECT_SUBITEM = "Select distinct Code,Name from  Permission where Code like @PreCode and Code<>@RootCode order by Code ";
      
        /// <summary>
        /// Builds the parameters in insert order Code, Name, Key, which SQL_INSERT uses as they are
        /// and Update rearranges; Code is declared 4 characters wide, and Name and Key 20.
        /// </summary>
        private OleDbParameter[] GetParamArr(Permission permission)
        {
            OleDbParameter idParam = new OleDbParameter("@Code", OleDbType.VarChar,4); idParam.Value = permission.Code;
            OleDbParameter nameParam = new OleDbParameter("@Name", OleDbType.VarChar,20); nameParam.Value = permission.Name;
            OleDbParameter keyParam = new OleDbParameter("@Key", OleDbType.VarChar, 20); keyParam.Value = permission.Key;
            OleDbParameter[] sqlParam = { idParam, nameParam,keyParam };
            return sqlParam;
        }

        /// <summary>
        /// 获取某顶级权限下的子菜单项
        /// </summary>
        /// <param name="preCode"></param>
        /// <returns></returns>
        public DataTable GetPermissionSubItem(string preCode)
        {
            // For preCode "01" the pattern becomes "01%" and the excluded root becomes "0100", so
            // "0101" and "0102" come back but "0100" does not; the array follows @PreCode then
            // @RootCode, as in the SQL.
            OleDbParameter likeParam = new OleDbParameter("@PreCode", OleDbType.VarChar, 255); likeParam.Value = preCode + "%";
            OleDbParameter rootParam = new OleDbParameter("@RootCode", OleDbType.VarChar, 255); rootParam.Value = preCode + "00";
            OleDbParameter[] sqlParam = { likeParam, rootParam };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_SUBITEM, sqlParam);
        }

        /// <summary>
        /// 获取权限顶级项
        /// </summary>
        /// <returns></returns>
        public DataTable GetPermissionRoot()
        {
            // Takes no parameters, so null is passed in their place.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ROOT, null);
        }

        /// <summary>
        /// 查询全部权限
        /// </summary>
        /// <returns></returns>
        public DataTable GetPermission()
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }
        /// <summary>
        /// 按Code查询权限
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataTable GetPermission(int code)
        {
            // The number is left-padded with zeros to the parameter's size of 4, so code 101 is
            // looked up as "0101" and 5 as "0005"; a number of more than four digits is not
            // shortened by the padding.
            OleDbParameter idParam = new OleDbParameter("@Code", OleDbType.VarChar, 4); idParam.Value = code.ToString().PadLeft(idParam.Size, '0');
            OleDbParameter[] sqlParam = { idParam };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, sqlParam);
        }
        /// <summary>
        /// 插入权限
        /// </summary>
        /// <param name="permission">待插入权限</param>
        /// <returns></returns>
        public int Insert(Permission permission)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(permission));
        }
        /// <summary>
        /// 修改权限
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public int Update(Permission permission)
        {
            OleDbParameter[] param = GetParamArr(permission);
            // SQL_EDIT uses Name, then Key, then Code in its WHERE clause, so the array is
            // rearranged to that order; leaving Code first would bind it to Name.
            OleDbParameter[] sqlParam = { param[1], param[2], param[0] };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, sqlParam);
        }
        /// <summary>
        /// 删除全表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Removes every permission row, roots and children alike.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 按Code删除权限
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public int Delete(string code)
        {
            // Unlike GetPermission(int), the code is passed without padding, so it must already be
            // in its stored form, such as "0101".
            OleDbParameter idParam = new OleDbParameter("@Code", OleDbType.VarChar, 4); idParam.Value = code;
            OleDbParameter[] sqlParam = { idParam };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, sqlParam);
        }
    }
}
