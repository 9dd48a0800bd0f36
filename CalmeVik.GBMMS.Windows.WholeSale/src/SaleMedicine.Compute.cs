/*
 * Prices and totals the wholesale form's sale lists, then writes each sale and resets the form.
 * ComputeRow prices one grid row from its price, count and a discount chosen by member status.
 * ReCompute renumbers and reprices every row, totals the list and, for members, works out the card
 * balance and points after the sale. ShowMember loads a card and sets the IsMember flag that
 * pricing reads; ClearMember and the Clear methods reset that flag along with the form. PayStart
 * writes the consumption, stock and pay-way records, PayEnd records the seller and per-pay-way
 * totals and clears the tab, and MemberPay wraps PayStart for card payments. Values pass between
 * these steps as text in the form's numeric boxes, so totals must be recomputed before anything
 * reads them.
 */
#region versionA 1.9.0.0

using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.GBMMS.Windows.POS;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SaleMedicine : Form
    {
        #region 扣费
        /// <summary>
        /// 每改变一个就计算一个
        /// </summary>
        /// <param name="curRow"></param>
        private void ComputeRow(DataGridViewRow curRow)
        {
            #region 计算金额
            //计算单价
            float price = 0;
            // An empty cell counts as 0, and any other text must parse as a float or float.Parse
            // throws. The same holds for the cost and count cells below.
            if (curRow.Cells["OutPrice"].Value.ToString() != "")
                price = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            //计算成本
            float cost = 0;
            if (curRow.Cells["InPrice"].Value.ToString() != "")
                cost = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            //计算数量
            float amount = 0;
            if (curRow.Cells["SellCount"].Value.ToString() != "")
                amount = float.Parse(curRow.Cells["SellCount"].Value.ToString());
            // Members can get the card discount or the product discount, and the point fields are
            // prepared only for them.
            if (IsMember)
            {
                if (SysDispositionFCD.EnableMemberDay)
                {
                    // With member days enabled, the card discount applies only while the
                    // member-day label is shown. Otherwise IsDiscount is forced to false, so the
                    // row falls back to the product discount in the else branch.
                    if (this.lblMemberDay.Visible == false)
                    {
                        curRow.Cells["IsDiscount"].Value = "false";
                    }
                }
                if (bool.Parse(curRow.Cells["IsDiscount"].Value.ToString()))
                {
                    // The card discount is written only when nebCurPay.Tag is null or the row has
                    // no discount yet, so once Tag is set an existing row discount is kept. A card
                    // discount of "0" is stored as 100, which means full price.
                    if (nebCurPay.Tag == null || curRow.Cells["Discount"].Value == null)
                    {
                        if (this.nebDiscount.Text == "0")
                            curRow.Cells["Discount"].Value = "100";
                        else
                            curRow.Cells["Discount"].Value = this.nebDiscount.Text;
                    }
                }
                else
                {
                    // PeopleDiscount is the product's own percentage. An empty value or "0" means
                    // full price (100).
                    if (curRow.Cells["PeopleDiscount"].Value.ToString() == "0" || curRow.Cells["PeopleDiscount"].Value.ToString() == "")
                        curRow.Cells["Discount"].Value = "100";
                    else
                        curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
                }
                if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
                {
                    // An empty base becomes "0" so the point step below can parse it. A zero base
                    // then skips the point update for the row.
                    if (curRow.Cells["FractionBase"].Value.ToString() == "")
                        curRow.Cells["FractionBase"].Value = "0";
                }
            }
            else
            {
                // Non-members get the product discount. An empty or "0" product discount means
                // full price, as for members.
                if (curRow.Cells["PeopleDiscount"].Value.ToString() == "0" || curRow.Cells["PeopleDiscount"].Value.ToString() == "")
                    curRow.Cells["Discount"].Value = "100";
                else
                    curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
            }

            // Discount is a percentage: price 12.5, count 4 and discount "90" give 12.5 × 4 × 0.9
            // = 45 in SUM. Cost is the purchase price times the count, with no discount applied.
            float discount = float.Parse(curRow.Cells["Discount"].Value.ToString())/100;
            curRow.Cells["SUM"].Value = price * amount * discount;
            curRow.Cells["Cost"].Value = cost * amount;

            #endregion

            #region 计算积分
            if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
            {
                float fractionBase = 0;
                if (curRow.Cells["FractionBase"].Value != null)
                    fractionBase = float.Parse(curRow.Cells["FractionBase"].Value.ToString());
                // The base is compared after formatting to two decimals, so 0 and any base below
                // 0.005 skip the division. Points are SUM divided by the base with the fraction
                // dropped: SUM 57.5 and base 10 give 5.75, stored as 5. When skipped, Fraction
                // keeps its earlier value.
                if (fractionBase.ToString("0.00") != "0.00")
                    curRow.Cells["Fraction"].Value = Math.Truncate(Convert.ToDecimal(float.Parse(curRow.Cells["SUM"].Value.ToString()) / fractionBase));
            }
            else
                curRow.Cells["Fraction"].Value = 0;
            #endregion
        }
        /// <summary>
        /// 计算单价、成本、积分，找出总额
        /// </summary>
        private void ReCompute()
        {
            // The ID cell is rewritten as the row's 1-based position on every pass, so numbering
            // stays continuous whatever rows are in the grid.
            foreach (DataGridViewRow curRow in dgvSellList.Rows)
            {
                int i = dgvSellList.Rows.IndexOf(curRow) + 1;
                curRow.Cells["ID"].Value = i;

                ComputeRow(curRow);
            }
            // The totals are taken only after every row is repriced. The sum is rounded to two
            // places, and this text is what SaveConsumption, the ConsmPayWay methods and ReCompute
            // itself parse later.
            nebAllSum.Text =Math.Round((decimal) CommonFCD.GetSum(dgvSellList),2).ToString("0.00");
            nebCost.Text = CommonFCD.GetCost(dgvSellList).ToString();
            if (IsMember)
            {
                // nebCurPay repeats the rounded total. ToMemberConsumption reads it as the
                // member's spend for this sale.
                float CurPay = float.Parse(this.nebAllSum.Text);//当前金额
                this.nebCurPay.Text = CurPay.ToString("0.00");

                float CurFraction = float.Parse(CommonFCD.GetFraction(dgvSellList).ToString());//当前积分
                this.nebCurFraction.Text = CurFraction.ToString("0.00");

                // nebAllCash is the card balance left after this sale and can go negative: balance
                // 50 and pay 80 give -30, which MemberPay treats as a shortfall. nebAllFraction is
                // the card's points plus the points earned now. Both parse nebCash and
                // nebFraction, so those boxes must hold numbers, as ShowMember sets them.
                this.nebAllCash.Text = Convert.ToString(float.Parse(this.nebCash.Text) - float.Parse(this.nebCurPay.Text));
                this.nebAllFraction.Text = Convert.ToString(float.Parse(this.nebFraction.Text) + float.Parse(this.nebCurFraction.Text));
                // The point columns are visible only while a member is loaded, overriding the
                // hidden state that ColumnSort sets.
                dgvSellList.Columns["Fraction"].Visible = true;
                dgvSellList.Columns["FractionBase"].Visible = true;
            }
            else
            {
                dgvSellList.Columns["Fraction"].Visible = false;
                dgvSellList.Columns["FractionBase"].Visible = false;
            }
            // Called with null arguments to refresh whatever depends on the selected row after the
            // values change.
            dgvSellList_SelectionChanged(null,null);
            
        }

        #endregion

        #region ColumnSort 调整表格

        /// <summary>
        /// 改变列的顺序
        /// </summary>
        private void ColumnSort()
        {
            // DisplayIndex sets only the on-screen order. Unit is given 4 and DrugForm 5, so Unit
            // appears first.
            dgvSellList.Columns["ID"].DisplayIndex = 0;
            dgvSellList.Columns["Name"].DisplayIndex = 1;
            dgvSellList.Columns["Location"].DisplayIndex = 2;
            dgvSellList.Columns["Standards"].DisplayIndex = 3;
            dgvSellList.Columns["DrugForm"].DisplayIndex = 5;
            dgvSellList.Columns["Unit"].DisplayIndex = 4;
            dgvSellList.Columns["BatchNumber"].DisplayIndex = 6;
            dgvSellList.Columns["EffectiveDate"].DisplayIndex = 7;
            dgvSellList.Columns["BatchInfo"].DisplayIndex = 8;
            dgvSellList.Columns["PriceName"].DisplayIndex = 9;
            dgvSellList.Columns["OutPrice"].DisplayIndex = 10;
            dgvSellList.Columns["Count"].DisplayIndex = 11;
            dgvSellList.Columns["SellCount"].DisplayIndex = 12;
            dgvSellList.Columns["Discount"].DisplayIndex = 13;
            dgvSellList.Columns["SUM"].DisplayIndex = 14;
            dgvSellList.Columns["LicenseTitle"].DisplayIndex = 15;
            dgvSellList.Columns["ProductionFactory"].DisplayIndex = 16;
            dgvSellList.Columns["Cost"].DisplayIndex = 17;
            dgvSellList.Columns["UnitCode"].DisplayIndex = 18;

            dgvSellList.Columns["Fraction"].DisplayIndex = 19;
            dgvSellList.Columns["PeopleDiscount"].DisplayIndex = 20;
            dgvSellList.Columns["FractionBase"].DisplayIndex = 21;
            dgvSellList.Columns["IsFraction"].DisplayIndex = 22;
            dgvSellList.Columns["IsDiscount"].DisplayIndex = 23;
            dgvSellList.Columns["InPrice"].DisplayIndex = 24;


            // Widths are in pixels. Columns not listed keep their default width.
            dgvSellList.Columns["ID"].Width = 40;
            dgvSellList.Columns["Name"].Width = 120;
            dgvSellList.Columns["Standards"].Width = 80;
            dgvSellList.Columns["Unit"].Width = 40;
            dgvSellList.Columns["Discount"].Width = 40;
            dgvSellList.Columns["OutPrice"].Width = 60;
            dgvSellList.Columns["InPrice"].Width = 60;
            dgvSellList.Columns["SellCount"].Width = 40;
            dgvSellList.Columns["Cost"].Width = 70;
            dgvSellList.Columns["SUM"].Width = 70;
            dgvSellList.Columns["PeopleDiscount"].Width = 50;
            dgvSellList.Columns["FractionBase"].Width = 60;
            dgvSellList.Columns["Fraction"].Width = 50;
            dgvSellList.Columns["IsFraction"].Width = 50;
            dgvSellList.Columns["IsDiscount"].Width = 50;
            dgvSellList.Columns["BatchNumber"].Width = 70;
            dgvSellList.Columns["EffectiveDate"].Width = 70;
            dgvSellList.Columns["DrugForm"].Width = 40;
            dgvSellList.Columns["MdcQuality"].Width = 40;
            dgvSellList.Columns["Location"].Width = 60;

            dgvSellList.RowHeadersWidth = 25;

            // Hidden columns still carry the values ComputeRow reads and writes, such as InPrice,
            // PeopleDiscount, IsDiscount and FractionBase.
            dgvSellList.Columns["BarCode"].Visible = false;
            dgvSellList.Columns["UnitCode"].Visible = false;
            dgvSellList.Columns["PriceCode"].Visible = false;
            dgvSellList.Columns["Count"].Visible = false;
            dgvSellList.Columns["LicenseTitle"].Visible = false;
            dgvSellList.Columns["ProductionFactory"].Visible = false;
            dgvSellList.Columns["InStorageDate"].Visible = false;
            dgvSellList.Columns["InPrice"].Visible = false;
            dgvSellList.Columns["Cost"].Visible = false;
            dgvSellList.Columns["PeopleDiscount"].Visible = false;
            dgvSellList.Columns["FractionBase"].Visible = false;
            dgvSellList.Columns["Fraction"].Visible = false;
            dgvSellList.Columns["IsFraction"].Visible = false;
            dgvSellList.Columns["IsDiscount"].Visible = false;
            dgvSellList.Columns["MdcQuality"].Visible = false;

            // Exactly one of BatchNumber and BatchInfo is shown, depending on the IsUserReport
            // setting.
            dgvSellList.Columns["BatchNumber"].Visible = !Properties.Settings.Default.IsUserReport;
            dgvSellList.Columns["BatchInfo"].Visible = Properties.Settings.Default.IsUserReport;

            // The price-name column shows only when the user's sell permission allows editing
            // prices.
            dgvSellList.Columns["PriceName"].Visible = mdcSellPermission.EditPrice;
        }

        #endregion

        #region SaveConsumption 保存消费表
        /// <summary>
        /// 保存消费表
        /// </summary>
        private void SaveConsumption(string id)
        {
            // Amount is the number of grid rows, not the quantity sold, and Convert.ToInt16 throws
            // above 32767. Cost and RealPay parse the totals that ReCompute wrote, so it must have
            // run first. PayDate keeps only the date.
            Consumption cons = new Consumption();
            cons.ID = id;
            cons.Amount = Convert.ToInt16(dgvSellList.Rows.Count);
            cons.Cost = float.Parse(this.nebCost.Text);
            cons.PayDate = System.DateTime.Now.Date;
            cons.RealPay = float.Parse(this.nebAllSum.Text);
            cons.Worker = UserLogin.UserName;
            cons.IsPrescribe = false;
            sellMedicineFCD.InsertConsumption(cons);
        }
        #endregion

        #region ConsmPayWay 保存消费支付
        /// <summary>
        /// 保存消费表
        /// </summary>
        private void ConsmPayWay(string id)
        {
            // Records the whole list total against the pay-way code held in the pay-way combo's
            // Tag.
            sellMedicineFCD.SaveConsmPayWay(id, float.Parse(this.nebAllSum.Text), this.cboPayWay.Tag as string);
            
        }
        #endregion

        #region ShowMember 显示会员信息
        /// <summary>
        /// 显示会员信息
        /// </summary>
        /// <param name="tblMember"></param>
        private void ShowMember(DataTable tblMember)
        {
            // ClearMember runs first, so IsMember starts false and the old member's values are
            // gone. Only the first row is read, and an empty table makes Rows[0] throw.
            ClearMember();
            DataRow member = tblMember.Rows[0];
            this.txtCardState.Text = member["CardState"].ToString();
            this.txtUserID.Text = member["ID"].ToString();
            this.txtName.Text = member["Name"].ToString();
            if (member["Sex"].ToString() == "女")
                this.rdbWoman.Checked = true;
            else
                this.rdbMan.Checked = true;
            // The birthday is set only when the stored value is neither DEFALT_DATE nor empty.
            // Otherwise the box stays cleared.
            if (!member["Birthday"].ToString().Equals(DEFALT_DATE) & !member["Birthday"].ToString().Equals(""))
                this.dtpBirthday.Value = DateTime.Parse(member["Birthday"].ToString()).ToString("yyyy-MM-dd");
            this.txtIdentity.Text = member["IdentityCard"].ToString();
            this.nebFraction.Text = member["Fraction"].ToString();
            this.nebCash.Text = member["Cash"].ToString();
            this.nebDiscount.Text = member["Discount"].ToString();
            // Any state other than CARD_STATE only shows that state in a message. The member's
            // details stay on screen, but IsMember stays false, so pricing remains non-member.
            if (this.txtCardState.Text != CARD_STATE)
            {
                MessageBox.Show(string.Format("该卡已经 {0}！", this.txtCardState.Text), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else 
            {
                IsMember = true;
                // Only the list on the active tab is repriced with the member's discount. The
                // other tab keeps its current prices.
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    this.cboDrugName.Text = member["DrugName"].ToString();
                    this.txtMdcAddress.Text = member["Address"].ToString();
                    //计算单价
                    ReCompute();
                }
                else
                {
                    this.cboChsDrugName.Text = member["DrugName"].ToString();
                    this.txtMdcChsAddress.Text = member["Address"].ToString();
                    ReChsCompute();
                }
            }
        }
        #endregion

        #region ToMemberConsumption 保存会员消费表
        /// <summary>
        /// 保存会员消费表
        /// </summary>
        /// <returns></returns>
        private MemberConsumption ToMemberConsumption(string consumptionID)
        {
            // The spend and points come from nebCurPay and nebCurFraction, which ReCompute fills
            // only when IsMember is true.
            MemberConsumption memberCons = new MemberConsumption();
            memberCons.CardID = this.txtUserID.Text;
            memberCons.Consumption = float.Parse(this.nebCurPay.Text);
            memberCons.ConsumptionID = consumptionID;
            memberCons.Fraction = float.Parse(this.nebCurFraction.Text);
            memberCons.IdentityCard = this.txtIdentity.Text;
            return memberCons;
        }
        #endregion

        #region 清空

        /// <summary>
        /// Resets the second tab for a new sale: clears its inputs and grid, takes a new sale ID,
        /// and calls wholeSaleFCD.DeleteChs. Clearing nebCurPay.Tag lets ComputeRow write the card
        /// discount into rows again.
        /// </summary>
        private void ClearChs()
        {
            txtCount.Text = "";
            txtChsCode.Text = "";
            txtSellCount.Text = "";
            lblChsUnit.Text = "";
            txtProductionArea.Text = "";
            nudAmount.Value = 1;
            txtChsStandards.Text = "";
            cboChsPayWay.Text = "现金";
            nebChsCost.Text = "";
            nebChsAllSum.Text = "";
            dgvSellChsList.RowCount = 0;

            
            // Each reset fetches the next sale ID from sellMedicineFCD, so the label always shows
            // the ID that the next payment will use.
            lblChsConsumptionID.Text = sellMedicineFCD.GetNewMdcChsSaleID();

            nebChsOutPrice.Text = "0";
            cboChsDrugName.Text = "";
            txtMdcChsAddress.Text = "";
            nebChsOutPrice.Enabled = false;
            //启用禁用预定药品
            chkIsPrescribe.Checked = false;
            nebCurFraction.Enabled = false;

            nebCurPay.Tag = null;


            wholeSaleFCD.DeleteChs();
            // With IsSellerTogether, the seller boxes on both tabs are reset to the logged-in
            // user.
            if (SysDispositionFCD.IsSellerTogether)
            {
                cboChsSeller.Text = cboSeller.Text = UserLogin.UserName;
            }


        }
        /// <summary>
        /// 清空一些界面显示数据
        /// </summary>
        private void Clear()
        {
            nebCount.Text = "";
            txtProductionFactory.Text = "";
            txtLicenseTitle.Text = "";
            dgvSellList.RowCount = 0;
            txtBarCode.Text = "";
            cboChsCode.Text = "";
            nebSellCount.Text = "";
            txtStandards.Text = "";
            // ClearMember also sets IsMember to false, so the next repricing uses product
            // discounts.
            ClearMember();
            cboPayWay.SelectedItem = null;
            lblUnit.Text = "";
            cboPayWay.Text = "现金";
            // The medicine tab gets its own new sale ID, which MdcMemberPayCash and
            // InsertGuideRecord use.
            lblConsumptionID.Text = sellMedicineFCD.GetNewMdcSaleID();
            nebPrice.Text = "0";
            nebPrice.Enabled = false;
            nebCurFraction.Enabled = false;
            cboDrugName.Text = "";
            txtMdcAddress.Text = "";
            wholeSaleFCD.Delete();
            // With Tag null, ComputeRow again fills each row's discount from the member card.
            nebCurPay.Tag = null;

            if (SysDispositionFCD.IsSellerTogether)
            {
                cboChsSeller.Text = cboSeller.Text = UserLogin.UserName;
            }
        }
        #endregion

        #region ClearMember 清空会员信息
        /// <summary>
        /// 把会员信息的一些文本框设为空
        /// </summary>
        private void ClearMember()
        {
            txtUserID.Text = "";
            txtCardState.Text = "";
            txtName.Text = "";
            rdbWoman.Checked = false;
            rdbMan.Checked = false;
            dtpBirthday.Value = "";
            txtIdentity.Text = "";
            nebFraction.Text = "";
            nebCash.Text = "";
            // IsMember is the flag that ComputeRow and ReCompute check, so clearing it here
            // switches pricing back to product discounts.
            IsMember = false;
            this.nebCurPay.Text = "";
            this.nebAllCash.Text = "";
            this.nebCurFraction.Text = "";
            this.nebAllFraction.Text = "";
            this.nebDiscount.Text = "";
        }
        #endregion

        #region MdcMemberPayCash 药品会员缺少现金支付
        /// <summary>
        /// 药品会员缺少现金支付
        /// </summary>
        private void MdcMemberPayCash()
        {
            // The dialog gets the current pay as an unsigned amount. Nothing is saved unless it
            // returns OK. On OK, the consumption, stock removal, pay way and member consumption
            // are written in that order under the label's sale ID.
            PayCash created = new PayCash(Convert.ToString(Math.Abs(float.Parse(this.nebCurPay.Text))),false);
            if (created.ShowDialog() == DialogResult.OK)
            {
                SaveConsumption(lblConsumptionID.Text);
                sellMedicineFCD.SellOut(dgvSellList, lblConsumptionID.Text);

                //保存消费付款类型         
                sellMedicineFCD.SaveConsmPayWay(lblConsumptionID.Text, float.Parse(this.nebCurPay.Text), this.cboPayWay.Tag as string);

                sellMedicineFCD.InsertMemberConsumption(ToMemberConsumption(lblConsumptionID.Text));
                //修改会员卡	
                float fCash = float.Parse(this.nebCash.Text);
                // The card keeps its current cash balance from nebCash and gets the new points
                // total that ReCompute put in nebAllFraction.
                sellMedicineFCD.UpdateMemberCard(this.txtUserID.Text, this.txtIdentity.Text, fCash, float.Parse(this.nebAllFraction.Text));

                if (!Properties.Settings.Default.CashBoxEnable)
                {
                    posPrinter.OpenCashBox(Properties.Settings.Default.CashBoxType, Properties.Settings.Default.CashBoxPort);
                }

                if (Properties.Settings.Default.PayedPrint)
                {
                    this.btnPrint_Click(null, null);
                }
                // The per-pay-way totals grow by the amount the PayCash dialog reports. Clear then
                // resets the form and fetches a new sale ID.
                AddMdcDictionaryValue(cboPayWay.Text, Convert.ToDecimal(created.Pay));
                Clear();
            }
        }
        #endregion

        #region InsertGuideRecord 插入导购记录
        /// <summary>
        /// 插入导购记录
        /// </summary>
        /// <param name="consID"></param>
        private void InsertGuideRecord(string consID)
        {
            Bind bind = cboPayWay.SelectedItem as Bind;
            // The seller comes from the medicine tab when the ID has "X" after its first
            // character, and from the second tab otherwise. The selected item must be a Bind whose
            // Code parses as an int, or this throws.
            if (consID.IndexOf("X") > 0)
            {
                bind = cboSeller.SelectedItem as Bind;

            }
            else
            {
                bind = cboChsSeller.SelectedItem as Bind;
            }
            sellMedicineFCD.InsertGuideRecord(consID, int.Parse(bind.Code));
        }
        #endregion

        #region ConsmPayWay 保存消费支付
        /// <summary>
        /// 保存消费表
        /// </summary>
        private void ConsmChsPayWay(string id,string payWay)
        {
            // Uses the second tab's total, nebChsAllSum, with a pay-way code chosen by the caller.
            sellMedicineFCD.SaveConsmPayWay(id, float.Parse(this.nebChsAllSum.Text), payWay);

        }
        /// <summary>
        /// 保存消费表
        /// </summary>
        private void ConsmPayWay(string id, string payWay)
        {
            // Same as the single-argument ConsmPayWay, but with the pay-way code given by the
            // caller, as PayStart does.
            sellMedicineFCD.SaveConsmPayWay(id, float.Parse(this.nebAllSum.Text), payWay);

        }
        #endregion

        #region PayStart 支付开始，保存支付方式与药品销售信息
        /// <summary>
        /// 支付开始，保存支付方式与药品销售信息
        /// </summary>
        private void PayStart(BillData ticket)
        {
            // code starts as the fallback cash code. For cash and member card it is replaced by
            // the Code of the pay-way item with the matching name, if there is one. Any other pay
            // way uses the combo's Tag.
            string code = "000001";
            if (ticket.IsMdc)
            {
                // The consumption header and stock removal are written before any pay-way record,
                // under the ticket's sale ID.
                SaveConsumption(ticket.ConsumptionID);
                sellMedicineFCD.SellOut(dgvSellList, ticket.ConsumptionID);
                switch (ticket.PayWay)
                {
                    case "现金":
                        code = "000001";
                        foreach (Bind item in cboPayWay.Items)
                        {
                            if (item.Name.Equals("现金"))
                            {
                                code = item.Code;
                                break;
                            }
                        }
                        break;
                    // The member-card case starts from its own fallback code and writes its pay
                    // way here. The default case uses cboPayWay.Tag. Both return, so only the cash
                    // case reaches the call after the switch.
                    case MEMBERCARD:
                        code = "000002";
                        foreach (Bind item in cboPayWay.Items)
                        {
                            if (item.Name.Equals(MEMBERCARD))
                            {
                                code = item.Code;
                                break;
                            }
                        }
                        ConsmPayWay(ticket.ConsumptionID, code);
                        return;
                    default:
                        ConsmPayWay(ticket.ConsumptionID, cboPayWay.Tag as string);
                        return;
                }
                // Only the cash case gets here, with either the matched item's code or the
                // fallback.
                ConsmPayWay(ticket.ConsumptionID, code);
            }
            //医疗器械
            if (!ticket.IsMdc)
            {
                // Tickets that are not medicine sales go through the same steps with the second
                // tab's grid, pay-way combo and total.
                SaveChsConsumption(ticket.ConsumptionID);
                sellMedicineFCD.SellChsOut(dgvSellChsList, ticket.ConsumptionID);
                switch (ticket.PayWay)
                {
                    case "现金":
                        code = "000001";
                        foreach (Bind item in cboChsPayWay.Items)
                        {
                            if (item.Name.Equals("现金"))
                            {
                                code = item.Code;
                                break;
                            }
                        }
                        break;
                    case MEMBERCARD:
                        code = "000002";
                        foreach (Bind item in cboChsPayWay.Items)
                        {
                            if (item.Name.Equals(MEMBERCARD))
                            {
                                code = item.Code;
                                break;
                            }
                        }
                        ConsmChsPayWay(ticket.ConsumptionID, code);
                        return;
                    default:
                        ConsmChsPayWay(ticket.ConsumptionID, cboChsPayWay.Tag as string);
                        return;
                }
                ConsmChsPayWay(ticket.ConsumptionID, code);
            }
        }
        #endregion

        #region PayEnd 支付结束

        private void PayEnd(BillData ticket)
        {
            // The seller is recorded first, and the sale ID decides which tab's seller box
            // supplies it.
            InsertGuideRecord(ticket.ConsumptionID);
            if (ticket.IsMdc)
            {
                // The ticket's sum is added to the totals for its pay way. The tab is then
                // cleared, which also fetches the next sale ID, and the pay totals are shown
                // again.
                AddMdcDictionaryValue(ticket.PayWay, decimal.Parse(ticket.Sum.ToString()));
                Clear();
                ShowPaySum();
            }
            else
            {
                AddMdcChsDictionaryValue(ticket.PayWay, decimal.Parse(ticket.Sum.ToString()));
                ClearChs();
                ShowChsPaySum();
            }

            // The member lookup boxes and nebCurPay.Tag are cleared after either kind of sale.
            // Focus then goes to the active tab's entry control.
            this.txtID.Text = "";
            this.txtIdentity.Text = "";
            this.txtPhone.Text = "";
            this.nebCurPay.Tag = null;
            if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                ctrlFouc.Focus();
            else
                this.txtChsCode.Focus();
        }
        #endregion

        #region 会员转优惠卡

        /// <summary>
        /// 保存会员转为优惠卡的原因
        /// </summary>
        /// <returns></returns>
        private MemberFillCash ToReturnMemberFillCash()
        {
            // Used on the shortfall path of MemberPay: with balance 50 and pay 80, nebAllCash is
            // -30, so Cash is 30 and Surplus is 50.
            MemberFillCash returnFC = new MemberFillCash();
            returnFC.CardID = this.txtUserID.Text;
            // Cash is the shortfall, stored unsigned, and Surplus the card balance before the
            // top-up, as other top-ups store it.
            returnFC.Cash = Math.Abs(float.Parse(this.nebAllCash.Text));
            returnFC.Date = DateTime.Now.Date;
            returnFC.IdentityCard = this.txtIdentity.Text;
            returnFC.Surplus = float.Parse(this.nebCash.Text);
            returnFC.Worker = "H" + UserLogin.UserID;
            return returnFC;
        }

        #endregion
       
        #region 会员付款

        /// <summary>
        /// Pays the ticket by member card. Returns true once the sale is written, and false when a
        /// dialog is cancelled, in which case nothing is saved. nebAllCash and nebCash must hold
        /// the numbers ReCompute and ShowMember set.
        /// </summary>
        private bool MemberPay(BillData ticket)
        {
            float eTotal = float.Parse(this.nebAllCash.Text);
            float fCash = float.Parse(this.nebCash.Text);
            ticket.PayWay = MEMBERCARD;
            // A negative balance means the card cannot cover the sale. The user can pay the
            // shortfall in cash (Yes), record the sale by card anyway (No), or cancel.
            if (eTotal < 0)
            {
                MessageBoxCash caw = new MessageBoxCash();
                switch (caw.ShowDialog())
                {
                    case DialogResult.Yes:                   //缺少现金消费
                        // The cash dialog asks only for the shortfall, so a balance of -30 asks
                        // for 30. After OK the ticket switches to cash, so PayStart records the
                        // cash pay-way code, and the fill-cash record is written before the member
                        // consumption.
                        PayCash created = new PayCash(Convert.ToString(Math.Abs(eTotal)),false);
                        if (created.ShowDialog() == DialogResult.OK)
                        {
                            ticket.PayWay = "现金";
                            this.PayStart(ticket);

                            sellMedicineFCD.InsertMemberFillCash(ToReturnMemberFillCash());
                            MemberConsumption(ticket,true);              //调用存储专柜消息
                            if (!Properties.Settings.Default.CashBoxEnable)   //是否开启钱箱CashBoxEnable
                            {
                                posPrinter.OpenCashBox(Properties.Settings.Default.CashBoxType, Properties.Settings.Default.CashBoxPort);
                            }
                            if (Properties.Settings.Default.PayedPrint)       //是否开启支付打印
                            {
                                this.btnPrint_Click(null, null);
                            }
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case DialogResult.No:
                        // The sale is written with the member-card pay way, and MemberConsumption
                        // receives false.
                        this.PayStart(ticket);
                        MemberConsumption(ticket, false);         //调用存储专柜消息
                        if (Properties.Settings.Default.PayedPrint)
                        {
                            this.btnPrint_Click(null, null);
                        }
                        break;
                    default:
                        return false;
                }
            }
            else
            {
                // When the balance covers the sale, it is written by card and the single-argument
                // MemberConsumption overload is called.
                this.PayStart(ticket);
                MemberConsumption(ticket);        //调用存储专柜消息
                if (Properties.Settings.Default.PayedPrint)
                {
                    this.btnPrint_Click(null, null);
                }
            }
            return true;
        }
        #endregion
    }
}
#endregion
