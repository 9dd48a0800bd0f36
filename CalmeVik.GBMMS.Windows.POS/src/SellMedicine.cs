/*
 * Declares the point-of-sale sales form's fixed messages, its control fields and its clean-up. The
 * controls fall into a few groups: a Western-medicine tab and a Chinese-medicine tab, each with
 * its own list grid, price, cost, total, payment-way box and sale-number label; a member panel
 * that searches by ID, identity card or phone and shows discount, cash and points; duplicated
 * context-menu and main-menu commands (mnu_X beside mnuX); and a status strip for connection,
 * operator, role, date, time, sound and registration. The string constants hold fixed prompts,
 * including CARD_INFO, whose {0} placeholder receives a card-state text, and FILE_PATH, a relative
 * folder name for sound files.
 */
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using System.Threading;

namespace CalmeVik.GBMMS.Windows.POS
{
    /// <summary>
    /// 零售窗体。
    /// </summary>
    public partial class SellMedicine : System.Windows.Forms.Form
    {
        #region 私有变量

        /// <summary>
        /// 计时。
        /// </summary>
        private const int TIME_INTERNAL = 5000;

        /// <summary>
        /// 库存信息。
        /// </summary>
        private const string UNNEED = "库存数量不足！";

        /// <summary>
        /// 消费方式。
        /// </summary>
        private const string MEMBERCARD = "会员卡";

        /// <summary>
        /// 非会员消费提示。
        /// </summary>
        private const string NO_MEMBER = "未指定消费的会员！";

        /// <summary>
        /// 卡状态正常。
        /// </summary>
        private const string CARD_STATE = "正常";

        /// <summary>
        /// 卡提示。
        /// </summary>
        private const string CARD_INFO = "该卡已经被{0},不能正常使用！";

        /// <summary>
        /// 库存信息。
        /// </summary>
        private const string FILE_PATH = "wav\\";

        /// <summary>
        /// 缺省日期。
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";

        /// <summary>
        /// 汉字处方点击拼音码时的初始化信息
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";

        /// <summary>
        /// 汉字处方点击名字时的初始化信息
        /// </summary>
        private const string ITEM_DEFAULT_NAME = "请输入姓名，然后按回车键";

        /// <summary>
        /// 条形码标签
        /// </summary>
        private System.Windows.Forms.Label lblBarCode;

        /// <summary>
        /// 是否需要处方
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// 条形码文本
        /// </summary>
        private TextBoxComm txtBarCode;

        /// <summary>
        /// 是否需要处方
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSellList;

        /// <summary>
        /// 西药处方
        /// </summary>
        private System.Windows.Forms.TabControl tabSellMdc;

        /// <summary>
        /// 西药页标签
        /// </summary>
        private System.Windows.Forms.TabPage tabMdcPage;

        /// <summary>
        /// 中药页标签
        /// </summary>
        private System.Windows.Forms.TabPage tabMdcChsPage;

        /// <summary>
        /// 左侧树节点图片
        /// </summary>
        private System.Windows.Forms.ImageList imlTreeNode;

        /// <summary>
        /// 数量标签。
        /// </summary>
        private System.Windows.Forms.Label lblCount;

        /// <summary>
        /// 容器。
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// 输入销售数量
        /// </summary>
        private EditNumBox nebSellCount;

        /// <summary>
        /// 标签。
        /// </summary>
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// 数量。
        /// </summary>
        private EditNumBox nebCount;

        /// <summary>
        /// 容器。
        /// </summary>
        private System.Windows.Forms.Panel plnMdc;

        /// <summary>
        /// 右边容器。
        /// </summary>
        private Panel panel5;

        /// <summary>
        /// 右左容器。
        /// </summary>
        private Panel panel6;

        /// <summary>
        /// 批准文号标签。
        /// </summary>
        private Label lblLicenseTitle;

        /// <summary>
        /// 生产厂标签。
        /// </summary>
        private Label lblProductionFactory;

        /// <summary>
        /// 容器。
        /// </summary>
        private Panel panel7;

        /// <summary>
        /// 总价标签。
        /// </summary>
        private Label lblAllSum;

