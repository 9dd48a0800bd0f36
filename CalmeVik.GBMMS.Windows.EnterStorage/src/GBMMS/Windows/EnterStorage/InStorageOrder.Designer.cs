namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    partial class InStorageOrder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InStorageOrder));
            this.lblIdName = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblVoucherDate = new System.Windows.Forms.Label();
            this.lblVoucherNo = new System.Windows.Forms.Label();
            this.lblInStorageType = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.txtVoucherNo = new System.Windows.Forms.TextBox();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.dtpVoucherDate = new System.Windows.Forms.DateTimePicker();
            this.cboUser = new System.Windows.Forms.ComboBox();
            this.cboInStorageType = new System.Windows.Forms.ComboBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.btnInStorageType = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOldVoucherNo = new System.Windows.Forms.Label();
            this.lblIsIN = new System.Windows.Forms.Label();
            this.cboPayState = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIdName
            // 
            this.lblIdName.AutoSize = true;
            this.lblIdName.Location = new System.Drawing.Point(38, 27);
            this.lblIdName.Name = "lblIdName";
            this.lblIdName.Size = new System.Drawing.Size(53, 12);
            this.lblIdName.TabIndex = 0;
            this.lblIdName.Text = "入库单号";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(274, 283);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 33);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(422, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(38, 108);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(53, 12);
            this.lblUser.TabIndex = 91;
            this.lblUser.Text = "验收人员";
            // 
            // lblVoucherDate
            // 
            this.lblVoucherDate.AutoSize = true;
            this.lblVoucherDate.Location = new System.Drawing.Point(284, 149);
            this.lblVoucherDate.Name = "lblVoucherDate";
            this.lblVoucherDate.Size = new System.Drawing.Size(53, 12);
            this.lblVoucherDate.TabIndex = 90;
            this.lblVoucherDate.Text = "发票日期";
            // 
            // lblVoucherNo
            // 
            this.lblVoucherNo.AutoSize = true;
            this.lblVoucherNo.Location = new System.Drawing.Point(286, 66);
            this.lblVoucherNo.Name = "lblVoucherNo";
            this.lblVoucherNo.Size = new System.Drawing.Size(53, 12);
            this.lblVoucherNo.TabIndex = 89;
            this.lblVoucherNo.Text = "发票单号";
            // 
            // lblInStorageType
            // 
            this.lblInStorageType.AutoSize = true;
            this.lblInStorageType.Location = new System.Drawing.Point(38, 67);
            this.lblInStorageType.Name = "lblInStorageType";
            this.lblInStorageType.Size = new System.Drawing.Size(53, 12);
            this.lblInStorageType.TabIndex = 88;
            this.lblInStorageType.Text = "入库类型";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(286, 106);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 87;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Location = new System.Drawing.Point(38, 171);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(29, 12);
            this.lblMemo.TabIndex = 92;
            this.lblMemo.Text = "备注";
            // 
            // lblID
            // 
            this.lblID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblID.Location = new System.Drawing.Point(97, 22);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(124, 21);
            this.lblID.TabIndex = 93;
            this.lblID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVoucherNo
            // 
            this.txtVoucherNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtVoucherNo.Location = new System.Drawing.Point(345, 61);
            this.txtVoucherNo.Name = "txtVoucherNo";
            this.txtVoucherNo.Size = new System.Drawing.Size(124, 21);
            this.txtVoucherNo.TabIndex = 94;
            this.txtVoucherNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtVoucherNo_Validating);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageIndex = 7;
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(446, 101);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(23, 23);
            this.btnSupplyFactory.TabIndex = 96;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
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
            // dtpVoucherDate
            // 
            this.dtpVoucherDate.Location = new System.Drawing.Point(345, 143);
            this.dtpVoucherDate.Name = "dtpVoucherDate";
            this.dtpVoucherDate.Size = new System.Drawing.Size(124, 21);
            this.dtpVoucherDate.TabIndex = 97;
            // 
            // cboUser
            // 
            this.cboUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUser.FormattingEnabled = true;
            this.cboUser.Location = new System.Drawing.Point(97, 105);
            this.cboUser.Name = "cboUser";
            this.cboUser.Size = new System.Drawing.Size(124, 20);
            this.cboUser.TabIndex = 98;
            // 
            // cboInStorageType
            // 
            this.cboInStorageType.BackColor = System.Drawing.SystemColors.Info;
            this.cboInStorageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInStorageType.FormattingEnabled = true;
            this.cboInStorageType.Location = new System.Drawing.Point(97, 65);
            this.cboInStorageType.Name = "cboInStorageType";
            this.cboInStorageType.Size = new System.Drawing.Size(95, 20);
            this.cboInStorageType.TabIndex = 99;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(97, 171);
            this.txtMemo.MaxLength = 100;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(372, 56);
            this.txtMemo.TabIndex = 100;
            // 
            // btnInStorageType
            // 
            this.btnInStorageType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInStorageType.ImageIndex = 18;
            this.btnInStorageType.ImageList = this.imlTreeNode;
            this.btnInStorageType.Location = new System.Drawing.Point(198, 62);
            this.btnInStorageType.Name = "btnInStorageType";
            this.btnInStorageType.Size = new System.Drawing.Size(23, 23);
            this.btnInStorageType.TabIndex = 101;
            this.btnInStorageType.UseVisualStyleBackColor = true;
            this.btnInStorageType.Click += new System.EventHandler(this.btnInStorageType_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblOldVoucherNo);
            this.groupBox1.Controls.Add(this.lblIsIN);
            this.groupBox1.Controls.Add(this.cboPayState);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboSupplyFactory);
            this.groupBox1.Controls.Add(this.lblIdName);
            this.groupBox1.Controls.Add(this.btnInStorageType);
            this.groupBox1.Controls.Add(this.lblSupplyFactory);
            this.groupBox1.Controls.Add(this.txtMemo);
            this.groupBox1.Controls.Add(this.lblInStorageType);
            this.groupBox1.Controls.Add(this.cboInStorageType);
            this.groupBox1.Controls.Add(this.lblVoucherNo);
            this.groupBox1.Controls.Add(this.cboUser);
            this.groupBox1.Controls.Add(this.lblVoucherDate);
            this.groupBox1.Controls.Add(this.dtpVoucherDate);
            this.groupBox1.Controls.Add(this.lblUser);
            this.groupBox1.Controls.Add(this.btnSupplyFactory);
            this.groupBox1.Controls.Add(this.lblMemo);
            this.groupBox1.Controls.Add(this.lblID);
            this.groupBox1.Controls.Add(this.txtVoucherNo);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(510, 241);
            this.groupBox1.TabIndex = 102;
            this.groupBox1.TabStop = false;
            // 
            // lblOldVoucherNo
            // 
            this.lblOldVoucherNo.AutoSize = true;
            this.lblOldVoucherNo.Location = new System.Drawing.Point(483, 62);
            this.lblOldVoucherNo.Name = "lblOldVoucherNo";
            this.lblOldVoucherNo.Size = new System.Drawing.Size(0, 12);
            this.lblOldVoucherNo.TabIndex = 106;
            this.lblOldVoucherNo.Visible = false;
            // 
            // lblIsIN
            // 
            this.lblIsIN.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblIsIN.Location = new System.Drawing.Point(345, 24);
            this.lblIsIN.Name = "lblIsIN";
            this.lblIsIN.Size = new System.Drawing.Size(124, 21);
            this.lblIsIN.TabIndex = 105;
            this.lblIsIN.Text = "未入库";
            this.lblIsIN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboPayState
            // 
            this.cboPayState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayState.FormattingEnabled = true;
            this.cboPayState.Items.AddRange(new object[] {
            "现款",
            "未付款",
            "已付款",
            "部分付款"});
            this.cboPayState.Location = new System.Drawing.Point(97, 136);
            this.cboPayState.Name = "cboPayState";
            this.cboPayState.Size = new System.Drawing.Size(124, 20);
            this.cboPayState.TabIndex = 104;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 139);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 103;
            this.label1.Text = "付款状态";
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.BackColor = System.Drawing.Color.LemonChiffon;
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = null;
            this.cboSupplyFactory.FoucEnterContrl = null;
            this.cboSupplyFactory.FoucLeftContrl = null;
            this.cboSupplyFactory.FoucRightContrl = null;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(345, 104);
            this.cboSupplyFactory.MaxDropDownItems = 6;
            this.cboSupplyFactory.MdcType = 'X';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(95, 30);
            this.cboSupplyFactory.TabIndex = 102;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // InStorageOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 330);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InStorageOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "开单入库";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.InStorageOrder_Paint);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblIdName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblVoucherDate;
        private System.Windows.Forms.Label lblVoucherNo;
        private System.Windows.Forms.Label lblInStorageType;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtVoucherNo;
        private System.Windows.Forms.Button btnSupplyFactory;
        private System.Windows.Forms.DateTimePicker dtpVoucherDate;
        private System.Windows.Forms.ComboBox cboUser;
        private System.Windows.Forms.ComboBox cboInStorageType;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.Button btnInStorageType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.ImageList imlTreeNode;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboSupplyFactory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboPayState;
        private System.Windows.Forms.Label lblIsIN;
        private System.Windows.Forms.Label lblOldVoucherNo;
    }
}
