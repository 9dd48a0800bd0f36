/*
 * Runs the wholesale sale form's item grids, dgvSellList and the herbal dgvSellChsList, with
 * member lookup and herbal member checkout. Scans, code lookups and combo picks add items through
 * FindBarCode or FindChsMdcID. The grid totals are then rebuilt by ReCompute or ReChsCompute.
 * ComputeChsRow prices one herbal row from its cells and the current member and discount controls.
 * The UpdateRow and UpdateChsRow methods push a row's count, price and discount to wholeSaleFCD.
 * The shared field ctrlFouc records which input gets focus back after a count is confirmed with
 * Enter.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;

using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.POS;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Windows.WholeSale.Properties;
using CalmeVik.GBMMS.Windows;
using CalmeVik.GBMMS.Windows.Report;

namespace CalmeVik.GBMMS.Windows.WholeSale
{
	public partial class SaleMedicine : System.Windows.Forms.Form
	{
        private void SetAmount()
        {
            // Copies the dose amount from nudAmount into every herbal row and warns when stock is
            // short. For example, Count 50 with SellCount 12 and amount 5 needs 60, so a warning
            // is shown. It only warns and leaves SUM unchanged until ComputeChsRow runs again.
            foreach (DataGridViewRow row in dgvSellChsList.Rows)
            {
                row.Cells["Amount"].Value = nudAmount.Value;                
                // float.Parse throws when Count or SellCount is empty, and a null cell fails on
                // ToString, so each row must have both filled.
                float stockNum = float.Parse(row.Cells["Count"].Value.ToString());
                float cost = float.Parse(row.Cells["SellCount"].Value.ToString());
               
                if (stockNum < cost * Convert.ToSingle(nudAmount.Value))
                {
                    MessageBox.Show(string.Format("［{0}］库存不足！", row.Cells["Name"].Value.ToString()), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
		#region 公用方法部份
		#region 单项总计
		//单行数据总计
		private void ComputeChsRow(DataGridViewRow curRow)
        {
            // Works out the row's unit price, discount, amount, cost and fraction points. With the
            // prescription box checked, OutPrice is rebuilt from the untouched Price cell times
            // MdcChsDoctor, so repeated calls never compound the multiplier. An empty OutPrice
            // leaves the price at 0.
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
            // Empty InPrice or SellCount text counts as 0, so an incomplete row totals to 0
            // instead of throwing.
            float inPrice = 0.0f;
            if (curRow.Cells["InPrice"].Value.ToString() != "")
                inPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            float sellCount = 0.0f;
            if (curRow.Cells["SellCount"].Value.ToString() != "")
                sellCount = float.Parse(curRow.Cells["SellCount"].Value.ToString());

            // Members normally get the shared discount from nebDiscount on discountable rows. When
            // member day is enabled but its label is hidden, IsDiscount is forced to false, and
            // the row falls back to its own PeopleDiscount.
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
                    // The shared discount is only written when nebCurPay has no Tag or the row has
                    // no Discount yet, so an existing Discount is otherwise kept. A discount box
                    // showing "0" becomes 100, meaning full price.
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
                    // On members' non-discountable rows, a PeopleDiscount of "0" or empty means
                    // full price (100).
                    if (curRow.Cells["PeopleDiscount"].Value.ToString() == "0" |curRow.Cells["PeopleDiscount"].Value.ToString()=="")
                        curRow.Cells["Discount"].Value = "100";
                    else
                        curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
                }
                // An empty FractionBase on a fraction-earning row becomes "0", which later skips
                // the fraction calculation.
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

            // Discount is stored as a percentage, so 85 becomes a factor of 0.85.
            float discount = float.Parse(curRow.Cells["Discount"].Value.ToString()) / 100;

            // Amount must hold integer text, because int.Parse throws on anything else.
            int Amount = int.Parse(curRow.Cells["Amount"].Value.ToString());
            // Example: OutPrice 2.5, SellCount 10, Discount 80 and Amount 3 give 2.5 × 10 × 0.8 ×
            // 3 = 60.
            float sum = outPrice * sellCount * discount * Amount;

            curRow.Cells["SUM"].Value = sum;
            // Cost uses the purchase price without any discount, so InPrice 1.5 with the same
            // counts gives 45.
            curRow.Cells["Cost"].Value = inPrice * sellCount * Amount;

            // Fraction points are SUM divided by FractionBase, truncated toward zero. SUM 60 with
            // base 7 gives 8.57, which becomes 8. A base that rounds to 0.00 leaves the Fraction
            // cell as it was, while non-fraction rows get 0.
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
		//加一
		private void UpdateRow()
		{
			// Adds one to the selected Western-medicine row. It needs a selected row, because
			// SelectedRows[0] throws otherwise. SellCount is parsed as an integer here.
			string barCode = dgvSellList.SelectedRows[0].Cells["BarCode"].Value.ToString();
			float outPrice = float.Parse(dgvSellList.SelectedRows[0].Cells["OutPrice"].Value.ToString());
			int sellCount = int.Parse(dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString());
			int discount=Convert.ToInt32(dgvSellList.SelectedRows[0].Cells["Discount"].Value);

			// The new count goes to the count box, the cell and wholeSaleFCD in turn, and only
			// then does ComputeRow reprice the row from its cells.
			sellCount = sellCount + 1;
			nebSellCount.Text = sellCount.ToString();
			dgvSellList.SelectedRows[0].Cells["SellCount"].Value = sellCount;

			wholeSaleFCD.Update(barCode,outPrice,sellCount,discount);
			ComputeRow(dgvSellList.SelectedRows[0]);
		}
		private void UpdateRow(DataGridViewRow row)
		{
			// Pushes a row's current barcode, price, count and discount to wholeSaleFCD. It
			// neither increments nor recomputes the row.
			string barCode = row.Cells["BarCode"].Value.ToString();
			float outPrice = float.Parse(row.Cells["OutPrice"].Value.ToString());
			int sellCount = int.Parse(row.Cells["SellCount"].Value.ToString());
			int discount=Convert.ToInt32(row.Cells["Discount"].Value);
			wholeSaleFCD.Update(barCode,outPrice,sellCount,discount);
		}
		//中药 pos-105
		private void UpdateChsRow(DataGridViewRow row)
		{
			// The herbal version of this push is keyed by ChsMdcID. SellCount is a float here,
			// because herbal quantities can be fractional.
			float sellCount = float.Parse(row.Cells["SellCount"].Value.ToString());
			string mdcChsID = row.Cells["ChsMdcID"].Value.ToString();
			float outPrice = float.Parse(row.Cells["OutPrice"].Value.ToString());
			int discount = Convert.ToInt32(row.Cells["Discount"].Value);
			wholeSaleFCD.UpdateChs(mdcChsID,outPrice,sellCount,discount);
		}
		//加一
		private void UpdateChsRow()
		{
			// Adds one to the selected herbal row. The count box shows three decimals, so 2.5
			// becomes "3.500".
			float sellCount = float.Parse(dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString());
			sellCount = sellCount + 1;
			txtSellCount.Text = sellCount.ToString("0.000");
			// The new value is written to the cell before UpdateChsRow and ComputeChsRow read it.
			dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value = sellCount;

			string mdcChsID = dgvSellChsList.SelectedRows[0].Cells["ChsMdcID"].Value.ToString();
			float outPrice = float.Parse(dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value.ToString());
			int discount = Convert.ToInt32(dgvSellChsList.SelectedRows[0].Cells["Discount"].Value);
			wholeSaleFCD.UpdateChs(mdcChsID,outPrice,sellCount,discount);
			ComputeChsRow(dgvSellChsList.SelectedRows[0]);
		}
		#endregion
		#region 中药
		//显示信息
		private void AddChsRow(DataRow curRow)
		{
            // Checks expiry before anything is added. An empty EffectiveDate skips the check, and
            // an unparseable one makes DateTime.Parse throw. Answering No leaves the grid
            // unchanged.
            if (!curRow["EffectiveDate"].ToString().Equals(""))
            {
                if (DateTime.Parse(curRow["EffectiveDate"].ToString()) < DateTime.Now)
                {
                    //过期
                    if (MessageBox.Show(String.Format("药品[{0}]已经过期，有效期到[{1}]！\n确认后是否继续？", curRow["Name"].ToString(), curRow["EffectiveDate"].ToString()), "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
			// Raising RowCount appends one row at the old count. The ID cell then holds RowCount,
			// which is the row's 1-based position.
			int newRowIndex = dgvSellChsList.RowCount;
			dgvSellChsList.RowCount = dgvSellChsList.RowCount + 1;
			dgvSellChsList.Rows[newRowIndex].Cells["ID"].Value = dgvSellChsList.RowCount;
			dgvSellChsList.Rows[newRowIndex].Cells["ChsMdcID"].Value = curRow["ID"];
			dgvSellChsList.Rows[newRowIndex].Cells["Name"].Value = curRow["Name"];
			dgvSellChsList.Rows[newRowIndex].Cells["Standards"].Value = curRow["Standards"];
			dgvSellChsList.Rows[newRowIndex].Cells["Unit"].Value = curRow["Unit"];
			dgvSellChsList.Rows[newRowIndex].Cells["InPrice"].Value = curRow["InPrice"];
			dgvSellChsList.Rows[newRowIndex].Cells["OutPrice"].Value = curRow["OutPrice"];
			// Price keeps the stock OutPrice so that ComputeChsRow can reapply the prescription
			// multiplier from a fixed base.
			dgvSellChsList.Rows[newRowIndex].Cells["Price"].Value = curRow["OutPrice"];
			dgvSellChsList.Rows[newRowIndex].Cells["Count"].Value = curRow["Count"];
			// Count and dose amount come from the current txtSellCount and nudAmount entries
			// rather than from the stock row.
			dgvSellChsList.Rows[newRowIndex].Cells["SellCount"].Value = txtSellCount.Text;
			dgvSellChsList.Rows[newRowIndex].Cells["Amount"].Value = nudAmount.Value.ToString();
			dgvSellChsList.Rows[newRowIndex].Cells["ProductionArea"].Value = curRow["ProductionArea"];
			dgvSellChsList.Rows[newRowIndex].Cells["UnitCode"].Value = curRow["UnitCode"];
			dgvSellChsList.Rows[newRowIndex].Cells["IsDiscount"].Value = curRow["IsDiscount"];
			dgvSellChsList.Rows[newRowIndex].Cells["IsFraction"].Value = curRow["IsFraction"];
			dgvSellChsList.Rows[newRowIndex].Cells["FractionBase"].Value = curRow["FractionBase"];
			dgvSellChsList.Rows[newRowIndex].Cells["InStorageDate"].Value = curRow["InStorageDate"];
			dgvSellChsList.Rows[newRowIndex].Cells["PriceCode"].Value = curRow["PriceCode"];
			dgvSellChsList.Rows[newRowIndex].Cells["MdcQuality"].Value = QUALITY;
			dgvSellChsList.Rows[newRowIndex].Cells["BatchNumber"].Value = curRow["BatchNumber"];
			dgvSellChsList.Rows[newRowIndex].Cells["ProductionDate"].Value = curRow["ProductionDate"];
			dgvSellChsList.Rows[newRowIndex].Cells["EffectiveDate"].Value = curRow["EffectiveDate"];
			dgvSellChsList.Rows[newRowIndex].Cells["ProductionFactory"].Value = curRow["ProductionFactory"];
			dgvSellChsList.Rows[newRowIndex].Cells["Type"].Value = curRow["Type"];
			dgvSellChsList.Rows[newRowIndex].Cells["Location"].Value = curRow["Location"];
			// A stock discount that is empty or "0" is stored as 100, so the row is priced in
			// full.
			if(curRow["Discount"].ToString()=="" | curRow["Discount"].ToString()=="0")
				dgvSellChsList.Rows[newRowIndex].Cells["PeopleDiscount"].Value = "100";
			else
				dgvSellChsList.Rows[newRowIndex].Cells["PeopleDiscount"].Value = curRow["Discount"];
            // Reads the newly added row into the herbal page's area box.
            if (dgvSellChsList.Rows[newRowIndex].Cells["ProductionArea"].Value != null)
                txtProductionArea.Text = dgvSellChsList.Rows[newRowIndex].Cells["ProductionArea"].Value.ToString();
            //下拉列表初始化
            {
                // Fills the row's price combo with the Bind items for this medicine and preselects
                // the one whose code matches PriceCode. When nothing matches, the cell stays
                // empty.
                DataGridViewComboBoxCell combox = (dgvSellChsList.Rows[newRowIndex].Cells["PriceName"] as DataGridViewComboBoxCell);
                combox.Style.BackColor = Color.LightGreen;
                combox.Style.ForeColor = Color.Black;
                Facade.Bind[] temp = sellMedicineFCD.GetMdcChsPriceList(curRow["ID"].ToString());
                combox.ValueMember = "Tag";
                combox.DisplayMember = "Name";
                combox.Items.AddRange(temp);
                Facade.Bind findbind = Facade.Bind.Find(curRow["PriceCode"].ToString(), temp);
                if (findbind != null)
                {
                    combox.Value = findbind.Tag;
                }
            }
            {
                // The batch combo is filled the same way, and InStorageDate picks the preselected
                // entry.
                DataGridViewComboBoxCell combox = (dgvSellChsList.Rows[newRowIndex].Cells["BatchInfo"] as DataGridViewComboBoxCell);
                combox.Style.BackColor = Color.LightGreen;
                combox.Style.ForeColor = Color.Black;
                Facade.Bind[] temp = sellMedicineFCD.GetMdcChsBatchList(curRow["ID"].ToString());
                combox.ValueMember = "Tag";
                combox.DisplayMember = "Name";
                combox.Items.AddRange(temp);
                Facade.Bind findbind = Facade.Bind.Find(curRow["InStorageDate"].ToString(), temp);
                if (findbind != null)
                {
                    combox.Value = findbind.Tag;
                }
            }
            // The row is priced only after all its cells and combos are set, and then it becomes
            // the current cell.
            ComputeChsRow(dgvSellChsList.Rows[newRowIndex]);
            dgvSellChsList.CurrentCell = dgvSellChsList.Rows[newRowIndex].Cells["ID"];
		}
		#endregion
		#region 杂类
		private void MdcChsMemberPayCash()
		{
			//会员卡中药消费 pos-16
			PayCash payCash = new PayCash(Convert.ToString(Math.Abs(float.Parse(nebCurPay.Text))),false);
			// On OK, the sale is saved in a fixed order: consumption record and stock deduction,
			// pay way, member consumption, then the card balance and points. Cancel saves nothing.
			if (payCash.ShowDialog() == DialogResult.OK)
			{
				#region 保存消费记录到[MdcChsConsumption],修改库存到[PharmTotal]
				// Each save is keyed by the consumption ID in lblChsConsumptionID, which must be
				// set before checkout.
				this.SaveChsConsumption(lblChsConsumptionID.Text);
				sellMedicineFCD.SellChsOut(dgvSellChsList,lblChsConsumptionID.Text);
				#endregion
				#region 保存消费方式[PayWayConsume]
				sellMedicineFCD.SaveConsmPayWay(lblChsConsumptionID.Text,float.Parse(nebCurPay.Text),cboChsPayWay.Tag as string);
				#endregion
				#region 消费记录到[MemberConsumption]
				sellMedicineFCD.InsertMemberConsumption(ToMemberConsumption(lblChsConsumptionID.Text));
				#endregion
				#region 结算[MemberCard]
				float cash = float.Parse(nebCash.Text);
				// The card update takes the cash paid in nebCash and the total points in
				// nebAllFraction.
				sellMedicineFCD.UpdateMemberCard(txtUserID.Text,txtIdentity.Text,cash,float.Parse(nebAllFraction.Text));
				#endregion
				if (Settings.Default.CashBoxEnable == false)
				{
					// 打开钱箱
					posPrinter.OpenCashBox(Settings.Default.CashBoxType, Settings.Default.CashBoxPort);
				}
				if(Settings.Default.PayedPrint == true)
				{
				// Printing runs before ClearChs so it still sees the filled grid and totals.
				btnPrint_Click(null,null);
				}
				// The paid amount is accumulated under the pay-way text. ClearChs runs last,
				// because every earlier step reads the grid and labels.
				AddMdcChsDictionaryValue(cboChsPayWay.Text,Convert.ToDecimal(payCash.Pay));
				ClearChs();
			}
		}
		#endregion
		#endregion

		#region 事件方法部份
		
		private void SellMedicine_Load(object sender, System.EventArgs e)
		{
			// Runs the tab handler once with null arguments to set up the initial tab, then sorts
			// both grids' columns.
			tabSellMdc_SelectedIndexChanged(null,null);
			ColumnSort();
			ColumnChsSort();
		}

		#region 西药
		//选择行 
		private void dgvSellList_SelectionChanged(object sender, System.EventArgs e)
		{
			try
			{
				// With no row selected, the count, pay-way and seller inputs are disabled and the
				// details are left as they were.
				if(dgvSellList.SelectedRows.Count <= 0)
				{
					nebSellCount.Enabled = false;
					cboPayWay.Enabled = false;
					cboSeller.Enabled = false;
					return;
				}
                // The FaxdSender setting locks the seller choice even when a row is selected.
                if (Settings.Default.FaxdSender)
                {
                    cboSeller.Enabled = false;
                }
                else
                {
                    cboSeller.Enabled = true;
                }
				nebSellCount.Enabled = true;
				cboPayWay.Enabled = true;
                // Each detail box is copied only from a non-null cell, so an empty cell leaves the
                // previous text showing.
                if (dgvSellList.SelectedRows[0].Cells["Count"].Value != null)
                    nebCount.Text = dgvSellList.SelectedRows[0].Cells["Count"].Value.ToString();
                if (dgvSellList.SelectedRows[0].Cells["SellCount"].Value != null)
                    nebSellCount.Text = dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString();
                if (dgvSellList.SelectedRows[0].Cells["ProductionFactory"].Value != null)
                    txtProductionFactory.Text = dgvSellList.SelectedRows[0].Cells["ProductionFactory"].Value.ToString();
                if (dgvSellList.SelectedRows[0].Cells["LicenseTitle"].Value != null)
                    txtLicenseTitle.Text = dgvSellList.SelectedRows[0].Cells["LicenseTitle"].Value.ToString();
                if (dgvSellList.SelectedRows[0].Cells["Unit"].Value != null)
                    lblUnit.Text = dgvSellList.SelectedRows[0].Cells["Unit"].Value.ToString();
                if (dgvSellList.SelectedRows[0].Cells["Standards"].Value != null)
                    txtStandards.Text = dgvSellList.SelectedRows[0].Cells["Standards"].Value.ToString();
                if (dgvSellList.SelectedRows[0].Cells["OutPrice"].Value != null)
                    nebPrice.Text = dgvSellList.SelectedRows[0].Cells["OutPrice"].Value.ToString();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		//条码扫描
		private void txtBarCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Return)
				{
					// When a code is not found, the box is cleared without recomputing. When it is
					// found, totals are rebuilt and the barcode box becomes the focus target for
					// after the count is entered.
					if (!FindBarCode(txtBarCode.Text))
					{
						txtBarCode.Text = "";
						return;
					}
					ReCompute();
					ctrlFouc = txtBarCode;
					ScanSound();
					txtBarCode.Text = "";

				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		//回车
		private void nebSellCount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Any key clears the error marks. Enter sends focus back to ctrlFouc, which the scan
			// and lookup handlers set.
			error.Clear();
			if(e.KeyCode == Keys.Return)
			{
				ctrlFouc.Focus();
			}
		}
		//删除
		private void dgvSellList_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			// Under Mono a grid being disposed drops its columns and then its rows: nothing to show.
			if (dgvSellList.ColumnCount == 0) return;
			// Clears the Western detail boxes and rebuilds totals after a row is removed.
			nebCount.Text = "";
			txtProductionFactory.Text = "";
			txtLicenseTitle.Text = "";
			nebPrice.Text = "";
			txtStandards.Text = "";
			ReCompute();
		}

		#endregion
		#region 会员
		//支付方式
		#region payway
		private void cboPayWay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboPayWay.SelectedItem != null)
			{
				// Stores the chosen Bind code in Tag for later saving, and mirrors the choice's
				// text onto the herbal pay-way combo.
				Bind bind = cboPayWay.SelectedItem as Bind;
				cboPayWay.Tag = bind.Code as string;

				cboChsPayWay.Text = cboPayWay.Text;
				ReCompute();
			}
		}
		#endregion payway
		//账号切换
		#region 会员账号选择
		//控制
		private void rdbID_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the checked lookup mode's box is enabled. Leaving a mode clears and disables
			// its box.
			if(rdbID.Checked == true)
			{
				txtID.Enabled = true;
				txtID.Focus();
			}
			else
			{
				txtID.Text = "";
				txtID.Enabled = false;
			}
		}
		//控制
		private void rdbIdentityCard_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdbIdentityCard.Checked == true)
			{
				txtIdentityCard.Enabled = true;
				txtIdentityCard.Focus();
			}
			else
			{
				txtIdentityCard.Enabled = false;
				txtIdentityCard.Text = "";
			}
		}
		//会员检索
		private void txtIdentityCard_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// The arrow keys cycle the lookup mode: Up goes to member number and Down goes to
				// phone.
				if(e.KeyCode == Keys.Up)
				{
					rdbID.Checked = true;
				}

				if(e.KeyCode == Keys.Down)
				{
					rdoPhone.Checked = true;
				}

				if(e.KeyCode == Keys.Return)
				{
					// The current member is cleared before searching, so a failed lookup leaves no
					// member loaded.
					ClearMember();
					DataTable table = sellMedicineFCD.GetMemberCardByIdentity(txtIdentityCard.Text);

					if(table.Rows.Count > 0)
					{
						ShowMember(table);
					}
					else
					{
						MessageBox.Show("未找到该会员！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void txtID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// From the member number box, Down switches to identity card and Up switches to
				// phone.
				if(e.KeyCode == Keys.Down)
				{
					rdbIdentityCard.Checked = true;
				}

				if(e.KeyCode == Keys.Up)
				{
					rdoPhone.Checked = true;
				}

				if(e.KeyCode == Keys.Return)
				{
					ClearMember();
					// A blank number stops after the member is cleared and runs no query.
					if(txtID.Text.Trim() == "")
						return;
					DataTable table = sellMedicineFCD.GetMemberCardByID(txtID.Text);

					if(table.Rows.Count > 0)
					{
						ShowMember(table);
					}
					else
					{
						MessageBox.Show("未找到该会员！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion
		#endregion

		#region 中药
		#region 药品查询/条码扫描(会员)
		//点击加入
		private void cboChsCode_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Adds the clicked item by its code. The combo is then shrunk and emptied whether
				// or not the item was found.
				Bind item = cboChsCode.SelectedItem as Bind;
				if(item != null)
				{
					if (FindBarCode(item.Code))
					{
						//保存子项
						ReCompute();
						EnterSound();
						nebSellCount.Focus();
					}
					cboChsCode.Height = 20;
					cboChsCode.Text = "";
					cboChsCode.SelectedItem = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion
		#region 药品查询
		//选择一行触发 更新子表
        private void cboChsCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Bind item = cboChsCode.SelectedItem as Bind;
                if (item != null)
                {
                    // While the list is dropped down, moving the selection only refreshes the
                    // details and adds nothing. Once it closes, the selected item is added, and on
                    // failure focus goes back to ctrlFouc.
                    if (!cboChsCode.DroppedDown)
                    {
                        if (FindBarCode(item.Code))
                        {
                            //保存子项
                            ReCompute();
                            EnterSound();
                            ctrlFouc = txtMdcChsCode;
                            nebSellCount.Focus();
                        }
                        else
                        {
                            ctrlFouc.Focus();
                        }
                        cboChsCode.Height = 20;
                        // The list is reset to the single ITEM_DEFAULT entry. The item was already
                        // captured, so its code stays usable below.
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                        cboChsCode.Text = "";
                        txtMdcChsCode.Text = "";
                    }
					// Fills the detail boxes from the first stock row found for the code. No match
					// leaves them as they were.
					DataTable t=sellMedicineFCD.GetSellMdcRoom(item.Code);
					if(t.Rows.Count>0)
					{
						txtProductionFactory.Text = t.Rows[0]["ProductionFactory"].ToString();
						txtStandards.Text = t.Rows[0]["Standards"].ToString();
						txtLicenseTitle.Text = t.Rows[0]["LicenseTitle"].ToString();
						nebCount.Text = t.Rows[0]["Count"].ToString();
						lblUnit.Text = t.Rows[0]["Unit"].ToString();
						nebPrice.Text = t.Rows[0]["OutPrice"].ToString();
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		//回车或扫码
		private void cboChsCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Enter with a selected item adds it and resets the combo. With no selection, the
				// text is cleared and focus moves to the code box.
				if(e.KeyCode == Keys.Return)
				{
					Bind item = cboChsCode.SelectedItem as Bind;
					if(item != null)
					{
						if (FindBarCode(item.Code))
						{
							//保存子项
							ReCompute();
							EnterSound();
							ctrlFouc = txtMdcChsCode;
							nebSellCount.Focus();
						}
						cboChsCode.Height = 20;
						cboChsCode.Items.Clear();
						cboChsCode.Items.Add(ITEM_DEFAULT);
						cboChsCode.Text = "";
						txtMdcChsCode.Text = "";
						return ;
					}
					cboChsCode.Text = "";
					txtMdcChsCode.Focus();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion
		//删除 pos-3
		private void dgvSellChsList_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			// A grid with no columns is skipped. Otherwise the herbal detail boxes are cleared and
			// the herbal totals rebuilt.
			if (dgvSellChsList.ColumnCount == 0) return;
			txtProductionArea.Text = "";
			txtChsStandards.Text = "";
			txtCount.Text= "";
			nebChsOutPrice.Text = "";
			ReChsCompute();
		}

		private void txtChsCode_Click(object sender, EventArgs e)
		{
			try
			{
				// Adds the picked herbal item by its ID through FindChsMdcID. On success, focus
				// moves to the count box. The combo is reset in every case.
				Bind item = txtChsCode.SelectedItem as Bind;
				if( item != null )
				{
					if( FindChsMdcID(item.Code))
					{
						//保存子项
						ReChsCompute();
						EnterSound();
						txtSellCount.Focus();
					}
					txtChsCode.Height = 20;
					txtChsCode.Text = "";
					txtChsCode.SelectedItem = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion		
		#endregion		
	}
}
