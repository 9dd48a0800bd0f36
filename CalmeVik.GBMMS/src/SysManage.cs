/*
 * A maintenance window for the stock and sales database. It can back up the database by hand, on a
 * schedule or on exit, restore or optimize it, initialize it, tidy or clear history, and open the
 * settings. The constructor copies connection settings into an AccessDataBase, reads the user's
 * role permissions and enables the matching buttons. Progress from AccessDataBase and SysManageFCD
 * is passed on through PercentComplete to the Completed event. Each handler raises Completed(100)
 * when it finishes or fails. Restore and optimize are not run in this process: they close the
 * application and relaunch "GBMMS" with pipe-separated arguments.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS
{
	/// <summary>
	/// SysManage 的摘要说明。
	/// </summary>
	public class SysManage : System.Windows.Forms.Form
	{
		private const int SLEAP_TIME = 1000;

		#region 创建事件

		/// <summary>
		/// 完成事件
		/// </summary>
		public delegate void CompleteHandler(int present);
		/// <summary>
		/// Raised with a percentage. It relays the progress events of both data objects and is
		/// raised with 100 when an operation finishes or fails, so that a listener can close its
		/// progress display.
		/// </summary>
		public event CompleteHandler Completed; //声明事件
		
		#endregion 

		/// <summary>
		/// Runs initialize, tidy and clear work. Its PercentCompleting event is wired to
		/// PercentComplete in the constructor.
		/// </summary>
		private SysManageFCD sysManageFCD = new SysManageFCD();

		/// <summary>
		/// Does the file-level work (backup, compact, validity check). Its server, user and path
		/// settings are filled in by the constructor, so it cannot be used before construction
		/// ends.
		/// </summary>
		private AccessDataBase   sqlDatabase = new AccessDataBase();
		private UserFCD userFCD = new UserFCD();
		private SysManagePermission  sysManagePermission = new SysManagePermission();

		/// <summary>
		/// Read by btnRestore_Click. While false, a restore first asks the user to confirm that
		/// they want to go on without a fresh backup.
		/// </summary>
		private bool IsBackup = false;    //自定义是否备份过数据

		#region 构造函数

		/// <summary>
		/// The form whose cursor shows the busy state and which is passed to Backup and Compact. It
		/// is public and settable, so a caller can point these operations at another window.
		/// </summary>
		public System.Windows.Forms.Form ActiveFrom = new Form();

		public SysManage()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Replaces the throwaway Form created in the field initializer, so that by default the
			// cursor changes apply to this window.
			this.ActiveFrom = this;
			
			//加载载入数据完成事件
			this.sqlDatabase.PercentCompleting +=new AccessDataBase.PercentCompleteEventHandler(this.PercentComplete);
			this.sysManageFCD.PercentCompleting +=new SysManageFCD.PercentCompleteEventHandler(this.PercentComplete);

			// These must be set before any Backup, Compact or IsEffective call, because those
			// calls work on DataPath and the connection values.
			sqlDatabase.Server= DataBaseInfo.Server;
			sqlDatabase.Database = DataBaseInfo.Database;
			sqlDatabase.User = DataBaseInfo.User;
			sqlDatabase.Password = DataBaseInfo.Password;
			sqlDatabase.DataPath = DataBaseInfo.DataBasePath;

			//权限
			GetRolePermission();
			//角色权限
			CheckRolePermission();

			//数据库信息
			lblDBName.Text = DataBaseInfo.DataBasePath;    //数据库路径
			// The version is formatted with one decimal place: a DBVersion of 2 shows as
			// "DB_V2.0".
			lblDBVersion.Text = "DB_V" + SysDispositionFCD.DBVersion.ToString("0.0");
		}

		#endregion

		#region 自动与手动备份
		/// <summary>
		/// 检查备份文件是否已满
		/// </summary>
		/// <param name="path"></param>
		/// <param name="maxFileCount"></param>
		private void CheckBackUpFull(string path, int maxFileCount)
		{
			// Creating the folder does nothing if it already exists. It guarantees that GetFiles
			// below does not fail on a missing backup directory.
			System.IO.DirectoryInfo TheFolder = new System.IO.DirectoryInfo(path);
			TheFolder.Create();

			DirectoryInfo dirInfo = new DirectoryInfo(path);
			FileInfo[] files = dirInfo.GetFiles("*.bak", System.IO.SearchOption.TopDirectoryOnly);

			// Removes enough files to leave room for one more. With maxFileCount 5 and 7 .bak
			// files, count is 3, which leaves 4 files before the new backup makes 5. When there
			// are fewer files than the limit, count is zero or negative and nothing is deleted.
			// Files go in the order GetFiles returns them.
			int count = files.Length - maxFileCount + 1;
			for (int i = 0; i < count; i++)
			{
				files[i].Delete();
			}
		}

		/// <summary>
		/// 退出时，数据备份
		/// </summary>
		public void ExitBackUp()
        {
            // Without a fixed backup folder or with scheduling turned off, this falls back to the
            // manual flow, which may show the save dialog even while the program is exiting.
            if (!SysDispositionFCD.BackUpPathIs || !SysDispositionFCD.BackUpTimeIs)
            {
                btnBackUp_Click(null, null);
            }
            else
            {
                #region 直接定时备份数据
                // Backups are named by day, so a second backup on the same day overwrites that
                // day's file. Pruning runs only when a new file will be added.
                string path=SysDispositionFCD.BackUpPath + "\\" + System.DateTime.Now.ToString("yyMMdd") + ".bak";
                if (!File.Exists(path))
                {
                    CheckBackUpFull(SysDispositionFCD.BackUpPath, SysDispositionFCD.BackUpFileMax); //检查备份文件是否已满					
                }
                // Lets pending paint and input messages run before the long blocking backup call.
                Application.DoEvents();
                this.ActiveFrom.Cursor = Cursors.WaitCursor;
                sqlDatabase.Backup(sqlDatabase.DataPath, path, this.ActiveFrom);  //备份数据库
                this.ActiveFrom.Cursor = Cursors.Default;
                #endregion 
            }
        }

        /// <summary>
		/// 自动备份数据
		/// </summary>
        public void AutoBackUp()
        {
            if (!SysDispositionFCD.BackUpPathIs) return;
            if (!SysDispositionFCD.BackUpTimeIs) return;

            #region 定时自动备份
            //时间未达到，即返回
            System.DateTime checkTime = System.DateTime.Parse
                (SysDispositionFCD.BackUpLastTime.AddDays
                (SysDispositionFCD.BackUpPerDay).ToString("yyyy-MM-dd")
                + SysDispositionFCD.BackUpTime.ToString(" HH:mm"));

            if (checkTime > System.DateTime.Now) return;

            // With PerDay 0, checkTime falls on the same day as the last backup. For example, with
            // BackUpTime 18:30 (1110 minutes) and a last backup at 19:00 (1140 minutes), 1110 <
            // 1140, so the method returns instead of repeating the backup.
            if (SysDispositionFCD.BackUpPerDay == 0)
            {
                //一天备份一次，备份时间需大于上次备份时间
                if (SysDispositionFCD.BackUpLastTime.Date == System.DateTime.Now.Date
                    && SysDispositionFCD.BackUpTime.TimeOfDay.TotalMinutes
                    < SysDispositionFCD.BackUpLastTime.TimeOfDay.TotalMinutes)
                {
                    return;
                }
            }
            // Stamped before the backup runs. The same value is written to the settings
            // afterwards, in the yyyy-MM-dd HH:mm form that the Parse above expects when it
            // rebuilds checkTime.
            System.DateTime lastTime = SysDispositionFCD.BackUpLastTime;
            SysDispositionFCD.BackUpLastTime = System.DateTime.Now;

            try
            {
                string path = SysDispositionFCD.BackUpPath + "\\" + System.DateTime.Now.ToString("yyMMdd") + ".bak";
                if (!File.Exists(path))
                {
                    CheckBackUpFull(SysDispositionFCD.BackUpPath, SysDispositionFCD.BackUpFileMax); //检查备份文件是否已满
                }
                Application.DoEvents();
                this.ActiveFrom.Cursor = Cursors.WaitCursor;
                sqlDatabase.Backup(sqlDatabase.DataPath, path, this.ActiveFrom);  //备份数据库
            }
            catch
            {
                SysDispositionFCD.BackUpLastTime = lastTime;
                throw;
            }
            finally
            {
                this.ActiveFrom.Cursor = Cursors.Default;
            }
            //备份完成后更新离线数据库备份最后时间
            SysDispositionFCD.Save("BackUpLastTime", SysDispositionFCD.BackUpLastTime.ToString("yyyy-MM-dd HH:mm"));
            #endregion
        }

		/// <summary>
		/// 备份数据
		/// </summary>
        public void btnBackUp_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only a file name at this point. It becomes a full path in the configured folder,
                // or it is offered as the suggested name in the save dialog.
                string path = System.DateTime.Now.ToString("yyMMdd") + ".bak";
                if (SysDispositionFCD.BackUpPathIs)
                {
                    #region 直接备份数据
                    path = SysDispositionFCD.BackUpPath + "\\" + path;
                    if (!File.Exists(path))
                    {
                        CheckBackUpFull(SysDispositionFCD.BackUpPath, SysDispositionFCD.BackUpFileMax); //检查备份文件是否已满
                    }
                    #endregion 
                }
                else
                {
                    this.sfdBackUp.Title = "数据备份到";
                    this.sfdBackUp.FileName = path;   
                    this.sfdBackUp.RestoreDirectory = true;
                    // Cancelling the dialog returns before any backup, and the last-backup time
                    // stays unchanged.
                    if (sfdBackUp.ShowDialog() == DialogResult.OK)
                    {
                        path = sfdBackUp.FileName;
                    }
                    else return;
                }

                Application.DoEvents();
                this.ActiveFrom.Cursor = Cursors.WaitCursor;
                // Unlike ExitBackUp, a manual backup records the time both in the settings and in
                // memory. This also restarts the schedule that AutoBackUp checks.
                sqlDatabase.Backup(sqlDatabase.DataPath, path, this.ActiveFrom);  //备份数据库
                this.ActiveFrom.Cursor = Cursors.Default;

                //备份完成后更新离线数据库备份最后时间
                SysDispositionFCD.Save("BackUpLastTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                SysDispositionFCD.BackUpLastTime = System.DateTime.Now;
                // Confirmation is shown only in the direct-folder mode, where the user never
                // picked the path.
                if (SysDispositionFCD.BackUpPathIs)
                {
                    MessageBox.Show(string.Format("[{0}]文件备份成功！", path), "成功",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ce)
            {
                // Resets the cursor, which the try block left as a wait cursor if Backup threw.
                this.ActiveFrom.Cursor = Cursors.Default;
                MessageBox.Show(ce.Message, "异常",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Completed(100);
            }
        }
		#endregion
		
		#region  点恢复按扭的事件
		/// <summary>
		/// 恢复数据事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnRestore_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!IsBackup)   //未备份
					if (MessageBox.Show("在还原数据库前，建议备份当前数据库。\n是否确定还原数据库？", "提示",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)  return;
					
				this.ofdRestore.RestoreDirectory=true;
				if (SysDispositionFCD.BackUpPathIs)
				{	
					// Pre-fills the dialog with today's backup name in the configured folder. The
					// user may still choose any file.
					string path = SysDispositionFCD.BackUpPath + "\\" + System.DateTime.Now.ToString("yyMMdd") + ".bak";
					this.ofdRestore.FileName = path;   
				}
				if (ofdRestore.ShowDialog() == DialogResult.OK)
				{					
					//检查是否为有效数据库
					this.ActiveFrom.Cursor = Cursors.WaitCursor;
					// The chosen file is checked before any shutdown, so an invalid file leaves
					// the running application untouched.
					if (!sqlDatabase.IsEffective(ofdRestore.FileName))
					{					
						this.ActiveFrom.Cursor = Cursors.Default;
						MessageBox.Show("该文件不是系统有效数据库文件！", "错误",
							MessageBoxButtons.OK,MessageBoxIcon.Error);
						return;
					}
						
					if (MessageBox.Show("还原数据库需要重新登陆应用程序。\n是否重新登陆应用程序？", "提示",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// The new instance receives "Restore|<backup file>|<database path>" and
						// does the restore while the database is not held open by this process.
						string strArgs = "Restore" + "|" + ofdRestore.FileName;   //参数(恢复|备份文件)
						DataBaseInfo.IsRegister = false;
						// Application.Exit only asks the forms to close and then returns, so
						// Relaunch below still runs and launches the new instance.
						Application.Exit(); 
						Relaunch(strArgs);
						// Under Mono, Exit called from this dialog leaves the main loop running.
						Environment.Exit(0);
					}
				}
				this.ActiveFrom.Cursor = Cursors.Default;

			}
			catch (Exception ce)
			{
				this.ActiveFrom.Cursor = Cursors.Default;
				MessageBox.Show(ce.Message, "异常",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Completed(100);
			}
		}
		#endregion

		/// <summary>
		/// Starts GBMMS again with "job|database" for SplashFrm.ArgCommand. The argument goes in
		/// quotes so that it arrives whole: Mono splits it like a shell, where a backslash escapes.
		/// </summary>
		private Process Relaunch(string job)
		{
			return Process.Start("GBMMS", "\"" + job + "|" + sqlDatabase.DataPath + "\"");
		}

		#region  点优化按扭的事件
		/// <summary>
		/// 优化数据库
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnoptimize_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MessageBox.Show("优化数据库需要重新登陆应用程序。\n是否重新登陆应用程序？", "提示",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					DataBaseInfo.IsRegister = false;
					Application.Exit(); 
					//自身dos执行
					//如登陆界面检查未建数据库，则调用此参数后，再执行老数据库优化
					Relaunch("Optimize");
					Environment.Exit(0);
				}
			}
			catch (Exception ce)
			{
				MessageBox.Show(ce.Message, "异常",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region  点初始化按扭的事件
		/// <summary>
		/// 初始化数据库
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnInit_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MessageBox.Show("初始化数据会将当前所有数据都清空，建立新的数据！\n确定初始化数据吗？", "提示",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					this.ActiveFrom.Cursor = Cursors.WaitCursor;
					// Completed(100) is raised before the message box, so a progress listener
					// finishes before the user sees the result.
					sysManageFCD.InitDataBase();
					Completed(100);

					MessageBox.Show("初始化数据完成！", "提示",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					//记录该数据库已初始化数据
					SysDispositionFCD.IsSysDB = false;
					SysDispositionFCD.Save("IsSysDB", "false");
				}
				this.ActiveFrom.Cursor = Cursors.Default;

			}
			catch (Exception ce)
			{
				this.ActiveFrom.Cursor = Cursors.Default;
				MessageBox.Show(ce.Message, "异常",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Completed(100);
			}
		}
		#endregion 

		#region  点安全整理按扭的事件
		/// <summary>
		/// 安全整理数据
		/// </summary>
		public void SecurityAdjustData()
		{
			try
			{
				if (MessageBox.Show("安全整理数据：\n可能需要很长一段时间！\n确定整理数据吗？", "提示",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					#region 执行整理数据
					this.ActiveFrom.Cursor = Cursors.WaitCursor;

					//先整理历史数据
					sysManageFCD.AdjustHisData();

					//再整理普通数据
					sysManageFCD.AdjustFast();

					Completed(100);

					this.ActiveFrom.Cursor = Cursors.Default;
					MessageBox.Show("整理数据完成！", "提示",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					#endregion
				}
			}
			catch (Exception re)
			{
				this.ActiveFrom.Cursor = Cursors.Default;
				MessageBox.Show(re.Message + "\n建议：优化数据后再一次整理！", "异常",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Completed(100);
			}
		}
		#endregion

		#region  点整理按扭的事件
		/// <summary>
		/// 清空已出售完的数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnAdjust_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MessageBox.Show("整理数据将已出售完的药品历史记录都清空，只保留当前正在出售药品批次的历史记录！\n确定整理数据吗？", "提示",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					#region 执行整理数据
					this.ActiveFrom.Cursor = Cursors.WaitCursor;
					// On failure the message points the user to the slower security-tidy path,
					// SecurityAdjustData.
					sysManageFCD.AdjustData();
					Completed(100);

					this.ActiveFrom.Cursor = Cursors.Default;
					MessageBox.Show("整理数据完成！", "提示",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					#endregion
				}
			}
			catch (Exception re)
			{
				this.ActiveFrom.Cursor = Cursors.Default;
				MessageBox.Show(re.Message + "\n建议：使用 菜单[管理]->[系统管理]->[安全整理数据]" , "异常",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Completed(100);
			}
		}
		#endregion

		#region 点参数设置按扭的事件
		/// <summary>
		/// 系统参数设置
		/// </summary>
		public void btnDisposition_Click(object sender, System.EventArgs e)
		{
			try
			{
				//系统各参数设置
				using (DispositionFrm disposition = new DispositionFrm())
				{
					disposition.ShowDialog();
				}
				
			}
			catch (Exception re)
			{
				MessageBox.Show(re.Message, "异常",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion 参数设置
		#region  点清理按扭的事件
		/// <summary>
		/// 只保存现有库存数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MessageBox.Show("清理数据将当前的所有历史记录都清空，重新记录新的数据！\n确定整理数据吗？", "提示",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{	
					#region 执行整理数据

					// The clear button is hidden by the designer, so this path runs only if a
					// caller shows it.
					sysManageFCD.ClearData();
					// The shared connection is closed so that Compact can work on the database
					// file. It is reopened afterwards, and the catch block reopens it too, so a
					// failed clear or compact does not leave the application disconnected.
					SQLHelper.Close();
					sqlDatabase.Compact(sqlDatabase.DataPath, this.ActiveFrom);  //压缩数据库
					SQLHelper.ReConnect();

					Completed(100);
					MessageBox.Show("清理数据完成！", "提示",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					#endregion
				}	
			}
			catch (Exception re)
			{
				MessageBox.Show(re.Message, "异常",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Completed(100);

				SQLHelper.ReConnect();
			}
		}
		
		#endregion

		#region 权限相关

		/// <summary>
		/// 权限
		/// </summary>
		private void GetRolePermission()
		{
			// Must run before CheckRolePermission, which only copies these flags onto the buttons.
			// Role 0 gets a permission object with everything allowed and is the only role that
			// sees the settings button.
			if(UserLogin.RoleID == 0)
			{
				sysManagePermission = new SysManagePermission(true);

				//参数设置
				this.btnDisposition.Visible = true;
			}
			else
			{
				// Other roles read their permission codes under "01". Each row sets at most the
				// flags it matches, codes that match no constant are ignored, and duplicate rows
				// are harmless.
				DataTable dt = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "01");
				foreach(DataRow dr in dt.Rows)
				{
					string code = dr["Code"].ToString();
					if(PermissionConst.SysManage_Init.Equals(code))
					{
						sysManagePermission.Init = true;
					}
					if(PermissionConst.SysManage_Adjust.Equals(code.ToString()))
					{
						sysManagePermission.Adjust = true;
					}
					if(PermissionConst.SysManage_BackUp.Equals(code.ToString()))
					{
						sysManagePermission.BackUp = true;
					}
					if(PermissionConst.SysManage_Optimize.Equals(code.ToString()))
					{
						sysManagePermission.Optimize = true;
					}
					if(PermissionConst.SysManage_Restore.Equals(code.ToString()))
					{
						sysManagePermission.Restore = true;
					}
				}
			}			
		}

		/// <summary>
		/// 控制具体权限
		/// </summary>
		private void CheckRolePermission()
		{
			// Sets only Enabled. The clear and settings buttons are not governed here; their
			// visibility comes from the designer and from GetRolePermission.
			this.btnInit.Enabled = sysManagePermission.Init;
			this.btnOptimize.Enabled = sysManagePermission.Optimize;
			this.btnAdjust.Enabled = sysManagePermission.Adjust;
			this.btnBackUp.Enabled = sysManagePermission.BackUp;
			this.btnRestore.Enabled = sysManagePermission.Restore;
		}
		#endregion

		#region 进度

		/// <summary>
		/// 进度条
		/// </summary>
		private void PercentComplete(int Percent)
		{
			// The single handler for both progress sources. It passes the percentage straight on
			// to Completed.
			Completed(Percent);
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		private System.Windows.Forms.Button btnOptimize;
		private System.Windows.Forms.Button btnBackUp;
		private System.Windows.Forms.Button btnRestore;
		private System.Windows.Forms.Button btnDisposition;
		private System.Windows.Forms.SaveFileDialog sfdBackUp;
		private System.Windows.Forms.OpenFileDialog ofdRestore;
		private System.Windows.Forms.Button btnInit;
		private System.Windows.Forms.Button btnAdjust;
		private System.Windows.Forms.ImageList imgButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.GroupBox gpbProvise;
		private System.Windows.Forms.Label lblOptimize;
		private System.Windows.Forms.Label lblMsg;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gpbDBInfo;
		private System.Windows.Forms.Label lblDBPath;
		private System.Windows.Forms.Label lblDBVersion;
		private System.Windows.Forms.Label lblDBVer;
		private System.Windows.Forms.Label lblDBName;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Designer layout. btnClear and btnDisposition start hidden, the backup and restore
		/// dialogs filter for *.bak files, and each button's Click is wired to its handler above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysManage));
			this.imgButton = new System.Windows.Forms.ImageList(this.components);
			this.sfdBackUp = new System.Windows.Forms.SaveFileDialog();
			this.ofdRestore = new System.Windows.Forms.OpenFileDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnInit = new System.Windows.Forms.Button();
			this.btnDisposition = new System.Windows.Forms.Button();
			this.btnAdjust = new System.Windows.Forms.Button();
			this.btnOptimize = new System.Windows.Forms.Button();
			this.btnBackUp = new System.Windows.Forms.Button();
			this.btnRestore = new System.Windows.Forms.Button();
			this.gpbProvise = new System.Windows.Forms.GroupBox();
			this.lblOptimize = new System.Windows.Forms.Label();
			this.lblMsg = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.gpbDBInfo = new System.Windows.Forms.GroupBox();
			this.lblDBPath = new System.Windows.Forms.Label();
			this.lblDBVersion = new System.Windows.Forms.Label();
			this.lblDBVer = new System.Windows.Forms.Label();
			this.lblDBName = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.gpbProvise.SuspendLayout();
			this.gpbDBInfo.SuspendLayout();
			base.SuspendLayout();
			this.imgButton.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgButton.ImageStream");
			this.imgButton.TransparentColor = Color.Transparent;
			this.imgButton.Images.SetKeyName(0, "");
			this.imgButton.Images.SetKeyName(1, "");
			this.imgButton.Images.SetKeyName(2, "");
			this.imgButton.Images.SetKeyName(3, "");
			this.imgButton.Images.SetKeyName(4, "");
			this.imgButton.Images.SetKeyName(5, "");
			this.imgButton.Images.SetKeyName(6, "Clean.ico");
			this.sfdBackUp.DefaultExt = "bak";
			this.sfdBackUp.Filter = "备份文件(*.bak)|*.bak|所有文件(*.*)|*.*";
			this.sfdBackUp.RestoreDirectory = true;
			this.ofdRestore.Filter = "备份文件(*.bak)|*.bak|所有文件(*.*)|*.*";
			this.ofdRestore.RestoreDirectory = true;
			this.ofdRestore.Title = "选择备份数据";
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.btnClear);
			this.panel1.Controls.Add(this.btnInit);
			this.panel1.Controls.Add(this.btnDisposition);
			this.panel1.Controls.Add(this.btnAdjust);
			this.panel1.Controls.Add(this.btnOptimize);
			this.panel1.Controls.Add(this.btnBackUp);
			this.panel1.Controls.Add(this.btnRestore);
			this.panel1.Location = new System.Drawing.Point(12, 15);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(130, 352);
			this.panel1.TabIndex = 7;
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnClear.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnClear.ImageIndex = 6;
			this.btnClear.ImageList = this.imgButton;
			this.btnClear.Location = new System.Drawing.Point(94, 164);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(51, 40);
			this.btnClear.TabIndex = 12;
			this.btnClear.Text = "清理数据";
			this.btnClear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Visible = false;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			this.btnInit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnInit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnInit.ImageIndex = 1;
			this.btnInit.ImageList = this.imgButton;
			this.btnInit.Location = new System.Drawing.Point(24, 24);
			this.btnInit.Name = "btnInit";
			this.btnInit.Size = new System.Drawing.Size(75, 41);
			this.btnInit.TabIndex = 5;
			this.btnInit.Text = "初始化数据";
			this.btnInit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnInit.UseVisualStyleBackColor = true;
			this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
			this.btnDisposition.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDisposition.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnDisposition.ImageIndex = 5;
			this.btnDisposition.ImageList = this.imgButton;
			this.btnDisposition.Location = new System.Drawing.Point(24, 281);
			this.btnDisposition.Name = "btnDisposition";
			this.btnDisposition.Size = new System.Drawing.Size(75, 38);
			this.btnDisposition.TabIndex = 3;
			this.btnDisposition.Text = "参数设置";
			this.btnDisposition.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnDisposition.UseVisualStyleBackColor = true;
			this.btnDisposition.Visible = false;
			this.btnDisposition.Click += new System.EventHandler(this.btnDisposition_Click);
			this.btnAdjust.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAdjust.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAdjust.ImageIndex = 3;
			this.btnAdjust.ImageList = this.imgButton;
			this.btnAdjust.Location = new System.Drawing.Point(24, 118);
			this.btnAdjust.Name = "btnAdjust";
			this.btnAdjust.Size = new System.Drawing.Size(75, 40);
			this.btnAdjust.TabIndex = 6;
			this.btnAdjust.Text = "整理数据";
			this.btnAdjust.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnAdjust.UseVisualStyleBackColor = true;
			this.btnAdjust.Click += new System.EventHandler(this.btnAdjust_Click);
			this.btnOptimize.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOptimize.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnOptimize.ImageIndex = 4;
			this.btnOptimize.ImageList = this.imgButton;
			this.btnOptimize.Location = new System.Drawing.Point(24, 71);
			this.btnOptimize.Name = "btnOptimize";
			this.btnOptimize.Size = new System.Drawing.Size(75, 41);
			this.btnOptimize.TabIndex = 0;
			this.btnOptimize.Text = "数据库优化";
			this.btnOptimize.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnOptimize.UseVisualStyleBackColor = true;
			this.btnOptimize.Click += new System.EventHandler(this.btnoptimize_Click);
			this.btnBackUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnBackUp.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnBackUp.ImageIndex = 2;
			this.btnBackUp.ImageList = this.imgButton;
			this.btnBackUp.Location = new System.Drawing.Point(24, 176);
			this.btnBackUp.Name = "btnBackUp";
			this.btnBackUp.Size = new System.Drawing.Size(75, 40);
			this.btnBackUp.TabIndex = 1;
			this.btnBackUp.Text = "数据备份";
			this.btnBackUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnBackUp.UseCompatibleTextRendering = true;
			this.btnBackUp.UseVisualStyleBackColor = true;
			this.btnBackUp.Click += new System.EventHandler(this.btnBackUp_Click);
			this.btnRestore.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRestore.ImageIndex = 0;
			this.btnRestore.ImageList = this.imgButton;
			this.btnRestore.Location = new System.Drawing.Point(24, 222);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(75, 41);
			this.btnRestore.TabIndex = 2;
			this.btnRestore.Text = "数据还原";
			this.btnRestore.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnRestore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnRestore.UseCompatibleTextRendering = true;
			this.btnRestore.UseVisualStyleBackColor = true;
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			this.gpbProvise.Controls.Add(this.lblOptimize);
			this.gpbProvise.Controls.Add(this.lblMsg);
			this.gpbProvise.Controls.Add(this.label2);
			this.gpbProvise.ForeColor = Color.DarkRed;
			this.gpbProvise.Location = new System.Drawing.Point(157, 130);
			this.gpbProvise.Name = "gpbProvise";
			this.gpbProvise.Size = new System.Drawing.Size(305, 237);
			this.gpbProvise.TabIndex = 20;
			this.gpbProvise.TabStop = false;
			this.gpbProvise.Text = "注意";
			this.lblOptimize.ForeColor = Color.Black;
			this.lblOptimize.Location = new System.Drawing.Point(15, 101);
			this.lblOptimize.Name = "lblOptimize";
			this.lblOptimize.Size = new System.Drawing.Size(284, 40);
			this.lblOptimize.TabIndex = 10;
			this.lblOptimize.Text = "２．数据优化是在数据库文件很大时，释放剩余空间，以提高性能。优化数据库后对数据库数据无任何影响。该功能推荐使用。";
			this.lblMsg.ForeColor = Color.Black;
			this.lblMsg.Location = new System.Drawing.Point(15, 30);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(284, 62);
			this.lblMsg.TabIndex = 8;
			this.lblMsg.Text = "１．初始化数据是将数据库中所有数据清除，建立新的数据库。初始化数据后，Admin的登陆密码为：111111。一般用于用户注册后建立自己的数据库，以及系统使用几年后需要重新建立数据库。该功能需慎用。";
			this.label2.ForeColor = Color.Black;
			this.label2.Location = new System.Drawing.Point(15, 149);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(284, 80);
			this.label2.TabIndex = 12;
			this.label2.Text = "３．整理数据是将数据库中已售完的药品历史记录清除。如入库记录，零售记录等。整理后，当前库存记录无改变，并保留相关的出售历史记录，出库历史记录等，但报表不能准确统计过去数据．一般用于年末统计完数据后，重新进入下一年的数据统计，以保持数据库的高效率运行。该功能根据各自情况使用。";
			this.gpbDBInfo.Controls.Add(this.lblDBPath);
			this.gpbDBInfo.Controls.Add(this.lblDBVersion);
			this.gpbDBInfo.Controls.Add(this.lblDBVer);
			this.gpbDBInfo.Controls.Add(this.lblDBName);
			this.gpbDBInfo.Location = new System.Drawing.Point(157, 10);
			this.gpbDBInfo.Name = "gpbDBInfo";
			this.gpbDBInfo.Size = new System.Drawing.Size(305, 117);
			this.gpbDBInfo.TabIndex = 19;
			this.gpbDBInfo.TabStop = false;
			this.gpbDBInfo.Text = "数据库信息";
			this.lblDBPath.AutoSize = true;
			this.lblDBPath.Location = new System.Drawing.Point(15, 55);
			this.lblDBPath.Name = "lblDBPath";
			this.lblDBPath.Size = new System.Drawing.Size(53, 12);
			this.lblDBPath.TabIndex = 13;
			this.lblDBPath.Text = "默认路径";
			this.lblDBVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDBVersion.Location = new System.Drawing.Point(73, 21);
			this.lblDBVersion.Name = "lblDBVersion";
			this.lblDBVersion.Size = new System.Drawing.Size(77, 21);
			this.lblDBVersion.TabIndex = 16;
			this.lblDBVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDBVer.AutoSize = true;
			this.lblDBVer.Location = new System.Drawing.Point(39, 21);
			this.lblDBVer.Name = "lblDBVer";
			this.lblDBVer.Size = new System.Drawing.Size(29, 12);
			this.lblDBVer.TabIndex = 15;
			this.lblDBVer.Text = "版本";
			this.lblDBName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDBName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblDBName.Location = new System.Drawing.Point(73, 54);
			this.lblDBName.Name = "lblDBName";
			this.lblDBName.Size = new System.Drawing.Size(216, 48);
			this.lblDBName.TabIndex = 14;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(478, 381);
			base.Controls.Add(this.gpbProvise);
			base.Controls.Add(this.gpbDBInfo);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SysManage";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "系统管理";
			this.panel1.ResumeLayout(false);
			this.gpbProvise.ResumeLayout(false);
			this.gpbDBInfo.ResumeLayout(false);
			this.gpbDBInfo.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
