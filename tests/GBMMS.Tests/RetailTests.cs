using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.POS;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// The retail front desk (010 SellMedicine) through SellMedicineFCD, the way its PayStart,
    /// ConsmPayWay and MemberConsumption call it.
    /// </summary>
    public class RetailTests
    {
        private const string Batch1 = "2026-01-05 00:00:00";

        // 'R1' with two batches (5 from January, 7 from February), 'R2' with one of 8, and a member card.
        private const string Seed = @"
INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,IDCode)
 VALUES('R1','01','阿莫西林','AMXL','01','L1','10粒','01',0,0,1,0,0,10,100,'','');
INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,IDCode)
 VALUES('R2','01','板蓝根颗粒','BLGKL','01','L2','10g','01',0,0,1,0,0,10,100,'','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('R1',2,5,'N1','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-01-05 00:00:00',5,5,'000001','','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('R1',2,5,'N2','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-02-05 00:00:00',7,7,'000001','','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('R2',1,3,'P1','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-01-05 00:00:00',8,8,'000001','','');
INSERT INTO MemberCard(ID,Name,Sex,Birthday,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,LoginDate,StateChangeDate,Remarks,Worker,CardState,DrugName)
VALUES('M001','张三',1,'1753-01-01 00:00:00','110101198003050011','','13800000000','',1,100,20,100,'2024-01-02 00:00:00','1753-01-01 00:00:00','','Admin','0','');
";

        private static readonly string[] Columns = { "ID", "BarCode", "SupervisionCode", "Name", "Unit", "PriceCode", "UnitCode",
            "InPrice", "OutPrice", "Count", "SellCount", "Discount", "PeopleDiscount", "SUM", "InStorageDate" };

        /// <summary>A sale list with the columns of SellMedicine.SetDataGridHead that the sale reads.</summary>
        private static DataGridView SaleGrid()
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            foreach (string name in Columns)
                grid.Columns.Add(name, name);
            return grid;
        }

        private static void AddLine(DataGridView grid, string barCode, float outPrice, int count, int discount)
        {
            DataGridViewRow row = grid.Rows[grid.Rows.Add()];
            row.Cells["BarCode"].Value = barCode;
            row.Cells["InPrice"].Value = 2f;
            row.Cells["OutPrice"].Value = outPrice;
            row.Cells["SellCount"].Value = count;
            row.Cells["Discount"].Value = discount;
            row.Cells["UnitCode"].Value = "01";
            row.Cells["PriceCode"].Value = "000001";
            row.Cells["SupervisionCode"].Value = "";
            row.Cells["InStorageDate"].Value = Batch1;
        }

        private static int Stock(string barCode)
        {
            return Convert.ToInt32(SQLHelper.ExecuteDataTable(string.Format("select sum([Count]) from MdcBatch where BarCode='{0}'", barCode), null).Rows[0][0]);
        }

        /// <summary>Saves the sale as SellMedicine.PayStart does: Consumption, the batches and Retail, then the payment(s).</summary>
        private static string CheckOut(SellMedicineFCD fcd, DataGridView grid, float sum, params object[] pays)
        {
            string id = fcd.GetNewMdcConsumptionID();
            Consumption cons = new Consumption();
            cons.ID = id; cons.Amount = (short)grid.Rows.Count; cons.Cost = 0; cons.PayDate = DateTime.Now.Date;
            cons.RealPay = sum; cons.Worker = "Admin"; cons.IsPrescribe = false;
            fcd.InsertConsumption(cons);
            fcd.SellOut(grid, id);
            for (int i = 0; i < pays.Length; i += 2)
                fcd.SaveConsmPayWay(id, Convert.ToSingle(pays[i + 1]), (string)pays[i]);
            return id;
        }

        [Fact]
        public void SaleOfTwoMedicinesLowersBatchesAndRecordsConsumptionPayAndRetail()
        {
            TestDb.Fresh(Seed);
            SellMedicineFCD fcd = new SellMedicineFCD();
            DataGridView grid = SaleGrid();
            AddLine(grid, "R1", 5f, 9, 100);
            AddLine(grid, "R2", 3f, 2, 90);

            string id = CheckOut(fcd, grid, 50.4f, "000001", 50.4f);

            Assert.Equal("X" + DateTime.Now.ToString("yyyyMMdd") + "00001", id);
            Assert.Equal(3, Stock("R1"));
            Assert.Equal(6, Stock("R2"));
            // R1's 9 come out of both batches (5 + 4); the reprint reads them back with the sale's total.
            DataTable retail = fcd.GetRetail(id);
            Assert.Equal(3, retail.Rows.Count);
            Assert.Equal(11, Convert.ToInt32(retail.Compute("sum([Count])", "")));
            Assert.Equal(50.4f, Convert.ToSingle(retail.Rows[0]["RealPay"]));
            Assert.Equal("90", SQLHelper.ExecuteDataTable("select Discount from Retail where BarCode='R2'", null).Rows[0][0].ToString());
            DataTable pay = fcd.GetMdcPaySum(DateTime.Now, "Admin");
            Assert.Equal(1, pay.Rows.Count);
            Assert.Equal("现金", pay.Rows[0]["PayWayName"].ToString());
            Assert.Equal(50.4f, Convert.ToSingle(pay.Rows[0]["PaySum"]), 3);
            Assert.Equal("X" + DateTime.Now.ToString("yyyyMMdd") + "00002", fcd.GetNewMdcConsumptionID());
        }

        [Fact]
        public void MixedPaymentSplitsAsPaid()
        {
            TestDb.Fresh(Seed);
            SellMedicineFCD fcd = new SellMedicineFCD();
            DataGridView grid = SaleGrid();
            AddLine(grid, "R2", 3f, 5, 100);

            // The codes are those of the pay ways that SellMedicine's pay combo offers.
            Dictionary<string, string> ways = new Dictionary<string, string>();
            foreach (Bind way in fcd.GetMdsJS())
                ways[way.Name] = way.Code;
            CheckOut(fcd, grid, 15f, ways["会员卡"], 10f, ways["现金"], 5f);

            DataTable pay = fcd.GetMdcPaySum(DateTime.Now, "Admin");
            Assert.Equal(2, pay.Rows.Count);
            Assert.Equal(5f, Convert.ToSingle(pay.Select("PayWayName='现金'")[0]["PaySum"]));
            Assert.Equal(10f, Convert.ToSingle(pay.Select("PayWayName='会员卡'")[0]["PaySum"]));
        }

        [Fact]
        public void MemberCardSaleCreditsTheCard()
        {
            TestDb.Fresh(Seed);
            SellMedicineFCD fcd = new SellMedicineFCD();
            DataGridView grid = SaleGrid();
            AddLine(grid, "R1", 5f, 4, 100);
            string id = CheckOut(fcd, grid, 20f, "000002", 20f);

            // SellMedicine.MemberConsumption: the sale's points, then the card's new balance and points.
            MemberConsumption mc = new MemberConsumption();
            mc.CardID = "M001"; mc.IdentityCard = "110101198003050011"; mc.ConsumptionID = id; mc.Consumption = 20f; mc.Fraction = 2f;
            fcd.InsertMemberConsumption(mc);
            fcd.UpdateMemberCard("M001", "110101198003050011", 80f, 22f);

            Assert.Equal(2f, fcd.GetMemberConsumption(id).Fraction);
            DataTable card = fcd.GetMemberCardByIdentity("110101198003050011");
            Assert.Equal(22f, Convert.ToSingle(card.Rows[0]["Fraction"]));
            Assert.Equal(80f, Convert.ToSingle(card.Rows[0]["Cash"]));
        }
            private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void DiscountAboveTheMinimumLowersTheTotalAndOneBelowIsRefused()
        {
            TestDb.Fresh(Seed);
            int oldMin = SysDispositionFCD.MinDiscount;
            SysDispositionFCD.MinDiscount = 85;
            try
            {
                // SellMedicine.mnu_Discount_Click: the dialog for all medicines at 90%, above the minimum.
                SellDiscountFrm frm = new SellDiscountFrm(true, 100);
                Field<RadioButton>(frm, "rdoMdc").Checked = true;
                Field<NumericUpDown>(frm, "numDiscount").Value = 90;
                Click(frm, "btnOK_Click");
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(1, frm.DiscountType);

                // Below the minimum the dialog refuses and stays open.
                SellDiscountFrm low = new SellDiscountFrm(true, 100);
                Field<RadioButton>(low, "rdoMdc").Checked = true;
                Field<NumericUpDown>(low, "numDiscount").Value = 80;
                Click(low, "btnOK_Click");
                Assert.NotEqual(DialogResult.OK, low.DialogResult);

                DataGridView grid = SaleGrid();
                AddLine(grid, "R2", 3f, 4, 100);
                foreach (DataGridViewRow row in grid.Rows)
                    row.Cells["Discount"].Value = frm.DiscountValue;
                string id = CheckOut(new SellMedicineFCD(), grid, 10.8f, "000001", 10.8f);

                DataTable bill = SQLHelper.ExecuteDataTable("select sum(OutPrice*[Count]*Discount/100) from Retail where ConsumptionID='" + id + "'", null);
                Assert.Equal(10.8, Convert.ToDouble(bill.Rows[0][0]), 3);
            }
            finally
            {
                SysDispositionFCD.MinDiscount = oldMin;
            }
        }

        [Fact]
        public void SuspendedSaleComesBackWhole()
        {
            TestDb.Fresh(Seed);
            DataGridView grid = SaleGrid();
            AddLine(grid, "R1", 5f, 3, 100);
            AddLine(grid, "R2", 3f, 2, 90);

            // SellMedicine.mnuDekayPay_Click with rows: hold the sale with its member.
            DelayedPayFrm.DelayPayList.Clear();
            DelayPay held = new DelayPay();
            held.IsMember = true; held.Identfy = "110101198003050011"; held.PayWay = "会员卡";
            CalmeVik.GBMMS.Common.Tool.CopyDataGrid(grid, held.DataMdc);
            CalmeVik.GBMMS.Common.Tool.CopyDataGrid(SaleGrid(), held.DataMdcChs);
            new DelayedPayFrm(new DelayPay()).DelayPayAdd(held);

            // With an empty screen and one held sale it is taken straight out.
            DelayedPayFrm frm = new DelayedPayFrm(new DelayPay());
            frm.DelayPayOut(0);
            DataGridView back = SaleGrid();
            CalmeVik.GBMMS.Common.Tool.CopyDataGrid(frm.CurDelayPay.DataMdc, back);

            Assert.Equal(0, DelayedPayFrm.DelayPayList.Count);
            Assert.True(frm.CurDelayPay.IsMember);
            Assert.Equal("110101198003050011", frm.CurDelayPay.Identfy);
            Assert.Equal(2, back.Rows.Count);
            // No herbal lines were held, so the recall opens on the medicine tab.
            Assert.Equal(0, frm.CurDelayPay.DataMdcChs.RowCount);
            Assert.Equal("R2", back.Rows[1].Cells["BarCode"].Value.ToString());
            Assert.Equal("2", back.Rows[1].Cells["SellCount"].Value.ToString());
            Assert.Equal("90", back.Rows[1].Cells["Discount"].Value.ToString());
        }

        [Fact]
        public void ReturnPutsStockBackAndRecordsReturnedMedicine()
        {
            TestDb.Fresh(Seed);
            DataGridView grid = SaleGrid();
            AddLine(grid, "R2", 3f, 5, 100);
            string id = CheckOut(new SellMedicineFCD(), grid, 15f, "000001", 15f);
            Assert.Equal(3, Stock("R2"));

            // ReturnedMedicineFrm: find the sale, enter 2 to return, OK.
            UserLogin.UserName = "Admin";
            using (ReturnedMedicineFrm frm = new ReturnedMedicineFrm(true))
            {

                frm.FindConsumption(id);
                DataGridView rows = Field<DataGridView>(frm, "dgvReturn");
                Assert.Equal(1, rows.Rows.Count);
                rows.Rows[0].Cells["ReturnCount"].Value = 2f;
                frm.SaveReturn("过期");

                Assert.Equal(6f, frm.ReturnSum, 3);
            }
            Assert.Equal(5, Stock("R2"));
            DataTable returned = SQLHelper.ExecuteDataTable("select * from ReturnedMedicine where ConsumptionID='" + id + "'", null);
            Assert.Equal(1, returned.Rows.Count);
            Assert.Equal("R2", returned.Rows[0]["BarCode"].ToString());
            Assert.Equal(2f, Convert.ToSingle(returned.Rows[0]["Count"]));
            Assert.Equal(3, Convert.ToInt32(new SellMedicineFCD().GetRetail(id).Compute("sum([Count])", "")));
        }

        [Fact]
        public void SalesQueryFindsTheSaleByDate()
        {
            TestDb.Fresh(Seed);
            DataGridView grid = SaleGrid();
            AddLine(grid, "R1", 5f, 2, 100);
            string id = CheckOut(new SellMedicineFCD(), grid, 10f, "000001", 10f);

            FindSellFrm frm = new FindSellFrm(true, new MdcRoomPermission(true));
            Field<CheckBox>(frm, "chkSellDate").Checked = true;
            Field<DateTimePicker>(frm, "dtpStart").Value = DateTime.Now.Date;
            Field<DateTimePicker>(frm, "dtpEnd").Value = DateTime.Now.Date;
            Click(frm, "btnFind_Click");
            DataGridView found = Field<DataGridView>(frm, "dgvMdc");
            Assert.Equal(1, found.RowCount);
            Assert.Equal(id, found.Rows[0].Cells["ID"].Value.ToString());

            // 重打: the print button hands the number to SellMedicine, whose ticket FilePrinter writes out.
            SellMedicine pos = new SellMedicine();
            frm.PrintTicket += number => pos.GetType().GetMethod("PrintTicketEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pos, new object[] { number });
            string file = CalmeVik.GBMMS.Windows.POS.Print.FilePrinter.TicketFile;
            long before = System.IO.File.Exists(file) ? new System.IO.FileInfo(file).Length : 0;
            Click(frm, "btnPrint_Click");
            string[] lines = System.IO.File.ReadAllText(file).Substring((int)before).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Contains("No." + id, lines);
            Assert.Contains(lines, line => line.StartsWith("阿莫西林") && line.EndsWith("10.00"));

            // A day with no sales finds nothing.
            Field<DateTimePicker>(frm, "dtpStart").Value = DateTime.Now.Date.AddDays(-3);
            Field<DateTimePicker>(frm, "dtpEnd").Value = DateTime.Now.Date.AddDays(-3);
            Click(frm, "btnFind_Click");
            Assert.Equal(0, found.RowCount);
        }

        [Fact]
        public void APrescriptionIsRegisteredAgainstASaleAndShowsItsLines()
        {
            TestDb.Fresh(Seed + @"INSERT INTO InStorageHistory(BarCode,TypeCode,Name,Standards,BatchNumber,InStorageDate)
 VALUES('R1','01','阿莫西林','10粒','N1','2026-01-05 00:00:00');");
            DataGridView grid = SaleGrid();
            AddLine(grid, "R1", 5f, 2, 100);
            string id = CheckOut(new SellMedicineFCD(), grid, 10f, "000001", 10f);

            // 登记处方 with no sale on screen: type the sale's number and Enter, then the patient, OK.
            RegisterPrescribeFrm frm = new RegisterPrescribeFrm();
            Field<TextBox>(frm, "txtID").Text = id;
            frm.GetType().GetMethod("txtID_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, new KeyEventArgs(Keys.Return) });
            DataGridView lines = Field<DataGridView>(frm, "dgvMdc");
            Assert.Equal(1, lines.RowCount);
            Assert.Equal("N1", lines.Rows[0].Cells["BatchNumber"].Value);
            Field<TextBox>(frm, "txtName").Text = "李四";
            Field<NumericUpDown>(frm, "nudAge").Value = 40;
            Click(frm, "btnOk_Click");

            RegisterPrescribe saved = new RegisterPrescribeFCD().GetRegisterPrescribe(id);
            Assert.Equal("李四", saved.Name);
            Assert.Equal(40, saved.Age);
        }

        [Fact]
        public void FrontDeskSettingsAreSavedAndReadBack()
        {
            // 参数设置: the quick-pay way and the drawer's port changed in the grid and saved.
            PosDisposition frm = new PosDisposition("tabMdcPage");
            foreach (DataGridViewRow row in Field<DataGridView>(frm, "dgvConfig").Rows)
            {
                if (row.Cells["Key"].Value.ToString() == "PayWayShortCut") row.Cells["Value"].Value = "会员卡";
                if (row.Cells["Key"].Value.ToString() == "PosEndBlank") row.Cells["Value"].Value = "5";
            }
            Click(frm, "btnOk_Click");
            Assert.Equal(DialogResult.OK, frm.DialogResult);

            POSConfig.PayWayShortCut = "现金";
            POSConfig.PosEndBlank = 3;
            POSConfig.Load();
            Assert.Equal("会员卡", POSConfig.PayWayShortCut);
            Assert.Equal(5, POSConfig.PosEndBlank);
            System.IO.File.Delete(POSConfig.FileName);
            POSConfig.PayWayShortCut = "现金";
            POSConfig.PosEndBlank = 3;
        }

        [Fact]
        public void ShiftHandoverSumsEqualTheShiftsSales()
        {
            TestDb.Fresh(Seed);
            SellMedicineFCD fcd = new SellMedicineFCD();
            DataGridView a = SaleGrid();
            AddLine(a, "R1", 5f, 2, 100);
            CheckOut(fcd, a, 10f, "000001", 10f);
            DataGridView b = SaleGrid();
            AddLine(b, "R2", 3f, 4, 100);
            CheckOut(fcd, b, 12f, "000002", 7f, "000001", 5f);

            // SellMedicine.RefreshPaySum fills the takings per pay way, then tmnuUserLogout_Click hands them to ChangeWorkFrm.
            Dictionary<string, decimal> mdc = new Dictionary<string, decimal>();
            foreach (DataRow r in fcd.GetMdcPaySum(DateTime.Now, "Admin").Rows)
                mdc[r["PayWayName"].ToString()] = decimal.Parse(r["PaySum"].ToString());
            mdc["过天退药"] = fcd.GetMdcReturnSum("Admin");
            ChangeWorkFrm frm = new ChangeWorkFrm(mdc, new Dictionary<string, decimal>());

            Assert.Equal(22m, frm.WorkTicket.Sum);
            Assert.Equal(15m, frm.WorkTicket.EndPay["现金"]);
            Assert.Equal(7m, frm.WorkTicket.EndPay["会员卡"]);
        }
    }
}
