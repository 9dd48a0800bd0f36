namespace CalmeVik.GBMMS.Windows.Member
{
    partial class MemberCardLog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberCardLog));
            this.btnCancal = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rdoID = new System.Windows.Forms.RadioButton();
            this.rdoIdentityCard = new System.Windows.Forms.RadioButton();
            this.btnFind = new System.Windows.Forms.Button();
            this.txtFindIdentityCard = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtFindID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.gpbBaseInfo = new System.Windows.Forms.GroupBox();
            this.txtDrugName = new System.Windows.Forms.TextBox();
            this.lblDrugName = new System.Windows.Forms.Label();
            this.txtIdentityCard = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblIdentityCard = new System.Windows.Forms.Label();
            this.txtAddress = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.dptLoginDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.dtpBirthday = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.rdoWoman = new System.Windows.Forms.RadioButton();
            this.rdoMan = new System.Windows.Forms.RadioButton();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSex = new System.Windows.Forms.Label();
            this.lblBirthday = new System.Windows.Forms.Label();
            this.lblLoginDate = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.gpbMember = new System.Windows.Forms.GroupBox();
            this.cboIsEffective = new System.Windows.Forms.CheckBox();
            this.txtDiscount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.txtFraction = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtCardState = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblCardState = new System.Windows.Forms.Label();
            this.lblFraction = new System.Windows.Forms.Label();
            this.txtCash = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtRemarks = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblID = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblCash = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.rdoPhone = new System.Windows.Forms.RadioButton();
            this.gpbBaseInfo.SuspendLayout();
            this.gpbMember.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancal
            // 
            this.btnCancal.Location = new System.Drawing.Point(401, 417);
            this.btnCancal.Name = "btnCancal";
            this.btnCancal.Size = new System.Drawing.Size(80, 25);
            this.btnCancal.TabIndex = 13;
            this.btnCancal.Text = "退出";
            this.btnCancal.UseVisualStyleBackColor = true;
            this.btnCancal.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(305, 417);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rdoID
            // 
            this.rdoID.AutoSize = true;
            this.rdoID.Location = new System.Drawing.Point(29, 12);
            this.rdoID.Name = "rdoID";
            this.rdoID.Size = new System.Drawing.Size(47, 16);
            this.rdoID.TabIndex = 36;
            this.rdoID.Text = "卡号";
            this.rdoID.UseVisualStyleBackColor = true;
            this.rdoID.CheckedChanged += new System.EventHandler(this.rdoID_CheckedChanged);
            // 
            // rdoIdentityCard
            // 
            this.rdoIdentityCard.AutoSize = true;
            this.rdoIdentityCard.Checked = true;
            this.rdoIdentityCard.Location = new System.Drawing.Point(29, 37);
            this.rdoIdentityCard.Name = "rdoIdentityCard";
            this.rdoIdentityCard.Size = new System.Drawing.Size(71, 16);
            this.rdoIdentityCard.TabIndex = 35;
            this.rdoIdentityCard.TabStop = true;
            this.rdoIdentityCard.Text = "身份证号";
            this.rdoIdentityCard.UseVisualStyleBackColor = true;
            this.rdoIdentityCard.CheckedChanged += new System.EventHandler(this.rdoIdentityCard_CheckedChanged);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(397, 33);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 34;
            this.btnFind.Text = "查找";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // txtFindIdentityCard
            // 
            this.txtFindIdentityCard.FoucDownContrl = null;
            this.txtFindIdentityCard.FoucEnterContrl = this.btnOK;
            this.txtFindIdentityCard.FoucLeftContrl = null;
            this.txtFindIdentityCard.FoucRightContrl = null;
            this.txtFindIdentityCard.FoucUpContrl = null;
            this.txtFindIdentityCard.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFindIdentityCard.Location = new System.Drawing.Point(111, 34);
            this.txtFindIdentityCard.MaxLength = 18;
            this.txtFindIdentityCard.Name = "txtFindIdentityCard";
            this.txtFindIdentityCard.Size = new System.Drawing.Size(133, 21);
            this.txtFindIdentityCard.TabIndex = 33;
            this.txtFindIdentityCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindIdentityCard_KeyDown);
            // 
            // txtFindID
            // 
            this.txtFindID.Enabled = false;
            this.txtFindID.FoucDownContrl = null;
            this.txtFindID.FoucEnterContrl = this.btnOK;
            this.txtFindID.FoucLeftContrl = null;
            this.txtFindID.FoucRightContrl = null;
            this.txtFindID.FoucUpContrl = null;
            this.txtFindID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFindID.Location = new System.Drawing.Point(111, 7);
            this.txtFindID.MaxLength = 20;
            this.txtFindID.Name = "txtFindID";
            this.txtFindID.Size = new System.Drawing.Size(133, 21);
            this.txtFindID.TabIndex = 32;
            this.txtFindID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindID_KeyDown);
            // 
            // gpbBaseInfo
            // 
            this.gpbBaseInfo.Controls.Add(this.txtDrugName);
            this.gpbBaseInfo.Controls.Add(this.lblDrugName);
            this.gpbBaseInfo.Controls.Add(this.txtIdentityCard);
            this.gpbBaseInfo.Controls.Add(this.lblIdentityCard);
            this.gpbBaseInfo.Controls.Add(this.txtAddress);
            this.gpbBaseInfo.Controls.Add(this.dptLoginDate);
            this.gpbBaseInfo.Controls.Add(this.dtpBirthday);
            this.gpbBaseInfo.Controls.Add(this.txtName);
            this.gpbBaseInfo.Controls.Add(this.rdoWoman);
            this.gpbBaseInfo.Controls.Add(this.rdoMan);
            this.gpbBaseInfo.Controls.Add(this.lblName);
            this.gpbBaseInfo.Controls.Add(this.lblSex);
            this.gpbBaseInfo.Controls.Add(this.lblBirthday);
            this.gpbBaseInfo.Controls.Add(this.lblLoginDate);
            this.gpbBaseInfo.Controls.Add(this.lblAddress);
            this.gpbBaseInfo.Enabled = false;
            this.gpbBaseInfo.Location = new System.Drawing.Point(23, 87);
            this.gpbBaseInfo.Name = "gpbBaseInfo";
            this.gpbBaseInfo.Size = new System.Drawing.Size(451, 147);
            this.gpbBaseInfo.TabIndex = 31;
            this.gpbBaseInfo.TabStop = false;
            this.gpbBaseInfo.Text = "基本资料";
            // 
            // txtDrugName
            // 
            this.txtDrugName.Location = new System.Drawing.Point(304, 24);
            this.txtDrugName.Name = "txtDrugName";
            this.txtDrugName.Size = new System.Drawing.Size(119, 21);
            this.txtDrugName.TabIndex = 27;
            // 
            // lblDrugName
            // 
            this.lblDrugName.AutoSize = true;
            this.lblDrugName.Location = new System.Drawing.Point(245, 25);
            this.lblDrugName.Name = "lblDrugName";
            this.lblDrugName.Size = new System.Drawing.Size(53, 12);
            this.lblDrugName.TabIndex = 26;
            this.lblDrugName.Text = "药房名称";
            // 
            // txtIdentityCard
            // 
            this.txtIdentityCard.FoucDownContrl = null;
            this.txtIdentityCard.FoucEnterContrl = null;
            this.txtIdentityCard.FoucLeftContrl = null;
            this.txtIdentityCard.FoucRightContrl = null;
            this.txtIdentityCard.FoucUpContrl = null;
            this.txtIdentityCard.Location = new System.Drawing.Point(77, 24);
            this.txtIdentityCard.MaxLength = 18;
            this.txtIdentityCard.Name = "txtIdentityCard";
            this.txtIdentityCard.Size = new System.Drawing.Size(133, 21);
            this.txtIdentityCard.TabIndex = 23;
            // 
            // lblIdentityCard
            // 
            this.lblIdentityCard.AutoSize = true;
            this.lblIdentityCard.Location = new System.Drawing.Point(18, 25);
            this.lblIdentityCard.Name = "lblIdentityCard";
            this.lblIdentityCard.Size = new System.Drawing.Size(53, 12);
            this.lblIdentityCard.TabIndex = 22;
            this.lblIdentityCard.Text = "身份证号";
            // 
            // txtAddress
            // 
            this.txtAddress.FoucDownContrl = null;
            this.txtAddress.FoucEnterContrl = null;
            this.txtAddress.FoucLeftContrl = null;
            this.txtAddress.FoucRightContrl = null;
            this.txtAddress.FoucUpContrl = null;
            this.txtAddress.Location = new System.Drawing.Point(77, 112);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(346, 21);
            this.txtAddress.TabIndex = 21;
            // 
            // dptLoginDate
            // 
            this.dptLoginDate.FoucDownContrl = null;
            this.dptLoginDate.FoucEnterContrl = null;
            this.dptLoginDate.FoucLeftContrl = null;
            this.dptLoginDate.FoucRightContrl = null;
            this.dptLoginDate.FoucUpContrl = null;
            this.dptLoginDate.Location = new System.Drawing.Point(304, 80);
            this.dptLoginDate.Name = "dptLoginDate";
            this.dptLoginDate.Size = new System.Drawing.Size(119, 26);
            this.dptLoginDate.TabIndex = 18;
            this.dptLoginDate.Value = "    -  -";
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.FoucDownContrl = null;
            this.dtpBirthday.FoucEnterContrl = null;
            this.dtpBirthday.FoucLeftContrl = null;
            this.dtpBirthday.FoucRightContrl = null;
            this.dtpBirthday.FoucUpContrl = null;
            this.dtpBirthday.Location = new System.Drawing.Point(304, 46);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Size = new System.Drawing.Size(119, 26);
            this.dtpBirthday.TabIndex = 17;
            this.dtpBirthday.Value = "    -  -";
            // 
            // txtName
            // 
            this.txtName.FoucDownContrl = null;
            this.txtName.FoucEnterContrl = null;
            this.txtName.FoucLeftContrl = null;
            this.txtName.FoucRightContrl = null;
            this.txtName.FoucUpContrl = null;
            this.txtName.Location = new System.Drawing.Point(77, 51);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(133, 21);
            this.txtName.TabIndex = 15;
            // 
            // rdoWoman
            // 
            this.rdoWoman.AutoSize = true;
            this.rdoWoman.Location = new System.Drawing.Point(80, 83);
            this.rdoWoman.Name = "rdoWoman";
            this.rdoWoman.Size = new System.Drawing.Size(35, 16);
            this.rdoWoman.TabIndex = 14;
            this.rdoWoman.TabStop = true;
            this.rdoWoman.Text = "女";
            this.rdoWoman.UseVisualStyleBackColor = true;
            // 
            // rdoMan
            // 
            this.rdoMan.AutoSize = true;
            this.rdoMan.Location = new System.Drawing.Point(151, 83);
            this.rdoMan.Name = "rdoMan";
            this.rdoMan.Size = new System.Drawing.Size(35, 16);
            this.rdoMan.TabIndex = 13;
            this.rdoMan.TabStop = true;
            this.rdoMan.Text = "男";
            this.rdoMan.UseVisualStyleBackColor = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(18, 51);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "姓名";
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Location = new System.Drawing.Point(18, 83);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new System.Drawing.Size(29, 12);
            this.lblSex.TabIndex = 12;
            this.lblSex.Text = "性别";
            // 
            // lblBirthday
            // 
            this.lblBirthday.AutoSize = true;
            this.lblBirthday.Location = new System.Drawing.Point(245, 51);
            this.lblBirthday.Name = "lblBirthday";
            this.lblBirthday.Size = new System.Drawing.Size(53, 12);
            this.lblBirthday.TabIndex = 10;
            this.lblBirthday.Text = "出生日期";
            // 
            // lblLoginDate
            // 
            this.lblLoginDate.AutoSize = true;
            this.lblLoginDate.Location = new System.Drawing.Point(245, 80);
            this.lblLoginDate.Name = "lblLoginDate";
            this.lblLoginDate.Size = new System.Drawing.Size(53, 12);
            this.lblLoginDate.TabIndex = 7;
            this.lblLoginDate.Text = "申请时间";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(18, 112);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(29, 12);
            this.lblAddress.TabIndex = 4;
            this.lblAddress.Text = "地址";
            // 
            // gpbMember
            // 
            this.gpbMember.Controls.Add(this.cboIsEffective);
            this.gpbMember.Controls.Add(this.txtDiscount);
            this.gpbMember.Controls.Add(this.lblDiscount);
            this.gpbMember.Controls.Add(this.txtFraction);
            this.gpbMember.Controls.Add(this.txtCardState);
            this.gpbMember.Controls.Add(this.lblCardState);
            this.gpbMember.Controls.Add(this.lblFraction);
            this.gpbMember.Controls.Add(this.txtCash);
            this.gpbMember.Controls.Add(this.txtRemarks);
            this.gpbMember.Controls.Add(this.txtID);
            this.gpbMember.Controls.Add(this.lblID);
            this.gpbMember.Controls.Add(this.lblRemarks);
            this.gpbMember.Controls.Add(this.lblCash);
            this.gpbMember.Enabled = false;
            this.gpbMember.Location = new System.Drawing.Point(23, 240);
            this.gpbMember.Name = "gpbMember";
            this.gpbMember.Size = new System.Drawing.Size(451, 166);
            this.gpbMember.TabIndex = 30;
            this.gpbMember.TabStop = false;
            this.gpbMember.Text = "会员卡状态";
            // 
            // cboIsEffective
            // 
            this.cboIsEffective.AutoSize = true;
            this.cboIsEffective.Location = new System.Drawing.Point(6, 0);
            this.cboIsEffective.Name = "cboIsEffective";
            this.cboIsEffective.Size = new System.Drawing.Size(72, 16);
            this.cboIsEffective.TabIndex = 44;
            this.cboIsEffective.Text = "是否启用";
            this.cboIsEffective.UseVisualStyleBackColor = true;
            this.cboIsEffective.CheckedChanged += new System.EventHandler(this.cboIsEffective_CheckedChanged);
            // 
            // txtDiscount
            // 
            this.txtDiscount.FoucDownContrl = null;
            this.txtDiscount.FoucEnterContrl = null;
            this.txtDiscount.FoucLeftContrl = null;
            this.txtDiscount.FoucRightContrl = null;
            this.txtDiscount.FoucUpContrl = null;
            this.txtDiscount.Location = new System.Drawing.Point(77, 53);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(109, 21);
            this.txtDiscount.TabIndex = 43;
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(18, 53);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(53, 12);
            this.lblDiscount.TabIndex = 42;
            this.lblDiscount.Text = "会员折扣";
            // 
            // txtFraction
            // 
            this.txtFraction.FoucDownContrl = null;
            this.txtFraction.FoucEnterContrl = null;
            this.txtFraction.FoucLeftContrl = null;
            this.txtFraction.FoucRightContrl = null;
            this.txtFraction.FoucUpContrl = null;
            this.txtFraction.Location = new System.Drawing.Point(304, 50);
            this.txtFraction.Name = "txtFraction";
            this.txtFraction.Size = new System.Drawing.Size(119, 21);
            this.txtFraction.TabIndex = 41;
            // 
            // txtCardState
            // 
            this.txtCardState.FoucDownContrl = null;
            this.txtCardState.FoucEnterContrl = null;
            this.txtCardState.FoucLeftContrl = null;
            this.txtCardState.FoucRightContrl = null;
            this.txtCardState.FoucUpContrl = null;
            this.txtCardState.Location = new System.Drawing.Point(304, 23);
            this.txtCardState.Name = "txtCardState";
            this.txtCardState.Size = new System.Drawing.Size(119, 21);
            this.txtCardState.TabIndex = 39;
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.Location = new System.Drawing.Point(245, 23);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Size = new System.Drawing.Size(53, 12);
            this.lblCardState.TabIndex = 38;
            this.lblCardState.Text = "当前状态";
            // 
            // lblFraction
            // 
            this.lblFraction.AutoSize = true;
            this.lblFraction.Location = new System.Drawing.Point(245, 53);
            this.lblFraction.Name = "lblFraction";
            this.lblFraction.Size = new System.Drawing.Size(29, 12);
            this.lblFraction.TabIndex = 37;
            this.lblFraction.Text = "积分";
            // 
            // txtCash
            // 
            this.txtCash.DecimalLength = 2;
            this.txtCash.FoucDownContrl = null;
            this.txtCash.FoucEnterContrl = null;
            this.txtCash.FoucLeftContrl = null;
            this.txtCash.FoucRightContrl = null;
            this.txtCash.FoucUpContrl = null;
            this.txtCash.Location = new System.Drawing.Point(77, 80);
            this.txtCash.Name = "txtCash";
            this.txtCash.Size = new System.Drawing.Size(109, 21);
            this.txtCash.TabIndex = 34;
            this.txtCash.Text = "0.00";
            // 
            // txtRemarks
            // 
            this.txtRemarks.FoucDownContrl = null;
            this.txtRemarks.FoucEnterContrl = null;
            this.txtRemarks.FoucLeftContrl = null;
            this.txtRemarks.FoucRightContrl = null;
            this.txtRemarks.FoucUpContrl = null;
            this.txtRemarks.Location = new System.Drawing.Point(77, 112);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(346, 39);
            this.txtRemarks.TabIndex = 32;
            // 
            // txtID
            // 
            this.txtID.FoucDownContrl = null;
            this.txtID.FoucEnterContrl = null;
            this.txtID.FoucLeftContrl = null;
            this.txtID.FoucRightContrl = null;
            this.txtID.FoucUpContrl = null;
            this.txtID.Location = new System.Drawing.Point(77, 26);
            this.txtID.MaxLength = 20;
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(109, 21);
            this.txtID.TabIndex = 31;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(18, 26);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(41, 12);
            this.lblID.TabIndex = 28;
            this.lblID.Text = "会员号";
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(18, 112);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(29, 12);
            this.lblRemarks.TabIndex = 29;
            this.lblRemarks.Text = "备注";
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.Location = new System.Drawing.Point(18, 80);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(29, 12);
            this.lblCash.TabIndex = 30;
            this.lblCash.Text = "余额";
            // 
            // txtPhone
            // 
            this.txtPhone.Enabled = false;
            this.txtPhone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPhone.Location = new System.Drawing.Point(111, 61);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(133, 21);
            this.txtPhone.TabIndex = 38;
            this.txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhone_KeyDown);
            // 
            // rdoPhone
            // 
            this.rdoPhone.AutoSize = true;
            this.rdoPhone.Location = new System.Drawing.Point(29, 62);
            this.rdoPhone.Name = "rdoPhone";
            this.rdoPhone.Size = new System.Drawing.Size(83, 16);
            this.rdoPhone.TabIndex = 37;
            this.rdoPhone.TabStop = true;
            this.rdoPhone.Text = "电话或手机";
            this.rdoPhone.UseVisualStyleBackColor = true;
            this.rdoPhone.CheckedChanged += new System.EventHandler(this.rdoPhone_CheckedChanged);
            // 
            // MemberCardLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 456);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.rdoPhone);
            this.Controls.Add(this.rdoID);
            this.Controls.Add(this.rdoIdentityCard);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.txtFindIdentityCard);
            this.Controls.Add(this.txtFindID);
            this.Controls.Add(this.gpbBaseInfo);
            this.Controls.Add(this.gpbMember);
            this.Controls.Add(this.btnCancal);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MemberCardLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MemberCardLogout";
            this.Shown += new System.EventHandler(this.MemberCardLog_Shown);
            this.gpbBaseInfo.ResumeLayout(false);
            this.gpbBaseInfo.PerformLayout();
            this.gpbMember.ResumeLayout(false);
            this.gpbMember.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancal;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rdoID;
        private System.Windows.Forms.RadioButton rdoIdentityCard;
        private System.Windows.Forms.Button btnFind;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtFindIdentityCard;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtFindID;
        private System.Windows.Forms.GroupBox gpbBaseInfo;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtIdentityCard;
        private System.Windows.Forms.Label lblIdentityCard;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtAddress;
        private CalmeVik.CSharp.Ctrl.DateEdit dptLoginDate;
        private CalmeVik.CSharp.Ctrl.DateEdit dtpBirthday;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
        private System.Windows.Forms.RadioButton rdoWoman;
        private System.Windows.Forms.RadioButton rdoMan;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblSex;
        private System.Windows.Forms.Label lblBirthday;
        private System.Windows.Forms.Label lblLoginDate;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.GroupBox gpbMember;
        private System.Windows.Forms.CheckBox cboIsEffective;
        private CalmeVik.GBMMS.Ctrl.EditNumBox txtDiscount;
        private System.Windows.Forms.Label lblDiscount;
        private CalmeVik.GBMMS.Ctrl.EditNumBox txtFraction;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtCardState;
        private System.Windows.Forms.Label lblCardState;
        private System.Windows.Forms.Label lblFraction;
        private CalmeVik.GBMMS.Ctrl.EditNumBox txtCash;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtRemarks;
        private CalmeVik.GBMMS.Ctrl.TextBoxComm txtID;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblCash;
        private System.Windows.Forms.TextBox txtDrugName;
        private System.Windows.Forms.Label lblDrugName;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.RadioButton rdoPhone;
    }
}
