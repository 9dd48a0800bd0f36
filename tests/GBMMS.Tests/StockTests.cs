/*
 * Drives stock-in, stock-out, stock counting, maintenance, pack splitting and price tags in two
 * ways: through the facade classes, and through the screens themselves, whose private controls and
 * handlers are reached by reflection. Every test starts from TestDb.Fresh, often adding the Seed
 * rows of medicine B1 in two batches. Each test checks its outcome by querying the tables directly
 * with SQLHelper. The constructor puts the static UserLogin back to Admin, so every test starts
 * from the same logged-in user whatever an earlier test set. Forms are disposed in using blocks,
 * so any value needed afterwards, such as a generated ID, is read from the form first.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.CheckStorage;
using CalmeVik.GBMMS.Windows.EnterStorage;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.OutStorage;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// Stock in, stock out, stock count, maintenance and split packs, through the facades the
    /// screens use (InStorageFrm, OutStorageFrm, CheckOutStorageFrm, MdcMaintenanceFrm, ScrapsMdcFrm).
    /// </summary>
    public class StockTests
    {
        /// <summary>
        /// These are the InStorageDate values of the two Seed batches, in the same text form, so
        /// BatchCount can find each batch by its date.
        /// </summary>
        private const string Batch1 = "2026-01-05 00:00:00";
        private const string Batch2 = "2026-02-05 00:00:00";

        // One medicine 'B1' with two batches: 10 from January, 6 from February.
        private const string Seed = @"
INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,IDCode)
 VALUES('B1','01','阿莫西林','AMXL','01','L1','10粒','01',0,0,1,0,0,24,100,'','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('B1',2.5,4.75,'N1','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-01-05 00:00:00',10,10,'','','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('B1',2.5,4.75,'N2','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-02-05 00:00:00',6,6,'','','');
";

        public StockTests()
        {
            UserLogin.UserID = 0;
            UserLogin.RoleID = 0;
            UserLogin.UserName = "Admin";
        }

        /// <summary>
        /// Returns the stock of one batch, found by barcode and stock-in date. When no such batch
        /// row exists it returns -1, so a missing batch cannot pass for an empty one. Both values
        /// go into the SQL text as quoted literals.
        /// </summary>
        private static int BatchCount(string barCode, string inDate)
        {
            DataTable t = SQLHelper.ExecuteDataTable(string.Format("select [Count] from MdcBatch where BarCode='{0}' and InStorageDate=cdate('{1}')", barCode, inDate), null);
            return t.Rows.Count == 0 ? -1 : Convert.ToInt32(t.Rows[0][0]);
        }

        /// <summary>
        /// Counts the rows a raw query returns. The tests use it to check that exactly one matching
        /// row exists.
        /// </summary>
        private static int Rows(string sql)
        {
            return SQLHelper.ExecuteDataTable(sql, null).Rows.Count;
        }

        /// <summary>
        /// Reads a private instance field of a form, such as a designer control, by name. A wrong
        /// name makes GetField return null, and the call then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs a private event handler by name as if its control had raised it, with a null sender
        /// and EventArgs.Empty. It therefore suits only handlers that do not use the sender.
        /// </summary>
        private static void Call(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Shows a count or maintenance form, picks 全部分类 in its tree and selects the row of the
        /// code in its list of two; returns the list.
        /// </summary>
        private static DataGridView SelectUnderAllClasses(Form frm, string barCode)
        {
            // Show raises the form's Load event before the tree and the list are read.
            frm.Show();
            TreeView tree = Field<TreeView>(frm, "tvwMedicine");
            // The first tree node is the one taken as 全部分类. Selecting it must fill the list with
            // the two seeded medicines checked next.
            tree.SelectedNode = tree.Nodes[0];
            DataGridView grid = Field<DataGridView>(frm, "dgveMdcCheckStorage");
            Assert.Equal(2, grid.RowCount);
            // Every row is set, so only the row with the given code ends up selected and any
            // default selection is cleared.
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = row.Cells["BarCode"].Value.ToString() == barCode;
            return grid;
        }

        /// <summary>Runs a query form's 查询 and returns the one row it must find.</summary>
        private static DataGridViewRow FoundRow(Form query)
        {
            // The query's result grid must hold exactly one row, or the assertion fails before the
            // row is returned.
            Call(query, "btnFind_Click");
            DataGridView grid = Field<DataGridView>(query, "dgvMdc");
            Assert.Equal(1, grid.RowCount);
            return grid.Rows[0];
        }

        /// <summary>
        /// Builds a stock-in line for a new medicine, B2, on the given voucher: 12 units at 3.5,
        /// stocked and produced today, expiring in two years. Text fields not under test are set to
        /// empty strings rather than left null.
        /// </summary>
        private static InStorageView NewLine(string voucher)
        {
            InStorageView v = new InStorageView();
            v.BarCode = "B2"; v.Name = "板蓝根颗粒"; v.ChsCode = "BLGKL"; v.TypeCode = "01"; v.UnitCode = "01";
            v.LicenseTitle = "L2"; v.Standards = "10g"; v.ProductionFactoryCode = "01"; v.SupplyFactoryCode = "01";
            v.BatchNumber = "P01"; v.Count = 12; v.Price = 3.5f; v.InStorageID = voucher; v.Worker = "Admin";
            v.DrugFormCode = ""; v.Location = ""; v.SupervisionCode = ""; v.IDCode = "";
            // Dates use DateTime.Now.Date, which is midnight, so the stock-in date matches
            // BatchCount's lookup text, whose HH:mm:ss part is 00:00:00.
            v.InDate = v.ProductionDate = DateTime.Now.Date; v.EffectiveDate = DateTime.Now.Date.AddYears(2);
            return v;
        }

        [Fact]
        public void StockInRaisesRoomAndBatchAndWritesHistory()
        {
            TestDb.Fresh();
            InStorageFCD fcd = new InStorageFCD();
            InStorageView line = NewLine("RX0001");
            // The facade turns one line into the three records a stock-in writes: the medicine,
            // its batch and its history row.
            MdcRoom room = fcd.ToMdcRoom(line);
            MdcBatch batch = fcd.ToMdcBatch(line);
            InStorageHistory history = fcd.ToInStorageHistory(line);
            // B2 must be unknown before the insert; otherwise the later true check would prove
            // nothing.
            Assert.False(fcd.IsMdcRoomExistBarCode("B2"));
            Assert.True(fcd.InsertMdcRoom(room) > 0);
            Assert.True(fcd.IntertMdcBatch(batch) > 0);
            fcd.InsertInStorageHistory(history);

            Assert.True(fcd.IsMdcRoomExistBarCode("B2"));
            // The batch is found under today's date and holds the line's 12 units.
            Assert.Equal(12, BatchCount("B2", DateTime.Now.Date.ToString("yyyy-MM-dd HH:mm:ss")));
            Assert.True(fcd.IsInStoreHistory("B2", DateTime.Now.Date));
            // The batch keeps the line's production date, not its expiry date.
            DataTable stored = SQLHelper.ExecuteDataTable("select ProductionDate, EffectiveDate from MdcBatch where BarCode='B2'", null);
            Assert.Equal(line.ProductionDate, Convert.ToDateTime(stored.Rows[0]["ProductionDate"]));
            Assert.Equal(line.EffectiveDate, Convert.ToDateTime(stored.Rows[0]["EffectiveDate"]));
        }

        [Fact]
        public void UpdatingAPendingLineLeavesTheOtherBatchesOfItsMedicine()
        {
            TestDb.Fresh();
            InStorageFCD fcd = new InStorageFCD();
            // Two batches of B2 on one receipt, as a plan import of two batches leaves them.
            InStorageView second = NewLine("RX0001");
            second.BatchNumber = "P02"; second.Count = 5;
            fcd.InsertInStorage(NewLine("RX0001"));
            fcd.InsertInStorage(second);

            // LoadInPlan finds the line of batch P01 and updates it with the plan's values.
            InStorageView first = NewLine("RX0001");
            first.Count = 20;
            Assert.True(fcd.IsInStorageExistName("B2", first.Name, "RX0001", "P01"));
            // UpdateInStorage reports exactly one row changed. The P01 line is matched by its
            // batch number as well as by medicine and voucher, so the P02 line keeps its count of
            // 5.
            Assert.Equal(1, fcd.UpdateInStorage(first));

            Assert.Equal(1, Rows("select * from InStorage where InStorageID='RX0001' and BatchNumber='P01' and [Count]=20"));
            Assert.Equal(1, Rows("select * from InStorage where InStorageID='RX0001' and BatchNumber='P02' and [Count]=5"));
        }

        [Fact]
        public void TheNewSystemBarCodeAfter99999MovesToTheNextLetter()
        {
            // The only system barcode is SYS_A99999, the last number under letter A. The next code
            // moves the letter from A to B and restarts the number at 00001, keeping five digits.
            TestDb.Fresh(@"
INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,IDCode)
 VALUES('SYS_A99999','01','自编药品','ZBYP','01','','','01',0,0,1,0,0,24,100,'','');");
            // InStorageEdit's 生成条码 for a medicine without a barcode
            Assert.Equal("SYS_B00001", CommonFCD.GetNewSysBarCode());
        }

        [Fact]
        public void CancelVoucherRemovesItsPendingLines()
        {
            TestDb.Fresh();
            InStorageFCD fcd = new InStorageFCD();
            MdcInVouchers voucher = new MdcInVouchers();
            // The prefix is RX plus today's yyMMdd, and GetNewMdcInVouchersID builds a new voucher
            // ID from it.
            voucher.ID = fcd.GetNewMdcInVouchersID("RX" + DateTime.Now.ToString("yyMMdd"));
            voucher.VoucherNo = "V1"; voucher.InWorker = "Admin"; voucher.VoucherDate = DateTime.Now.Date;
            voucher.SupplyFactoryCode = "01"; voucher.InStorageTypeCode = "01"; voucher.Memo = ""; voucher.PayState = "";
            fcd.InsertMdcInVouchers(voucher);
            fcd.InsertInStorage(NewLine(voucher.ID));
            Assert.Equal(1, fcd.GetInStorage(voucher.ID).Rows.Count);

            // btnCancel_Click: allowed while nothing of the voucher is stocked in
            Assert.Equal(0, fcd.GetInStorageByID(voucher.ID).Rows.Count);
            // The voucher row is deleted before its pending lines, and both must be gone
            // afterwards.
            fcd.DeleteMdcInVouchers(voucher.ID);
            fcd.DeleteInStorage(voucher.ID);

            Assert.False(fcd.IsExistMdcInVouchers(voucher.ID));
            Assert.Equal(0, fcd.GetInStorage(voucher.ID).Rows.Count);
        }

        [Fact]
        public void StockOutLowersTheBatchAndRecordsThePartnerShop()
        {
            TestDb.Fresh(Seed + @"
INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,IDCode)
 VALUES('B2','01','板蓝根颗粒','BLGKL','01','L2','10g','01',0,0,1,0,0,24,100,'','');
INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,Location,SupervisionCode)
 VALUES('B2',3.5,6,'P1','2025-12-01 00:00:00','2027-12-01 00:00:00','01','2026-01-05 00:00:00',12,12,'','','');
INSERT INTO BaseInfo VALUES('C','CK','000001','调拨出库','DBCK');
INSERT INTO BaseInfo VALUES('X','WL','000001','城南分店','CNFD');");
            string id;
            // 库存 > 药品出库 as MainFrm opens it: type and partner shop picked, B2 and B1 scanned,
            // 4 typed in 出库数量 for B1, its February batch chosen in the 批号 cell, then posted.
            using (OutStorageFrm frm = new OutStorageFrm())
            {
                // Index 0 picks the only seeded entry in each box: type 调拨出库 and shop 城南分店. The
                // shop's code, 000001, is what the OutContactShop check expects.
                Field<ComboBox>(frm, "cboOutStorageType").SelectedIndex = 0;
                Field<ComboBox>(frm, "cboConnectShop").SelectedIndex = 0;
                // B2 is scanned first and becomes row 0. B1, with its count of 4, becomes row 1,
                // the row whose batch cell is changed below.
                TestDb.Scan(frm, "B2", 1, "B1", 4);
                DataGridView grid = Field<DataGridView>(frm, "dgvSellList");
                // The cell shows its batch by name; Mono's editor puts the chosen name in the cell.
                DataGridViewComboBoxCell batch = (DataGridViewComboBoxCell)grid.Rows[1].Cells["BatchInfo"];
                // Before any choice, the cell shows B1's January batch, N1.
                Assert.StartsWith("批号:N1", batch.FormattedValue.ToString());
                // The item whose name starts with 批号:N2 is the February batch; setting the cell's
                // Value to that name makes the batch choice.
                foreach (Bind b in batch.Items)
                    if (b.Name.StartsWith("批号:N2")) batch.Value = b.Name;
                // The consumption ID is read while the form is still alive, because the table
                // checks after the using block need it.
                id = Field<Label>(frm, "lblConsumptionID").Text;
                // MdcPay is the private method that posts the list; it is invoked directly with no
                // arguments.
                frm.GetType().GetMethod("MdcPay", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, null);
            }

            // B1's February batch falls from 6 to 2 (6 − 4) while its January batch keeps all 10,
            // which proves the chosen batch was used. B2's only batch falls from 12 to 11.
            Assert.Equal(2, BatchCount("B1", Batch2));
            Assert.Equal(10, BatchCount("B1", Batch1));
            Assert.Equal(11, BatchCount("B2", Batch1));
            // The Retail row carries the consumption ID and B1's count of 4. OutContactShop links
            // the same ID to shop 000001.
            Assert.Equal(1, Rows(string.Format("select * from Retail where ConsumptionID='{0}' and BarCode='B1' and [Count]=4", id)));
            Assert.Equal(1, Rows(string.Format("select * from OutContactShop where ConsumptionID='{0}' and ContactShopCode='000001'", id)));
        }

        [Fact]
        public void HerbScannedAgainAfterAWeighedCountGetsOneMore()
        {
            // One herb with 10.5 in stock.
            TestDb.Fresh(@"
INSERT INTO MdcChsRoom(ID,TypeCode,Name,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,ProductionFactoryCode)
 VALUES('01000001','01','当归','DG','01','片','01',0,0,0,0,0,1,100,'');
INSERT INTO MdcChsBatch(ID,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,Count,InCount,PriceCode,BatchNumber,ProductionDate,EffectiveDate,Location,PriceEditDate)
 VALUES('01000001',2,3,'01','2026-01-05 00:00:00',10.5,10.5,'','C1','2025-12-01 00:00:00','2027-12-01 00:00:00','','2026-01-05 00:00:00');");
            // 库存 > 药品出库, 中药 tab: the herb entered by its ID, 2.5 typed as its count, then entered again.
            using (OutStorageFrm frm = new OutStorageFrm())
            {
                TabControl tabs = Field<TabControl>(frm, "tabSellMdc");
                tabs.SelectedTab = Field<TabPage>(frm, "tabMdcChsPage");
                // Reading Handle forces the herb list's window handle to be created even though
                // the form is never shown; the value itself is not used.
                IntPtr list = Field<DataGridView>(frm, "dgvSellChsList").Handle;
                TextBox id = Field<TextBox>(frm, "txtChsID");
                TextBox count = Field<TextBox>(frm, "txtSellCount");
                MethodInfo enter = typeof(OutStorageFrm).GetMethod("txtChsID_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                id.Text = "01000001";
                // Pressing Return on the ID box enters the herb into the list, as a user would.
                enter.Invoke(frm, new object[] { null, new KeyEventArgs(Keys.Return) });
                count.Text = "2.5";
                // Validating is called directly so that the typed 2.5 is taken as the herb's
                // count.
                frm.GetType().GetMethod("txtSellCount_Validating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, new System.ComponentModel.CancelEventArgs() });
                // Any message box raised by the second entry is closed, so the test does not block
                // waiting for it.
                TestDb.WithMessageBoxesClosed(delegate
                {
                    id.Text = "01000001";
                    enter.Invoke(frm, new object[] { null, new KeyEventArgs(Keys.Return) });
                });
                // Entering the herb again adds one to its count: 2.5 + 1 = 3.5.
                Assert.Equal("3.5", count.Text);
            }
            // The pending stock-out table holds a single line for the herb with SellCount 3.5, not
            // a second line.
            DataTable pending = SQLHelper.ExecuteDataTable("select SellCount from OutMdcChsStorage where ChsMdcID='01000001'", null);
            Assert.Equal(1, pending.Rows.Count);
            Assert.Equal(3.5, Convert.ToDouble(pending.Rows[0][0]));
        }

        [Fact]
        public void IssueTypeButtonsComeBackOnTheMedicineTabForARoleWithMedicineRightsOnly()
        {
            // A role that sees both stock-out tabs (X21, Z21) and may edit the medicine issue types and
            // partner shops (X11), not the herb ones.
            TestDb.Fresh("INSERT INTO RolePermission(RoleID,Code) VALUES(1,'X2101');INSERT INTO RolePermission(RoleID,Code) VALUES(1,'Z2101');"
                + "INSERT INTO RolePermission(RoleID,Code) VALUES(1,'X1101');");
            // Role 1 holds only the three permissions inserted above. It is reset to 0 in finally
            // because UserLogin is static and shared by every test.
            UserLogin.RoleID = 1;
            try
            {
                using (OutStorageFrm frm = new OutStorageFrm())
                {
                    TabControl tabs = Field<TabControl>(frm, "tabSellMdc");
                    Button type = Field<Button>(frm, "btnOutStorageType");
                    Button shop = Field<Button>(frm, "btnConnectShop");
                    frm.Show();
                    // The medicine tab is selected first, and X1101 enables the type button there.
                    // Switching to the herb tab disables it, and switching back must enable it
                    // again.
                    Assert.True(type.Enabled);
                    tabs.SelectedTab = Field<TabPage>(frm, "tabMdcChsPage");
                    Assert.False(type.Enabled);
                    tabs.SelectedTab = Field<TabPage>(frm, "tabMdcPage");
                    Assert.True(type.Enabled);
                    // The partner-shop button must also be enabled after the return to the
                    // medicine tab.
                    Assert.True(shop.Enabled);
                }
            }
            finally
            {
                UserLogin.RoleID = 0;
            }
        }

        [Fact]
        public void BatchCountWithDifferenceSetsTheBatchAndIsListedAsCounted()
        {
            TestDb.Fresh(Seed);
            CheckStorageFCD fcd = new CheckStorageFCD();
            // B1's January batch is read before counting, with its stored count of 10.
            DataTable item = fcd.GetCheckBatchStorageItem("B1", DateTime.Parse(Batch1));
            Assert.Equal(10, Convert.ToInt32(item.Rows[0]["Count"]));

            // A new count ID starts with PX. It is saved as a Consumption before the count's
            // Retail row refers to it.
            string id = fcd.GetNewMdcConsumptionID();
            Assert.StartsWith("PX", id);
            Consumption c = new Consumption();
            c.ID = id; c.Amount = 1; c.PayDate = DateTime.Now.Date; c.Worker = "Admin";
            fcd.InsertConsumption(c);
            Retail r = new Retail();
            // The Retail row records the shortfall: book 10 minus counted 7 gives 3.
            r.ConsumptionID = id; r.BarCode = "B1"; r.Count = 10 - 7; r.Discount = 100; r.InPrice = 2.5f; r.OutPrice = 4.75f;
            r.RetailDate = DateTime.Now.Date; r.UnitCode = "01"; r.InStorageDate = DateTime.Parse(Batch1); r.PriceCode = "";
            // CheckOutBatchStorage posts the Retail row and sets the batch to the counted 7.
            fcd.CheckOutBatchStorage(r, 7);

            Assert.Equal(7, BatchCount("B1", Batch1));
            // Only the counted batch changes; the February batch keeps its 6.
            Assert.Equal(6, BatchCount("B1", Batch2));
            DataTable counted = fcd.GetMdcCheckedStorage(DateTime.Now.Date.AddDays(-1), DateTime.Now.Date.AddDays(1));
            Assert.Equal(1, counted.Rows.Count);
            // CheckCount is the signed difference, counted minus book: 7 − 10 = −3.
            Assert.Equal(-3, Convert.ToInt32(counted.Rows[0]["CheckCount"]));
            // B1, the only medicine, no longer appears as unchecked in the same window from
            // yesterday to tomorrow.
            Assert.Equal(0, fcd.GetMdcUnCheckStorage(DateTime.Now.Date.AddDays(-1), DateTime.Now.Date.AddDays(1)).Rows.Count);
            // The PX ID already used is not handed out again.
            Assert.NotEqual(id, fcd.GetNewMdcConsumptionID());
        }

        [Fact]
        public void WholeCountPostsTheDifferenceAsAnOut()
        {
            // B0 is a second medicine with no batches, so the list under 全部分类 holds two rows.
            TestDb.Fresh(Seed + "INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,IsUnSell) VALUES('B0','01','板蓝根','BLG','01',0);");
            // 库存 > 库存盘点 as MainFrm opens it; 盘点 on B1's row under 全部分类 opens the count dialog, where 20 is typed.
            using (CheckStorageFrm frm = new CheckStorageFrm())
            {
                DataGridView grid = SelectUnderAllClasses(frm, "B1");
                string book = null;
                // The first delegate picks out the count dialog by its type. The second reads the
                // book count, types 20 and confirms. The third presses 盘点 on the main form, which
                // opens the dialog.
                TestDb.Answering(f => f is CheckOutStorageFrm, delegate(Form f)
                {
                    book = Field<TextBox>(f, "nebCurCount").Text;
                    Field<TextBox>(f, "nebCheckCount").Text = "20";
                    Call(f, "btnCheckOutStorage_Click");
                }, () => Call(frm, "btnCheckStorage_Click"));
                // The dialog showed a book count of 16, the sum of both B1 batches (10 + 6).
                Assert.Equal("16", book);

                // The counted row leaves the list; the other stays.
                Assert.Equal(1, grid.RowCount);
                // After the count, only B0 remains in the list.
                Assert.Equal("B0", grid.Rows[0].Cells["BarCode"].Value.ToString());
            }
            CheckStorageFCD fcd = new CheckStorageFCD();
            // After the count, B1's stock reads 20.
            Assert.Equal(20, Convert.ToInt32(fcd.GetMdcUnCheckStorageItem("B1").Rows[0]["Count"]));
            DataTable counted = fcd.GetMdcCheckedStorage(DateTime.Now.Date.AddDays(-1), DateTime.Now.Date.AddDays(1));
            Assert.Equal(1, counted.Rows.Count);
            // CheckCount is +4, counted 20 minus book 16.
            Assert.Equal(4, Convert.ToInt32(counted.Rows[0]["CheckCount"]));
        }

        [Fact]
        public void MaintenanceRecordIsSavedAndListed()
        {
            TestDb.Fresh(Seed);
            MaintenanceFCD fcd = new MaintenanceFCD();
            DateTime from = DateTime.Now.Date.AddDays(-1), to = DateTime.Now.Date.AddDays(1);
            // The unmaintained count is taken before the insert so the later check can show that
            // it fell.
            int before = fcd.GetUnMdcMaintenance(from, to).Rows.Count;
            MdcMaintenance m = new MdcMaintenance();
            m.ID = fcd.GetNewMaintenanceID(); m.BarCode = "B1"; m.InStorageDate = DateTime.Parse(Batch1);
            m.MaintenancePerson = "Admin"; m.MaintenanceCount = 10; m.MaintenanceDate = DateTime.Now.Date;
            m.MaintenanceInfo = "包装完好"; m.Memo = "";
            // Insert reports one row written.
            Assert.Equal(1, fcd.Insert(m));

            Assert.Equal(1, fcd.GetMdcMaintenance(m.ID).Rows.Count);
            Assert.Equal(1, fcd.GetMdcMaintenance(from, to).Rows.Count);
            // Maintaining one batch of B1 must remove at least one entry from the unmaintained
            // list for the same window.
            Assert.True(fcd.GetUnMdcMaintenance(from, to).Rows.Count < before);
            Assert.NotEqual(m.ID, fcd.GetNewMaintenanceID());
        }

        [Fact]
        public void SplittingAPackMovesOneUnitToTheSplitBarCode()
        {
            TestDb.Fresh(Seed);
            StorageManageFCD fcd = new StorageManageFCD();
            // The split query returns B1's batches together with its FractionBase, which is 24 in
            // the seed.
            DataTable t = fcd.GetScrapsMdcBatchByBarCode("B1");
            Assert.True(t.Rows.Count > 0);
            float fractionBase = Convert.ToSingle(t.Rows[0]["FractionBase"]);
            DateTime inDate = DateTime.Parse(Batch1);

            // btnScrapsMdc_Click: one pack out of the batch, FractionBase split units in
            fcd.ScrapsMdcOutStorage("B1", inDate, 10 - 1);
            // The split batch B1* receives one pack's worth of units, 24, at 2.5 / 24 each. It
            // keeps the stock-in date of the pack it came from and has 1753-01-01 in both date
            // fields.
            MdcBatch split = new MdcBatch();
            split.BarCode = "B1*"; split.BatchNumber = "N1"; split.Count = split.InCount = (int)fractionBase;
            split.InPrice = 2.5f / fractionBase; split.OutPrice = 0.2f; split.InStorageDate = inDate;
            split.ProductionDate = split.EffectiveDate = DateTime.Parse("1753-01-01"); split.SupplyFactoryCode = "01";
            split.PriceCode = ""; split.Location = ""; split.SupervisionCode = "";
            fcd.ScrapsInsertMdcBatch(split);

            // The January batch falls from 10 to 9, and B1* holds the 24 split units.
            Assert.Equal(9, BatchCount("B1", Batch1));
            Assert.Equal(24, BatchCount("B1*", Batch1));
        }

        [Fact]
        public void UpdatingAPriceTagLeavesTheOtherTagOfItsBarCode()
        {
            TestDb.Fresh(Seed);
            StorageManageFCD fcd = new StorageManageFCD();
            MdcPriceTag first = new MdcPriceTag(), second = new MdcPriceTag();
            first.BarCode = second.BarCode = "B1"; first.Type = second.Type = "2";
            first.Name = "阿莫西林"; first.OutPrice = 4.75f; first.InStorageDate = DateTime.Parse(Batch1);
            second.Name = "阿莫西林胶囊"; second.OutPrice = 5f; second.InStorageDate = DateTime.Parse(Batch2);
            fcd.InsertMdcPriceTag(first);
            fcd.InsertMdcPriceTag(second);

            // Only the first tag's price changes, and UpdateMdcPriceTag must touch exactly one
            // row.
            first.OutPrice = 4.5f;
            Assert.Equal(1, fcd.UpdateMdcPriceTag(first));
            // The second tag has the same barcode and type but another stock-in date, and keeps
            // its name and its price of 5.
            Assert.Equal(1, Rows("select * from MdcPriceTag where Name='阿莫西林胶囊' and OutPrice=5"));
        }

        [Fact]
        public void StockInVoucherIsSavedFromItsDialog()
        {
            TestDb.Fresh("INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','RK','000001','采购入库','CGRK');");
            string id;
            using (InStorageOrder dlg = new InStorageOrder(true))
            {
                Field<ComboBox>(dlg, "cboInStorageType").SelectedIndex = 0;
                ComboxChsCode supplier = Field<ComboxChsCode>(dlg, "cboSupplyFactory");
                // The supplier box takes its display text and its code separately; the code in Tag
                // is what ends up in the saved voucher.
                supplier.Text = "供应商甲";
                supplier.Tag = "000001";
                Field<TextBox>(dlg, "txtVoucherNo").Text = "FP001";
                Call(dlg, "btnOk_Click");
                // btnOk_Click must leave DialogResult set to OK once the voucher is saved.
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                // The new voucher ID is read from the dialog before it is disposed.
                id = Field<Label>(dlg, "lblID").Text;
            }
            DataTable saved = new InStorageFCD().GetMdcInVouchers(id);
            Assert.Equal("FP001", saved.Rows[0]["VoucherNo"].ToString());
            Assert.Equal("000001", saved.Rows[0]["SupplyFactoryCode"].ToString());
            // Type code 000001 comes from the seeded 采购入库 entry picked at index 0.
            Assert.Equal("000001", saved.Rows[0]["InStorageTypeCode"].ToString());
        }

        [Fact]
        public void StockInHistoryQueryFindsTheStockedLine()
        {
            TestDb.Fresh(Seed);
            InStorageFCD fcd = new InStorageFCD();
            // Only a history row is written for B2, while the Seed rows are for B1, so the query
            // can find B2 only through history.
            fcd.InsertInStorageHistory(fcd.ToInStorageHistory(NewLine("RX1")));
            using (FindInStorageFrm frm = new FindInStorageFrm(true, new MdcRoomPermission(true)))
            {
                // The barcode filter is ticked and B2 typed in before 查询 runs.
                Field<CheckBox>(frm, "chkBarCode").Checked = true;
                Field<TextBox>(frm, "txtBarCode").Text = "B2";
                Assert.Equal("板蓝根颗粒", FoundRow(frm).Cells["Name"].Value.ToString());
            }
        }

        [Fact]
        public void StockInSheetExportedAfterTheDictionaryViewImportsItsRows()
        {
            TestDb.Fresh();
            // A pending stock-in line on voucher RX1 gives the grid its single row.
            new InStorageFCD().InsertInStorage(NewLine("RX1"));
            using (InStorageFrm frm = new InStorageFrm())
            {
                Field<TextBox>(frm, "txtId").Text = "RX1";
                TreeView tree = Field<TreeView>(frm, "tvwMedicine");
                tree.SelectedNode = tree.Nodes[0];
                Field<RadioButton>(frm, "rdoDictionary").Checked = true;
                Field<RadioButton>(frm, "rdoInStorage").Checked = true;
                DataGridExtend grid = Field<DataGridExtend>(frm, "dgveInStorage");
                Assert.Equal(1, grid.Rows.Count);

                // 导出 writes the grid to the file chosen; 导入 reads it back row by row.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
                // ToExcel writes the grid to the file, and ExecleDs reads the sheet back as a
                // DataTable.
                grid.ToExcel(file, frm);
                DataTable sheet = grid.ExecleDs(file);
                // The overload taking a DataColumnCollection and a DataRow is chosen by its
                // parameter types.
                MethodInfo toLine = typeof(InStorageFrm).GetMethod("ToExcelInStorage", BindingFlags.NonPublic | BindingFlags.Instance,
                    null, new Type[] { typeof(DataColumnCollection), typeof(DataRow) }, null);
                InStorage line = (InStorage)toLine.Invoke(frm, new object[] { sheet.Columns, sheet.Rows[0] });
                Assert.NotNull(line);
                Assert.Equal("B2", line.BarCode);
                // The imported line must carry NewLine's barcode B2 and count 12.
                Assert.Equal(12, line.Count);
            }
        }

        [Fact]
        public void PriceTypedInTheStockInItemGridBecomesTheSalePrice()
        {
            TestDb.Fresh();
            using (InStorageEdit dlg = new InStorageEdit(new InStorageView(), new InStoragePermission(true), true))
            {
                dlg.Show();
                DataGridView prices = Field<DataGridView>(dlg, "dgvPrice");
                // The price grid lists 零售价 first and 批发价 second, and the steps below rely on that
                // order.
                Assert.Equal("零售价", prices.Rows[0].Cells["PriceName"].Value);
                Assert.Equal("批发价", prices.Rows[1].Cells["PriceName"].Value);
                // Type 4.75 as 零售价 and move on to 批发价, as the user does.
                prices.CurrentCell = prices.Rows[0].Cells["Price"];
                // BeginEdit, typing into the editing control and marking the cell dirty imitate
                // the keyboard. Moving CurrentCell to the next row then commits the edit.
                prices.BeginEdit(true);
                prices.EditingControl.Text = "4.75";
                prices.NotifyCurrentCellDirty(true);
                prices.CurrentCell = prices.Rows[1].Cells["Price"];
                // The committed 零售价 must appear in the sale price box.
                Assert.Equal("4.75", Field<Control>(dlg, "nebOutPrice").Text);
            }
        }

        [Fact]
        public void CancelledDuplicateStockInKeepsTheStoredPrices()
        {
            // B2 has a stored price of 3 under price code 000001.
            TestDb.Fresh("INSERT INTO MdcPrice(BarCode,PriceCode,PriceValue) VALUES('B2','000001',3);");
            InStorageFCD fcd = new InStorageFCD();
            // A history row for B2 dated today makes the dialog's stock-in of B2 a duplicate.
            fcd.InsertInStorageHistory(fcd.ToInStorageHistory(NewLine("RX1")));
            InStorageView line = NewLine("RX1");
            line.SupplyFactory = "供应商甲";
            using (InStorageEdit dlg = new InStorageEdit(line, new InStoragePermission(true), true))
            {
                dlg.Show();
                // 5 is typed as the new sale price; after the cancel it must not reach MdcPrice.
                Field<Control>(dlg, "nebOutPrice").Text = "5";
                // B2 was stocked in today already: 确定 on the item, then 取消 on the duplicate prompt.
                TestDb.WithMessageBoxesClosed(() => Call(dlg, "btnOK_Click"));
            }
            DataTable prices = SQLHelper.ExecuteDataTable("select PriceValue from MdcPrice where BarCode='B2'", null);
            Assert.Equal(1, prices.Rows.Count);
            // A single row for B2 remains, still holding its original 3.
            Assert.Equal(3.0, Convert.ToDouble(prices.Rows[0][0]));
        }

        [Fact]
        public void HerbalSheetLineTakesTheHerbalProductionFactoryCode()
        {
            // 同仁堂 appears twice: as code 000002 under X and as 000001 under Z, while X's 000001 is
            // another name. Only taking the Z entry gives the expected 000001.
            TestDb.Fresh("INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('X','SC','000001','华北制药','HBZY');"
                + "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('X','SC','000002','同仁堂','TRT');"
                + "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('Z','SC','000001','同仁堂','TRT');");
            using (InStorageFrm frm = new InStorageFrm())
            {
                // A herbal sheet of one line, its columns headed as the herbal grid is.
                DataGridView grid = Field<DataGridView>(frm, "dgveInChsStorage");
                DataTable sheet = new DataTable();
                // The sheet's columns are named with the herbal grid's header texts, as a sheet
                // exported from that grid would be.
                foreach (string name in new string[] { "ChsMdcID", "Name", "Count", "Price", "ProductionFactory" })
                    sheet.Columns.Add(grid.Columns[name].HeaderText);
                sheet.Rows.Add("Z001", "黄芪", "5", "12.5", "同仁堂");
                // ToExcelInChsStorage turns one sheet row into an InChsStorage line.
                MethodInfo toLine = typeof(InStorageFrm).GetMethod("ToExcelInChsStorage", BindingFlags.NonPublic | BindingFlags.Instance);
                InChsStorage herb = (InChsStorage)toLine.Invoke(frm, new object[] { sheet.Columns, sheet.Rows[0] });
                Assert.Equal("000001", herb.ProductionFactoryCode);
            }
        }

        [Fact]
        public void NewVoucherShowsTheSupplierAndTypeAddedFromItsDialog()
        {
            // Fresh returns the database path, which is used below to write rows after the form
            // has opened.
            string db = TestDb.Fresh();
            using (InStorageFrm frm = new InStorageFrm())
            {
                // Made with the voucher dialog's own buttons after the stock-in screen opened.
                TestDb.Sqlite(db, "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('X','GY','000001','供应商甲','GYSJ');"
                    + "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','RK','000001','采购入库','CGRK');");
                // The view carries both the code and the name for the supplier and for the type.
                MdcInVouchersView view = new MdcInVouchersView();
                view.ID = "RX2601050001"; view.SupplyFactoryCode = "000001"; view.SupplyFactory = "供应商甲";
                view.InStorageTypeCode = "000001"; view.InStorageType = "采购入库";
                // The ShowData overload is chosen by its MdcInVouchersView parameter.
                typeof(InStorageFrm).GetMethod("ShowData", BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new Type[] { typeof(MdcInVouchersView) }, null).Invoke(frm, new object[] { view });
                // Both boxes must show the entries that were added after the form loaded.
                Assert.Equal("供应商甲", Field<ComboBox>(frm, "cboSupplyFactory").Text);
                Assert.Equal("采购入库", Field<ComboBox>(frm, "cboInStorageType").Text);
            }
        }

        // A stock-out voucher (CX) and a retail sale (XS) of B1, and a count (PX) of B1.
        private const string Issued = @"
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker) VALUES('CX0126010500001',9.5,9.5,'2026-01-05 00:00:00',1,'Admin');
INSERT INTO Retail(BarCode,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate,PriceCode) VALUES('B1',2,'01',2.5,4.75,'CX0126010500001',100,'2026-01-05 00:00:00','2026-01-05 00:00:00','');
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker) VALUES('XS2601050001',4.75,4.75,'2026-01-05 00:00:00',1,'Admin');
INSERT INTO Retail(BarCode,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate,PriceCode) VALUES('B1',1,'01',2.5,4.75,'XS2601050001',100,'2026-01-05 00:00:00','2026-01-05 00:00:00','');
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker) VALUES('PX2601060001',0,0,'2026-01-06 00:00:00',1,'Admin');
INSERT INTO Retail(BarCode,Count,UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate,PriceCode) VALUES('B1',3,'01',2.5,4.75,'PX2601060001',100,'2026-01-06 00:00:00','2026-01-05 00:00:00','');
";

        /// <summary>
        /// The Issued rows hold a stock-out voucher, a sale and a count of B1. FoundRow demands
        /// exactly one hit, and it must be the CX voucher.
        /// </summary>
        [Fact]
        public void StockOutQueryFindsTheVoucherAndNoSale()
        {
            TestDb.Fresh(Seed + Issued);
            // 库存 > 药品出库 as MainFrm opens it; its 搜索 opens the query.
            using (new OutStorageFrm()) { }
            using (FindOutStorageFrm frm = new FindOutStorageFrm(true, new MdcRoomPermission(true)))
            {
                Assert.Equal("CX0126010500001", FoundRow(frm).Cells["ID"].Value.ToString());
            }
        }

        [Fact]
        public void StockOutQueryDropsTheTypeClearedByItsTick()
        {
            TestDb.Fresh(Seed + Issued + "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','CK','000001','调拨出库','DBCK');"
                + "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','CK','000002','报损出库','BSCK');");
            using (FindOutStorageFrm frm = new FindOutStorageFrm(true, new MdcRoomPermission(true)))
            {
                // 报损出库 picked, then the type tick taken off and put back: the box shows no type.
                CheckBox tick = Field<CheckBox>(frm, "chkOutStorageType");
                // Index 1 is 报损出库, the second type inserted.
                tick.Checked = true;
                Field<ComboBox>(frm, "cboOutStorageType").SelectedIndex = 1;
                tick.Checked = false;
                tick.Checked = true;
                // With the tick back on but the earlier type cleared, the query again finds the CX
                // voucher as its only row.
                Assert.Equal("CX0126010500001", FoundRow(frm).Cells["ID"].Value.ToString());
            }
        }

        [Fact]
        public void StockCountQueryFindsTheCountedMedicine()
        {
            TestDb.Fresh(Seed + Issued);
            // 库存 > 库存盘点 as MainFrm opens it; its 查询 opens the query.
            using (new CheckStorageFrm()) { }
            using (FindCheckStorageFrm frm = new FindCheckStorageFrm(true, new MdcRoomPermission(true)))
            {
                // Only B1, counted by the PX entry, must come back, as a single row.
                Assert.Equal("B1", FoundRow(frm).Cells["BarCode"].Value.ToString());
            }
        }

        [Fact]
        public void MaintainedMedicineLeavesTheUnmaintainedList()
        {
            // B0 gets one batch of 5, stocked on the same day as B1's January batch.
            TestDb.Fresh(Seed + "INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,IsUnSell) VALUES('B0','01','板蓝根','BLG','01',0);"
                + "INSERT INTO MdcBatch(BarCode,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,Count,InCount) VALUES('B0',1,2,'01','2026-01-05 00:00:00',5,5);");
            // 库存 > 药品养护 as MainFrm opens it; 养护 on B0's row (not the last) under 全部分类, confirmed in its dialog.
            using (CalmeVik.GBMMS.Windows.Maintenance.MaintenanceFrm frm = new CalmeVik.GBMMS.Windows.Maintenance.MaintenanceFrm())
            {
                DataGridView grid = SelectUnderAllClasses(frm, "B0");
                // The maintenance dialog is confirmed as it opens, without any field changed.
                TestDb.Answering(f => f is CalmeVik.GBMMS.Windows.Maintenance.MdcMaintenanceFrm,
                    f => Call(f, "btnCheckOutStorage_Click"), () => Call(frm, "btnCheckStorage_Click"));

                // B0 leaves the unmaintained list and B1 stays.
                Assert.Equal(1, grid.RowCount);
                Assert.Equal("B1", grid.Rows[0].Cells["BarCode"].Value.ToString());
            }
            // Exactly one maintenance record is written for B0.
            Assert.Equal(1, Rows("select * from MdcMaintenance where BarCode='B0'"));
        }
    }
}
