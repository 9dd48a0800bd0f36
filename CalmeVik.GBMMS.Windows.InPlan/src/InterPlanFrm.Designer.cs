namespace CalmeVik.GBMMS.Windows.InPlan
{
    public partial class InterPlanFrm
    {
        //释资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        //// <summary>
        //// 必需的设计器变量。
        //// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterPlanFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tvwMedicine = new System.Windows.Forms.TreeView();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.tbcMedicine = new System.Windows.Forms.TabControl();
            this.tabMdcPage = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgveInterPlan = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tabChsMdcPage = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tvwChsMedicine = new System.Windows.Forms.TreeView();
            this.dgveInterChsPlan = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSupply = new System.Windows.Forms.Button();
            this.imgButton = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnAutoPlan = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlStatue = new System.Windows.Forms.Panel();
            this.pnlMdc = new System.Windows.Forms.Panel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.cmsInterPlan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.munItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.munItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.munItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInPrice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.nmuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSysAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.munItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.tbcMedicine.SuspendLayout();
            this.tabMdcPage.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgveInterPlan)).BeginInit();
            this.tabChsMdcPage.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgveInterChsPlan)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlStatue.SuspendLayout();
            this.pnlMdc.SuspendLayout();
            this.cmsInterPlan.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvwMedicine
            // 
            this.tvwMedicine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwMedicine.ImageIndex = 0;
            this.tvwMedicine.ImageList = this.imlTreeNode;
            this.tvwMedicine.Location = new System.Drawing.Point(0, 0);
            this.tvwMedicine.Name = "tvwMedicine";
            this.tvwMedicine.SelectedImageIndex = 0;
            this.tvwMedicine.Size = new System.Drawing.Size(109, 216);
            this.tvwMedicine.TabIndex = 2;
            this.tvwMedicine.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwMedicine_AfterSelect);
            // 
            // imlTreeNode
            // 
           
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
           
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
            this.imlTreeNode.Images.SetKeyName(1, "Ruler.ico");
            this.imlTreeNode.Images.SetKeyName(2, "Design.ico");
            this.imlTreeNode.Images.SetKeyName(3, "MISC1100.ICO");
            this.imlTreeNode.Images.SetKeyName(4, "MISC1102.ICO");
            this.imlTreeNode.Images.SetKeyName(5, "MARIJUAN.ICO");
            this.imlTreeNode.Images.SetKeyName(6, "ruler.ico");
            this.imlTreeNode.Images.SetKeyName(7, "24.ico");
            this.imlTreeNode.Images.SetKeyName(8, "Capsule.ico");
            this.imlTreeNode.Images.SetKeyName(9, "POINT04.ICO");
            this.imlTreeNode.Images.SetKeyName(10, "Acorn.ico");
            this.imlTreeNode.Images.SetKeyName(11, "MONEY.ICO");
            this.imlTreeNode.Images.SetKeyName(12, "arrow last.ico");
            this.imlTreeNode.Images.SetKeyName(13, "orange_jam.ico");
            // 
            // tbcMedicine
            // 
            this.tbcMedicine.Controls.Add(this.tabMdcPage);
            this.tbcMedicine.Controls.Add(this.tabChsMdcPage);
            this.tbcMedicine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMedicine.ImageList = this.imlTreeNode;
            this.tbcMedicine.Location = new System.Drawing.Point(0, 0);
            this.tbcMedicine.Name = "tbcMedicine";
            this.tbcMedicine.SelectedIndex = 0;
            this.tbcMedicine.Size = new System.Drawing.Size(671, 249);
            this.tbcMedicine.TabIndex = 12;
            this.tbcMedicine.SelectedIndexChanged += new System.EventHandler(this.tbcMedicine_SelectedIndexChanged);
            // 
            // tabMdcPage
            // 
            this.tabMdcPage.Controls.Add(this.splitContainer1);
            this.tabMdcPage.ImageIndex = 13;
            this.tabMdcPage.Location = new System.Drawing.Point(4, 23);
            this.tabMdcPage.Name = "tabMdcPage";
            this.tabMdcPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabMdcPage.Size = new System.Drawing.Size(663, 222);
            this.tabMdcPage.TabIndex = 0;
            this.tabMdcPage.Text = "药品";
            this.tabMdcPage.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvwMedicine);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgveInterPlan);
            this.splitContainer1.Size = new System.Drawing.Size(657, 216);
            this.splitContainer1.SplitterDistance = 109;
            this.splitContainer1.TabIndex = 4;
            // 
            // dgveInterPlan
            // 
            this.dgveInterPlan.AllowUserToAddRows = false;
            this.dgveInterPlan.AllowUserToDeleteRows = false;
            this.dgveInterPlan.AllowUserToResizeColumns = false;
            this.dgveInterPlan.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Green;
            this.dgveInterPlan.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgveInterPlan.BackgroundColor = System.Drawing.Color.White;
            this.dgveInterPlan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgveInterPlan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgveInterPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgveInterPlan.Location = new System.Drawing.Point(0, 0);
            this.dgveInterPlan.MultiSelect = false;
            this.dgveInterPlan.Name = "dgveInterPlan";
            this.dgveInterPlan.ReadOnly = true;
            this.dgveInterPlan.RowTemplate.Height = 23;
            this.dgveInterPlan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgveInterPlan.Size = new System.Drawing.Size(544, 216);
            this.dgveInterPlan.TabIndex = 3;
            this.dgveInterPlan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgveInterPlan_MouseDown);
            this.dgveInterPlan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgveInterPlan_KeyDown);
            this.dgveInterPlan.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveInterPlan_CellClick);
            this.dgveInterPlan.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveInterPlan_CellDoubleClick);
            // 
            // tabChsMdcPage
            // 
            this.tabChsMdcPage.Controls.Add(this.splitContainer2);
            this.tabChsMdcPage.ImageIndex = 10;
            this.tabChsMdcPage.Location = new System.Drawing.Point(4, 23);
            this.tabChsMdcPage.Name = "tabChsMdcPage";
            this.tabChsMdcPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabChsMdcPage.Size = new System.Drawing.Size(663, 222);
            this.tabChsMdcPage.TabIndex = 1;
            this.tabChsMdcPage.Text = "中药";
            this.tabChsMdcPage.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tvwChsMedicine);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dgveInterChsPlan);
            this.splitContainer2.Size = new System.Drawing.Size(657, 216);
            this.splitContainer2.SplitterDistance = 110;
            this.splitContainer2.TabIndex = 5;
            // 
            // tvwChsMedicine
            // 
            this.tvwChsMedicine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwChsMedicine.ImageIndex = 0;
            this.tvwChsMedicine.ImageList = this.imlTreeNode;
            this.tvwChsMedicine.Location = new System.Drawing.Point(0, 0);
            this.tvwChsMedicine.Name = "tvwChsMedicine";
            this.tvwChsMedicine.SelectedImageIndex = 0;
            this.tvwChsMedicine.Size = new System.Drawing.Size(110, 216);
            this.tvwChsMedicine.TabIndex = 4;
            this.tvwChsMedicine.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwChsMedicine_AfterSelect);
            // 
            // dgveInterChsPlan
            // 
            this.dgveInterChsPlan.AllowUserToAddRows = false;
            this.dgveInterChsPlan.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Green;
            this.dgveInterChsPlan.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgveInterChsPlan.BackgroundColor = System.Drawing.Color.White;
            this.dgveInterChsPlan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgveInterChsPlan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgveInterChsPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgveInterChsPlan.Location = new System.Drawing.Point(0, 0);
            this.dgveInterChsPlan.MultiSelect = false;
            this.dgveInterChsPlan.Name = "dgveInterChsPlan";
            this.dgveInterChsPlan.ReadOnly = true;
            this.dgveInterChsPlan.RowTemplate.Height = 23;
            this.dgveInterChsPlan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgveInterChsPlan.Size = new System.Drawing.Size(543, 216);
            this.dgveInterChsPlan.TabIndex = 0;
            this.dgveInterChsPlan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgveInterChsPlan_MouseDown);
            this.dgveInterChsPlan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgveInterChsPlan_KeyDown);
            this.dgveInterChsPlan.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveInterChsPlan_CellDoubleClick);
            this.dgveInterChsPlan.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveInterChsPlan_CellClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSupply);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.btnFind);
            this.panel1.Controls.Add(this.btnExcel);
            this.panel1.Controls.Add(this.btnReport);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnAutoPlan);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(675, 93);
            this.panel1.TabIndex = 13;
            // 
            // btnSupply
            // 
            this.btnSupply.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupply.ImageIndex = 4;
            this.btnSupply.ImageList = this.imgButton;
            this.btnSupply.Location = new System.Drawing.Point(424, 3);
            this.btnSupply.Name = "btnSupply";
            this.btnSupply.Size = new System.Drawing.Size(75, 45);
            this.btnSupply.TabIndex = 19;
            this.btnSupply.Text = "供应登记";
            this.btnSupply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSupply.UseVisualStyleBackColor = true;
            this.btnSupply.Click += new System.EventHandler(this.btnSupply_Click);
            // 
            // imgButton
            // 
           
            this.imgButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButton.ImageStream")));
           
            this.imgButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imgButton.Images.SetKeyName(0, "SysInPlan.ico");
            this.imgButton.Images.SetKeyName(1, "Clear.ico");
            this.imgButton.Images.SetKeyName(2, "Report-Bound.ico");
            this.imgButton.Images.SetKeyName(3, "ToExcel.ico");
            this.imgButton.Images.SetKeyName(4, "MdcSurply.ICO");
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnSupplyFactory);
            this.panel3.Controls.Add(this.cboSupplyFactory);
            this.panel3.Controls.Add(this.lblSupplyFactory);
            this.panel3.Controls.Add(this.txtChsCode);
            this.panel3.Controls.Add(this.lblChsCode);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 54);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(675, 39);
            this.panel3.TabIndex = 17;
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucEnterContrl = null;
            this.cboSupplyFactory.Location = new System.Drawing.Point(350, 10);
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.Size = new System.Drawing.Size(114, 20);
            this.cboSupplyFactory.TabIndex = 76;
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(291, 15);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 13;
            this.lblSupplyFactory.Text = "供应厂商";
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
            this.txtChsCode.Location = new System.Drawing.Point(133, 9);
            this.txtChsCode.MaxLength = 25;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(109, 21);
            this.txtChsCode.TabIndex = 11;
            this.txtChsCode.TextChanged += new System.EventHandler(this.txtChsCode_TextChanged);
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChsCode.ForeColor = System.Drawing.Color.Navy;
            this.lblChsCode.Location = new System.Drawing.Point(44, 19);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(83, 12);
            this.lblChsCode.TabIndex = 12;
            this.lblChsCode.Text = "录入拼音码：";
            // 
            // btnFind
            // 
            this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
           
            this.btnFind.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.Find;
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFind.Location = new System.Drawing.Point(343, 3);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 45);
            this.btnFind.TabIndex = 16;
            this.btnFind.Text = "搜索";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExcel.ImageIndex = 3;
            this.btnExcel.ImageList = this.imgButton;
            this.btnExcel.Location = new System.Drawing.Point(262, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(75, 45);
            this.btnExcel.TabIndex = 15;
            this.btnExcel.Text = "导出";
            this.btnExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExcel.UseCompatibleTextRendering = true;
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnReport
            // 
            this.btnReport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnReport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReport.ImageIndex = 2;
            this.btnReport.ImageList = this.imgButton;
            this.btnReport.Location = new System.Drawing.Point(181, 3);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(75, 45);
            this.btnReport.TabIndex = 14;
            this.btnReport.Text = "报表";
            this.btnReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReport.UseCompatibleTextRendering = true;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClear.ImageIndex = 1;
            this.btnClear.ImageList = this.imgButton;
            this.btnClear.Location = new System.Drawing.Point(12, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 45);
            this.btnClear.TabIndex = 13;
            this.btnClear.Text = "清空";
            this.btnClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClear.UseCompatibleTextRendering = true;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnAutoPlan
            // 
            this.btnAutoPlan.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAutoPlan.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoPlan.Image")));
            this.btnAutoPlan.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAutoPlan.Location = new System.Drawing.Point(93, 3);
            this.btnAutoPlan.Name = "btnAutoPlan";
            this.btnAutoPlan.Size = new System.Drawing.Size(75, 45);
            this.btnAutoPlan.TabIndex = 1;
            this.btnAutoPlan.Text = "系统采购";
            this.btnAutoPlan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAutoPlan.UseCompatibleTextRendering = true;
            this.btnAutoPlan.UseVisualStyleBackColor = true;
            this.btnAutoPlan.Click += new System.EventHandler(this.btnAutoPlan_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlStatue);
            this.panel2.Controls.Add(this.pnlMdc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 93);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(675, 282);
            this.panel2.TabIndex = 14;
            // 
            // pnlStatue
            // 
            this.pnlStatue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlStatue.Controls.Add(this.tbcMedicine);
            this.pnlStatue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStatue.Location = new System.Drawing.Point(0, 0);
            this.pnlStatue.Name = "pnlStatue";
            this.pnlStatue.Size = new System.Drawing.Size(675, 253);
            this.pnlStatue.TabIndex = 14;
            // 
            // pnlMdc
            // 
            this.pnlMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMdc.Controls.Add(this.lblMsg);
            this.pnlMdc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMdc.Location = new System.Drawing.Point(0, 253);
            this.pnlMdc.Name = "pnlMdc";
            this.pnlMdc.Size = new System.Drawing.Size(675, 29);
            this.pnlMdc.TabIndex = 13;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Navy;
            this.lblMsg.Location = new System.Drawing.Point(168, 8);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(31, 12);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "记录";
            // 
            // cmsInterPlan
            // 
            this.cmsInterPlan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.munItemAdd,
            this.munItemEdit,
            this.munItemDelete,
            this.toolStripMenuItem1,
            this.mnuInPrice,
            this.toolStripMenuItem3,
            this.nmuFind,
            this.toolStripMenuItem2,
            this.mnuClearAll,
            this.mnuSysAuto,
            this.mnuExcel,
            this.munItemRefresh,
            this.toolStripMenuItem4});
            this.cmsInterPlan.Name = "cmsInterPlan";
            this.cmsInterPlan.Size = new System.Drawing.Size(137, 226);
            // 
            // munItemAdd
            // 
           
            this.munItemAdd.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.FORMATDO;
            this.munItemAdd.Name = "munItemAdd";
            this.munItemAdd.ShortcutKeyDisplayString = "Insert";
            this.munItemAdd.Size = new System.Drawing.Size(136, 22);
            this.munItemAdd.Text = "添加";
            this.munItemAdd.Click += new System.EventHandler(this.munItemAdd_Click);
            // 
            // munItemEdit
            // 
          
            this.munItemEdit.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.FORMATED;
            this.munItemEdit.Name = "munItemEdit";
            this.munItemEdit.ShortcutKeyDisplayString = "Home";
            this.munItemEdit.Size = new System.Drawing.Size(136, 22);
            this.munItemEdit.Text = "修改";
            this.munItemEdit.Click += new System.EventHandler(this.munItemEdit_Click);
            // 
            // munItemDelete
            // 
           
            this.munItemDelete.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.Delete1;
            this.munItemDelete.Name = "munItemDelete";
            this.munItemDelete.ShortcutKeyDisplayString = "Delete";
            this.munItemDelete.Size = new System.Drawing.Size(136, 22);
            this.munItemDelete.Text = "删除";
            this.munItemDelete.Click += new System.EventHandler(this.munItemDelete_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // mnuInPrice
            // 
            this.mnuInPrice.Name = "mnuInPrice";
            this.mnuInPrice.Size = new System.Drawing.Size(136, 22);
            this.mnuInPrice.Text = "价格分析";
            this.mnuInPrice.Click += new System.EventHandler(this.mnuInPrice_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(133, 6);
            // 
            // nmuFind
            // 
          
            this.nmuFind.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.Find;
            this.nmuFind.Name = "nmuFind";
            this.nmuFind.Size = new System.Drawing.Size(136, 22);
            this.nmuFind.Text = "搜索...";
            this.nmuFind.Click += new System.EventHandler(this.nmuFind_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // mnuClearAll
            // 
           
            this.mnuClearAll.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.Clear;
            this.mnuClearAll.Name = "mnuClearAll";
            this.mnuClearAll.Size = new System.Drawing.Size(136, 22);
            this.mnuClearAll.Text = "全部清空";
            this.mnuClearAll.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // mnuSysAuto
            // 
            
            this.mnuSysAuto.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.SySPlan;
            this.mnuSysAuto.Name = "mnuSysAuto";
            this.mnuSysAuto.Size = new System.Drawing.Size(136, 22);
            this.mnuSysAuto.Text = "系统进货";
            this.mnuSysAuto.Click += new System.EventHandler(this.btnAutoPlan_Click);
            // 
            // mnuExcel
            // 
            
            this.mnuExcel.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources._02586;
            this.mnuExcel.Name = "mnuExcel";
            this.mnuExcel.Size = new System.Drawing.Size(136, 22);
            this.mnuExcel.Text = "导出到Excel";
            this.mnuExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // munItemRefresh
            // 
            this.munItemRefresh.Image = global::CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.refresh;
            this.munItemRefresh.Name = "munItemRefresh";
            this.munItemRefresh.Size = new System.Drawing.Size(136, 22);
            this.munItemRefresh.Text = "刷新";
            this.munItemRefresh.Click += new System.EventHandler(this.munItemRefresh_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(133, 6);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.Enabled = false;
            this.btnSupplyFactory.Location = new System.Drawing.Point(480, 9);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(105, 22);
            this.btnSupplyFactory.TabIndex = 78;
            this.btnSupplyFactory.Text = "供应厂商详细信息";
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // InterPlanFrm
            // 
           
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 375);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InterPlanFrm";
            this.Text = "采购计划";
            this.Shown += new System.EventHandler(this.InterPlanFrm_Shown);
            this.Load += new System.EventHandler(this.InterPlanFrm_Load);
            this.tbcMedicine.ResumeLayout(false);
            this.tabMdcPage.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgveInterPlan)).EndInit();
            this.tabChsMdcPage.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgveInterChsPlan)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlStatue.ResumeLayout(false);
            this.pnlMdc.ResumeLayout(false);
            this.pnlMdc.PerformLayout();
            this.cmsInterPlan.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnAutoPlan;
        private System.Windows.Forms.TreeView tvwMedicine;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.TabControl tbcMedicine;
        private System.Windows.Forms.TabPage tabMdcPage;
        private System.Windows.Forms.TabPage tabChsMdcPage;
        private System.Windows.Forms.TreeView tvwChsMedicine;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgveInterPlan;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblChsCode;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtChsCode;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ContextMenuStrip cmsInterPlan;
        private System.Windows.Forms.ToolStripMenuItem munItemAdd;
        private System.Windows.Forms.ToolStripMenuItem munItemEdit;
        private System.Windows.Forms.ToolStripMenuItem munItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem munItemRefresh;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Button btnExcel;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgveInterChsPlan;
        private System.Windows.Forms.ImageList imgButton;
        private System.Windows.Forms.Panel pnlStatue;
        private System.Windows.Forms.Panel pnlMdc;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuExcel;
        private System.Windows.Forms.ToolStripMenuItem mnuClearAll;
        private System.Windows.Forms.ToolStripMenuItem mnuSysAuto;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem nmuFind;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblSupplyFactory;
        private CalmeVik.GBMMS.Ctrl.Combox cboSupplyFactory;
        private System.Windows.Forms.Button btnSupply;
        private System.Windows.Forms.ToolStripMenuItem mnuInPrice;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.Button btnSupplyFactory;
    }
}
