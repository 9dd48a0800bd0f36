/*
 * Window that applies the patch. StartUpdate first stops the running program processes and opens
 * the database named by the install path. It runs the SQL scripts from the UpdateDB folder beside
 * this executable when the stored database version is not above UPDATE_DB_VER. It then copies the
 * UpdateFile folder into the install directory and records the new version in the registry. The
 * progress bar's maximum starts at the file count and grows by the script count, and each file or
 * script moves it by one. After a successful update, the thread's IsBackground flag tells
 * FormClosing to skip its confirmation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace UpdateGBMMS
{
    public class UpdateFrm : Form
    {
        /// <summary>
        /// Both folder formats take Application.StartupPath: UPDATE_DB holds the SQL scripts, and
        /// UPDATE_FILE mirrors the layout of the install directory.
        /// </summary>
        private const string UPDATE_DB = "{0}\\UpdateDB\\";


        private const string UPDATE_FILE = "{0}\\UpdateFile\\";

        /// <summary>
        /// 需要特定运行的补丁
        /// </summary>
        private const string SPECIAL_DIR = "Specially\\";

        /// <summary>
        /// 更新数据库版本号
        /// </summary>
        private const string SQL_UPDATE_DB_VER =
            "update SysDisposition  set [Value]='{0}' where KeyCode= 'DBVersion'";
        /// <summary>
        /// 更新内网版本号
        /// </summary>
        private const string SQL_UPDATE_RHPS_MINVER =
            "update SysDisposition  set [Value]='{0}' where KeyCode= 'RHPS_MinVer'";

        private Button btnUpdate;
        private Button btnCancel;
        private Label lblVer;
        private ProgressBar prgUpdate;
        private Label lblMsg;
        private Label lblUpdateInfo;
        private GroupBox gpbUpdateInfo;
        private IContainer components = null;
        private PictureBox picNew;
        private PictureBox picTo;
        private PictureBox picSetup;

        public UpdateFrm()
        {
            InitializeComponent();
            this.Text = "升级补丁龙脑通激活版V" + SetupInfo.UPDATE_VER.ToString("0.00") + SetupInfo.UPDATE_TYPE;
            lblUpdateInfo.Text = "龙脑通V" + SetupInfo.CurVerson.ToString("0.00") +
                                SetupInfo.UPDATE_TYPE + " = = =>升级到 V" + SetupInfo.UPDATE_VER.ToString("0.00");
        }

        /// <summary>
        /// Copies, overwriting, only files whose path contains Specially\system32, into the Windows
        /// system folder under their bare file name. Other files under a Specially folder are
        /// skipped and never copied anywhere.
        /// </summary>
        private void CopySpecialFile(string fileName)
        {
            if (fileName.IndexOf("Specially\\system32") > 0)
            {
                string desFile = Environment.GetFolderPath(System.Environment.SpecialFolder.System) +
                    "\\" + Path.GetFileName(fileName);
                File.Copy(fileName, desFile, true);
            }
        }

        /// <summary>
        /// 拷贝升级文件
        /// </summary>
        /// <param name="source">文件列表</param>
        /// <param name="toPath">目标文件路径</param>
        private void CopyFile(FileInfo[] source, string toPath)
        {
            try
            {
                for (int i = 0; i < source.Length; i++)
                {
                    FileInfo fi = source[i];
                    if (IsSpecialFile(fi.FullName))
                    {
                        CopySpecialFile(fi.FullName);
                    }
                    else
                    {
                        // Builds the target path by replacing the full UpdateFile root in the
                        // source path with toPath, so the subfolders under UpdateFile carry over
                        // below the install directory.
                        string desFileName = fi.FullName.Replace(new DirectoryInfo(String.Format(UPDATE_FILE,
                            Application.StartupPath)).FullName, toPath);
                        Tool.CreateDir(desFileName);
                        lblMsg.Text = "正在升级文件：" + desFileName;
                        // DoEvents lets the label and progress bar repaint, since copying runs on
                        // the UI thread.
                        Application.DoEvents();
                        File.Copy(fi.FullName, desFileName, true);
                    }
                    if (this.prgUpdate.Value < this.prgUpdate.Maximum)
                    { //防止进度条超过最大值
                        this.prgUpdate.Value += 1;
                    }
                }
            }
            catch (Exception e)
            {
                // The first failed copy stops the remaining files, and only the message is kept in
                // the rethrown exception. Files copied before the failure stay in place.
                throw new Exception("文件升级：\n" + e.Message);
            }
        }


        /// <summary>
        /// 是否特殊补丁
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool IsSpecialFile(string fileName)
        {
            // Matches the folder name anywhere in the full path, so a file inside any folder named
            // Specially counts as special.
            if (fileName.IndexOf(SPECIAL_DIR) > 0) return true;
            return false;
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        /// <param name="strSql">SQL列表</param>
        private void Update_SQL(string[] strSql)
        {
            try
            {
                // With an empty script list nothing runs, no message appears and the version rows
                // in SysDisposition stay unchanged.
                if (strSql.Length > 0)
                {
                    if (SetupInfo.OldDBVer <= SetupInfo.UPDATE_DB_VER)
                    {
                        // The maximum grows by the script count so that scripts plus files
                        // together fill the bar.
                        prgUpdate.Maximum = prgUpdate.Maximum + strSql.Length;
                        for (int i = 0; i < strSql.Length; i++)
                        {
                            // An error from a single script is swallowed so the later scripts
                            // still run, and the bar advances either way.
                            try
                            {
                                Tool.RunSql(strSql[i]);
                            }
                            catch
                            {
                            }
                            prgUpdate.Value += 1;
                        }

                        // The version rows are written only after every script has been tried,
                        // with two decimals, e.g. 3.5 is stored as '3.50'. The message below shows
                        // the versions with one decimal.
                        Tool.RunSql(string.Format(SQL_UPDATE_DB_VER, SetupInfo.UPDATE_DB_VER.ToString("0.00")));
                        Tool.RunSql(string.Format(SQL_UPDATE_RHPS_MINVER, SetupInfo.UPDATE_RHPS_MINVER.ToString("0.00")));

                        MessageBox.Show(string.Format("当前数据库V{0}-->V{1} 升级成功，升级后请备份数据库！",
                            SetupInfo.OldDBVer.ToString("0.0"), SetupInfo.UPDATE_DB_VER.ToString("0.0")), "提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while writing the version rows lands here and is rethrown with a
                // prefix. The caller's finally block still closes the connection.
                throw new Exception("数据库升级：\n" + e.Message);
            }
        }






        /// <summary>
        /// 检测并关闭正在运行的龙脑通程序
        /// </summary>
        private void Kill_GBMMS()
        {
            // Processes are matched by name without extension. The warning appears once if either
            // program is running, then each match is killed.
            Process[] processes = Process.GetProcessesByName("GBMMS");
            Process[] processesPos = Process.GetProcessesByName("GBMMSPos");

            if (processes.Length > 0 | processesPos.Length > 0)
                MessageBox.Show("升级程序检测到龙脑通系统正在运行，升级程序要强制关闭系统。\n" +
                "注意保存数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            foreach (Process p in processes)
            {
                p.Kill();
            }
            foreach (Process p in processesPos)
            {
                p.Kill();
            }
            // The pause gives the killed processes time to exit before their files are
            // overwritten.
            Thread.Sleep(500);
        }

        //关闭在线更新程序
        private void Kill_OnLive()
        {
            // Runs only when SetupInfo.IsCloseLive is set, with the same warn, kill and wait
            // pattern as Kill_GBMMS.
            Process[] processes = Process.GetProcessesByName("OnLineUpdate");

            if ((processes.Length > 0))
                MessageBox.Show("该补丁包含升级程序，现在要关闭升级程序！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            foreach (Process p in processes)
            {
                p.Kill();
            }
           
            Thread.Sleep(500);
        }

        /// <summary>
        /// 执行升级
        /// </summary>
        public void StartUpdate()
        {
            string appPath = Application.StartupPath;
            #region "升级文件"                //升级文件
            // Processes are stopped before any database or file work begins.
            Kill_GBMMS();
            if (SetupInfo.IsCloseLive)
            {
                 Kill_OnLive();
            }
          
            Application.DoEvents();
            // The connection is built from the install path. The finally block below closes it
            // even when reading versions, scripts or file lists fails.
            Tool.Connect(Tool.GetDBConnect(SetupInfo.CurSetupPath));
            FileInfo[] files;
            try
            {
                //获取数据库版本
                SetupInfo.OldDBVer = Tool.GetGBMMSVerDB();
                //获取升级SQL文件
                string[] dbString = Tool.GetDB_SQL(String.Format(UPDATE_DB, appPath));
                //获取升级文件
                files = Tool.GetFiles(String.Format(UPDATE_FILE, appPath));

                // This resets the maximum to the file count, and Update_SQL later adds the script
                // count to it.
                prgUpdate.Maximum = files.Length;

                //数据库升级
                if (SetupInfo.OldDBVer <= SetupInfo.UPDATE_DB_VER)
                {
                    lblMsg.Text = "正在升级数据库......";
                    Application.DoEvents();
                    Update_SQL(dbString);
                }
            }
            finally
            {
                Tool.ConnectClose();
            }

            //文件升级
            lblMsg.Text = "正在升级文件......";
            Application.DoEvents();
            // The file list is assigned only inside the try. Reaching this line means the try
            // succeeded, so files is always set.
            CopyFile(files, SetupInfo.CurSetupPath);
            #endregion
            // The registry version is written last, so a failure in the database or file steps
            // leaves the old version recorded.
            SetupInfo.UpdateRegeditVer();
        }

        /// <summary>
        /// 开始升级系统
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Editions whose CurVerType contains Dog are turned away before anything is
                // changed.
                if (SetupInfo.CurVerType.IndexOf("Dog") > -1)
                {
                    MessageBox.Show("本补丁为激活版本补丁。请下载软件狗版本补丁升级！ ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (DateTime.Now > DateTime.Parse("2018-10-01"))
                {
                    // Any exception thrown by the server-code check is shown by the catch below
                    // and stops the update.
                    ToolFile.CheckServerCode(SetupInfo.CurSetupPath);
                }
                prgUpdate.Visible = true;
                lblMsg.Visible = true ;
                StartUpdate();
                lblMsg.Text = "完成！";
                MessageBox.Show("系统升级成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Marking the thread as background makes FormClosing skip its Yes/No prompt when
                // Application.Exit closes the form.
                Thread.CurrentThread.IsBackground = true;
                Application.Exit();
                prgUpdate.Visible = false;
                lblMsg.Visible = true;
            }
            catch (Exception ex)
            {
                // On failure the progress UI is hidden and the form stays open, so the user can
                // retry or cancel.
                lblMsg.Text = "";
                prgUpdate.Visible = false;
             
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 退出本程序
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void UpdateFrm_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 2-pixel white line with a 1-pixel shadow line over it, 10 pixels above the
            // buttons, forming an etched separator. The shadow line ends 2 pixels earlier, leaving
            // the white end visible.
            using (Pen whitePen = new Pen(Color.White, 2))
            using (Pen shadowPen = new Pen(SystemColors.ButtonShadow))
            {
                e.Graphics.DrawLine(whitePen,
                                new Point(10, this.btnUpdate.Top - 10), new Point(this.Width - 18, this.btnUpdate.Top - 10));
                e.Graphics.DrawLine(shadowPen,
                                           new Point(10, this.btnUpdate.Top - 10), new Point(this.Width - 20, this.btnUpdate.Top - 10));
            }
          

        }

        private void UpdateFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set only after a successful update, so a close by the user or by Cancel always asks
            // first.
            if (Thread.CurrentThread.IsBackground) return;
           
            if (MessageBox.Show("是否退出升级补丁？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
             DialogResult.No)
            {
                // Answering No cancels the close and keeps the form open.
                e.Cancel = true;
            }

        }



        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateFrm));
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblVer = new System.Windows.Forms.Label();
            this.prgUpdate = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblUpdateInfo = new System.Windows.Forms.Label();
            this.gpbUpdateInfo = new System.Windows.Forms.GroupBox();
            this.picSetup = new System.Windows.Forms.PictureBox();
            this.picTo = new System.Windows.Forms.PictureBox();
            this.picNew = new System.Windows.Forms.PictureBox();
            this.gpbUpdateInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNew)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(210, 220);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 27);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.Text = "开始安装";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(304, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.ForeColor = System.Drawing.Color.Navy;
            this.lblVer.Location = new System.Drawing.Point(12, 235);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(161, 12);
            this.lblVer.TabIndex = 2;
            this.lblVer.Text = "版权所有：示例科技 SampleSoft";
            // 
            // prgUpdate
            // 
            this.prgUpdate.BackColor = System.Drawing.SystemColors.Info;
            this.prgUpdate.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.prgUpdate.Location = new System.Drawing.Point(14, 183);
            this.prgUpdate.Name = "prgUpdate";
            this.prgUpdate.Size = new System.Drawing.Size(376, 17);
            this.prgUpdate.TabIndex = 3;
            this.prgUpdate.Visible = false;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(12, 159);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(29, 12);
            this.lblMsg.TabIndex = 4;
            this.lblMsg.Text = "进度";
            this.lblMsg.Visible = false;
            // 
            // lblUpdateInfo
            // 
            this.lblUpdateInfo.AutoSize = true;
            this.lblUpdateInfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUpdateInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblUpdateInfo.Location = new System.Drawing.Point(22, 116);
            this.lblUpdateInfo.Name = "lblUpdateInfo";
            this.lblUpdateInfo.Size = new System.Drawing.Size(76, 16);
            this.lblUpdateInfo.TabIndex = 5;
            this.lblUpdateInfo.Text = "升级信息";
            // 
            // gpbUpdateInfo
            // 
            this.gpbUpdateInfo.Controls.Add(this.picSetup);
            this.gpbUpdateInfo.Controls.Add(this.picTo);
            this.gpbUpdateInfo.Controls.Add(this.picNew);
            this.gpbUpdateInfo.Location = new System.Drawing.Point(14, 12);
            this.gpbUpdateInfo.Name = "gpbUpdateInfo";
            this.gpbUpdateInfo.Size = new System.Drawing.Size(376, 75);
            this.gpbUpdateInfo.TabIndex = 6;
            this.gpbUpdateInfo.TabStop = false;
            this.gpbUpdateInfo.Text = "升级";
            // 
            // picSetup
            // 
            this.picSetup.BackgroundImage = global::UpdateGBMMS.Properties.Resources.dotNetInstaller;
            this.picSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSetup.Location = new System.Drawing.Point(51, 30);
            this.picSetup.Name = "picSetup";
            this.picSetup.Size = new System.Drawing.Size(33, 30);
            this.picSetup.TabIndex = 2;
            this.picSetup.TabStop = false;
            // 
            // picTo
            // 
            this.picTo.BackgroundImage = global::UpdateGBMMS.Properties.Resources.To;
            this.picTo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picTo.Location = new System.Drawing.Point(127, 30);
            this.picTo.Name = "picTo";
            this.picTo.Size = new System.Drawing.Size(75, 30);
            this.picTo.TabIndex = 1;
            this.picTo.TabStop = false;
            // 
            // picNew
            // 
            this.picNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picNew.Image = global::UpdateGBMMS.Properties.Resources.update;
            this.picNew.Location = new System.Drawing.Point(264, 20);
            this.picNew.Name = "picNew";
            this.picNew.Size = new System.Drawing.Size(51, 49);
            this.picNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNew.TabIndex = 0;
            this.picNew.TabStop = false;
            // 
            // UpdateFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 271);
            this.Controls.Add(this.gpbUpdateInfo);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.lblUpdateInfo);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.prgUpdate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UpdateFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "升级补丁";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateFrm_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UpdateFrm_Paint);
            this.gpbUpdateInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNew)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
