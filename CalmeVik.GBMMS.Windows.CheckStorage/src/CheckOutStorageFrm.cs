/*
 * Each constructor picks a facade query for the barcode; Init reserves a new consumption ID, and
 * ShowData copies the first returned row into disabled or hidden controls, seeding the count box
 * with the book quantity. On confirm, from the button or from Enter in the count box,
 * ToConsumption and ToRetail rebuild records from those controls, so the hidden price, price-code
 * and date controls carry data and are not only for display. The constructor used decides which
 * posting runs, because the handler checks only whether lblInStorageDate is visible. Both records
 * share the ID shown in lblConsumptionID.
 */
using System;
using CalmeVik.GBMMS.Ctrl;
using System.Windows.Forms;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using System.Data;

namespace CalmeVik.GBMMS.Windows.CheckStorage
{
    /// <summary>
    /// A modal dialog for counting one stock item. It reports its outcome to the caller through
    /// DialogResult. Data moves one way: a facade DataTable row goes into the controls, the
    /// controls are read into Retail and Consumption objects, and those objects go back to the
    /// facade. The designer disables groupBox1 and nebCurCount, so nebCheckCount is the only field
    /// the user edits.
    /// </summary>
    public class CheckOutStorageFrm : System.Windows.Forms.Form
    {
        #region 私有字段
        /// <summary>
        /// The single facade instance used for ID generation, loading and posting. It is created
        /// with the form, so the constructors can query it right after Init.
        /// </summary>
        private CheckStorageFCD checkStorageFCD = new CheckStorageFCD();   
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionFactory;
        private CalmeVik.GBMMS.Ctrl.Combox cboMdcType;
        private CalmeVik.GBMMS.Ctrl.Combox cboUnit;
        private System.Windows.Forms.Label lblCount;
        /// <summary>
        /// Disabled and read-only. It holds the book quantity that ToRetail subtracts from, so it
        /// must contain an integer string.
        /// </summary>
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebCurCount;
        private System.Windows.Forms.Button btnCheckOutStorage;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblLicenseTitle;
        private System.Windows.Forms.Label lblProductionFactory;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.GroupBox groupBox1;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
        private System.Windows.Forms.Label lblBarCode;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboSupplyFactory;
        private System.Windows.Forms.Label lblTypeCode;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtStandards;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtBarCode;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtLicenseTitle;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ImageList imlTable;
        /// <summary>
        /// The only enabled input. It is read with int.Parse in ToRetail and again for batch
        /// posting, so empty or non-integer text throws FormatException.
        /// </summary>
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebCheckCount;
        private System.Windows.Forms.Label lblCheckCount;
        /// <summary>
        /// Hidden two-decimal box. It carries the row's OutPrice into Retail through float.Parse.
        /// </summary>
        private CalmeVik.CSharp.Ctrl.NumEditBox nebOutPrice;
        private CalmeVik.CSharp.Ctrl.NumEditBox nebInPrice;
        private System.Windows.Forms.Label lblCheckNo;
        private System.Windows.Forms.Label lblConsumptionID;
        private System.Windows.Forms.DateTimePicker dtpCheckStorageDate;
        /// <summary>
        /// Its Visible flag is set by the constructors and read by the confirm handler to pick the
        /// posting method.
        /// </summary>
        private System.Windows.Forms.Label lblInStorageDate;
        /// <summary>
        /// Hidden label carrying the row's PriceCode into Retail.PriceCode. Its designer text is
        /// kept if no row is loaded.
        /// </summary>
        private Label lblPriceCode;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container, which owns error, imlTable and the two Combox
			// instances created with it.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckOutStorageFrm));
            this.lblCount = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.dtpCheckStorageDate = new System.Windows.Forms.DateTimePicker();
            this.lblCheckCount = new System.Windows.Forms.Label();
            this.lblCheckNo = new System.Windows.Forms.Label();
            this.lblConsumptionID = new System.Windows.Forms.Label();
            this.btnCheckOutStorage = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblInStorageDate = new System.Windows.Forms.Label();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.nebOutPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.nebInPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.nebCheckCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtBarCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtLicenseTitle = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.nebCurCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(16, 205);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 145;
            this.lblCount.Text = "库存数量";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(25, 54);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 76;
            this.lblName.Text = "名称";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(254, 116);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 79;
            this.lblUnit.Text = "单位";
            // 
            // lblLicenseTitle
            // 
            this.lblLicenseTitle.AutoSize = true;
            this.lblLicenseTitle.Location = new System.Drawing.Point(25, 84);
            this.lblLicenseTitle.Name = "lblLicenseTitle";
            this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
            this.lblLicenseTitle.TabIndex = 80;
            this.lblLicenseTitle.Text = "批准文号";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(253, 54);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
            this.lblProductionFactory.TabIndex = 82;
            this.lblProductionFactory.Text = "生产厂商";
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // imlTable
            // 
            this.imlTable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTable.ImageStream")));
            this.imlTable.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTable.Images.SetKeyName(0, "Database-Add.ico");
            this.imlTable.Images.SetKeyName(1, "Database-Edit.ico");
            this.imlTable.Images.SetKeyName(2, "Database-Delete.ico");
            this.imlTable.Images.SetKeyName(3, "Database-Close.ico");
            this.imlTable.Images.SetKeyName(4, "Database-Save.ico");
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(25, 24);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(41, 12);
            this.lblBarCode.TabIndex = 74;
            this.lblBarCode.Text = "条形码";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(253, 24);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 75;
            this.lblTypeCode.Text = "分类";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblPriceCode);
            this.groupBox1.Controls.Add(this.nebOutPrice);
            this.groupBox1.Controls.Add(this.nebInPrice);
            this.groupBox1.Controls.Add(this.cboUnit);
            this.groupBox1.Controls.Add(this.cboMdcType);
            this.groupBox1.Controls.Add(this.cboProductionFactory);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.lblBarCode);
            this.groupBox1.Controls.Add(this.cboSupplyFactory);
            this.groupBox1.Controls.Add(this.lblTypeCode);
            this.groupBox1.Controls.Add(this.txtStandards);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.lblLicenseTitle);
            this.groupBox1.Controls.Add(this.lblProductionFactory);
            this.groupBox1.Controls.Add(this.txtBarCode);
            this.groupBox1.Controls.Add(this.txtLicenseTitle);
            this.groupBox1.Controls.Add(this.lblStandards);
            this.groupBox1.Controls.Add(this.lblSupplyFactory);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(15, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(481, 154);
            this.groupBox1.TabIndex = 186;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "药品信息";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(24, 113);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 81;
            this.lblStandards.Text = "规格";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(253, 84);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 144;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // dtpCheckStorageDate
            // 
            this.dtpCheckStorageDate.CustomFormat = "yyyy-MM-dd";
            this.dtpCheckStorageDate.Enabled = false;
            this.dtpCheckStorageDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCheckStorageDate.Location = new System.Drawing.Point(400, 196);
            this.dtpCheckStorageDate.Name = "dtpCheckStorageDate";
            this.dtpCheckStorageDate.Size = new System.Drawing.Size(96, 21);
            this.dtpCheckStorageDate.TabIndex = 159;
            this.dtpCheckStorageDate.Visible = false;
            // 
            // lblCheckCount
            // 
            this.lblCheckCount.AutoSize = true;
            this.lblCheckCount.Location = new System.Drawing.Point(168, 205);
            this.lblCheckCount.Name = "lblCheckCount";
            this.lblCheckCount.Size = new System.Drawing.Size(53, 12);
            this.lblCheckCount.TabIndex = 190;
            this.lblCheckCount.Text = "盘点数量";
            // 
            // lblCheckNo
            // 
            this.lblCheckNo.AutoSize = true;
            this.lblCheckNo.Location = new System.Drawing.Point(16, 9);
            this.lblCheckNo.Name = "lblCheckNo";
            this.lblCheckNo.Size = new System.Drawing.Size(53, 12);
            this.lblCheckNo.TabIndex = 192;
            this.lblCheckNo.Text = "盘点单号";
            // 
            // lblConsumptionID
            // 
            this.lblConsumptionID.AutoSize = true;
            this.lblConsumptionID.ForeColor = System.Drawing.Color.Navy;
            this.lblConsumptionID.Location = new System.Drawing.Point(92, 9);
            this.lblConsumptionID.Name = "lblConsumptionID";
            this.lblConsumptionID.Size = new System.Drawing.Size(89, 12);
            this.lblConsumptionID.TabIndex = 193;
            this.lblConsumptionID.Text = "PX010903180001";
            // 
            // btnCheckOutStorage
            // 
            this.btnCheckOutStorage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCheckOutStorage.Image = global::CalmeVik.GBMMS.Windows.CheckStorage.Properties.Resources._06238;
            this.btnCheckOutStorage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCheckOutStorage.Location = new System.Drawing.Point(306, 227);
            this.btnCheckOutStorage.Name = "btnCheckOutStorage";
            this.btnCheckOutStorage.Size = new System.Drawing.Size(78, 35);
            this.btnCheckOutStorage.TabIndex = 189;
            this.btnCheckOutStorage.Text = "确定";
            this.btnCheckOutStorage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCheckOutStorage.UseVisualStyleBackColor = true;
            this.btnCheckOutStorage.Click += new System.EventHandler(this.btnCheckOutStorage_Click);
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExit.Image = global::CalmeVik.GBMMS.Windows.CheckStorage.Properties.Resources.back;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExit.Location = new System.Drawing.Point(405, 227);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(78, 35);
            this.btnExit.TabIndex = 185;
            this.btnExit.Text = "退出";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblInStorageDate
            // 
            this.lblInStorageDate.AutoSize = true;
            this.lblInStorageDate.Location = new System.Drawing.Point(341, 202);
            this.lblInStorageDate.Name = "lblInStorageDate";
            this.lblInStorageDate.Size = new System.Drawing.Size(53, 12);
            this.lblInStorageDate.TabIndex = 194;
            this.lblInStorageDate.Text = "入库时间";
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(200, 136);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 159;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.DecimalLength = 2;
            this.nebOutPrice.Location = new System.Drawing.Point(450, 63);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(48, 21);
            this.nebOutPrice.TabIndex = 158;
            this.nebOutPrice.Text = "0.00";
            this.nebOutPrice.Visible = false;
            // 
            // nebInPrice
            // 
            this.nebInPrice.DecimalLength = 2;
            this.nebInPrice.Location = new System.Drawing.Point(450, 24);
            this.nebInPrice.Name = "nebInPrice";
            this.nebInPrice.Size = new System.Drawing.Size(51, 21);
            this.nebInPrice.TabIndex = 157;
            this.nebInPrice.Text = "0.00";
            this.nebInPrice.Visible = false;
            // 
            // nebCheckCount
            // 
            this.nebCheckCount.FoucDownContrl = null;
            this.nebCheckCount.FoucEnterContrl = null;
            this.nebCheckCount.FoucLeftContrl = null;
            this.nebCheckCount.FoucRightContrl = null;
            this.nebCheckCount.FoucUpContrl = null;
            this.nebCheckCount.Location = new System.Drawing.Point(227, 196);
            this.nebCheckCount.Name = "nebCheckCount";
            this.nebCheckCount.Size = new System.Drawing.Size(80, 21);
            this.nebCheckCount.TabIndex = 1;
            this.nebCheckCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebCheckCount_KeyDown);
            // 
            // cboUnit
            // 
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = null;
            this.cboUnit.Location = new System.Drawing.Point(308, 113);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(122, 20);
            this.cboUnit.TabIndex = 124;
            // 
            // cboMdcType
            // 
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = null;
            this.cboMdcType.Location = new System.Drawing.Point(308, 18);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(122, 20);
            this.cboMdcType.TabIndex = 123;
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = null;
            this.cboProductionFactory.FoucEnterContrl = null;
            this.cboProductionFactory.FoucLeftContrl = null;
            this.cboProductionFactory.FoucRightContrl = null;
            this.cboProductionFactory.FoucUpContrl = null;
            this.cboProductionFactory.Location = new System.Drawing.Point(308, 48);
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(121, 22);
            this.cboProductionFactory.TabIndex = 122;
            this.cboProductionFactory.ValueMember = "Code";
            // 
            // txtName
            // 
            this.txtName.FoucDownContrl = null;
            this.txtName.FoucEnterContrl = null;
            this.txtName.FoucLeftContrl = null;
            this.txtName.FoucRightContrl = null;
            this.txtName.FoucUpContrl = null;
            this.txtName.Location = new System.Drawing.Point(79, 49);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(107, 21);
            this.txtName.TabIndex = 119;
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = null;
            this.cboSupplyFactory.FoucEnterContrl = null;
            this.cboSupplyFactory.FoucLeftContrl = null;
            this.cboSupplyFactory.FoucRightContrl = null;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.Location = new System.Drawing.Point(308, 80);
            this.cboSupplyFactory.MdcType = 'X';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(122, 18);
            this.cboSupplyFactory.TabIndex = 156;
            this.cboSupplyFactory.ValueMember = "Code";
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = null;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = null;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = null;
            this.txtStandards.Location = new System.Drawing.Point(79, 107);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(107, 21);
            this.txtStandards.TabIndex = 99;
            // 
            // txtBarCode
            // 
            this.txtBarCode.FoucDownContrl = null;
            this.txtBarCode.FoucEnterContrl = null;
            this.txtBarCode.FoucLeftContrl = null;
            this.txtBarCode.FoucRightContrl = null;
            this.txtBarCode.FoucUpContrl = null;
            this.txtBarCode.Location = new System.Drawing.Point(79, 18);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(107, 21);
            this.txtBarCode.TabIndex = 96;
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.FoucDownContrl = null;
            this.txtLicenseTitle.FoucEnterContrl = null;
            this.txtLicenseTitle.FoucLeftContrl = null;
            this.txtLicenseTitle.FoucRightContrl = null;
            this.txtLicenseTitle.FoucUpContrl = null;
            this.txtLicenseTitle.Location = new System.Drawing.Point(79, 80);
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(107, 21);
            this.txtLicenseTitle.TabIndex = 98;
            // 
            // nebCurCount
            // 
            this.nebCurCount.Enabled = false;
            this.nebCurCount.FoucDownContrl = null;
            this.nebCurCount.FoucEnterContrl = null;
            this.nebCurCount.FoucLeftContrl = null;
            this.nebCurCount.FoucRightContrl = null;
            this.nebCurCount.FoucUpContrl = null;
            this.nebCurCount.Location = new System.Drawing.Point(75, 196);
            this.nebCurCount.Name = "nebCurCount";
            this.nebCurCount.ReadOnly = true;
            this.nebCurCount.Size = new System.Drawing.Size(66, 21);
            this.nebCurCount.TabIndex = 146;
            // 
            // CheckOutStorageFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 274);
            this.Controls.Add(this.dtpCheckStorageDate);
            this.Controls.Add(this.lblInStorageDate);
            this.Controls.Add(this.lblConsumptionID);
            this.Controls.Add(this.lblCheckNo);
            this.Controls.Add(this.nebCheckCount);
            this.Controls.Add(this.lblCheckCount);
            this.Controls.Add(this.btnCheckOutStorage);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.nebCurCount);
            this.Controls.Add(this.lblCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckOutStorageFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "盘点";
            this.Load += new System.EventHandler(this.CheckOutStorageFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region 初始化
        /// <summary>
        /// Whole-stock mode. Hiding lblInStorageDate here is what later routes confirm to
        /// CheckOutStorage.
        /// </summary>
        public CheckOutStorageFrm(string barCode)
        {
            InitializeComponent();
            Init();
            dtpCheckStorageDate.Visible = false;
            lblInStorageDate.Visible = false;
            // If the query returns null, ShowData's Rows access throws inside its try and the
            // empty catch swallows it, leaving the form unfilled.
            ShowData(this.checkStorageFCD.GetMdcUnCheckStorageItem(barCode));
        }

        /// <summary>
        /// Batch mode for the stock entered on inStorage. The visible date label routes confirm to
        /// CheckOutBatchStorage.
        /// </summary>
        public CheckOutStorageFrm(string barCode,DateTime inStorage)
        {
            InitializeComponent();
            // Init must follow InitializeComponent because it writes to controls created there.
            Init();            
            dtpCheckStorageDate.Visible = true;
            lblInStorageDate.Visible = true;
            ShowData(this.checkStorageFCD.GetCheckBatchStorageItem(barCode, inStorage));
            // The title is replaced only in batch mode. Whole-stock mode keeps the designer title.
            this.Text = "批次盘点";
        }

        private void Init()
        {
            // Overrides the designer heights of 22 and 18 so the two simple-style combo boxes
            // match.
            cboProductionFactory.Height = 20;
            cboSupplyFactory.Height = 20;
            // This ID becomes both Consumption.ID and Retail.ConsumptionID, which ties the two
            // records posted on confirm together.
            lblConsumptionID.Text = checkStorageFCD.GetNewMdcConsumptionID();
        }

        /// <summary>
        /// Fills the controls from the first row only. Any further rows are ignored.
        /// </summary>
        private void ShowData(DataTable storageItem)
        {
            try
            {
                // With no rows, the controls keep their designer texts and both count boxes stay
                // empty, so int.Parse throws on confirm and the error is shown in the message box.
                if (storageItem.Rows.Count > 0)
                {
                    // A DBNull cell becomes an empty string through ToString. For InPrice,
                    // OutPrice or Count, that empty text makes the parse in ToRetail throw on
                    // confirm.
                    DataRow row = storageItem.Rows[0];
                    // A column missing from the table throws here, and the empty catch then stops
                    // filling the remaining controls.
                    if (row["BarCode"] != null) txtBarCode.Text = row["BarCode"].ToString();
                    // Only Text is set. No item list is bound to these combo boxes here, so the
                    // value is displayed as plain text.
                    if (row["Type"] != null) cboMdcType.Text = row["Type"].ToString();
                    if (row["Name"] != null) txtName.Text = row["Name"].ToString();
                    if (row["ProductionFactory"] != null) cboProductionFactory.Text = row["ProductionFactory"].ToString();
                    if (row["LicenseTitle"] != null) txtLicenseTitle.Text = row["LicenseTitle"].ToString();
                    if (row["SupplyFactory"] != null) cboSupplyFactory.Text = row["SupplyFactory"].ToString();
                    if (row["Standards"] != null) txtStandards.Text = row["Standards"].ToString();
                    if (row["Unit"] != null) cboUnit.Text = row["Unit"].ToString();
                    // The unit code is kept in Tag, not in a visible control, and ToRetail reads
                    // it from there.
                    if (row["UnitCode"] != null) cboUnit.Tag = row["UnitCode"].ToString();
                    if (row["InPrice"] != null) nebInPrice.Text = row["InPrice"].ToString();
                    if (row["OutPrice"] != null) nebOutPrice.Text = row["OutPrice"].ToString();
                    // Both boxes get the book quantity, so confirming without editing posts a
                    // difference of zero.
                    if (row["Count"] != null) nebCurCount.Text = nebCheckCount.Text = row["Count"].ToString();
                    // The DBNull check matters here because Convert.ToDateTime cannot convert
                    // DBNull and would throw into the empty catch, skipping PriceCode.
                    if (row["InStorageDate"] != null && row["InStorageDate"] != DBNull.Value) dtpCheckStorageDate.Value = Convert.ToDateTime(row["InStorageDate"]);
                    if (row["PriceCode"] != null) lblPriceCode.Text = row["PriceCode"].ToString();
                }
      
            }
            catch { }
        }
		#endregion
		
		#region 控件事件
        /// <summary>
        /// Builds the stock-out record purely from the current control texts, so anything ShowData
        /// failed to fill is posted with designer defaults or throws while parsing.
        /// </summary>
        private Retail ToRetail()
        {
            Retail retail = new Retail();
            retail.ConsumptionID = lblConsumptionID.Text;
            retail.BarCode = txtBarCode.Text;
            // The posted quantity is book minus counted. For example, book 50 and counted 47 give
            // 3 posted as out, while counted 55 gives -5.
            retail.Count = int.Parse(nebCurCount.Text) - int.Parse(nebCheckCount.Text);
            retail.Discount = 100;
            retail.InPrice = float.Parse(nebInPrice.Text);
            retail.OutPrice = float.Parse(nebOutPrice.Text);
            // Uses today's date without time, taken when confirm is pressed rather than when the
            // form opened.
            retail.RetailDate = DateTime.Now.Date;
            // If no UnitCode was loaded, UnitCode keeps the default value of a new Retail.
            if (cboUnit.Tag != null)
                retail.UnitCode = cboUnit.Tag as string;
            // In whole-stock mode the picker is hidden, but its value is still sent: the row's
            // InStorageDate if one was loaded, otherwise the picker's default.
            retail.InStorageDate = dtpCheckStorageDate.Value;
            retail.PriceCode = lblPriceCode.Text;
           return retail;
        }

        /// <summary>
        /// Reads nothing the user edits, only the reserved ID and the logged-in user name from
        /// UserLogin, so it cannot fail on bad input.
        /// </summary>
        private Consumption ToConsumption()
        {
            Consumption consump = new Consumption();
            // One unit with zero cost and zero payment, so the consumption record adds no value
            // and serves as a header for the stock-out under the same ID.
            consump.Amount = 1;
            consump.Cost = 0;
            consump.ID = lblConsumptionID.Text;
            // Today's date at confirm time, matching RetailDate set in ToRetail.
            consump.PayDate = DateTime.Now.Date;
            consump.RealPay = 0;
            consump.Worker = UserLogin.UserName;
            return consump;
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Cancel returns No, not Cancel, so callers that test for OK treat it as not
            // confirmed.
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            Close();
        }

        private void btnCheckOutStorage_Click(object sender, System.EventArgs e)
        {
            try
            {
                // ToRetail runs first, so a count or price that does not parse throws before
                // InsertConsumption and nothing is written.
                Retail retail = ToRetail();
                // The consumption is inserted before the stock posting. If the posting then
                // throws, this method does not undo the insert.
                checkStorageFCD.InsertConsumption(ToConsumption());
                // Batch posting also receives the counted quantity itself, besides the difference
                // already stored in Retail.Count.
                if (lblInStorageDate.Visible)
                    checkStorageFCD.CheckOutBatchStorage(retail, int.Parse(nebCheckCount.Text)); 
                else
                    checkStorageFCD.CheckOutStorage(retail);
                // Reached only after both facade calls return without throwing. OK is the result a
                // caller sees when the count was posted.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with its values, so the user can correct the
                // count and confirm again.
                MessageBox.Show(ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void nebCheckCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter are the same value, so either name matches the main Enter
            // key.
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the count box confirms directly. The handler never reads sender or e,
                // so passing null is harmless.
                btnCheckOutStorage_Click(null,null);
            }
        }

        /// <summary>
        /// Load fires after the constructor has filled the controls, so focus lands on a box that
        /// already holds the book quantity.
        /// </summary>
        private void CheckOutStorageFrm_Load(object sender, EventArgs e)
        {
            // The focus is placed on the count box, the only editable field, so the user can type
            // a number and press Enter right away.
            nebCheckCount.Focus();        
        }
		#endregion        

    }
}
