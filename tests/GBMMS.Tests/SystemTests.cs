/*
 * Exercises the system-management side of the program against a database built by TestDb.Fresh:
 * backup, restore, compaction, initialisation, tidy-up, parameters, stock warnings, users, roles,
 * passwords and the update installer. Small helpers reach private form fields and handlers through
 * reflection, so tests can fill in controls and press buttons without anyone clicking. Several
 * tests change process-wide statics (SysDispositionFCD settings, UserLogin IDs, the PATH variable)
 * and put them back in a finally block, so later tests in the same process start from the old
 * values. Tests that touch the database file itself close SQLHelper's connection first and
 * reconnect afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.EnterStorage;
using CalmeVik.GBMMS.Windows.Login;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// System management, users and the patch installer.
    /// </summary>
    public class SystemTests
    {
        /// <summary>
        /// Returns any select as a DataTable, so assertions can look at rows directly instead of
        /// going through the facade classes.
        /// </summary>
        private static DataTable Query(string sql)
        {
            return SQLHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// Reads a private instance field by name, such as a designer control; a misspelt name
        /// makes GetField return null and the GetValue call throw, which fails the test.
        /// </summary>
        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Calls a private instance method, usually a click handler given (null, EventArgs.Empty);
        /// an exception thrown inside arrives wrapped in TargetInvocationException.
        /// </summary>
        private static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Inserts a role under the next ID from GetNewRoleID and returns that ID; it adds no
        /// RolePermission rows, so callers grant codes themselves.
        /// </summary>
        private static int NewRole(string name)
        {
            UserFCD userFCD = new UserFCD();
            Role role = new Role();
            role.ID = userFCD.GetNewRoleID();
            role.Name = name;
            userFCD.InsertRole(role);
            return role.ID;
        }

        /// <summary>
        /// The password goes through SecurityDES.ConvertSecString before it is stored, and later
        /// tests log in with the plain text through LoginFCD.IsLogin; the user is marked effective.
        /// </summary>
        private static int NewUser(string name, string password, int roleID)
        {
            UserFCD userFCD = new UserFCD();
            UserInfo user = new UserInfo();
            user.ID = userFCD.GetNewUserID();
            user.Name = name;
            user.Password = SecurityDES.ConvertSecString(password);
            user.RoleID = roleID;
            user.IsEffective = true;
            userFCD.InsertUser(user);
            return user.ID;
        }

        [Fact]
        public void BackupThenRestoreBringsBackAChangedRow()
        {
            string db = TestDb.Fresh();
            string bak = Path.Combine(Path.GetDirectoryName(db), "backup", "b.bak");
            new AccessDataBase().Backup(db, bak, null);
            // The backup is taken before this Save, so the .bak still holds the fresh value 90
            // while the live database now holds 50; after the restore the query must read 90
            // again.
            SysDispositionFCD.Save(SysDispositionFCD.MIN_DISCOUNT, "50");

            // SysManage relaunches "GBMMS" with "Restore|bak|db", db as the installer writes it (with
            // backslashes); here GBMMS is a script that keeps the arguments joined as Main joins them.
            Assert.True(new AccessDataBase().IsEffective(bak));
            string dir = Path.GetDirectoryName(db), path = Environment.GetEnvironmentVariable("PATH");
            // Writes an executable shell script named GBMMS that prints all its arguments, joined
            // by spaces, into GBMMS.args beside itself; chmod on the next line makes it runnable.
            File.WriteAllText(Path.Combine(dir, "GBMMS"), "#!/bin/sh\nprintf '%s' \"$*\" > \"$0.args\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + dir + "/GBMMS").WaitForExit();
            // DataBasePath holds the backslash form only while SysManage is constructed and is set
            // back right after, so everything else in the test uses the real path.
            DataBaseInfo.DataBasePath = dir + "\\GBMMS_Data.mdb";
            SysManage sysManage = new SysManage();
            DataBaseInfo.DataBasePath = db;
            // Putting dir first on PATH lets the bare name GBMMS resolve to the script; the
            // finally block restores PATH even if Relaunch throws.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                // Relaunch is private and returns the started Process; waiting for it means
                // GBMMS.args is complete before it is read.
                MethodInfo relaunch = typeof(SysManage).GetMethod("Relaunch", BindingFlags.NonPublic | BindingFlags.Instance);
                ((System.Diagnostics.Process)relaunch.Invoke(sysManage, new object[] { "Restore|" + bak })).WaitForExit();
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }

            // SplashFrm splits SplashFrm.ArgCommand and copies the checked file back.
            string[] cmds = File.ReadAllText(Path.Combine(dir, "GBMMS.args")).Split('|');
            // The connection is closed while cmds[1], the backup, is copied over cmds[2], the
            // database, and reopened afterwards so the query reads the copied file.
            SQLHelper.Close();
            FileCopy.CopyFile(cmds[1], cmds[2], null);
            SQLHelper.ReConnect();
            Assert.Equal("90", Query("select [Value] from SysDisposition where KeyCode='MinDiscount'").Rows[0][0].ToString());
        }

        [Fact]
        public void DailyAutoBackupRunsAgainOnTheNextDay()
        {
            string db = TestDb.Fresh();
            string dir = Path.Combine(Path.GetDirectoryName(db), "auto");
            // Each backup setting is static, so all six are captured here and written back in the
            // finally block whatever happens.
            bool pathIs = SysDispositionFCD.BackUpPathIs, timeIs = SysDispositionFCD.BackUpTimeIs;
            string backUpPath = SysDispositionFCD.BackUpPath;
            int perDay = SysDispositionFCD.BackUpPerDay;
            DateTime time = SysDispositionFCD.BackUpTime, last = SysDispositionFCD.BackUpLastTime;
            try
            {
                // A backup every day at 08:00; the last one ran yesterday at 19:00.
                SysDispositionFCD.BackUpPathIs = SysDispositionFCD.BackUpTimeIs = true;
                SysDispositionFCD.BackUpPath = dir;
                SysDispositionFCD.BackUpPerDay = 0;
                SysDispositionFCD.BackUpTime = DateTime.Parse("2000-1-1 08:00");
                // The last backup is set to 19:00 on the previous calendar day, so whatever time
                // the test runs, that backup belongs to an earlier day than one made now.
                SysDispositionFCD.BackUpLastTime = DateTime.Now.Date.AddDays(-1).AddHours(19);
                // MainFrm shows the progress of SysManage.
                SysManage sysManage = new SysManage();
                // Completed gets an empty subscriber so AutoBackUp has a listener when it reports,
                // and the test ignores the progress.
                sysManage.Completed += delegate { };
                sysManage.AutoBackUp();
                // The expected file name is today's date as two-digit year, month and day plus
                // .bak, inside the folder set in BackUpPath.
                Assert.True(File.Exists(Path.Combine(dir, DateTime.Now.ToString("yyMMdd") + ".bak")));
            }
            finally
            {
                SysDispositionFCD.BackUpPathIs = pathIs;
                SysDispositionFCD.BackUpTimeIs = timeIs;
                SysDispositionFCD.BackUpPath = backUpPath;
                SysDispositionFCD.BackUpPerDay = perDay;
                SysDispositionFCD.BackUpTime = time;
                SysDispositionFCD.BackUpLastTime = last;
            }
        }

        [Fact]
        public void RestoreRefusesAFileThatIsNoDatabaseOfThisLedgerType()
        {
            string db = TestDb.Fresh();
            string text = Path.Combine(Path.GetDirectoryName(db), "note.bak");
            // A plain text file with a .bak name must not pass IsEffective.
            File.WriteAllText(text, "not a database");
            Assert.False(new AccessDataBase().IsEffective(text));

            string other = Path.Combine(Path.GetDirectoryName(db), "other.bak");
            // other.bak is built from the program's own schema script with only the DBType setting
            // changed, so it has the right tables and the type check alone must make IsEffective
            // return false.
            TestDb.Sqlite(other, File.ReadAllText(Path.Combine(TestDb.Root, "CalmeVik.GBMMS/GBMMS_DB/GBMMS_Data.sql"))
                + "UPDATE SysDisposition SET Value='Computers' WHERE KeyCode='DBType';");
            Assert.False(new AccessDataBase().IsEffective(other));
        }

        [Fact]
        public void OptimiseKeepsTheData()
        {
            string db = TestDb.Fresh();
            NewUser("lily", "123", 0);
            // Compact works on the file, so the connection is closed first and reopened before the
            // user lookup.
            SQLHelper.Close();
            new AccessDataBase().Compact(db, null);
            SQLHelper.ReConnect();
            Assert.True(new UserFCD().IsExistUserName("lily"));
            // No temporary file named after the database with .tmp may remain once Compact
            // returns.
            Assert.False(File.Exists(db + ".tmp"));
        }

        [Fact]
        public void OptimiseFromTheSystemDialogEndsTheRunningProgram()
        {
            // A program started as GBMMS is (a hidden splash runs the loop, the main window opens
            // SysManage as a dialog) answers Yes to 数据库优化: it must end once it has relaunched
            // GBMMS (a script here).
            string db = TestDb.Fresh(), dir = Path.GetDirectoryName(db), bin = Path.Combine(TestDb.Root, "bin");
            // The same argument-recording script as in the restore test, here for the child to
            // relaunch.
            File.WriteAllText(Path.Combine(dir, "GBMMS"), "#!/bin/sh\nprintf '%s' \"$*\" > \"$0.args\"\n");
            // The child sets the connection string, takes the database path from its first
            // argument and creates SysManage before any window. A hidden splash runs the message
            // loop, shows main and hides; main opens SysManage as a modal dialog, which then
            // clicks optimise. BeginInvoke defers each step until the Shown handler has returned.
            // A 100 ms timer answers Yes to any form whose type is named MessageBoxForm, copying
            // OpenForms into an ArrayList first because closing a form while enumerating would
            // change the collection.
            File.WriteAllText(Path.Combine(dir, "child.cs"), "using System.Windows.Forms; class C { static void Main(string[] a) {"
                + " CalmeVik.GBMMS.Common.DataBaseInfo.ConnectionString = \"" + DataBaseInfo.ConnectionString + "\";"
                + " CalmeVik.GBMMS.Common.DataBaseInfo.DataBasePath = a[0]; Form main = new Form(); var sys = new CalmeVik.GBMMS.SysManage();"
                + " Timer t = new Timer(); t.Interval = 100; t.Start(); t.Tick += delegate { foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))"
                + " if (f.GetType().Name == \"MessageBoxForm\") f.DialogResult = DialogResult.Yes; };"
                + " sys.Shown += delegate { sys.BeginInvoke((MethodInvoker)delegate { sys.btnoptimize_Click(null, null); }); };"
                + " main.Shown += delegate { main.BeginInvoke((MethodInvoker)delegate { sys.ShowDialog(main); }); };"
                + " Form splash = new Form(); splash.Shown += delegate { main.Show(); splash.Visible = false; }; Application.Run(splash); } }");
            System.Diagnostics.Process.Start("chmod", "+x " + dir + "/GBMMS").WaitForExit();
            // mcs compiles the child against GBMMS.exe and the Common library in bin; the config
            // copied next lets child.exe read the same settings as GBMMS.exe.
            System.Diagnostics.Process.Start("mcs", "-r:System.Windows.Forms.dll -r:" + bin + "/GBMMS.exe -r:" + bin
                + "/CalmeVik.GBMMS.Common.dll -out:" + dir + "/child.exe " + dir + "/child.cs").WaitForExit();
            File.Copy(Path.Combine(bin, "GBMMS.exe.config"), Path.Combine(dir, "child.exe.config"));
            var info = new System.Diagnostics.ProcessStartInfo("mono", dir + "/child.exe " + db);
            // EnvironmentVariables only take effect with UseShellExecute false; MONO_PATH lets the
            // child load the program's assemblies from bin, and PATH puts dir first for the
            // relaunch.
            info.UseShellExecute = false;
            info.EnvironmentVariables["MONO_PATH"] = bin;
            info.EnvironmentVariables["PATH"] = dir + ":" + Environment.GetEnvironmentVariable("PATH");
            using (var child = System.Diagnostics.Process.Start(info))
            {
                // The child gets 30 seconds; if it is still running it is killed so the run cannot
                // hang, and ended stays false to fail the assertion.
                bool ended = child.WaitForExit(30000);
                if (!ended)
                    child.Kill();
                Assert.True(ended);
            }
            // The script must have been started with the single argument Optimize|db, the path the
            // child was given.
            Assert.Equal("Optimize|" + db, File.ReadAllText(Path.Combine(dir, "GBMMS.args")));
        }

        [Fact]
        public void InitialiseLeavesOnlyAdminAndRoleZero()
        {
            TestDb.Fresh();
            UserFCD userFCD = new UserFCD();
            // A second role and a user in it exist before InitDataBase, so the assertions show
            // both are removed.
            int roleID = NewRole("收银员");
            NewUser("lily", "123", roleID);

            SysManageFCD sysManageFCD = new SysManageFCD();
            // InitDataBase reports progress through PercentCompleting; an empty handler gives it a
            // subscriber.
            sysManageFCD.PercentCompleting += delegate { };
            sysManageFCD.InitDataBase();

            DataTable users = userFCD.GetUserInfo();
            // Only Admin remains, and IsLogin(0, "111111") below shows that user is ID 0 with that
            // password, beside the single role 0.
            Assert.Equal(1, users.Rows.Count);
            Assert.Equal("Admin", users.Rows[0]["Name"].ToString());
            DataTable roles = Query("select ID from Role");
            Assert.Equal(1, roles.Rows.Count);
            Assert.Equal("0", roles.Rows[0][0].ToString());
            Assert.True(new LoginFCD().IsLogin(0, "111111"));
        }

        [Fact]
        public void TidyKeepsTheBatchesStillOnSale()
        {
            // A1 still has a MdcBatch row, B1 has none; AdjustData must drop B1's history and
            // retail rows, leaving one A1 row in each table.
            TestDb.Fresh(@"
INSERT INTO MdcBatch(BarCode,InStorageDate,Count) VALUES('A1','2020-01-02 00:00:00',5);
INSERT INTO InStorageHistory(BarCode,Name,Count,InStorageDate) VALUES('A1','on sale',5,'2020-01-02 00:00:00');
INSERT INTO InStorageHistory(BarCode,Name,Count,InStorageDate) VALUES('B1','sold out',3,'2019-05-06 00:00:00');
INSERT INTO Retail(BarCode,InStorageDate) VALUES('A1','2020-01-02 00:00:00');
INSERT INTO Retail(BarCode,InStorageDate) VALUES('B1','2019-05-06 00:00:00');");
            SysManageFCD sysManageFCD = new SysManageFCD();
            sysManageFCD.PercentCompleting += delegate { };
            sysManageFCD.AdjustData();

            DataTable history = Query("select BarCode from InStorageHistory");
            Assert.Equal(1, history.Rows.Count);
            Assert.Equal("A1", history.Rows[0][0].ToString());
            DataTable retail = Query("select BarCode from Retail");
            Assert.Equal(1, retail.Rows.Count);
            Assert.Equal("A1", retail.Rows[0][0].ToString());
        }

        [Fact]
        public void SystemParametersAreShownAndSaved()
        {
            TestDb.Fresh();
            DispositionFrm frm = new DispositionFrm();
            NumericUpDown minDiscount = (NumericUpDown)Field(frm, "nudMinDiscount");
            // A fresh database shows 90 for the minimum discount and 100 for the return base.
            Assert.Equal(90, minDiscount.Value);
            minDiscount.Value = 80;
            NumericUpDown returnBase = (NumericUpDown)Field(frm, "nudReturnBase");
            Assert.Equal(100, returnBase.Value);
            returnBase.Value = 5;
            ((CheckBox)Field(frm, "ckbBackUpPathIs")).Checked = true;
            ((TextBox)Field(frm, "txtBackUpPath")).Text = "/tmp/gbmms-bak";
            // The click runs inside TestDb.WithMessageBoxesClosed, the wrapper this file uses
            // around handlers and constructors that can show a message box.
            TestDb.WithMessageBoxesClosed(delegate { Invoke(frm, "btnOK_Click", null, EventArgs.Empty); });

            // SetDisposition is called before the assertions so the statics reflect what
            // btnOK_Click stored, not just the form's controls.
            new SysDispositionFCD().SetDisposition();
            Assert.Equal(80, SysDispositionFCD.MinDiscount);
            Assert.Equal(5, SysDispositionFCD.ReturnBase);
            Assert.True(SysDispositionFCD.BackUpPathIs);
            Assert.Equal("/tmp/gbmms-bak", SysDispositionFCD.BackUpPath);
            // The backup path switch is turned off and saved again so the enabled path does not
            // carry over to later tests.
            SysDispositionFCD.BackUpPathIs = false;
            SysDispositionFCD.Save();
        }

        [Fact]
        public void StockWarningsListLowStock()
        {
            // L1 holds 2 against a minimum of 10 and H1 holds 20 against 1, so only L1 may appear
            // in the warning grid.
            TestDb.Fresh(@"
INSERT INTO MdcRoom(BarCode,Name,MinStorage,IsUnSell) VALUES('L1','low stock',10,0);
INSERT INTO MdcBatch(BarCode,InStorageDate,Count) VALUES('L1','2020-01-02 00:00:00',2);
INSERT INTO MdcRoom(BarCode,Name,MinStorage,IsUnSell) VALUES('H1','enough',1,0);
INSERT INTO MdcBatch(BarCode,InStorageDate,Count) VALUES('H1','2020-01-02 00:00:00',20);");
            MsgInfoFrm frm = null;
            // The grid's DataSource is read back as a DataTable to count the listed rows.
            TestDb.WithMessageBoxesClosed(delegate { frm = new MsgInfoFrm("XLittleMdc", 1); });
            DataGridView grid = (DataGridView)Field(frm, "dgvXLittleMdc");
            DataTable rows = (DataTable)grid.DataSource;
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("L1", rows.Rows[0]["BarCode"].ToString());
        }

        [Fact]
        public void AUserAddedWithARoleLogsInWithThatRolesPermissionsOnly()
        {
            TestDb.Fresh();
            UserFCD userFCD = new UserFCD();
            int roleID = NewRole("备份员");
            RolePermission permission = new RolePermission();
            permission.RoleID = roleID;
            permission.Code = "0104";
            // The role is granted the single code 0104, and the assertions below show which
            // SysManage buttons that one code opens.
            userFCD.InsertRolePermission(permission);
            int id = NewUser("lily", "111111", roleID);

            Assert.True(new LoginFCD().IsLogin(id, "111111"));
            // UserLogin is static and set before SysManage is built, and reset to 0 in finally so
            // later forms are not limited by this role.
            UserLogin.UserID = id;
            UserLogin.RoleID = userFCD.GetUserRoleID(id.ToString());
            try
            {
                SysManage sysManage = new SysManage();
                Assert.True(((Button)Field(sysManage, "btnBackUp")).Enabled);
                Assert.False(((Button)Field(sysManage, "btnRestore")).Enabled);
                Assert.False(((Button)Field(sysManage, "btnInit")).Enabled);
                Assert.False(((Button)Field(sysManage, "btnDisposition")).Visible);
            }
            finally
            {
                UserLogin.UserID = 0;
                UserLogin.RoleID = 0;
            }
        }

        [Fact]
        public void ARoleGivenStockInOpensItWithTheButtonsItsPermissionsAllow()
        {
            TestDb.Fresh();
            // UserFrm is opened as user and role 0, the Admin login that
            // InitialiseLeavesOnlyAdminAndRoleZero shows.
            UserLogin.UserID = 0;
            UserLogin.RoleID = 0;
            using (UserFrm form = new UserFrm())
            {
                form.Show();
                Invoke(form, "btnAddRole_Click", null, EventArgs.Empty);
                ((ComboBox)Field(form, "cboRoleNew")).Text = "入库员";
                // Items ticked alone, as a user clicks them, check their group's root.
                Control.ControlCollection groups = ((TabPage)Field(form, "tbpMdc")).Controls;
                foreach (string code in new[] { "1302", "1307", "1310", "1312", "2101" })
                {
                    // The group box name is X plus the code's first two digits plus 00, e.g. 1302
                    // gives X1300 and 2101 gives X2100; the item whose Code matches is ticked by
                    // its index.
                    PermissionCheckBox pmc = (PermissionCheckBox)groups["X" + code.Substring(0, 2) + "00"];
                    pmc.SubCheckBox.SetItemChecked(Array.FindIndex(pmc.SubItem, b => b.Code == code), true);
                }
                Invoke(form, "btnOK_Click", null, EventArgs.Empty);
                // Saving reopens the role with those items ticked.
                Assert.Equal(4, ((PermissionCheckBox)groups["X1300"]).SubCheckBox.CheckedItems.Count);
            }
            int roleID = Convert.ToInt32(Query("select ID from Role where Name='入库员'").Rows[0][0]);
            DataTable rows = Query("select Code from RolePermission where RoleID=" + roleID + " order by Code");
            // Stored codes carry an X prefix the item codes lack, and the string lists exactly the
            // five ticked codes, so the checked roots add no X1300 or X2100 row.
            Assert.Equal("X1302 X1307 X1310 X1312 X2101", string.Join(" ", Array.ConvertAll(rows.Select(), r => r[0])));
            UserLogin.RoleID = roleID;
            try
            {
                // MainFrm and InStorageFrm are built after RoleID is set, so their menus and
                // buttons follow the five granted codes.
                MainFrm main = new MainFrm();
                Assert.True(((ToolStripMenuItem)Field(main, "mnuInStorage")).Enabled);
                Assert.True(((ToolStripMenuItem)Field(main, "mnuOutStorage")).Enabled);
                Assert.False(((ToolStripMenuItem)Field(main, "mnuCheckStorage")).Enabled);
                InStorageFrm frm = null;
                TestDb.WithMessageBoxesClosed(delegate { frm = new InStorageFrm(); });
                // Only one tab page is left on the medicine tab control for this role.
                Assert.Equal(1, ((TabControl)Field(frm, "tbcMedicine")).TabPages.Count);
                Assert.True(((ToolStripMenuItem)Field(frm, "mnuItemAdd")).Enabled);
                Assert.True(((Button)Field(frm, "btnInStorage")).Enabled);
                Assert.True(((Button)Field(frm, "btnInStorageOder")).Enabled);
                Assert.True(((Button)Field(frm, "btnEditOrder")).Enabled);
                Assert.True(((Button)Field(frm, "btnCancel")).Enabled);
                Assert.False(((Button)Field(frm, "btnReport")).Enabled);
                Assert.False(((CheckBox)Field(frm, "chkNewDataBase")).Enabled);
                Assert.False(((Button)Field(frm, "btnFind")).Enabled);
                Assert.False(((ToolStripMenuItem)Field(frm, "mnuItemDelete")).Enabled);
            }
            finally
            {
                UserLogin.RoleID = 0;
            }
        }

        [Fact]
        public void AUserOtherThanAdminCannotTakeAnotherUsersName()
        {
            TestDb.Fresh();
            UserFCD userFCD = new UserFCD();
            int roleID = NewRole("收银员");
            NewUser("tom", "111111", roleID);
            // lily becomes the current user, so UserFrm edits lily's own record; tom already
            // exists under the same role.
            UserLogin.UserID = NewUser("lily", "111111", roleID);
            try
            {
                using (UserFrm form = new UserFrm())
                {
                    Invoke(form, "btnEdit_Click", null, EventArgs.Empty);
                    ((TextBox)Field(form, "txtUserName")).Text = "tom";
                    // Saving with tom's name must be refused, so the query below still finds lily.
                    Invoke(form, "btnSave_Click", null, EventArgs.Empty);
                }
                Assert.Equal("lily", userFCD.GetUserInfo(UserLogin.UserID).Rows[0]["Name"].ToString());
            }
            finally
            {
                UserLogin.UserID = 0;
            }
        }

        [Fact]
        public void AChangedPasswordWorksAndTheOldOneNoLonger()
        {
            TestDb.Fresh();
            int id = NewUser("lily", "111111", 0);
            // The form is bound to the new user's ID, and the old password must match 111111 for
            // the change to go through.
            EditPasswordFrm frm = new EditPasswordFrm(id);
            ((TextBox)Field(frm, "txtOldPassword")).Text = "111111";
            ((TextBox)Field(frm, "txtNewPassword")).Text = "abc";
            ((TextBox)Field(frm, "txtConfirm")).Text = "abc";
            TestDb.WithMessageBoxesClosed(delegate { Invoke(frm, "btnOK_Click", null, EventArgs.Empty); });

            LoginFCD loginFCD = new LoginFCD();
            // The new password abc logs in and the old 111111 no longer does.
            Assert.True(loginFCD.IsLogin(id, "abc"));
            Assert.False(loginFCD.IsLogin(id, "111111"));
        }

        [Fact]
        public void PasswordChangeRefusesAWrongOldPasswordOrTwoDifferentNewOnes()
        {
            TestDb.Fresh();
            int id = NewUser("lily", "111111", 0);
            EditPasswordFrm frm = new EditPasswordFrm(id);
            ((TextBox)Field(frm, "txtOldPassword")).Text = "wrong";
            ((TextBox)Field(frm, "txtNewPassword")).Text = "abc";
            ((TextBox)Field(frm, "txtConfirm")).Text = "abc";
            // First attempt: a wrong old password with two matching new ones.
            Invoke(frm, "btnOK_Click", null, EventArgs.Empty);
            ((TextBox)Field(frm, "txtOldPassword")).Text = "111111";
            ((TextBox)Field(frm, "txtConfirm")).Text = "abd";
            // Second attempt: the right old password, but new abc against confirm abd; neither
            // attempt may change the stored password.
            Invoke(frm, "btnOK_Click", null, EventArgs.Empty);

            Assert.True(new LoginFCD().IsLogin(id, "111111"));
        }

        [Fact]
        public void AnUpdateScriptIsAppliedOnceAndDBVersionMoves()
        {
            string db = TestDb.Fresh();
            string setup = Path.GetDirectoryName(db) + "/";
            // SettingsXml is loaded from BaseInfo.dll in the database folder, pointed at the test
            // database and saved, before the updater connects through the same folder.
            SettingsXml.Read(setup + "BaseInfo.dll");
            SettingsXml.DataPath = db;
            SettingsXml.Save();
            string updateDB = Path.Combine(Path.GetDirectoryName(db), "UpdateDB");
            Directory.CreateDirectory(updateDB);
            // The script holds two statements split by CRLF, and GetDB_SQL must return them as two
            // entries.
            File.WriteAllText(Path.Combine(updateDB, "01.sql"),
                "INSERT INTO BaseInfo(Code,Name,MdsType,NodeType) VALUES('U9','patched','X','DW');\r\n" +
                "UPDATE BaseInfo SET Name='patched twice' WHERE Code='U9';\r\n");
            // SQLHelper's connection is closed so the updater works on the file through its own
            // connection.
            SQLHelper.Close();

            UpdateGBMMS.Tool.Connect(UpdateGBMMS.Tool.GetDBConnect(setup));
            UpdateGBMMS.SetupInfo.OldDBVer = UpdateGBMMS.Tool.GetGBMMSVerDB();
            // The database starts at DB version 3.8, which decides that 01.sql is to be applied.
            Assert.Equal(3.8f, UpdateGBMMS.SetupInfo.OldDBVer);
            string[] sql = UpdateGBMMS.Tool.GetDB_SQL(updateDB + "\\");
            Assert.Equal(2, sql.Length);
            UpdateGBMMS.UpdateFrm frm = new UpdateGBMMS.UpdateFrm();
            // The string array is wrapped in an object array so Update_SQL receives it as its one
            // argument; passed bare, it would itself be taken as the params array and spread into
            // separate arguments.
            TestDb.WithMessageBoxesClosed(delegate { Invoke(frm, "Update_SQL", new object[] { sql }); });

            SQLHelper.ReConnect();
            DataTable rows = Query("select Name from BaseInfo where Code='U9'");
            // One row named by the second statement shows both ran once, in order, and DBVersion
            // is now stored as the text 3.90.
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("patched twice", rows.Rows[0][0].ToString());
            Assert.Equal("3.90", Query("select [Value] from SysDisposition where KeyCode='DBVersion'").Rows[0][0].ToString());
        }
    }
}
