namespace CalmeVik.GBMMS.Windows.Maintenance
{
    partial class MdcMaintenanceFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionFactory;
        private CalmeVik.GBMMS.Ctrl.Combox cboMdcType;
        private CalmeVik.GBMMS.Ctrl.Combox cboUnit;
        private System.Windows.Forms.Label lblCount;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebCurCount;
        private System.Windows.Forms.Button btnCheckOutStorage;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblLicenseTitle;
        private System.Windows.Forms.Label lblProductionFactory;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdcMaintenanceFrm));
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
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.nebOutPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.nebInPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtBarCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtLicenseTitle = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.dtpCheckStorageDate = new System.Windows.Forms.DateTimePicker();
            this.lblCheckCount = new System.Windows.Forms.Label();
            this.lblCheckNo = new System.Windows.Forms.Label();
            this.lblConsumptionID = new System.Windows.Forms.Label();
            this.btnCheckOutStorage = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblInStorageDate = new System.Windows.Forms.Label();
            this.nebMaintenanceCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebCurCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaintenanceInfo = new System.Windows.Forms.TextBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(40, 205);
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
            this.dtpCheckStorageDate.Location = new System.Drawing.Point(420, 196);
            this.dtpCheckStorageDate.Name = "dtpCheckStorageDate";
            this.dtpCheckStorageDate.Size = new System.Drawing.Size(96, 21);
            this.dtpCheckStorageDate.TabIndex = 159;
            this.dtpCheckStorageDate.Visible = false;
            // 
            // lblCheckCount
            // 
            this.lblCheckCount.AutoSize = true;
            this.lblCheckCount.Location = new System.Drawing.Point(268, 205);
            this.lblCheckCount.Name = "lblCheckCount";
            this.lblCheckCount.Size = new System.Drawing.Size(53, 12);
            this.lblCheckCount.TabIndex = 190;
            this.lblCheckCount.Text = "养护数量";
            // 
            // lblCheckNo
            // 
            this.lblCheckNo.AutoSize = true;
            this.lblCheckNo.Location = new System.Drawing.Point(16, 9);
            this.lblCheckNo.Name = "lblCheckNo";
            this.lblCheckNo.Size = new System.Drawing.Size(53, 12);
            this.lblCheckNo.TabIndex = 192;
            this.lblCheckNo.Text = "养护单号";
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
            this.btnCheckOutStorage.Image = global::CalmeVik.GBMMS.Windows.Maintenance.Properties.Resources._06238;
            this.btnCheckOutStorage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCheckOutStorage.Location = new System.Drawing.Point(305, 313);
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
            this.btnExit.Image = global::CalmeVik.GBMMS.Windows.Maintenance.Properties.Resources.back;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExit.Location = new System.Drawing.Point(401, 313);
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
            this.lblInStorageDate.Location = new System.Drawing.Point(449, 220);
            this.lblInStorageDate.Name = "lblInStorageDate";
            this.lblInStorageDate.Size = new System.Drawing.Size(53, 12);
            this.lblInStorageDate.TabIndex = 194;
            this.lblInStorageDate.Text = "入库时间";
            // 
            // nebMaintenanceCount
            // 
            this.nebMaintenanceCount.FoucDownContrl = null;
            this.nebMaintenanceCount.FoucEnterContrl = null;
            this.nebMaintenanceCount.FoucLeftContrl = null;
            this.nebMaintenanceCount.FoucRightContrl = null;
            this.nebMaintenanceCount.FoucUpContrl = null;
            this.nebMaintenanceCount.Location = new System.Drawing.Point(323, 196);
            this.nebMaintenanceCount.Name = "nebMaintenanceCount";
            this.nebMaintenanceCount.Size = new System.Drawing.Size(80, 21);
            this.nebMaintenanceCount.TabIndex = 1;
            this.nebMaintenanceCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebCheckCount_KeyDown);
            // 
            // nebCurCount
            // 
            this.nebCurCount.Enabled = false;
            this.nebCurCount.FoucDownContrl = null;
            this.nebCurCount.FoucEnterContrl = null;
            this.nebCurCount.FoucLeftContrl = null;
            this.nebCurCount.FoucRightContrl = null;
            this.nebCurCount.FoucUpContrl = null;
            this.nebCurCount.Location = new System.Drawing.Point(94, 196);
            this.nebCurCount.Name = "nebCurCount";
            this.nebCurCount.ReadOnly = true;
            this.nebCurCount.Size = new System.Drawing.Size(66, 21);
            this.nebCurCount.TabIndex = 146;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 232);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 195;
            this.label1.Text = "养护情况";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 232);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 196;
            this.label2.Text = "备注";
            // 
            // txtMaintenanceInfo
            // 
            this.txtMaintenanceInfo.BackColor = System.Drawing.SystemColors.Info;
            this.txtMaintenanceInfo.Location = new System.Drawing.Point(94, 229);
            this.txtMaintenanceInfo.MaxLength = 200;
            this.txtMaintenanceInfo.Multiline = true;
            this.txtMaintenanceInfo.Name = "txtMaintenanceInfo";
            this.txtMaintenanceInfo.Size = new System.Drawing.Size(146, 42);
            this.txtMaintenanceInfo.TabIndex = 197;
            this.txtMaintenanceInfo.Text = "无异常";
            this.txtMaintenanceInfo.Validated += new System.EventHandler(this.txtMaintenanceInfo_Validated);
            this.txtMaintenanceInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaintenanceInfo_KeyDown);
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(326, 229);
            this.txtMemo.MaxLength = 200;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(153, 42);
            this.txtMemo.TabIndex = 198;
            this.txtMemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMemo_KeyDown);
            // 
            // MdcMaintenanceFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 376);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.txtMaintenanceInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpCheckStorageDate);
            this.Controls.Add(this.lblInStorageDate);
            this.Controls.Add(this.lblConsumptionID);
            this.Controls.Add(this.lblCheckNo);
            this.Controls.Add(this.nebMaintenanceCount);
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
            this.Name = "MdcMaintenanceFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品养护";
            this.Load += new System.EventHandler(this.CheckOutStorageFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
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
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebMaintenanceCount;
        private System.Windows.Forms.Label lblCheckCount;
        private CalmeVik.CSharp.Ctrl.NumEditBox nebOutPrice;
        private CalmeVik.CSharp.Ctrl.NumEditBox nebInPrice;
        private System.Windows.Forms.Label lblCheckNo;
        private System.Windows.Forms.Label lblConsumptionID;
        private System.Windows.Forms.DateTimePicker dtpCheckStorageDate;
        private System.Windows.Forms.Label lblInStorageDate;
        private System.Windows.Forms.Label lblPriceCode;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.TextBox txtMaintenanceInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
