namespace CalmeVik.GBMMS.Windows.Login
{
    partial class UserFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserFrm));
            this.tbcUser = new System.Windows.Forms.TabControl();
            this.tbpUser = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvUser = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblUser = new System.Windows.Forms.Label();
            this.chkIsEffective = new System.Windows.Forms.CheckBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPwd = new System.Windows.Forms.Label();
            this.cboRole = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblRole = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.btnEditPwd = new System.Windows.Forms.Button();
            this.imgButton = new System.Windows.Forms.ImageList(this.components);
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tbpRole = new System.Windows.Forms.TabPage();
            this.pnlCommon = new System.Windows.Forms.Panel();
            this.tbcPermission = new System.Windows.Forms.TabControl();
            this.tbpMdc = new System.Windows.Forms.TabPage();
            this.tbpChsMdc = new System.Windows.Forms.TabPage();
            this.imlMdcType = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cboRoleNew = new System.Windows.Forms.ComboBox();
            this.lblRoleNew = new System.Windows.Forms.Label();
            this.btnEditRole = new System.Windows.Forms.Button();
            this.btnCancelRole = new System.Windows.Forms.Button();
            this.btnAddRole = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDeleteRole = new System.Windows.Forms.Button();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblRoleName = new System.Windows.Forms.Label();
            this.tbcUser.SuspendLayout();
            this.tbpUser.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tbpRole.SuspendLayout();
            this.pnlCommon.SuspendLayout();
            this.tbcPermission.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcUser
            // 
            this.tbcUser.Controls.Add(this.tbpUser);
            this.tbcUser.Controls.Add(this.tbpRole);
            this.tbcUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcUser.ImageList = this.imgButton;
            this.tbcUser.Location = new System.Drawing.Point(0, 0);
            this.tbcUser.Name = "tbcUser";
            this.tbcUser.SelectedIndex = 0;
            this.tbcUser.Size = new System.Drawing.Size(561, 363);
            this.tbcUser.TabIndex = 0;
            this.tbcUser.SelectedIndexChanged += new System.EventHandler(this.tbcUser_SelectedIndexChanged);
            // 
            // tbpUser
            // 
            this.tbpUser.Controls.Add(this.panel2);
            this.tbpUser.Controls.Add(this.panel1);
            this.tbpUser.ImageKey = "Contact.ico";
            this.tbpUser.Location = new System.Drawing.Point(4, 23);
            this.tbpUser.Name = "tbpUser";
            this.tbpUser.Padding = new System.Windows.Forms.Padding(3);
            this.tbpUser.Size = new System.Drawing.Size(553, 336);
            this.tbpUser.TabIndex = 0;
            this.tbpUser.Text = "用户";
            this.tbpUser.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvUser);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 159);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(547, 174);
            this.panel2.TabIndex = 11;
            // 
            // dgvUser
            // 
            this.dgvUser.AllowUserToAddRows = false;
            this.dgvUser.AllowUserToDeleteRows = false;
            this.dgvUser.BackgroundColor = System.Drawing.Color.White;
            this.dgvUser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUser.Location = new System.Drawing.Point(0, 0);
            this.dgvUser.MultiSelect = false;
            this.dgvUser.Name = "dgvUser";
            this.dgvUser.ReadOnly = true;
            this.dgvUser.RowTemplate.Height = 23;
            this.dgvUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUser.Size = new System.Drawing.Size(547, 174);
            this.dgvUser.TabIndex = 0;
            this.dgvUser.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUser_CellClick);
            this.dgvUser.SelectionChanged += new System.EventHandler(this.dgvUser_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.btnEditPwd);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(547, 156);
            this.panel1.TabIndex = 10;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.lblUser);
            this.panel4.Controls.Add(this.chkIsEffective);
            this.panel4.Controls.Add(this.txtUserName);
            this.panel4.Controls.Add(this.lblPwd);
            this.panel4.Controls.Add(this.cboRole);
            this.panel4.Controls.Add(this.txtPassword);
            this.panel4.Controls.Add(this.lblRole);
            this.panel4.Controls.Add(this.lblID);
            this.panel4.Controls.Add(this.lblPassword);
            this.panel4.Controls.Add(this.txtID);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 56);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(547, 100);
            this.panel4.TabIndex = 20;
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(13, 18);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(41, 12);
            this.lblUser.TabIndex = 2;
            this.lblUser.Text = "用户名";
            // 
            // chkIsEffective
            // 
            this.chkIsEffective.AutoSize = true;
            this.chkIsEffective.Location = new System.Drawing.Point(384, 11);
            this.chkIsEffective.Name = "chkIsEffective";
            this.chkIsEffective.Size = new System.Drawing.Size(72, 16);
            this.chkIsEffective.TabIndex = 19;
            this.chkIsEffective.Text = "是否有效";
            this.chkIsEffective.UseVisualStyleBackColor = true;
            this.chkIsEffective.Visible = false;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(72, 9);
            this.txtUserName.MaxLength = 10;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(100, 21);
            this.txtUserName.TabIndex = 6;
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(382, 47);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(91, 32);
            this.lblPwd.TabIndex = 18;
            this.lblPwd.Text = "默认初始密码：111111";
            // 
            // cboRole
            // 
            this.cboRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRole.FormattingEnabled = true;
            this.cboRole.Location = new System.Drawing.Point(72, 48);
            this.cboRole.Name = "cboRole";
            this.cboRole.Size = new System.Drawing.Size(100, 20);
            this.cboRole.TabIndex = 5;
            this.cboRole.SelectedIndexChanged += new System.EventHandler(this.cboRole_SelectedIndexChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new System.Drawing.Point(259, 47);
            this.txtPassword.MaxLength = 20;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(100, 21);
            this.txtPassword.TabIndex = 7;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblRole
            // 
            this.lblRole.AutoSize = true;
            this.lblRole.Location = new System.Drawing.Point(13, 56);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(29, 12);
            this.lblRole.TabIndex = 4;
            this.lblRole.Text = "角色";
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(200, 17);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(17, 12);
            this.lblID.TabIndex = 8;
            this.lblID.Text = "ID";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(200, 56);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 12);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "初始密码";
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(259, 8);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(100, 21);
            this.txtID.TabIndex = 9;
            // 
            // btnEditPwd
            // 
            this.btnEditPwd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditPwd.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEditPwd.ImageKey = "Shell32 105.ico";
            this.btnEditPwd.ImageList = this.imgButton;
            this.btnEditPwd.Location = new System.Drawing.Point(338, 7);
            this.btnEditPwd.Name = "btnEditPwd";
            this.btnEditPwd.Size = new System.Drawing.Size(70, 40);
            this.btnEditPwd.TabIndex = 17;
            this.btnEditPwd.Text = "修改密码";
            this.btnEditPwd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEditPwd.UseVisualStyleBackColor = true;
            this.btnEditPwd.Click += new System.EventHandler(this.btnEditPwd_Click);
            // 
            // imgButton
            // 
            this.imgButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButton.ImageStream")));
            this.imgButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imgButton.Images.SetKeyName(0, "Shell32 105.ico");
            this.imgButton.Images.SetKeyName(1, "User-Edit-2.ico");
            this.imgButton.Images.SetKeyName(2, "User-Add-2.ico");
            this.imgButton.Images.SetKeyName(3, "User-Options-2.ico");
            this.imgButton.Images.SetKeyName(4, "User-2.ico");
            this.imgButton.Images.SetKeyName(5, "Contact-New.ico");
            this.imgButton.Images.SetKeyName(6, "Contact.ico");
            this.imgButton.Images.SetKeyName(7, "Contact-Add.ico");
            this.imgButton.Images.SetKeyName(8, "Contact-Edit.ico");
            this.imgButton.Images.SetKeyName(9, "Redo.ico");
            this.imgButton.Images.SetKeyName(10, "User-Delete-2.ico");
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEdit.ImageKey = "Contact-Edit.ico";
            this.btnEdit.ImageList = this.imgButton;
            this.btnEdit.Location = new System.Drawing.Point(92, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(70, 40);
            this.btnEdit.TabIndex = 16;
            this.btnEdit.Text = "修改";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAdd.ImageKey = "Contact-Add.ico";
            this.btnAdd.ImageList = this.imgButton;
            this.btnAdd.Location = new System.Drawing.Point(16, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 40);
            this.btnAdd.TabIndex = 15;
            this.btnAdd.Text = "添加";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancel.ImageKey = "Redo.ico";
            this.btnCancel.ImageList = this.imgButton;
            this.btnCancel.Location = new System.Drawing.Point(244, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 40);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.ImageKey = "Contact.ico";
            this.btnSave.ImageList = this.imgButton;
            this.btnSave.Location = new System.Drawing.Point(168, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 40);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "保存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tbpRole
            // 
            this.tbpRole.Controls.Add(this.pnlCommon);
            this.tbpRole.Controls.Add(this.panel3);
            this.tbpRole.ImageKey = "User-2.ico";
            this.tbpRole.Location = new System.Drawing.Point(4, 23);
            this.tbpRole.Name = "tbpRole";
            this.tbpRole.Padding = new System.Windows.Forms.Padding(3);
            this.tbpRole.Size = new System.Drawing.Size(553, 336);
            this.tbpRole.TabIndex = 1;
            this.tbpRole.Text = "角色";
            this.tbpRole.UseVisualStyleBackColor = true;
            // 
            // pnlCommon
            // 
            this.pnlCommon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCommon.Controls.Add(this.tbcPermission);
            this.pnlCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCommon.Location = new System.Drawing.Point(3, 84);
            this.pnlCommon.Name = "pnlCommon";
            this.pnlCommon.Size = new System.Drawing.Size(547, 249);
            this.pnlCommon.TabIndex = 12;
            // 
            // tbcPermission
            // 
            this.tbcPermission.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tbcPermission.Controls.Add(this.tbpMdc);
            this.tbcPermission.Controls.Add(this.tbpChsMdc);
            this.tbcPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcPermission.ImageList = this.imlMdcType;
            this.tbcPermission.Location = new System.Drawing.Point(0, 0);
            this.tbcPermission.Name = "tbcPermission";
            this.tbcPermission.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbcPermission.RightToLeftLayout = true;
            this.tbcPermission.SelectedIndex = 0;
            this.tbcPermission.Size = new System.Drawing.Size(543, 245);
            this.tbcPermission.TabIndex = 9;
            // 
            // tbpMdc
            // 
            this.tbpMdc.AutoScroll = true;
            this.tbpMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbpMdc.ImageIndex = 1;
            this.tbpMdc.Location = new System.Drawing.Point(4, 26);
            this.tbpMdc.Name = "tbpMdc";
            this.tbpMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdc.Size = new System.Drawing.Size(535, 215);
            this.tbpMdc.TabIndex = 0;
            this.tbpMdc.Text = "药品";
            this.tbpMdc.UseVisualStyleBackColor = true;
            // 
            // tbpChsMdc
            // 
            this.tbpChsMdc.AutoScroll = true;
            this.tbpChsMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbpChsMdc.ImageIndex = 0;
            this.tbpChsMdc.Location = new System.Drawing.Point(4, 26);
            this.tbpChsMdc.Name = "tbpChsMdc";
            this.tbpChsMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpChsMdc.Size = new System.Drawing.Size(535, 215);
            this.tbpChsMdc.TabIndex = 1;
            this.tbpChsMdc.Text = "中药";
            this.tbpChsMdc.UseVisualStyleBackColor = true;
            // 
            // imlMdcType
            // 
            this.imlMdcType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMdcType.ImageStream")));
            this.imlMdcType.TransparentColor = System.Drawing.Color.Transparent;
            this.imlMdcType.Images.SetKeyName(0, "");
            this.imlMdcType.Images.SetKeyName(1, "");
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.btnEditRole);
            this.panel3.Controls.Add(this.btnCancelRole);
            this.panel3.Controls.Add(this.btnAddRole);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Controls.Add(this.btnDeleteRole);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(547, 81);
            this.panel3.TabIndex = 10;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.lblRoleName);
            this.panel5.Controls.Add(this.cboRoleNew);
            this.panel5.Controls.Add(this.lblRoleNew);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 48);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(547, 33);
            this.panel5.TabIndex = 10;
            // 
            // cboRoleNew
            // 
            this.cboRoleNew.FormattingEnabled = true;
            this.cboRoleNew.Location = new System.Drawing.Point(65, 7);
            this.cboRoleNew.Name = "cboRoleNew";
            this.cboRoleNew.Size = new System.Drawing.Size(121, 20);
            this.cboRoleNew.TabIndex = 3;
            this.cboRoleNew.SelectedIndexChanged += new System.EventHandler(this.cboRoleNew_SelectedIndexChanged);
            // 
            // lblRoleNew
            // 
            this.lblRoleNew.AutoSize = true;
            this.lblRoleNew.Location = new System.Drawing.Point(9, 10);
            this.lblRoleNew.Name = "lblRoleNew";
            this.lblRoleNew.Size = new System.Drawing.Size(29, 12);
            this.lblRoleNew.TabIndex = 4;
            this.lblRoleNew.Text = "角色";
            // 
            // btnEditRole
            // 
            this.btnEditRole.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditRole.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEditRole.ImageKey = "User-Edit-2.ico";
            this.btnEditRole.ImageList = this.imgButton;
            this.btnEditRole.Location = new System.Drawing.Point(90, 3);
            this.btnEditRole.Name = "btnEditRole";
            this.btnEditRole.Size = new System.Drawing.Size(70, 40);
            this.btnEditRole.TabIndex = 9;
            this.btnEditRole.Text = "修改";
            this.btnEditRole.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEditRole.UseVisualStyleBackColor = true;
            this.btnEditRole.Click += new System.EventHandler(this.btnEditRole_Click);
            // 
            // btnCancelRole
            // 
            this.btnCancelRole.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancelRole.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancelRole.ImageKey = "Redo.ico";
            this.btnCancelRole.ImageList = this.imgButton;
            this.btnCancelRole.Location = new System.Drawing.Point(318, 3);
            this.btnCancelRole.Name = "btnCancelRole";
            this.btnCancelRole.Size = new System.Drawing.Size(70, 40);
            this.btnCancelRole.TabIndex = 8;
            this.btnCancelRole.Text = "取消";
            this.btnCancelRole.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancelRole.UseVisualStyleBackColor = true;
            this.btnCancelRole.Click += new System.EventHandler(this.btnCancelRole_Click);
            // 
            // btnAddRole
            // 
            this.btnAddRole.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddRole.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAddRole.ImageKey = "User-Add-2.ico";
            this.btnAddRole.ImageList = this.imgButton;
            this.btnAddRole.Location = new System.Drawing.Point(14, 3);
            this.btnAddRole.Name = "btnAddRole";
            this.btnAddRole.Size = new System.Drawing.Size(70, 40);
            this.btnAddRole.TabIndex = 6;
            this.btnAddRole.Text = "添加";
            this.btnAddRole.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAddRole.UseVisualStyleBackColor = true;
            this.btnAddRole.Click += new System.EventHandler(this.btnAddRole_Click);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOK.ImageKey = "User-2.ico";
            this.btnOK.ImageList = this.imgButton;
            this.btnOK.Location = new System.Drawing.Point(242, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 40);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "保存";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDeleteRole
            // 
            this.btnDeleteRole.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDeleteRole.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDeleteRole.ImageKey = "User-Delete-2.ico";
            this.btnDeleteRole.ImageList = this.imgButton;
            this.btnDeleteRole.Location = new System.Drawing.Point(166, 3);
            this.btnDeleteRole.Name = "btnDeleteRole";
            this.btnDeleteRole.Size = new System.Drawing.Size(70, 40);
            this.btnDeleteRole.TabIndex = 5;
            this.btnDeleteRole.Text = "删除";
            this.btnDeleteRole.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeleteRole.UseVisualStyleBackColor = true;
            this.btnDeleteRole.Click += new System.EventHandler(this.btnDeleteRole_Click);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.tbcUser);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(565, 367);
            this.panel6.TabIndex = 1;
            // 
            // lblRoleName
            // 
            this.lblRoleName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRoleName.Location = new System.Drawing.Point(221, 3);
            this.lblRoleName.Name = "lblRoleName";
            this.lblRoleName.Size = new System.Drawing.Size(100, 23);
            this.lblRoleName.TabIndex = 6;
            this.lblRoleName.Visible = false;
            // 
            // UserFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 367);
            this.Controls.Add(this.panel6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户";
            this.Load += new System.EventHandler(this.UserFrm_Load);
            this.tbcUser.ResumeLayout(false);
            this.tbpUser.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tbpRole.ResumeLayout(false);
            this.pnlCommon.ResumeLayout(false);
            this.tbcPermission.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbcUser;
        private System.Windows.Forms.TabPage tbpUser;
        private System.Windows.Forms.TabPage tbpRole;
        private System.Windows.Forms.DataGridView dgvUser;
        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.ComboBox cboRole;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEditPwd;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.CheckBox chkIsEffective;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Label lblRoleNew;
        private System.Windows.Forms.ComboBox cboRoleNew;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAddRole;
        private System.Windows.Forms.Button btnDeleteRole;
        private System.Windows.Forms.TabControl tbcPermission;
        private System.Windows.Forms.TabPage tbpMdc;
        private System.Windows.Forms.TabPage tbpChsMdc;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlCommon;
        private System.Windows.Forms.ImageList imlMdcType;
        private System.Windows.Forms.Button btnCancelRole;
        private System.Windows.Forms.Button btnEditRole;
        private System.Windows.Forms.ImageList imgButton;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label lblRoleName;
    }
}
