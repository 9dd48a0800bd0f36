/*
 * Prepares a medicine sale form and its sale grid, then appends looked-up medicines to that grid
 * one row at a time. Init loads the pay-way, seller and order-number combos from the facade
 * objects, rebuilds the per-pay-way amount tables, requests new sale numbers and copies bill print
 * fields from application settings. Init also calls InitGrid, which recreates the grid's named
 * columns. FindBarCode looks a barcode up and passes the result to CanSell, IsExistBarCode
 * searches the grid for a barcode already entered, and AddRow writes one looked-up DataRow into a
 * new grid row. AddRow addresses every cell by column name, so InitGrid must have run first with
 * matching names.
 */
namespace CalmeVik.GBMMS.Windows.WholeSale
{
    using CalmeVik.CSharp.Ctrl;
    using CalmeVik.GBMMS.Facade;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    
    public partial class SaleMedicine : Form
    {
        /// <summary>
        /// 窗体初始化
        /// </summary>
        #region 目标 明确程序功能
        public void Init()
        {

            this.tmrSell.Interval = TIME_INTERNAL;
            this.tsslTime.Text = DateTime.Now.ToShortTimeString();
            this.ctrlFouc = this.txtBarCode;
            this.SoundState();

            // Both grids must exist before AddRow runs, because AddRow writes cells by the column
            // names InitGrid creates.
            this.InitGrid();
            this.InitChsGrid();
            this.cboChsCode.Height = 20;
            //账单支付方式
            this.cboPayWay.Items.Clear();
            // ValueMember and DisplayMember point at Bind's Code and Name, so the list shows each
            // pay way's name; setting Text afterwards selects the cash entry by its displayed
            // name.
            cboPayWay.ValueMember = "Code";
            cboPayWay.DisplayMember = "Name";

            this.cboPayWay.Items.AddRange(sellMedicineFCD.GetMdsJS());
            this.cboPayWay.Text = "现金";
            //饮片账单支付方式
            this.cboChsPayWay.Items.Clear();
            // The second set of controls, with Chs in their names, gets its own pay-way list from
            // GetMdsChsJS and is set up the same way.
            cboChsPayWay.ValueMember = "Code";
            cboChsPayWay.DisplayMember = "Name";

            this.cboChsPayWay.Items.AddRange(sellMedicineFCD.GetMdsChsJS());
            this.cboChsPayWay.Text = "现金";

            //单号
            this.cboChsCode.Items.Clear();
            // Each number combo is reset to a single default item, so entries from an earlier Init
            // do not survive a repeated call.
            this.cboChsCode.Items.Add(ITEM_DEFAULT);
            this.txtChsCode.Items.Clear();
            this.txtChsCode.Items.Add(ITEM_DEFAULT);
            this.cboMemberDrugName.Items.Clear();
            this.cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);


            //支付方式面额
            this.mdcUserPay.Clear();
            this.mdcChsUserPay.Clear();
            // With the Clear calls above, these loops rebuild both amount tables from the combo
            // items just loaded: one entry per pay way, keyed by its Name and starting at 0. They
            // must run after the AddRange calls, and clearing first keeps a second Init from
            // adding the same keys again. With three pay ways, a table ends with three entries,
            // each 0.
            foreach (Bind b in cboPayWay.Items)
            {
                this.mdcUserPay.Add(b.Name, 0);
            }
            foreach (Bind b in cboChsPayWay.Items)
            {
                this.mdcChsUserPay.Add(b.Name, 0);
            }

            //生成药品售货单序号
            this.lblConsumptionID.Text = sellMedicineFCD.GetNewMdcSaleID();
            //生成药品售货单序号
            this.lblChsConsumptionID.Text = sellMedicineFCD.GetNewMdcChsSaleID();

            // Both sale numbers are requested anew on every Init. DoEvents then processes pending
            // window messages so the form can repaint before the seller lists load.
            Application.DoEvents();


            // The fill menu is shown and enabled, and the member fill menu enabled, exactly when
            // IsFillCash is true; when it is false, both are disabled and mnu_Fill is hidden.
            this.mnu_Fill.Visible = this.mnuMemberFill.Enabled = this.mnu_Fill.Enabled = SysDispositionFCD.IsFillCash;

