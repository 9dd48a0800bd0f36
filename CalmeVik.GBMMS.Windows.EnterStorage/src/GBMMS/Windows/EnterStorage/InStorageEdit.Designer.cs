namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    partial class InStorageEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InStorageEdit));
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblInDate = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblWorker = new System.Windows.Forms.Label();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.lblProductionDate = new System.Windows.Forms.Label();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.gpbInfo = new System.Windows.Forms.GroupBox();
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIDCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtOldName = new System.Windows.Forms.TextBox();
            this.lblID = new System.Windows.Forms.Label();
            this.btnDrugForm = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.cboDrugForm = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.lblDrugForm = new System.Windows.Forms.Label();
            this.btnUnit = new System.Windows.Forms.Button();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.btnProductionFactory = new System.Windows.Forms.Button();
            this.btnMdcType = new System.Windows.Forms.Button();
            this.btnBarCode = new System.Windows.Forms.Button();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.txtBarCodeOld = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.mcbName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.dtpInDate = new System.Windows.Forms.DateTimePicker();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtWorker = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtLicenseTitle = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtBarCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.gpbInBatch = new System.Windows.Forms.GroupBox();
            this.txtSupervisionCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.label1 = new System.Windows.Forms.Label();
            this.lblOldBatchNumber = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.dgvPrice = new System.Windows.Forms.DataGridView();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.lblPriceType = new System.Windows.Forms.Label();
            this.nebOutPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.dtpEffectiveDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.nebPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.dtpProductionDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.txtBatchNumber = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.gpbMdcManage = new System.Windows.Forms.GroupBox();
            this.nebMinStorage = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebMaxStorage = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblFranction = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblFractionBase = new System.Windows.Forms.Label();
            this.lblMinStorage = new System.Windows.Forms.Label();
            this.lblMaxStorage = new System.Windows.Forms.Label();
            this.txtFractionBase = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtDiscount = new System.Windows.Forms.NumericUpDown();
            this.cboIsDiscount = new System.Windows.Forms.CheckBox();
            this.cboIsFraction = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.gpbInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).BeginInit();
            this.gpbInBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.gpbMdcManage.SuspendLayout();
            this.SuspendLayout();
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
            this.imlTable.Images.SetKeyName(5, "Database-Close.ico");
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.ImageList = this.imlTable;
            this.btnCancel.Location = new System.Drawing.Point(431, 602);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 44);
            this.btnCancel.TabIndex = 55;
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
            this.btnSave.Location = new System.Drawing.Point(317, 602);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 44);
            this.btnSave.TabIndex = 54;
            this.btnSave.Text = "等待入库";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(14, 154);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 49;
            this.lblCount.Text = "采购数量";
            // 
            // lblInDate
            // 
            this.lblInDate.AutoSize = true;
            this.lblInDate.Location = new System.Drawing.Point(303, 188);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new System.Drawing.Size(53, 12);
            this.lblInDate.TabIndex = 48;
            this.lblInDate.Text = "计划时间";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(301, 102);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 47;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(301, 75);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
            this.lblProductionFactory.TabIndex = 46;
            this.lblProductionFactory.Text = "生产厂商";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(15, 106);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 45;
            this.lblStandards.Text = "规格";
            // 
            // lblLicenseTitle
            // 
            this.lblLicenseTitle.AutoSize = true;
            this.lblLicenseTitle.Location = new System.Drawing.Point(15, 79);
            this.lblLicenseTitle.Name = "lblLicenseTitle";
            this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
            this.lblLicenseTitle.TabIndex = 44;
            this.lblLicenseTitle.Text = "批准文号";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(15, 133);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 43;
            this.lblUnit.Text = "单位";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(15, 130);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 42;
            this.lblPrice.Text = "进价";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(301, 48);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 41;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 52);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 40;
            this.lblName.Text = "名称";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(301, 19);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 39;
            this.lblTypeCode.Text = "分类";
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(15, 23);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(41, 12);
            this.lblBarCode.TabIndex = 38;
            this.lblBarCode.Text = "条形码";
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // lblWorker
            // 
            this.lblWorker.AutoSize = true;
            this.lblWorker.Location = new System.Drawing.Point(15, 188);
            this.lblWorker.Name = "lblWorker";
            this.lblWorker.Size = new System.Drawing.Size(53, 12);
            this.lblWorker.TabIndex = 65;
            this.lblWorker.Text = "采购人员";
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(14, 49);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(53, 12);
            this.lblBatchNumber.TabIndex = 68;
            this.lblBatchNumber.Text = "产品批号";
            // 
            // lblProductionDate
            // 
            this.lblProductionDate.AutoSize = true;
            this.lblProductionDate.Location = new System.Drawing.Point(14, 76);
            this.lblProductionDate.Name = "lblProductionDate";
            this.lblProductionDate.Size = new System.Drawing.Size(53, 12);
            this.lblProductionDate.TabIndex = 69;
            this.lblProductionDate.Text = "生产日期";
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.AutoSize = true;
            this.lblEffectiveDate.Location = new System.Drawing.Point(14, 100);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(53, 12);
            this.lblEffectiveDate.TabIndex = 70;
            this.lblEffectiveDate.Text = "有效日期";
            // 
            // gpbInfo
            // 
            this.gpbInfo.Controls.Add(this.cboProductionFactory);
            this.gpbInfo.Controls.Add(this.cboSupplyFactory);
            this.gpbInfo.Controls.Add(this.label2);
            this.gpbInfo.Controls.Add(this.txtIDCode);
            this.gpbInfo.Controls.Add(this.txtOldName);
            this.gpbInfo.Controls.Add(this.lblID);
            this.gpbInfo.Controls.Add(this.btnDrugForm);
            this.gpbInfo.Controls.Add(this.cboDrugForm);
            this.gpbInfo.Controls.Add(this.lblDrugForm);
            this.gpbInfo.Controls.Add(this.btnUnit);
            this.gpbInfo.Controls.Add(this.btnSupplyFactory);
            this.gpbInfo.Controls.Add(this.btnProductionFactory);
            this.gpbInfo.Controls.Add(this.btnMdcType);
            this.gpbInfo.Controls.Add(this.btnBarCode);
            this.gpbInfo.Controls.Add(this.cboUnit);
            this.gpbInfo.Controls.Add(this.cboMdcType);
            this.gpbInfo.Controls.Add(this.txtBarCodeOld);
            this.gpbInfo.Controls.Add(this.mcbName);
            this.gpbInfo.Controls.Add(this.dtpInDate);
            this.gpbInfo.Controls.Add(this.lblBarCode);
            this.gpbInfo.Controls.Add(this.lblStandards);
            this.gpbInfo.Controls.Add(this.lblTypeCode);
            this.gpbInfo.Controls.Add(this.lblName);
            this.gpbInfo.Controls.Add(this.lblLicenseTitle);
            this.gpbInfo.Controls.Add(this.lblProductionFactory);
            this.gpbInfo.Controls.Add(this.txtStandards);
            this.gpbInfo.Controls.Add(this.txtWorker);
            this.gpbInfo.Controls.Add(this.lblWorker);
            this.gpbInfo.Controls.Add(this.txtLicenseTitle);
            this.gpbInfo.Controls.Add(this.txtBarCode);
            this.gpbInfo.Controls.Add(this.txtChsCode);
            this.gpbInfo.Controls.Add(this.lblUnit);
            this.gpbInfo.Controls.Add(this.lblInDate);
            this.gpbInfo.Controls.Add(this.lblChsCode);
            this.gpbInfo.Controls.Add(this.lblSupplyFactory);
            this.gpbInfo.Location = new System.Drawing.Point(12, 12);
            this.gpbInfo.Name = "gpbInfo";
            this.gpbInfo.Size = new System.Drawing.Size(505, 226);
            this.gpbInfo.TabIndex = 74;
            this.gpbInfo.TabStop = false;
            this.gpbInfo.Text = "药品信息";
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
            this.cboProductionFactory.Location = new System.Drawing.Point(356, 73);
            this.cboProductionFactory.MaxDropDownItems = 6;
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(92, 22);
            this.cboProductionFactory.TabIndex = 94;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.BackColor = System.Drawing.Color.LemonChiffon;
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = this.dtpInDate;
            this.cboSupplyFactory.FoucEnterContrl = this.cboUnit;
            this.cboSupplyFactory.FoucLeftContrl = this.txtStandards;
            this.cboSupplyFactory.FoucRightContrl = this.cboUnit;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(356, 102);
            this.cboSupplyFactory.MaxDropDownItems = 6;
            this.cboSupplyFactory.MdcType = 'X';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(92, 30);
            this.cboSupplyFactory.TabIndex = 93;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(302, 159);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 90;
            this.label2.Text = "标识码";
            // 
            // txtIDCode
            // 
            this.txtIDCode.FoucDownContrl = this.txtSupervisionCode;
            this.txtIDCode.FoucEnterContrl = this.txtSupervisionCode;
            this.txtIDCode.FoucLeftContrl = null;
            this.txtIDCode.FoucRightContrl = null;
            this.txtIDCode.FoucUpContrl = this.cboDrugForm;
            this.txtIDCode.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtIDCode.Location = new System.Drawing.Point(356, 159);
            this.txtIDCode.Name = "txtIDCode";
            this.txtIDCode.Size = new System.Drawing.Size(126, 21);
            this.txtIDCode.TabIndex = 91;
            // 
            // txtOldName
            // 
            this.txtOldName.Location = new System.Drawing.Point(215, 73);
            this.txtOldName.Name = "txtOldName";
            this.txtOldName.Size = new System.Drawing.Size(58, 21);
            this.txtOldName.TabIndex = 87;
            this.txtOldName.Visible = false;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(232, 90);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(41, 12);
            this.lblID.TabIndex = 86;
            this.lblID.Text = "label1";
            this.lblID.Visible = false;
            // 
            // btnDrugForm
            // 
            this.btnDrugForm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDrugForm.ImageKey = "Capsule.ico";
            this.btnDrugForm.ImageList = this.imlTreeNode;
            this.btnDrugForm.Location = new System.Drawing.Point(454, 130);
            this.btnDrugForm.Name = "btnDrugForm";
            this.btnDrugForm.Size = new System.Drawing.Size(28, 23);
            this.btnDrugForm.TabIndex = 84;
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
            this.cboDrugForm.FoucEnterContrl = this.txtBatchNumber;
            this.cboDrugForm.Location = new System.Drawing.Point(356, 132);
            this.cboDrugForm.Name = "cboDrugForm";
            this.cboDrugForm.Size = new System.Drawing.Size(92, 20);
            this.cboDrugForm.TabIndex = 81;
            this.cboDrugForm.SelectedIndexChanged += new System.EventHandler(this.cboDrugForm_SelectedIndexChanged);
            // 
            // lblDrugForm
            // 
            this.lblDrugForm.AutoSize = true;
            this.lblDrugForm.Location = new System.Drawing.Point(303, 133);
            this.lblDrugForm.Name = "lblDrugForm";
            this.lblDrugForm.Size = new System.Drawing.Size(29, 12);
            this.lblDrugForm.TabIndex = 80;
            this.lblDrugForm.Text = "剂型";
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(170, 130);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 78;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageKey = "24.ico";
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(454, 102);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 77;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // btnProductionFactory
            // 
            this.btnProductionFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionFactory.ImageIndex = 3;
            this.btnProductionFactory.ImageList = this.imlTreeNode;
            this.btnProductionFactory.Location = new System.Drawing.Point(454, 73);
            this.btnProductionFactory.Name = "btnProductionFactory";
            this.btnProductionFactory.Size = new System.Drawing.Size(28, 23);
            this.btnProductionFactory.TabIndex = 76;
            this.btnProductionFactory.UseVisualStyleBackColor = true;
            this.btnProductionFactory.Click += new System.EventHandler(this.btnProductionFactory_Click);
            // 
            // btnMdcType
            // 
            this.btnMdcType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMdcType.ImageKey = "01012.ICO";
            this.btnMdcType.ImageList = this.imlTreeNode;
            this.btnMdcType.Location = new System.Drawing.Point(454, 16);
            this.btnMdcType.Name = "btnMdcType";
            this.btnMdcType.Size = new System.Drawing.Size(28, 23);
            this.btnMdcType.TabIndex = 79;
            this.btnMdcType.UseVisualStyleBackColor = true;
            this.btnMdcType.Click += new System.EventHandler(this.btnMdcType_Click);
            // 
            // btnBarCode
            // 
            this.btnBarCode.CausesValidation = false;
            this.btnBarCode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBarCode.Location = new System.Drawing.Point(201, 23);
            this.btnBarCode.Name = "btnBarCode";
            this.btnBarCode.Size = new System.Drawing.Size(66, 23);
            this.btnBarCode.TabIndex = 75;
            this.btnBarCode.Text = "系统分配";
            this.btnBarCode.UseVisualStyleBackColor = true;
            this.btnBarCode.Click += new System.EventHandler(this.btnBarCode_Click);
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = this.txtBatchNumber;
            this.cboUnit.Location = new System.Drawing.Point(80, 133);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(84, 20);
            this.cboUnit.TabIndex = 74;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            // 
            // cboMdcType
            // 
            this.cboMdcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = this.mcbName;
            this.cboMdcType.Location = new System.Drawing.Point(356, 19);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(92, 20);
            this.cboMdcType.TabIndex = 73;
            this.cboMdcType.SelectedIndexChanged += new System.EventHandler(this.mcbMdcType_SelectedIndexChanged);
            // 
            // txtBarCodeOld
            // 
            this.txtBarCodeOld.FoucDownContrl = null;
            this.txtBarCodeOld.FoucEnterContrl = null;
            this.txtBarCodeOld.FoucLeftContrl = null;
            this.txtBarCodeOld.FoucRightContrl = null;
            this.txtBarCodeOld.FoucUpContrl = null;
            this.txtBarCodeOld.Location = new System.Drawing.Point(191, 48);
            this.txtBarCodeOld.Name = "txtBarCodeOld";
            this.txtBarCodeOld.Size = new System.Drawing.Size(58, 21);
            this.txtBarCodeOld.TabIndex = 72;
            this.txtBarCodeOld.Visible = false;
            // 
            // mcbName
            // 
            this.mcbName.BackColor = System.Drawing.Color.LemonChiffon;
            this.mcbName.FoucDownContrl = this.txtLicenseTitle;
            this.mcbName.FoucEnterContrl = this.txtChsCode;
            this.mcbName.FoucLeftContrl = this.cboMdcType;
            this.mcbName.FoucRightContrl = this.txtChsCode;
            this.mcbName.FoucUpContrl = this.txtBarCode;
            this.mcbName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.mcbName.Location = new System.Drawing.Point(79, 52);
            this.mcbName.Name = "mcbName";
            this.mcbName.Size = new System.Drawing.Size(119, 21);
            this.mcbName.TabIndex = 71;
            this.mcbName.Validating += new System.ComponentModel.CancelEventHandler(this.mcbName_Validating);
            // 
            // dtpInDate
            // 
            this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpInDate.Enabled = false;
            this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInDate.Location = new System.Drawing.Point(356, 187);
            this.dtpInDate.Name = "dtpInDate";
            this.dtpInDate.Size = new System.Drawing.Size(126, 21);
            this.dtpInDate.TabIndex = 68;
            this.dtpInDate.Value = new System.DateTime(2009, 7, 29, 0, 0, 0, 0);
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = this.cboUnit;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = null;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = this.txtLicenseTitle;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(79, 106);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(119, 21);
            this.txtStandards.TabIndex = 63;
            // 
            // txtWorker
            // 
            this.txtWorker.Enabled = false;
            this.txtWorker.FoucDownContrl = null;
            this.txtWorker.FoucEnterContrl = null;
            this.txtWorker.FoucLeftContrl = null;
            this.txtWorker.FoucRightContrl = null;
            this.txtWorker.FoucUpContrl = null;
            this.txtWorker.Location = new System.Drawing.Point(80, 188);
            this.txtWorker.Name = "txtWorker";
            this.txtWorker.Size = new System.Drawing.Size(118, 21);
            this.txtWorker.TabIndex = 67;
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.FoucDownContrl = this.txtStandards;
            this.txtLicenseTitle.FoucEnterContrl = null;
            this.txtLicenseTitle.FoucLeftContrl = this.txtChsCode;
            this.txtLicenseTitle.FoucRightContrl = null;
            this.txtLicenseTitle.FoucUpContrl = this.mcbName;
            this.txtLicenseTitle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtLicenseTitle.Location = new System.Drawing.Point(79, 79);
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(119, 21);
            this.txtLicenseTitle.TabIndex = 62;
            // 
            // txtBarCode
            // 
            this.txtBarCode.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtBarCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBarCode.FoucDownContrl = this.mcbName;
            this.txtBarCode.FoucEnterContrl = this.cboMdcType;
            this.txtBarCode.FoucLeftContrl = null;
            this.txtBarCode.FoucRightContrl = null;
            this.txtBarCode.FoucUpContrl = null;
            this.txtBarCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBarCode.Location = new System.Drawing.Point(79, 24);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(119, 21);
            this.txtBarCode.TabIndex = 60;
            this.txtBarCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtBarCode_Validating);
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = null;
            this.txtChsCode.FoucEnterContrl = this.txtLicenseTitle;
            this.txtChsCode.FoucLeftContrl = this.mcbName;
            this.txtChsCode.FoucRightContrl = this.txtLicenseTitle;
            this.txtChsCode.FoucUpContrl = this.cboMdcType;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(356, 48);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(126, 21);
            this.txtChsCode.TabIndex = 61;
            // 
            // gpbInBatch
            // 
            this.gpbInBatch.Controls.Add(this.txtSupervisionCode);
            this.gpbInBatch.Controls.Add(this.label1);
            this.gpbInBatch.Controls.Add(this.lblOldBatchNumber);
            this.gpbInBatch.Controls.Add(this.txtLocation);
            this.gpbInBatch.Controls.Add(this.lblLocation);
            this.gpbInBatch.Controls.Add(this.dgvPrice);
            this.gpbInBatch.Controls.Add(this.lblPriceCode);
            this.gpbInBatch.Controls.Add(this.lblPriceType);
            this.gpbInBatch.Controls.Add(this.nebOutPrice);
            this.gpbInBatch.Controls.Add(this.lblOutPrice);
            this.gpbInBatch.Controls.Add(this.lblPrice);
            this.gpbInBatch.Controls.Add(this.dtpEffectiveDate);
            this.gpbInBatch.Controls.Add(this.nebPrice);
            this.gpbInBatch.Controls.Add(this.lblEffectiveDate);
            this.gpbInBatch.Controls.Add(this.dtpProductionDate);
            this.gpbInBatch.Controls.Add(this.txtBatchNumber);
            this.gpbInBatch.Controls.Add(this.lblCount);
            this.gpbInBatch.Controls.Add(this.lblProductionDate);
            this.gpbInBatch.Controls.Add(this.lblBatchNumber);
            this.gpbInBatch.Controls.Add(this.nebCount);
            this.gpbInBatch.Location = new System.Drawing.Point(12, 244);
            this.gpbInBatch.Name = "gpbInBatch";
            this.gpbInBatch.Size = new System.Drawing.Size(505, 217);
            this.gpbInBatch.TabIndex = 75;
            this.gpbInBatch.TabStop = false;
            this.gpbInBatch.Text = "入库批次";
            // 
            // txtSupervisionCode
            // 
            this.txtSupervisionCode.FoucDownContrl = this.txtBatchNumber;
            this.txtSupervisionCode.FoucEnterContrl = this.txtBatchNumber;
            this.txtSupervisionCode.FoucLeftContrl = this.cboUnit;
            this.txtSupervisionCode.FoucRightContrl = this.nebPrice;
            this.txtSupervisionCode.FoucUpContrl = this.cboUnit;
            this.txtSupervisionCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSupervisionCode.Location = new System.Drawing.Point(80, 18);
            this.txtSupervisionCode.MaxLength = 30;
            this.txtSupervisionCode.Name = "txtSupervisionCode";
            this.txtSupervisionCode.Size = new System.Drawing.Size(118, 21);
            this.txtSupervisionCode.TabIndex = 159;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 158;
            this.label1.Text = "电子监管码";
            // 
            // lblOldBatchNumber
            // 
            this.lblOldBatchNumber.AutoSize = true;
            this.lblOldBatchNumber.Location = new System.Drawing.Point(204, 23);
            this.lblOldBatchNumber.Name = "lblOldBatchNumber";
            this.lblOldBatchNumber.Size = new System.Drawing.Size(71, 12);
            this.lblOldBatchNumber.TabIndex = 157;
            this.lblOldBatchNumber.Text = "BatchNumber";
            this.lblOldBatchNumber.Visible = false;
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(78, 186);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(119, 21);
            this.txtLocation.TabIndex = 156;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(15, 186);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(29, 12);
            this.lblLocation.TabIndex = 155;
            this.lblLocation.Text = "货位";
            // 
            // dgvPrice
            // 
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dgvPrice.Location = new System.Drawing.Point(289, 38);
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(210, 169);
            this.dgvPrice.TabIndex = 152;
            this.dgvPrice.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPrice_CellValidating);
            this.dgvPrice.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrice_CellContentClick);
            this.dgvPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPrice_KeyDown);
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(248, 20);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 151;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // lblPriceType
            // 
            this.lblPriceType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPriceType.Location = new System.Drawing.Point(445, 14);
            this.lblPriceType.Name = "lblPriceType";
            this.lblPriceType.Size = new System.Drawing.Size(48, 21);
            this.lblPriceType.TabIndex = 150;
            this.lblPriceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.BackColor = System.Drawing.Color.Empty;
            this.nebOutPrice.DecimalLength = 2;
            this.nebOutPrice.Enabled = false;
            this.nebOutPrice.FoucDownContrl = this.nebMinStorage;
            this.nebOutPrice.FoucEnterContrl = this.nebMinStorage;
            this.nebOutPrice.FoucLeftContrl = this.dtpEffectiveDate;
            this.nebOutPrice.FoucRightContrl = this.nebMinStorage;
            this.nebOutPrice.FoucUpContrl = this.nebCount;
            this.nebOutPrice.Location = new System.Drawing.Point(359, 14);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(80, 21);
            this.nebOutPrice.TabIndex = 136;
            this.nebOutPrice.Text = "0.00";
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(304, 20);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.Size = new System.Drawing.Size(29, 12);
            this.lblOutPrice.TabIndex = 135;
            this.lblOutPrice.Text = "售价";
            // 
            // dtpEffectiveDate
            // 
            this.dtpEffectiveDate.FoucDownContrl = this.nebPrice;
            this.dtpEffectiveDate.FoucEnterContrl = this.nebPrice;
            this.dtpEffectiveDate.FoucLeftContrl = this.dtpProductionDate;
            this.dtpEffectiveDate.FoucRightContrl = this.nebPrice;
            this.dtpEffectiveDate.FoucUpContrl = this.dtpProductionDate;
            this.dtpEffectiveDate.Location = new System.Drawing.Point(78, 100);
            this.dtpEffectiveDate.Name = "dtpEffectiveDate";
            this.dtpEffectiveDate.Size = new System.Drawing.Size(121, 26);
            this.dtpEffectiveDate.TabIndex = 73;
            this.dtpEffectiveDate.Value = "    -  -";
            // 
            // nebPrice
            // 
            this.nebPrice.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebPrice.DecimalLength = 2;
            this.nebPrice.FoucDownContrl = this.nebCount;
            this.nebPrice.FoucEnterContrl = this.nebCount;
            this.nebPrice.FoucLeftContrl = this.txtBatchNumber;
            this.nebPrice.FoucRightContrl = this.nebCount;
            this.nebPrice.FoucUpContrl = this.dtpEffectiveDate;
            this.nebPrice.Location = new System.Drawing.Point(78, 130);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(119, 21);
            this.nebPrice.TabIndex = 53;
            this.nebPrice.Text = "0.00";
            // 
            // dtpProductionDate
            // 
            this.dtpProductionDate.FoucDownContrl = this.dtpEffectiveDate;
            this.dtpProductionDate.FoucEnterContrl = this.dtpEffectiveDate;
            this.dtpProductionDate.FoucLeftContrl = this.txtBatchNumber;
            this.dtpProductionDate.FoucRightContrl = this.nebCount;
            this.dtpProductionDate.FoucUpContrl = this.txtBatchNumber;
            this.dtpProductionDate.Location = new System.Drawing.Point(79, 69);
            this.dtpProductionDate.Name = "dtpProductionDate";
            this.dtpProductionDate.Size = new System.Drawing.Size(121, 27);
            this.dtpProductionDate.TabIndex = 72;
            this.dtpProductionDate.Value = "    -  -";
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.FoucDownContrl = this.dtpProductionDate;
            this.txtBatchNumber.FoucEnterContrl = this.dtpProductionDate;
            this.txtBatchNumber.FoucLeftContrl = this.cboUnit;
            this.txtBatchNumber.FoucRightContrl = this.nebPrice;
            this.txtBatchNumber.FoucUpContrl = this.cboUnit;
            this.txtBatchNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBatchNumber.Location = new System.Drawing.Point(80, 46);
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(118, 21);
            this.txtBatchNumber.TabIndex = 71;
            this.txtBatchNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtBatchNumber_Validating);
            // 
            // nebCount
            // 
            this.nebCount.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebCount.FoucDownContrl = this.nebOutPrice;
            this.nebCount.FoucEnterContrl = this.nebOutPrice;
            this.nebCount.FoucLeftContrl = this.dtpProductionDate;
            this.nebCount.FoucRightContrl = this.nebMinStorage;
            this.nebCount.FoucUpContrl = this.nebPrice;
            this.nebCount.Location = new System.Drawing.Point(78, 157);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(119, 21);
            this.nebCount.TabIndex = 52;
            this.nebCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebCount_KeyDown);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ImageIndex = 5;
            this.btnOK.ImageList = this.imlTable;
            this.btnOK.Location = new System.Drawing.Point(213, 602);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 44);
            this.btnOK.TabIndex = 76;
            this.btnOK.Text = "审核并入库";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gpbMdcManage
            // 
            this.gpbMdcManage.Controls.Add(this.lblFranction);
            this.gpbMdcManage.Controls.Add(this.txtDiscount);
            this.gpbMdcManage.Controls.Add(this.txtFractionBase);
            this.gpbMdcManage.Controls.Add(this.lblDiscount);
            this.gpbMdcManage.Controls.Add(this.lblFractionBase);
            this.gpbMdcManage.Controls.Add(this.lblMinStorage);
            this.gpbMdcManage.Controls.Add(this.lblMaxStorage);
            this.gpbMdcManage.Controls.Add(this.cboIsDiscount);
            this.gpbMdcManage.Controls.Add(this.nebMinStorage);
            this.gpbMdcManage.Controls.Add(this.cboIsFraction);
            this.gpbMdcManage.Controls.Add(this.nebMaxStorage);
            this.gpbMdcManage.Location = new System.Drawing.Point(12, 467);
            this.gpbMdcManage.Name = "gpbMdcManage";
            this.gpbMdcManage.Size = new System.Drawing.Size(505, 129);
            this.gpbMdcManage.TabIndex = 121;
            this.gpbMdcManage.TabStop = false;
            this.gpbMdcManage.Text = "药品管理";
            // 
            // nebMinStorage
            // 
            this.nebMinStorage.FoucDownContrl = this.nebMaxStorage;
            this.nebMinStorage.FoucEnterContrl = this.nebMaxStorage;
            this.nebMinStorage.FoucLeftContrl = this.cboUnit;
            this.nebMinStorage.FoucRightContrl = this.txtFractionBase;
            this.nebMinStorage.FoucUpContrl = this.txtStandards;
            this.nebMinStorage.Location = new System.Drawing.Point(81, 33);
            this.nebMinStorage.Name = "nebMinStorage";
            this.nebMinStorage.Size = new System.Drawing.Size(116, 21);
            this.nebMinStorage.TabIndex = 110;
            // 
            // nebMaxStorage
            // 
            this.nebMaxStorage.FoucDownContrl = this.txtFractionBase;
            this.nebMaxStorage.FoucEnterContrl = this.txtFractionBase;
            this.nebMaxStorage.FoucLeftContrl = this.nebMinStorage;
            this.nebMaxStorage.FoucRightContrl = this.txtDiscount;
            this.nebMaxStorage.FoucUpContrl = this.nebMinStorage;
            this.nebMaxStorage.Location = new System.Drawing.Point(81, 97);
            this.nebMaxStorage.Name = "nebMaxStorage";
            this.nebMaxStorage.Size = new System.Drawing.Size(116, 21);
            this.nebMaxStorage.TabIndex = 111;
            // 
            // lblFranction
            // 
            this.lblFranction.AutoSize = true;
            this.lblFranction.Location = new System.Drawing.Point(443, 44);
            this.lblFranction.Name = "lblFranction";
            this.lblFranction.Size = new System.Drawing.Size(35, 12);
            this.lblFranction.TabIndex = 124;
            this.lblFranction.Text = "元/分";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(300, 99);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(53, 12);
            this.lblDiscount.TabIndex = 119;
            this.lblDiscount.Text = "大众折扣";
            // 
            // lblFractionBase
            // 
            this.lblFractionBase.AutoSize = true;
            this.lblFractionBase.Location = new System.Drawing.Point(300, 36);
            this.lblFractionBase.Name = "lblFractionBase";
            this.lblFractionBase.Size = new System.Drawing.Size(53, 12);
            this.lblFractionBase.TabIndex = 118;
            this.lblFractionBase.Text = "积分基数";
            // 
            // lblMinStorage
            // 
            this.lblMinStorage.AutoSize = true;
            this.lblMinStorage.Location = new System.Drawing.Point(14, 33);
            this.lblMinStorage.Name = "lblMinStorage";
            this.lblMinStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMinStorage.TabIndex = 100;
            this.lblMinStorage.Text = "最小库存量";
            // 
            // lblMaxStorage
            // 
            this.lblMaxStorage.AutoSize = true;
            this.lblMaxStorage.Location = new System.Drawing.Point(14, 97);
            this.lblMaxStorage.Name = "lblMaxStorage";
            this.lblMaxStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMaxStorage.TabIndex = 101;
            this.lblMaxStorage.Text = "最大库存量";
            // 
            // txtFractionBase
            // 
            this.txtFractionBase.FoucDownContrl = this.txtDiscount;
            this.txtFractionBase.FoucEnterContrl = this.txtDiscount;
            this.txtFractionBase.FoucLeftContrl = this.nebMinStorage;
            this.txtFractionBase.FoucRightContrl = this.nebMaxStorage;
            this.txtFractionBase.FoucUpContrl = this.nebMaxStorage;
            this.txtFractionBase.Location = new System.Drawing.Point(355, 36);
            this.txtFractionBase.Name = "txtFractionBase";
            this.txtFractionBase.Size = new System.Drawing.Size(81, 21);
            this.txtFractionBase.TabIndex = 121;
            // 
            // txtDiscount
            // 
            this.txtDiscount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDiscount.Location = new System.Drawing.Point(355, 97);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscount.Size = new System.Drawing.Size(121, 21);
            this.txtDiscount.TabIndex = 123;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            this.txtDiscount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDiscount_KeyDown);
            // 
            // cboIsDiscount
            // 
            this.cboIsDiscount.Location = new System.Drawing.Point(355, 63);
            this.cboIsDiscount.Name = "cboIsDiscount";
            this.cboIsDiscount.Size = new System.Drawing.Size(121, 32);
            this.cboIsDiscount.TabIndex = 114;
            this.cboIsDiscount.Text = "会员不参与大众折扣(享受会员折扣)";
            this.cboIsDiscount.UseVisualStyleBackColor = true;
            // 
            // cboIsFraction
            // 
            this.cboIsFraction.AutoSize = true;
            this.cboIsFraction.Location = new System.Drawing.Point(355, 14);
            this.cboIsFraction.Name = "cboIsFraction";
            this.cboIsFraction.Size = new System.Drawing.Size(96, 16);
            this.cboIsFraction.TabIndex = 112;
            this.cboIsFraction.Text = "会员参与积分";
            this.cboIsFraction.UseVisualStyleBackColor = true;
            // 
            // InStorageEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 662);
            this.Controls.Add(this.gpbMdcManage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gpbInBatch);
            this.Controls.Add(this.gpbInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InStorageEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品入库";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.gpbInfo.ResumeLayout(false);
            this.gpbInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).EndInit();
            this.gpbInBatch.ResumeLayout(false);
            this.gpbInBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.gpbMdcManage.ResumeLayout(false);
            this.gpbMdcManage.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ImageList imlTable;
        public Model.InStorageView CurInStorageView = new Model.InStorageView();
        private Facade.InStorageFCD inStorageFCD = new Facade.InStorageFCD();
        private Model.InStoragePermission inStoragePermission = new Model.InStoragePermission(false);
        private Facade.StorageManageFCD storageManageFCD = new Facade.StorageManageFCD();
        private const string DEFALT_DATE = "1753-01-01";
        private Ctrl.TextBoxComm txtStandards;
        private Ctrl.TextBoxComm txtLicenseTitle;
        private Ctrl.EditNumBox nebCount;
        private Ctrl.TextBoxComm txtChsCode;
        private Ctrl.TextBoxComm txtBarCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private Ctrl.EditNumBox nebPrice;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblInDate;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.Label lblProductionFactory;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label lblLicenseTitle;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblTypeCode;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Label lblWorker;
        private Ctrl.TextBoxComm txtWorker;
        private System.Windows.Forms.Label lblEffectiveDate;
        private System.Windows.Forms.Label lblProductionDate;
        private System.Windows.Forms.Label lblBatchNumber;
        private Ctrl.TextBoxComm txtBatchNumber;
        private CSharp.Ctrl.DateEdit dtpProductionDate;
        private CSharp.Ctrl.DateEdit dtpEffectiveDate;
        private System.Windows.Forms.GroupBox gpbInfo;
        private System.Windows.Forms.GroupBox gpbInBatch;
        private System.Windows.Forms.DateTimePicker dtpInDate;
        private Ctrl.TextBoxComm mcbName;
        private Ctrl.TextBoxComm txtBarCodeOld;
        private Ctrl.Combox cboMdcType;
        private Ctrl.Combox cboUnit;
        private System.Windows.Forms.Button btnBarCode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnUnit;
        private bool IsCreate = true;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Button btnSupplyFactory;
        private System.Windows.Forms.Button btnProductionFactory;
        private System.Windows.Forms.Button btnMdcType;
        private System.Windows.Forms.Label lblDrugForm;
        private Ctrl.Combox cboDrugForm;
        private System.Windows.Forms.Button btnDrugForm;
        private System.Windows.Forms.GroupBox gpbMdcManage;
        private System.Windows.Forms.Label lblFranction;
        private System.Windows.Forms.NumericUpDown txtDiscount;
        private Ctrl.EditNumBox txtFractionBase;
        private Ctrl.EditNumBox nebMinStorage;
        private Ctrl.EditNumBox nebMaxStorage;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.Label lblFractionBase;
        private System.Windows.Forms.Label lblMinStorage;
        private System.Windows.Forms.Label lblMaxStorage;
        private System.Windows.Forms.CheckBox cboIsDiscount;
        private System.Windows.Forms.CheckBox cboIsFraction;
        private Ctrl.EditNumBox nebOutPrice;
        private System.Windows.Forms.Label lblOutPrice;
        private System.Windows.Forms.DataGridView dgvPrice;
        private System.Windows.Forms.Label lblPriceCode;
        private System.Windows.Forms.Label lblPriceType;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtOldName;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblOldBatchNumber;
        private Ctrl.TextBoxComm txtSupervisionCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Ctrl.TextBoxComm txtIDCode;
        private Ctrl.ComboxChsCode cboSupplyFactory;
        private Ctrl.ComboxChsCode cboProductionFactory;
    }
}