        /// <summary>
        /// 容器。
        /// </summary>
        private Panel panel8;

        /// <summary>
        /// 总价。
        /// </summary>
        private EditNumBox nebAllSum;

        /// <summary>
        /// 批准文号。
        /// </summary>
        private TextBoxComm txtLicenseTitle;

        /// <summary>
        /// 生产厂。
        /// </summary>
        private TextBoxComm txtProductionFactory;

        /// <summary>
        /// 进价。
        /// </summary>
        private EditNumBox nebCost;

        /// <summary>
        /// 进价标签。
        /// </summary>
        private Label lblCost;

        /// <summary>
        /// 容器。
        /// </summary>
        private Panel panel9;

        /// <summary>
        /// 显示中药销售的处方
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSellChsList;

        /// <summary>
        /// 中药销售窗体
        /// </summary>
        private System.Windows.Forms.Panel plnMdcChs;

        /// <summary>
        /// 中药产地
        /// </summary>
        private TextBoxComm txtProductionArea;

        /// <summary>
        /// 中药产地标签
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// 中药数量标签
        /// </summary>
        private System.Windows.Forms.Label lblAmount;

        /// <summary>
        /// 中药序号
        /// </summary>
        private TextBoxComm txtChsID;

        /// <summary>
        /// 中药库存数量
        /// </summary>
        private EditNumBox txtCount;

        /// <summary>
        /// 中药代码标签
        /// </summary>
        private System.Windows.Forms.Label lblChsCode;

        /// <summary>
        /// 总价金额
        /// </summary>
        private System.Windows.Forms.Label label13;

        /// <summary>
        /// 中药代码标签
        /// </summary>
        private System.Windows.Forms.Label lblChsID;

        /// <summary>
        /// 销售数量
        /// </summary>
        private EditNumBox txtSellCount;

        /// <summary>
        /// 销售数量标签
        /// </summary>
        private Label label15;

        /// <summary>
        /// 容器
        /// </summary>
        private Panel panel11;

        /// <summary>
        /// 容器。
        /// </summary>
        private System.Windows.Forms.Panel pnlMemberInfo;

        /// <summary>
        /// 分组框
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;

        /// <summary>
        /// 汇计积分。
        /// </summary>
        private EditNumBox nebAllFraction;

        /// <summary>
        /// 即时积分。
        /// </summary>
        private EditNumBox nebCurFraction;

        /// <summary>
        /// 现金金额。
        /// </summary>
        private EditNumBox nebAllCash;

        /// <summary>
        /// 即时付款。
        /// </summary>
        private EditNumBox nebCurPay;

        /// <summary>
        /// 汇计积分标签。
        /// </summary>
        private Label lblAllFraction;

        /// <summary>
        /// 现金积分标签。
        /// </summary>
        private Label lblAllCash;

        /// <summary>
        /// 即时积分标签。
        /// </summary>
        private Label lblCurFraction;

        /// <summary>
        /// 即时付款标签。
        /// </summary>
        private Label lblCurPay;

        /// <summary>
        /// 分组框。
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// 会员编号。
        /// </summary>
        private TextBoxComm txtUserID;

        /// <summary>
        /// 会员编号标签。
        /// </summary>
        private Label lblID;

        /// <summary>
        /// 折扣。
        /// </summary>
        private EditNumBox nebDiscount;

        /// <summary>
        /// 折扣标签。
        /// </summary>
        private System.Windows.Forms.Label lblDiscount;

        /// <summary>
        /// 卡状态。
        /// </summary>
        private TextBoxComm txtCardState;

        /// <summary>
        /// 状态文本。
        /// </summary>
        private Label lblCardState;

        /// <summary>
        /// 现金金额。
        /// </summary>
        private EditNumBox nebCash;

        /// <summary>
        /// 积分。
        /// </summary>
        private EditNumBox nebFraction;

        /// <summary>
        /// 证件号。
        /// </summary>
        private TextBoxComm txtIdentity;

        /// <summary>
        /// 日期修改控件。
        /// </summary>
        private CalmeVik.CSharp.Ctrl.DateEdit dtpBirthday;

