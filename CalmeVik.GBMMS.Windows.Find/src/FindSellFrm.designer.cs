namespace CalmeVik.GBMMS.Windows.Find
{
    partial class FindSellFrm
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
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindSellFrm));
            this.chkScraps = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtConpID = new System.Windows.Forms.TextBox();
            this.chkConpID = new System.Windows.Forms.CheckBox();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboPayWay = new System.Windows.Forms.ComboBox();
            this.chkPayWay = new System.Windows.Forms.CheckBox();
            this.txtWork = new System.Windows.Forms.ComboBox();
            this.txtBatchNumber = new System.Windows.Forms.TextBox();
            this.chkBatchNumber = new System.Windows.Forms.CheckBox();
            this.chkWork = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.chkBarCode = new System.Windows.Forms.CheckBox();
            this.chkName = new System.Windows.Forms.CheckBox();
            this.chkSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkProductionFactory = new System.Windows.Forms.CheckBox();
            this.tbcFind = new System.Windows.Forms.TabControl();
            this.tbpMdc = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgvMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpChsMdc = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dgvChsMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtConpChsID = new System.Windows.Forms.TextBox();
            this.chkConpChsID = new System.Windows.Forms.CheckBox();
            this.cboChsSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboProductionArea = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboChsPayWay = new System.Windows.Forms.ComboBox();
            this.chkChsPayWay = new System.Windows.Forms.CheckBox();
            this.chkChsScraps = new System.Windows.Forms.CheckBox();
            this.txtChsWork = new System.Windows.Forms.ComboBox();
            this.chkChsWork = new System.Windows.Forms.CheckBox();
            this.txtChsName = new System.Windows.Forms.TextBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.chkID = new System.Windows.Forms.CheckBox();
            this.chkChsName = new System.Windows.Forms.CheckBox();
            this.chkChsSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkProductionArea = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblsp = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkSellDate = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.panel3.SuspendLayout();
            this.tbcFind.SuspendLayout();
            this.tbpMdc.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).BeginInit();
            this.tbpChsMdc.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChsMdc)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkScraps
            // 
            this.chkScraps.AutoSize = true;
            this.chkScraps.Checked = true;
            this.chkScraps.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkScraps.Location = new System.Drawing.Point(26, 113);
            this.chkScraps.Name = "chkScraps";
            this.chkScraps.Size = new System.Drawing.Size(48, 16);
            this.chkScraps.TabIndex = 54;
            this.chkScraps.Text = "拆零";
            this.chkScraps.ThreeState = true;
            this.chkScraps.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.txtConpID);
            this.panel3.Controls.Add(this.chkConpID);
            this.panel3.Controls.Add(this.cboSupplyFactory);
            this.panel3.Controls.Add(this.cboProductionFactory);
            this.panel3.Controls.Add(this.cboPayWay);
            this.panel3.Controls.Add(this.chkPayWay);
            this.panel3.Controls.Add(this.chkScraps);
            this.panel3.Controls.Add(this.txtWork);
            this.panel3.Controls.Add(this.txtBatchNumber);
            this.panel3.Controls.Add(this.chkBatchNumber);
            this.panel3.Controls.Add(this.chkWork);
            this.panel3.Controls.Add(this.txtName);
            this.panel3.Controls.Add(this.txtBarCode);
            this.panel3.Controls.Add(this.chkBarCode);
            this.panel3.Controls.Add(this.chkName);
            this.panel3.Controls.Add(this.chkSupplyFactory);
            this.panel3.Controls.Add(this.chkProductionFactory);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(834, 145);
            this.panel3.TabIndex = 11;
            // 
            // txtConpID
            // 
            this.txtConpID.Enabled = false;
            this.txtConpID.Location = new System.Drawing.Point(100, 86);
            this.txtConpID.MaxLength = 25;
            this.txtConpID.Name = "txtConpID";
            this.txtConpID.Size = new System.Drawing.Size(121, 21);
            this.txtConpID.TabIndex = 61;
            // 
            // chkConpID
            // 
            this.chkConpID.AutoSize = true;
            this.chkConpID.Location = new System.Drawing.Point(26, 88);
            this.chkConpID.Name = "chkConpID";
            this.chkConpID.Size = new System.Drawing.Size(72, 16);
            this.chkConpID.TabIndex = 60;
            this.chkConpID.Text = "消费单号";
            this.chkConpID.UseVisualStyleBackColor = true;
            this.chkConpID.CheckedChanged += new System.EventHandler(this.chkConpID_CheckedChanged);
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
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(372, 5);
            this.cboSupplyFactory.MdcType = 'X';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(121, 18);
            this.cboSupplyFactory.TabIndex = 59;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.Enabled = false;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = null;
            this.cboProductionFactory.FoucEnterContrl = null;
            this.cboProductionFactory.FoucLeftContrl = null;
            this.cboProductionFactory.FoucRightContrl = null;
            this.cboProductionFactory.FoucUpContrl = null;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(100, 4);
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(121, 22);
            this.cboProductionFactory.TabIndex = 58;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // cboPayWay
            // 
            this.cboPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayWay.Enabled = false;
            this.cboPayWay.FormattingEnabled = true;
            this.cboPayWay.Location = new System.Drawing.Point(372, 88);
            this.cboPayWay.Name = "cboPayWay";
            this.cboPayWay.Size = new System.Drawing.Size(121, 20);
            this.cboPayWay.TabIndex = 57;
            this.cboPayWay.SelectedIndexChanged += new System.EventHandler(this.cboPayWay_SelectedIndexChanged);
            // 
            // chkPayWay
            // 
            this.chkPayWay.AutoSize = true;
            this.chkPayWay.Location = new System.Drawing.Point(294, 88);
            this.chkPayWay.Name = "chkPayWay";
            this.chkPayWay.Size = new System.Drawing.Size(72, 16);
            this.chkPayWay.TabIndex = 56;
            this.chkPayWay.Text = "付款方式";
            this.chkPayWay.UseVisualStyleBackColor = true;
            this.chkPayWay.CheckedChanged += new System.EventHandler(this.chkPayWay_CheckedChanged);
            // 
            // txtWork
            // 
            this.txtWork.Enabled = false;
            this.txtWork.FormattingEnabled = true;
            this.txtWork.Location = new System.Drawing.Point(372, 61);
            this.txtWork.Name = "txtWork";
            this.txtWork.Size = new System.Drawing.Size(121, 20);
            this.txtWork.TabIndex = 53;
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.Enabled = false;
            this.txtBatchNumber.Location = new System.Drawing.Point(100, 59);
            this.txtBatchNumber.MaxLength = 16;
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(121, 21);
            this.txtBatchNumber.TabIndex = 51;
            // 
            // chkBatchNumber
            // 
            this.chkBatchNumber.AutoSize = true;
            this.chkBatchNumber.Location = new System.Drawing.Point(26, 61);
            this.chkBatchNumber.Name = "chkBatchNumber";
            this.chkBatchNumber.Size = new System.Drawing.Size(72, 16);
            this.chkBatchNumber.TabIndex = 50;
            this.chkBatchNumber.Text = "产品批号";
            this.chkBatchNumber.UseVisualStyleBackColor = true;
            this.chkBatchNumber.CheckedChanged += new System.EventHandler(this.chkBatchNumber_CheckedChanged);
            // 
            // chkWork
            // 
            this.chkWork.AutoSize = true;
            this.chkWork.Location = new System.Drawing.Point(294, 61);
            this.chkWork.Name = "chkWork";
            this.chkWork.Size = new System.Drawing.Size(72, 16);
            this.chkWork.TabIndex = 49;
            this.chkWork.Text = "出售人员";
            this.chkWork.UseVisualStyleBackColor = true;
            this.chkWork.CheckedChanged += new System.EventHandler(this.chkWork_CheckedChanged);
            // 
            // txtName
            // 
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(372, 32);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(121, 21);
            this.txtName.TabIndex = 12;
            // 
            // txtBarCode
            // 
            this.txtBarCode.Enabled = false;
            this.txtBarCode.Location = new System.Drawing.Point(100, 32);
            this.txtBarCode.MaxLength = 20;
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(121, 21);
            this.txtBarCode.TabIndex = 11;
            // 
            // chkBarCode
            // 
            this.chkBarCode.AutoSize = true;
            this.chkBarCode.Location = new System.Drawing.Point(26, 34);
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
            this.chkName.Location = new System.Drawing.Point(294, 34);
            this.chkName.Name = "chkName";
            this.chkName.Size = new System.Drawing.Size(48, 16);
            this.chkName.TabIndex = 10;
            this.chkName.Text = "名称";
            this.chkName.UseVisualStyleBackColor = true;
            this.chkName.CheckedChanged += new System.EventHandler(this.chkName_CheckedChanged);
            // 
            // chkSupplyFactory
            // 
            this.chkSupplyFactory.AutoSize = true;
            this.chkSupplyFactory.Location = new System.Drawing.Point(294, 7);
            this.chkSupplyFactory.Name = "chkSupplyFactory";
            this.chkSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkSupplyFactory.TabIndex = 8;
            this.chkSupplyFactory.Text = "供应厂商";
            this.chkSupplyFactory.UseVisualStyleBackColor = true;
            this.chkSupplyFactory.CheckedChanged += new System.EventHandler(this.chkSupplyFactory_CheckedChanged);
            // 
            // chkProductionFactory
            // 
            this.chkProductionFactory.AutoSize = true;
            this.chkProductionFactory.Location = new System.Drawing.Point(26, 7);
            this.chkProductionFactory.Name = "chkProductionFactory";
            this.chkProductionFactory.Size = new System.Drawing.Size(72, 16);
            this.chkProductionFactory.TabIndex = 7;
            this.chkProductionFactory.Text = "生产厂商";
            this.chkProductionFactory.UseVisualStyleBackColor = true;
            this.chkProductionFactory.CheckedChanged += new System.EventHandler(this.chkProductionFactory_CheckedChanged);
            // 
            // tbcFind
            // 
            this.tbcFind.Controls.Add(this.tbpMdc);
            this.tbcFind.Controls.Add(this.tbpChsMdc);
            this.tbcFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFind.Location = new System.Drawing.Point(0, 0);
            this.tbcFind.Name = "tbcFind";
            this.tbcFind.SelectedIndex = 0;
            this.tbcFind.Size = new System.Drawing.Size(848, 365);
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
            this.tbpMdc.Size = new System.Drawing.Size(840, 340);
            this.tbpMdc.TabIndex = 0;
            this.tbpMdc.Text = "药品";
            this.tbpMdc.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgvMdc);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 148);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(834, 189);
            this.panel4.TabIndex = 12;
            // 
            // dgvMdc
            // 
            this.dgvMdc.AllowUserToAddRows = false;
            this.dgvMdc.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Green;
            this.dgvMdc.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMdc.BackgroundColor = System.Drawing.Color.White;
            this.dgvMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMdc.Location = new System.Drawing.Point(0, 0);
            this.dgvMdc.MultiSelect = false;
            this.dgvMdc.Name = "dgvMdc";
            this.dgvMdc.ReadOnly = true;
            this.dgvMdc.RowTemplate.Height = 23;
            this.dgvMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMdc.Size = new System.Drawing.Size(834, 189);
            this.dgvMdc.TabIndex = 4;
            // 
            // tbpChsMdc
            // 
            this.tbpChsMdc.Controls.Add(this.panel6);
            this.tbpChsMdc.Controls.Add(this.panel5);
            this.tbpChsMdc.Location = new System.Drawing.Point(4, 21);
            this.tbpChsMdc.Name = "tbpChsMdc";
            this.tbpChsMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpChsMdc.Size = new System.Drawing.Size(840, 340);
            this.tbpChsMdc.TabIndex = 1;
            this.tbpChsMdc.Text = "中药";
            this.tbpChsMdc.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.dgvChsMdc);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 141);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(834, 196);
            this.panel6.TabIndex = 2;
            // 
            // dgvChsMdc
            // 
            this.dgvChsMdc.AllowUserToAddRows = false;
            this.dgvChsMdc.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Green;
            this.dgvChsMdc.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvChsMdc.BackgroundColor = System.Drawing.Color.White;
            this.dgvChsMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvChsMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChsMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvChsMdc.Location = new System.Drawing.Point(0, 0);
            this.dgvChsMdc.MultiSelect = false;
            this.dgvChsMdc.Name = "dgvChsMdc";
            this.dgvChsMdc.ReadOnly = true;
            this.dgvChsMdc.RowTemplate.Height = 23;
            this.dgvChsMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvChsMdc.Size = new System.Drawing.Size(834, 196);
            this.dgvChsMdc.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.txtConpChsID);
            this.panel5.Controls.Add(this.chkConpChsID);
            this.panel5.Controls.Add(this.cboChsSupplyFactory);
            this.panel5.Controls.Add(this.cboProductionArea);
            this.panel5.Controls.Add(this.cboChsPayWay);
            this.panel5.Controls.Add(this.chkChsPayWay);
            this.panel5.Controls.Add(this.chkChsScraps);
            this.panel5.Controls.Add(this.txtChsWork);
            this.panel5.Controls.Add(this.chkChsWork);
            this.panel5.Controls.Add(this.txtChsName);
            this.panel5.Controls.Add(this.txtID);
            this.panel5.Controls.Add(this.chkID);
            this.panel5.Controls.Add(this.chkChsName);
            this.panel5.Controls.Add(this.chkChsSupplyFactory);
            this.panel5.Controls.Add(this.chkProductionArea);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(834, 138);
            this.panel5.TabIndex = 1;
            // 
            // txtConpChsID
            // 
            this.txtConpChsID.Enabled = false;
            this.txtConpChsID.Location = new System.Drawing.Point(102, 100);
            this.txtConpChsID.MaxLength = 25;
            this.txtConpChsID.Name = "txtConpChsID";
            this.txtConpChsID.Size = new System.Drawing.Size(124, 21);
            this.txtConpChsID.TabIndex = 63;
            // 
            // chkConpChsID
            // 
            this.chkConpChsID.AutoSize = true;
            this.chkConpChsID.Location = new System.Drawing.Point(26, 102);
            this.chkConpChsID.Name = "chkConpChsID";
            this.chkConpChsID.Size = new System.Drawing.Size(72, 16);
            this.chkConpChsID.TabIndex = 62;
            this.chkConpChsID.Text = "消费单号";
            this.chkConpChsID.UseVisualStyleBackColor = true;
            this.chkConpChsID.CheckedChanged += new System.EventHandler(this.chkConpChsID_CheckedChanged);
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
            this.cboChsSupplyFactory.FoucUpContrl = null;
            this.cboChsSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboChsSupplyFactory.Location = new System.Drawing.Point(372, 7);
            this.cboChsSupplyFactory.MdcType = 'Z';
            this.cboChsSupplyFactory.Name = "cboChsSupplyFactory";
            this.cboChsSupplyFactory.NodeType = "GY";
            this.cboChsSupplyFactory.Size = new System.Drawing.Size(121, 18);
            this.cboChsSupplyFactory.TabIndex = 61;
            this.cboChsSupplyFactory.ValueMember = "Code";
            this.cboChsSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboChsSupplyFactory_SelectedIndexChanged);
            // 
            // cboProductionArea
            // 
            this.cboProductionArea.DisplayMember = "Name";
            this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionArea.Enabled = false;
            this.cboProductionArea.FormattingEnabled = true;
            this.cboProductionArea.FoucDownContrl = null;
            this.cboProductionArea.FoucEnterContrl = null;
            this.cboProductionArea.FoucLeftContrl = null;
            this.cboProductionArea.FoucRightContrl = null;
            this.cboProductionArea.FoucUpContrl = null;
            this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionArea.Location = new System.Drawing.Point(102, 7);
            this.cboProductionArea.MdcType = 'Z';
            this.cboProductionArea.Name = "cboProductionArea";
            this.cboProductionArea.NodeType = "CD";
            this.cboProductionArea.Size = new System.Drawing.Size(121, 22);
            this.cboProductionArea.TabIndex = 60;
            this.cboProductionArea.ValueMember = "Code";
            this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
            // 
            // cboChsPayWay
            // 
            this.cboChsPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChsPayWay.Enabled = false;
            this.cboChsPayWay.FormattingEnabled = true;
            this.cboChsPayWay.Location = new System.Drawing.Point(102, 68);
            this.cboChsPayWay.Name = "cboChsPayWay";
            this.cboChsPayWay.Size = new System.Drawing.Size(124, 20);
            this.cboChsPayWay.TabIndex = 59;
            this.cboChsPayWay.SelectedIndexChanged += new System.EventHandler(this.cboChsPayWay_SelectedIndexChanged);
            // 
            // chkChsPayWay
            // 
            this.chkChsPayWay.AutoSize = true;
            this.chkChsPayWay.Location = new System.Drawing.Point(26, 72);
            this.chkChsPayWay.Name = "chkChsPayWay";
            this.chkChsPayWay.Size = new System.Drawing.Size(72, 16);
            this.chkChsPayWay.TabIndex = 58;
            this.chkChsPayWay.Text = "付款方式";
            this.chkChsPayWay.UseVisualStyleBackColor = true;
            this.chkChsPayWay.CheckedChanged += new System.EventHandler(this.chkChsPayWay_CheckedChanged);
            // 
            // chkChsScraps
            // 
            this.chkChsScraps.AutoSize = true;
            this.chkChsScraps.Checked = true;
            this.chkChsScraps.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkChsScraps.Location = new System.Drawing.Point(294, 102);
            this.chkChsScraps.Name = "chkChsScraps";
            this.chkChsScraps.Size = new System.Drawing.Size(48, 16);
            this.chkChsScraps.TabIndex = 52;
            this.chkChsScraps.Text = "拆零";
            this.chkChsScraps.ThreeState = true;
            this.chkChsScraps.UseVisualStyleBackColor = true;
            // 
            // txtChsWork
            // 
            this.txtChsWork.Enabled = false;
            this.txtChsWork.FormattingEnabled = true;
            this.txtChsWork.Location = new System.Drawing.Point(372, 70);
            this.txtChsWork.Name = "txtChsWork";
            this.txtChsWork.Size = new System.Drawing.Size(121, 20);
            this.txtChsWork.TabIndex = 51;
            // 
            // chkChsWork
            // 
            this.chkChsWork.AutoSize = true;
            this.chkChsWork.Location = new System.Drawing.Point(294, 70);
            this.chkChsWork.Name = "chkChsWork";
            this.chkChsWork.Size = new System.Drawing.Size(72, 16);
            this.chkChsWork.TabIndex = 49;
            this.chkChsWork.Text = "出售人员";
            this.chkChsWork.UseVisualStyleBackColor = true;
            this.chkChsWork.CheckedChanged += new System.EventHandler(this.chkChsWork_CheckedChanged);
            // 
            // txtChsName
            // 
            this.txtChsName.Enabled = false;
            this.txtChsName.Location = new System.Drawing.Point(372, 36);
            this.txtChsName.Name = "txtChsName";
            this.txtChsName.Size = new System.Drawing.Size(121, 21);
            this.txtChsName.TabIndex = 16;
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(102, 36);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(121, 21);
            this.txtID.TabIndex = 15;
            // 
            // chkID
            // 
            this.chkID.AutoSize = true;
            this.chkID.Location = new System.Drawing.Point(26, 41);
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
            this.chkChsName.Location = new System.Drawing.Point(294, 41);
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
            this.chkChsSupplyFactory.Location = new System.Drawing.Point(294, 9);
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
            this.chkProductionArea.Location = new System.Drawing.Point(26, 9);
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
            this.panel1.Controls.Add(this.tbcFind);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(852, 369);
            this.panel1.TabIndex = 20;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy年MM月dd日";
            this.dtpStart.Enabled = false;
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(120, 12);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(110, 21);
            this.dtpStart.TabIndex = 10;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy年MM月dd日";
            this.dtpEnd.Enabled = false;
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(281, 10);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(110, 21);
            this.dtpEnd.TabIndex = 11;
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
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
            // lblsp
            // 
            this.lblsp.AutoSize = true;
            this.lblsp.Location = new System.Drawing.Point(248, 21);
            this.lblsp.Name = "lblsp";
            this.lblsp.Size = new System.Drawing.Size(17, 12);
            this.lblsp.TabIndex = 9;
            this.lblsp.Text = "至";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.btnExcel);
            this.panel2.Controls.Add(this.btnFind);
            this.panel2.Controls.Add(this.chkSellDate);
            this.panel2.Controls.Add(this.lblsp);
            this.panel2.Controls.Add(this.dtpStart);
            this.panel2.Controls.Add(this.dtpEnd);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(852, 48);
            this.panel2.TabIndex = 21;
            // 
            // chkSellDate
            // 
            this.chkSellDate.AutoSize = true;
            this.chkSellDate.Location = new System.Drawing.Point(32, 17);
            this.chkSellDate.Name = "chkSellDate";
            this.chkSellDate.Size = new System.Drawing.Size(72, 16);
            this.chkSellDate.TabIndex = 12;
            this.chkSellDate.Text = "出售日期";
            this.chkSellDate.UseVisualStyleBackColor = true;
            this.chkSellDate.CheckedChanged += new System.EventHandler(this.chkInPlanDate_CheckedChanged);
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.lblMessage);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 417);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(852, 34);
            this.panel7.TabIndex = 19;
            // 
            // btnExcel
            // 
            this.btnExcel.Enabled = false;
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExcel.Image = global::CalmeVik.GBMMS.Windows.Find.Properties.Resources.excel;
            this.btnExcel.Location = new System.Drawing.Point(570, 4);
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
            this.btnFind.Location = new System.Drawing.Point(469, 4);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(83, 36);
            this.btnFind.TabIndex = 8;
            this.btnFind.Text = "查找";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrint.Image = global::CalmeVik.GBMMS.Windows.Find.Properties.Resources.Printer16;
            this.btnPrint.Location = new System.Drawing.Point(673, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(83, 36);
            this.btnPrint.TabIndex = 15;
            this.btnPrint.Text = "打印票据";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // FindSellFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 451);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel7);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FindSellFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "售药查询";
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tbcFind.ResumeLayout(false);
            this.tbpMdc.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).EndInit();
            this.tbpChsMdc.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvChsMdc)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkScraps;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox txtWork;
        private System.Windows.Forms.TextBox txtBatchNumber;
        private System.Windows.Forms.CheckBox chkBatchNumber;
        private System.Windows.Forms.CheckBox chkWork;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.CheckBox chkBarCode;
        private System.Windows.Forms.CheckBox chkName;
        private System.Windows.Forms.CheckBox chkSupplyFactory;
        private System.Windows.Forms.CheckBox chkProductionFactory;
        private System.Windows.Forms.TabControl tbcFind;
        private System.Windows.Forms.TabPage tbpMdc;
        private System.Windows.Forms.Panel panel4;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvMdc;
        private System.Windows.Forms.TabPage tbpChsMdc;
        private System.Windows.Forms.Panel panel6;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvChsMdc;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox chkChsScraps;
        private System.Windows.Forms.ComboBox txtChsWork;
        private System.Windows.Forms.CheckBox chkChsWork;
        private System.Windows.Forms.TextBox txtChsName;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.CheckBox chkID;
        private System.Windows.Forms.CheckBox chkChsName;
        private System.Windows.Forms.CheckBox chkChsSupplyFactory;
        private System.Windows.Forms.CheckBox chkProductionArea;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.CheckBox chkSellDate;
        private System.Windows.Forms.Label lblsp;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.CheckBox chkPayWay;
        private System.Windows.Forms.ComboBox cboPayWay;
        private System.Windows.Forms.ComboBox cboChsPayWay;
        private System.Windows.Forms.CheckBox chkChsPayWay;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboSupplyFactory;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionFactory;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboChsSupplyFactory;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionArea;
        private System.Windows.Forms.CheckBox chkConpID;
        private System.Windows.Forms.TextBox txtConpID;
        private System.Windows.Forms.TextBox txtConpChsID;
        private System.Windows.Forms.CheckBox chkConpChsID;
        private System.Windows.Forms.Button btnPrint;

    }
}
