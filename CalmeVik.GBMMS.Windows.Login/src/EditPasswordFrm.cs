/*
 * Lets the user given by userID change their password. The old password is checked through
 * LoginFCD.IsLogin, and the new one must equal its confirmation. It is then passed through
 * SecurityDES.ConvertSecString before UserFCD.UpdatePassword stores it. A failed check marks the
 * offending box with the ErrorProvider and keeps the dialog open. Only a successful update returns
 * OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.Login
{
    /// <summary>
    /// 修改密码:原密码、新密码及确认密码
    /// </summary>
    public class EditPasswordFrm : Form
    {
        private Label lblOldPassword;
        private Label lblNewPassword;
        private Label lblConfirm;
        private TextBox txtOldPassword;
        private TextBox txtNewPassword;
        private TextBox txtConfirm;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider error;
        private UserFCD userFCD = new UserFCD();
        private LoginFCD loginFCD = new LoginFCD();
        /// <summary>
        /// 修改密码的用户
        /// </summary>
        private int userID;

        public EditPasswordFrm(int userID)
        {
            InitializeComponent();
            this.userID = userID;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes marks left by an earlier attempt, so only the current failure is shown.
                error.Clear();
                if (!loginFCD.IsLogin(userID, txtOldPassword.Text))
                {
                    error.SetError(txtOldPassword, "原密码错误！");
                    txtOldPassword.SelectAll();
                    txtOldPassword.Focus();
                    return;
                }
                // Exact text comparison, so an empty new password with an empty confirmation
                // passes.
                if (txtNewPassword.Text != txtConfirm.Text)
                {
                    error.SetError(txtConfirm, "两次输入的新密码不一致！");
                    txtConfirm.SelectAll();
                    txtConfirm.Focus();
                    return;
                }
                // When UpdatePassword returns false, no message is shown and the dialog stays
                // open.
                if (userFCD.UpdatePassword(userID, SecurityDES.ConvertSecString(txtNewPassword.Text)))
                {
                    MessageBox.Show("密码修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Errors from the facade calls are shown and the dialog stays open.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblOldPassword = new Label();
            this.lblNewPassword = new Label();
            this.lblConfirm = new Label();
            this.txtOldPassword = new TextBox();
            this.txtNewPassword = new TextBox();
            this.txtConfirm = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.error = new ErrorProvider();
            this.SuspendLayout();
            this.lblOldPassword.AutoSize = true;
            this.lblOldPassword.Location = new Point(24, 24);
            this.lblOldPassword.Text = "原密码";
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new Point(24, 56);
            this.lblNewPassword.Text = "新密码";
            this.lblConfirm.AutoSize = true;
            this.lblConfirm.Location = new Point(24, 88);
            this.lblConfirm.Text = "确认新密码";
            this.txtOldPassword.Location = new Point(100, 20);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.Size = new Size(150, 21);
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.TabIndex = 0;
            this.txtNewPassword.Location = new Point(100, 52);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Size = new Size(150, 21);
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.TabIndex = 1;
            this.txtConfirm.Location = new Point(100, 84);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.Size = new Size(150, 21);
            this.txtConfirm.PasswordChar = '*';
            this.txtConfirm.TabIndex = 2;
            this.btnOK.Location = new Point(94, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(175, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.error.ContainerControl = this;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 166);
            this.Controls.Add(this.lblOldPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.lblConfirm);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.txtConfirm);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPasswordFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
