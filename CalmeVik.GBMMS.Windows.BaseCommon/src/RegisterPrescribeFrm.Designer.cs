namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    partial class RegisterPrescribeFrm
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterPrescribeFrm));
            this.lblRegAdress = new System.Windows.Forms.Label();
            this.lblRegDate = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSex = new System.Windows.Forms.Label();
            this.lblAge = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblType = new System.Windows.Forms.Label();
            this.dgvMdc = new System.Windows.Forms.DataGridView();
            this.lblDoctor = new System.Windows.Forms.Label();
            this.lblChecker = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.dtpRegDate = new System.Windows.Forms.DateTimePicker();
            this.cboTaker = new System.Windows.Forms.ComboBox();
            this.cboChecker = new System.Windows.Forms.ComboBox();
            this.nudAge = new System.Windows.Forms.NumericUpDown();
            this.cboSex = new System.Windows.Forms.ComboBox();
            this.gpbRegiser = new System.Windows.Forms.GroupBox();
            this.txtIllness = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtDoctor = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtMemo = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtType = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtRegAdress = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtAddress = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtTel = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblTaker = new System.Windows.Forms.Label();
            this.lblIllness = new System.Windows.Forms.Label();
            this.imlDelete = new System.Windows.Forms.ImageList(this.components);
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.chkExit = new System.Windows.Forms.CheckBox();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtIDChs = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtPersonID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAge)).BeginInit();
            this.gpbRegiser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRegAdress
            // 
            this.lblRegAdress.AutoSize = true;
            this.lblRegAdress.Location = new System.Drawing.Point(199, 100);
            this.lblRegAdress.Name = "lblRegAdress";
            this.lblRegAdress.Size = new System.Drawing.Size(53, 12);
            this.lblRegAdress.TabIndex = 0;
            this.lblRegAdress.Text = "处方来源";
            // 
            // lblRegDate
            // 
            this.lblRegDate.AutoSize = true;
            this.lblRegDate.Location = new System.Drawing.Point(22, 100);
            this.lblRegDate.Name = "lblRegDate";
            this.lblRegDate.Size = new System.Drawing.Size(53, 12);
            this.lblRegDate.TabIndex = 1;
            this.lblRegDate.Text = "处方日期";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(46, 30);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "姓名";
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Location = new System.Drawing.Point(222, 30);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new System.Drawing.Size(29, 12);
            this.lblSex.TabIndex = 4;
            this.lblSex.Text = "性别";
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.lblAge.Location = new System.Drawing.Point(312, 30);
            this.lblAge.Name = "lblAge";
            this.lblAge.Size = new System.Drawing.Size(29, 12);
            this.lblAge.TabIndex = 5;
            this.lblAge.Text = "年龄";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(222, 66);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(29, 12);
            this.lblAddress.TabIndex = 6;
            this.lblAddress.Text = "单位";
            // 
            // lblTel
            // 
            this.lblTel.AutoSize = true;
            this.lblTel.Location = new System.Drawing.Point(46, 66);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(29, 12);
            this.lblTel.TabIndex = 7;
            this.lblTel.Text = "电话";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(401, 520);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 34);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.Location = new System.Drawing.Point(505, 520);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 34);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(46, 134);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(29, 12);
            this.lblType.TabIndex = 10;
            this.lblType.Text = "科别";
            // 
            // dgvMdc
            // 
            this.dgvMdc.AllowUserToAddRows = false;
            this.dgvMdc.AllowUserToDeleteRows = false;
            this.dgvMdc.AllowUserToResizeColumns = false;
            this.dgvMdc.AllowUserToResizeRows = false;
            this.dgvMdc.BackgroundColor = System.Drawing.Color.White;
            this.dgvMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdc.Location = new System.Drawing.Point(10, 355);
            this.dgvMdc.MultiSelect = false;
            this.dgvMdc.Name = "dgvMdc";
            this.dgvMdc.ReadOnly = true;
            this.dgvMdc.RowTemplate.Height = 23;
            this.dgvMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMdc.Size = new System.Drawing.Size(636, 145);
            this.dgvMdc.TabIndex = 11;
            // 
            // lblDoctor
            // 
            this.lblDoctor.AutoSize = true;
            this.lblDoctor.Location = new System.Drawing.Point(46, 169);
            this.lblDoctor.Name = "lblDoctor";
            this.lblDoctor.Size = new System.Drawing.Size(29, 12);
            this.lblDoctor.TabIndex = 13;
            this.lblDoctor.Text = "医师";
            // 
            // lblChecker
            // 
            this.lblChecker.AutoSize = true;
            this.lblChecker.Location = new System.Drawing.Point(389, 168);
            this.lblChecker.Name = "lblChecker";
            this.lblChecker.Size = new System.Drawing.Size(53, 12);
            this.lblChecker.TabIndex = 14;
            this.lblChecker.Text = "审核人员";
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Location = new System.Drawing.Point(46, 198);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(29, 12);
            this.lblMemo.TabIndex = 15;
            this.lblMemo.Text = "备注";
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(32, 59);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(53, 12);
            this.lblID.TabIndex = 16;
            this.lblID.Text = "消费单号";
            // 
            // dtpRegDate
            // 
            this.dtpRegDate.Location = new System.Drawing.Point(81, 91);
            this.dtpRegDate.Name = "dtpRegDate";
            this.dtpRegDate.Size = new System.Drawing.Size(112, 21);
            this.dtpRegDate.TabIndex = 25;
            // 
            // cboTaker
            // 
            this.cboTaker.FormattingEnabled = true;
            this.cboTaker.Location = new System.Drawing.Point(257, 160);
            this.cboTaker.MaxLength = 20;
            this.cboTaker.Name = "cboTaker";
            this.cboTaker.Size = new System.Drawing.Size(95, 20);
            this.cboTaker.TabIndex = 32;
            // 
            // cboChecker
            // 
            this.cboChecker.FormattingEnabled = true;
            this.cboChecker.Location = new System.Drawing.Point(448, 161);
            this.cboChecker.MaxLength = 20;
            this.cboChecker.Name = "cboChecker";
            this.cboChecker.Size = new System.Drawing.Size(100, 20);
            this.cboChecker.TabIndex = 28;
            // 
            // nudAge
            // 
            this.nudAge.BackColor = System.Drawing.SystemColors.Info;
            this.nudAge.Location = new System.Drawing.Point(347, 23);
            this.nudAge.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudAge.Name = "nudAge";
            this.nudAge.Size = new System.Drawing.Size(35, 21);
            this.nudAge.TabIndex = 20;
            // 
            // cboSex
            // 
            this.cboSex.BackColor = System.Drawing.SystemColors.Info;
            this.cboSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSex.FormattingEnabled = true;
            this.cboSex.Items.AddRange(new object[] {
            "女",
            "男"});
            this.cboSex.Location = new System.Drawing.Point(257, 24);
            this.cboSex.Name = "cboSex";
            this.cboSex.Size = new System.Drawing.Size(44, 20);
            this.cboSex.TabIndex = 18;
            // 
            // gpbRegiser
            // 
            this.gpbRegiser.Controls.Add(this.txtPersonID);
            this.gpbRegiser.Controls.Add(this.label1);
            this.gpbRegiser.Controls.Add(this.txtIllness);
            this.gpbRegiser.Controls.Add(this.cboTaker);
            this.gpbRegiser.Controls.Add(this.lblTaker);
            this.gpbRegiser.Controls.Add(this.lblIllness);
            this.gpbRegiser.Controls.Add(this.lblRegAdress);
            this.gpbRegiser.Controls.Add(this.txtMemo);
            this.gpbRegiser.Controls.Add(this.lblRegDate);
            this.gpbRegiser.Controls.Add(this.cboChecker);
            this.gpbRegiser.Controls.Add(this.lblName);
            this.gpbRegiser.Controls.Add(this.txtDoctor);
            this.gpbRegiser.Controls.Add(this.lblSex);
            this.gpbRegiser.Controls.Add(this.txtType);
            this.gpbRegiser.Controls.Add(this.lblAge);
            this.gpbRegiser.Controls.Add(this.dtpRegDate);
            this.gpbRegiser.Controls.Add(this.lblAddress);
            this.gpbRegiser.Controls.Add(this.txtRegAdress);
            this.gpbRegiser.Controls.Add(this.lblTel);
            this.gpbRegiser.Controls.Add(this.txtAddress);
            this.gpbRegiser.Controls.Add(this.lblType);
            this.gpbRegiser.Controls.Add(this.txtTel);
            this.gpbRegiser.Controls.Add(this.lblDoctor);
            this.gpbRegiser.Controls.Add(this.nudAge);
            this.gpbRegiser.Controls.Add(this.lblChecker);
            this.gpbRegiser.Controls.Add(this.cboSex);
            this.gpbRegiser.Controls.Add(this.lblMemo);
            this.gpbRegiser.Controls.Add(this.txtName);
            this.gpbRegiser.Location = new System.Drawing.Point(10, 79);
            this.gpbRegiser.Name = "gpbRegiser";
            this.gpbRegiser.Size = new System.Drawing.Size(636, 260);
            this.gpbRegiser.TabIndex = 31;
            this.gpbRegiser.TabStop = false;
            // 
            // txtIllness
            // 
            this.txtIllness.FoucDownContrl = this.cboTaker;
            this.txtIllness.FoucEnterContrl = this.txtDoctor;
            this.txtIllness.FoucLeftContrl = this.txtType;
            this.txtIllness.FoucRightContrl = this.txtDoctor;
            this.txtIllness.FoucUpContrl = this.txtRegAdress;
            this.txtIllness.Location = new System.Drawing.Point(257, 125);
            this.txtIllness.MaxLength = 50;
            this.txtIllness.Name = "txtIllness";
            this.txtIllness.Size = new System.Drawing.Size(366, 21);
            this.txtIllness.TabIndex = 33;
            // 
            // txtDoctor
            // 
            this.txtDoctor.FoucDownContrl = this.txtMemo;
            this.txtDoctor.FoucEnterContrl = this.cboTaker;
            this.txtDoctor.FoucLeftContrl = this.txtIllness;
            this.txtDoctor.FoucRightContrl = this.cboTaker;
            this.txtDoctor.FoucUpContrl = this.txtType;
            this.txtDoctor.Location = new System.Drawing.Point(81, 160);
            this.txtDoctor.MaxLength = 20;
            this.txtDoctor.Name = "txtDoctor";
            this.txtDoctor.Size = new System.Drawing.Size(112, 21);
            this.txtDoctor.TabIndex = 27;
            // 
            // txtMemo
            // 
            this.txtMemo.FoucDownContrl = this.txtDoctor;
            this.txtMemo.FoucEnterContrl = this.btnOk;
            this.txtMemo.FoucLeftContrl = this.cboChecker;
            this.txtMemo.FoucRightContrl = this.btnOk;
            this.txtMemo.FoucUpContrl = this.txtDoctor;
            this.txtMemo.Location = new System.Drawing.Point(81, 195);
            this.txtMemo.MaxLength = 100;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(542, 46);
            this.txtMemo.TabIndex = 29;
            // 
            // txtType
            // 
            this.txtType.FoucDownContrl = this.txtDoctor;
            this.txtType.FoucEnterContrl = this.txtIllness;
            this.txtType.FoucLeftContrl = this.txtRegAdress;
            this.txtType.FoucRightContrl = this.txtIllness;
            this.txtType.FoucUpContrl = this.dtpRegDate;
            this.txtType.Location = new System.Drawing.Point(81, 125);
            this.txtType.MaxLength = 40;
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(112, 21);
            this.txtType.TabIndex = 26;
            // 
            // txtRegAdress
            // 
            this.txtRegAdress.FoucDownContrl = this.txtIllness;
            this.txtRegAdress.FoucEnterContrl = this.txtType;
            this.txtRegAdress.FoucLeftContrl = this.dtpRegDate;
            this.txtRegAdress.FoucRightContrl = this.dtpRegDate;
            this.txtRegAdress.FoucUpContrl = this.txtAddress;
            this.txtRegAdress.Location = new System.Drawing.Point(257, 92);
            this.txtRegAdress.MaxLength = 30;
            this.txtRegAdress.Name = "txtRegAdress";
            this.txtRegAdress.Size = new System.Drawing.Size(366, 21);
            this.txtRegAdress.TabIndex = 23;
            // 
            // txtAddress
            // 
            this.txtAddress.FoucDownContrl = this.txtRegAdress;
            this.txtAddress.FoucEnterContrl = this.dtpRegDate;
            this.txtAddress.FoucLeftContrl = this.txtTel;
            this.txtAddress.FoucRightContrl = this.txtTel;
            this.txtAddress.FoucUpContrl = this.nudAge;
            this.txtAddress.Location = new System.Drawing.Point(257, 57);
            this.txtAddress.MaxLength = 30;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(366, 21);
            this.txtAddress.TabIndex = 22;
            // 
            // txtTel
            // 
            this.txtTel.FoucDownContrl = this.dtpRegDate;
            this.txtTel.FoucEnterContrl = this.txtAddress;
            this.txtTel.FoucLeftContrl = this.nudAge;
            this.txtTel.FoucRightContrl = this.txtAddress;
            this.txtTel.FoucUpContrl = this.txtName;
            this.txtTel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtTel.Location = new System.Drawing.Point(81, 57);
            this.txtTel.MaxLength = 16;
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(112, 21);
            this.txtTel.TabIndex = 21;
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.SystemColors.Info;
            this.txtName.FoucDownContrl = this.txtTel;
            this.txtName.FoucEnterContrl = this.cboSex;
            this.txtName.FoucLeftContrl = null;
            this.txtName.FoucRightContrl = null;
            this.txtName.FoucUpContrl = null;
            this.txtName.Location = new System.Drawing.Point(81, 24);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(112, 21);
            this.txtName.TabIndex = 17;
            // 
            // lblTaker
            // 
            this.lblTaker.AutoSize = true;
            this.lblTaker.Location = new System.Drawing.Point(201, 169);
            this.lblTaker.Name = "lblTaker";
            this.lblTaker.Size = new System.Drawing.Size(53, 12);
            this.lblTaker.TabIndex = 31;
            this.lblTaker.Text = "调剂人员";
            // 
            // lblIllness
            // 
            this.lblIllness.AutoSize = true;
            this.lblIllness.Location = new System.Drawing.Point(201, 134);
            this.lblIllness.Name = "lblIllness";
            this.lblIllness.Size = new System.Drawing.Size(53, 12);
            this.lblIllness.TabIndex = 30;
            this.lblIllness.Text = "疾病名称";
            // 
            // imlDelete
            // 
            this.imlDelete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlDelete.ImageStream")));
            this.imlDelete.TransparentColor = System.Drawing.Color.Transparent;
            this.imlDelete.Images.SetKeyName(0, "Delete1.ico");
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Navy;
            this.lblMsg.Location = new System.Drawing.Point(8, 9);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(378, 12);
            this.lblMsg.TabIndex = 33;
            this.lblMsg.Text = "请录入需要登记或已登记的消费单号，然后按回车键（Enter）：";
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.ImageList = this.imlDelete;
            this.btnDelete.Location = new System.Drawing.Point(483, 45);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 28);
            this.btnDelete.TabIndex = 32;
            this.btnDelete.Text = "删除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // chkExit
            // 
            this.chkExit.AutoSize = true;
            this.chkExit.Location = new System.Drawing.Point(58, 530);
            this.chkExit.Name = "chkExit";
            this.chkExit.Size = new System.Drawing.Size(84, 16);
            this.chkExit.TabIndex = 35;
            this.chkExit.Text = "登记后退出";
            this.chkExit.UseVisualStyleBackColor = true;
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // txtIDChs
            // 
            this.txtIDChs.FoucDownContrl = null;
            this.txtIDChs.FoucEnterContrl = null;
            this.txtIDChs.FoucLeftContrl = null;
            this.txtIDChs.FoucRightContrl = null;
            this.txtIDChs.FoucUpContrl = null;
            this.txtIDChs.Location = new System.Drawing.Point(267, 50);
            this.txtIDChs.Name = "txtIDChs";
            this.txtIDChs.Size = new System.Drawing.Size(139, 21);
            this.txtIDChs.TabIndex = 34;
            this.txtIDChs.Visible = false;
            // 
            // txtID
            // 
            this.txtID.BackColor = System.Drawing.SystemColors.Info;
            this.txtID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtID.FoucDownContrl = null;
            this.txtID.FoucEnterContrl = null;
            this.txtID.FoucLeftContrl = null;
            this.txtID.FoucRightContrl = null;
            this.txtID.FoucUpContrl = null;
            this.txtID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtID.Location = new System.Drawing.Point(91, 50);
            this.txtID.MaxLength = 20;
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(112, 21);
            this.txtID.TabIndex = 30;
            this.txtID.Validating += new System.ComponentModel.CancelEventHandler(this.txtID_Validating);
            this.txtID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtID_KeyDown);
            // 
            // txtPersonID
            // 
            this.txtPersonID.FoucDownContrl = this.dtpRegDate;
            this.txtPersonID.FoucEnterContrl = this.txtAddress;
            this.txtPersonID.FoucLeftContrl = this.nudAge;
            this.txtPersonID.FoucRightContrl = this.txtAddress;
            this.txtPersonID.FoucUpContrl = this.txtName;
            this.txtPersonID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPersonID.Location = new System.Drawing.Point(458, 23);
            this.txtPersonID.MaxLength = 18;
            this.txtPersonID.Name = "txtPersonID";
            this.txtPersonID.Size = new System.Drawing.Size(165, 21);
            this.txtPersonID.TabIndex = 37;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(399, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "身份证号";
            // 
            // RegisterPrescribeFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 571);
            this.Controls.Add(this.chkExit);
            this.Controls.Add(this.txtIDChs);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.gpbRegiser);
            this.Controls.Add(this.dgvMdc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterPrescribeFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "处方登记";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RegisterPrescribeFrm_FormClosed);
            this.Shown += new System.EventHandler(this.RegisterPrescribeFrm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAge)).EndInit();
            this.gpbRegiser.ResumeLayout(false);
            this.gpbRegiser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblRegAdress;
        private System.Windows.Forms.Label lblRegDate;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblSex;
        private System.Windows.Forms.Label lblAge;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblTel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.DataGridView dgvMdc;
        private System.Windows.Forms.Label lblDoctor;
        private System.Windows.Forms.Label lblChecker;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.Label lblID;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
        private System.Windows.Forms.ComboBox cboSex;
        private System.Windows.Forms.NumericUpDown nudAge;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtTel;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtAddress;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtRegAdress;
        private System.Windows.Forms.DateTimePicker dtpRegDate;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtType;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtDoctor;
        private System.Windows.Forms.ComboBox cboChecker;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtMemo;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtID;
        private System.Windows.Forms.GroupBox gpbRegiser;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ImageList imlDelete;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblIllness;
        private System.Windows.Forms.Label lblTaker;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtIllness;
        private System.Windows.Forms.ComboBox cboTaker;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtIDChs;
        private System.Windows.Forms.CheckBox chkExit;
        private System.Windows.Forms.ErrorProvider error;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtPersonID;
        private System.Windows.Forms.Label label1;
    }
}
