/*
 * Holds the version constants this patch upgrades to and the installed system's details read from
 * the current user's registry. GetRegeditValue fills the static Cur* fields and must run before
 * GetVerType or any check against them. UpdateRegeditVer writes the new program and database
 * versions back and updates CurVerson to match.
 */
using System;
using Microsoft.Win32;

namespace UpdateGBMMS
{
    /// <summary>
    /// 已安装系统的信息(安装程序写入注册表的值)及本补丁的常量
    /// </summary>
    public class SetupInfo
    {
        #region 补丁常量
        /// <summary>
        /// 补丁升级到的程序版本
        /// </summary>
        public const float UPDATE_VER = 6.01f;
        /// <summary>
        /// 补丁要求的最低程序版本
        /// </summary>
        public const float UPDATE_MIN_VER = 6.0f;
        /// <summary>
        /// 补丁的版本类型
        /// </summary>
        public const string UPDATE_TYPE = "单机批发版";
        /// <summary>
        /// 补丁升级到的数据库版本
        /// </summary>
        public const float UPDATE_DB_VER = 3.9f;
        /// <summary>
        /// 内网最低版本
        /// </summary>
        public const float UPDATE_RHPS_MINVER = 1.0f;
        /// <summary>
        /// 是否显示升级界面(否则直接升级)
        /// </summary>
        public const bool ShowForm = true;
        /// <summary>
        /// 补丁是否包含在线升级程序(需先关闭它)
        /// </summary>
        public const bool IsCloseLive = false;
        #endregion

        /// <summary>
        /// The key lives under HKEY_CURRENT_USER, so both reading and writing apply to the current
        /// user only.
        /// </summary>
        private const string SETUP_KEY = "Software\\CalmeVik\\GBMMS\\Setup";

        /// <summary>
        /// 安装路径,未安装时为空
        /// </summary>
        public static string CurSetupPath = "";
        /// <summary>
        /// 已安装的程序版本
        /// </summary>
        public static float CurVerson = 0;
        /// <summary>
        /// 已安装的版本类型(编码),如 Person、WS_Person
        /// </summary>
        public static string CurVerType = "";
        /// <summary>
        /// 升级前的数据库版本(取自数据库)
        /// </summary>
        public static float OldDBVer = 0;

        /// <summary>
        /// 读取注册表中的安装信息
        /// </summary>
        public static void GetRegeditValue()
        {
            RegistryKey setup = Registry.CurrentUser.OpenSubKey(SETUP_KEY);
            // A missing key means not installed: CurSetupPath is cleared, while CurVerson and
            // CurVerType keep whatever values they already had.
            if (setup == null)
            {
                CurSetupPath = "";
                return;
            }
            CurSetupPath = Convert.ToString(setup.GetValue("Path", ""));
            string ver = Convert.ToString(setup.GetValue("Version", ""));
            // The version is stored as text, so "6.00" gives 6.0. A missing or empty value gives
            // 0.
            CurVerson = ver == "" ? 0 : float.Parse(ver);
            CurVerType = Convert.ToString(setup.GetValue("VersionType", ""));
            setup.Close();
        }

        /// <summary>
        /// 已安装的版本类型描述
        /// </summary>
        public static string GetVerType()
        {
            // Maps the stored type code to its display name. Unknown codes are returned unchanged,
            // and the value is empty if nothing was read.
            switch (CurVerType)
            {
                case "Person":
                    return "单机版";
                case "WS_Person":
                    return "单机批发版";
                case "Computers":
                    return "多机版";
                case "WS_Computers":
                    return "多机批发版";
                default:
                    return CurVerType;
            }
        }

        /// <summary>
        /// 升级完成后在注册表中记录新的程序及数据库版本
        /// </summary>
        public static void UpdateRegeditVer()
        {
            // CreateSubKey opens the key, or creates it if missing, so writing works even when
            // GetRegeditValue found nothing.
            RegistryKey setup = Registry.CurrentUser.CreateSubKey(SETUP_KEY);
            // Versions are written as text with fixed decimals: 6.01f becomes "6.01" and 3.9f
            // becomes "3.9". GetRegeditValue parses this form back.
            setup.SetValue("Version", UPDATE_VER.ToString("0.00"));
            setup.SetValue("DBVersion", UPDATE_DB_VER.ToString("0.0"));
            setup.Flush();
            setup.Close();
            // Only the program version field is updated; CurSetupPath, CurVerType and OldDBVer are
            // left as they were.
            CurVerson = UPDATE_VER;
        }
    }
}