        /// <summary>
        /// 性别男。
        /// </summary>
        private RadioButton rdbMan;

        /// <summary>
        /// 性别女。
        /// </summary>
        private RadioButton rdbWoman;

        /// <summary>
        /// 姓名。
        /// </summary>
        private TextBoxComm txtName;

        /// <summary>
        /// 姓名。
        /// </summary>
        private Label label5;

        /// <summary>
        /// 证件号。
        /// </summary>
        private Label label10;

        /// <summary>
        /// 生日。
        /// </summary>
        private Label label6;

        /// <summary>
        /// 性别。
        /// </summary>
        private Label label9;

        /// <summary>
        /// 积分标签。
        /// </summary>
        private Label label7;

        /// <summary>
        /// 现金标签。
        /// </summary>
        private Label label8;

        /// <summary>
        /// 会员条件。
        /// </summary>
        private GroupBox gpbMember;
        /// <summary>
        /// 身份证输入控件
        /// </summary>
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtIdentityCard;
        /// <summary>
        /// ID编号
        /// </summary>
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtID;
        /// <summary>
        /// 选择用ID编号查询
        /// </summary>
        private RadioButton rdbID;
        /// <summary>
        /// 选择用身份证查询
        /// </summary>
        private RadioButton rdbIdentityCard;

        /// <summary>
        /// 支付方式
        /// </summary>
        private System.Windows.Forms.ComboBox cboPayWay;

        /// <summary>
        /// 支付方式标签
        /// </summary>
        private System.Windows.Forms.Label lblPayWay;

        /// <summary>
        /// 中药规格
        /// </summary>
        private System.Windows.Forms.Label lblStandards;

        /// <summary>
        /// 中药规格
        /// </summary>
        private TextBoxComm txtChsStandards;

        /// <summary>
        /// 中药单位
        /// </summary>
        private System.Windows.Forms.Label lblChsUnit;

        /// <summary>
        /// 剂量
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudAmount;

        /// <summary>
        /// 容器控件
        /// </summary>
        private System.Windows.Forms.Panel panel13;

        /// <summary>
        /// 容器
        /// </summary>
        private System.Windows.Forms.Panel panel12;

        /// <summary>
        /// 总价
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// 进价
        /// </summary>
        private EditNumBox nebChsCost;

        /// <summary>
        /// 总价
        /// </summary>
        private EditNumBox nebChsAllSum;

        /// <summary>
        /// 总价标签
        /// </summary>
        private System.Windows.Forms.Label label11;

        /// <summary>
        /// 进价标签
        /// </summary>
        private System.Windows.Forms.Label label12;

        /// <summary>
        /// 中药支付方式
        /// </summary>
        private System.Windows.Forms.ComboBox cboChsPayWay;

        /// <summary>
        /// 支付方式标签
        /// </summary>
        private System.Windows.Forms.Label label14;

        /// <summary>
        /// 西药规格
        /// </summary>
        private TextBoxComm txtStandards;

        /// <summary>
        /// 西药单位
        /// </summary>
        private System.Windows.Forms.Label lblUnit;
  
        /// <summary>
        /// 编码
        /// </summary>
        private System.Windows.Forms.ComboBox txtChsCode;

        /// <summary>
        /// 状态显示
        /// </summary>
        private System.Windows.Forms.StatusStrip stbSell;

        /// <summary>
        /// 重新连接的状态
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslReConnect;

        /// <summary>
        /// 连接状态
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslConnectStateText;

        /// <summary>
        /// 连接状态
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslConnectState;

        /// <summary>
        /// 操作员
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslWorkerText;

        /// <summary>
        /// 操作员
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslWorker;

        /// <summary>
        /// 角色文本
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslRoleText;

        /// <summary>
        /// 角色
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslRole;

        /// <summary>
        /// 日期文本
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslDateText;

        /// <summary>
        /// 日期
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslDate;

        /// <summary>
        /// 时间文本
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslTimeText;

        /// <summary>
        /// 时间
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslTime;

        /// <summary>
        /// 计时器
        /// </summary>
        private System.Windows.Forms.Timer tmrSell;

