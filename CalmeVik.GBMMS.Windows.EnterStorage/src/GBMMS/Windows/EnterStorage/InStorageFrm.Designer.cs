namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    partial class InStorageFrm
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
            this.pnlOrder = new System.Windows.Forms.Panel();
            this.lblId = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.lblNo = new System.Windows.Forms.Label();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblVoucherDate = new System.Windows.Forms.Label();
            this.dtpVoucherDate = new System.Windows.Forms.DateTimePicker();
            this.lblInStorageType = new System.Windows.Forms.Label();
            this.cboInStorageType = new System.Windows.Forms.ComboBox();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.cboSupplyFactory = new System.Windows.Forms.ComboBox();
            this.lblMemo = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.lblIsIn = new System.Windows.Forms.Label();
            this.lblTotalPages = new System.Windows.Forms.Label();
            this.btnInStorageOder = new System.Windows.Forms.Button();
            this.btnEditOrder = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnInStorageFind = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.pnlCreateDB = new System.Windows.Forms.Panel();
            this.lblList = new System.Windows.Forms.Label();
            this.pnlTool = new System.Windows.Forms.Panel();
            this.rdoInStorage = new System.Windows.Forms.RadioButton();
            this.rdoAppendInStorage = new System.Windows.Forms.RadioButton();
            this.rdoDictionary = new System.Windows.Forms.RadioButton();
            this.btnDictionary = new System.Windows.Forms.Button();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.txtChsCode = new System.Windows.Forms.TextBox();
            this.lblInStorage = new System.Windows.Forms.Label();
            this.dtpInStorage = new System.Windows.Forms.DateTimePicker();
            this.chkNewDataBase = new System.Windows.Forms.CheckBox();
            this.btnLoadInPlan = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnInStorage = new System.Windows.Forms.Button();
            this.btnInExcel = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.tbcMedicine = new System.Windows.Forms.TabControl();
            this.tabMdcPage = new System.Windows.Forms.TabPage();
            this.spcMdc = new System.Windows.Forms.SplitContainer();
            this.tvwMedicine = new System.Windows.Forms.TreeView();
            this.dgveInStorage = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tabChsMdcPage = new System.Windows.Forms.TabPage();
            this.spcMdcChs = new System.Windows.Forms.SplitContainer();
            this.tvwChsMedicine = new System.Windows.Forms.TreeView();
            this.dgveInChsStorage = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.cmsInStorage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemInStorage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlOrder.SuspendLayout();
            this.pnlCreateDB.SuspendLayout();
            this.pnlTool.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            this.tbcMedicine.SuspendLayout();
            this.tabMdcPage.SuspendLayout();
            this.spcMdc.Panel1.SuspendLayout();
            this.spcMdc.Panel2.SuspendLayout();
            this.spcMdc.SuspendLayout();
            this.tabChsMdcPage.SuspendLayout();
            this.spcMdcChs.Panel1.SuspendLayout();
            this.spcMdcChs.Panel2.SuspendLayout();
            this.spcMdcChs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgveInStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgveInChsStorage)).BeginInit();
            this.cmsInStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOrder
            // 
            this.pnlOrder.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblId, this.txtId, this.lblNo, this.txtNo, this.lblUser, this.txtUser, this.lblVoucherDate, this.dtpVoucherDate,
                this.lblInStorageType, this.cboInStorageType, this.lblSupplyFactory, this.cboSupplyFactory, this.lblMemo, this.txtMemo,
                this.lblIsIn, this.lblTotalPages, this.btnInStorageOder, this.btnEditOrder, this.btnCancel, this.btnReport,
                this.btnInStorageFind, this.btnFirst, this.btnPrevious, this.btnNext, this.btnLast});
            this.pnlOrder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOrder.Height = 66;
            this.pnlOrder.Name = "pnlOrder";
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(8, 10);
            this.lblId.Text = "入库单号";
            this.txtId.Location = new System.Drawing.Point(66, 6);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(120, 21);
            this.lblNo.AutoSize = true;
            this.lblNo.Location = new System.Drawing.Point(194, 10);
            this.lblNo.Text = "发票单号";
            this.txtNo.Location = new System.Drawing.Point(252, 6);
            this.txtNo.Name = "txtNo";
            this.txtNo.ReadOnly = true;
            this.txtNo.Size = new System.Drawing.Size(110, 21);
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(370, 10);
            this.lblUser.Text = "入库人";
            this.txtUser.Location = new System.Drawing.Point(416, 6);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(80, 21);
            this.lblVoucherDate.AutoSize = true;
            this.lblVoucherDate.Location = new System.Drawing.Point(504, 10);
            this.lblVoucherDate.Text = "单据日期";
            this.dtpVoucherDate.Enabled = false;
            this.dtpVoucherDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpVoucherDate.Location = new System.Drawing.Point(562, 6);
            this.dtpVoucherDate.Name = "dtpVoucherDate";
            this.dtpVoucherDate.Size = new System.Drawing.Size(100, 21);
            this.lblInStorageType.AutoSize = true;
            this.lblInStorageType.Location = new System.Drawing.Point(8, 40);
            this.lblInStorageType.Text = "入库类型";
            this.cboInStorageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInStorageType.Enabled = false;
            this.cboInStorageType.Location = new System.Drawing.Point(66, 36);
            this.cboInStorageType.Name = "cboInStorageType";
            this.cboInStorageType.Size = new System.Drawing.Size(120, 20);
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(194, 40);
            this.lblSupplyFactory.Text = "供应厂商";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupplyFactory.Location = new System.Drawing.Point(252, 36);
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.Size = new System.Drawing.Size(160, 20);
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            this.lblMemo.AutoSize = true;
            this.lblMemo.Location = new System.Drawing.Point(420, 40);
            this.lblMemo.Text = "备注";
            this.txtMemo.Location = new System.Drawing.Point(454, 36);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = true;
            this.txtMemo.Size = new System.Drawing.Size(208, 21);
            this.lblIsIn.AutoSize = true;
            this.lblIsIn.ForeColor = System.Drawing.Color.Red;
            this.lblIsIn.Location = new System.Drawing.Point(670, 10);
            this.lblIsIn.Name = "lblIsIn";
            this.lblIsIn.Text = "已入库";
            this.lblIsIn.Visible = false;
            this.lblTotalPages.AutoSize = true;
            this.lblTotalPages.Location = new System.Drawing.Point(670, 40);
            this.lblTotalPages.Name = "lblTotalPages";
            SetButton(this.btnInStorageOder, "btnInStorageOder", "新建入库单", 720, 4, 84, this.btnInStorageOder_Click);
            SetButton(this.btnEditOrder, "btnEditOrder", "修改入库单", 808, 4, 84, this.btnEditOrder_Click);
            SetButton(this.btnCancel, "btnCancel", "取消入库单", 896, 4, 84, this.btnCancel_Click);
            SetButton(this.btnReport, "btnReport", "打印入库单", 984, 4, 84, this.btnReport_Click);
            SetButton(this.btnInStorageFind, "btnInStorageFind", "查找单据", 720, 34, 84, this.btnInStorageFind_Click);
            SetButton(this.btnFirst, "btnFirst", "|<", 808, 34, 40, this.btnFirst_Click);
            SetButton(this.btnPrevious, "btnPrevious", "<", 852, 34, 40, this.btnPrevious_Click);
            SetButton(this.btnNext, "btnNext", ">", 896, 34, 40, this.btnNext_Click);
            SetButton(this.btnLast, "btnLast", ">|", 940, 34, 40, this.btnLast_Click);
            // 
            // pnlCreateDB
            // 
            this.pnlCreateDB.Controls.Add(this.lblList);
            this.pnlCreateDB.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCreateDB.Height = 66;
            this.pnlCreateDB.Name = "pnlCreateDB";
            this.pnlCreateDB.Visible = false;
            this.lblList.AutoSize = true;
            this.lblList.Location = new System.Drawing.Point(8, 24);
            this.lblList.Name = "lblList";
            this.lblList.Text = "新建药品库:从字典目录中选择药品,录入后直接入库";
            this.lblList.Visible = false;
            // 
            // pnlTool
            // 
            this.pnlTool.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.rdoInStorage, this.rdoAppendInStorage, this.rdoDictionary, this.btnDictionary, this.lblBarCode, this.txtBarCode,
                this.lblChsCode, this.txtChsCode, this.lblInStorage, this.dtpInStorage, this.chkNewDataBase, this.btnLoadInPlan,
                this.btnCheck, this.btnInStorage, this.btnInExcel, this.btnExcel, this.btnFind});
            this.pnlTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTool.Height = 34;
            this.pnlTool.Name = "pnlTool";
            this.rdoInStorage.Checked = true;
            SetRadio(this.rdoInStorage, "rdoInStorage", "入库单", 8);
            SetRadio(this.rdoAppendInStorage, "rdoAppendInStorage", "库存", 70);
            SetRadio(this.rdoDictionary, "rdoDictionary", "字典", 124);
            SetButton(this.btnDictionary, "btnDictionary", "字典目录", 178, 5, 70, this.btnDictionary_Click);
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(254, 10);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Text = "条形码";
            this.txtBarCode.Location = new System.Drawing.Point(300, 6);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(100, 21);
            this.txtBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyDown);
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(406, 10);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Text = "拼音码";
            this.txtChsCode.Location = new System.Drawing.Point(452, 6);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(80, 21);
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            this.lblInStorage.AutoSize = true;
            this.lblInStorage.Location = new System.Drawing.Point(538, 10);
            this.lblInStorage.Text = "入库日期";
            this.dtpInStorage.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInStorage.Location = new System.Drawing.Point(596, 6);
            this.dtpInStorage.Name = "dtpInStorage";
            this.dtpInStorage.Size = new System.Drawing.Size(100, 21);
            this.chkNewDataBase.AutoSize = true;
            this.chkNewDataBase.Location = new System.Drawing.Point(702, 8);
            this.chkNewDataBase.Name = "chkNewDataBase";
            this.chkNewDataBase.Text = "新建药品库";
            this.chkNewDataBase.CheckedChanged += new System.EventHandler(this.chkNewDataBase_CheckedChanged);
            SetButton(this.btnLoadInPlan, "btnLoadInPlan", "载入计划", 790, 5, 70, this.btnLoadInPlan_Click);
            SetButton(this.btnCheck, "btnCheck", "检查", 864, 5, 50, this.btnCheck_Click);
            SetButton(this.btnInStorage, "btnInStorage", "入库", 918, 5, 50, this.btnInStorage_Click);
            SetButton(this.btnInExcel, "btnInExcel", "导入", 972, 5, 50, this.btnInExcel_Click);
            SetButton(this.btnExcel, "btnExcel", "导出", 1026, 5, 50, this.btnExcel_Click);
            SetButton(this.btnFind, "btnFind", "查询", 1080, 5, 50, this.btnFind_Click);
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.lblMsg);
            this.pnlStatus.Controls.Add(this.lblSum);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Height = 24;
            this.pnlStatus.Name = "pnlStatus";
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(8, 5);
            this.lblMsg.Name = "lblMsg";
            this.lblSum.AutoSize = true;
            this.lblSum.Location = new System.Drawing.Point(300, 5);
            this.lblSum.Name = "lblSum";
            // 
            // tbcMedicine
            // 
            this.tbcMedicine.Controls.Add(this.tabMdcPage);
            this.tbcMedicine.Controls.Add(this.tabChsMdcPage);
            this.tbcMedicine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMedicine.Name = "tbcMedicine";
            this.tbcMedicine.SelectedIndexChanged += new System.EventHandler(this.tbcMedicine_SelectedIndexChanged);
            this.tabMdcPage.Controls.Add(this.spcMdc);
            this.tabMdcPage.Name = "tabMdcPage";
            this.tabMdcPage.Text = "药品";
            this.tabMdcPage.UseVisualStyleBackColor = true;
            this.spcMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMdc.Name = "spcMdc";
            this.spcMdc.Panel1.Controls.Add(this.tvwMedicine);
            this.spcMdc.Panel2.Controls.Add(this.dgveInStorage);
            this.spcMdc.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMdc.Size = new System.Drawing.Size(1100, 500);
            this.spcMdc.SplitterDistance = 160;
            this.tvwMedicine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwMedicine.HideSelection = false;
            this.tvwMedicine.Name = "tvwMedicine";
            this.tvwMedicine.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwMedicine_AfterSelect);
            SetGrid(this.dgveInStorage, "dgveInStorage");
            this.dgveInStorage.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveInStorage_CellClick);
            this.dgveInStorage.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveInStorage_CellDoubleClick);
            this.dgveInStorage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgveInStorage_MouseDown);
            this.dgveInStorage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgveInStorage_KeyDown);
            this.tabChsMdcPage.Controls.Add(this.spcMdcChs);
            this.tabChsMdcPage.Name = "tabChsMdcPage";
            this.tabChsMdcPage.Text = "中药";
            this.tabChsMdcPage.UseVisualStyleBackColor = true;
            this.spcMdcChs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMdcChs.Name = "spcMdcChs";
            this.spcMdcChs.Panel1.Controls.Add(this.tvwChsMedicine);
            this.spcMdcChs.Panel2.Controls.Add(this.dgveInChsStorage);
            this.spcMdcChs.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMdcChs.Size = new System.Drawing.Size(1100, 500);
            this.spcMdcChs.SplitterDistance = 160;
            this.tvwChsMedicine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwChsMedicine.HideSelection = false;
            this.tvwChsMedicine.Name = "tvwChsMedicine";
            this.tvwChsMedicine.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwChsMedicine_AfterSelect);
            SetGrid(this.dgveInChsStorage, "dgveInChsStorage");
            this.dgveInChsStorage.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveInChsStorage_CellClick);
            this.dgveInChsStorage.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgveInChsStorage_CellDoubleClick);
            this.dgveInChsStorage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgveInChsStorage_MouseDown);
            this.dgveInChsStorage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgveInChsStorage_KeyDown);
            // 
            // cmsInStorage
            // 
            this.cmsInStorage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuItemAdd, this.mnuItemEdit, this.mnuItemDelete, this.mnuItemInStorage, this.mnuItemRefresh, this.mnuFind});
            this.cmsInStorage.Name = "cmsInStorage";
            SetMenu(this.mnuItemAdd, "mnuItemAdd", "添加(Insert)", this.mnuItemAdd_Click);
            SetMenu(this.mnuItemEdit, "mnuItemEdit", "修改", this.mnuItemEdit_Click);
            SetMenu(this.mnuItemDelete, "mnuItemDelete", "删除(Delete)", this.mnuItemDelete_Click);
            SetMenu(this.mnuItemInStorage, "mnuItemInStorage", "入库(End)", this.mnuItemInStorage_Click);
            SetMenu(this.mnuItemRefresh, "mnuItemRefresh", "刷新", this.mnuItemRefresh_Click);
            SetMenu(this.mnuFind, "mnuFind", "查询", this.mnuFind_Click);
            this.error.ContainerControl = this;
            // 
            // InStorageFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1140, 600);
            this.Controls.Add(this.tbcMedicine);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.pnlTool);
            this.Controls.Add(this.pnlCreateDB);
            this.Controls.Add(this.pnlOrder);
            this.KeyPreview = true;
            this.Name = "InStorageFrm";
            this.Text = "药品入库";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.InStorageFrm_Load);
            this.Shown += new System.EventHandler(this.InStorageFrm_Shown);
            this.pnlOrder.ResumeLayout(false);
            this.pnlOrder.PerformLayout();
            this.pnlCreateDB.ResumeLayout(false);
            this.pnlCreateDB.PerformLayout();
            this.pnlTool.ResumeLayout(false);
            this.pnlTool.PerformLayout();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.spcMdc.Panel1.ResumeLayout(false);
            this.spcMdc.Panel2.ResumeLayout(false);
            this.spcMdc.ResumeLayout(false);
            this.spcMdcChs.Panel1.ResumeLayout(false);
            this.spcMdcChs.Panel2.ResumeLayout(false);
            this.spcMdcChs.ResumeLayout(false);
            this.tabMdcPage.ResumeLayout(false);
            this.tabChsMdcPage.ResumeLayout(false);
            this.tbcMedicine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgveInStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgveInChsStorage)).EndInit();
            this.cmsInStorage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
        }

        private void SetButton(System.Windows.Forms.Button button, string name, string text, int x, int y, int width, System.EventHandler click)
        {
            button.Location = new System.Drawing.Point(x, y);
            button.Name = name;
            button.Size = new System.Drawing.Size(width, 25);
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
        }

        private void SetRadio(System.Windows.Forms.RadioButton radio, string name, string text, int x)
        {
            radio.Location = new System.Drawing.Point(x, 6);
            radio.Size = new System.Drawing.Size(62, 22);
            radio.Name = name;
            radio.Text = text;
            radio.CheckedChanged += new System.EventHandler(this.rdoAppendInStorage_CheckedChanged);
        }

        private void SetMenu(System.Windows.Forms.ToolStripMenuItem item, string name, string text, System.EventHandler click)
        {
            item.Name = name;
            item.Text = text;
            item.Click += click;
        }

        private void SetGrid(CalmeVik.CSharp.Ctrl.DataGridExtend grid, string name)
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.BackgroundColor = System.Drawing.SystemColors.Window;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.MultiSelect = false;
            grid.Name = name;
            grid.ReadOnly = true;
            grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        }

        #endregion

        private System.Windows.Forms.Panel pnlOrder;
        private System.Windows.Forms.Label lblId;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblVoucherDate;
        private System.Windows.Forms.DateTimePicker dtpVoucherDate;
        private System.Windows.Forms.Label lblInStorageType;
        private System.Windows.Forms.ComboBox cboInStorageType;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.ComboBox cboSupplyFactory;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.Label lblIsIn;
        private System.Windows.Forms.Label lblTotalPages;
        private System.Windows.Forms.Button btnInStorageOder;
        private System.Windows.Forms.Button btnEditOrder;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Button btnInStorageFind;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Panel pnlCreateDB;
        private System.Windows.Forms.Label lblList;
        private System.Windows.Forms.Panel pnlTool;
        private System.Windows.Forms.RadioButton rdoInStorage;
        private System.Windows.Forms.RadioButton rdoAppendInStorage;
        private System.Windows.Forms.RadioButton rdoDictionary;
        private System.Windows.Forms.Button btnDictionary;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.TextBox txtChsCode;
        private System.Windows.Forms.Label lblInStorage;
        private System.Windows.Forms.DateTimePicker dtpInStorage;
        private System.Windows.Forms.CheckBox chkNewDataBase;
        private System.Windows.Forms.Button btnLoadInPlan;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnInStorage;
        private System.Windows.Forms.Button btnInExcel;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblSum;
        private System.Windows.Forms.TabControl tbcMedicine;
        private System.Windows.Forms.TabPage tabMdcPage;
        private System.Windows.Forms.SplitContainer spcMdc;
        private System.Windows.Forms.TreeView tvwMedicine;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgveInStorage;
        private System.Windows.Forms.TabPage tabChsMdcPage;
        private System.Windows.Forms.SplitContainer spcMdcChs;
        private System.Windows.Forms.TreeView tvwChsMedicine;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgveInChsStorage;
        private System.Windows.Forms.ContextMenuStrip cmsInStorage;
        private System.Windows.Forms.ToolStripMenuItem mnuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuItemInStorage;
        private System.Windows.Forms.ToolStripMenuItem mnuItemRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnuFind;
        private System.Windows.Forms.ErrorProvider error;
    }
}
