/*
 * Declares the wholesale sale form's constants, its control fields and two delegate fields, and
 * releases its component container when the form is disposed. The constants hold message and
 * prompt texts, one format string with a {0} placeholder, relative folder fragments for sound
 * files and report templates, a default date string and a 5000 ms interval. Control fields mix
 * WinForms classes with CalmeVik control classes, so fields with similar prefixes can have
 * different types and members.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Ctrl;
using System.Threading;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using CalmeVik.CSharp.Ctrl;
using System.Timers;

namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SaleMedicine : Form
    {
        /// <summary>
        /// 时间间隔 5秒
        /// </summary>
        private const Int32 TIME_INTERNAL = 5000;

        /// <summary>
        /// Message text meaning the stock quantity is insufficient.
        /// </summary>
        private const String UNNEED = "库存数量不足！";
        private const String MEMBERCARD = "会员卡";
        private const String NO_MEMBER = "未指定消费的会员！";
        private const String CARD_STATE = "正常";
        /// <summary>
        /// Format string: String.Format puts its first argument in place of {0}, giving text that
        /// says the card has already been set to that state and cannot be used normally. Calling
        /// String.Format on it with no argument throws FormatException.
        /// </summary>
        private const String CARD_INFO = "该卡已经被{0},不能正常使用！";
        /// <summary>
        /// Relative folder with a trailing backslash, so a file name can be appended directly. Used
        /// as-is, without a base directory, it resolves against the process's current directory,
        /// which need not be the executable's folder.
        /// </summary>
        private const String FILE_PATH = "wav\\";
        /// <summary>
        /// 默认时间
        /// </summary>
        private const String DEFALT_DATE = "1753-01-01";
        /// <summary>
        /// 合格
        /// </summary>
        private const String QUALITY = "合格";
        /// <summary>
        /// 默认项
        /// </summary>
        private const String ITEM_DEFAULT_NAME = "请输入名称，然后按回车键";
        /// <summary>
        /// Prompt for entering a pinyin code and pressing Enter, the counterpart of the name prompt
        /// above.
        /// </summary>
        private const String ITEM_DEFAULT = "请输入拼音码，然后按回车键";


        /// <summary>
        /// Starts and ends with a backslash, so it joins a base directory that has no trailing
        /// separator to a file name by plain concatenation. Path.Combine(baseDir, REPORT_DIR) would
        /// treat this value as rooted and drop baseDir, so keep concatenation or trim the leading
        /// backslash first.
        /// </summary>
        private const String REPORT_DIR = "\\TemplateReport\\";
        /// <summary>
        /// Same layout and joining rules as REPORT_DIR, for the second template folder.
        /// </summary>
        private const String REPORT_DIR_CHS = "\\TemplateReport_China\\";

        #region 窗体控件

        private Label lblBarCode;
        private Label label2;
        private TextBoxComm txtBarCode;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvSellList;
        private TabControl tabSellMdc;
        private TabPage tabMdcPage;
        private TabPage tabMdcChsPage;
        private ImageList imlTreeNode;
        private Label lblCount;
        private Panel panel1;
        private EditNumBox nebSellCount;
        private Label label4;
        private EditNumBox nebCount;
        private Panel plnMdc;
        private Panel panel5;
        private Panel panel6;
        private Label lblLicenseTitle;
        private Label lblProductionFactory;
        private Panel panel7;
        private Label lblAllSum;
        private Panel panel8;
        private EditNumBox nebAllSum;
        private TextBoxComm txtLicenseTitle;
        private TextBoxComm txtProductionFactory;
        private EditNumBox nebCost;
        private Label lblCost;
        private Panel panel9;
        private DataGridExtend dgvSellChsList;
        private Panel plnMdcChs;
        private TextBoxComm txtProductionArea;
        private Label label3;
        private Label lblAmount;
        private TextBoxComm txtChsID;
        private EditNumBox txtCount;
        private Label lblChsCode;
        private Label label13;
        private Label lblChsID;
        private EditNumBox txtSellCount;
        private Label label15;
        private Panel panel11;
        private Panel pnlMemberInfo;
        private GroupBox groupBox2;
        private EditNumBox nebAllFraction;
        private EditNumBox nebCurFraction;
        private EditNumBox nebAllCash;
        private EditNumBox nebCurPay;
        private Label lblAllFraction;
        private Label lblAllCash;
        private Label lblCurFraction;
        private Label lblCurPay;
        private GroupBox groupBox1;
        private TextBoxComm txtUserID;
        private Label lblID;
        private EditNumBox nebDiscount;
        private Label lblDiscount;
        private TextBoxComm txtCardState;
        private Label lblCardState;
        private EditNumBox nebCash;
        private EditNumBox nebFraction;
        private TextBoxComm txtIdentity;
        private DateEdit dtpBirthday;
        private RadioButton rdbMan;
        private RadioButton rdbWoman;
        private TextBoxComm txtName;
        private Label label5;
        private Label label10;
        private Label label6;
        private Label label9;
        private Label label7;
        private Label label8;
        private GroupBox gpbMember;
        private TextBoxComm txtIdentityCard;
        private TextBoxComm txtID;
        private RadioButton rdbID;
        private RadioButton rdbIdentityCard;
        private ComboBox cboPayWay;
        private Label lblPayWay;
        private Label lblStandards;
        private TextBoxComm txtChsStandards;
        private Label lblChsUnit;
        private NumericUpDown nudAmount;
        private Panel panel13;
        private Panel panel12;
        private Label label1;
        private EditNumBox nebChsCost;
        private EditNumBox nebChsAllSum;
        private Label label12;
        private ComboBox cboChsPayWay;
        private Label label14;
        private TextBoxComm txtStandards;
        private Label lblUnit;
        /// <summary>
        /// Status strip items mostly come as a caption label ending in Text followed by its value
        /// label, e.g. tsslWorkerText then tsslWorker.
        /// </summary>
        private StatusStrip stbSell;
        private ToolStripStatusLabel tsslReConnect;
        private ToolStripStatusLabel tsslConnectStateText;
        private ToolStripStatusLabel tsslConnectState;
        private ToolStripStatusLabel tsslWorkerText;
        private ToolStripStatusLabel tsslWorker;
        private ToolStripStatusLabel tsslRoleText;
        private ToolStripStatusLabel tsslRole;
        private ToolStripStatusLabel tsslDateText;
        private ToolStripStatusLabel tsslDate;
        private ToolStripStatusLabel tsslTimeText;
        private ToolStripStatusLabel tsslTime;
        /// <summary>
        /// Fully qualified because System.Timers and System.Threading are also imported and each
        /// declares a Timer type, so an unqualified Timer would be ambiguous and fail to compile.
        /// </summary>
        private System.Windows.Forms.Timer tmrSell;
        private ToolStripStatusLabel tsslSoundText;
        private ToolStripStatusLabel tsslSoundState;
        private ToolStripStatusLabel tsslMsg;
        private ToolStripStatusLabel tsslRegsiterText;
        private ToolStripStatusLabel tsslRegsiter;
        private ToolStripStatusLabel tsslCopyRightText;
        private ToolStripStatusLabel tsslCopyRight;
        private Panel panel3;
        private Panel panel2;
        /// <summary>
        /// A HelpProvider attaches help strings or help topics to controls, which WinForms shows
        /// when the user presses F1 on them.
        /// </summary>
        private HelpProvider helpGBMMS;
        private Label label16;
        private Label lblConsumptionID;
        private Label label17;
        private Label lblChsConsumptionID;
        /// <summary>
        /// An ErrorProvider shows an icon with a message next to any control given an error through
        /// SetError; passing an empty string clears it.
        /// </summary>
        private ErrorProvider error;
        private ContextMenuStrip cmsSellMdc;
        private ToolStripMenuItem mnuMember;
        private ToolStripMenuItem mnu_Pay;
        private ToolStripMenuItem mnu_MemberPay;
        private ToolStripMenuItem mnu_OpenCash;
        private ToolStripMenuItem mnu_Print;
        private ToolStripMenuItem mnu_PosDisposition;
        private ToolStripMenuItem mnu_ReturnMdc;
        private ToolStripMenuItem mnu_SellCancel;
        private ToolStripMenuItem mnu_UserLogout;
        private ToolStripMenuItem mnuLogin;
        private ToolStripMenuItem mnu_Fill;
        private ToolStripMenuItem mnu_Lost;
        private ToolStripMenuItem mnu_Effective;
        private ToolStripMenuItem mnu_Logout;
        private ToolStripMenuItem mnu_ReturnMoney;
        private ToolStripMenuItem mnu_Help;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripSeparator toolStripMenuItem5;
        private MenuStrip mnutShotCut;
        private ToolStripMenuItem tsmiShortCut;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuPay;
        private ToolStripMenuItem mnuMemberPay;
        private ToolStripMenuItem mnuOpenCashBoxToolStripMenuItem;
        private ToolStripMenuItem mnuPrintToolStripMenuItem;
        private ToolStripMenuItem posDispositionToolStripMenuItem;
        private ToolStripMenuItem mnuReturnMdc;
        private ToolStripMenuItem mnuSellCancel;
        private ToolStripMenuItem tmnuUserLogout;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuMemberLogin;
        private ToolStripMenuItem mnuMemberFill;
        private ToolStripMenuItem mnuMemberLost;
        private ToolStripMenuItem mnuMemberEffective;
        private ToolStripMenuItem mnuMemberLogout;
        private ToolStripMenuItem mnuMemberReturnMoney;
        private ToolStripMenuItem mnu_Password;
        private ToolStripMenuItem mnuPassword;
        private ToolStripMenuItem mnuFind;
        private ToolStripMenuItem mnu_Find;
        private ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.Label lblPayMdcSum;
        private System.Windows.Forms.Label lblPayChsSum;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mnu_Delete;
        private System.Windows.Forms.ToolStripSeparator tsmSplit;
        /// <summary>
        /// Declared as NumEditBox, not EditNumBox like the other neb fields, so it has that class's
        /// members and events instead; code copied between the two kinds of box may not compile.
        /// </summary>
        private NumEditBox nebPrice;
        private Label lblOutPrice;
        /// <summary>
        /// Also a NumEditBox, matching nebPrice rather than the EditNumBox fields around it.
        /// </summary>
        private NumEditBox nebChsOutPrice;
        private Label lblChsPrice;
        private ToolStripMenuItem mnuEditPrice;
        private ToolStripMenuItem mnuEditFraction;
        private ToolStripMenuItem mnu_Calc;
        private ToolStripMenuItem mnuCalc;
        private CheckBox chkIsPrescribe;
        private ToolStripMenuItem mnuPrescribe;
        private ToolStripMenuItem mnu_ScrapsMdc;
        private ToolStripMenuItem mnuScrapsMdc;
        private ToolStripMenuItem mnuDekayPay;
        private ToolStripMenuItem mnuOther;
        private ToolStripMenuItem mnu_DekayPay;
        private ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.Button btnToExcel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReport;
        private ProgressBar prgSale;
        private ComboBox cboSeller;
        private Label lblSeller;
        private Label label18;
        private ComboBox cboChsSeller;
        private Label label19;
        /// <summary>
        /// Declared as TextBoxComm despite its cbo prefix, so ComboBox members such as Items or
        /// SelectedIndex are not available on it.
        /// </summary>
        private TextBoxComm cboDrugName;
        private Label label11;
        /// <summary>
        /// Also a TextBoxComm despite its cbo prefix.
        /// </summary>
        private TextBoxComm cboChsDrugName;
        private Label label20;
        private ComboBox cboChsCode;
        /// <summary>
        /// Declared as ComboBox despite its txt prefix, so it exposes ComboBox members such as
        /// Items and SelectedIndex.
        /// </summary>
        private ComboBox txtChsCode;

        private ToolStripMenuItem mnu_Discount;
        private ToolStripMenuItem mnuDiscount;
        private System.Windows.Forms.RadioButton rdoPhone;
        /// <summary>
        /// A plain TextBox, unlike the TextBoxComm fields used for txtID and txtIdentityCard, so it
        /// lacks whatever TextBoxComm adds.
        /// </summary>
        private System.Windows.Forms.TextBox txtPhone;
        /// <summary>
        /// Also a plain TextBox, distinct from the TextBoxComm fields cboDrugName and
        /// cboChsDrugName.
        /// </summary>
        private TextBox txtDrugName;
        private Label label21;
        private TextBox txtMdcChsCode;
        private TextBox txtMdcChsChsCode;
        private Label lblMemberDay;
        private TextBoxComm txtMdcAddress;
        private Label label22;
        private TextBoxComm txtMdcChsAddress;
        private Label label23;
        private ComboBox cboMemberDrugName;
        #endregion

        /// <summary>
        /// Holds a delegate of the nested ChangeUserHandler type; it stays null until assigned, and
        /// invoking it while null throws NullReferenceException.
        /// </summary>
        private SaleMedicine.ChangeUserHandler changeUserHandler;
        /// <summary>
        /// Holds a delegate of the nested GetUserPaySum type; like changeUserHandler it is null
        /// until assigned, so check it before invoking.
        /// </summary>
        private SaleMedicine.GetUserPaySum GetAllUserPaySum;

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false from
        /// the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only when disposing is true, because on the finalizer
            // path they may already have been finalized. The null check covers a form whose
            // container was never created.
            if (disposing && components != null)
            {
                // Disposing the container disposes every component that was added to it, such as
                // timers, providers and image lists.
                components.Dispose();
            }
            // Called last so the Form base class releases its window and child controls after this
            // class's own resources are gone; leaving it out would leak the handle.
            base.Dispose(disposing);
        }
    }
}
