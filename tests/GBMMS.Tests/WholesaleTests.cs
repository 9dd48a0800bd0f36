/*
 * Drives the wholesale desk SaleMedicine and the forms it opens through their private fields and
 * handlers via reflection, against a database each test rebuilds with TestDb.Fresh from the
 * shipped SQL plus Seed. Scan sets the static login and configuration and builds a desk filled
 * with scanned lines, and CheckOut recomputes that desk and pays it in cash through PayStart.
 * Results are then read back from tables through SQLHelper or the façade classes, from grid cells,
 * from a printed bill file or from the settings store. Static state (UserLogin, SysDispositionFCD,
 * DelayedPayFrm.DelayPayList and the connection Fresh sets) is shared by all tests, so they depend
 * on the assembly-wide CollectionBehavior in TestDb.cs that turns off parallel runs.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.Report;
using CalmeVik.GBMMS.Windows.WholeSale;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// The wholesale front desk (011 SaleMedicine): codes scanned into it, its bill, its checkout
    /// through its own PayStart, its settings and the query it opens.
    /// </summary>
    public class WholesaleTests
    {
        // 'B1' with two batches (10 from January, 6 from February) and 'B2' with one of 8.
        private const string Seed = @"
INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,IDCode)
 VALUES('B1','01','阿莫西林','AMXL','01','L1','10粒','01',0,0,1,0,0,24,100,'','');
INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,IDCode)
 VALUES('B2','01','板蓝根颗粒','BLGKL','01','L2','10g','01',0,0,1,0,0,24,100,'','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('B1',2.5,4.75,'N1','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-01-05 00:00:00',10,10,'','','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('B1',2.5,4.75,'N2','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-02-05 00:00:00',6,6,'','','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('B2',2,3,'P1','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-01-05 00:00:00',8,8,'','','');
";

        /// <summary>
        /// Reads a private instance field by name and casts it to T; a misspelt name makes GetField
        /// return null, so the GetValue call throws a NullReferenceException instead of a clear
        /// message.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Invokes a private instance method by name with the given arguments; the argument count
        /// must match the handler's signature, and any exception the handler throws reaches the
        /// test wrapped in a TargetInvocationException.
        /// </summary>
        private static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Sums Count across every batch of the code, so a sale drawn from several batches is
        /// checked as one total; a code with no batch yields DBNull, which Convert.ToInt32 rejects.
        /// </summary>
        private static int Stock(string barCode)
        {
            return Convert.ToInt32(SQLHelper.ExecuteDataTable(string.Format("select sum([Count]) from MdcBatch where BarCode='{0}'", barCode), null).Rows[0][0]);
        }

        /// <summary>Scans each code into SaleMedicine (code, quantity pairs) and types its quantity in the 数量 box.</summary>
        private static SaleMedicine Scan(params object[] lines)
        {
            // These statics are set before the desk is constructed and stay set for every later
            // test in the run.
            UserLogin.UserName = "Admin";
            SysDispositionFCD.Medicine = true;
            SaleMedicine desk = new SaleMedicine();
            // The pairs alternate code and quantity, e.g. ("B1", 12, "B2", 2) scans two lines.
            TestDb.Scan(desk, lines);
            return desk;
        }

        /// <summary>Checks the sale out in cash through the desk's own PayStart and returns its number.</summary>
        private static string CheckOut(SaleMedicine desk)
        {
            // ReCompute runs first so the desk's totals match its lines before the ticket is paid.
            Call(desk, "ReCompute");
            BillData ticket = new BillData();
            ticket.IsMdc = true;
            ticket.PayWay = "现金";
            // The ticket carries the sale number the desk shows; the returned value is whatever
            // PayStart leaves on the ticket.
            ticket.ConsumptionID = Field<Label>(desk, "lblConsumptionID").Text;
            Call(desk, "PayStart", ticket);
            return ticket.ConsumptionID;
        }

        [Fact]
        public void WholesaleSaleOfTwoScannedLinesKeepsEachQuantityAndLowersBatches()
        {
            TestDb.Fresh(Seed);
            SaleMedicine desk = Scan("B1", 12, "B2", 2);
            // The pending lines hold each line's own quantity, the second one's too.
            DataTable pending = new WholeSaleFCD().GetMdcSale();
            // Seed gives B1 16 in all (10 + 6), so 12 fits only by drawing on both batches.
            Assert.Equal(12, Convert.ToInt32(pending.Select("BarCode='B1'")[0]["SellCount"]));
            Assert.Equal(2, Convert.ToInt32(pending.Select("BarCode='B2'")[0]["SellCount"]));

            string id = CheckOut(desk);

            // On a fresh database the first wholesale sale of the day is numbered 0001 after the
            // SX prefix and the date.
            Assert.Equal("SX" + DateTime.Now.ToString("yyyyMMdd") + "0001", id);
            // 16 - 12 = 4 left of B1, and 8 - 2 = 6 left of B2.
            Assert.Equal(4, Stock("B1"));
            Assert.Equal(6, Stock("B2"));
            // B1's 12 come out of both its batches (10 + 2), so the sale writes three Retail rows.
            Assert.Equal(3, SQLHelper.ExecuteDataTable("select * from Retail where ConsumptionID='" + id + "'", null).Rows.Count);
            DataTable pay = new SaleMedicineFCD().GetPayMdcSaleSum(DateTime.Now, "Admin");
            Assert.Equal(1, pay.Rows.Count);
            // 12 × 4.75 + 2 × 3 = 57 + 6 = 63, summed into one pay row for Admin today.
            Assert.Equal(63f, Convert.ToSingle(pay.Rows[0]["PaySum"]));
            // The next sale of the day takes the next number.
            Assert.Equal("SX" + DateTime.Now.ToString("yyyyMMdd") + "0002", new SaleMedicineFCD().GetNewMdcSaleID());
        }

        [Fact]
        public void ACardShortOfTheSaleRecordsTheCashPaidAsItsTopUp()
        {
            // The member card holds Cash 10, less than the 15 the sale will cost.
            TestDb.Fresh(Seed + @"INSERT INTO MemberCard(ID,Name,Sex,Birthday,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,LoginDate,StateChangeDate,Remarks,Worker,CardState,DrugName)
VALUES('M001','张三',1,'1753-01-01 00:00:00','110101198003050011','','13800000000','',1,10,20,100,'2024-01-02 00:00:00','1753-01-01 00:00:00','','Admin','0','');");
            // RoleID is static and is set before the desk is built.
            UserLogin.RoleID = 0;
            SaleMedicine desk = Scan("B2", 5);
            // Index 0 is the Western page, where B2 was scanned.
            Field<TabControl>(desk, "tabSellMdc").SelectedIndex = 0;
            // The member is read in; the sale (15) is paid by a card holding 10, the rest (5) in cash.
            Call(desk, "ShowMember", new SellMedicineFCD().GetMemberCardByIdentity("110101198003050011"));
            Call(desk, "ReCompute");
            BillData ticket = new BillData();
            ticket.IsMdc = true;
            ticket.ConsumptionID = Field<Label>(desk, "lblConsumptionID").Text;
            // Each form is answered once: the cash question gets Yes, the cash entry dialog gets
            // OK; any other form stays open.
            TestDb.Answering(f => f is CalmeVik.GBMMS.Windows.POS.MessageBoxCash || f is CalmeVik.GBMMS.Windows.POS.PayCash,
                f => f.DialogResult = f is CalmeVik.GBMMS.Windows.POS.MessageBoxCash ? DialogResult.Yes : DialogResult.OK,
                () => Call(desk, "MemberPay", ticket));

            DataTable fills = SQLHelper.ExecuteDataTable("select Cash, Surplus from MemberFillCash", null);
            Assert.Equal(1, fills.Rows.Count);
            // 5 × 3 = 15 owed, 10 from the card, so 5 is recorded as cash put in.
            Assert.Equal(5f, Convert.ToSingle(fills.Rows[0]["Cash"]), 3);
            // The row's Surplus is expected to be 10, the card's Cash before the sale.
            Assert.Equal(10f, Convert.ToSingle(fills.Rows[0]["Surplus"]), 3);
        }

        [Fact]
        public void ClearedPriceShowsAnErrorAndKeepsTheLine()
        {
            TestDb.Fresh(Seed);
            SaleMedicine desk = Scan("B1", 3);
            // The price box emptied and left: the error provider tells, nothing is thrown or saved.
            Field<CalmeVik.CSharp.Ctrl.NumEditBox>(desk, "nebPrice").Text = "";
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            // The handler is called directly with its own CancelEventArgs so the test can see
            // whether it refused the value.
            Call(desk, "nebPrice_Validating", null, e);
            // Cancel set means the emptied box was rejected.
            Assert.True(e.Cancel);
            // The pending line still has the Seed price of 4.75, so nothing was written.
            Assert.Equal(4.75f, Convert.ToSingle(new WholeSaleFCD().GetMdcSale().Rows[0]["OutPrice"]));
        }

        [Fact]
        public void HerbalPageTakesItsOwnDiscountPermission()
        {
            TestDb.Fresh(Seed);
            UserLogin.UserName = "Admin";
            SysDispositionFCD.Medicine = true;
            SysDispositionFCD.MedicineChinese = true;
            // Both pages are switched on in the static settings before the desk is built, so the
            // herbal page exists to switch to.
            SaleMedicine desk = new SaleMedicine();
            // 折扣 allowed on the Western page, not on the herbal one.
            Field<SaleOutPermission>(desk, "mdcSellPermission").Discount = true;
            Field<SaleOutPermission>(desk, "mdcChsSellPermission").Discount = false;
            Field<TabControl>(desk, "tabSellMdc").SelectedIndex = 1;
            // The tab handler is called directly so that the page's permission is applied to the
            // menus.
            Call(desk, "tabSellMdc_SelectedIndexChanged", null, EventArgs.Empty);
            Assert.False(Field<ToolStripMenuItem>(desk, "mnu_Discount").Enabled);
            // Both the context-menu and main-menu discount items follow the herbal page's
            // permission.
            Assert.False(Field<ToolStripMenuItem>(desk, "mnuDiscount").Enabled);
        }

        [Fact]
        public void HandoverReloginShowsThePendingLineAgain()
        {
            // B1 gets two price types, and every batch is set to 000001 (4.75), so the scanned
            // line starts at 4.75.
            TestDb.Fresh(Seed + "INSERT INTO MdcPrice VALUES('B1','000001',4.75); INSERT INTO MdcPrice VALUES('B1','000002',4); UPDATE MdcBatch SET PriceCode='000001';");
            UserLogin.RoleID = 0;
            SaleMedicine desk = Scan("B1", 3);
            // The desk's window is made and loaded, as on screen: the re-login's takings thread posts to it.
            IntPtr window = desk.Handle;
            // The load handler runs the same setup as on screen, which the re-login path relies
            // on.
            Call(desk, "SellMedicine_Load", null, EventArgs.Empty);
            DataGridView list = Field<DataGridView>(desk, "dgvSellList");
            // The line is held at 批发价, chosen in its price-type cell.
            DataGridViewComboBoxCell type = (DataGridViewComboBoxCell)list.Rows[0].Cells["PriceName"];
            // The cell holds the Tag of the Bind item whose Code is 000002, the 4.00 price.
            type.Value = type.Items.Cast<Bind>().Single(b => b.Code == "000002").Tag;
            // Column names in display order, taken before the logout rebuilds the grid.
            string[] order = list.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Name).ToArray();
            // 交接班: the question, the handover list and the next login all answered OK.
            TestDb.Answering(f => !(f is SaleMedicine), f => f.DialogResult = DialogResult.OK,
                () => desk.tmnuUserLogout_Click(null, EventArgs.Empty));
            Assert.Equal(1, list.RowCount);
            Assert.Equal("B1", list.Rows[0].Cells["BarCode"].Value);
            Assert.Equal(3, Convert.ToInt32(list.Rows[0].Cells["SellCount"].Value));
            // The line keeps 4 from price type 000002, not the batch's 4.75.
            Assert.Equal(4f, Convert.ToSingle(list.Rows[0].Cells["OutPrice"].Value));
            Assert.Equal("000002", list.Rows[0].Cells["PriceCode"].Value);
            // The price-type cell shows its name with the price at two decimals.
            Assert.Equal("批发价 4.00", list.Rows[0].Cells["PriceName"].FormattedValue);
            // The rebuilt columns come back in their order.
            Assert.Equal(order, list.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Name).ToArray());
        }

        [Fact]
        public void EscapeClosesTheDeskAndKeepsItsPendingLines()
        {
            TestDb.Fresh(Seed);
            UserLogin.RoleID = 0;
            SaleMedicine desk = Scan("B1", 3);
            // Shown so that Escape has a live window to close.
            desk.Show();
            // ProcessCmdKey is given an empty Message, as only the key matters here.
            Call(desk, "ProcessCmdKey", new Message(), Keys.Escape);
            // The desk is gone (the tray's sign to open a fresh one); its line waits in MdcSale.
            Assert.Null(desk.ActiveControl);
            // The line of 3 is still in MdcSale after the desk closes.
            Assert.Equal(3, Convert.ToInt32(new WholeSaleFCD().GetMdcSale().Rows[0]["SellCount"]));
        }

        [Fact]
        public void PrintedBillListsTheScannedLinesAndTheirSum()
        {
            TestDb.Fresh(Seed);
            SaleMedicine desk = Scan("B1", 4, "B2", 2);
            // Recomputed so that nebAllSum holds the total the bill is given.
            Call(desk, "ReCompute");
            string dir = Path.Combine(Path.GetTempPath(), "gbmms-bill-" + Guid.NewGuid().ToString("N"));
            // The report is sent to this fresh folder, and exactly one file is then expected
            // there.
            Environment.SetEnvironmentVariable("GBMMS_REPORT_PRINT_DIR", dir);
            // btnPrint_Click's built-in bill: the pending lines, summed as the desk shows them.
            BillData bill = new BillData();
            bill.ConsumptionID = Field<Label>(desk, "lblConsumptionID").Text;
            bill.Sum = Convert.ToDouble(Field<CalmeVik.GBMMS.Ctrl.EditNumBox>(desk, "nebAllSum").Value);
            ReportTemplate.MdcSaleReport("", bill, true, 0);
            // Single throws unless the print wrote just one file.
            string[] lines = File.ReadAllLines(Directory.GetFiles(dir).Single());
            // The header line, starting with Type and split on tabs, gives each column's position
            // by name.
            string[] names = lines.First(l => l.StartsWith("Type\t")).Split('\t');
            string[] b1 = lines.First(l => l.Contains("\tB1\t")).Split('\t');
            string[] b2 = lines.First(l => l.Contains("\tB2\t")).Split('\t');
            Assert.Equal(4, Convert.ToDouble(b1[Array.IndexOf(names, "SellCount")]));
            // 4 × 4.75 = 19 for the B1 line.
            Assert.Equal(19, Convert.ToDouble(b1[Array.IndexOf(names, "Sum")]), 3);
            Assert.Equal(2, Convert.ToDouble(b2[Array.IndexOf(names, "SellCount")]));
            // 19 + 2 × 3 = 25 for the whole bill.
            Assert.Contains("SmalSum: 25", lines);
        }

        [Fact]
        public void DiscountChangesTheBillSum()
        {
            TestDb.Fresh(Seed);
            // The line is inserted at discount 100 and then updated to 90, so the stored discount
            // is the updated one.
            new WholeSaleFCD().Insert("B1", 4.75f, 4, 100);
            new SaleMedicineFCD().UpdateMdcSale("B1", 4.75f, 4, 90);
            // The bill (ReportTemplate.MdcSaleReport) sums the pending lines this way.
            DataTable bill = SQLHelper.ExecuteDataTable("select sum(MdcSale.OutPrice * MdcSale.SellCount*MdcSale.Discount/100) from MdcSale", null);
            // 4.75 × 4 × 90 / 100 = 17.1.
            Assert.Equal(17.1, Convert.ToDouble(bill.Rows[0][0]), 3);
        }

        [Fact]
        public void DiscountsAPriceAndAHoldOnAWeighedHerbalLineAreSaved()
        {
            // The herb C1 has one batch with Count 70 at 0.5, enough for a weighed 2.5.
            TestDb.Fresh(Seed + @"INSERT INTO MdcChsRoom(ID,TypeCode,Name,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,ProductionFactoryCode)
 VALUES('C1','01','甘草','GC','01','片','01',0,0,0,0,0,10,100,'01');
INSERT INTO MdcChsBatch(ID,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,BatchNumber,ProductionDate,EffectiveDate,Location)
 VALUES('C1',0.2,0.5,'01','2026-01-05 00:00:00',70,100,'','G1','2025-12-01 00:00:00','2027-12-01 00:00:00','');");
            UserLogin.UserName = "Admin";
            UserLogin.RoleID = 0;
            // Both pages are switched on before the desk is built; IsPayDiscount is off for this
            // run.
            SysDispositionFCD.Medicine = SysDispositionFCD.MedicineChinese = true;
            SysDispositionFCD.IsPayDiscount = false;
            SaleMedicine desk = new SaleMedicine();
            Field<TabControl>(desk, "tabSellMdc").SelectedIndex = 1;
            // The herb entered by its ID and weighed at 2.5; the list's window is made, as on screen,
            // so that the line entered is the selected one.
            IntPtr list = Field<DataGridView>(desk, "dgvSellChsList").Handle;
            // The herb is entered by its ID and confirmed with Return, through the page's own key
            // handler.
            Field<TextBox>(desk, "txtChsID").Text = "C1";
            Call(desk, "txtChsID_KeyDown", null, new KeyEventArgs(Keys.Return));
            Field<TextBox>(desk, "txtSellCount").Text = "2.5";
            Call(desk, "txtSellCount_Validating", null, new System.ComponentModel.CancelEventArgs());
            // Re-queries the line's stored discount each time it is called, so it can be read
            // after each step.
            Func<object> discount = () => SQLHelper.ExecuteDataTable("select Discount from MdcChsSale where ChsMdcID='C1'", null).Rows[0][0];
            // 折扣 at 80 on all herbs, then a 90 discount at payment: each is stored on the line.
            TestDb.Answering(f => f is SellDiscountFrm || TestDb.IsMessageBox(f), f =>
            {
                // Message boxes shown during the discount are closed; only SellDiscountFrm is
                // filled in.
                SellDiscountFrm frm = f as SellDiscountFrm;
                if (frm == null) { f.Close(); return; }
                // The type and value are set on the dialog as the test's choice before it is
                // confirmed with OK.
                frm.DiscountType = 2;
                frm.DiscountValue = 80;
                frm.DialogResult = DialogResult.OK;
            }, () => Call(desk, "mnu_Discount_Click", null, EventArgs.Empty));
            Assert.Equal(80, Convert.ToInt32(discount()));
            // A 90 discount at payment applies on top of the line's 80: 80 × 90 / 100 = 72.
            Call(desk, "ReComputerTicket", new BillData(), 90m);
            Assert.Equal(72, Convert.ToInt32(discount()));
            // A new price on the line, then 挂单 and 取单: the stored line keeps its 2.5.
            Field<Control>(desk, "nebChsOutPrice").Text = "0.6";
            // The new price goes through the box's own validation handler so it reaches the line.
            Call(desk, "nebChsOutPrice_Validating", null, new System.ComponentModel.CancelEventArgs());
            // The held-sale list is static, so it is cleared to hold only this sale.
            DelayedPayFrm.DelayPayList.Clear();
            Call(desk, "mnuDekayPay_Click", null, EventArgs.Empty);
            // The second call brings the held sale back onto the emptied page.
            Call(desk, "mnuDekayPay_Click", null, EventArgs.Empty);
            DataRow line = SQLHelper.ExecuteDataTable("select OutPrice,SellCount from MdcChsSale where ChsMdcID='C1'", null).Rows[0];
            // The line keeps the 0.6 typed in, and its weighed 2.5 survives the hold.
            Assert.Equal(0.6, Convert.ToDouble(line[0]), 3);
            Assert.Equal(2.5, Convert.ToDouble(line[1]), 3);
        }

        [Fact]
        public void HeldSaleComesBackWithItsPriceTypeByNameAndItsColumnsInPlace()
        {
            // B2 gets 零售价 3 and 批发价 2.5 price types, with all batches on 000001.
            TestDb.Fresh(Seed + "INSERT INTO MdcPrice VALUES('B2','000001',3); INSERT INTO MdcPrice VALUES('B2','000002',2.5); UPDATE MdcBatch SET PriceCode='000001';");
            SaleMedicine desk = Scan("B2", 2);
            DataGridView grid = Field<DataGridView>(desk, "dgvSellList");
            // Each column's DisplayIndex in collection order, taken before the hold.
            int[] order = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DisplayIndex).ToArray();
            // 挂单, then 取单 on the emptied desk, through its own menu handler.
            DelayedPayFrm.DelayPayList.Clear();
            Call(desk, "mnuDekayPay_Click", null, EventArgs.Empty);
            // The first call holds the sale, the second takes it back.
            Call(desk, "mnuDekayPay_Click", null, EventArgs.Empty);
            // The price type comes back named 零售价 with 3.00, the type the line had.
            Assert.Equal("零售价 3.00", grid.Rows[0].Cells["PriceName"].FormattedValue);
            // Held and restored, each column keeps the display position it had.
            Assert.Equal(order, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DisplayIndex).ToArray());
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            // 参数设置: the bill's title and foot typed in and saved, then read back from the settings file.
            SaleDisposition frm = new SaleDisposition("tabMdcPage");
            // This test does not touch the database; it only uses the wholesale settings.
            Field<TextBox>(frm, "txtBillTitle").Text = "出库单";
            Field<TextBox>(frm, "txtBillFoot").Text = "请核对";
            // The OK handler is expected to set DialogResult to OK.
            Call(frm, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            // The wholesale assembly's Settings.Default, reached by reflection and used through
            // ApplicationSettingsBase's indexer.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(SaleDisposition).Assembly
                .GetType("CalmeVik.GBMMS.Windows.WholeSale.Properties.Settings").GetProperty("Default").GetValue(null);
            try
            {
                // The value held in memory is cleared first, so after Reload the asserts can only
                // pass if it was read back from the saved settings.
                settings["BillTitle"] = "";
                settings.Reload();
                Assert.Equal("出库单", settings["BillTitle"]);
                Assert.Equal("请核对", settings["BillFoot"]);
            }
            finally
            {
                // Reset puts the settings back to their defaults so later runs start from the same
                // values.
                settings.Reset();
            }
        }

        [Fact]
        public void WholesaleQueryFindsTheSale()
        {
            TestDb.Fresh(Seed);
            // One sale of B2 is checked out today, so a search on today's date should find just
            // it.
            string id = CheckOut(Scan("B2", 2));
            // SaleMedicine's 批发查询 on the Western tab: FindSaleFrm(true, ...) searches by date.
            FindSaleFrm frm = new FindSaleFrm(true, new MdcRoomPermission(true));
            TabControl tabs = (TabControl)Member(frm, "tbcFind");
            // The Western tab must be the selected one for dgvMdc to hold the result.
            Assert.Equal("tbpMdc", tabs.SelectedTab.Name);
            ((CheckBox)Member(frm, "chkSellDate")).Checked = true;
            ((DateTimePicker)Member(frm, "dtpStart")).Value = DateTime.Now.Date;
            ((DateTimePicker)Member(frm, "dtpEnd")).Value = DateTime.Now.Date;
            // The search runs through the form's own button handler.
            frm.GetType().GetMethod("btnFind_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
            DataGridView found = (DataGridView)Member(frm, "dgvMdc");
            Assert.Equal(1, found.RowCount);
            // The one row found carries the sale number CheckOut returned.
            Assert.Equal(id, found.Rows[0].Cells["ID"].Value.ToString());
        }

        /// <summary>
        /// Untyped form of Field, for fields cast at the call site; an unknown name throws the same
        /// way.
        /// </summary>
        private static object Member(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
