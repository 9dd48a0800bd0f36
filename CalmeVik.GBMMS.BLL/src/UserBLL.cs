/*
 * Business layer for users over one UserInfoDAL, forwarding lookups, inserts, updates, password
 * access and deletes. It also re-exposes the DAL's DBCompleted event. Subscribers are kept in
 * dbCompleted, and the private handler DBCompeling stays hooked to the DAL event only while that
 * list is not empty, passing on each int value.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    public class UserBLL
    {
        public delegate void DBCompletedEventHandler(int value);
        public event DBCompletedEventHandler DBCompleted
        {
            // Each accessor first unhooks DBCompeling so it is never attached twice, then re-hooks
            // it only if subscribers remain. Removing the last subscriber leaves the DAL event
            // unhooked.
            add { dbCompleted += value; userInfoDAL.DBCompleted -= DBCompeling; if (dbCompleted != null) userInfoDAL.DBCompleted += DBCompeling; }
            remove { dbCompleted -= value; userInfoDAL.DBCompleted -= DBCompeling; if (dbCompleted != null) userInfoDAL.DBCompleted += DBCompeling; }
        }
        private DBCompletedEventHandler dbCompleted;

        private void DBCompeling(int value)
        {
            if (dbCompleted != null)
                dbCompleted(value);
        }

        private UserInfoDAL userInfoDAL = new UserInfoDAL();

        public UserBLL()
        {
            // The DAL event is subscribed only while this object has subscribers of its own.
        }

        //检查该表是否存在
        public bool IsExistTable(string tblName)
        {
            // True when the DAL's lookup for tblName returns any row.
            DataTable dt = userInfoDAL.IsExistTable(tblName);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
                return false;
        }

        public DataTable GetUserInfo()
        {

            return userInfoDAL.GetUserInfo();
        }

        public DataTable GetUserInfo(int id)
        {

            return userInfoDAL.GetUserInfo(id);
        }

        public int Insert(UserInfo user)
        {
            return userInfoDAL.Insert(user);
        }


        public int Update(UserInfo user)
        {

            return userInfoDAL.Update(user);
        }

        public string GetPassword(int id)
        {
            // Throws IndexOutOfRangeException when no row comes back for id.
            DataTable dt = userInfoDAL.GetPassword(id);
            return dt.Rows[0]["Password"].ToString(); ;
        }

        public int UpdatePassword(int id, string pwd)
        {
            return userInfoDAL.UpdatePassword(id, pwd);
        }

        /// <summary>
        /// 清空表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return userInfoDAL.Delete();
        }

        public int Adjust()
        {
            return userInfoDAL.Adjust();
        }

        public bool IsExistName(string name)
        {
            // Uses the name overload of GetUserInfo; any matching row counts.
            return userInfoDAL.GetUserInfo(name).Rows.Count > 0;
        }

        public int Delete(int id)
        {

            return userInfoDAL.Delete(id);
        }

        public int GetMaxID()
        {

            DataTable dt = userInfoDAL.GetMaxID();
            // Parses MaxID of the first row; an empty user table yields 0.
            int id = dt.Rows[0]["MaxID"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["MaxID"].ToString());
            return id;
        }
    }
}
