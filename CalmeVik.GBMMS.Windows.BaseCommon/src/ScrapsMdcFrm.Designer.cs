namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    partial class ScrapsMdcFrm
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrapsMdcFrm));
            this.btnScrapsMdc = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFranction = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.NumericUpDown();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblFractionBase = new System.Windows.Forms.Label();
            this.cboIsDiscount = new System.Windows.Forms.CheckBox();
            this.cboIsFraction = new System.Windows.Forms.CheckBox();
            this.dgvScrapsMdcBatch = new System.Windows.Forms.DataGridView();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblScrapsPrice = new System.Windows.Forms.Label();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.gpbScrapsMdc = new System.Windows.Forms.GroupBox();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.btnUnit = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.lblScrapsUnit = new System.Windows.Forms.Label();
            this.nudScrapsCount = new System.Windows.Forms.NumericUpDown();
            this.lblOutUnit = new System.Windows.Forms.Label();
            this.lblInUnit = new System.Windows.Forms.Label();
            this.cboScrapsUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.nebScrapsOutPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebScrapsPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtFractionBase = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtBarCodeFind = new System.Windows.Forms.TextBox();
            this.gpbMdcInfo = new System.Windows.Forms.GroupBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.nebPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.lblProductionDate = new System.Windows.Forms.Label();
            this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.txtBatchNumber = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.dtpProductionDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.dtpEffectiveDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtLicenseTitle = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.txtBarCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.nebOutPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScrapsMdcBatch)).BeginInit();
            this.gpbScrapsMdc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScrapsCount)).BeginInit();
            this.gpbMdcInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnScrapsMdc
            // 
            this.btnScrapsMdc.Enabled = false;
            this.btnScrapsMdc.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScrapsMdc.Location = new System.Drawing.Point(348, 473);
            this.btnScrapsMdc.Name = "btnScrapsMdc";
            this.btnScrapsMdc.Size = new System.Drawing.Size(91, 35);
            this.btnScrapsMdc.TabIndex = 0;
            this.btnScrapsMdc.Text = "拆零";
            this.btnScrapsMdc.UseVisualStyleBackColor = true;
            this.btnScrapsMdc.Click += new System.EventHandler(this.btnScrapsMdc_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(456, 473);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "条形码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(265, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "拼音码";
            // 
            // lblFranction
            // 
            this.lblFranction.AutoSize = true;
            this.lblFranction.Location = new System.Drawing.Point(451, 56);
            this.lblFranction.Name = "lblFranction";
            this.lblFranction.Size = new System.Drawing.Size(35, 12);
            this.lblFranction.TabIndex = 131;
            this.lblFranction.Text = "元/分";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(363, 108);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscount.Size = new System.Drawing.Size(121, 21);
            this.txtDiscount.TabIndex = 130;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(309, 108);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(53, 12);
            this.lblDiscount.TabIndex = 128;
            this.lblDiscount.Text = "大众折扣";
            // 
            // lblFractionBase
            // 
            this.lblFractionBase.AutoSize = true;
            this.lblFractionBase.Location = new System.Drawing.Point(309, 47);
            this.lblFractionBase.Name = "lblFractionBase";
            this.lblFractionBase.Size = new System.Drawing.Size(53, 12);
            this.lblFractionBase.TabIndex = 127;
            this.lblFractionBase.Text = "积分基数";
            // 
            // cboIsDiscount
            // 
            this.cboIsDiscount.Location = new System.Drawing.Point(364, 74);
            this.cboIsDiscount.Name = "cboIsDiscount";
            this.cboIsDiscount.Size = new System.Drawing.Size(120, 29);
            this.cboIsDiscount.TabIndex = 126;
            this.cboIsDiscount.Text = "会员不参与大众折扣(享受会员折扣)";
            this.cboIsDiscount.UseVisualStyleBackColor = true;
            // 
            // cboIsFraction
            // 
            this.cboIsFraction.AutoSize = true;
            this.cboIsFraction.Location = new System.Drawing.Point(364, 21);
            this.cboIsFraction.Name = "cboIsFraction";
            this.cboIsFraction.Size = new System.Drawing.Size(96, 16);
            this.cboIsFraction.TabIndex = 125;
            this.cboIsFraction.Text = "会员参与积分";
            this.cboIsFraction.UseVisualStyleBackColor = true;
            // 
            // dgvScrapsMdcBatch
            // 
            this.dgvScrapsMdcBatch.AllowUserToAddRows = false;
            this.dgvScrapsMdcBatch.AllowUserToDeleteRows = false;
            this.dgvScrapsMdcBatch.BackgroundColor = System.Drawing.Color.White;
            this.dgvScrapsMdcBatch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvScrapsMdcBatch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScrapsMdcBatch.Location = new System.Drawing.Point(12, 41);
            this.dgvScrapsMdcBatch.MultiSelect = false;
            this.dgvScrapsMdcBatch.Name = "dgvScrapsMdcBatch";
            this.dgvScrapsMdcBatch.ReadOnly = true;
            this.dgvScrapsMdcBatch.RowTemplate.Height = 23;
            this.dgvScrapsMdcBatch.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvScrapsMdcBatch.Size = new System.Drawing.Size(566, 131);
            this.dgvScrapsMdcBatch.TabIndex = 132;
            this.dgvScrapsMdcBatch.SelectionChanged += new System.EventHandler(this.dgvScrapsMdcBatch_SelectionChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(19, 21);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(53, 12);
            this.lblUnit.TabIndex = 133;
            this.lblUnit.Text = "拆成单位";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(17, 50);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 136;
            this.lblCount.Text = "拆成数量";
            // 
            // lblScrapsPrice
            // 
            this.lblScrapsPrice.AutoSize = true;
            this.lblScrapsPrice.Location = new System.Drawing.Point(17, 83);
            this.lblScrapsPrice.Name = "lblScrapsPrice";
            this.lblScrapsPrice.Size = new System.Drawing.Size(53, 12);
            this.lblScrapsPrice.TabIndex = 135;
            this.lblScrapsPrice.Text = "拆零进价";
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(16, 108);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.Size = new System.Drawing.Size(53, 12);
            this.lblOutPrice.TabIndex = 139;
            this.lblOutPrice.Text = "拆零售价";
            // 
            // gpbScrapsMdc
            // 
            this.gpbScrapsMdc.Controls.Add(this.lblPriceCode);
            this.gpbScrapsMdc.Controls.Add(this.btnUnit);
            this.gpbScrapsMdc.Controls.Add(this.lblScrapsUnit);
            this.gpbScrapsMdc.Controls.Add(this.nudScrapsCount);
            this.gpbScrapsMdc.Controls.Add(this.lblOutUnit);
            this.gpbScrapsMdc.Controls.Add(this.lblInUnit);
            this.gpbScrapsMdc.Controls.Add(this.lblUnit);
            this.gpbScrapsMdc.Controls.Add(this.lblCount);
            this.gpbScrapsMdc.Controls.Add(this.lblFranction);
            this.gpbScrapsMdc.Controls.Add(this.cboScrapsUnit);
            this.gpbScrapsMdc.Controls.Add(this.txtDiscount);
            this.gpbScrapsMdc.Controls.Add(this.nebScrapsOutPrice);
            this.gpbScrapsMdc.Controls.Add(this.txtFractionBase);
            this.gpbScrapsMdc.Controls.Add(this.lblDiscount);
            this.gpbScrapsMdc.Controls.Add(this.nebScrapsPrice);
            this.gpbScrapsMdc.Controls.Add(this.lblFractionBase);
            this.gpbScrapsMdc.Controls.Add(this.cboIsDiscount);
            this.gpbScrapsMdc.Controls.Add(this.lblOutPrice);
            this.gpbScrapsMdc.Controls.Add(this.cboIsFraction);
            this.gpbScrapsMdc.Controls.Add(this.lblScrapsPrice);
            this.gpbScrapsMdc.Enabled = false;
            this.gpbScrapsMdc.Location = new System.Drawing.Point(12, 320);
            this.gpbScrapsMdc.Name = "gpbScrapsMdc";
            this.gpbScrapsMdc.Size = new System.Drawing.Size(566, 138);
            this.gpbScrapsMdc.TabIndex = 141;
            this.gpbScrapsMdc.TabStop = false;
            this.gpbScrapsMdc.Text = "拆零后药品";
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(225, 111);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 149;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(162, 19);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 147;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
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
            // lblScrapsUnit
            // 
            this.lblScrapsUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblScrapsUnit.Location = new System.Drawing.Point(160, 48);
            this.lblScrapsUnit.Name = "lblScrapsUnit";
            this.lblScrapsUnit.Size = new System.Drawing.Size(49, 21);
            this.lblScrapsUnit.TabIndex = 146;
            this.lblScrapsUnit.Text = "粒/瓶";
            // 
            // nudScrapsCount
            // 
            this.nudScrapsCount.Location = new System.Drawing.Point(77, 48);
            this.nudScrapsCount.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.nudScrapsCount.Name = "nudScrapsCount";
            this.nudScrapsCount.Size = new System.Drawing.Size(78, 21);
            this.nudScrapsCount.TabIndex = 145;
            this.nudScrapsCount.ValueChanged += new System.EventHandler(this.nudScrapsCount_ValueChanged);
            // 
            // lblOutUnit
            // 
            this.lblOutUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOutUnit.Location = new System.Drawing.Point(160, 108);
            this.lblOutUnit.Name = "lblOutUnit";
            this.lblOutUnit.Size = new System.Drawing.Size(49, 21);
            this.lblOutUnit.TabIndex = 142;
            this.lblOutUnit.Text = "元/粒";
            // 
            // lblInUnit
            // 
            this.lblInUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInUnit.Location = new System.Drawing.Point(160, 82);
            this.lblInUnit.Name = "lblInUnit";
            this.lblInUnit.Size = new System.Drawing.Size(49, 21);
            this.lblInUnit.TabIndex = 141;
            this.lblInUnit.Text = "元/粒";
            // 
            // cboScrapsUnit
            // 
            this.cboScrapsUnit.FormattingEnabled = true;
            this.cboScrapsUnit.FoucEnterContrl = null;
            this.cboScrapsUnit.Location = new System.Drawing.Point(78, 21);
            this.cboScrapsUnit.Name = "cboScrapsUnit";
            this.cboScrapsUnit.Size = new System.Drawing.Size(78, 20);
            this.cboScrapsUnit.TabIndex = 134;
            this.cboScrapsUnit.SelectedIndexChanged += new System.EventHandler(this.cboScrapsUnit_SelectedIndexChanged);
            // 
            // nebScrapsOutPrice
            // 
            this.nebScrapsOutPrice.DecimalLength = 2;
            this.nebScrapsOutPrice.FoucDownContrl = null;
            this.nebScrapsOutPrice.FoucEnterContrl = null;
            this.nebScrapsOutPrice.FoucLeftContrl = this.nebScrapsPrice;
            this.nebScrapsOutPrice.FoucRightContrl = null;
            this.nebScrapsOutPrice.FoucUpContrl = this.nebScrapsPrice;
            this.nebScrapsOutPrice.Location = new System.Drawing.Point(76, 108);
            this.nebScrapsOutPrice.Name = "nebScrapsOutPrice";
            this.nebScrapsOutPrice.Size = new System.Drawing.Size(78, 21);
            this.nebScrapsOutPrice.TabIndex = 140;
            this.nebScrapsOutPrice.Text = "0.00";
            // 
            // nebScrapsPrice
            // 
            this.nebScrapsPrice.DecimalLength = 2;
            this.nebScrapsPrice.FoucDownContrl = this.nebScrapsOutPrice;
            this.nebScrapsPrice.FoucEnterContrl = this.nebScrapsOutPrice;
            this.nebScrapsPrice.FoucLeftContrl = null;
            this.nebScrapsPrice.FoucRightContrl = null;
            this.nebScrapsPrice.FoucUpContrl = null;
            this.nebScrapsPrice.Location = new System.Drawing.Point(76, 82);
            this.nebScrapsPrice.Name = "nebScrapsPrice";
            this.nebScrapsPrice.Size = new System.Drawing.Size(78, 21);
            this.nebScrapsPrice.TabIndex = 138;
            this.nebScrapsPrice.Text = "0.00";
            // 
            // txtFractionBase
            // 
            this.txtFractionBase.FoucDownContrl = this.txtDiscount;
            this.txtFractionBase.FoucEnterContrl = this.txtDiscount;
            this.txtFractionBase.FoucLeftContrl = null;
            this.txtFractionBase.FoucRightContrl = null;
            this.txtFractionBase.FoucUpContrl = null;
            this.txtFractionBase.Location = new System.Drawing.Point(364, 47);
            this.txtFractionBase.Name = "txtFractionBase";
            this.txtFractionBase.Size = new System.Drawing.Size(81, 21);
            this.txtFractionBase.TabIndex = 129;
            // 
            // txtBarCodeFind
            // 
            this.txtBarCodeFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBarCodeFind.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBarCodeFind.Location = new System.Drawing.Point(66, 4);
            this.txtBarCodeFind.MaxLength = 25;
            this.txtBarCodeFind.Name = "txtBarCodeFind";
            this.txtBarCodeFind.Size = new System.Drawing.Size(100, 21);
            this.txtBarCodeFind.TabIndex = 143;
            this.txtBarCodeFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyDown);
            // 
            // gpbMdcInfo
            // 
            this.gpbMdcInfo.Controls.Add(this.lblPrice);
            this.gpbMdcInfo.Controls.Add(this.nebPrice);
            this.gpbMdcInfo.Controls.Add(this.label4);
            this.gpbMdcInfo.Controls.Add(this.lblBatchNumber);
            this.gpbMdcInfo.Controls.Add(this.lblProductionDate);
            this.gpbMdcInfo.Controls.Add(this.nebCount);
            this.gpbMdcInfo.Controls.Add(this.lblEffectiveDate);
            this.gpbMdcInfo.Controls.Add(this.txtBatchNumber);
            this.gpbMdcInfo.Controls.Add(this.dtpProductionDate);
            this.gpbMdcInfo.Controls.Add(this.dtpEffectiveDate);
            this.gpbMdcInfo.Controls.Add(this.cboProductionFactory);
            this.gpbMdcInfo.Controls.Add(this.cboUnit);
            this.gpbMdcInfo.Controls.Add(this.cboMdcType);
            this.gpbMdcInfo.Controls.Add(this.txtName);
            this.gpbMdcInfo.Controls.Add(this.lblBarCode);
            this.gpbMdcInfo.Controls.Add(this.lblTypeCode);
            this.gpbMdcInfo.Controls.Add(this.txtStandards);
            this.gpbMdcInfo.Controls.Add(this.lblName);
            this.gpbMdcInfo.Controls.Add(this.label3);
            this.gpbMdcInfo.Controls.Add(this.lblLicenseTitle);
            this.gpbMdcInfo.Controls.Add(this.lblProductionFactory);
            this.gpbMdcInfo.Controls.Add(this.txtBarCode);
            this.gpbMdcInfo.Controls.Add(this.txtLicenseTitle);
            this.gpbMdcInfo.Controls.Add(this.lblStandards);
            this.gpbMdcInfo.Enabled = false;
            this.gpbMdcInfo.Location = new System.Drawing.Point(12, 178);
            this.gpbMdcInfo.Name = "gpbMdcInfo";
            this.gpbMdcInfo.Size = new System.Drawing.Size(566, 136);
            this.gpbMdcInfo.TabIndex = 144;
            this.gpbMdcInfo.TabStop = false;
            this.gpbMdcInfo.Text = "拆零药品";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(416, 104);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 149;
            this.lblPrice.Text = "进价";
            // 
            // nebPrice
            // 
            this.nebPrice.DecimalLength = 2;
            this.nebPrice.FoucDownContrl = null;
            this.nebPrice.FoucEnterContrl = null;
            this.nebPrice.FoucLeftContrl = null;
            this.nebPrice.FoucRightContrl = null;
            this.nebPrice.FoucUpContrl = null;
            this.nebPrice.Location = new System.Drawing.Point(468, 101);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(90, 21);
            this.nebPrice.TabIndex = 150;
            this.nebPrice.Text = "0.00";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(213, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 141;
            this.label4.Text = "库存量";
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(409, 20);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(53, 12);
            this.lblBatchNumber.TabIndex = 143;
            this.lblBatchNumber.Text = "产品批号";
            // 
            // lblProductionDate
            // 
            this.lblProductionDate.AutoSize = true;
            this.lblProductionDate.Location = new System.Drawing.Point(409, 72);
            this.lblProductionDate.Name = "lblProductionDate";
            this.lblProductionDate.Size = new System.Drawing.Size(53, 12);
            this.lblProductionDate.TabIndex = 144;
            this.lblProductionDate.Text = "生产日期";
            // 
            // nebCount
            // 
            this.nebCount.FoucDownContrl = this.nebScrapsPrice;
            this.nebCount.FoucEnterContrl = this.nebScrapsPrice;
            this.nebCount.FoucLeftContrl = null;
            this.nebCount.FoucRightContrl = null;
            this.nebCount.FoucUpContrl = null;
            this.nebCount.Location = new System.Drawing.Point(269, 101);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(93, 21);
            this.nebCount.TabIndex = 142;
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.AutoSize = true;
            this.lblEffectiveDate.Location = new System.Drawing.Point(409, 45);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(53, 12);
            this.lblEffectiveDate.TabIndex = 145;
            this.lblEffectiveDate.Text = "有效日期";
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.Enabled = false;
            this.txtBatchNumber.FoucDownContrl = null;
            this.txtBatchNumber.FoucEnterContrl = null;
            this.txtBatchNumber.FoucLeftContrl = null;
            this.txtBatchNumber.FoucRightContrl = null;
            this.txtBatchNumber.FoucUpContrl = null;
            this.txtBatchNumber.Location = new System.Drawing.Point(468, 17);
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(90, 21);
            this.txtBatchNumber.TabIndex = 146;
            // 
            // dtpProductionDate
            // 
            this.dtpProductionDate.Enabled = false;
            this.dtpProductionDate.FoucDownContrl = null;
            this.dtpProductionDate.FoucEnterContrl = null;
            this.dtpProductionDate.FoucLeftContrl = null;
            this.dtpProductionDate.FoucRightContrl = null;
            this.dtpProductionDate.FoucUpContrl = null;
            this.dtpProductionDate.Location = new System.Drawing.Point(466, 72);
            this.dtpProductionDate.Name = "dtpProductionDate";
            this.dtpProductionDate.Size = new System.Drawing.Size(92, 27);
            this.dtpProductionDate.TabIndex = 147;
            this.dtpProductionDate.Value = "    -  -";
            // 
            // dtpEffectiveDate
            // 
            this.dtpEffectiveDate.Enabled = false;
            this.dtpEffectiveDate.FoucDownContrl = null;
            this.dtpEffectiveDate.FoucEnterContrl = null;
            this.dtpEffectiveDate.FoucLeftContrl = null;
            this.dtpEffectiveDate.FoucRightContrl = null;
            this.dtpEffectiveDate.FoucUpContrl = null;
            this.dtpEffectiveDate.Location = new System.Drawing.Point(466, 44);
            this.dtpEffectiveDate.Name = "dtpEffectiveDate";
            this.dtpEffectiveDate.Size = new System.Drawing.Size(92, 26);
            this.dtpEffectiveDate.TabIndex = 148;
            this.dtpEffectiveDate.Value = "    -  -";
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = this.cboUnit;
            this.cboProductionFactory.FoucEnterContrl = this.txtStandards;
            this.cboProductionFactory.FoucLeftContrl = this.txtLicenseTitle;
            this.cboProductionFactory.FoucRightContrl = this.txtStandards;
            this.cboProductionFactory.FoucUpContrl = this.txtChsCode;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(269, 45);
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(93, 22);
            this.cboProductionFactory.TabIndex = 139;
            this.cboProductionFactory.ValueMember = "Code";
            // 
            // cboUnit
            // 
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = null;
            this.cboUnit.Location = new System.Drawing.Point(72, 99);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(107, 20);
            this.cboUnit.TabIndex = 138;
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = null;
            this.txtStandards.FoucEnterContrl = this.cboUnit;
            this.txtStandards.FoucLeftContrl = this.cboProductionFactory;
            this.txtStandards.FoucRightContrl = this.cboUnit;
            this.txtStandards.FoucUpContrl = this.txtLicenseTitle;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(269, 74);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(93, 21);
            this.txtStandards.TabIndex = 135;
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.FoucDownContrl = this.txtStandards;
            this.txtLicenseTitle.FoucEnterContrl = this.cboProductionFactory;
            this.txtLicenseTitle.FoucLeftContrl = this.txtChsCode;
            this.txtLicenseTitle.FoucRightContrl = this.cboProductionFactory;
            this.txtLicenseTitle.FoucUpContrl = this.txtName;
            this.txtLicenseTitle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtLicenseTitle.Location = new System.Drawing.Point(72, 72);
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(107, 21);
            this.txtLicenseTitle.TabIndex = 134;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = null;
            this.txtChsCode.FoucEnterContrl = null;
            this.txtChsCode.FoucLeftContrl = null;
            this.txtChsCode.FoucRightContrl = null;
            this.txtChsCode.FoucUpContrl = null;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(324, 4);
            this.txtChsCode.MaxLength = 25;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(100, 21);
            this.txtChsCode.TabIndex = 142;
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // txtName
            // 
            this.txtName.FoucDownContrl = this.txtLicenseTitle;
            this.txtName.FoucEnterContrl = this.txtChsCode;
            this.txtName.FoucLeftContrl = this.cboMdcType;
            this.txtName.FoucRightContrl = this.txtChsCode;
            this.txtName.FoucUpContrl = this.txtBarCode;
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtName.Location = new System.Drawing.Point(72, 45);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(107, 21);
            this.txtName.TabIndex = 136;
            // 
            // cboMdcType
            // 
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = this.txtName;
            this.cboMdcType.Location = new System.Drawing.Point(269, 17);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(93, 20);
            this.cboMdcType.TabIndex = 137;
            // 
            // txtBarCode
            // 
            this.txtBarCode.FoucDownContrl = this.txtName;
            this.txtBarCode.FoucEnterContrl = this.cboMdcType;
            this.txtBarCode.FoucLeftContrl = null;
            this.txtBarCode.FoucRightContrl = this.cboMdcType;
            this.txtBarCode.FoucUpContrl = null;
            this.txtBarCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBarCode.Location = new System.Drawing.Point(72, 17);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(107, 21);
            this.txtBarCode.TabIndex = 133;
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(19, 20);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(41, 12);
            this.lblBarCode.TabIndex = 126;
            this.lblBarCode.Text = "条形码";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(213, 20);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 127;
            this.lblTypeCode.Text = "分类";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(19, 45);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 128;
            this.lblName.Text = "名称";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 129;
            this.label3.Text = "单位";
            // 
            // lblLicenseTitle
            // 
            this.lblLicenseTitle.AutoSize = true;
            this.lblLicenseTitle.Location = new System.Drawing.Point(19, 74);
            this.lblLicenseTitle.Name = "lblLicenseTitle";
            this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
            this.lblLicenseTitle.TabIndex = 130;
            this.lblLicenseTitle.Text = "批准文号";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(213, 45);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
            this.lblProductionFactory.TabIndex = 132;
            this.lblProductionFactory.Text = "生产厂商";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(213, 74);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 131;
            this.lblStandards.Text = "规格";
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.DecimalLength = 2;
            this.nebOutPrice.FoucDownContrl = null;
            this.nebOutPrice.FoucEnterContrl = null;
            this.nebOutPrice.FoucLeftContrl = this.nebPrice;
            this.nebOutPrice.FoucRightContrl = null;
            this.nebOutPrice.FoucUpContrl = this.nebPrice;
            this.nebOutPrice.Location = new System.Drawing.Point(430, 10);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(107, 21);
            this.nebOutPrice.TabIndex = 151;
            this.nebOutPrice.Text = "0.00";
            this.nebOutPrice.Visible = false;
            // 
            // ScrapsMdcFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 523);
            this.Controls.Add(this.nebOutPrice);
            this.Controls.Add(this.gpbMdcInfo);
            this.Controls.Add(this.txtBarCodeFind);
            this.Controls.Add(this.txtChsCode);
            this.Controls.Add(this.gpbScrapsMdc);
            this.Controls.Add(this.dgvScrapsMdcBatch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnScrapsMdc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScrapsMdcFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品拆零";
            this.Shown += new System.EventHandler(this.ScrapsMdcFrm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScrapsMdcBatch)).EndInit();
            this.gpbScrapsMdc.ResumeLayout(false);
            this.gpbScrapsMdc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScrapsCount)).EndInit();
            this.gpbMdcInfo.ResumeLayout(false);
            this.gpbMdcInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnScrapsMdc;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblFranction;
        private System.Windows.Forms.NumericUpDown txtDiscount;
        private CalmeVik.GBMMS.Ctrl.EditNumBox txtFractionBase;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.Label lblFractionBase;
        private System.Windows.Forms.CheckBox cboIsDiscount;
        private System.Windows.Forms.CheckBox cboIsFraction;
        private System.Windows.Forms.DataGridView dgvScrapsMdcBatch;
        private CalmeVik.GBMMS.Ctrl.Combox cboScrapsUnit;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblCount;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebScrapsOutPrice;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebScrapsPrice;
        private System.Windows.Forms.Label lblScrapsPrice;
        private System.Windows.Forms.Label lblOutPrice;
        private System.Windows.Forms.GroupBox gpbScrapsMdc;
        private System.Windows.Forms.TextBox txtBarCodeFind;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtChsCode;
        private System.Windows.Forms.GroupBox gpbMdcInfo;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionFactory;
        private CalmeVik.GBMMS.Ctrl.Combox cboUnit;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtStandards;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtLicenseTitle;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
        private CalmeVik.GBMMS.Ctrl.Combox cboMdcType;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtBarCode;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblTypeCode;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblLicenseTitle;
        private System.Windows.Forms.Label lblProductionFactory;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblBatchNumber;
        private System.Windows.Forms.Label lblProductionDate;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebCount;
        private System.Windows.Forms.Label lblEffectiveDate;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtBatchNumber;
        private CalmeVik.CSharp.Ctrl.DateEdit dtpProductionDate;
        private CalmeVik.CSharp.Ctrl.DateEdit dtpEffectiveDate;
        private System.Windows.Forms.Label lblPrice;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebPrice;
        private System.Windows.Forms.Label lblOutUnit;
        private System.Windows.Forms.Label lblInUnit;
        private System.Windows.Forms.NumericUpDown nudScrapsCount;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebOutPrice;
        private System.Windows.Forms.Label lblScrapsUnit;
        private System.Windows.Forms.Button btnUnit;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Label lblPriceCode;
    }
}
