using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.Find;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// The wholesale front desk (011 SaleMedicine) through the facades it calls: SaleMedicineFCD
    /// and WholeSaleFCD, with DelayedPayFrm for a suspended sale.
    /// </summary>
    public class WholesaleTests
    {
        private const string Batch1 = "2026-01-05 00:00:00";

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

        private static readonly string[] Columns = { "Type", "ID", "BarCode", "Name", "LicenseTitle", "ProductionFactory", "Location",
            "BatchInfo", "EffectiveDate", "Standards", "DrugForm", "Unit", "PriceCode", "PriceName", "UnitCode", "BatchNumber", "MdcQuality",
            "InPrice", "OutPrice", "Count", "SellCount", "Discount", "PeopleDiscount", "FractionBase", "Fraction", "SUM", "Cost",
            "IsFraction", "IsDiscount", "InStorageDate" };

        /// <summary>A sale list with SaleMedicine.InitGrid's columns.</summary>
        private static DataGridView SaleGrid()
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            foreach (string name in Columns)
                grid.Columns.Add(name, name);
            return grid;
        }

        private static void AddLine(DataGridView grid, string barCode, float outPrice, int count)
        {
            int i = grid.Rows.Add();
            DataGridViewRow row = grid.Rows[i];
            row.Cells["BarCode"].Value = barCode;
            row.Cells["OutPrice"].Value = outPrice;
            row.Cells["InPrice"].Value = 2f;
            row.Cells["SellCount"].Value = count;
            row.Cells["Discount"].Value = 100;
            row.Cells["PeopleDiscount"].Value = 100;
            row.Cells["UnitCode"].Value = "01";
            row.Cells["PriceCode"].Value = "";
            row.Cells["InStorageDate"].Value = Batch1;
            row.Cells["SUM"].Value = outPrice * count;
            row.Cells["Cost"].Value = 2f * count;
        }

        private static int Stock(string barCode)
        {
            return Convert.ToInt32(SQLHelper.ExecuteDataTable(string.Format("select sum([Count]) from MdcBatch where BarCode='{0}'", barCode), null).Rows[0][0]);
        }

        /// <summary>Checks out a wholesale sale the way SaleMedicine.PayStart does, with cash.</summary>
        private static string CheckOut(DataGridView grid, float sum)
        {
            SaleMedicineFCD fcd = new SaleMedicineFCD();
            string id = fcd.GetNewMdcSaleID();
            Consumption cons = new Consumption();
            cons.ID = id; cons.Amount = (short)grid.Rows.Count; cons.Cost = 0; cons.PayDate = DateTime.Now.Date;
            cons.RealPay = sum; cons.Worker = "Admin"; cons.IsPrescribe = false;
            fcd.InsertConsumption(cons);
            fcd.SellOut(grid, id);
            fcd.SaveConsmPayWay(id, sum, "000001");
            return id;
        }

        [Fact]
        public void WholesaleSaleOfTwoLinesLowersBatchesAndRecordsTheSale()
        {
            TestDb.Fresh(Seed);
            WholeSaleFCD whole = new WholeSaleFCD();
            DataGridView grid = SaleGrid();
            AddLine(grid, "B1", 4.75f, 12);
            whole.Insert("B1", 4.75f, 12, 100);
            AddLine(grid, "B2", 3f, 2);
            whole.Insert("B2", 3f, 2, 100);
            Assert.Equal(2, whole.GetMdcSale().Rows.Count);

            string id = CheckOut(grid, 63f);

            Assert.Equal("SX" + DateTime.Now.ToString("yyyyMMdd") + "0001", id);
            Assert.Equal(4, Stock("B1"));
            Assert.Equal(6, Stock("B2"));
            // B1's 12 come out of both its batches (10 + 2), so the sale writes three Retail rows.
            Assert.Equal(3, SQLHelper.ExecuteDataTable("select * from Retail where ConsumptionID='" + id + "'", null).Rows.Count);
            DataTable pay = new SaleMedicineFCD().GetPayMdcSaleSum(DateTime.Now, "Admin");
            Assert.Equal(1, pay.Rows.Count);
            Assert.Equal(63f, Convert.ToSingle(pay.Rows[0]["PaySum"]));
            // The next sale of the day takes the next number.
            Assert.Equal("SX" + DateTime.Now.ToString("yyyyMMdd") + "0002", new SaleMedicineFCD().GetNewMdcSaleID());
        }

        [Fact]
        public void DiscountChangesTheBillSum()
        {
            TestDb.Fresh(Seed);
            new WholeSaleFCD().Insert("B1", 4.75f, 4, 100);
            new SaleMedicineFCD().UpdateMdcSale("B1", 4.75f, 4, 90);
            // The bill (ReportTemplate.MdcSaleReport) sums the pending lines this way.
            DataTable bill = SQLHelper.ExecuteDataTable("select sum(MdcSale.OutPrice * MdcSale.SellCount*MdcSale.Discount/100) from MdcSale", null);
            Assert.Equal(17.1, Convert.ToDouble(bill.Rows[0][0]), 3);
        }

        [Fact]
        public void SuspendedSaleIsStoredAndRecalled()
        {
            TestDb.Fresh(Seed);
            WholeSaleFCD whole = new WholeSaleFCD();
            DataGridView grid = SaleGrid();
            AddLine(grid, "B1", 4.75f, 3);
            whole.Insert("B1", 4.75f, 3, 100);

            // Suspend (SaleMedicine.mnuDekayPay_Click with rows): hold the lists, clear the sale.
            DelayedPayFrm.DelayPayList.Clear();
            DelayPay held = new DelayPay();
            CalmeVik.GBMMS.Common.Tool.CopyDataGrid(grid, held.DataMdc);
            new DelayedPayFrm(new DelayPay()).DelayPayAdd(held);
            whole.Delete();
            Assert.Equal(0, whole.GetMdcSale().Rows.Count);

            // Recall (no rows): take the held sale out and store its lines again.
            DelayedPayFrm frm = new DelayedPayFrm(new DelayPay());
            DelayPay back = frm.DelayPayOut(0);
            foreach (DataGridViewRow row in back.DataMdc.Rows)
                if (!row.IsNewRow)
                whole.Insert(row.Cells["BarCode"].Value.ToString(), Convert.ToSingle(row.Cells["OutPrice"].Value),
                    Convert.ToInt32(row.Cells["SellCount"].Value), Convert.ToInt32(row.Cells["Discount"].Value));
            Assert.Equal(0, DelayedPayFrm.DelayPayList.Count);
            DataTable lines = whole.GetMdcSale();
            Assert.Equal(1, lines.Rows.Count);
            Assert.Equal("B1", lines.Rows[0]["BarCode"].ToString());
            Assert.Equal(3, Convert.ToInt32(lines.Rows[0]["SellCount"]));
        }

        [Fact]
        public void WholesaleQueryFindsTheSale()
        {
            TestDb.Fresh(Seed);
            DataGridView grid = SaleGrid();
            AddLine(grid, "B2", 3f, 2);
            string id = CheckOut(grid, 6f);
            // SaleMedicine's 批发查询 on the Western tab: FindSaleFrm(true, ...) searches by date.
            FindSaleFrm frm = new FindSaleFrm(true, new MdcRoomPermission(true));
            TabControl tabs = (TabControl)Member(frm, "tbcFind");
            Assert.Equal("tbpMdc", tabs.SelectedTab.Name);
            ((CheckBox)Member(frm, "chkSellDate")).Checked = true;
            ((DateTimePicker)Member(frm, "dtpStart")).Value = DateTime.Now.Date;
            ((DateTimePicker)Member(frm, "dtpEnd")).Value = DateTime.Now.Date;
            frm.GetType().GetMethod("btnFind_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
            DataGridView found = (DataGridView)Member(frm, "dgvMdc");
            Assert.Equal(1, found.RowCount);
            Assert.Equal(id, found.Rows[0].Cells["ID"].Value.ToString());
        }

        private static object Member(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
