/*
 * Member card application dialog, written from its callers (MemberCardFrm, SellMedicine,
 * SaleMedicine). The parameterless constructor applies for a new card, saved through
 * MemberCardFCD.Insert; a card number or identity number already in use is refused. The identity
 * constructor loads that card for editing, saved through MemberCardFCD.Update. After a save the
 * dialog returns OK and CurMemberCard holds the card as saved.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.Member
{
    /// <summary>
    /// 会员申请
    /// </summary>
    public class MemberCardLogin : Form
    {
        /// <summary>
        /// 空日期(数据库中1753-01-01表示未填写)
        /// </summary>
        private static readonly DateTime EMPTY_DATE = new DateTime(1753, 1, 1);

        private MemberCardFCD memberCardFCD = new MemberCardFCD();
        /// <summary>
        /// 编辑时的会员卡;申请新卡时为null
        /// </summary>
        private MemberCard editCard = null;

        /// <summary>
        /// 当前保存的会员卡
        /// </summary>
        public MemberCard CurMemberCard;

        private GroupBox gpbBaseInfo;
        private GroupBox gpbMember;
        private TextBoxComm txtID;
        private TextBoxComm txtIdentityCard;
        private TextBoxComm txtName;
        private RadioButton rdoMan;
        private RadioButton rdoWoman;
        private DateEdit dtpBirthday;
        /// <summary>
        /// Read-only. The saved LoginDate comes from editCard or the current time, never from this
        /// box.
        /// </summary>
        private DateEdit dptLoginDate;
        private TextBoxComm txtTelephone;
        private TextBoxComm txtMobilephone;
        private TextBoxComm txtAddress;
        private TextBoxComm txtDrugName;
        private EditNumBox txtDiscount;
        /// <summary>
        /// Disabled. The saved IsEffective comes from editCard, or true for a new card, never from
        /// this box.
        /// </summary>
        private CheckBox cboIsEffective;
        private TextBoxComm txtRemarks;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider error;

        /// <summary>
        /// 申请新会员卡
        /// </summary>
        public MemberCardLogin()
        {
            InitializeComponent();
            // DateEdit.Value is text, so today is given as yyyy-MM-dd.
            this.dptLoginDate.Value = DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 修改会员卡
        /// </summary>
        /// <param name="identityCard">身份证号</param>
        public MemberCardLogin(string identityCard)
        {
            InitializeComponent();
            this.Text = "修改会员信息";
            // When no card matches, editCard stays null. The dialog then saves through Insert, as
            // for a new card, although the title says editing.
            DataTable dt = memberCardFCD.GetMemberCardByIdentity(identityCard);
            if (dt.Rows.Count > 0)
                ShowData(dt.Rows[0]);
        }

        #region Method

        /// <summary>
        /// 显示会员卡信息
        /// </summary>
        private void ShowData(DataRow dr)
        {
            // editCard keeps the fields the form does not edit, so ToUIMemberCard can carry them
            // into Update unchanged. Its Id is the original card number used by the
            // duplicate-number check in btnOK_Click.
            editCard = new MemberCard();
            editCard.Id = dr["ID"].ToString();
            editCard.IdentityCard = dr["IdentityCard"].ToString();
            editCard.Cash = Convert.ToSingle(dr["Cash"]);
            editCard.Fraction = Convert.ToSingle(dr["Fraction"]);
            editCard.IsEffective = Convert.ToBoolean(dr["IsEffective"]);
            editCard.LoginDate = ToDate(dr["LoginDate"].ToString());
            editCard.StateChangeDate = ToDate(dr["StateChangeDate"].ToString());
            // Maps the stored state text to a code: 挂失 gives "1", 注销 gives "2", and any other
            // text, including empty, gives "0".
            switch (dr["CardState"].ToString())
            {
                case "挂失": editCard.CardState = "1"; break;
                case "注销": editCard.CardState = "2"; break;
                default: editCard.CardState = "0"; break;
            }

            txtID.Text = editCard.Id;
            txtIdentityCard.Text = editCard.IdentityCard;
            // The identity number cannot change while editing, which is why the duplicate-identity
            // check runs only for new cards.
            txtIdentityCard.ReadOnly = true;
            txtName.Text = dr["Name"].ToString();
            // Only the exact text 男 selects man; any other value, empty included, selects woman.
            rdoMan.Checked = dr["Sex"].ToString() == "男";
            rdoWoman.Checked = !rdoMan.Checked;
            // An empty birthday leaves dtpBirthday at its initial value.
            if (dr["Birthday"].ToString() != "")
                dtpBirthday.Value = DateTime.Parse(dr["Birthday"].ToString()).ToString("yyyy-MM-dd");
            dptLoginDate.Value = editCard.LoginDate.ToString("yyyy-MM-dd");
            txtTelephone.Text = dr["Telephone"].ToString();
            txtMobilephone.Text = dr["Mobilephone"].ToString();
            txtAddress.Text = dr["Address"].ToString();
            txtDrugName.Text = dr["DrugName"].ToString();
            txtDiscount.Text = dr["Discount"].ToString();
            txtRemarks.Text = dr["Remarks"].ToString();
            cboIsEffective.Checked = editCard.IsEffective;
        }

        /// <summary>
        /// 文本转为日期,空文本为1753-01-01
        /// </summary>
        private static DateTime ToDate(string text)
        {
            DateTime date;
            // Trims before parsing. Empty or unparseable text gives EMPTY_DATE rather than
            // throwing.
            if (DateTime.TryParse(text.Trim(), out date)) return date;
            return EMPTY_DATE;
        }

        /// <summary>
        /// 界面信息转为会员卡
        /// </summary>
        private MemberCard ToUIMemberCard()
        {
            MemberCard memberCard = new MemberCard();
            memberCard.Id = txtID.Text.Trim();
            memberCard.IdentityCard = txtIdentityCard.Text.Trim();
            memberCard.Name = txtName.Text.Trim();
            memberCard.Sex = rdoMan.Checked;
            // Removing spaces and trimming dashes turns a value made only of separators into empty
            // text, which ToDate maps to EMPTY_DATE. For example, " - - " becomes "".
            memberCard.Birthday = ToDate(dtpBirthday.Value.Replace(" ", "").Trim('-'));
            memberCard.Telephone = txtTelephone.Text.Trim();
            memberCard.Mobilephone = txtMobilephone.Text.Trim();
            memberCard.Address = txtAddress.Text.Trim();
            memberCard.DrugName = txtDrugName.Text.Trim();
            short discount;
            // Any text that does not parse as a short falls back to 100. For example, "85" gives
            // 85, while "", "abc" or "40000" give 100.
            memberCard.Discount = short.TryParse(txtDiscount.Text, out discount) ? discount : (short)100;
            memberCard.Remarks = txtRemarks.Text.Trim();
            // The logged-in user's name is recorded as the worker on every save.
            memberCard.Worker = UserLogin.UserName;
            // A new card starts enabled, in state "0", with zero cash and points, dated now, and
            // with no state change date.
            if (editCard == null)
            {
                memberCard.IsEffective = true;
                memberCard.CardState = "0";
                memberCard.Cash = 0;
                memberCard.Fraction = 0;
                memberCard.LoginDate = DateTime.Now;
                memberCard.StateChangeDate = EMPTY_DATE;
            }
            else
            {
                memberCard.IsEffective = editCard.IsEffective;
                memberCard.CardState = editCard.CardState;
                memberCard.Cash = editCard.Cash;
                memberCard.Fraction = editCard.Fraction;
                memberCard.LoginDate = editCard.LoginDate;
                memberCard.StateChangeDate = editCard.StateChangeDate;
            }
            return memberCard;
        }

        #endregion

        #region Event

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                error.Clear();
                MemberCard memberCard = ToUIMemberCard();
                // The fields are already trimmed, so a card number of only spaces counts as
                // missing.
                if (memberCard.Id == "")
                {
                    error.SetError(txtID, "未输入会员卡号！");
                    return;
                }
                if (memberCard.IdentityCard == "")
                {
                    error.SetError(txtIdentityCard, "未输入身份证号！");
                    return;
                }
                // 会员卡号已被其他会员使用时拒绝
                if ((editCard == null || editCard.Id != memberCard.Id) && memberCardFCD.IsMemberCardExistId(memberCard.Id))
                {
                    error.SetError(txtID, "该会员卡号已存在！");
                    return;
                }
                int i;
                // The identity number must be unused only for a new card; an edit goes straight to
                // Update.
                if (editCard == null)
                {
                    if (memberCardFCD.IsMemberCardExistIdentity(memberCard.IdentityCard))
                    {
                        error.SetError(txtIdentityCard, "该身份证号已办理会员卡！");
                        return;
                    }
                    i = memberCardFCD.Insert(memberCard);
                }
                else
                    i = memberCardFCD.Update(memberCard);

                // Success is judged by a positive count from Insert or Update. Only then is
                // CurMemberCard set and OK returned.
                if (i > 0)
                {
                    CurMemberCard = memberCard;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                    MessageBox.Show("保存会员卡失败！", "失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// No CancelButton is assigned on this form, so Escape is caught here and closes it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        /// <summary>
        /// The label sits 3 pixels lower than y, to line up with the 21-pixel box placed at the
        /// same y.
        /// </summary>
        private Label AddLabel(Control parent, string text, int x, int y)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Text = text;
            lbl.Location = new Point(x, y + 3);
            parent.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// Returns the box with its own type so the caller can assign it straight to a field.
        /// Callers change the height afterwards for buttons and the remarks box.
        /// </summary>
        private T AddBox<T>(Control parent, T box, int x, int y, int width) where T : Control
        {
            box.Location = new Point(x, y);
            box.Size = new Size(width, 21);
            parent.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Builds two group boxes of fixed layout. The defaults are man selected, discount "100",
        /// and enabled ticked but greyed out. The identity box takes at most 18 characters, with
        /// the IME turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.gpbBaseInfo = new GroupBox();
            this.gpbMember = new GroupBox();
            this.error = new ErrorProvider();
            this.SuspendLayout();

            this.gpbBaseInfo.Text = "会员基本信息";
            this.gpbBaseInfo.Location = new Point(12, 12);
            this.gpbBaseInfo.Size = new Size(470, 215);
            AddLabel(gpbBaseInfo, "会员卡号", 12, 22);
            this.txtID = AddBox(gpbBaseInfo, new TextBoxComm(), 80, 22, 140);
            this.txtID.MaxLength = 20;
            AddLabel(gpbBaseInfo, "身份证号", 240, 22);
            this.txtIdentityCard = AddBox(gpbBaseInfo, new TextBoxComm(), 308, 22, 140);
            this.txtIdentityCard.MaxLength = 18;
            this.txtIdentityCard.ImeMode = ImeMode.Disable;
            AddLabel(gpbBaseInfo, "姓　　名", 12, 52);
            this.txtName = AddBox(gpbBaseInfo, new TextBoxComm(), 80, 52, 140);
            this.txtName.MaxLength = 20;
            AddLabel(gpbBaseInfo, "性　　别", 240, 52);
            this.rdoMan = AddBox(gpbBaseInfo, new RadioButton(), 308, 50, 50);
            this.rdoMan.Text = "男";
            this.rdoMan.Checked = true;
            this.rdoWoman = AddBox(gpbBaseInfo, new RadioButton(), 368, 50, 50);
            this.rdoWoman.Text = "女";
            AddLabel(gpbBaseInfo, "出生日期", 12, 82);
            this.dtpBirthday = AddBox(gpbBaseInfo, new DateEdit(), 80, 82, 140);
            AddLabel(gpbBaseInfo, "申请日期", 240, 82);
            this.dptLoginDate = AddBox(gpbBaseInfo, new DateEdit(), 308, 82, 140);
            this.dptLoginDate.ReadOnly = true;
            AddLabel(gpbBaseInfo, "电　　话", 12, 112);
            this.txtTelephone = AddBox(gpbBaseInfo, new TextBoxComm(), 80, 112, 140);
            this.txtTelephone.MaxLength = 16;
            AddLabel(gpbBaseInfo, "手　　机", 240, 112);
            this.txtMobilephone = AddBox(gpbBaseInfo, new TextBoxComm(), 308, 112, 140);
            this.txtMobilephone.MaxLength = 16;
            AddLabel(gpbBaseInfo, "地　　址", 12, 142);
            this.txtAddress = AddBox(gpbBaseInfo, new TextBoxComm(), 80, 142, 368);
            this.txtAddress.MaxLength = 50;
            AddLabel(gpbBaseInfo, "药房名称", 12, 172);
            this.txtDrugName = AddBox(gpbBaseInfo, new TextBoxComm(), 80, 172, 368);
            this.txtDrugName.MaxLength = 100;

            this.gpbMember.Text = "会员卡";
            this.gpbMember.Location = new Point(12, 235);
            this.gpbMember.Size = new Size(470, 110);
            AddLabel(gpbMember, "会员折扣", 12, 22);
            this.txtDiscount = AddBox(gpbMember, new EditNumBox(), 80, 22, 140);
            this.txtDiscount.Text = "100";
            this.cboIsEffective = AddBox(gpbMember, new CheckBox(), 308, 22, 100);
            this.cboIsEffective.Text = "是否启用";
            this.cboIsEffective.Checked = true;
            this.cboIsEffective.Enabled = false;
            AddLabel(gpbMember, "备　　注", 12, 52);
            this.txtRemarks = AddBox(gpbMember, new TextBoxComm(), 80, 52, 368);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Height = 45;
            this.txtRemarks.MaxLength = 100;

            this.btnOK = AddBox(this, new Button(), 300, 355, 80);
            this.btnOK.Height = 25;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = AddBox(this, new Button(), 400, 355, 80);
            this.btnCancel.Height = 25;
            this.btnCancel.Text = "退出";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.Controls.Add(this.gpbBaseInfo);
            this.Controls.Add(this.gpbMember);
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(496, 392);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "MemberCardLogin";
            this.Text = "会员申请";
            this.ResumeLayout(false);
        }
    }
}
