/*
 * Custom installer actions run by the setup package. After install, it takes the install folder
 * from the assemblypath context parameter and creates the registration and trial files there if
 * they are absent. It then writes the path, version, edition and database version under a Setup
 * key in HKEY_CURRENT_USER and points the settings file at the bundled database. After uninstall,
 * it deletes those files, the registry tree and the contact file. Errors in either step are shown
 * in a message box and not rethrown, so setup carries on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using Microsoft.Win32;

using System.Configuration.Install;
using System.Collections;
using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;

using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS
{
    /// <summary>
    /// 自定义安装程序
    /// </summary>
    [RunInstaller(true)]
    public class GBMMSInstaller : Installer
    {
        #region 变量 and 常量
        /// <summary>
        /// Context parameter holding the installed assembly's full path; its directory is the
        /// install folder.
        /// </summary>
        private const string SETUP_FILE = "assemblypath";       //安装路径
        private const string VERIFI_FILE = "GBMMS_Combase.dll";  //防止删除文件的常量
        private const string FILE_REG_INFO = "LoginOut.dll"; //防止删除文件的常量
        private const string FILE_REG_USER = "MemberUser.dll";   //防止删除文件的常量
        private const string CONTACT_INFO = "ContactInfo.xml";  //添加的客户信息
        private const string APP_FILE = "BaseInfo.dll";         //保存数据库路径的配置文件

        /// <summary>
        /// Trial length in days, used both as the stored day count and to set the expiry date.
        /// </summary>
        private int UseDay = 45;              //使用天数

        private System.ComponentModel.IContainer components = null;
        #endregion

        public GBMMSInstaller()             //构造函数
        {
            InitializeComponent();
        }

        /// <summary>
        /// 重写安装方法
        /// 描述：安装后调用的方法
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnAfterInstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
            try
            {
                // The trailing backslash is required because every file name below is appended
                // directly to this path.
                // Mono's installutil gives the installer no context; the installed assembly is then this one.
                string setupPath = Path.GetDirectoryName(Context != null ? Context.Parameters[SETUP_FILE].ToString() : GetType().Assembly.Location) + @"\";

                // The files are created before the registry is written, so a registry failure
                // still leaves them in place.
                CreateInstallerFile(setupPath);                //创建防止删除文件

                CreateRegedit(setupPath);                      //创建注册表

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 创建注册表
        /// </summary>
        /// <param name="setupPath">程序运行路径</param>
        public void CreateRegedit(string setupPath)          //创建注册表
        {
            // setupPath already ends in a backslash, so GetDirectoryName returns the same folder
            // without it: C:\App\ gives C:\App, and appPath becomes C:\App\ again.
            string appPath = Path.GetDirectoryName(setupPath) + @"\";

            RegistryKey currentUserLM = Registry.CurrentUser;
            RegistryKey softwareCalmeVik = currentUserLM.OpenSubKey("Software", true);

            // Each level is opened for writing and created if missing; the result of CreateSubKey
            // is discarded and the key is reopened with write access.
            RegistryKey softCalmeVik = softwareCalmeVik.OpenSubKey("CalmeVik", true);//为null时，生成"software/CalmeVik"项
            if (softCalmeVik == null)
            {
                softwareCalmeVik.CreateSubKey("CalmeVik");
                softCalmeVik = softwareCalmeVik.OpenSubKey("CalmeVik", true);
            }


            RegistryKey softGBMMS = softCalmeVik.OpenSubKey("GBMMS", true);//为null时，生成"software/CalmeVik/GBMMS"项
            if (softGBMMS == null)
            {
                softCalmeVik.CreateSubKey("GBMMS");
                softGBMMS = softCalmeVik.OpenSubKey("GBMMS", true);
            }

            RegistryKey gbmmsSetup = softGBMMS.OpenSubKey("Setup", true);//为null时，生成"software/CalmeVik/GBMMS/Setup"项
            if (gbmmsSetup == null)
            {
                softGBMMS.CreateSubKey("Setup");
                gbmmsSetup = softGBMMS.OpenSubKey("Setup", true);
            }

            // VersionType comes from DataBaseInfo.GetVerType, and the other three values come from
            // DataBaseInfo properties.
            gbmmsSetup.SetValue("Path", appPath);                 //应用程序运行路径
            gbmmsSetup.SetValue("Version", DataBaseInfo.Version); //应用程序的版本号
            gbmmsSetup.SetValue("VersionType", DataBaseInfo.GetVerType());//应用程序的单机版 网络版
            gbmmsSetup.SetValue("DBVersion", DataBaseInfo.DBVersion);//应用程序的数据库版本

            gbmmsSetup.Flush();
            gbmmsSetup.Close();
            softGBMMS.Close();
            softCalmeVik.Close();
            softwareCalmeVik.Close();
            currentUserLM.Flush();
            currentUserLM.Close();

            // Runs only after the registry values are flushed and the root handle is closed.
            WritePath(appPath);
        }

        ///<summary>
        /// 删除创建的注册表项
        /// </summary>
        public void DeleteRegedit()//卸载注册表
        {
            RegistryKey currentUserLM = Registry.CurrentUser;
            RegistryKey softwareCalmeVik = currentUserLM.OpenSubKey("Software", true);
            RegistryKey softCalmeVik = softwareCalmeVik.OpenSubKey("CalmeVik", true);//为null时，生成"software/CalmeVik"项
            if (softCalmeVik == null)
            {
                softwareCalmeVik.CreateSubKey("CalmeVik");
                softCalmeVik = softwareCalmeVik.OpenSubKey("CalmeVik", true);
            }
            // Removes the product key with everything below it, including Setup; nothing is
            // removed when the key is absent.
            RegistryKey softGBMMS = softCalmeVik.OpenSubKey("GBMMS");
            if (softGBMMS != null)
            {
                softGBMMS.Close();
                softCalmeVik.DeleteSubKeyTree("GBMMS");//卸载"software/CalmeVik/GBMMS"项
            }
            softCalmeVik.Flush();
            currentUserLM.Close();

        }
        /// <summary>
        /// 将数据库路径写入配置文件
        /// </summary>
        /// <param name="path">应用程序运行路径</param>
        public void WritePath(string path)
        {
            // Relative to the install folder, so C:\App\ gives C:\App\GBMMS_DB\GBMMS_Data.mdb.
            string dataPath = "GBMMS_DB\\GBMMS_Data.mdb";

            // Loads the settings from BaseInfo.dll in the install folder before DataPath is
            // changed and saved.
            SettingsXml.Read(path + APP_FILE);

            SettingsXml.DataPath = path + dataPath;

            SettingsXml.Save();
        }

        /// <summary>
        /// 创建注册信息文件
        /// </summary>
        /// <param name="path">应用程序运行路径</param>
        public void CreateInstallerFile(string path)
        {
            string regFile = path + FILE_REG_INFO;

            // Only missing files are created, so installing over an existing copy keeps the
            // earlier files.
            if (!File.Exists(regFile))
            {
                Write(regFile);
            }

            string userFile = path + FILE_REG_USER;

            if (!File.Exists(userFile))
            {
                DateTime date = GetFileDate(regFile);

                // The user file is written only when the registration file was created today, as
                // on a fresh install; a registration file from an earlier day leaves no user file.
                if (date == System.DateTime.Now.Date)
                {
                    // Stores today as the last login and UseDay, 45, as the value.
                    UseEffective.LastLogin = DateTime.Now.Date.ToString("yyyy-MM-dd");

                    UseEffective.Value = UseDay.ToString();

                    UseEffective.Write(userFile, SecurityDES.GetDayBytes(""));
                }
            }

            string verifiFile = path + VERIFI_FILE;

            if (!File.Exists(verifiFile))
            {
                MakeFile.ArchivesID = "";

                MakeFile.State = "UseTry";

                // Expiry is the install date plus UseDay, so 45 days after installing.
                MakeFile.ValidDate = System.DateTime.Now.AddDays(UseDay).Date.ToString("yyyy-MM-dd");

                MakeFile.Write(verifiFile, SecurityDES.GetYearBytes(" "));
            }
        }

        /// <summary>
        /// 删除创建的注册文件
        /// </summary>
        public void DeleteInstallerFile() //删除注册文件
        {
            // Derives the folder the same way as OnAfterInstall; File.Delete does nothing for a
            // missing file, so a partial install still gets cleaned.
            string InstallPath = System.IO.Path.GetDirectoryName(Context.Parameters[SETUP_FILE].ToString()) + @"\";

            File.Delete(InstallPath + FILE_REG_INFO);

            File.Delete(InstallPath + FILE_REG_USER);

            File.Delete(InstallPath + VERIFI_FILE);
        }

        //保存用户信息（姓名、药店、地址、联系电话、机器码）到用户信息文件中
        //文件名：LoginOut.dll
        public void Write(string fileName) //保存登陆了解文件
        {
            // Creates or overwrites the file with six Key: lines whose values are all empty.
            StreamWriter sw = new StreamWriter(fileName);

            sw.WriteLine(string.Format("User:{0}", ""));

            sw.WriteLine(string.Format("Drugstore:{0}", ""));

            sw.WriteLine(string.Format("Address:{0}", ""));

            sw.WriteLine(string.Format("MailCode:{0}", ""));

            sw.WriteLine(string.Format("Phone:{0}", ""));

            sw.WriteLine(string.Format("Code:{0}", ""));

            sw.Flush();

            sw.Close();
        }

        /// <summary>
        ///  //获取文件的创建时间
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        private static DateTime GetFileDate(string fileName) //获取文件的创建时间
        {
            FileInfo fileInfo = new FileInfo(fileName);

            // CreationTime is local time; .Date drops the time of day, so any moment of the same
            // day compares equal to DateTime.Now.Date.
            return fileInfo.CreationTime.Date;
        }

        /// <summary>
        /// 自定义卸载方法
        /// </summary>
        /// <param name="delState"></param>
        protected override void OnAfterUninstall(System.Collections.IDictionary delState)
        {
            try
            {
                // The base uninstall runs first, then the files are removed before the registry
                // tree.
                base.OnAfterUninstall(delState);

                //加上删除我们的加密文件代码

                DeleteInstallerFile();

                DeleteRegedit();

                string InstallPath = System.IO.Path.GetDirectoryName(Context.Parameters[SETUP_FILE].ToString()) + @"\";

                string ContactInfo = InstallPath + CONTACT_INFO;

                // ContactInfo.xml is not created here but is deleted so customer details are
                // removed on uninstall.
                System.IO.File.Delete(ContactInfo); //为了能把客户的信息完全删除把ContactInfo.xml也删掉
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Windows 窗体设计器生成的代码
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// Windows 窗体设计器生成的代码
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion
        #endregion
    }
}
