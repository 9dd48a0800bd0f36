namespace CalmeVik.GBMMS.Windows.Find
{
    partial class FindCheckStorageFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindCheckStorageFrm));
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbcFind = new System.Windows.Forms.TabControl();
            this.tbpMdc = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgvMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.nebCheckCount = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.chkCheckCount = new System.Windows.Forms.CheckBox();
            this.cboCheckStorageCount = new System.Windows.Forms.ComboBox();
            this.txtConpID = new System.Windows.Forms.TextBox();
            this.chkConpID = new System.Windows.Forms.CheckBox();
            this.txtWork = new System.Windows.Forms.ComboBox();
            this.chkWork = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.chkBarCode = new System.Windows.Forms.CheckBox();
            this.chkName = new System.Windows.Forms.CheckBox();
            this.tbpChsMdc = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dgvChsMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.nebCheckChsCount = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.cboCheckChsStorage = new System.Windows.Forms.ComboBox();
            this.chkCheckChsStorage = new System.Windows.Forms.CheckBox();
            this.txtConpChsID = new System.Windows.Forms.TextBox();
            this.chkConpChsID = new System.Windows.Forms.CheckBox();
            this.txtChsWork = new System.Windows.Forms.ComboBox();
            this.chkChsWork = new System.Windows.Forms.CheckBox();
            this.txtChsName = new System.Windows.Forms.TextBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.chkID = new System.Windows.Forms.CheckBox();
            this.chkChsName = new System.Windows.Forms.CheckBox();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.chkSellDate = new System.Windows.Forms.CheckBox();
            this.lblsp = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.panel2.SuspendLayout();
            this.tbcFind.SuspendLayout();
            this.tbpMdc.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).BeginInit();
            this.panel3.SuspendLayout();
            this.tbpChsMdc.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChsMdc)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.tbcFind);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 68);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(788, 343);
            this.panel2.TabIndex = 30;
            // 
            // tbcFind
            // 
            this.tbcFind.Controls.Add(this.tbpMdc);
            this.tbcFind.Controls.Add(this.tbpChsMdc);
            this.tbcFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFind.Location = new System.Drawing.Point(0, 0);
            this.tbcFind.Name = "tbcFind";
            this.tbcFind.SelectedIndex = 0;
            this.tbcFind.Size = new System.Drawing.Size(784, 339);
            this.tbcFind.TabIndex = 10;
            // 
            // tbpMdc
            // 
            this.tbpMdc.Controls.Add(this.panel4);
            this.tbpMdc.Controls.Add(this.panel3);
            this.tbpMdc.Location = new System.Drawing.Point(4, 21);
            this.tbpMdc.Name = "tbpMdc";
            this.tbpMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdc.Size = new System.Drawing.Size(776, 314);
            this.tbpMdc.TabIndex = 0;
            this.tbpMdc.Text = "药品";
            this.tbpMdc.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgvMdc);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 112);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(770, 199);
            this.panel4.TabIndex = 12;
            // 
            // dgvMdc
            // 
            this.dgvMdc.AllowUserToAddRows = false;
            this.dgvMdc.AllowUserToDeleteRows = false;
            this.dgvMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMdc.Location = new System.Drawing.Point(0, 0);
            this.dgvMdc.MultiSelect = false;
            this.dgvMdc.Name = "dgvMdc";
            this.dgvMdc.ReadOnly = true;
            this.dgvMdc.RowTemplate.Height = 23;
            this.dgvMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMdc.Size = new System.Drawing.Size(770, 199);
            this.dgvMdc.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.nebCheckCount);
            this.panel3.Controls.Add(this.chkCheckCount);
            this.panel3.Controls.Add(this.cboCheckStorageCount);
            this.panel3.Controls.Add(this.txtConpID);
            this.panel3.Controls.Add(this.chkConpID);
            this.panel3.Controls.Add(this.txtWork);
            this.panel3.Controls.Add(this.chkWork);
            this.panel3.Controls.Add(this.txtName);
            this.panel3.Controls.Add(this.txtBarCode);
            this.panel3.Controls.Add(this.chkBarCode);
            this.panel3.Controls.Add(this.chkName);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(770, 109);
            this.panel3.TabIndex = 11;
            // 
            // nebCheckCount
            // 
            this.nebCheckCount.Enabled = false;
            this.nebCheckCount.Location = new System.Drawing.Point(437, 41);
            this.nebCheckCount.Name = "nebCheckCount";
            this.nebCheckCount.Size = new System.Drawing.Size(53, 21);
            this.nebCheckCount.TabIndex = 65;
            // 
            // chkCheckCount
            // 
            this.chkCheckCount.AutoSize = true;
            this.chkCheckCount.Location = new System.Drawing.Point(291, 43);
            this.chkCheckCount.Name = "chkCheckCount";
            this.chkCheckCount.Size = new System.Drawing.Size(72, 16);
            this.chkCheckCount.TabIndex = 64;
            this.chkCheckCount.Text = "盈亏数量";
            this.chkCheckCount.UseVisualStyleBackColor = true;
            this.chkCheckCount.CheckedChanged += new System.EventHandler(this.chkCheckCount_CheckedChanged);
            // 
            // cboCheckStorageCount
            // 
            this.cboCheckStorageCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCheckStorageCount.Enabled = false;
            this.cboCheckStorageCount.FormattingEnabled = true;
            this.cboCheckStorageCount.Items.AddRange(new object[] {
            "大于",
            "等于",
            "小于"});
            this.cboCheckStorageCount.Location = new System.Drawing.Point(369, 41);
            this.cboCheckStorageCount.Name = "cboCheckStorageCount";
            this.cboCheckStorageCount.Size = new System.Drawing.Size(60, 20);
            this.cboCheckStorageCount.TabIndex = 63;
            // 
            // txtConpID
            // 
            this.txtConpID.Enabled = false;
            this.txtConpID.Location = new System.Drawing.Point(97, 43);
            this.txtConpID.MaxLength = 25;
            this.txtConpID.Name = "txtConpID";
            this.txtConpID.Size = new System.Drawing.Size(121, 21);
            this.txtConpID.TabIndex = 61;
            // 
            // chkConpID
            // 
            this.chkConpID.AutoSize = true;
            this.chkConpID.Location = new System.Drawing.Point(23, 46);
            this.chkConpID.Name = "chkConpID";
            this.chkConpID.Size = new System.Drawing.Size(72, 16);
            this.chkConpID.TabIndex = 60;
            this.chkConpID.Text = "盘点单号";
            this.chkConpID.UseVisualStyleBackColor = true;
            this.chkConpID.CheckedChanged += new System.EventHandler(this.chkConpID_CheckedChanged);
            // 
            // txtWork
            // 
            this.txtWork.Enabled = false;
            this.txtWork.FormattingEnabled = true;
            this.txtWork.Location = new System.Drawing.Point(97, 70);
            this.txtWork.Name = "txtWork";
            this.txtWork.Size = new System.Drawing.Size(121, 20);
            this.txtWork.TabIndex = 53;
            // 
            // chkWork
            // 
            this.chkWork.AutoSize = true;
            this.chkWork.Location = new System.Drawing.Point(23, 74);
            this.chkWork.Name = "chkWork";
            this.chkWork.Size = new System.Drawing.Size(72, 16);
            this.chkWork.TabIndex = 49;
            this.chkWork.Text = "盘点人员";
            this.chkWork.UseVisualStyleBackColor = true;
            this.chkWork.CheckedChanged += new System.EventHandler(this.chkWork_CheckedChanged);
            // 
            // txtName
            // 
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(369, 14);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(121, 21);
            this.txtName.TabIndex = 12;
            // 
            // txtBarCode
            // 
            this.txtBarCode.Enabled = false;
            this.txtBarCode.Location = new System.Drawing.Point(97, 14);
            this.txtBarCode.MaxLength = 20;
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(121, 21);
            this.txtBarCode.TabIndex = 11;
            // 
            // chkBarCode
            // 
            this.chkBarCode.AutoSize = true;
            this.chkBarCode.Location = new System.Drawing.Point(23, 16);
            this.chkBarCode.Name = "chkBarCode";
            this.chkBarCode.Size = new System.Drawing.Size(60, 16);
            this.chkBarCode.TabIndex = 9;
            this.chkBarCode.Text = "条形码";
            this.chkBarCode.UseVisualStyleBackColor = true;
            this.chkBarCode.CheckedChanged += new System.EventHandler(this.chkBarCode_CheckedChanged);
            // 
            // chkName
            // 
            this.chkName.AutoSize = true;
            this.chkName.Location = new System.Drawing.Point(291, 16);
            this.chkName.Name = "chkName";
            this.chkName.Size = new System.Drawing.Size(48, 16);
            this.chkName.TabIndex = 10;
            this.chkName.Text = "名称";
            this.chkName.UseVisualStyleBackColor = true;
            this.chkName.CheckedChanged += new System.EventHandler(this.chkName_CheckedChanged);
            // 
            // tbpChsMdc
            // 
            this.tbpChsMdc.Controls.Add(this.panel6);
            this.tbpChsMdc.Controls.Add(this.panel5);
            this.tbpChsMdc.Location = new System.Drawing.Point(4, 21);
            this.tbpChsMdc.Name = "tbpChsMdc";
            this.tbpChsMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpChsMdc.Size = new System.Drawing.Size(776, 314);
            this.tbpChsMdc.TabIndex = 1;
            this.tbpChsMdc.Text = "中药";
            this.tbpChsMdc.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.dgvChsMdc);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 108);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(770, 203);
            this.panel6.TabIndex = 2;
            // 
            // dgvChsMdc
            // 
            this.dgvChsMdc.AllowUserToAddRows = false;
            this.dgvChsMdc.AllowUserToDeleteRows = false;
            this.dgvChsMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvChsMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChsMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvChsMdc.Location = new System.Drawing.Point(0, 0);
            this.dgvChsMdc.MultiSelect = false;
            this.dgvChsMdc.Name = "dgvChsMdc";
            this.dgvChsMdc.ReadOnly = true;
            this.dgvChsMdc.RowTemplate.Height = 23;
            this.dgvChsMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvChsMdc.Size = new System.Drawing.Size(770, 203);
            this.dgvChsMdc.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.nebCheckChsCount);
            this.panel5.Controls.Add(this.cboCheckChsStorage);
            this.panel5.Controls.Add(this.chkCheckChsStorage);
            this.panel5.Controls.Add(this.txtConpChsID);
            this.panel5.Controls.Add(this.chkConpChsID);
            this.panel5.Controls.Add(this.txtChsWork);
            this.panel5.Controls.Add(this.chkChsWork);
            this.panel5.Controls.Add(this.txtChsName);
            this.panel5.Controls.Add(this.txtID);
            this.panel5.Controls.Add(this.chkID);
            this.panel5.Controls.Add(this.chkChsName);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(770, 105);
            this.panel5.TabIndex = 1;
            // 
            // nebCheckChsCount
            // 
            this.nebCheckChsCount.Enabled = false;
            this.nebCheckChsCount.Location = new System.Drawing.Point(440, 43);
            this.nebCheckChsCount.Name = "nebCheckChsCount";
            this.nebCheckChsCount.Size = new System.Drawing.Size(50, 21);
            this.nebCheckChsCount.TabIndex = 68;
            // 
            // cboCheckChsStorage
            // 
            this.cboCheckChsStorage.Enabled = false;
            this.cboCheckChsStorage.FormattingEnabled = true;
            this.cboCheckChsStorage.Items.AddRange(new object[] {
            "大于",
            "等于",
            "小于"});
            this.cboCheckChsStorage.Location = new System.Drawing.Point(370, 42);
            this.cboCheckChsStorage.Name = "cboCheckChsStorage";
            this.cboCheckChsStorage.Size = new System.Drawing.Size(64, 20);
            this.cboCheckChsStorage.TabIndex = 67;
            // 
            // chkCheckChsStorage
            // 
            this.chkCheckChsStorage.AutoSize = true;
            this.chkCheckChsStorage.Location = new System.Drawing.Point(291, 46);
            this.chkCheckChsStorage.Name = "chkCheckChsStorage";
            this.chkCheckChsStorage.Size = new System.Drawing.Size(72, 16);
            this.chkCheckChsStorage.TabIndex = 66;
            this.chkCheckChsStorage.Text = "盘点盈亏";
            this.chkCheckChsStorage.UseVisualStyleBackColor = true;
            this.chkCheckChsStorage.CheckedChanged += new System.EventHandler(this.chkCheckChsStorage_CheckedChanged);
            // 
            // txtConpChsID
            // 
            this.txtConpChsID.Enabled = false;
            this.txtConpChsID.Location = new System.Drawing.Point(99, 44);
            this.txtConpChsID.MaxLength = 25;
            this.txtConpChsID.Name = "txtConpChsID";
            this.txtConpChsID.Size = new System.Drawing.Size(121, 21);
            this.txtConpChsID.TabIndex = 63;
            // 
            // chkConpChsID
            // 
            this.chkConpChsID.AutoSize = true;
            this.chkConpChsID.Location = new System.Drawing.Point(23, 46);
            this.chkConpChsID.Name = "chkConpChsID";
            this.chkConpChsID.Size = new System.Drawing.Size(72, 16);
            this.chkConpChsID.TabIndex = 62;
            this.chkConpChsID.Text = "盘点单号";
            this.chkConpChsID.UseVisualStyleBackColor = true;
            this.chkConpChsID.CheckedChanged += new System.EventHandler(this.chkConpChsID_CheckedChanged);
            // 
            // txtChsWork
            // 
            this.txtChsWork.Enabled = false;
            this.txtChsWork.FormattingEnabled = true;
            this.txtChsWork.Location = new System.Drawing.Point(99, 74);
            this.txtChsWork.Name = "txtChsWork";
            this.txtChsWork.Size = new System.Drawing.Size(121, 20);
            this.txtChsWork.TabIndex = 51;
            // 
            // chkChsWork
            // 
            this.chkChsWork.AutoSize = true;
            this.chkChsWork.Location = new System.Drawing.Point(23, 76);
            this.chkChsWork.Name = "chkChsWork";
            this.chkChsWork.Size = new System.Drawing.Size(72, 16);
            this.chkChsWork.TabIndex = 49;
            this.chkChsWork.Text = "盘点人员";
            this.chkChsWork.UseVisualStyleBackColor = true;
            this.chkChsWork.CheckedChanged += new System.EventHandler(this.chkChsWork_CheckedChanged);
            // 
            // txtChsName
            // 
            this.txtChsName.Enabled = false;
            this.txtChsName.Location = new System.Drawing.Point(369, 10);
            this.txtChsName.Name = "txtChsName";
            this.txtChsName.Size = new System.Drawing.Size(121, 21);
            this.txtChsName.TabIndex = 16;
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(99, 10);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(121, 21);
            this.txtID.TabIndex = 15;
            // 
            // chkID
            // 
            this.chkID.AutoSize = true;
            this.chkID.Location = new System.Drawing.Point(23, 15);
            this.chkID.Name = "chkID";
            this.chkID.Size = new System.Drawing.Size(60, 16);
            this.chkID.TabIndex = 13;
            this.chkID.Text = "中药ID";
            this.chkID.UseVisualStyleBackColor = true;
            this.chkID.CheckedChanged += new System.EventHandler(this.chkID_CheckedChanged);
            // 
            // chkChsName
            // 
            this.chkChsName.AutoSize = true;
            this.chkChsName.Location = new System.Drawing.Point(291, 15);
            this.chkChsName.Name = "chkChsName";
            this.chkChsName.Size = new System.Drawing.Size(48, 16);
            this.chkChsName.TabIndex = 14;
            this.chkChsName.Text = "名称";
            this.chkChsName.UseVisualStyleBackColor = true;
            this.chkChsName.CheckedChanged += new System.EventHandler(this.chkChsName_CheckedChanged);
            // 
            // btnExcel
            // 
            this.btnExcel.Enabled = false;
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExcel.Image = global::CalmeVik.GBMMS.Windows.Find.Properties.Resources.excel;
            this.btnExcel.Location = new System.Drawing.Point(570, 19);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(83, 36);
            this.btnExcel.TabIndex = 13;
            this.btnExcel.Text = "导出";
            this.btnExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnFind
            // 
            this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFind.Image = global::CalmeVik.GBMMS.Windows.Find.Properties.Resources.Find;
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFind.Location = new System.Drawing.Point(469, 19);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(83, 36);
            this.btnFind.TabIndex = 8;
            this.btnFind.Text = "查找";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // chkSellDate
            // 
            this.chkSellDate.AutoSize = true;
            this.chkSellDate.Location = new System.Drawing.Point(32, 32);
            this.chkSellDate.Name = "chkSellDate";
            this.chkSellDate.Size = new System.Drawing.Size(72, 16);
            this.chkSellDate.TabIndex = 12;
            this.chkSellDate.Text = "盘点日期";
            this.chkSellDate.UseVisualStyleBackColor = true;
            this.chkSellDate.CheckedChanged += new System.EventHandler(this.chkInPlanDate_CheckedChanged);
            // 
            // lblsp
            // 
            this.lblsp.AutoSize = true;
            this.lblsp.Location = new System.Drawing.Point(248, 36);
            this.lblsp.Name = "lblsp";
            this.lblsp.Size = new System.Drawing.Size(17, 12);
            this.lblsp.TabIndex = 9;
            this.lblsp.Text = "至";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy年MM月dd日";
            this.dtpStart.Enabled = false;
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(120, 27);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(110, 21);
            this.dtpStart.TabIndex = 10;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy年MM月dd日";
            this.dtpEnd.Enabled = false;
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(281, 25);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(109, 21);
            this.dtpEnd.TabIndex = 11;
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.lblMessage);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 411);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(788, 34);
            this.panel7.TabIndex = 28;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.ForeColor = System.Drawing.Color.Navy;
            this.lblMessage.Location = new System.Drawing.Point(118, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(31, 12);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "记录";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnExcel);
            this.panel1.Controls.Add(this.btnFind);
            this.panel1.Controls.Add(this.chkSellDate);
            this.panel1.Controls.Add(this.dtpEnd);
            this.panel1.Controls.Add(this.lblsp);
            this.panel1.Controls.Add(this.dtpStart);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(788, 68);
            this.panel1.TabIndex = 29;
            // 
            // FindCheckStorageFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 445);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FindCheckStorageFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "库存盘点查询";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tbcFind.ResumeLayout(false);
            this.tbpMdc.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tbpChsMdc.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvChsMdc)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.CheckBox chkSellDate;
        private System.Windows.Forms.Label lblsp;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tbcFind;
        private System.Windows.Forms.TabPage tbpMdc;
        private System.Windows.Forms.Panel panel4;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvMdc;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkCheckCount;
        private System.Windows.Forms.ComboBox cboCheckStorageCount;
        private System.Windows.Forms.TextBox txtConpID;
        private System.Windows.Forms.CheckBox chkConpID;
        private System.Windows.Forms.ComboBox txtWork;
        private System.Windows.Forms.CheckBox chkWork;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.CheckBox chkBarCode;
        private System.Windows.Forms.CheckBox chkName;
        private System.Windows.Forms.TabPage tbpChsMdc;
        private System.Windows.Forms.Panel panel6;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvChsMdc;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ComboBox cboCheckChsStorage;
        private System.Windows.Forms.CheckBox chkCheckChsStorage;
        private System.Windows.Forms.TextBox txtConpChsID;
        private System.Windows.Forms.CheckBox chkConpChsID;
        private System.Windows.Forms.ComboBox txtChsWork;
        private System.Windows.Forms.CheckBox chkChsWork;
        private System.Windows.Forms.TextBox txtChsName;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.CheckBox chkID;
        private System.Windows.Forms.CheckBox chkChsName;
        private CalmeVik.CSharp.Ctrl.NumEditBox nebCheckCount;
        private CalmeVik.CSharp.Ctrl.NumEditBox nebCheckChsCount;
    }
}
