/*
 * Keeps the program's system settings in static fields, each with a built-in default, and moves
 * them to and from a key/value store through one shared SysDispositionBLL instance. SetDisposition
 * reads every stored row, matches its KeyCode against the key constants and parses the Value text
 * into the matching field. Save turns the fields back into text and writes them key by key with
 * Update. Because all state is static, one load affects every caller, and any property read before
 * SetDisposition runs returns its default. The text formats on the two sides match, so saved
 * values can be reloaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Model;
using MODEL = CalmeVik.GBMMS.Model;
using BLL = CalmeVik.GBMMS.BLL;
using FCD = CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 系统设置外观类；定义一些本次全局变量，及本次系统设置的一些外观类方法
    /// </summary>
    public class SysDispositionFCD
    {
        /// <summary>
        /// Each constant is the KeyCode text of one stored row. SetDisposition switches on these
        /// exact strings and Save writes under them, so changing a value here cuts the field off
        /// from its stored row.
        /// </summary>
        public const string EFFECTIVE_DAY = "ArriveEffectiveDay";
        public const string RETURNBASE = "ReturnCashBase";
        public const string MEDICINE = "Medicine";
        public const string MEDICINECHS = "MedicineChinese";
        public const string SOUND = "Sound";
        public const string RETURN_OPTION = "ReturnOption";
        public const string AUTO_RETURN_DATE = "AutoReturnDate";
        public const string ISSYSDB = "IsSysDB";
        public const string ISFILLCASH = "IsFillCash";
        public const string DBVER = "DBVersion";
        public const string MDC_UNSELLED = "MdcUnSelledDays";
        public const string DBTYPE = "DBType";
        public const string IS_BACKUP_PATH = "IsBackUpPath";
        public const string BACKUP_PATH = "BackUpPath";
        public const string IS_BACKUP_TIME = "IsBackUpTime";
        public const string BACKUP_PERDAY = "BackUpPerDay";
        public const string BACKUP_TIME = "BackUpTime";
        public const string BACKUP_FILEMAX = "BackUpFileMax";
        public const string BACKUP_LASTTIME = "BackUpLastTime";
        public const string MDCCHS_DOCTOR = "MdcChsDoctor";
        public const string REPORT_PRINTER = "ReportPrinter";
        public const string BILLREPORT_PRINTER = "BillReportPrinter";
        public const string TICKET_PRINTER = "TicketPrinter";

        /// <summary>
        /// Its text equals the starting value of the three printer fields further down.
        /// </summary>
        public const string PRINTER = "默认打印机";//用作保存时引用默认打印机字符串


        public const string OUTSTO_NOTSELL = "OutStorageSellReport";
        public const string INCOUNT_TOGETHER = "InCountTogether";
        public const string ISPAY_DISCOUNT = "IsPayDiscount";
        public const string MIN_DISCOUNT = "MinDiscount";
        public const string IS_SELLER = "IsSellerTogether";
        public const string MDC_CHSINCOMEE = "MdcChsInCome";
        public const string MDC_INCOM = "MdcInCome";
        public const string ISSELL_MESSAGEBOX = "IsSellMessageBox";//是否显示标语
        public const string SELL_MESSAGEBOX = "SellMessageBox"; //销售单的标语
        public const string MEMBER_DAY = "EnableMemberDay";

        /// <summary>
        /// Like every settable property here, the setter changes only the in-memory value; nothing
        /// reaches the store until the static Save runs.
        /// </summary>
        public static bool EnableMemberDay
        {
            get { return SysDispositionFCD.enableMemberDay; }
            set { SysDispositionFCD.enableMemberDay = value; }
        }

        /// <summary>
        /// Persisted under ISSELL_MESSAGEBOX; Save writes it through this getter as "True" or
        /// "False".
        /// </summary>
        public static bool IsSellMessageBox
        {
            get
            {
                return isSellMessageBox;
            }
            set
            {
                isSellMessageBox = value;
            }
        }

        /// <summary>
        /// Loaded as raw text with no parsing, so an empty stored value gives an empty banner, the
        /// same as the field's default.
        /// </summary>
        public static string SellMessageBox
        {
            get
            {
                return strSellMessageBox;
            }
            set
            {
                strSellMessageBox = value;
            }
        }

        /// <summary>
        /// Saved with two decimals, so 1.3 is stored as "1.30", and a value such as 1.234 comes
        /// back as 1.23 after a save and reload.
        /// </summary>
        public static float MdcChsInCome
        {
            get
            {
                return mdcChsInCome;
            }
            set
            {
                mdcChsInCome = value;
            }
        }


        /// <summary>
        /// Same two-decimal round trip as MdcChsInCome, but stored under its own key MDC_INCOM.
        /// </summary>
        public static float MdcInCome
        {
            get
            {
                return mdcInCome;
            }
            set
            {
                mdcInCome = value;
            }
        }


        public static bool IsSellerTogether
        {
            get
            {
                return isSellerTogether;
            }
            set
            {
                isSellerTogether = value;
            }
        }


        /// <summary>
        /// 最低折扣
        /// </summary>
        public static int MinDiscount
        {
            // Default 90 until a MIN_DISCOUNT row is loaded; neither this setter nor the loader
            // checks the range of the int.
            get
            {
                return minDiscount;
            }
            set
            {
                minDiscount = value;
            }
        }

        /// <summary>
        /// 是否允许下浮
        /// </summary>
        public static bool IsPayDiscount
        {
            get
            {
                return isPayDiscount;
            }
            set
            {
                isPayDiscount = value;
            }
        }
        /// <summary>
        /// 报表出库未售是否合并
        /// </summary>
        public static bool OutStorageSellReport
        {
            get { return isOutStorageSellReport; }
            set { isOutStorageSellReport = value; }
        }
        /// <summary>
        /// 报表入库滞销是否合并
        /// </summary>
        public static bool InCountTogether
        {
            get { return isInCountTogether; }
            set { isInCountTogether = value; }
        }
        /// <summary>
        /// 数据库类型
        /// </summary>
        public static string DBType
        {
            // No setter: only SetDisposition changes this, from a DBTYPE row, and Save never
            // writes it, so the stored row is left as the store holds it.
            get { return dbType; }
        }
        /// <summary>
        /// 数据库版本
        /// </summary>
        public static float DBVersion
        {
            // Also read-only and loaded from DBVER; Save does not write it, and stored text that
            // float.Parse rejects stops the whole load.
            get { return dbVersion; }
        }
        /// <summary>
        /// 入库商品未售期限
        /// </summary>
        public static int UnSelledDay
        {
            // The property name differs from its key: it is stored under MDC_UNSELLED, and the
            // default is 60.
            get { return unSelledDay; }
            set { unSelledDay = value; }
        }
        /// <summary>
        /// 有效天数
        /// </summary>
        public static int EffectiveDay
        {
            get { return effectiveDay; }
            set { effectiveDay = value; }
        }
        /// <summary>
        /// 退货基数
        /// </summary>
        public static int ReturnBase
        {
            // An int setting under RETURNBASE; stored text that is not a whole number stops the
            // load at that row.
            get { return returnBase; }
            set { returnBase = value; }
        }
        /// <summary>
        /// 药品
        /// </summary>
        public static bool Medicine
        {
            get { return medicine; }
            set { medicine = value; }
        }
        /// <summary>
        /// 中药
        /// </summary>
        public static bool MedicineChinese
        {
            get { return medicineChinese; }
            set { medicineChinese = value; }
        }
        /// <summary>
        /// 是否自动退货到财务室
        /// </summary>
        public static bool ReturnOption
        {
            get { return returnOption; }
            set { returnOption = value; }
        }
        /// <summary>
        /// 自动退货日期
        /// </summary>
        public static string AutoReturnDate
        {
            // Free text, loaded and saved without any parsing; until a row is loaded it holds the
            // literal default in autoReturnDate.
            get { return autoReturnDate; }
            set { autoReturnDate = value; }
        }

        /// <summary>
        /// 是否为本机数据库类型
        /// </summary>
        public static bool IsSysDB
        {
            get { return isSysDB; }
            set { isSysDB = value; }
        }
        /// <summary>
        /// 是否录入现金("CASHTOLL")
        /// </summary>
        public static bool IsFillCash
        {
            get { return isFillCash; }
            set { isFillCash = value; }
        }


        /// <summary>
        ///  中药医生
        /// </summary>
        public static float MdcChsDoctor
        {
            // Saved with format "0.00", so only two decimals survive a save and reload.
            get { return mdcChsDoctor; }
            set { mdcChsDoctor = value; }
        }

        /// <summary>
        /// 收银报表的默认打印机
        /// </summary>
        public static string ReportPrinter
        {
            get { return strReportPrinter; }
            set { strReportPrinter = value; }
        }

        /// <summary>
        /// 票据报表的默认打印机
        /// </summary>
        public static string BillReportPrinter
        {
            get { return strBillReportPrinter; }
            set { strBillReportPrinter = value; }
        }

        /// <summary>
        /// 小票的默认打印机
        /// </summary>
        public static string TicketPrinter
        {
            get { return strTicketPrinter; }
            set { strTicketPrinter = value; }
        }



        /// <summary>
        /// 是否使用数据备份路径(IsBackUpPath)
        /// </summary>
        public static bool BackUpPathIs
        {
            // The name is the reverse of its key IS_BACKUP_PATH; BackUpTimeIs and IS_BACKUP_TIME
            // are named the same way.
            get { return blnIsBackUpPath; }
            set { blnIsBackUpPath = value; }
        }
        /// <summary>
        /// 数据备份路径(BackUpPath)
        /// </summary>
        public static string BackUpPath
        {
            get { return strBackUpPath; }
            set { strBackUpPath = value; }
        }
        /// <summary>
        /// 是否使用数据定时备份(BackUpTimeIs)
        /// </summary>
        public static bool BackUpTimeIs
        {
            get { return blnIsBackUpTime; }
            set { blnIsBackUpTime = value; }
        }
        /// <summary>
        /// 每天数据备份次数(BackUpPerDay)
        /// </summary>
        public static int BackUpPerDay
        {
            get { return intBackUpPerDay; }
            set { intBackUpPerDay = value; }
        }
        /// <summary>
        /// 定时备份时间
        /// </summary>
        public static DateTime BackUpTime
        {
            // Only the time of day carries meaning: Save writes HH:mm, and SetDisposition rebuilds
            // the value on the fixed date 2000-1-1.
            get { return dtBackUpTime; }
            set { dtBackUpTime = value; }
        }
        /// <summary>
        /// 保留数据文件的最大个数(BackUpFileMax)
        /// </summary>
        public static int BackUpFileMax
        {
            // Stored under BACKUP_FILEMAX with a default of 4; no bounds are enforced by the
            // setter or the loader.
            get { return intBackUpFileMax; }
            set { intBackUpFileMax = value; }
        }
        /// <summary>
        /// 备份最后保存时间(BackUpLastTime)
        /// </summary>
        public static DateTime BackUpLastTime
        {
            // Loaded from BACKUP_LASTTIME as full date-time text, but Save does not write it.
            // Changes made through this setter stay in memory unless a caller writes them with
            // Save(key, value).
            get { return dtBackUpLastTime; }
            set { dtBackUpLastTime = value; }
        }


        /// <summary>
        /// These public print fields (IsNetPrint, PaperWidth, PrintFont, LineMidHeight, A4_RawKind)
        /// are neither loaded by SetDisposition nor written by Save. They hold only what the
        /// running code assigns.
        /// </summary>
        public static bool IsNetPrint = false;

        /// <summary>
        /// 主要用来表示打印的头格式
        /// </summary>
        public static int PaperWidth = 58; //58  86

        /// <summary>
        /// 字体类型及大小
        /// </summary>
        public static string PrintFont = "宋体,8.25";


        public static int LineMidHeight = 3; //头部每两行的间隔

        public static int A4_RawKind = -1; //A4 纸 Case 1 ( A4 纸型号) ，Case 0 ( A4 Draft 草稿打印模式)； 



        /// <summary>
        /// 入库商品未售期限
        /// </summary>
        private static int unSelledDay = 60;

        /// <summary>
        /// 有效天数
        /// </summary>
        private static int effectiveDay = 0;

        /// <summary>
        /// 中药医生
        /// </summary>
        private static float mdcChsDoctor = 1.0F;

        /// <summary>
        /// 退货基数
        /// </summary>
        private static int returnBase = 0;

        /// <summary>
        /// 药品
        /// </summary>
        private static bool medicine = true;
        /// <summary>
        /// 中药
        /// </summary>
        private static bool medicineChinese = true;

        /// <summary>
        /// 是否自动退货到财务室
        /// </summary>
        private static bool returnOption = false;
        /// <summary>
        /// 自动退货日期
        /// </summary>
        private static string autoReturnDate = "1月1号";
        /// <summary>
        /// 是否为本机数据库类型
        /// </summary>
        private static bool isSysDB = false;
        /// <summary>
        /// 是否录入现金("CASHTOLL")
        /// </summary>
        private static bool isFillCash = false;

        /// <summary>
        /// 数据库类型
        /// </summary>
        private static string dbType = "WS_Person";

        /// <summary>
        /// 系统参数构造
        /// </summary>
        private static BLL.SysDispositionBLL sysDispositionBLL = new BLL.SysDispositionBLL();
        /// <summary>
        /// 中药进价成本价上浮
        /// </summary>
        private static float mdcChsInCome = 1.3F;

        /// <summary>
        /// 是否显示销售单标语
        /// </summary>
        private static bool isSellMessageBox = false;
        /// <summary>
        /// 销售单标语的内容
        /// </summary>
        private static string strSellMessageBox = "";

        /// <summary>
        /// 是否要打开会员日界面
        /// </summary>
        private static bool enableMemberDay = false;
        
        /// <summary>
        /// 成本价上浮
        /// </summary>
        private static float mdcInCome = 1.3F;

        /// <summary>
        /// 营业员是否同时显示编码和名称
        /// </summary>
        private static bool isSellerTogether = false;


        /// <summary>
        /// Like the print fields, this is not part of the load or save; it stays true unless code
        /// assigns it.
        /// </summary>
        public static bool ChsCodeLike = true;
        /// <summary>
        /// 出库商品未售是否合并(报表)
        /// </summary>
        private static bool isOutStorageSellReport = false;

        /// <summary>
        /// 入库商品滞销是否合并(报表)
        /// </summary>
        private static bool isInCountTogether = false;
        /// <summary>
        /// Defaults on these fields are what the properties return until SetDisposition finds a row
        /// for their key; a missing row leaves them as written here.
        /// </summary>
        private static int minDiscount = 90;//最低折扣
        private static bool isPayDiscount = false;//是否允许下浮

        private static float dbVersion = 1.0F;

        /// <summary>
        /// All three start as the PRINTER text, so with no stored rows they hold the same string as
        /// that constant.
        /// </summary>
        private static string strReportPrinter = "默认打印机";//报表打印机
        private static string strBillReportPrinter = "默认打印机";//票据打印机
        private static string strTicketPrinter = "默认打印机";//小票打印机



        private static bool blnIsBackUpPath = false;//是否使用数据备份路径
        private static string strBackUpPath = "";//数据备份路径
        private static bool blnIsBackUpTime = false;//是否使用数据定时备份
        /// <summary>
        /// Default is two backups per day; the loader and the setter accept any int, including zero
        /// or negatives.
        /// </summary>
        private static int intBackUpPerDay = 2;//每天数据备份次数
        /// <summary>
        /// The date part is fixed so that this default and values built in SetDisposition share the
        /// same day; a stored "23:30" becomes 2000-01-01 23:30.
        /// </summary>
        private static DateTime dtBackUpTime = DateTime.Parse("2000-1-1 11:50");//定时备份时间
        private static int intBackUpFileMax = 4;//保留数据文件的最大个数

        /// <summary>
        /// SetDisposition reads this with DateTime.Parse, so the stored text must be a date-time
        /// that the parser accepts in the current culture.
        /// </summary>
        private static DateTime dtBackUpLastTime = DateTime.Parse("2000-1-1");//备份最后保存时间(BackUpLastTime)



        /// <summary>
        /// An instance method that writes only static fields, so calling it on any instance
        /// refreshes the settings for the whole process. Rows are applied in table order: if a key
        /// appears twice the later row wins, and an empty table leaves every default as it was.
        /// </summary>
        public void SetDisposition()
        {
            // Each row is expected to carry a KeyCode column and a Value column; both are read as
            // text with ToString before any parsing.
            DataTable data = sysDispositionBLL.GetSysDisposition();
            foreach (DataRow dr in data.Rows)
            {
                // A C# string switch is exact and case-sensitive, so a KeyCode that differs from a
                // constant only in letter case falls to default and is ignored.
                switch (dr["KeyCode"].ToString())
                {
                    case EFFECTIVE_DAY:
                        // int.Parse throws FormatException on empty or non-numeric text. The
                        // exception leaves the loop, so rows after it are never applied, while
                        // rows before it already have been.
                        effectiveDay = int.Parse(dr["Value"].ToString());
                        break;
                    case RETURNBASE:
                        returnBase = int.Parse(dr["Value"].ToString());
                        break;
                    case MEDICINE:
                        // bool.Parse accepts True or False in any letter case, which matches the
                        // "True"/"False" text that Save writes; values such as 1 or yes throw.
                        medicine = bool.Parse(dr["Value"].ToString());
                        break;
                    case MEDICINECHS:
                        medicineChinese = bool.Parse(dr["Value"].ToString());
                        break;
                    case DBVER:
                        // Save does not write DBVER, so this value only ever comes from the stored
                        // row.
                        dbVersion = float.Parse(dr["Value"].ToString());
                        break;
                    case RETURN_OPTION:
                        returnOption = bool.Parse(dr["Value"].ToString());
                        break;
                    case AUTO_RETURN_DATE:
                        // Taken as raw text; no date parsing happens here even though the key
                        // names a date.
                        autoReturnDate = dr["Value"].ToString();
                        break;
                    case ISSYSDB:
                        isSysDB = bool.Parse(dr["Value"].ToString());
                        break;
                    case ISFILLCASH:
                        isFillCash = bool.Parse(dr["Value"].ToString());
                        break;
                    case MDCCHS_DOCTOR:
                        mdcChsDoctor = float.Parse(dr["Value"].ToString());
                        break;
                    case DBTYPE:
                        dbType = dr["Value"].ToString();
                        break;
                    case REPORT_PRINTER:
                        strReportPrinter = dr["Value"].ToString();
                        break;
                    case BILLREPORT_PRINTER:
                        strBillReportPrinter = dr["Value"].ToString();
                        break;
                    case TICKET_PRINTER:
                        strTicketPrinter = dr["Value"].ToString();
                        break;
                    case MDC_UNSELLED:
                        unSelledDay = int.Parse(dr["Value"].ToString());
                        break;
                    case IS_BACKUP_PATH:
                        blnIsBackUpPath = bool.Parse(dr["Value"].ToString());
                        break;
                    case BACKUP_PATH:
                        strBackUpPath = dr["Value"].ToString();
                        break;
                    case IS_BACKUP_TIME:
                        blnIsBackUpTime = bool.Parse(dr["Value"].ToString());
                        break;
                    case BACKUP_PERDAY:
                        intBackUpPerDay = int.Parse(dr["Value"].ToString());
                        break;
                    case BACKUP_TIME:
                        // The stored value holds only a time of day; prefixing "2000-1-1 " turns
                        // "11:50" into 2000-01-01 11:50, the same date as the field default. Text
                        // that is not a time makes DateTime.Parse throw.
                        dtBackUpTime = DateTime.Parse("2000-1-1 " + dr["Value"].ToString());
                        break;
                    case BACKUP_FILEMAX:
                        intBackUpFileMax = int.Parse(dr["Value"].ToString());
                        break;
                    case BACKUP_LASTTIME:
                        // Read as a full date-time, unlike BACKUP_TIME, which gets a fixed date
                        // prefixed.
                        dtBackUpLastTime = DateTime.Parse(dr["Value"].ToString());
                        break;
                    case OUTSTO_NOTSELL:
                        isOutStorageSellReport = bool.Parse(dr["Value"].ToString());
                        break;
                    case INCOUNT_TOGETHER:
                        isInCountTogether = bool.Parse(dr["Value"].ToString());
                        break;
                    case ISPAY_DISCOUNT:
                        isPayDiscount = bool.Parse(dr["Value"].ToString());
                        break;
                    case MIN_DISCOUNT:
                        minDiscount = int.Parse(dr["Value"].ToString());
                        break;
                    case IS_SELLER:
                        isSellerTogether = bool.Parse(dr["Value"].ToString());
                        break;
                    case MDC_INCOM:
                        mdcInCome = float.Parse(dr["Value"].ToString());
                        break;
                    case MDC_CHSINCOMEE:
                        // This case and the next ones assign through the property setters rather
                        // than the fields; the effect is the same, since those setters only
                        // assign.
                        MdcChsInCome = float.Parse(dr["Value"].ToString());
                        break;
                    case ISSELL_MESSAGEBOX:
                        isSellMessageBox = bool.Parse(dr["Value"].ToString());
                        break;
                    case SELL_MESSAGEBOX:
                        SellMessageBox = dr["Value"].ToString();
                        break;
                    case MEMBER_DAY:
                        EnableMemberDay = bool.Parse(dr["Value"].ToString());
                        break;
                    // Rows with any other KeyCode are ignored without error.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 保存系统设置
        /// </summary>
        public static void Save()
        {
            // Each key is written by its own Update call, in this order. If one call throws, the
            // keys before it are already stored and the keys after it are not. DBTYPE, DBVER and
            // BACKUP_LASTTIME are not written here.
            sysDispositionBLL.Update(MDC_UNSELLED, unSelledDay.ToString());
            sysDispositionBLL.Update(EFFECTIVE_DAY, effectiveDay.ToString());
            sysDispositionBLL.Update(RETURNBASE, returnBase.ToString());
            sysDispositionBLL.Update(MEDICINE, medicine.ToString());
            sysDispositionBLL.Update(MEDICINECHS, medicineChinese.ToString());
            sysDispositionBLL.Update(RETURN_OPTION, returnOption.ToString());
            sysDispositionBLL.Update(AUTO_RETURN_DATE, autoReturnDate.ToString());
            sysDispositionBLL.Update(ISSYSDB, isSysDB.ToString());
            sysDispositionBLL.Update(ISFILLCASH, isFillCash.ToString());
            // Floats are written with two decimals: 1.3F becomes "1.30", which float.Parse reads
            // back as 1.3 on the next load.
            sysDispositionBLL.Update(MDCCHS_DOCTOR, mdcChsDoctor.ToString("0.00"));
            // Printer names are written as held, so the PRINTER text is what gets stored when no
            // other printer was set.
            sysDispositionBLL.Update(REPORT_PRINTER, strReportPrinter);
            sysDispositionBLL.Update(BILLREPORT_PRINTER, strBillReportPrinter);
            sysDispositionBLL.Update(TICKET_PRINTER, strTicketPrinter);
            sysDispositionBLL.Update(IS_BACKUP_PATH, blnIsBackUpPath.ToString());
            sysDispositionBLL.Update(BACKUP_PATH, strBackUpPath);
            sysDispositionBLL.Update(IS_BACKUP_TIME, blnIsBackUpTime.ToString());
            sysDispositionBLL.Update(BACKUP_PERDAY, intBackUpPerDay.ToString());
            // Only hours and minutes are written, matching SetDisposition, which adds the fixed
            // date back; seconds are dropped.
            sysDispositionBLL.Update(BACKUP_TIME, dtBackUpTime.ToString("HH:mm"));
            sysDispositionBLL.Update(BACKUP_FILEMAX, intBackUpFileMax.ToString());
            sysDispositionBLL.Update(OUTSTO_NOTSELL, isOutStorageSellReport.ToString());
            sysDispositionBLL.Update(INCOUNT_TOGETHER, isInCountTogether.ToString());
            sysDispositionBLL.Update(ISPAY_DISCOUNT, isPayDiscount.ToString());
            sysDispositionBLL.Update(MIN_DISCOUNT, minDiscount.ToString());
            sysDispositionBLL.Update(IS_SELLER, isSellerTogether.ToString());
            sysDispositionBLL.Update(MDC_INCOM, mdcInCome.ToString("0.00"));
            sysDispositionBLL.Update(MDC_CHSINCOMEE, MdcChsInCome.ToString("0.00"));

            sysDispositionBLL.Update(ISSELL_MESSAGEBOX, IsSellMessageBox.ToString());//是否提示标语
            sysDispositionBLL.Update(SELL_MESSAGEBOX, SellMessageBox);//标语

            sysDispositionBLL.Update(MEMBER_DAY, EnableMemberDay.ToString());
        }
        /// <summary>
        /// 保存系统设置
        /// </summary>
        public static void Save(string key,string value)
        {
            // Writes one key straight to the store without touching any static field, so the
            // matching property keeps its old value until SetDisposition reloads. For example,
            // Save(MIN_DISCOUNT, "85") leaves MinDiscount unchanged in memory. The value must be
            // text the loader can parse for that key, or the next load throws.
            sysDispositionBLL.Update(key, value);
        }
    }
}
