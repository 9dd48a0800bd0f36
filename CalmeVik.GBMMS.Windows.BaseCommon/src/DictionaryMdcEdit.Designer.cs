using CalmeVik.GBMMS.Ctrl;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    partial class DictionaryMdcEdit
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

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionaryMdcEdit));
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.imlTable = new System.Windows.Forms.ImageList(components);
            this.error = new System.Windows.Forms.ErrorProvider(components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboDrugForm = new Combox(components);
            this.lblDrugForm = new System.Windows.Forms.Label();
            this.txtNo = new System.Windows.Forms.Label();
            this.lblNo = new System.Windows.Forms.Label();
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboUnit = new Combox(components);
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtLicenseTitle = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtBarCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.imlTreeNode = new System.Windows.Forms.ImageList(components);
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(278, 25);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(41, 12);
            this.lblBarCode.TabIndex = 0;
            this.lblBarCode.Text = "条形码";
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
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(277, 120);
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
            this.btnCancel.Location = new System.Drawing.Point(391, 223);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 44);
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
            this.btnSave.Location = new System.Drawing.Point(287, 223);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 44);
            this.btnSave.TabIndex = 26;
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboDrugForm);
            this.groupBox1.Controls.Add(this.lblDrugForm);
            this.groupBox1.Controls.Add(this.txtNo);
            this.groupBox1.Controls.Add(this.lblNo);
            this.groupBox1.Controls.Add(this.cboProductionFactory);
            this.groupBox1.Controls.Add(this.cboUnit);
            this.groupBox1.Controls.Add(this.lblBarCode);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.txtStandards);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.txtLicenseTitle);
            this.groupBox1.Controls.Add(this.lblChsCode);
            this.groupBox1.Controls.Add(this.txtChsCode);
            this.groupBox1.Controls.Add(this.lblLicenseTitle);
            this.groupBox1.Controls.Add(this.txtBarCode);
            this.groupBox1.Controls.Add(this.lblStandards);
            this.groupBox1.Controls.Add(this.lblProductionFactory);
            this.groupBox1.Location = new System.Drawing.Point(12, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(475, 193);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            // 
            // cboDrugForm
            // 
            this.cboDrugForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugForm.FormattingEnabled = true;
            this.cboDrugForm.FoucEnterContrl = this.btnSave;
            this.cboDrugForm.Location = new System.Drawing.Point(64, 152);
            this.cboDrugForm.Name = "cboDrugForm";
            this.cboDrugForm.Size = new System.Drawing.Size(105, 20);
            this.cboDrugForm.TabIndex = 50;
            this.cboDrugForm.SelectedIndexChanged += new System.EventHandler(this.cboDrugForm_SelectedIndexChanged);
            // 
            // lblDrugForm
            // 
            this.lblDrugForm.AutoSize = true;
            this.lblDrugForm.Location = new System.Drawing.Point(14, 160);
            this.lblDrugForm.Name = "lblDrugForm";
            this.lblDrugForm.Size = new System.Drawing.Size(29, 12);
            this.lblDrugForm.TabIndex = 49;
            this.lblDrugForm.Text = "剂型";
            // 
            // txtNo
            // 
            this.txtNo.AutoSize = true;
            this.txtNo.Location = new System.Drawing.Point(64, 25);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(0, 12);
            this.txtNo.TabIndex = 48;
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Location = new System.Drawing.Point(14, 24);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(17, 12);
            this.lblNo.TabIndex = 47;
            this.lblNo.Text = "No";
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
            this.cboProductionFactory.Location = new System.Drawing.Point(332, 85);
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(105, 22);
            this.cboProductionFactory.TabIndex = 46;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = this.cboDrugForm;
            this.cboUnit.Location = new System.Drawing.Point(334, 120);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(103, 20);
            this.cboUnit.TabIndex = 44;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.mcbUnit_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.FoucDownContrl = this.txtLicenseTitle;
            this.txtName.FoucEnterContrl = this.txtChsCode;
            this.txtName.FoucLeftContrl = null;
            this.txtName.FoucRightContrl = this.txtChsCode;
            this.txtName.FoucUpContrl = this.txtBarCode;
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtName.Location = new System.Drawing.Point(64, 52);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(105, 21);
            this.txtName.TabIndex = 38;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = this.cboDrugForm;
            this.txtStandards.FoucEnterContrl = this.cboUnit;
            this.txtStandards.FoucLeftContrl = this.cboProductionFactory;
            this.txtStandards.FoucRightContrl = this.cboUnit;
            this.txtStandards.FoucUpContrl = this.txtLicenseTitle;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(64, 117);
            this.txtStandards.MaxLength = 20;
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(105, 21);
            this.txtStandards.TabIndex = 37;
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.FoucDownContrl = this.txtStandards;
            this.txtLicenseTitle.FoucEnterContrl = this.cboProductionFactory;
            this.txtLicenseTitle.FoucLeftContrl = this.txtChsCode;
            this.txtLicenseTitle.FoucRightContrl = this.cboProductionFactory;
            this.txtLicenseTitle.FoucUpContrl = this.txtName;
            this.txtLicenseTitle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtLicenseTitle.Location = new System.Drawing.Point(64, 85);
            this.txtLicenseTitle.MaxLength = 30;
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(105, 21);
            this.txtLicenseTitle.TabIndex = 36;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = this.cboProductionFactory;
            this.txtChsCode.FoucEnterContrl = this.txtLicenseTitle;
            this.txtChsCode.FoucLeftContrl = this.txtName;
            this.txtChsCode.FoucRightContrl = this.txtLicenseTitle;
            this.txtChsCode.FoucUpContrl = this.txtBarCode;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(332, 52);
            this.txtChsCode.MaxLength = 20;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(105, 21);
            this.txtChsCode.TabIndex = 35;
            // 
            // txtBarCode
            // 
            this.txtBarCode.FoucDownContrl = this.txtChsCode;
            this.txtBarCode.FoucEnterContrl = this.txtName;
            this.txtBarCode.FoucLeftContrl = null;
            this.txtBarCode.FoucRightContrl = null;
            this.txtBarCode.FoucUpContrl = null;
            this.txtBarCode.Location = new System.Drawing.Point(332, 20);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(105, 21);
            this.txtBarCode.TabIndex = 34;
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
            // DictionaryMdcEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 288);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DictionaryMdcEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品字典目录";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblLicenseTitle;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label lblProductionFactory;
        private System.Windows.Forms.ImageList imlTable;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private TextBoxComm txtBarCode;
        private TextBoxComm txtChsCode;
        private TextBoxComm txtLicenseTitle;
        private TextBoxComm txtStandards;
        private System.Windows.Forms.ErrorProvider error;
        private TextBoxComm txtName;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComboxChsCode cboProductionFactory;
        private Combox cboUnit;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label txtNo;
        private Combox cboDrugForm;
        private System.Windows.Forms.Label lblDrugForm;
    }
}
