/*
 * Runs a sales-search window with a western-medicine tab and a Chinese-medicine tab; the
 * constructor and system switches decide which tab stays. Each filter is a checkbox that enables
 * its input, and selection handlers store chosen codes in combo box Tag properties for the
 * where-clause builders to read. On Find, the selected tab's builder turns the checked inputs into
 * a SQL condition string and passes it to RetailBLL or RetailChsBLL. The result is bound to a grid
 * whose columns are built in code once and looked up by name afterwards. Export calls the grid's
 * ToExcel and relays its progress through Completed, and Print raises PrintTicket with the
 * selected row's consumption number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Ctrl;

namespace CalmeVik.GBMMS.Windows.Find
{
    public partial class FindSellFrm : Form
    {
        #region Event…
        /// <summary>
        /// Relays the value from the grids' ExcelCompelete event to the host, through Completing.
        /// </summary>
        public delegate void CompleteHandler(int present);
		public event CompleteHandler Completed;
        /// <summary>
        /// Raised by btnPrint_Click with the consumption number of the selected row, so the
        /// subscriber can print that ticket.
        /// </summary>
        public delegate void PrintTicketHandler(string consumptionID);
        public event PrintTicketHandler PrintTicket;
        #endregion

        /// <summary>
        /// Used only in Init, to fetch the pay-way items for the two pay-way combo boxes.
        /// </summary>
        private SellMedicineFCD sellMedicineFCD = new SellMedicineFCD();
        /// <summary>
        /// Used by SetWork to read the user table for the worker combo boxes.
        /// </summary>
        UserBLL userBLL = new UserBLL();

        /// <summary>
        /// isMdc picks the tab that survives: true keeps the western tab, false keeps the Chinese
        /// one. mdcRoomPermission must be non-null because its ViewOutPrice flag is read here.
        /// </summary>
        public FindSellFrm(bool isMdc,MdcRoomPermission mdcRoomPermission)
        {
            // Designer controls must exist before Init, which builds grid columns and fills combo
            // boxes on them.
            InitializeComponent();
            Init(isMdc);

            // Runs after Init has created the "OutPrice" columns; the column indexer returns null
            // for an unknown name. The column-order methods never touch OutPrice visibility, so
            // this permission setting lasts through later searches.
            dgvMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
            dgvChsMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
        }

        #region SetWork 设置人员
        /// <summary>
        /// Called once from Init. It fills both worker combo boxes from the "Name" column of the
        /// user table, one item per row.
        /// </summary>
        private void SetWork() {
            // Only txtWork is cleared here. Because SetWork runs once, both lists begin empty
            // anyway.
            txtWork.Items.Clear();
            System.Data.DataTable dtbWork = userBLL.GetUserInfo();
            foreach (System.Data.DataRow row in dtbWork.Rows) {
                txtWork.Items.Add(row["Name"].ToString());
                txtChsWork.Items.Add(row["Name"].ToString());
            }
        }
        #endregion

        /// <summary>
        /// Order matters: the grid columns must exist before anything refers to them by name. The
        /// tab removals, combo fill and event hook-up follow.
        /// </summary>
        private void Init(bool isMdc) {
            InitSellMdc();
            InitSellMdcChs();

            // System switches can drop either tab whatever isMdc says. The isMdc check below then
            // removes the other tab.
            if (!SysDispositionFCD.Medicine) {
                tbcFind.TabPages.Remove(tbpMdc);
            }
            if (!SysDispositionFCD.MedicineChinese) {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            // After this, at most one of the two tab pages remains. That is why btnFind, btnExcel
            // and btnPrint branch on the selected tab's name.
            if (isMdc) {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            else {
                tbcFind.TabPages.Remove(tbpMdc);
            }

            //设置员工
            SetWork();
            // Forces one height for these ComboxChsCode boxes, whatever size the designer set (18
            // or 22).
            this.cboProductionFactory.Height = 20;
            this.cboSupplyFactory.Height = 20;
            this.cboProductionArea.Height = 20;
            this.cboChsSupplyFactory.Height = 20;

            // Items are Bind objects from the facade. DisplayMember shows their Name, and
            // cboPayWay_SelectedIndexChanged copies their Code into Tag.
            cboPayWay.Items.Clear();
            cboPayWay.ValueMember = "Code";
            cboPayWay.DisplayMember = "Name";
            cboPayWay.Items.AddRange(sellMedicineFCD.GetMdsJS());
            // On this drop-down-list box, setting Text picks a default item by its shown text,
            // which seeds Tag through the selection handler. cboChsPayWay gets no default, so its
            // Tag stays null until the user chooses an item.
            cboPayWay.Text = "现金";
            cboChsPayWay.Items.Clear();
            cboChsPayWay.ValueMember = "Code";
            cboChsPayWay.DisplayMember = "Name";
            // While cboChsPayWay.Tag is null, GetChsSQLWhere leaves out the pay-way condition even
            // when chkChsPayWay is checked.
            cboChsPayWay.Items.AddRange(sellMedicineFCD.GetMdsChsJS());
            // Both pickers start on today. They stay disabled until chkSellDate is checked, but
            // btnFind still compares them on every search.
            dtpStart.Value = System.DateTime.Now;
            dtpEnd.Value = System.DateTime.Now;

            // The same handler serves both grids, so the host cannot tell which grid is reporting
            // progress.
            dgvMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
            dgvChsMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
        }
        /// <summary>
        /// Forwards the grid's export value unchanged. If no one has subscribed to Completed,
        /// nothing happens.
        /// </summary>
        private void Completing(int peresent) {
			if (Completed != null)
				Completed(peresent);
        }

        #region Init
        /// <summary>
        /// Clears and rebuilds the western grid's columns. AutoGenerateColumns is false, so only
        /// these columns show, each filled from the result property named by its DataPropertyName.
        /// Each Name is the key used later by SellMdcColumnOrder, the constructor (OutPrice) and
        /// btnPrint_Click (ID), so renaming one means changing those lookups too.
        /// </summary>
        private void InitSellMdc() {
            dgvMdc.Columns.Clear();
            // Without this, binding FindSell's result would add a column for every result field
            // next to the ones defined here.
            dgvMdc.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
            colType.HeaderText = "分类";
            colType.DataPropertyName = "Type";
            colType.Name = "Type";
            dgvMdc.Columns.Add(colType);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            dgvMdc.Columns.Add(colName);

            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            colUnit.HeaderText = "单位";
            colUnit.DataPropertyName = "Unit";
            colUnit.Name = "Unit";
            dgvMdc.Columns.Add(colUnit);

            DataGridViewTextBoxColumn colProductionFactory = new DataGridViewTextBoxColumn();
            colProductionFactory.HeaderText = "生产厂商";
            colProductionFactory.DataPropertyName = "ProductionFactory";
            colProductionFactory.Name = "ProductionFactory";
            dgvMdc.Columns.Add(colProductionFactory);

            DataGridViewTextBoxColumn colLicenseTitle = new DataGridViewTextBoxColumn();
            colLicenseTitle.HeaderText = "批准文号";
            colLicenseTitle.DataPropertyName = "LicenseTitle";
            colLicenseTitle.Name = "LicenseTitle";
            dgvMdc.Columns.Add(colLicenseTitle);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            dgvMdc.Columns.Add(colStandards);

            // In this grid the "ID" column holds the consumption number (header 消费单号).
            // btnPrint_Click sends this column's value to PrintTicket.
            DataGridViewTextBoxColumn colID = new DataGridViewTextBoxColumn();
            colID.HeaderText = "消费单号";
            colID.DataPropertyName = "ID";
            colID.Name = "ID";
            dgvMdc.Columns.Add(colID);

            DataGridViewTextBoxColumn colBarCode = new DataGridViewTextBoxColumn();
            colBarCode.HeaderText = "条形码";
            colBarCode.DataPropertyName = "BarCode";
            colBarCode.Name = "BarCode";
            dgvMdc.Columns.Add(colBarCode);

            // Purchase price with 2 decimals. SellMdcColumnOrder hides it on every call, so it
            // never appears in the grid.
            NumEditDataGridViewColumn colInPrice0 = new NumEditDataGridViewColumn();
            colInPrice0.HeaderText = "进价";
            colInPrice0.DataPropertyName = "InPrice0";
            colInPrice0.DecimalLength = 2;
            colInPrice0.Name = "InPrice0";
            dgvMdc.Columns.Add(colInPrice0);
            
            // Sale price with 2 decimals. Its visibility comes only from the permission flag given
            // to the constructor.
            NumEditDataGridViewColumn colOutPrice = new NumEditDataGridViewColumn();
            colOutPrice.HeaderText = "售价";
            colOutPrice.DataPropertyName = "OutPrice";
            colOutPrice.Name = "OutPrice";
            colOutPrice.DecimalLength = 2;
            dgvMdc.Columns.Add(colOutPrice);

            CalendarColumn colProductionDate = new CalendarColumn();
            colProductionDate.HeaderText = "生产日期";
            colProductionDate.DataPropertyName = "ProductionDate";
            colProductionDate.Name = "ProductionDate";
            dgvMdc.Columns.Add(colProductionDate);

            CalendarColumn colEffectiveDate = new CalendarColumn();
            colEffectiveDate.HeaderText = "有效日期";
            colEffectiveDate.DataPropertyName = "EffectiveDate";
            colEffectiveDate.Name = "EffectiveDate";
            dgvMdc.Columns.Add(colEffectiveDate);

            DataGridViewTextBoxColumn colBatchNumber = new DataGridViewTextBoxColumn();
            colBatchNumber.HeaderText = "产品批号";
            colBatchNumber.DataPropertyName = "BatchNumber";
            colBatchNumber.Name = "BatchNumber";
            dgvMdc.Columns.Add(colBatchNumber);

            DataGridViewTextBoxColumn colCount = new DataGridViewTextBoxColumn();
            colCount.HeaderText = "出售数量";
            colCount.DataPropertyName = "Count";
            colCount.Name = "Count";
            dgvMdc.Columns.Add(colCount);

            DataGridViewTextBoxColumn colPayWay = new DataGridViewTextBoxColumn();
            colPayWay.HeaderText = "付款方式";
            colPayWay.DataPropertyName = "PayWayName";
            colPayWay.Name = "PayWayName";
            dgvMdc.Columns.Add(colPayWay);

            DataGridViewTextBoxColumn colWorker = new DataGridViewTextBoxColumn();
            colWorker.HeaderText = "出售人员";
            colWorker.DataPropertyName = "Worker";
            colWorker.Name = "Worker";
            dgvMdc.Columns.Add(colWorker);

            DataGridViewTextBoxColumn colDiscount = new DataGridViewTextBoxColumn();
            colDiscount.HeaderText = "折扣";
            colDiscount.DataPropertyName = "Discount";
            colDiscount.Name = "Discount";
            dgvMdc.Columns.Add(colDiscount);

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            dgvMdc.Columns.Add(colSupplyFactory);

            // Despite the variable name, this column binds RetailDate (sale time). The next one
            // binds InStorageDate.
            CalendarColumn colInStorageDate = new CalendarColumn();
            colInStorageDate.HeaderText = "出售时间";
            colInStorageDate.DataPropertyName = "RetailDate";
            colInStorageDate.Name = "RetailDate";
            dgvMdc.Columns.Add(colInStorageDate);

            CalendarColumn colInStorageDate1 = new CalendarColumn();
            colInStorageDate1.HeaderText = "入库时间";
            colInStorageDate1.DataPropertyName = "InStorageDate";
            colInStorageDate1.Name = "InStorageDate";
            dgvMdc.Columns.Add(colInStorageDate1);

            // Add order does not matter, because the call below assigns every column a display
            // position.
            SellMdcColumnOrder();
        }
        /// <summary>
        /// Fixes display order, widths, hidden columns and row-header width for the western grid.
        /// btnFind_Click calls it again after each rebind so the layout stays the same.
        /// </summary>
        private void SellMdcColumnOrder() {
            // Every one of the 20 columns gets an index from 0 to 19, set in ascending order.
            // Setting a DisplayIndex shifts the other columns, but since each later assignment
            // only touches higher positions, the final order is the one listed. Leaving a column
            // out would let it land wherever the shifts put it.
            dgvMdc.Columns["Type"].DisplayIndex = 0;
            dgvMdc.Columns["BarCode"].DisplayIndex = 1;
            dgvMdc.Columns["Name"].DisplayIndex = 2;
            dgvMdc.Columns["Unit"].DisplayIndex = 3;
            dgvMdc.Columns["Count"].DisplayIndex = 4;
            dgvMdc.Columns["InPrice0"].DisplayIndex = 5;
            dgvMdc.Columns["OutPrice"].DisplayIndex = 6;
            dgvMdc.Columns["Discount"].DisplayIndex = 7;
            dgvMdc.Columns["RetailDate"].DisplayIndex = 8;
            dgvMdc.Columns["PayWayName"].DisplayIndex = 9;
            dgvMdc.Columns["ID"].DisplayIndex = 10;
            dgvMdc.Columns["Worker"].DisplayIndex = 11;
            dgvMdc.Columns["ProductionFactory"].DisplayIndex = 12;
            dgvMdc.Columns["LicenseTitle"].DisplayIndex = 13;
            dgvMdc.Columns["Standards"].DisplayIndex = 14;
            dgvMdc.Columns["BatchNumber"].DisplayIndex = 15;
            dgvMdc.Columns["ProductionDate"].DisplayIndex = 16;
            dgvMdc.Columns["EffectiveDate"].DisplayIndex = 17;
            dgvMdc.Columns["SupplyFactory"].DisplayIndex = 18;
            dgvMdc.Columns["InStorageDate"].DisplayIndex = 19;

            // Columns not listed here, such as ID and BarCode, keep the DataGridView default
            // width.
            dgvMdc.Columns["Count"].Width = 60;
            dgvMdc.Columns["InPrice0"].Width = 60;
            dgvMdc.Columns["OutPrice"].Width = 60;
            dgvMdc.Columns["BatchNumber"].Width = 60;
            dgvMdc.Columns["ProductionDate"].Width = 70;
            dgvMdc.Columns["EffectiveDate"].Width = 70;
            dgvMdc.Columns["SupplyFactory"].Width = 100;
            dgvMdc.Columns["InStorageDate"].Width = 70;
            dgvMdc.Columns["Worker"].Width = 60;
            dgvMdc.Columns["RetailDate"].Width = 70;
            dgvMdc.Columns["PayWayName"].Width = 60;
            dgvMdc.Columns["Type"].Width = 70;
            dgvMdc.Columns["Name"].Width = 100;
            dgvMdc.Columns["Unit"].Width = 40;
            dgvMdc.Columns["ProductionFactory"].Width = 100;
            dgvMdc.Columns["LicenseTitle"].Width = 60;
            dgvMdc.Columns["Standards"].Width = 60;
            dgvMdc.Columns["Discount"].Width = 40;

            // Runs again on each search, so the purchase price stays hidden after rebinding.
            dgvMdc.Columns["InPrice0"].Visible = false;

            dgvMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// Builds the Chinese-medicine grid's columns the same way as InitSellMdc. Here the
        /// consumption number is in "ConsumptionID", the item code in "ChsMdcID", and origin
        /// (ProductionArea) replaces the western grid's factory and licence columns.
        /// </summary>
        private void InitSellMdcChs() {
            dgvChsMdc.Columns.Clear();
            this.dgvChsMdc.AutoGenerateColumns = false;
            dgvChsMdc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvChsMdc.ColumnHeadersHeight = 30;

            DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
            colType.HeaderText = "分类";
            colType.DataPropertyName = "Type";
            colType.Name = "Type";
            this.dgvChsMdc.Columns.Add(colType);

            // A check-box column bound to IsPrescribe. SellMdcChsColumnOrder places it first.
            DataGridViewCheckBoxColumn colIsPrescribe = new DataGridViewCheckBoxColumn();
            colIsPrescribe.HeaderText = "是否坐堂处方";
            colIsPrescribe.DataPropertyName = "IsPrescribe";
            colIsPrescribe.Name = "IsPrescribe";
            this.dgvChsMdc.Columns.Add(colIsPrescribe);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            this.dgvChsMdc.Columns.Add(colName);

            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            colUnit.HeaderText = "单位";
            colUnit.DataPropertyName = "Unit";
            colUnit.Name = "Unit";
            this.dgvChsMdc.Columns.Add(colUnit);

            DataGridViewTextBoxColumn colProductionArea = new DataGridViewTextBoxColumn();
            colProductionArea.HeaderText = "产地";
            colProductionArea.DataPropertyName = "ProductionArea";
            colProductionArea.Name = "ProductionArea";
            this.dgvChsMdc.Columns.Add(colProductionArea);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            this.dgvChsMdc.Columns.Add(colStandards);

            // Bound to ChsMdcID. Both the chkID filter and the pattern-based Scraps filter in
            // GetChsSQLWhere test this field.
            DataGridViewTextBoxColumn colID = new DataGridViewTextBoxColumn();
            colID.HeaderText = "ID";
            colID.DataPropertyName = "ChsMdcID";
            colID.Name = "ChsMdcID";
            this.dgvChsMdc.Columns.Add(colID);

            DataGridViewTextBoxColumn colConsumptionID = new DataGridViewTextBoxColumn();
            colConsumptionID.HeaderText = "消费单号";
            colConsumptionID.DataPropertyName = "ConsumptionID";
            colConsumptionID.Name = "ConsumptionID";
            this.dgvChsMdc.Columns.Add(colConsumptionID);

            // Quantity is shown with 3 decimals here, while the western grid uses a plain text
            // column.
            NumEditDataGridViewColumn colCount = new NumEditDataGridViewColumn();
            colCount.HeaderText = "出售数量";
            colCount.DataPropertyName = "Count";
            colCount.Name = "Count";
            colCount.DecimalLength = 3;
            this.dgvChsMdc.Columns.Add(colCount);

            DataGridViewTextBoxColumn colPayWay = new DataGridViewTextBoxColumn();
            colPayWay.HeaderText = "付款方式";
            colPayWay.DataPropertyName = "PayWayName";
            colPayWay.Name = "PayWayName";
            this.dgvChsMdc.Columns.Add(colPayWay);

            DataGridViewTextBoxColumn colWorker = new DataGridViewTextBoxColumn();
            colWorker.HeaderText = "出售人员";
            colWorker.DataPropertyName = "Worker";
            colWorker.Name = "Worker";
            this.dgvChsMdc.Columns.Add(colWorker);

            DataGridViewTextBoxColumn colDiscount = new DataGridViewTextBoxColumn();
            colDiscount.HeaderText = "折扣";
            colDiscount.DataPropertyName = "Discount";
            colDiscount.Name = "Discount";
            this.dgvChsMdc.Columns.Add(colDiscount);

            DataGridViewTextBoxColumn colInPrice = new DataGridViewTextBoxColumn();
            colInPrice.HeaderText = "进价";
            colInPrice.DataPropertyName = "InPrice0";
            colInPrice.Name = "InPrice0";
            this.dgvChsMdc.Columns.Add(colInPrice);

            DataGridViewTextBoxColumn colOutPrice = new DataGridViewTextBoxColumn();
            colOutPrice.HeaderText = "售价";
            colOutPrice.DataPropertyName = "OutPrice";
            colOutPrice.Name = "OutPrice";
            this.dgvChsMdc.Columns.Add(colOutPrice);

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            this.dgvChsMdc.Columns.Add(colSupplyFactory);

            // Built before the RetailDate column but added to the grid after it, at the line that
            // adds colInStorageDate. Display order is set later anyway.
            CalendarColumn colInStorageDate = new CalendarColumn();
            colInStorageDate.HeaderText = "入库时间";
            colInStorageDate.DataPropertyName = "InStorageDate";
            colInStorageDate.Name = "InStorageDate";

            CalendarColumn colInStorageDate1 = new CalendarColumn();
            colInStorageDate1.HeaderText = "出售时间";
            colInStorageDate1.DataPropertyName = "RetailDate";
            colInStorageDate1.Name = "RetailDate";
            this.dgvChsMdc.Columns.Add(colInStorageDate1);

            // Added last, after RetailDate, so it is the final column in the collection.
            this.dgvChsMdc.Columns.Add(colInStorageDate);

            SellMdcChsColumnOrder();
        }
        /// <summary>
        /// Display order for all 17 columns runs from 0 to 16 in ascending order, the same pattern
        /// as SellMdcColumnOrder. For Type, the width of 100 set here is overwritten by the later
        /// assignment of 70.
        /// </summary>
        private void SellMdcChsColumnOrder() {
            dgvChsMdc.Columns["IsPrescribe"].DisplayIndex = 0;
            dgvChsMdc.Columns["Type"].DisplayIndex = 1;
            dgvChsMdc.Columns["Type"].Width = 100;
            dgvChsMdc.Columns["ChsMdcID"].DisplayIndex = 2;
            dgvChsMdc.Columns["Name"].DisplayIndex = 3;
            dgvChsMdc.Columns["Unit"].DisplayIndex = 4;
            dgvChsMdc.Columns["Count"].DisplayIndex = 5;
            dgvChsMdc.Columns["InPrice0"].DisplayIndex = 6;
            dgvChsMdc.Columns["OutPrice"].DisplayIndex = 7;
            dgvChsMdc.Columns["Discount"].DisplayIndex = 8;
            dgvChsMdc.Columns["RetailDate"].DisplayIndex = 9;
            dgvChsMdc.Columns["PayWayName"].DisplayIndex = 10;
            dgvChsMdc.Columns["ConsumptionID"].DisplayIndex = 11;
            dgvChsMdc.Columns["Worker"].DisplayIndex = 12;
            dgvChsMdc.Columns["ProductionArea"].DisplayIndex = 13;
            dgvChsMdc.Columns["Standards"].DisplayIndex = 14;
            dgvChsMdc.Columns["SupplyFactory"].DisplayIndex = 15;
            dgvChsMdc.Columns["InStorageDate"].DisplayIndex = 16;

            dgvChsMdc.Columns["Count"].Width = 70;
            dgvChsMdc.Columns["InPrice0"].Width = 60;
            dgvChsMdc.Columns["OutPrice"].Width = 60;
            dgvChsMdc.Columns["SupplyFactory"].Width = 100;
            dgvChsMdc.Columns["InStorageDate"].Width = 80;
            dgvChsMdc.Columns["PayWayName"].Width = 60;
            dgvChsMdc.Columns["RetailDate"].Width = 80;
            dgvChsMdc.Columns["Worker"].Width = 60;
            dgvChsMdc.Columns["Type"].Width = 70;
            dgvChsMdc.Columns["Name"].Width = 100;
            dgvChsMdc.Columns["Unit"].Width = 40;
            dgvChsMdc.Columns["IsPrescribe"].Width = 50;
            dgvChsMdc.Columns["ProductionArea"].Width = 100;
            dgvChsMdc.Columns["Standards"].Width = 60;
            dgvChsMdc.Columns["Discount"].Width = 40;
            dgvChsMdc.Columns["ChsMdcID"].Width = 60;

            // Hides the purchase price on every call. OutPrice keeps whatever visibility the
            // constructor set.
            dgvChsMdc.Columns["InPrice0"].Visible = false;
            dgvChsMdc.RowHeadersWidth = 25;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. null comes back as null, which string.Format writes as an empty
        /// string, giving ''.
        /// </summary>
        private static string SqlText(string value) {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the condition string for RetailBLL.FindSell from the western tab's checked
        /// filters. Each block checks strSql against the empty string to choose between a bare
        /// condition and one starting with " and ". Text and Tag values go through SqlText before
        /// being quoted. Unchecked filters add nothing.
        /// </summary>
        private string GetSQLWhere() {
            string strS = "";
            string strWhere = "";
            // strSql starts as a single space. This string is what the empty-string checks below
            // compare against.
            string strSql = " ";
            string strScraps = "";
            //出售日期
            if (chkSellDate.Checked) {
                // DateTime values are formatted with the current culture's default format and
                // wrapped in Cdate(...) for the database to convert. Only the .Date part is used,
                // so the start and end bounds are midnight of each chosen day.
                if (strSql == "") {
                    // When both pickers show the same day, one equality test on RetailDate is
                    // written instead of a >= / <= pair.
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strSql = string.Format("  Retail.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        strSql += string.Format(" Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
                else {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strSql = string.Format(" and Retail.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        strSql += string.Format(" and Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
            }

            //生产厂商
            if (chkProductionFactory.Checked) {
                // strWhere is reset for each combo-based filter, so a null Tag gives an empty code
                // ('') rather than the previous filter's code.
                strWhere = "";
                // The factory code comes from the combo's Tag, set when the selection changes.
                // chkProductionFactory_CheckedChanged clears it each time the box is toggled.
                if (cboProductionFactory.Tag != null) {
                    strWhere = cboProductionFactory.Tag as string;
                }
                if (strSql == "") {
                    strSql = string.Format(" ProductionFactoryCode='{0}'", SqlText(strWhere));
                }
                else {
                    strSql += string.Format(" and ProductionFactoryCode='{0}'", SqlText(strWhere));
                }
            }
            //供应厂商
            if (chkSupplyFactory.Checked) {
                strWhere = "";
                if (cboSupplyFactory.Tag != null) {
                    strWhere = cboSupplyFactory.Tag as string;
                }
                if (strSql == "") {
                    strSql = string.Format(" SupplyFactoryCode='{0}'", SqlText(strWhere));
                }
                else {
                    strSql += string.Format(" and SupplyFactoryCode='{0}'", SqlText(strWhere));
                }
            }
            //药品条形码
            if (chkBarCode.Checked) {
                if (strSql == "") {
                    strSql = string.Format("  Retail.BarCode='{0}'", SqlText(this.txtBarCode.Text));
                }
                else {
                    strSql += string.Format(" and Retail.BarCode='{0}'", SqlText(this.txtBarCode.Text));
                }
            }
            //药品名称
            if (chkName.Checked) {
                if (strSql == "") {
                    strSql = string.Format(" Name='{0}'", SqlText(this.txtName.Text));
                }
                else {
                    strSql += string.Format(" and Name='{0}'", SqlText(this.txtName.Text));
                }
            }
            //药品产品批号
            if (chkBatchNumber.Checked) {
                if (strSql == "") {
                    strSql = string.Format(" BatchNumber='{0}'", SqlText(this.txtBatchNumber.Text));
                }
                else {
                    strSql += string.Format(" and BatchNumber='{0}'", SqlText(this.txtBatchNumber.Text));
                }
            }
            //支付方式
            if (chkPayWay.Checked) {
                // If no pay-way item has set Tag, this checked filter adds no condition at all.
                if (strSql == "") {
                    if (this.cboPayWay.Tag != null)
                        strSql = string.Format(" PayWay='{0}'", SqlText(this.cboPayWay.Tag as string));
                }
                else {
                    if (this.cboPayWay.Tag != null)
                        strSql += string.Format(" and PayWay='{0}'", SqlText(this.cboPayWay.Tag as string));
                }
            }
            //出售人员
            if (chkWork.Checked) {
                if (strSql == "") {
                    strSql = string.Format(" Consumption.Worker='{0}'", SqlText(this.txtWork.Text));
                }
                else {
                    strSql += string.Format(" and Consumption.Worker='{0}'", SqlText(this.txtWork.Text));
                }
            }
            //消费单号
            if (chkConpID.Checked) {
                if (strSql == "") {
                    strSql = string.Format(" Consumption.ID='{0}'", SqlText(this.txtConpID.Text));
                }
                else {
                    strSql += string.Format(" and Consumption.ID='{0}'", SqlText(this.txtConpID.Text));
                }
            }
            //拆零情况
            strScraps = "";
            // chkScraps is a three-state box that starts Indeterminate (designer). Checked keeps
            // rows whose BarCode matches the pattern '%*', Unchecked keeps rows that do not match,
            // and Indeterminate adds no condition.
            switch (chkScraps.CheckState) {
                case CheckState.Checked: {
                        if (strSql == "") {
                            strScraps += "  Retail.BarCode  like '%*'";
                        }
                        else {
                            strScraps += " and  Retail.BarCode  like '%*'";
                        }
                        break;
                    }
                case CheckState.Unchecked: {
                        if (strSql == "") {
                            strScraps += "  Retail.BarCode not like '%*'";
                        }
                        else {
                            strScraps += " and  Retail.BarCode not like '%*'";
                        }
                        break;
                    }
            }
            // strS is empty here, so the result is the date and field conditions followed by the
            // scraps condition.
            strS = strS + strSql + strScraps;
            return strS;
        }
        /// <summary>
        /// The Chinese-medicine counterpart of GetSQLWhere, feeding RetailChsBLL.FindRetailChs. It
        /// uses the shared sell-date pickers but its own tab's controls. The scraps pattern tests
        /// ChsMdcID instead of BarCode, and strS starts as a single space.
        /// </summary>
        private string GetChsSQLWhere() {
            string strS = " ";
            string strWhere = "";
            string strSql = " ";
            string strScraps = "";
            //出售日期
            if (chkSellDate.Checked) {
                if (strSql == "") {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strSql = string.Format(" RetailChs.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        strSql = string.Format(" RetailChs.RetailDate >=Cdate(('{0}') and RetailChs.RetailDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
                else {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strSql = string.Format(" and RetailChs.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        strSql += string.Format(" and RetailChs.RetailDate >=Cdate('{0}') and RetailChs.RetailDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
            }
            //产地
            if (chkProductionArea.Checked) {
                // Origin code from cboProductionArea.Tag. A null Tag gives ''.
                strWhere = "";
                if (cboProductionArea.Tag != null) {
                    strWhere = cboProductionArea.Tag as string;
                }
                if (strSql == "") {
                    strSql = string.Format(" ProductionAreaCode='{0}'", SqlText(strWhere));
                }
                else {
                    strSql += string.Format(" and ProductionAreaCode='{0}'", SqlText(strWhere));
                }
            }
            //供应厂商
            if (chkChsSupplyFactory.Checked) {
                strWhere = "";
                if (cboChsSupplyFactory.Tag != null) {
                    strWhere = cboChsSupplyFactory.Tag as string;
                }
                if (strSql == "") {
                    strSql = string.Format(" SupplyFactoryCode='{0}'", SqlText(strWhere));
                }
                else {
                    strSql += string.Format(" and SupplyFactoryCode='{0}'", SqlText(strWhere));
                }
            }
            //ID
            if (chkID.Checked) {
                // Matches the item code exactly as typed, after quote doubling.
                if (strSql == "") {
                    strSql = string.Format(" RetailChs.ChsMdcID='{0}'", SqlText(this.txtID.Text));
                }
                else {
                    strSql += string.Format(" and RetailChs.ChsMdcID='{0}'", SqlText(this.txtID.Text));
                }
            }
            //名称
            if (chkChsName.Checked) {
                if (strSql == "") {
                    strSql = string.Format(" Name='{0}'", SqlText(this.txtChsName.Text));
                }
                else {
                    strSql += string.Format(" and Name='{0}'", SqlText(this.txtChsName.Text));
                }
            }
            //出售人员
            if (chkChsWork.Checked) {
                if (strSql == "") {
                    strSql = string.Format(" Consumption.Worker='{0}'", SqlText(this.txtChsWork.Text));
                }
                else {
                    strSql += string.Format(" and Consumption.Worker='{0}'", SqlText(this.txtChsWork.Text));
                }
            }
            //消费单号
            if (chkConpChsID.Checked) {
                if (strSql == "") {
                    strSql = string.Format(" RetailChs.ConsumptionID='{0}'", SqlText(this.txtConpChsID.Text));
                }
                else {
                    strSql += string.Format(" and RetailChs.ConsumptionID='{0}'", SqlText(this.txtConpChsID.Text));
                }
            }
            //支付方式
            if (chkChsPayWay.Checked) {
                if (strSql == "") {
                    if (this.cboChsPayWay.Tag != null)
                        strSql = string.Format(" PayWay='{0}'", SqlText(this.cboChsPayWay.Tag as string));
                }
                else {
                    if (this.cboChsPayWay.Tag != null)
                        strSql += string.Format(" and PayWay='{0}'", SqlText(this.cboChsPayWay.Tag as string));
                }
            }
            //拆零情况
            strScraps = "";
            // chkChsScraps works like chkScraps: Checked matches the pattern, Unchecked excludes
            // it, and Indeterminate (the designer default) adds nothing. strScraps is assigned
            // rather than appended, but it starts empty anyway.
            switch (chkChsScraps.CheckState) {
                case CheckState.Checked: {
                        if (strSql == "") {
                            strScraps = " RetailChs.ChsMdcID  like '%*'";
                        }
                        else {
                            strScraps = "and RetailChs.ChsMdcID  like '%*'";
                        }
                        break;
                    }
                case CheckState.Unchecked: {
                        if (strSql == "") {
                            strScraps = " RetailChs.ChsMdcID not like '%*'";
                        }
                        else {
                            strScraps = " and RetailChs.ChsMdcID not like '%*'";
                        }
                        break;
                    }
            }
            // The leading space in strS comes before whatever conditions were built.
            strS = strS + strSql + strScraps;
            return strS;
        }
        /// <summary>
        /// Wired to chkSellDate in the designer. It only enables the pickers; whether the date
        /// condition is used depends on chkSellDate.Checked inside the where-clause builders.
        /// </summary>
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e) {
            dtpStart.Enabled = chkSellDate.Checked;
            dtpEnd.Enabled = chkSellDate.Checked;
        }
        /// <summary>
        /// Clearing both Tag and Text on every toggle means an old factory code is never sent after
        /// the box is re-checked. The user has to choose again.
        /// </summary>
        private void chkProductionFactory_CheckedChanged(object sender, EventArgs e) {
            this.cboProductionFactory.Enabled = chkProductionFactory.Checked;
            this.cboProductionFactory.Tag = null;
            this.cboProductionFactory.Text = "";
        }
        #region Chk
        private void chkBarCode_CheckedChanged(object sender, EventArgs e) {
            this.txtBarCode.Enabled = chkBarCode.Checked;
            this.txtBarCode.Text = "";
        }
        private void chkSupplyFactory_CheckedChanged(object sender, EventArgs e) {
            this.cboSupplyFactory.Enabled = chkSupplyFactory.Checked;
            this.cboSupplyFactory.Tag = null;
            this.cboSupplyFactory.Text = "";
        }
        private void chkName_CheckedChanged(object sender, EventArgs e) {
            this.txtName.Enabled = chkName.Checked;
            this.txtName.Text = "";
        }
        /// <summary>
        /// Each change of selection in this ComboxChsCode runs its SelectTagCode. GetSQLWhere later
        /// reads the control's Tag as the factory code.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e) {
            cboProductionFactory.SelectTagCode();
        }
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e) {
            cboSupplyFactory.SelectTagCode();
        }

        #endregion
        #region 查找,导出
        /// <summary>
        /// Runs the search for whichever tab is selected, rebinds that grid, reapplies its layout,
        /// and updates the export button and the record-count label. Any exception is shown in a
        /// message box instead of being passed on.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e) {
            try {
                // The full picker values are compared even when the date filter is off. A start
                // later than the end stops the search and marks dtpStart through the
                // ErrorProvider.
                if (dtpStart.Value > dtpEnd.Value) {
                    error.SetError(dtpStart, "起始日期大于终止日期！");
                    return;
                }
                error.SetError(dtpStart, "");
                // Tabs are told apart by page name. Only one page is normally left after Init, so
                // this decides which query and grid are used.
                if (tbcFind.SelectedTab.Name == tbpMdc.Name) {
                    RetailBLL retailBLL = new RetailBLL();
                    // The where string is built fresh from the current control state on every
                    // click. No earlier filter string is kept.
                    dgvMdc.DataSource = retailBLL.FindSell(this.GetSQLWhere());
                    // Reapplied after binding so the fixed order, widths and hidden purchase-price
                    // column stay the same whatever the result source contains.
                    SellMdcColumnOrder();
                    // AllowUserToAddRows is false (designer), so RowCount counts only result rows.
                    // Zero rows disables export.
                    if (dgvMdc.RowCount > 0) {
                        btnExcel.Enabled = true;
                    }
                    else {
                        btnExcel.Enabled = false;
                    }
                    // For example, 12 rows produce 找到12条记录！.
                    lblMessage.Text = string.Format("找到{0}条记录！", dgvMdc.RowCount);
                }
                else {
                    // Chinese-medicine branch. It uses GetChsSQLWhere and its own column layout,
                    // but the same export button and message label.
                    RetailChsBLL retailChsBLL = new RetailChsBLL();
                    dgvChsMdc.DataSource = retailChsBLL.FindRetailChs(this.GetChsSQLWhere());
                    SellMdcChsColumnOrder();
                    if (dgvChsMdc.RowCount > 0) {
                        btnExcel.Enabled = true;
                    }
                    else {
                        btnExcel.Enabled = false;
                    }
                    lblMessage.Text = string.Format("找到{0}条记录！", dgvChsMdc.RowCount);
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Exports the grid of the selected tab. Progress reaches the host through the
        /// ExcelCompelete subscription made in Init.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e) {
            try {
                if (tbcFind.SelectedTab.Name == tbpMdc.Name) {
                    // The name is a fixed prefix plus the current date as six digits: two-digit
                    // year, month and day.
                    this.dgvMdc.ToExcel("药品出售" + System.DateTime.Now.ToString("yyMMdd"), this);
                }
                else {
                    this.dgvChsMdc.ToExcel("中药出售" + System.DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Chk
        /// <summary>
        /// Like the western factory combo: SelectTagCode runs on each selection change, and
        /// GetChsSQLWhere reads Tag as the origin code.
        /// </summary>
        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e) {
            this.cboProductionArea.SelectTagCode();
        }
        private void cboChsSupplyFactory_SelectedIndexChanged(object sender, EventArgs e) {
            this.cboChsSupplyFactory.SelectTagCode();
        }
        private void chkProductionArea_CheckedChanged(object sender, EventArgs e) {
            this.cboProductionArea.Enabled = chkProductionArea.Checked;
            this.cboProductionArea.Tag = null;
            this.cboProductionArea.Text = "";
        }
        private void chkChsSupplyFactory_CheckedChanged(object sender, EventArgs e) {
            this.cboChsSupplyFactory.Enabled = chkChsSupplyFactory.Checked;
            this.cboChsSupplyFactory.Tag = null;
            this.cboChsSupplyFactory.Text = "";
        }
        private void chkID_CheckedChanged(object sender, EventArgs e) {
            this.txtID.Enabled = chkID.Checked;
            this.txtID.Text = "";
        }
        private void chkChsName_CheckedChanged(object sender, EventArgs e) {
            this.txtChsName.Enabled = chkChsName.Checked;
            this.txtChsName.Text = "";
        }
        private void chkBatchNumber_CheckedChanged(object sender, EventArgs e) {
            this.txtBatchNumber.Enabled = chkBatchNumber.Checked;
            this.txtBatchNumber.Text = "";
        }
        private void chkWork_CheckedChanged(object sender, EventArgs e) {
            this.txtWork.Enabled = chkWork.Checked;
            this.txtWork.Text = "";
        }
        private void chkChsWork_CheckedChanged(object sender, EventArgs e) {
            this.txtChsWork.Enabled = chkChsWork.Checked;
            this.txtChsWork.Text = "";
        }
       
        /// <summary>
        /// Keeps the shared export button in step with the grid that is now visible. A tab whose
        /// grid has never been searched has zero rows, so export is disabled there.
        /// </summary>
        private void tbcFind_SelectedIndexChanged(object sender, EventArgs e) {
            if (tbcFind.SelectedTab.Name == tbpMdc.Name) {
                if (dgvMdc.RowCount > 0) {
                    btnExcel.Enabled = true;
                }
                else {
                    btnExcel.Enabled = false;
                }
            }
            else {
                if (dgvChsMdc.RowCount > 0) {
                    btnExcel.Enabled = true;
                }
                else {
                    btnExcel.Enabled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Only enables or disables the combo. Tag is kept, so the last chosen pay-way code is
        /// still used when the box is checked again.
        /// </summary>
        private void chkPayWay_CheckedChanged(object sender, EventArgs e) {
            cboPayWay.Enabled = chkPayWay.Checked;
        }
        private void chkChsPayWay_CheckedChanged(object sender, EventArgs e) {
            cboChsPayWay.Enabled = chkChsPayWay.Checked;
        }
        /// <summary>
        /// Copies the selected Bind item's Code into Tag. Tag is the only place GetSQLWhere reads
        /// the pay-way code from.
        /// </summary>
        private void cboPayWay_SelectedIndexChanged(object sender, EventArgs e) {
            Bind bind = cboPayWay.SelectedItem as Bind;
            cboPayWay.Tag = bind.Code;
        }
        /// <summary>
        /// Same as cboPayWay_SelectedIndexChanged, for the Chinese tab. Until this runs,
        /// cboChsPayWay.Tag is null and the pay-way filter is skipped.
        /// </summary>
        private void cboChsPayWay_SelectedIndexChanged(object sender, EventArgs e) {
            Bind bind = cboChsPayWay.SelectedItem as Bind;
            cboChsPayWay.Tag = bind.Code;
        }

        private void chkConpID_CheckedChanged(object sender, EventArgs e) {
            this.txtConpID.Enabled = chkConpID.Checked;
            this.txtConpID.Text = "";
        }

        private void chkConpChsID_CheckedChanged(object sender, EventArgs e) {
            this.txtConpChsID.Enabled = chkConpChsID.Checked;
            this.txtConpChsID.Text = "";
        }

        /// <summary>
        /// Sends the consumption number of the selected row to PrintTicket subscribers. Nothing
        /// happens without a subscriber or without result rows, and failures are shown in a message
        /// box.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) {
            try {
                // Checking for subscribers first means an unsubscribed form ignores the click
                // without reading any row.
                if (PrintTicket != null) {
                    if (tbcFind.SelectedTab.Name == tbpMdc.Name) {
                        if (dgvMdc.RowCount > 0) {
                            // MultiSelect is false and selection is by full row (designer), so
                            // SelectedRows[0] is the one highlighted row. The western grid keeps
                            // the consumption number in "ID".
                            PrintTicket(dgvMdc.SelectedRows[0].Cells["ID"].Value.ToString());
                        }
                    }
                    else {
                        if (dgvChsMdc.RowCount > 0) {
                            // The Chinese grid keeps the consumption number in "ConsumptionID",
                            // not in "ChsMdcID".
                            PrintTicket(dgvChsMdc.SelectedRows[0].Cells["ConsumptionID"].Value.ToString());
                        }
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
