/*
 * Event handlers for the SellMedicine sales form, which has two sale grids: the Western-medicine
 * page (dgvSellList) and the Chinese-medicine page (dgvSellChsList). Member-card menu actions are
 * each gated by a flag on memberPermission; they open a modal dialog and then reload the member
 * found by txtIdentity. ProcessCmdKey turns function keys into calls to the same menu handlers.
 * Printing builds a Ticket from POSConfig and whichever grids hold rows. Price and quantity edits
 * write into the selected grid row and then call ReCompute or ReChsCompute to refresh the totals.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO.Ports;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.Member;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.POS.Print;

namespace CalmeVik.GBMMS.Windows.POS
{
    public partial class SellMedicine : Form
    {
        /// <summary>
        /// Opens MemberCardLog in Lost mode only when memberPermission.Lost is set. With no
        /// identity typed, the dialog opens empty. Otherwise it is pre-filled with
        /// txtIdentity.Text, and after it closes the card is read again so the form shows its new
        /// state. Without the permission, no dialog opens and only a status-strip message is shown.
        /// Any exception is shown in an error box.
        /// </summary>
        private void mnuMemberLost_Click(object sender, EventArgs e)
        {
            try
            {
                if (memberPermission.Lost)
                {
                    if (txtIdentity.Text == "")
                    {
                        MemberCardLog frmMemberCardLog = new MemberCardLog(MemberCardLog.FormType.Lost);
                        frmMemberCardLog.ShowDialog();
                    }
                    else
                    {
                        MemberCardLog frmMemberCardLog = new MemberCardLog(MemberCardLog.FormType.Lost, txtIdentity.Text);
                        frmMemberCardLog.ShowDialog();
                        // ShowDialog blocks until the dialog closes, so this lookup sees whatever
                        // the dialog saved. If no rows come back, the member already on screen is
                        // left unchanged.
                        DataTable dtb = sellMedicineFCD.GetMemberCardByIdentity(txtIdentity.Text);
                        if (dtb.Rows.Count > 0)
                            ShowMember(dtb);
                    }
                }
                else
                {
                    // The permission message goes to the status strip rather than a message box,
                    // so it does not interrupt the sale.
                    tsslMsg.Visible = true;
                    tsslMsg.Text = "未设定会员挂失的权限";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the lost-card handler, but gated by memberPermission.Effective and opening
        /// MemberCardLog in Effective mode.
        /// </summary>
        private void mnuMemberEffective_Click(object sender, EventArgs e)
        {
            try
            {
                if (memberPermission.Effective)
                {
                    if (txtIdentity.Text == "")
                    {
                        MemberCardLog frmMemberCardLog = new MemberCardLog(MemberCardLog.FormType.Effective);
                        frmMemberCardLog.ShowDialog();
                    }
                    else
                    {
                        MemberCardLog frmMemberCardLog = new MemberCardLog(MemberCardLog.FormType.Effective, txtIdentity.Text);
                        frmMemberCardLog.ShowDialog();
                        // Re-read after the modal dialog so the shown member reflects any change
                        // it made.
                        DataTable dtb = sellMedicineFCD.GetMemberCardByIdentity(txtIdentity.Text);
                        if (dtb.Rows.Count > 0)
                            ShowMember(dtb);
                    }
                }
                else
                {
                    tsslMsg.Visible = true;
                    tsslMsg.Text = "未设定会员启用的权限";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow again, gated by memberPermission.Logout and opening MemberCardLog in
        /// CancelMember mode.
        /// </summary>
        private void mnuMemberLogout_Click(object sender, EventArgs e)
        {
            try
            {
                if (memberPermission.Logout)
                {
                    if (txtIdentity.Text == "")
                    {
                        MemberCardLog frmMemberCardLog = new MemberCardLog(MemberCardLog.FormType.CancelMember);
                        frmMemberCardLog.ShowDialog();
                    }
                    else
                    {
                        MemberCardLog frmMemberCardLog = new MemberCardLog(MemberCardLog.FormType.CancelMember, txtIdentity.Text);
                        frmMemberCardLog.ShowDialog();
                        // Re-read after the dialog closes. If the lookup returns zero rows, the
                        // member display is not refreshed.
                        DataTable dtb = sellMedicineFCD.GetMemberCardByIdentity(txtIdentity.Text);
                        if (dtb.Rows.Count > 0)
                            ShowMember(dtb);
                    }
                }
                else
                {
                    tsslMsg.Visible = true;
                    tsslMsg.Text = "未设定会员注销的权限";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens ReturnMoneyFrm when memberPermission.ReturnMoney is set, pre-filled with the
        /// identity if one is typed. The member is reloaded only in that pre-filled case.
        /// </summary>
        private void mnuMemberReturnMoney_Click(object sender, EventArgs e)
        {
            try
            {
                if (memberPermission.ReturnMoney)
                {
                    if (txtIdentity.Text == "")
                    {
                        ReturnMoneyFrm frmReturnMoneyFrm = new ReturnMoneyFrm();
                        frmReturnMoneyFrm.ShowDialog();
                    }
                    else
                    {
                        ReturnMoneyFrm frmReturnMoneyFrm = new ReturnMoneyFrm(txtIdentity.Text);
                        frmReturnMoneyFrm.ShowDialog();
                        DataTable dtb = sellMedicineFCD.GetMemberCardByIdentity(txtIdentity.Text);
                        if (dtb.Rows.Count > 0)
                        {
                            ShowMember(dtb);
                        }
                    }
                }
                else
                {
                    tsslMsg.Visible = true;
                    tsslMsg.Text = "未设定会员积分返利的权限";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shift handover. After the user confirms, ChangeWorkFrm is shown with both pay summaries,
        /// mdcUserPay and mdcChsUserPay. Only an OK result leads to the LogoutFrm login; cancelling
        /// ChangeWorkFrm keeps the current user logged in. A successful login re-initialises the
        /// till, raises UserChange for the main window and reruns RunPaySum. Cancelling the login
        /// shuts the whole application down.
        /// </summary>
        public void tmnuUserLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel on the confirmation returns before any dialog opens. Nothing changes in
                // that case.
                if (MessageBox.Show("确定现在交接班吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
                ChangeWorkFrm frmUserPayList = new ChangeWorkFrm(mdcUserPay, mdcChsUserPay);
                if (frmUserPayList.ShowDialog() == DialogResult.OK)
                {
                    LogoutFrm frmLogin = new LogoutFrm();
                    frmLogin.Text = "接班登陆";
                    if (frmLogin.ShowDialog() == DialogResult.OK)
                    {
                        //收银信息
                        SellMedicineInit();
                        //主窗体初始化
                        if (UserChange != null)
                            UserChange();
                        // This runs after SellMedicineInit and UserChange, so the summary is built
                        // for the newly logged-in user.
                        RunPaySum();
                    }
                    else
                    {
                        // The tray icon is hidden before Application.Exit so it does not stay in
                        // the notification area after the process ends.
                        SplashFrm.notifyIcon.Visible = false;
                        Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When focus leaves the code combo, it shrinks back to 20 px high and drops its
        /// suggestions, keeping only ITEM_DEFAULT. Its text and txtMdcChsChsCode are cleared, so
        /// the next lookup starts from an empty box.
        /// </summary>
        private void txtChsCode_Leave(object sender, EventArgs e)
        {
            txtChsCode.Height = 20;
            txtChsCode.Items.Clear();
            txtChsCode.Items.Add(ITEM_DEFAULT);
            txtChsCode.Text = "";
            txtMdcChsChsCode.Text = "";
        }

        /// <summary>
        /// Same reset for cboChsCode: 20 px high, ITEM_DEFAULT as the only item, and txtMdcChsCode
        /// cleared along with the combo text.
        /// </summary>
        private void cboChsCode_Leave(object sender, EventArgs e)
        {
            cboChsCode.Height = 20;
            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);
            cboChsCode.Text = "";
            txtMdcChsCode.Text = "";
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // Opens the Work/Sell.htm topic inside the help file named by helpGBMMS.HelpNamespace.
            Help.ShowHelp(this, helpGBMMS.HelpNamespace, "Work/Sell.htm");
        }

        /// <summary>
        /// 修改单价 (menu and Home key)
        /// </summary>
        private void mnuEditPrice_Click(object sender, EventArgs e)
        {
            //修改单价
            if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                // The price box is enabled only if the Western-page permission allows price edits.
                // A disabled control cannot take focus, so without the permission the Focus call
                // has no effect.
                nebPrice.Enabled = mdcSellPermission.EditPrice;
                nebPrice.Focus();
            }
            else
            {
                // Chinese-page version of the same step, using mdcChsSellPermission and
                // nebChsOutPrice.
                nebChsOutPrice.Enabled = mdcChsSellPermission.EditPrice;
                nebChsOutPrice.Focus();
            }
        }

        /// <summary>
        /// Catches shortcut keys before the focused control sees them. Returning true consumes the
        /// key. keyData includes any modifiers, so for example Shift+Tab is not Keys.Tab and falls
        /// through to the default case. An exception in any handler falls back to base processing,
        /// which treats the key as if no shortcut had matched.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                switch (keyData)
                {
                    // Print Screen reprints the current sale through the same handler as the print
                    // menu item.
                    case Keys.Snapshot:
                        //执行打印
                        mnuPrintToolStripMenuItem_Click(null, null);
                        return true;
                    case Keys.Escape:
                        //退出 
                        Close();
                        return true;
                    // With only one tab page, Tab keeps its usual focus-moving behaviour. With two
                    // or more, it switches between the Western and Chinese pages.
                    case Keys.Tab:
                        //切换选单
                        if (tabSellMdc.TabCount <= 1)
                        {
                            return base.ProcessCmdKey(ref msg, keyData);
                        }
                        else if (tabSellMdc.SelectedTab == tabMdcPage)
                            tabSellMdc.SelectedTab = tabMdcChsPage;
                        else
                            tabSellMdc.SelectedTab = tabMdcPage;
                        return true;
                    case Keys.PageUp:
                        //会员卡刷卡
                        mnuMemberPay_Click(null, null);
                        return true;
                    case Keys.PageDown:
                        //结账
                        mnuPay_Click(null, null);
                        return true;
                    case Keys.End:
                        //开钱箱
                        mnuOpenCashBoxToolStripMenuItem_Click(null, null);
                        return true;
                    // Home opens the unit-price editor for the current tab, as the menu item does.
                    case Keys.Home:
                        mnuEditPrice_Click(null, null);
                        return true;
                    case Keys.Pause:
                        // Pause moves focus to the ID box and selects the ID radio button.
                        txtID.Focus();
                        rdbID.Checked = true;
                        return true;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }


        private void mnuOpenCashBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The cash drawer is opened through the current posPrinter, using the drawer type
                // and port from POSConfig.
                posPrinter.OpenCashBox(POSConfig.CashBoxType, POSConfig.CashBoxPort);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the POS settings dialog for the current tab. The settings are reapplied after it
        /// closes whatever its result was: input language, IME mode, a new PosPrint instance, the
        /// static print settings in SysDispositionFCD, and sound state. Any exception is shown in
        /// an error box.
        /// </summary>
        public void posDispositionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PosDisposition frmPosDisposition = new PosDisposition(tabSellMdc.SelectedTab.Name);
                frmPosDisposition.ShowDialog();
                //设置输入语言
                InputLanguage.CurrentInputLanguage = DataBaseInfo.GetUserLanguage(POSConfig.InputLanguage);

                // An empty input-language setting turns the IME off on both Chinese code boxes.
                // Any other value turns it on.
                if (string.IsNullOrEmpty(POSConfig.InputLanguage))
                {
                    txtMdcChsCode.ImeMode = ImeMode.Disable;
                    txtMdcChsChsCode.ImeMode = ImeMode.Disable;
                }
                else
                {
                    txtMdcChsCode.ImeMode = ImeMode.On;
                    txtMdcChsChsCode.ImeMode = ImeMode.On;

                }
                //实例化打印对象
                posPrinter = new PosPrint(POSConfig.PosPrinter);
                // These values are copied into static fields on SysDispositionFCD, so every user
                // of that class sees the new paper and font settings.
                SysDispositionFCD.IsNetPrint = POSConfig.IsNetPrint;
                SysDispositionFCD.PaperWidth = POSConfig.PaperWidth;
                SysDispositionFCD.PrintFont = POSConfig.PrintFont;
                SysDispositionFCD.LineMidHeight = POSConfig.LineMidHeight;
                //重置播音
                SoundState();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints a receipt. The header, footer, paper and user fields come from POSConfig and
        /// UserLogin; the member name, cash and fraction come from the form. If both grids have
        /// rows, one combined ticket is printed from the stored ticketMdcData and ticketMdcChsData.
        /// Otherwise only the selected tab's grid is printed. RealPay and Pay both equal the total,
        /// and Givesmall is always "0".
        /// </summary>
        private void mnuPrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Ticket printTicket = new Ticket();
                printTicket.PaperSize = POSConfig.PaperSize;
                printTicket.Address = POSConfig.User_Address;
                printTicket.Telephone = POSConfig.User_Telephone;
                printTicket.Head = POSConfig.User_PosHead;
                printTicket.Root1 = POSConfig.User_PosRoot1;
                printTicket.Root2 = POSConfig.User_PosRoot2;
                printTicket.Root3 = POSConfig.User_PosRoot3;
                printTicket.PosEndBlank = POSConfig.PosEndBlank;

                printTicket.PaperSize = POSConfig.PaperSize;
                printTicket.LoginID = UserLogin.UserID.ToString();
                printTicket.PaperSize = POSConfig.PaperSize;
                printTicket.IsChsDetail = POSConfig.ChsDetail;
                printTicket.MemberName = txtName.Text;
                printTicket.MemberCash = nebAllCash.Text;
                printTicket.IsChsDetail = POSConfig.ChsDetail;
                printTicket.LoginName = UserLogin.UserName;
                printTicket.Fraction = nebCurFraction.Text;
                printTicket.CardID = txtUserID.Text;
                // The combined path is taken only when both the Western and the Chinese grids hold
                // at least one row.
                if (dgvSellList.Rows.Count > 0 & dgvSellChsList.Rows.Count > 0)
                {
                    printTicket.MdcData = ticketMdcData;
                    printTicket.MdcChsData = ticketMdcChsData;
                    printTicket.MdcData.Style = POSConfig.TicketStyle;
                    // MdcType.None marks the ticket as carrying both data sets. The single-tab
                    // branches use WM or ZL instead.
                    printTicket.MDCType = MdcType.None;
                    // The two sums are parsed as floats and added, then formatted to two decimals.
                    // For example, "12.50" and "7.30" give 19.8, printed as "19.80". A sum that is
                    // not a number makes float.Parse throw, and the outer catch shows the error.
                    float dataSum = float.Parse(printTicket.MdcChsData.Sum) + float.Parse(printTicket.MdcData.Sum);
                    printTicket.RealPay = dataSum.ToString("0.00");
                    printTicket.Givesmall = "0";
                    printTicket.Pay = dataSum.ToString("0.00");
                    printTicket.PayWay = cboPayWay.Text;
                    // Only member-card payment adds the current and total fraction to the ticket.
                    if (cboPayWay.Text.Equals(MEMBERCARD))
                    {
                        //会员卡
                        printTicket.Fraction = nebCurFraction.Text;
                        printTicket.SumFraction = nebAllFraction.Text;
                    }
                    // Substantial is the sum of both stored data sets, converted with
                    // Converter.StrToFloat and formatted to two decimals.
                    printTicket.Substantial = (Converter.StrToFloat(ticketMdcChsData.Substantial) + Converter.StrToFloat(ticketMdcData.Substantial)).ToString("0.00");
                    posPrinter.Print(printTicket);
                }
                else
                {
                    if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                    {

                        // An empty Western grid returns without printing and without any message.
                        if (dgvSellList.Rows.Count < 1) return;
                        printTicket.MdcData = new TicketData();
                        printTicket.MdcData.Style = POSConfig.TicketStyle;
                        // The ticket reads its rows straight from the dgvSellList grid, and the
                        // total from nebAllSum.
                        printTicket.MDCType = MdcType.WM;
                        printTicket.MdcData.ConsumptionID = lblConsumptionID.Text;
                        printTicket.MdcData.Data = dgvSellList;
                        printTicket.MdcData.Sum = nebAllSum.Text;
                        printTicket.RealPay = nebAllSum.Text;
                        printTicket.Givesmall = "0";
                        printTicket.Pay = nebAllSum.Text;
                        printTicket.PayWay = cboPayWay.Text;
                        if (cboPayWay.Text.Equals(MEMBERCARD))
                        {
                            //会员卡
                            printTicket.MdcData.Fraction = printTicket.Fraction = nebCurFraction.Text;
                            printTicket.SumFraction = nebAllFraction.Text;
                        }
                        printTicket.Substantial = (Converter.StrToFloat(ticketMdcChsData.Substantial) + Converter.StrToFloat(ticketMdcData.Substantial)).ToString("0.00");
                        posPrinter.Print(printTicket);
                    }
                    else
                    {
                        // An empty Chinese grid likewise returns without printing.
                        if (dgvSellChsList.Rows.Count < 1) return;
                        printTicket.MdcChsData = new TicketData();
                        // ZL type, with rows from dgvSellChsList and the total from nebChsAllSum.
                        // This branch checks cboChsPayWay for member-card payment.
                        printTicket.MDCType = MdcType.ZL;
                        printTicket.MdcChsData.ConsumptionID = lblChsConsumptionID.Text;
                        printTicket.MdcChsData.Data = dgvSellChsList;
                        printTicket.MdcChsData.Sum = nebChsAllSum.Text;
                        printTicket.RealPay = nebChsAllSum.Text;
                        printTicket.Givesmall = "0";
                        printTicket.Pay = nebChsAllSum.Text;
                        printTicket.PayWay = cboChsPayWay.Text;
                        if (cboChsPayWay.Text.Equals(MEMBERCARD))
                        {
                            //会员卡
                            printTicket.MdcChsData.Fraction = printTicket.Fraction = nebCurFraction.Text;
                            printTicket.SumFraction = nebAllFraction.Text;
                        }
                        printTicket.Substantial = (Converter.StrToFloat(ticketMdcChsData.Substantial) + Converter.StrToFloat(ticketMdcData.Substantial)).ToString("0.00");
                        posPrinter.Print(printTicket);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validates a new sell quantity for the selected Western row. Text that is not an integer
        /// makes int.Parse throw; the catch shows it, and because e.Cancel stays false, focus can
        /// still leave. A negative value sets an error-provider mark and cancels, which keeps focus
        /// in the box. Otherwise the quantity is written to SellCount even when stock is short:
        /// with Count 5 and quantity 8, a warning appears but the row keeps 8. ReCompute then
        /// refreshes the totals.
        /// </summary>
        private void nebSellCount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //出售量
            try
            {
                error.Clear();
                if (dgvSellList.SelectedRows.Count > 0)
                {
                    DataGridViewRow row = dgvSellList.SelectedRows[0];
                    int intSellCount = int.Parse(nebSellCount.Text);
                    if (intSellCount < 0)
                    {
                        error.SetError(nebSellCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }
                    // The quantity is written before the stock check, so a warning does not undo
                    // it.
                    row.Cells["SellCount"].Value = intSellCount;
                    //检查库存是否满足出售要求
                    int intCount = Convert.ToInt32(row.Cells["Count"].Value);
                    if (intCount < intSellCount)
                        MessageBox.Show(UNNEED, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        nebCount.Text = intCount.ToString();
                    //重新计算
                    ReCompute();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Chinese-page version. Required stock is quantity times nudAmount: with quantity 3 and
        /// amount 7 it needs 21, so a Count of 20 triggers the warning. Both SellCount and Amount
        /// are written to the row before ReChsCompute. The error provider is cleared only when a
        /// row is selected.
        /// </summary>
        private void txtSellCount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //出售量
            try
            {
                if (dgvSellChsList.SelectedRows.Count > 0)
                {
                    error.Clear();
                    DataGridViewRow row = dgvSellChsList.SelectedRows[0];
                    int intSellCount = int.Parse(txtSellCount.Text);
                    if (intSellCount < 0)
                    {
                        error.SetError(txtSellCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }
                    int intAmount = Convert.ToInt32(nudAmount.Value);
                    row.Cells["SellCount"].Value = intSellCount;
                    row.Cells["Amount"].Value = intAmount;
                    int intCount = Convert.ToInt32(row.Cells["Count"].Value);
                    // Only a warning is shown here. The row keeps the values written above.
                    if (intCount < (intSellCount * intAmount))
                        MessageBox.Show(UNNEED, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ReChsCompute();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A typed apostrophe is marked handled so it never reaches the Chinese code combo. Every
        /// other key is passed to the form's OnKeyPress.
        /// </summary>
        private void cboChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }

        /// <summary>
        /// Same apostrophe filter for txtChsCode.
        /// </summary>
        private void txtChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }

        /// <summary>
        /// On right-click, sets up the shared grid context menu and shows it at the cursor. When
        /// both grids are empty, the hold/recall item becomes recall (取单), enabled only if
        /// DelayedPayFrm.DelayPayList has entries. Otherwise it becomes hold (挂单) and is always
        /// enabled. Delete is enabled only when this grid has rows.
        /// </summary>
        private void dgvSellList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_Delete.Visible = true;
                tsmSplit.Visible = true;
                // Both grids are checked, so a sale on the other tab still counts as holdable.
                if (dgvSellChsList.RowCount == 0 & dgvSellList.RowCount == 0)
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
                //在鼠标所在位置显示菜单
                cmsSellMdc.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same menu setup for the Chinese grid. The only difference is that Delete depends on
        /// dgvSellChsList having rows.
        /// </summary>
        private void dgvSellChsList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_Delete.Visible = true;
                tsmSplit.Visible = true;
                if (dgvSellChsList.RowCount == 0 & dgvSellList.RowCount == 0)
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
                //在鼠标所在位置显示菜单
                cmsSellMdc.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Opens the change-password dialog for the logged-in user.
        /// </summary>
        private void mnuPassword_Click(object sender, EventArgs e)
        {
            //修改密码
            try
            {
                EditPasswordFrm frmEdit = new EditPasswordFrm(UserLogin.UserID);
                frmEdit.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens the sales search for the current tab: the first argument is true on the Western
        /// page and false on the Chinese page. Without the tab's Find permission, nothing happens
        /// and no message is shown. PrintTicketEvent is subscribed before the modal dialog opens,
        /// so a print request from the search form reaches this form.
        /// </summary>
        private void mnuFind_Click(object sender, EventArgs e)
        {
            try
            {
                FindSellFrm frmFindSell;
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    //打开西药查询窗体
                    if (mdcSellPermission.Find)
                    {
                        frmFindSell = new FindSellFrm(true, new MdcRoomPermission(true));
                        frmFindSell.PrintTicket += new CalmeVik.GBMMS.Windows.Find.FindSellFrm.PrintTicketHandler(PrintTicketEvent);
                        frmFindSell.ShowDialog();
                    }

                }
                else
                {
                    //打开中药查询窗体
                    if (mdcChsSellPermission.Find)
                    {
                        frmFindSell = new FindSellFrm(false, new MdcRoomPermission(true));
                        frmFindSell.PrintTicket += new CalmeVik.GBMMS.Windows.Find.FindSellFrm.PrintTicketHandler(PrintTicketEvent);
                        frmFindSell.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The context-menu Find item calls the main Find handler with the same sender and
        /// arguments.
        /// </summary>
        private void mnu_Find_Click(object sender, EventArgs e)
        {
            try
            {
                mnuFind_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the first selected row from the grid on the active tab.
        /// </summary>
        private void mnu_Delete_Click(object sender, EventArgs e)
        {
            if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                dgvSellList.Rows.Remove(dgvSellList.SelectedRows[0]);
            }
            else
            {
                dgvSellChsList.Rows.Remove(dgvSellChsList.SelectedRows[0]);
            }
        }

        /// <summary>
        /// Applies an edited Western price when the box loses focus. Text that does not parse
        /// returns silently, with no error and no cancel. A negative price is flagged and cancels,
        /// which keeps focus in the box. Otherwise OutPrice is updated and ReCompute refreshes the
        /// totals.
        /// </summary>
        private void nebPrice_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            error.Clear();
            if (dgvSellList.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dgvSellList.SelectedRows[0];
                float sngOutPrice;
                if (!float.TryParse(nebPrice.Text, out sngOutPrice)) return;
                if (sngOutPrice < 0)
                {
                    error.SetError(nebPrice, "不能录入负数！");
                    e.Cancel = true;
                }
                else
                {
                    row.Cells["OutPrice"].Value = sngOutPrice;
                    ReCompute();
                }

            }
        }

        /// <summary>
        /// Chinese-page version. It writes the price into both Price and OutPrice before
        /// ReChsCompute, and clears the error provider only when a row is selected.
        /// </summary>
        private void nebChsOutPrice_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (dgvSellChsList.SelectedRows.Count > 0)
            {
                error.Clear();
                DataGridViewRow row = dgvSellChsList.SelectedRows[0];
                float sngOutPrice;
                if (!float.TryParse(nebChsOutPrice.Text, out sngOutPrice)) return;
                if (sngOutPrice < 0)
                {
                    error.SetError(nebChsOutPrice, "不能录入负数！");
                    e.Cancel = true;
                }
                else
                {
                    row.Cells["Price"].Value = sngOutPrice;
                    row.Cells["OutPrice"].Value = sngOutPrice;
                    ReChsCompute();
                }
            }
        }

        /// <summary>
        /// Before closing, asks about unsettled items. Western rows are checked first; if any
        /// exist, only that prompt appears, even if Chinese rows also exist. Cancelling stops the
        /// close and switches to the tab whose grid still has rows.
        /// </summary>
        private void SellMedicine_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dgvSellList.RowCount > 0)
            {
                if (MessageBox.Show("还有未结帐的药品，确定退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    tabSellMdc.SelectedTab = tabMdcPage;
                }
            }
            else
            {
                if (dgvSellChsList.RowCount > 0)
                {
                    if (MessageBox.Show("还有未结帐的中药，确定退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        tabSellMdc.SelectedTab = tabMdcChsPage;
                    }
                }
            }
        }

        /// <summary>
        /// Enter applies the Western price right away, with the same rules as the validating
        /// handler. Here float.Parse throws on bad text and the message box shows it. A negative
        /// price only sets the error mark, because a key event cannot cancel a focus change.
        /// </summary>
        private void nebPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                try
                {
                    error.Clear();
                    if (dgvSellList.SelectedRows.Count > 0)
                    {
                        DataGridViewRow row = dgvSellList.SelectedRows[0];
                        float sngOutPrice = float.Parse(nebPrice.Text);
                        if (sngOutPrice < 0)
                        {
                            error.SetError(nebPrice, "不能录入负数！");
                            return;
                        }
                        row.Cells["OutPrice"].Value = sngOutPrice;
                        ReCompute();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Enter applies the Chinese price to both Price and OutPrice, then calls ReChsCompute. A
        /// negative value is flagged and nothing is written.
        /// </summary>
        private void nebChsOutPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // 修改单价
            try
            {
                if (e.KeyData == Keys.Return)
                {
                    if (dgvSellChsList.SelectedRows.Count > 0)
                    {
                        error.Clear();
                        DataGridViewRow row = dgvSellChsList.SelectedRows[0];
                        float sngOutPrice = float.Parse(nebChsOutPrice.Text);
                        if (sngOutPrice < 0)
                        {
                            error.SetError(nebChsOutPrice, "不能录入负数！");
                            return;
                        }
                        row.Cells["Price"].Value = sngOutPrice;
                        row.Cells["OutPrice"].Value = sngOutPrice;
                        ReChsCompute();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