            //售货员
            this.cboSeller.Items.Clear();
            this.cboSeller.ValueMember = "ID";
            this.cboSeller.DisplayMember = "Name";
            // A placeholder built from "无" and "-1" goes ahead of the users from GetUserInfo, and
            // Text selects it, so no seller is chosen by default.
            this.cboSeller.Items.Add(new CalmeVik.GBMMS.Facade.Bind("无", "-1"));
            this.cboSeller.Items.AddRange(loginFCD.GetUserInfo());
            this.cboSeller.Text = "无";

            //饮片售货员
            this.cboChsSeller.Items.Clear();
            this.cboChsSeller.ValueMember = "ID";
            this.cboChsSeller.DisplayMember = "Name";
            // The second seller combo repeats the same steps with a separate GetUserInfo call.
            this.cboChsSeller.Items.Add(new CalmeVik.GBMMS.Facade.Bind("无", "-1"));
            this.cboChsSeller.Items.AddRange(loginFCD.GetUserInfo());
            this.cboChsSeller.Text = "无";

            // Bill print fields are copied from application settings each time Init runs, so
            // changed settings take effect on the next Init.
            billData.Checker = Properties.Settings.Default.Checker;
            billData.Foot = Properties.Settings.Default.BillFoot;
            billData.Head = Properties.Settings.Default.BillHead;
            billData.Maker = Properties.Settings.Default.Maker;
            billData.Sender = Properties.Settings.Default.Sender;
            billData.Title = Properties.Settings.Default.BillTitle;
            billData.Worker = Properties.Settings.Default.Worker;

            // With FaxdSender set, both seller combos are locked and show the configured Sender,
            // which overwrites the "无" text set above. Otherwise they are re-enabled, which
            // matters when Init runs again after the setting has changed.
            if (Properties.Settings.Default.FaxdSender)
            {
                this.cboChsSeller.Enabled = this.cboSeller.Enabled = false;
                this.cboChsSeller.Text = cboSeller.Text = Properties.Settings.Default.Sender;
            }
            else
            {
                this.cboChsSeller.Enabled = this.cboSeller.Enabled = true;
            }
        }
        #endregion


