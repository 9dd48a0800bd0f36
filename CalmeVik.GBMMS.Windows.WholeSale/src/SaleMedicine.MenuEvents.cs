/*
 * Drives a wholesale desk form with two sale pages: the page named tabMdcPage, and a second page
 * that uses the Chs grid, combo boxes and text boxes. Item codes come from a dropdown or an ID
 * box. FindChsMdcID looks them up, and ReChsCompute or ReCompute then recomputes the totals.
 * Edited quantities are written back through wholeSaleFCD. Switching pages fetches a fresh sale ID
 * from sellMedicineFCD and applies that page's permission object to the menu items both pages
 * share. ProcessCmdKey maps keys to the same menu handlers, so each shortcut follows the same path
 * as its menu item. A shift handover ends either with the desk reinitialised for a newly logged-in
 * user or with the application exiting.
 */
#region 命名空间引用
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Media;

using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.Member;
using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.POS;
using CalmeVik.GBMMS.Windows.Report;

#region 报表类型
using CalmeVik.GBMMS.Common;
#endregion
#endregion

namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SaleMedicine : Form
    {
        /// <summary>
        /// 输入药品条码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception raised while looking up or filling fields ends up in an error box, and
            // the combo stays usable afterwards.
            try
            {
                // The cast yields null for any item that is not a Bind, and such an item is
                // skipped entirely: no lookup, no reset and no detail refresh.
                Bind selectItem = this.txtChsCode.SelectedItem as Bind;
                if (selectItem != null)
                {
                    // While the list is dropped down, moving through it only refreshes the detail
                    // fields further down. The item is added to the sale, and the combo reset,
                    // only once the list has closed on a selection.
                    if (!this.txtChsCode.DroppedDown)
                    {
                        //找到药品信息
                        if (this.FindChsMdcID(selectItem.Code))
                        {
                            //计算
                            ReChsCompute();
                            // After a successful lookup and recompute, focus goes to the quantity
                            // box so the count can be typed next.
                            this.txtSellCount.Focus();
                            EnterSound();
                        }
                        else
                        {
                            // If the code is not found, focus returns to the companion code box so
                            // the user can try another code.
                            this.txtMdcChsChsCode.Focus();
                        }

                        // Resets the combo to its collapsed state with a single ITEM_DEFAULT entry
                        // and empty text, and also empties the companion code box. The same reset
                        // appears in the Enter handler and in the Leave handler.
                        this.txtChsCode.Height = 20;
                        this.txtChsCode.Items.Clear();
                        this.txtChsCode.Items.Add(ITEM_DEFAULT);
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                    }
                    // selectItem is a local reference, so the item is still available here after
                    // the list was cleared above. The room lookup runs whether or not the list is
                    // dropped down.
                    DataTable DT_Chs_Mdc_Room = sellMedicineFCD.GetSellMdcChsRoom(selectItem.Code);
                    // Only the first returned row is used. An empty table leaves production area,
                    // standards, unit, price and stock showing their previous values.
                    if (DT_Chs_Mdc_Room.Rows.Count > 0)
                    {
                        this.txtProductionArea.Text = DT_Chs_Mdc_Room.Rows[0]["ProductionArea"].ToString();
                        this.txtChsStandards.Text = DT_Chs_Mdc_Room.Rows[0]["Standards"].ToString();
                        this.lblChsUnit.Text = DT_Chs_Mdc_Room.Rows[0]["Unit"].ToString();
                        this.nebChsOutPrice.Text = DT_Chs_Mdc_Room.Rows[0]["OutPrice"].ToString();
                        this.txtCount.Text = DT_Chs_Mdc_Room.Rows[0]["Count"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown and the handler returns; nothing is retried or
                // rolled back.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 输入药品条码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the Return key is handled here; every other key passes through untouched.
                if (e.KeyCode == Keys.Return)
                {
                    // Unlike the selection handler, Enter does not check DroppedDown and does not
                    // refill the detail fields from the room lookup.
                    Bind selectItem = this.txtChsCode.SelectedItem as Bind;
                    if (selectItem != null)
                    {
                        //找到药品信息
                        if (this.FindChsMdcID(selectItem.Code))
                        {
                            //计算
                            ReChsCompute();
                            this.txtSellCount.Focus();
                            EnterSound();
                        }

                        // The combo is reset even when FindChsMdcID fails. In that case focus
                        // stays where it was.
                        this.txtChsCode.Height = 20;
                        this.txtChsCode.Items.Clear();
                        this.txtChsCode.Items.Add(ITEM_DEFAULT);
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                    }
                    else
                    {
                        // With no Bind item selected, Enter only clears the typed text and sends
                        // focus back to the companion code box.
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 药品选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSellChsList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // With a row selected, the editing controls are enabled for it. With none
                // selected, the else branch disables them, so nothing can be edited without a
                // target row.
                if (this.dgvSellChsList.SelectedRows.Count > 0)
                {
                    this.txtSellCount.Enabled = true;
                    this.nudAmount.Enabled = true;
                    // While the FaxdSender setting is on, the seller combo stays locked. The
                    // settings handler fills it with the configured Sender in that case.
                    if (Properties.Settings.Default.FaxdSender)
                    {
                        this.cboChsSeller.Enabled = false;
                    }
                    else
                    {
                        this.cboChsSeller.Enabled = true;
                    }
                    this.cboChsPayWay.Enabled = true;
                    this.chkIsPrescribe.Enabled = true;

                    // Each cell is copied only when its value is non-null. A null cell leaves the
                    // text box holding whatever the previously selected row put there.
                    if (this.dgvSellChsList.SelectedRows[0].Cells["Count"].Value != null)
                        this.txtCount.Text = this.dgvSellChsList.SelectedRows[0].Cells["Count"].Value.ToString();

                    if (this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value != null)
                        this.txtSellCount.Text = this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString();

                    if (this.dgvSellChsList.SelectedRows[0].Cells["ProductionArea"].Value != null)
                        this.txtProductionArea.Text = this.dgvSellChsList.SelectedRows[0].Cells["ProductionArea"].Value.ToString();

                    if (this.dgvSellChsList.SelectedRows[0].Cells["Standards"].Value != null)
                        this.txtChsStandards.Text = this.dgvSellChsList.SelectedRows[0].Cells["Standards"].Value.ToString();

                    if (this.dgvSellChsList.SelectedRows[0].Cells["Unit"].Value != null)
                        this.lblChsUnit.Text = this.dgvSellChsList.SelectedRows[0].Cells["Unit"].Value.ToString();

                    if (this.dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value != null)
                        this.nebChsOutPrice.Text = this.dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value.ToString();
                }
                else
                {
                    this.txtSellCount.Enabled = false;
                    this.cboChsSeller.Enabled = false;
                    this.nudAmount.Enabled = false;
                    this.cboChsPayWay.Enabled = false;
                    this.chkIsPrescribe.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudAmount_Validating(object sender, CancelEventArgs e)
        {
            // A zero amount is raised to 1 before SetAmount and the recompute run. This keeps the
            // stock check in txtSellCount_Validating, which multiplies by the amount, from working
            // with zero.
            if (this.nudAmount.Value == 0)
            {
                this.nudAmount.Value = 1;
            }
            // SetAmount runs before ReChsCompute so the recompute sees the new amount.
            this.SetAmount();
            this.ReChsCompute();

        }

        /// <summary>
        /// 右上-销售数量-回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSellCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press clears the error provider, so a negative-quantity mark disappears as
            // soon as the user edits again.
            error.Clear();
            if (e.KeyCode == Keys.Return)
            {
                // Enter sends focus back to the code box. With default validation settings,
                // leaving this box raises txtSellCount_Validating, which writes the quantity into
                // the row and the data layer.
                txtMdcChsChsCode.Focus();
            }
        }

        /// <summary>
        /// 按回车刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudAmount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the amount at once instead of waiting for the control to lose focus
            // and validate.
            if (e.KeyCode == Keys.Return)
            {
                this.SetAmount();
                this.ReChsCompute();
            }
        }

        /// <summary>
        /// 选择支付方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChsPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection is ignored, so clearing the combo does not trigger a recompute.
            if (this.cboChsPayWay.SelectedItem != null)
            {
                // The chosen Bind code is kept in the combo's Tag. The combo's text is mirrored to
                // cboPayWay, so both pages show the same pay way.
                Bind payBind = this.cboChsPayWay.SelectedItem as Bind;
                this.cboChsPayWay.Tag = payBind.Code;
                this.cboPayWay.Text = this.cboChsPayWay.Text;
                // The totals are recomputed because they can depend on the chosen pay way.
                this.ReChsCompute();
            }
        }

        /// <summary>
        /// 切换流通界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSellMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selected tab there is nothing to configure, so the handler returns
                // before touching any control.
                if (this.tabSellMdc.SelectedTab == null)
                    return;
                // All three price fields are disabled on every page switch. Only
                // mnuEditPrice_Click enables one again, and only according to the EditPrice
                // permission.
                this.nebCurFraction.Enabled = false;
                this.nebPrice.Enabled = false;
                this.nebChsOutPrice.Enabled = false;
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // Each visit to this page takes a new sale ID from sellMedicineFCD. Switching
                    // back and forth therefore fetches a new ID every time.
                    this.lblConsumptionID.Text = sellMedicineFCD.GetNewMdcSaleID();

                    // The shared menu items take their state from mdcSellPermission on this page
                    // and from mdcChsSellPermission on the other one.
                    this.mnu_Find.Enabled = mdcSellPermission.Find;
                    this.cboPayWay.Text = this.cboChsPayWay.Text;
                    // A chained assignment gives both scrap menu items the same permission value;
                    // the discount line below works the same way.
                    this.mnu_ScrapsMdc.Enabled = this.mnuScrapsMdc.Enabled = this.mdcSellPermission.ScarpsMdc;
                    this.mnu_ReturnMdc.Enabled = mdcSellPermission.ReturnMdc;
                    this.mnu_Discount.Enabled = this.mnuDiscount.Enabled = this.mdcSellPermission.Discount;
                    // The discount menu item is hidden whenever the IsPayDiscount setting is true,
                    // whatever the permission says.
                    mnu_Discount.Visible = !SysDispositionFCD.IsPayDiscount;

                    // Stock is loaded only when the grid is empty, so lines already on the page
                    // are not reloaded or duplicated.
                    if (this.dgvSellList.RowCount == 0)
                    {
                        LoadOutMdcStorage();
                    }
                    // Focus goes to ctrlFouc so scanning can start right after the switch.
                    this.ctrlFouc.Focus();
                }
                else
                {
                    // Every tab not named tabMdcPage is treated as the Chs page. It gets its own
                    // new sale ID from GetNewMdcChsSaleID.
                    this.lblChsConsumptionID.Text = sellMedicineFCD.GetNewMdcChsSaleID();

                    this.mnu_Find.Enabled = mdcChsSellPermission.Find;
                    // The pay way is copied in the opposite direction to the other branch, so the
                    // page being entered inherits the choice made on the page just left.
                    this.cboChsPayWay.Text = this.cboPayWay.Text;
                    this.mnu_ReturnMdc.Enabled = mdcChsSellPermission.ReturnMdc;
                    this.mnu_ScrapsMdc.Enabled = this.mnuScrapsMdc.Enabled = this.mdcChsSellPermission.ScarpsMdc;
                    mnu_Discount.Visible = !SysDispositionFCD.IsPayDiscount;
                    this.mnu_Discount.Enabled = this.mnuDiscount.Enabled = this.mdcChsSellPermission.Discount;
                    // As on the first page, stock is loaded only into an empty grid.
                    if (this.dgvSellChsList.RowCount == 0)
                    {
                        LoadOutMdcChsStorage();
                    }
                    this.txtMdcChsChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter in the ID box looks up the typed text directly, without going through the
        /// dropdown.
        /// </summary>
        private void txtChsID_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keys other than Return are left to normal processing.
                if (e.KeyCode == Keys.Return)
                {
                    //找到药品信息
                    if (this.FindChsMdcID(this.txtChsID.Text))
                    {
                        //计算
                        this.ReChsCompute();
                        // A sound is played and focus moves to the quantity box only when the ID
                        // is found.
                        EnterSound();
                        this.txtSellCount.Focus();
                    }

                    //重新初始化
                    this.txtChsID.Text = "";
                    // The ID box and the code combo are both cleared whether or not the lookup
                    // succeeded, ready for the next entry.
                    this.txtChsCode.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On each timer tick the status bar shows the current time in short time format.
        /// </summary>
        private void tmrSell_Tick(object sender, EventArgs e)
        {
            this.tsslTime.Text = DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// 打开或关闭声音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsslSoundState_Click(object sender, EventArgs e)
        {
            // Flips the sound setting in memory. Nothing in this handler calls Save on the
            // settings.
            Properties.Settings.Default.PaySound = !Properties.Settings.Default.PaySound;
            this.SoundState();
        }

        /// <summary>
        /// 打开或者关闭声音
        /// </summary>
        private void SoundState()
        {
            // Picks the status-bar icon and the label 开 or 关 from PaySound. The settings handler
            // also calls this to bring the icon back in line after the dialog.
            if (Properties.Settings.Default.PaySound)
            {
                this.tsslSoundState.Image = global::CalmeVik.GBMMS.Windows.WholeSale.Properties.Resources.Sound;
                this.tsslSoundState.Text = "开";
            }
            else
            {
                this.tsslSoundState.Image = global::CalmeVik.GBMMS.Windows.WholeSale.Properties.Resources.UnSound;
                this.tsslSoundState.Text = "关";
            }
        }

        /// <summary>
        /// 正常交易支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuPay_Click(object sender, EventArgs e)
        {
            // Errors raised anywhere in payment are caught here and shown, so a failing payment
            // does not close the desk.
            try
            {
                // Focus moves to the total box of the active page before paying. Leaving a
                // quantity editor raises its Validating handler, which commits the pending value
                // before SharedPay runs.
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    this.nebAllSum.Focus();
                }
                else
                {
                    this.nebChsAllSum.Focus();
                }
                // Both pages pay through the same SharedPay routine.
                this.SharedPay();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 会员交易支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberPay_Click(object sender, EventArgs e)
        {
            // Member pay is ordinary payment, with the pay way first set to the PayWayShortCut
            // setting on the active page's combo.
            try
            {
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    this.cboPayWay.Text = Properties.Settings.Default.PayWayShortCut;
                }
                else
                {
                    this.cboChsPayWay.Text = Properties.Settings.Default.PayWayShortCut;
                }
                // The sender and event arguments are passed on unchanged; mnuPay_Click does not
                // read them.
                this.mnuPay_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 药品退药
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuReturnMdc_Click(object sender, EventArgs e)
        {
            try
            {
                // The return form gets true on the first page and false on the Chs page, and it
                // opens only when that page's ReturnMdc permission is set.
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    if (this.mdcSellPermission.ReturnMdc)
                    {
                        ReturnedMedicineFrm returnMdc = new ReturnedMedicineFrm(true);
                        returnMdc.ShowDialog();
                    }
                }
                else
                {
                    if (this.mdcChsSellPermission.ReturnMdc)
                    {
                        ReturnedMedicineFrm returnChsMdc = new ReturnedMedicineFrm(false);
                        returnChsMdc.ShowDialog();
                    }
                }
                // RunPaySum runs after the dialog closes, and also when no dialog opened because
                // of missing permission.
                this.RunPaySum();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 放弃当前交易操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSellCancel_Click(object sender, EventArgs e)
        {
            // Only a Yes answer discards the current wholesale. Clear or ClearChs empties just the
            // page that is showing, and the other page is kept.
            if ((MessageBox.Show("是否取消本次批发？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == DialogResult.Yes)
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
        }

        /// <summary>
        /// 会员登陆
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberLogin_Click(object sender, EventArgs e)
        {
            // Without the Login permission no dialog opens; a message is shown in the status bar
            // instead.
            if (this.memberPermission.Login)
            {
                MemberCardLogin memberCardLogin = new MemberCardLogin();
                memberCardLogin.ShowDialog();
            }
            else
            {
                this.tsslMsg.Visible = true;
                this.tsslMsg.Text = "未设定会员申请的权限";
            }
        }

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberFill_Click(object sender, EventArgs e)
        {
            try
            {
                // A top-up needs both the IsFillCash system setting and the Fill permission. When
                // IsFillCash is false, nothing happens and no message is shown.
                if (SysDispositionFCD.IsFillCash)
                {
                    if (this.memberPermission.Fill)
                    {
                        // An empty identity box opens the dialog blank. Otherwise the identity
                        // text is passed to the constructor to fill the card in advance.
                        if (this.txtIdentity.Text == "")
                        {

                            MemberCardFill memberCardFill = new MemberCardFill();
                            memberCardFill.ShowDialog();
                        }
                        else
                        {
                            MemberCardFill memberCardFill = new MemberCardFill(this.txtIdentity.Text);
                            memberCardFill.ShowDialog();
                        }
                    }
                    else
                    {
                        this.tsslMsg.Visible = true;
                        this.tsslMsg.Text = "未设定会员充值的权限";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 会员挂失
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberLost_Click(object sender, EventArgs e)
        {
            try
            {
                // Reporting a card lost uses MemberCardLog in Lost mode. The card is filled in
                // advance from the identity box when that box is not empty.
                if (this.memberPermission.Lost)
                {
                    if (this.txtIdentity.Text == "")
                    {
                        // No identity entered, so the dialog opens without a card.
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Lost);
                        memberCardLog.ShowDialog();
                    }
                    else
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Lost, this.txtIdentity.Text);
                        memberCardLog.ShowDialog();
                    }
                }
                else
                {
                    this.tsslMsg.Visible = true;
                    this.tsslMsg.Text = "未设定会员挂失的权限";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 会员激活
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberEffective_Click(object sender, EventArgs e)
        {
            try
            {
                // Activation uses the same MemberCardLog dialog in Efftive mode and is gated by
                // the Effective permission.
                if (this.memberPermission.Effective)
                {
                    if (this.txtIdentity.Text == "")
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Efftive);
                        memberCardLog.ShowDialog();
                    }
                    else
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Efftive, this.txtIdentity.Text);
                        memberCardLog.ShowDialog();
                    }
                }
                else
                {
                    this.tsslMsg.Visible = true;
                    this.tsslMsg.Text = "未设定会员启用的权限";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 会员注销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling a card uses MemberCardLog in Logout mode and is gated by the Logout
                // permission.
                if (this.memberPermission.Logout)
                {
                    if (this.txtIdentity.Text == "")
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Logout);
                        memberCardLog.ShowDialog();
                    }
                    else
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Logout, this.txtIdentity.Text);
                        memberCardLog.ShowDialog();
                    }
                }
                else
                {
                    this.tsslMsg.Visible = true;
                    this.tsslMsg.Text = "未设定会员注销的权限";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 会员反利
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberReturnMoney_Click(object sender, EventArgs e)
        {
            try
            {
                // The points rebate opens ReturnMoneyFrm, given the identity text when one has
                // been entered.
                if (this.memberPermission.ReturnMoney)
                {
                    if (this.txtIdentity.Text == "")
                    {
                        ReturnMoneyFrm returnMoney = new ReturnMoneyFrm();
                        returnMoney.ShowDialog();
                    }
                    else
                    {
                        ReturnMoneyFrm returnMoney = new ReturnMoneyFrm(this.txtIdentity.Text);
                        returnMoney.ShowDialog();
                    }
                }
                else
                {
                    this.tsslMsg.Visible = true;
                    this.tsslMsg.Text = "未设定会员积分返利的权限";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 用户交接班
        /// </summary>
        public void tmnuUserLogout_Click(object sender, EventArgs e)
        {
            // Handover happens in three steps: confirm, close the shift in ChangeWorkFrm, then log
            // in again. Any step that is declined stops the sequence.
            try
            {
                // Cancel leaves the current user working and changes nothing.
                if (MessageBox.Show("确定现在交接班吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    // The two user payment objects, one per page, are handed to the handover form
                    // together.
                    ChangeWorkFrm outFrm = new ChangeWorkFrm(mdcUserPay, mdcChsUserPay);
                    // If the handover dialog is not confirmed with OK, the current session simply
                    // continues.
                    if (outFrm.ShowDialog() == DialogResult.OK)
                    {
                        // 交接班成功则重新登录	
                        LogoutFrm login = new LogoutFrm();
                        // The login form is retitled for the incoming user's login.
                        login.Text = "接班登陆";
                        if (login.ShowDialog() == DialogResult.OK)
                        {
                            // 重新登陆成功则重新设置页面
                            SellMedicineInit();
                            // As at the desk's Load: the selected page's pending lines are loaded again, and the
                            // rebuilt columns are sorted twice as there (under Mono each sort moves some of them).
                            SellMedicine_Load(null, null);

                            // UserChange is raised only when something has subscribed, after the
                            // desk has been rebuilt for the new user.
                            if (UserChange != null)
                                UserChange();

                            // Run is called last, after initialisation, the Load logic and the
                            // UserChange notification.
                            Run();
                        }
                        else
                        {
                            // 重新登录失败则退出
                            SplashFrm.notifyIcon.Visible = false;
                            // The tray icon is hidden before Application.Exit so it does not
                            // linger after the process ends.
                            Application.Exit();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Leaving the upper code combo applies the same collapse-and-clear reset used after a
        /// lookup, so half-typed codes do not stay behind.
        /// </summary>
        private void txtChsCode_Leave(object sender, EventArgs e)
        {
            //上
            this.txtChsCode.Height = 20;
            this.txtChsCode.Items.Clear();
            this.txtChsCode.Items.Add(ITEM_DEFAULT);
            this.txtChsCode.Text = "";
            this.txtMdcChsChsCode.Text = "";
        }

        /// <summary>
        /// Same reset for the lower combo cboChsCode and its companion text box txtMdcChsCode.
        /// </summary>
        private void cboChsCode_Leave(object sender, EventArgs e)
        {
            //下
            this.cboChsCode.Height = 20;
            this.cboChsCode.Items.Clear();
            this.cboChsCode.Items.Add(ITEM_DEFAULT);
            this.cboChsCode.Text = "";
            this.txtMdcChsCode.Text = "";
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // Opens the Sell topic inside the help file named by helpGBMMS.HelpNamespace.
            Help.ShowHelp(this, helpGBMMS.HelpNamespace, "Work/Sell.htm");
        }

        /// <summary>
        /// 修改单价 (menu and Home key)
        /// </summary>
        private void mnuEditPrice_Click(object sender, EventArgs e)
        {
            // Enables the price box of the active page only if EditPrice is granted, then focuses
            // it. A disabled control cannot take focus, so without permission the focus stays
            // where it was.
            if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                this.nebPrice.Enabled = this.mdcSellPermission.EditPrice;
                this.nebPrice.Focus();
            }
            else
            {
                this.nebChsOutPrice.Enabled = this.mdcChsSellPermission.EditPrice;
                this.nebChsOutPrice.Focus();
            }
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // keyData includes modifier keys, so combinations such as Shift+Tab match no case
                // here and go to base processing.
                switch (keyData)
                {
                    // The Print Screen key prints a receipt through the same path as the menu
                    // item.
                    case Keys.Snapshot:
                        this.mnuPrintToolStripMenuItem_Click(null, null);
                        return true;
                    // Escape closes the whole form.
                    case Keys.Escape:
                        this.Close();
                        return true;
                    // With only one tab, Tab keeps its normal focus navigation. With more tabs it
                    // toggles between the two sale pages, which runs
                    // tabSellMdc_SelectedIndexChanged.
                    case Keys.Tab:
                        if (this.tabSellMdc.TabCount <= 1)
                            return base.ProcessCmdKey(ref msg, keyData);

                        if (this.tabSellMdc.SelectedTab == this.tabMdcPage)
                        {
                            this.tabSellMdc.SelectedTab = this.tabMdcChsPage;
                        }
                        else
                        {
                            this.tabSellMdc.SelectedTab = this.tabMdcPage;
                        }
                        return true;
                    // PageUp starts member payment and PageDown starts normal payment.
                    case Keys.PageUp:
                        this.mnuMemberPay_Click(null, null);
                        return true;
                    case Keys.PageDown:
                        this.mnuPay_Click(null, null);
                        return true;
                    // End opens the cash drawer, and Home starts price editing.
                    case Keys.End:
                        this.mnuOpenCashBoxToolStripMenuItem_Click(null, null);
                        return true;
                    case Keys.Home:
                        this.mnuEditPrice_Click(null, null);
                        return true;
                    // Pause jumps to the ID box and checks rdbID so the next entry is read as an
                    // ID.
                    case Keys.Pause:
                        this.txtID.Focus();
                        this.rdbID.Checked = true;
                        return true;

                    // Keys without a shortcut go to base processing.
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch
            {
                // If a shortcut handler throws, the key falls back to default processing instead
                // of being reported as handled.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuOpenCashBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The drawer type and port both come from user settings, so a wrong setting shows
                // up here as an error box.
                posPrinter.OpenCashBox(Properties.Settings.Default.CashBoxType, Properties.Settings.Default.CashBoxPort);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 系统设定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void posDispositionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings dialog gets the name of the selected tab. The code after the dialog
                // reapplies settings that may have changed.
                SaleDisposition saleDisposition = new SaleDisposition(this.tabSellMdc.SelectedTab.Name);
                saleDisposition.ShowDialog();

                // With a fixed sender, both seller combos are locked and show the configured
                // Sender.
                if (Properties.Settings.Default.FaxdSender)
                {
                    this.cboChsSeller.Enabled = this.cboSeller.Enabled = false;
                    this.cboChsSeller.Text = this.cboSeller.Text = Properties.Settings.Default.Sender;
                }
                else 
                {
                    // Otherwise each seller combo is enabled only when its grid has rows, which
                    // matches the rule in dgvSellChsList_SelectionChanged.
                    if (this.dgvSellChsList.RowCount > 0) 
                    {
                        this.cboChsSeller.Enabled = true;                       
                    }

                    if (this.dgvSellList.RowCount > 0)
                    {
                        this.cboSeller.Enabled = true;
                    }
                }
                // Exactly one of the BatchNumber and BatchInfo columns is visible, depending on
                // IsUserReport.
                this.dgvSellList.Columns["BatchNumber"].Visible = !Properties.Settings.Default.IsUserReport;
                this.dgvSellList.Columns["BatchInfo"].Visible = Properties.Settings.Default.IsUserReport;
                // The sound icon is refreshed in case PaySound was changed in the dialog.
                this.SoundState();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuPrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Receipt printing is delegated to the print button's handler, with null
                // arguments.
                this.btnPrint_Click(null,null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 修改销售数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nebSellCount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Clears any earlier error mark before the new value is checked.
                error.Clear();
                // Without a selected row there is nothing to update, and validation passes.
                if (this.dgvSellList.SelectedRows.Count > 0)
                {
                    DataGridViewRow sellRow = this.dgvSellList.SelectedRows[0];
                    //检查数据
                    int sellCount = int.Parse(this.nebSellCount.Text);

                    // A negative count sets an error mark and cancels validation, which keeps
                    // focus in the box until the value is corrected.
                    if (sellCount < 0)
                    {
                        error.SetError(this.nebSellCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        //行修改 
                        sellRow.Cells["SellCount"].Value = sellCount;//销售数量

                        int mdcCount = Convert.ToInt32(sellRow.Cells["Count"].Value);//本库库存
                        // If stock covers the count, nebCount shows the stock. For example, stock
                        // 5 and a count of 8 only raise the UNNEED warning, and the count 8 is
                        // still saved and recomputed.
                        if (mdcCount >= sellCount)
                            this.nebCount.Text = mdcCount.ToString();
                        else
                            MessageBox.Show(UNNEED, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);


                        // Bar code, price and discount are read from the row's cells; a missing
                        // cell value would throw and end up in the catch.
                        string barCode = sellRow.Cells["BarCode"].Value.ToString();
                        float outPrice = float.Parse(sellRow.Cells["OutPrice"].Value.ToString());
                        int discount = int.Parse(sellRow.Cells["Discount"].Value.ToString());

                        //数据层也修改啊
                        wholeSaleFCD.Update(barCode, outPrice, sellCount, discount);

                        //重新计算
                        this.ReCompute();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSellCount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // The error mark is cleared only when there is a selected row; with none, the
                // handler does nothing.
                if (this.dgvSellChsList.SelectedRows.Count > 0)
                {
                    error.Clear();
                    DataGridViewRow sellRow = this.dgvSellChsList.SelectedRows[0];
                    // The count is parsed as a float, so this page accepts fractional quantities.
                    float sellCount = float.Parse(txtSellCount.Text);

                    //检查数据
                    if (sellCount < 0)
                    {
                        error.SetError(this.txtSellCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }
                    //行修改    
                    int amound = Convert.ToInt32(this.nudAmount.Value);
                    sellRow.Cells["SellCount"].Value = sellCount;//销售数量
                    sellRow.Cells["Amount"].Value = amound;//销售数量
                                                           //检查数量

                    float mdcCount = Convert.ToSingle(sellRow.Cells["Count"].Value);//库存

                    // Stock is compared against count × amount. For example, 2.5 × 3 = 7.5 against
                    // a stock of 7 raises the warning, but processing continues.
                    if (mdcCount < sellCount * amound)
                        MessageBox.Show(UNNEED, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    //数据层也修改啊
                    string chsMdcID = sellRow.Cells["ChsMdcID"].Value.ToString();
                    float outPrice = float.Parse(sellRow.Cells["OutPrice"].Value.ToString());
                    int discount = int.Parse(sellRow.Cells["Discount"].Value.ToString());
                    // UpdateChs receives the ID, price, count and discount; the amount is kept
                    // only in the grid cell.
                    wholeSaleFCD.UpdateChs(chsMdcID, outPrice, sellCount, discount);

                    //重新计算
                    this.ReChsCompute();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 屏蔽单引号输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            //单引号
            if (e.KeyChar == '\'')
            {
                // A single quote is swallowed so it never reaches the combo's text.
                e.Handled = true;
            }
            else
            {
                // Every other character is passed to the form's own OnKeyPress.
                base.OnKeyPress(e);
            }
        }

        /// <summary>
        /// Same single-quote filter for the upper code combo.
        /// </summary>
        private void txtChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            //单引号
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }
    }
}
