namespace CalmeVik.GBMMS.Windows.Find
{
    partial class FindInPlanFrm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindInPlanFrm));
            this.lblsp = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.chkInPlanDate = new System.Windows.Forms.CheckBox();
            this.chkProductionFactory = new System.Windows.Forms.CheckBox();
            this.chkSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkBarCode = new System.Windows.Forms.CheckBox();
            this.tbcFind = new System.Windows.Forms.TabControl();
            this.tbpMdc = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgvMdcInPlan = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.chkName = new System.Windows.Forms.CheckBox();
            this.tbpChsMdc = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dgvChsMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.cboProductionArea = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboChsSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtChsName = new System.Windows.Forms.TextBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.chkID = new System.Windows.Forms.CheckBox();
            this.chkChsName = new System.Windows.Forms.CheckBox();
            this.chkChsSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkProductionArea = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbcFind.SuspendLayout();
            this.tbpMdc.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcInPlan)).BeginInit();
            this.panel3.SuspendLayout();
            this.tbpChsMdc.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChsMdc)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // lblsp
            // 
            this.lblsp.AutoSize = true;
            this.lblsp.Location = new System.Drawing.Point(249, 24);
            this.lblsp.Name = "lblsp";
            this.lblsp.Size = new System.Drawing.Size(17, 12);
            this.lblsp.TabIndex = 2;
            this.lblsp.Text = "至";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy年MM月dd日";
            this.dtpStart.Enabled = false;
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(121, 15);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(110, 21);
            this.dtpStart.TabIndex = 4;
            this.dtpStart.Value = new System.DateTime(2009, 3, 16, 0, 0, 0, 0);
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy年MM月dd日";
            this.dtpEnd.Enabled = false;
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(282, 13);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(105, 21);
            this.dtpEnd.TabIndex = 5;
            // 
            // chkInPlanDate
            // 
            this.chkInPlanDate.AutoSize = true;
            this.chkInPlanDate.Location = new System.Drawing.Point(33, 20);
            this.chkInPlanDate.Name = "chkInPlanDate";
            this.chkInPlanDate.Size = new System.Drawing.Size(72, 16);
            this.chkInPlanDate.TabIndex = 6;
            this.chkInPlanDate.Text = "采购日期";
            this.chkInPlanDate.UseVisualStyleBackColor = true;
            this.chkInPlanDate.CheckedChanged += new System.EventHandler(this.chkInPlanDate_CheckedChanged);
            // 
            // chkProductionFactory
            // 
            this.chkProductionFactory.AutoSize = true;
            this.chkProductionFactory.Location = new System.Drawing.Point(26, 6);
            this.chkProductionFactory.Name = "chkProductionFactory";
            this.chkProductionFactory.Size = new System.Drawing.Size(72, 16);
            this.chkProductionFactory.TabIndex = 7;
            this.chkProductionFactory.Text = "生产厂商";
            this.chkProductionFactory.UseVisualStyleBackColor = true;
            this.chkProductionFactory.CheckedChanged += new System.EventHandler(this.chkProductionFactory_CheckedChanged);
            // 
            // chkSupplyFactory
            // 
            this.chkSupplyFactory.AutoSize = true;
            this.chkSupplyFactory.Location = new System.Drawing.Point(294, 6);
            this.chkSupplyFactory.Name = "chkSupplyFactory";
            this.chkSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkSupplyFactory.TabIndex = 8;
            this.chkSupplyFactory.Text = "供应厂商";
            this.chkSupplyFactory.UseVisualStyleBackColor = true;
            this.chkSupplyFactory.CheckedChanged += new System.EventHandler(this.chkSupplyFactory_CheckedChanged);
            // 
            // chkBarCode
            // 
            this.chkBarCode.AutoSize = true;
            this.chkBarCode.Location = new System.Drawing.Point(27, 47);
            this.chkBarCode.Name = "chkBarCode";
            this.chkBarCode.Size = new System.Drawing.Size(60, 16);
            this.chkBarCode.TabIndex = 9;
            this.chkBarCode.Text = "条形码";
            this.chkBarCode.UseVisualStyleBackColor = true;
            this.chkBarCode.CheckedChanged += new System.EventHandler(this.chkBarCode_CheckedChanged);
            // 
            // tbcFind
            // 
            this.tbcFind.Controls.Add(this.tbpMdc);
            this.tbcFind.Controls.Add(this.tbpChsMdc);
            this.tbcFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFind.Location = new System.Drawing.Point(0, 0);
            this.tbcFind.Name = "tbcFind";
            this.tbcFind.SelectedIndex = 0;
            this.tbcFind.Size = new System.Drawing.Size(692, 353);
            this.tbcFind.TabIndex = 10;
            this.tbcFind.SelectedIndexChanged += new System.EventHandler(this.tbcFind_SelectedIndexChanged);
            // 
            // tbpMdc
            // 
            this.tbpMdc.Controls.Add(this.panel4);
            this.tbpMdc.Controls.Add(this.panel3);
            this.tbpMdc.Location = new System.Drawing.Point(4, 21);
            this.tbpMdc.Name = "tbpMdc";
            this.tbpMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdc.Size = new System.Drawing.Size(684, 328);
            this.tbpMdc.TabIndex = 0;
            this.tbpMdc.Text = "药品";
            this.tbpMdc.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgvMdcInPlan);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 106);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(678, 219);
            this.panel4.TabIndex = 12;
            // 
            // dgvMdcInPlan
            // 
            this.dgvMdcInPlan.AllowUserToAddRows = false;
            this.dgvMdcInPlan.AllowUserToDeleteRows = false;
            this.dgvMdcInPlan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdcInPlan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdcInPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMdcInPlan.Location = new System.Drawing.Point(0, 0);
            this.dgvMdcInPlan.MultiSelect = false;
            this.dgvMdcInPlan.Name = "dgvMdcInPlan";
            this.dgvMdcInPlan.ReadOnly = true;
            this.dgvMdcInPlan.RowTemplate.Height = 23;
            this.dgvMdcInPlan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMdcInPlan.Size = new System.Drawing.Size(678, 219);
            this.dgvMdcInPlan.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.cboProductionFactory);
            this.panel3.Controls.Add(this.cboSupplyFactory);
            this.panel3.Controls.Add(this.txtName);
            this.panel3.Controls.Add(this.txtBarCode);
            this.panel3.Controls.Add(this.chkBarCode);
            this.panel3.Controls.Add(this.chkName);
            this.panel3.Controls.Add(this.chkSupplyFactory);
            this.panel3.Controls.Add(this.chkProductionFactory);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(678, 103);
            this.panel3.TabIndex = 11;
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.Enabled = false;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = this.cboSupplyFactory;
            this.cboProductionFactory.FoucEnterContrl = null;
            this.cboProductionFactory.FoucLeftContrl = null;
            this.cboProductionFactory.FoucRightContrl = null;
            this.cboProductionFactory.FoucUpContrl = null;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(102, 4);
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(121, 22);
            this.cboProductionFactory.TabIndex = 48;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.Enabled = false;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = null;
            this.cboSupplyFactory.FoucEnterContrl = null;
            this.cboSupplyFactory.FoucLeftContrl = null;
            this.cboSupplyFactory.FoucRightContrl = null;
            this.cboSupplyFactory.FoucUpContrl = this.cboProductionFactory;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(372, 4);
            this.cboSupplyFactory.MdcType = 'X';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(121, 18);
            this.cboSupplyFactory.TabIndex = 47;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(372, 47);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(121, 21);
            this.txtName.TabIndex = 12;
            // 
            // txtBarCode
            // 
            this.txtBarCode.Enabled = false;
            this.txtBarCode.Location = new System.Drawing.Point(102, 42);
            this.txtBarCode.MaxLength = 20;
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(121, 21);
            this.txtBarCode.TabIndex = 11;
            // 
            // chkName
            // 
            this.chkName.AutoSize = true;
            this.chkName.Location = new System.Drawing.Point(294, 52);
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
            this.tbpChsMdc.Size = new System.Drawing.Size(684, 328);
            this.tbpChsMdc.TabIndex = 1;
            this.tbpChsMdc.Text = "中药";
            this.tbpChsMdc.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.dgvChsMdc);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 111);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(678, 214);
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
            this.dgvChsMdc.Size = new System.Drawing.Size(678, 214);
            this.dgvChsMdc.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.cboProductionArea);
            this.panel5.Controls.Add(this.cboChsSupplyFactory);
            this.panel5.Controls.Add(this.txtChsName);
            this.panel5.Controls.Add(this.txtID);
            this.panel5.Controls.Add(this.chkID);
            this.panel5.Controls.Add(this.chkChsName);
            this.panel5.Controls.Add(this.chkChsSupplyFactory);
            this.panel5.Controls.Add(this.chkProductionArea);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(678, 108);
            this.panel5.TabIndex = 1;
            // 
            // cboProductionArea
            // 
            this.cboProductionArea.DisplayMember = "Name";
            this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionArea.Enabled = false;
            this.cboProductionArea.FormattingEnabled = true;
            this.cboProductionArea.FoucDownContrl = this.cboChsSupplyFactory;
            this.cboProductionArea.FoucEnterContrl = null;
            this.cboProductionArea.FoucLeftContrl = null;
            this.cboProductionArea.FoucRightContrl = null;
            this.cboProductionArea.FoucUpContrl = null;
            this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionArea.Location = new System.Drawing.Point(102, 4);
            this.cboProductionArea.MdcType = 'Z';
            this.cboProductionArea.Name = "cboProductionArea";
            this.cboProductionArea.NodeType = "CD";
            this.cboProductionArea.Size = new System.Drawing.Size(121, 22);
            this.cboProductionArea.TabIndex = 48;
            this.cboProductionArea.ValueMember = "Code";
            this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
            // 
            // cboChsSupplyFactory
            // 
            this.cboChsSupplyFactory.DisplayMember = "Name";
            this.cboChsSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboChsSupplyFactory.Enabled = false;
            this.cboChsSupplyFactory.FormattingEnabled = true;
            this.cboChsSupplyFactory.FoucDownContrl = null;
            this.cboChsSupplyFactory.FoucEnterContrl = null;
            this.cboChsSupplyFactory.FoucLeftContrl = null;
            this.cboChsSupplyFactory.FoucRightContrl = null;
            this.cboChsSupplyFactory.FoucUpContrl = this.cboProductionArea;
            this.cboChsSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboChsSupplyFactory.Location = new System.Drawing.Point(372, 4);
            this.cboChsSupplyFactory.MdcType = 'Z';
            this.cboChsSupplyFactory.Name = "cboChsSupplyFactory";
            this.cboChsSupplyFactory.NodeType = "GY";
            this.cboChsSupplyFactory.Size = new System.Drawing.Size(121, 18);
            this.cboChsSupplyFactory.TabIndex = 47;
            this.cboChsSupplyFactory.ValueMember = "Code";
            this.cboChsSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboChsSupplyFactory_SelectedIndexChanged);
            // 
            // txtChsName
            // 
            this.txtChsName.Enabled = false;
            this.txtChsName.Location = new System.Drawing.Point(372, 47);
            this.txtChsName.Name = "txtChsName";
            this.txtChsName.Size = new System.Drawing.Size(121, 21);
            this.txtChsName.TabIndex = 16;
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(102, 42);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(121, 21);
            this.txtID.TabIndex = 15;
            // 
            // chkID
            // 
            this.chkID.AutoSize = true;
            this.chkID.Location = new System.Drawing.Point(27, 47);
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
            this.chkChsName.Location = new System.Drawing.Point(294, 52);
            this.chkChsName.Name = "chkChsName";
            this.chkChsName.Size = new System.Drawing.Size(48, 16);
            this.chkChsName.TabIndex = 14;
            this.chkChsName.Text = "名称";
            this.chkChsName.UseVisualStyleBackColor = true;
            this.chkChsName.CheckedChanged += new System.EventHandler(this.chkChsName_CheckedChanged);
            // 
            // chkChsSupplyFactory
            // 
            this.chkChsSupplyFactory.AutoSize = true;
            this.chkChsSupplyFactory.Location = new System.Drawing.Point(294, 6);
            this.chkChsSupplyFactory.Name = "chkChsSupplyFactory";
            this.chkChsSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkChsSupplyFactory.TabIndex = 12;
            this.chkChsSupplyFactory.Text = "供应厂商";
            this.chkChsSupplyFactory.UseVisualStyleBackColor = true;
            this.chkChsSupplyFactory.CheckedChanged += new System.EventHandler(this.chkChsSupplyFactory_CheckedChanged);
            // 
            // chkProductionArea
            // 
            this.chkProductionArea.AutoSize = true;
            this.chkProductionArea.Location = new System.Drawing.Point(26, 6);
            this.chkProductionArea.Name = "chkProductionArea";
            this.chkProductionArea.Size = new System.Drawing.Size(48, 16);
            this.chkProductionArea.TabIndex = 11;
            this.chkProductionArea.Text = "产地";
            this.chkProductionArea.UseVisualStyleBackColor = true;
            this.chkProductionArea.CheckedChanged += new System.EventHandler(this.chkProductionArea_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnExcel);
            this.panel1.Controls.Add(this.btnFind);
            this.panel1.Controls.Add(this.chkInPlanDate);
            this.panel1.Controls.Add(this.lblsp);
            this.panel1.Controls.Add(this.dtpStart);
            this.panel1.Controls.Add(this.dtpEnd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(696, 53);
            this.panel1.TabIndex = 11;
            // 
            // btnExcel
            // 
            this.btnExcel.Enabled = false;
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExcel.Image = global::CalmeVik.GBMMS.Windows.Find.Properties.Resources.excel;
            this.btnExcel.Location = new System.Drawing.Point(572, 5);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(83, 36);
            this.btnExcel.TabIndex = 7;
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
            this.btnFind.Location = new System.Drawing.Point(471, 5);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(83, 36);
            this.btnFind.TabIndex = 0;
            this.btnFind.Text = "查找";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.lblMessage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 410);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(696, 33);
            this.panel2.TabIndex = 12;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.ForeColor = System.Drawing.Color.Navy;
            this.lblMessage.Location = new System.Drawing.Point(109, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(31, 12);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "记录";
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.tbcFind);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 53);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(696, 357);
            this.panel7.TabIndex = 4;
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // FindInPlanFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 443);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FindInPlanFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "采购历史查询";
            this.tbcFind.ResumeLayout(false);
            this.tbpMdc.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcInPlan)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tbpChsMdc.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvChsMdc)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Label lblsp;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.CheckBox chkInPlanDate;
        private System.Windows.Forms.CheckBox chkProductionFactory;
        private System.Windows.Forms.CheckBox chkSupplyFactory;
        private System.Windows.Forms.CheckBox chkBarCode;
        private System.Windows.Forms.TabControl tbcFind;
        private System.Windows.Forms.TabPage tbpMdc;
        private System.Windows.Forms.TabPage tbpChsMdc;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvChsMdc;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkName;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox chkID;
        private System.Windows.Forms.CheckBox chkChsName;
        private System.Windows.Forms.CheckBox chkChsSupplyFactory;
        private System.Windows.Forms.CheckBox chkProductionArea;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtBarCode;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionFactory;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboSupplyFactory;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lblMessage;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvMdcInPlan;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.TextBox txtChsName;
        private System.Windows.Forms.TextBox txtID;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionArea;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboChsSupplyFactory;
    }
}
