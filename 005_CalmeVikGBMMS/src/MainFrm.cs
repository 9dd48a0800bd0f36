using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS
{
    /// <summary>
    /// 主窗口:菜单打开各后台功能窗口
    /// </summary>
    public class MainFrm : Form
    {
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuSystem;
        private ToolStripMenuItem mnuExit;
        private StatusStrip stsMain;
        private ToolStripStatusLabel tsslUser;
        private UserFCD userFCD = new UserFCD();

        public MainFrm()
        {
            InitializeComponent();
            this.Text = "龙脑通 " + DataBaseInfo.VersionType + " V" + DataBaseInfo.Version;
            tsslUser.Text = "用户：" + UserLogin.UserName + "  角色：" + UserLogin.RoleName;
        }

        /// <summary>
        /// 当前角色是否有该模块的权限(超级管理员拥有全部权限)
        /// </summary>
        private bool HasPermission(params string[] preCodes)
        {
            if (UserLogin.RoleID == 0)
                return true;
            foreach (string preCode in preCodes)
            {
                if (userFCD.GetRolePermissionSubCode(UserLogin.RoleID, preCode).Rows.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 打开功能窗口(已打开时激活)
        /// </summary>
        private void ShowForm(Form form)
        {
            foreach (Form child in this.MdiChildren)
            {
                if (child.GetType() == form.GetType())
                {
                    form.Dispose();
                    child.Activate();
                    return;
                }
            }
            form.MdiParent = this;
            form.WindowState = FormWindowState.Maximized;
            form.Show();
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void InitializeComponent()
        {
            this.mnuMain = new MenuStrip();
            this.mnuSystem = new ToolStripMenuItem();
            this.mnuExit = new ToolStripMenuItem();
            this.stsMain = new StatusStrip();
            this.tsslUser = new ToolStripStatusLabel();
            this.mnuMain.SuspendLayout();
            this.stsMain.SuspendLayout();
            this.SuspendLayout();
            this.mnuMain.Items.AddRange(new ToolStripItem[] { this.mnuSystem });
            this.mnuMain.Name = "mnuMain";
            this.mnuSystem.DropDownItems.AddRange(new ToolStripItem[] { this.mnuExit });
            this.mnuSystem.Name = "mnuSystem";
            this.mnuSystem.Text = "系统(&S)";
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "退出(&X)";
            this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
            this.stsMain.Items.AddRange(new ToolStripItem[] { this.tsslUser });
            this.stsMain.Name = "stsMain";
            this.tsslUser.Name = "tsslUser";
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.stsMain);
            this.Controls.Add(this.mnuMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "MainFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.MainFrm_FormClosed);
            this.mnuMain.ResumeLayout(false);
            this.stsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
