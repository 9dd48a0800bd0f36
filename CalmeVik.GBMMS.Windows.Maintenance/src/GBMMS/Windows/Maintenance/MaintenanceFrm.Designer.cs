namespace CalmeVik.GBMMS.Windows.Maintenance
{
    partial class MaintenanceFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaintenanceFrm));
            this.imgButton = new System.Windows.Forms.ImageList(this.components);
            this.lblMsg = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tbcMedicine = new System.Windows.Forms.TabControl();
            this.tabMdcPage = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvwMedicine = new System.Windows.Forms.TreeView();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.tabChsMdcPage = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tvwChsMedicine = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCheckDate = new System.Windows.Forms.Label();
            this.rdoUnCheckStorage = new System.Windows.Forms.RadioButton();
            this.rdoCheckedStorage = new System.Windows.Forms.RadioButton();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnCheckStorage = new System.Windows.Forms.Button();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.dgveMdcCheckStorage = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.cmsCheckStorage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCheckStorage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.dgveMdcChsCheckStorage = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel4.SuspendLayout();
            this.tbcMedicine.SuspendLayout();
            this.tabMdcPage.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabChsMdcPage.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.cmsCheckStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgveMdcCheckStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgveMdcChsCheckStorage)).BeginInit();
            this.SuspendLayout();
            // 
            // imgButton
            // 
            this.imgButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButton.ImageStream")));
            this.imgButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imgButton.Images.SetKeyName(0, "06238.ico");
            this.imgButton.Images.SetKeyName(1, "ToExcel.ico");
            this.imgButton.Images.SetKeyName(2, "Find.ICO");
            this.imgButton.Images.SetKeyName(3, "Report-Bound.ico");
            this.imgButton.Images.SetKeyName(4, "Maintenance.ICO");
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Navy;
            this.lblMsg.Location = new System.Drawing.Point(127, 15);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(44, 12);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "条记录";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.tbcMedicine);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 130);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(616, 208);
            this.panel4.TabIndex = 16;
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
            this.tbcMedicine.Size = new System.Drawing.Size(612, 204);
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
            this.tabMdcPage.Size = new System.Drawing.Size(604, 177);
            this.tabMdcPage.TabIndex = 1;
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
            this.splitContainer1.Panel2.Controls.Add(this.dgveMdcCheckStorage);
            this.splitContainer1.Size = new System.Drawing.Size(598, 171);
            this.splitContainer1.SplitterDistance = 106;
            this.splitContainer1.TabIndex = 14;
            // 
            // tvwMedicine
            // 
            this.tvwMedicine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwMedicine.ImageIndex = 0;
            this.tvwMedicine.ImageList = this.imlTreeNode;
            this.tvwMedicine.Location = new System.Drawing.Point(0, 0);
            this.tvwMedicine.Name = "tvwMedicine";
            this.tvwMedicine.SelectedImageIndex = 0;
            this.tvwMedicine.Size = new System.Drawing.Size(106, 171);
            this.tvwMedicine.TabIndex = 12;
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
            // tabChsMdcPage
            // 
            this.tabChsMdcPage.Controls.Add(this.splitContainer2);
            this.tabChsMdcPage.ImageIndex = 10;
            this.tabChsMdcPage.Location = new System.Drawing.Point(4, 23);
            this.tabChsMdcPage.Name = "tabChsMdcPage";
            this.tabChsMdcPage.Size = new System.Drawing.Size(604, 177);
            this.tabChsMdcPage.TabIndex = 2;
            this.tabChsMdcPage.Text = "中药";
            this.tabChsMdcPage.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tvwChsMedicine);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dgveMdcChsCheckStorage);
            this.splitContainer2.Size = new System.Drawing.Size(604, 177);
            this.splitContainer2.SplitterDistance = 106;
            this.splitContainer2.TabIndex = 13;
            // 
            // tvwChsMedicine
            // 
            this.tvwChsMedicine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwChsMedicine.ImageIndex = 0;
            this.tvwChsMedicine.ImageList = this.imlTreeNode;
            this.tvwChsMedicine.Location = new System.Drawing.Point(0, 0);
            this.tvwChsMedicine.Name = "tvwChsMedicine";
            this.tvwChsMedicine.SelectedImageIndex = 0;
            this.tvwChsMedicine.Size = new System.Drawing.Size(106, 177);
            this.tvwChsMedicine.TabIndex = 12;
            this.tvwChsMedicine.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwChsMedicine_AfterSelect);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.lblMsg);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 338);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(616, 36);
            this.panel2.TabIndex = 17;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.lblCheckDate);
            this.panel3.Controls.Add(this.rdoUnCheckStorage);
            this.panel3.Controls.Add(this.rdoCheckedStorage);
            this.panel3.Controls.Add(this.dtpEnd);
            this.panel3.Controls.Add(this.dtpStart);
            this.panel3.Controls.Add(this.lblBarCode);
            this.panel3.Controls.Add(this.lblChsCode);
            this.panel3.Controls.Add(this.txtBarCode);
            this.panel3.Controls.Add(this.txtChsCode);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 59);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(616, 71);
            this.panel3.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(412, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "查看";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "至";
            // 
            // lblCheckDate
            // 
            this.lblCheckDate.AutoSize = true;
            this.lblCheckDate.Location = new System.Drawing.Point(12, 19);
            this.lblCheckDate.Name = "lblCheckDate";
            this.lblCheckDate.Size = new System.Drawing.Size(53, 12);
            this.lblCheckDate.TabIndex = 21;
            this.lblCheckDate.Text = "养护日期";
            // 
            // rdoUnCheckStorage
            // 
            this.rdoUnCheckStorage.AutoSize = true;
            this.rdoUnCheckStorage.Checked = true;
            this.rdoUnCheckStorage.Location = new System.Drawing.Point(463, 16);
            this.rdoUnCheckStorage.Name = "rdoUnCheckStorage";
            this.rdoUnCheckStorage.Size = new System.Drawing.Size(59, 16);
            this.rdoUnCheckStorage.TabIndex = 20;
            this.rdoUnCheckStorage.TabStop = true;
            this.rdoUnCheckStorage.Text = "未养护";
            this.rdoUnCheckStorage.UseVisualStyleBackColor = true;
            this.rdoUnCheckStorage.CheckedChanged += new System.EventHandler(this.rdoUnCheckStorage_CheckedChanged);
            // 
            // rdoCheckedStorage
            // 
            this.rdoCheckedStorage.AutoSize = true;
            this.rdoCheckedStorage.Location = new System.Drawing.Point(528, 17);
            this.rdoCheckedStorage.Name = "rdoCheckedStorage";
            this.rdoCheckedStorage.Size = new System.Drawing.Size(59, 16);
            this.rdoCheckedStorage.TabIndex = 19;
            this.rdoCheckedStorage.Text = "已养护";
            this.rdoCheckedStorage.UseVisualStyleBackColor = true;
            this.rdoCheckedStorage.CheckedChanged += new System.EventHandler(this.rdoCheckedStorage_CheckedChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy年MM月dd日";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(280, 14);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(114, 21);
            this.dtpEnd.TabIndex = 18;
            this.dtpEnd.Validating += new System.ComponentModel.CancelEventHandler(this.dtpEnd_Validating);
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy年MM月dd日";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(95, 15);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(114, 21);
            this.dtpStart.TabIndex = 17;
            this.dtpStart.Validating += new System.ComponentModel.CancelEventHandler(this.dtpStart_Validating);
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBarCode.ForeColor = System.Drawing.Color.Navy;
            this.lblBarCode.Location = new System.Drawing.Point(12, 44);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(83, 12);
            this.lblBarCode.TabIndex = 15;
            this.lblBarCode.Text = "扫描条形码：";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChsCode.ForeColor = System.Drawing.Color.Navy;
            this.lblChsCode.Location = new System.Drawing.Point(238, 45);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(83, 12);
            this.lblChsCode.TabIndex = 13;
            this.lblChsCode.Text = "录入拼音码：";
            // 
            // txtBarCode
            // 
            this.txtBarCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBarCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBarCode.Location = new System.Drawing.Point(95, 41);
            this.txtBarCode.MaxLength = 25;
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(114, 21);
            this.txtBarCode.TabIndex = 16;
            this.txtBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyDown);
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
            this.txtChsCode.Location = new System.Drawing.Point(327, 41);
            this.txtChsCode.MaxLength = 25;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(114, 21);
            this.txtChsCode.TabIndex = 14;
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnReport);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.btnFind);
            this.panel1.Controls.Add(this.btnExcel);
            this.panel1.Controls.Add(this.btnCheckStorage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(616, 130);
            this.panel1.TabIndex = 15;
            // 
            // btnReport
            // 
            this.btnReport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnReport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReport.ImageKey = "Report-Bound.ico";
            this.btnReport.ImageList = this.imgButton;
            this.btnReport.Location = new System.Drawing.Point(93, 8);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(75, 45);
            this.btnReport.TabIndex = 19;
            this.btnReport.Text = "报表";
            this.btnReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReport.UseCompatibleTextRendering = true;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnFind
            // 
            this.btnFind.Enabled = false;
            this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFind.ImageIndex = 2;
            this.btnFind.ImageList = this.imgButton;
            this.btnFind.Location = new System.Drawing.Point(260, 8);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 45);
            this.btnFind.TabIndex = 17;
            this.btnFind.Text = "搜索";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Visible = false;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExcel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExcel.ImageIndex = 1;
            this.btnExcel.ImageList = this.imgButton;
            this.btnExcel.Location = new System.Drawing.Point(179, 8);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(75, 45);
            this.btnExcel.TabIndex = 12;
            this.btnExcel.Text = "导出";
            this.btnExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExcel.UseCompatibleTextRendering = true;
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnCheckStorage
            // 
            this.btnCheckStorage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCheckStorage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCheckStorage.ImageIndex = 4;
            this.btnCheckStorage.ImageList = this.imgButton;
            this.btnCheckStorage.Location = new System.Drawing.Point(12, 8);
            this.btnCheckStorage.Name = "btnCheckStorage";
            this.btnCheckStorage.Size = new System.Drawing.Size(75, 45);
            this.btnCheckStorage.TabIndex = 9;
            this.btnCheckStorage.Text = "养护";
            this.btnCheckStorage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCheckStorage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCheckStorage.UseCompatibleTextRendering = true;
            this.btnCheckStorage.UseVisualStyleBackColor = true;
            this.btnCheckStorage.Click += new System.EventHandler(this.btnCheckStorage_Click);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // dgveMdcCheckStorage
            // 
            this.dgveMdcCheckStorage.AllowUserToAddRows = false;
            this.dgveMdcCheckStorage.AllowUserToDeleteRows = false;
            this.dgveMdcCheckStorage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgveMdcCheckStorage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgveMdcCheckStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgveMdcCheckStorage.Location = new System.Drawing.Point(0, 0);
            this.dgveMdcCheckStorage.MultiSelect = false;
            this.dgveMdcCheckStorage.Name = "dgveMdcCheckStorage";
            this.dgveMdcCheckStorage.ReadOnly = true;
            this.dgveMdcCheckStorage.RowTemplate.Height = 23;
            this.dgveMdcCheckStorage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgveMdcCheckStorage.Size = new System.Drawing.Size(488, 171);
            this.dgveMdcCheckStorage.TabIndex = 13;
            this.dgveMdcCheckStorage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgveMdcCheckStorage_MouseDown);
            this.dgveMdcCheckStorage.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveMdcCheckStorage_CellDoubleClick);
            // 
            // cmsCheckStorage
            // 
            this.cmsCheckStorage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCheckStorage,
            this.toolStripMenuItem1,
            this.mnuFind,
            this.toolStripMenuItem2,
            this.mnuToExcel});
            this.cmsCheckStorage.Name = "contextMenuStrip1";
            this.cmsCheckStorage.Size = new System.Drawing.Size(153, 104);
            // 
            // mnuCheckStorage
            // 
            this.mnuCheckStorage.Name = "mnuCheckStorage";
            this.mnuCheckStorage.ShortcutKeyDisplayString = "Home";
            this.mnuCheckStorage.Size = new System.Drawing.Size(152, 22);
            this.mnuCheckStorage.Text = "养护";
            this.mnuCheckStorage.Click += new System.EventHandler(this.btnCheckStorage_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            this.toolStripMenuItem1.Visible = false;
            // 
            // mnuFind
            // 
            this.mnuFind.Enabled = false;
            this.mnuFind.Image = global::CalmeVik.GBMMS.Windows.Maintenance.Properties.Resources.Find;
            this.mnuFind.Name = "mnuFind";
            this.mnuFind.Size = new System.Drawing.Size(152, 22);
            this.mnuFind.Text = "搜索";
            this.mnuFind.Visible = false;
            this.mnuFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuToExcel
            // 
            this.mnuToExcel.Image = global::CalmeVik.GBMMS.Windows.Maintenance.Properties.Resources.excel;
            this.mnuToExcel.Name = "mnuToExcel";
            this.mnuToExcel.Size = new System.Drawing.Size(152, 22);
            this.mnuToExcel.Text = "导出到Excel";
            this.mnuToExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // dgveMdcChsCheckStorage
            // 
            this.dgveMdcChsCheckStorage.AllowUserToAddRows = false;
            this.dgveMdcChsCheckStorage.AllowUserToDeleteRows = false;
            this.dgveMdcChsCheckStorage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgveMdcChsCheckStorage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgveMdcChsCheckStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgveMdcChsCheckStorage.Location = new System.Drawing.Point(0, 0);
            this.dgveMdcChsCheckStorage.MultiSelect = false;
            this.dgveMdcChsCheckStorage.Name = "dgveMdcChsCheckStorage";
            this.dgveMdcChsCheckStorage.ReadOnly = true;
            this.dgveMdcChsCheckStorage.RowTemplate.Height = 23;
            this.dgveMdcChsCheckStorage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgveMdcChsCheckStorage.Size = new System.Drawing.Size(494, 177);
            this.dgveMdcChsCheckStorage.TabIndex = 0;
            this.dgveMdcChsCheckStorage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgveMdcChsCheckStorage_MouseDown);
            this.dgveMdcChsCheckStorage.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveMdcChsCheckStorage_CellDoubleClick);
            // 
            // MaintenanceFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 374);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MaintenanceFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "库存养护";
            this.Shown += new System.EventHandler(this.CheckStorageFrm_Shown);
            this.panel4.ResumeLayout(false);
            this.tbcMedicine.ResumeLayout(false);
            this.tabMdcPage.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabChsMdcPage.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.cmsCheckStorage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgveMdcCheckStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgveMdcChsCheckStorage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Facade.MaintenanceFCD maintenanceFCD = new Facade.MaintenanceFCD();
        private Facade.UserFCD userFCD = new CalmeVik.GBMMS.Facade.UserFCD();
        private Model.MaintenancePermission checkStoragePermission = new Model.MaintenancePermission();
        private Model.MaintenancePermission checkChsStoragePermission = new Model.MaintenancePermission();
        private Model.MaintenancePermission selectCheckStoragePermission = new Model.MaintenancePermission();
        private System.Windows.Forms.ImageList imgButton;
        private System.Windows.Forms.Button btnCheckStorage;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TabControl tbcMedicine;
        private System.Windows.Forms.TabPage tabMdcPage;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvwMedicine;
        private System.Windows.Forms.ImageList imlTreeNode;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgveMdcCheckStorage;
        private System.Windows.Forms.TabPage tabChsMdcPage;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView tvwChsMedicine;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgveMdcChsCheckStorage;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.TextBox txtBarCode;
        private Ctrl.TextBoxComm txtChsCode;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.RadioButton rdoUnCheckStorage;
        private System.Windows.Forms.RadioButton rdoCheckedStorage;
        private System.Windows.Forms.Label lblCheckDate;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip cmsCheckStorage;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckStorage;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuFind;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuToExcel;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Label label2;
    }
}
