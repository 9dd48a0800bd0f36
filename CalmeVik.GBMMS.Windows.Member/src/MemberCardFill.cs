/*
 * Runs a loyalty-card top-up dialog. Three radio buttons pick whether the member is looked up by
 * card number, ID-card number or phone, and Find or Enter sends that text to the MemberCardFCD
 * facade. The first returned row fills the detail and card-status groups. Checking IsEffective
 * from that row is what enables the amount box and the OK button. Every change to the amount
 * recomputes the projected balance from the loaded balance. OK first writes the projected
 * balance back against the member's ID-card number, then inserts a MemberFillCash record, and
 * then closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.Member
{
	/// <summary>
	/// 会员充值
	/// </summary>
	public class MemberCardFill : System.Windows.Forms.Form
	{
        /// <summary>
        /// Success message: {0} receives the top-up amount text and {1} the new balance text, each
        /// on its own line.
        /// </summary>
        private const string FILL_CASH = "充值成功！\n充值金额：{0} \n当前余额：{1}";
		private System.Windows.Forms.GroupBox gpbMember;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rdoWoman;
		private System.Windows.Forms.RadioButton rdoMan;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblSex;
		private System.Windows.Forms.Label lblBirthday;
		private System.Windows.Forms.Label lblLoginDate;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label label1;
		private TextBoxComm txtAddress;
		private DateEdit dptLoginDate;
		private DateEdit dtpBirthday;
		private TextBoxComm txtName;
		private System.Windows.Forms.GroupBox gpbBaseInfo;
		private EditNumBox txtCash;
		private TextBoxComm txtRemarks;
		private TextBoxComm txtID;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblCash;
		private EditNumBox txtFraction;
		private TextBoxComm txtCardState;
		private System.Windows.Forms.Label lblCardState;
		private System.Windows.Forms.Label lblFraction;
		private System.Windows.Forms.RadioButton rdoID;
		private System.Windows.Forms.RadioButton rdoIdentityCard;
		private System.Windows.Forms.Button btnFind;
		private TextBoxComm txtFindIdentityCard;
		private TextBoxComm txtFindID;
		private EditNumBox txtDiscount;
		private System.Windows.Forms.Label lblDiscount;
		private EditNumBox nebCash;
		private TextBoxComm txtIdentityCard;
		private System.Windows.Forms.Label lblIdentityCard;
		private System.Windows.Forms.CheckBox cboIsEffective;
		private EditNumBox nebCashed;
		private System.Windows.Forms.Label lblCashed;
		/// <summary>
		/// Facade shared by every lookup and both save calls; it is created with the form, so it
		/// already exists when the identity constructor calls it.
		/// </summary>
		private MemberCardFCD memberCardFCD = new MemberCardFCD();
		private System.Windows.Forms.ErrorProvider error;
		private System.Windows.Forms.TextBox txtDrugName;
		private System.Windows.Forms.Label lblDrugName;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.RadioButton rdoPhone;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// 充值
        /// </summary>
        public MemberCardFill()
        {
            // Focus set here runs before the form is visible; MemberCardFill_Shown sets it again
            // once the form is shown.
            InitializeComponent();
            txtFindIdentityCard.Focus();
        }

        /// <summary>
        /// 充值查询
        /// </summary>
        public MemberCardFill(string identity)
        {
            InitializeComponent();
            // Loads the member before the form is shown, so the window opens already filled when
            // the identity matches; an empty result leaves every field at its designer default.
            ShowData(memberCardFCD.GetMemberCardByIdentity(identity));
            txtFindIdentityCard.Focus();
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the ErrorProvider, so disposing it also removes any error icon set
			// by btnOK_Click.
			if(disposing)
            {
				if (components != null) 
                {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberCardFill));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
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
            this.lblCashed = new System.Windows.Forms.Label();
            this.nebCashed = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.label1 = new System.Windows.Forms.Label();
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
            this.rdoID = new System.Windows.Forms.RadioButton();
            this.rdoIdentityCard = new System.Windows.Forms.RadioButton();
            this.btnFind = new System.Windows.Forms.Button();
            this.txtFindIdentityCard = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.nebCash = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtFindID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.rdoPhone = new System.Windows.Forms.RadioButton();
            this.gpbMember.SuspendLayout();
            this.gpbBaseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(284, 446);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(391, 446);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.gpbMember.Location = new System.Drawing.Point(17, 221);
            this.gpbMember.Name = "gpbMember";
            this.gpbMember.Size = new System.Drawing.Size(451, 157);
            this.gpbMember.TabIndex = 7;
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
            this.txtDiscount.Location = new System.Drawing.Point(77, 77);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(109, 21);
            this.txtDiscount.TabIndex = 43;
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(18, 78);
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
            this.txtFraction.Location = new System.Drawing.Point(304, 51);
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
            this.txtCardState.Location = new System.Drawing.Point(304, 20);
            this.txtCardState.Name = "txtCardState";
            this.txtCardState.Size = new System.Drawing.Size(119, 21);
            this.txtCardState.TabIndex = 39;
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.Location = new System.Drawing.Point(245, 20);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Size = new System.Drawing.Size(53, 12);
            this.lblCardState.TabIndex = 38;
            this.lblCardState.Text = "当前状态";
            // 
            // lblFraction
            // 
            this.lblFraction.AutoSize = true;
            this.lblFraction.Location = new System.Drawing.Point(245, 51);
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
            this.txtCash.Location = new System.Drawing.Point(77, 50);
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
            this.txtRemarks.Location = new System.Drawing.Point(77, 104);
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
            this.txtID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtID.Location = new System.Drawing.Point(77, 20);
            this.txtID.MaxLength = 20;
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(109, 21);
            this.txtID.TabIndex = 31;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(18, 24);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(41, 12);
            this.lblID.TabIndex = 28;
            this.lblID.Text = "会员号";
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(18, 107);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(29, 12);
            this.lblRemarks.TabIndex = 29;
            this.lblRemarks.Text = "备注";
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.Location = new System.Drawing.Point(18, 51);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(29, 12);
            this.lblCash.TabIndex = 30;
            this.lblCash.Text = "余额";
            // 
            // lblCashed
            // 
            this.lblCashed.AutoSize = true;
            this.lblCashed.Location = new System.Drawing.Point(262, 400);
            this.lblCashed.Name = "lblCashed";
            this.lblCashed.Size = new System.Drawing.Size(53, 12);
            this.lblCashed.TabIndex = 32;
            this.lblCashed.Text = "当前余额";
            // 
            // nebCashed
            // 
            this.nebCashed.DecimalLength = 2;
            this.nebCashed.FoucDownContrl = null;
            this.nebCashed.FoucEnterContrl = null;
            this.nebCashed.FoucLeftContrl = null;
            this.nebCashed.FoucRightContrl = null;
            this.nebCashed.FoucUpContrl = null;
            this.nebCashed.Location = new System.Drawing.Point(321, 397);
            this.nebCashed.Name = "nebCashed";
            this.nebCashed.Size = new System.Drawing.Size(119, 21);
            this.nebCashed.TabIndex = 31;
            this.nebCashed.Text = "0.00";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 400);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "充值现金";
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
            this.gpbBaseInfo.Location = new System.Drawing.Point(17, 79);
            this.gpbBaseInfo.Name = "gpbBaseInfo";
            this.gpbBaseInfo.Size = new System.Drawing.Size(451, 136);
            this.gpbBaseInfo.TabIndex = 19;
            this.gpbBaseInfo.TabStop = false;
            this.gpbBaseInfo.Text = "基本资料";
            // 
            // txtDrugName
            // 
            this.txtDrugName.Location = new System.Drawing.Point(304, 19);
            this.txtDrugName.Name = "txtDrugName";
            this.txtDrugName.Size = new System.Drawing.Size(119, 21);
            this.txtDrugName.TabIndex = 27;
            // 
            // lblDrugName
            // 
            this.lblDrugName.AutoSize = true;
            this.lblDrugName.Location = new System.Drawing.Point(245, 20);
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
            this.txtIdentityCard.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtIdentityCard.Location = new System.Drawing.Point(77, 20);
            this.txtIdentityCard.MaxLength = 18;
            this.txtIdentityCard.Name = "txtIdentityCard";
            this.txtIdentityCard.Size = new System.Drawing.Size(133, 21);
            this.txtIdentityCard.TabIndex = 23;
            // 
            // lblIdentityCard
            // 
            this.lblIdentityCard.AutoSize = true;
            this.lblIdentityCard.Location = new System.Drawing.Point(18, 23);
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
            this.txtAddress.Location = new System.Drawing.Point(77, 103);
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
            this.dptLoginDate.Location = new System.Drawing.Point(304, 74);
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
            this.txtName.Location = new System.Drawing.Point(77, 46);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(133, 21);
            this.txtName.TabIndex = 15;
            // 
            // rdoWoman
            // 
            this.rdoWoman.AutoSize = true;
            this.rdoWoman.Location = new System.Drawing.Point(77, 77);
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
            this.rdoMan.Location = new System.Drawing.Point(148, 77);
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
            this.lblName.Location = new System.Drawing.Point(18, 49);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "姓名";
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Location = new System.Drawing.Point(18, 79);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new System.Drawing.Size(29, 12);
            this.lblSex.TabIndex = 12;
            this.lblSex.Text = "性别";
            // 
            // lblBirthday
            // 
            this.lblBirthday.AutoSize = true;
            this.lblBirthday.Location = new System.Drawing.Point(245, 49);
            this.lblBirthday.Name = "lblBirthday";
            this.lblBirthday.Size = new System.Drawing.Size(53, 12);
            this.lblBirthday.TabIndex = 10;
            this.lblBirthday.Text = "出生日期";
            // 
            // lblLoginDate
            // 
            this.lblLoginDate.AutoSize = true;
            this.lblLoginDate.Location = new System.Drawing.Point(245, 79);
            this.lblLoginDate.Name = "lblLoginDate";
            this.lblLoginDate.Size = new System.Drawing.Size(53, 12);
            this.lblLoginDate.TabIndex = 7;
            this.lblLoginDate.Text = "申请时间";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(18, 103);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(29, 12);
            this.lblAddress.TabIndex = 4;
            this.lblAddress.Text = "地址";
            // 
            // rdoID
            // 
            this.rdoID.AutoSize = true;
            this.rdoID.Location = new System.Drawing.Point(17, 7);
            this.rdoID.Name = "rdoID";
            this.rdoID.Size = new System.Drawing.Size(47, 16);
            this.rdoID.TabIndex = 29;
            this.rdoID.Text = "卡号";
            this.rdoID.UseVisualStyleBackColor = true;
            this.rdoID.CheckedChanged += new System.EventHandler(this.rdoID_CheckedChanged);
            // 
            // rdoIdentityCard
            // 
            this.rdoIdentityCard.AutoSize = true;
            this.rdoIdentityCard.Checked = true;
            this.rdoIdentityCard.Location = new System.Drawing.Point(17, 32);
            this.rdoIdentityCard.Name = "rdoIdentityCard";
            this.rdoIdentityCard.Size = new System.Drawing.Size(71, 16);
            this.rdoIdentityCard.TabIndex = 28;
            this.rdoIdentityCard.TabStop = true;
            this.rdoIdentityCard.Text = "身份证号";
            this.rdoIdentityCard.UseVisualStyleBackColor = true;
            this.rdoIdentityCard.CheckedChanged += new System.EventHandler(this.rdoIdentityCard_CheckedChanged);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(391, 33);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 27;
            this.btnFind.Text = "查找";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // txtFindIdentityCard
            // 
            this.txtFindIdentityCard.FoucDownContrl = null;
            this.txtFindIdentityCard.FoucEnterContrl = this.nebCash;
            this.txtFindIdentityCard.FoucLeftContrl = null;
            this.txtFindIdentityCard.FoucRightContrl = null;
            this.txtFindIdentityCard.FoucUpContrl = null;
            this.txtFindIdentityCard.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFindIdentityCard.Location = new System.Drawing.Point(99, 32);
            this.txtFindIdentityCard.MaxLength = 18;
            this.txtFindIdentityCard.Name = "txtFindIdentityCard";
            this.txtFindIdentityCard.Size = new System.Drawing.Size(133, 21);
            this.txtFindIdentityCard.TabIndex = 26;
            this.txtFindIdentityCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindIdentityCard_KeyDown);
            // 
            // nebCash
            // 
            this.nebCash.DecimalLength = 2;
            this.nebCash.Enabled = false;
            this.nebCash.FoucDownContrl = null;
            this.nebCash.FoucEnterContrl = this.btnOK;
            this.nebCash.FoucLeftContrl = null;
            this.nebCash.FoucRightContrl = null;
            this.nebCash.FoucUpContrl = null;
            this.nebCash.Location = new System.Drawing.Point(94, 397);
            this.nebCash.Name = "nebCash";
            this.nebCash.Size = new System.Drawing.Size(100, 21);
            this.nebCash.TabIndex = 30;
            this.nebCash.Text = "0.00";
            this.nebCash.TextChanged += new System.EventHandler(this.nebCash_TextChanged);
            // 
            // txtFindID
            // 
            this.txtFindID.Enabled = false;
            this.txtFindID.FoucDownContrl = null;
            this.txtFindID.FoucEnterContrl = this.nebCash;
            this.txtFindID.FoucLeftContrl = null;
            this.txtFindID.FoucRightContrl = null;
            this.txtFindID.FoucUpContrl = null;
            this.txtFindID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFindID.Location = new System.Drawing.Point(99, 7);
            this.txtFindID.MaxLength = 20;
            this.txtFindID.Name = "txtFindID";
            this.txtFindID.Size = new System.Drawing.Size(133, 21);
            this.txtFindID.TabIndex = 25;
            this.txtFindID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindID_KeyDown);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // txtPhone
            // 
            this.txtPhone.Enabled = false;
            this.txtPhone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPhone.Location = new System.Drawing.Point(99, 57);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(133, 21);
            this.txtPhone.TabIndex = 34;
            this.txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhone_KeyDown);
            // 
            // rdoPhone
            // 
            this.rdoPhone.AutoSize = true;
            this.rdoPhone.Location = new System.Drawing.Point(17, 57);
            this.rdoPhone.Name = "rdoPhone";
            this.rdoPhone.Size = new System.Drawing.Size(83, 16);
            this.rdoPhone.TabIndex = 33;
            this.rdoPhone.TabStop = true;
            this.rdoPhone.Text = "电话或手机";
            this.rdoPhone.UseVisualStyleBackColor = true;
            this.rdoPhone.CheckedChanged += new System.EventHandler(this.rdoPhone_CheckedChanged);
            // 
            // MemberCardFill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 488);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.rdoPhone);
            this.Controls.Add(this.lblCashed);
            this.Controls.Add(this.nebCash);
            this.Controls.Add(this.rdoID);
            this.Controls.Add(this.nebCashed);
            this.Controls.Add(this.rdoIdentityCard);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.txtFindIdentityCard);
            this.Controls.Add(this.txtFindID);
            this.Controls.Add(this.gpbBaseInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gpbMember);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MemberCardFill";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员充值";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MemberCardFill_Paint);
            this.Shown += new System.EventHandler(this.MemberCardFill_Shown);
            this.gpbMember.ResumeLayout(false);
            this.gpbMember.PerformLayout();
            this.gpbBaseInfo.ResumeLayout(false);
            this.gpbBaseInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
		#region 自定义函数
		/// <summary>
		/// 显示数据
		/// </summary>
		/// <param name="memberCard"></param>
		private void ShowData( DataTable memberCard )
		{
			// Only the first row is used; an empty table leaves all fields unchanged, which is why
			// btnFind_Click clears them first.
			if (memberCard.Rows.Count>0)
			{
				DataRow row = memberCard.Rows[0];
				this.txtName.Text = row["Name"].ToString();
				// Birthday is optional and skipped when blank, while LoginDate below is parsed
				// without a check and so must hold a parseable date.
				if(!row["Birthday"].ToString().Equals(""))
				this.dtpBirthday.Value = DateTime.Parse(row["Birthday"].ToString()).ToString("yyyy-MM-dd");
				this.rdoWoman.Checked = true;
				this.rdoMan.Checked = row["Sex"].ToString() == "男";
				this.txtAddress.Text = row["Address"].ToString();
				this.txtID.Text = row["ID"].ToString();
				this.txtCardState.Text = row["CardState"].ToString();
				this.txtCash.Text = row["Cash"].ToString();
                // The projected balance starts equal to the stored balance, so with no amount
                // entered the two boxes match.
                this.nebCashed.Text = row["Cash"].ToString();
				this.txtDiscount.Text = row["Discount"].ToString();
				this.txtFraction.Text = row["Fraction"].ToString();
				this.txtRemarks.Text = row["Remarks"].ToString();
				this.dptLoginDate.Value = DateTime.Parse(row["LoginDate"].ToString()).ToString("yyyy-MM-dd");
				// Setting Checked fires cboIsEffective_CheckedChanged, so an effective card
				// enables the amount box and OK button and a non-effective one keeps them
				// disabled; the column must read as "True" or "False" for bool.Parse.
				this.cboIsEffective.Checked = bool.Parse(row["IsEffective"].ToString());
				this.txtIdentityCard.Text = row["IdentityCard"].ToString();
				this.txtDrugName.Text = row["DrugName"].ToString();
			}
		}

		/// <summary>
		/// 清除输入框
		/// </summary>
		private void Clear()
		{
			// Resets every field the lookup fills; unchecking cboIsEffective disables top-up until
			// a new effective card is shown.
			this.txtName.Text = "";
			this.dtpBirthday.Value = "";
			this.rdoWoman.Checked = true;
			this.txtAddress.Text = "";
			this.txtID.Text = "";
			this.txtCardState.Text = "";
			this.txtCash.Text = "";
			this.txtDiscount.Text = "";
			this.txtFraction.Text = "";
			this.txtRemarks.Text = "";
			// Changing nebCash raises nebCash_TextChanged, which recomputes nebCashed from this
			// box and txtCash.
			this.nebCash.Text = "";
			this.cboIsEffective.Checked = false;
			this.nebCashed.Text = "";
			this.txtIdentityCard.Text = "";
			this.txtDrugName.Text = "";
		}

        /// <summary>
        /// 转换为UI层保存会员充值记录
        /// </summary>
        /// <returns></returns>
        private MemberFillCash ToUIMemberFillCash()
        {
            // Builds the record saved by InsertMemberFillCash from the member currently shown and
            // the entered amount.
            MemberFillCash memberFillCash = new MemberFillCash();
            memberFillCash.CardID = this.txtID.Text;
            memberFillCash.IdentityCard = this.txtIdentityCard.Text;
            memberFillCash.Cash = float.Parse(this.nebCash.Text);
            // Surplus takes the balance loaded from the row, the balance before this top-up. With
            // 120.50 loaded and 50 entered it is 120.5, while the new 170.5 is saved separately by
            // Update.
            memberFillCash.Surplus = float.Parse(this.txtCash.Text);
            memberFillCash.Date = DateTime.Now;
            // The worker code is the logged-in user's ID prefixed with "C".
            memberFillCash.Worker = "C" + UserLogin.UserID.ToString();
            return memberFillCash;
        }
		#endregion

		#region 事件处理
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Close ends the dialog (under Mono, disposing a modal form leaves its owner disabled); a caller using ShowDialog then sees Cancel.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// 查找
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFind_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clearing first ensures a failed lookup leaves no earlier member on screen.
				Clear();
				DataTable dataTable = new DataTable();
				// The radio handlers enable only the checked radio's box and empty the others, so
				// at most one of these three queries runs. An empty search box leaves dataTable
				// with no rows, and "no record" is reported.
				if(this.rdoID.Checked)
				{
					if(this.txtFindID.Text!="")
						dataTable = this.memberCardFCD.GetMemberCardByID(this.txtFindID.Text);
				}
				if(this.rdoIdentityCard.Checked)
				{
					if(this.txtFindIdentityCard.Text!="")
						dataTable = this.memberCardFCD.GetMemberCardByIdentity(this.txtFindIdentityCard.Text);
				}
                if (this.rdoPhone.Checked)
                {
                    if (this.txtPhone.Text != "")
                        dataTable = this.memberCardFCD.GetMemberCardByPhone(this.txtPhone.Text);
                }
				// On a match the caret moves to the amount box, which stays disabled unless the
				// shown card is effective.
				if(dataTable.Rows.Count>0)
				{
					ShowData(dataTable);
					this.nebCash.Focus();
				}
				else
					MessageBox.Show("未找到任何记录！","提示：");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void rdoID_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking enables and focuses its search box; unchecking disables it and empties its
			// text.
			if(this.rdoID.Checked)
			{
				this.txtFindID.Enabled = true;
				this.txtFindID.Focus();
			}
			else
			{
				this.txtFindID.Enabled = false;
				this.txtFindID.Text = "";
			}
		}

		private void rdoIdentityCard_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.rdoIdentityCard.Checked)
			{
				this.txtFindIdentityCard.Enabled = true;
				this.txtFindIdentityCard.Focus();
			}
			else
			{
				this.txtFindIdentityCard.Enabled = false;
				this.txtFindIdentityCard.Text = "";
			}
		}

		/// <summary>
		/// This is the only place that enables nebCash and btnOK, so a top-up is possible only
		/// while the shown card is marked effective.
		/// </summary>
		private void cboIsEffective_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.cboIsEffective.Checked)
			{
				nebCash.Enabled = true;
				btnOK.Enabled = true;
			}
			else
			{
				this.nebCash.Enabled = false;
				this.btnOK.Enabled = false;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A top-up whose number is 0 ("0", "0.00" ...) means no amount was entered.
				if(this.nebCash.Value==0)
					this.error.SetError(nebCash,"未输入充值金额！");
				else
				{
					// The balance is updated first, as 积分返利 does, and the fill record is
					// inserted only when the update reports at least one affected row, so a card
					// no longer in the database gets no fill record. Update takes the ID-card
					// number and the projected balance from nebCashed, e.g. 170.5, rather than the
					// entered amount, so pressing OK again after a failed insert sets the same
					// balance.
					if(this.memberCardFCD.Update(this.txtIdentityCard.Text,float.Parse(this.nebCashed.Text))>0)
					{
						if(this.memberCardFCD.InsertMemberFillCash(this.ToUIMemberFillCash())>0)
							System.Windows.Forms.MessageBox.Show(string.Format(FILL_CASH, this.nebCash.Text, this.nebCashed.Text), "成功：");
						// The form closes after a successful update whether or not the insert
						// affected a row; the success message shows only when it did.
						Close();
					}
					else
						MessageBox.Show("充值失败！","失败");
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// 文本修改时查看余额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void nebCash_TextChanged(object sender, System.EventArgs e)
		{
			// Sums the entered amount and the loaded balance, e.g. 50 + 120.50 gives "170.5".
			// Clear leaves the box at "0".
			nebCashed.Text = Convert.ToString(Converter.StrToFloat(nebCash.Text) + Converter.StrToFloat(this.txtCash.Text));
		}

        /// <summary>
        /// 按键操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFindID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Up and Down move among the three search modes in the loop card number, ID-card,
                // phone; Enter runs the search as if Find were clicked.
                if(e.KeyCode.Equals(Keys.Up))
                {
                    rdoPhone.Checked = true;
                }
                if (e.KeyCode.Equals(Keys.Down))
                {
                    rdoIdentityCard.Checked = true;
                }
                // Passing null sender and arguments works because btnFind_Click reads neither of
                // them.
                if (e.KeyCode.Equals(Keys.Enter))
                {
                    this.btnFind_Click(null, null);//查找
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 按键操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFindIdentityCard_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // From the ID-card box, Up goes to card number and Down goes to phone.
                if (e.KeyCode.Equals(Keys.Up))
                {
                    rdoID.Checked = true;
                }
                if (e.KeyCode.Equals(Keys.Down))
                {
                    rdoPhone.Checked = true;
                }
                if (e.KeyCode.Equals(Keys.Enter))
                {
                    this.btnFind_Click(null, null);//查找
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MemberCardFill_Shown(object sender, System.EventArgs e)
        {
            // Forces the ID-card search mode each time the form is shown, whatever mode was
            // selected before.
            this.rdoIdentityCard.Checked = true;
            this.txtFindIdentityCard.Focus();
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Escape closes the form from any control, because ProcessCmdKey sees command keys
            // before the focused control does; other keys go on to the base handling.
            switch (keyData)
            {
                case Keys.Escape:
                    this.Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 线性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MemberCardFill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws a separator 10 pixels above the buttons: a 2-pixel white line with a 1-pixel
            // shadow-coloured line over it, ending 2 pixels shorter, which gives an etched look.
            using (Pen whitePen = new Pen(Color.White, 2))
            using (Pen shadowPen = new Pen(SystemColors.ButtonShadow))
            {
                e.Graphics.DrawLine(whitePen, new Point(20, btnOK.Top - 10), new Point(this.Width - 25, btnOK.Top - 10));
                e.Graphics.DrawLine(shadowPen, new Point(20, btnOK.Top - 10), new Point(this.Width - 27, btnOK.Top - 10));
            }
        }

        /// <summary>
        /// 选择电话号码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoPhone_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the other search modes: enable and focus when checked, disable and
            // clear when unchecked.
            if (this.rdoPhone.Checked)
            {
                this.txtPhone.Enabled = true;
                this.txtPhone.Focus();
            }
            else
            {
                this.txtPhone.Enabled = false;
                this.txtPhone.Text = "";
            }
        }

        /// <summary>
        /// 按键操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPhone_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // From the phone box, Down wraps to card number and Up goes back to ID-card.
                if (e.KeyCode.Equals(Keys.Down))
                {
                    rdoID.Checked = true;
                }
                if (e.KeyCode.Equals(Keys.Up))
                {
                    rdoIdentityCard.Checked = true;
                }
                if (e.KeyCode.Equals(Keys.Enter))
                {
                    this.btnFind_Click(null, null);//查找
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