        /// <summary>
        /// 声音文本状态
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslSoundText;

        /// <summary>
        /// 声音状态
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslSoundState;

        /// <summary>
        /// 标记
        /// </summary>
        private System.Windows.Forms.Label lblMark;

        /// <summary>
        /// 会员
        /// </summary>
        private System.Windows.Forms.Label lblMember;

        /// <summary>
        /// 信息
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslMsg;

        /// <summary>
        /// 注册
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslRegsiterText;

        /// <summary>
        /// 注册
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslRegsiter;

        /// <summary>
        /// 版权
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslCopyRightText;

        /// <summary>
        /// 版权
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslCopyRight;

        /// <summary>
        /// 容器控件
        /// </summary>
        private System.Windows.Forms.Panel panel3;

        /// <summary>
        /// 容器
        /// </summary>
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// 帮组提供器
        /// </summary>
        private System.Windows.Forms.HelpProvider helpGBMMS;

        /// <summary>
        /// 消费单号
        /// </summary>
        private System.Windows.Forms.Label label16;

        /// <summary>
        /// 消费单号
        /// </summary>
        private System.Windows.Forms.Label lblConsumptionID;

        /// <summary>
        /// 消费单号
        /// </summary>
        private System.Windows.Forms.Label label17;

        /// <summary>
        /// 消费单号
        /// </summary>
        private System.Windows.Forms.Label lblChsConsumptionID;

        /// <summary>
        /// 错误提供器
        /// </summary>
        private System.Windows.Forms.ErrorProvider error;

        /// <summary>
        /// 西药菜单
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsSellMdc;

        /// <summary>
        /// 会员菜单
        /// </summary>
        private ToolStripMenuItem mnuMember;

        /// <summary>
        /// 追加支付菜单
        /// </summary>
        private ToolStripMenuItem mnu_Pay;

        /// <summary>
        /// 会员积分支付菜单
        /// </summary>
        private ToolStripMenuItem mnu_MemberPay;

        /// <summary>
        /// 打开钱箱菜单
        /// </summary>
        private ToolStripMenuItem mnu_OpenCash;

        /// <summary>
        /// 打印菜单
        /// </summary>
        private ToolStripMenuItem mnu_Print;

        /// <summary>
        /// POS处理菜单
        /// </summary>
        private ToolStripMenuItem mnu_PosDisposition;

        /// <summary>
        /// 退药菜单
        /// </summary>
        private ToolStripMenuItem mnu_ReturnMdc;

        /// <summary>
        /// 取消零售菜单
        /// </summary>
        private ToolStripMenuItem mnu_SellCancel;

        /// <summary>
        /// 操作员注销菜单
        /// </summary>
        private ToolStripMenuItem mnu_UserLogout;

        /// <summary>
        /// 会员登陆菜单
        /// </summary>
        private ToolStripMenuItem mnuLogin;

        /// <summary>
        /// 会员充值菜单
        /// </summary>
        private ToolStripMenuItem mnu_Fill;

        /// <summary>
        /// 会员挂失菜单
        /// </summary>
        private ToolStripMenuItem mnu_Lost;

        /// <summary>
        /// 会员解挂菜单
        /// </summary>
        private ToolStripMenuItem mnu_Effective;

        /// <summary>
        /// 会员注销菜单。
        /// </summary>
        private ToolStripMenuItem mnu_Logout;

        /// <summary>
        /// 会员退款菜单
        /// </summary>
        private ToolStripMenuItem mnu_ReturnMoney;

        /// <summary>
        /// 帮助菜单
        /// </summary>
        private ToolStripMenuItem mnu_Help;

        /// <summary>
        /// 菜单分切符。
        /// </summary>
        private ToolStripSeparator toolStripMenuItem1;

        /// <summary>
        /// 菜单分切符。
        /// </summary>
        private ToolStripSeparator toolStripMenuItem4;

        /// <summary>
        /// 菜单分切符。。
        /// </summary>
        private ToolStripSeparator toolStripMenuItem3;

        /// <summary>
        /// 菜单分切符工具。
        /// </summary>
        private ToolStripSeparator toolStripMenuItem6;

