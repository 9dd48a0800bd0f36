namespace CalmeVik.GBMMS.Windows.InPlan
{
    partial class SupplyMdcChsEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplyMdcChsEdit));
            this.btnProductionArea = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.lblID = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.lblInDate = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblProductionArea = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDictionary = new System.Windows.Forms.Button();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboProductionArea = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.dtpInDate = new System.Windows.Forms.DateTimePicker();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.nebPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.cboChsCode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnUnit = new System.Windows.Forms.Button();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.chkReAdd = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnProductionArea
            // 
            this.btnProductionArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionArea.ImageIndex = 3;
            this.btnProductionArea.ImageList = this.imlTreeNode;
            this.btnProductionArea.Location = new System.Drawing.Point(425, 143);
            this.btnProductionArea.Name = "btnProductionArea";
            this.btnProductionArea.Size = new System.Drawing.Size(28, 23);
            this.btnProductionArea.TabIndex = 51;
            this.btnProductionArea.UseVisualStyleBackColor = true;
            this.btnProductionArea.Click += new System.EventHandler(this.btnProductionFactory_Click);
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "");
            this.imlTreeNode.Images.SetKeyName(1, "");
            this.imlTreeNode.Images.SetKeyName(2, "");
            this.imlTreeNode.Images.SetKeyName(3, "");
            this.imlTreeNode.Images.SetKeyName(4, "");
            this.imlTreeNode.Images.SetKeyName(5, "");
            this.imlTreeNode.Images.SetKeyName(6, "");
            this.imlTreeNode.Images.SetKeyName(7, "");
            this.imlTreeNode.Images.SetKeyName(8, "");
            this.imlTreeNode.Images.SetKeyName(9, "");
            this.imlTreeNode.Images.SetKeyName(10, "");
            this.imlTreeNode.Images.SetKeyName(11, "");
            this.imlTreeNode.Images.SetKeyName(12, "");
            this.imlTreeNode.Images.SetKeyName(13, "");
            this.imlTreeNode.Images.SetKeyName(14, "");
            this.imlTreeNode.Images.SetKeyName(15, "");
            this.imlTreeNode.Images.SetKeyName(16, "");
            this.imlTreeNode.Images.SetKeyName(17, "PriceType.ico");
            this.imlTreeNode.Images.SetKeyName(18, "InStorageOrder.ico");
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(351, 26);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(11, 12);
            this.lblID.TabIndex = 0;
            this.lblID.Text = "0";
            this.lblID.Visible = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(33, 111);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "名称";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(33, 147);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 3;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(269, 183);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 5;
            this.lblUnit.Text = "单位";
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.ImageList = this.imlTable;
            this.btnCancel.Location = new System.Drawing.Point(394, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 44);
            this.btnCancel.TabIndex = 45;
            this.btnCancel.Text = "退出";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            // lblInDate
            // 
            this.lblInDate.AutoSize = true;
            this.lblInDate.Location = new System.Drawing.Point(269, 219);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new System.Drawing.Size(53, 12);
            this.lblInDate.TabIndex = 10;
            this.lblInDate.Text = "登记时间";
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ImageIndex = 4;
            this.btnSave.ImageList = this.imlTable;
            this.btnSave.Location = new System.Drawing.Point(300, 282);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 44);
            this.btnSave.TabIndex = 44;
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(33, 219);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 4;
            this.lblPrice.Text = "进价";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(33, 183);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 7;
            this.lblStandards.Text = "规格";
            // 
            // lblProductionArea
            // 
            this.lblProductionArea.AutoSize = true;
            this.lblProductionArea.Location = new System.Drawing.Point(269, 147);
            this.lblProductionArea.Name = "lblProductionArea";
            this.lblProductionArea.Size = new System.Drawing.Size(29, 12);
            this.lblProductionArea.TabIndex = 8;
            this.lblProductionArea.Text = "产地";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(269, 111);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 9;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDictionary);
            this.groupBox1.Controls.Add(this.cboSupplyFactory);
            this.groupBox1.Controls.Add(this.cboProductionArea);
            this.groupBox1.Controls.Add(this.cboChsCode);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnUnit);
            this.groupBox1.Controls.Add(this.btnSupplyFactory);
            this.groupBox1.Controls.Add(this.btnProductionArea);
            this.groupBox1.Controls.Add(this.cboUnit);
            this.groupBox1.Controls.Add(this.dtpInDate);
            this.groupBox1.Controls.Add(this.lblID);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.txtStandards);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblInDate);
            this.groupBox1.Controls.Add(this.nebPrice);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.lblChsCode);
            this.groupBox1.Controls.Add(this.txtChsCode);
            this.groupBox1.Controls.Add(this.lblPrice);
            this.groupBox1.Controls.Add(this.lblStandards);
            this.groupBox1.Controls.Add(this.lblProductionArea);
            this.groupBox1.Controls.Add(this.lblSupplyFactory);
            this.groupBox1.Location = new System.Drawing.Point(21, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(484, 255);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            // 
            // btnDictionary
            // 
            this.btnDictionary.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDictionary.ImageIndex = 16;
            this.btnDictionary.ImageList = this.imlTreeNode;
            this.btnDictionary.Location = new System.Drawing.Point(191, 42);
            this.btnDictionary.Name = "btnDictionary";
            this.btnDictionary.Size = new System.Drawing.Size(28, 23);
            this.btnDictionary.TabIndex = 71;
            this.btnDictionary.UseVisualStyleBackColor = true;
            this.btnDictionary.Click += new System.EventHandler(this.btnDictionary_Click);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.BackColor = System.Drawing.SystemColors.Info;
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = this.cboProductionArea;
            this.cboSupplyFactory.FoucEnterContrl = this.cboProductionArea;
            this.cboSupplyFactory.FoucLeftContrl = this.txtName;
            this.cboSupplyFactory.FoucRightContrl = this.txtName;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(324, 108);
            this.cboSupplyFactory.MdcType = 'Z';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(95, 18);
            this.cboSupplyFactory.TabIndex = 70;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // cboProductionArea
            // 
            this.cboProductionArea.DisplayMember = "Name";
            this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionArea.FormattingEnabled = true;
            this.cboProductionArea.FoucDownContrl = this.cboUnit;
            this.cboProductionArea.FoucEnterContrl = this.cboUnit;
            this.cboProductionArea.FoucLeftContrl = this.txtChsCode;
            this.cboProductionArea.FoucRightContrl = this.txtChsCode;
            this.cboProductionArea.FoucUpContrl = this.cboSupplyFactory;
            this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionArea.Location = new System.Drawing.Point(324, 143);
            this.cboProductionArea.MdcType = 'Z';
            this.cboProductionArea.Name = "cboProductionArea";
            this.cboProductionArea.NodeType = "CD";
            this.cboProductionArea.Size = new System.Drawing.Size(95, 22);
            this.cboProductionArea.TabIndex = 70;
            this.cboProductionArea.ValueMember = "Code";
            this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = this.dtpInDate;
            this.cboUnit.Location = new System.Drawing.Point(324, 180);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(95, 20);
            this.cboUnit.TabIndex = 44;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            // 
            // dtpInDate
            // 
            this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInDate.Location = new System.Drawing.Point(324, 216);
            this.dtpInDate.Name = "dtpInDate";
            this.dtpInDate.Size = new System.Drawing.Size(129, 21);
            this.dtpInDate.TabIndex = 39;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = this.txtStandards;
            this.txtChsCode.FoucEnterContrl = this.txtStandards;
            this.txtChsCode.FoucLeftContrl = this.cboProductionArea;
            this.txtChsCode.FoucRightContrl = this.cboProductionArea;
            this.txtChsCode.FoucUpContrl = this.txtName;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(80, 144);
            this.txtChsCode.MaxLength = 20;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(105, 21);
            this.txtChsCode.TabIndex = 35;
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = this.nebPrice;
            this.txtStandards.FoucEnterContrl = this.nebPrice;
            this.txtStandards.FoucLeftContrl = this.cboUnit;
            this.txtStandards.FoucRightContrl = this.cboUnit;
            this.txtStandards.FoucUpContrl = this.txtChsCode;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(80, 180);
            this.txtStandards.MaxLength = 20;
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(105, 21);
            this.txtStandards.TabIndex = 37;
            // 
            // nebPrice
            // 
            this.nebPrice.BackColor = System.Drawing.SystemColors.Info;
            this.nebPrice.DecimalLength = 4;
            this.nebPrice.FoucDownContrl = this.cboSupplyFactory;
            this.nebPrice.FoucEnterContrl = this.cboSupplyFactory;
            this.nebPrice.FoucLeftContrl = null;
            this.nebPrice.FoucRightContrl = null;
            this.nebPrice.FoucUpContrl = this.txtStandards;
            this.nebPrice.Location = new System.Drawing.Point(80, 216);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(105, 21);
            this.nebPrice.TabIndex = 22;
            this.nebPrice.Text = "0.0000";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtName.FoucDownContrl = this.txtChsCode;
            this.txtName.FoucEnterContrl = this.txtChsCode;
            this.txtName.FoucLeftContrl = this.cboSupplyFactory;
            this.txtName.FoucRightContrl = this.cboSupplyFactory;
            this.txtName.FoucUpContrl = this.cboChsCode;
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtName.Location = new System.Drawing.Point(80, 108);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(105, 21);
            this.txtName.TabIndex = 38;
            // 
            // cboChsCode
            // 
            this.cboChsCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboChsCode.FormattingEnabled = true;
            this.cboChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboChsCode.Location = new System.Drawing.Point(80, 44);
            this.cboChsCode.Name = "cboChsCode";
            this.cboChsCode.Size = new System.Drawing.Size(105, 20);
            this.cboChsCode.TabIndex = 68;
            this.cboChsCode.Leave += new System.EventHandler(this.cboChsCode_Leave);
            this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
            this.cboChsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboChsCode_KeyPress);
            this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
            this.cboChsCode.Click += new System.EventHandler(this.cboChsCode_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(33, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 12);
            this.label1.TabIndex = 67;
            this.label1.Text = "请录入拼音码：";
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageIndex = 6;
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(425, 177);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 53;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageIndex = 4;
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(425, 106);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 52;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // chkReAdd
            // 
            this.chkReAdd.AutoSize = true;
            this.chkReAdd.Location = new System.Drawing.Point(56, 297);
            this.chkReAdd.Name = "chkReAdd";
            this.chkReAdd.Size = new System.Drawing.Size(72, 16);
            this.chkReAdd.TabIndex = 46;
            this.chkReAdd.Text = "继续添加";
            this.chkReAdd.UseVisualStyleBackColor = true;
            this.chkReAdd.Visible = false;
            // 
            // SupplyMdcChsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 338);
            this.Controls.Add(this.chkReAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SupplyMdcChsEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登记供应中药";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnProductionArea;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList imlTable;
        private System.Windows.Forms.Label lblInDate;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox1;
        private CalmeVik.GBMMS.Ctrl.EditNumBox nebPrice;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtStandards;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtChsCode;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
        private CalmeVik.GBMMS.Ctrl.Combox cboUnit;
        private System.Windows.Forms.DateTimePicker dtpInDate;
        private System.Windows.Forms.Button btnUnit;
        private System.Windows.Forms.Button btnSupplyFactory;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label lblProductionArea;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.ComboBox cboChsCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkReAdd;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionArea;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboSupplyFactory;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Button btnDictionary;
    }
}
