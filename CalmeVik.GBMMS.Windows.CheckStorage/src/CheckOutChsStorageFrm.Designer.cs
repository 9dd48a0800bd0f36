namespace CalmeVik.GBMMS.Windows.CheckStorage
{
    partial class CheckOutChsStorageFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckOutChsStorageFrm));
            this.btnCheckOutStorage = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.nebOutPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.nebInPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.txtID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblStandards = new System.Windows.Forms.Label();
            this.dtpCheckStorageDate = new System.Windows.Forms.DateTimePicker();
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.lblCheckCount = new System.Windows.Forms.Label();
            this.lblConsumptionID = new System.Windows.Forms.Label();
            this.lblCheckNo = new System.Windows.Forms.Label();
            this.nebCheckCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblInStorageDate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCheckOutStorage
            // 
            this.btnCheckOutStorage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCheckOutStorage.Image = global::CalmeVik.GBMMS.Windows.CheckStorage.Properties.Resources._06238;
            this.btnCheckOutStorage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCheckOutStorage.Location = new System.Drawing.Point(256, 241);
            this.btnCheckOutStorage.Name = "btnCheckOutStorage";
            this.btnCheckOutStorage.Size = new System.Drawing.Size(78, 35);
            this.btnCheckOutStorage.TabIndex = 188;
            this.btnCheckOutStorage.Text = "确定";
            this.btnCheckOutStorage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCheckOutStorage.UseVisualStyleBackColor = true;
            this.btnCheckOutStorage.Click += new System.EventHandler(this.btnCheckOutStorage_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(9, 208);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 167;
            this.lblCount.Text = "库存数量";
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExit.Image = global::CalmeVik.GBMMS.Windows.CheckStorage.Properties.Resources.back;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExit.Location = new System.Drawing.Point(340, 241);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(78, 35);
            this.btnExit.TabIndex = 185;
            this.btnExit.Text = "取消";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblPriceCode);
            this.groupBox1.Controls.Add(this.cboUnit);
            this.groupBox1.Controls.Add(this.nebOutPrice);
            this.groupBox1.Controls.Add(this.nebInPrice);
            this.groupBox1.Controls.Add(this.cboSupplyFactory);
            this.groupBox1.Controls.Add(this.cboMdcType);
            this.groupBox1.Controls.Add(this.cboProductionFactory);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.lblBarCode);
            this.groupBox1.Controls.Add(this.lblTypeCode);
            this.groupBox1.Controls.Add(this.txtStandards);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblSupplyFactory);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.lblProductionFactory);
            this.groupBox1.Controls.Add(this.txtID);
            this.groupBox1.Controls.Add(this.lblStandards);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(11, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(431, 143);
            this.groupBox1.TabIndex = 184;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "中药信息";
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(352, 116);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 193;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // cboUnit
            // 
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = null;
            this.cboUnit.Location = new System.Drawing.Point(56, 105);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(107, 20);
            this.cboUnit.TabIndex = 124;
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.DecimalLength = 2;
            this.nebOutPrice.Location = new System.Drawing.Point(254, 107);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(48, 21);
            this.nebOutPrice.TabIndex = 192;
            this.nebOutPrice.Text = "0.00";
            this.nebOutPrice.Visible = false;
            // 
            // nebInPrice
            // 
            this.nebInPrice.DecimalLength = 2;
            this.nebInPrice.FoucDownContrl = null;
            this.nebInPrice.FoucEnterContrl = null;
            this.nebInPrice.FoucLeftContrl = null;
            this.nebInPrice.FoucRightContrl = null;
            this.nebInPrice.FoucUpContrl = null;
            this.nebInPrice.Location = new System.Drawing.Point(308, 108);
            this.nebInPrice.Name = "nebInPrice";
            this.nebInPrice.Size = new System.Drawing.Size(37, 21);
            this.nebInPrice.TabIndex = 169;
            this.nebInPrice.Text = "0.00";
            this.nebInPrice.Visible = false;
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
            this.cboSupplyFactory.Location = new System.Drawing.Point(275, 72);
            this.cboSupplyFactory.MdcType = 'Z';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(122, 25);
            this.cboSupplyFactory.TabIndex = 179;
            this.cboSupplyFactory.ValueMember = "Code";
            // 
            // cboMdcType
            // 
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = null;
            this.cboMdcType.Location = new System.Drawing.Point(275, 18);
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
            this.cboProductionFactory.Location = new System.Drawing.Point(275, 44);
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "CD";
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
            this.txtName.Location = new System.Drawing.Point(56, 47);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(107, 21);
            this.txtName.TabIndex = 119;
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(24, 24);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(17, 12);
            this.lblBarCode.TabIndex = 74;
            this.lblBarCode.Text = "ID";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(220, 21);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 75;
            this.lblTypeCode.Text = "分类";
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = null;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = null;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = null;
            this.txtStandards.Location = new System.Drawing.Point(56, 76);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(107, 21);
            this.txtStandards.TabIndex = 99;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(24, 52);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 76;
            this.lblName.Text = "名称";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(220, 79);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 166;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(24, 108);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 79;
            this.lblUnit.Text = "单位";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(220, 50);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(29, 12);
            this.lblProductionFactory.TabIndex = 82;
            this.lblProductionFactory.Text = "产地";
            // 
            // txtID
            // 
            this.txtID.FoucDownContrl = null;
            this.txtID.FoucEnterContrl = null;
            this.txtID.FoucLeftContrl = null;
            this.txtID.FoucRightContrl = null;
            this.txtID.FoucUpContrl = null;
            this.txtID.Location = new System.Drawing.Point(56, 18);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(107, 21);
            this.txtID.TabIndex = 96;
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(24, 80);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 81;
            this.lblStandards.Text = "规格";
            // 
            // dtpCheckStorageDate
            // 
            this.dtpCheckStorageDate.CustomFormat = "yyyy-MM-dd";
            this.dtpCheckStorageDate.Enabled = false;
            this.dtpCheckStorageDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCheckStorageDate.Location = new System.Drawing.Point(340, 198);
            this.dtpCheckStorageDate.Name = "dtpCheckStorageDate";
            this.dtpCheckStorageDate.Size = new System.Drawing.Size(102, 21);
            this.dtpCheckStorageDate.TabIndex = 193;
            this.dtpCheckStorageDate.Visible = false;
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
            // lblCheckCount
            // 
            this.lblCheckCount.AutoSize = true;
            this.lblCheckCount.Location = new System.Drawing.Point(143, 208);
            this.lblCheckCount.Name = "lblCheckCount";
            this.lblCheckCount.Size = new System.Drawing.Size(53, 12);
            this.lblCheckCount.TabIndex = 194;
            this.lblCheckCount.Text = "盘点数量";
            // 
            // lblConsumptionID
            // 
            this.lblConsumptionID.AutoSize = true;
            this.lblConsumptionID.ForeColor = System.Drawing.Color.Navy;
            this.lblConsumptionID.Location = new System.Drawing.Point(69, 9);
            this.lblConsumptionID.Name = "lblConsumptionID";
            this.lblConsumptionID.Size = new System.Drawing.Size(89, 12);
            this.lblConsumptionID.TabIndex = 196;
            this.lblConsumptionID.Text = "PZ010903180001";
            // 
            // lblCheckNo
            // 
            this.lblCheckNo.AutoSize = true;
            this.lblCheckNo.Location = new System.Drawing.Point(10, 9);
            this.lblCheckNo.Name = "lblCheckNo";
            this.lblCheckNo.Size = new System.Drawing.Size(53, 12);
            this.lblCheckNo.TabIndex = 195;
            this.lblCheckNo.Text = "盘点单号";
            // 
            // nebCheckCount
            // 
            this.nebCheckCount.DecimalLength = 3;
            this.nebCheckCount.FoucDownContrl = null;
            this.nebCheckCount.FoucEnterContrl = null;
            this.nebCheckCount.FoucLeftContrl = null;
            this.nebCheckCount.FoucRightContrl = null;
            this.nebCheckCount.FoucUpContrl = null;
            this.nebCheckCount.Location = new System.Drawing.Point(202, 199);
            this.nebCheckCount.Name = "nebCheckCount";
            this.nebCheckCount.Size = new System.Drawing.Size(68, 21);
            this.nebCheckCount.TabIndex = 1;
            this.nebCheckCount.Text = "0.000";
            this.nebCheckCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebCheckCount_KeyDown);
            // 
            // nebCount
            // 
            this.nebCount.DecimalLength = 3;
            this.nebCount.Enabled = false;
            this.nebCount.FoucDownContrl = null;
            this.nebCount.FoucEnterContrl = null;
            this.nebCount.FoucLeftContrl = null;
            this.nebCount.FoucRightContrl = null;
            this.nebCount.FoucUpContrl = null;
            this.nebCount.Location = new System.Drawing.Point(65, 199);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(63, 21);
            this.nebCount.TabIndex = 168;
            this.nebCount.Text = "0.000";
            // 
            // lblInStorageDate
            // 
            this.lblInStorageDate.AutoSize = true;
            this.lblInStorageDate.Location = new System.Drawing.Point(276, 207);
            this.lblInStorageDate.Name = "lblInStorageDate";
            this.lblInStorageDate.Size = new System.Drawing.Size(59, 12);
            this.lblInStorageDate.TabIndex = 197;
            this.lblInStorageDate.Text = " 入库时间";
            // 
            // CheckOutChsStorageFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 288);
            this.Controls.Add(this.lblInStorageDate);
            this.Controls.Add(this.lblConsumptionID);
            this.Controls.Add(this.lblCheckNo);
            this.Controls.Add(this.dtpCheckStorageDate);
            this.Controls.Add(this.nebCheckCount);
            this.Controls.Add(this.lblCheckCount);
            this.Controls.Add(this.btnCheckOutStorage);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.nebCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckOutChsStorageFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "盘点";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CalmeVik.GBMMS.Ctrl.Combox cboUnit;
        private System.Windows.Forms.Button btnCheckOutStorage;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebCount;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.GroupBox groupBox1;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebInPrice;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboSupplyFactory;
        private CalmeVik.GBMMS.Ctrl.Combox cboMdcType;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionFactory;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblTypeCode;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtStandards;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblProductionFactory;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtID;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.ImageList imlTable;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebCheckCount;
        private System.Windows.Forms.Label lblCheckCount;
        private CalmeVik.CSharp.Ctrl.NumEditBox nebOutPrice;
        private System.Windows.Forms.DateTimePicker dtpCheckStorageDate;
        private System.Windows.Forms.Label lblConsumptionID;
        private System.Windows.Forms.Label lblCheckNo;
        private System.Windows.Forms.Label lblInStorageDate;
        private System.Windows.Forms.Label lblPriceCode;
    }
}
