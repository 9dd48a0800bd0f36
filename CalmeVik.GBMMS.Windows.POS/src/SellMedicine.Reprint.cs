/*
 * Reprints a stored sale's receipt from its consumption ID and also holds two helpers for the
 * selling form: a sell-limit check and form start-up. PrintTicket fills a PrintBase.Ticket with
 * shop and login settings, then takes one of two branches chosen by a letter in the ID. The
 * ordinary-medicine branch rebuilds the sale lines with SetDataGridHead and AddRow; the
 * Chinese-medicine branch uses SetDataGridHeadChs and AddChsRow. In both, each stored retail line
 * is matched to its current stock record, the two rows are merged into an off-screen grid, and
 * posPrinter prints the ticket. SellMedicineInit builds the tab set from system settings before
 * the role permission checks run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;


using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.GBMMS.Windows.POS
{
    public partial class SellMedicine : Form
    {
        /// <summary>
        /// 中药
        /// </summary>
        /// <returns></returns>
        private DataGridView SetDataGridHeadChs()
        {
            // The grid is built in code and never shown on the form; it only carries the
            // Chinese-medicine lines to the ticket printer. AddChsRow fills its cells by column
            // Name, so every Name set here must match the names that method uses.
            DataGridView dataGridView = new DataGridView();
            // With no placeholder new row, RowCount equals the number of data rows, which
            // AddChsRow relies on when it uses RowCount as the index of the next row.
            dataGridView.AllowUserToAddRows = false;
            dataGridView.Columns.Clear();

            // Holds a 1-based line number written by AddChsRow, not the medicine's database ID,
            // which goes in ChsMdcID.
            DataGridViewTextBoxColumn column0 = new DataGridViewTextBoxColumn();
            column0.HeaderText = "序号";

            column0.DataPropertyName = "ID";

            column0.Name = "ID";
            column0.ReadOnly = true;
            column0.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column0);


            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "中药ID";
            column1.DataPropertyName = "ChsMdcID";
            column1.Name = "ChsMdcID";
            column1.ReadOnly = true;
            column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column1);

            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "中药名称";
            column2.DataPropertyName = "Name";
            column2.Name = "Name";
            column2.ReadOnly = true;
            column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column2);

            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            column3.HeaderText = "产地";
            column3.DataPropertyName = "ProductionArea";
            column3.Name = "ProductionArea";
            column3.ReadOnly = true;
            column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column3);
            DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
            column4.HeaderText = "规格";
            column4.DataPropertyName = "Standards";
            column4.Name = "Standards";
            column4.ReadOnly = true;
            column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column4);
            // 货位
            DataGridViewTextBoxColumn column5 = new DataGridViewTextBoxColumn();
            column5.HeaderText = "货位";
            column5.DataPropertyName = "Location";
            column5.Name = "Location";
            column5.ReadOnly = true;
            column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column5);
            DataGridViewTextBoxColumn column6 = new DataGridViewTextBoxColumn();
            column6.HeaderText = "单位";
            column6.DataPropertyName = "Unit";
            column6.Name = "Unit";
            column6.ReadOnly = true;
            column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column6);


            DataGridViewTextBoxColumn column17 = new DataGridViewTextBoxColumn();
            column17.HeaderText = "价格代码";
            column17.DataPropertyName = "PriceCode";
            column17.Name = "PriceCode";
            column17.ReadOnly = true;
            column17.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column17);

            // The only column left editable, shaded green so it stands out; no drop-down items are
            // set here.
            DataGridViewComboBoxColumn column19 = new DataGridViewComboBoxColumn();
            column19.HeaderText = "价格类型";
            column19.DataPropertyName = "PriceName";
            column19.Name = "PriceName";
            column19.ReadOnly = false;
            column19.SortMode = DataGridViewColumnSortMode.NotSortable;
            column19.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
            column19.DropDownWidth = 200;

            dataGridView.Columns.Add(column19);

            DataGridViewTextBoxColumn column20 = new DataGridViewTextBoxColumn();
            column20.HeaderText = "单位代码";
            column20.DataPropertyName = "UnitCode";
            column20.Name = "UnitCode";
            column20.ReadOnly = true;
            column20.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column20);
            //进价
            NumEditDataGridViewColumn column7 = new NumEditDataGridViewColumn();
            column7.HeaderText = "进价";
            column7.DataPropertyName = "InPrice";

            column7.Name = "InPrice";
            // DecimalLength sets the digits shown: 4 for prices and amounts, 2 for discounts, 0
            // for counts, doses and points.
            column7.DecimalLength = 4;
            column7.ReadOnly = true;
            column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column7);
            NumEditDataGridViewColumn column8 = new NumEditDataGridViewColumn();
            column8.HeaderText = "单价";
            column8.DataPropertyName = "OutPrice";
            column8.Name = "OutPrice";
            column8.ReadOnly = true;
            column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            column8.DecimalLength = 4;
            dataGridView.Columns.Add(column8);
            NumEditDataGridViewColumn column9 = new NumEditDataGridViewColumn();
            column9.HeaderText = "原单价";
            column9.DataPropertyName = "Price";
            column9.Name = "Price";
            column9.ReadOnly = true;
            column9.SortMode = DataGridViewColumnSortMode.NotSortable;
            column9.DecimalLength = 4;
            dataGridView.Columns.Add(column9);
            NumEditDataGridViewColumn column10 = new NumEditDataGridViewColumn();
            column10.HeaderText = "当前库存";
            column10.DataPropertyName = "Count";
            column10.Name = "Count";
            column10.ReadOnly = true;
            column10.DecimalLength = 0;
            column10.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column10);
            NumEditDataGridViewColumn column11 = new NumEditDataGridViewColumn();
            column11.HeaderText = "数量";
            column11.DataPropertyName = "SellCount";
            column11.Name = "SellCount";
            column11.DecimalLength = 0;
            column11.ReadOnly = true;
            column11.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column11);
            NumEditDataGridViewColumn column12 = new NumEditDataGridViewColumn();
            column12.HeaderText = "剂量";
            column12.DataPropertyName = "Amount";
            column12.Name = "Amount";
            column12.DecimalLength = 0;
            column12.ReadOnly = true;
            column12.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column12);
            NumEditDataGridViewColumn column13 = new NumEditDataGridViewColumn();
            column13.HeaderText = "折扣";
            column13.DataPropertyName = "Discount";
            column13.Name = "Discount";
            column13.DecimalLength = 2;
            column13.ReadOnly = true;
            column13.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column13);
            //添加大众折扣
            NumEditDataGridViewColumn column18 = new NumEditDataGridViewColumn();
            column18.HeaderText = "大众折扣";
            column18.DataPropertyName = "PeopleDiscount";
            column18.Name = "PeopleDiscount";
            column18.DecimalLength = 2;
            column18.ReadOnly = true;
            column18.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column18);
            NumEditDataGridViewColumn column14 = new NumEditDataGridViewColumn();
            column14.HeaderText = "积分基数";
            column14.DataPropertyName = "FractionBase";
            column14.Name = "FractionBase";
            column14.ReadOnly = true;
            column14.DecimalLength = 0;
            column14.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column14);
            NumEditDataGridViewColumn column15 = new NumEditDataGridViewColumn();
            column15.HeaderText = "积分";
            column15.DataPropertyName = "Fraction";
            column15.Name = "Fraction";
            column15.ReadOnly = true;
            column15.DecimalLength = 0;
            column15.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column15);
            NumEditDataGridViewColumn column16 = new NumEditDataGridViewColumn();
            column16.HeaderText = "金额";
            column16.DataPropertyName = "SUM";
            column16.Name = "SUM";
            column16.DecimalLength = 4;
            column16.ReadOnly = true;
            column16.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column16);

            //成本
            NumEditDataGridViewColumn colCost = new NumEditDataGridViewColumn();
            colCost.HeaderText = "成本";
            colCost.DataPropertyName = "Cost";
            colCost.Name = "Cost";
            colCost.DecimalLength = 4;
            colCost.ReadOnly = true;
            colCost.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(colCost);


            #region  隐藏项

            // Of the columns in this region, only SUMOld sets Visible to false below; the others
            // keep the default visibility.
            DataGridViewTextBoxColumn column21 = new DataGridViewTextBoxColumn();
            column21.HeaderText = "是否积分";
            column21.DataPropertyName = "IsFraction";
            column21.Name = "IsFraction";
            column21.ReadOnly = true;
            column21.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column21);

            DataGridViewTextBoxColumn column22 = new DataGridViewTextBoxColumn();
            column22.HeaderText = "会员折扣";
            column22.DataPropertyName = "IsDiscount";
            column22.Name = "IsDiscount";
            column22.ReadOnly = true;
            column22.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column22);

            DataGridViewTextBoxColumn column23 = new DataGridViewTextBoxColumn();
            column23.HeaderText = "入库时间";
            column23.DataPropertyName = "InStorageDate";
            column23.Name = "InStorageDate";
            column23.ReadOnly = true;
            column23.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns.Add(column23);


            NumEditDataGridViewColumn column25 = new NumEditDataGridViewColumn();
            column25.HeaderText = "原金额";
            column25.DataPropertyName = "SUMOld";

            column25.Name = "SUMOld";
            column25.DecimalLength = 2;
            column25.ReadOnly = true;
            column25.SortMode = DataGridViewColumnSortMode.NotSortable;
            column25.Visible = false;
            dataGridView.Columns.Add(column25);
            #endregion

            // The caller owns the returned grid; PrintTicket attaches it to ticket.MdcChsData.Data
            // before rows are added.
            return dataGridView;
        }

        /// <summary>
        /// 添加中药
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="dataGrid"></param>
        /// <param name="retailRow"></param>
        private void AddChsRow(DataRow curRow, DataGridView dataGrid, DataRow retailRow)
        {
            //价格折扣信息
            int i = dataGrid.RowCount;
            // i is read before the increment, so it indexes the row just added: for an empty grid
            // i is 0 and RowCount becomes 1.
            dataGrid.RowCount++;

            // The line number is the row count after the increment, so the first row gets 1, the
            // second 2, and so on.
            dataGrid.Rows[i].Cells["ID"].Value = dataGrid.RowCount;
            // curRow is the current stock record for the medicine, and retailRow is the line of
            // the stored sale. Catalog fields come from the first and sale fields from the second.
            dataGrid.Rows[i].Cells["ChsMdcID"].Value = curRow["ID"];
            dataGrid.Rows[i].Cells["Name"].Value = curRow["Name"];
            dataGrid.Rows[i].Cells["Standards"].Value = curRow["Standards"];
            dataGrid.Rows[i].Cells["Unit"].Value = curRow["Unit"];
            dataGrid.Rows[i].Cells["InPrice"].Value = curRow["InPrice"];
            // Both the unit price and the original price show the price the sale was made at, not
            // the current catalog price.
            dataGrid.Rows[i].Cells["OutPrice"].Value = retailRow["OutPrice"];
            dataGrid.Rows[i].Cells["Price"].Value = retailRow["OutPrice"];
            dataGrid.Rows[i].Cells["Count"].Value = curRow["Count"];
            // The dose is taken from the stored sale (its Consumption.Amount), so a reprint shows
            // the dose that was sold.
            dataGrid.Rows[i].Cells["Amount"].Value = retailRow["Amount"].ToString();
            dataGrid.Rows[i].Cells["ProductionArea"].Value = curRow["ProductionArea"];

            dataGrid.Rows[i].Cells["UnitCode"].Value = curRow["UnitCode"];
            dataGrid.Rows[i].Cells["IsDiscount"].Value = curRow["IsDiscount"];
            dataGrid.Rows[i].Cells["IsFraction"].Value = curRow["IsFraction"];
            dataGrid.Rows[i].Cells["FractionBase"].Value = curRow["FractionBase"];
            dataGrid.Rows[i].Cells["InStorageDate"].Value = curRow["InStorageDate"];
            dataGrid.Rows[i].Cells["PriceCode"].Value = curRow["PriceCode"];
            dataGrid.Rows[i].Cells["Location"].Value = curRow["Location"];
            if (curRow["Discount"].ToString() == "" | curRow["Discount"].ToString() == "0")
            {
                dataGrid.Rows[i].Cells["PeopleDiscount"].Value = "100";
            }
            else
            {
                dataGrid.Rows[i].Cells["PeopleDiscount"].Value = curRow["Discount"];
            }

            // The quantity is taken from the stored sale line, not from stock.
            dataGrid.Rows[i].Cells["SellCount"].Value = retailRow["Count"].ToString();
            // The value written here is the discount stored on the sale line, and it is the value
            // left in the cell.
            dataGrid.Rows[i].Cells["PeopleDiscount"].Value = retailRow["Discount"].ToString();

            // Called only after every cell of the row has been set.
            ComputeChsRow(dataGrid.Rows[i]);
        }

        private void PrintTicket(string consumptionID)
        {
            // Any exception in building or printing, including a stored sale with no rows, which
            // makes Rows[0] throw, is caught below and shown to the user. No ticket is printed in
            // that case.
            try
            {
                // The shop address, telephone, header and footer lines, paper size and trailing
                // blank lines come from POSConfig. The cashier fields come from the logged-in
                // user.
                CalmeVik.GBMMS.Windows.POS.PrintBase.Ticket ticket = new CalmeVik.GBMMS.Windows.POS.PrintBase.Ticket();


                ticket.PaperSize = POSConfig.PaperSize;
                ticket.Address = POSConfig.User_Address;
                ticket.Telephone = POSConfig.User_Telephone;
                ticket.Head = POSConfig.User_PosHead;
                ticket.Root1 = POSConfig.User_PosRoot1;
                ticket.Root2 = POSConfig.User_PosRoot2;
                ticket.Root3 = POSConfig.User_PosRoot3;

                ticket.PosEndBlank = POSConfig.PosEndBlank;
                ticket.PaperSize = POSConfig.PaperSize;
                ticket.LoginID = UserLogin.UserID.ToString();
                ticket.LoginName = UserLogin.UserName;
                ticket.PaperSize = POSConfig.PaperSize;

                // Member fields start from what is on the form now; the member-card branches below
                // replace them with the card data stored for this sale.
                ticket.MemberName = txtName.Text;
                ticket.MemberCash = nebAllCash.Text;
                ticket.CardID = txtUserID.Text;

                // Whether Chinese-medicine lines are printed in detail is a POSConfig setting.
                ticket.IsChsDetail = POSConfig.ChsDetail;

                // The branch is chosen by a letter in the ID. An ID containing X is checked first,
                // so it takes this branch even if it also contains Z. An ID with neither letter
                // builds nothing and prints nothing.
                if (consumptionID.IndexOf("X") > -1)
                {
                    CalmeVik.GBMMS.Windows.POS.PrintBase.TicketData mdcData = new CalmeVik.GBMMS.Windows.POS.PrintBase.TicketData();
                    mdcData.ConsumptionID = consumptionID;
                    // Each stored retail line is looked up by barcode, and only the first matching
                    // stock row is merged in. A line whose barcode has no stock row is left off
                    // the ticket.
                    DataGridView mdcGrid = SetDataGridHead();
                    DataTable tableRetail = sellMedicineFCD.GetRetail(consumptionID); //获取数据集
                    foreach (DataRow row in tableRetail.Rows)
                    {
                        DataTable table = sellMedicineFCD.GetSell(row["BarCode"].ToString());
                        if (table.Rows.Count > 0)
                            AddRow(table.Rows[0], mdcGrid, row);
                    }
                    mdcData.Data = mdcGrid;
                    // The total is the stored RealPay of the first retail row as a float with two
                    // decimals: 12.5 prints as "12.50".
                    mdcData.Sum = Convert.ToSingle(tableRetail.Rows[0]["RealPay"]).ToString("0.00");
                    ticket.MdcData = mdcData;
                    ticket.MdcData.Style = POSConfig.TicketStyle;
                    ticket.MDCType = CalmeVik.GBMMS.Windows.POS.PrintBase.MdcType.Use;

                    ticket.RealPay = mdcData.Sum;
                    // Change is fixed at 0 and the amount paid equals the real pay, so a reprint
                    // always shows exact payment.
                    ticket.Givesmall = "0";
                    ticket.Pay = mdcData.Sum;
                    ticket.PayWay = tableRetail.Rows[0]["PayWayName"].ToString();

                    // Only a sale paid by member card fetches the points earned on this sale and
                    // the card's current points, name, balance and card ID.
                    if (ticket.PayWay.Equals(MEMBERCARD))
                    {
                        MemberConsumption memberConsumption = sellMedicineFCD.GetMemberConsumption(consumptionID);

                        ticket.Fraction = memberConsumption.Fraction.ToString("0");
                        DataTable tableMember = sellMedicineFCD.GetMemberCardByIdentity(memberConsumption.IdentityCard);

                        ticket.SumFraction = tableMember.Rows[0]["Fraction"].ToString();
                        ticket.MemberName = tableMember.Rows[0]["Name"].ToString();
                        ticket.MemberCash = tableMember.Rows[0]["Cash"].ToString();
                        // These values are the card as it stands now, read by the identity card
                        // number stored with the consumption, not as it was at the time of sale.
                        ticket.CardID = tableMember.Rows[0]["ID"].ToString();
                    }
                    posPrinter.Print(ticket);
                }
                else if (consumptionID.IndexOf("Z") > -1)
                {
                    // This branch writes straight into ticket.MdcChsData instead of a local
                    // object, so the ticket owns the data from the start.
                    ticket.MdcChsData = new CalmeVik.GBMMS.Windows.POS.PrintBase.TicketData(); ;
                    ticket.MDCType = CalmeVik.GBMMS.Windows.POS.PrintBase.MdcType.Chs;
                    ticket.MdcChsData.ConsumptionID = consumptionID;
                    ticket.MdcChsData.Data = SetDataGridHeadChs();
                    DataTable tableRetailChs = sellMedicineFCD.GetRetailChs(consumptionID); //获取数据集
                    foreach (DataRow row in tableRetailChs.Rows)
                    {
                        // Lines are matched to stock by ChsMdcID instead of barcode. As in the
                        // other branch, only the first stock row is used and lines with no match
                        // are skipped.
                        DataTable table = sellMedicineFCD.GetSellMdcChsRoom(row["ChsMdcID"].ToString());
                        if (table.Rows.Count > 0)
                            AddChsRow(table.Rows[0], ticket.MdcChsData.Data, row);
                    }
                    // The same RealPay from the first retail row is formatted three times, for the
                    // section sum, the real pay and the amount paid: 30 prints as "30.00".
                    ticket.MdcChsData.Sum = Convert.ToSingle(tableRetailChs.Rows[0]["RealPay"]).ToString("0.00");
                    ticket.RealPay = Convert.ToSingle(tableRetailChs.Rows[0]["RealPay"]).ToString("0.00");
                    ticket.Givesmall = "0";
                    ticket.Pay = Convert.ToSingle(tableRetailChs.Rows[0]["RealPay"]).ToString("0.00");
                    ticket.PayWay = tableRetailChs.Rows[0]["PayWayName"].ToString();


                    // Same member-card lookup as the ordinary-medicine branch. Both index Rows[0]
                    // of the card table, so a card that cannot be found throws and is reported
                    // through the catch below.
                    if (ticket.PayWay.Equals(MEMBERCARD))
                    {
                        MemberConsumption memberConsumption = sellMedicineFCD.GetMemberConsumption(consumptionID);

                        ticket.Fraction = memberConsumption.Fraction.ToString("0");
                        DataTable tableMember = sellMedicineFCD.GetMemberCardByIdentity(memberConsumption.IdentityCard);

                        ticket.SumFraction = tableMember.Rows[0]["Fraction"].ToString();
                        ticket.MemberName = tableMember.Rows[0]["Name"].ToString();
                        ticket.MemberCash = tableMember.Rows[0]["Cash"].ToString();
                        ticket.CardID = tableMember.Rows[0]["ID"].ToString();

                    }
                    posPrinter.Print(ticket);
                }

            }
            catch (Exception ex)
            {
                // The error is shown with the exception message only; nothing is retried.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 检查限制药品的数量
        /// </summary>
        /// <param name="dgvSell">库存明细控件</param>
        /// <param name="msg">提示信息</param>
        /// <returns>true if error</returns>
        private bool CheckLimiteCount(DataGridView dgvSell, out string msg)
        {
            // msg stays empty when no line goes over its limit, so the caller can rely on the
            // return value alone.
            msg = "";
            // Keyed by barcode, so several grid lines of the same medicine count toward one limit.
            Dictionary<string, LimiteMdc> associat = new Dictionary<string, LimiteMdc>(); ;

            foreach (DataGridViewRow row in dgvSell.Rows)
            {
                if (null == row.Cells["LimiteCount"]) 
                {
                    continue;
                }

                // Only rows with a non-zero limit are checked. The limit text must be exactly "0"
                // or "0.0" to be treated as no limit, so a value such as "0.00" is treated as a
                // limit.
                if (!(row.Cells["LimiteCount"].Value.ToString().Equals("0") | row.Cells["LimiteCount"].Value.ToString().Equals("0.0")))
                {
                    string barCode = row.Cells["BarCode"].Value.ToString();
                    // Duplicate barcodes add up their quantities. The name and limit come from the
                    // first row seen with that barcode, and later rows with a different limit do
                    // not change it.
                    if (associat.ContainsKey(barCode))
                    {
                        associat[barCode].SellCount += Convert.ToInt32(row.Cells["SellCount"].Value);
                    }
                    else
                    {
                        LimiteMdc one = new LimiteMdc();
                        one.BarCode = barCode;
                        one.Name = row.Cells["Name"].Value.ToString();
                        one.SellCount = Convert.ToInt32(row.Cells["SellCount"].Value);
                        // Convert.ToInt32 throws on text that is not a number. Decimal values are
                        // rounded to the nearest integer, with halves rounded to even.
                        one.LimiteCount = Convert.ToInt32(row.Cells["LimiteCount"].Value);
                        associat.Add(barCode, one);
                    }
                }
            }


            bool isMsgLimit = false;
            foreach (LimiteMdc one in associat.Values)
            {
                // Worked example: two rows for one barcode sell 3 and 4 under a limit of 5. The
                // total of 7 exceeds 5, so a line is added to msg and the method returns true. A
                // total exactly equal to the limit passes.
                if (one.LimiteCount < one.SellCount)
                {
                    msg += string.Format("[{0}]药品限制销售数量为　{1}　，当前销售为 {2}　；\n",
                        one.Name, //药品限制名称
                        one.LimiteCount,   //药品 限制数量 
                        one.SellCount); //药品实际销售数量
                    isMsgLimit = true;
                }

            }
            associat.Clear();
            // A true result means at least one medicine went over its limit, and msg then holds
            // one line for each such medicine.
            return isMsgLimit;
        }

        private void SellMedicineInit()
        {
            //颜色
            this.lblMark.BackColor = GBMMSColor.Info;
            this.lblMember.BackColor = GBMMSColor.Info;
            this.panel1.BackColor = GBMMSColor.Info;

            // The tabs are cleared first so only the enabled ones are shown, ordinary medicine
            // first. No tab is selected while they are cleared: Mono's TabControl fails when the
            // page removed holds the focus (at a shift handover).
            tabSellMdc.SelectedIndex = -1;
            tabSellMdc.TabPages.Clear();

            // Each tab is added only if its medicine type is enabled in the system settings.
            // Ordinary medicine is always added before Chinese medicine, and with both disabled
            // the tab control is left empty.
            if (SysDispositionFCD.Medicine)
            {
                tabSellMdc.TabPages.Add(tabMdcPage);
            }
            if (SysDispositionFCD.MedicineChinese)
            {
                tabSellMdc.TabPages.Add(tabMdcChsPage);
            }

            // Runs after the tabs are rebuilt. It is followed by loading and then applying the
            // role permissions, in that order.
            Init();
            GetRolePermission();
            CheckRolePermission();

            // Alternate rows of both selling grids get the info background with green text.
            dgvSellChsList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
            dgvSellChsList.AlternatingRowsDefaultCellStyle.ForeColor = System.Drawing.Color.Green;

            dgvSellList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
            dgvSellList.AlternatingRowsDefaultCellStyle.ForeColor = System.Drawing.Color.Green;
            // When seller and cashier are set to be the same person, the seller box is filled with
            // the logged-in user's name.
            if (SysDispositionFCD.IsSellerTogether)
            {
                this.cboSeller.Text = UserLogin.UserName;
            }
        }
    }
}
