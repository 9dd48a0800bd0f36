/*
 * Payment half of the SaleMedicine form. SharedPay builds a BillData ticket from whichever tab is
 * selected, the Western list or the herbal list. It then decides whether one more discount may be
 * offered and walks the cashier through dialogs chosen by the pay way and by membership, so a
 * checkout may involve a cash payment, a member-card payment or both. After that it calls
 * PayStart, MemberConsumption, printing and PayEnd. A dialog that grants a discount rescales both
 * sale grids through ReComputerTicket, which writes each row back through sellMedicineFCD and
 * reruns the totals. The remaining helpers turn the ticket into member-consumption and
 * herbal-consumption records, and IsExistID searches the herbal grid for an ID.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Windows.POS;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.POS.Print;
using CalmeVik.GBMMS.Windows.WholeSale.Properties;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.Report;
using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS.Windows.WholeSale
{
    /// <summary>
    /// 批发零售－－出售药品
    /// </summary>
    public partial class SaleMedicine : Form
    {
        /// <summary>
        /// 重新计算小票
        /// </summary>
        /// <param name="ticket"></param>
        private void ReComputerTicket(BillData ticket, decimal discount)
        {
            //取药
            if (dgvSellList.Rows.Count > 0)
            {
                // Western-medicine rows go to UpdateMdcSale keyed by BarCode; herbal rows below go
                // to UpdateMdcChsSale keyed by ChsMdcID. Both lists are recomputed whenever they have
                // rows, not only the list on the selected tab.
                string strBarCode = "";
                float fOutPrice = 0;
                int iSellCount = 0;
                foreach (DataGridViewRow item in dgvSellList.Rows)
                {
                    // The discount argument is a percentage that multiplies the row's existing
                    // rate, so the cuts stack; for example, a row Discount of 90 with discount 80
                    // becomes 90 * 80 / 100 = 72.
                    item.Cells["PeopleDiscount"].Value = Convert.ToDecimal(item.Cells["PeopleDiscount"].Value) * discount / 100;
                    item.Cells["Discount"].Value = Convert.ToDecimal(item.Cells["Discount"].Value) * discount / 100;

                    strBarCode = item.Cells["BarCode"].Value.ToString();
                    fOutPrice = Convert.ToSingle(item.Cells["OutPrice"].Value.ToString());
                    iSellCount = Convert.ToInt32(item.Cells["SellCount"].Value.ToString());
                    // Convert.ToInt32 on the decimal rounds to the nearest integer, with ties to
                    // even, so a scaled rate of 72.5 is stored through UpdateMdcSale as 72 while
                    // the grid cell keeps 72.5.
                    sellMedicineFCD.UpdateMdcSale(strBarCode, fOutPrice, iSellCount, Convert.ToInt32(item.Cells["Discount"].Value));
                }
                // Totals are recomputed once, after every Western row has been written back,
                // rather than after each row.
                ReCompute();
            }
            if (dgvSellChsList.Rows.Count > 0)
            {
                string strBarCode = "";
                float fOutPrice = 0;
                float fSellCount = 0;
                foreach (DataGridViewRow item in dgvSellChsList.Rows)
                {
                    item.Cells["PeopleDiscount"].Value = Convert.ToDecimal(item.Cells["PeopleDiscount"].Value) * discount / 100;
                    item.Cells["Discount"].Value = Convert.ToDecimal(item.Cells["Discount"].Value) * discount / 100;

                    strBarCode = item.Cells["ChsMdcID"].Value.ToString();
                    fOutPrice = Convert.ToSingle(item.Cells["OutPrice"].Value.ToString());
                    // Herbal quantities are parsed as float so fractional amounts survive, whereas
                    // the Western loop parses SellCount as int.
                    fSellCount = Convert.ToSingle(item.Cells["SellCount"].Value.ToString());
                    // The herbal key is ChsMdcID, even though it is held in a variable named
                    // strBarCode.
                    sellMedicineFCD.UpdateMdcChsSale(strBarCode, fOutPrice, fSellCount, Convert.ToInt32(item.Cells["Discount"].Value));
                }
                ReChsCompute();
            }

        }

        /// <summary>
        /// 付款方式  ：会员卡    付款界面
        /// Add：      单立门户后 审核 ：改成共通不同模式控制，销售出库  批发药品 零售药品 等4种情况写成子方法处理
        /// </summary>
        private void SharedPay()
        {
            // Focus is put back on the barcode box before any payment dialog opens.
            txtBarCode.Focus();
            string strMessage = null;
            BillData ticket = new BillData();
            // A sale counts as a member sale only when the member panel is visible and an identity
            // number has been entered.
            if (pnlMemberInfo.Visible && txtIdentity.Text.Length > 0)
            {
                IsMember = true;
            }
            else
            {
                IsMember = false;
            }

            // The selected tab decides which total, consumption ID and seller feed the ticket; any
            // tab other than tabMdcPage is treated as the herbal page.
            if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                ticket.IsMdc = true;
                ticket.Sum = double.Parse(nebAllSum.Text);
                ticket.ConsumptionID = lblConsumptionID.Text;
                ticket.Sender = cboSeller.Text;
            }
            else
            {
                ticket.IsMdc = false;
                ticket.Sum = double.Parse(nebChsAllSum.Text);
                ticket.ConsumptionID = lblChsConsumptionID.Text;
                ticket.Sender = cboChsSeller.Text;
            }

            // Reset on every call so that permission is worked out afresh from the grids below.
            isCanDistinct = false;//默认所有药品不能优惠

            //付款方式是现金时   药品优惠的级别向支付优惠级别靠拢
            if (dgvSellList.Rows.Count > 0 && dgvSellChsList.Rows.Count > 0)
            {//同时取药和中药
                // When both lists have rows, both permissions are required; the single-list
                // branches below are skipped in this case even if only one permission is set.
                if (mdcChsSellPermission.Discount && mdcSellPermission.Discount)
                {//西药，中药同时可以优惠
                    // Permission alone is not enough: the system setting IsPayDiscount must also
                    // allow the pay-time discount.
                    isCanDistinct = CalmeVik.GBMMS.Facade.SysDispositionFCD.IsPayDiscount;//有权限优惠
                }
            }
            else if (dgvSellChsList.Rows.Count > 0 && mdcChsSellPermission.Discount)//中药单独取药,其权限
            {
                isCanDistinct = CalmeVik.GBMMS.Facade.SysDispositionFCD.IsPayDiscount;//有权限优惠
            }
            else if (dgvSellList.Rows.Count > 0 && mdcSellPermission.Discount)//西药单独取药
            {
                isCanDistinct = CalmeVik.GBMMS.Facade.SysDispositionFCD.IsPayDiscount;//有权限优惠
            }
            // nebCurPay.Tag is set to true whenever a dialog grants a discount, and this method
            // never clears it, so a second SharedPay call offers no further discount.
            if (nebCurPay.Tag != null)//已有优惠标志的商品不参加二次优惠
            {
                isCanDistinct = false;//优惠过的药品不再优惠
            }
            ticket.Maker = CalmeVik.GBMMS.Facade.UserLogin.UserName;//销售人
            ticket.Head = Settings.Default.BillHead;//票头
            ticket.Foot = Settings.Default.BillFoot;//票尾
            ticket.Title = Settings.Default.BillTitle;//发票标题
            ticket.PayWay = cboChsPayWay.Text;
            // Both balances are parsed before the zero-sum check, so non-numeric text in these
            // boxes throws even for an empty sale.
            float allCash = float.Parse(nebAllCash.Text);
            float memberCash = float.Parse(nebCash.Text);
            // A zero or negative total returns before any dialog and without calling PayEnd.
            if (ticket.Sum <= 0)
                return;
            // Only the cash pay way is handled inside this switch; every other pay way falls
            // through to the general member and non-member path below.
            switch (cboChsPayWay.Text)
            {
                case "现金"://现金支付
                    if (IsMember)
                    {
                        // The consumption slot {1} is filled with the literal "{0}", so the
                        // formatted message still carries a placeholder for MemberPayWayFrm to
                        // fill.
                        strMessage = "会员：{0} \n本次消费：{1}\n本次积分：{2}\n确定[{3}]结帐吗？";
                        strMessage = string.Format(strMessage, txtName.Text, "{0}",
                            nebCurFraction.Text, ticket.PayWay);
                        CalmeVik.GBMMS.Windows.BaseCommon.MemberPayWayFrm MemberFrm = new CalmeVik.GBMMS.Windows.BaseCommon.MemberPayWayFrm(strMessage, nebCurPay.Text, isCanDistinct);
                        if (MemberFrm.ShowDialog() == DialogResult.OK)
                        {
                            // A Discount of 100 means no discount; anything lower rescales the
                            // grids, and the dialog's Pay text then replaces the ticket sum.
                            if (MemberFrm.Discount < 100)
                            {
                                nebCurPay.Tag = true;
                                ReComputerTicket(ticket, MemberFrm.Discount);
                                ticket.Sum = double.Parse(MemberFrm.Pay);
                                isCanDistinct = false;//已经优惠过
                            }
                        }
                        else
                        {
                            // Cancelling the member dialog abandons the payment without PayStart
                            // or PayEnd.
                            return;
                        }
                        //会员有会员卡时
                        if (memberCash != 0)
                        {
                            // The card can be offered when overdraft is allowed (IsFillCash) or
                            // when nebAllCash is not negative. The non-card-member branch
                            // further down uses the same test.
                            if (CalmeVik.GBMMS.Facade.SysDispositionFCD.IsFillCash || allCash >= 0)
                            {
                                // Yes pays from the card and jumps to PayEnd, skipping the cash
                                // dialog. No falls through to PayCash. Cancel returns.
                                switch (System.Windows.Forms.MessageBox.Show("会员卡余额： " + memberCash + " ￥， 是否使用<会员卡>内余额结帐？ \n  选择：\n     <是>：  [会员卡]付款；\n     <否>：  [" + ticket.PayWay + "]付款；\n     <取消>：取消当前付款方式。", "提示", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question))
                                {
                                    case DialogResult.Yes:
                                        if (!MemberPay(ticket))
                                        {
                                            return;
                                        }
                                        // The card path skips PayCash, the cash box and the
                                        // printing in this case; only PayEnd runs.
                                        goto Label_End;
                                    case DialogResult.No:
                                        // After declining the card, the cash dialog below is not
                                        // allowed to offer another discount.
                                        isCanDistinct = false;
                                        break;
                                    default:
                                        return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-members earn no points on cash sales.
                        ticket.Fraction = "0";
                    }

                    // PayCash is given the sum formatted to two decimals and is told whether it
                    // may offer a discount.
                    PayCash payFrm = new PayCash(ticket.Sum.ToString("0.00"), isCanDistinct);
                    if (payFrm.ShowDialog() == DialogResult.OK)
                    {
                        if (payFrm.Discount < 100)
                        {
                            nebCurPay.Tag = true;
                            ReComputerTicket(ticket, payFrm.Discount);
                            ticket.Sum = double.Parse(payFrm.Pay);
                            isCanDistinct = false;//已经优惠过
                        }

                        //支付事件

                        PayStart(ticket);
                        // Member points and card balance are updated only for members; anonymous
                        // sales skip MemberConsumption.
                        if (IsMember)
                        {//匿名登录不更新会员卡信息
                            MemberConsumption(ticket);//相应更新会员的积分和会员卡内的余额
                        }
                        if (!Settings.Default.CashBoxEnable)
                            posPrinter.OpenCashBox(Settings.Default.CashBoxType,
                                                    Settings.Default.CashBoxPort);//开钱箱
                        if (Settings.Default.PayedPrint)
                        {
                            // The pay way is set again from the combo box just before the receipt
                            // is printed.
                            ticket.PayWay = cboChsPayWay.Text;//付款方式为现金
                            btnPrint_Click(null, null);//打印小票
                        }
                    }
                    else
                    {
                        return;
                    }
                    // A completed cash payment jumps straight to PayEnd and bypasses the non-cash
                    // logic below.
                    goto Label_End;
                default:
                    break;
            }


            //--会员
            if (txtIdentity.Text == "" & ticket.PayWay.Equals(MEMBERCARD) == true)
            {
                // On the non-cash path, a member-card payment with no identity entered is refused
                // before any dialog.
                System.Windows.Forms.MessageBox.Show(NO_MEMBER, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            if (Settings.Default.PaySound)
            {
                // This PayCash instance is created only to announce the amount aloud and is never
                // shown.
                PayCash payFrm = new PayCash(ticket.Sum.ToString(), false);
                payFrm.PaySound(ticket.Sum.ToString("0.00"));
            }
            if (IsMember)
            {
                // A member whose card state differs from CARD_STATE is stopped, and the actual
                // state appears in the message.
                if (txtCardState.Text != CARD_STATE)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(CARD_INFO, txtCardState.Text), "提示",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                //会员选择会员卡支付
                if (ticket.PayWay.Equals(MEMBERCARD) == true)
                {
                    // Placeholder {3} shows the card balance, taken from memberCash.
                    strMessage = "----会员：{0} ----\n----------------------\n卡内余额：{3}￥\n本次消费：{1}\n本次积分：{2}\n----------------------\n确定会员卡积分吗？";
                    strMessage = string.Format(strMessage, txtName.Text, "{0}",
                        nebCurFraction.Text, memberCash);
                    CalmeVik.GBMMS.Windows.BaseCommon.MemberPayWayFrm MemberFrm = new CalmeVik.GBMMS.Windows.BaseCommon.MemberPayWayFrm(strMessage, nebCurPay.Text, isCanDistinct);
                    if (MemberFrm.ShowDialog() == DialogResult.OK)
                    {
                        if (MemberFrm.Discount < 100)
                        {
                            nebCurPay.Tag = true;
                            ReComputerTicket(ticket, MemberFrm.Discount);
                            ticket.Sum = double.Parse(MemberFrm.Pay);
                            isCanDistinct = false;//已经优惠过
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                //会员非会员卡支付
                else
                {
                    strMessage = "会员：{0} \n本次消费：{1}\n本次积分：{2}\n确定[{3}]结帐吗？";
                    strMessage = string.Format(strMessage, txtName.Text, "{0}",
                        nebCurFraction.Text, ticket.PayWay);
                    CalmeVik.GBMMS.Windows.BaseCommon.MemberPayWayFrm MemberFrm = new CalmeVik.GBMMS.Windows.BaseCommon.MemberPayWayFrm(strMessage, nebCurPay.Text, isCanDistinct);
                    if (MemberFrm.ShowDialog() == DialogResult.OK)
                    {
                        if (MemberFrm.Discount < 100)
                        {
                            nebCurPay.Tag = true;
                            ReComputerTicket(ticket, MemberFrm.Discount);
                            ticket.Sum = double.Parse(MemberFrm.Pay);
                            isCanDistinct = false;//已经优惠过
                        }
                    }
                    else
                    {
                        return;
                    }

                }
            }
            else
            {
                // Non-members paying by a non-cash way get PayWayMemberFrm, labelled with the
                // chosen pay way.
                PayWayMemberFrm payFrm1 = new PayWayMemberFrm(cboChsPayWay.Text, ticket.Sum.ToString(), isCanDistinct);
                if (payFrm1.ShowDialog() == DialogResult.OK)
                {
                    if (payFrm1.Discount < 100)//优惠过
                    {
                        nebCurPay.Tag = true;
                        ReComputerTicket(ticket, payFrm1.Discount);
                        ticket.Sum = double.Parse(payFrm1.Pay);
                        isCanDistinct = false;//已经优惠过
                    }
                }
                else
                {
                    return;
                }
                // Non-members earn no points.
                ticket.Fraction = "0";//非会员卡消费积分为0
                ticket.Fraction = "0";//非会员卡消费积分为0
            }

            if (IsMember)
            {
                if (ticket.PayWay.Equals(MEMBERCARD) == true)
                {
                    //会员并用会员卡支付
                    if (CalmeVik.GBMMS.Facade.SysDispositionFCD.IsFillCash || allCash >= 0)//付款时，会员卡内钱足以付款
                    {
                        // If MemberPay reports failure, the method returns without PayEnd.
                        if (!MemberPay(ticket)) return;
                    }
                    else//会员且会员卡内钱不足以付款
                    {
                        // Without overdraft permission, a negative nebAllCash blocks member-card
                        // payment.
                        System.Windows.Forms.MessageBox.Show("会员卡内余额不足，请选用其它付款方式！", "提示",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    //会员不使用会员卡支付处理
                    if (memberCash != 0)
                    {
                        if (CalmeVik.GBMMS.Facade.SysDispositionFCD.IsFillCash || allCash >= 0)//付款时，会员卡内钱足以付款
                        {
                            // Yes pays from the card and then calls PayEnd directly, without
                            // PayStart or a receipt. No runs the normal sale with a member-record
                            // update and printing. Cancel stops.
                            switch (System.Windows.Forms.MessageBox.Show("会员卡余额： " + memberCash + " ￥， 是否使用<会员卡>内余额结帐？ \n  选择：\n     <是>：  [会员卡]付款；\n     <否>：  [" + ticket.PayWay + "]付款；\n     <取消>：取消当前付款方式。", "提示", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question))
                            {
                                case DialogResult.Yes:
                                    if (!MemberPay(ticket)) return;
                                    PayEnd(ticket);
                                    return;
                                case DialogResult.No:
                                    PayStart(ticket);
                                    MemberConsumption(ticket);//相应更新会员的积分和会员卡内的余额
                                    if (Settings.Default.PayedPrint)
                                    {
                                        btnPrint_Click(null, null);//打印小票
                                    }
                                    PayEnd(ticket);
                                    return;
                                default:
                                    return;
                            }
                        }

                    }
                    // Reached when the member has a zero card balance, or when the card is not
                    // allowed because of the IsFillCash and balance test.
                    PayStart(ticket);
                    MemberConsumption(ticket);//相应更新会员的积分和会员卡内的余额
                    if (Settings.Default.PayedPrint)
                    {
                        btnPrint_Click(null, null);//打印小票
                    }
                }
            }
            else
            {//非会员方式
                // Non-member sales record the sale and may print, but write no member consumption.
                PayStart(ticket);
                if (CalmeVik.GBMMS.Windows.WholeSale.Properties.Settings.Default.PayedPrint)
                {
                    btnPrint_Click(null, null);
                }
            }
        // PayEnd is reached by fall-through and by both goto jumps; every early return above skips
        // it.
        Label_End: PayEnd(ticket);
        }

        /// <summary>
        /// 将小票转化为会员的消费记录
        /// </summary>
        /// <param name="ticket"></param>
        /// <returns></returns>
        private CalmeVik.GBMMS.Model.MemberConsumption ToMemberConsumption(BillData ticket, bool IsMdc)
        {
            // Converts the ticket into a member-consumption record; the card ID and identity
            // number are read from the form, not from the ticket.
            CalmeVik.GBMMS.Model.MemberConsumption memberConsumption = new CalmeVik.GBMMS.Model.MemberConsumption();
            memberConsumption.CardID = txtUserID.Text;
            if (IsMdc)
            {
                // The double Sum is turned into a float by way of its string form; Fraction must
                // hold numeric text such as the "0" set for non-members.
                memberConsumption.Consumption = float.Parse(ticket.Sum.ToString());
                memberConsumption.ConsumptionID = ticket.ConsumptionID;
                memberConsumption.Fraction = float.Parse(ticket.Fraction);
            }
            else
            {
                memberConsumption.Consumption = float.Parse(ticket.Sum.ToString());
                memberConsumption.ConsumptionID = ticket.ConsumptionID;
                memberConsumption.Fraction = float.Parse(ticket.Fraction);
            }
            memberConsumption.IdentityCard = txtIdentity.Text;
            return memberConsumption;
        }
        /// <summary>
        /// 保存会员的消费记录
        /// </summary>
        /// <param name="ticket"></param>
        private void MemberConsumption(BillData ticket)
        {
            // The usual case, which keeps a balance instead of clearing it to zero.
            this.MemberConsumption(ticket, false);
        }
        /// <summary>
        /// 保存会员的消费记录，并返还全部金额
        /// </summary>
        /// <param name="ticket"></param>
        private void MemberConsumption(BillData ticket, bool isPayClear)
        {
            // The consumption record is inserted before the card is updated, so a failed update
            // still leaves the record in place.
            sellMedicineFCD.InsertMemberConsumption(ToMemberConsumption(ticket, ticket.IsMdc));
            float cash;
            if (isPayClear)//支付后所有金额归还会员卡
            {
                // Clearing mode writes a balance of 0 and keeps the points total shown in
                // nebAllFraction.
                sellMedicineFCD.UpdateMemberCard(txtUserID.Text.ToString(), txtIdentity.Text, 0, float.Parse(nebAllFraction.Text));
            }
            else//支付后所有金额小于会员卡金额
            {
                if (ticket.PayWay.Equals(MEMBERCARD))//会员卡消费
                {
                    // Member-card payments store the value in nebAllCash as the new card balance.
                    cash = float.Parse(nebAllCash.Text);
                    sellMedicineFCD.UpdateMemberCard(txtUserID.Text.ToString(), txtIdentity.Text, cash, float.Parse(nebAllFraction.Text));
                }
                else//会员非会员卡消费
                {
                    // Other pay ways store nebCash, the balance shown before payment, so the card
                    // balance is written back with the value from that box.
                    cash = float.Parse(nebCash.Text);
                    sellMedicineFCD.UpdateMemberCard(txtUserID.Text.ToString(), txtIdentity.Text, cash, float.Parse(nebAllFraction.Text));
                }
            }
        }

        /// <summary>
        /// 保存中药消费记录
        /// </summary>
        /// <param name="id"></param>
        private void SaveChsConsumption(string id)
        {
            // Builds one herbal consumption row from the form's herbal fields and saves it under
            // the given ID.
            CalmeVik.GBMMS.Model.Consumption sql = new CalmeVik.GBMMS.Model.Consumption();
            sql.ID = id;
            // Convert.ToInt16 throws OverflowException for an amount above 32767.
            sql.Amount = Convert.ToInt16(nudAmount.Value);
            sql.Cost = float.Parse(nebChsCost.Text);
            // Only the date is stored; the time of day is dropped.
            sql.PayDate = System.DateTime.Now.Date;
            // RealPay is the herbal grand total, the same figure ConsmChsPayWay records.
            sql.RealPay = float.Parse(nebChsAllSum.Text);
            sql.Worker = CalmeVik.GBMMS.Facade.UserLogin.UserName;
            sql.IsPrescribe = chkIsPrescribe.Checked;
            sellMedicineFCD.InsertConsumption(sql);
        }

        /// <summary>
        /// Records the herbal total against the pay-way code held in cboChsPayWay.Tag; the as-cast
        /// passes null when the Tag is not a string.
        /// </summary>
        private void ConsmChsPayWay(string id)
        {
            sellMedicineFCD.SaveConsmPayWay(id, float.Parse(nebChsAllSum.Text), cboChsPayWay.Tag as string);
        }

        /// <summary>
        /// 检查是否已存在该中药编号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool IsExistID(string id)
        {
            // Linear scan that stops at the first row whose ChsMdcID equals id.
            foreach (DataGridViewRow item in dgvSellChsList.Rows)
            {
                string chsMdcNo = item.Cells["ChsMdcID"].Value.ToString();
                if (id == chsMdcNo)
                {
                    // As a side effect, a match moves the grid's current cell to that row's ID
                    // column, so the existing entry is selected.
                    dgvSellChsList.CurrentCell = item.Cells["ID"];
                    return true;
                }
            }
            return false;
        }
    }
}
