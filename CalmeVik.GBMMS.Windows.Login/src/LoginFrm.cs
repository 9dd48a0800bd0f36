/*
 * Login dialog. A drop-down lists the users from LoginFCD.GetUserInfo, showing Name and keeping
 * Code as the value. OK checks the chosen user's password, records the login through SetUserLogin,
 * and then needs UserFCD.IsOfficialCustomer to pass before returning OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.Login
{
    /// <summary>
    /// 用户登录
    /// </summary>
    public class LoginFrm : Form
    {
        private ComboBox cboUser;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;
        private Label lblUser;
        private Label lblPassword;
        private LoginFCD loginFCD = new LoginFCD();

        public LoginFrm()
        {
            InitializeComponent();
            cboUser.DisplayMember = "Name";
            cboUser.ValueMember = "Code";
            // Display and value members are set before DataSource, so the binding uses them from
            // the start.
            cboUser.DataSource = loginFCD.GetUserInfo();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboUser.SelectedValue == null)
            {
                MessageBox.Show("请选择用户！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The selected Code value is taken as the numeric user id used by IsLogin and
            // SetUserLogin.
            int id = int.Parse(cboUser.SelectedValue.ToString());
            if (!loginFCD.IsLogin(id, txtPassword.Text))
            {
                MessageBox.Show("密码错误，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            // The login is recorded before the registration check, so it stays recorded even when
            // that check then keeps the dialog open.
            loginFCD.SetUserLogin(id);
            if (!new UserFCD().IsOfficialCustomer())
            {
                MessageBox.Show("试用期已过，请注册后使用！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblUser = new Label();
            this.lblPassword = new Label();
            this.cboUser = new ComboBox();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblUser.Location = new Point(20, 23);
            this.lblUser.Size = new Size(60, 20);
            this.lblUser.Text = "用户名：";
            this.cboUser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUser.Location = new Point(90, 20);
            this.cboUser.Name = "cboUser";
            this.cboUser.Size = new Size(160, 20);
            this.cboUser.TabIndex = 0;
            this.lblPassword.Location = new Point(20, 58);
            this.lblPassword.Size = new Size(60, 20);
            this.lblPassword.Text = "密  码：";
            this.txtPassword.Location = new Point(90, 55);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(160, 21);
            this.txtPassword.TabIndex = 1;
            this.btnOK.Location = new Point(90, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "登录";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(175, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "退出";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(280, 140);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.cboUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
