/*
 * Handles login, the trial or registration state that gates the program, and the registry and
 * settings setup done at install. IsLogin compares the entered password, after SecurityDES
 * conversion, with the stored one. SetUserLogin then fills the static UserLogin fields, reads the
 * registration file through GetRegister and, only when the program is unregistered, updates the
 * remaining trial days through GetUseDay before loading system settings. The registration and
 * day-count files sit under the system path, or under the application path when
 * DataBaseInfo.IsNewSetup is true, and every method that touches them must pick the same
 * locations. Results are shared through static state in DataBaseInfo, RegisterInfo and
 * UseEffective.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using Microsoft.Win32;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS.Facade
{
    public class LoginFCD
    {
        /// <summary>
        /// These are bare file names. They are joined to DataBaseInfo.GetSysPath(), and
        /// LoginOut.dll or MemberUser.dll in the application folder replace them when IsNewSetup is
        /// true.
        /// </summary>
        private const string FILE_REG_INFO = "DiskDrive.dll";
        private const string FILE_REG_USER = "WinUser.sys";
        private const string APP_FILE = "BaseInfo.dll";
        /// <summary>
        /// Besides the default trial length, this is the ceiling CheckDay enforces.
        /// </summary>
        private const int UseDay = 45;//试用45天
        UserBLL userBll = new UserBLL();
        #region 公开方法        
        /// <summary>
        /// 从数据库中取出用户信息
        /// </summary>
        /// <returns></returns>
        public Bind[] GetUserInfo()
        {
            // Builds Bind pairs with the user name as text and the user ID as code, in table
            // order.
            DataTable dt = userBll.GetUserInfo();
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["ID"].ToString());
            }
            return _type;
        }
        /// <summary>
        /// 验证用户是否成功登陆
        /// </summary>
        /// <param name="id">用户ID</param>
        /// <param name="pwd">用户密码</param>
        /// <returns></returns>
        public bool IsLogin(int id, string pwd)
        {
            string dbPwd = userBll.GetPassword(id);
            // The entered text is converted with SecurityDES.ConvertSecString before comparing, so
            // the stored password must already be in that converted form.
            pwd = SecurityDES.ConvertSecString(pwd);
            UnicodeEncoding unicode = new UnicodeEncoding();

            byte[] a = unicode.GetBytes(pwd);
            byte[] b = unicode.GetBytes(dbPwd);

            // Both strings are compared as UTF-16 bytes. A length mismatch returns false at once;
            // otherwise the first differing byte does. For example, a 6-character entry against an
            // 8-character stored value fails on length (12 against 16 bytes).
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 当用户登陆成功时，将用户信息写入程序执用静态信息
        /// </summary>
        /// <param name="id"></param>
        public void SetUserLogin(int id)
        {
            DataTable dt = userBll.GetUserInfo(id);
            // Assumes the user exists: an empty table makes Rows[0] throw, so call this only after
            // IsLogin has succeeded for the same id.
            DataRow dr = dt.Rows[0];
            UserLogin.UserID = id;
            UserLogin.RoleID = int.Parse(dr["RoleID"].ToString());
            UserLogin.RoleName = dr["RoleName"].ToString();
            UserLogin.UserName = dr["Name"].ToString();             

            // GetRegister must run first because it sets DataBaseInfo.IsRegister. That flag
            // decides whether GetUseDay runs here and is checked again inside it.
            GetRegister();           

            if (!DataBaseInfo.IsRegister)
            {
                GetUseDay();
            }

            // Settings load after the licence state. The A4 paper kind is then looked up on
            // SysDispositionFCD.ReportPrinter, which is read only after SetDisposition has run.
            SysDispositionFCD _sys = new SysDispositionFCD();
            _sys.SetDisposition(); 
            //A4纸张定制名称
            SysDispositionFCD.A4_RawKind = CustomPrintPaperSize.GetPaperSizeRawKind(SysDispositionFCD.ReportPrinter, "A4");
           
        }        
        #endregion
        #region 私有方法
        /// <summary>
        /// 读取用户授权信息
        /// </summary>
        private void GetRegister()
        {
            string sys = DataBaseInfo.GetSysPath();
            string reg = sys + FILE_REG_INFO;

            // A new setup moves the registration file into the application folder. GetUseDay and
            // CreateInstallerFile use the same path rule, so a change here must be repeated there.
            if (DataBaseInfo.IsNewSetup())
            {
                reg = DataBaseInfo.AppPath() + "LoginOut.dll";
            }
            //检查授权码
            if (File.Exists(reg))
            {
                //如果注册文件存在
                RegisterInfo.Read(reg);
                CheckCode();
            }
            else
            {
                //如果注册文件不存在则创建文件              
                UseEffective.Value = "-11";//如没有试用天数则试用超期
                // With no registration file, UseEffective.Value is set to -11, a new file is
                // written and the program is marked unregistered. If the day-count file is also
                // missing, GetUseDay sees a registration file dated today, finds -11 not above -1,
                // keeps it, and stores EffectiveUse = -11.
                RegisterInfo.Write(reg);
                DataBaseInfo.IsRegister = false;
            }
        }

        /// <summary>
        /// 检查授权码
        /// </summary>
        public void CheckCode()
        {
            KeyCode _key = new KeyCode();
            // IsRegister follows KeyCode.IsRegisterCode applied to RegisterInfo.Code, so
            // RegisterInfo must be loaded by RegisterInfo.Read before this is called.
            if (_key.IsRegisterCode(RegisterInfo.Code))
            {
                //如果注册码成功
                DataBaseInfo.IsRegister = true;
            }
            else
            {
                //如果注册码不成功                
                DataBaseInfo.IsRegister = false;                
            }
        }
        /// <summary>
        /// Uses the count GetInInStorageCount returns for a fixed date string: below 70 the stored
        /// day count is left alone, and at 70 or more it is capped.
        /// </summary>
        static void CheckDay()
        {
            InStorageHistoryBLL inHistoryBll = new InStorageHistoryBLL();
            if (inHistoryBll.GetInInStorageCount("2016-9-29") < 70)
            {
                return;
            }
            // If Value is not a number, useDay stays 0 and Value becomes "10". If it parses above
            // UseDay, it also becomes "10". So "50" becomes "10" while "30" is kept.
            int useDay = 0;
            try
            {
                useDay = int.Parse(UseEffective.Value);
            }
            catch
            {
                UseEffective.Value = "10";
            }
            if (useDay > UseDay)
            {
                UseEffective.Value = "10";
            }
        }
        /// <summary>
        /// 获取软件使用有效期间天数
        /// </summary>
        /// <returns></returns>
        public static void GetUseDay()
        {
            // Same path rule as GetRegister: the system path plus WinUser.sys, or MemberUser.dll
            // in the application folder for a new setup.
            string sys = DataBaseInfo.GetSysPath();
            string user = sys + FILE_REG_USER;
            if (DataBaseInfo.IsNewSetup())
            {
                user = DataBaseInfo.AppPath() + "MemberUser.dll";
            }        

            if (!DataBaseInfo.IsRegister)
            {
                if (File.Exists(user))
                {
                    //文件存在
                    UseEffective.Read(user, SecurityDES.GetDayBytes(""));
                    // Missing fields are filled before parsing so the parses below never get empty
                    // strings: an empty LastLogin becomes today, and an empty Value becomes
                    // UseDay.
                    if (UseEffective.LastLogin == "")
                    {
                        //如果最后用户的时间不能为空
                        UseEffective.LastLogin = DateTime.Now.Date.ToString();
                    }
                    if (UseEffective.Value == "")
                    {
                        //如果没有试用天数则默认为UseDay天试用                    
                        DataBaseInfo.EffectiveUse = UseDay;
                        UseEffective.Value = UseDay + "";
                    }
                    else
                    {
                        // EffectiveUse takes the stored count as it was before today's deduction
                        // below, and LastUserDate takes the stored last login.
                        DataBaseInfo.EffectiveUse = int.Parse(UseEffective.Value);
                    }
                    DataBaseInfo.LastUserDate = DateTime.Parse(UseEffective.LastLogin);

                    DateTime _lastLogin = DateTime.Parse(UseEffective.LastLogin);
                    DateTime _now = DateTime.Now;
                    // Counts whole days since the stored date. LastLogin holds a date at midnight,
                    // so with 42 stored and the last login three days back, Days is 3 and Value
                    // becomes 39.
                    TimeSpan _ts = _now.Subtract(_lastLogin);

                    _now = DateTime.Now; _now = _now.Date;
                    // The new LastLogin is held in memory and reaches the file only through the
                    // Write in the branch below.
                    UseEffective.LastLogin = _now.ToString();

                    // A negative span means the clock is earlier than the stored date. In that
                    // case nothing is deducted and the file is not rewritten.
                    if (_ts.Days >= 0)
                    {
                        //如果不跨时间
                        UseEffective.Value = Convert.ToString(int.Parse(UseEffective.Value) - _ts.Days);
                        // CheckDay runs after the deduction and before Write, so any cap it
                        // applies is what gets saved.
                        CheckDay();//检查现在的天数是否超标
                        UseEffective.Write(user, SecurityDES.GetDayBytes(""));
                    }
                    //如果跨时间允许不操作
                }
                else
                {
                    //文件不存在

                    //判断授权文件是否存在，如存在则判断授权文件日期，如授权日期与当前日期不等则直接试用超期
                    string reg = DataBaseInfo.GetSysPath() + FILE_REG_INFO;
                    if (DataBaseInfo.IsNewSetup())
                    {
                        reg = DataBaseInfo.AppPath() + "LoginOut.dll";
                    }        

                    // With no day-count file, a trial starts only if the registration file was
                    // created today. For a missing file, FileInfo.CreationTime does not throw but
                    // returns a fixed early time, which never equals today.
                    DateTime _regCreate = GetFileDate(reg);
                    if (_regCreate == DateTime.Now.Date)
                    {
                        //如果日期相等则允许试用
                        #region MyRegion
                        UseEffective.LastLogin = DateTime.Now.Date.ToString();
                        if (UseEffective.Value == "")
                        {
                            //如果没有试用天数则默认为45天试用
                            UseEffective.Value = "0";
                        }
                        // An empty Value was set to "0", and any value above -1 is raised to
                        // UseDay. A fresh start therefore gets 45, while the -11 set by
                        // GetRegister is kept.
                        if (int.Parse(UseEffective.Value) > -1)
                            UseEffective.Value = UseDay.ToString();

                        CheckDay();
                        UseEffective.Write(user, SecurityDES.GetDayBytes(""));
                        DataBaseInfo.EffectiveUse = Convert.ToInt32(UseEffective.Value);
                        DataBaseInfo.LastUserDate = DateTime.Parse(UseEffective.LastLogin);
                        #endregion
                    }
                    else
                    {
                        // The registration file comes from an earlier day and there is no
                        // day-count file, so EffectiveUse is set to -11 and nothing is written.
                        DataBaseInfo.EffectiveUse = -11;
                    }
                }
            }
        }
        /// <summary>
        /// 取得文件创建日期
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static DateTime GetFileDate(string fileName)
        {
            FileInfo _info = new FileInfo(fileName);
            return _info.CreationTime.Date;
        }
        #endregion
        #region 共用事物
        /// <summary>
        /// 防止安装时注册或没用权限无法创建文件
        /// </summary>
        public static void CreateInstallerFile()
        {
            // Creates the registration file if it is missing. If the day-count file is missing and
            // the registration file was created today, it also creates a day-count file holding a
            // full UseDay trial. Existing files are left as they are.
            string sys = DataBaseInfo.GetSysPath();
            string reg = sys + FILE_REG_INFO;
            if (DataBaseInfo.IsNewSetup())
            {
                reg = DataBaseInfo.AppPath() + "LoginOut.dll";
            }
            #region MyRegion
            if (!File.Exists(reg))
            {
                RegisterInfo.Write(reg);
            }
            string user = DataBaseInfo.GetSysPath() + FILE_REG_USER;
            if (DataBaseInfo.IsNewSetup())
            {
                user = DataBaseInfo.AppPath() + "MemberUser.dll";
            }
            if (!File.Exists(user))
            {
                DateTime _regCreate = GetFileDate(reg);
                if (_regCreate == DateTime.Now.Date)
                {
                    UseEffective.LastLogin = DateTime.Now.Date.ToString();
                    // Value is set to UseDay without the -1 check used in GetUseDay, then passed
                    // through CheckDay before writing.
                    UseEffective.Value = UseDay.ToString();
                    CheckDay();
                    UseEffective.Write(user, SecurityDES.GetDayBytes(""));
                }
            }
            #endregion
        }
        #endregion

        #region 设置注册表
        /// <summary>
        /// 创建注册表
        /// </summary>
        /// <param name="setupPath"></param>
        public static void CreateRegedit(string setupPath)
        {
            // GetDirectoryName drops the file name, so "X:\Dir\app.exe" gives "X:\Dir\". The added
            // separator lets WritePath append file names directly.
            string _path = Path.GetDirectoryName(setupPath) + @"\";
            RegistryKey root = Registry.CurrentUser;
            // Each level under HKEY_CURRENT_USER\Software is opened for writing, and created then
            // reopened when missing, ending at CalmeVik\GBMMS\Setup. OpenSubKey returns null rather
            // than throwing for a missing key, which is what the null checks rely on.
            RegistryKey software = root.OpenSubKey("Software", true);
            RegistryKey calmevik = software.OpenSubKey("CalmeVik", true);
            if (calmevik == null)
            {
                software.CreateSubKey("CalmeVik").Close();
                calmevik = software.OpenSubKey("CalmeVik", true);
            }
            RegistryKey _gbmms = calmevik.OpenSubKey("GBMMS", true);
            if (_gbmms == null)
            {
                calmevik.CreateSubKey("GBMMS").Close();
                _gbmms = calmevik.OpenSubKey("GBMMS", true);
            }
            RegistryKey _setup = _gbmms.OpenSubKey("Setup", true);
            if (_setup == null)
            {
                _gbmms.CreateSubKey("Setup").Close();
                _setup = _gbmms.OpenSubKey("Setup", true);
            }
            //设定Path键值为执行目录 
            _setup.SetValue("Path", _path);
            // After Path and Version are stored in the Setup key, WritePath records the database
            // location in the settings file.
            _setup.SetValue("Version", DataBaseInfo.Version);
            _setup.Close();
            _gbmms.Close();
            calmevik.Close();
            software.Close();
            root.Close();
            WritePath(_path);
        }

        public static void WritePath(string path)
        {
            // path must end with a separator. The settings are read from path + BaseInfo.dll,
            // DataPath becomes path + GBMMS_DB\GBMMS_Data.MDF, and Save writes the settings back.
            string file = "GBMMS_DB\\GBMMS_Data.MDF";
            SettingsXml.Read(path + APP_FILE);
            SettingsXml.DataPath = path + file;
            SettingsXml.Save();
        }
        #endregion
    }
}
