/*
 * Builds a window that lists statistical reports in a tree, loading each report from the DLLs in
 * the ReportStatis folder under the application startup path. The constructor lays out the
 * controls, then Init reads the role's report permissions into two ReportPermission objects and
 * fills the tree. Each category is shown only if the system settings and those permissions allow
 * it. Each report leaf carries its IReport instance in Tag. Selecting a leaf shows that report's
 * parameter control, the OK button calls its Show method, and report progress is passed on through
 * this form's Completed event.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Data;

using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.StatisticalReport.Common;

namespace CalmeVik.GBMMS
{
    public class StatisticalReportFrm : Form
    {
        /// <summary>
        /// Folder name under Application.StartupPath that GetReportNode scans for report DLLs.
        /// </summary>
        private const string REPORT_FILE_PATH = "ReportStatis";

        private TreeView tvwReport;
        private Button btnOK;
        private Button btnExit;
        private SplitContainer scReport;
        private Panel pnlParam;
        private Panel pnlCommand;
        private Panel panel2;
        private ImageList imgReport;
        private Panel panel1;
        private Button btnSetPrint;
        private PrintDialog printDialog;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatisticalReportFrm));
            this.tvwReport = new System.Windows.Forms.TreeView();
            this.imgReport = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.scReport = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlParam = new System.Windows.Forms.Panel();
            this.pnlCommand = new System.Windows.Forms.Panel();
            this.btnSetPrint = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.scReport.Panel1.SuspendLayout();
            this.scReport.Panel2.SuspendLayout();
            this.scReport.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlCommand.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvwReport
            // 
            this.tvwReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwReport.ImageIndex = 0;
            this.tvwReport.ImageList = this.imgReport;
            this.tvwReport.Indent = 19;
            this.tvwReport.Location = new System.Drawing.Point(0, 0);
            this.tvwReport.Name = "tvwReport";
            this.tvwReport.SelectedImageIndex = 0;
            this.tvwReport.Size = new System.Drawing.Size(181, 287);
            this.tvwReport.TabIndex = 5;
            this.tvwReport.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvwReport_AfterCollapse);
            this.tvwReport.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwReport_AfterSelect);
            this.tvwReport.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvwReport_AfterExpand);
            // 
            // imgReport
            // 
            this.imgReport.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgReport.ImageStream")));
            this.imgReport.TransparentColor = System.Drawing.Color.Transparent;
            this.imgReport.Images.SetKeyName(0, "");
            this.imgReport.Images.SetKeyName(1, "");
            this.imgReport.Images.SetKeyName(2, "");
            this.imgReport.Images.SetKeyName(3, "");
            this.imgReport.Images.SetKeyName(4, "");
            this.imgReport.Images.SetKeyName(5, "");
            this.imgReport.Images.SetKeyName(6, "");
            this.imgReport.Images.SetKeyName(7, "");
            this.imgReport.Images.SetKeyName(8, "OPENFOLD.ICO");
            this.imgReport.Images.SetKeyName(9, "CLSDFOLD.ICO");
            this.imgReport.Images.SetKeyName(10, "Adress.ico");
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(53, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(143, 6);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 9;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // scReport
            // 
            this.scReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scReport.Location = new System.Drawing.Point(0, 0);
            this.scReport.Name = "scReport";
            // 
            // scReport.Panel1
            // 
            this.scReport.Panel1.Controls.Add(this.tvwReport);
            // 
            // scReport.Panel2
            // 
            this.scReport.Panel2.Controls.Add(this.panel1);
            this.scReport.Size = new System.Drawing.Size(545, 287);
            this.scReport.SplitterDistance = 181;
            this.scReport.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.pnlParam);
            this.panel1.Controls.Add(this.pnlCommand);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 287);
            this.panel1.TabIndex = 13;
            // 
            // pnlParam
            // 
            this.pnlParam.AutoScroll = true;
            this.pnlParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParam.Location = new System.Drawing.Point(0, 0);
            this.pnlParam.Name = "pnlParam";
            this.pnlParam.Size = new System.Drawing.Size(356, 217);
            this.pnlParam.TabIndex = 12;
            this.pnlParam.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlParam_Paint);
            // 
            // pnlCommand
            // 
            this.pnlCommand.Controls.Add(this.btnSetPrint);
            this.pnlCommand.Controls.Add(this.panel2);
            this.pnlCommand.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommand.Location = new System.Drawing.Point(0, 217);
            this.pnlCommand.Name = "pnlCommand";
            this.pnlCommand.Size = new System.Drawing.Size(356, 66);
            this.pnlCommand.TabIndex = 11;
            // 
            // btnSetPrint
            // 
            this.btnSetPrint.Location = new System.Drawing.Point(24, 6);
            this.btnSetPrint.Name = "btnSetPrint";
            this.btnSetPrint.Size = new System.Drawing.Size(79, 23);
            this.btnSetPrint.TabIndex = 11;
            this.btnSetPrint.Text = "默认打印机";
            this.btnSetPrint.UseVisualStyleBackColor = true;
            this.btnSetPrint.Click += new System.EventHandler(this.btnSetPrint_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.btnExit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(113, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(243, 66);
            this.panel2.TabIndex = 10;
            // 
            // printDialog
            // 
            this.printDialog.AllowPrintToFile = false;
            this.printDialog.UseEXDialog = true;
            // 
            // StatisticalReportFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 287);
            this.Controls.Add(this.scReport);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatisticalReportFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "统计报表";
            this.Resize += new System.EventHandler(this.StatisticalReportFrm_Resize);
            this.scReport.Panel1.ResumeLayout(false);
            this.scReport.Panel2.ResumeLayout(false);
            this.scReport.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlCommand.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both permission objects start with every flag off; GetRolePermission turns flags on.
        /// reportPermission controls the 药品 categories and reportChsPermission controls the 中药
        /// categories.
        /// </summary>
        UserFCD userFCD = new UserFCD();
        ReportPermission reportPermission = new ReportPermission(false);
        ReportPermission reportChsPermission = new ReportPermission(false);

        public StatisticalReportFrm()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Permissions must be read before the tree is filled, because GetReportNode decides from
        /// them which category nodes to add.
        /// </summary>
        public void Init()
        {
            //取得权限
            GetRolePermission();

            // Clearing first stops a second call from adding the categories twice.
            tvwReport.Nodes.Clear();

            //填充报表树
            GetReportNode();
            //扩展树
            tvwReport.Nodes[0].ExpandAll();
            //默认选择第一个项
            tvwReport.SelectedNode = tvwReport.Nodes[0].FirstNode;
        }

        /// <summary>
        /// 取得权限
        /// </summary>
        private void GetRolePermission()
        {
            // Role 0 gets every report flag without a database lookup.
            if (UserLogin.RoleID == 0)
            {
                reportPermission = new ReportPermission(true);
                reportChsPermission = new ReportPermission(true);
            }
            else
            {
                // Codes returned under "X56" set reportPermission, and codes under "Z56" set
                // reportChsPermission through the same matching.
                DataTable dt = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X56");
                foreach (DataRow dr in dt.Rows)
                {
                    string code = dr["Code"].ToString();
                    // Characters at indexes 1 to 4 are compared with the string form of each
                    // PermissionConst value; for a code "X1234…" that is "1234". A code shorter
                    // than five characters makes Substring throw.
                    code = code.Substring(1, 4);
                    if (PermissionConst.Report_Common.ToString().Equals(code))
                    {
                        reportPermission.Common = true;
                    }
                    if (PermissionConst.Report_View.ToString().Equals(code))
                    {
                        reportPermission.View = true;
                    }
                    if (PermissionConst.Report_GSP.ToString().Equals(code))
                    {
                        reportPermission.GSP = true;
                    }
                }

                DataTable dt2 = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z56");
                foreach (DataRow dr in dt2.Rows)
                {
                    string code = dr["Code"].ToString();
                    code = code.Substring(1, 4);
                    if (PermissionConst.Report_Common.ToString().Equals(code))
                    {
                        reportChsPermission.Common = true;
                    }
                    if (PermissionConst.Report_View.ToString().Equals(code))
                    {
                        reportChsPermission.View = true;
                    }
                    if (PermissionConst.Report_GSP.ToString().Equals(code))
                    {
                        reportChsPermission.GSP = true;
                    }
                }
            }

            DataBaseInfo.GetHightLevel();
        }

        /// <summary>
        /// Category nodes are always created, and reports are attached to them even when the
        /// category itself is not added to the tree, so those reports are loaded but never shown.
        /// </summary>
        private void GetReportNode()
        {
            //根节点
            TreeNode root = new TreeNode("统计", 3, 3);
            //子节点
            TreeNode root_Medicine = new TreeNode("药品", 6, 6);
            TreeNode root_MedicineChs = new TreeNode("中药", 7, 7);
            TreeNode root_Medicine_GSP = new TreeNode("药品GSP报表", 9, 9);
            TreeNode root_MedicineChs_GSP = new TreeNode("中药GSP报表", 9, 9);

            // The 统计 root appears if either permission set has Common.
            if (reportPermission.Common | reportChsPermission.Common)
            {
                tvwReport.Nodes.Add(root);
            }
            
            // A category needs both the system setting and the matching permission flag.
            if (SysDispositionFCD.Medicine)
            {
                if (reportPermission.View)
                    tvwReport.Nodes.Add(root_Medicine);
            }

            if (SysDispositionFCD.MedicineChinese)
            {
                if (reportChsPermission.View)
                    tvwReport.Nodes.Add(root_MedicineChs);
            }
            if (SysDispositionFCD.Medicine)
            {
                if (reportPermission.GSP)
                    tvwReport.Nodes.Add(root_Medicine_GSP);
            }

            if (SysDispositionFCD.MedicineChinese)
            {
                if (reportChsPermission.GSP)
                    tvwReport.Nodes.Add(root_MedicineChs_GSP);
            }

            //循环所有报表DLL
            DirectoryInfo dir = new DirectoryInfo(Application.StartupPath + "\\" + REPORT_FILE_PATH);
            // If the folder does not exist, GetFiles throws.
            foreach (FileInfo file in dir.GetFiles("*.dll"))
            {
                // "Report" must occur after the first character and "ReportBase" must not occur.
                // For example, "XxReport.dll" passes, while "Report.dll" (IndexOf returns 0) and
                // "XxReportBase.dll" are skipped.
                if (file.Name.IndexOf("Report") > 0 & file.Name.IndexOf("ReportBase") < 0)
                {
                    //载入dll
                    Assembly assembly = Assembly.LoadFrom(file.FullName);
                    //循环dll中所有type
                    foreach (Type tp in assembly.GetTypes())
                    {
                        //必须为类且必须继承于ReportBase
                        if (tp.IsClass && tp.BaseType.Name.Equals("ReportBase"))
                        {
                            //反射生成对象
                            object obj = Activator.CreateInstance(tp);

                            // Types derived directly from ReportBase are instantiated even if they
                            // do not implement IReport, but only IReport instances reach the tree.
                            // Activator.CreateInstance needs a public parameterless constructor.
                            IReport report = obj as IReport;
                            if (report != null)
                            {
                                //事件
                                report.Completed += new CompleteHandler(Completing);

                                //传递参数
                                SetDBInfo(report);

                                // Tag holds the report itself; AfterSelect and btnOK_Click read it
                                // back, and category nodes keep a null Tag.
                                TreeNode node = new TreeNode(report.Title);
                                node.Tag = obj;
                                // A Type value not listed here leaves the node attached to
                                // nothing.
                                switch (report.Type)
                                {
                                    case ReportType.Common:
                                        node.ImageIndex = 2;
                                        node.SelectedImageIndex = 4;
                                        root.Nodes.Add(node);
                                        break;
                                    case ReportType.Medicine:
                                        node.ImageIndex = 1;
                                        node.SelectedImageIndex = 4;
                                        root_Medicine.Nodes.Add(node);
                                        break;
                                    case ReportType.MedicineChs:
                                        node.ImageIndex = 5;
                                        node.SelectedImageIndex = 4;
                                        root_MedicineChs.Nodes.Add(node);
                                        break;
                                    case ReportType.Medicine_GSP:
                                        node.ImageIndex = 10;
                                        node.SelectedImageIndex = 4;
                                        root_Medicine_GSP.Nodes.Add(node);
                                        break;
                                    case ReportType.Medicine_GSPChs:
                                        node.ImageIndex = 10;
                                        node.SelectedImageIndex = 4;
                                        root_MedicineChs_GSP.Nodes.Add(node);
                                        break;
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each report the current database connection settings and the registered drugstore
        /// name before it is used.
        /// </summary>
        private void SetDBInfo(IReport report)
        {
            report.Server = CalmeVik.GBMMS.Common.DataBaseInfo.Server;
            report.Password = CalmeVik.GBMMS.Common.DataBaseInfo.Password;
            report.Database = CalmeVik.GBMMS.Common.DataBaseInfo.Database;
            report.User = CalmeVik.GBMMS.Common.DataBaseInfo.User;
            report.CompanyName = RegisterInfo.Drugstore;
        }

        /// <summary>
        /// The integer is a progress value. btnOK_Click raises 100 itself when Show fails, so
        /// listeners still see completion.
        /// </summary>
        public delegate void ReportCompleteHandler(int present);
        public event ReportCompleteHandler Completed;

        /// <summary>
        /// Forwards each report's Completed event to subscribers of this form.
        /// </summary>
        private void Completing(int present)
        {
            if (Completed != null) Completed(present);
        }

        #region 事件

        /// <summary>
        /// Category nodes have no Tag, so selecting them disables OK. A report node replaces
        /// whatever parameter control was shown before.
        /// </summary>
        private void tvwReport_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Tag != null)
                {
                    IReport report = e.Node.Tag as IReport;
                    pnlParam.Controls.Clear();
                    pnlParam.Controls.Add(report.ParametControl);
                    btnOK.Enabled = true;
                }
                else
                    btnOK.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tvwReport.SelectedNode.Tag != null)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Tag is the IReport stored in GetReportNode.
                IReport report = tvwReport.SelectedNode.Tag as IReport;
                try
                {
                    report.Show();
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                catch (Exception ex)
                {
                    // On failure the report is disposed, the cursor is restored and completion is
                    // signalled before the error is shown.
                    report.Dispose();
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    if (this.Completed != null) this.Completed(100);
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it directly without a FormClosing cancel step.
            this.Dispose();
        }

        private void pnlParam_Paint(object sender, PaintEventArgs e)
        {
            //画白线
            using (Pen whitePen = new Pen(Color.White, 2))
                e.Graphics.DrawLine(whitePen, new Point(10, pnlParam.Height - 10), new Point(pnlParam.Width - 20, pnlParam.Height - 10));
            //画灰线
            using (Pen grayPen = new Pen(SystemColors.ButtonShadow))
                e.Graphics.DrawLine(grayPen, new Point(10, pnlParam.Height - 10), new Point(pnlParam.Width - 22, pnlParam.Height - 10));
        }

        private void StatisticalReportFrm_Resize(object sender, EventArgs e)
        {
            // Repaints the separator at the new panel size, since Paint draws from the current
            // width and height.
            pnlParam.Refresh();

            //还原设计时的默认大小
            if (this.Height < 314)
                this.Height = 314;
            if (this.Width < 553)
                this.Width = 553;
        }

        /// <summary>
        /// Opens the printer dialog with page ranges, selection and print-to-file turned off, so
        /// the user can pick a printer.
        /// </summary>
        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            try
            {
                printDialog.AllowSomePages = false;
                printDialog.ShowHelp = true;
                printDialog.AllowPrintToFile = false;
                printDialog.AllowSelection = false;
                DialogResult drHandle = printDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only nodes whose icon is 9 switch to 8. Among category nodes only the GSP categories use
        /// 9, while report leaves use 1, 2, 5 or 10.
        /// </summary>
        private void tvwReport_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.ImageIndex == 9)
            {
                e.Node.ImageIndex = 8;
                e.Node.SelectedImageIndex = 8;
            }

        }

        /// <summary>
        /// Reverses the expand handler by switching icon 8 back to 9, so the folder icon matches
        /// the node's collapsed state.
        /// </summary>
        private void tvwReport_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.ImageIndex == 8)
            {
                e.Node.ImageIndex = 9;
                e.Node.SelectedImageIndex = 9;
            }
        }

        #endregion
    }
}
