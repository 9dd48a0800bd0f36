using CalmeVik.CSharp.Ctrl;
namespace CalmeVik.GBMMS.Windows.InPlan
{
    partial class MdcSupplyFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdcSupplyFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbcMdc = new System.Windows.Forms.TabControl();
            this.tbpMdc = new System.Windows.Forms.TabPage();
            this.tbcSupplyMdc = new System.Windows.Forms.TabControl();
            this.tbpSupplyFactory = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dgveSupplyFactoryMdc = new System.Windows.Forms.DataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.cboSupplyFactory = new System.Windows.Forms.ComboBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.lblContactPerson = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.txtContactPerson = new System.Windows.Forms.TextBox();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbpSupplyMdc = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dgvSupplyMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnToExcel = new System.Windows.Forms.Button();
            this.lblMdcCode = new System.Windows.Forms.Label();
            this.txtMdcCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.btnFindMdc = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpLoginEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpLoginStart = new System.Windows.Forms.DateTimePicker();
            this.chkLoginDate = new System.Windows.Forms.CheckBox();
            this.ckbSupplyFactory = new System.Windows.Forms.CheckBox();
            this.cboSupplyFactoryMdc = new System.Windows.Forms.ComboBox();
            this.tbpMdcChs = new System.Windows.Forms.TabPage();
            this.tbcSupplyMdcChs = new System.Windows.Forms.TabControl();
            this.tbpSupplyMdcChs = new System.Windows.Forms.TabPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this.dgvSupplyMdcChs = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblMsgChs = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnExcel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMdcChsCode = new System.Windows.Forms.TextBox();
            this.btnFindMdcChs = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpLoginEndMdc = new System.Windows.Forms.DateTimePicker();
            this.dtpLoginStartMdc = new System.Windows.Forms.DateTimePicker();
            this.chkLoginDateMdc = new System.Windows.Forms.CheckBox();
            this.chkSupplyFactoryMdcChs = new System.Windows.Forms.CheckBox();
            this.cboSupplyFactoryMdcChs = new System.Windows.Forms.ComboBox();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbcMdc.SuspendLayout();
            this.tbpMdc.SuspendLayout();
            this.tbcSupplyMdc.SuspendLayout();
            this.tbpSupplyFactory.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgveSupplyFactoryMdc)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tbpSupplyMdc.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSupplyMdc)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbpMdcChs.SuspendLayout();
            this.tbcSupplyMdcChs.SuspendLayout();
            this.tbpSupplyMdcChs.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSupplyMdcChs)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // tbcMdc
            // 
            this.tbcMdc.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tbcMdc.Controls.Add(this.tbpMdc);
            this.tbcMdc.Controls.Add(this.tbpMdcChs);
            this.tbcMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMdc.Location = new System.Drawing.Point(0, 0);
            this.tbcMdc.Name = "tbcMdc";
            this.tbcMdc.SelectedIndex = 0;
            this.tbcMdc.Size = new System.Drawing.Size(774, 475);
            this.tbcMdc.TabIndex = 0;
            // 
            // tbpMdc
            // 
            this.tbpMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbpMdc.Controls.Add(this.tbcSupplyMdc);
            this.tbpMdc.Location = new System.Drawing.Point(4, 25);
            this.tbpMdc.Name = "tbpMdc";
            this.tbpMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdc.Size = new System.Drawing.Size(766, 446);
            this.tbpMdc.TabIndex = 0;
            this.tbpMdc.Text = "药品登记";
            this.tbpMdc.UseVisualStyleBackColor = true;
            // 
            // tbcSupplyMdc
            // 
            this.tbcSupplyMdc.Controls.Add(this.tbpSupplyFactory);
            this.tbcSupplyMdc.Controls.Add(this.tbpSupplyMdc);
            this.tbcSupplyMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcSupplyMdc.Location = new System.Drawing.Point(3, 3);
            this.tbcSupplyMdc.Name = "tbcSupplyMdc";
            this.tbcSupplyMdc.SelectedIndex = 0;
            this.tbcSupplyMdc.Size = new System.Drawing.Size(756, 436);
            this.tbcSupplyMdc.TabIndex = 0;
            this.tbcSupplyMdc.SelectedIndexChanged += new System.EventHandler(this.tbcSupplyMdc_SelectedIndexChanged);
            // 
            // tbpSupplyFactory
            // 
            this.tbpSupplyFactory.Controls.Add(this.panel5);
            this.tbpSupplyFactory.Controls.Add(this.panel4);
            this.tbpSupplyFactory.Controls.Add(this.panel2);
            this.tbpSupplyFactory.Location = new System.Drawing.Point(4, 22);
            this.tbpSupplyFactory.Name = "tbpSupplyFactory";
            this.tbpSupplyFactory.Padding = new System.Windows.Forms.Padding(3);
            this.tbpSupplyFactory.Size = new System.Drawing.Size(748, 410);
            this.tbpSupplyFactory.TabIndex = 1;
            this.tbpSupplyFactory.Text = "供应厂商";
            this.tbpSupplyFactory.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.dgveSupplyFactoryMdc);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 148);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(742, 259);
            this.panel5.TabIndex = 15;
            // 
            // dgveSupplyFactoryMdc
            // 
            this.dgveSupplyFactoryMdc.AllowUserToAddRows = false;
            this.dgveSupplyFactoryMdc.AllowUserToDeleteRows = false;
            this.dgveSupplyFactoryMdc.BackgroundColor = System.Drawing.Color.White;
            this.dgveSupplyFactoryMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgveSupplyFactoryMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgveSupplyFactoryMdc.Location = new System.Drawing.Point(0, 0);
            this.dgveSupplyFactoryMdc.MultiSelect = false;
            this.dgveSupplyFactoryMdc.Name = "dgveSupplyFactoryMdc";
            this.dgveSupplyFactoryMdc.ReadOnly = true;
            this.dgveSupplyFactoryMdc.RowTemplate.Height = 23;
            this.dgveSupplyFactoryMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgveSupplyFactoryMdc.Size = new System.Drawing.Size(738, 255);
            this.dgveSupplyFactoryMdc.TabIndex = 6;
            this.dgveSupplyFactoryMdc.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveSupplyFactoryMdc_CellClick);
            this.dgveSupplyFactoryMdc.SelectionChanged += new System.EventHandler(this.dgveSupplyFactoryMdc_SelectionChanged);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.btnSupplyFactory);
            this.panel4.Controls.Add(this.lblSupplyFactory);
            this.panel4.Controls.Add(this.cboSupplyFactory);
            this.panel4.Controls.Add(this.txtMemo);
            this.panel4.Controls.Add(this.lblContactPerson);
            this.panel4.Controls.Add(this.lblMemo);
            this.panel4.Controls.Add(this.txtContactPerson);
            this.panel4.Controls.Add(this.txtTelephone);
            this.panel4.Controls.Add(this.lblTelephone);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 56);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(742, 92);
            this.panel4.TabIndex = 14;
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageKey = "24.ico";
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(198, 17);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 53;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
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
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(13, 28);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 1;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.Location = new System.Drawing.Point(72, 20);
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.Size = new System.Drawing.Size(121, 20);
            this.cboSupplyFactory.TabIndex = 0;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(72, 46);
            this.txtMemo.MaxLength = 100;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtMemo.Size = new System.Drawing.Size(652, 30);
            this.txtMemo.TabIndex = 9;
            // 
            // lblContactPerson
            // 
            this.lblContactPerson.AutoSize = true;
            this.lblContactPerson.Location = new System.Drawing.Point(283, 28);
            this.lblContactPerson.Name = "lblContactPerson";
            this.lblContactPerson.Size = new System.Drawing.Size(41, 12);
            this.lblContactPerson.TabIndex = 2;
            this.lblContactPerson.Text = "联系人";
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Location = new System.Drawing.Point(15, 55);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(29, 12);
            this.lblMemo.TabIndex = 8;
            this.lblMemo.Text = "备注";
            // 
            // txtContactPerson
            // 
            this.txtContactPerson.Location = new System.Drawing.Point(340, 19);
            this.txtContactPerson.MaxLength = 10;
            this.txtContactPerson.Name = "txtContactPerson";
            this.txtContactPerson.Size = new System.Drawing.Size(127, 21);
            this.txtContactPerson.TabIndex = 3;
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new System.Drawing.Point(588, 20);
            this.txtTelephone.MaxLength = 16;
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(136, 21);
            this.txtTelephone.TabIndex = 4;
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.Location = new System.Drawing.Point(529, 28);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(53, 12);
            this.lblTelephone.TabIndex = 5;
            this.lblTelephone.Text = "联系电话";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(742, 53);
            this.panel2.TabIndex = 13;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(31, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(67, 30);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "快速保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(118, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbpSupplyMdc
            // 
            this.tbpSupplyMdc.Controls.Add(this.panel6);
            this.tbpSupplyMdc.Controls.Add(this.panel3);
            this.tbpSupplyMdc.Controls.Add(this.panel1);
            this.tbpSupplyMdc.Location = new System.Drawing.Point(4, 22);
            this.tbpSupplyMdc.Name = "tbpSupplyMdc";
            this.tbpSupplyMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpSupplyMdc.Size = new System.Drawing.Size(748, 411);
            this.tbpSupplyMdc.TabIndex = 0;
            this.tbpSupplyMdc.Text = "供应药品";
            this.tbpSupplyMdc.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.dgvSupplyMdc);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 78);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(742, 303);
            this.panel6.TabIndex = 4;
            // 
            // dgvSupplyMdc
            // 
            this.dgvSupplyMdc.AllowUserToAddRows = false;
            this.dgvSupplyMdc.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Green;
            this.dgvSupplyMdc.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSupplyMdc.BackgroundColor = System.Drawing.Color.White;
            this.dgvSupplyMdc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSupplyMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSupplyMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSupplyMdc.Location = new System.Drawing.Point(0, 0);
            this.dgvSupplyMdc.MultiSelect = false;
            this.dgvSupplyMdc.Name = "dgvSupplyMdc";
            this.dgvSupplyMdc.ReadOnly = true;
            this.dgvSupplyMdc.RowTemplate.Height = 23;
            this.dgvSupplyMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSupplyMdc.Size = new System.Drawing.Size(738, 299);
            this.dgvSupplyMdc.TabIndex = 1;
            this.dgvSupplyMdc.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSupplyMdc_CellClick);
            this.dgvSupplyMdc.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSupplyMdc_CellContentDoubleClick);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.lblMsg);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(3, 381);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(742, 27);
            this.panel3.TabIndex = 3;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Navy;
            this.lblMsg.Location = new System.Drawing.Point(184, 5);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(12, 12);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "0";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnToExcel);
            this.panel1.Controls.Add(this.lblMdcCode);
            this.panel1.Controls.Add(this.txtMdcCode);
            this.panel1.Controls.Add(this.btnFindMdc);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.dtpLoginEnd);
            this.panel1.Controls.Add(this.dtpLoginStart);
            this.panel1.Controls.Add(this.chkLoginDate);
            this.panel1.Controls.Add(this.ckbSupplyFactory);
            this.panel1.Controls.Add(this.cboSupplyFactoryMdc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(742, 75);
            this.panel1.TabIndex = 2;
            // 
            // btnToExcel
            // 
            this.btnToExcel.Location = new System.Drawing.Point(589, 41);
            this.btnToExcel.Name = "btnToExcel";
            this.btnToExcel.Size = new System.Drawing.Size(75, 25);
            this.btnToExcel.TabIndex = 11;
            this.btnToExcel.Text = "导出";
            this.btnToExcel.UseVisualStyleBackColor = true;
            this.btnToExcel.Click += new System.EventHandler(this.btnToExcel_Click);
            // 
            // lblMdcCode
            // 
            this.lblMdcCode.AutoSize = true;
            this.lblMdcCode.Location = new System.Drawing.Point(237, 49);
            this.lblMdcCode.Name = "lblMdcCode";
            this.lblMdcCode.Size = new System.Drawing.Size(41, 12);
            this.lblMdcCode.TabIndex = 10;
            this.lblMdcCode.Text = "拼音码";
            // 
            // txtMdcCode
            // 
            this.txtMdcCode.FoucDownContrl = null;
            this.txtMdcCode.FoucEnterContrl = null;
            this.txtMdcCode.FoucLeftContrl = null;
            this.txtMdcCode.FoucRightContrl = null;
            this.txtMdcCode.FoucUpContrl = null;
            this.txtMdcCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMdcCode.Location = new System.Drawing.Point(284, 42);
            this.txtMdcCode.Name = "txtMdcCode";
            this.txtMdcCode.Size = new System.Drawing.Size(76, 21);
            this.txtMdcCode.TabIndex = 9;
            this.txtMdcCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMdcCode_KeyDown);
            // 
            // btnFindMdc
            // 
            this.btnFindMdc.Location = new System.Drawing.Point(457, 41);
            this.btnFindMdc.Name = "btnFindMdc";
            this.btnFindMdc.Size = new System.Drawing.Size(75, 25);
            this.btnFindMdc.TabIndex = 7;
            this.btnFindMdc.Text = "查找";
            this.btnFindMdc.UseVisualStyleBackColor = true;
            this.btnFindMdc.Click += new System.EventHandler(this.btnFindMdc_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(216, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "至";
            // 
            // dtpLoginEnd
            // 
            this.dtpLoginEnd.CustomFormat = "yyyy年MM月dd日";
            this.dtpLoginEnd.Enabled = false;
            this.dtpLoginEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLoginEnd.Location = new System.Drawing.Point(239, 13);
            this.dtpLoginEnd.Name = "dtpLoginEnd";
            this.dtpLoginEnd.Size = new System.Drawing.Size(122, 21);
            this.dtpLoginEnd.TabIndex = 4;
            // 
            // dtpLoginStart
            // 
            this.dtpLoginStart.CustomFormat = "yyyy年MM月dd日";
            this.dtpLoginStart.Enabled = false;
            this.dtpLoginStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLoginStart.Location = new System.Drawing.Point(89, 13);
            this.dtpLoginStart.Name = "dtpLoginStart";
            this.dtpLoginStart.Size = new System.Drawing.Size(121, 21);
            this.dtpLoginStart.TabIndex = 3;
            // 
            // chkLoginDate
            // 
            this.chkLoginDate.AutoSize = true;
            this.chkLoginDate.Location = new System.Drawing.Point(11, 16);
            this.chkLoginDate.Name = "chkLoginDate";
            this.chkLoginDate.Size = new System.Drawing.Size(72, 16);
            this.chkLoginDate.TabIndex = 2;
            this.chkLoginDate.Text = "登记日期";
            this.chkLoginDate.UseVisualStyleBackColor = true;
            this.chkLoginDate.CheckedChanged += new System.EventHandler(this.chkLoginDate_CheckedChanged);
            // 
            // ckbSupplyFactory
            // 
            this.ckbSupplyFactory.AutoSize = true;
            this.ckbSupplyFactory.Location = new System.Drawing.Point(11, 45);
            this.ckbSupplyFactory.Name = "ckbSupplyFactory";
            this.ckbSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.ckbSupplyFactory.TabIndex = 1;
            this.ckbSupplyFactory.Text = "供应厂商";
            this.ckbSupplyFactory.UseVisualStyleBackColor = true;
            this.ckbSupplyFactory.CheckedChanged += new System.EventHandler(this.ckbSupplyFactory_CheckedChanged);
            // 
            // cboSupplyFactoryMdc
            // 
            this.cboSupplyFactoryMdc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupplyFactoryMdc.Enabled = false;
            this.cboSupplyFactoryMdc.FormattingEnabled = true;
            this.cboSupplyFactoryMdc.Location = new System.Drawing.Point(89, 41);
            this.cboSupplyFactoryMdc.Name = "cboSupplyFactoryMdc";
            this.cboSupplyFactoryMdc.Size = new System.Drawing.Size(121, 20);
            this.cboSupplyFactoryMdc.TabIndex = 0;
            this.cboSupplyFactoryMdc.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactoryMdc_SelectedIndexChanged);
            // 
            // tbpMdcChs
            // 
            this.tbpMdcChs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbpMdcChs.Controls.Add(this.tbcSupplyMdcChs);
            this.tbpMdcChs.Location = new System.Drawing.Point(4, 25);
            this.tbpMdcChs.Name = "tbpMdcChs";
            this.tbpMdcChs.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdcChs.Size = new System.Drawing.Size(766, 446);
            this.tbpMdcChs.TabIndex = 1;
            this.tbpMdcChs.Text = "中药登记";
            this.tbpMdcChs.UseVisualStyleBackColor = true;
            // 
            // tbcSupplyMdcChs
            // 
            this.tbcSupplyMdcChs.Controls.Add(this.tbpSupplyMdcChs);
            this.tbcSupplyMdcChs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcSupplyMdcChs.Location = new System.Drawing.Point(3, 3);
            this.tbcSupplyMdcChs.Name = "tbcSupplyMdcChs";
            this.tbcSupplyMdcChs.SelectedIndex = 0;
            this.tbcSupplyMdcChs.Size = new System.Drawing.Size(756, 437);
            this.tbcSupplyMdcChs.TabIndex = 0;
            this.tbcSupplyMdcChs.SelectedIndexChanged += new System.EventHandler(this.tbcSupplyMdcChs_SelectedIndexChanged);
            // 
            // tbpSupplyMdcChs
            // 
            this.tbpSupplyMdcChs.Controls.Add(this.panel9);
            this.tbpSupplyMdcChs.Controls.Add(this.panel7);
            this.tbpSupplyMdcChs.Controls.Add(this.panel8);
            this.tbpSupplyMdcChs.Location = new System.Drawing.Point(4, 22);
            this.tbpSupplyMdcChs.Name = "tbpSupplyMdcChs";
            this.tbpSupplyMdcChs.Padding = new System.Windows.Forms.Padding(3);
            this.tbpSupplyMdcChs.Size = new System.Drawing.Size(748, 411);
            this.tbpSupplyMdcChs.TabIndex = 1;
            this.tbpSupplyMdcChs.Text = "供应中药";
            this.tbpSupplyMdcChs.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel9.Controls.Add(this.dgvSupplyMdcChs);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(3, 78);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(742, 303);
            this.panel9.TabIndex = 7;
            // 
            // dgvSupplyMdcChs
            // 
            this.dgvSupplyMdcChs.AllowUserToAddRows = false;
            this.dgvSupplyMdcChs.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Green;
            this.dgvSupplyMdcChs.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSupplyMdcChs.BackgroundColor = System.Drawing.Color.White;
            this.dgvSupplyMdcChs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSupplyMdcChs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSupplyMdcChs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSupplyMdcChs.Location = new System.Drawing.Point(0, 0);
            this.dgvSupplyMdcChs.MultiSelect = false;
            this.dgvSupplyMdcChs.Name = "dgvSupplyMdcChs";
            this.dgvSupplyMdcChs.ReadOnly = true;
            this.dgvSupplyMdcChs.RowTemplate.Height = 23;
            this.dgvSupplyMdcChs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSupplyMdcChs.Size = new System.Drawing.Size(738, 299);
            this.dgvSupplyMdcChs.TabIndex = 4;
            this.dgvSupplyMdcChs.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSupplyMdcChs_CellClick);
            this.dgvSupplyMdcChs.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSupplyMdcChs_CellContentDoubleClick);
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.lblMsgChs);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(3, 381);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(742, 27);
            this.panel7.TabIndex = 6;
            // 
            // lblMsgChs
            // 
            this.lblMsgChs.AutoSize = true;
            this.lblMsgChs.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsgChs.ForeColor = System.Drawing.Color.Navy;
            this.lblMsgChs.Location = new System.Drawing.Point(184, 5);
            this.lblMsgChs.Name = "lblMsgChs";
            this.lblMsgChs.Size = new System.Drawing.Size(12, 12);
            this.lblMsgChs.TabIndex = 0;
            this.lblMsgChs.Text = "0";
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel8.Controls.Add(this.btnExcel);
            this.panel8.Controls.Add(this.label2);
            this.panel8.Controls.Add(this.txtMdcChsCode);
            this.panel8.Controls.Add(this.btnFindMdcChs);
            this.panel8.Controls.Add(this.label3);
            this.panel8.Controls.Add(this.dtpLoginEndMdc);
            this.panel8.Controls.Add(this.dtpLoginStartMdc);
            this.panel8.Controls.Add(this.chkLoginDateMdc);
            this.panel8.Controls.Add(this.chkSupplyFactoryMdcChs);
            this.panel8.Controls.Add(this.cboSupplyFactoryMdcChs);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(3, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(742, 75);
            this.panel8.TabIndex = 5;
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(606, 41);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(75, 25);
            this.btnExcel.TabIndex = 11;
            this.btnExcel.Text = "导出";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(237, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "拼音码";
            // 
            // txtMdcChsCode
            // 
            this.txtMdcChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMdcChsCode.Location = new System.Drawing.Point(284, 42);
            this.txtMdcChsCode.Name = "txtMdcChsCode";
            this.txtMdcChsCode.Size = new System.Drawing.Size(76, 21);
            this.txtMdcChsCode.TabIndex = 9;
            this.txtMdcChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMdcChsCode_KeyDown);
            // 
            // btnFindMdcChs
            // 
            this.btnFindMdcChs.Location = new System.Drawing.Point(457, 41);
            this.btnFindMdcChs.Name = "btnFindMdcChs";
            this.btnFindMdcChs.Size = new System.Drawing.Size(75, 25);
            this.btnFindMdcChs.TabIndex = 7;
            this.btnFindMdcChs.Text = "查找";
            this.btnFindMdcChs.UseVisualStyleBackColor = true;
            this.btnFindMdcChs.Click += new System.EventHandler(this.btnFindMdcChs_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(216, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "至";
            // 
            // dtpLoginEndMdc
            // 
            this.dtpLoginEndMdc.CustomFormat = "yyyy年MM月dd日";
            this.dtpLoginEndMdc.Enabled = false;
            this.dtpLoginEndMdc.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLoginEndMdc.Location = new System.Drawing.Point(239, 13);
            this.dtpLoginEndMdc.Name = "dtpLoginEndMdc";
            this.dtpLoginEndMdc.Size = new System.Drawing.Size(122, 21);
            this.dtpLoginEndMdc.TabIndex = 4;
            // 
            // dtpLoginStartMdc
            // 
            this.dtpLoginStartMdc.CustomFormat = "yyyy年MM月dd日";
            this.dtpLoginStartMdc.Enabled = false;
            this.dtpLoginStartMdc.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLoginStartMdc.Location = new System.Drawing.Point(89, 13);
            this.dtpLoginStartMdc.Name = "dtpLoginStartMdc";
            this.dtpLoginStartMdc.Size = new System.Drawing.Size(121, 21);
            this.dtpLoginStartMdc.TabIndex = 3;
            // 
            // chkLoginDateMdc
            // 
            this.chkLoginDateMdc.AutoSize = true;
            this.chkLoginDateMdc.Location = new System.Drawing.Point(11, 16);
            this.chkLoginDateMdc.Name = "chkLoginDateMdc";
            this.chkLoginDateMdc.Size = new System.Drawing.Size(72, 16);
            this.chkLoginDateMdc.TabIndex = 2;
            this.chkLoginDateMdc.Text = "登记日期";
            this.chkLoginDateMdc.UseVisualStyleBackColor = true;
            this.chkLoginDateMdc.CheckedChanged += new System.EventHandler(this.chkLoginDateMdc_CheckedChanged);
            // 
            // chkSupplyFactoryMdcChs
            // 
            this.chkSupplyFactoryMdcChs.AutoSize = true;
            this.chkSupplyFactoryMdcChs.Location = new System.Drawing.Point(11, 45);
            this.chkSupplyFactoryMdcChs.Name = "chkSupplyFactoryMdcChs";
            this.chkSupplyFactoryMdcChs.Size = new System.Drawing.Size(72, 16);
            this.chkSupplyFactoryMdcChs.TabIndex = 1;
            this.chkSupplyFactoryMdcChs.Text = "供应厂商";
            this.chkSupplyFactoryMdcChs.UseVisualStyleBackColor = true;
            this.chkSupplyFactoryMdcChs.CheckedChanged += new System.EventHandler(this.chkSupplyFactoryMdcChs_CheckedChanged);
            // 
            // cboSupplyFactoryMdcChs
            // 
            this.cboSupplyFactoryMdcChs.Enabled = false;
            this.cboSupplyFactoryMdcChs.FormattingEnabled = true;
            this.cboSupplyFactoryMdcChs.Location = new System.Drawing.Point(89, 41);
            this.cboSupplyFactoryMdcChs.Name = "cboSupplyFactoryMdcChs";
            this.cboSupplyFactoryMdcChs.Size = new System.Drawing.Size(121, 20);
            this.cboSupplyFactoryMdcChs.TabIndex = 0;
            this.cboSupplyFactoryMdcChs.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactoryMdcChs_SelectedIndexChanged);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // MdcSupplyFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 475);
            this.Controls.Add(this.tbcMdc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MdcSupplyFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "供应登记";
            this.Load += new System.EventHandler(this.MdcSupplyFrm_Load);
            this.Shown += new System.EventHandler(this.MdcSupplyFrm_Shown);
            this.tbcMdc.ResumeLayout(false);
            this.tbpMdc.ResumeLayout(false);
            this.tbcSupplyMdc.ResumeLayout(false);
            this.tbpSupplyFactory.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgveSupplyFactoryMdc)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tbpSupplyMdc.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSupplyMdc)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tbpMdcChs.ResumeLayout(false);
            this.tbcSupplyMdcChs.ResumeLayout(false);
            this.tbpSupplyMdcChs.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSupplyMdcChs)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbcMdc;
        private System.Windows.Forms.TabPage tbpMdc;
        private System.Windows.Forms.TabPage tbpMdcChs;
        private System.Windows.Forms.TabControl tbcSupplyMdc;
        private System.Windows.Forms.TabPage tbpSupplyMdc;
        private System.Windows.Forms.TabPage tbpSupplyFactory;
        private System.Windows.Forms.ComboBox cboSupplyFactory;
        private System.Windows.Forms.ComboBox cboSupplyFactoryMdc;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.DataGridView dgveSupplyFactoryMdc;
        private System.Windows.Forms.Label lblTelephone;
        private System.Windows.Forms.TextBox txtTelephone;
        private System.Windows.Forms.TextBox txtContactPerson;
        private System.Windows.Forms.Label lblContactPerson;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox ckbSupplyFactory;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvSupplyMdc;
        private System.Windows.Forms.CheckBox chkLoginDate;
        private System.Windows.Forms.DateTimePicker dtpLoginEnd;
        private System.Windows.Forms.DateTimePicker dtpLoginStart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnFindMdc;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtMdcCode;
        private System.Windows.Forms.Label lblMdcCode;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Button btnSupplyFactory;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.TabControl tbcSupplyMdcChs;
        private System.Windows.Forms.TabPage tbpSupplyMdcChs;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lblMsgChs;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvSupplyMdcChs;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMdcChsCode;
        private System.Windows.Forms.Button btnFindMdcChs;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpLoginEndMdc;
        private System.Windows.Forms.DateTimePicker dtpLoginStartMdc;
        private System.Windows.Forms.CheckBox chkLoginDateMdc;
        private System.Windows.Forms.CheckBox chkSupplyFactoryMdcChs;
        private System.Windows.Forms.ComboBox cboSupplyFactoryMdcChs;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Button btnToExcel;
        private System.Windows.Forms.Button btnExcel;
    }
}
