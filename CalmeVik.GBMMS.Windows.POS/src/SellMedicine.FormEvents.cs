/*
 * Event handlers for the medicine sale form, which has a Western-medicine tab and a
 * Chinese-medicine tab, each with its own sale grid. Most handlers check whether the selected tab
 * is named "tabMdcPage" to choose which grid, permission set or dialog to use. Edits to discounts,
 * prices, batches, prescription state or member state end in ReCompute or ReChsCompute, so the
 * totals follow them. Held sales are kept in the static DelayedPayFrm.DelayPayList: one menu item
 * parks the current grids there, or brings a parked sale back when both grids are empty. Member
 * lookup works by phone, by a pick list or by identity, and the shown member is cleared before a
 * new one is shown. Static helpers let drop-down grid cells show and resolve item names when a
 * cell holds the name instead of the item's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.POS.Print;

namespace CalmeVik.GBMMS.Windows.POS
{
    /// <summary>
    /// 药品销售单
    /// </summary>
    public partial class SellMedicine : Form
    {
        /// <summary>
        ///  销售药品窗体显示
        /// </summary>
        /// <param name="sender">SellMedicine</param>
        /// <param name="e">显示事件</param>
        private void SellMedicine_Shown(object sender, System.EventArgs e)
        {
            try
            {
                // The pay totals are computed first, so the form opens with current sums even if
                // the permission check below then exits.
                this.RunPaySum();
                // A null selected tab means no tab page was left on the form, so the user has no
                // sale permission; the whole application exits instead of showing an empty form.
                if (this.tabSellMdc.SelectedTab == null)
                {
                    MessageBox.Show("未分配权限！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }

                // The first input focus follows the starting tab: the Western tab's entry control,
                // or the Chinese-medicine code box.
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    this.ctrlFouc.Focus();
                }
                else
                {
                    this.txtChsCode.Focus();
                }

                // 初始化顾客显示屏
                if (!POSConfig.PoleDisplayer)
                {
                    SerialPortOutput.PortName = POSConfig.PoleDisplayerPort;
                    SerialPortOutput.Init();
                }
            }
            catch (Exception error)
            {
                // Any failure while the form opens, including serial-port setup, is shown in a
                // message box and the form stays open.
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///  编辑方剂数量菜单单击
        /// </summary>
        /// <param name="sender">MenuStrip对象</param>
        /// <param name="e">单击动作</param>
        private void mnuEditFraction_Click(object sender, System.EventArgs e)
        {
            // Whether the current-dose box can be edited comes from the permission set of the
            // active tab. Focus is requested in both cases, but a disabled box does not take
            // focus, so nothing changes for users without the EditFraction permission.
            if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                this.nebCurFraction.Enabled = this.mdcSellPermission.EditFraction;
                this.nebCurFraction.Focus();
            }
            else
            {
                this.nebCurFraction.Enabled = this.mdcChsSellPermission.EditFraction;
                this.nebCurFraction.Focus();
            }
        }

        /// <summary>
        ///  当前方剂数量文本框文本改变事件
        /// </summary>
        /// <param name="sender">当前方剂数量文本框对象</param>
        /// <param name="e">编辑事件</param>
        private void nebCurFraction_TextChanged(object sender, System.EventArgs e)
        {
            // The total dose count is the stored count plus the current one. For example, 3
            // already entered and 2 typed now shows 5. It is rewritten on every keystroke in the
            // current box.
            this.nebAllFraction.Text = Convert.ToString(this.nebFraction.Value + this.nebCurFraction.Value);
        }

        /// <summary>
        ///  调用计算器菜单单击事件
        /// </summary>
        /// <param name="sender">调用计算器菜单选项</param>
        /// <param name="e">单击动作</param>
        private void mnu_Calc_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Every running calculator process is killed before a new one starts, so repeated
                // clicks leave exactly one calculator open. A kill that fails, for example on a
                // process that has already ended, lands in the catch and stops the new start.
                System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcessesByName("calc");
                foreach (System.Diagnostics.Process proc in procs)
                {
                    proc.Kill();
                }
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 是否开处方复选框CheckedChanged事件
        /// </summary>
        /// <param name="sender">是否开处方复选框</param>
        /// <param name="e">改变事件</param>
        private void chkIsPrescribe_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Toggling the prescription box changes only the Chinese-medicine totals, so only
                // ReChsCompute runs here.
                this.ReChsCompute();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 开处方菜单单击事件
        /// </summary>
        /// <param name="sender">开处方菜单</param>
        /// <param name="e">单击事件</param>
        private void mnuPrescribe_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The menu acts only on the Chinese-medicine tab. Setting Checked to true when it
                // is already true raises no change event, so no recompute happens then.
                if (this.tabSellMdc.SelectedTab.Name != "tabMdcPage")
                {
                    this.chkIsPrescribe.Checked = true;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///  报损单菜单单击事件
        /// </summary>
        /// <param name="sender">报损单功能菜单</param>
        /// <param name="e">单击动作</param>
        private void mnuScrapsMdc_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The scrap dialogs get a fixed permission that hides purchase prices and shows
                // retail prices. It does not depend on the logged-in user's sale permissions.
                MdcRoomPermission mdcRoomPermission = new MdcRoomPermission();
                mdcRoomPermission.ViewInPrice = false;   // 进价
                mdcRoomPermission.ViewOutPrice = true;    // 零售价

                // The Western tab opens the Western scrap dialog; any other tab opens the
                // Chinese-medicine one.
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    ScrapsMdcFrm scrapsMdcFrm = new ScrapsMdcFrm(mdcRoomPermission);
                    scrapsMdcFrm.ShowDialog();
                }
                else
                {
                    ScrapsMdcChsFrm scrapsMdcChsFrm = new ScrapsMdcChsFrm(mdcRoomPermission);
                    scrapsMdcChsFrm.ShowDialog();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///  挂单菜单单击事件
        /// </summary>
        /// <param name="sender">挂单菜单项</param>
        /// <param name="e">单击动作</param>
        private void mnuDekayPay_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A new picker is built on each click, but DelayPayList is reached through the
                // type, so held sales stay across clicks and picker instances.
                DelayedPayFrm delayedPayFrm = new DelayedPayFrm(new DelayPay());
                //这里是取单
                if (this.dgvSellList.RowCount == 0 && this.dgvSellChsList.RowCount == 0)
                {
                    // With nothing held, retrieving quietly does nothing.
                    if (DelayedPayFrm.DelayPayList.Keys.Count == 0)
                    {
                        return;
                    }

                    // A single held sale is taken out directly by index 0 with no dialog. With two
                    // or more, the picker is shown and only a Yes result goes on.
                    if (DelayedPayFrm.DelayPayList.Keys.Count == 1)
                    {
                        delayedPayFrm.DelayPayOut(0);
                    }
                    else
                    {
                        // The picker's grids are set to show drop-down cells by name before it is
                        // displayed, since its preview paints the same combo columns as this form.
                        ComboCellsByName(delayedPayFrm);
                        if (delayedPayFrm.ShowDialog() != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    // The held rows are copied back into the form's grids before members, tab and
                    // totals are restored, because the later sort, count and recompute calls read
                    // these grids.
                    Tool.CopyDataGrid(delayedPayFrm.CurDelayPay.DataMdc, this.dgvSellList);
                    Tool.CopyDataGrid(delayedPayFrm.CurDelayPay.DataMdcChs, this.dgvSellChsList);

                    // Any member shown before retrieval is cleared first, so a held non-member
                    // sale does not inherit the previous customer.
                    this.ClearMember();

                    if (delayedPayFrm.CurDelayPay.IsMember)
                    {
                        // The one stored pay way goes into both pay-way boxes. The member is
                        // looked up again by the stored identity; if no card is found, the sale is
                        // restored without member details.
                        this.cboPayWay.Text = this.cboChsPayWay.Text = delayedPayFrm.CurDelayPay.PayWay;
                        DataTable dt = this.sellMedicineFCD.GetMemberCardByIdentity(delayedPayFrm.CurDelayPay.Identfy);
                        if (dt.Rows.Count > 0)
                        {
                            this.ShowMember(dt);
                        }
                    }

                    // A sale with any Chinese-medicine rows reopens on that tab with its
                    // prescription flag. Otherwise it opens on the Western tab and the stored
                    // prescription flag is not applied.
                    if (delayedPayFrm.CurDelayPay.DataMdcChs.RowCount > 0)
                    {
                        this.tabSellMdc.SelectedTab = this.tabMdcChsPage;
                        this.chkIsPrescribe.Checked = delayedPayFrm.CurDelayPay.IsPrescribe;
                    }
                    else
                    {
                        this.tabSellMdc.SelectedTab = this.tabMdcPage;
                    }

                    // Sorting and row counts are refreshed for both grids, then both totals are
                    // recomputed, so discounts and member pricing apply to the restored rows.
                    this.ColumnSort();
                    this.ColumnChsSort();
                    this.RefreshMdcCount();
                    this.RefreshMdcChsCount();
                    this.ReChsCompute();
                    this.ReCompute();
                }
                else//这里是挂单
                {
                    // Holding records who the customer is, the prescription flag and the Western
                    // pay way, then copies both grids into the held record.
                    DelayPay delayPay = new DelayPay();
                    // A sale counts as a member sale whenever the identity box has any text, even
                    // spaces. The stored identity itself is trimmed.
                    if (this.txtIdentity.Text.Length > 0)
                    {
                        delayPay.IsMember = true;
                    }
                    delayPay.Name = this.txtName.Text.Trim();
                    delayPay.Identfy = this.txtIdentity.Text.Trim();
                    // The "HH" format is a 24-hour clock, so a sale held at 9 in the morning and
                    // one held at 9 in the evening show different times in the held-sale list.
                    delayPay.Time = DateTime.Now.ToString("HH:mm:ss");
                    delayPay.IsPrescribe = this.chkIsPrescribe.Checked;
                    delayPay.PayWay = this.cboPayWay.Text;
                    Tool.CopyDataGrid(this.dgvSellList, delayPay.DataMdc);
                    Tool.CopyDataGrid(this.dgvSellChsList, delayPay.DataMdcChs);
                    // The record is added before the form is cleared. Clearing first would store
                    // empty grids.
                    delayedPayFrm.DelayPayAdd(delayPay);

                    this.ClearChs();
                    this.Clear();
                    this.ClearMember();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///  西药panel上单击鼠标事件
        /// </summary>
        /// <param name="sender">西药panel</param>
        /// <param name="e">鼠标单击动作</param>
        private void plnMdc_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right click builds the menu. Its state is worked out fresh each time from
            // both grids and the held-sale list.
            if (e.Button == MouseButtons.Right)
            {
                // The delete item and its separator are hidden from this panel's menu; its Enabled
                // state is still set below from the Western row count.
                this.mnu_Delete.Visible = false;
                this.tsmSplit.Visible = false;

                // Both grids empty means the item retrieves, enabled only when something is held.
                // Any row in either grid means the item holds, always enabled.
                if (this.dgvSellChsList.RowCount == 0 & this.dgvSellList.RowCount == 0)
                {
                    this.mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        this.mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        this.mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    this.mnu_DekayPay.Text = "挂单";
                    this.mnu_DekayPay.Enabled = true;
                }

                if (this.dgvSellList.RowCount > 0)
                {
                    this.mnu_Delete.Enabled = true;
                }
                else
                {
                    this.mnu_Delete.Enabled = false;
                }

                // The cursor's screen position is turned into form coordinates because the menu is
                // shown relative to this form.
                this.cmsSellMdc.Show(this, this.PointToClient(Cursor.Position));
            }
        }

        /// <summary>
        /// 中药panel上单击鼠标事件
        /// </summary>
        /// <param name="sender">中药panel</param>
        /// <param name="e">鼠标单击动作</param>
        private void plnMdcChs_MouseDown(object sender, MouseEventArgs e)
        {
            // Works like the Western panel's handler, except that the delete item's Enabled state
            // follows the Chinese-medicine grid.
            if (e.Button == MouseButtons.Right)
            {
                this.mnu_Delete.Visible = false;
                this.tsmSplit.Visible = false;

                if (this.dgvSellChsList.RowCount == 0 & this.dgvSellList.RowCount == 0)
                {
                    this.mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        this.mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        this.mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    this.mnu_DekayPay.Text = "挂单";
                    this.mnu_DekayPay.Enabled = true;
                }

                if (this.dgvSellChsList.RowCount > 0)
                {
                    this.mnu_Delete.Enabled = true;
                }
                else
                {
                    this.mnu_Delete.Enabled = false;
                }

                this.cmsSellMdc.Show(this, this.PointToClient(Cursor.Position));
            }
        }

        /// <summary>
        /// 登记处方菜单单击事件
        /// </summary>
        /// <param name="sender">登记处方菜单选项</param>
        /// <param name="e">单击动作</param>
        private void mnuRegisterPrescribe_Click(object sender, System.EventArgs e)
        {
            try
            {

                // With no Western rows, the dialog opens with its default constructor. Whenever
                // the Western list has rows, it gets the consumption ID, the fixed "0", the
                // Western grid and the member identity.
                RegisterPrescribeFrm regPrescribeFrm = new RegisterPrescribeFrm();
                if (this.dgvSellList.RowCount > 0)
                {
                    if (this.dgvSellChsList.RowCount > 0)
                    {
                        regPrescribeFrm = new RegisterPrescribeFrm(this.lblConsumptionID.Text, "0", this.dgvSellList, this.txtIdentity.Text);
                    }
                    else
                    {
                        regPrescribeFrm = new RegisterPrescribeFrm(this.lblConsumptionID.Text, "0", this.dgvSellList, this.txtIdentity.Text);
                    }
                }

                regPrescribeFrm.ShowDialog();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 插入导购记录
        /// </summary>
        /// <param name="consID"></param>
        private void InsertGuideRecord(string consID)
        {
            // Precondition: a seller whose Code parses as an integer must be selected. With no
            // selection the cast gives null and the next line throws, and there is no catch here,
            // so the error reaches the caller.
            Bind seller = cboSeller.SelectedItem as Bind;
            //插入新记录
            sellMedicineFCD.InsertGuideRecord(consID, int.Parse(seller.Code));
        }

        /// <summary>
        /// 优惠菜单单击事件
        /// </summary>
        /// <param name="sender">优惠菜单选项</param>
        /// <param name="e">单击动作</param>
        private void mnu_Discount_Click(object sender, System.EventArgs e)
        {
            try
            {
                // When the system setting turns off pay discounts, the menu does nothing and shows
                // no message.
                if (!SysDispositionFCD.IsPayDiscount) return;

                SellDiscountFrm sellDiscountFrm = null;
                // The dialog opens with the current discount of the active tab's first selected
                // row, or 0 when no row is selected. A null cell also converts to 0.
                int discountValue = 0;
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    if (this.dgvSellList.SelectedRows.Count > 0)
                    {
                        discountValue = Convert.ToInt32(this.dgvSellList.SelectedRows[0].Cells["Discount"].Value);
                    }

                    sellDiscountFrm = new SellDiscountFrm(true, discountValue);
                }
                else
                {
                    if (this.dgvSellChsList.SelectedRows.Count > 0)
                    {
                        discountValue = Convert.ToInt32(this.dgvSellChsList.SelectedRows[0].Cells["Discount"].Value);
                    }

                    sellDiscountFrm = new SellDiscountFrm(false, discountValue);
                }

                if (sellDiscountFrm.ShowDialog() == DialogResult.OK)
                {
                    // Discount type 0 sets the selected row of the grid chosen by IsMdc, type 1
                    // sets every Western row, and type 2 sets every Chinese-medicine row. Discount
                    // and PeopleDiscount always get the same value.
                    switch (sellDiscountFrm.DiscountType)
                    {
                        case 0:
                            if (sellDiscountFrm.IsMdc)
                            {
                                if (this.dgvSellList.SelectedRows.Count > 0)
                                {
                                    this.dgvSellList.SelectedRows[0].Cells["Discount"].Value = sellDiscountFrm.DiscountValue;
                                    this.dgvSellList.SelectedRows[0].Cells["PeopleDiscount"].Value = sellDiscountFrm.DiscountValue;
                                }
                            }
                            else
                            {
                                if (this.dgvSellChsList.SelectedRows.Count > 0)
                                {
                                    this.dgvSellChsList.SelectedRows[0].Cells["Discount"].Value = sellDiscountFrm.DiscountValue;
                                    this.dgvSellChsList.SelectedRows[0].Cells["PeopleDiscount"].Value = sellDiscountFrm.DiscountValue;
                                }
                            }
                            break;

                        case 1:
                            foreach (DataGridViewRow dataGridViewRow in this.dgvSellList.Rows)
                            {
                                dataGridViewRow.Cells["Discount"].Value = sellDiscountFrm.DiscountValue;
                                dataGridViewRow.Cells["PeopleDiscount"].Value = sellDiscountFrm.DiscountValue;
                            }
                            break;

                        case 2:
                            foreach (DataGridViewRow dataGridViewRow in this.dgvSellChsList.Rows)
                            {
                                dataGridViewRow.Cells["Discount"].Value = sellDiscountFrm.DiscountValue;
                                dataGridViewRow.Cells["PeopleDiscount"].Value = sellDiscountFrm.DiscountValue;
                            }
                            break;
                    }

                    // Which totals are recomputed is chosen by IsMdc, not by the discount type, so
                    // it follows the grid the dialog was opened for.
                    if (sellDiscountFrm.IsMdc)
                    {
                        this.ReCompute();
                    }
                    else
                    {
                        this.ReChsCompute();
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 输入联系电话键盘事件
        /// </summary>
        /// <param name="sender">输入联系电话文本框</param>
        /// <param name="e">键盘动作</param>
        private void txtPhone_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Up and Down switch the lookup mode to the neighbouring radio buttons. Return
                // searches members by the trimmed phone number.
                if (e.KeyCode == Keys.Up)
                {
                    this.rdbIdentityCard.Checked = true;
                }

                if (e.KeyCode == Keys.Down)
                {
                    this.rdbID.Checked = true;
                }

                if (e.KeyCode == Keys.Return)
                {
                    // The shown member is cleared before the search, so a failed search leaves no
                    // member on the form.
                    this.ClearMember();
                    DataTable dt = this.sellMedicineFCD.GetMemberCardByPhone(this.txtPhone.Text.Trim());
                    if (dt.Rows.Count > 0)
                    {
                        this.ShowMember(dt);
                    }
                    else
                    {
                        MessageBox.Show("未找到该会员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 按联系电话查询单选框CheckedChanged事件
        /// </summary>
        /// <param name="sender">联系电话单选框</param>
        /// <param name="e">改变事件</param>
        private void rdoPhone_CheckedChanged(object sender, EventArgs e)
        {
            // Turning off phone lookup also empties the box, so an old number cannot be searched
            // again after switching back.
            if (this.rdoPhone.Checked)
            {
                this.txtPhone.Enabled = true;
                this.txtPhone.Focus();
            }
            else
            {
                this.txtPhone.Enabled = false;
                this.txtPhone.Text = "";
            }
        }

        /// <summary>
        /// 窗体关闭断开连接
        /// </summary>
        /// <param name="sender">窗体销售药品</param>
        /// <param name="e">窗体关闭事件参数</param>
        private void SellMedicine_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The customer display is blanked under the same flag test used when it was set
                // up. Any error is ignored so that closing the form never stops on a message.
                if (!POSConfig.PoleDisplayer)
                {
                    SerialPortOutput.AllBlack();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 身份证号或工卡号改变重新计算
        /// </summary>
        /// <param name="sender">工卡号文本框</param>
        /// <param name="e">改变事件</param>
        private void txtIdentity_TextChanged(object sender, System.EventArgs e)
        {
            // Only emptying the identity box acts here: member pricing is dropped and both totals
            // are recomputed. Typing an identity changes nothing until a member is loaded
            // elsewhere.
            if (string.IsNullOrEmpty(this.txtIdentity.Text))
            {
                this.isCanDistinct = false;
                this.IsMember = false;
                this.ReChsCompute();
                this.ReCompute();
            }
        }

        /// <summary>
        /// 按药品名键盘动作
        /// </summary>
        /// <param name="sender">药品名文本框</param>
        /// <param name="e">键盘动作</param>
        private void txtDrugName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Return with an empty box does not search.
                    if (string.IsNullOrEmpty(this.txtDrugName.Text))
                    {
                        return;
                    }

                    this.cboMemberDrugName.Items.Clear();
                    // The search results fill the member pick list. SelectedItem is set to null so
                    // that no member is chosen, and none loaded, just by filling the list.
                    this.cboMemberDrugName.Items.AddRange(this.sellMedicineFCD.GetMemberCardByDrugName(this.txtDrugName.Text));
                    this.cboMemberDrugName.ValueMember = "No";
                    this.cboMemberDrugName.DisplayMember = "Name";
                    this.cboMemberDrugName.SelectedItem = null;
                    // With no match, a single placeholder entry is shown. It is not a Bind, so
                    // choosing it loads nothing. With matches, the list drops open 120 pixels
                    // high.
                    if (this.cboMemberDrugName.Items.Count == 0)
                    {
                        this.cboMemberDrugName.Items.Clear();
                        this.cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                    }
                    else
                    {
                        this.cboMemberDrugName.DropDownHeight = 120;
                        this.cboMemberDrugName.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }

                // Down opens the list, selects its first entry and moves focus there, so the user
                // can keep choosing with the keyboard.
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(this.txtDrugName.Text))
                    {
                        if (!this.cboMemberDrugName.DroppedDown) this.cboMemberDrugName.DroppedDown = true;
                        if (this.cboMemberDrugName.Items.Count > 0) this.cboMemberDrugName.SelectedIndex = 0;
                        this.cboMemberDrugName.Focus();
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 姓名键盘动作
        /// </summary>
        /// <param name="sender">姓名组合下拉框</param>
        /// <param name="e">键盘动作</param>
        private void cboMemberDrugName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Return)
                {
                    // Return on a Bind entry loads that member's card by its Code, then resets the
                    // list to the placeholder and empties both boxes, ready for the next search.
                    Bind bind = this.cboMemberDrugName.SelectedItem as Bind;
                    if (bind != null)
                    {//选择了会员
                        DataTable dt = this.sellMedicineFCD.GetMemberCardByIdentity(bind.Code);
                        this.ClearMember();
                        if (dt.Rows.Count > 0)
                        {
                            this.ShowMember(dt);
                        }
                        this.cboMemberDrugName.Items.Clear();
                        this.cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                        this.cboMemberDrugName.Text = "";
                        this.txtDrugName.Text = "";
                    }
                    else
                    {
                        this.txtDrugName.Text = "";
                        this.txtDrugName.Focus();
                    }
                }

                // Up moves back to the search box only while the list is closed, so Up inside an
                // open list still moves between entries. The caret is placed at the end of the
                // text.
                if (e.KeyCode == Keys.Up)
                {
                    if (!this.cboMemberDrugName.DroppedDown)
                    {
                        this.txtDrugName.SelectionStart = this.txtDrugName.Text.Length;
                        this.txtDrugName.Focus();
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 选择会员改变事件
        /// </summary>
        /// <param name="sender">姓名组合下拉框</param>
        /// <param name="e">改变事件</param>
        private void cboMemberDrugName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind bind = this.cboMemberDrugName.SelectedItem as Bind;
                if (bind != null)
                {//选择了会员
                    // While the list is open, arrowing through it changes the selection without
                    // loading each member. A member is loaded only once the list has closed, or by
                    // Return in the key handler.
                    if (!this.cboMemberDrugName.DroppedDown)
                    {
                        DataTable dt = this.sellMedicineFCD.GetMemberCardByIdentity(bind.Code);
                        this.ClearMember();
                        if (dt.Rows.Count > 0)
                        {
                            this.ShowMember(dt);
                        }
                        this.cboMemberDrugName.Items.Clear();
                        this.cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
                        this.cboMemberDrugName.Text = "";
                        this.txtDrugName.Text = "";
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 输入方剂名按键事件
        /// </summary>
        /// <param name="sender">输入方剂名文本框</param>
        /// <param name="e">按键动作</param>
        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(this.txtMdcChsCode.Text))
                    {
                        return;
                    }

                    // oneTime is reset before each new search. The results come from
                    // GetMdcRoomByChsCode and fill cboChsCode, with no entry selected.
                    this.oneTime = false;
                    this.cboChsCode.Items.Clear();
                    this.cboChsCode.Items.AddRange(this.sellMedicineFCD.GetMdcRoomByChsCode(this.txtMdcChsCode.Text));
                    this.cboChsCode.ValueMember = "No";
                    this.cboChsCode.DisplayMember = "Name";
                    this.cboChsCode.SelectedItem = null;
                    // No result leaves only the ITEM_DEFAULT placeholder. Otherwise the list drops
                    // open at 260 pixels so more entries fit than in the member list.
                    if (this.cboChsCode.Items.Count == 0)
                    {
                        this.cboChsCode.Items.Clear();
                        this.cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        this.cboChsCode.DropDownHeight = 260;
                        this.cboChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }

                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(this.txtMdcChsCode.Text))
                    {
                        if (!this.cboChsCode.DroppedDown) this.cboChsCode.DroppedDown = true;
                        if (this.cboChsCode.Items.Count > 0) this.cboChsCode.SelectedIndex = 0;
                        this.cboChsCode.Focus();
                    }
                }

                // Up leaves the code search for the barcode box.
                if (e.KeyCode == Keys.Up)
                {
                    this.txtBarCode.Focus();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 输入方剂名按键事件
        /// </summary>
        /// <param name="sender">输入方剂名文本框</param>
        /// <param name="e">按键动作</param>
        private void txtMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(this.txtMdcChsChsCode.Text))
                    {
                        return;
                    }

                    // Works like the handler above, but on the Chinese-medicine tab: the search
                    // uses GetMdcChsRoomByChsCode and the results fill the drop-down named
                    // txtChsCode. There is no Up handling here.
                    this.oneTime = false;
                    this.txtChsCode.Items.Clear();
                    this.txtChsCode.Items.AddRange(this.sellMedicineFCD.GetMdcChsRoomByChsCode(this.txtMdcChsChsCode.Text));
                    this.txtChsCode.ValueMember = "No";
                    this.txtChsCode.DisplayMember = "Name";
                    this.txtChsCode.SelectedItem = null;
                    if (this.txtChsCode.Items.Count == 0)
                    {
                        this.txtChsCode.Items.Clear();
                        this.txtChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        this.txtChsCode.DropDownHeight = 260;
                        this.txtChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }

                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(this.txtMdcChsChsCode.Text))
                    {
                        if (!this.txtChsCode.DroppedDown) this.txtChsCode.DroppedDown = true;
                        if (this.txtChsCode.Items.Count > 0) this.txtChsCode.SelectedIndex = 0;
                        this.txtChsCode.Focus();
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 批次信息，零售价列单元格值变化
        /// </summary>
        /// <param name="sender">销售药品单列表</param>
        /// <param name="e">改变事件</param>
        private void dgvSellList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A change in the price-name column copies the chosen price's code and value into
                // the row, recomputes that row, then recomputes the grid totals. The row comes
                // first so the totals use its new amount.
                if (this.dgvSellList.Columns[e.ColumnIndex].Name == "PriceName")
                {
                    // Row index -1 is the header row, which has no cells to read.
                    if (e.RowIndex < 0)
                    {
                        return;
                    }

                    DataGridViewComboBoxCell cboCell = this.dgvSellList.Rows[e.RowIndex].Cells["PriceName"] as DataGridViewComboBoxCell;
                    // ComboValue returns the selected item's Tag, an MdcPrice, when the cell holds
                    // the item's name. A value that is not an MdcPrice makes the handler return
                    // without changes.
                    MdcPrice mdcPrice = ComboValue(cboCell) as MdcPrice;
                    if (mdcPrice == null)
                        return;

                    this.dgvSellList.Rows[e.RowIndex].Cells["PriceCode"].Value = mdcPrice.PriceCode;
                    this.dgvSellList.Rows[e.RowIndex].Cells["OutPrice"].Value = mdcPrice.PriceValue;

                    this.isCanDistinct = false;
                    this.ComputeRow(this.dgvSellList.Rows[e.RowIndex]);
                    this.ReCompute();
                }

                // A change in the batch column copies the price, batch number, expiry, purchase
                // price and stock-in date from the chosen batch's DataRow into the row, all as
                // strings. Then the row and the totals are recomputed as for a price change.
                if (this.dgvSellList.Columns[e.ColumnIndex].Name == "BatchInfo")
                {
                    if (e.RowIndex < 0)
                    {
                        return;
                    }

                    DataGridViewComboBoxCell cboCell = this.dgvSellList.Rows[e.RowIndex].Cells["BatchInfo"] as DataGridViewComboBoxCell;
                    DataRow dataRow = ComboValue(cboCell) as DataRow;
                    if (dataRow == null)
                    {
                        return;
                    }

                    this.dgvSellList.Rows[e.RowIndex].Cells["PriceCode"].Value = dataRow["PriceCode"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["OutPrice"].Value = dataRow["OutPrice"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["BatchNumber"].Value = dataRow["BatchNumber"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["EffectiveDate"].Value = dataRow["EffectiveDate"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["InPrice"].Value = dataRow["InPrice"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["InStorageDate"].Value = dataRow["InStorageDate"].ToString();
                    this.isCanDistinct = false;
                    this.ComputeRow(this.dgvSellList.Rows[e.RowIndex]);
                    this.ReCompute();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The value a combo cell stands for: under Mono the cell holds the chosen item's name,
        /// not its Tag.
        /// </summary>
        public static object ComboValue(DataGridViewComboBoxCell cell)
        {
            // The first item whose Name equals the cell value gives its Tag. For example, a cell
            // holding the name of a price entry returns that entry's MdcPrice. When no name
            // matches, the cell value itself is returned, so a cell that already holds the Tag
            // object still resolves.
            foreach (object item in cell.Items)
            {
                Bind bind = item as Bind;
                if (bind != null && bind.Name.Equals(cell.Value)) return bind.Tag;
            }
            return cell.Value;
        }

        /// <summary>
        /// Mono's combo editor lists the items by ToString: it is told to list them by name.
        /// </summary>
        public static void ComboEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The as-cast skips editing controls that are not combo boxes, so the same handler can
            // be attached to a grid with other column types.
            ComboBox combo = e.Control as ComboBox;
            if (combo != null) combo.DisplayMember = "Name";
        }

        /// <summary>
        /// The held-sale picker's preview shows the drop-down cells by name, as the desks' grids do.
        /// Under Mono, reading a cell's list first makes the picker's BindingContext, which refills
        /// the preview while it is painted: it is made beforehand.
        /// </summary>
        public static void ComboCellsByName(DelayedPayFrm picker)
        {
            // A fresh BindingContext is assigned before the formatting handlers are attached. The
            // handlers are added once per picker, and a new picker is built on each use.
            picker.BindingContext = new BindingContext();
            picker.dgvSellList.CellFormatting += ComboCellFormatting;
            picker.dgvSellChsList.CellFormatting += ComboCellFormatting;
        }

        /// <summary>
        /// Shows a combo cell's item name: Mono's combo cells do not look it up by ValueMember.
        /// </summary>
        public static void ComboCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header rows, empty values and cells that are not combo cells keep their default
            // formatting.
            if (e.RowIndex < 0 || e.Value == null) return;
            DataGridViewComboBoxCell cell = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
            if (cell == null) return;
            // A cell value matches an item when it is that Bind itself or the Bind's Tag. The loop
            // does not stop at a match, so if several items match, the last one's name is shown.
            foreach (object item in cell.Items)
            {
                Bind bind = item as Bind;
                if (bind != null && (bind == e.Value || bind.Tag == e.Value))
                {
                    e.Value = bind.Name;
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// 在中药单元格值变化
        /// </summary>
        /// <param name="sender">中药列表</param>
        /// <param name="e">改变事件</param>
        private void dgvSellChsList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Works like the Western price handler, but also writes the price into the Price
                // column, then recomputes the Chinese-medicine row and totals. There is no batch
                // column handling here.
                if (this.dgvSellChsList.Columns[e.ColumnIndex].Name == "PriceName")
                {
                    if (e.RowIndex < 0)
                    {
                        return;
                    }

                    DataGridViewComboBoxCell cboCell = this.dgvSellChsList.Rows[e.RowIndex].Cells["PriceName"] as DataGridViewComboBoxCell;
                    MdcPrice mdcPrice = ComboValue(cboCell) as MdcPrice;
                    if (mdcPrice == null)
                        return;

                    this.dgvSellChsList.Rows[e.RowIndex].Cells["PriceCode"].Value = mdcPrice.PriceCode;
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["OutPrice"].Value = mdcPrice.PriceValue;
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["Price"].Value = mdcPrice.PriceValue;
                    this.isCanDistinct = false;
                    this.ComputeChsRow(this.dgvSellChsList.Rows[e.RowIndex]);
                    this.ReChsCompute();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
