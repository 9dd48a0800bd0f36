/*
 * Runs a member card dialog whose FormType, chosen at construction, sets the window title, the OK
 * button text and which card update btnOK_Click performs. The user picks one of three lookup keys
 * with the radio buttons or the arrow keys in the search boxes. btnFind_Click fetches rows through
 * MemberCardFCD. ShowData fills the two disabled, read-only group boxes from the first row and
 * enables btnOK only when the action fits the card's current state. btnOK_Click then writes the
 * change, keyed by the loaded identity number, and closes the form on success.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS.Windows.Member
{
    public partial class MemberCardLog : Form
    {
        /// <summary>
        /// Message templates for the success boxes: {0} takes the identity number, and for LOGOUT
        /// only, {1} takes the balance text that is reported as the refund.
        /// </summary>
        private const string ENABLE = "{0}\n启用成功！";
        private const string LOST = "{0}\n挂失成功 ！";
        private const string LOGOUT = "{0}\n注销成功 ！\n退款金额：{1}";

        /// <summary>
        /// Selects which of the three card actions this dialog performs; ShowData reads it to gate
        /// btnOK and btnOK_Click reads it to pick the update.
        /// </summary>
        public enum FormType
        {
            Logout,
            Lost,
            Enable,
            CancelMember = Logout, Effective = Enable, Efftive = Enable
        }

        /// <summary>
        /// One facade instance is reused for every lookup and update the dialog makes.
        /// </summary>
        MemberCardFCD memberCardFCD = new MemberCardFCD();

        /// <summary>
        /// Opens with empty fields, so the user must search first; btnOK stays disabled, as set in
        /// the designer, until a lookup enables it. The balance label and box are shown only when
        /// SysDispositionFCD.IsFillCash is true.
        /// </summary>
        public MemberCardLog(FormType formType)
        {
            InitializeComponent();
            CurType = formType;
            switch (formType)
            {
                case FormType.Enable:
                    this.Text = "启用会员卡";
                    btnOK.Text = "启用";
                    break;

                case FormType.Logout:
                    this.Text = "注销会员卡";
                    btnOK.Text = "注销";
                    break;

                case FormType.Lost:
                    btnOK.Text = "挂失";
                    this.Text = "挂失会员卡";
                    break;
            }

            //是否显示Cash
            lblCash.Visible = txtCash.Visible = SysDispositionFCD.IsFillCash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="formType">窗口类型</param>
        /// <param name="identity">身份证号</param>
        public MemberCardLog(FormType formType, string identity)
        {
            InitializeComponent();
            // CurType must be assigned here, before the ShowData call below, because ShowData's
            // switch reads it to decide whether btnOK is enabled.
            CurType = formType;
            switch (formType)
            {
                case FormType.Enable ://启用
                    this.Text = "启用会员卡";
                    btnOK.Text = "启用";
                    break;

                case FormType.Logout :
                    this.Text = "注销会员卡";
                    btnOK.Text = "注销";
                    break;

                case FormType.Lost :
                    btnOK.Text = "挂失";
                    this.Text = "挂失会员卡";
                    break;
            }

            // Nothing in this constructor catches errors, so a failing lookup, or an unparsable
            // date or IsEffective value, throws out to the caller. An empty result leaves the
            // fields blank and btnOK disabled.
            ShowData( memberCardFCD.GetMemberCardByIdentity(identity) );

            //是否显示Cash
            lblCash.Visible = txtCash.Visible = SysDispositionFCD.IsFillCash;
        }

        /// <summary>
        /// Set once by either constructor and never changed afterwards.
        /// </summary>
        private FormType CurType;

        #region Method

        /// <summary>
        /// 显示会员卡信息
        /// </summary>
        /// <param name="memberCard">会员卡信息</param>
        private void ShowData(DataTable memberCard)
        {
            // An empty table leaves every field as it was; when several rows match, only the first
            // is shown.
            if (memberCard.Rows.Count > 0)
            {
                DataRow dr = memberCard.Rows[0];
                txtName.Text = dr["Name"].ToString();
                // Dates are parsed only when the column text is non-empty and are then shown as
                // yyyy-MM-dd, so a value parsed as 5 March 1980 displays as 1980-03-05; non-empty
                // text that DateTime.Parse rejects throws.
                if (dr["Birthday"].ToString() != "")
                    dtpBirthday.Value = DateTime.Parse(dr["Birthday"].ToString()).ToString("yyyy-MM-dd");
                rdoWoman.Checked = true;
                txtAddress.Text = dr["Address"].ToString();
                txtID.Text = dr["ID"].ToString();
                txtCardState.Text = dr["CardState"].ToString();
                txtCash.Text = dr["Cash"].ToString();
                txtDiscount.Text = dr["Discount"].ToString();
                txtFraction.Text = dr["Fraction"].ToString();
                txtRemarks.Text = dr["Remarks"].ToString();
                if (dr["LoginDate"].ToString() != "")
                    dptLoginDate.Value = DateTime.Parse(dr["LoginDate"].ToString()).ToString("yyyy-MM-dd");
                // bool.Parse accepts only True or False text in any case, so an empty or DBNull
                // IsEffective throws a FormatException. Changing the checkbox here fires
                // cboIsEffective_CheckedChanged, which sets btnOK; the switch below runs
                // afterwards and decides the final state.
                cboIsEffective.Checked = bool.Parse(dr["IsEffective"].ToString());
                txtIdentityCard.Text = dr["IdentityCard"].ToString();
                txtDrugName.Text = dr["DrugName"].ToString();

                // Gates btnOK by mode: Enable only for a card that is not effective, Lost only for
                // one that is, and Logout for any card whose state text is not 注销.
                switch (CurType)
                { 
                    case FormType.Enable :
                        if (cboIsEffective.Checked)
                            btnOK.Enabled = false;
                        else
                            btnOK.Enabled = true;
                        break;

                    case FormType.Lost :
                        if (cboIsEffective.Checked)
                            btnOK.Enabled = true;
                        else
                            btnOK.Enabled = false;
                        break;

                    case FormType.Logout :
                        if (txtCardState.Text == "注销")
                            btnOK.Enabled = false;
                        else
                            btnOK.Enabled = true;
                        break;
                }

            }
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        private void Clear()
        {
            // Blanks the displayed fields before a new search, so a failed lookup does not leave
            // the previous holder on screen. Unchecking cboIsEffective, if it was checked, fires
            // its handler and disables btnOK.
            txtName.Text = "";
            dtpBirthday.Value = "";
            rdoWoman.Checked = true;
            txtAddress.Text = "";
            txtID.Text = "";
            txtCardState.Text = "";
            txtCash.Text = "";
            txtDiscount.Text = "";
            txtFraction.Text = "";
            txtRemarks.Text = "";
            cboIsEffective.Checked = false;
            txtIdentityCard.Text = "";
            txtDrugName.Text = "";
        }

        #endregion

        #region Event

        /// <summary>
        /// Closing the form ends the dialog; Escape reaches the same end through ProcessCmdKey.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means a lookup with no match ends with blank fields and the
                // not-found message.
                Clear();

                // Starts as an empty table so that an empty search box, which skips the query,
                // falls through to the not-found message instead of a null reference.
                DataTable memberCard = new DataTable();

                // The three radio buttons share one container, so only one of these branches runs.
                if (rdoID.Checked)
                {
                    if (txtFindID.Text != "")
                        memberCard = memberCardFCD.GetMemberCardByID(txtFindID.Text);
                }

                if (rdoIdentityCard.Checked)
                {
                    if (txtFindIdentityCard.Text != "")
                        memberCard = memberCardFCD.GetMemberCardByIdentity(txtFindIdentityCard.Text);
                }

                if (rdoPhone.Checked) 
                {
                    if (txtPhone.Text != "")
                        memberCard = memberCardFCD.GetMemberCardByPhone(txtPhone.Text);
                }

                if (memberCard.Rows.Count > 0)
                {
                    ShowData(memberCard);
                    // Moves focus to btnOK so the user can confirm the action right after a match.
                    btnOK.Focus();
                }
                else
                    MessageBox.Show("未找到任何记录！", "提示：");
            }
            catch (Exception ex)
            {
                // Errors from the facade, or from parsing in ShowData, are reported here instead
                // of escaping the click handler.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each lookup box is usable only while its radio button is checked. Leaving a mode clears
        /// its box, so stale text is never searched later.
        /// </summary>
        private void rdoID_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoID.Checked)
            {
                txtFindID.Enabled = true;
                txtFindID.Focus();
            }
            else
            {
                txtFindID.Enabled = false;
                txtFindID.Text = "";
            }
        }

        private void rdoIdentityCard_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoIdentityCard.Checked)
            {
                txtFindIdentityCard.Enabled = true;
                txtFindIdentityCard.Focus();
            }
            else
            {
                txtFindIdentityCard.Enabled = false;
                txtFindIdentityCard.Text = "";
            }
        }

        /// <summary>
        /// Enables btnOK whenever the card shows as effective. ShowData overrides this right after
        /// it sets the checkbox, so during a lookup its switch decides; the unchecking done in
        /// Clear reaches here and disables btnOK.
        /// </summary>
        private void cboIsEffective_CheckedChanged(object sender, EventArgs e)
        {
            if (cboIsEffective.Checked)
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Every update is keyed by the identity number in txtIdentityCard, whichever field was
        /// used to find the card, and a positive return from Update counts as success. The three
        /// modes call the same Update overload with a different bool and char argument ('0', '2',
        /// '1').
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                int i;
                switch (CurType)
                {
                    case FormType.Enable:
                        {
                            i = memberCardFCD.Update(txtIdentityCard.Text, true, '0', DateTime.Now, UserLogin.UserName);

                            if (i > 0)
                            {
                                MessageBox.Show(
                                    string.Format(ENABLE, txtIdentityCard.Text)
                                    );
                                
                                // The form closes only on success; on failure it stays open so the
                                // user can retry or exit.
                                this.Close();
                            }
                            else
                            {
                                MessageBox.Show("启用该卡失败！", "失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        break;

                    case FormType.Logout:
                        {
                            // Logout reports the balance currently in txtCash as the refund amount
                            // first. The two-argument Update then sets the stored balance to 0,
                            // and the form closes.
                            i = memberCardFCD.Update(txtIdentityCard.Text, false, '2', DateTime.Now, UserLogin.UserName);
                            if (i > 0)
                            {
                                MessageBox.Show(
                                    string.Format(LOGOUT, txtIdentityCard.Text, txtCash.Text),
                                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Information
                                    );

                                //退款时，将余额至为0
                                memberCardFCD.Update(txtIdentityCard.Text, 0f);

                                this.Close();
                            }
                            else
                            {
                                MessageBox.Show("注销该卡失败！", "失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        break;

                    case FormType.Lost:
                        {
                            i = memberCardFCD.Update(txtIdentityCard.Text, false, '1', DateTime.Now, UserLogin.UserName);
                            if (i > 0)
                            {
                                MessageBox.Show(
                                    string.Format(LOST, txtIdentityCard.Text), 
                                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Information
                                    );

                                this.Close();
                            }
                            else
                            {
                                MessageBox.Show("挂失该卡失败！", "失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }  
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Up and Down move the search mode around the cycle card number, identity number, phone,
        /// card number. Each move goes through the radio buttons' handlers, which enable and focus
        /// the matching box. Enter runs the search, and because btnFind_Click ignores its
        /// arguments, null is passed for both.
        /// </summary>
        private void txtFindID_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    rdoPhone.Checked = true;
                }

                if (e.KeyCode == Keys.Down)
                {
                    rdoIdentityCard.Checked = true;
                }

                if (e.KeyCode == Keys.Enter)
                {
                    btnFind_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// From the identity box, Up goes to card number and Down goes to phone, following the same
        /// cycle.
        /// </summary>
        private void txtFindIdentityCard_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    rdoID.Checked = true;
                }

                if (e.KeyCode == Keys.Down)
                {
                    rdoPhone.Checked = true;
                }

                if (e.KeyCode == Keys.Enter)
                {
                    btnFind_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// The designer already checks rdoIdentityCard, so setting it again raises no
        /// CheckedChanged; the explicit Focus call is what puts the cursor in the identity box when
        /// the form appears.
        /// </summary>
        private void MemberCardLog_Shown(object sender, EventArgs e)
        {
            rdoIdentityCard.Checked = true;
            txtFindIdentityCard.Focus();
        }

        /// <summary>
        /// Escape closes the form from any control, and returning true marks the key as handled so
        /// it goes no further. Other keys fall through to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch( keyData ){
                case Keys.Escape:
                    this.Close();
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Applies the same enable, focus and clear pattern as the other two modes, for the phone
        /// box.
        /// </summary>
        private void rdoPhone_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPhone.Checked)
            {
                txtPhone.Enabled = true;
                txtPhone.Focus();
            }
            else
            {
                txtPhone.Enabled = false;
                txtPhone.Text = "";
            }
        }

        /// <summary>
        /// From the phone box, Down wraps around to card number and Up goes back to identity
        /// number.
        /// </summary>
        private void txtPhone_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down)
                {
                    rdoID.Checked = true;
                }

                if (e.KeyCode == Keys.Up)
                {
                    rdoIdentityCard.Checked = true;
                }

                if (e.KeyCode == Keys.Enter)
                {
                    btnFind_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