        /// <summary>
        /// 菜单分切符。
        /// </summary>
        private ToolStripSeparator toolStripMenuItem5;

        /// <summary>
        /// 菜单
        /// </summary>
        private MenuStrip mnutShotCut;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem tsmiShortCut;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem mnuExit;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem mnuHelp;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem mnuPay;

        /// <summary>
        /// 菜单。
        /// </summary>
        private ToolStripMenuItem mnuMemberPay;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem mnuOpenCashBoxToolStripMenuItem;

        /// <summary>
        /// 菜单打印
        /// </summary>
        private ToolStripMenuItem mnuPrintToolStripMenuItem;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem posDispositionToolStripMenuItem;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem mnuReturnMdc;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem mnuSellCancel;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem tmnuUserLogout;

        /// <summary>
        /// 菜单分切符菜单
        /// </summary>
        private ToolStripSeparator toolStripMenuItem2;

        /// <summary>
        /// 菜单会员登陆
        /// </summary>
        private ToolStripMenuItem mnuMemberLogin;

        /// <summary>
        /// 菜单会员充值
        /// </summary>
        private ToolStripMenuItem mnuMemberFill;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem mnuMemberLost;

        /// <summary>
        /// 菜单
        /// </summary>
        private ToolStripMenuItem mnuMemberEffective;

        /// <summary>
        /// 菜单。
        /// </summary>
        private ToolStripMenuItem mnuMemberLogout;

        /// <summary>
        /// 菜单。
        /// </summary>
        private ToolStripMenuItem mnuMemberReturnMoney;

        /// <summary>
        /// 菜单。
        /// </summary>
        private ToolStripMenuItem mnu_Password;

        /// <summary>
        /// 菜单。
        /// </summary>
        private ToolStripMenuItem mnuPassword;

        /// <summary>
        /// 菜单查询
        /// </summary>
        private ToolStripMenuItem mnuFind;

        /// <summary>
        /// 菜单查询
        /// </summary>
        private ToolStripMenuItem mnu_Find;

        /// <summary>
        /// 菜单分切符
        /// </summary>
        private ToolStripSeparator toolStripMenuItem7;

        /// <summary>
        /// 西药销售总金额
        /// </summary>
        private System.Windows.Forms.Label lblPayMdcSum;

        /// <summary>
        /// 中药销售总金额
        /// </summary>
        private System.Windows.Forms.Label lblPayChsSum;

        /// <summary>
        /// 菜单分切符
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;

        /// <summary>
        /// 删除菜单
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnu_Delete;

        /// <summary>
        /// 分离器
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator tsmSplit;

        /// <summary>
        /// 零售价格控件
        /// </summary>
        private CalmeVik.CSharp.Ctrl.NumEditBox nebPrice;

        /// <summary>
        /// 零售价格
        /// </summary>
        private System.Windows.Forms.Label lblOutPrice;

        /// <summary>
        /// 零售价格
        /// </summary>
        private CalmeVik.CSharp.Ctrl.NumEditBox nebChsOutPrice;

        /// <summary>
        ///零售价格
        /// </summary>
        private System.Windows.Forms.Label lblChsPrice;

        /// <summary>
        /// 修改价格菜单
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuEditPrice;

        /// <summary>
        /// 修改积分菜单
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuEditFraction;

        /// <summary>
        /// 修改积分菜单
        /// </summary>
        private ToolStripMenuItem mnu_Calc;

        /// <summary>
        /// 汤剂量
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuCalc;

        /// <summary>
        /// 处方
        /// </summary>
        private System.Windows.Forms.CheckBox chkIsPrescribe;

        /// <summary>
        /// 处方开关
        /// </summary>
        private ToolStripMenuItem mnuPrescribe;

        /// <summary>
        /// 报溢菜单
        /// </summary>
        private ToolStripMenuItem mnu_ScrapsMdc;

        /// <summary>
        /// 报溢菜单
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuScrapsMdc;

        /// <summary>
        /// 询价结账
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuDekayPay;

        /// <summary>
        /// 其他业务菜单
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuOther;

