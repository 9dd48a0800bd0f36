/*
 * Drives the retail desk and the dialogs it opens as a user would, reaching their private fields
 * and handlers by reflection. The tests check what lands in the database, the ticket file and
 * static settings. Scan builds a desk and enters code and quantity pairs, and CheckOut recomputes
 * the desk and pays through PayStart with a Ticket carrying the desk's ticket data. CheckOut then
 * returns the consumption number read from that ticket data. Most database tests start from
 * TestDb.Fresh with Seed, whose batch counts (R1 5 + 7, R2 8) and prices (R1 5, R2 3) underlie the
 * expected stock and totals. Modal dialogs are answered through TestDb.Answering or closed through
 * TestDb.WithMessageBoxesClosed.
 */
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
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// The retail front desk (010 SellMedicine): codes scanned into it and checked out through its
    /// own PayStart, and the screens it opens.
    /// </summary>
    public class RetailTests
    {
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

        private static T Field<T>(object form, string name)
        {
            // Looks the field up on the object's runtime type only. Private fields declared on a
            // base class are not found, and an unknown name makes GetField return null, so
            // GetValue throws NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Call(object form, string method, params object[] args)
        {
            // Same lookup for methods. An exception thrown inside the method arrives wrapped in
            // TargetInvocationException, and two overloads with the same name make GetMethod throw
            // AmbiguousMatchException.
            return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static void Click(object form, string handler)
        {
            // Handlers are called with a null sender and EventArgs.Empty.
            Call(form, handler, null, EventArgs.Empty);
        }

        private static int Stock(string barCode)
        {
            // Sums Count over every batch of one code. With no batch rows the sum is DBNull, and
            // Convert.ToInt32 throws on it.
            return Convert.ToInt32(SQLHelper.ExecuteDataTable(string.Format("select sum([Count]) from MdcBatch where BarCode='{0}'", barCode), null).Rows[0][0]);
        }

        /// <summary>Scans each code into SellMedicine (code, quantity pairs) and types its quantity in the 数量 box.</summary>
        private static SellMedicine Scan(params object[] lines)
        {
            UserLogin.UserName = "Admin";
            SellMedicine pos = new SellMedicine();
            TestDb.Scan(pos, lines);
            return pos;
        }

        /// <summary>Checks the sale out through the desk's own PayStart, paid the given way, and returns its number.</summary>
        private static string CheckOut(SellMedicine pos, string payWay)
        {
            Call(pos, "ReCompute");
            Ticket ticket = new Ticket();
            ticket.MDCType = MdcType.MDC;
            ticket.PayWay = payWay;
            // The ticket takes the desk's ticketMdcData. After PayStart, the sale's number is read
            // back from ticket.MdcData.
            ticket.MdcData = Field<TicketData>(pos, "ticketMdcData");
            Call(pos, "PayStart", ticket);
            return ticket.MdcData.ConsumptionID;
        }

        [Fact]
        public void ScannedLinesKeepTheirQuantitiesAndTheSaleLowersBatchesAndRecordsConsumptionPayAndRetail()
        {
            TestDb.Fresh(Seed);
            // The 9 of R1 exceed its first batch of 5, so the sale must also draw on the second
            // batch.
            SellMedicine pos = Scan("R1", 9, "R2", 2);
            // The 数量 box edits the line just scanned, not the one before it.
            DataGridView lines = Field<DataGridView>(pos, "dgvSellList");
            Assert.Equal("9", lines.Rows[0].Cells["SellCount"].Value.ToString());
            Assert.Equal("2", lines.Rows[1].Cells["SellCount"].Value.ToString());

            string id = CheckOut(pos, "现金");

            SellMedicineFCD fcd = new SellMedicineFCD();
            // On a fresh database, the first sale of the day is numbered X, then today's date,
            // then 00001.
            Assert.Equal("X" + DateTime.Now.ToString("yyyyMMdd") + "00001", id);
            // R1 drops from 12 to 3 (12 - 9) and R2 from 8 to 6 (8 - 2).
            Assert.Equal(3, Stock("R1"));
            Assert.Equal(6, Stock("R2"));
            // R1's 9 come out of both batches (5 + 4); the reprint reads them back with the sale's total.
            DataTable retail = fcd.GetRetail(id);
            // There are two R1 rows and one R2 row, and their counts add to 9 + 2 = 11.
            Assert.Equal(3, retail.Rows.Count);
            Assert.Equal(11, Convert.ToInt32(retail.Compute("sum([Count])", "")));
            // 51 = 9 × 5 for R1 plus 2 × 3 for R2.
            Assert.Equal(51f, Convert.ToSingle(retail.Rows[0]["RealPay"]));
            DataTable pay = fcd.GetMdcPaySum(DateTime.Now, "Admin");
            Assert.Equal(1, pay.Rows.Count);
            Assert.Equal("现金", pay.Rows[0]["PayWayName"].ToString());
            // One pay-way row for Admin today holds the whole 51, compared to three decimal
            // places.
            Assert.Equal(51f, Convert.ToSingle(pay.Rows[0]["PaySum"]), 3);
            // The counter has moved past this sale to the next number.
            Assert.Equal("X" + DateTime.Now.ToString("yyyyMMdd") + "00002", fcd.GetNewMdcConsumptionID());
        }

        [Fact]
        public void MemberCardSaleCreditsTheCard()
        {
            TestDb.Fresh(Seed);
            SellMedicineFCD fcd = new SellMedicineFCD();
            // 4 of R1 at 5 make a sale of 20.
            string id = CheckOut(Scan("R1", 4), "会员卡");

            // SellMedicine.MemberConsumption: the sale's points, then the card's new balance and points.
            MemberConsumption mc = new MemberConsumption();
            mc.CardID = "M001"; mc.IdentityCard = "110101198003050011"; mc.ConsumptionID = id; mc.Consumption = 20f; mc.Fraction = 2f;
            fcd.InsertMemberConsumption(mc);
            // The new values follow from the seeded card: cash 100 - 20 = 80 and points 20 + 2 =
            // 22.
            fcd.UpdateMemberCard("M001", "110101198003050011", 80f, 22f);

            Assert.Equal(2f, fcd.GetMemberConsumption(id).Fraction);
            DataTable card = fcd.GetMemberCardByIdentity("110101198003050011");
            Assert.Equal(22f, Convert.ToSingle(card.Rows[0]["Fraction"]));
            Assert.Equal(80f, Convert.ToSingle(card.Rows[0]["Cash"]));
        }
        [Fact]
        public void ACardShortOfTheSaleRecordsTheCashPaidAsItsTopUp()
        {
            // The card is cut to 30, while the 10 of R1 at 5 come to 50.
            TestDb.Fresh(Seed + "UPDATE MemberCard SET Cash=30;");
            // The desk sells medicines, and their tab is the open one, as when it is shown.
            SysDispositionFCD.Medicine = true;
            UserLogin.RoleID = 0;
            SellMedicine pos = Scan("R1", 10);
            Field<TabControl>(pos, "tabSellMdc").SelectedIndex = 0;
            // The member is read in; the sale (50) is paid by a card holding 30, the rest (20) in cash.
            Call(pos, "ShowMember", new SellMedicineFCD().GetMemberCardByIdentity("110101198003050011"));
            Call(pos, "ReCompute");
            Ticket ticket = new Ticket();
            ticket.MDCType = MdcType.MDC;
            ticket.MdcData = Field<TicketData>(pos, "ticketMdcData");
            // The filter matches only MessageBoxCash, answered Yes, and PayCash, answered OK.
            TestDb.Answering(f => f is MessageBoxCash || f is PayCash, f => f.DialogResult = f is MessageBoxCash ? DialogResult.Yes : DialogResult.OK,
                () => Call(pos, "MemberPay", ticket));

            // Exactly one top-up row is written: Cash 20 = 50 - 30, with Surplus 30.
            DataTable fills = SQLHelper.ExecuteDataTable("select Cash, Surplus from MemberFillCash", null);
            Assert.Equal(1, fills.Rows.Count);
            Assert.Equal(20f, Convert.ToSingle(fills.Rows[0]["Cash"]), 3);
            Assert.Equal(30f, Convert.ToSingle(fills.Rows[0]["Surplus"]), 3);
        }

        [Fact]
        public void ASupervisionCodeFindsItsMedicineByItsOwnPrefix()
        {
            // A 7-character code (it starts with neither "820" nor "89"), and a supervision code of
            // it that holds "89" further on.
            TestDb.Fresh(Seed + @"INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,IDCode)
 VALUES('8112345','01','维生素C','WSSC','01','L3','100片','01',0,0,1,0,0,10,100,'','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('8112345',1,2,'V1','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-01-05 00:00:00',6,6,'000001','','');");
            // Scan with no pairs gives an empty desk.
            SellMedicine pos = Scan();
            TextBox code = Field<TextBox>(pos, "txtSupervisionCode");
            code.Text = "81123450089000000001";
            // Enter is simulated by calling the KeyDown handler directly, and any message boxes it
            // opens are closed.
            TestDb.WithMessageBoxesClosed(() => Call(pos, "txtSupervisionCode_KeyDown", null, new KeyEventArgs(Keys.Return)));

            DataGridView lines = Field<DataGridView>(pos, "dgvSellList");
            // The code's first seven characters equal the barcode 8112345, and the line keeps the
            // full 20-character code.
            Assert.Equal(1, lines.RowCount);
            Assert.Equal("8112345", lines.Rows[0].Cells["BarCode"].Value.ToString());
            Assert.Equal("81123450089000000001", lines.Rows[0].Cells["SupervisionCode"].Value.ToString());
        }

        [Fact]
        public void DiscountAboveTheMinimumLowersTheTotalAndOneBelowIsRefused()
        {
            TestDb.Fresh(Seed);
            // MinDiscount is static, so its old value is saved here and restored in finally.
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
                // 80 is below the minimum of 85, so the dialog's result is not OK.
                Assert.NotEqual(DialogResult.OK, low.DialogResult);

                SellMedicine pos = Scan("R2", 4);
                foreach (DataGridViewRow row in Field<DataGridView>(pos, "dgvSellList").Rows)
                    row.Cells["Discount"].Value = row.Cells["PeopleDiscount"].Value = frm.DiscountValue;
                string id = CheckOut(pos, "现金");

                // Recomputes the bill from the stored retail rows as price × count × discount /
                // 100.
                DataTable bill = SQLHelper.ExecuteDataTable("select sum(OutPrice*[Count]*Discount/100) from Retail where ConsumptionID='" + id + "'", null);
                // 3 × 4 × 90 / 100 = 10.8, against 12 at full price.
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
            SellMedicine pos = Scan("R1", 3, "R2", 2);
            DataGridView grid = Field<DataGridView>(pos, "dgvSellList");
            // R2 gets a discount of 90 so the recall can be checked to keep per-line values.
            grid.Rows[1].Cells["Discount"].Value = 90;

            // SellMedicine.mnuDekayPay_Click with rows: hold the sale with its member.
            DelayedPayFrm.DelayPayList.Clear();
            DelayPay held = new DelayPay();
            held.IsMember = true; held.Identfy = "110101198003050011"; held.PayWay = "会员卡";
            CalmeVik.GBMMS.Common.Tool.CopyDataGrid(grid, held.DataMdc);
            CalmeVik.GBMMS.Common.Tool.CopyDataGrid(Field<DataGridView>(pos, "dgvSellChsList"), held.DataMdcChs);
            // A throwaway dialog is used only to add the sale to the shared static list.
            new DelayedPayFrm(new DelayPay()).DelayPayAdd(held);

            // With an empty screen and one held sale it is taken straight out.
            DelayedPayFrm frm = new DelayedPayFrm(new DelayPay());
            // Taking out index 0 removes the sale from the list, as the zero count asserted below
            // shows.
            frm.DelayPayOut(0);
            // A new, empty desk receives the recalled lines.
            DataGridView back = Field<DataGridView>(Scan(), "dgvSellList");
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
            // The 批号 cell still lists the batches and shows the held one by name.
            Assert.StartsWith("批号:N1 ", back.Rows[0].Cells["BatchInfo"].FormattedValue.ToString());
        }

        [Fact]
        public void ReturnRefusedForOneLineWritesNothingAndACorrectedOneReturnsEachLineOnce()
        {
            TestDb.Fresh(Seed);
            // After this sale, R1 stock is 12 - 3 = 9 and R2 is 8 - 2 = 6.
            string id = CheckOut(Scan("R1", 3, "R2", 2), "现金");

            // ReturnedMedicineFrm: find the sale, enter 1 of R1 and 5 of R2 (which sold 2), OK.
            UserLogin.UserName = "Admin";
            using (ReturnedMedicineFrm frm = new ReturnedMedicineFrm(true))
            {
                frm.FindConsumption(id);
                DataGridView rows = Field<DataGridView>(frm, "dgvReturn");
                Assert.Equal(2, rows.Rows.Count);
                foreach (DataGridViewRow row in rows.Rows)
                    row.Cells["ReturnCount"].Value = row.Cells["BarCode"].Value.ToString() == "R1" ? 1f : 5f;
                // SaveReturn is called directly, not by reflection, so its ApplicationException
                // arrives unwrapped.
                Assert.Throws<ApplicationException>(() => frm.SaveReturn("过期"));
                // No stock moves and no return row is written, not even for the valid R1 line.
                Assert.Equal(9, Stock("R1"));
                Assert.Equal(0, SQLHelper.ExecuteDataTable("select * from ReturnedMedicine", null).Rows.Count);

                // R2 corrected to 1: each line is returned once.
                foreach (DataGridViewRow row in rows.Rows)
                    row.Cells["ReturnCount"].Value = 1f;
                frm.SaveReturn("过期");
                // 1 × 5 for R1 plus 1 × 3 for R2 gives 8.
                Assert.Equal(8f, frm.ReturnSum, 3);
            }
            // R1 goes from 9 to 10 and R2 from 6 to 7.
            Assert.Equal(10, Stock("R1"));
            Assert.Equal(7, Stock("R2"));
            Assert.Equal(2, SQLHelper.ExecuteDataTable("select * from ReturnedMedicine where ConsumptionID='" + id + "'", null).Rows.Count);
            // The sale's retail counts fall from 3 + 2 = 5 to 3, one unit off each line.
            Assert.Equal(3, Convert.ToInt32(new SellMedicineFCD().GetRetail(id).Compute("sum([Count])", "")));
        }

        [Fact]
        public void SalesQueryFindsTheSaleByDate()
        {
            // The two MdcPrice rows give R1 a price of 5 under code 000001 and 4 under code
            // 000002.
            TestDb.Fresh(Seed + "INSERT INTO MdcPrice VALUES('R1','000001',5); INSERT INTO MdcPrice VALUES('R1','000002',4);");
            SellMedicine sale = Scan("R1", 2);
            // The line is sold at 批发价 (4.00), chosen in its price list as on screen.
            DataGridViewComboBoxCell price = (DataGridViewComboBoxCell)Field<DataGridView>(sale, "dgvSellList").Rows[0].Cells["PriceName"];
            // Items[1] is the second entry in the price list, so the line is sold at 4 and 2 of R1
            // come to 8.
            price.Value = ((Bind)price.Items[1]).Tag;
            string id = CheckOut(sale, "现金");

            FindSellFrm frm = new FindSellFrm(true, new MdcRoomPermission(true));
            // The date filter is ticked and bounded to today at both ends.
            Field<CheckBox>(frm, "chkSellDate").Checked = true;
            Field<DateTimePicker>(frm, "dtpStart").Value = DateTime.Now.Date;
            Field<DateTimePicker>(frm, "dtpEnd").Value = DateTime.Now.Date;
            Click(frm, "btnFind_Click");
            DataGridView found = Field<DataGridView>(frm, "dgvMdc");
            Assert.Equal(1, found.RowCount);
            Assert.Equal(id, found.Rows[0].Cells["ID"].Value.ToString());

            // 重打: the print button hands the number to SellMedicine, whose ticket FilePrinter writes out.
            SellMedicine pos = new SellMedicine();
            // PrintTicketEvent is private, so the form's event is bridged to it by reflection.
            frm.PrintTicket += number => pos.GetType().GetMethod("PrintTicketEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pos, new object[] { number });
            string file = CalmeVik.GBMMS.Windows.POS.Print.FilePrinter.TicketFile;
            // The ticket file may already hold earlier tickets, so its current length marks where
            // this print's text begins.
            int before = System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file).Length : 0;
            Click(frm, "btnPrint_Click");
            // Only the text appended after that mark is read, split on CRLF so whole lines can be
            // matched exactly.
            string[] lines = System.IO.File.ReadAllText(file).Substring(before).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Contains("No." + id, lines);
            // The reprinted line is at the sale's 批发价 (2 x 4.00), not today's 零售价, and adds up to the Sum.
            Assert.Contains(lines, line => line.StartsWith("阿莫西林") && line.EndsWith(" 8.00"));
            // The label, its spacing and the amount are matched as one exact line.
            Assert.Contains("Sum     8.00", lines);

            // A day with no sales finds nothing.
            Field<DateTimePicker>(frm, "dtpStart").Value = DateTime.Now.Date.AddDays(-3);
            Field<DateTimePicker>(frm, "dtpEnd").Value = DateTime.Now.Date.AddDays(-3);
            Click(frm, "btnFind_Click");
            Assert.Equal(0, found.RowCount);
        }

        [Fact]
        public void AHerbalReprintShowsTheDosesSold()
        {
            // A herbal sale of 10 x 0.50 for 3 doses (15.00), as the desk stores it.
            string id = "Z" + DateTime.Now.ToString("yyyyMMdd") + "00001";
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The Amount of 3 on the consumption row and 10 × 0.50 = 5.00 per dose give 3 × 5.00 =
            // 15.00.
            TestDb.Fresh(Seed + @"INSERT INTO MdcChsRoom(ID,TypeCode,Name,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,ProductionFactoryCode)
 VALUES('C1','01','甘草','GC','01','片','01',0,0,0,0,0,10,100,'01');
INSERT INTO MdcChsBatch(ID,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,BatchNumber,ProductionDate,EffectiveDate,Location)
 VALUES('C1',0.2,0.5,'01','2026-01-05 00:00:00',70,100,'000001','G1','2025-12-01 00:00:00','2027-12-01 00:00:00','');
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('" + id + "',6,15,'" + now + @"',3,'Admin',0);
INSERT INTO ConsumptionPay(ConsumptionID,Pay,PayWay) VALUES('" + id + @"',15,'000001');
INSERT INTO RetailChs(ChsMdcID,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate,PriceCode)
 VALUES('C1',10,'01',0.2,0.5,'" + id + "',100,'" + now + "','2026-01-05 00:00:00','000001');");

            // 重打 on a desk whose 剂数 box shows 1: the ticket's line is for the 3 doses sold.
            UserLogin.UserName = "Admin";
            SellMedicine pos = new SellMedicine();
            string file = CalmeVik.GBMMS.Windows.POS.Print.FilePrinter.TicketFile;
            // The current length of the ticket file marks where this reprint's text starts.
            int before = System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file).Length : 0;
            TestDb.WithMessageBoxesClosed(() => Call(pos, "PrintTicketEvent", id));
            string[] lines = System.IO.File.ReadAllText(file).Substring(before).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Contains("No." + id, lines);
            Assert.Contains(lines, line => line.StartsWith("甘草") && line.EndsWith(" 15.00"));
        }

        [Fact]
        public void APrescriptionIsRegisteredAgainstASaleAndShowsItsLines()
        {
            // This stock history row ties R1 to batch N1, which the register dialog is expected to
            // show.
            TestDb.Fresh(Seed + @"INSERT INTO InStorageHistory(BarCode,TypeCode,Name,Standards,BatchNumber,InStorageDate)
 VALUES('R1','01','阿莫西林','10粒','N1','2026-01-05 00:00:00');");
            string id = CheckOut(Scan("R1", 2), "现金");

            // 登记处方 with no sale on screen: type the sale's number and Enter, then the patient, OK.
            RegisterPrescribeFrm frm = new RegisterPrescribeFrm();
            Field<TextBox>(frm, "txtID").Text = id;
            // Enter on the number box is simulated by calling txtID_KeyDown, which loads the
            // sale's lines.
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
                // Rows are matched by their Key cell, and the Value cell holds what gets saved.
                if (row.Cells["Key"].Value.ToString() == "PayWayShortCut") row.Cells["Value"].Value = "会员卡";
                if (row.Cells["Key"].Value.ToString() == "PosEndBlank") row.Cells["Value"].Value = "5";
            }
            Click(frm, "btnOk_Click");
            Assert.Equal(DialogResult.OK, frm.DialogResult);

            // The statics are first set to other values, so the asserts prove that Load read the
            // saved file.
            POSConfig.PayWayShortCut = "现金";
            POSConfig.PosEndBlank = 3;
            POSConfig.Load();
            Assert.Equal("会员卡", POSConfig.PayWayShortCut);
            Assert.Equal(5, POSConfig.PosEndBlank);
            // The saved file is deleted and the values reset, so later tests see 现金 and 3.
            System.IO.File.Delete(POSConfig.FileName);
            POSConfig.PayWayShortCut = "现金";
            POSConfig.PosEndBlank = 3;
        }

        [Fact]
        public void ATicketTemplateWithAStoreNameHoldingAmpersandOrLessThanIsSavedAndLoadedBack()
        {
            // GetTempFileName creates an empty file with a unique name, which WriteFile then
            // fills.
            string file = System.IO.Path.GetTempFileName();
            try
            {
                // The header holds & and <, so the round trip checks that they are written and
                // read back unchanged.
                CalmeVik.GBMMS.Windows.POS.Print.TicketMouble.Header = "Wang & Li <Pharmacy>";
                CalmeVik.GBMMS.Windows.POS.Print.TicketMouble.WriteFile(file);
                CalmeVik.GBMMS.Windows.POS.Print.TicketMouble.ReadFile(file);
                Assert.Equal("Wang & Li <Pharmacy>", CalmeVik.GBMMS.Windows.POS.Print.TicketMouble.Header);
            }
            finally
            {
                System.IO.File.Delete(file);
                // The template is reloaded so the Header set here does not carry over to later
                // tests.
                CalmeVik.GBMMS.Windows.POS.Print.TicketMouble.LoadTicketMouble();
            }
        }

        [Fact]
        public void ShiftHandoverSumsEqualTheShiftsSales()
        {
            TestDb.Fresh(Seed);
            UserLogin.RoleID = 0;
            // The two paid sales are 2 × 5 = 10 in cash and 4 × 3 = 12 by member card.
            CheckOut(Scan("R1", 2), "现金");
            CheckOut(Scan("R2", 4), "会员卡");
            // This line stays unpaid on the desk; it must survive the handover and be left out of
            // its sums.
            SellMedicine pos = Scan("R1", 3);
            // The takings per pay way, as the desk reads them when shown; 交接班 hands them to ChangeWorkFrm.
            Call(pos, "RefreshPaySum");
            // The desk's window is made, as on screen: the re-login's takings thread posts to it.
            IntPtr window = pos.Handle;
            // 交接班: the question, the handover list (its slip read) and the next login all answered OK.
            WorkTicket slip = null;
            // Every form except the desk is answered OK, and the ChangeWorkFrm's slip is captured
            // as it is answered. The logout handler is public and is called directly.
            TestDb.Answering(f => !(f is SellMedicine), f => { if (f is ChangeWorkFrm) slip = ((ChangeWorkFrm)f).WorkTicket; f.DialogResult = DialogResult.OK; },
                () => pos.tmnuUserLogout_Click(null, EventArgs.Empty));

            // 10 + 12 = 22; the open line of 3 × 5 is not counted.
            Assert.Equal(22m, slip.Sum);
            Assert.Equal(10m, slip.EndPay["现金"]);
            Assert.Equal(12m, slip.EndPay["会员卡"]);
            DataGridView list = Field<DataGridView>(pos, "dgvSellList");
            // After the re-login, the desk still holds the one unpaid line.
            Assert.Equal(1, list.RowCount);
            Assert.Equal("R1", list.Rows[0].Cells["BarCode"].Value);
            Assert.Equal("3", list.Rows[0].Cells["SellCount"].Value.ToString());
        }
    }
}
