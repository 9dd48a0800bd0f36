/*
 * Main window: its menus open the back-office windows, and each menu is enabled only if the
 * logged-in role passes HasPermission. SysManage, ReportTemplate and each opened window report
 * progress through Completed events, and all of them feed the one status-bar progress bar in
 * Progress. ShowForm keeps a single visible instance of each window type and activates it instead
 * of opening a duplicate. Showing the form opens the hint window if the setting asks for it and
 * runs an automatic backup; closing it saves settings, may run the exit backup, and ends the
 * application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.CheckStorage;
using CalmeVik.GBMMS.Windows.EnterStorage;
using CalmeVik.GBMMS.Windows.InPlan;
using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Windows.OutStorage;
using CalmeVik.GBMMS.Windows.Maintenance;
using CalmeVik.GBMMS.Windows.Member;
using CalmeVik.GBMMS.Windows.Report;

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
        private ToolStripMenuItem mnuSysManage;
        private ToolStripMenuItem mnuUser;
        private ToolStripMenuItem mnuEditPassword;
        private ToolStripMenuItem mnuMsgInfo;
        private ToolStripMenuItem mnuMsgInfoChs;
        private ToolStripMenuItem mnuPurchase;
        private ToolStripMenuItem mnuInterPlan;
        private ToolStripMenuItem mnuStorage;
        private ToolStripMenuItem mnuInStorage;
        private ToolStripMenuItem mnuOutStorage;
        private ToolStripMenuItem mnuCheckStorage;
        private ToolStripMenuItem mnuMaintenance;
        private ToolStripMenuItem mnuMember;
        private ToolStripMenuItem mnuMemberCard;
        private ToolStripMenuItem mnuReport;
        private ToolStripMenuItem mnuStatisticalReport;
        private StatusStrip stsMain;
        private ToolStripStatusLabel tsslUser;
        private ToolStripProgressBar tspbProgress;
        /// <summary>
        /// Used only for the per-role permission lookups in HasPermission.
        /// </summary>
        private UserFCD userFCD = new UserFCD();
        /// <summary>
        /// One instance, created in the constructor. It serves the menu dialog, AutoBackUp and
        /// ExitBackUp, so its Completed subscription is made only once.
        /// </summary>
        private SysManage sysManage;

        public MainFrm()
        {
            InitializeComponent();
            this.Text = "龙脑通 " + DataBaseInfo.VersionType + " V" + DataBaseInfo.Version;
            tsslUser.Text = "用户：" + UserLogin.UserName + "  角色：" + UserLogin.RoleName;
            sysManage = new SysManage();
            sysManage.Completed += new SysManage.CompleteHandler(Progress);
            ReportTemplate.Completed += new ReportTemplate.CompleteHandler(Progress);
            // A menu is enabled if the role holds any one of the listed codes. The codes are used
            // as the permission data stores them.
            mnuSysManage.Enabled = HasPermission("01");
            mnuStatisticalReport.Enabled = HasPermission("X56", "Z56");
            mnuInterPlan.Enabled = HasPermission("X12", "Z12");
            mnuInStorage.Enabled = HasPermission("X13", "Z13");
            mnuOutStorage.Enabled = HasPermission("X21", "Z21");
            mnuCheckStorage.Enabled = HasPermission("X31", "Z31");
            mnuMaintenance.Enabled = HasPermission("X17", "Z17");
            mnuMemberCard.Enabled = HasPermission("02");
        }

        /// <summary>
        /// 显示各窗口报告的进度
        /// </summary>
        private void Progress(int value)
        {
            // The value is clamped to the bar's 0..100 range, because completion may be reported
            // above 100. For example, 101 sets the bar to 100 and -5 sets it to 0.
            tspbProgress.Value = Math.Max(0, Math.Min(100, value));
            // Any value of 100 or more hides the bar, so finishing hides it. A later value below
            // 100 shows it again.
            tspbProgress.Visible = value < 100;
        }

        /// <summary>
        /// 当前角色是否有该模块的权限(超级管理员拥有全部权限)
        /// </summary>
        private bool HasPermission(params string[] preCodes)
        {
            // Role 0 skips the lookups and gets every permission.
            if (UserLogin.RoleID == 0)
                return true;
            foreach (string preCode in preCodes)
            {
                // Codes are checked in order and the first that returns a row grants access. An
                // empty code list returns false.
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
            // Only visible owned windows of the same runtime type count as duplicates. A hidden
            // one is ignored, and the new instance is shown alongside it.
            foreach (Form owned in this.OwnedForms)
            {
                if (owned.GetType() == form.GetType() && owned.Visible)
                {
                    // The new instance is thrown away, and with it the Completed handler the
                    // caller just attached. The already-open window keeps its own handler.
                    form.Dispose();
                    owned.Activate();
                    return;
                }
            }
            form.Show(this);
        }

        private void mnuSysManage_Click(object sender, EventArgs e)
        {
            sysManage.ShowDialog(this);
        }

        private void mnuUser_Click(object sender, EventArgs e)
        {
            new UserFrm().ShowDialog(this);
        }

        private void mnuEditPassword_Click(object sender, EventArgs e)
        {
            new EditPasswordFrm(UserLogin.UserID).ShowDialog(this);
        }

        private void mnuMsgInfo_Click(object sender, EventArgs e)
        {
            // Both hint menus create MsgInfoFrm, so ShowForm treats them as the same window. If
            // one is open, choosing the other menu activates the open one rather than opening a
            // second.
            ShowForm(new MsgInfoFrm("XDetail", 1));
        }

        private void mnuMsgInfoChs_Click(object sender, EventArgs e)
        {
            ShowForm(new MsgInfoFrm("ZDetail", -1));
        }

        private void mnuInterPlan_Click(object sender, EventArgs e)
        {
            InterPlanFrm form = new InterPlanFrm();
            // Subscribe before ShowForm, since the window may start reporting as soon as it is
            // shown.
            form.Completed += new InterPlanFrm.CompleteHandler(Progress);
            ShowForm(form);
        }

        private void mnuInStorage_Click(object sender, EventArgs e)
        {
            InStorageFrm form = new InStorageFrm();
            form.Completed += new InStorageFrm.CompleteHandler(Progress);
            ShowForm(form);
        }

        private void mnuOutStorage_Click(object sender, EventArgs e)
        {
            OutStorageFrm form = new OutStorageFrm();
            form.Completed += new OutStorageFrm.CompleteHandler(Progress);
            ShowForm(form);
        }

        private void mnuCheckStorage_Click(object sender, EventArgs e)
        {
            CheckStorageFrm form = new CheckStorageFrm();
            form.Completed += new CheckStorageFrm.CompleteHandler(Progress);
            ShowForm(form);
        }

        private void mnuMaintenance_Click(object sender, EventArgs e)
        {
            MaintenanceFrm form = new MaintenanceFrm();
            form.Completed += new MaintenanceFrm.CompleteHandler(Progress);
            ShowForm(form);
        }

        private void mnuMemberCard_Click(object sender, EventArgs e)
        {
            MemberCardFrm form = new MemberCardFrm();
            form.Completed += new MemberCardFrm.CompleteHandler(Progress);
            ShowForm(form);
        }

        private void mnuStatisticalReport_Click(object sender, EventArgs e)
        {
            StatisticalReportFrm form = new StatisticalReportFrm();
            form.Completed += new StatisticalReportFrm.ReportCompleteHandler(Progress);
            ShowForm(form);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MainFrm_Shown(object sender, EventArgs e)
        {
            // IsLoginMsg defaults to True, so the drug hint window opens on first show unless the
            // user setting is off. It opens before the automatic backup starts.
            if (Properties.Settings.Default.IsLoginMsg)
            {
                ShowForm(new MsgInfoFrm("XDetail", 1));
            }
            sysManage.AutoBackUp();
        }

        private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved before the exit backup, so they are kept even if that backup
            // throws.
            Properties.Settings.Default.Save();
            if (SysDispositionFCD.BackUpTimeIs)
            {
                sysManage.ExitBackUp();
            }
        }

        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Application.Run in Program.Main was started on SplashFrm, not on this form, so
            // closing this form does not by itself end the message loop.
            Application.Exit();
        }

        private ToolStripMenuItem NewMenu(string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            // A null click is passed for top-level menus that only hold drop-down items.
            if (click != null)
                item.Click += click;
            return item;
        }

        private void InitializeComponent()
        {
            this.mnuMain = new MenuStrip();
            this.mnuSystem = new ToolStripMenuItem();
            this.mnuExit = new ToolStripMenuItem();
            this.mnuSysManage = NewMenu("系统管理(&M)", this.mnuSysManage_Click);
            this.mnuUser = NewMenu("用户管理(&U)", this.mnuUser_Click);
            this.mnuEditPassword = NewMenu("修改密码(&P)", this.mnuEditPassword_Click);
            this.mnuMsgInfo = NewMenu("药品友情提示(&I)", this.mnuMsgInfo_Click);
            this.mnuMsgInfoChs = NewMenu("中药友情提示(&C)", this.mnuMsgInfoChs_Click);
            this.mnuPurchase = NewMenu("采购(&P)", null);
            this.mnuInterPlan = NewMenu("采购计划(&P)", this.mnuInterPlan_Click);
            this.mnuStorage = NewMenu("库存(&K)", null);
            this.mnuInStorage = NewMenu("药品入库(&I)", this.mnuInStorage_Click);
            this.mnuOutStorage = NewMenu("药品出库(&O)", this.mnuOutStorage_Click);
            this.mnuCheckStorage = NewMenu("库存盘点(&C)", this.mnuCheckStorage_Click);
            this.mnuMaintenance = NewMenu("药品养护(&Y)", this.mnuMaintenance_Click);
            this.mnuMember = NewMenu("会员(&V)", null);
            this.mnuMemberCard = NewMenu("会员卡管理(&V)", this.mnuMemberCard_Click);
            this.mnuReport = NewMenu("报表(&R)", null);
            this.mnuStatisticalReport = NewMenu("统计报表(&T)", this.mnuStatisticalReport_Click);
            this.stsMain = new StatusStrip();
            this.tsslUser = new ToolStripStatusLabel();
            this.tspbProgress = new ToolStripProgressBar();
            this.mnuMain.SuspendLayout();
            this.stsMain.SuspendLayout();
            this.SuspendLayout();
            this.mnuMain.Items.AddRange(new ToolStripItem[] { this.mnuSystem, this.mnuPurchase, this.mnuStorage, this.mnuMember, this.mnuReport });
            this.mnuPurchase.DropDownItems.AddRange(new ToolStripItem[] { this.mnuInterPlan });
            this.mnuStorage.DropDownItems.AddRange(new ToolStripItem[] { this.mnuInStorage, this.mnuOutStorage, this.mnuCheckStorage, this.mnuMaintenance });
            this.mnuMember.DropDownItems.AddRange(new ToolStripItem[] { this.mnuMemberCard });
            this.mnuReport.DropDownItems.AddRange(new ToolStripItem[] { this.mnuStatisticalReport });
            this.mnuMain.Name = "mnuMain";
            this.mnuSystem.DropDownItems.AddRange(new ToolStripItem[] { this.mnuSysManage, this.mnuUser, this.mnuEditPassword,
                new ToolStripSeparator(), this.mnuMsgInfo, this.mnuMsgInfoChs, new ToolStripSeparator(), this.mnuExit });
            this.mnuSystem.Name = "mnuSystem";
            this.mnuSystem.Text = "系统(&S)";
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "退出(&X)";
            this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
            this.stsMain.Items.AddRange(new ToolStripItem[] { this.tsslUser, this.tspbProgress });
            this.tspbProgress.Visible = false;
            this.stsMain.Name = "stsMain";
            this.tsslUser.Name = "tsslUser";
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.stsMain);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "MainFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.Shown += new EventHandler(this.MainFrm_Shown);
            this.FormClosing += new FormClosingEventHandler(this.MainFrm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.MainFrm_FormClosed);
            this.mnuMain.ResumeLayout(false);
            this.stsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
