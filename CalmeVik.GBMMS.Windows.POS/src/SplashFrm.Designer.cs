// The retail twin of 011's SplashFrm designer part.
namespace CalmeVik.GBMMS.Windows.POS
{
    partial class SplashFrm
    {
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.ContextMenuStrip cmsMnuClickIcon;
        private System.Windows.Forms.ToolStripMenuItem mnuSell;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuParamSet;
        private System.Windows.Forms.ToolStripMenuItem mnuLogout;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblCopyRight;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashFrm));
            this.cmsMnuClickIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSell = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParamSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmsMnuClickIcon.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMnuClickIcon
            // 
            this.cmsMnuClickIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSell,
            this.toolStripMenuItem2,
            this.mnuLogout,
            this.mnuParamSet,
            this.toolStripMenuItem1,
            this.mnuExit});
            this.cmsMnuClickIcon.Name = "cmsMnuClickIcon";
            this.cmsMnuClickIcon.Size = new System.Drawing.Size(137, 104);
            // 
            // mnuSell
            // 
            this.mnuSell.Name = "mnuSell";
            this.mnuSell.Size = new System.Drawing.Size(136, 22);
            this.mnuSell.Text = "零售";
            this.mnuSell.Click += new System.EventHandler(this.OpenSell);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // mnuLogout
            // 
            this.mnuLogout.Image = global::CalmeVik.GBMMS.Windows.POS.Properties.Resources.WorkOver;
            this.mnuLogout.Name = "mnuLogout";
            this.mnuLogout.Size = new System.Drawing.Size(136, 22);
            this.mnuLogout.Text = "交接班";
            this.mnuLogout.Click += new System.EventHandler(this.mnuLogout_Click);
            // 
            // mnuParamSet
            // 
            this.mnuParamSet.Image = global::CalmeVik.GBMMS.Windows.POS.Properties.Resources.Settings;
            this.mnuParamSet.Name = "mnuParamSet";
            this.mnuParamSet.Size = new System.Drawing.Size(136, 22);
            this.mnuParamSet.Text = "参数设置...";
            this.mnuParamSet.Click += new System.EventHandler(this.mnuParamSet_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = global::CalmeVik.GBMMS.Windows.POS.Properties.Resources.exit;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(136, 22);
            this.mnuExit.Text = "退出";
            this.mnuExit.Click += new System.EventHandler(this.Exit);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.BackgroundImage = global::CalmeVik.GBMMS.Windows.POS.Properties.Resources.SplashClient;
            this.pnlTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTitle.Controls.Add(this.lblCopyRight);
            this.pnlTitle.Controls.Add(this.lblVersion);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(461, 298);
            this.pnlTitle.TabIndex = 2;
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCopyRight.ForeColor = System.Drawing.Color.Maroon;
            this.lblCopyRight.Location = new System.Drawing.Point(11, 276);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(232, 12);
            this.lblCopyRight.TabIndex = 2;
            this.lblCopyRight.Text = "版权所有：示例软件（ExampleSoft）";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.Brown;
            this.lblVersion.Location = new System.Drawing.Point(335, 48);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(53, 19);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "V0.0";
            // 
            // SplashFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(461, 298);
            this.Controls.Add(this.pnlTitle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplashFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.SplashFrm_Shown);
            this.cmsMnuClickIcon.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
