namespace CalmeVik.GBMMS
{
    partial class MsgInfoFrm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsgInfoFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbcInfo = new System.Windows.Forms.TabControl();
            this.tbpMdc = new System.Windows.Forms.TabPage();
            this.pnlMdcData = new System.Windows.Forms.Panel();
            this.tbcMdc = new System.Windows.Forms.TabControl();
            this.tbpXLittleMdc = new System.Windows.Forms.TabPage();
            this.dgvXLittleMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpXNotInStorage = new System.Windows.Forms.TabPage();
            this.dgvXNotInStorage = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpXNoPrice = new System.Windows.Forms.TabPage();
            this.dgvXNoPrice = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpXNoMinStorage = new System.Windows.Forms.TabPage();
            this.dgvXNoMinStorage = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpXEffecting = new System.Windows.Forms.TabPage();
            this.dgvXEffecting = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpXEffected = new System.Windows.Forms.TabPage();
            this.dgvXEffected = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpXUnSell = new System.Windows.Forms.TabPage();
            this.dgvXUnSell = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpXStop = new System.Windows.Forms.TabPage();
            this.dgvXStop = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.imgMin = new System.Windows.Forms.ImageList(this.components);
            this.pnlMdcFoot = new System.Windows.Forms.Panel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.tbpMdcChs = new System.Windows.Forms.TabPage();
            this.pnlDataMdcChs = new System.Windows.Forms.Panel();
            this.tbcMdcChs = new System.Windows.Forms.TabControl();
            this.tbpZLittleMdc = new System.Windows.Forms.TabPage();
            this.dgvZLittleMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpZNotInStorage = new System.Windows.Forms.TabPage();
            this.dgvZNotInStorage = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpZNoPrice = new System.Windows.Forms.TabPage();
            this.dgvZNoPrice = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpZNoMinStorage = new System.Windows.Forms.TabPage();
            this.dgvZNoMinStorage = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpZStop = new System.Windows.Forms.TabPage();
            this.dgvZStop = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.pnlMdcChsFoot = new System.Windows.Forms.Panel();
            this.lblMsgChs = new System.Windows.Forms.Label();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.btnToExcel = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.ckbLoginMsg = new System.Windows.Forms.CheckBox();
            this.cmsMsgInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSPL = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tbpXCompany = new System.Windows.Forms.TabPage();
            this.dgvXCompany = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbpZCompany = new System.Windows.Forms.TabPage();
            this.dgvZCompany = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.tbcInfo.SuspendLayout();
            this.tbpMdc.SuspendLayout();
            this.pnlMdcData.SuspendLayout();
            this.tbcMdc.SuspendLayout();
            this.tbpXLittleMdc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXLittleMdc)).BeginInit();
            this.tbpXNotInStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXNotInStorage)).BeginInit();
            this.tbpXNoPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXNoPrice)).BeginInit();
            this.tbpXNoMinStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXNoMinStorage)).BeginInit();
            this.tbpXEffecting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXEffecting)).BeginInit();
            this.tbpXEffected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXEffected)).BeginInit();
            this.tbpXUnSell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXUnSell)).BeginInit();
            this.tbpXStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXStop)).BeginInit();
            this.pnlMdcFoot.SuspendLayout();
            this.tbpMdcChs.SuspendLayout();
            this.pnlDataMdcChs.SuspendLayout();
            this.tbcMdcChs.SuspendLayout();
            this.tbpZLittleMdc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZLittleMdc)).BeginInit();
            this.tbpZNotInStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZNotInStorage)).BeginInit();
            this.tbpZNoPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZNoPrice)).BeginInit();
            this.tbpZNoMinStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZNoMinStorage)).BeginInit();
            this.tbpZStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZStop)).BeginInit();
            this.pnlMdcChsFoot.SuspendLayout();
            this.cmsMsgInfo.SuspendLayout();
            this.tbpXCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXCompany)).BeginInit();
            this.tbpZCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZCompany)).BeginInit();
            this.SuspendLayout();
            // 
            // tbcInfo
            // 
            this.tbcInfo.Controls.Add(this.tbpMdc);
            this.tbcInfo.Controls.Add(this.tbpMdcChs);
            this.tbcInfo.ImageList = this.imlTreeNode;
            this.tbcInfo.Location = new System.Drawing.Point(12, 4);
            this.tbcInfo.Name = "tbcInfo";
            this.tbcInfo.SelectedIndex = 0;
            this.tbcInfo.Size = new System.Drawing.Size(730, 364);
            this.tbcInfo.TabIndex = 0;
            // 
            // tbpMdc
            // 
            this.tbpMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbpMdc.Controls.Add(this.pnlMdcData);
            this.tbpMdc.Controls.Add(this.pnlMdcFoot);
            this.tbpMdc.ImageIndex = 1;
            this.tbpMdc.Location = new System.Drawing.Point(4, 23);
            this.tbpMdc.Name = "tbpMdc";
            this.tbpMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdc.Size = new System.Drawing.Size(722, 337);
            this.tbpMdc.TabIndex = 0;
            this.tbpMdc.Text = "药品";
            this.tbpMdc.UseVisualStyleBackColor = true;
            // 
            // pnlMdcData
            // 
            this.pnlMdcData.Controls.Add(this.tbcMdc);
            this.pnlMdcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMdcData.Location = new System.Drawing.Point(3, 3);
            this.pnlMdcData.Name = "pnlMdcData";
            this.pnlMdcData.Size = new System.Drawing.Size(712, 297);
            this.pnlMdcData.TabIndex = 2;
            // 
            // tbcMdc
            // 
            this.tbcMdc.Controls.Add(this.tbpXLittleMdc);
            this.tbcMdc.Controls.Add(this.tbpXNotInStorage);
            this.tbcMdc.Controls.Add(this.tbpXNoPrice);
            this.tbcMdc.Controls.Add(this.tbpXNoMinStorage);
            this.tbcMdc.Controls.Add(this.tbpXEffecting);
            this.tbcMdc.Controls.Add(this.tbpXEffected);
            this.tbcMdc.Controls.Add(this.tbpXUnSell);
            this.tbcMdc.Controls.Add(this.tbpXStop);
            this.tbcMdc.Controls.Add(this.tbpXCompany);
            this.tbcMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMdc.ImageList = this.imgMin;
            this.tbcMdc.Location = new System.Drawing.Point(0, 0);
            this.tbcMdc.Name = "tbcMdc";
            this.tbcMdc.SelectedIndex = 0;
            this.tbcMdc.Size = new System.Drawing.Size(712, 297);
            this.tbcMdc.TabIndex = 0;
            this.tbcMdc.SelectedIndexChanged += new System.EventHandler(this.tbcMdc_SelectedIndexChanged);
            // 
            // tbpXLittleMdc
            // 
            this.tbpXLittleMdc.Controls.Add(this.dgvXLittleMdc);
            this.tbpXLittleMdc.ImageIndex = 4;
            this.tbpXLittleMdc.Location = new System.Drawing.Point(4, 23);
            this.tbpXLittleMdc.Name = "tbpXLittleMdc";
            this.tbpXLittleMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpXLittleMdc.Size = new System.Drawing.Size(704, 270);
            this.tbpXLittleMdc.TabIndex = 0;
            this.tbpXLittleMdc.Text = "缺货";
            this.tbpXLittleMdc.UseVisualStyleBackColor = true;
            // 
            // dgvXLittleMdc
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Green;
            this.dgvXLittleMdc.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvXLittleMdc.BackgroundColor = System.Drawing.Color.White;
            this.dgvXLittleMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXLittleMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXLittleMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXLittleMdc.Location = new System.Drawing.Point(3, 3);
            this.dgvXLittleMdc.Name = "dgvXLittleMdc";
            this.dgvXLittleMdc.RowTemplate.Height = 23;
            this.dgvXLittleMdc.Size = new System.Drawing.Size(698, 264);
            this.dgvXLittleMdc.TabIndex = 0;
            this.dgvXLittleMdc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvXLittleMdc_MouseDown);
            // 
            // tbpXNotInStorage
            // 
            this.tbpXNotInStorage.Controls.Add(this.dgvXNotInStorage);
            this.tbpXNotInStorage.ImageIndex = 3;
            this.tbpXNotInStorage.Location = new System.Drawing.Point(4, 23);
            this.tbpXNotInStorage.Name = "tbpXNotInStorage";
            this.tbpXNotInStorage.Padding = new System.Windows.Forms.Padding(3);
            this.tbpXNotInStorage.Size = new System.Drawing.Size(704, 270);
            this.tbpXNotInStorage.TabIndex = 1;
            this.tbpXNotInStorage.Text = "未入库单据";
            this.tbpXNotInStorage.UseVisualStyleBackColor = true;
            // 
            // dgvXNotInStorage
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Green;
            this.dgvXNotInStorage.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvXNotInStorage.BackgroundColor = System.Drawing.Color.White;
            this.dgvXNotInStorage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXNotInStorage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXNotInStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXNotInStorage.Location = new System.Drawing.Point(3, 3);
            this.dgvXNotInStorage.Name = "dgvXNotInStorage";
            this.dgvXNotInStorage.RowTemplate.Height = 23;
            this.dgvXNotInStorage.Size = new System.Drawing.Size(698, 264);
            this.dgvXNotInStorage.TabIndex = 1;
            this.dgvXNotInStorage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvXNotInStorage_MouseDown);
            // 
            // tbpXNoPrice
            // 
            this.tbpXNoPrice.Controls.Add(this.dgvXNoPrice);
            this.tbpXNoPrice.ImageIndex = 5;
            this.tbpXNoPrice.Location = new System.Drawing.Point(4, 23);
            this.tbpXNoPrice.Name = "tbpXNoPrice";
            this.tbpXNoPrice.Size = new System.Drawing.Size(704, 270);
            this.tbpXNoPrice.TabIndex = 2;
            this.tbpXNoPrice.Text = "未定价";
            this.tbpXNoPrice.UseVisualStyleBackColor = true;
            // 
            // dgvXNoPrice
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Green;
            this.dgvXNoPrice.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvXNoPrice.BackgroundColor = System.Drawing.Color.White;
            this.dgvXNoPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXNoPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXNoPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXNoPrice.Location = new System.Drawing.Point(0, 0);
            this.dgvXNoPrice.Name = "dgvXNoPrice";
            this.dgvXNoPrice.RowTemplate.Height = 23;
            this.dgvXNoPrice.Size = new System.Drawing.Size(704, 270);
            this.dgvXNoPrice.TabIndex = 2;
            this.dgvXNoPrice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvXNoPrice_MouseDown);
            // 
            // tbpXNoMinStorage
            // 
            this.tbpXNoMinStorage.Controls.Add(this.dgvXNoMinStorage);
            this.tbpXNoMinStorage.ImageIndex = 2;
            this.tbpXNoMinStorage.Location = new System.Drawing.Point(4, 23);
            this.tbpXNoMinStorage.Name = "tbpXNoMinStorage";
            this.tbpXNoMinStorage.Size = new System.Drawing.Size(704, 270);
            this.tbpXNoMinStorage.TabIndex = 3;
            this.tbpXNoMinStorage.Text = "未设最低库存";
            this.tbpXNoMinStorage.UseVisualStyleBackColor = true;
            // 
            // dgvXNoMinStorage
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Green;
            this.dgvXNoMinStorage.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvXNoMinStorage.BackgroundColor = System.Drawing.Color.White;
            this.dgvXNoMinStorage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXNoMinStorage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXNoMinStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXNoMinStorage.Location = new System.Drawing.Point(0, 0);
            this.dgvXNoMinStorage.Name = "dgvXNoMinStorage";
            this.dgvXNoMinStorage.RowTemplate.Height = 23;
            this.dgvXNoMinStorage.Size = new System.Drawing.Size(704, 270);
            this.dgvXNoMinStorage.TabIndex = 3;
            this.dgvXNoMinStorage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvXNoMinStorage_MouseDown);
            // 
            // tbpXEffecting
            // 
            this.tbpXEffecting.Controls.Add(this.dgvXEffecting);
            this.tbpXEffecting.ImageIndex = 1;
            this.tbpXEffecting.Location = new System.Drawing.Point(4, 23);
            this.tbpXEffecting.Name = "tbpXEffecting";
            this.tbpXEffecting.Size = new System.Drawing.Size(704, 270);
            this.tbpXEffecting.TabIndex = 4;
            this.tbpXEffecting.Text = "近效期药品";
            this.tbpXEffecting.UseVisualStyleBackColor = true;
            // 
            // dgvXEffecting
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Green;
            this.dgvXEffecting.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvXEffecting.BackgroundColor = System.Drawing.Color.White;
            this.dgvXEffecting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXEffecting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXEffecting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXEffecting.Location = new System.Drawing.Point(0, 0);
            this.dgvXEffecting.Name = "dgvXEffecting";
            this.dgvXEffecting.RowTemplate.Height = 23;
            this.dgvXEffecting.Size = new System.Drawing.Size(704, 270);
            this.dgvXEffecting.TabIndex = 4;
            this.dgvXEffecting.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvXEffecting_MouseDown);
            // 
            // tbpXEffected
            // 
            this.tbpXEffected.Controls.Add(this.dgvXEffected);
            this.tbpXEffected.ImageIndex = 0;
            this.tbpXEffected.Location = new System.Drawing.Point(4, 23);
            this.tbpXEffected.Name = "tbpXEffected";
            this.tbpXEffected.Size = new System.Drawing.Size(704, 270);
            this.tbpXEffected.TabIndex = 5;
            this.tbpXEffected.Text = "已失效药品";
            this.tbpXEffected.UseVisualStyleBackColor = true;
            // 
            // dgvXEffected
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Green;
            this.dgvXEffected.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvXEffected.BackgroundColor = System.Drawing.Color.White;
            this.dgvXEffected.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXEffected.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXEffected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXEffected.Location = new System.Drawing.Point(0, 0);
            this.dgvXEffected.Name = "dgvXEffected";
            this.dgvXEffected.RowTemplate.Height = 23;
            this.dgvXEffected.Size = new System.Drawing.Size(704, 270);
            this.dgvXEffected.TabIndex = 5;
            this.dgvXEffected.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvXEffected_MouseDown);
            // 
            // tbpXUnSell
            // 
            this.tbpXUnSell.Controls.Add(this.dgvXUnSell);
            this.tbpXUnSell.ImageIndex = 7;
            this.tbpXUnSell.Location = new System.Drawing.Point(4, 23);
            this.tbpXUnSell.Name = "tbpXUnSell";
            this.tbpXUnSell.Size = new System.Drawing.Size(704, 270);
            this.tbpXUnSell.TabIndex = 7;
            this.tbpXUnSell.Text = "滞销药品";
            this.tbpXUnSell.UseVisualStyleBackColor = true;
            // 
            // dgvXUnSell
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Green;
            this.dgvXUnSell.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvXUnSell.BackgroundColor = System.Drawing.Color.White;
            this.dgvXUnSell.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXUnSell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXUnSell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXUnSell.Location = new System.Drawing.Point(0, 0);
            this.dgvXUnSell.Name = "dgvXUnSell";
            this.dgvXUnSell.RowTemplate.Height = 23;
            this.dgvXUnSell.Size = new System.Drawing.Size(704, 270);
            this.dgvXUnSell.TabIndex = 7;
            this.dgvXUnSell.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvXUnSell_MouseDown);
            // 
            // tbpXStop
            // 
            this.tbpXStop.Controls.Add(this.dgvXStop);
            this.tbpXStop.ImageIndex = 6;
            this.tbpXStop.Location = new System.Drawing.Point(4, 23);
            this.tbpXStop.Name = "tbpXStop";
            this.tbpXStop.Size = new System.Drawing.Size(704, 270);
            this.tbpXStop.TabIndex = 6;
            this.tbpXStop.Text = "停售药品";
            this.tbpXStop.UseVisualStyleBackColor = true;
            // 
            // dgvXStop
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Green;
            this.dgvXStop.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvXStop.BackgroundColor = System.Drawing.Color.White;
            this.dgvXStop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXStop.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXStop.Location = new System.Drawing.Point(0, 0);
            this.dgvXStop.Name = "dgvXStop";
            this.dgvXStop.RowTemplate.Height = 23;
            this.dgvXStop.Size = new System.Drawing.Size(704, 270);
            this.dgvXStop.TabIndex = 6;
            this.dgvXStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvXStop_MouseDown);
            // 
            // imgMin
            // 
            this.imgMin.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgMin.ImageStream")));
            this.imgMin.TransparentColor = System.Drawing.Color.Transparent;
            this.imgMin.Images.SetKeyName(0, "Effect16.ICO");
            this.imgMin.Images.SetKeyName(1, "Effecting16.ICO");
            this.imgMin.Images.SetKeyName(2, "MinStorage16.ICO");
            this.imgMin.Images.SetKeyName(3, "NoInStorage16.ICO");
            this.imgMin.Images.SetKeyName(4, "NoMdc16.ICO");
            this.imgMin.Images.SetKeyName(5, "Price16.ico");
            this.imgMin.Images.SetKeyName(6, "Stop16.ICO");
            this.imgMin.Images.SetKeyName(7, "UnSelled16.ICO");
            this.imgMin.Images.SetKeyName(8, "File16.ICO");
            // 
            // pnlMdcFoot
            // 
            this.pnlMdcFoot.Controls.Add(this.lblMsg);
            this.pnlMdcFoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMdcFoot.Location = new System.Drawing.Point(3, 300);
            this.pnlMdcFoot.Name = "pnlMdcFoot";
            this.pnlMdcFoot.Size = new System.Drawing.Size(712, 30);
            this.pnlMdcFoot.TabIndex = 1;
            // 
            // lblMsg
            // 
            this.lblMsg.ForeColor = System.Drawing.Color.Navy;
            this.lblMsg.Location = new System.Drawing.Point(144, 3);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(340, 23);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "记录条";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbpMdcChs
            // 
            this.tbpMdcChs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbpMdcChs.Controls.Add(this.pnlDataMdcChs);
            this.tbpMdcChs.Controls.Add(this.pnlMdcChsFoot);
            this.tbpMdcChs.ImageIndex = 0;
            this.tbpMdcChs.Location = new System.Drawing.Point(4, 23);
            this.tbpMdcChs.Name = "tbpMdcChs";
            this.tbpMdcChs.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdcChs.Size = new System.Drawing.Size(722, 337);
            this.tbpMdcChs.TabIndex = 1;
            this.tbpMdcChs.Text = "中药";
            this.tbpMdcChs.UseVisualStyleBackColor = true;
            // 
            // pnlDataMdcChs
            // 
            this.pnlDataMdcChs.Controls.Add(this.tbcMdcChs);
            this.pnlDataMdcChs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDataMdcChs.Location = new System.Drawing.Point(3, 3);
            this.pnlDataMdcChs.Name = "pnlDataMdcChs";
            this.pnlDataMdcChs.Size = new System.Drawing.Size(712, 297);
            this.pnlDataMdcChs.TabIndex = 2;
            // 
            // tbcMdcChs
            // 
            this.tbcMdcChs.Controls.Add(this.tbpZLittleMdc);
            this.tbcMdcChs.Controls.Add(this.tbpZNotInStorage);
            this.tbcMdcChs.Controls.Add(this.tbpZNoPrice);
            this.tbcMdcChs.Controls.Add(this.tbpZNoMinStorage);
            this.tbcMdcChs.Controls.Add(this.tbpZStop);
            this.tbcMdcChs.Controls.Add(this.tbpZCompany);
            this.tbcMdcChs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMdcChs.ImageList = this.imgMin;
            this.tbcMdcChs.Location = new System.Drawing.Point(0, 0);
            this.tbcMdcChs.Name = "tbcMdcChs";
            this.tbcMdcChs.SelectedIndex = 0;
            this.tbcMdcChs.Size = new System.Drawing.Size(712, 297);
            this.tbcMdcChs.TabIndex = 0;
            this.tbcMdcChs.SelectedIndexChanged += new System.EventHandler(this.tbcMdcChs_SelectedIndexChanged);
            // 
            // tbpZLittleMdc
            // 
            this.tbpZLittleMdc.Controls.Add(this.dgvZLittleMdc);
            this.tbpZLittleMdc.ImageIndex = 4;
            this.tbpZLittleMdc.Location = new System.Drawing.Point(4, 23);
            this.tbpZLittleMdc.Name = "tbpZLittleMdc";
            this.tbpZLittleMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpZLittleMdc.Size = new System.Drawing.Size(704, 270);
            this.tbpZLittleMdc.TabIndex = 0;
            this.tbpZLittleMdc.Text = "缺货";
            this.tbpZLittleMdc.UseVisualStyleBackColor = true;
            // 
            // dgvZLittleMdc
            // 
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Green;
            this.dgvZLittleMdc.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvZLittleMdc.BackgroundColor = System.Drawing.Color.White;
            this.dgvZLittleMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvZLittleMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZLittleMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZLittleMdc.Location = new System.Drawing.Point(3, 3);
            this.dgvZLittleMdc.Name = "dgvZLittleMdc";
            this.dgvZLittleMdc.RowTemplate.Height = 23;
            this.dgvZLittleMdc.Size = new System.Drawing.Size(698, 264);
            this.dgvZLittleMdc.TabIndex = 1;
            this.dgvZLittleMdc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvZLittleMdc_MouseDown);
            // 
            // tbpZNotInStorage
            // 
            this.tbpZNotInStorage.Controls.Add(this.dgvZNotInStorage);
            this.tbpZNotInStorage.ImageIndex = 3;
            this.tbpZNotInStorage.Location = new System.Drawing.Point(4, 23);
            this.tbpZNotInStorage.Name = "tbpZNotInStorage";
            this.tbpZNotInStorage.Padding = new System.Windows.Forms.Padding(3);
            this.tbpZNotInStorage.Size = new System.Drawing.Size(704, 270);
            this.tbpZNotInStorage.TabIndex = 1;
            this.tbpZNotInStorage.Text = "未入库单据";
            this.tbpZNotInStorage.UseVisualStyleBackColor = true;
            // 
            // dgvZNotInStorage
            // 
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Green;
            this.dgvZNotInStorage.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvZNotInStorage.BackgroundColor = System.Drawing.Color.White;
            this.dgvZNotInStorage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvZNotInStorage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZNotInStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZNotInStorage.Location = new System.Drawing.Point(3, 3);
            this.dgvZNotInStorage.Name = "dgvZNotInStorage";
            this.dgvZNotInStorage.RowTemplate.Height = 23;
            this.dgvZNotInStorage.Size = new System.Drawing.Size(698, 264);
            this.dgvZNotInStorage.TabIndex = 2;
            this.dgvZNotInStorage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvZNotInStorage_MouseDown);
            // 
            // tbpZNoPrice
            // 
            this.tbpZNoPrice.Controls.Add(this.dgvZNoPrice);
            this.tbpZNoPrice.ImageIndex = 5;
            this.tbpZNoPrice.Location = new System.Drawing.Point(4, 23);
            this.tbpZNoPrice.Name = "tbpZNoPrice";
            this.tbpZNoPrice.Size = new System.Drawing.Size(704, 270);
            this.tbpZNoPrice.TabIndex = 2;
            this.tbpZNoPrice.Text = "未定价";
            this.tbpZNoPrice.UseVisualStyleBackColor = true;
            // 
            // dgvZNoPrice
            // 
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Green;
            this.dgvZNoPrice.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvZNoPrice.BackgroundColor = System.Drawing.Color.White;
            this.dgvZNoPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvZNoPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZNoPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZNoPrice.Location = new System.Drawing.Point(0, 0);
            this.dgvZNoPrice.Name = "dgvZNoPrice";
            this.dgvZNoPrice.RowTemplate.Height = 23;
            this.dgvZNoPrice.Size = new System.Drawing.Size(704, 270);
            this.dgvZNoPrice.TabIndex = 3;
            this.dgvZNoPrice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvZNoPrice_MouseDown);
            // 
            // tbpZNoMinStorage
            // 
            this.tbpZNoMinStorage.Controls.Add(this.dgvZNoMinStorage);
            this.tbpZNoMinStorage.ImageIndex = 2;
            this.tbpZNoMinStorage.Location = new System.Drawing.Point(4, 23);
            this.tbpZNoMinStorage.Name = "tbpZNoMinStorage";
            this.tbpZNoMinStorage.Size = new System.Drawing.Size(704, 270);
            this.tbpZNoMinStorage.TabIndex = 3;
            this.tbpZNoMinStorage.Text = "未设最低库存";
            this.tbpZNoMinStorage.UseVisualStyleBackColor = true;
            // 
            // dgvZNoMinStorage
            // 
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Green;
            this.dgvZNoMinStorage.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvZNoMinStorage.BackgroundColor = System.Drawing.Color.White;
            this.dgvZNoMinStorage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvZNoMinStorage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZNoMinStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZNoMinStorage.Location = new System.Drawing.Point(0, 0);
            this.dgvZNoMinStorage.Name = "dgvZNoMinStorage";
            this.dgvZNoMinStorage.RowTemplate.Height = 23;
            this.dgvZNoMinStorage.Size = new System.Drawing.Size(704, 270);
            this.dgvZNoMinStorage.TabIndex = 4;
            this.dgvZNoMinStorage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvZNoMinStorage_MouseDown);
            // 
            // tbpZStop
            // 
            this.tbpZStop.Controls.Add(this.dgvZStop);
            this.tbpZStop.ImageIndex = 6;
            this.tbpZStop.Location = new System.Drawing.Point(4, 23);
            this.tbpZStop.Name = "tbpZStop";
            this.tbpZStop.Size = new System.Drawing.Size(704, 270);
            this.tbpZStop.TabIndex = 4;
            this.tbpZStop.Text = "停售中药";
            this.tbpZStop.UseVisualStyleBackColor = true;
            // 
            // dgvZStop
            // 
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Green;
            this.dgvZStop.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvZStop.BackgroundColor = System.Drawing.Color.White;
            this.dgvZStop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvZStop.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZStop.Location = new System.Drawing.Point(0, 0);
            this.dgvZStop.Name = "dgvZStop";
            this.dgvZStop.RowTemplate.Height = 23;
            this.dgvZStop.Size = new System.Drawing.Size(704, 270);
            this.dgvZStop.TabIndex = 2;
            this.dgvZStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvZStop_MouseDown);
            // 
            // pnlMdcChsFoot
            // 
            this.pnlMdcChsFoot.Controls.Add(this.lblMsgChs);
            this.pnlMdcChsFoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMdcChsFoot.Location = new System.Drawing.Point(3, 300);
            this.pnlMdcChsFoot.Name = "pnlMdcChsFoot";
            this.pnlMdcChsFoot.Size = new System.Drawing.Size(712, 30);
            this.pnlMdcChsFoot.TabIndex = 1;
            // 
            // lblMsgChs
            // 
            this.lblMsgChs.ForeColor = System.Drawing.Color.Navy;
            this.lblMsgChs.Location = new System.Drawing.Point(159, 4);
            this.lblMsgChs.Name = "lblMsgChs";
            this.lblMsgChs.Size = new System.Drawing.Size(340, 23);
            this.lblMsgChs.TabIndex = 1;
            this.lblMsgChs.Text = "记录条";
            this.lblMsgChs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "");
            this.imlTreeNode.Images.SetKeyName(1, "");
            // 
            // btnToExcel
            // 
            this.btnToExcel.Location = new System.Drawing.Point(486, 385);
            this.btnToExcel.Name = "btnToExcel";
            this.btnToExcel.Size = new System.Drawing.Size(75, 30);
            this.btnToExcel.TabIndex = 1;
            this.btnToExcel.Text = "导出";
            this.btnToExcel.UseVisualStyleBackColor = true;
            this.btnToExcel.Click += new System.EventHandler(this.btnToExcel_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(586, 385);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 30);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // ckbLoginMsg
            // 
            this.ckbLoginMsg.AutoSize = true;
            this.ckbLoginMsg.Location = new System.Drawing.Point(68, 393);
            this.ckbLoginMsg.Name = "ckbLoginMsg";
            this.ckbLoginMsg.Size = new System.Drawing.Size(84, 16);
            this.ckbLoginMsg.TabIndex = 4;
            this.ckbLoginMsg.Text = "登陆后提示";
            this.ckbLoginMsg.UseVisualStyleBackColor = true;
            this.ckbLoginMsg.CheckedChanged += new System.EventHandler(this.ckbLoginMsg_CheckedChanged);
            // 
            // cmsMsgInfo
            // 
            this.cmsMsgInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToExcel,
            this.tsmSPL,
            this.mnuRefresh});
            this.cmsMsgInfo.Name = "cmsMsgInfo";
            this.cmsMsgInfo.Size = new System.Drawing.Size(137, 54);
            // 
            // mnuToExcel
            // 
            this.mnuToExcel.Image = global::CalmeVik.GBMMS.Properties.Resources.excel;
            this.mnuToExcel.Name = "mnuToExcel";
            this.mnuToExcel.Size = new System.Drawing.Size(136, 22);
            this.mnuToExcel.Text = "导出到Excel";
            this.mnuToExcel.Click += new System.EventHandler(this.mnuToExcel_Click);
            // 
            // tsmSPL
            // 
            this.tsmSPL.Name = "tsmSPL";
            this.tsmSPL.Size = new System.Drawing.Size(133, 6);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = global::CalmeVik.GBMMS.Properties.Resources.refresh;
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Size = new System.Drawing.Size(136, 22);
            this.mnuRefresh.Text = "刷新";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // tbpXCompany
            // 
            this.tbpXCompany.Controls.Add(this.dgvXCompany);
            this.tbpXCompany.ImageIndex = 8;
            this.tbpXCompany.Location = new System.Drawing.Point(4, 23);
            this.tbpXCompany.Name = "tbpXCompany";
            this.tbpXCompany.Size = new System.Drawing.Size(704, 270);
            this.tbpXCompany.TabIndex = 8;
            this.tbpXCompany.Text = "供应商证件到期";
            this.tbpXCompany.UseVisualStyleBackColor = true;
            // 
            // dgvXCompany
            // 
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Green;
            this.dgvXCompany.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvXCompany.BackgroundColor = System.Drawing.Color.White;
            this.dgvXCompany.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXCompany.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXCompany.Location = new System.Drawing.Point(0, 0);
            this.dgvXCompany.Name = "dgvXCompany";
            this.dgvXCompany.RowTemplate.Height = 23;
            this.dgvXCompany.Size = new System.Drawing.Size(704, 270);
            this.dgvXCompany.TabIndex = 1;
            // 
            // tbpZCompany
            // 
            this.tbpZCompany.Controls.Add(this.dgvZCompany);
            this.tbpZCompany.ImageIndex = 8;
            this.tbpZCompany.Location = new System.Drawing.Point(4, 23);
            this.tbpZCompany.Name = "tbpZCompany";
            this.tbpZCompany.Size = new System.Drawing.Size(704, 270);
            this.tbpZCompany.TabIndex = 5;
            this.tbpZCompany.Text = "供应商证件到期";
            this.tbpZCompany.UseVisualStyleBackColor = true;
            // 
            // dgvZCompany
            // 
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Green;
            this.dgvZCompany.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvZCompany.BackgroundColor = System.Drawing.Color.White;
            this.dgvZCompany.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvZCompany.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZCompany.Location = new System.Drawing.Point(0, 0);
            this.dgvZCompany.Name = "dgvZCompany";
            this.dgvZCompany.RowTemplate.Height = 23;
            this.dgvZCompany.Size = new System.Drawing.Size(704, 270);
            this.dgvZCompany.TabIndex = 3;
            // 
            // MsgInfoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 433);
            this.Controls.Add(this.ckbLoginMsg);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnToExcel);
            this.Controls.Add(this.tbcInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgInfoFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "友情提示";
            this.Load += new System.EventHandler(this.MsgInfoFrm_Load);
            this.tbcInfo.ResumeLayout(false);
            this.tbpMdc.ResumeLayout(false);
            this.pnlMdcData.ResumeLayout(false);
            this.tbcMdc.ResumeLayout(false);
            this.tbpXLittleMdc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXLittleMdc)).EndInit();
            this.tbpXNotInStorage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXNotInStorage)).EndInit();
            this.tbpXNoPrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXNoPrice)).EndInit();
            this.tbpXNoMinStorage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXNoMinStorage)).EndInit();
            this.tbpXEffecting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXEffecting)).EndInit();
            this.tbpXEffected.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXEffected)).EndInit();
            this.tbpXUnSell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXUnSell)).EndInit();
            this.tbpXStop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXStop)).EndInit();
            this.pnlMdcFoot.ResumeLayout(false);
            this.tbpMdcChs.ResumeLayout(false);
            this.pnlDataMdcChs.ResumeLayout(false);
            this.tbcMdcChs.ResumeLayout(false);
            this.tbpZLittleMdc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZLittleMdc)).EndInit();
            this.tbpZNotInStorage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZNotInStorage)).EndInit();
            this.tbpZNoPrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZNoPrice)).EndInit();
            this.tbpZNoMinStorage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZNoMinStorage)).EndInit();
            this.tbpZStop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZStop)).EndInit();
            this.pnlMdcChsFoot.ResumeLayout(false);
            this.cmsMsgInfo.ResumeLayout(false);
            this.tbpXCompany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXCompany)).EndInit();
            this.tbpZCompany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZCompany)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tbcInfo;
        private System.Windows.Forms.TabPage tbpMdc;
        private System.Windows.Forms.TabPage tbpMdcChs;
        private System.Windows.Forms.Button btnToExcel;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.CheckBox ckbLoginMsg;
        private System.Windows.Forms.TabControl tbcMdc;
        private System.Windows.Forms.TabPage tbpXLittleMdc;
        private System.Windows.Forms.TabPage tbpXNotInStorage;
        private System.Windows.Forms.TabControl tbcMdcChs;
        private System.Windows.Forms.TabPage tbpZLittleMdc;
        private System.Windows.Forms.TabPage tbpZNotInStorage;
        private System.Windows.Forms.TabPage tbpXNoPrice;
        private System.Windows.Forms.TabPage tbpXNoMinStorage;
        private System.Windows.Forms.TabPage tbpXEffecting;
        private System.Windows.Forms.TabPage tbpXEffected;
        private System.Windows.Forms.TabPage tbpZNoPrice;
        private System.Windows.Forms.TabPage tbpZNoMinStorage;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXLittleMdc;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXNotInStorage;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXNoPrice;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXNoMinStorage;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXEffecting;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXEffected;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvZLittleMdc;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvZNotInStorage;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvZNoPrice;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvZNoMinStorage;
        private System.Windows.Forms.Panel pnlMdcFoot;
        private System.Windows.Forms.Panel pnlMdcData;
        private System.Windows.Forms.Panel pnlDataMdcChs;
        private System.Windows.Forms.Panel pnlMdcChsFoot;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ContextMenuStrip cmsMsgInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuToExcel;
        private System.Windows.Forms.ToolStripSeparator tsmSPL;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private System.Windows.Forms.ImageList imgMin;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Label lblMsgChs;
        private System.Windows.Forms.TabPage tbpXStop;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXStop;
        private System.Windows.Forms.TabPage tbpZStop;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvZStop;
        private System.Windows.Forms.TabPage tbpXUnSell;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXUnSell;
        private System.Windows.Forms.TabPage tbpXCompany;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvXCompany;
        private System.Windows.Forms.TabPage tbpZCompany;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvZCompany;
    }
}