        /// <summary>
        /// 询价结账菜单
        /// </summary>
        private ToolStripMenuItem mnu_DekayPay;

        /// <summary>
        /// 报溢结账菜单
        /// </summary>
        private ToolStripSeparator toolStripMenuItem10;

        /// <summary>
        /// 重复开药菜单
        /// </summary>
        private ToolStripMenuItem mnu_RegisterPrescribe;

        /// <summary>
        /// 重复开药菜单
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuRegisterPrescribe;

        /// <summary>
        /// 负责人
        /// </summary>
        private System.Windows.Forms.ComboBox cboSeller;

        /// <summary>
        /// 销售人菜单
        /// </summary>
        private System.Windows.Forms.Label lblSeller;

        /// <summary>
        /// 生产企业
        /// </summary>
        private System.Windows.Forms.ComboBox cboChsCode;

        /// <summary>
        /// 优惠菜单
        /// </summary>
        private ToolStripMenuItem mnu_Discount;

        /// <summary>
        /// 优惠销售
        /// </summary>
        private ToolStripMenuItem mnuDiscount;

        /// <summary>
        ///查询会员电话号码文本
        /// </summary>
        private System.Windows.Forms.TextBox txtPhone;

        /// <summary>
        ///查询会员电话号码复选框
        /// </summary>
        private System.Windows.Forms.RadioButton rdoPhone;

        /// <summary>
        /// 电话号码标签
        /// </summary>
        private System.Windows.Forms.Label label21;

        /// <summary>
        /// 药品名称文本
        /// </summary>
        private System.Windows.Forms.TextBox txtDrugName;

        /// <summary>
        /// 会员药品名称下拉框
        /// </summary>
        private System.Windows.Forms.ComboBox cboMemberDrugName;

        /// <summary>
        /// 中药剂量
        /// </summary>
        private System.Windows.Forms.TextBox txtMdcChsCode;

        /// <summary>
        /// A plain Windows Forms TextBox that sits beside txtMdcChsCode. Like it, and like txtPhone
        /// and txtDrugName, it is not the TextBoxComm type that most entry fields here use. Code
        /// that relies on members of TextBoxComm cannot use this box unless its declared type is
        /// changed as well.
        /// </summary>
        private System.Windows.Forms.TextBox txtMdcChsChsCode;

        #region 188

        /// <summary>
        ///随货单
        /// </summary>
        private System.Windows.Forms.Label label18;

        /// <summary>
        ///监管码编辑框
        /// </summary>
        private TextBoxComm txtSupervisionCode;

        /// <summary>
        ///会员有效期
        /// </summary>
        private System.Windows.Forms.Label lblMemberDay;

        /// <summary>
        /// 会员有效期
        /// </summary>
        private EditNumBox enbSumOld;

        /// <summary>
        /// 会员有效期
        /// </summary>
        private EditNumBox enbSumOldChs;
        #endregion
        #endregion

        /// <summary>
        /// Holds a value of the nested type SellMedicine.ChangeUserHandler. The field is private,
        /// so only code in this class can set or read it.
        /// </summary>
        private SellMedicine.ChangeUserHandler changeUser;

        /// <summary>
        /// A private field of the nested type SellMedicine.GetUserPaySum. Its Pascal-case name
        /// differs from the camel-case names of the other fields, so searches for it must use this
        /// exact spelling.
        /// </summary>
        private SellMedicine.GetUserPaySum GetAllUserPaySum;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only on an explicit Dispose call and false when the
            // finalizer runs. Managed components may be touched only in the true case. The null
            // check covers a form whose container was never created, because the field is not
            // assigned anywhere in this class.
            if (disposing && components != null)
            {
                // Disposing the container releases every component that was added to it. It does
                // this in one call, so the fields for those components need no separate Dispose
                // calls.
                components.Dispose();
            }
            // This runs on both paths, including the finalizer path, so the Form base class always
            // gets to release its window handle. On the disposing path, Control.Dispose also
            // disposes each child in the Controls collection. That releases the grids, text boxes,
            // labels and panels declared above without listing them here.
            base.Dispose(disposing);
        }
    }
}
