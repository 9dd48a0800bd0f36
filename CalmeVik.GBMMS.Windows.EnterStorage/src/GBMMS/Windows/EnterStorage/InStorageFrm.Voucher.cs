/*
 * Drives the voucher side of the stock-entry form. It sets supplier codes, opens the dictionary
 * and order dialogs, cancels and prints vouchers, steps through vouchers and imports spreadsheet
 * rows into the current voucher. Every data operation goes through the one inStorageFCD facade,
 * and most handlers branch on the selected tab, tabMdcPage or tabChsMdcPage, to choose the
 * InStorage or the InChsStorage path. Navigation queries are keyed on the voucher ID shown in
 * txtId, and their result goes to ShowDataPage before the First, Previous, Next and Last buttons
 * are toggled. Import converts each spreadsheet row, skips rows that fail or already exist,
 * inserts the rest under txtId and then refreshes the display.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.Report;


namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    public partial class InStorageFrm : Form
    {
        /// <summary>
        /// Facade shared by every handler in this part of the form. It is created with the form, so
        /// each lookup, insert and delete here runs through the same instance.
        /// </summary>
        private InStorageFCD inStorageFCD = new InStorageFCD();

        /// <summary>
        ///  供应厂家 改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears error before recording the new supplier, so a mark left by an earlier check
            // does not stay on the form.
            error.Clear();
            // The as-cast yields null when the selected item is not a Bind, for example when
            // nothing is selected.
            Bind supperBind = cboSupplyFactory.SelectedItem as Bind;
            if (supperBind != null)
            {
                // The supplier's Code is kept in Tag for other code to read. When the cast fails,
                // Tag keeps the code it held before.
                cboSupplyFactory.Tag = supperBind.Code;
            }
        }

        /// <summary>
        /// Opens the dictionary form modally with the same title in both cases. The first
        /// constructor argument is true on the medicine tab and false on any other tab.
        /// </summary>
        private void btnDictionary_Click(object sender, EventArgs e)
        {
            BaseInfoFrm dictionaryFrm;
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
                dictionaryFrm = new BaseInfoFrm(true, "字典目录");
                dictionaryFrm.ShowDialog();
            }
            else
            {
                dictionaryFrm = new BaseInfoFrm(false, "字典目录");
                dictionaryFrm.ShowDialog();
            }
        }

        /// <summary>
        /// 是否使用新数据库事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNewDataBase_CheckedChanged(object sender, EventArgs e)
        {
            // Checked puts the form in the mode that IsCreate records. Voucher editing, ordering,
            // printing, cancelling, loading, checking and entry are disabled, the left panels of
            // both split containers collapse, the bar-code and ChsCode fields appear, and
            // pnlCreateDB takes pnlOrder's place.
            if (chkNewDataBase.Checked)
            {
                btnEditOrder.Enabled = false;
                btnInStorageOder.Enabled = false;
                btnReport.Enabled = false;
                btnCancel.Enabled = false;
                rdoInStorage.Visible = false;
                spcMdc.Panel1Collapsed = true;
                spcMdcChs.Panel1Collapsed = true;
                rdoDictionary.Checked = true;
                btnLoadInPlan.Enabled = false;
                btnCheck.Enabled = false;
                btnInStorage.Enabled = false;
                rdoAppendInStorage.Visible = false;

                lblList.Visible = true;
                rdoDictionary.Visible = true;
                btnDictionary.Visible = true;

                lblBarCode.Visible = true;
                txtBarCode.Visible = true;
                lblChsCode.Visible = true;
                txtChsCode.Visible = true;

                // Backward navigation is switched off here, while Last and Next keep whatever
                // state they had.
                btnPrevious.Enabled = false;
                btnFirst.Enabled = false;
                pnlCreateDB.Visible = true;
                pnlOrder.Visible = false;
                // The replacement panel is given the order panel's height, so it fills the same
                // vertical space.
                pnlCreateDB.Height = pnlOrder.Height;
            }
            else
            {
                // Leaving this mode turns ordering, printing and checking back on. Load, entry and
                // edit follow SelectStoragePermission instead of being forced on, so a user
                // without those rights still sees them disabled.
                btnInStorageOder.Enabled = true;
                btnReport.Enabled = true;
                rdoInStorage.Visible = false;
                spcMdc.Panel1Collapsed = false;
                spcMdcChs.Panel1Collapsed = false;
                rdoInStorage.Checked = false;
                btnLoadInPlan.Enabled = SelectStoragePermission.Load;
                btnCheck.Enabled = true;
                btnInStorage.Enabled = SelectStoragePermission.InStorageItem;
                btnEditOrder.Enabled = SelectStoragePermission.InStorage_EditOrder;
                rdoAppendInStorage.Visible = false;
                lblList.Visible = false;
                // The dictionary radio button and button are shown only while the current voucher
                // is not yet stored, that is, while IsInStoraged is false.
                if (IsInStoraged)
                {
                    rdoDictionary.Visible = false;
                    btnDictionary.Visible = false;
                }
                else
                {
                    rdoDictionary.Visible = true;
                    btnDictionary.Visible = true;
                }

                lblBarCode.Visible = false;
                txtBarCode.Visible = false;
                lblChsCode.Visible = false;
                txtChsCode.Visible = false;
                // rdoAppendInStorage becomes the checked option even though it stays hidden.
                rdoAppendInStorage.Checked = true;
                pnlCreateDB.Visible = false;
                pnlOrder.Visible = true;
                // Calling the Last handler directly reloads the final voucher relative to txtId
                // and resets the navigation buttons. When txtId is empty, it only disables Last
                // and Next.
                btnLast_Click(null, null);
                // On the medicine tab the batch, date and worker columns of dgveInStorage are made
                // visible again. The grid of the other tab is not touched.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    dgveInStorage.Columns["BatchNumber"].Visible = true;
                    dgveInStorage.Columns["ProductionDate"].Visible = true;
                    dgveInStorage.Columns["EffectiveDate"].Visible = true;
                    dgveInStorage.Columns["InDate"].Visible = true;
                    dgveInStorage.Columns["Worker"].Visible = true;
                }
            }
            // IsCreate is set after the controls are rearranged and always mirrors the checkbox.
            IsCreate = chkNewDataBase.Checked;
        }

        /// <summary>
        /// 查找入库定单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInStorageOder_Click(object sender, EventArgs e)
        {
            // The constructor flag is true for tabMdcPage and false for tabChsMdcPage. The switch
            // below picks between them, and any other tab name keeps the first form.
            var frm = new InStorageOrder(true);
            switch (tbcMedicine.SelectedTab.Name)
            {
                case "tabMdcPage":
                    frm = new InStorageOrder(true);
                    break;
                case "tabChsMdcPage":
                    frm = new InStorageOrder(false);
                    break;
            }
            // Only an OK result loads the chosen voucher view, refreshes the page total and hides
            // lblIsIn. Cancelling the dialog leaves the form as it was.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ShowData(frm.CurMdcInVouchersView);
                ShowTotalPages();
                lblIsIn.Visible = false;
            }
        }

        /// <summary>
        /// 取消定单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The voucher to cancel is the ID that txtId currently shows.
                string id = txtId.Text;
                // Nothing is read or deleted until the user confirms with OK.
                if (MessageBox.Show(string.Format("取消入库单据，将会取消该单录入的药品信息。\n确定取消[{0}]单据入库吗？", id), "提示",
                                 MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    DataTable dt = null;
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        // Any storage rows already recorded under the voucher block the
                        // cancellation, so a voucher is removed only while it has no rows.
                        dt = inStorageFCD.GetInStorageByID(id);
                        if (dt.Rows.Count > 0)
                        {
                            MessageBox.Show("该单已有药品入库，无法取消单据！", "提示", MessageBoxButtons.OK,
                                         MessageBoxIcon.Asterisk);
                            return;
                        }
                        else
                        {
                            // The voucher record and then its storage entries are deleted. Both
                            // calls run only after the check above found zero rows.
                            this.inStorageFCD.DeleteMdcInVouchers(id);
                            this.inStorageFCD.DeleteInStorage(id);
                        }
                    }
                    else
                    {
                        // The same rule applies on the other tab, using the Chs storage lookup and
                        // the Chs delete calls.
                        dt = inStorageFCD.GetInChsStorageByID(id);
                        if (dt.Rows.Count > 0)
                        {
                            MessageBox.Show("该单已有中药入库，无法取消单据！", "提示", MessageBoxButtons.OK,
                                         MessageBoxIcon.Asterisk);
                            return;
                        }
                        else
                        {
                            this.inStorageFCD.DeleteMdcChsInVouchers(id);
                            this.inStorageFCD.DeleteInChsStorage(id);
                        }
                    }
                    // Runs only after a delete; the early returns for a non-empty voucher skip it.
                    ShowTotalPages();
                }
            }
            catch (Exception ex)
            {
                // Any failure from the facade, a delete included, is shown in a message box
                // instead of leaving the click handler.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 单据打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                // The report model is built from the on-screen fields rather than read again from
                // the database, so whatever the text boxes hold at that moment is printed.
                MdcInVouchersView mdcInVouchers = new MdcInVouchersView();
                mdcInVouchers.ID = this.txtId.Text;
                mdcInVouchers.VoucherNo = this.txtNo.Text;
                mdcInVouchers.InWorker = this.txtUser.Text;
                mdcInVouchers.Memo = this.txtMemo.Text;
                mdcInVouchers.VoucherDate = dtpVoucherDate.Value;
                mdcInVouchers.IsIn = IsInStoraged;
                mdcInVouchers.InStorageType = this.cboInStorageType.Text;
                mdcInVouchers.SupplyFactory = this.cboSupplyFactory.Text;
                // The report is chosen from the ID text. An "X" at any index after the first
                // selects InStorageReport, and anything else selects InChsStorageReport. For
                // example, "AX12" has X at index 1 and gets the first report, while "X12" has X at
                // index 0, which does not count, and gets the Chs report.
                if (mdcInVouchers.ID.IndexOf("X") > 0)
                {
                    ReportTemplate.InStorageReport(GBMMS_PaperSize.A5XZ, mdcInVouchers);
                }
                else
                {
                    ReportTemplate.InChsStorageReport(GBMMS_PaperSize.A5XZ, mdcInVouchers);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Jumps to the first voucher relative to the current ID. On a hit, Last and Next are
        /// enabled. First and Previous are disabled whether or not a row came back.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            DataTable dt = this.inStorageFCD.First(txtId.Text);
            if (dt.Rows.Count > 0)
            {
                ShowDataPage(dt);
                btnLast.Enabled = true;
                btnNext.Enabled = true;
            }
            btnPrevious.Enabled = false;
            btnFirst.Enabled = false;
        }

        /// <summary>
        /// Steps back one voucher from txtId. An empty result means there is nothing earlier, so
        /// First and Previous are disabled and the current page stays on screen.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            DataTable dt = this.inStorageFCD.Previous(txtId.Text);
            if (dt.Rows.Count > 0)
            {
                ShowDataPage(dt);
                btnLast.Enabled = true;
                btnNext.Enabled = true;
            }
            else
            {
                btnPrevious.Enabled = false;
                btnFirst.Enabled = false;
            }
        }

        /// <summary>
        /// Mirrors Previous: steps forward one voucher, and an empty result disables Last and Next.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            DataTable dt = this.inStorageFCD.Next(txtId.Text);
            if (dt.Rows.Count > 0)
            {
                ShowDataPage(dt);
                btnPrevious.Enabled = true;
                btnFirst.Enabled = true;
            }
            else
            {
                btnLast.Enabled = false;
                btnNext.Enabled = false;
            }
        }

        /// <summary>
        /// An empty txtId leaves nothing to measure from, so the query is skipped. Otherwise the
        /// last voucher is shown, and Last and Next are disabled in both cases because nothing lies
        /// beyond it.
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            if (txtId.Text.Equals(""))
            {
                btnLast.Enabled = false;
                btnNext.Enabled = false;
            }
            else
            {
                DataTable dt = this.inStorageFCD.Last(txtId.Text);
                if (dt.Rows.Count > 0)
                {
                    ShowDataPage(dt);
                    btnPrevious.Enabled = true;
                    btnFirst.Enabled = true;
                }
                btnLast.Enabled = false;
                btnNext.Enabled = false;
            }
        }

        private void btnInStorageFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Label used in the not-found message. It switches to the second label when the
                // search is by the other number.
                string infoName = "入库单号";
                InputBox iptbox = new InputBox("查找", "请输入需查找的单号：", "");
                if (iptbox.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = null;
                    // IsInStorageID, set by the InputBox, picks the lookup. An ID search goes
                    // through GetMdcInVouchers on either tab, and any other search uses the
                    // current tab's ByNo query.
                    if (iptbox.IsInStorageID)
                    {
                        dt = this.inStorageFCD.GetMdcInVouchers(iptbox.Value);
                    }
                    else
                    {
                        if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        {
                            dt = this.inStorageFCD.GetMdcInVouchersByNo(iptbox.Value);
                        }
                        else
                        {
                            dt = this.inStorageFCD.GetMdcChsInVouchersByNo(iptbox.Value);
                        }
                        infoName = "发票单号";
                    }
                    if (dt.Rows.Count > 0)
                    {
                        if (iptbox.IsInStorageID)
                        {
                            // A hit found by ID also moves the tab to match it, by the same X rule
                            // as printing: X after the first character means tabMdcPage, otherwise
                            // tabChsMdcPage. The tab is switched before ShowDataPage runs.
                            if (iptbox.Value.IndexOf("X") > 0)
                            {
                                tbcMedicine.SelectedTab = tabMdcPage;
                            }
                            else
                            {
                                tbcMedicine.SelectedTab = tabChsMdcPage;
                            }
                        }
                        ShowDataPage(dt);
                        // A search result can lie anywhere in the sequence, so all four navigation
                        // buttons are enabled.
                        btnPrevious.Enabled = true;
                        btnFirst.Enabled = true;
                        btnLast.Enabled = true;
                        btnNext.Enabled = true;
                    }
                    else
                    {
                        // For example, a search for "123" with no match reports "123" followed by
                        // the current infoName label.
                        MessageBox.Show(string.Format("未找到[{0}]{1}！", iptbox.Value, infoName), "提示",
                                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Imports spreadsheet rows into the voucher shown in txtId on whichever tab is selected,
        /// reporting progress through Completing.
        /// </summary>
        private void btnInExcel_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofile = new OpenFileDialog();
                ofile.Title = "导入";
                // The first filter entry limits the dialog to .xls files, and the second allows
                // any file.
                ofile.Filter = "入库文件(*.xls)|*.xls|所有文件(*.*)|*.*";
                ofile.RestoreDirectory = true;
                if (ofile.ShowDialog() == DialogResult.OK)
                {
                    // DoEvents lets pending window messages, such as repaints after the dialog
                    // closes, run before the wait cursor is set and the long loop starts.
                    Application.DoEvents();
                    Cursor = Cursors.WaitCursor;
                    if (tbcMedicine.SelectedTab == tabMdcPage)
                    {
                        // A null table from ExecleDs is reported as a failed open instead of being
                        // imported.
                        DataTable datatable = dgveInStorage.ExecleDs(ofile.FileName);
                        if (datatable != null)
                        {
                            int recordsCount = datatable.Rows.Count;
                            // The loop counts from 1 so progress reaches 100 on the last row. With
                            // 4 rows Completing gets 25, 50, 75 and 100; with 3 rows, integer
                            // division gives 33, 66 and 100. An empty table never enters the loop,
                            // so the division is never done with zero.
                            for (int i = 1; i <= recordsCount; i++)
                            {
                                Completing(i*100/recordsCount);
                                InStorage t = ToExcelInStorage(datatable.Columns, datatable.Rows[i - 1]);
                                // A row that fails conversion comes back as null and is skipped
                                // without a message, and the import goes on with the next row.
                                if (t == null)
                                    continue;
                                // Every imported row is attached to the current voucher, whatever
                                // the spreadsheet holds.
                                t.InStorageID = txtId.Text;
                                if (!t.BarCode.Equals(""))
                                {
                                    // Rows are matched on bar code, name, voucher and batch
                                    // number. A row that already exists for that key is skipped,
                                    // so importing the same file again does not insert those
                                    // entries twice.
                                    if (inStorageFCD.IsInStorageExistName(t.BarCode, t.Name, t.InStorageID, t.BatchNumber))
                                    continue;
                                }
                                // InsertInStorage runs only when IsInStorageExistName reports no
                                // existing entry for the key.
                                if (inStorageFCD.IsInStorageExistName(t.BarCode, t.Name, t.InStorageID, t.BatchNumber) == false)
                                {
                                    inStorageFCD.InsertInStorage(t);
                                }
                            }
                            // The tree's selection handler is run again with null arguments to
                            // reload the display after the inserts.
                            tvwMedicine_AfterSelect(null, null);
                        }
                        else
                        {
                            MessageBox.Show("打开文件失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // The Chs path reads through dgveInChsStorage and matches existing rows on
                        // ChsMdcID, name and voucher, without a batch number.
                        DataTable datatable = dgveInChsStorage.ExecleDs(ofile.FileName);
                        if (datatable != null)
                        {
                            int recordsCount = datatable.Rows.Count;
                            for (int i = 1; i <= recordsCount; i++)
                            {
                                Completing(i * 100 / recordsCount);
                                InChsStorage t = ToExcelInChsStorage(datatable.Columns, datatable.Rows[i - 1]);
                                if (t == null)
                                    continue;
                                t.InStorageID = txtId.Text;
                                if (!t.ChsMdcID.Equals(""))
                                {
                                    if (this.inStorageFCD.IsInChsStorageExistName(t.ChsMdcID, t.Name, t.InStorageID))
                                        continue;
                                }
                                if (this.inStorageFCD.IsInChsStorageExistName(t.ChsMdcID, t.Name, t.InStorageID) ==
                                    false)
                                {
                                    this.inStorageFCD.InsertInChsStorage(t);
                                }
                            }
                            // The display is reloaded through the Chs tree handler instead.
                            tvwChsMedicine_AfterSelect(null, null);
                        }
                        else
                        {
                            MessageBox.Show("打开文件失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The cursor and progress are reset here when no exception occurred; the catch
                    // block does the same reset on failure.
                    Cursor = Cursors.Default;
                    Completing(100);
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                Completing(100);
                // After an exception, the Excel session of dgveInStorage is closed before the
                // error is shown.
                dgveInStorage.Excel_Close();
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 获取指定行值
        /// </summary>
        /// <param name="headCol"></param>
        /// <param name="row"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        private string GetRowValue(DataColumnCollection headCol, DataRow row, string field)
        {
            // A header that the file lacks reads as an empty string instead of throwing, and a
            // DBNull cell also turns into an empty string through ToString. The caller's parsing
            // then decides whether an empty value is acceptable.
            if (headCol.Contains(field))
                return row[field].ToString();
            else
                return "";
        }


        /// <summary>
        /// Converts one spreadsheet row into an InStorage. Each value is found by the HeaderText of
        /// the matching dgveInStorage column, so the file's header row must use the grid's display
        /// captions. Any exception returns null, which the import loop treats as a skipped row.
        /// </summary>
        private InStorage ToExcelInStorage(DataColumnCollection headCol, DataRow row)
        {
            try
            {
                var inStorage = new InStorage();
                inStorage.BarCode =
                    GetRowValue(headCol, row, dgveInStorage.Columns["BarCode"].HeaderText).Trim();
                inStorage.BatchNumber =
                    GetRowValue(headCol, row, dgveInStorage.Columns["BatchNumber"].HeaderText).Trim();
                // Count and Price have no empty default. A missing column or a blank cell makes
                // int.Parse or float.Parse throw, and the whole row becomes null.
                inStorage.Count = int.Parse(
                    GetRowValue(headCol, row, dgveInStorage.Columns["Count"].HeaderText).Trim());
                inStorage.Worker =
                    GetRowValue(headCol, row, dgveInStorage.Columns["Worker"].HeaderText).Trim();
                inStorage.LicenseTitle =
                    GetRowValue(headCol, row, dgveInStorage.Columns["LicenseTitle"].HeaderText).Trim();
                inStorage.Name = GetRowValue(headCol, row, dgveInStorage.Columns["Name"].HeaderText).Trim();
                // ChsCode is derived from the trimmed name by Tool.ToChsCode and is not read from
                // the file.
                inStorage.ChsCode = Tool.ToChsCode(inStorage.Name);
                inStorage.Price = float.Parse(
                    GetRowValue(headCol, row, dgveInStorage.Columns["Price"].HeaderText).Trim());
                inStorage.Standards =
                    GetRowValue(headCol, row, dgveInStorage.Columns["Standards"].HeaderText).Trim();
                inStorage.Location =
                    GetRowValue(headCol, row, dgveInStorage.Columns["Location"].HeaderText).Trim();
                inStorage.SupervisionCode =
                    GetRowValue(headCol, row, dgveInStorage.Columns["SupervisionCode"].HeaderText).Trim();
                string productionDate =
                    GetRowValue(headCol, row, dgveInStorage.Columns["ProductionDate"].HeaderText).Trim();
                // A blank date falls back to DEFALT_DATE parsed as a DateTime. A non-blank value
                // that DateTime.Parse cannot read throws and discards the whole row. EffectiveDate
                // and InDate below follow the same rule.
                if (productionDate != "")
                {
                    inStorage.ProductionDate = DateTime.Parse(productionDate);
                }
                else
                {
                    inStorage.ProductionDate = DateTime.Parse(DEFALT_DATE);
                }
                string effectiveDate =
                    GetRowValue(headCol, row, dgveInStorage.Columns["EffectiveDate"].HeaderText).Trim();
                if (effectiveDate != "")
                {
                    inStorage.EffectiveDate = DateTime.Parse(effectiveDate);
                }
                else
                {
                    inStorage.EffectiveDate = DateTime.Parse(DEFALT_DATE);
                }
                string inDate =
                    GetRowValue(headCol, row, dgveInStorage.Columns["InDate"].HeaderText).Trim();
                if (inDate != "")
                {
                    inStorage.InDate = DateTime.Parse(inDate);
                }
                else
                {
                    inStorage.InDate = DateTime.Parse(DEFALT_DATE);
                }

                string unit = GetRowValue(headCol, row, dgveInStorage.Columns["Unit"].HeaderText).Trim();
                // Unit, drug form, factories and type are stored as codes looked up through
                // GetDictionaryCode with 'X' and a category string. What comes back for a name
                // that is not in the dictionary depends on GetDictionaryCode.
                inStorage.UnitCode = this.baseInfoFCD.GetDictionaryCode('X', "DW", unit);

                string drugForm = GetRowValue(headCol, row, dgveInStorage.Columns["DrugForm"].HeaderText).Trim();
                inStorage.DrugFormCode = this.baseInfoFCD.GetDictionaryCode('X', "JX", drugForm);

                string productionFactory =
                    GetRowValue(headCol, row, dgveInStorage.Columns["ProductionFactory"].HeaderText).Trim();
                inStorage.ProductionFactoryCode = this.baseInfoFCD.GetDictionaryCode('X', "SC", productionFactory);
                string supplyFactory =
                    GetRowValue(headCol, row, dgveInStorage.Columns["SupplyFactory"].HeaderText).Trim();
                inStorage.SupplyFactoryCode = this.baseInfoFCD.GetDictionaryCode('X', "GY", supplyFactory);
                string type = GetRowValue(headCol, row, dgveInStorage.Columns["Type"].HeaderText).Trim();
                // A blank type gets the fixed code "000000" instead of a dictionary lookup.
                if (type == "")
                {
                    inStorage.TypeCode = "000000";
                }else
                {
                    inStorage.TypeCode = this.baseInfoFCD.GetDictionaryCode('X', "FL", type);
                }
                return inStorage;
            }
            catch
            {
                // Returning null here lets one bad row be skipped without stopping the rest of the
                // import.
                return null;
            }
        }

        /// <summary>
        /// Counterpart converter for the Chs tab. It uses the same header-text lookup against
        /// dgveInChsStorage and the same null-on-failure rule, but it reads ChsMdcID and
        /// ProductionArea and has no bar code, licence title, supervision code or drug form.
        /// </summary>
        private InChsStorage ToExcelInChsStorage(DataColumnCollection headCol, DataRow row)
        {
            try
            {
                var inStorage = new InChsStorage();
                inStorage.ChsMdcID =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["ChsMdcID"].HeaderText).Trim();
                // As in the other converter, a blank or missing Count or Price makes the parse
                // throw and the row is dropped.
                inStorage.Count = int.Parse(
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["Count"].HeaderText).Trim());
                inStorage.Worker =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["Worker"].HeaderText).Trim();
                inStorage.Name =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["Name"].HeaderText).Trim();
                inStorage.Price = float.Parse(
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["Price"].HeaderText).Trim());
                inStorage.Standards =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["Standards"].HeaderText).Trim();
                inStorage.Location =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["Location"].HeaderText).Trim();
                // ChsCode is again derived from the name rather than read from a column.
                inStorage.ChsCode = Tool.ToChsCode(inStorage.Name);
                string inDate =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["InDate"].HeaderText).Trim();
                // Blank dates default to DEFALT_DATE, and a date that cannot be parsed discards
                // the row; the two date fields below follow the same rule.
                if (inDate != "")
                {
                    inStorage.InDate = DateTime.Parse(inDate);
                }
                else
                {
                    inStorage.InDate = DateTime.Parse(DEFALT_DATE);
                }

                string unit = GetRowValue(headCol, row, dgveInChsStorage.Columns["Unit"].HeaderText).Trim();
                inStorage.UnitCode = this.baseInfoFCD.GetDictionaryCode('Z', "DW", unit);

                string productionArea =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["ProductionArea"].HeaderText).Trim();
                inStorage.ProductionAreaCode = this.baseInfoFCD.GetDictionaryCode('Z', "CD", productionArea);
                string supplyFactory =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["SupplyFactory"].HeaderText).Trim();
                inStorage.SupplyFactoryCode = this.baseInfoFCD.GetDictionaryCode('Z', "GY", supplyFactory);
                string type = GetRowValue(headCol, row, dgveInChsStorage.Columns["Type"].HeaderText).Trim();
                // A blank type gets "000000", as in the other converter.
                if (type == "")
                {
                    inStorage.TypeCode = "000000";
                }
                else
                {
                    inStorage.TypeCode = this.baseInfoFCD.GetDictionaryCode('Z', "FL", type);
                }
                // BatchNumber is read here but plays no part in the duplicate check of the Chs
                // import path.
                inStorage.BatchNumber =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["BatchNumber"].HeaderText).Trim();
                string effectiveDate =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["EffectiveDate"].HeaderText).Trim();
                if (effectiveDate != "")
                {
                    inStorage.EffectiveDate = DateTime.Parse(effectiveDate);
                }
                else
                {
                    inStorage.EffectiveDate = DateTime.Parse(DEFALT_DATE);
                }
                string productionDate =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["ProductionDate"].HeaderText).Trim();
                if (productionDate != "")
                {
                    inStorage.ProductionDate = DateTime.Parse(productionDate);
                }
                else
                {
                    inStorage.ProductionDate = DateTime.Parse(DEFALT_DATE);
                }

                string productionFactory =
                    GetRowValue(headCol, row, dgveInChsStorage.Columns["ProductionFactory"].HeaderText).Trim();
                // The production factory is looked up with 'Z', like every other lookup in this
                // method.
                inStorage.ProductionFactoryCode = this.baseInfoFCD.GetDictionaryCode('Z', "SC", productionFactory);

                return inStorage;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads one row straight from the Excel session held by dgveInStorage, addressing cells by
        /// row index and finding each column with Excel_GetColIndex on the grid's header text. It
        /// fills the same fields with the same defaults as the DataRow overload.
        /// </summary>
        private InStorage ToExcelInStorage(int rowIndex)
        {
            try
            {
                var inStorage = new InStorage();
                inStorage.BarCode =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["BarCode"].HeaderText)).Trim();
                inStorage.BatchNumber =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["BatchNumber"].
                                                                    HeaderText)).Trim();
                // A blank or non-numeric Count or Price throws here as well, but this overload
                // rethrows instead of returning null.
                inStorage.Count =
                    int.Parse(
                        dgveInStorage.Excel_GetCellValue(rowIndex,
                                                      dgveInStorage.Excel_GetColIndex(
                                                          dgveInStorage.Columns["Count"].HeaderText)).Trim());
                inStorage.Worker =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["Worker"].HeaderText)).Trim();
                inStorage.LicenseTitle =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["LicenseTitle"].
                                                                    HeaderText)).Trim();
                inStorage.Name =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["Name"].HeaderText)).Trim();
                inStorage.ChsCode = Tool.ToChsCode(inStorage.Name);
                inStorage.Price =
                    float.Parse(
                        dgveInStorage.Excel_GetCellValue(rowIndex,
                                                      dgveInStorage.Excel_GetColIndex(
                                                          dgveInStorage.Columns["Price"].HeaderText)).Trim());
                inStorage.Standards =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["Standards"].HeaderText)).Trim();
                inStorage.Location =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["Location"].HeaderText)).Trim();
                inStorage.SupervisionCode =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["SupervisionCode"].
                                                                    HeaderText)).Trim();
                string productionDate =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["ProductionDate"].
                                                                    HeaderText)).Trim();
                // Empty dates again fall back to DEFALT_DATE, and unreadable ones throw.
                if (productionDate != "")
                {
                    inStorage.ProductionDate = DateTime.Parse(productionDate);
                }
                else
                {
                    inStorage.ProductionDate = DateTime.Parse(DEFALT_DATE);
                }
                string effectiveDate =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["EffectiveDate"].
                                                                    HeaderText)).Trim();
                if (effectiveDate != "")
                {
                    inStorage.EffectiveDate = DateTime.Parse(effectiveDate);
                }
                else
                {
                    inStorage.EffectiveDate = DateTime.Parse(DEFALT_DATE);
                }
                string inDate =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["InDate"].HeaderText)).Trim();
                if (inDate != "")
                {
                    inStorage.InDate = DateTime.Parse(inDate);
                }
                else
                {
                    inStorage.InDate = DateTime.Parse(DEFALT_DATE);
                }

                string unit =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["Unit"].HeaderText)).Trim();
                inStorage.UnitCode = this.baseInfoFCD.GetDictionaryCode('X', "DW", unit);
                string drugForm =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["DrugForm"].HeaderText)).Trim();
                inStorage.DrugFormCode = this.baseInfoFCD.GetDictionaryCode('X', "JX", drugForm);
                string productionFactory =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["ProductionFactory"].
                                                                    HeaderText)).Trim();
                inStorage.ProductionFactoryCode = this.baseInfoFCD.GetDictionaryCode('X', "SC", productionFactory);
                string supplyFactory =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["SupplyFactory"].HeaderText)).Trim
                        ();
                inStorage.SupplyFactoryCode = this.baseInfoFCD.GetDictionaryCode('X', "GY", supplyFactory);
                string type =
                    dgveInStorage.Excel_GetCellValue(rowIndex,
                                                            dgveInStorage.Excel_GetColIndex(
                                                                dgveInStorage.Columns["Type"].HeaderText)).Trim();
                // A blank type gets "000000", and any other value is looked up in the dictionary.
                if (type == "")
                {
                    inStorage.TypeCode = "000000";
                }
                else
                {
                    inStorage.TypeCode = this.baseInfoFCD.GetDictionaryCode('X', "FL", type);
                }
                return inStorage;
            }
            catch
            {
                // Every failure is turned into a new Exception whose message depends on the row:
                // below index 10 the file is reported as invalid, and from 10 onward the import is
                // reported as cancelled. The original exception is not kept as the inner
                // exception.
                if (rowIndex < 10)
                    throw new Exception("该入库文件无效，导入失败！");
                else
                    throw new Exception("入库文件导入操作已经取消！");
            }
        }
    }
}
