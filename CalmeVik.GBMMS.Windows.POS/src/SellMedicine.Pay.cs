/*
 * Runs the checkout of the medicine sale form. SharedPay builds one Ticket from the ordinary and
 * prescription grids, then asks the cashier through cash, member or other-payment dialogs, and may
 * rescale the grid discounts through ReComputerTicket. Once a payment is confirmed, PayStart saves
 * the consumption, stock deduction and payment code for each part the ticket holds. Member-card
 * payments go through MemberPay, which can record a cash top-up for a shortfall, and PayEnd then
 * posts the running totals and clears the form. The fields isCanDistinct and nebCurPay.Tag are
 * shared between these calls: Tag marks that a discount was already applied, and cancelling any
 * discount dialog resets both and recomputes the grids.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.POS.Print;

using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Member;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Windows.Find;
using System.Threading;

namespace CalmeVik.GBMMS.Windows.POS
{
    public partial class SellMedicine : Form
    {
        #region 销售开票操作

        /// <summary>
        /// 开始付款，初步操作
        /// </summary>
        /// <param name="ticket"></param>
        private void PayStart(Ticket ticket)
        {
            // 000001 is only a starting value. Every case below reassigns payCode before it is
            // saved, so the code chosen in the ordinary block never carries into the prescription
            // block.
            string payCode = "000001";
            #region 非购药品
            if (ticket.MDCType == MdcType.MDC || ticket.MDCType == MdcType.BOTH)
            {
                // Saves the ordinary part's consumption and then its stock deduction under the
                // same ConsumptionID, before the payment code is stored against that ID.
                SaveConsumption(ticket.MdcData.ConsumptionID);
                sellMedicineFCD.SellOut(ticket.MdcData.Data, ticket.MdcData.ConsumptionID);

                //截取付款方式编号 
                switch (ticket.PayWay)
                {
                    // For cash, the code of the cboPayWay item named 现金 wins. The literal 000001
                    // is kept only when no item has that exact Name.
                    case "现金":
                        payCode = "000001";
                        foreach (Bind b in cboPayWay.Items)
                        {
                            if (b.Name.Equals("现金"))
                            {
                                payCode = b.Code;
                                break;
                            }
                        }
                        break;
                    // Same lookup for the member-card way, with 000002 as the fallback when
                    // cboPayWay has no item of that name.
                    case MEMBERCARD:
                        payCode = "000002";
                        foreach (Bind b in cboPayWay.Items)
                        {
                            if (b.Name.Equals(MEMBERCARD))
                            {
                                payCode = b.Code;
                                break;
                            }
                        }
                        break;
                        
                    // Any other way uses the code held in cboPayWay.Tag. The as-cast yields null
                    // when Tag is not a string, and that null is passed on as the code.
                    default:
                        payCode = cboPayWay.Tag as string;
                        break;
                }
                // Stores payCode with the amount that ConsmPayWay parses from nebAllSum.Text, not
                // with ticket.MdcData.Sum.
                ConsmPayWay(ticket.MdcData.ConsumptionID, payCode);
              
            }
            #endregion

            #region 销处方药品
            // The prescription part repeats the same three steps against its own ConsumptionID and
            // the cboChsPayWay list. For MdcType.BOTH both blocks run, giving two consumption
            // records.
            if (ticket.MDCType == MdcType.CHS || ticket.MDCType == MdcType.BOTH)
            {
                SaveChsConsumption(ticket.MdcChsData.ConsumptionID);
                sellMedicineFCD.SellChsOut(ticket.MdcChsData.Data, ticket.MdcChsData.ConsumptionID);

                //截取付款方式编号 
                switch (ticket.PayWay)
                {
                    case "现金":
                        payCode = "000001";
                        foreach (Bind b in cboChsPayWay.Items)
                        {
                            if (b.Name.Equals("现金"))
                            {
                                payCode = b.Code;
                                break;
                            }
                        }
                        break;
                    case MEMBERCARD:
                        payCode = "000002";
                        foreach (Bind b in cboChsPayWay.Items)
                        {
                            if (b.Name.Equals(MEMBERCARD))
                            {
                                payCode = b.Code;
                                break;
                            }
                        }
                        break;

                    default:
                        // Other ways save the cboChsPayWay.Tag code at once and return, skipping
                        // the shared save below. Nothing follows in the method, so the outcome
                        // matches the other cases.
                        ConsmChsPayWay(ticket.MdcChsData.ConsumptionID, cboChsPayWay.Tag as string);
                        return;
                }
                ConsmChsPayWay(ticket.MdcChsData.ConsumptionID, payCode);
              
            }
            #endregion
        }

        /// <summary>
        /// 付款结束，后续操作
        /// </summary>
        /// <param name="ticket"></param>
        private void PayEnd(Ticket ticket)
        {
            //柜台结帐成功
            try
            {
                #region 非购药品
                // Only the ordinary part gets a guide record. Sum is parsed with decimal.Parse, so
                // text that does not parse throws into the empty catch, and every later step in
                // the try block is skipped.
                if (ticket.MDCType == MdcType.MDC || ticket.MDCType == MdcType.BOTH)
                {
                    InsertGuideRecord(ticket.MdcData.ConsumptionID);
                    AddMdcDictionaryValue(ticket.PayWay, decimal.Parse(ticket.MdcData.Sum));
                    Clear();
                    ShowPaySum();
                }
                #endregion

                #region 销处方药品
                if (ticket.MDCType == MdcType.CHS || ticket.MDCType == MdcType.BOTH)
                {
                    // Prescription totals are posted under the same ticket.PayWay. After a top-up
                    // in MemberPay, that way is 现金 rather than the member card.
                    AddMdcChsDictionaryValue(ticket.PayWay, decimal.Parse(ticket.MdcChsData.Sum));
                    ClearChs();
                    ShowChsPaySum();
                }
                #endregion

                // Clearing Tag lets the next SharedPay offer discount editing again, because
                // SharedPay turns isCanDistinct off while nebCurPay.Tag is non-null.
                nebCurPay.Tag = null;
                txtID.Text = "";
                txtIdentity.Text = "";
                txtPhone.Text = "";

                // 聚焦
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // Focus returns to the entry control of whichever tab is open.
                    ctrlFouc.Focus();
                }
                else
                {
                    txtChsCode.Focus();
                }

                // Runs when PoleDisplayer is false, the same test SharedPay uses before sending
                // the sum. DoEvents first processes pending window messages. The UI thread then
                // sleeps four seconds before the serial display is cleared, and the form does not
                // respond during that wait.
                if (!POSConfig.PoleDisplayer)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(4000);
                    SerialPortOutput.Clear();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///  更新销售列表中的库存数量
        /// </summary>
        private void RefreshMdcCount()
        {
            // Rereads stock for every ordinary grid row by its BarCode cell and writes the first
            // result row's Count into the Count cell. Rows with no match keep their old count.
            DataGridViewRow row;
            string designator;
            DataTable dt;
            //修改各商品的库存数
            foreach (DataGridViewRow dr in dgvSellList.Rows)
            {
                row = dr;
                designator = row.Cells["BarCode"].Value.ToString();
                dt = sellMedicineFCD.GetSell(designator);
                if (dt.Rows.Count > 0)
                {
                    row.Cells["Count"].Value = dt.Rows[0]["Count"].ToString();
                }
            }
        }

        /// <summary>
        /// 更新[处方]销售列表中的库存数量
        /// </summary>
        private void RefreshMdcChsCount()
        {
            // Same refresh for the prescription grid, keyed by the ChsMdcID cell and looked up
            // through GetSellMdcChsRoom.
            DataGridViewRow row;
            string designator;
            DataTable dt;
            //修改各商品的库存数
            foreach (DataGridViewRow dr in dgvSellChsList.Rows)
            {
                row = dr;
                designator = row.Cells["ChsMdcID"].Value.ToString();
                dt = sellMedicineFCD.GetSellMdcChsRoom(designator);
                if (dt.Rows.Count > 0)
                {
                    row.Cells["Count"].Value = dt.Rows[0]["Count"].ToString();
                }
            }
        }

        

        /// <summary>
        /// 保存消费记录收款方式(处方）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="payWay"></param>
        private void ConsmChsPayWay(string id, string payWay)
        {
            // The saved amount comes from the nebChsAllSum box rather than the ticket. It
            // therefore has to show the prescription total when PayStart runs, which is before
            // PayEnd calls ClearChs.
            sellMedicineFCD.SaveConsmPayWay(id, float.Parse(nebChsAllSum.Text), payWay);
        }

        /// <summary>
        /// 保存消费记录收款方式
        /// </summary>
        /// <param name="id"></param>
        /// <param name="payWay"></param>
        private void ConsmPayWay(string id, string payWay)
        {
            // Likewise reads nebAllSum.Text. float.Parse throws on empty or non-numeric text, and
            // PayStart has no catch, so the exception reaches the caller.
            sellMedicineFCD.SaveConsmPayWay(id, float.Parse(nebAllSum.Text), payWay);
        }

        /// <summary>
        /// 返回MemberFillCash实例
        /// </summary>
        /// <returns></returns>
        private MemberFillCash ToReturnMemberFillCash()
        {
            // This builds the top-up record for the shortfall. Cash is the shortfall, stored
            // unsigned, and Surplus the card balance before the top-up, as other top-ups store it.
            MemberFillCash model = new MemberFillCash();
            model.CardID = txtUserID.Text;
            // Example: with nebCash at 30 and nebAllCash at -20, Cash is 20 and Surplus is 30.
            // Date keeps only the day, and Worker is the login user ID prefixed with H.
            model.Cash = Math.Abs(float.Parse(nebAllCash.Text));
            model.Date = DateTime.Now.Date;
            model.IdentityCard = txtIdentity.Text;
            model.Surplus = float.Parse(nebCash.Text);
            model.Worker = "H" + UserLogin.UserID;
            return model;
        }

        /// <summary>
        /// 会员付款
        /// </summary>
        private bool MemberPay(Ticket ticket)
        {
            // nebAllCash goes negative when the bill exceeds the card balance, and only its sign
            // picks the branch below.
            float allCash = float.Parse(nebAllCash.Text);
            float cash = float.Parse(nebCash.Text);
            // Member card is the default recorded way. Only the top-up path switches it to 现金
            // before PayStart, so the payment code and PayEnd's totals then count the sale as
            // cash.
            ticket.PayWay = MEMBERCARD;

            #region 会员卡余额结算
            if (allCash < 0)//消费金额大于会员卡余额
            {
                // Shortfall case: Yes takes the missing amount in cash and records it as a top-up.
                // No books the consumption against the card anyway. Any other result returns false
                // with nothing saved.
                MessageBoxCash c = new MessageBoxCash();
                switch (c.ShowDialog())
                {
                    case DialogResult.Yes:
                        // PayCash is asked only for the shortfall: a bill of 50 on a balance of 30
                        // gives allCash -20 and a prompt for 20. The false argument turns off
                        // discount editing in that dialog.
                        PayCash p = new PayCash(Convert.ToString(Math.Abs(allCash)), false);
                        if (p.ShowDialog() == DialogResult.OK)
                        {
                            ticket.PayWay = "现金";
                            // Order: PayStart saves the consumption first, then the top-up record
                            // is inserted, then MemberConsumption runs with true (the No branch
                            // passes false).
                            PayStart(ticket);
                            //充值
                            sellMedicineFCD.InsertMemberFillCash(ToReturnMemberFillCash());
                            //消费
                            MemberConsumption(ticket, true);

                            //打开钱箱
                            if (!POSConfig.CashBoxEnable)
                            {
                                // Runs when CashBoxEnable is false.
                                posPrinter.OpenCashBox(POSConfig.CashBoxType, POSConfig.CashBoxPort);
                            }
                            #region 打印小票
                            if (POSConfig.PayedPrint)
                            {
                                // The receipt takes RealPay, Givesmall and Pay from the shortfall
                                // dialog, not from the full-bill amounts.
                                ticket.RealPay = p.RealPay;
                                ticket.Givesmall = p.Givesmall;
                                ticket.Pay = p.Pay;
                                posPrinter.Print(ticket);
                            }
                            #endregion
                        }
                        else
                        {
                            // Returning false here means PayStart never ran, so nothing has been
                            // saved for this ticket.
                            return false;
                        }
                        return true;
                    case DialogResult.No:
                        // Pays from the card despite the shortfall. The way stays the member card,
                        // and the break leads to return true.
                        PayStart(ticket);
                        //消费
                        MemberConsumption(ticket, false);
                        //打印
                        if (POSConfig.PayedPrint)
                        {
                            posPrinter.Print(ticket);
                        }
                        break;
                    default: return false;
                }
            }
            else
            {
                // Balance covers the bill (allCash >= 0): the consumption is saved and booked
                // through the one-argument MemberConsumption.
                PayStart(ticket);
                //消费
                MemberConsumption(ticket);
                //打印
                if (POSConfig.PayedPrint)
                {
                    posPrinter.Print(ticket);
                }
            }
            #endregion
            return true;
        }

        /// <summary>
        /// 重新计算ticket（主要解决会员不定折）
        /// </summary>
        /// <param name="ticket"></param>
        private void ReComputerTicket(Ticket ticket, decimal discount)
        {
            #region 普通商品
            if (dgvSellList.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvSellList.Rows)
                {
                    // Each call scales the current cell values, so discounts compound. A Discount
                    // of 95 with discount 90 becomes 95 * 90 / 100 = 85.5, and a second call at 90
                    // would give 76.95. SharedPay sets nebCurPay.Tag after a call, which turns off
                    // discount editing on later attempts.
                    row.Cells["PeopleDiscount"].Value = Convert.ToDecimal(row.Cells["PeopleDiscount"].Value) * discount / 100;
                    row.Cells["Discount"].Value = Convert.ToDecimal(row.Cells["Discount"].Value) * discount / 100;
                }
                ReCompute();
                // After ReCompute, the ticket is pointed at ticketMdcData again, so PayStart and
                // printing read that object.
                ticket.MdcData = ticketMdcData;
            }
            #endregion

            #region 药品商品
            // Prescription rows get the same scaling. Each grid is touched only when it has rows,
            // so an empty grid's data on the ticket is left as it was.
            if (dgvSellChsList.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvSellChsList.Rows)
                {
                    row.Cells["PeopleDiscount"].Value = Convert.ToDecimal(row.Cells["PeopleDiscount"].Value) * discount / 100;
                    row.Cells["Discount"].Value = Convert.ToDecimal(row.Cells["Discount"].Value) * discount / 100;
                }
                ReChsCompute();
                ticket.MdcChsData = ticketMdcChsData;
            }
            #endregion
        }

        /// <summary>
        /// 消费状态信息（主要是数量为负数时,或保存提单观察变动）
        /// </summary>
        private void ShowSellMessageBox(Ticket ticket)
        {
            // Runs only when the setting is on and the ordinary part has rows. Prescription rows
            // are never examined here.
            if (!SysDispositionFCD.IsSellMessageBox) return;

            if (ticket.MdcData.Data.RowCount < 1)
            {
                return;
            }

            string message = "";

            foreach (DataGridViewRow row in ticket.MdcData.Data.Rows)
            {
                // IndexOf is a substring test, so a TypeCode counts when it appears anywhere in
                // the SellMessageBox setting string.
                if (SysDispositionFCD.SellMessageBox.IndexOf(row.Cells["TypeCode"].Value.ToString()) > -1)
                {
                    if (message == "")
                    {
                        message = row.Cells["Type"].Value.ToString();
                    }
                    else
                    {
                        // Types are joined with | and skipped when already a substring of the
                        // message. Rows of types A, B, A give A|B.
                        if (message.IndexOf(row.Cells["Type"].Value.ToString()) < 0)
                        {
                            message = message + "|" + row.Cells["Type"].Value.ToString();
                        }
                    }
                }
            }

            if (message.Length > 0)
            {
                // Button2 makes No the default, so Enter skips registration. Yes calls the
                // prescription registration handler with null sender and args.
                if (MessageBox.Show(string.Format("该消费单包含[{0}]药品，需要现在登记吗？", message), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    mnuRegisterPrescribe_Click(null, null);
                }
            }
        }

        /// <summary>
        /// 共同付款--RoleForm.SELL
        /// </summary>
        private void SharedPay()
        {
            // Only the ordinary grid is checked against the quantity limit, and this happens
            // before anything else.
            string messages = "";

            //不能保存大数量的商品
            if (CheckLimiteCount(dgvSellList, out messages))
            {
                MessageBox.Show(messages + "请修改数量后再次销售！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                messages = "";
                return;
            }
            txtBarCode.Focus();

            string display = null;
            Ticket ticket = new Ticket();

            #region 会员信息及赋值

            // Member data is copied only when the member panel is visible and an identity is
            // filled in. The IsMember value set here steers every later branch.
            if (pnlMemberInfo.Visible && txtIdentity.Text.Length > 0)
            {
                IsMember = true;
                ticket.SumFraction = nebAllFraction.Text;
                ticket.Fraction = nebCurFraction.Text;
                ticket.MemberName = txtName.Text;
                ticket.MemberCash = nebAllCash.Text;
                ticket.CardID = txtUserID.Text;
            }
            else
            {
                IsMember = false;
            }

            #endregion

            // The ticket holds the form's own ticketMdcData and ticketMdcChsData objects, not
            // copies. The Fraction resets below therefore change those objects too.
            ticket.MdcChsData = ticketMdcChsData;
            ticket.MdcData = ticketMdcData;
            // Substantial adds both parts as floats and formats with two decimals: 12.5 and 7.3
            // give 19.80.
            ticket.Substantial = (Converter.StrToFloat(ticketMdcChsData.Substantial) + Converter.StrToFloat(ticketMdcData.Substantial)).ToString("0.00");

            // Discount editing: with rows in both grids, both permissions are required; otherwise
            // only the permission of the grid that has rows counts. The IsPayDiscount setting then
            // decides. With both grids filled and only one permission, it stays false, because the
            // else-if branches are not reached.
            isCanDistinct = false;
            if (dgvSellList.Rows.Count > 0 && dgvSellChsList.Rows.Count > 0)
            {
                if (mdcChsSellPermission.Discount && mdcSellPermission.Discount)
                {
                    isCanDistinct = SysDispositionFCD.IsPayDiscount;
                }
            }
            else if (dgvSellChsList.Rows.Count > 0 && mdcChsSellPermission.Discount)
            {
                isCanDistinct = SysDispositionFCD.IsPayDiscount;
            }
            else if (dgvSellList.Rows.Count > 0 && mdcSellPermission.Discount)
            {
                isCanDistinct = SysDispositionFCD.IsPayDiscount;
            }

            // A non-null Tag means a discount was already applied to these rows, so editing is not
            // offered again.
            if (nebCurPay.Tag != null)
            {
                isCanDistinct = false;
            }
            //.销售时消费信息若包含部分药品作消费信息提否提醒登记:目前消费信息有向保健DD.
            ShowSellMessageBox(ticket);

            // BOTH applies only when both grids have rows. Otherwise the selected tab decides, not
            // which grid holds items.
            if (dgvSellList.Rows.Count > 0 && dgvSellChsList.Rows.Count > 0)
            {
                ticket.MDCType = MdcType.BOTH;
            }
            else if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                ticket.MDCType = MdcType.MDC;
            }
            else
            {
                ticket.MDCType = MdcType.CHS;
            }

            ticket.LoginID = UserLogin.UserID.ToString();
            ticket.LoginName = UserLogin.UserName;
            ticket.MdcData.Style = POSConfig.TicketStyle;//打印机型
            ticket.Head = POSConfig.User_PosHead;
            ticket.Address = POSConfig.User_Address;
            ticket.Telephone = POSConfig.User_Telephone;
            ticket.Root1 = POSConfig.User_PosRoot1;
            ticket.Root2 = POSConfig.User_PosRoot2;
            ticket.Root3 = POSConfig.User_PosRoot3;//加注语
            ticket.PosEndBlank = POSConfig.PosEndBlank;
            ticket.PaperSize = POSConfig.PaperSize;
            ticket.IsChsDetail = POSConfig.ChsDetail;//处方药打印
            // The way always comes from the prescription combo box, even for ordinary-only sales.
            // PayStart maps it to a code using each combo's own list.
            ticket.PayWay = cboChsPayWay.Text;

            // Pay is the float sum of both parts' Sum strings. A total of zero or less returns
            // before any dialog or save.
            ticket.Pay = Convert.ToString(float.Parse(ticket.MdcChsData.Sum) + float.Parse(ticket.MdcData.Sum)); //急需获取付款金额
            float allCash = float.Parse(nebAllCash.Text);
            if (float.Parse(ticket.Pay) <= 0)//不能有零金额
            {
                return;
            }
            try
            {
                // The customer display gets the amount only when PoleDisplayer is false. Any
                // display error is swallowed, so payment still goes on.
                if (!POSConfig.PoleDisplayer)//是否显示客显
                {
                    SerialPortOutput.Sum(ticket.Pay);
                }
            }
            catch
            {
              
            }
           

            float cash = float.Parse(nebCash.Text);
            // Only the exact text 现金 takes the cash branch. Every other way, the member card
            // included, goes to default.
            switch (cboChsPayWay.Text)//现金支付
            {
                #region 现金方式
                case "现金":
                    #region 加入会员积分提示
                    if (IsMember)
                    {
                        // {0} is passed as an argument, so the formatted text still contains a
                        // literal {0} in the consumption slot. MemberPayWayFrm also receives
                        // nebCurPay.Text.
                        display = string.Format("会员：{0} \n本次消费：{1}\n本次积分：{2}\n确定[{3}]结帐吗？",
                            txtName.Text, "{0}", nebCurFraction.Text, ticket.PayWay);
                        MemberPayWayFrm memberMsg = new MemberPayWayFrm(display, nebCurPay.Text, isCanDistinct);
                       
                        if (memberMsg.ShowDialog() == DialogResult.OK)
                        {
                            // A Discount under 100 marks the ticket as discounted, rescales both
                            // grids and takes the dialog's Pay. isCanDistinct is true only while
                            // ReComputerTicket runs. A Discount of 100 leaves the rows untouched.
                            if (memberMsg.Discount < 100)
                            {
                                nebCurPay.Tag = true;
                                isCanDistinct = true; //一单多次修改折扣
                                ReComputerTicket(ticket, memberMsg.Discount);
                                ticket.Pay = memberMsg.Pay;
                                isCanDistinct = false;
                            }
                        }
                        else
                        {
                            nebCurPay.Tag = null;
                            isCanDistinct = false;
                            ReCompute();
                            ReChsCompute();
                            return;
                        }
                        // cash is the card balance. With a balance, and either top-ups allowed or
                        // no shortfall, the cashier may switch to the card. No keeps cash but
                        // turns off discount editing for PayCash. Yes hands over to MemberPay and
                        // ends the sale. Cancel resets.
                        if (cash != 0)//会员卡付款提示
                        {
                            if (SysDispositionFCD.IsFillCash || allCash >= 0)
                            {
                                switch (MessageBox.Show(string.Format("会员卡余额： {0} ￥， 是否使用<会员卡>内余额结帐？ \n  选择：\n     <是>：  [会员卡]付款；\n     <否>：  [{1}]付款；\n     <取消>：取消当前付款方式。", cash, ticket.PayWay), "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                                {
                                    case DialogResult.No:
                                        isCanDistinct = false;
                                        break;
                                    case DialogResult.Yes:
                                        if (!MemberPay(ticket))
                                        {
                                            nebCurPay.Tag = null;
                                            isCanDistinct = false;
                                            ReCompute();
                                            ReChsCompute();
                                            return;
                                        }
                                        PayEnd(ticket);
                                        return;
                                    default:
                                        nebCurPay.Tag = null;
                                        isCanDistinct = false;
                                        ReCompute();
                                        ReChsCompute();
                                        return;
                                }

                            }
                        }
                    }
                    else
                    {
                        //重复点击付款时会员积分累加问题
                        ticket.MdcChsData.Fraction = "0";
                        ticket.MdcData.Fraction = "0";
                        ticket.Fraction = "0";
                        ticket.SumFraction = "0";
                    }
                    #endregion
                    #region 现金支付
                    // After OK, the dialog's Discount, Pay, RealPay and Givesmall are read.
                    PayCash payCash = new PayCash(ticket.Pay, isCanDistinct);
                    //计算完毕
                    if (payCash.ShowDialog() == DialogResult.OK)
                    {
                        if (payCash.Discount < 100)
                        {
                            isCanDistinct = true; //一单多次修改折扣
                            nebCurPay.Tag = true;
                            ReComputerTicket(ticket, payCash.Discount);
                            ticket.Pay = payCash.Pay;
                            isCanDistinct = false;
                        }
                        // Saving happens only after OK. PayStart runs first, then member
                        // consumption for members, then the cash box and receipt, and PayEnd runs
                        // after the switch.
                        PayStart(ticket);
                        //添加现金支付的消费记录
                        if (IsMember)
                        {
                            MemberConsumption(ticket);
                        }
                        //打开钱箱
                        if (!POSConfig.CashBoxEnable)
                        {
                            posPrinter.OpenCashBox(POSConfig.CashBoxType, POSConfig.CashBoxPort);
                        }
                        //打印小票
                        if (POSConfig.PayedPrint)
                        {
                            ticket.RealPay = payCash.RealPay;
                            ticket.Givesmall = payCash.Givesmall;
                            ticket.Pay = payCash.Pay;
                            ticket.PayWay = cboChsPayWay.Text;
                            posPrinter.Print(ticket);
                        }
                    }
                    else
                    {
                        nebCurPay.Tag = null;
                        isCanDistinct = false;
                        ReCompute();
                        ReChsCompute();
                        return;
                    }

                    #endregion
                    break;
                #endregion

                default:
                    #region 其他付款方式
                    // A member-card payment needs an identity. Without one, the sale stops before
                    // any dialog.
                    if (txtIdentity.Text == "" && ticket.PayWay.Equals(MEMBERCARD))
                    {
                        MessageBox.Show(NO_MEMBER, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (POSConfig.PaySound)
                    {
                        // This PayCash instance is created only to play the amount sound and is
                        // never shown.
                        payCash = new PayCash(ticket.Pay, false);
                        payCash.PaySound(ticket.Pay);
                    }
                    //会员状态且收款金额为零
                    if (IsMember)
                    {
                        // Members whose card state text differs from CARD_STATE cannot pay by any
                        // way except cash.
                        if (txtCardState.Text != CARD_STATE)
                        {
                            MessageBox.Show(string.Format(CARD_INFO, txtCardState.Text), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        if (ticket.PayWay.Equals(MEMBERCARD))
                        {
                            // Index 3 carries the card balance, and {0} again stays a literal
                            // placeholder.
                            display = string.Format("----会员：{0} ----\n----------------------\n卡内余额：{3}￥\n本次消费：{1}\n本次积分：{2}\n----------------------\n确定会员卡积分吗？", txtName.Text, "{0}", nebCurFraction.Text, cash);
                            MemberPayWayFrm memberMsg = new MemberPayWayFrm(display, nebCurPay.Text, isCanDistinct);

                            if (memberMsg.ShowDialog() == DialogResult.OK)
                            {
                                if (memberMsg.Discount < 100)
                                {
                                    isCanDistinct = true;//一单多次修改折扣
                                    nebCurPay.Tag = true;
                                    ReComputerTicket(ticket, memberMsg.Discount);
                                    ticket.Pay = memberMsg.Pay;
                                    isCanDistinct = false;
                                }
                            }
                            else
                            {
                                nebCurPay.Tag = null;
                                isCanDistinct = false;
                                ReCompute();
                                ReChsCompute();
                                return;
                            }
                        }
                        else
                        {
                            display = string.Format("会员：{0} \n本次消费：{1}\n本次积分：{2}\n确定[{3}]结帐吗？",
                              txtName.Text, "{0}", nebCurFraction.Text, ticket.PayWay);
                            MemberPayWayFrm memberMsg = new MemberPayWayFrm(display, nebCurPay.Text, isCanDistinct);

                            if (memberMsg.ShowDialog() == DialogResult.OK)
                            {
                                if (memberMsg.Discount < 100)
                                {
                                    isCanDistinct = true;//一单多次修改折扣
                                    nebCurPay.Tag = true;
                                    ReComputerTicket(ticket, memberMsg.Discount);
                                    ticket.Pay = memberMsg.Pay;
                                    isCanDistinct = false;
                                }
                            }
                            else
                            {
                                nebCurPay.Tag = null;
                                isCanDistinct = false;
                                ReCompute();
                                ReChsCompute();
                                return;
                            }

                        }
                    }
                    else
                    {
                        //不是会员支付方式确认
                        PayWayMemberFrm payWayMemberFrm = new PayWayMemberFrm(cboChsPayWay.Text, ticket.Pay, isCanDistinct);
                        // Non-members confirm through PayWayMemberFrm, which can apply the same
                        // discount rescaling as the member dialogs.
                        if (payWayMemberFrm.ShowDialog() == DialogResult.OK)
                        {
                            if (payWayMemberFrm.Discount < 100)
                            {
                                isCanDistinct = true;//一单多次修改折扣
                                nebCurPay.Tag = true;
                                ReComputerTicket(ticket, payWayMemberFrm.Discount);
                                ticket.Pay = payWayMemberFrm.Pay;
                                isCanDistinct = false;
                            }
                        }
                        else
                        {
                            nebCurPay.Tag = null;
                            isCanDistinct = false;
                            ReCompute();
                            ReChsCompute();
                            return;
                        }
                        //重复点击付款时会员积分累加问题
                        ticket.MdcChsData.Fraction = "0";
                        ticket.MdcData.Fraction = "0";
                        ticket.Fraction = "0";
                        ticket.SumFraction = "0";
                    } 
                    #endregion

                    if (IsMember)
                    {
                        //使用卡内余额付款
                        if (ticket.PayWay.Equals(MEMBERCARD))
                        {
                            // Member card: the sale goes ahead when top-ups are allowed or the
                            // balance covers the bill. A false from MemberPay returns without
                            // reaching PayEnd, so the form is not cleared.
                            if (SysDispositionFCD.IsFillCash || allCash >= 0)
                            {
                                if (!MemberPay(ticket))
                                {
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show("会员卡内余额不足，请选用其它付款方式！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        else
                        {
                            // Another way chosen by a member with a card balance: No pays with the
                            // chosen way and ends the sale, Yes pays from the card through
                            // MemberPay, and Cancel leaves without saving.
                            if (cash != 0)//会员卡付款提示
                            {
                                // The test here is the same >= 0 test as in the member-card
                                // branch.
                                if (SysDispositionFCD.IsFillCash || allCash >= 0)
                                {
                                    switch (MessageBox.Show(string.Format("会员卡余额： {0} ￥， 是否使用<会员卡>内余额结帐？ \n  选择：\n     <是>：  [会员卡]付款；\n     <否>：  [{1}]付款；\n     <取消>：取消当前付款方式。", cash, ticket.PayWay), "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                                    {

                                        case DialogResult.No:
                                            PayStart(ticket);
                                            //添加会员卡付款的消费记录
                                            MemberConsumption(ticket);
                                          
                                            //打印小票
                                            if (POSConfig.PayedPrint)
                                            {
                                                posPrinter.Print(ticket);
                                            }
                                            PayEnd(ticket);
                                            //选择其他付款方式
                                            return;
                                        case DialogResult.Yes:
                                            //使用卡内余额付款
                                            if (!MemberPay(ticket))
                                            {
                                                return;
                                            }
                                            PayEnd(ticket);
                                            return;
                                        default:
                                            //取消当前操作
                                            return;
                                    }
                                }
                            }
                            // Reached when the balance is zero or the prompt is not offered. The
                            // sale is booked with the chosen way, and the break leads to PayEnd.
                            PayStart(ticket);
                            //添加会员卡付款的消费记录
                            MemberConsumption(ticket);
                            //打印小票
                            if (POSConfig.PayedPrint)
                            {
                                posPrinter.Print(ticket);
                            }
                        }

                    }
                    else
                    {
                        // Non-members using other ways save and print without a member consumption
                        // record.
                        PayStart(ticket);
                        //打印小票
                        if (POSConfig.PayedPrint)
                        {
                            posPrinter.Print(ticket);
                        }
                    }
                    break;
            }

            // Only the branches that break reach here. Every path that already called PayEnd
            // returns before this line, so PayEnd runs once per sale.
            PayEnd(ticket);

        }

        /// <summary>
        /// 返回消费记录模型
        /// </summary>
        /// <param name="ticket"></param>
        /// <returns></returns>
        private MemberConsumption ToMemberConsumption(Ticket ticket, bool IsMdc)
        {
            // IsMdc picks which part's sum, ConsumptionID and points go into the record.
            // float.Parse throws if Sum or Fraction is empty or not numeric.
            MemberConsumption model = new MemberConsumption();
            model.CardID = txtUserID.Text;
            if (IsMdc)
            {
                model.Consumption = float.Parse(ticket.MdcData.Sum);
                model.ConsumptionID = ticket.MdcData.ConsumptionID;
                model.Fraction = float.Parse(ticket.MdcData.Fraction);
            }
            else
            {
                model.Consumption = float.Parse(ticket.MdcChsData.Sum);
                model.ConsumptionID = ticket.MdcChsData.ConsumptionID;
                model.Fraction = float.Parse(ticket.MdcChsData.Fraction);
            }
            model.IdentityCard = txtIdentity.Text;
            return model;
        }
        #endregion


    }
}