        /// <summary>
        /// 初始化药品表格
        /// </summary>
        public void InitGrid()
        {            
            // Columns are cleared first, so calling InitGrid again does not duplicate them. Cells
            // are later addressed by these column names, which must stay unique.
            // Rows first: Mono's grid keeps them when its columns are cleared (a handover with lines).
            this.dgvSellList.Rows.Clear();
            this.dgvSellList.Columns.Clear();


            //Type,ID,BarCode,Name,LicenseTitle,ProductionFactory
            //Location,BatchInfo,EffectiveDate,Standards,DrugForm,Unit,PriceCode,PriceName
            //UnitCode,BatchNumber,MdcQuality
            //InPrice,OutPrice,Count,SellCount,Discount,PeopleDiscount,
            //FractionBase,Fraction,SUM,Cost
            //IsFraction

            DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
            {
                // Type is hidden but still filled by AddRow, so the value travels with the row
                // without being shown.
                colType.HeaderText = "分类";
                colType.DataPropertyName = "Type";
                colType.Name = "Type";
                colType.Visible = false;
                // Every column is made NotSortable, so header clicks do not reorder rows and the
                // IDs that AddRow assigns stay in row order.
                colType.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colType);

            DataGridViewTextBoxColumn colID = new DataGridViewTextBoxColumn();
            {
                colID.HeaderText = "序号";
                colID.DataPropertyName = "ID";
                colID.Name = "ID";
                // Apart from the hidden Type column, every column except BatchInfo and PriceName
                // is read-only here; those two light-green combo columns are the only grid cells
                // left editable.
                colID.ReadOnly = true;
                colID.SortMode = DataGridViewColumnSortMode.NotSortable;
                
            }
            this.dgvSellList.Columns.Add(colID);

            DataGridViewTextBoxColumn colBarCode = new DataGridViewTextBoxColumn();
            {
                colBarCode.HeaderText = "条形码";
                colBarCode.DataPropertyName = "BarCode";
                colBarCode.Name = "BarCode";
                colBarCode.ReadOnly = true;
                colBarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colBarCode);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            {
                colName.HeaderText = "药品名称";
                colName.DataPropertyName = "Name";
                colName.Name = "Name";
                colName.ReadOnly = true;
                colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colName);

            DataGridViewTextBoxColumn colLicenseTitle = new DataGridViewTextBoxColumn();
            {
                colLicenseTitle.HeaderText = "批准文号";
                colLicenseTitle.DataPropertyName = "LicenseTitle";
                colLicenseTitle.Name = "LicenseTitle";
                colLicenseTitle.ReadOnly = true;
                colLicenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colLicenseTitle);

            DataGridViewTextBoxColumn colProductionFactory = new DataGridViewTextBoxColumn();
            {
                colProductionFactory.HeaderText = "生产厂商";
                colProductionFactory.DataPropertyName = "ProductionFactory";
                colProductionFactory.Name = "ProductionFactory";
                colProductionFactory.ReadOnly = true;
                colProductionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colProductionFactory);

            DataGridViewTextBoxColumn colLocation = new DataGridViewTextBoxColumn();
            {
                colLocation.HeaderText = "货位";
                colLocation.DataPropertyName = "Location";
                colLocation.Name = "Location";
                colLocation.ReadOnly = true;
                colLocation.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colLocation);


            // BatchInfo is a combo column whose items AddRow fills for each row from that
            // medicine's batch list. Its header text matches BatchNumber's, so the two columns can
            // only be told apart by Name.
            DataGridViewComboBoxColumn colBatchInfo = new DataGridViewComboBoxColumn();
            {
                colBatchInfo.HeaderText = "批号";
                colBatchInfo.DataPropertyName = "BatchInfo";
                colBatchInfo.Name = "BatchInfo";
                colBatchInfo.ReadOnly = false;
                colBatchInfo.DefaultCellStyle.BackColor = Color.LightGreen;
                colBatchInfo.DropDownWidth = 415;
                colBatchInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colBatchInfo);


            DataGridViewTextBoxColumn colEffectiveDate = new DataGridViewTextBoxColumn();
            {
                colEffectiveDate.HeaderText = "有效日期";
                colEffectiveDate.DataPropertyName = "EffectiveDate";
                colEffectiveDate.Name = "EffectiveDate";
                colEffectiveDate.ReadOnly = true;
                colEffectiveDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colEffectiveDate);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            {
                colStandards.HeaderText = "规格";
                colStandards.DataPropertyName = "Standards";
                colStandards.Name = "Standards";
                colStandards.ReadOnly = true;
                colStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colStandards);

            DataGridViewTextBoxColumn colDrugForm = new DataGridViewTextBoxColumn();
            {
                colDrugForm.HeaderText = "剂型";
                colDrugForm.DataPropertyName = "DrugForm";
                colDrugForm.Name = "DrugForm";
                colDrugForm.ReadOnly = true;
                colDrugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colDrugForm);

            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            {
                colUnit.HeaderText = "单位";
                colUnit.DataPropertyName = "Unit";
                colUnit.Name = "Unit";
                colUnit.ReadOnly = true;
                colUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colUnit);

            DataGridViewTextBoxColumn colPriceCode = new DataGridViewTextBoxColumn();
            {
                colPriceCode.HeaderText = "价格代码";
                colPriceCode.DataPropertyName = "PriceCode";
                colPriceCode.Name = "PriceCode";
                colPriceCode.ReadOnly = true;
                colPriceCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colPriceCode);

            // PriceName works like BatchInfo: AddRow gives each row's cell its own price list and
            // selects the entry that matches the row's PriceCode.
            DataGridViewComboBoxColumn colPriceName = new DataGridViewComboBoxColumn();
            {
                colPriceName.HeaderText = "价格类型";
                colPriceName.DataPropertyName = "PriceName";
                colPriceName.Name = "PriceName";
                colPriceName.ReadOnly = false;
                colPriceName.SortMode = DataGridViewColumnSortMode.NotSortable;
                colPriceName.DefaultCellStyle.BackColor = Color.LightGreen;
                colPriceName.DropDownWidth = 200;
            }
            this.dgvSellList.Columns.Add(colPriceName);

            DataGridViewTextBoxColumn colUnitCode = new DataGridViewTextBoxColumn();
            {
                colUnitCode.HeaderText = "单位代码";
                colUnitCode.DataPropertyName = "UnitCode";
                colUnitCode.Name = "UnitCode";
                colUnitCode.ReadOnly = true;
                colUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colUnitCode);

            DataGridViewTextBoxColumn colBatchNumber = new DataGridViewTextBoxColumn();
            {
                colBatchNumber.HeaderText = "批号";
                colBatchNumber.DataPropertyName = "BatchNumber";
                colBatchNumber.Name = "BatchNumber";
                colBatchNumber.ReadOnly = true;
                colBatchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colBatchNumber);

            DataGridViewTextBoxColumn colMdcQuality = new DataGridViewTextBoxColumn();
            {
                colMdcQuality.HeaderText = "质量";
                colMdcQuality.DataPropertyName = "MdcQuality";
                colMdcQuality.Name = "MdcQuality";
                colMdcQuality.ReadOnly = true;
                colMdcQuality.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colMdcQuality);

            // Among the numeric columns, DecimalLength is 2 for both prices, both discounts, SUM
            // and Cost, and 0 for Count, SellCount, FractionBase and Fraction.
            NumEditDataGridViewColumn colInPrice = new NumEditDataGridViewColumn();
            {
                colInPrice.HeaderText = "进价";
                colInPrice.DataPropertyName = "InPrice";
                colInPrice.Name = "InPrice";
                colInPrice.DecimalLength = 2;
                colInPrice.ReadOnly = true;
                colInPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colInPrice);

            NumEditDataGridViewColumn colOutPrice = new NumEditDataGridViewColumn();
            {
                colOutPrice.HeaderText = "单价";
                colOutPrice.DataPropertyName = "OutPrice";
                colOutPrice.Name = "OutPrice";
                colOutPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
                colOutPrice.DecimalLength = 2;
                colOutPrice.ReadOnly = true;
            }
            this.dgvSellList.Columns.Add(colOutPrice);

            NumEditDataGridViewColumn colCount = new NumEditDataGridViewColumn();
            {
                colCount.HeaderText = "当前库存";
                colCount.DataPropertyName = "Count";
                colCount.Name = "Count";
                colCount.DecimalLength = 0;
                colCount.ReadOnly = true;
                colCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colCount);

            // AddRow fills SellCount from the nebSellCount box text rather than from the looked-up
            // data.
            NumEditDataGridViewColumn colSellCount = new NumEditDataGridViewColumn();
            {
                colSellCount.HeaderText = "数量";
                colSellCount.DataPropertyName = "SellCount";
                colSellCount.Name = "SellCount";
                colSellCount.DecimalLength = 0;
                colSellCount.ReadOnly = true;
                colSellCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colSellCount);

            // AddRow never writes Discount, Fraction, SUM or Cost before calling ComputeRow. The
            // looked-up Discount value goes into PeopleDiscount instead.
            NumEditDataGridViewColumn colDiscount = new NumEditDataGridViewColumn();
            {
                colDiscount.HeaderText = "折扣";
                colDiscount.DataPropertyName = "Discount";
                colDiscount.Name = "Discount";
                colDiscount.SortMode = DataGridViewColumnSortMode.NotSortable;
                colDiscount.DecimalLength = 2;
                colDiscount.ReadOnly = true;

            }
            this.dgvSellList.Columns.Add(colDiscount);

            NumEditDataGridViewColumn colPeopleDiscount = new NumEditDataGridViewColumn();
            {
                colPeopleDiscount.HeaderText = "大众折扣";
                colPeopleDiscount.DataPropertyName = "PeopleDiscount";
                colPeopleDiscount.Name = "PeopleDiscount";
                colPeopleDiscount.DecimalLength = 2;
                colPeopleDiscount.ReadOnly = true;
                colPeopleDiscount.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colPeopleDiscount);

            NumEditDataGridViewColumn colFractionBase = new NumEditDataGridViewColumn();
            {
                colFractionBase.HeaderText = "积分基数";
                colFractionBase.DataPropertyName = "FractionBase";
                colFractionBase.Name = "FractionBase";
                colFractionBase.DecimalLength = 0;
                colFractionBase.ReadOnly = true;
                colFractionBase.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colFractionBase);

            NumEditDataGridViewColumn colFraction = new NumEditDataGridViewColumn();
            {
                colFraction.HeaderText = "积分";
                colFraction.DataPropertyName = "Fraction";
                colFraction.Name = "Fraction";
                colFraction.DecimalLength = 0;
                colFraction.ReadOnly = true;
                colFraction.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colFraction);

            NumEditDataGridViewColumn colSUM = new NumEditDataGridViewColumn();
            {
                colSUM.HeaderText = "金额";
                colSUM.DataPropertyName = "SUM";
                colSUM.Name = "SUM";
                colSUM.DecimalLength = 2;
                colSUM.ReadOnly = true;
                colSUM.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colSUM);

            NumEditDataGridViewColumn colCost = new NumEditDataGridViewColumn();
            {
                colCost.HeaderText = "成本";
                colCost.DataPropertyName = "Cost";
                colCost.Name = "Cost";
                colCost.DecimalLength = 2;
                colCost.ReadOnly = true;
                colCost.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colCost);

            // AddRow copies IsFraction, IsDiscount and FractionBase directly from the looked-up
            // row.
            DataGridViewTextBoxColumn colIsFraction = new DataGridViewTextBoxColumn();
            {
                colIsFraction.HeaderText = "是否积分";
                colIsFraction.DataPropertyName = "IsFraction";
                colIsFraction.Name = "IsFraction";
                colIsFraction.ReadOnly = true;
                colIsFraction.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colIsFraction);

            DataGridViewTextBoxColumn colIsDiscount = new DataGridViewTextBoxColumn();
            {
                colIsDiscount.HeaderText = "会员折扣";
                colIsDiscount.DataPropertyName = "IsDiscount";
                colIsDiscount.Name = "IsDiscount";
                colIsDiscount.ReadOnly = true;
                colIsDiscount.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colIsDiscount);

            // AddRow fills InStorageDate from the same looked-up value it uses to select the row's
            // batch entry.
            DataGridViewTextBoxColumn colInStorageDate = new DataGridViewTextBoxColumn();
            {
                colInStorageDate.HeaderText = "入库时间";
                colInStorageDate.DataPropertyName = "InStorageDate";
                colInStorageDate.Name = "InStorageDate";
                colInStorageDate.ReadOnly = true;
                colInStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSellList.Columns.Add(colInStorageDate);
            // ColumnSort runs only after every column has been added, so it sees the complete set.
            ColumnSort();           
        }

              

        /// <summary>
        /// 根据条形码查找药剂
        /// </summary>
        /// <param name="barCode">条形码</param>
        /// <returns>是否存在</returns>
        #region 目标 明确程序功能
        bool FindBarCode(string barCode)
        {
            // The barcode is looked up through the facade, and the resulting table goes to CanSell
            // along with the barcode. CanSell's answer is returned unchanged, and this method adds
            // no row itself.
            DataTable dtbSellList = sellMedicineFCD.GetSell(barCode);
            return CanSell(dtbSellList, barCode);
        }
        #endregion        

        /// <summary>
        /// 判断是否重复输入条形码
        /// </summary>
        /// <param name="barcode">条形码</param>
        /// <returns>是否存在</returns>
        #region 目标 明确程序功能
        bool IsExistBarCode(string barCode)
        {
            // The scan stops at the first row whose BarCode text equals the argument exactly, with
            // case-sensitive comparison and no trimming. As a side effect, that row's ID cell
            // becomes current, so a true result also moves the grid to the duplicate. An empty
            // grid returns false.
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
        #endregion

        /// <summary>
        /// 添加一行
        /// </summary>
        /// <param name="curRow">行数据</param>
        #region 目标 明确程序功能
        void AddRow(DataRow curRow)
        {
            //有效期提醒
            if (!curRow["EffectiveDate"].ToString().Equals(""))
                if (DateTime.Parse(curRow["EffectiveDate"].ToString()) < DateTime.Now)
                    if (MessageBox.Show(string.Format("药品[{0}]已经过期，有效期到[{1}]！\n确认后是否继续？", curRow["Name"].ToString(), curRow["EffectiveDate"].ToString()), "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // An empty EffectiveDate skips the check. A date earlier than now asks for
                        // confirmation, and answering No leaves the grid untouched. For example, a
                        // date of yesterday adds nothing on No, while Yes falls through and adds
                        // the row.
                        return;
                    }

            // The new index is the old row count, and the ID written is the count after the
            // increment, so IDs start at 1: with three rows present, index 3 gets ID 4. Growing
            // the grid through RowCount requires an unbound grid.
            int curRowIndex = this.dgvSellList.RowCount;
            this.dgvSellList.RowCount++;
            this.dgvSellList.Rows[curRowIndex].Cells["ID"].Value = this.dgvSellList.RowCount;

            // Cells are written by column name, so each name used here must match one that
            // InitGrid creates.
            this.dgvSellList.Rows[curRowIndex].Cells["BarCode"].Value = curRow["BarCode"];
            this.dgvSellList.Rows[curRowIndex].Cells["Name"].Value = curRow["Name"];
            this.dgvSellList.Rows[curRowIndex].Cells["Standards"].Value = curRow["Standards"];
            this.dgvSellList.Rows[curRowIndex].Cells["Unit"].Value = curRow["Unit"];

            this.dgvSellList.Rows[curRowIndex].Cells["InPrice"].Value = curRow["InPrice"];
            this.dgvSellList.Rows[curRowIndex].Cells["OutPrice"].Value = curRow["OutPrice"];
            this.dgvSellList.Rows[curRowIndex].Cells["Count"].Value = curRow["Count"];
            // The sale quantity is copied as text from nebSellCount at the moment of the call, so
            // that box must hold the wanted count before AddRow runs.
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
            this.dgvSellList.Rows[curRowIndex].Cells["DrugForm"].Value = curRow["DrugForm"];
            this.dgvSellList.Rows[curRowIndex].Cells["Type"].Value = curRow["Type"];
            // Quality is set from the QUALITY constant, not from a value in the looked-up row.
            this.dgvSellList.Rows[curRowIndex].Cells["MdcQuality"].Value = QUALITY;
            this.dgvSellList.Rows[curRowIndex].Cells["Location"].Value = curRow["Location"];


            // PeopleDiscount falls back to the string "100" when the row's Discount is empty or
            // "0"; any other value, such as "85", is copied as is. A DBNull Discount converts to
            // an empty string, so it also gets "100".
            if (curRow["Discount"].ToString() == ""
                | curRow["Discount"].ToString() == "0")
                this.dgvSellList.Rows[curRowIndex].Cells["PeopleDiscount"].Value = (String)"100";
            else
                this.dgvSellList.Rows[curRowIndex].Cells["PeopleDiscount"].Value = curRow["Discount"];

            // Reads the newly added row.
            if (this.dgvSellList.Rows[curRowIndex].Cells["ProductionFactory"].Value != null)
                this.txtProductionFactory.Text = this.dgvSellList.Rows[curRowIndex].Cells["ProductionFactory"].Value.ToString();
            // A DBNull cell value is not null, so it passes these checks and yields empty text in
            // the boxes.
            if (this.dgvSellList.Rows[curRowIndex].Cells["LicenseTitle"].Value != null)
                this.txtLicenseTitle.Text = this.dgvSellList.Rows[curRowIndex].Cells["LicenseTitle"].Value.ToString();

            // Each row's price cell gets its own item list, fetched by barcode, with Tag as the
            // stored value and Name as the shown text. The entry matching PriceCode is selected
            // only after the items are added, so the cell value is always one of its items. When
            // Bind.Find returns null, the cell is left without a value.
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

            // The batch cell is filled the same way from the barcode's batch list, but its entry
            // is matched on InStorageDate rather than on a batch number.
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

            // ComputeRow is called only after every cell, including PeopleDiscount and both combo
            // values, has been set on the new row.
            ComputeRow(this.dgvSellList.Rows[curRowIndex]);
            // The new row's ID cell becomes the current cell, which selects the row (under Mono too).
            this.dgvSellList.CurrentCell = this.dgvSellList.Rows[curRowIndex].Cells["ID"];
        }
        #endregion

    }
}
