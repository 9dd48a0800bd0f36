/*
 * Startup form that loads settings, shows the version and runs the login dialog. On success it
 * hides itself, puts an icon in the tray and opens the sales window. From then on it stays hidden
 * and owns the tray menu; every menu handler works on the single posFrm field. Handlers take a
 * null ActiveControl on posFrm as the sign that the sales form has been closed, and build a fresh
 * one before using it. Minimizing the sales window hides it, so it is reached again only through
 * the tray.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SplashFrm : Form
    {
        /// <summary>
        /// Static and created once; it appears only after a successful login.
        /// </summary>
        public static NotifyIcon notifyIcon = new NotifyIcon();

        /// <summary>
        /// Stays null until login succeeds. The menu that uses it is only attached to the tray icon
        /// after posFrm is assigned.
        /// </summary>
        private SaleMedicine posFrm = null;
        public SplashFrm()
        {
            InitializeComponent();
        }

        private void SplashFrm_Shown(object sender, EventArgs e)
        {
            try
            {
                //参数设置
                DataBaseInfo.GetRegeditValue();
                this.lblVersion.Text = "V" + DataBaseInfo.Version;

                // Login runs only when UserID is -1. Otherwise nothing else happens and the splash
                // simply stays shown.
                if (UserLogin.UserID == -1)
                {
                    // Lets the splash finish painting before the modal login dialog blocks the UI
                    // thread.
                    Application.DoEvents();//刷新
                    //显示登录界面
                    Login.LoginFrm frmLogin = new Login.LoginFrm();
                    // Cancel or any result other than OK ends the application.
                    if (frmLogin.ShowDialog() == DialogResult.OK)
                    {
                        notifyIcon.Icon = this.Icon;
                        // The tray double-click and the sale menu item both route to OpenSell.
                        notifyIcon.DoubleClick += OpenSell;
                        notifyIcon.ContextMenuStrip = this.cmsMnuClickIcon;
                        notifyIcon.Text = "龙脑通批发前台";
                        notifyIcon.Visible = true;  //托盘显示  
                        frmLogin.Close();
                        frmLogin.Dispose();
                        posFrm = new SaleMedicine();//打开首场
                        posFrm.Text = "龙脑通批发前台收银";
                        // Kept off the taskbar; together with the Resize hook, a minimized sales
                        // window can only be brought back from the tray.
                        posFrm.ShowInTaskbar = false;
                        posFrm.Resize += SellForm_Resize;
                        // Hidden rather than closed, so its tray menu and posFrm reference stay
                        // usable.
                        this.Visible = false;//隐藏自己
                        posFrm.Show();
                    }
                    else
                    {
                        Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any failure during startup ends the application after the message.
                Application.Exit();
            }
        }

        private void Exit(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否退出售药？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Close can be cancelled by the sales form's own closing logic. The ActiveControl
                // check decides which case happened: null means the form is gone and the app
                // exits; otherwise it is shown again maximized.
                posFrm.Close();
                if (posFrm.ActiveControl == null)
                {
                    // Hiding the icon first keeps a stale icon from lingering in the tray after
                    // exit.
                    notifyIcon.Visible = false;//从托盘移出
                    Application.Exit();
                }
                else
                {
                    posFrm.Visible = true;
                    posFrm.WindowState = FormWindowState.Maximized;
                }
            }
        }

        private void OpenSell(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A closed sales form is rebuilt with the same title, taskbar and resize setup as
                // at login.
                if (posFrm.ActiveControl == null)
                {
                    posFrm = new SaleMedicine();
                    posFrm.Text = "龙脑通批发前台收银";
                    posFrm.ShowInTaskbar = false;
                    posFrm.Resize += SellForm_Resize;
                }
                // Visible, Show and Maximized together restore a window that SellForm_Resize hid
                // on minimize.
                posFrm.Visible = true;
                posFrm.Show();
                posFrm.WindowState = FormWindowState.Maximized;
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SellForm_Resize(object sender, EventArgs e)
        {
            if (posFrm.WindowState == FormWindowState.Minimized)
            {
                // Minimizing hides the window instead of leaving it on screen, which is why every
                // way back goes through the tray.
                posFrm.Visible = false;
            }
        }

        private void mnuLogout_Click(object sender, EventArgs e)
        {
            try
            {
                if (posFrm.ActiveControl == null)
                {
                    posFrm = new SaleMedicine();
                    posFrm.Text = "龙脑通批发前台收银";
                    posFrm.ShowInTaskbar = false;
                    posFrm.Resize += SellForm_Resize;
                }
                // Shift handover is delegated to the sales form's own menu handler. It is called
                // with null sender and args, so that handler must not rely on them.
                posFrm.tmnuUserLogout_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuParamSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (posFrm.ActiveControl == null)
                {
                    posFrm = new SaleMedicine();
                    posFrm.Text = "龙脑通批发前台收银";
                    posFrm.ShowInTaskbar = false;
                    posFrm.Resize += SellForm_Resize;
                }
                // Settings reuse the sales form's handler the same way, with null arguments.
                posFrm.posDispositionToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
