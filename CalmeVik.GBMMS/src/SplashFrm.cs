/*
 * Startup window that shows the version and edition, then either logs straight in or first runs a
 * database job named in the static ArgCommand. The Shown handler splits ArgCommand on '|' and
 * chooses a restore, a compact followed by login, or a compact only. A restore reports progress
 * through FileCopy's static event, and Completed starts Login once the reported value passes 100.
 * Login shows the login dialog modally, then opens the main window or exits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using System.IO;
using CalmeVik.GBMMS.Windows.Login;
namespace CalmeVik.GBMMS
{
    /// <summary>
    /// 闪现窗口
    /// </summary>
    public class SplashFrm : Form
    {
        /// <summary>
        /// Command text such as Restore|x|y or Optimize|x; text of length 0 or 1 means a plain
        /// login. It is cleared after the job so a later Shown event does not repeat it.
        /// </summary>
        public static string ArgCommand = "";         //定义传给本窗体的参数,如果为空需走正常登陆的途径。

        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.ProgressBar pgbInit;
        private global::System.Windows.Forms.Label lblMsg;
        private global::System.Windows.Forms.Label lblVerType;
        private global::System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Current background image; SplashBitmap replaces it, and Login disposes it once the main
        /// window is up.
        /// </summary>
        private Bitmap btm = global::CalmeVik.GBMMS.Properties.Resources.GBMMS_Splash;

        public SplashFrm()
        {
            InitializeComponent();

            lblVersion.BackColor = GBMMSColor.Info;
        }
        
        /// <summary>
        /// 窗体加载完成事件
        /// </summary>
        /// <remarks>
        /// 根据不同的启动情况进行初试化操作,包括：
        /// 1. 正常登陆系统 
        /// 2. 还原、优化、整理数据库
        /// </remarks>
        private void SplashFrm_Shown(object sender, EventArgs e)
        {
            try
            {
                SplashBitmap("LoginImage.jpg");      //获取登陆图片

                // Must run before the two label assignments below, which read DataBaseInfo.Version
                // and VersionType.
                DataBaseInfo.GetRegeditValue();      //获取注册表值

                lblVersion.Text = "V" + DataBaseInfo.Version;

                lblVerType.Text = DataBaseInfo.VersionType;

                // The test is Length > 1 rather than > 0, so a stray single character still takes
                // the login path.
                if (ArgCommand.Length > 1)           //如果参数长度大于1则进行相应操作
                {
                    Application.DoEvents();
                    string[] Cmds = ArgCommand.Split('|');

                    // Cmds[0] names the job and the later fields carry its arguments; for
                    // Restore|a|b, CopyFile receives a and b in that order.
                    switch (Cmds[0])
                    {
                        case "Restore":
                            // Subscribe before copying so no report is missed; Completed
                            // unsubscribes and calls Login, so this case does not call Login
                            // itself.
                            FileCopy.ProgressCompleted += new FileCopy.ProgressCompletedEventHandler(Completed);
                            lblMsg.Visible = true;
                            pgbInit.Visible = true;
                            lblMsg.Text = "正在还原数据库。。。";
                            FileCopy.CopyFile(Cmds[1], Cmds[2], this);
                            break;
                        case "Optimize":
                            lblMsg.Visible = true;
                            lblMsg.Text = "正在优化数据库。。。";
                            new AccessDataBase().Compact(Cmds[1], this);
                            lblMsg.Visible = false;
                            Login();
                            break;
                        case "Adjust":
                            lblMsg.Visible = true;
                            lblMsg.Text = "正在整理数据库。。。";
                            new AccessDataBase().Compact(Cmds[1], this);
                            break;
                    }
                    ArgCommand = ""; 
                }
                else
                {
                    Login();
                }
            }
            catch (Exception ex)
            {
                // An error whose message contains the configuration-failure text offers to reset
                // per-user settings; any other error is only shown.
                if (ex.Message.IndexOf("配置系统未能初始化") < 0)
                {
                    MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    //删除配置文件
                    if (MessageBox.Show("配置系统未能初始化，初始化后系统需要重新配置参数，是否初试化？", "错误", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        string strConfile = Application.UserAppDataPath;

                        string[] temppath = strConfile.Split('\\');

                        string DirConfile = temppath[0];
                        
                        // Keeps all but the last two segments of UserAppDataPath; C:\A\Co\Prod\1.0
                        // splits into five parts, i runs 1 to 2, giving C:\A\Co.
                        for (int i = 1; i < temppath.Length - 2; i++)
                        {
                            DirConfile = DirConfile + "\\" + temppath[i];
                        }

                        // On older profile layouts this maps the roaming folder to the local one;
                        // other paths pass through unchanged.
                        DirConfile = DirConfile.Replace("Application Data", "Local Settings\\Application Data");
                        // Newer Windows versions keep the two profiles under AppData\Roaming and
                        // AppData\Local instead.
                        DirConfile = DirConfile.Replace("\\AppData\\Roaming", "\\AppData\\Local");
                        
                        // Deletes every user.config below that folder, covering all product
                        // versions, so the settings fall back to their defaults.
                        string[] allFiles = Directory.GetFiles(DirConfile.Trim(), "user.config", SearchOption.AllDirectories);

                        foreach (string file in allFiles)
                        {
                            File.Delete(file);
                        }

                        MessageBox.Show("初试化完成，请重新登陆！", "完成");
                        Application.Exit();
                    }
                }
                Application.Exit();
            }
        }
        
        /// <summary>
        /// 选择背景图片
        /// </summary>
        /// <param name="fileName">图片文件名</param>
        private void SplashBitmap(string fileName)
        {
            // An image that cannot be loaded is ignored and the built-in background stays.
            try
            {
                if (File.Exists(fileName))
                {
                    btm = new Bitmap(fileName);
                    this.BackgroundImage = btm;
                    lblVersion.Visible   = false;
                    lblVerType.Visible   = false;
                    label1.Visible       = false;
                }
            }
            catch
            {
                //do nothing
            }
        }
        
        private void Login()
        {
            Application.DoEvents();

            LoginFrm login = new LoginFrm();
            Application.DoEvents();

            // ShowDialog blocks until the dialog closes; only OK opens the main window, and
            // anything else exits.
            if (login.ShowDialog() == DialogResult.OK)
            {
                login.Close();
                login.Dispose();
                MainFrm mainForm = new MainFrm();
                mainForm.Show();
                this.Visible = false;
                btm.Dispose();
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Callback from FileCopy: values from 0 to 100 move the bar, which keeps its default
        /// range; any value above 100 means the copy is done.
        /// </summary>
        private void Completed(int Percent)
        {
            if (Percent > 100)
            {
                lblMsg.Visible = false;
                pgbInit.Visible = false;
                // Detaching from the static event keeps a later copy from calling Login on this
                // form again.
                FileCopy.ProgressCompleted -= new FileCopy.ProgressCompletedEventHandler(Completed);
                Login();
            }
            else
                pgbInit.Value = Percent;
        }
        
        #region 组件设计器生成的代码
        /// <summary>
        /// Windows 窗体设计器生成的代码
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the progress bar and message label start hidden and are shown only for
        /// a job, and Shown is wired to SplashFrm_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashFrm));
            this.lblVersion = new System.Windows.Forms.Label();
            this.pgbInit = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblVerType = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.SystemColors.Info;
            this.lblVersion.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.Maroon;
            this.lblVersion.Location = new System.Drawing.Point(358, 45);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(53, 19);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "V0.0";
            // 
            // pgbInit
            // 
            this.pgbInit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pgbInit.Location = new System.Drawing.Point(269, 257);
            this.pgbInit.Name = "pgbInit";
            this.pgbInit.Size = new System.Drawing.Size(222, 23);
            this.pgbInit.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbInit.TabIndex = 2;
            this.pgbInit.Visible = false;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Maroon;
            this.lblMsg.Location = new System.Drawing.Point(280, 242);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(109, 12);
            this.lblMsg.TabIndex = 3;
            this.lblMsg.Text = "优化数据库。。。";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMsg.Visible = false;
            // 
            // lblVerType
            // 
            this.lblVerType.BackColor = System.Drawing.Color.White;
            this.lblVerType.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVerType.ForeColor = System.Drawing.Color.Maroon;
            this.lblVerType.Location = new System.Drawing.Point(278, 82);
            this.lblVerType.Name = "lblVerType";
            this.lblVerType.Size = new System.Drawing.Size(213, 24);
            this.lblVerType.TabIndex = 4;
            this.lblVerType.Text = "单机版";
            this.lblVerType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label1.Location = new System.Drawing.Point(287, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 29);
            this.label1.TabIndex = 6;
            this.label1.Text = "    本软件受版权法和国际法保护。";
            // 
            // SplashFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.BackgroundImage = global::CalmeVik.GBMMS.Properties.Resources.GBMMS_Splash;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(506, 307);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVerType);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.pgbInit);
            this.Controls.Add(this.lblVersion);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Name = "SplashFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.SplashFrm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
