/*
 * Checks the program's start-up path and a few data-layer queries against a fresh test database:
 * installation through Mono's installutil, the trial-day check at login, the seeded
 * administrator's password, a per-worker daily cash sum and the list of medicines not counted in a
 * period. Every test except the install test first calls TestDb.Fresh, so no test depends on rows
 * another test left behind. The install test works in its own temp folder copied from the build
 * output. The trial test writes its files beside the running test process and removes them in a
 * finally block, so they are gone even when an assertion fails.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CalmeVik.GBMMS;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using Xunit;

namespace GBMMS.Tests
{
    public class StartTests
    {
        [Fact]
        public void InstallWritesTheTrialFilesAndPointsTheSettingsAtTheDatabase()
        {
            // As the README installs: Mono's installutil runs GBMMSInstaller on GBMMS.exe, here a
            // copy in a temp folder that is also the HOME of Mono's registry.
            string dir = Path.Combine(Path.GetTempPath(), "gbmms-install-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string bin = Path.Combine(TestDb.Root, "bin");
            // Every DLL and GBMMS.exe from the build output are copied in, so installutil can load
            // the installer class and what it depends on from the working folder.
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "GBMMS.exe") }))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            ProcessStartInfo info = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe GBMMS.exe");
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["HOME"] = dir;
            // MONO_IOMAP=all makes Mono resolve Windows-style paths and file-name case on this
            // file system.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // installutil gets one minute (60000 ms). If it has not exited by then it is killed
            // and the test fails instead of hanging.
            using (Process p = Process.Start(info))
                if (!p.WaitForExit(60000)) { p.Kill(); Assert.True(false, "installutil did not end"); }
            // The installer must leave all three trial files in the folder it installed from.
            foreach (string trial in new[] { "LoginOut.dll", "MemberUser.dll", "GBMMS_Combase.dll" })
                Assert.True(File.Exists(Path.Combine(dir, trial)), trial);
            // BaseInfo.dll holds the settings XML. Reading it fills SettingsXml.DataPath, which
            // must name the database under the install folder. The expected value uses
            // backslashes, so it is compared as the exact stored string.
            SettingsXml.Read(Path.Combine(dir, "BaseInfo.dll"));
            Assert.Equal(dir + "\\GBMMS_DB\\GBMMS_Data.mdb", SettingsXml.DataPath);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LoginIsRefusedOnceThe45TrialDaysHaveRunOut()
        {
            TestDb.Fresh();
            // The trial files sit beside the running program (here the test runner), as the
            // installer leaves them, but with none of the 45 days left since yesterday's login.
            string app = DataBaseInfo.AppPath();
            // The installer's own Write creates LoginOut.dll here, just as installation does.
            new GBMMSInstaller().Write(app + "LoginOut.dll");
            // LastLogin is stored as a yyyy-MM-dd string, here yesterday's date, and Value as the
            // text "0". Write stores both in MemberUser.dll, encrypted with the bytes GetDayBytes
            // returns.
            UseEffective.LastLogin = DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd");
            UseEffective.Value = "0";
            UseEffective.Write(app + "MemberUser.dll", SecurityDES.GetDayBytes(""));
            try
            {
                // LoginFrm's steps once the password matches: SetUserLogin, then the trial check.
                LoginFCD login = new LoginFCD();
                // GetUserInfo()[0] is the seeded first user. Its Code is parsed as the integer
                // user ID that SetUserLogin takes.
                login.SetUserLogin(int.Parse(login.GetUserInfo()[0].Code));
                // IsOfficialCustomer reads the trial files beside the program and must report
                // false once no trial days remain.
                Assert.False(new UserFCD().IsOfficialCustomer());
            }
            finally
            {
                File.Delete(app + "LoginOut.dll");
                File.Delete(app + "MemberUser.dll");
            }
        }

        [Fact]
        public void SeededAdminLogsInWithItsPasswordOnly()
        {
            TestDb.Fresh();
            LoginFCD login = new LoginFCD();
            // A fresh database lists the seeded Admin as its first user.
            Bind admin = login.GetUserInfo()[0];
            Assert.Equal("Admin", admin.Name);
            // Only the exact password passes; one changed digit and an empty string both fail.
            Assert.True(login.IsLogin(int.Parse(admin.Code), "111111"));
            Assert.False(login.IsLogin(int.Parse(admin.Code), "111112"));
            Assert.False(login.IsLogin(int.Parse(admin.Code), ""));
        }

        [Fact]
        public void IifIsNullSumIsZeroOnNoRowsAndSumsOneWorkersDayByPositionalParameters()
        {
            TestDb.Fresh();
            MemberCardDAL dal = new MemberCardDAL();
            DateTime today = DateTime.Now;
            // Even with no fill-cash rows, the query returns one row whose FillCash is 0 rather
            // than DBNull, so Convert.ToSingle succeeds.
            Assert.Equal(0, Convert.ToSingle(dal.GetUserMemberFillCash("Admin", today).Rows[0]["FillCash"]));
            dal.InsertMemberFillCash(new MemberFillCash { CardID = "C1", IdentityCard = "I1", Cash = 10.5f, Surplus = 10.5f, Date = today, Worker = "Admin" });
            dal.InsertMemberFillCash(new MemberFillCash { CardID = "C1", IdentityCard = "I1", Cash = 4.25f, Surplus = 14.75f, Date = today, Worker = "Admin" });
            // The other worker's 100 and Admin's 7 from yesterday must both be left out of today's
            // sum for Admin.
            dal.InsertMemberFillCash(new MemberFillCash { CardID = "C2", IdentityCard = "I2", Cash = 100, Surplus = 100, Date = today, Worker = "Other" });
            dal.InsertMemberFillCash(new MemberFillCash { CardID = "C1", IdentityCard = "I1", Cash = 7, Surplus = 21.75f, Date = today.AddDays(-1), Worker = "Admin" });
            // The expected 14.75 is 10.5 + 4.25, Admin's two rows dated today. Both addends are
            // exact in binary floating point, so comparing floats for equality holds.
            Assert.Equal(14.75f, Convert.ToSingle(dal.GetUserMemberFillCash("Admin", today).Rows[0]["FillCash"]));
        }

        [Fact]
        public void UncheckedStockTakesTheNewestBatchByTop1AndLeavesOutMedicinesCountedInTheDates()
        {
            TestDb.Fresh(@"
INSERT INTO MdcRoom(BarCode,TypeCode,Name,UnitCode,IsUnSell) VALUES('A1','01','甲药','01',0),('B1','01','乙药','01',0);
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,EffectiveDate,InStorageDate,Count) VALUES
 ('A1',1.5,2,'2027-01-01 00:00:00','2026-01-01 00:00:00',3),('A1',2.25,3,'1753-01-01 00:00:00','2026-02-01 00:00:00',4),
 ('B1',1,2,'2027-01-01 00:00:00','2026-01-01 00:00:00',5);
INSERT INTO Retail(BarCode,Count,ConsumptionID,RetailDate) VALUES('B1',1,'P2026031000001','2026-03-10 00:00:00');");
            // The period 1 to 31 March 2026 contains B1's retail sale of 10 March, so B1 counts as
            // checked and only A1 should remain.
            DataTable dt = new CheckStorageDAL().GetUnCheckStorage(new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));
            // Assert.Single fails unless exactly one row comes back, so A1's two batches must
            // collapse into a single row.
            DataRow row = Assert.Single(dt.Rows.Cast<DataRow>());
            Assert.Equal("A1", row["BarCode"]);
            // 2.25 is the in-price of A1's newer batch, stocked 2026-02-01, not the 1.5 of the
            // January batch.
            Assert.Equal(2.25f, Convert.ToSingle(row["InPrice"]));
            // That newer batch's EffectiveDate of 1753-01-01 comes back as an empty string.
            Assert.Equal("", row["EffectiveDate"].ToString());
            // Count is summed over both A1 batches: 3 + 4 = 7.
            Assert.Equal(7, Convert.ToInt32(row["Count"]));
        }
    }
}
