/*
 * Handles the UserInfo table, which holds each user's ID, name, password, role ID and an
 * IsEffective flag. Delete(int) only clears IsEffective, Adjust then removes every cleared row,
 * and Delete() empties the table, so removing a user can happen in two stages. Reads of user
 * details add the role's name from the Role table through a subquery, and lookup by name sees only
 * rows whose IsEffective is 1. The DBCompleted event passes SQLHelper's completion event on to
 * this instance's subscribers, keeping one subscription on SQLHelper while any handler is
 * attached. Each parameter array follows its statement's placeholder order, since binding is by
 * position.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.DAL
{
    public class UserInfoDAL
    {
        /// <summary>
        /// Sql语句 - 插入
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO UserInfo([ID],[Name],[Password],[RoleID],[IsEffective]) VALUES(@ID,@Name,@Password,@RoleID,@IsEffective)";
        /// <summary>
        /// Sql语句 - 修改
        /// </summary>
        private const string SQL_EDIT = "UPDATE  UserInfo SET Name=@Name,RoleID=@RoleID,IsEffective=@IsEffective WHERE ID=@ID";
        /// <summary>
        /// Sql语句 - 修改密码
        /// </summary>
        private const string SQL_EDIT_PSWD = "UPDATE  UserInfo SET [Password]=@Password WHERE ID=@ID";
        /// <summary>
        /// Sql语句 - 按ID删除
        /// </summary>
        private const string SQL_DELETE_ID = "UPDATE  UserInfo SET IsEffective=0  where ID=@ID";
        /// <summary>
        /// Sql语句 - 删除失效数据
        /// </summary>
        private const string SQL_ADJUST = "delete  from  UserInfo where IsEffective=0";
        /// <summary>
        /// Sql语句 - 删除全表
        /// </summary>
        private const string SQL_DELETE = "delete  from  UserInfo";
        /// <summary>
        /// Sql语句 -  按用户名查询
        /// </summary>
        private const string SQL_SELECT_NAME = "Select ID,Name,RoleID ,(select Name from Role where ID=RoleID) as RoleName,IsEffective from  UserInfo where Name=@Name and IsEffective =1";
        /// <summary>
        /// Sql语句 -  按ID查询
        /// </summary>
        private const string SQL_SELECT_ID = "Select ID,Name,RoleID ,(select Name from Role where ID=RoleID) as RoleName,IsEffective from  UserInfo where ID=@ID";
        /// <summary>
        /// Sql语句 -  查询全表
        /// </summary>
        private const string SQL_SELECT = "Select ID,Name,RoleID ,(select Name from Role where ID=RoleID) as RoleName,IsEffective from  UserInfo where IsEffective<>0  or ID=0";
        /// <summary>
        /// Sql语句 -  按ID查询密码
        /// </summary>
        private const string SQL_SELECT_PSWD = "Select Password from  UserInfo where ID=@ID";
        /// <summary>
        /// Sql语句 -  查询最大ID
        /// </summary>
        private const string SQL_SELECT_MAXID = "Select max(ID) as MaxID from  UserInfo";

        /// <summary>
        /// Queries the Access system catalog MSysObjects for rows with Flags=0 and Type=1 whose
        /// Name matches; a non-empty result from IsExistTable means such a table is listed there.
        /// </summary>
        private const string SQL_EXIST_TABLE = "SELECT   *  FROM   MSysObjects WHERE   Flags=0   AND   Type=1 and Name=@Name";

        /// <summary>
        /// DB操作完成业务的 - 委托事件
        /// </summary>
        /// <param name="value"></param>
        public delegate void DBCompletedEventHandler(int value);
        /// <summary>
        /// DB操作完成业务的 - 委托事件
        /// </summary>
        public event DBCompletedEventHandler DBCompleted
        {
            // Adding a handler first detaches DBCompeling from SQLHelper's event and attaches it
            // again only while handlers remain, so this instance is hooked at most once however
            // many handlers are added.
            add { dbCompleted += value; SQLHelper.DBCompleted -= DBCompeling; if (dbCompleted != null) SQLHelper.DBCompleted += DBCompeling; }
            // Removing follows the same steps, so DBCompeling is unhooked from SQLHelper once the
            // last handler is gone.
            remove { dbCompleted -= value; SQLHelper.DBCompleted -= DBCompeling; if (dbCompleted != null) SQLHelper.DBCompleted += DBCompeling; }
        }
        /// <summary>
        /// Holds the handlers added to this instance; only DBCompeling is attached to SQLHelper's
        /// event.
        /// </summary>
        private DBCompletedEventHandler dbCompleted;
        /// <summary>
        /// DB操作完成业务的 - 委托函数
        /// </summary>
        /// <param name="value"></param>
        private void DBCompeling(int value) { DBCompletedEventHandler handler = dbCompleted; if (handler != null) handler(value); }
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserInfoDAL() { }

        /// <summary>
        /// 构造参数组
        /// </summary>
        /// <param name="user">用户信息</param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(UserInfo user)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = user.ID;
            OleDbParameter nameParam = new OleDbParameter("@Name", OleDbType.VarChar, 20); nameParam.Value = user.Name;
            OleDbParameter pswdParam = new OleDbParameter("@Password", OleDbType.LongVarWChar); pswdParam.Value = user.Password;
            OleDbParameter roleParam = new OleDbParameter("@RoleID", OleDbType.Integer); roleParam.Value = user.RoleID;
            OleDbParameter effectParam = new OleDbParameter("@IsEffective", OleDbType.Boolean); effectParam.Value = user.IsEffective;
            // The order Name, RoleID, IsEffective, ID matches SQL_EDIT, with ID last for its WHERE
            // clause; the password is not part of SQL_EDIT and is changed through UpdatePassword
            // instead.
            OleDbParameter[] sqlParam = { nameParam, roleParam, effectParam, idParam };
            return sqlParam;
        }

        /// <summary>
        /// 检查表是否存在
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <returns></returns>
        public DataTable IsExistTable(string tblName)
        {
            // The table name is sent as a Unicode string declared 255 characters wide.
            OleDbParameter nameParam = new OleDbParameter("@Name", OleDbType.VarWChar, 255); nameParam.Value = tblName;
            OleDbParameter[] sqlParam = { nameParam };
            return SQLHelper.ExecuteDataTable(UserInfoDAL.SQL_EXIST_TABLE, sqlParam);
        }

        /// <summary>
        /// 按ID查询用户密码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPassword(int id)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = id;
            OleDbParameter[] sqlParam = { idParam };
            // No IsEffective filter applies, so a soft-deleted user's password is still returned;
            // the result is empty for an unknown ID.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_PSWD, sqlParam);
        }
        /// <summary>
        /// 查询最大ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxID()
        {
            // An empty table gives one row whose MaxID is DBNull; soft-deleted users still count,
            // since the query ignores IsEffective.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAXID, null);
        }
        /// <summary>
        /// 查询全部用户信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserInfo()
        {
            // Lists rows whose IsEffective is nonzero, plus the user with ID 0 whatever its flag;
            // RoleName comes from the Role row whose ID equals RoleID and is null when no such
            // role exists.
            return SQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }
        /// <summary>
        /// 按ID查询用户信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetUserInfo(int id)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = id;
            OleDbParameter[] sqlParam = { idParam };
            // Unlike the full list, this returns the user even when IsEffective is 0.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, sqlParam);
        }
        /// <summary>
        /// 按用户姓名查询用户信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataTable GetUserInfo(string name)
        {
            OleDbParameter nameParam = new OleDbParameter("@Name", OleDbType.VarChar, 20); nameParam.Value = name;
            OleDbParameter[] sqlParam = { nameParam };
            // Only rows with IsEffective = 1 match, so a user cleared by Delete(int) is not found
            // by name.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, sqlParam);
        }
        /// <summary>
        /// 插入用户
        /// </summary>
        /// <param name="user">待插入用户</param>
        /// <returns></returns>
        public int Insert(UserInfo user)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = user.ID;
            OleDbParameter nameParam = new OleDbParameter("@Name", OleDbType.VarChar, 20); nameParam.Value = user.Name;
            OleDbParameter pswdParam = new OleDbParameter("@Password", OleDbType.LongVarWChar); pswdParam.Value = user.Password;
            OleDbParameter roleParam = new OleDbParameter("@RoleID", OleDbType.Integer); roleParam.Value = user.RoleID;
            OleDbParameter effectParam = new OleDbParameter("@IsEffective", OleDbType.Boolean); effectParam.Value = user.IsEffective;
            // Built here rather than by GetParamArr because the insert needs all five values, the
            // password included, in SQL_INSERT's column order: ID, Name, Password, RoleID,
            // IsEffective.
            OleDbParameter[] sqlParam = { idParam, nameParam, pswdParam, roleParam, effectParam };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, sqlParam);
        }
        /// <summary>
        /// 修改用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public int Update(UserInfo user)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(user));
        }
        /// <summary>
        /// 修改用户密码
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public int UpdatePassword(int id, string pwd)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = id;
            OleDbParameter psswdParam = new OleDbParameter("@Password", OleDbType.LongVarWChar); psswdParam.Value = pwd;
            // Password comes before ID to match SQL_EDIT_PSWD.
            OleDbParameter[] sqlParam = { psswdParam, idParam };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_PSWD, sqlParam);
        }
        /// <summary>
        /// 删除全表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Removes every user, whether effective or not.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        /// <summary>
        /// 调整表
        /// </summary>
        /// <returns></returns>
        public int Adjust()
        {
            // Deletes for good the rows that Delete(int) marked with IsEffective=0.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_ADJUST, null);
        }

        /// <summary>
        /// 按ID删除用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = id;
            OleDbParameter[] sqlParam = { idParam };
            // Does not remove the row; it sets IsEffective to 0, which hides the user from
            // GetUserInfo() and GetUserInfo(string) until Adjust deletes it.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, sqlParam);
        }
    }
}
