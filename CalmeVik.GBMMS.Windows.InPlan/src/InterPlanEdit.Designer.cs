namespace CalmeVik.GBMMS.Windows.InPlan
{
    partial class InterPlanEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterPlanEdit));
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.lblInDate = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtBarCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtLicenseTitle = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOldName = new System.Windows.Forms.Label();
            this.lblOldBarCode = new System.Windows.Forms.Label();
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtWorker = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblWorker = new System.Windows.Forms.Label();
            this.btnDrugForm = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.cboDrugForm = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.lblDrugForm = new System.Windows.Forms.Label();
            this.btnMdcType = new System.Windows.Forms.Button();
            this.btnUnit = new System.Windows.Forms.Button();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.btnProductionFactory = new System.Windows.Forms.Button();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.dtpInDate = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(12, 24);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(41, 12);
            this.lblBarCode.TabIndex = 0;
            this.lblBarCode.Text = "条形码";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(277, 24);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 1;
            this.lblTypeCode.Text = "分类";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 55);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "名称";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(277, 55);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 3;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(12, 153);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 4;
            this.lblPrice.Text = "进价";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(277, 151);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 5;
            this.lblUnit.Text = "单位";
            // 
            // lblLicenseTitle
            // 
            this.lblLicenseTitle.AutoSize = true;
            this.lblLicenseTitle.Location = new System.Drawing.Point(12, 88);
            this.lblLicenseTitle.Name = "lblLicenseTitle";
            this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
            this.lblLicenseTitle.TabIndex = 6;
            this.lblLicenseTitle.Text = "批准文号";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(12, 120);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 7;
            this.lblStandards.Text = "规格";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(277, 88);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
            this.lblProductionFactory.TabIndex = 8;
            this.lblProductionFactory.Text = "生产厂商";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(277, 120);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 9;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // lblInDate
            // 
            this.lblInDate.AutoSize = true;
            this.lblInDate.Location = new System.Drawing.Point(12, 211);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new System.Drawing.Size(53, 12);
            this.lblInDate.TabIndex = 10;
            this.lblInDate.Text = "计划时间";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 181);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 11;
            this.lblCount.Text = "进货数量";
            // 
            // nebCount
            // 
            this.nebCount.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebCount.FoucDownContrl = this.btnSave;
            this.nebCount.FoucEnterContrl = this.dtpInDate;
            this.nebCount.FoucLeftContrl = this.dtpInDate;
            this.nebCount.FoucRightContrl = this.cboUnit;
            this.nebCount.FoucUpContrl = this.nebPrice;
            this.nebCount.Location = new System.Drawing.Point(64, 178);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(118, 21);
            this.nebCount.TabIndex = 21;
            // 
            // nebPrice
            // 
            this.nebPrice.DecimalLength = 2;
            this.nebPrice.FoucDownContrl = this.nebCount;
            this.nebPrice.FoucEnterContrl = this.cboUnit;
            this.nebPrice.FoucLeftContrl = null;
            this.nebPrice.FoucRightContrl = this.cboUnit;
            this.nebPrice.FoucUpContrl = this.txtStandards;
            this.nebPrice.Location = new System.Drawing.Point(64, 148);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(118, 21);
            this.nebPrice.TabIndex = 22;
            this.nebPrice.Text = "0.00";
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
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.ImageList = this.imlTable;
            this.btnCancel.Location = new System.Drawing.Point(396, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 44);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "退出";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ImageIndex = 4;
            this.btnSave.ImageList = this.imlTable;
            this.btnSave.Location = new System.Drawing.Point(291, 286);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 44);
            this.btnSave.TabIndex = 26;
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtBarCode
            // 
            this.txtBarCode.Enabled = false;
            this.txtBarCode.FoucDownContrl = null;
            this.txtBarCode.FoucEnterContrl = null;
            this.txtBarCode.FoucLeftContrl = null;
            this.txtBarCode.FoucRightContrl = null;
            this.txtBarCode.FoucUpContrl = null;
            this.txtBarCode.Location = new System.Drawing.Point(64, 24);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(118, 21);
            this.txtBarCode.TabIndex = 34;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = null;
            this.txtChsCode.FoucEnterContrl = this.txtLicenseTitle;
            this.txtChsCode.FoucLeftContrl = this.txtName;
            this.txtChsCode.FoucRightContrl = this.txtLicenseTitle;
            this.txtChsCode.FoucUpContrl = this.cboMdcType;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(332, 52);
            this.txtChsCode.MaxLength = 20;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(132, 21);
            this.txtChsCode.TabIndex = 35;
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.FoucDownContrl = this.txtStandards;
            this.txtLicenseTitle.FoucEnterContrl = null;
            this.txtLicenseTitle.FoucLeftContrl = this.txtChsCode;
            this.txtLicenseTitle.FoucRightContrl = null;
            this.txtLicenseTitle.FoucUpContrl = this.txtName;
            this.txtLicenseTitle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtLicenseTitle.Location = new System.Drawing.Point(64, 85);
            this.txtLicenseTitle.MaxLength = 30;
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(118, 21);
            this.txtLicenseTitle.TabIndex = 36;
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = this.nebPrice;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = null;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = this.txtLicenseTitle;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(64, 117);
            this.txtStandards.MaxLength = 20;
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(118, 21);
            this.txtStandards.TabIndex = 37;
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtName.FoucDownContrl = this.txtLicenseTitle;
            this.txtName.FoucEnterContrl = this.txtChsCode;
            this.txtName.FoucLeftContrl = this.cboMdcType;
            this.txtName.FoucRightContrl = this.txtChsCode;
            this.txtName.FoucUpContrl = this.cboMdcType;
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtName.Location = new System.Drawing.Point(64, 52);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(118, 21);
            this.txtName.TabIndex = 38;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblOldName);
            this.groupBox1.Controls.Add(this.lblOldBarCode);
            this.groupBox1.Controls.Add(this.cboProductionFactory);
            this.groupBox1.Controls.Add(this.cboSupplyFactory);
            this.groupBox1.Controls.Add(this.txtWorker);
            this.groupBox1.Controls.Add(this.lblWorker);
            this.groupBox1.Controls.Add(this.btnDrugForm);
            this.groupBox1.Controls.Add(this.cboDrugForm);
            this.groupBox1.Controls.Add(this.lblDrugForm);
            this.groupBox1.Controls.Add(this.btnMdcType);
            this.groupBox1.Controls.Add(this.btnUnit);
            this.groupBox1.Controls.Add(this.btnSupplyFactory);
            this.groupBox1.Controls.Add(this.btnProductionFactory);
            this.groupBox1.Controls.Add(this.cboUnit);
            this.groupBox1.Controls.Add(this.cboMdcType);
            this.groupBox1.Controls.Add(this.dtpInDate);
            this.groupBox1.Controls.Add(this.lblBarCode);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.lblTypeCode);
            this.groupBox1.Controls.Add(this.txtStandards);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblInDate);
            this.groupBox1.Controls.Add(this.nebPrice);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.txtLicenseTitle);
            this.groupBox1.Controls.Add(this.nebCount);
            this.groupBox1.Controls.Add(this.lblChsCode);
            this.groupBox1.Controls.Add(this.lblCount);
            this.groupBox1.Controls.Add(this.txtChsCode);
            this.groupBox1.Controls.Add(this.lblLicenseTitle);
            this.groupBox1.Controls.Add(this.lblPrice);
            this.groupBox1.Controls.Add(this.txtBarCode);
            this.groupBox1.Controls.Add(this.lblStandards);
            this.groupBox1.Controls.Add(this.lblProductionFactory);
            this.groupBox1.Controls.Add(this.lblSupplyFactory);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(475, 256);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            // 
            // lblOldName
            // 
            this.lblOldName.AutoSize = true;
            this.lblOldName.Location = new System.Drawing.Point(205, 60);
            this.lblOldName.Name = "lblOldName";
            this.lblOldName.Size = new System.Drawing.Size(29, 12);
            this.lblOldName.TabIndex = 65;
            this.lblOldName.Text = "name";
            this.lblOldName.Visible = false;
            // 
            // lblOldBarCode
            // 
            this.lblOldBarCode.AutoSize = true;
            this.lblOldBarCode.Location = new System.Drawing.Point(203, 33);
            this.lblOldBarCode.Name = "lblOldBarCode";
            this.lblOldBarCode.Size = new System.Drawing.Size(47, 12);
            this.lblOldBarCode.TabIndex = 64;
            this.lblOldBarCode.Text = "barCode";
            this.lblOldBarCode.Visible = false;
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = null;
            this.cboProductionFactory.FoucEnterContrl = this.txtStandards;
            this.cboProductionFactory.FoucLeftContrl = this.txtLicenseTitle;
            this.cboProductionFactory.FoucRightContrl = this.txtStandards;
            this.cboProductionFactory.FoucUpContrl = this.txtChsCode;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(332, 83);
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(101, 22);
            this.cboProductionFactory.TabIndex = 63;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = this.cboUnit;
            this.cboSupplyFactory.FoucEnterContrl = this.nebPrice;
            this.cboSupplyFactory.FoucLeftContrl = this.txtStandards;
            this.cboSupplyFactory.FoucRightContrl = this.nebPrice;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(332, 117);
            this.cboSupplyFactory.MdcType = 'X';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(103, 18);
            this.cboSupplyFactory.TabIndex = 62;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // txtWorker
            // 
            this.txtWorker.Enabled = false;
            this.txtWorker.FoucDownContrl = this.txtStandards;
            this.txtWorker.FoucEnterContrl = null;
            this.txtWorker.FoucLeftContrl = this.txtChsCode;
            this.txtWorker.FoucRightContrl = null;
            this.txtWorker.FoucUpContrl = this.txtName;
            this.txtWorker.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtWorker.Location = new System.Drawing.Point(332, 212);
            this.txtWorker.MaxLength = 30;
            this.txtWorker.Name = "txtWorker";
            this.txtWorker.Size = new System.Drawing.Size(132, 21);
            this.txtWorker.TabIndex = 61;
            // 
            // lblWorker
            // 
            this.lblWorker.AutoSize = true;
            this.lblWorker.Location = new System.Drawing.Point(279, 215);
            this.lblWorker.Name = "lblWorker";
            this.lblWorker.Size = new System.Drawing.Size(53, 12);
            this.lblWorker.TabIndex = 60;
            this.lblWorker.Text = "采购人员";
            // 
            // btnDrugForm
            // 
            this.btnDrugForm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDrugForm.ImageKey = "Capsule.ico";
            this.btnDrugForm.ImageList = this.imlTreeNode;
            this.btnDrugForm.Location = new System.Drawing.Point(436, 176);
            this.btnDrugForm.Name = "btnDrugForm";
            this.btnDrugForm.Size = new System.Drawing.Size(28, 23);
            this.btnDrugForm.TabIndex = 55;
            this.btnDrugForm.UseVisualStyleBackColor = true;
            this.btnDrugForm.Click += new System.EventHandler(this.btnDrugForm_Click);
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
            this.imlTreeNode.Images.SetKeyName(1, "Design.ico");
            this.imlTreeNode.Images.SetKeyName(2, "MISC1100.ICO");
            this.imlTreeNode.Images.SetKeyName(3, "MISC1102.ICO");
            this.imlTreeNode.Images.SetKeyName(4, "MARIJUAN.ICO");
            this.imlTreeNode.Images.SetKeyName(5, "ruler.ico");
            this.imlTreeNode.Images.SetKeyName(6, "24.ico");
            this.imlTreeNode.Images.SetKeyName(7, "Capsule.ico");
            this.imlTreeNode.Images.SetKeyName(8, "POINT04.ICO");
            this.imlTreeNode.Images.SetKeyName(9, "Acorn.ico");
            this.imlTreeNode.Images.SetKeyName(10, "MONEY.ICO");
            this.imlTreeNode.Images.SetKeyName(11, "arrow last.ico");
            this.imlTreeNode.Images.SetKeyName(12, "orange_jam.ico");
            this.imlTreeNode.Images.SetKeyName(13, "Info.ico");
            this.imlTreeNode.Images.SetKeyName(14, "OutDatabase.ico");
            // 
            // cboDrugForm
            // 
            this.cboDrugForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugForm.FormattingEnabled = true;
            this.cboDrugForm.FoucEnterContrl = this.nebCount;
            this.cboDrugForm.Location = new System.Drawing.Point(332, 181);
            this.cboDrugForm.Name = "cboDrugForm";
            this.cboDrugForm.Size = new System.Drawing.Size(101, 20);
            this.cboDrugForm.TabIndex = 52;
            this.cboDrugForm.SelectedIndexChanged += new System.EventHandler(this.cboDrugForm_SelectedIndexChanged);
            // 
            // lblDrugForm
            // 
            this.lblDrugForm.AutoSize = true;
            this.lblDrugForm.Location = new System.Drawing.Point(279, 180);
            this.lblDrugForm.Name = "lblDrugForm";
            this.lblDrugForm.Size = new System.Drawing.Size(29, 12);
            this.lblDrugForm.TabIndex = 51;
            this.lblDrugForm.Text = "剂型";
            // 
            // btnMdcType
            // 
            this.btnMdcType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMdcType.ImageKey = "01012.ICO";
            this.btnMdcType.ImageList = this.imlTreeNode;
            this.btnMdcType.Location = new System.Drawing.Point(436, 23);
            this.btnMdcType.Name = "btnMdcType";
            this.btnMdcType.Size = new System.Drawing.Size(28, 23);
            this.btnMdcType.TabIndex = 50;
            this.btnMdcType.UseVisualStyleBackColor = true;
            this.btnMdcType.Click += new System.EventHandler(this.btnMdcType_Click);
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(436, 146);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 49;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageKey = "24.ico";
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(436, 118);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 48;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // btnProductionFactory
            // 
            this.btnProductionFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionFactory.ImageIndex = 3;
            this.btnProductionFactory.ImageList = this.imlTreeNode;
            this.btnProductionFactory.Location = new System.Drawing.Point(436, 83);
            this.btnProductionFactory.Name = "btnProductionFactory";
            this.btnProductionFactory.Size = new System.Drawing.Size(28, 23);
            this.btnProductionFactory.TabIndex = 47;
            this.btnProductionFactory.UseVisualStyleBackColor = true;
            this.btnProductionFactory.Click += new System.EventHandler(this.btnProductionFactory_Click);
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = this.nebCount;
            this.cboUnit.Location = new System.Drawing.Point(332, 150);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(103, 20);
            this.cboUnit.TabIndex = 44;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.mcbUnit_SelectedIndexChanged);
            // 
            // cboMdcType
            // 
            this.cboMdcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = this.txtName;
            this.cboMdcType.Location = new System.Drawing.Point(332, 24);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(101, 20);
            this.cboMdcType.TabIndex = 43;
            this.cboMdcType.SelectedIndexChanged += new System.EventHandler(this.cboMdcType_SelectedIndexChanged);
            // 
            // dtpInDate
            // 
            this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInDate.Location = new System.Drawing.Point(64, 211);
            this.dtpInDate.Name = "dtpInDate";
            this.dtpInDate.Size = new System.Drawing.Size(118, 21);
            this.dtpInDate.TabIndex = 39;
            // 
            // InterPlanEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 342);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterPlanEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品采购计划";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
