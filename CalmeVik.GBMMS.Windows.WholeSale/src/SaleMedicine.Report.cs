/*
 * Prints, previews and exports the two wholesale sale grids: the Western medicine tab and the
 * Chinese medicine tab. It also applies discounts to their rows and drives the member and
 * code-search drop-downs on the sale form. The report handlers first fill the shared billData
 * field from application settings, then branch on the selected tab. When the IsUserReport setting
 * is on, they build a ticket object for a FastReport user template; otherwise they pass billData
 * to ReportTemplate. The discount and member handlers change grid cells or member state through
 * sellMedicineFCD, ClearMember and ShowMember, then recompute totals. Most handlers catch any
 * exception and show only its message in an error dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Windows;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Member;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.WholeSale.Properties;
using CalmeVik.CSharp.Ctrl;
using FastReport;
using System.IO;
using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.Report;
namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SaleMedicine : Form
    {
        /// <summary>
        /// Renders one Chinese medicine ticket through the user-chosen FastReport template, either
        /// straight to the printer (isPrint true) or to an on-screen preview (isPrint false). The
        /// template path is the application startup folder, then REPORT_DIR_CHS, then the
        /// MdcChsUserReport setting, joined by plain string concatenation. So the directory
        /// constant must carry its own separators.
        /// </summary>
        private void PrintUserReport(ChineseMedicineTicket medicineTicket, bool isPrint)
        {
            string reportDir = REPORT_DIR_CHS;
            string reportFile = Application.StartupPath + reportDir + Settings.Default.MdcChsUserReport;

            // A missing template is reported to the user and nothing is rendered. Nothing is
            // thrown, so callers carry on as if the call had finished.
            if (!File.Exists(reportFile))
            {
                MessageBox.Show("中药票据模版文件已不存在，请重新选择。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FastReport.Report report = new FastReport.Report();
            FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;
            // FastReport binds an enumerable data source, so the single ticket is wrapped in a
            // one-item list. The template must refer to the source by the registered name
            // "ChineseMedicineTicket".
            List<ChineseMedicineTicket> tickets = new List<ChineseMedicineTicket>();
            tickets.Add(medicineTicket);
            report.RegisterData(tickets, "ChineseMedicineTicket");
            report.Load(reportFile);
            // Turning off the print dialog makes Print send the job at once, to the printer chosen
            // below.
            report.PrintSettings.ShowDialog = false;
            // A double pass lets the template use totals known only after a first layout pass,
            // such as the total page count.
            report.DoublePass = true;
            // The setting value "默认打印机" keeps whatever printer the report would use by default.
            // Any other value is taken as a printer name.
            if (SysDispositionFCD.BillReportPrinter != "默认打印机")
            {
                report.PrintSettings.Printer = SysDispositionFCD.BillReportPrinter;
            }
            if (isPrint)
            {
                report.Print();
            }
            else
            {
                report.Show();
            }
            // The report is disposed after Print or Show returns. Each call therefore builds and
            // releases its own report instance.
            report.Dispose();
        }

        /// <summary>
        /// Adds up the SellCount cell of every row in the given Chinese medicine grid, as a float,
        /// because these counts may be fractional. For example, rows of 1.5, 2 and 0.5 give 4. A
        /// null cell converts to 0. Text that is not numeric throws FormatException. An empty grid
        /// returns 0.
        /// </summary>
        private float GetChsSumCount(DataGridView dgvChs)
        {
            float sumCount = 0f;
            foreach (DataGridViewRow row in dgvChs.Rows)
            {
                sumCount += Convert.ToSingle(row.Cells["SellCount"].Value);
            }
            return sumCount;
        }

        /// <summary>
        /// 打印药品或中药报表
        /// </summary>
        /// <param name="id">消费记录流水号</param>
        /// <param name="isMdc">是否药品</param>
        public static void SaleReport(string id, bool isMdc)
        {
            // A fresh BillData is built on each call, so nothing from the form's shared billData
            // field carries over into this path.
            BillData billData = new BillData();
            try
            {
                // A checker name is printed only when the FaxdChecker setting is on and the
                // configured name is not "无". In every other case the checker field is blank.
                if (Settings.Default.FaxdChecker)
                {
                    if (Settings.Default.Checker.Equals("无"))
                        billData.Checker = "";
                    else
                        billData.Checker = Settings.Default.Checker;
                }
                else
                {
                    billData.Checker = "";
                }
                billData.Foot = Settings.Default.BillFoot;
                billData.Head = Settings.Default.BillHead;
                billData.End = Settings.Default.BillEnd;
                billData.Title = Settings.Default.BillTitle;
                // With FaxdWorker on, the worker name comes from settings; otherwise it is the
                // name of the user who logged in.
                if (Settings.Default.FaxdWorker)
                {
                    billData.Worker = Settings.Default.Worker;
                }
                else
                {
                    billData.Worker = UserLogin.UserName;
                }
                // isMdc picks between the Western medicine ticket and the Chinese medicine ticket.
                // IsUserReport then picks between a user template and the built-in ReportTemplate
                // layout.
                if (isMdc)
                {
                    if (Settings.Default.IsUserReport)
                    {
                        // The ticket is rebuilt from the consumption record id, not read from the
                        // form's grids.
                        MedicineTicket medicineTicket = SaleMedicine.ToUIMedicineTicket(id); ;
                        PrintUserReport(medicineTicket);
                    }
                    else
                    {
                        // On this path only the consumption id is added to the bill header. Drug
                        // name, sum and the large-money text are left unset here, unlike the
                        // button handlers, which take them from form controls.
                        billData.ConsumptionID = id;
                        ReportTemplate.MdcSaleReport(Settings.Default.BillPaperSize, billData, Settings.Default.PaperSizeRawKind);
                    }
                }
                else
                {
                    if (Settings.Default.IsUserReport)
                    {
                        ChineseMedicineTicket medicineTicket = SaleMedicine.ToUIChineseMedicineTicket(id);
                        PrintUserReport(medicineTicket);
                    }
                    else
                    {
                        billData.ConsumptionID = id;
                        ReportTemplate.MdcChsSaleReport(Settings.Default.BillPaperSize, billData, Settings.Default.PaperSizeRawKind);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one during ticket lookup or rendering, ends with the
                // exception message in a dialog. Nothing is rethrown to the caller.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Previews the sale on the active tab without printing. It refreshes the shared billData
        /// header from settings on every click. Values written to billData by earlier clicks, such
        /// as the Maker set by the print button, remain in the object.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (Settings.Default.FaxdChecker)
                {
                    if (Settings.Default.Checker.Equals("无"))
                        billData.Checker = "";
                    else
                        billData.Checker = Settings.Default.Checker;
                }
                else
                {
                    billData.Checker = "";
                }
                billData.Foot = Settings.Default.BillFoot;
                billData.Head = Settings.Default.BillHead;
                billData.End = Settings.Default.BillEnd;
                billData.Title = Settings.Default.BillTitle;
                if (Settings.Default.FaxdWorker)
                {
                    billData.Worker = Settings.Default.Worker;
                }
                else
                {
                    billData.Worker = UserLogin.UserName;
                }

                // The tab name "tabMdcPage" marks the Western medicine page. Any other selected
                // tab is treated as the Chinese medicine page.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // A seller shown as "无" is stored as an empty Sender, so the bill prints no
                    // seller name.
                    if (!cboSeller.Text.Equals("无"))
                        billData.Sender = cboSeller.Text;
                    else
                        billData.Sender = "";

                    // An empty Western medicine grid ends the preview silently, with no message,
                    // unlike the print button.
                    if (dgvSellList.RowCount < 1)
                    {
                        return;
                    }

                    if (Settings.Default.IsUserReport)
                    {
                        // The user-template path reads its data from the ticket that
                        // ToUIMedicineTicket builds from the form. The billData fields filled
                        // above are not passed to it.
                        MedicineTicket medicineTicket = this.ToUIMedicineTicket();
                        this.PrintUserReport(medicineTicket, false);
                    }
                    else
                    {
                        billData.DrugName = cboDrugName.Text;
                        billData.ConsumptionID = lblConsumptionID.Text;
                        // The total is taken unrounded from nebAllSum. GetLargeMoney then derives
                        // the written-out amount from that same double, so the figure and the
                        // words always agree.
                        billData.Sum = Convert.ToDouble(nebAllSum.Value);
                        billData.LargeSum = Tool.GetLargeMoney(billData.Sum);

                        // Passing false asks ReportTemplate for a preview; the print button passes
                        // true to the same call.
                        ReportTemplate.MdcSaleReport(Settings.Default.BillPaperSize, billData, false, Settings.Default.PaperSizeRawKind);
                    }
                }
                else
                {
                    if (!cboChsSeller.Text.Equals("无"))
                        billData.Sender = cboChsSeller.Text;
                    else
                        billData.Sender = "";

                    if (dgvSellChsList.RowCount < 1)
                    {
                        return;
                    }

                    if (Settings.Default.IsUserReport)
                    {
                        ChineseMedicineTicket medicineTicket = this.ToUIChineseMedicineTicket();
                        this.PrintUserReport(medicineTicket, false);
                    }
                    else
                    {

                        billData.DrugName = cboChsDrugName.Text;
                        billData.ConsumptionID = lblChsConsumptionID.Text;
                        // The Chinese medicine total is rounded to two decimals before the
                        // written-out amount is derived. For example, 12.3456 becomes 12.35, and
                        // that rounded value feeds both Sum and LargeSum.
                        billData.Sum = Math.Round(Convert.ToDouble(nebChsAllSum.Value), 2);
                        billData.LargeSum = Tool.GetLargeMoney(billData.Sum);

                        // As on the Western branch, false selects preview rather than printing.
                        ReportTemplate.MdcChsSaleReport(Settings.Default.BillPaperSize, billData, false, Settings.Default.PaperSizeRawKind);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reuses the sell-cancel menu handler. Null sender and arguments are passed because that
        /// handler is called directly, not raised by a control.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                mnuSellCancel_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints the sale on the active tab. It follows the same steps as the preview handler, but
        /// it also sets Maker and warns when there is nothing to print.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (Settings.Default.FaxdChecker)
                {
                    if (Settings.Default.Checker.Equals("无"))
                        billData.Checker = "";
                    else
                        billData.Checker = Settings.Default.Checker;
                }
                else
                {
                    billData.Checker = "";
                }
                billData.Foot = Settings.Default.BillFoot;
                billData.Head = Settings.Default.BillHead;
                // Maker is set only on this print path, and only in the shared billData. It stays
                // there for later previews in the same form.
                billData.Maker = Settings.Default.Maker;
                billData.End = Settings.Default.BillEnd;
                billData.Title = Settings.Default.BillTitle;
                if (Settings.Default.FaxdWorker)
                {
                    billData.Worker = Settings.Default.Worker;
                }
                else
                {
                    billData.Worker = UserLogin.UserName;
                }
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // An empty grid shows a warning and returns before any report is built.
                    if (dgvSellList.RowCount < 1)
                    {
                        MessageBox.Show("没有需要打印的药品记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (Settings.Default.IsUserReport)
                    {
                        // The user-template path sends the ticket straight to the printer, because
                        // true is passed to PrintUserReport.
                        MedicineTicket medicineTicket = this.ToUIMedicineTicket();
                        this.PrintUserReport(medicineTicket, true);
                    }
                    else
                    {
                        // On this branch the seller is resolved only when the built-in template is
                        // used. The user template takes its data from the ticket instead.
                        if (!cboSeller.Text.Equals("无"))
                            billData.Sender = cboSeller.Text;
                        else
                            billData.Sender = "";
                        billData.DrugName = cboDrugName.Text;
                        billData.ConsumptionID = lblConsumptionID.Text;
                        billData.Sum = Convert.ToDouble(nebAllSum.Value);
                        billData.LargeSum = Tool.GetLargeMoney(billData.Sum);
                        // true tells ReportTemplate to print rather than preview.
                        ReportTemplate.MdcSaleReport(Settings.Default.BillPaperSize, billData, true, Settings.Default.PaperSizeRawKind);
                    }
                }
                else
                {
                    if (dgvSellChsList.RowCount < 1)
                    {
                        // The Chinese medicine tab gets its own warning when it has no rows.
                        MessageBox.Show("没有需要打印的中药记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (Settings.Default.IsUserReport)
                    {
                        ChineseMedicineTicket medicineTicket = this.ToUIChineseMedicineTicket();
                        this.PrintUserReport(medicineTicket, true);
                    }
                    else
                    {
                        if (!cboChsSeller.Text.Equals("无"))
                        {
                            billData.Sender = cboChsSeller.Text;
                        }
                        else
                        {
                            billData.Sender = "";
                        }
                        billData.DrugName = cboChsDrugName.Text;
                        billData.ConsumptionID = lblChsConsumptionID.Text;
                        // The same two-decimal rounding as in the preview handler is used, so a
                        // printed total matches the previewed one.
                        billData.Sum = Math.Round(Convert.ToDouble(nebChsAllSum.Value), 2);
                        billData.LargeSum = Tool.GetLargeMoney(billData.Sum);
                        ReportTemplate.MdcChsSaleReport(Settings.Default.BillPaperSize, billData, true, Settings.Default.PaperSizeRawKind);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the grid on the active tab to Excel. The file name is a fixed prefix for the tab
        /// plus the current consumption id, so an empty id leaves only the prefix and the
        /// underscore.
        /// </summary>
        private void btnToExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    dgvSellList.ToExcel(string.Format("药品批发_{0}", lblConsumptionID.Text), this);
                }
                else
                {
                    dgvSellChsList.ToExcel(string.Format("中药批发_{0}", lblChsConsumptionID.Text), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the discount dialog and applies the chosen discount to one row or to a whole grid.
        /// It writes each change both to the grid and, through sellMedicineFCD, to the sale, then
        /// recomputes the totals.
        /// </summary>
        private void mnu_Discount_Click(object sender, EventArgs e)
        {
            try
            {
                // When SysDispositionFCD.IsPayDiscount is set, the menu does nothing at all.
                if (SysDispositionFCD.IsPayDiscount) return;

                SellDiscountFrm sellDiscountFrm = null;
                // The dialog starts from the selected row's current Discount, or from 0 when no
                // row is selected.
                int selectedValue = 0;

                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    if (dgvSellList.SelectedRows.Count > 0)
                    {
                        selectedValue = Convert.ToInt32(dgvSellList.SelectedRows[0].Cells["Discount"].Value);
                    }
                    // The first dialog argument tells it which tab opened it. The dialog's IsMdc
                    // is read back later to decide which grid is recomputed.
                    sellDiscountFrm = new SellDiscountFrm(true, selectedValue);
                }
                else
                {
                    if (dgvSellChsList.SelectedRows.Count > 0)
                    {
                        selectedValue = Convert.ToInt32(dgvSellChsList.SelectedRows[0].Cells["Discount"].Value);
                    }
                    sellDiscountFrm = new SellDiscountFrm(false, selectedValue);
                }
                if (sellDiscountFrm.ShowDialog() == DialogResult.OK)
                {
                    // barcode, outPrice and sellCount (chsSellCount for Chinese medicine rows, whose
                    // counts may be fractional) are reused for each row sent to the facade.
                    string barcode = "";
                    float outPrice = 0f;
                    int sellCount = 0;
                    float chsSellCount = 0f;

                    // DiscountType 0 changes only the selected row, on the tab reported by IsMdc.
                    // Type 1 changes every row of the Western medicine grid, and type 2 every row
                    // of the Chinese medicine grid. Any other value changes nothing but still
                    // leads to a recompute.
                    switch (sellDiscountFrm.DiscountType)
                    {
                        case 0:
                            if (sellDiscountFrm.IsMdc)
                            {
                                if (dgvSellList.SelectedRows.Count > 0)
                                {
                                    // Discount and PeopleDiscount are always given the same value,
                                    // so the two columns stay equal after this menu.
                                    dgvSellList.SelectedRows[0].Cells["Discount"].Value = sellDiscountFrm.DiscountValue;
                                    dgvSellList.SelectedRows[0].Cells["PeopleDiscount"].Value = sellDiscountFrm.DiscountValue;
                                    // Western medicine rows are keyed by BarCode and carry
                                    // whole-number counts. SellCount must therefore parse as an
                                    // integer, or Convert.ToInt32 throws.
                                    barcode = dgvSellList.SelectedRows[0].Cells["BarCode"].Value.ToString();
                                    outPrice = Convert.ToSingle(dgvSellList.SelectedRows[0].Cells["OutPrice"].Value.ToString());
                                    sellCount = Convert.ToInt32(dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString());
                                    sellMedicineFCD.UpdateMdcSale(barcode, outPrice, sellCount, sellDiscountFrm.DiscountValue);
                                }
                            }
                            else
                            {
                                if (dgvSellChsList.SelectedRows.Count > 0)
                                {
                                    dgvSellChsList.SelectedRows[0].Cells["Discount"].Value = sellDiscountFrm.DiscountValue;
                                    dgvSellChsList.SelectedRows[0].Cells["PeopleDiscount"].Value = sellDiscountFrm.DiscountValue;
                                    // Chinese medicine rows are keyed by ChsMdcID, and their
                                    // counts are parsed as floats.
                                    barcode = dgvSellChsList.SelectedRows[0].Cells["ChsMdcID"].Value.ToString();
                                    outPrice = Convert.ToSingle(dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value.ToString());
                                    chsSellCount = Convert.ToSingle(dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString());
                                    sellMedicineFCD.UpdateMdcChsSale(barcode, outPrice, chsSellCount, sellDiscountFrm.DiscountValue);
                                }
                            }
                            break;
                        case 1:
                            {
                                // Each row is updated in the grid first and then sent to the
                                // facade. If a conversion throws partway through, the rows already
                                // handled keep the new discount.
                                foreach (DataGridViewRow row in dgvSellList.Rows)
                                {
                                    row.Cells["Discount"].Value = sellDiscountFrm.DiscountValue;
                                    row.Cells["PeopleDiscount"].Value = sellDiscountFrm.DiscountValue;
                                    barcode = row.Cells["BarCode"].Value.ToString();
                                    outPrice = Convert.ToSingle(row.Cells["OutPrice"].Value.ToString());
                                    sellCount = Convert.ToInt32(row.Cells["SellCount"].Value.ToString());
                                    sellMedicineFCD.UpdateMdcSale(barcode, outPrice, sellCount, sellDiscountFrm.DiscountValue);
                                }
                            }
                            break;
                        case 2:
                            {
                                foreach (DataGridViewRow row in dgvSellChsList.Rows)
                                {
                                    row.Cells["Discount"].Value = sellDiscountFrm.DiscountValue;
                                    row.Cells["PeopleDiscount"].Value = sellDiscountFrm.DiscountValue;
                                    barcode = row.Cells["ChsMdcID"].Value.ToString();
                                    outPrice = Convert.ToSingle(row.Cells["OutPrice"].Value.ToString());
                                    chsSellCount = Convert.ToSingle(row.Cells["SellCount"].Value.ToString());
                                    sellMedicineFCD.UpdateMdcChsSale(barcode, outPrice, chsSellCount, sellDiscountFrm.DiscountValue);
                                }
                            }
                            break;
                    }

                    // Only the tab named by IsMdc is recomputed after the changes.
                    if (sellDiscountFrm.IsMdc)
                    {
                        ReCompute();
                    }
                    else
                    {
                        ReChsCompute();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region 会员打印事件
        /// <summary>
        /// Phone lookup is possible only while its radio button is checked. Unchecking it disables
        /// the box and clears any typed number.
        /// </summary>
        private void rdoPhone_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPhone.Checked)
            {
                txtPhone.Enabled = true;
                txtPhone.Focus();
            }
            else
            {
                txtPhone.Enabled = false;
                txtPhone.Text = "";
            }
        }

        /// <summary>
        /// Up and Down move the search mode to the identity-card and ID radio buttons. Enter looks
        /// up a member by the trimmed phone number.
        /// </summary>
        private void txtPhone_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    rdbIdentityCard.Checked = true;
                }
                if (e.KeyCode == Keys.Down)
                {
                    rdbID.Checked = true;
                }
                if (e.KeyCode == Keys.Enter)
                {
                    // The current member is cleared before the lookup, so a failed search leaves
                    // no earlier member on screen.
                    ClearMember();
                    DataTable dt = sellMedicineFCD.GetMemberCardByPhone(txtPhone.Text.Trim());
                    if (dt.Rows.Count > 0)
                    {
                        ShowMember(dt);
                    }
                    else
                    {
                        MessageBox.Show("未找到该会员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clearing the identity box ends member mode and recomputes both tabs, so totals are
        /// worked out again without member status.
        /// </summary>
        private void txtIdentity_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtIdentity.Text))
            {
                IsMember = false;
                ReChsCompute();
                ReCompute();
            }
        }

        /// <summary>
        /// Enter runs a member search on the typed text and fills the drop-down with Bind items,
        /// showing Name and keyed by No. Down moves focus into that list.
        /// </summary>
        private void txtDrugName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (string.IsNullOrEmpty(txtDrugName.Text))
                    {
                        return;
                    }

                    cboMemberDrugName.Items.Clear();
                    cboMemberDrugName.Items.AddRange(sellMedicineFCD.GetMemberCardByDrugName(txtDrugName.Text));
                    cboMemberDrugName.ValueMember = "No";
                    cboMemberDrugName.DisplayMember = "Name";
                    // Clearing the selection leaves no item chosen, so the SelectedIndexChanged
                    // handler finds no Bind and does no lookup.
                    cboMemberDrugName.SelectedItem = null;

                    if (cboMemberDrugName.Items.Count == 0)
                    {
                        cboMemberDrugName.Items.Clear();
                        // When nothing matches, ITEM_DEFAULT_NAME is the only entry. It is not
                        // treated as a Bind by the selection handlers.
                        cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                    }
                    else
                    {
                        cboMemberDrugName.DropDownHeight = 120;
                        cboMemberDrugName.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down && !string.IsNullOrEmpty(txtDrugName.Text))
                {
                    // The list is opened before index 0 is selected. The selection handler skips
                    // its lookup while the list is dropped, so arrowing in does not load a member
                    // at once.
                    if (!cboMemberDrugName.DroppedDown) cboMemberDrugName.DroppedDown = true;
                    if (cboMemberDrugName.Items.Count > 0) cboMemberDrugName.SelectedIndex = 0;
                    cboMemberDrugName.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter on a Bind item loads that member by its Code and then resets the search controls.
        /// Enter on anything else clears the search text and returns focus to it.
        /// </summary>
        private void cboMemberDrugName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Bind code_name = cboMemberDrugName.SelectedItem as Bind;

                    if (code_name != null)
                    {
                        DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(code_name.Code);

                        ClearMember();
                        if (dt.Rows.Count > 0)
                        {
                            ShowMember(dt);
                        }

                        // After a member is chosen, the list goes back to the single default entry
                        // and both search texts are emptied, ready for the next search.
                        cboMemberDrugName.Items.Clear();
                        cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                        cboMemberDrugName.Text = "";
                        txtDrugName.Text = "";
                    }
                    else
                    {
                        txtDrugName.Text = "";
                        txtDrugName.Focus();
                    }
                }
                // Up with the list closed returns to the search box with the caret at the end of
                // the text.
                if (e.KeyCode == Keys.Up)
                {
                    if (!cboMemberDrugName.DroppedDown)
                    {
                        txtDrugName.SelectionStart = txtDrugName.Text.Length;
                        txtDrugName.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A selection loads the member only when the list is closed. Choices made while it is
        /// dropped are left to the Enter handler, which keeps arrow-key browsing from loading each
        /// item it passes.
        /// </summary>
        private void cboMemberDrugName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind code_name = cboMemberDrugName.SelectedItem as Bind;

                if (code_name != null)
                {
                    if (!cboMemberDrugName.DroppedDown)
                    {
                        DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(code_name.Code);

                        ClearMember();
                        if (dt.Rows.Count > 0)
                        {
                            ShowMember(dt);
                        }

                        cboMemberDrugName.Items.Clear();
                        cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                        cboMemberDrugName.Text = "";
                        txtDrugName.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Enter searches stock by the typed code and fills cboChsCode with the matches, opening
        /// the list when there are any. Down moves into the list, and Up returns to the barcode
        /// box.
        /// </summary>
        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (string.IsNullOrEmpty(txtMdcChsCode.Text))
                    {
                        return;
                    }

                    // oneTime is reset to false before each new search, so the flag starts fresh
                    // for every list of results.
                    this.oneTime = false;

                    cboChsCode.Items.Clear();
                    cboChsCode.Items.AddRange(sellMedicineFCD.GetMdcRoomByChsCode(txtMdcChsCode.Text));
                    cboChsCode.ValueMember = "No";
                    cboChsCode.DisplayMember = "Name";
                    cboChsCode.SelectedItem = null;

                    // With no matches, ITEM_DEFAULT stands alone in the list and the list is not
                    // opened.
                    if (cboChsCode.Items.Count == 0)
                    {
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        cboChsCode.DropDownHeight = 260;
                        cboChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down && !string.IsNullOrEmpty(txtMdcChsCode.Text))
                {
                    if (!cboChsCode.DroppedDown) cboChsCode.DroppedDown = true;
                    if (cboChsCode.Items.Count > 0) cboChsCode.SelectedIndex = 0;
                    cboChsCode.Focus();
                }
                if (e.KeyCode == Keys.Up)
                {
                    txtBarCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does the same as the handler above for the Chinese medicine tab. It searches by the
        /// typed code through GetMdcChsRoomByChsCode and fills the txtChsCode drop-down. It has no
        /// Up key handling.
        /// </summary>
        private void txtMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (string.IsNullOrEmpty(txtMdcChsChsCode.Text))
                    {
                        return;
                    }

                    this.oneTime = false;

                    txtChsCode.Items.Clear();
                    txtChsCode.Items.AddRange(sellMedicineFCD.GetMdcChsRoomByChsCode(txtMdcChsChsCode.Text));
                    txtChsCode.ValueMember = "No";
                    txtChsCode.DisplayMember = "Name";
                    txtChsCode.SelectedItem = null;

                    // An empty result leaves only ITEM_DEFAULT, so a following Down selects that
                    // placeholder, not a medicine.
                    if (txtChsCode.Items.Count == 0)
                    {
                        txtChsCode.Items.Clear();
                        txtChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        txtChsCode.DropDownHeight = 260;
                        txtChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down && !string.IsNullOrEmpty(txtMdcChsChsCode.Text))
                {
                    if (!txtChsCode.DroppedDown) txtChsCode.DroppedDown = true;
                    if (txtChsCode.Items.Count > 0) txtChsCode.SelectedIndex = 0;
                    txtChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
