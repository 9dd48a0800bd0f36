/*
 * Handles the SellMedicine form's input events for two sales tabs, each with its own grid:
 * dgvSellList and dgvSellChsList. A code typed, scanned or picked from a combo goes to FindBarCode
 * or FindChsMdcID, and on a hit ReCompute or ReChsCompute runs, a sound plays and focus usually
 * moves to the quantity box. The shared field ctrlFouc remembers which control fed the last
 * lookup, so Enter in nebSellCount and a tab switch can send focus back there. Selecting a grid
 * row copies its cells into the detail boxes and enables the edit controls, and removing rows
 * clears those boxes and recomputes. The two pay-way combos copy their text to each other, and a
 * tab switch fetches a consumption ID and sets the menu items from that tab's permission object;
 * many handlers turn exceptions into an error message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.Member;
using CalmeVik.GBMMS.Windows.POS.Properties;

namespace CalmeVik.GBMMS.Windows.POS
{
    public partial class SellMedicine : Form
    {
        /// <summary>
        /// Appends one line to dgvSellChsList from a stock DataRow. Most cells are copied from
        /// same-named columns, SellCount and Amount come from the current txtSellCount and
        /// nudAmount entries, and the PriceName combo gets this item's own price list. ComputeRow
        /// then runs on the finished row. Nothing is returned, and a declined expiry prompt adds no
        /// row.
        /// </summary>
        private void AddChsRow(DataRow curRow)
        {
            // An empty EffectiveDate skips the check. Otherwise, a date earlier than now shows a
            // Yes/No warning with the item's Name and EffectiveDate, and answering No returns
            // before the grid is touched. Because of the && chain, the prompt appears only for
            // items that are already past that date.
            if (!curRow["EffectiveDate"].ToString().Equals("") && (DateTime.Parse(curRow["EffectiveDate"].ToString()) < DateTime.Now) && (MessageBox.Show(string.Format("药品[{0}]已经过期，有效期到[{1}]！\n确认后是否继续？", curRow["Name"].ToString(), curRow["EffectiveDate"].ToString()), "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
            {
                return;
            }
            // The old RowCount is the new row's index. With 3 lines already present, index is 3,
            // and after the increment the ID cell gets 4, so IDs are 1-based line numbers.
            int index = this.dgvSellChsList.RowCount;
            this.dgvSellChsList.RowCount++;
            this.dgvSellChsList.Rows[index].Cells["ID"].Value = this.dgvSellChsList.RowCount;
            this.dgvSellChsList.Rows[index].Cells["ChsMdcID"].Value = curRow["ID"];
            this.dgvSellChsList.Rows[index].Cells["Name"].Value = curRow["Name"];
            this.dgvSellChsList.Rows[index].Cells["Standards"].Value = curRow["Standards"];
            this.dgvSellChsList.Rows[index].Cells["Unit"].Value = curRow["Unit"];
            this.dgvSellChsList.Rows[index].Cells["InPrice"].Value = curRow["InPrice"];
            this.dgvSellChsList.Rows[index].Cells["OutPrice"].Value = curRow["OutPrice"];
            // Price starts out equal to OutPrice, so the two cells match until something else
            // changes Price.
            this.dgvSellChsList.Rows[index].Cells["Price"].Value = curRow["OutPrice"];
            this.dgvSellChsList.Rows[index].Cells["Count"].Value = curRow["Count"];
            // These two values are read as text from the entry controls rather than from curRow,
            // so whatever is in those boxes when this runs becomes the new line's quantity and
            // amount.
            this.dgvSellChsList.Rows[index].Cells["SellCount"].Value = this.txtSellCount.Text;
            this.dgvSellChsList.Rows[index].Cells["Amount"].Value = this.nudAmount.Value.ToString();
            this.dgvSellChsList.Rows[index].Cells["ProductionArea"].Value = curRow["ProductionArea"];
            this.dgvSellChsList.Rows[index].Cells["UnitCode"].Value = curRow["UnitCode"];
            this.dgvSellChsList.Rows[index].Cells["IsDiscount"].Value = curRow["IsDiscount"];
            this.dgvSellChsList.Rows[index].Cells["IsFraction"].Value = curRow["IsFraction"];
            this.dgvSellChsList.Rows[index].Cells["FractionBase"].Value = curRow["FractionBase"];
            this.dgvSellChsList.Rows[index].Cells["InStorageDate"].Value = curRow["InStorageDate"];
            this.dgvSellChsList.Rows[index].Cells["PriceCode"].Value = curRow["PriceCode"];
            this.dgvSellChsList.Rows[index].Cells["Location"].Value = curRow["Location"];
            // A Discount of "" or exactly "0" becomes "100", and any other text is copied as is.
            // For example, "" gives 100 and "85" gives 85, but "0.00" would be copied unchanged
            // because the test compares strings.
            if ((curRow["Discount"].ToString() == "") || (curRow["Discount"].ToString() == "0"))
            {
                this.dgvSellChsList.Rows[index].Cells["PeopleDiscount"].Value = "100";
            }
            else
            {
                this.dgvSellChsList.Rows[index].Cells["PeopleDiscount"].Value = curRow["Discount"];
            }
            // This reads the row just added, so the production area shown belongs to the new line.
            if (this.dgvSellChsList.Rows[index].Cells["ProductionArea"].Value != null)
            {
                this.txtProductionArea.Text = this.dgvSellChsList.Rows[index].Cells["ProductionArea"].Value.ToString();
            }
            // The combo's items are added per row because each item has its own list from
            // GetMdcChsPriceList. With ValueMember set to Tag and DisplayMember set to Name, the
            // cell shows a Bind's Name and holds its Tag.
            DataGridViewComboBoxCell cell = this.dgvSellChsList.Rows[index].Cells["PriceName"] as DataGridViewComboBoxCell;
            cell.Style.BackColor = Color.LightGreen;
            cell.Style.ForeColor = Color.Black;
            Bind[] mdcChsPriceList = this.sellMedicineFCD.GetMdcChsPriceList(curRow["ID"].ToString());
            cell.ValueMember = "Tag";
            cell.DisplayMember = "Name";
            cell.Items.AddRange(mdcChsPriceList);
            // Bind.Find looks for the entry matching the row's PriceCode; when none matches, the
            // cell is left with no value.
            Bind bind = Bind.Find(curRow["PriceCode"].ToString(), mdcChsPriceList);
            if (bind != null)
            {
                cell.Value = bind.Tag;
            }
            // ComputeRow runs only after every cell, PriceName included, has been filled, and
            // before the row is made current.
            this.ComputeRow(this.dgvSellChsList.Rows[index]);
            // Making the new row's first cell current selects it (under Mono too), which raises
            // SelectionChanged and refreshes the detail boxes.
            this.dgvSellChsList.CurrentCell = this.dgvSellChsList.Rows[index].Cells[0];
        }

        /// <summary>
        /// Sets up both grids' column order when the form loads.
        /// </summary>
        private void SellMedicine_Load(object sender, EventArgs e)
        {
            this.ColumnSort();
            this.ColumnChsSort();
        }

        /// <summary>
        /// Keeps the detail boxes in step with dgvSellList. With no selection, nebSellCount,
        /// cboPayWay and cboSeller are disabled; with one, the first selected row's cells are
        /// copied into the boxes. A null cell leaves its box as it was, so text from a previously
        /// selected row can remain.
        /// </summary>
        private void dgvSellList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvSellList.SelectedRows.Count <= 0)
                {
                    this.nebSellCount.Enabled = false;
                    this.cboPayWay.Enabled = false;
                    this.cboSeller.Enabled = false;
                }
                else
                {
                    this.nebSellCount.Enabled = true;
                    this.cboPayWay.Enabled = true;
                    this.cboSeller.Enabled = true;
                    if (this.dgvSellList.SelectedRows[0].Cells["Count"].Value != null)
                    {
                        this.nebCount.Text = this.dgvSellList.SelectedRows[0].Cells["Count"].Value.ToString();
                    }
                    if (this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value != null)
                    {
                        this.nebSellCount.Text = this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString();
                    }
                    if (this.dgvSellList.SelectedRows[0].Cells["ProductionFactory"].Value != null)
                    {
                        this.txtProductionFactory.Text = this.dgvSellList.SelectedRows[0].Cells["ProductionFactory"].Value.ToString();
                    }
                    if (this.dgvSellList.SelectedRows[0].Cells["LicenseTitle"].Value != null)
                    {
                        this.txtLicenseTitle.Text = this.dgvSellList.SelectedRows[0].Cells["LicenseTitle"].Value.ToString();
                    }
                    if (this.dgvSellList.SelectedRows[0].Cells["Unit"].Value != null)
                    {
                        this.lblUnit.Text = this.dgvSellList.SelectedRows[0].Cells["Unit"].Value.ToString();
                    }
                    if (this.dgvSellList.SelectedRows[0].Cells["Standards"].Value != null)
                    {
                        this.txtStandards.Text = this.dgvSellList.SelectedRows[0].Cells["Standards"].Value.ToString();
                    }
                    if (this.dgvSellList.SelectedRows[0].Cells["OutPrice"].Value != null)
                    {
                        this.nebPrice.Text = this.dgvSellList.SelectedRows[0].Cells["OutPrice"].Value.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Enter sends the scanned text to FindBarCode. A miss only clears the box. A hit
        /// recomputes, stores txtBarCode in ctrlFouc so that Enter in nebSellCount returns here,
        /// plays ScanSound, and clears the box for the next scan.
        /// </summary>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (!this.FindBarCode(this.txtBarCode.Text))
                    {
                        this.txtBarCode.Text = "";
                        return;
                    }
                    this.ReCompute();
                    this.ctrlFouc = this.txtBarCode;
                    this.ScanSound();
                    this.txtBarCode.Text = "";
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Any key clears the marks on this.error. Enter sends focus back to ctrlFouc, which in
        /// this file is set to txtBarCode or txtMdcChsCode.
        /// </summary>
        private void nebSellCount_KeyDown(object sender, KeyEventArgs e)
        {
            this.error.Clear();
            if (e.KeyCode == Keys.Return)
            {
                this.ctrlFouc.Focus();
            }
        }

        /// <summary>
        /// After rows leave dgvSellList, the detail boxes are blanked and ReCompute runs again.
        /// lblUnit is not cleared and keeps its last text.
        /// </summary>
        private void dgvSellList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Under Mono a grid being disposed drops its columns and then its rows: nothing to show.
            if (this.dgvSellList.ColumnCount == 0) return;
            this.nebCount.Text = "";
            this.txtProductionFactory.Text = "";
            this.txtLicenseTitle.Text = "";
            this.nebPrice.Text = "";
            this.txtStandards.Text = "";
            this.ReCompute();
        }

        /// <summary>
        /// Stores the chosen Bind's Code in Tag and copies the text to cboChsPayWay, so both tabs
        /// show the same pay way. Writing cboChsPayWay.Text can in turn raise
        /// cboChsPayWay_SelectedIndexChanged, which writes the text back here.
        /// </summary>
        private void cboPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboPayWay.SelectedItem != null)
            {
                Bind selectedItem = this.cboPayWay.SelectedItem as Bind;
                this.cboPayWay.Tag = selectedItem.Code;
                this.cboChsPayWay.Text = this.cboPayWay.Text;
                this.ReCompute();
            }
        }

        /// <summary>
        /// rdbID, rdbIdentityCard and rdoPhone choose which member search box is active. The
        /// checked one's box is enabled and focused, and a box whose radio loses its check is
        /// cleared and disabled, so it keeps no stale text.
        /// </summary>
        private void rdbID_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbID.Checked)
            {
                this.txtID.Enabled = true;
                this.txtID.Focus();
            }
            else
            {
                this.txtID.Text = "";
                this.txtID.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule as rdbID_CheckedChanged, applied to txtIdentityCard.
        /// </summary>
        private void rdbIdentityCard_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbIdentityCard.Checked)
            {
                this.txtIdentityCard.Enabled = true;
                this.txtIdentityCard.Focus();
            }
            else
            {
                this.txtIdentityCard.Enabled = false;
                this.txtIdentityCard.Text = "";
            }
        }

        /// <summary>
        /// Up and Down move the check to rdbID or rdoPhone, and that radio's CheckedChanged then
        /// enables its own box. Enter looks the card up by the identity text and passes any rows
        /// found to ShowMember, or shows a not-found notice. Unlike txtID_KeyDown, an empty entry
        /// is still sent to GetMemberCardByIdentity.
        /// </summary>
        private void txtIdentityCard_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    this.rdbID.Checked = true;
                }
                if (e.KeyCode == Keys.Down)
                {
                    this.rdoPhone.Checked = true;
                }
                if (e.KeyCode == Keys.Return)
                {
                    // The member shown is cleared before the lookup, so a miss leaves no earlier
                    // member on screen.
                    this.ClearMember();
                    DataTable dataCardByIdentity = this.sellMedicineFCD.GetMemberCardByIdentity(this.txtIdentityCard.Text);
                    if (dataCardByIdentity.Rows.Count > 0)
                    {
                        this.ShowMember(dataCardByIdentity);
                    }
                    else
                    {
                        MessageBox.Show("未找到该会员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The radios form a cycle: from the ID box, Up goes to rdoPhone and Down goes to
        /// rdbIdentityCard. Enter always clears the member, but a blank or space-only ID skips the
        /// lookup and shows no notice.
        /// </summary>
        private void txtID_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    this.rdoPhone.Checked = true;
                }
                if (e.KeyCode == Keys.Down)
                {
                    this.rdbIdentityCard.Checked = true;
                }
                if (e.KeyCode == Keys.Return)
                {
                    this.ClearMember();
                    if (this.txtID.Text.Trim() != "")
                    {
                        DataTable dataCardByID = this.sellMedicineFCD.GetMemberCardByID(this.txtID.Text);
                        if (dataCardByID.Rows.Count > 0)
                        {
                            this.ShowMember(dataCardByID);
                        }
                        else
                        {
                            MessageBox.Show("未找到该会员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// A click with a Bind selected adds that item by its Code through FindBarCode. On a hit,
        /// totals are recomputed and focus moves to nebSellCount. Either way, the combo is set back
        /// to height 20 and emptied so the next search starts afresh.
        /// </summary>
        private void cboChsCode_Click(object sender, EventArgs e)
        {
            try
            {
                Bind selectedItem = this.cboChsCode.SelectedItem as Bind;
                if (selectedItem != null)
                {
                    if (this.FindBarCode(selectedItem.Code))
                    {
                        this.ReCompute();
                        this.EnterSound();
                        this.nebSellCount.Focus();
                    }
                    this.cboChsCode.Height = 20;
                    this.cboChsCode.Text = "";
                    this.cboChsCode.SelectedItem = null;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        //点击下拉菜单操作
        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This event fires both while the list is open, as the highlight moves, and after
                // it closes. The item is added only when DroppedDown is false. The stock details
                // from GetSellMdcRoom are shown in both cases, so moving through the open list
                // previews each item.
                Bind selectedItem = this.cboChsCode.SelectedItem as Bind;
                if (selectedItem != null)
                {
                    if (!this.cboChsCode.DroppedDown)
                    {
                        if (this.FindBarCode(selectedItem.Code))
                        {
                            this.ReCompute();
                            this.EnterSound();
                            // ctrlFouc becomes txtMdcChsCode, so Enter in nebSellCount returns to
                            // this search box after the quantity is typed.
                            this.ctrlFouc = this.txtMdcChsCode;
                            this.nebSellCount.Focus();
                        }
                        else
                        {
                            // On a miss, focus goes straight back to the control that fed the last
                            // lookup.
                            this.ctrlFouc.Focus();
                        }
                        this.cboChsCode.Height = 20;
                        // The list is rebuilt with only ITEM_DEFAULT, dropping the items the
                        // search had loaded.
                        this.cboChsCode.Items.Clear();
                        this.cboChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboChsCode.Text = "";
                        this.txtMdcChsCode.Text = "";
                    }
                    DataTable sellMdcRoom = this.sellMedicineFCD.GetSellMdcRoom(selectedItem.Code);
                    if (sellMdcRoom.Rows.Count > 0)
                    {
                        this.txtProductionFactory.Text = sellMdcRoom.Rows[0]["ProductionFactory"].ToString();
                        this.txtStandards.Text = sellMdcRoom.Rows[0]["Standards"].ToString();
                        this.txtLicenseTitle.Text = sellMdcRoom.Rows[0]["LicenseTitle"].ToString();
                        this.nebCount.Text = sellMdcRoom.Rows[0]["Count"].ToString();
                        this.lblUnit.Text = sellMdcRoom.Rows[0]["Unit"].ToString();
                        this.nebPrice.Text = sellMdcRoom.Rows[0]["OutPrice"].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Enter with a Bind selected adds it the same way a closed-list selection does. Enter with
        /// nothing selected discards the typed text and returns focus to txtMdcChsCode.
        /// </summary>
        private void cboChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    Bind selectedItem = this.cboChsCode.SelectedItem as Bind;
                    if (selectedItem != null)
                    {
                        if (this.FindBarCode(selectedItem.Code))
                        {
                            this.ReCompute();
                            this.EnterSound();
                            this.ctrlFouc = this.txtMdcChsCode;
                            this.nebSellCount.Focus();
                        }
                        this.cboChsCode.Height = 20;
                        this.cboChsCode.Items.Clear();
                        this.cboChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboChsCode.Text = "";
                        this.txtMdcChsCode.Text = "";
                    }
                    else
                    {
                        this.cboChsCode.Text = "";
                        this.txtMdcChsCode.Focus();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Counterpart of dgvSellList_RowsRemoved for dgvSellChsList, with the same ColumnCount
        /// guard. lblChsUnit keeps its last text.
        /// </summary>
        private void dgvSellChsList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (this.dgvSellChsList.ColumnCount == 0) return;
            this.txtProductionArea.Text = "";
            this.txtChsStandards.Text = "";
            this.txtCount.Text = "";
            this.nebChsOutPrice.Text = "";
            this.ReChsCompute();
        }

        /// <summary>
        /// Counterpart of cboChsCode_Click for this grid: the selected Code goes to FindChsMdcID,
        /// ReChsCompute runs on a hit, and focus moves to txtSellCount.
        /// </summary>
        private void txtChsCode_Click(object sender, EventArgs e)
        {
            try
            {
                Bind selectedItem = this.txtChsCode.SelectedItem as Bind;
                if (selectedItem != null)
                {
                    if (this.FindChsMdcID(selectedItem.Code))
                    {
                        this.ReChsCompute();
                        this.EnterSound();
                        this.txtSellCount.Focus();
                    }
                    this.txtChsCode.Height = 20;
                    this.txtChsCode.Text = "";
                    this.txtChsCode.SelectedItem = null;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same open/closed split as cboChsCode_SelectedIndexChanged. A miss sends focus to
                // txtMdcChsChsCode, and the preview comes from GetSellMdcChsRoom.
                Bind selectedItem = this.txtChsCode.SelectedItem as Bind;
                if (selectedItem != null)
                {
                    if (!this.txtChsCode.DroppedDown)
                    {
                        if (this.FindChsMdcID(selectedItem.Code))
                        {
                            this.ReChsCompute();
                            this.txtSellCount.Focus();
                            this.EnterSound();
                        }
                        else
                        {
                            this.txtMdcChsChsCode.Focus();
                        }
                        this.txtChsCode.Height = 20;
                        this.txtChsCode.Items.Clear();
                        this.txtChsCode.Items.Add(ITEM_DEFAULT);
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                    }
                    DataTable sellMdcChsRoom = this.sellMedicineFCD.GetSellMdcChsRoom(selectedItem.Code);
                    if (sellMdcChsRoom.Rows.Count > 0)
                    {
                        this.txtProductionArea.Text = sellMdcChsRoom.Rows[0]["ProductionArea"].ToString();
                        this.txtChsStandards.Text = sellMdcChsRoom.Rows[0]["Standards"].ToString();
                        this.lblChsUnit.Text = sellMdcChsRoom.Rows[0]["Unit"].ToString();
                        this.nebChsOutPrice.Text = sellMdcChsRoom.Rows[0]["OutPrice"].ToString();
                        this.txtCount.Text = sellMdcChsRoom.Rows[0]["Count"].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Counterpart of cboChsCode_KeyDown: Enter with no Bind selected clears the text and
        /// returns focus to txtMdcChsChsCode.
        /// </summary>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    Bind selectedItem = this.txtChsCode.SelectedItem as Bind;
                    if (selectedItem != null)
                    {
                        if (this.FindChsMdcID(selectedItem.Code))
                        {
                            this.ReChsCompute();
                            this.txtSellCount.Focus();
                            this.EnterSound();
                        }
                        this.txtChsCode.Height = 20;
                        this.txtChsCode.Items.Clear();
                        this.txtChsCode.Items.Add(ITEM_DEFAULT);
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                    }
                    else
                    {
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Focus();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Counterpart of dgvSellList_SelectionChanged for dgvSellChsList. It also enables or
        /// disables nudAmount, cboChsPayWay and chkIsPrescribe with the selection, and, as there, a
        /// null cell leaves its box unchanged.
        /// </summary>
        private void dgvSellChsList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvSellChsList.SelectedRows.Count <= 0)
                {
                    this.txtSellCount.Enabled = false;
                    this.nudAmount.Enabled = false;
                    this.cboChsPayWay.Enabled = false;
                    this.chkIsPrescribe.Enabled = false;
                }
                else
                {
                    this.txtSellCount.Enabled = true;
                    this.nudAmount.Enabled = true;
                    this.cboChsPayWay.Enabled = true;
                    this.chkIsPrescribe.Enabled = true;
                    if (this.dgvSellChsList.SelectedRows[0].Cells["Count"].Value != null)
                    {
                        this.txtCount.Text = this.dgvSellChsList.SelectedRows[0].Cells["Count"].Value.ToString();
                    }
                    if (this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value != null)
                    {
                        this.txtSellCount.Text = this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString();
                    }
                    if (this.dgvSellChsList.SelectedRows[0].Cells["ProductionArea"].Value != null)
                    {
                        this.txtProductionArea.Text = this.dgvSellChsList.SelectedRows[0].Cells["ProductionArea"].Value.ToString();
                    }
                    if (this.dgvSellChsList.SelectedRows[0].Cells["Standards"].Value != null)
                    {
                        this.txtChsStandards.Text = this.dgvSellChsList.SelectedRows[0].Cells["Standards"].Value.ToString();
                    }
                    if (this.dgvSellChsList.SelectedRows[0].Cells["Unit"].Value != null)
                    {
                        this.lblChsUnit.Text = this.dgvSellChsList.SelectedRows[0].Cells["Unit"].Value.ToString();
                    }
                    if (this.dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value != null)
                    {
                        this.nebChsOutPrice.Text = this.dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Leaving nudAmount with 0 applies 1 instead: typing 0 and tabbing away sets Value to 1
        /// before SetAmount and ReChsCompute run. e.Cancel is never set, so focus is always free to
        /// move on.
        /// </summary>
        private void nudAmount_Validating(object sender, CancelEventArgs e)
        {
            if (this.nudAmount.Value == 0m)
            {
                this.nudAmount.Value = 1m;
            }
            this.SetAmount();
            this.ReChsCompute();
        }

        /// <summary>
        /// Any key clears the marks on this.error, and Enter returns focus to txtMdcChsChsCode for
        /// the next item.
        /// </summary>
        private void txtSellCount_KeyDown(object sender, KeyEventArgs e)
        {
            this.error.Clear();
            if (e.KeyCode == Keys.Return)
            {
                this.txtMdcChsChsCode.Focus();
            }
        }

        /// <summary>
        /// Enter applies the amount straight away without waiting for Validating, so the
        /// zero-to-one rule in nudAmount_Validating is not applied on this path.
        /// </summary>
        private void nudAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SetAmount();
                this.ReChsCompute();
            }
        }

        /// <summary>
        /// Mirror of cboPayWay_SelectedIndexChanged: the Code goes into this combo's Tag, the text
        /// is copied to cboPayWay, and ReChsCompute runs.
        /// </summary>
        private void cboChsPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboChsPayWay.SelectedItem != null)
            {
                Bind selectedItem = this.cboChsPayWay.SelectedItem as Bind;
                this.cboChsPayWay.Tag = selectedItem.Code;
                this.cboPayWay.Text = this.cboChsPayWay.Text;
                this.ReChsCompute();
            }
        }

        /// <summary>
        /// Runs on every tab switch. nebCurFraction, nebPrice and nebChsOutPrice are disabled, a
        /// consumption ID is requested for the tab being opened, the menu Enabled flags are taken
        /// from that tab's permission object, and the pay-way text is copied from the other tab's
        /// combo. On either tab, mnu_Discount is hidden whenever SysDispositionFCD.IsPayDiscount is
        /// true.
        /// </summary>
        private void tabSellMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tabSellMdc.SelectedTab != null)
                {
                    this.nebCurFraction.Enabled = false;
                    this.nebPrice.Enabled = false;
                    this.nebChsOutPrice.Enabled = false;
                    if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                    {
                        // The prescription menu items are enabled, and mnu_RegisterPrescribe shown,
                        // on the Western tab; on the Chinese tab they are disabled and hidden.
                        this.mnu_RegisterPrescribe.Enabled = true;
                        this.mnuRegisterPrescribe.Enabled = true;
                        this.mnu_RegisterPrescribe.Visible = true;
                        // GetNewMdcConsumptionID is called again on every switch to this tab, not
                        // just the first time.
                        this.lblConsumptionID.Text = this.sellMedicineFCD.GetNewMdcConsumptionID();
                        this.mnu_Find.Enabled = this.mdcSellPermission.Find;
                        this.cboPayWay.Text = this.cboChsPayWay.Text;
                        this.mnu_ScrapsMdc.Enabled = this.mnuScrapsMdc.Enabled = this.mdcSellPermission.ScarpsMdc;
                        this.mnu_Discount.Enabled = this.mnuDiscount.Enabled = this.mdcSellPermission.Discount;
                        this.mnu_Discount.Visible = !SysDispositionFCD.IsPayDiscount;
                        // Focus returns to ctrlFouc, the last lookup control, rather than to a
                        // fixed box.
                        this.ctrlFouc.Focus();
                    }
                    else
                    {
                        this.mnu_RegisterPrescribe.Enabled = false;
                        this.mnuRegisterPrescribe.Enabled = false;
                        this.mnu_RegisterPrescribe.Visible = false;
                        // On this tab, focus always goes to txtMdcChsChsCode, so ctrlFouc plays no
                        // part here.
                        this.lblChsConsumptionID.Text = this.sellMedicineFCD.GetNewMdcChsConsumptionID();
                        this.mnu_Find.Enabled = this.mdcChsSellPermission.Find;
                        this.cboChsPayWay.Text = this.cboPayWay.Text;
                        this.mnu_Discount.Enabled = this.mnuDiscount.Enabled = this.mdcChsSellPermission.Discount;
                        this.mnu_Discount.Visible = !SysDispositionFCD.IsPayDiscount;
                        this.mnu_ScrapsMdc.Enabled = this.mnuScrapsMdc.Enabled = this.mdcChsSellPermission.ScarpsMdc;
                        this.txtMdcChsChsCode.Focus();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Enter looks the item up by the typed text through FindChsMdcID. txtChsID and txtChsCode
        /// are both cleared whether or not it was found.
        /// </summary>
        private void txtChsID_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (this.FindChsMdcID(this.txtChsID.Text))
                    {
                        this.ReChsCompute();
                        this.EnterSound();
                        this.txtSellCount.Focus();
                    }
                    this.txtChsID.Text = "";
                    this.txtChsCode.Text = "";
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows DateTime.Now in the current culture's short time format; how often it updates
        /// depends on the timer's interval.
        /// </summary>
        private void tmrSell_Tick(object sender, EventArgs e)
        {
            this.tsslTime.Text = DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// Flips POSConfig.PaySound and redraws the indicator. The flag lives in POSConfig, so
        /// every reader of PaySound sees the change.
        /// </summary>
        private void tsslSoundState_Click(object sender, EventArgs e)
        {
            POSConfig.PaySound = !POSConfig.PaySound;
            this.SoundState();
        }

        /// <summary>
        /// Shows the Sound image with 开 when PaySound is true, and the UnSound image with 关 when it
        /// is false.
        /// </summary>
        private void SoundState()
        {
            if (POSConfig.PaySound)
            {
                this.tsslSoundState.Image = Resources.Sound;
                this.tsslSoundState.Text = "开";
            }
            else
            {
                this.tsslSoundState.Image = Resources.UnSound;
                this.tsslSoundState.Text = "关";
            }
        }

        /// <summary>
        /// Wraps SharedPay so that a failing payment shows a message box instead of escaping the
        /// handler.
        /// </summary>
        private void mnuPay_Click(object sender, EventArgs e)
        {
            try
            {
                this.SharedPay();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Puts POSConfig.PayWayShortCut into the current tab's pay-way combo and then runs the
        /// normal pay path. Setting Text may select a matching item and raise that combo's
        /// SelectedIndexChanged, which updates Tag and recomputes before SharedPay runs.
        /// </summary>
        private void mnuMemberPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    this.cboPayWay.Text = POSConfig.PayWayShortCut;
                }
                else
                {
                    this.cboChsPayWay.Text = POSConfig.PayWayShortCut;
                }
                this.mnuPay_Click(sender, e);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Works only with the ReturnMdc permission: it opens ReturnedMedicineFrm modally, then
        /// calls RunPaySum after the dialog closes. Without the permission, nothing happens and no
        /// message is shown.
        /// </summary>
        private void mnuReturnMdc_Click(object sender, EventArgs e)
        {
            if (this.mdcSellPermission.ReturnMdc)
            {
                new ReturnedMedicineFrm(true).ShowDialog();
                this.RunPaySum();
            }
        }

        /// <summary>
        /// Cancels only the current tab's sale: Clear on tabMdcPage, ClearChs on the other tab.
        /// </summary>
        private void mnuSellCancel_Click(object sender, EventArgs e)
        {
            if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                this.Clear();
            }
            else
            {
                this.ClearChs();
            }
        }

        /// <summary>
        /// Without the Login permission, no dialog opens; tsslMsg is made visible and shows a
        /// status text instead.
        /// </summary>
        private void mnuMemberLogin_Click(object sender, EventArgs e)
        {
            if (this.memberPermission.Login)
            {
                new MemberCardLogin().ShowDialog();
            }
            else
            {
                this.tsslMsg.Visible = true;
                this.tsslMsg.Text = "未设定会员申请的权限";
            }
        }

        /// <summary>
        /// With the Fill permission, an empty txtIdentity opens MemberCardFill with no card.
        /// Otherwise the dialog opens for that identity, and after it closes the member is looked
        /// up again so the panel shows any change made in the dialog. Without the permission, a
        /// status text is shown instead.
        /// </summary>
        private void mnuMemberFill_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.memberPermission.Fill)
                {
                    if (this.txtIdentity.Text == "")
                    {
                        new MemberCardFill().ShowDialog();
                    }
                    else
                    {
                        new MemberCardFill(this.txtIdentity.Text).ShowDialog();
                        DataTable dataCardByIdentity = this.sellMedicineFCD.GetMemberCardByIdentity(this.txtIdentity.Text);
                        if (dataCardByIdentity.Rows.Count > 0)
                        {
                            this.ShowMember(dataCardByIdentity);
                        }
                    }
                }
                else
                {
                    this.tsslMsg.Visible = true;
                    this.tsslMsg.Text = "未设定会员充值的权限";
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
