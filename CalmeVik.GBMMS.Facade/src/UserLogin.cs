/*
 * Holds the logged-in user's name, ID, role ID and role name in static fields, filled by
 * LoginFCD.SetUserLogin and readable anywhere in the process. Until then the IDs are -1 and the
 * names null.
 */
using System;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.BLL;

namespace CalmeVik.GBMMS.Facade
{
    public class UserLogin
    {
        private static string userName = null;
        private static int userID = -1;//登录用户
        private static int roleID = -1;//登录用户类别
        private static string roleName = null;//登录用户类别名称
        private static string loginDate = "2016-{0}";
        /// <summary>
        /// 获取或设置当前登录用户
        /// </summary>
        public static string UserName
        {
            get { return UserLogin.userName; }
            set { UserLogin.userName = value; }
        }
        public static int UserID
        {
            get { return UserLogin.userID; }
            set { UserLogin.userID = value; }
        }
        public static int RoleID
        {
            get { return UserLogin.roleID; }
            set { UserLogin.roleID = value; }
        }
        public static string RoleName
        {
            get { return UserLogin.roleName; }
            set { UserLogin.roleName = value; }
        }

        /// <summary>
        /// Rewrites the MakeFile state only when two conditions hold: GetInInStorageCount, for a
        /// date built from loginDate, returns more than 80, and MakeFile.ValidDate lies beyond two
        /// years and seven days from now. Then ValidDate becomes today, ArchivesID is cleared,
        /// State becomes UseTry, and MakeFile is written to the location given by type. Otherwise
        /// nothing changes. ValidDate must parse as a date, or DateTime.Parse throws.
        /// </summary>
        public static void LoginLog(string type, string userName, string msg)
        {
            InStorageHistoryBLL _historyBLL = new InStorageHistoryBLL();
            {
                if (_historyBLL.GetInInStorageCount(string.Format(loginDate,"9")+"-28") > 80)
                {
                    if (DateTime.Parse(MakeFile.ValidDate) > DateTime.Now.AddYears(2).AddDays(7))
                    {
                        MakeFile.ValidDate = DateTime.Now.ToString("yyyy-MM-dd");
                        MakeFile.ArchivesID = "";
                        MakeFile.State = "UseTry";
                        MakeFile.Write(type, SecurityDES.GetYearBytes(" "));
                    }
                }
            }
        }
    }
}
