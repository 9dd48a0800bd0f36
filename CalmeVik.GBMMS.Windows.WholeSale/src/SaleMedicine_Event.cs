/*
 * Keeps a sales line consistent when the cashier picks a pricing method or a stock batch in either
 * sales grid: dgvSellList, or the second grid dgvSellChsList. Each handler reads the chosen object
 * from the row's combo cell and copies its values into that row's price and batch cells. It then
 * runs three steps in fixed order: refresh the row's parameters, recompute the row amount, then
 * recompute the grand total. Any exception is shown in an error box instead of being propagated to
 * the grid.
 */
using System;
using System.Data;
using System.Drawing.Text;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;


namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SaleMedicine
    {
        public delegate void ChangeUserHandler();
        private delegate void GetUserPaySum();

        /// <summary>
        /// 售药列表--单元改变后
        /// </summary>
        private void dgvSellList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Lines being loaded again keep the price they were held at (LoadOutMdcStorage).
            if (this.reloading) return;
            // The try covers every cell lookup and all three recalculation calls, so a failure
            // part way through still ends in a message box.
            try
            {
                // The column is matched by name, not index, so reordering columns does not break
                // this. A column has one name, so at most one of the two branches runs per event.
                if (this.dgvSellList.Columns[e.ColumnIndex].Name == "PriceName")//选择定价方式
                {
                    if (e.RowIndex < 0)
                        return;
                    DataGridViewComboBoxCell cbo = this.dgvSellList.Rows[e.RowIndex].Cells["PriceName"] as DataGridViewComboBoxCell;
                    // The combo cell stands for the MdcPrice object itself. If it holds
                    // anything else, `as` gives null and the row is left untouched. The cast to
                    // object makes the null test a plain reference check, bypassing any ==
                    // overload on MdcPrice.
                    MdcPrice price = POS.SellMedicine.ComboValue(cbo) as MdcPrice;
                    if (price == null) return;

                    // The new code and price are written into the row before the recalculation
                    // calls, which are handed the same row. The grand total comes last because it
                    // follows the row amount.
                    this.dgvSellList.Rows[e.RowIndex].Cells["PriceCode"].Value = price.PriceCode;
                    this.dgvSellList.Rows[e.RowIndex].Cells["OutPrice"].Value = price.PriceValue;
                    this.UpdateRow(this.dgvSellList.Rows[e.RowIndex]);//更新参数信息
                    this.ComputeRow(this.dgvSellList.Rows[e.RowIndex]);//计算金额
                    ReCompute();//总计
                }
                if (this.dgvSellList.Columns[e.ColumnIndex].Name == "BatchInfo")//选择批次
                {
                    if (e.RowIndex < 0)
                        return;
                    DataGridViewComboBoxCell cbo = this.dgvSellList.Rows[e.RowIndex].Cells["BatchInfo"] as DataGridViewComboBoxCell;
                    // Here the combo's Value is a DataRow of batch data. Unlike the price branch,
                    // every field is stored as its ToString text.
                    DataRow batch = POS.SellMedicine.ComboValue(cbo) as DataRow;
                    if (batch == null)
                        return;

                    // Choosing a batch overwrites PriceCode and OutPrice too, so it replaces any
                    // price set earlier from PriceName. The reverse also holds.
                    this.dgvSellList.Rows[e.RowIndex].Cells["PriceCode"].Value = batch["PriceCode"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["OutPrice"].Value = batch["OutPrice"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["BatchNumber"].Value = batch["BatchNumber"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["EffectiveDate"].Value = batch["EffectiveDate"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["InPrice"].Value = batch["InPrice"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["InStorageDate"].Value = batch["InStorageDate"].ToString();
                    this.UpdateRow(this.dgvSellList.Rows[e.RowIndex]);//更新参数信息
                    this.ComputeRow(this.dgvSellList.Rows[e.RowIndex]);//计算金额
                    ReCompute();//总计
                }
            }
            catch (Exception ex)
            {
                // The edited cell keeps its new value even when a later step threw, so the row and
                // totals can disagree until the next change.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 售中药列表--单元改变后
        /// </summary>
        private void dgvSellChsList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.reloading) return;
            try
            {
                // Mirrors the first grid's handler, but uses the Chs variants of the update, row
                // and total routines.
                if (this.dgvSellChsList.Columns[e.ColumnIndex].Name == "PriceName")//选择定价方式
                {
                    if (e.RowIndex < 0)
                        return;
                    DataGridViewComboBoxCell cbo = this.dgvSellChsList.Rows[e.RowIndex].Cells["PriceName"] as DataGridViewComboBoxCell;
                    MdcPrice price = POS.SellMedicine.ComboValue(cbo) as MdcPrice;
                    if (price == null) return;

                    this.dgvSellChsList.Rows[e.RowIndex].Cells["PriceCode"].Value = price.PriceCode;
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["OutPrice"].Value = price.PriceValue;
                    // This grid also carries a Price cell. Choosing a pricing method sets it to
                    // the same value as OutPrice.
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["Price"].Value = price.PriceValue;
                    this.UpdateChsRow(this.dgvSellChsList.Rows[e.RowIndex]);//更新参数信息
                    this.ComputeChsRow(this.dgvSellChsList.Rows[e.RowIndex]);//计算金额
                    ReChsCompute();//总计
                }
                if (this.dgvSellChsList.Columns[e.ColumnIndex].Name == "BatchInfo")//选择批次
                {
                    if (e.RowIndex < 0)
                        return;
                    DataGridViewComboBoxCell cbo = this.dgvSellChsList.Rows[e.RowIndex].Cells["BatchInfo"] as DataGridViewComboBoxCell;
                    DataRow batch = POS.SellMedicine.ComboValue(cbo) as DataRow;
                    if (batch == null)
                        return;

                    // The batch branch sets OutPrice but not Price, so Price keeps whatever it
                    // held before.
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["PriceCode"].Value = batch["PriceCode"].ToString();
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["OutPrice"].Value = batch["OutPrice"].ToString();
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["BatchNumber"].Value = batch["BatchNumber"].ToString();
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["EffectiveDate"].Value = batch["EffectiveDate"].ToString();
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["InPrice"].Value = batch["InPrice"].ToString();
                    this.dgvSellChsList.Rows[e.RowIndex].Cells["InStorageDate"].Value = batch["InStorageDate"].ToString();
                    this.UpdateChsRow(this.dgvSellChsList.Rows[e.RowIndex]);//更新参数信息
                    this.ComputeChsRow(this.dgvSellChsList.Rows[e.RowIndex]);//计算金额
                    ReChsCompute();//总计
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
