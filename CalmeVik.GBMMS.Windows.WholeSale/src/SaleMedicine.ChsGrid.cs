/*
 * Sets up and keeps current the Chinese-medicine sale grid dgvSellChsList on the SaleMedicine
 * form. InitChsGrid builds every column and binds each one by name to a field of the row source.
 * ColumnChsSort then orders, sizes and hides those columns. The column Names are the keys that all
 * the other methods here index by, so InitChsGrid has to run before ColumnChsSort or ReChsCompute
 * touch the grid. FindChsMdcID hands a stock lookup to CanSellChs. ReChsCompute renumbers and
 * recomputes every row, writes the totals into the form's number boxes, and for members also works
 * out the payment, balance and points.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.WholeSale;
namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SaleMedicine : Form
    {
       #region 中药处方部分

        /// <summary>
        /// 销售中药列表设置
        /// </summary>
        public void InitChsGrid()
        {
            // Clearing first lets this method run more than once without adding the same columns
            // twice. Each column's Name is the key that ColumnChsSort and ReChsCompute use, and
            // DataPropertyName ties the column to the bound table's field of that name.
            // Rows first: Mono's grid keeps them when its columns are cleared (a handover with lines).
            this.dgvSellChsList.Rows.Clear();
            this.dgvSellChsList.Columns.Clear();
            // Type is the only column hidden at creation rather than in ColumnChsSort. It sets no
            // ReadOnly, so it stays editable, but users never see it.
            DataGridViewTextBoxColumn t0 = new DataGridViewTextBoxColumn();
            t0.HeaderText = "分类";
            t0.DataPropertyName = "Type";
            t0.Name = "Type";
            t0.Visible = false;
            t0.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t0);
            DataGridViewTextBoxColumn t1 = new DataGridViewTextBoxColumn();
            t1.HeaderText = "序号";
            t1.DataPropertyName = "ID";
            t1.Name = "ID";
            // ID is read-only to the user only. ReChsCompute still writes each row's position into
            // it from code, so any value typed or bound here would be overwritten there.
            t1.ReadOnly = true;
            t1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t1);
            DataGridViewTextBoxColumn t2 = new DataGridViewTextBoxColumn();
            t2.HeaderText = "中药ID";
            t2.DataPropertyName = "ChsMdcID";
            t2.Name = "ChsMdcID";
            t2.ReadOnly = true;
            t2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t2);
            DataGridViewTextBoxColumn t3 = new DataGridViewTextBoxColumn();
            t3.HeaderText = "中药名称";
            t3.DataPropertyName = "Name";
            t3.Name = "Name";
            t3.ReadOnly = true;
            t3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t3);
            DataGridViewTextBoxColumn t4 = new DataGridViewTextBoxColumn();
            t4.HeaderText = "产地";
            t4.DataPropertyName = "ProductionArea";
            t4.Name = "ProductionArea";
            t4.ReadOnly = true;
            t4.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t4);
            DataGridViewTextBoxColumn t5 = new DataGridViewTextBoxColumn();
            t5.HeaderText = "规格";
            t5.DataPropertyName = "Standards";
            t5.Name = "Standards";
            t5.ReadOnly = true;
            t5.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t5);
            DataGridViewTextBoxColumn t6 = new DataGridViewTextBoxColumn();
            t6.HeaderText = "单位";
            t6.DataPropertyName = "Unit";
            t6.Name = "Unit";
            t6.ReadOnly = true;
            t6.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t6);
            // BatchInfo and PriceName are the only columns that set ReadOnly to false and get the
            // light-green background. Every other visible column is read-only, so these two
            // drop-downs are the only in-grid edits a user can make.
            DataGridViewComboBoxColumn t7 = new DataGridViewComboBoxColumn();
            t7.HeaderText = "批号";
            t7.DataPropertyName = "BatchInfo";
            t7.Name = "BatchInfo";
            t7.ReadOnly = false;
            t7.DefaultCellStyle.BackColor = Color.LightGreen;
            t7.DropDownWidth = 415;
            t7.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t7);
            DataGridViewTextBoxColumn t8 = new DataGridViewTextBoxColumn();
            t8.HeaderText = "价格代码";
            t8.DataPropertyName = "PriceCode";
            t8.Name = "PriceCode";
            t8.ReadOnly = true;
            t8.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t8);
            DataGridViewComboBoxColumn t9 = new DataGridViewComboBoxColumn();
            t9.HeaderText = "价格类型";
            t9.DataPropertyName = "PriceName";
            t9.Name = "PriceName";
            t9.ReadOnly = false;
            t9.SortMode = DataGridViewColumnSortMode.NotSortable;
            t9.DefaultCellStyle.BackColor = Color.LightGreen;
            t9.DropDownWidth = 200;
            dgvSellChsList.Columns.Add(t9);
            DataGridViewTextBoxColumn t9_5 = new DataGridViewTextBoxColumn();
            t9_5.HeaderText = "单位代码";
            t9_5.DataPropertyName = "UnitCode";
            t9_5.Name = "UnitCode";
            t9_5.ReadOnly = true;
            t9_5.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t9_5);
            // DecimalLength differs by column. InPrice, OutPrice, Price, SUM and Cost use 4. Count
            // and SellCount use 3. Discount and PeopleDiscount use 2. Amount, FractionBase and
            // Fraction use 0. Keep the same value if one of these columns is swapped for another
            // type.
            NumEditDataGridViewColumn t10 = new NumEditDataGridViewColumn();
            t10.HeaderText = "进价";
            t10.DataPropertyName = "InPrice";
            t10.Name = "InPrice";
            t10.DecimalLength = 4;
            t10.ReadOnly = true;
            t10.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t10);
            NumEditDataGridViewColumn t11 = new NumEditDataGridViewColumn();
            t11.HeaderText = "单价";
            t11.DataPropertyName = "OutPrice";
            t11.Name = "OutPrice";
            t11.ReadOnly = true;
            t11.SortMode = DataGridViewColumnSortMode.NotSortable;
            t11.DecimalLength = 4;
            dgvSellChsList.Columns.Add(t11);
            DataGridViewTextBoxColumn t12 = new DataGridViewTextBoxColumn();
            t12.HeaderText = "质量";
            t12.DataPropertyName = "MdcQuality";
            t12.Name = "MdcQuality";
            t12.ReadOnly = true;
            t12.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t12);
            NumEditDataGridViewColumn t13 = new NumEditDataGridViewColumn();
            t13.HeaderText = "原单价";
            t13.DataPropertyName = "Price";
            t13.Name = "Price";
            t13.SortMode = DataGridViewColumnSortMode.NotSortable;
            t13.DecimalLength = 4;
            t13.ReadOnly = true;
            dgvSellChsList.Columns.Add(t13);
            NumEditDataGridViewColumn t14 = new NumEditDataGridViewColumn();
            t14.HeaderText = "当前库存";
            t14.DataPropertyName = "Count";
            t14.Name = "Count";
            t14.DecimalLength = 3;
            t14.ReadOnly = true;
            t14.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t14);
            NumEditDataGridViewColumn t15 = new NumEditDataGridViewColumn();
            t15.HeaderText = "数量";
            t15.DataPropertyName = "SellCount";
            t15.Name = "SellCount";
            t15.DecimalLength = 3;
            t15.ReadOnly = true;
            t15.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t15);
            NumEditDataGridViewColumn t16 = new NumEditDataGridViewColumn();
            t16.HeaderText = "剂量";
            t16.DataPropertyName = "Amount";
            t16.Name = "Amount";
            t16.DecimalLength = 0;
            t16.ReadOnly = true;
            t16.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t16);
            NumEditDataGridViewColumn t17 = new NumEditDataGridViewColumn();
            t17.HeaderText = "折扣";
            t17.DataPropertyName = "Discount";
            t17.Name = "Discount";
            t17.DecimalLength = 2;
            t17.ReadOnly = true;
            t17.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t17);
            NumEditDataGridViewColumn t17b = new NumEditDataGridViewColumn();
            t17b.HeaderText = "大众折扣";
            t17b.DataPropertyName = "PeopleDiscount";
            t17b.Name = "PeopleDiscount";
            t17b.DecimalLength = 2;
            t17b.ReadOnly = true;
            t17b.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t17b);
            // FractionBase and Fraction start hidden in ColumnChsSort. ReChsCompute shows them
            // again whenever IsMember is true and hides them otherwise.
            NumEditDataGridViewColumn t18 = new NumEditDataGridViewColumn();
            t18.HeaderText = "积分基数";
            t18.DataPropertyName = "FractionBase";
            t18.Name = "FractionBase";
            t18.DecimalLength = 0;
            t18.ReadOnly = true;
            t18.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t18);
            NumEditDataGridViewColumn t19 = new NumEditDataGridViewColumn();
            t19.HeaderText = "积分";
            t19.DataPropertyName = "Fraction";
            t19.Name = "Fraction";
            t19.DecimalLength = 0;
            t19.ReadOnly = true;
            t19.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t19);
            NumEditDataGridViewColumn t20 = new NumEditDataGridViewColumn();
            t20.HeaderText = "金额";
            t20.DataPropertyName = "SUM";
            t20.Name = "SUM";
            t20.DecimalLength = 4;
            t20.ReadOnly = true;
            t20.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t20);
            NumEditDataGridViewColumn t21 = new NumEditDataGridViewColumn();
            t21.HeaderText = "成本";
            t21.DataPropertyName = "Cost";
            t21.Name = "Cost";
            t21.DecimalLength = 4;
            t21.ReadOnly = true;
            t21.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t21);
            DataGridViewTextBoxColumn t21b = new DataGridViewTextBoxColumn();
            t21b.HeaderText = "是否积分";
            t21b.DataPropertyName = "IsFraction";
            t21b.Name = "IsFraction";
            t21b.ReadOnly = true;
            t21b.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t21b);
            DataGridViewTextBoxColumn t21c = new DataGridViewTextBoxColumn();
            t21c.HeaderText = "会员折扣";
            t21c.DataPropertyName = "IsDiscount";
            t21c.Name = "IsDiscount";
            t21c.ReadOnly = true;
            t21c.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t21c);
            DataGridViewTextBoxColumn t22 = new DataGridViewTextBoxColumn();
            t22.HeaderText = "入库时间";
            t22.DataPropertyName = "InStorageDate";
            t22.Name = "InStorageDate";
            t22.ReadOnly = true;
            t22.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t22);
            DataGridViewTextBoxColumn t23 = new DataGridViewTextBoxColumn();
            t23.HeaderText = "货位";
            t23.DataPropertyName = "Location";
            t23.Name = "Location";
            t23.ReadOnly = true;
            t23.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t23);
            DataGridViewTextBoxColumn t24 = new DataGridViewTextBoxColumn();
            t24.HeaderText = "批次";
            t24.DataPropertyName = "BatchNumber";
            t24.Name = "BatchNumber";
            t24.ReadOnly = true;
            t24.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t24);
            DataGridViewTextBoxColumn t25 = new DataGridViewTextBoxColumn();
            t25.HeaderText = "有效期";
            t25.DataPropertyName = "EffectiveDate";
            t25.Name = "EffectiveDate";
            t25.ReadOnly = true;
            t25.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t25);
            DataGridViewTextBoxColumn t26 = new DataGridViewTextBoxColumn();
            t26.HeaderText = "生产日期";
            t26.DataPropertyName = "ProductionDate";
            t26.Name = "ProductionDate";
            t26.ReadOnly = true;
            t26.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t26);
            DataGridViewTextBoxColumn t27 = new DataGridViewTextBoxColumn();
            t27.HeaderText = "生产厂商";
            t27.DataPropertyName = "ProductionFactory";
            t27.Name = "ProductionFactory";
            t27.ReadOnly = true;
            t27.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(t27);
            // This call must come after the last Add, because ColumnChsSort looks up columns by
            // Name. The string indexer returns null for an unknown name, and setting a property on
            // that null throws NullReferenceException. Any column renamed above must be renamed
            // there too.
            ColumnChsSort();
        }

        /// <summary>
        /// Sets the display order, widths and visibility of the columns InitChsGrid created. It can
        /// also be called again on its own to restore that layout, including the PriceName
        /// permission check.
        /// </summary>
        private void ColumnChsSort()
        {
            // The indexes are assigned in ascending order, 0 through 22. Moving a column to index
            // k only shifts the columns at or after k, so the earlier placements stay put. The
            // nine columns never listed (Type, PriceCode, MdcQuality, Price, InStorageDate,
            // BatchNumber, EffectiveDate, ProductionDate, ProductionFactory) end up after index
            // 22, in the order they were added.
            this.dgvSellChsList.Columns["ID"].DisplayIndex = 0;
            this.dgvSellChsList.Columns["Name"].DisplayIndex = 1;
            this.dgvSellChsList.Columns["ChsMdcID"].DisplayIndex = 2;
            this.dgvSellChsList.Columns["Location"].DisplayIndex = 3;
            this.dgvSellChsList.Columns["Standards"].DisplayIndex = 4;
            this.dgvSellChsList.Columns["InPrice"].DisplayIndex = 5;
            this.dgvSellChsList.Columns["BatchInfo"].DisplayIndex = 6;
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
            this.dgvSellChsList.Columns["MdcQuality"].Width = 40;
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
            this.dgvSellChsList.Columns["BatchNumber"].Visible = false;
            this.dgvSellChsList.Columns["EffectiveDate"].Visible = false;
            this.dgvSellChsList.Columns["ProductionDate"].Visible = false;
            this.dgvSellChsList.Columns["ProductionFactory"].Visible = false;
            this.dgvSellChsList.Columns["PeopleDiscount"].Visible = false;
            this.dgvSellChsList.Columns["FractionBase"].Visible = false;
            this.dgvSellChsList.Columns["Fraction"].Visible = false;
            this.dgvSellChsList.Columns["IsFraction"].Visible = false;
            this.dgvSellChsList.Columns["IsDiscount"].Visible = false;
            this.dgvSellChsList.Columns["MdcQuality"].Visible = false;
            // Without the EditPrice permission, the price-type drop-down is hidden and BatchInfo
            // is the only editable column on screen. This is re-applied every time ColumnChsSort
            // runs, so a permission change needs the grid to be set up again before it shows.
            this.dgvSellChsList.Columns["PriceName"].Visible = mdcChsSellPermission.EditPrice;
        }


        /// <summary>
        /// 按拼音首字母匹配
        /// </summary>
        /// <param name="chsMdcID">拼音头字母</param>
        /// <returns>是否找到该药品</returns>
        private bool FindChsMdcID(string chsMdcID)
        {
            // The same code is passed both to the stock lookup and to CanSellChs. The returned
            // bool comes wholly from CanSellChs, given whatever GetSellMdcChsRoom found for that
            // code.
            return CanSellChs(sellMedicineFCD.GetSellMdcChsRoom(chsMdcID), chsMdcID);
        }

        /// <summary>
        /// Brings the whole grid and the totals boxes up to date after any row is added, removed or
        /// changed. It renumbers the rows and recomputes each one first, so the sums below read
        /// fresh cell values.
        /// </summary>
        private void ReChsCompute()
        {
            foreach (DataGridViewRow curRow in this.dgvSellChsList.Rows)
            {
                // Row numbers are 1-based positions in the collection, so three rows get 1, 2 and
                // 3. Deleting the middle row and calling this again turns the old 3 into 2.
                int i = this.dgvSellChsList.Rows.IndexOf(curRow) + 1;
                curRow.Cells["ID"].Value = i;
                // ComputeChsRow runs for every row before GetSum, GetCost and GetFraction are
                // called. If a row were skipped, the totals would use that row's stale SUM or
                // Cost.
                ComputeChsRow(curRow);
            }

            // The sum is cast to decimal and rounded to two places. Math.Round on a decimal rounds
            // midpoints to even by default, so a sum of 12.345 shows as 12.34 and one of 12.355
            // shows as 12.36. The "0.00" format then pads, so 5 shows as 5.00.
            this.nebChsAllSum.Text = Math.Round((decimal)CommonFCD.GetSum(this.dgvSellChsList), 2).ToString("0.00");
            // Unlike the sum, the cost gets no rounding or fixed format, so it shows as many
            // digits as ToString produces.
            this.nebChsCost.Text = CommonFCD.GetCost(this.dgvSellChsList).ToString();
            if (this.IsMember)
            {
                // The payment is read back from the total text just written, so it always equals
                // nebChsAllSum. For example, a total of 12.34 makes nebCurPay 12.34.
                this.nebCurPay.Text = float.Parse(this.nebChsAllSum.Text).ToString("0.00");
                this.nebCurFraction.Text = float.Parse(CommonFCD.GetFraction(this.dgvSellChsList).ToString()).ToString("0.00");
                // The balance is nebCash minus the payment, computed in float. Cash of 100 and a
                // payment of 12.34 leave about 87.66, written with Convert.ToString and no fixed
                // format. float.Parse throws FormatException if nebCash or nebCurPay holds text
                // that isn't a number.
                this.nebAllCash.Text = System.Convert.ToString(float.Parse(this.nebCash.Text) - float.Parse(this.nebCurPay.Text));
                // The new points balance adds this sale's points, formatted to two places above,
                // to the points already in nebFraction.
                this.nebAllFraction.Text = System.Convert.ToString(float.Parse(this.nebFraction.Text) + float.Parse(this.nebCurFraction.Text));
                // This branch and the else branch both set the two point columns on every call.
                // That keeps their visibility in step with IsMember, overriding the hidden state
                // that ColumnChsSort gave them.
                this.dgvSellChsList.Columns[("Fraction")].Visible = true;
                this.dgvSellChsList.Columns[("FractionBase")].Visible = true;
            }
            else
            {
                this.dgvSellChsList.Columns[("Fraction")].Visible = false;
                this.dgvSellChsList.Columns[("FractionBase")].Visible = false;
            }
            // The selection handler is run directly so whatever it shows reflects the recomputed
            // rows. Because it is called with null for both sender and e, that handler must not
            // use either argument.
            this.dgvSellChsList_SelectionChanged(null, null);
        }
        #endregion

    }
}
