// Methods that SellMedicine's pieces call and none of them holds, taken from its wholesale twin
// (011 SaleMedicine) and adapted to SellMedicine's fields.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Windows.POS
{
    public partial class SellMedicine : Form
    {
        /// <summary>
        /// 计算单价、成本、积分，找出总额
        /// </summary>
        private void ReCompute()
        {
            // Renumbers every row from 1, so IDs stay consecutive after a line is removed, then
            // recomputes each line's discount, sum, cost and points.
            foreach (DataGridViewRow curRow in dgvSellList.Rows)
            {
                int i = dgvSellList.Rows.IndexOf(curRow) + 1;
                curRow.Cells["ID"].Value = i;

                ComputeRow(curRow);
            }
            // The total is rounded to two places, e.g. 35.456 shows as "35.46". The cost text is
            // shown unrounded.
            nebAllSum.Text =Math.Round((decimal) CommonFCD.GetSum(dgvSellList),2).ToString("0.00");
            nebCost.Text = CommonFCD.GetCost(dgvSellList).ToString();
            // For a member, nebCash and nebFraction must hold numbers (ShowMember fills them), or
            // float.Parse throws. Example: card cash 100, this sale 35.50 → remaining 64.5; points
            // 200 + 12 → 212.
            if (IsMember)
            {
                float CurPay = float.Parse(this.nebAllSum.Text);//当前金额
                this.nebCurPay.Text = CurPay.ToString("0.00");

                float CurFraction = float.Parse(CommonFCD.GetFraction(dgvSellList).ToString());//当前积分
                this.nebCurFraction.Text = CurFraction.ToString("0.00");

                this.nebAllCash.Text = Convert.ToString(float.Parse(this.nebCash.Text) - float.Parse(this.nebCurPay.Text));
                this.nebAllFraction.Text = Convert.ToString(float.Parse(this.nebFraction.Text) + float.Parse(this.nebCurFraction.Text));
                // The points columns are shown only while a member is attached. ColumnSort hides
                // them by default.
                dgvSellList.Columns["Fraction"].Visible = true;
                dgvSellList.Columns["FractionBase"].Visible = true;
            }
            else
            {
                dgvSellList.Columns["Fraction"].Visible = false;
                dgvSellList.Columns["FractionBase"].Visible = false;
            }
            // The sale's ticket data that SharedPay and PayStart read.
            ticketMdcData.ConsumptionID = lblConsumptionID.Text;
            // The ticket holds a reference to the grid itself, so later row changes show up on the
            // ticket. Sum and Substantial both get the total text.
            ticketMdcData.Data = dgvSellList;
            ticketMdcData.Sum = ticketMdcData.Substantial = nebAllSum.Text;
            // A non-member ticket carries "0.00" points, whatever the grid's Fraction cells hold.
            ticketMdcData.Fraction = IsMember ? nebCurFraction.Text : "0.00";
            dgvSellList_SelectionChanged(null,null);
            
        }

        /// <summary>
        /// Herbal version of ReCompute. It writes the same member boxes (nebCurPay, nebAllCash and
        /// so on), so whichever page was computed last fills them. Unlike ReCompute, it runs the
        /// selection handler before the ticket data is set.
        /// </summary>
        private void ReChsCompute()
        {
            foreach (DataGridViewRow curRow in this.dgvSellChsList.Rows)
            {
                int i = this.dgvSellChsList.Rows.IndexOf(curRow) + 1;
                curRow.Cells["ID"].Value = i;
                ComputeChsRow(curRow);
            }

            // Rounded to two places like the medicine total. The herbal cost is shown unrounded.
            this.nebChsAllSum.Text = Math.Round((decimal)CommonFCD.GetSum(this.dgvSellChsList), 2).ToString("0.00");
            this.nebChsCost.Text = CommonFCD.GetCost(this.dgvSellChsList).ToString();
            if (this.IsMember)
            {
                // This sale's pay and points for a member, derived from the herbal total and the
                // grid's Fraction cells.
                this.nebCurPay.Text = float.Parse(this.nebChsAllSum.Text).ToString("0.00");
                this.nebCurFraction.Text = float.Parse(CommonFCD.GetFraction(this.dgvSellChsList).ToString()).ToString("0.00");
                this.nebAllCash.Text = System.Convert.ToString(float.Parse(this.nebCash.Text) - float.Parse(this.nebCurPay.Text));
                this.nebAllFraction.Text = System.Convert.ToString(float.Parse(this.nebFraction.Text) + float.Parse(this.nebCurFraction.Text));
                this.dgvSellChsList.Columns[("Fraction")].Visible = true;
                this.dgvSellChsList.Columns[("FractionBase")].Visible = true;
            }
            else
            {
                this.dgvSellChsList.Columns[("Fraction")].Visible = false;
                this.dgvSellChsList.Columns[("FractionBase")].Visible = false;
            }
            // Runs before ticketMdcChsData is updated below, so the handler sees the previous
            // ticket values.
            this.dgvSellChsList_SelectionChanged(null, null);
            this.ticketMdcChsData.ConsumptionID = this.lblChsConsumptionID.Text;
            this.ticketMdcChsData.Data = this.dgvSellChsList;
            this.ticketMdcChsData.Sum = this.ticketMdcChsData.Substantial = this.nebChsAllSum.Text;
            this.ticketMdcChsData.Fraction = IsMember ? this.nebCurFraction.Text : "0.00";
        }

        /// <summary>
        /// 显示会员信息
        /// </summary>
        /// <param name="tblMember"></param>
        private void ShowMember(DataTable tblMember)
        {
            // ClearMember sets IsMember to false first, so a card in any state other than
            // CARD_STATE leaves the sale priced as a non-member sale.
            ClearMember();
            // Expects at least one row; only the first row is used.
            DataRow member = tblMember.Rows[0];
            this.txtCardState.Text = member["CardState"].ToString();
            this.txtUserID.Text = member["ID"].ToString();
            this.txtName.Text = member["Name"].ToString();
            // Any value other than "女" checks the man button, including an empty one.
            if (member["Sex"].ToString() == "女")
                this.rdbWoman.Checked = true;
            else
                this.rdbMan.Checked = true;
            // The birthday is shown only when it is neither DEFALT_DATE nor empty. dtpBirthday
            // takes a "yyyy-MM-dd" string.
            if (!member["Birthday"].ToString().Equals(DEFALT_DATE) & !member["Birthday"].ToString().Equals(""))
                this.dtpBirthday.Value = DateTime.Parse(member["Birthday"].ToString()).ToString("yyyy-MM-dd");
            this.txtIdentity.Text = member["IdentityCard"].ToString();
            this.nebFraction.Text = member["Fraction"].ToString();
            this.nebCash.Text = member["Cash"].ToString();
            this.nebDiscount.Text = member["Discount"].ToString();
            // Only a card whose state equals CARD_STATE attaches the member. Any other state shows
            // a message and IsMember stays false.
            if (this.txtCardState.Text != CARD_STATE)
            {
                MessageBox.Show(string.Format("该卡已经 {0}！", this.txtCardState.Text), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else 
            {
                IsMember = true;
                // Only the open page is recomputed with member prices. The other page keeps its
                // earlier prices until it is recomputed.
                if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    //计算单价
                    ReCompute();
                }
                else
                {
                    ReChsCompute();
                }
            }
        }

        /// <summary>
        /// 把会员信息的一些文本框设为空
        /// </summary>
        private void ClearMember()
        {
            // Besides emptying the boxes, this sets IsMember to false, so the next ComputeRow or
            // ComputeChsRow uses each row's PeopleDiscount.
            txtUserID.Text = "";
            txtCardState.Text = "";
            txtName.Text = "";
            rdbWoman.Checked = false;
            rdbMan.Checked = false;
            dtpBirthday.Value = "";
            txtIdentity.Text = "";
            nebFraction.Text = "";
            nebCash.Text = "";
            IsMember = false;
            this.nebCurPay.Text = "";
            this.nebAllCash.Text = "";
            this.nebCurFraction.Text = "";
            this.nebAllFraction.Text = "";
            this.nebDiscount.Text = "";
        }

        /// <summary>
        /// 按拼音首字母匹配
        /// </summary>
        /// <param name="chsMdcID">拼音头字母</param>
        /// <returns>是否找到该药品</returns>
        private bool FindChsMdcID(string chsMdcID)
        {
            // Looks up herbal stock by the code. CanSellChs then adds a new line or adds one to an
            // existing one.
            return CanSellChs(sellMedicineFCD.GetSellMdcChsRoom(chsMdcID), chsMdcID);
        }

        /// <summary>
        /// 根据条形码查找药剂
        /// </summary>
        /// <param name="barCode">条形码</param>
        /// <returns>是否存在</returns>
        bool FindBarCode(string barCode)
        {
            // Looks up stock by barcode. CanSell refuses items that are off sale or unpriced, and
            // otherwise adds a line or adds one to an existing one.
            DataTable dtbSellList = sellMedicineFCD.GetSell(barCode);
            return CanSell(dtbSellList, barCode);
        }

        /// <summary>
        /// 每改变一个就计算一个
        /// </summary>
        /// <param name="curRow"></param>
        private void ComputeRow(DataGridViewRow curRow)
        {
            #region 计算金额
            //计算单价
            float price = 0;
            // Empty price, cost or quantity cells count as 0. A row with no quantity therefore has
            // SUM 0.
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
            if (IsMember)
            {
                // With member days enabled, a hidden member-day label turns the member discount
                // off for this row. The row then falls back to its PeopleDiscount below.
                if (SysDispositionFCD.EnableMemberDay)
                {
                    if (this.lblMemberDay.Visible == false)
                    {
                        curRow.Cells["IsDiscount"].Value = "false";
                    }
                }
                // The member discount is written only when nebCurPay.Tag is null or the row has no
                // Discount yet. While Tag is set, a discount already on the row is kept. A card
                // discount of "0" means 100, i.e. full price.
                if (bool.Parse(curRow.Cells["IsDiscount"].Value.ToString()))
                {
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
                    if (curRow.Cells["PeopleDiscount"].Value.ToString() == "0" || curRow.Cells["PeopleDiscount"].Value.ToString() == "")
                        curRow.Cells["Discount"].Value = "100";
                    else
                        curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
                }
                // An empty FractionBase becomes "0". The points step below then leaves Fraction
                // unchanged for this row.
                if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
                {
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

            // Discount is a percentage. Example: OutPrice 12.5, SellCount 2, Discount 80 → SUM
            // 12.5 × 2 × 0.8 = 20. With InPrice 6, Cost is 6 × 2 = 12.
            float discount = float.Parse(curRow.Cells["Discount"].Value.ToString())/100;
            curRow.Cells["SUM"].Value = price * amount * discount;
            curRow.Cells["Cost"].Value = cost * amount;

            #endregion

            #region 计算积分
            // Points are the whole part of SUM / FractionBase, e.g. SUM 20 with base 3 → 6.67 → 6.
            // A base that shows as "0.00" (including 0.004) leaves the Fraction cell as it was.
            if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
            {
                float fractionBase = 0;
                if (curRow.Cells["FractionBase"].Value != null)
                    fractionBase = float.Parse(curRow.Cells["FractionBase"].Value.ToString());
                if (fractionBase.ToString("0.00") != "0.00")
                    curRow.Cells["Fraction"].Value = Math.Truncate(Convert.ToDecimal(float.Parse(curRow.Cells["SUM"].Value.ToString()) / fractionBase));
            }
            else
                curRow.Cells["Fraction"].Value = 0;
            #endregion
        }

        /// <summary>
        /// Copies the nudAmount value onto every herbal row. It only warns, and does not stop, when
        /// stock is short. Example: Count 20 with SellCount 5 and Amount 5 needs 25, so a warning
        /// is shown.
        /// </summary>
        private void SetAmount()
        {
            foreach (DataGridViewRow row in dgvSellChsList.Rows)
            {
                row.Cells["Amount"].Value = nudAmount.Value;                
                float stockNum = float.Parse(row.Cells["Count"].Value.ToString());
                float cost = float.Parse(row.Cells["SellCount"].Value.ToString());
               
                if (stockNum < cost * Convert.ToSingle(nudAmount.Value))
                {
                    MessageBox.Show(string.Format("［{0}］库存不足！", row.Cells["Name"].Value.ToString()), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// 改变列的顺序
        /// </summary>
        private void ColumnSort()
        {
            // Every column named here must exist in dgvSellList, or the name indexer returns null
            // and the assignment throws. No column is given index 5 here.
            dgvSellList.Columns["ID"].DisplayIndex = 0;
            dgvSellList.Columns["Name"].DisplayIndex = 1;
            dgvSellList.Columns["Location"].DisplayIndex = 2;
            dgvSellList.Columns["Standards"].DisplayIndex = 3;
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
            dgvSellList.Columns["Location"].Width = 60;

            dgvSellList.RowHeadersWidth = 25;

            // Hidden columns stay in the grid because ComputeRow and AddRow still read and write
            // them.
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

            // The price-list column is visible only to users whose permission allows editing the
            // price.
            dgvSellList.Columns["PriceName"].Visible = mdcSellPermission.EditPrice;
        }

        /// <summary>
        /// Herbal version of ColumnSort. ChsMdcID is given position 2 but is hidden below.
        /// </summary>
        private void ColumnChsSort()
        {
            this.dgvSellChsList.Columns["ID"].DisplayIndex = 0;
            this.dgvSellChsList.Columns["Name"].DisplayIndex = 1;
            this.dgvSellChsList.Columns["ChsMdcID"].DisplayIndex = 2;
            this.dgvSellChsList.Columns["Location"].DisplayIndex = 3;
            this.dgvSellChsList.Columns["Standards"].DisplayIndex = 4;
            this.dgvSellChsList.Columns["InPrice"].DisplayIndex = 5;
            this.dgvSellChsList.Columns["PriceName"].DisplayIndex = 7;
            this.dgvSellChsList.Columns["OutPrice"].DisplayIndex = 8;
            this.dgvSellChsList.Columns["Unit"].DisplayIndex = 9;
            this.dgvSellChsList.Columns["Count"].DisplayIndex = 10;
            this.dgvSellChsList.Columns["SellCount"].DisplayIndex = 11;
            this.dgvSellChsList.Columns["Discount"].DisplayIndex = 12;
            this.dgvSellChsList.Columns["Amount"].DisplayIndex = 13;
            this.dgvSellChsList.Columns["SUM"].DisplayIndex = 14;
            this.dgvSellChsList.Columns["ProductionArea"].DisplayIndex = 15;
            this.dgvSellChsList.Columns["Cost"].DisplayIndex = 16;
            this.dgvSellChsList.Columns["UnitCode"].DisplayIndex = 17;
            this.dgvSellChsList.Columns["Fraction"].DisplayIndex = 18;
            this.dgvSellChsList.Columns["PeopleDiscount"].DisplayIndex = 19;
            this.dgvSellChsList.Columns["FractionBase"].DisplayIndex = 20;
            this.dgvSellChsList.Columns["IsFraction"].DisplayIndex = 21;
            this.dgvSellChsList.Columns["IsDiscount"].DisplayIndex = 22;
            //设置单元格宽度
            this.dgvSellChsList.Columns["Location"].Width = 60;
            this.dgvSellChsList.Columns["ID"].Width = 40;
            this.dgvSellChsList.Columns["Name"].Width = 120;
            this.dgvSellChsList.Columns["Standards"].Width = 80;
            this.dgvSellChsList.Columns["Unit"].Width = 40;
            this.dgvSellChsList.Columns["Discount"].Width = 40;
            this.dgvSellChsList.Columns["OutPrice"].Width = 60;
            this.dgvSellChsList.Columns["InPrice"].Width = 60;
            this.dgvSellChsList.Columns["SellCount"].Width = 70;
            this.dgvSellChsList.Columns["Cost"].Width = 70;
            this.dgvSellChsList.Columns["SUM"].Width = 70;
            this.dgvSellChsList.Columns["Amount"].Width = 40;
            this.dgvSellChsList.Columns["PeopleDiscount"].Width = 50;
            this.dgvSellChsList.Columns["FractionBase"].Width = 60;
            this.dgvSellChsList.Columns["Fraction"].Width = 50;
            this.dgvSellChsList.Columns["IsFraction"].Width = 50;
            this.dgvSellChsList.Columns["IsDiscount"].Width = 50;
            this.dgvSellChsList.RowHeadersWidth = 25;
            //隐藏
            this.dgvSellChsList.Columns["Price"].Visible = false;
            this.dgvSellChsList.Columns["PriceCode"].Visible = false;
            this.dgvSellChsList.Columns["ChsMdcID"].Visible = false;
            this.dgvSellChsList.Columns["UnitCode"].Visible = false;
            this.dgvSellChsList.Columns["Count"].Visible = false;
            this.dgvSellChsList.Columns["ProductionArea"].Visible = false;
            this.dgvSellChsList.Columns["InStorageDate"].Visible = false;
            this.dgvSellChsList.Columns["Amount"].Visible = false;
            this.dgvSellChsList.Columns["InPrice"].Visible = false;
            this.dgvSellChsList.Columns["Cost"].Visible = false;
            this.dgvSellChsList.Columns["PeopleDiscount"].Visible = false;
            this.dgvSellChsList.Columns["FractionBase"].Visible = false;
            this.dgvSellChsList.Columns["Fraction"].Visible = false;
            this.dgvSellChsList.Columns["IsFraction"].Visible = false;
            this.dgvSellChsList.Columns["IsDiscount"].Visible = false;
            this.dgvSellChsList.Columns["PriceName"].Visible = mdcChsSellPermission.EditPrice;
        }

        /// <summary>
        /// Resets the herbal page for the next sale and fetches a new herbal sale number. Unlike
        /// Clear, it leaves the member data in place.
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
            // Setting RowCount to 0 removes every line of the unbound grid.
            dgvSellChsList.RowCount = 0;

            
            lblChsConsumptionID.Text = sellMedicineFCD.GetNewMdcChsConsumptionID();
            // An empty ticket shows 0.00 for its total, paid amount and points.
            ticketMdcChsData.Sum = ticketMdcChsData.Substantial = ticketMdcChsData.Fraction = "0.00";

            nebChsOutPrice.Text = "0";
            nebChsOutPrice.Enabled = false;
            //启用禁用预定药品
            chkIsPrescribe.Checked = false;
            nebCurFraction.Enabled = false;

            // With Tag null again, the next ComputeRow or ComputeChsRow writes the member discount
            // onto each discountable row afresh.
            nebCurPay.Tag = null;


            // When IsSellerTogether is on, the seller defaults to the user who is logged in.
            if (SysDispositionFCD.IsSellerTogether)
            {
                cboSeller.Text = UserLogin.UserName;
            }


        }

        /// <summary>
        /// 清空一些界面显示数据
        /// </summary>
        private void Clear()
        {
            // Resets the medicine page for the next sale. Through ClearMember it also detaches the
            // member.
            nebCount.Text = "";
            txtProductionFactory.Text = "";
            txtLicenseTitle.Text = "";
            dgvSellList.RowCount = 0;
            txtBarCode.Text = "";
            cboChsCode.Text = "";
            nebSellCount.Text = "";
            txtStandards.Text = "";
            ClearMember();
            // The selection is dropped first, then the text is set to "现金" (cash).
            cboPayWay.SelectedItem = null;
            lblUnit.Text = "";
            cboPayWay.Text = "现金";
            // A fresh sale number is fetched each time the page is cleared.
            lblConsumptionID.Text = sellMedicineFCD.GetNewMdcConsumptionID();
            ticketMdcData.Sum = ticketMdcData.Substantial = ticketMdcData.Fraction = "0.00";
            nebPrice.Text = "0";
            nebPrice.Enabled = false;
            nebCurFraction.Enabled = false;
            nebCurPay.Tag = null;

            if (SysDispositionFCD.IsSellerTogether)
            {
                cboSeller.Text = UserLogin.UserName;
            }
        }

		//单行数据总计
		private void ComputeChsRow(DataGridViewRow curRow)
        {
            // With chkIsPrescribe checked, OutPrice is rewritten as Price × MdcChsDoctor, e.g.
            // 2.00 × 1.5 = 3.00. Because it starts from Price and not from the previous OutPrice,
            // repeated computes do not compound.
            float outPrice = 0.0f;
            if (curRow.Cells["OutPrice"].Value.ToString() != "")
            {
                if (chkIsPrescribe.Checked)
                {
                    outPrice = float.Parse(curRow.Cells["Price"].Value.ToString());
                    outPrice *= SysDispositionFCD.MdcChsDoctor;
                    curRow.Cells["OutPrice"].Value = outPrice;
                }
                else
                    outPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            }
            float inPrice = 0.0f;
            if (curRow.Cells["InPrice"].Value.ToString() != "")
                inPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            float sellCount = 0.0f;
            if (curRow.Cells["SellCount"].Value.ToString() != "")
                sellCount = float.Parse(curRow.Cells["SellCount"].Value.ToString());

            if (IsMember)
            {
                if (SysDispositionFCD.EnableMemberDay)
                {
                    if (!lblMemberDay.Visible)
                    {
                        curRow.Cells["IsDiscount"].Value = "false";
                    }
                }
                if (bool.Parse(curRow.Cells["IsDiscount"].Value.ToString()))
                {
                    // The non-short-circuit | evaluates both tests. The Discount cell is only
                    // compared with null, never dereferenced, so that is harmless.
                    if (nebCurPay.Tag == null| curRow.Cells["Discount"].Value == null)
                    {
                        if (nebDiscount.Text == "0")
                            curRow.Cells["Discount"].Value = "100";
                        else
                            curRow.Cells["Discount"].Value = nebDiscount.Text;
                    }
                }
                else
                {
                    if (curRow.Cells["PeopleDiscount"].Value.ToString() == "0" |curRow.Cells["PeopleDiscount"].Value.ToString()=="")
                        curRow.Cells["Discount"].Value = "100";
                    else
                        curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
                }
                if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
                {
                    if (curRow.Cells["FractionBase"].Value.ToString() == "")
                        curRow.Cells["FractionBase"].Value = "0";
                }
            }
            else
            {
                // Non-members use the row's own PeopleDiscount, where "0" or empty means full
                // price, as for members.
                if (curRow.Cells["PeopleDiscount"].Value.ToString() == "0" |curRow.Cells["PeopleDiscount"].Value.ToString()=="")
                    curRow.Cells["Discount"].Value = "100";
                else
                    curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
            }

            float discount = float.Parse(curRow.Cells["Discount"].Value.ToString()) / 100;

            // Amount must be integer text, and it multiplies both sum and cost. Example: OutPrice
            // 3, SellCount 10, Discount 90, Amount 7 → 3 × 10 × 0.9 × 7 = 189.
            int Amount = int.Parse(curRow.Cells["Amount"].Value.ToString());
            float sum = outPrice * sellCount * discount * Amount;

            curRow.Cells["SUM"].Value = sum;
            curRow.Cells["Cost"].Value = inPrice * sellCount * Amount;

            // Same points rule as ComputeRow: the whole part of SUM divided by a non-zero
            // FractionBase.
            if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
            {
                float f = 0;
                if (curRow.Cells["FractionBase"].Value != null)
                    f = float.Parse(curRow.Cells["FractionBase"].Value.ToString());
                if (f.ToString("0.00") != "0.00")
                {
                    curRow.Cells["Fraction"].Value =
                            Math.Truncate(Convert.ToDecimal(float.Parse(curRow.Cells["SUM"].Value.ToString()) / f));
                }
            }
            else
                curRow.Cells["Fraction"].Value = 0;
        }

        /// <summary>
        /// 保存消费表
        /// </summary>
        private void SaveConsumption(string id)
        {
            // The totals are parsed from the boxes that ReCompute fills, so an empty box makes
            // float.Parse throw. Amount is the number of lines; PayDate keeps the date only.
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

        /// <summary>
        /// 保存中药消费记录
        /// </summary>
        /// <param name="id"></param>
        private void SaveChsConsumption(string id)
        {
            // Herbal sale record. Amount is the nudAmount value rather than the line count, and
            // IsPrescribe follows the check box.
            CalmeVik.GBMMS.Model.Consumption sql = new CalmeVik.GBMMS.Model.Consumption();
            sql.ID = id;
            sql.Amount = Convert.ToInt16(nudAmount.Value);
            sql.Cost = float.Parse(nebChsCost.Text);
            sql.PayDate = System.DateTime.Now.Date;
            sql.RealPay = float.Parse(nebChsAllSum.Text);
            sql.Worker = CalmeVik.GBMMS.Facade.UserLogin.UserName;
            sql.IsPrescribe = chkIsPrescribe.Checked;
            sellMedicineFCD.InsertConsumption(sql);
        }

        /// <summary>
        /// 能否销售
        /// </summary>
        private bool CanSell(DataTable tblMdcRoom, String barCode) {
            // An empty lookup falls to the else branch, which reports that no medicine has this
            // barcode.
            if (tblMdcRoom.Rows.Count > 0) {
                // A call that arrives while another lookup is still running returns false and does
                // nothing. The flag is cleared on every exit.
                if (oneTime) {
                    return false;
                }
                oneTime = true;
                try {
                // IsUnSell must hold text that bool.Parse accepts; an off-sale item is refused.
                bool isUnSell = bool.Parse(tblMdcRoom.Rows[0]["IsUnSell"].ToString());
                if (isUnSell) {
                    MessageBox.Show("该药品已经停售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oneTime = false;
                    return false;
                }
                float price = 0;
                // An empty or zero selling price counts as unpriced, and the item is refused.
                if (tblMdcRoom.Rows[0]["OutPrice"].ToString() != "") price = float.Parse(tblMdcRoom.Rows[0]["OutPrice"].ToString());
                if (price == 0) {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oneTime = false;
                    return false;
                }
                // A repeated barcode raises the count of the existing row.
                if (IsExistBarCode(barCode)) {
                    // IsExistBarCode has just made that row's ID cell current. UpdateRow reads the
                    // row through SelectedRows and adds one to its quantity.
                    UpdateRow();
                }
                else {
                    // The quantity box is reset to 1 before AddRow, which reads it.
                    this.nebSellCount.Text = "1";
                    AddRow(tblMdcRoom.Rows[0]);
                }
                } finally {
                    // Runs also when an exception leaves the block, so a failed lookup does not
                    // block later scans.
                    oneTime = false;
                }
            }
            else {
                MessageBox.Show("未找到该条形码的药品！", "提示");
                oneTime = false;
                return false;
            }
            oneTime = false;
            return true;
        }

        /// <summary>
        /// 能否销售
        /// </summary>
        private bool CanSellChs(DataTable tblMdcRoom, String chsMdcID) {
            // Herbal version of CanSell, with the same guard, off-sale check and price check,
            // keyed by the herbal ID.
            if (tblMdcRoom.Rows.Count > 0) {
                if (oneTime) {
                    return false;
                }
                oneTime = true;
                try {
                bool isUnSell = bool.Parse(tblMdcRoom.Rows[0]["IsUnSell"].ToString());
                if (isUnSell) {
                    MessageBox.Show("该中药已经停售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oneTime = false;
                    return false;
                }
                float price = 0;
                if (tblMdcRoom.Rows[0]["OutPrice"].ToString() != "") price = float.Parse(tblMdcRoom.Rows[0]["OutPrice"].ToString());
                if (price == 0) {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oneTime = false;
                    return false;
                }
                // A repeated ID adds one to the matching line; a new ID adds a line with quantity
                // 1.
                if (IsExistID(chsMdcID)) UpdateChsRow();
                else {
                    this.txtSellCount.Text = "1";
                    AddChsRow(tblMdcRoom.Rows[0]);
                }
                } finally {
                    oneTime = false;
                }
            }
            else {
                MessageBox.Show("未找到该ID的药品！", "提示");
                oneTime = false;
                return false;
            }
            oneTime = false;
            return true;
        }

        /// <summary>
        /// 判断是否重复输入条形码
        /// </summary>
        /// <param name="barcode">条形码</param>
        /// <returns>是否存在</returns>
        bool IsExistBarCode(string barCode)
        {
            // Only the first matching line is made current. Every row's BarCode cell must hold a
            // value.
            foreach (DataGridViewRow dgvr in this.dgvSellList.Rows)
            {
                string barcode = dgvr.Cells["BarCode"].Value.ToString();
                if (barCode == barcode)
                {
                    this.dgvSellList.CurrentCell = dgvr.Cells["ID"];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 添加一行
        /// </summary>
        /// <param name="curRow">行数据</param>
        void AddRow(DataRow curRow)
        {
            //有效期提醒
            if (!curRow["EffectiveDate"].ToString().Equals(""))
                if (DateTime.Parse(curRow["EffectiveDate"].ToString()) < DateTime.Now)
                    if (MessageBox.Show(string.Format("药品[{0}]已经过期，有效期到[{1}]！\n确认后是否继续？", curRow["Name"].ToString(), curRow["EffectiveDate"].ToString()), "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }

            // The grid is unbound, so a line is added by raising RowCount. Example: with 3 rows,
            // the new row has index 3 and ID 4.
            int curRowIndex = this.dgvSellList.RowCount;
            this.dgvSellList.RowCount++;
            this.dgvSellList.Rows[curRowIndex].Cells["ID"].Value = this.dgvSellList.RowCount;

            this.dgvSellList.Rows[curRowIndex].Cells["BarCode"].Value = curRow["BarCode"];
            this.dgvSellList.Rows[curRowIndex].Cells["Name"].Value = curRow["Name"];
            this.dgvSellList.Rows[curRowIndex].Cells["Standards"].Value = curRow["Standards"];
            this.dgvSellList.Rows[curRowIndex].Cells["Unit"].Value = curRow["Unit"];

            this.dgvSellList.Rows[curRowIndex].Cells["InPrice"].Value = curRow["InPrice"];
            this.dgvSellList.Rows[curRowIndex].Cells["OutPrice"].Value = curRow["OutPrice"];
            this.dgvSellList.Rows[curRowIndex].Cells["Count"].Value = curRow["Count"];
            // The quantity comes from the quantity box, which every caller sets to "1" first.
            this.dgvSellList.Rows[curRowIndex].Cells["SellCount"].Value = this.nebSellCount.Text;

            this.dgvSellList.Rows[curRowIndex].Cells["LicenseTitle"].Value = curRow["LicenseTitle"];
            this.dgvSellList.Rows[curRowIndex].Cells["ProductionFactory"].Value = curRow["ProductionFactory"];
            this.dgvSellList.Rows[curRowIndex].Cells["UnitCode"].Value = curRow["UnitCode"];

            this.dgvSellList.Rows[curRowIndex].Cells["IsDiscount"].Value = curRow["IsDiscount"];
            this.dgvSellList.Rows[curRowIndex].Cells["IsFraction"].Value = curRow["IsFraction"];
            this.dgvSellList.Rows[curRowIndex].Cells["FractionBase"].Value = curRow["FractionBase"];

            this.dgvSellList.Rows[curRowIndex].Cells["InStorageDate"].Value = curRow["InStorageDate"];
            this.dgvSellList.Rows[curRowIndex].Cells["BatchNumber"].Value = curRow["BatchNumber"];
            this.dgvSellList.Rows[curRowIndex].Cells["PriceCode"].Value = curRow["PriceCode"];
            this.dgvSellList.Rows[curRowIndex].Cells["EffectiveDate"].Value = curRow["EffectiveDate"];
            this.dgvSellList.Rows[curRowIndex].Cells["Type"].Value = curRow["Type"];
            this.dgvSellList.Rows[curRowIndex].Cells["Location"].Value = curRow["Location"];
            this.dgvSellList.Rows[curRowIndex].Cells["TypeCode"].Value = curRow["TypeCode"];
            this.dgvSellList.Rows[curRowIndex].Cells["LimiteCount"].Value = curRow["LimiteCount"];
            this.dgvSellList.Rows[curRowIndex].Cells["IDCode"].Value = curRow["IDCode"];


            // A store discount that is empty or "0" is kept as "100" in PeopleDiscount, so
            // ComputeRow charges full price.
            if (curRow["Discount"].ToString() == ""
                | curRow["Discount"].ToString() == "0")
                this.dgvSellList.Rows[curRowIndex].Cells["PeopleDiscount"].Value = (String)"100";
            else
                this.dgvSellList.Rows[curRowIndex].Cells["PeopleDiscount"].Value = curRow["Discount"];

            // This reads the row just added, so the factory and licence shown belong to the new line.
            if (this.dgvSellList.Rows[curRowIndex].Cells["ProductionFactory"].Value != null)
                this.txtProductionFactory.Text = this.dgvSellList.Rows[curRowIndex].Cells["ProductionFactory"].Value.ToString();
            if (this.dgvSellList.Rows[curRowIndex].Cells["LicenseTitle"].Value != null)
                this.txtLicenseTitle.Text = this.dgvSellList.Rows[curRowIndex].Cells["LicenseTitle"].Value.ToString();

            // The price list for this barcode fills the row's combo. The row's PriceCode is
            // selected only if it appears in that list; otherwise the cell stays empty.
            DataGridViewComboBoxCell dgcPrice = this.dgvSellList.Rows[curRowIndex].Cells["PriceName"] as DataGridViewComboBoxCell;
            dgcPrice.Style.BackColor = Color.LightGreen;
            dgcPrice.Style.ForeColor = Color.Black;
            Bind[] arrBind = sellMedicineFCD.GetMdcPriceList(curRow["BarCode"].ToString());
            dgcPrice.ValueMember = "Tag";
            dgcPrice.DisplayMember = "Name";
            dgcPrice.Items.AddRange(arrBind);
            Bind bind = Bind.Find(curRow["PriceCode"].ToString(), arrBind);
            if (bind != null)
            {
                dgcPrice.Value = bind.Tag;
            }

            // The batch combo is filled from the barcode's batch list and matched by
            // InStorageDate, not by batch number.
            DataGridViewComboBoxCell dgcBatch = this.dgvSellList.Rows[curRowIndex].Cells["BatchInfo"] as DataGridViewComboBoxCell;
            dgcBatch.Style.BackColor = Color.LightGreen;
            dgcBatch.Style.ForeColor = Color.Black;
            arrBind = sellMedicineFCD.GetMdcBatchList(curRow["BarCode"].ToString());
            dgcBatch.ValueMember = "Tag";
            dgcBatch.DisplayMember = "Name";
            dgcBatch.Items.AddRange(arrBind);
            bind = Bind.Find(curRow["InStorageDate"].ToString(), arrBind);
            if (bind != null)
            {
                dgcBatch.Value = bind.Tag;
            }

            // Computed only after every cell is set, since ComputeRow reads OutPrice, InPrice,
            // SellCount, IsDiscount, PeopleDiscount and the points cells.
            ComputeRow(this.dgvSellList.Rows[curRowIndex]);
            // The new row's ID cell becomes the current cell, which selects the row (under Mono too).
            this.dgvSellList.CurrentCell = this.dgvSellList.Rows[curRowIndex].Cells["ID"];
        }

        /// <summary>
        /// 初始化药品表格：列取自 SetDataGridHead
        /// </summary>
        private void InitGrid()
        {
            // The columns are the same for every user: a handover's new login keeps them and the lines.
            if (this.dgvSellList.Columns.Count > 0) return;
            // A DataGridView column can belong to only one grid. Each column is therefore removed
            // from the template grid before it is added here.
            DataGridView head = SetDataGridHead();
            while (head.Columns.Count > 0)
            {
                DataGridViewColumn col = head.Columns[0];
                head.Columns.RemoveAt(0);
                this.dgvSellList.Columns.Add(col);
            }
            // ColumnSort needs every column it names, so it runs only after all the columns have
            // been moved.
            ColumnSort();
        }

        /// <summary>
        /// 初始化中药表格：列取自 SetDataGridHeadChs
        /// </summary>
        private void InitChsGrid()
        {
            // The columns are the same for every user: a handover's new login keeps them and the lines.
            if (this.dgvSellChsList.Columns.Count > 0) return;
            // Same column move as InitGrid, taking the herbal template. ColumnChsSort then lays
            // the columns out.
            DataGridView head = SetDataGridHeadChs();
            while (head.Columns.Count > 0)
            {
                DataGridViewColumn col = head.Columns[0];
                head.Columns.RemoveAt(0);
                this.dgvSellChsList.Columns.Add(col);
            }
            ColumnChsSort();
        }

        /// <summary>
        /// 按监管码对应的条形码查找药品：每个监管码占一行
        /// </summary>
        bool FindBarCode(string supervisionCode, string barCode)
        {
            // Unlike CanSell, this always adds a new line with quantity 1 and never raises an
            // existing line's count.
            DataTable dtbSellList = sellMedicineFCD.GetSell(barCode);
            if (dtbSellList.Rows.Count == 0)
            {
                MessageBox.Show("未找到该条形码的药品！", "提示");
                return false;
            }
            this.nebSellCount.Text = "1";
            AddRow(dtbSellList.Rows[0]);
            return true;
        }

        /// <summary>
        /// 监管码是否已在销售列表中
        /// </summary>
        bool IsExistSupervisionCode(string supervisionCode)
        {
            foreach (DataGridViewRow dgvr in this.dgvSellList.Rows)
            {
                // Convert.ToString turns an empty cell into "", so a row without a code never
                // matches a non-empty code.
                if (Convert.ToString(dgvr.Cells["SupervisionCode"].Value) == supervisionCode)
                    return true;
            }
            return false;
        }

        //加一
        private void UpdateRow()
        {
            // Works on the first selected row, which must exist. Example: quantity 2 becomes 3,
            // and the quantity box shows it too.
            int sellCount = int.Parse(dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString()) + 1;
            nebSellCount.Text = sellCount.ToString();
            dgvSellList.SelectedRows[0].Cells["SellCount"].Value = sellCount;
            ComputeRow(dgvSellList.SelectedRows[0]);
        }

        //加一
        private void UpdateChsRow()
        {
            // Herbal version of UpdateRow. The first selected herbal line's quantity goes up by
            // one and the line is recomputed.
            int sellCount = int.Parse(dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString()) + 1;
            txtSellCount.Text = sellCount.ToString();
            dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value = sellCount;
            ComputeChsRow(dgvSellChsList.SelectedRows[0]);
        }

        /// <summary>
        /// 检查是否已存在该中药编号
        /// </summary>
        private bool IsExistID(string id)
        {
            foreach (DataGridViewRow item in dgvSellChsList.Rows)
            {
                // The first row with this ChsMdcID is made current, so UpdateChsRow works on it.
                // Every row's ChsMdcID cell must hold a value.
                if (id == item.Cells["ChsMdcID"].Value.ToString())
                {
                    dgvSellChsList.CurrentCell = item.Cells["ID"];
                    return true;
                }
            }
            return false;
        }
    }
}
