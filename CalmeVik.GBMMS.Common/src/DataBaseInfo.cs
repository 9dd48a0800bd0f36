/*
 * Holds the program's shared settings in static fields and properties, so every caller sees the
 * same values. Load reads a settings file, copies its values into these fields and pushes them
 * into one shared AccessDataBase object. GetRegeditValue replaces the built-in version, database
 * version and edition with values from the current user's registry. The edition code in strVerType
 * is turned into a Chinese description by GetDBType and VersionType, and back into a code by
 * GetVerType. IsActiveProduct and GetHightLevel decide, from MakeFile data or a file's age,
 * whether the product may still be used.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using JRO;
using System.Reflection;

namespace CalmeVik.GBMMS.Common
{
	/// <summary>
	/// 取设备管理常规、加载配置参数的类
	/// </summary>
	public class DataBaseInfo
	{
		public const int PDW_MOVE = 20101;				//要统计的指定商品在分析字典中未在前五名显示时，在前五名的最后一个返回该值
        /// <summary>
        /// The same separator is used both to split the type name and to join the result in
        /// GetDBType().
        /// </summary>
        static private char pChar = '.';        //分割参数
        static private float dbVersion = 3.8f;          //内部版本号
		static private string strVersion = "6.0";    
		static private string strVerType = "WS_Person";//系统的版本类型
		static private string pathData;          //数据库文件路径
		static private string strServer;		//SQL数据库所在服务器
		static private string strDatabase;      //SQL数据库名称
        static private string strUser;          //SQL数据库用户名
		static private string strPassword = "DB_PASSWORD_PLACEHOLDER";  //SQL数据库密码
		private static string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";       //连接字符串
		
		
		public static DateTime LastUserDate;       //上次用户输入日期
		public static bool IsRegister = false;
		public static InputLanguage CurInputLanguage = null;   //当前输入法
		/// <summary>
		/// One instance for the whole program; SetDatabaseInfo fills it in place rather than
		/// creating a new one.
		/// </summary>
		private static AccessDataBase sqlDatabase = new AccessDataBase();
        public static int EffectiveUse = 0;        //剩余使用次数
		//********************** Functions ***********************
		/// <summary>
		/// 取数据库类型描述
		/// </summary>
		/// <returns>数据库类型描述</returns>
		public static string GetDBType()
		{
			string sFrmCaption="Person";	        //窗口标题
			// The steps below need the namespace-qualified type name to have at least three
			// dot-separated parts and this method's name to have at least eight characters;
			// renaming either changes the result or makes Substring or the array index throw.
			string sClassPath = MethodBase.GetCurrentMethod().DeclaringType.FullName;   //当前类的类名+命名空间
			string[] sClassPaths;                   //窗口命名空间全称分解
			string sClassPaths_0;                   //函数名（小写）
			string sClassPaths_1;                   //窗口前缀部份
			string sBodyString;                     //中缀部份
			string sVersion = Common.DataBaseInfo.VersionType;//版本
			switch(sVersion)
			{
				case "Person":
					sFrmCaption="单机版";
					break;
				case "WS_Person":
					sFrmCaption="单机批发版";
					break;
				case "Computers":
					sFrmCaption="多机版";
					break;
				case "WS_Computers":
					sFrmCaption="多机批发版";
					break;
				default:
					break;
			}
			sFrmCaption="vsh";
			//**********以下开始分解************//
			sClassPaths = sClassPath.Split(new char[] {pChar});
			sClassPaths_0 = MethodBase.GetCurrentMethod().Name.ToLower();		//取函数名,并置为小写
			// With the current namespace this joins the second and first parts of the name, which
			// matches none of the edition codes, so GetDBType returns its default text.
			string sTypeCode = sClassPaths[1] + sClassPaths[0];
			sClassPaths[0] = "ost";
			sClassPaths[2] = GetDBType(sTypeCode);

			sClassPaths_1 = sClassPaths_0.Substring(3,2);			//取第4,5个小写字母
			sBodyString = sClassPaths_0.Substring(7,1);			//取第8个小写字母

			return sClassPaths[1] + pChar + sFrmCaption + sClassPaths[0] + pChar +
				sBodyString + sClassPaths_1;
		}

		/// <summary>
		/// //检查是否为新安装(是否是新安装，即101版中带有登录退出组件)
		/// </summary>
		/// <returns></returns>
		public static bool IsNewSetup()
		{
			return File.Exists(Common.DataBaseInfo.AppPath()+"LoginOut.dll");
		}
		/// <summary>
		/// 返回当前应用程序的全路径，以斜杠结尾
		/// </summary>
		/// <returns>当前应用程序的路径</returns>
		public static string AppPath()
		{
			string sAppPath = Application.StartupPath ;
			// Application.StartupPath has no trailing separator, so one is added to let callers
			// append a file name directly, as IsNewSetup does.
			return sAppPath + "\\";                         //DLL程序应用路径
		}

		/// <summary>
		/// /根据语言代码取对应的语言对象
		/// </summary>
		/// <param name="layoutName">语言代码,格式为中国简体（中文美式键盘）</param>
		/// <returns>语言对象</returns>
		public static InputLanguage GetUserLanguage(string layoutName)
		{
			InputLanguageCollection langCollect=InputLanguage.InstalledInputLanguages;
			foreach(InputLanguage item in langCollect)   
			{   
				// Equals is exact and case-sensitive, and the first installed layout that matches
				// wins.
				if (item.LayoutName.Equals(layoutName))				// 中华人民共和国（中文（简体）美式键盘 ) 
				{   
					return item;   
				}   
			}
			// If no layout matches, the system default input language is returned, never null.
			return InputLanguage.DefaultInputLanguage;
		}
		//******************** Properties *********************
		/// <summary>
		/// 数据库内部版本号
		/// </summary>
		public static Single DBVersion	
		{
			get{return dbVersion;}
		}

		/// <summary>
		/// 取数据库类型描述
		/// </summary>
		/// <param name="dbTypeCode">数据库类型编码</param>
		/// <returns>数据库类型描述</returns>
		public static string GetDBType(string dbTypeCode)
		{
			switch(dbTypeCode)
			{
				case "Person":		//数据库服务器为单机版
					return "单机版";
				case "WS_Person":		//数据库服务器为单机批发版
					return "单机批发版";
				case "Computers":	//数据库服务器为多机版
					return "多机版";
				case "WS_Computers":  //数据库服务器为多机批发版
					return "多机批发版";
				default:			//早期
					return "可能早期版本";
			}
		}

		/// <summary>
		/// 取系统版本类型
		/// </summary>
		/// <returns>系统版本类型</returns>
		public static string GetVerType()
		{
			// The reverse of GetDBType(string): a description becomes its code, and any other
			// value, including an existing code, is returned unchanged.
			switch(strVerType)
			{
				case "单机版":						//数据库服务器为单机版
					return "Person";
				case "单机批发版":					//数据库服务器为单机批发版
					return "WS_Person";
				case "多机版":                  //数据库服务器为多机版
					return "Computers";
				case "多机批发版":              //数据库服务器为多机批发版
					return "WS_Computers";
				default:                        //早期
					return strVerType;
			}
		}

		/// <summary>
		/// 系统版本类型,Person:为单机版,Computers:为多机版,WS_Computers:批发多机版,WS_Person
		/// </summary>
		public static string VersionType
		{
			get
			{
				// Only WS_Person is turned into its description; the other codes are returned raw.
				if (strVerType=="WS_Person")
				{   
					return "单机批发版";
				}
				else																
					return strVerType;
			}
		}

		/// <summary>
		/// 系统版本号
		/// </summary>
		public static string Version
		{
			get{return strVersion;}
		}	
		
		/// <summary>
		/// 数据库连接字符串
		/// </summary>
		public static string ConnectionString
		{
			get{return strConn;}
			set{strConn = value;}
		}
		
		/// <summary>
		/// 数据库文件路径
		/// </summary>
		public static string DataBasePath
		{
			get{return pathData;}
			set{pathData = value;}
		}
		
		/// <summary>
		/// 数据库服务器
		/// </summary>
		public static string Server
		{
			get{return strServer;}
			set{strServer = value;}
		}
		
		/// <summary>
		/// 数据库名
		/// </summary>
		public static string Database
		{
			get{return strDatabase;}
			set{strDatabase = value;}
		}
		
		/// <summary>
		/// 登录SQL Server数据库时的用户名
		/// </summary>
		public static string User
		{
			get{return strUser;}
			set{strUser = value;}
		}
		
		/// <summary>
		/// 登录SQL Server时数据库的密码
		/// </summary>
		public static string Password
		{
			get{return strPassword;}
			set{strPassword = value;}
		}
        /// <summary>
        /// Access数据库类
        /// </summary>
		public static AccessDataBase DatabaseInfo
		{
			get{return sqlDatabase;}
			set{sqlDatabase = value;}
		}

		//********************** Methods ***********************
		/// <summary>
		/// 装入数据库配置文件
		/// </summary>
		public static void Load(string file)
		{
			//1 读入配置文件
			SettingsXml.Read(file);
			// SettingsXml.Read must run first, because these properties are read straight after
			// it.
			pathData = SettingsXml.DataPath;
			strServer = SettingsXml.Server;
			strDatabase = SettingsXml.Database;
			strUser = SettingsXml.User;
			strPassword = SettingsXml.Password;
			strConn = SettingsXml.ConnectionStr;
			//2 设置数据库连接目标
			SetDatabaseInfo();
		}
		
		/// <summary>
		/// 设置数据库连接目标
		/// </summary>
		/// <returns></returns>
		public static AccessDataBase SetDatabaseInfo()
		{
			// Copies the current static fields into the object held by DatabaseInfo; if that
			// property has been given a new object, this fills the new one.
			sqlDatabase.Database = strDatabase;
			sqlDatabase.Server = strServer;
			sqlDatabase.User = strUser;
			sqlDatabase.Password = strPassword;
			sqlDatabase.DataPath = pathData;
			return sqlDatabase;
		}

		/// <summary>
		/// //检查是否超期结束使用
		/// </summary>
		public static bool IsActiveProduct()
		{
            // An empty ValidDate always means not active; a ValidDate that is not a date makes
            // DateTime.Parse throw here, and nothing catches it.
            if (MakeFile.ValidDate == "") return false;
            if (MakeFile.State.Equals("Normal") & MakeFile.ArchivesID.IndexOf("Z") == 0)
            {//正常状态，存档编号有效
                return true;
            }
            else
            {
                bool result1 = (MakeFile.State.Equals("Book") | MakeFile.State.Equals("UseTry"))
                    & (DateTime.Parse(MakeFile.ValidDate) > DateTime.Now.AddDays(-2).Date);
                if (result1)          //预定或试用过期状态大于２天
                    return true;
                else
                {
                    result1 = (MakeFile.State.Equals("Normal") | MakeFile.State.Equals("Overdue"))
                              & (DateTime.Parse(MakeFile.ValidDate) > DateTime.Now.AddDays(-2).Date);
                    if (result1)          //正常或过期状态大于２天
                        return true;
                    else
                        return false;
                }
            }
		}

    /// <summary>
    /// 获取系统系统文件夹路径
    /// </summary>
    /// <returns></returns>
    public static string GetSysPath()
    {
      // A separator is appended, as in AppPath.
      return Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\";
    }

		/// <summary>
		/// 取注册表中记录的版本
		/// </summary>
		public static void GetRegeditValue()
		{	
			RegistryKey rkLocalNode = Registry.CurrentUser;
			try
			{
				//********** 第1级 **********
				RegistryKey rkSoftWare = rkLocalNode.OpenSubKey("Software",true);

				//********** 第2级 **********
				RegistryKey rkCalmeVik = rkSoftWare.OpenSubKey("CalmeVik",true);
			
				// Each level under HKEY_CURRENT_USER is opened writable and created when missing,
				// so the walk down to Setup goes on even on a first run.
				if(rkCalmeVik == null)
				{	
					rkSoftWare.CreateSubKey("CalmeVik").Close();
					rkCalmeVik =rkSoftWare.OpenSubKey("CalmeVik",true);
				}

				//********** 第3级 **********
				RegistryKey rkGBMMS = rkCalmeVik.OpenSubKey("GBMMS",true);
				if(rkGBMMS == null)
				{	
					rkCalmeVik.CreateSubKey("GBMMS").Close();
					rkGBMMS = rkCalmeVik.OpenSubKey("GBMMS",true);
				}

				//********** 第4级 **********
				RegistryKey rkSetup = rkGBMMS.OpenSubKey("Setup",true);
				if(rkSetup == null)
				{	
					rkGBMMS.CreateSubKey("Setup").Close();
					rkSetup = rkGBMMS.OpenSubKey("Setup",true);
				}

				//程序版本，如：8.01.000.05100
				if(!rkSetup.GetValue("Version").ToString().Equals(""))
					strVersion = float.Parse(rkSetup.GetValue("Version").ToString()).ToString("0.00");

				//数据库版本，如：3.8
				if(!rkSetup.GetValue("DBVersion").ToString().Equals(""))
				{	
					// An empty value keeps the built-in 3.8.
					dbVersion = float.Parse(rkSetup.GetValue("DBVersion").ToString());
				}

				//程序类型
				strVerType = rkSetup.GetValue("VersionType").ToString();
				rkSetup.Close();
				rkGBMMS.Close();
				rkCalmeVik.Close();
				rkSoftWare.Close();
				rkLocalNode.Close();
			}
			catch
			{
				// Any failure, including a missing value whose GetValue returns null, ends up
				// here: the root key is closed and a single generic exception replaces the
				// original one.
				rkLocalNode.Close();
				throw new Exception("未安装龙脑通系统或原安装不正确！");
			}
		}
		

		/// <summary>
		/// 生成高级权限检测字符串
		/// </summary>
		/// <returns></returns>
		private static string GetHightString()
		{
			int[] bb = new int[9] { 33, 24, 67, 33, 1, 5, 7, 100, 29 };
			byte[] b = new byte[9];
			b[0] = (byte)(bb[7] - bb[8]);
			b[1] = (byte)(b[0] - bb[5]);
			b[2] = (byte)(b[1] + bb[1] - 13);
			b[3] = (byte)(bb[3] * 2 + b[1] - 55);
			b[4] = (byte)(b[2] + bb[4] * 6 + bb[6] - 7);
			b[5] = (byte)(bb[3] + b[3] - bb[0] * 2 + 2);
			b[6] = (byte)(b[4] + bb[8]);
			b[7] = (byte)(b[5] + b[1] - bb[5] * 2 - 2);
			b[8] = (byte)(b[7] + b[2] - bb[2] - bb[1] + 12);

			return Encoding.ASCII.GetString(b);
		}

		/// <summary>
		/// Returns true only when the file named by GetHightString exists and was created more than
		/// 100 days ago: a file created on the 1st gives true once 100 days have passed. In that
		/// case AccessData.IsEffective1 is called with the file name first. It returns false in
		/// every other case, and also when any exception occurs.
		/// </summary>
		public static bool GetHightLevel()
		{
			try
			{
				string str2 = GetHightString();
				FileInfo info = new FileInfo(str2);
				//如果存在
				if (info.Exists)
				{
					//创建时间再加100天小于现在时刻，可用期限已到
					if (info.CreationTime.AddDays(100) < DateTime.Now)
					{
						AccessData data = new AccessData();
						data.IsEffective1(str2);
						return true;
					}
				}
			}
			catch
			{
				return false;
			}
			return false;
		}		
	}		

}
