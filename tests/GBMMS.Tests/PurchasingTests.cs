/*
 * Every test in this file exercises purchasing against a freshly built test database: base
 * entries, the medicine dictionary, Western and herbal purchase plans, supplier offers, supplier
 * details, price analysis and purchase history. Each test starts with TestDb.Fresh, sometimes with
 * seed SQL. It then calls the facade classes directly, or opens a window and reaches its private
 * controls and event handlers by name through Field and Call. Results are checked on the window's
 * grids and by reading the tables back through InterPlanFCD or BaseInfoFCD. Where an action opens
 * another window or a message box, TestDb.Answering is given a predicate that picks that window
 * and the response to apply to it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.InPlan;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// Base data, medicine dictionaries and purchasing.
    /// </summary>
    public class PurchasingTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this resets the static UserLogin identity
        /// before every test rather than once per class.
        /// </summary>
        public PurchasingTests()
        {
            UserLogin.UserID = 0;
            UserLogin.RoleID = 0;
            UserLogin.UserName = "Admin";
        }

        /// <summary>
        /// Reads a non-public instance field by name from the form's runtime type, which is how
        /// tests reach designer controls. A misspelled name makes GetField return null and the call
        /// fail with NullReferenceException. A wrong T fails the cast.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(object form, string handler, EventArgs e = null)
        {
            // Invokes a private handler the way an event would, with a null sender and
            // EventArgs.Empty when no arguments are given. Any exception thrown inside the handler
            // arrives wrapped in TargetInvocationException.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
        }

        [Fact]
        public void BaseEntry_AddedRenamedDeleted()
        {
            TestDb.Fresh();
            BaseInfoFCD fcd = new BaseInfoFCD();
            using (BaseInfoFrm frm = new BaseInfoFrm(true, "单位"))
            {
                // Shown first so the form's Load has run before its grid columns are inspected.
                frm.Show();
                Assert.Equal("编码", Field<DataGridView>(frm, "dgvBaseInfo").Columns["Code"].HeaderText);
                Field<TextBox>(frm, "txtName").Text = "盒";
                // The first add stores 盒 from the name box.
                Call(frm, "btnAdd_Click");
                // 盒 is now selected; a name typed over it gets its own pinyin code
                Field<TextBox>(frm, "txtName").Text = "瓶";
                // Validating is raised by hand because no focus change happens in the test, and it
                // must run before the second add.
                Call(frm, "txtName_Validating", new CancelEventArgs());
                Call(frm, "btnAdd_Click");
            }
            // Uses the same MdsType and NodeType as the BaseInfo built below. The two adds give
            // two rows: the first has code 000001, and the second, 瓶, carries the pinyin code P.
            DataTable units = fcd.GetBaseInfos('X', "DW");
            Assert.Equal(2, units.Rows.Count);
            Assert.Equal("000001", units.Rows[0]["Code"].ToString());
            Assert.Equal("P", units.Rows[1]["ChsCode"].ToString());

            // Code 000001 is the 盒 row added first; this entry renames it to 箱 with the code X.
            BaseInfo unit = new BaseInfo { MdsType = "X", NodeType = "DW", Code = "000001", Name = "箱", ChsCode = "X" };
            // A result of 1 means exactly one row was changed. Delete below is checked the same
            // way and leaves only the 瓶 row.
            Assert.Equal(1, fcd.Update(unit));
            Assert.Equal("箱", fcd.GetBaseInfos('X', "DW").Rows[0]["Name"].ToString());
            Assert.Equal(1, fcd.Delete(unit));
            Assert.Equal(1, fcd.GetBaseInfos('X', "DW").Rows.Count);
        }

        [Fact]
        public void DictionaryMedicine_AddedAndFoundByCode()
        {
            TestDb.Fresh();
            BaseInfoFCD fcd = new BaseInfoFCD();
            // No is the current maximum plus one. The code fields are left as empty strings
            // because a fresh database has no base entries for them.
            DictionaryMdc mdc = new DictionaryMdc { No = fcd.GetDictionaryMdcMaxNo() + 1, BarCode = "6900001", Name = "阿莫西林胶囊", ChsCode = "AMXLJN", Standards = "0.25g*24", UnitCode = "", ProductionFactoryCode = "", DrugFormCode = "", LicenseTitle = "" };
            Assert.Equal(1, fcd.Insert(mdc));
            // A prefix of the pinyin code (AMXL of AMXLJN) finds the medicine, while the unrelated
            // code QQQ finds nothing.
            DataTable found = fcd.GetDictionaryMdcByChsCode("AMXL");
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal("阿莫西林胶囊", found.Rows[0]["Name"].ToString());
            Assert.Equal(0, fcd.GetDictionaryMdcByChsCode("QQQ").Rows.Count);
        }

        [Fact]
        public void PlanRow_AddedEditedDeleted()
        {
            TestDb.Fresh();
            InterPlanFCD fcd = new InterPlanFCD();
            // Type code 000000 has no type entry seeded, which is why the listing below shows it
            // as 未分类.
            InterPlan plan = new InterPlan { BarCode = "B1", Name = "板蓝根颗粒", ChsCode = "BLGKL", TypeCode = "000000", Count = 10, Price = 4.75f, InDate = DateTime.Today, Worker = "Admin" };
            Assert.Equal(1, fcd.InsertInterPlan(plan));
            // The plan row is identified by the pair of bar code and name, the same pair
            // DeleteInterPlan takes below.
            Assert.True(fcd.IsInterPlanExistName("B1", "板蓝根颗粒"));
            // Only the count changes, so the update must hit the same row and leave one row with
            // count 20.
            plan.Count = 20;
            Assert.Equal(1, fcd.UpdateInterPlan(plan));
            DataTable rows = fcd.GetInterPlan("000000");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(20, Convert.ToInt32(rows.Rows[0]["Count"]));
            Assert.Equal("未分类", rows.Rows[0]["Type"].ToString());
            Assert.Equal(1, fcd.DeleteInterPlan("B1", "板蓝根颗粒"));
            // The overload with no type code is used to confirm no plan row of any type remains.
            Assert.Equal(0, fcd.GetInterPlan().Rows.Count);
        }

        [Fact]
        public void HerbalPlanRow_AddedEditedFoundDeleted()
        {
            // Seeds supplier 000001 under MdsType Z, the code and name the herbal plan below
            // refers to.
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('Z','GY','000001','同仁堂','TRT');");
            InterPlanFCD fcd = new InterPlanFCD();
            InterChsPlanView plan = new InterChsPlanView { ChsMdcID = "Z1", Name = "当归", ChsCode = "DG", TypeCode = "000000", Price = 0.25f, SupplyFactory = "同仁堂", SupplyFactoryCode = "000001" };
            // 保存 inserts (Yes); on the saved row a count left at 0.000 is refused, another is an update (OK)
            float[] counts = { 1.5f, 0, 2.5f };
            DialogResult[] results = { DialogResult.Yes, DialogResult.None, DialogResult.OK };
            for (int i = 0; i < 3; i++)
            {
                // The same plan object is reused, so each pass opens the edit window on the same
                // ChsMdcID and name with only the count changed.
                plan.Count = counts[i];
                using (InterChsPlanEdit frm = new InterChsPlanEdit(plan))
                {
                    Call(frm, "btnSave_Click");
                    // On the refused zero count DialogResult stays None, while the first and third
                    // saves set Yes and OK.
                    Assert.Equal(results[i], frm.DialogResult);
                }
            }
            // Three saves leave one row, holding the last count 2.5; the comparison allows three
            // decimal places for the float column.
            DataTable rows = fcd.GetInterChsPlanBySF("000000", "000001");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(2.5, Convert.ToDouble(rows.Rows[0]["Count"]), 3);
            Assert.Equal("同仁堂", rows.Rows[0]["SupplyFactory"].ToString());
            // D finds the row as a prefix of DG. BySFNull finds nothing because the row has
            // supplier 000001.
            Assert.Equal(1, fcd.GetInterChsPlanByChsCode("D").Rows.Count);
            Assert.Equal(0, fcd.GetInterChsPlanBySFNull().Rows.Count);
            Assert.Equal(1, fcd.DeleteInterChsPlan("Z1", "当归"));
            Assert.Equal(0, fcd.GetInterChsPlan().Rows.Count);
        }

        [Fact]
        public void AutoPlan_ProposesOnlyMedicineBelowMinimum()
        {
            // LOW has 3 in stock, under its MinStorage of 10; HIGH has 30, above it. Both share
            // MaxStorage 50.
            TestDb.Fresh(
                "INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,MinStorage,MaxStorage,IsUnSell) VALUES('LOW','000000','低库存','DKC',10,50,0);" +
                "INSERT INTO MdcRoom(BarCode,TypeCode,Name,ChsCode,MinStorage,MaxStorage,IsUnSell) VALUES('HIGH','000000','高库存','GKC',10,50,0);" +
                "INSERT INTO MdcBatch(BarCode,InPrice,SupplyFactoryCode,InStorageDate,Count) VALUES('LOW',2.5,'','2024-01-02 00:00:00',3);" +
                "INSERT INTO MdcBatch(BarCode,InPrice,SupplyFactoryCode,InStorageDate,Count) VALUES('HIGH',2.5,'','2024-01-02 00:00:00',30);");
            using (AutoInterPlan frm = new AutoInterPlan("全部", MdcType.Medicine))
            {
                frm.Show();
                DataGridView grid = Field<DataGridView>(frm, "dgvPlan");
                Assert.Equal("采购数量", grid.Columns["InCount"].HeaderText);
                // Only LOW is proposed. Its InCount of 47 equals MaxStorage 50 minus the 3 in
                // stock.
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("LOW", grid.Rows[0].Cells["BarCode"].Value.ToString());
                Assert.Equal(47, Convert.ToInt32(grid.Rows[0].Cells["InCount"].Value));
                // Saving copies the proposal into InterPlan with the same bar code and count.
                Call(frm, "btnSave_Click");
            }
            DataTable plan = new InterPlanFCD().GetInterPlan();
            Assert.Equal(1, plan.Rows.Count);
            Assert.Equal("LOW", plan.Rows[0]["BarCode"].ToString());
            Assert.Equal(47, Convert.ToInt32(plan.Rows[0]["Count"]));
        }

        [Fact]
        public void SupplyOffer_SavedAndFound()
        {
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('X','GY','000001','医药公司','YYGS');");
            InterPlanFCD fcd = new InterPlanFCD();
            // No bar code is given; the offer is tied to supplier 000001 seeded above.
            SupplyMdc offer = new SupplyMdc { Name = "维生素C片", ChsCode = "WSSCP", Price = 3.2f, SupplyFactoryCode = "000001", LoginDate = DateTime.Today };
            Assert.Equal(1, fcd.InsertSupplyMdc(offer));
            // Reads the raw table through SQLHelper, so the float 3.2 must compare equal to the
            // SQL literal for the row to be found.
            Assert.Equal(1, SQLHelper.ExecuteDataTable("select ID from SupplyMdc where Price=3.2", null).Rows.Count);
            // GetSupplyMdc takes its filter as a where-clause string. SupplyFactory is expected to
            // come back as the name seeded for code 000001.
            DataTable found = fcd.GetSupplyMdc(" where SupplyFactoryCode='000001'");
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal("医药公司", found.Rows[0]["SupplyFactory"].ToString());
            Assert.Equal(0, fcd.GetSupplyMdc(" where SupplyFactoryCode='000002'").Rows.Count);
        }

        [Fact]
        public void SupplyEntries_InARowKeepTheirUnitAndForm()
        {
            // Supplier, unit and drug form each have a single entry with code 000001, so index 0
            // in the unit and form combos picks it.
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('X','GY','000001','医药公司','YYGS');INSERT INTO BaseInfo VALUES('X','DW','000001','盒','H');INSERT INTO BaseInfo VALUES('X','JX','000001','片剂','PJ');");
            using (SupplyMdcEdit frm = new SupplyMdcEdit(new SupplyMdcView { SupplyFactory = "医药公司", SupplyFactoryCode = "000001" }))
            {
                // With chkReAdd checked, the same window takes a second entry after the first
                // save.
                Field<CheckBox>(frm, "chkReAdd").Checked = true;
                foreach (string name in new[] { "阿司匹林", "布洛芬" })
                {
                    Field<TextBox>(frm, "txtName").Text = name;
                    Field<TextBox>(frm, "nebPrice").Text = "3.2";
                    // Unit and form are reselected on each pass; the count below needs both saved
                    // rows to carry code 000001 for each.
                    Field<ComboBox>(frm, "cboUnit").SelectedIndex = 0;
                    Field<ComboBox>(frm, "cboDrugForm").SelectedIndex = 0;
                    Call(frm, "btnSave_Click");
                }
            }
            Assert.Equal(2, new InterPlanFCD().GetSupplyMdc(" where UnitCode='000001' and DrugFormCode='000001'").Rows.Count);
        }

        [Fact]
        public void SupplyEntry_TypedPriceOfZeroRefused()
        {
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('X','GY','000001','医药公司','YYGS');");
            using (SupplyMdcEdit frm = new SupplyMdcEdit(new SupplyMdcView { Name = "阿司匹林", SupplyFactory = "医药公司", SupplyFactoryCode = "000001" }))
            {
                // A typed 0 is treated like an empty price. The save is refused with this error on
                // nebPrice, and the table stays empty.
                Field<TextBox>(frm, "nebPrice").Text = "0";
                Call(frm, "btnSave_Click");
                Assert.Equal("进价不能为空值！", Field<ErrorProvider>(frm, "error").GetError(Field<TextBox>(frm, "nebPrice")));
            }
            Assert.Equal(0, new InterPlanFCD().GetSupplyMdc("").Rows.Count);
        }

        [Fact]
        public void SupplyList_AddAndDeleteAllHeadersWork()
        {
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('X','GY','000001','医药公司','YYGS');");
            using (MdcSupplyFrm frm = new MdcSupplyFrm(true))
            {
                frm.Show();
                DataGridView grid = Field<DataGridView>(frm, "dgvSupplyMdc");
                // A header click as Mono raises it: ColumnHeaderMouseClick, no CellClick.
                Action<string> header = name => typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(grid.Columns[name].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                // The handler fills in and saves the SupplyMdcEdit that the Add header opens. It
                // sets the supplier combo's Text to the name and its Tag to the code 000001 by
                // hand.
                TestDb.Answering(f => f is SupplyMdcEdit, f =>
                {
                    Field<TextBox>(f, "txtName").Text = "阿司匹林";
                    Field<Control>(f, "cboSupplyFactory").Text = "医药公司";
                    Field<Control>(f, "cboSupplyFactory").Tag = "000001";
                    Field<TextBox>(f, "nebPrice").Text = "11.5";
                    Call(f, "btnSave_Click");
                }, () => header("Add"));
                // The new offer appears in the list without reopening the window.
                Assert.Equal(1, grid.Rows.Count);
                // The message box raised by the Delete header is answered OK, after which the
                // table must be empty.
                TestDb.Answering(TestDb.IsMessageBox, f => f.DialogResult = DialogResult.OK, () => header("Delete"));
            }
            Assert.Equal(0, new InterPlanFCD().GetSupplyMdc("").Rows.Count);
        }

        [Fact]
        public void SupplierDetails_SavedAndShownReadOnly()
        {
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('X','GY','000001','医药公司','YYGS');");
            // The last argument is true here, and the contact person is saved; the second window,
            // opened with false, shows it back read-only.
            using (frmSupplyFactoryInfo frm = new frmSupplyFactoryInfo("000001", "医药公司", true, true))
            {
                Field<TextBox>(frm, "txtContactPerson").Text = "张三";
                Call(frm, "btnSave_Click");
            }
            using (frmSupplyFactoryInfo frm = new frmSupplyFactoryInfo("000001", "医药公司", true, false))
            {
                Assert.Equal("张三", Field<TextBox>(frm, "txtContactPerson").Text);
                Assert.True(Field<TextBox>(frm, "txtContactPerson").ReadOnly);
            }
        }

        [Fact]
        public void PriceAnalysis_ListsOffersCheapestFirstAndTakesTheChosen()
        {
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('X','GY','000001','甲公司','JGS');INSERT INTO BaseInfo VALUES('X','GY','000002','乙公司','YGS');");
            InterPlanFCD fcd = new InterPlanFCD();
            // Two offers for the same name: 3.5 from 000001 and the cheaper 3.2 from 000002.
            fcd.InsertSupplyMdc(new SupplyMdc { Name = "阿司匹林", Price = 3.5f, SupplyFactoryCode = "000001", LoginDate = DateTime.Today });
            fcd.InsertSupplyMdc(new SupplyMdc { Name = "阿司匹林", Price = 3.2f, SupplyFactoryCode = "000002", LoginDate = DateTime.Today });
            InterPlanView plan = new InterPlanView { Name = "阿司匹林", Price = 4f };
            using (InPriceFrm frm = new InPriceFrm(plan))
            {
                frm.Show();
                DataGridView grid = Field<DataGridView>(frm, "dgvPrice");
                Assert.Equal("进价", grid.Columns["Price"].HeaderText);
                Assert.Equal(2, grid.Rows.Count);
                // With the list ordered cheapest first, OK takes the 3.2 offer. It returns
                // supplier 000002 and writes 3.2 back into the plan, replacing the price of 4.
                Call(frm, "btnOK_Click");
                Assert.Equal("000002", frm.SupplyFactoryBind.Code);
            }
            Assert.Equal(3.2f, plan.Price);
        }

        [Fact]
        public void HerbalSupplyOffer_SavedWithNextIdAndFound()
        {
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('Z','GY','000001','药材公司','YCGS');");
            InterPlanFCD fcd = new InterPlanFCD();
            // The two inserts give IDs 1 and 2, so the filter on id 2 must return the second
            // offer, 党参.
            fcd.InsertSupplyMdcChs(new SupplyMdcChs { Name = "黄芪", ChsCode = "HQ", Price = 0.3f, SupplyFactoryCode = "000001", LoginDate = DateTime.Today });
            fcd.InsertSupplyMdcChs(new SupplyMdcChs { Name = "党参", ChsCode = "DS", Price = 0.4f, SupplyFactoryCode = "000001", LoginDate = DateTime.Today });
            DataTable found = fcd.GetSupplyMdcChs(" where id='2'");
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal("党参", found.Rows[0]["Name"].ToString());
            Assert.Equal("药材公司", found.Rows[0]["SupplyFactory"].ToString());
        }

        [Fact]
        public void HerbalSupplyOffer_EditedAfterALookupIsUpdatedNotCopied()
        {
            // The dictionary row for 黄芪 with code HQ is what the lookup search below finds.
            TestDb.Fresh("INSERT INTO BaseInfo VALUES('Z','GY','000001','药材公司','YCGS');INSERT INTO DictionaryMdcChs VALUES(1,'黄芪','HQ','','','',0);");
            InterPlanFCD fcd = new InterPlanFCD();
            fcd.InsertSupplyMdcChs(new SupplyMdcChs { Name = "黄芪", ChsCode = "HQ", Price = 0.3f, SupplyFactoryCode = "000001", LoginDate = DateTime.Today });
            // The ID is read back from the inserted row so the edit window targets that offer.
            SupplyMdcChsView offer = new SupplyMdcChsView { ID = fcd.GetSupplyMdcChs("").Rows[0]["ID"].ToString(), Name = "黄芪", ChsCode = "HQ", Price = 0.3f, SupplyFactory = "药材公司", SupplyFactoryCode = "000001", LoginDate = DateTime.Today };
            // 编辑 an offer; a search in the lookup box (HQ, Enter) that finds a match, then 保存 at a new price.
            using (SupplyMdcChsEdit frm = new SupplyMdcChsEdit(offer))
            {
                frm.Show();
                Field<ComboBox>(frm, "cboChsCode").Text = "HQ";
                // Enter is raised by hand on the lookup combo, as a key press would.
                Call(frm, "cboChsCode_KeyDown", new KeyEventArgs(Keys.Enter));
                Field<TextBox>(frm, "nebPrice").Text = "0.35";
                Call(frm, "btnSave_Click");
            }
            DataTable offers = fcd.GetSupplyMdcChs("");
            // Still one row after the save, and its price is the new 0.35, so the save updated the
            // offer rather than adding another.
            Assert.Equal(1, offers.Rows.Count);
            Assert.Equal(0.35f, Convert.ToSingle(offers.Rows[0]["Price"]));
        }

        [Fact]
        public void PurchaseHistory_FindsBatchBetweenDatesOnly()
        {
            TestDb.Fresh(
                "INSERT INTO InStorageHistory(BarCode,TypeCode,Name,ChsCode,Price,Count,InDate,InStorageDate,InStorageID) VALUES('IN','000000','在期内','ZQN',1,5,'2024-03-10 00:00:00','2024-03-10 00:00:00','1');" +
                "INSERT INTO InStorageHistory(BarCode,TypeCode,Name,ChsCode,Price,Count,InDate,InStorageDate,InStorageID) VALUES('OUT','000000','在期外','ZQW',1,5,'2024-05-10 00:00:00','2024-05-10 00:00:00','2');");
            using (FindInPlanFrm frm = new FindInPlanFrm(true))
            {
                // The date filter only applies with its check box set. The March range includes
                // the 10 March batch and excludes the 10 May one.
                Field<CheckBox>(frm, "chkInPlanDate").Checked = true;
                Field<DateTimePicker>(frm, "dtpStart").Value = new DateTime(2024, 3, 1);
                Field<DateTimePicker>(frm, "dtpEnd").Value = new DateTime(2024, 3, 31);
                Call(frm, "btnFind_Click");
                DataGridView grid = Field<DataGridView>(frm, "dgvMdcInPlan");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("在期内", grid.Rows[0].Cells["Name"].Value.ToString());
            }
        }

        [Fact]
        public void PlanRow_DeletedFromTheListLeavesItAndTheOthersStay()
        {
            // Two plan rows that differ only in bar code and name.
            TestDb.Fresh(
                "INSERT INTO InterPlan(BarCode,TypeCode,Name,ChsCode,Price,Count,InDate,Worker) VALUES('P1','000000','计划一','JHY',1,5,'2026-12-01 00:00:00','Admin');" +
                "INSERT INTO InterPlan(BarCode,TypeCode,Name,ChsCode,Price,Count,InDate,Worker) VALUES('P2','000000','计划二','JHE',1,5,'2026-12-01 00:00:00','Admin');");
            // 采购 > 采购计划 as MainFrm opens it; 删除 from the list's menu on the first row, answered Yes.
            using (InterPlanFrm frm = new InterPlanFrm())
            {
                frm.Show();
                DataGridView grid = Field<DataGridView>(frm, "dgveInterPlan");
                Assert.Equal(2, grid.RowCount);
                // The first row is selected so the delete menu acts on it.
                grid.Rows[0].Selected = true;
                string gone = grid.Rows[0].Cells["BarCode"].Value.ToString();
                string kept = grid.Rows[1].Cells["BarCode"].Value.ToString();
                TestDb.Answering(TestDb.IsMessageBox, f => f.DialogResult = DialogResult.Yes, () => Call(frm, "munItemDelete_Click"));

                // The grid is reloaded without the deleted row, and the database keeps only the
                // other one.
                Assert.Equal(1, grid.RowCount);
                Assert.Equal(kept, grid.Rows[0].Cells["BarCode"].Value.ToString());
                DataTable left = new InterPlanFCD().GetInterPlan();
                Assert.Equal(1, left.Rows.Count);
                Assert.Equal(kept, left.Rows[0]["BarCode"].ToString());
                Assert.NotEqual(gone, kept);
            }
        }

        [Fact]
        public void PlanList_SupplierChosenOnOneTabDoesNotFilterTheOther()
        {
            // P1 has supplier 000001 and herbal row Z1 has 000002, so a supplier filter carried
            // across tabs would hide Z1.
            TestDb.Fresh(
                "INSERT INTO BaseInfo VALUES('X','GY','000001','医药公司','YYGS');INSERT INTO BaseInfo VALUES('Z','GY','000002','药材公司','YCGS');" +
                "INSERT INTO InterPlan(BarCode,TypeCode,Name,ChsCode,Price,Count,SupplyFactoryCode,InDate,Worker) VALUES('P1','000000','计划一','JHY',1,5,'000001','2026-12-01 00:00:00','Admin');" +
                "INSERT INTO InterChsPlan(ChsMdcID,TypeCode,Name,ChsCode,Price,Count,SupplyFactoryCode,InDate,Worker) VALUES('Z1','000000','当归','DG',0.25,2,'000002','2026-12-01 00:00:00','Admin');");
            // 医药公司 picked on the 药品 tab, then the 中药 tab opened.
            using (InterPlanFrm frm = new InterPlanFrm())
            {
                frm.Show();
                ComboBox supplier = Field<ComboBox>(frm, "cboSupplyFactory");
                // Index 1 filters the drug plan list; P1 still shows because its supplier matches.
                supplier.SelectedIndex = 1;
                Assert.Equal(1, Field<DataGridView>(frm, "dgveInterPlan").RowCount);
                TabControl tabs = Field<TabControl>(frm, "tbcMedicine");
                // The herbal row with supplier 000002 is still listed after switching tabs, so the
                // drug tab's choice was not applied there.
                tabs.SelectedTab = Field<TabPage>(frm, "tabChsMdcPage");
                Assert.Equal(1, Field<DataGridView>(frm, "dgveInterChsPlan").RowCount);
            }
        }
    }
}
