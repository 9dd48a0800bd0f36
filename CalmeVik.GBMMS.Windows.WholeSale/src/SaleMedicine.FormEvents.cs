/*
 * Handles the user events of the wholesale sale form for its two sale grids: dgvSellList, whose
 * rows are keyed by BarCode, and dgvSellChsList, whose rows are keyed by ChsMdcID. Each grid edit
 * is mirrored into the wholeSaleFCD facade and followed by ReCompute or ReChsCompute. Most menu
 * commands act on the selected tab of tabSellMdc, so the tab, not the clicked grid, picks which
 * grid and permission set are used. One context menu is rebuilt on each right click so it can
 * either hold the current order or take back a held one, moving grid rows to and from the static
 * DelayedPayFrm.DelayPayList. The other handlers cover start-up checks, the password and search
 * dialogs, the calculator, and printing tickets through FastReport templates.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;

using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using FastReport;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.Login;

namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SaleMedicine : Form
    {
        /// <summary>
        /// A right click on dgvSellList rebuilds the shared cmsSellMdc menu before showing it.
        /// Delete and its separator are made visible, and Delete is enabled only if this grid has
        /// at least one row.
        /// </summary>
        private void dgvSellList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_Delete.Visible = true;
                tsmSplit.Visible = true;
                // With both grids empty there is no current order, so the item reads "取单" (take
                // back a held order) and is enabled only if DelayPayList holds at least one order.
                // Otherwise it reads "挂单" (hold the current order) and is always enabled.
                if ((dgvSellChsList.RowCount == 0) & (dgvSellList.RowCount == 0))
                {
                    mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    mnu_DekayPay.Text = "挂单";
                    mnu_DekayPay.Enabled = true;
                }
                if (dgvSellList.RowCount > 0)
                {
                    mnu_Delete.Enabled = true;
                }
                else
                {
                    mnu_Delete.Enabled = false;
                }
                // PointToClient turns the screen cursor position into form coordinates, because
                // the menu is shown relative to this form and not to the grid.
                cmsSellMdc.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// This is the same menu set-up as for dgvSellList, except that Delete is enabled by the
        /// row count of dgvSellChsList.
        /// </summary>
        private void dgvSellChsList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_Delete.Visible = true;
                tsmSplit.Visible = true;
                if ((dgvSellChsList.RowCount == 0) & (dgvSellList.RowCount == 0))
                {
                    mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    mnu_DekayPay.Text = "挂单";
                    mnu_DekayPay.Enabled = true;
                }
                if (dgvSellChsList.RowCount > 0)
                {
                    mnu_Delete.Enabled = true;
                }
                else
                {
                    mnu_Delete.Enabled = false;
                }

                cmsSellMdc.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void mnuPassword_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the password dialog modally for the logged-in UserLogin.UserID. Any
                // exception is shown as a message box.
                EditPasswordFrm editPasswordFrm = new EditPasswordFrm(UserLogin.UserID);
                editPasswordFrm.ShowDialog();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuFind_Click(object sender, EventArgs e)
        {
            try
            {
                FindSaleFrm findSaleFrm;
                // Both branches pass new MdcRoomPermission(true), and the first argument is true
                // only for tabMdcPage. If that tab's Find permission is not set, the click does
                // nothing at all.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    if (mdcSellPermission.Find)
                    {
                        findSaleFrm = new FindSaleFrm(true, new MdcRoomPermission(true));
                        // Reprint requests raised inside the search dialog are routed back to
                        // PrintTicketEvent on this form.
                        findSaleFrm.PrintTicket += new FindSaleFrm.PrintTicketHandler(PrintTicketEvent);
                        findSaleFrm.ShowDialog();
                    }
                }
                else
                {
                    if (mdcChsSellPermission.Find)
                    {
                        findSaleFrm = new FindSaleFrm(false, new MdcRoomPermission(true));
                        findSaleFrm.PrintTicket += new FindSaleFrm.PrintTicketHandler(PrintTicketEvent);
                        findSaleFrm.ShowDialog();
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnu_Find_Click(object sender, EventArgs e)
        {
            try
            {
                // The context-menu Find simply reuses the main-menu handler, including its tab and
                // permission checks.
                mnuFind_Click(sender, e);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnu_Delete_Click(object sender, EventArgs e)
        {
            // Deletion follows the selected tab. It removes the record for the selected row from
            // wholeSaleFCD first, by BarCode or ChsMdcID, and then removes the row itself from the
            // grid.
            if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                string barCode = dgvSellList.SelectedRows[0].Cells["BarCode"].Value.ToString();
                wholeSaleFCD.Delete(barCode);
                dgvSellList.Rows.Remove(dgvSellList.SelectedRows[0]);
            }
            else
            {
                string chsMdcID = dgvSellChsList.SelectedRows[0].Cells["ChsMdcID"].Value.ToString();
                wholeSaleFCD.DeleteChs(chsMdcID);
                dgvSellChsList.Rows.Remove(dgvSellChsList.SelectedRows[0]);
            }
        }

        private void nebPrice_Validating(object sender, CancelEventArgs e)
        {
            // Clearing first makes an earlier error icon disappear once a valid price is typed.
            this.error.Clear();
            if (dgvSellList.SelectedRows.Count > 0)
            {
                DataGridViewRow dgvr = dgvSellList.SelectedRows[0];
                // A blank or non-numeric price shows the error provider message instead of
                // throwing out of the Validating handler.
                float value;
                if (!float.TryParse(nebPrice.Text, out value))
                {
                    error.SetError(nebPrice, "请录入有效数字！");
                    e.Cancel = true;
                    return;
                }
                // Zero is accepted and only negatives are rejected. Setting e.Cancel to true keeps
                // the focus in nebPrice until the value is corrected.
                if (value < 0)
                {
                    error.SetError(nebPrice, "不能录入负数！");
                    e.Cancel = true;
                }
                else
                {
                    // Example: the text "12.5" on a row with SellCount 3 and Discount 90 writes
                    // 12.5 into OutPrice. It then calls Update(barCode, 12.5, 3, 90) and
                    // recomputes the totals.
                    dgvr.Cells["OutPrice"].Value = value;
                    string barCode = dgvr.Cells["BarCode"].Value.ToString();
                    // SellCount and Discount go through int.Parse, so this grid's quantity must be
                    // a whole number, and non-integer cell text throws here.
                    int count = int.Parse(dgvr.Cells["SellCount"].Value.ToString());
                    int discount = int.Parse(dgvr.Cells["Discount"].Value.ToString());
                    wholeSaleFCD.Update(barCode, value, count, discount);
                    this.ReCompute();
                }
            }            
        }

        /// <summary>
        /// Same validation for the Chs grid, with two differences. The error is cleared only when a
        /// row is selected, and SellCount is read as a float, so a quantity such as 0.5 reaches
        /// UpdateChs.
        /// </summary>
        private void nebChsOutPrice_Validating(object sender, CancelEventArgs e)
        {
            if (dgvSellChsList.SelectedRows.Count > 0)
            {
                this.error.Clear();
                DataGridViewRow dgvr = dgvSellChsList.SelectedRows[0];
                float value;
                if (!float.TryParse(nebChsOutPrice.Text, out value))
                {
                    error.SetError(nebChsOutPrice, "请录入有效数字！");
                    e.Cancel = true;
                    return;
                }
                if (value < 0)
                {
                    error.SetError(nebChsOutPrice, "不能录入负数！");
                    e.Cancel = true;
                }
                else
                {
                    dgvr.Cells["OutPrice"].Value = value;
                    string chsMdcID = dgvr.Cells["ChsMdcID"].Value.ToString();
                    float count = float.Parse(dgvr.Cells["SellCount"].Value.ToString());
                    int discount = int.Parse(dgvr.Cells["Discount"].Value.ToString());
                    wholeSaleFCD.UpdateChs(chsMdcID, value, count, discount);
                    this.ReChsCompute();
                }
            }
        }

        private void SellMedicine_FormClosing(object sender, FormClosingEventArgs e)
        {
         
        }

        /// <summary>
        /// Enter writes the typed price into OutPrice of the selected row and recomputes. It
        /// updates only the grid cell and does not call wholeSaleFCD.Update. Text that float.Parse
        /// rejects lands in the catch block as a message box.
        /// </summary>
        private void nebPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                try
                {
                    this.error.Clear();
                    if (dgvSellList.SelectedRows.Count > 0)
                    {
                        DataGridViewRow dgvr = dgvSellList.SelectedRows[0];
                        float value = float.Parse(nebPrice.Text);
                        if (value < 0)
                        {
                            error.SetError(nebPrice, "不能录入负数！");
                            // A negative price leaves the cell unchanged and only sets the error
                            // icon. KeyDown has no Cancel, so focus is free to move.
                            return;
                        }
                        dgvr.Cells["OutPrice"].Value = value;
                        this.ReCompute();
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Chs counterpart of the Enter handler. Here the try block also wraps the key test, and
        /// the error is cleared only when a row is selected.
        /// </summary>
        private void nebChsOutPrice_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Enter)
                {
                    if (dgvSellChsList.SelectedRows.Count > 0)
                    {
                        this.error.Clear();
                        DataGridViewRow dgvr = dgvSellChsList.SelectedRows[0];
                        float value = float.Parse(nebChsOutPrice.Text);
                        if (value < 0)
                        {
                            error.SetError(nebChsOutPrice, "不能录入负数！");
                            return;
                        }
                        dgvr.Cells["OutPrice"].Value = value;
                        this.ReChsCompute();
                    }
                }
            }

            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SellMedicine_Shown(object sender, EventArgs e)
        {
            // Run() must come before the tab check. An empty SelectedTab afterwards means no tab
            // is available to the user, so the "未分配权限" (no permission assigned) message is shown
            // and the application exits.
            this.Run();

            if (tabSellMdc.SelectedTab == null)
            {
                MessageBox.Show("未分配权限！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
            else
            {
                // Focus goes to the entry control of the visible tab, so input starts there right
                // after the form appears.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    this.ctrlFouc.Focus();
                }
                else
                {
                    txtChsCode.Focus();
                }
                // DoEvents lets pending focus and paint messages be handled before the warning box
                // below can block the form.
                Application.DoEvents();

                // Only runs when the built-in ticket layout is used, that is when IsUserReport is
                // false. It looks up the raw paper kind for the bill printer and BillPaperSize and
                // stores the result in the settings.
                if (!Properties.Settings.Default.IsUserReport)
                {
                    int paperSizeRawKind = CustomPrintPaperSize.GetPaperSizeRawKind(SysDispositionFCD.BillReportPrinter, Properties.Settings.Default.BillPaperSize);
                    Properties.Settings.Default.PaperSizeRawKind = paperSizeRawKind;

                    // A negative raw kind means no paper size is set for that printer. The user is
                    // warned, and the settings handler is then invoked directly with null sender
                    // and arguments.
                    if (Properties.Settings.Default.PaperSizeRawKind < 0)
                    {
                        MessageBox.Show(string.Format("未设定票据打印机[{0}]的纸张大小！请在[参数设置]中设定打印机纸张大小。", SysDispositionFCD.BillReportPrinter), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.posDispositionToolStripMenuItem_Click(null, null);
                    }
                }
            }
        }

        private void mnuEditFraction_Click(object sender, EventArgs e)
        {
            if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                // nebCurFraction is enabled according to the EditFraction permission of the
                // selected tab's permission set, and then given focus.
                nebCurFraction.Enabled = mdcSellPermission.EditFraction;
                nebCurFraction.Focus();
            }
            else
            {
                nebCurFraction.Enabled = mdcChsSellPermission.EditFraction;
                nebCurFraction.Focus();
            }
        }

        private void nebCurFraction_TextChanged(object sender, EventArgs e)
        {
            // Recomputed on every text change of nebCurFraction. For example, nebFraction 120 plus
            // nebCurFraction 30 shows "150" in nebAllFraction.
            nebAllFraction.Text = Convert.ToString(nebFraction.Value + nebCurFraction.Value);
        }

        private void mnu_Calc_Click(object sender, EventArgs e)
        {
            try
            {
                // Every running process named calc is killed before a new calc.exe starts, so at
                // most this one new calculator is left. Any failure to kill or start goes to the
                // message box.
                Process[] pc = Process.GetProcessesByName("calc");
                foreach (Process pp in pc)
                {
                    pp.Kill();
                }
                Process.Start("calc.exe");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkIsPrescribe_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the checkbox recomputes the Chs totals, whether the change comes
                // from the user, from mnuPrescribe or from restoring a held order.
                ReChsCompute();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuPrescribe_Click(object sender, EventArgs e)
        {
            try
            {
                // The prescription flag only applies on the Chs tab, so on tabMdcPage the command
                // does nothing. Setting Checked to true when it is already true raises no change
                // event and so causes no recompute.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    return;
                }
                else
                {
                    chkIsPrescribe.Checked = true;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuScrapsMdc_Click(object sender, EventArgs e)
        {
            try
            {
                // The permission is built so that the dialog shows the out price but hides the in
                // price. The selected tab picks which of the two dialog types opens.
                MdcRoomPermission mdcPermission = new MdcRoomPermission();
                mdcPermission.ViewInPrice = false;
                mdcPermission.ViewOutPrice = true;
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    ScrapsMdcFrm scrapsMdcFrm = new ScrapsMdcFrm(mdcPermission);
                    scrapsMdcFrm.ShowDialog();
                }
                else
                {
                    ScrapsMdcChsFrm scrapsMdcChsFrm = new ScrapsMdcChsFrm(mdcPermission);
                    scrapsMdcChsFrm.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuDekayPay_Click(object sender, EventArgs e)
        {
            try 
	        {
                // A new DelayedPayFrm is created on each click, but DelayPayList is reached
                // through the type. Held orders therefore outlive any single dialog instance.
                DelayedPayFrm delayedPayFrm = new DelayedPayFrm(new DelayPay());
                if (dgvSellList.RowCount == 0 & dgvSellChsList.RowCount == 0)
                {
                    // With no held orders nothing happens. With exactly one, it is taken out by
                    // index 0 without a dialog. With several, the picker dialog must return Yes or
                    // the click is dropped.
                    if (DelayedPayFrm.DelayPayList.Keys.Count == 0)
                    {
                        return;
                    }
                    if (DelayedPayFrm.DelayPayList.Keys.Count == 1)
                    {
                        delayedPayFrm.DelayPayOut(0);
                    }
                    else
                    {
                        POS.SellMedicine.ComboCellsByName(delayedPayFrm);
                        if (delayedPayFrm.ShowDialog() != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    // Rows of the chosen held order are copied into the form's two grids.
                    Tool.CopyDataGrid(delayedPayFrm.CurDelayPay.DataMdc, this.dgvSellList);
                    Tool.CopyDataGrid(delayedPayFrm.CurDelayPay.DataMdcChs, this.dgvSellChsList);

                    this.ClearMember();
                    // The facade records are rebuilt from the restored rows: one Insert per
                    // dgvSellList row and one InsertChs per dgvSellChsList row. This lets later
                    // Update and Delete calls by BarCode or ChsMdcID find them. Chs counts are
                    // read as floats.
                    for (int i = 0; i < dgvSellList.RowCount; i++)
                    {
                        string mdcId = dgvSellList.Rows[i].Cells["BarCode"].Value.ToString();
                        float price = Convert.ToSingle(dgvSellList.Rows[i].Cells["OutPrice"].Value);
                        int count = Convert.ToInt32(dgvSellList.Rows[i].Cells["SellCount"].Value);
                        int discount = Convert.ToInt32(dgvSellList.Rows[i].Cells["Discount"].Value);
                        wholeSaleFCD.Insert(mdcId, price, count, discount);
                    }
                    for (int i = 0; i < dgvSellChsList.RowCount; i++)
                    {
                        string chsMdcId = dgvSellChsList.Rows[i].Cells["ChsMdcID"].Value.ToString();
                        float price = Convert.ToSingle(dgvSellChsList.Rows[i].Cells["OutPrice"].Value);
                        float count = Convert.ToSingle(dgvSellChsList.Rows[i].Cells["SellCount"].Value);
                        int discount = Convert.ToInt32(dgvSellChsList.Rows[i].Cells["Discount"].Value);
                        wholeSaleFCD.InsertChs(chsMdcId, price, count, discount);
                    }
                    // For a held member sale, both payment combos are set to MEMBERCARD and the
                    // card is looked up by the stored identity. The member is shown only if the
                    // lookup returns at least one row.
                    if (delayedPayFrm.CurDelayPay.IsMember)
                    {
                        this.cboPayWay.Text=this.cboChsPayWay.Text = MEMBERCARD;
                        DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(delayedPayFrm.CurDelayPay.Identfy);
                        if (dt.Rows.Count > 0)
                        {
                            ShowMember(dt);
                        }
                    }

                    // An order with any Chs rows opens tabMdcChsPage and restores its prescription
                    // flag, whose change handler recomputes the Chs totals. Otherwise the main tab
                    // is selected.
                    if (delayedPayFrm.CurDelayPay.DataMdcChs.RowCount > 0)
                    {
                        tabSellMdc.SelectedTab = tabMdcChsPage;
                        this.chkIsPrescribe.Checked = delayedPayFrm.CurDelayPay.IsPrescribe;
                    }
                    else
                    {
                        tabSellMdc.SelectedTab = tabMdcPage;
                    }
                    // The columns are not sorted again: under Mono each ColumnSort moves some of them.

                    RefreshMdcCount();
                    // Item counts and both totals are refreshed only after all rows and the member
                    // have been restored.
                    RefreshMdcChsCount();
                    this.ReChsCompute();
                    this.ReCompute();                    
                    
                }
                else
                {
                    // Hold branch. Customer name and identity (trimmed), the time, the
                    // prescription flag and both grids are captured into a new DelayPay. It is
                    // added to the list, and the form is then cleared through ClearChs, Clear and
                    // ClearMember for the next sale.
                    DelayPay delayPay = new DelayPay();
                    delayPay.Name = txtName.Text.Trim();
                    delayPay.Identfy = txtIdentity.Text.Trim();
                    // The format "HH" gives a 24-hour clock, so 09:15 and 21:15 are stored as
                    // different text.
                    delayPay.Time = System.DateTime.Now.ToString("HH:mm:ss");
                    delayPay.IsPrescribe = chkIsPrescribe.Checked;
                    Tool.CopyDataGrid(this.dgvSellList, delayPay.DataMdc);
                    Tool.CopyDataGrid(this.dgvSellChsList, delayPay.DataMdcChs);                    
                    delayedPayFrm.DelayPayAdd(delayPay);
                    this.ClearChs();
                    this.Clear();
                    this.ClearMember();                                        
                }   
	        }
	        catch (System.Exception ex)
	        {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }
        }

        /// <summary>
        /// A right click on the panel shows the same menu with Delete and its separator hidden.
        /// Delete's Enabled state is still set from the dgvSellList row count.
        /// </summary>
        private void plnMdc_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_Delete.Visible = false;
                tsmSplit.Visible = false;

                if ((dgvSellChsList.RowCount == 0) & (dgvSellList.RowCount == 0))
                {
                    mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    mnu_DekayPay.Text = "挂单";
                    mnu_DekayPay.Enabled = true;
                }
                if (dgvSellList.RowCount > 0)
                {
                    mnu_Delete.Enabled = true;
                }
                else
                {
                    mnu_Delete.Enabled = false;
                }

                cmsSellMdc.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Chs panel counterpart: Delete and its separator are hidden, and Delete's Enabled state
        /// follows the dgvSellChsList row count.
        /// </summary>
        private void plnMdcChs_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_Delete.Visible = false;
                tsmSplit.Visible = false;

                if ((dgvSellChsList.RowCount == 0) & (dgvSellList.RowCount == 0))
                {
                    mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    mnu_DekayPay.Text = "挂单";
                    mnu_DekayPay.Enabled = true;
                }
                if (dgvSellChsList.RowCount > 0)
                {
                    mnu_Delete.Enabled = true;
                }
                else
                {
                    mnu_Delete.Enabled = false;
                }

                cmsSellMdc.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void dgvSellList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The nebCount, txtProductionFactory and txtLicenseTitle fields are blanked before
                // the selection check, so they clear even when no row is selected. Then the record
                // for the selected BarCode is removed from wholeSaleFCD and totals are recomputed.
                // This handler does not remove the grid row itself.
                if (e.KeyData == Keys.Delete)
                {
                    nebCount.Text = "";
                    txtProductionFactory.Text = "";
                    txtLicenseTitle.Text = "";
                    if (dgvSellList.SelectedRows.Count == 0)
                        return;
                    string barCode = dgvSellList.SelectedRows[0].Cells["BarCode"].Value.ToString();
                    wholeSaleFCD.Delete(barCode);
                    this.ReCompute();
                }
           }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvSellChsList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Chs counterpart: txtProductionArea, txtChsStandards and txtCount are blanked
                // first. Then the record for the selected ChsMdcID is removed from wholeSaleFCD
                // and the Chs totals are recomputed.
                if (e.KeyData == Keys.Delete)
                {
                    txtProductionArea.Text = "";
                    txtChsStandards.Text = "";
                    txtCount.Text = "";
                    if (dgvSellChsList.SelectedRows.Count == 0)
                        return;
                    string chsMdcID = dgvSellChsList.SelectedRows[0].Cells["ChsMdcID"].Value.ToString();
                    wholeSaleFCD.DeleteChs(chsMdcID);
                    this.ReChsCompute();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void PrintUserReport(MedicineTicket medicineTicket)
        {
            string dataDir = REPORT_DIR;

            // The template path is StartupPath plus REPORT_DIR plus the MdcUserReport setting. If
            // the file is missing, an error box is shown and nothing is printed.
            string mdcReportPath = Application.StartupPath + dataDir + GBMMS.Windows.WholeSale.Properties.Settings.Default.MdcUserReport;
            if (!System.IO.File.Exists(mdcReportPath))
            {
                System.Windows.Forms.MessageBox.Show("药品票据模版文件已不存在，请重新选择。", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            FastReport.Report rpt = new FastReport.Report();

            // UIStyle is a static FastReport setting, so it applies to every report in the process
            // and not only to rpt.
            FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;

            List<MedicineTicket> list = new List<MedicineTicket>();
            list.Add(medicineTicket);

            rpt.RegisterData(list, "MedicineTicket");   //与报表单据名一致
            rpt.Load(mdcReportPath);

            // ShowDialog false skips the print dialog. DoublePass makes FastReport prepare the
            // report twice so that the total page count is known during the second pass.
            rpt.PrintSettings.ShowDialog = false;
            rpt.DoublePass = true;

            // The literal "默认打印机" (default printer) acts as a marker. When it is set, Printer is
            // left untouched and FastReport's default printer is used.
            if (SysDispositionFCD.BillReportPrinter != "默认打印机")
            {
                rpt.PrintSettings.Printer = SysDispositionFCD.BillReportPrinter;
            }

            // The report is previewed rather than sent to the printer, and disposed afterwards.
            rpt.Show();
            rpt.Dispose();
        }

        /// <summary>
        /// Same flow for ChineseMedicineTicket, using REPORT_DIR_CHS, the MdcChsUserReport setting
        /// and the data name "ChineseMedicineTicket".
        /// </summary>
        private static void PrintUserReport(ChineseMedicineTicket medicineTicket)
        {
            string dataDir = REPORT_DIR_CHS;

            string mdcReportPath = Application.StartupPath + dataDir + GBMMS.Windows.WholeSale.Properties.Settings.Default.MdcChsUserReport;
            if (!System.IO.File.Exists(mdcReportPath))
            {
                System.Windows.Forms.MessageBox.Show("中药票据模版文件已不存在，请重新选择。", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            FastReport.Report rpt = new FastReport.Report();

            FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;

            List<ChineseMedicineTicket> list = new List<ChineseMedicineTicket>();
            list.Add(medicineTicket);

            rpt.RegisterData(list, "ChineseMedicineTicket");   //与报表单据名一致
            rpt.Load(mdcReportPath);

            rpt.PrintSettings.ShowDialog = false;
            rpt.DoublePass = true;

            if (SysDispositionFCD.BillReportPrinter != "默认打印机")
            {
                rpt.PrintSettings.Printer = SysDispositionFCD.BillReportPrinter;
            }

            rpt.Show();
            rpt.Dispose();
        }

        /// <summary>
        /// Instance overload for MedicineTicket with the same template and printer handling, adding
        /// a choice between printing and previewing.
        /// </summary>
        private void PrintUserReport(MedicineTicket medicineTicket, bool isPrint)
        {
            string dataDir = REPORT_DIR;

            string mdcReportPath = Application.StartupPath + dataDir + GBMMS.Windows.WholeSale.Properties.Settings.Default.MdcUserReport;
            if (!System.IO.File.Exists(mdcReportPath))
            {
                System.Windows.Forms.MessageBox.Show("药品票据模版文件已不存在，请重新选择。", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            FastReport.Report rpt = new FastReport.Report();

            FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.Office2010Silver;

            List<MedicineTicket> list = new List<MedicineTicket>();
            list.Add(medicineTicket);

            rpt.RegisterData(list, "MedicineTicket");   //与报表单据名一致
            rpt.Load(mdcReportPath);

            rpt.PrintSettings.ShowDialog = false;
            rpt.DoublePass = true;

            if (SysDispositionFCD.BillReportPrinter != "默认打印机")
            {
                rpt.PrintSettings.Printer = SysDispositionFCD.BillReportPrinter;
            }

            // When isPrint is true, Print() sends the ticket straight to the printer without a
            // preview. When it is false, Show() opens the preview as in the static overloads.
            if (isPrint)
            {
                rpt.Print();
            }
            else
            {
                rpt.Show();
            }

            rpt.Dispose();
        }
    }
}
