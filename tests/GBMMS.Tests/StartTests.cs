using System;
using System.Data;
using System.Linq;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using Xunit;

namespace GBMMS.Tests
{
    public class StartTests
    {
        [Fact]
        public void SeededAdminLogsInWithItsPasswordOnly()
        {
            TestDb.Fresh();
            LoginFCD login = new LoginFCD();
            Bind admin = login.GetUserInfo()[0];
            Assert.Equal("Admin", admin.Name);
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
            Assert.Equal(0, Convert.ToSingle(dal.GetUserMemberFillCash("Admin", today).Rows[0]["FillCash"]));
            dal.InsertMemberFillCash(new MemberFillCash { CardID = "C1", IdentityCard = "I1", Cash = 10.5f, Surplus = 10.5f, Date = today, Worker = "Admin" });
            dal.InsertMemberFillCash(new MemberFillCash { CardID = "C1", IdentityCard = "I1", Cash = 4.25f, Surplus = 14.75f, Date = today, Worker = "Admin" });
            dal.InsertMemberFillCash(new MemberFillCash { CardID = "C2", IdentityCard = "I2", Cash = 100, Surplus = 100, Date = today, Worker = "Other" });
            dal.InsertMemberFillCash(new MemberFillCash { CardID = "C1", IdentityCard = "I1", Cash = 7, Surplus = 21.75f, Date = today.AddDays(-1), Worker = "Admin" });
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
            DataTable dt = new CheckStorageDAL().GetUnCheckStorage(new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));
            DataRow row = Assert.Single(dt.Rows.Cast<DataRow>());
            Assert.Equal("A1", row["BarCode"]);
            Assert.Equal(2.25f, Convert.ToSingle(row["InPrice"]));
            Assert.Equal("", row["EffectiveDate"].ToString());
            Assert.Equal(7, Convert.ToInt32(row["Count"]));
        }
    }
}
