/*
 * Runs the statistical reports and the printed stock-in report against a freshly seeded database
 * and checks what they print. Each report test resets the database with TestDb.Fresh and sets the
 * date range on the report's parameter group box. It then shows the report and reads the rows back
 * through PrintedRows. PrintedRows points printing at a new temporary folder through an
 * environment variable and parses the single tab-separated file written there. The window test
 * reads the report tree from a private field by reflection. The other tests close every open form
 * in a finally block so no window outlives its test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.StatisticalReport;
using CalmeVik.GBMMS.StatisticalReport.Common;
using CalmeVik.GBMMS.Windows.Report;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// The statistical reports window (StatisticalReportFrm with the 023 reports) and the printed
    /// reports of ReportTemplate, on a fresh database with seeded sales and stock. A report's rows
    /// are read back from its printout.
    /// </summary>
    public class ReportTests
    {
        // Sales on 1 and 2 March inside the range, and on 28 February and 5 March outside it.
        private const string SalesSeed = @"
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0001',10,15,'2026-03-01 00:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0002',20,30,'2026-03-01 00:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0003',5,8,'2026-03-02 00:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0004',100,200,'2026-03-05 00:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0005',7,9,'2026-02-28 00:00:00',1,'Admin',0);
";

        // Two stored stock-in vouchers; the report is asked for the first.
        private const string StockSeed = @"
INSERT INTO InStorageHistory(BarCode,TypeCode,Name,ChsCode,Price,Count,UnitCode,LicenseTitle,Standards,BatchNumber,ProductionDate,EffectiveDate,InDate,ProductionFactoryCode,InStorageID,SupplyFactoryCode,Worker,DrugFormCode,Location,SupervisionCode,IDCode,InStorageDate,PriceState)
 VALUES('B1','01','阿莫西林','AMXL',2.5,10,'01','L1','10粒','N1','2025-12-01 00:00:00','2027-12-01 00:00:00','2026-01-05 00:00:00','01','RX0001','01','Admin','','','','','2026-01-05 00:00:00',0);
INSERT INTO InStorageHistory(BarCode,TypeCode,Name,ChsCode,Price,Count,UnitCode,LicenseTitle,Standards,BatchNumber,ProductionDate,EffectiveDate,InDate,ProductionFactoryCode,InStorageID,SupplyFactoryCode,Worker,DrugFormCode,Location,SupervisionCode,IDCode,InStorageDate,PriceState)
 VALUES('B2','02','板蓝根','BLG',1.5,4,'01','L2','10g','N2','2025-12-01 00:00:00','2027-12-01 00:00:00','2026-01-05 00:00:00','01','RX0001','01','Admin','','','','','2026-01-05 00:00:00',0);
INSERT INTO InStorageHistory(BarCode,TypeCode,Name,ChsCode,Price,Count,UnitCode,LicenseTitle,Standards,BatchNumber,ProductionDate,EffectiveDate,InDate,ProductionFactoryCode,InStorageID,SupplyFactoryCode,Worker,DrugFormCode,Location,SupervisionCode,IDCode,InStorageDate,PriceState)
 VALUES('B3','01','头孢','TB',9,1,'01','L3','6粒','N3','2025-12-01 00:00:00','2027-12-01 00:00:00','2026-02-05 00:00:00','01','RX0002','01','Admin','','','','','2026-02-05 00:00:00',0);
";

        /// <summary>Prints the report to a temp folder and returns its rows by column name.</summary>
        private static List<Dictionary<string, string>> PrintedRows(ReportDocument document, string firstColumn)
        {
            // A new GUID-named folder per call means the GetFiles call below sees only this
            // printout. The environment variable is process-wide, so it also redirects any later
            // print until another call replaces it.
            string dir = Path.Combine(Path.GetTempPath(), "gbmms-print-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GBMMS_REPORT_PRINT_DIR", dir);
            // One copy, uncollated, with start and end page 0, which the Crystal Reports API
            // treats as printing all pages.
            document.PrintToPrinter(1, false, 0, 0);
            // GetFiles throws if printing created no folder, and Single throws unless exactly one
            // file was written.
            string[] lines = File.ReadAllLines(Directory.GetFiles(dir).Single());
            // The header is the first line that starts with the given column name followed by a
            // tab. If none matches, FindIndex gives -1 and the indexing on the next line throws
            // IndexOutOfRangeException.
            int header = Array.FindIndex(lines, l => l.StartsWith(firstColumn + "\t"));
            string[] names = lines[header].Split('\t');
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            // Data rows run from just below the header to the first empty line or the end of the
            // file; anything printed after that blank line is ignored.
            foreach (string line in lines.Skip(header + 1).TakeWhile(l => l.Length > 0))
            {
                string[] cells = line.Split('\t');
                // Each cell is keyed by the header name at the same position. A row with fewer
                // cells than the header throws, and a repeated header name makes ToDictionary
                // throw.
                rows.Add(names.Select((n, i) => new { n, i }).ToDictionary(x => x.n, x => cells[x.i]));
            }
            return rows;
        }

        private static void CloseReportWindows()
        {
            // OpenForms is copied to an array first because closing a form removes it from the
            // live collection, which would break the enumeration.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Close();
        }

        /// <summary>
        /// Controls[name] returns null when the box has no child of that name, so a missing
        /// dtpStart or dtpEnd ends in a NullReferenceException at the Value assignment, not a cast
        /// error.
        /// </summary>
        private static void SetDates(GroupBox box, DateTime start, DateTime end)
        {
            ((DateTimePicker)box.Controls["dtpStart"]).Value = start;
            ((DateTimePicker)box.Controls["dtpEnd"]).Value = end;
        }

        [Fact]
        public void WindowFindsThe48ReportsInTheirCategories()
        {
            // RoleID and the two medicine flags are static and persist between tests in the
            // process, so they are set here rather than left to whatever ran before.
            TestDb.Fresh();
            UserLogin.RoleID = 0;
            SysDispositionFCD.Medicine = true;
            SysDispositionFCD.MedicineChinese = true;
            // The window loads the plug-in from ReportStatis beside the running program.
            string plugins = Path.Combine(Application.StartupPath, "ReportStatis");
            // made records whether this test created the folder, so the finally block deletes only
            // a folder it made and leaves an existing one alone.
            bool made = !Directory.Exists(plugins);
            Directory.CreateDirectory(plugins);
            string plugin = Path.Combine(plugins, "CalmeVik.GBMMS.StatisticalReport.dll");
            // The plugin is copied only when absent, so a copy already beside the program is used
            // as it is.
            if (!File.Exists(plugin))
                File.Copy(Path.Combine(TestDb.Root, "bin/ReportStatis/CalmeVik.GBMMS.StatisticalReport.dll"), plugin);
            try
            {
                using (StatisticalReportFrm frm = new StatisticalReportFrm())
                {
                    // tvwReport is private and read by reflection. If no field has that name,
                    // GetField returns null and GetValue throws NullReferenceException.
                    TreeView tree = (TreeView)typeof(StatisticalReportFrm).GetField("tvwReport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                    // Top-level node texts become the keys, so two categories with the same text
                    // would make ToDictionary throw. Each value lists the child report names in
                    // tree order.
                    Dictionary<string, List<string>> found = tree.Nodes.Cast<TreeNode>()
                        .ToDictionary(n => n.Text, n => n.Nodes.Cast<TreeNode>().Select(c => c.Text).ToList());
                    // Array equality is ordered, so this also checks the sequence in which the
                    // five categories appear.
                    Assert.Equal(new[] { "统计", "药品", "中药", "药品GSP报表", "中药GSP报表" }, found.Keys.ToArray());
                    Assert.Equal(48, found.Values.Sum(l => l.Count));
                    // Per-category counts follow the key order above: 5 + 17 + 14 + 7 + 5 = 48.
                    Assert.Equal(new[] { 5, 17, 14, 7, 5 }, found.Values.Select(l => l.Count).ToArray());
                    Assert.Contains("销售统计日报表", found["统计"]);
                    Assert.Contains("药品盘点盈亏报表", found["药品"]);
                    Assert.Contains("中药分类销售报表", found["中药"]);
                    Assert.Contains("药品入库验收记录", found["药品GSP报表"]);
                    Assert.Contains("中药入库验收记录", found["中药GSP报表"]);
                }
            }
            finally
            {
                if (made)
                    Directory.Delete(plugins, true);
            }
        }

        [Fact]
        public void DaySellReportSumsOnlyTheSalesOfTheChosenDates()
        {
            // Of the five seeded sales, only X0001, X0002 and X0003 fall on 1 or 2 March.
            TestDb.Fresh(SalesSeed);
            // OutStorageSellReport is static, so it is set explicitly rather than inherited from
            // an earlier test.
            SysDispositionFCD.OutStorageSellReport = false;
            DaySellReport report = new DaySellReport();
            report.Completed += delegate { };
            SetDates(report.ParametControl, new DateTime(2026, 3, 1), new DateTime(2026, 3, 2));
            try
            {
                report.Show();
                // Day is the first column of the report's header line.
                List<Dictionary<string, string>> rows = PrintedRows(report.CurReportDocument, "Day");
                Assert.Equal(2, rows.Count);
                Assert.Equal(new DateTime(2026, 3, 1), DateTime.Parse(rows[0]["Day"]));
                // 1 March combines X0001 and X0002: cost 10 + 20 = 30, paid 15 + 30 = 45, and
                // income 45 - 30 = 15.
                Assert.Equal(new[] { 30.0, 45.0, 15.0 }, new[] { "DayCost", "RealPay", "InCome" }.Select(c => double.Parse(rows[0][c])).ToArray());
                // 2 March is X0003 alone: cost 5, paid 8, income 8 - 5 = 3. The 28 February and 5
                // March sales add to neither row.
                Assert.Equal(new[] { 5.0, 8.0, 3.0 }, new[] { "DayCost", "RealPay", "InCome" }.Select(c => double.Parse(rows[1][c])).ToArray());
            }
            finally
            {
                CloseReportWindows();
            }
        }

        [Fact]
        public void MonthSellReportKeepsTheSameMonthOfTwoYearsApart()
        {
            TestDb.Fresh(@"
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0001',10,15,'2025-03-10 00:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0002',20,30,'2026-03-10 00:00:00',1,'Admin',0);
");
            SysDispositionFCD.OutStorageSellReport = false;
            MonthSellReport report = new MonthSellReport();
            report.Completed += delegate { };
            // The range covers March 2025 through March 2026, so both sales fall inside it.
            SetDates(report.ParametControl, new DateTime(2025, 3, 1), new DateTime(2026, 3, 31));
            try
            {
                report.Show();
                List<Dictionary<string, string>> rows = PrintedRows(report.CurReportDocument, "Month");
                // Two rows, 15 and then 30, show that March 2025 and March 2026 stay separate
                // rather than merging into a single March of 45.
                Assert.Equal(new[] { 15.0, 30.0 }, rows.Select(r => double.Parse(r["RealPay"])).ToArray());
            }
            finally
            {
                CloseReportWindows();
            }
        }

        [Fact]
        public void MonthConsumptionPersonsReportCountsEachMonthOfItsYear()
        {
            TestDb.Fresh(@"
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0001',10,15,'2025-03-10 00:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0002',20,30,'2026-03-10 00:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0003',5,8,'2026-03-11 00:00:00',1,'Admin',0);
");
            MdcMonthConsumptionPersonsReport report = new MdcMonthConsumptionPersonsReport();
            report.Completed += delegate { };
            // Across this range there is one sale in March 2025 and two in March 2026.
            SetDates(report.ParametControl, new DateTime(2025, 3, 1), new DateTime(2026, 3, 31));
            try
            {
                report.Show();
                List<Dictionary<string, string>> rows = PrintedRows(report.CurReportDocument, "PersonTimes");
                // The counts are compared as printed text: one for March 2025 and two (X0002 and
                // X0003) for March 2026.
                Assert.Equal(new[] { "1", "2" }, rows.Select(r => r["PersonTimes"]).ToArray());
            }
            finally
            {
                CloseReportWindows();
            }
        }

        [Fact]
        public void InStorageReportPrintsTheLinesOfItsVoucher()
        {
            TestDb.Fresh(StockSeed);
            // ReportTemplate.Completed is static, so the handler is kept in a variable and removed
            // in finally; otherwise it would stay attached for later tests.
            ReportTemplate.CompleteHandler progress = delegate { };
            ReportTemplate.Completed += progress;
            try
            {
                MdcInVouchersView voucher = new MdcInVouchersView();
                // RX0001 is the InStorageID of B1 and B2. B3 belongs to RX0002 and must not be
                // printed.
                voucher.ID = "RX0001";
                voucher.VoucherNo = "NO1";
                voucher.IsIn = true;
                ReportTemplate.InStorageReport(GBMMS_PaperSize.A5XZ, voucher);
                // The document is read from the static viewer that InStorageReport fills.
                ReportDocument document = (ReportDocument)ReportTemplate.CurReportViewer.ReportSource;
                Assert.Equal("NO1", document.ParameterFields["VoucherNo"].CurrentValues[0].Value);
                List<Dictionary<string, string>> rows = PrintedRows(document, "Type");
                // InSum is price times count: B1 is 2.5 × 10 = 25 and B2 is 1.5 × 4 = 6.
                // double.Parse drops printed trailing zeros, and sorting makes the print order
                // irrelevant.
                Assert.Equal(new[] { "B1/25", "B2/6" }, rows.Select(r => r["BarCode"] + "/" + double.Parse(r["InSum"])).OrderBy(x => x).ToArray());
            }
            finally
            {
                CloseReportWindows();
                ReportTemplate.Completed -= progress;
            }
        }

        [Fact]
        public void InStorageRecordListsTheStockInsOfTheChosenDates()
        {
            // The vouchers are dated 5 January (RX0001) and 5 February (RX0002), matching the
            // stock rows that carry those ids.
            TestDb.Fresh(StockSeed + @"
INSERT INTO MdcInVouchers(ID,VoucherNo,InWorker,VoucherDate,IsIn) VALUES('RX0001','NO1','Admin','2026-01-05 00:00:00',1);
INSERT INTO MdcInVouchers(ID,VoucherNo,InWorker,VoucherDate,IsIn) VALUES('RX0002','NO2','Admin','2026-02-05 00:00:00',1);
");
            InStorageReport report = new InStorageReport();
            report.Completed += delegate { };
            // Only January is asked for, so RX0001's voucher falls inside the range and RX0002's
            // does not.
            SetDates(report.ParametControl, new DateTime(2026, 1, 1), new DateTime(2026, 1, 31));
            try
            {
                report.Show();
                List<Dictionary<string, string>> rows = PrintedRows(report.CurReportDocument, "Type");
                // B1 and B2 come from the January voucher, and B3 from the February one is left
                // out.
                Assert.Equal(new[] { "B1", "B2" }, rows.Select(r => r["BarCode"]).OrderBy(x => x).ToArray());
            }
            finally
            {
                CloseReportWindows();
            }
        }
    }
}
