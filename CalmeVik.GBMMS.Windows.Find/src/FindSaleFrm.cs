/*
 * Drives a sales-record query window with two tabs, one per medicine type and each with its own
 * filter panel and result grid. The constructor builds both grids' columns, removes tabs according
 * to the system settings and the isMdc flag, and fills the worker and pay-way lists. Each filter
 * checkbox enables its input and clears it. The find button turns the checked filters on the shown
 * tab into a WHERE fragment and binds the result to that tab's grid. Export and ticket printing
 * then act on the grid of the selected tab, and their progress and ticket requests go out through
 * this form's two events.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.BLL;
using System.Data;
using CalmeVik.CSharp;
using CalmeVik.GBMMS;
using CalmeVik.CSharp.Ctrl;
using System.Collections.Generic;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.Find
{
    public partial class FindSaleFrm : Form
    {
        /// <summary>
        /// Carries the export progress value that either grid reports, passed on unchanged by
        /// Completing.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// Raised once for each ExcelCompelete notification from either grid; with no subscriber
        /// the progress is dropped.
        /// </summary>
        public event CompleteHandler Completed;
        /// <summary>
        /// Receives the consumption ID of the selected result row so a subscriber can print its
        /// ticket.
        /// </summary>
        public delegate void PrintTicketHandler(string consumptionID);
        /// <summary>
        /// This form does no printing itself: btnPrint_Click only raises this event, and does
        /// nothing when no handler is attached.
        /// </summary>
        public event PrintTicketHandler PrintTicket;
        /// <summary>
        /// Supplies the two pay-way item lists that Init loads into the pay-way combo boxes.
        /// </summary>
        private CalmeVik.GBMMS.Facade.SellMedicineFCD sellMedicineFCD = new CalmeVik.GBMMS.Facade.SellMedicineFCD();
        /// <summary>
        /// Source of the user table whose Name column fills both worker combo boxes.
        /// </summary>
        private CalmeVik.GBMMS.BLL.UserBLL userBLL = new CalmeVik.GBMMS.BLL.UserBLL();

        /// <summary>
        /// isMdc chooses which single tab stays visible. The permission object controls whether the
        /// sale-price column is shown on both grids.
        /// </summary>
        public FindSaleFrm(bool isMdc, CalmeVik.GBMMS.Model.MdcRoomPermission mdcRoomPermission)
        {
            // Creates the designer controls. Init and the column lookups below both need them to
            // exist first.
            InitializeComponent();
            // Init must run before the next two lines, because it creates the "OutPrice" columns
            // that they index by name.
            Init(isMdc);

			// The column is only hidden, so its data is still bound and still present in the row
			// cells.
			this.dgvMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
			this.dgvChsMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // A null value passes straight through. string.Format then renders it as empty text,
            // so a missing Tag becomes ''.
            if (value == null)
                return null;
            // Doubles each single quote so a value cannot close the SQL literal; for example, a'b
            // becomes a''b.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 赋值经办人
        /// </summary>
        private void SetWork()
        {
            // Only txtWork is cleared here. This is the one call made, from Init, so txtChsWork
            // starts empty anyway.
            txtWork.Items.Clear();
            // Both worker boxes list the same users, one item per row, using each row's Name
            // column.
            DataTable dt = userBLL.GetUserInfo();
            foreach (DataRow dr in dt.Rows)
            {
                txtWork.Items.Add(dr["Name"].ToString());
                txtChsWork.Items.Add(dr["Name"].ToString());
            }
        }
        /// <summary>
        /// 初始化窗体
        /// </summary>
        /// <param name="isMdc">isMdc为true时是药品查询</param>
        private void Init(bool isMdc)
        {
            // Both grids get their columns even if a tab is removed later, so the constructor's
            // Columns["OutPrice"] lookups always succeed.
            this.InitSellMdc();
            this.InitSellMdcChs();
            // Settings run first. The isMdc step below can remove the remaining tab as well.
            if (SysDispositionFCD.Medicine == false)
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }

            if (SysDispositionFCD.MedicineChinese == false)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }

            // Only one tab stays after this step. isMdc true keeps the Western-medicine tab and
            // false keeps the Chinese one, whatever the settings above removed.
            if (isMdc)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            else
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }
            this.SetWork();
            // Forces a single-line height on the custom code combo boxes, whose designer heights
            // are 18 and 22.
            cboProductionFactory.Height = 20;
            cboSupplyFactory.Height = 20;
            cboProductionArea.Height = 20;
            cboChsSupplyFactory.Height = 20;
            cboPayWay.Items.Clear();
            // ValueMember and DisplayMember are set before AddRange so the items show their Name.
            // The handler reads Code back from the selected item.
            cboPayWay.ValueMember = "Code";
            cboPayWay.DisplayMember = "Name";
            cboPayWay.Items.AddRange(sellMedicineFCD.GetMdsJS());
            // Presets the Western pay-way box by display text. The Chinese box gets no preset, so
            // its Tag stays null until the user picks an item.
            cboPayWay.Text = "现金";
            cboChsPayWay.Items.Clear();
            cboChsPayWay.ValueMember = "Code";
            cboChsPayWay.DisplayMember = "Name";
            cboChsPayWay.Items.AddRange(sellMedicineFCD.GetMdsChsJS());
            // Both pickers start at the current date and time. btnFind_Click compares these full
            // values, while the filters use only the date part.
            this.dtpStart.Value = System.DateTime.Now;
            this.dtpEnd.Value = System.DateTime.Now;
            // Both grids report export progress to the same handler, so Completed fires for
            // whichever tab exported.
            this.dgvMdc.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            this.dgvChsMdc.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);

        }
        /// <summary>
        /// Relays a grid's export progress to this form's Completed subscribers, if any are
        /// attached.
        /// </summary>
        private void Completing(int peresent)
        {
            if (this.Completed != null)
                this.Completed(peresent);
        }
        /// <summary>
        /// Builds the Western-medicine grid's columns by hand. Because AutoGenerateColumns is off,
        /// only these columns appear after binding, and each DataPropertyName must match a column
        /// returned by RetailBLL.FindSale.
        /// </summary>
        private void InitSellMdc()
        {
            
            // Clears any existing columns so the fixed set below is added only once.
            this.dgvMdc.Columns.Clear();
            this.dgvMdc.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
            colType.HeaderText = "分类";
            colType.DataPropertyName = "Type";
            colType.Name = "Type";
            this.dgvMdc.Columns.Add(colType);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            this.dgvMdc.Columns.Add(colName);

            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            colUnit.HeaderText = "单位";
            colUnit.DataPropertyName = "Unit";
            colUnit.Name = "Unit";
            this.dgvMdc.Columns.Add(colUnit);

            DataGridViewTextBoxColumn colProductionFactory = new DataGridViewTextBoxColumn();
            colProductionFactory.HeaderText = "生产厂商";
            colProductionFactory.DataPropertyName = "ProductionFactory";
            colProductionFactory.Name = "ProductionFactory";
            this.dgvMdc.Columns.Add(colProductionFactory);

            DataGridViewTextBoxColumn colLicenseTitle = new DataGridViewTextBoxColumn();
            colLicenseTitle.HeaderText = "批准文号";
            colLicenseTitle.DataPropertyName = "LicenseTitle";
            colLicenseTitle.Name = "LicenseTitle";
            this.dgvMdc.Columns.Add(colLicenseTitle);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            this.dgvMdc.Columns.Add(colStandards);

            // The column is named "ID" and bound to the ID field, but its header reads as the
            // consumption number. btnPrint_Click reads this cell by the name "ID".
            DataGridViewTextBoxColumn colBatchNumber = new DataGridViewTextBoxColumn();
            colBatchNumber.HeaderText = "消费单号";
            colBatchNumber.DataPropertyName = "ID";
            colBatchNumber.Name = "ID";
            this.dgvMdc.Columns.Add(colBatchNumber);

            DataGridViewTextBoxColumn colBarCode = new DataGridViewTextBoxColumn();
            colBarCode.HeaderText = "条形码";
            colBarCode.DataPropertyName = "BarCode";
            colBarCode.Name = "BarCode";
            this.dgvMdc.Columns.Add(colBarCode);

            // Purchase-price column with two decimals. SellMdcColumnOrder keeps it hidden, but its
            // values still come in with the bound rows.
            NumEditDataGridViewColumn colInPrice0 = new NumEditDataGridViewColumn();
            colInPrice0.HeaderText = "进价";
            colInPrice0.DataPropertyName = "InPrice0";
            colInPrice0.DecimalLength = 2;
            colInPrice0.Name = "InPrice0";
            this.dgvMdc.Columns.Add(colInPrice0);

			// The constructor looks this column up by the name "OutPrice" to apply the price
			// permission.
			NumEditDataGridViewColumn colOutPrice = new NumEditDataGridViewColumn();
			colOutPrice.HeaderText = "售价";
			colOutPrice.DataPropertyName = "OutPrice";
			colOutPrice.Name = "OutPrice";
			colOutPrice.DecimalLength = 2;
			this.dgvMdc.Columns.Add(colOutPrice);

            CalendarColumn colProductionDate = new CalendarColumn();
            colProductionDate.HeaderText = "生产日期";
            colProductionDate.DataPropertyName = "ProductionDate";
            colProductionDate.Name = "ProductionDate";
            this.dgvMdc.Columns.Add(colProductionDate);

            CalendarColumn colEffectiveDate = new CalendarColumn();
            colEffectiveDate.HeaderText = "有效日期";
            colEffectiveDate.DataPropertyName = "EffectiveDate";
            colEffectiveDate.Name = "EffectiveDate";
            this.dgvMdc.Columns.Add(colEffectiveDate);

            DataGridViewTextBoxColumn colBarChBatchNumbercode = new DataGridViewTextBoxColumn();
            colBarChBatchNumbercode.HeaderText = "产品批号";
            colBarChBatchNumbercode.DataPropertyName = "BatchNumber";
            colBarChBatchNumbercode.Name = "BatchNumber";
            this.dgvMdc.Columns.Add(colBarChBatchNumbercode);

            DataGridViewTextBoxColumn colCount = new DataGridViewTextBoxColumn();
            colCount.HeaderText = "出售数量";
            colCount.DataPropertyName = "Count";
            colCount.Name = "Count";
            this.dgvMdc.Columns.Add(colCount);



            DataGridViewTextBoxColumn colPayWayName = new DataGridViewTextBoxColumn();
            colPayWayName.HeaderText = "付款方式";
            colPayWayName.DataPropertyName = "PayWayName";
            colPayWayName.Name = "PayWayName";
            this.dgvMdc.Columns.Add(colPayWayName);

            DataGridViewTextBoxColumn colWorker = new DataGridViewTextBoxColumn();
            colWorker.HeaderText = "出售人员";
            colWorker.DataPropertyName = "Worker";
            colWorker.Name = "Worker";
            this.dgvMdc.Columns.Add(colWorker);

            DataGridViewTextBoxColumn colZK = new DataGridViewTextBoxColumn();
            colZK.HeaderText = "折扣";
            colZK.DataPropertyName = "Discount";
            colZK.Name = "Discount";
            this.dgvMdc.Columns.Add(colZK);

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            this.dgvMdc.Columns.Add(colSupplyFactory);

            CalendarColumn colRetailDate = new CalendarColumn();
            colRetailDate.HeaderText = "出售时间";
            colRetailDate.DataPropertyName = "RetailDate";
            colRetailDate.Name = "RetailDate";
            this.dgvMdc.Columns.Add(colRetailDate);

            CalendarColumn colInStorageDate = new CalendarColumn();
            colInStorageDate.HeaderText = "入库时间";
            colInStorageDate.DataPropertyName = "InStorageDate";
            colInStorageDate.Name = "InStorageDate";
            this.dgvMdc.Columns.Add(colInStorageDate);
            // Applies display order and widths here, and again after every bind in btnFind_Click.
            this.SellMdcColumnOrder();

        }

        /// <summary>
        /// Sets the visible column order and widths of the Western grid by column name. Every name
        /// used here must exist from InitSellMdc, or the indexer returns null and the assignment
        /// throws.
        /// </summary>
        private void SellMdcColumnOrder()
        {
            // Assigning DisplayIndex shifts the other columns. Setting 0 through 19 in ascending
            // order leaves exactly this sequence, whatever the order in which the columns were
            // added.
            this.dgvMdc.Columns["Type"].DisplayIndex = 0;
            this.dgvMdc.Columns["BarCode"].DisplayIndex = 1;
            this.dgvMdc.Columns["Name"].DisplayIndex = 2;
            this.dgvMdc.Columns["Unit"].DisplayIndex = 3;
            this.dgvMdc.Columns["Count"].DisplayIndex = 4;
            this.dgvMdc.Columns["InPrice0"].DisplayIndex = 5;
            this.dgvMdc.Columns["OutPrice"].DisplayIndex = 6;
            this.dgvMdc.Columns["Discount"].DisplayIndex = 7;
            this.dgvMdc.Columns["RetailDate"].DisplayIndex = 8;
            this.dgvMdc.Columns["PayWayName"].DisplayIndex = 9;
            this.dgvMdc.Columns["ID"].DisplayIndex = 10;
            this.dgvMdc.Columns["Worker"].DisplayIndex = 11;
            this.dgvMdc.Columns["ProductionFactory"].DisplayIndex = 12;
            this.dgvMdc.Columns["LicenseTitle"].DisplayIndex = 13;
            this.dgvMdc.Columns["Standards"].DisplayIndex = 14;
            this.dgvMdc.Columns["BatchNumber"].DisplayIndex = 15;
            this.dgvMdc.Columns["ProductionDate"].DisplayIndex = 16;
            this.dgvMdc.Columns["EffectiveDate"].DisplayIndex = 17;
            this.dgvMdc.Columns["SupplyFactory"].DisplayIndex = 18;
            this.dgvMdc.Columns["InStorageDate"].DisplayIndex = 19;

            this.dgvMdc.Columns["Count"].Width = 60;
            this.dgvMdc.Columns["InPrice0"].Width = 60;
            this.dgvMdc.Columns["OutPrice"].Width = 60;
            this.dgvMdc.Columns["BatchNumber"].Width = 60;
            this.dgvMdc.Columns["ProductionDate"].Width = 70;
            this.dgvMdc.Columns["EffectiveDate"].Width = 70;
            this.dgvMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvMdc.Columns["InStorageDate"].Width = 70;

            this.dgvMdc.Columns["Worker"].Width = 60;
            this.dgvMdc.Columns["RetailDate"].Width = 70;
            this.dgvMdc.Columns["PayWayName"].Width = 60;
            this.dgvMdc.Columns["Type"].Width = 70;
            this.dgvMdc.Columns["Name"].Width = 100;
            this.dgvMdc.Columns["Unit"].Width = 40;
            this.dgvMdc.Columns["ProductionFactory"].Width = 100;
            this.dgvMdc.Columns["LicenseTitle"].Width = 60;
            this.dgvMdc.Columns["Standards"].Width = 60;
            this.dgvMdc.Columns["Discount"].Width = 40;
            // Hidden on every call, so rebinding never brings the purchase price back into view.
            this.dgvMdc.Columns["InPrice0"].Visible = false;
            this.dgvMdc.RowHeadersWidth = 25;
        }
        /// <summary>
        /// Builds the Chinese-medicine grid's columns the same way as InitSellMdc. Here
        /// DataPropertyName must match the columns returned by RetailChsBLL.FindSaleChs.
        /// </summary>
        private void InitSellMdcChs()
        {
            this.dgvChsMdc.Columns.Clear();
            this.dgvChsMdc.AutoGenerateColumns = false;
            // Overrides the designer's AutoSize header mode. Under AutoSize, a fixed
            // ColumnHeadersHeight is ignored, so the 30-pixel height on the next line would not
            // take effect.
            this.dgvChsMdc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvChsMdc.ColumnHeadersHeight = 30;

            DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
            colType.HeaderText = "分类";
            colType.DataPropertyName = "Type";
            colType.Name = "Type";
            this.dgvChsMdc.Columns.Add(colType);
            

            // Checkbox column bound to IsPrescribe, so that field is expected to hold true or
            // false values.
            DataGridViewCheckBoxColumn colPrescribe = new DataGridViewCheckBoxColumn();
            colPrescribe.HeaderText = "是否坐堂处方";
            colPrescribe.DataPropertyName = "IsPrescribe";
            colPrescribe.Name = "IsPrescribe";
            this.dgvChsMdc.Columns.Add(colPrescribe);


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



            // Named ChsMdcID. SellMdcChsColumnOrder and the ID filter in GetChsSQLWhere use this
            // name.
            DataGridViewTextBoxColumn colBatchNumber = new DataGridViewTextBoxColumn();
            colBatchNumber.HeaderText = "ID";
            colBatchNumber.DataPropertyName = "ChsMdcID";
            colBatchNumber.Name = "ChsMdcID";
            this.dgvChsMdc.Columns.Add(colBatchNumber);

            // btnPrint_Click reads this cell by name for the Chinese tab's ticket ID.
            DataGridViewTextBoxColumn colConsumptionID = new DataGridViewTextBoxColumn();
            colConsumptionID.HeaderText = "消费单号";
            colConsumptionID.DataPropertyName = "ConsumptionID";
            colConsumptionID.Name = "ConsumptionID";
            dgvChsMdc.Columns.Add(colConsumptionID);

            // Quantities here show three decimals, against no decimal setting on the Western
            // grid's count column.
            NumEditDataGridViewColumn colCount = new NumEditDataGridViewColumn();
            colCount.HeaderText = "出售数量";
            colCount.DataPropertyName = "Count";
            colCount.Name = "Count";
            colCount.DecimalLength = 3;
            this.dgvChsMdc.Columns.Add(colCount);

            DataGridViewTextBoxColumn colPayWayName = new DataGridViewTextBoxColumn();
            colPayWayName.HeaderText = "付款方式";
            colPayWayName.DataPropertyName = "PayWayName";
            colPayWayName.Name = "PayWayName";
            this.dgvChsMdc.Columns.Add(colPayWayName);

            DataGridViewTextBoxColumn colWorker = new DataGridViewTextBoxColumn();
            colWorker.HeaderText = "出售人员";
            colWorker.DataPropertyName = "Worker";
            colWorker.Name = "Worker";
            this.dgvChsMdc.Columns.Add(colWorker);

            DataGridViewTextBoxColumn colZK = new DataGridViewTextBoxColumn();
            colZK.HeaderText = "折扣";
            colZK.DataPropertyName = "Discount";
            colZK.Name = "Discount";
            this.dgvChsMdc.Columns.Add(colZK);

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

            // Created before RetailDate but added after it. The final position comes from
            // SellMdcChsColumnOrder, not from this order.
            CalendarColumn colInStorageDate = new CalendarColumn();
            colInStorageDate.HeaderText = "入库时间";
            colInStorageDate.DataPropertyName = "InStorageDate";
            colInStorageDate.Name = "InStorageDate";

            CalendarColumn colRetailDate = new CalendarColumn();
            colRetailDate.HeaderText = "出售时间";
            colRetailDate.DataPropertyName = "RetailDate";
            colRetailDate.Name = "RetailDate";
            dgvChsMdc.Columns.Add(colRetailDate);
            dgvChsMdc.Columns.Add(colInStorageDate);
            
            this.SellMdcChsColumnOrder();
        }
        /// <summary>
        /// Orders and sizes the Chinese grid's columns by name, with the same ascending
        /// DisplayIndex pattern as SellMdcColumnOrder, 0 through 16.
        /// </summary>
        private void SellMdcChsColumnOrder()
        {

            this.dgvChsMdc.Columns["IsPrescribe"].DisplayIndex = 0;
            this.dgvChsMdc.Columns["Type"].DisplayIndex = 1;
            // Overwritten later by the 70 assignment, so the final width of Type is 70.
            this.dgvChsMdc.Columns["Type"].Width = 100;
            this.dgvChsMdc.Columns["ChsMdcID"].DisplayIndex = 2;
            this.dgvChsMdc.Columns["Name"].DisplayIndex = 3;
            this.dgvChsMdc.Columns["Unit"].DisplayIndex = 4;
            this.dgvChsMdc.Columns["Count"].DisplayIndex = 5;
            this.dgvChsMdc.Columns["InPrice0"].DisplayIndex = 6;
            this.dgvChsMdc.Columns["OutPrice"].DisplayIndex = 7;
            this.dgvChsMdc.Columns["Discount"].DisplayIndex = 8;
            this.dgvChsMdc.Columns["RetailDate"].DisplayIndex = 9;
            this.dgvChsMdc.Columns["PayWayName"].DisplayIndex = 10;
            this.dgvChsMdc.Columns["ConsumptionID"].DisplayIndex = 11;
            this.dgvChsMdc.Columns["Worker"].DisplayIndex = 12;
            this.dgvChsMdc.Columns["ProductionArea"].DisplayIndex = 13;
            this.dgvChsMdc.Columns["Standards"].DisplayIndex = 14;
            this.dgvChsMdc.Columns["SupplyFactory"].DisplayIndex = 15;
            this.dgvChsMdc.Columns["InStorageDate"].DisplayIndex = 16;
            
            this.dgvChsMdc.Columns["Count"].Width = 70;
            this.dgvChsMdc.Columns["InPrice0"].Width = 60;
            this.dgvChsMdc.Columns["OutPrice"].Width = 60;
            this.dgvChsMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvChsMdc.Columns["InStorageDate"].Width = 80;
            
            this.dgvChsMdc.Columns["PayWayName"].Width = 60;
            this.dgvChsMdc.Columns["RetailDate"].Width = 80;
            this.dgvChsMdc.Columns["Worker"].Width = 60;
            this.dgvChsMdc.Columns["Type"].Width = 70;
            this.dgvChsMdc.Columns["Name"].Width = 100;
            this.dgvChsMdc.Columns["Unit"].Width = 40;
            this.dgvChsMdc.Columns["IsPrescribe"].Width = 50;
            this.dgvChsMdc.Columns["ProductionArea"].Width = 100;
            this.dgvChsMdc.Columns["Standards"].Width = 60;
            this.dgvChsMdc.Columns["Discount"].Width = 40;
            this.dgvChsMdc.Columns["ChsMdcID"].Width = 60;
            // Keeps the purchase-price column hidden after every rebind, as on the Western grid.
            this.dgvChsMdc.Columns["InPrice0"].Visible = false;
            this.dgvChsMdc.RowHeadersWidth = 25;
        }
        /// <summary>
        /// 获取西药查询条件
        /// </summary>
        /// <returns></returns>
        private string GetSQLWhere()
        {
            // Builds the Western-tab filter text from every checked condition. Because where
            // starts as a single space, the where == "" tests below are never true, so each clause
            // is taken from the else branch and begins with " and".
            string SQL = "";
            string strFind = "";
            string where = " ";
            string whereScraps;
            // When the start and end dates are equal, this assignment replaces where and tests
            // equality. Otherwise it appends an inclusive range. The dates are formatted as
            // DateTime text in the current culture.
            if (chkSellDate.Checked)
            {
                if (where == "")
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        where = string.Format("  Retail.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        where += string.Format(" Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        where = string.Format(" and Retail.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        where += string.Format(" and Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
            }
            if (chkProductionFactory.Checked)
            {
                // With no code chosen, Tag stays null and the clause compares the code column with
                // ''. A checked factory filter therefore always adds a condition.
                strFind = "";
                if (this.cboProductionFactory.Tag != null)
                {
                    strFind = EscapeSql(this.cboProductionFactory.Tag as string);
                }
                if (where == "")
                {
                    where = string.Format(" ProductionFactoryCode='{0}'", strFind);
                }
                else
                {
                    where += string.Format(" and ProductionFactoryCode='{0}'", strFind);
                }
            }

            if (chkSupplyFactory.Checked)
            {
                strFind = "";
                if (this.cboSupplyFactory.Tag != null)
                {
                    strFind = EscapeSql(this.cboSupplyFactory.Tag as string);
                }
                if (where == "")
                {
                    where = string.Format(" SupplyFactoryCode='{0}'", strFind);
                }
                else
                {
                    where += string.Format(" and SupplyFactoryCode='{0}'", strFind);
                }
            }
            if (chkBarCode.Checked)
            {
                if (where == "")
                {
                    where = string.Format("  Retail.BarCode='{0}'", EscapeSql(this.txtBarCode.Text));
                }
                else
                {
                    where += string.Format(" and Retail.BarCode='{0}'", EscapeSql(this.txtBarCode.Text));
                }
            }
            if (chkName.Checked)
            {
                if (where == "")
                {
                    where = string.Format(" Name='{0}'", EscapeSql(this.txtName.Text));
                }
                else
                {
                    where += string.Format(" and Name='{0}'", EscapeSql(this.txtName.Text));
                }
            }
            if (chkBatchNumber.Checked)
            {
                if (where == "")
                {
                    where = string.Format(" BatchNumber='{0}'", EscapeSql(this.txtBatchNumber.Text));
                }
                else
                {
                    where += string.Format(" and BatchNumber='{0}'", EscapeSql(this.txtBatchNumber.Text));
                }
            }
            // If no pay way has been selected, Tag is null and no clause is added, even though the
            // box is checked.
            if (chkPayWay.Checked)
            {
                if (where == "")
                {
                    if (this.cboPayWay.Tag != null)
                        where = string.Format(" PayWay='{0}'", EscapeSql(this.cboPayWay.Tag as string));
                }
                else
                {
                    if (this.cboPayWay.Tag != null)
                        where += string.Format(" and PayWay='{0}'", EscapeSql(this.cboPayWay.Tag as string));
                }
            }
            // Matches the worker's display text exactly as typed or picked in the combo box.
            if (chkWork.Checked)
            {
                if (where == "")
                {
                    where = string.Format(" Consumption.Worker='{0}'", EscapeSql(this.txtWork.Text));
                }
                else
                {
                    where += string.Format(" and Consumption.Worker='{0}'", EscapeSql(this.txtWork.Text));
                }
            }
            if (chkConpID.Checked)
            {
                if (where == "")
                {
                    where = string.Format(" Consumption.ID='{0}'", EscapeSql(this.txtConpID.Text));
                }
                else
                {
                    where += string.Format(" and Consumption.ID='{0}'", EscapeSql(this.txtConpID.Text));
                }
            }
            // Three-state filter that starts Indeterminate in the designer. Checked adds a
            // like-pattern clause on the barcode, Unchecked adds its negation, and Indeterminate
            // adds nothing.
            whereScraps = "";
            switch (chkScraps.CheckState)
            {
                case CheckState.Checked:
                    if (where == "")
                    {
                        whereScraps += "  Retail.BarCode  like '%*'";
                    }
                    else
                    {
                        whereScraps += " and  Retail.BarCode  like '%*'";
                    }
                    break;
                case CheckState.Indeterminate:
                    break;
                case CheckState.Unchecked:
                    if (where == "")
                    {
                        whereScraps += "  Retail.BarCode not like '%*'";
                    }
                    else
                    {
                        whereScraps += " and  Retail.BarCode not like '%*'";
                    }
                    break;
            }


            // Example: a checked name filter with text a'b and Scraps left Indeterminate gives a
            // space followed by " and Name='a''b'". With no filters, the result is just the single
            // space.
            SQL = SQL + where + whereScraps;
            return SQL;
        }
        /// <summary>
        /// 得到中药Where
        /// </summary>
        /// <returns></returns>
        private string GetChsSQLWhere()
        {
            // Mirrors GetSQLWhere for the Chinese tab, with its own controls and the RetailChs
            // table. It shares chkSellDate and the two date pickers in the top panel with the
            // Western tab.
            string SQL = " ";
            string where = " ";
            string strFind = "";
            string whereScraps;
            // As in GetSQLWhere, where is never empty here, so equal dates replace it with an
            // equality clause and unequal dates append a range clause.
            if (chkSellDate.Checked)
            {
                if (where == "")
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        where = string.Format(" RetailChs.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        where = string.Format(" RetailChs.RetailDate >=Cdate(('{0}') and RetailChs.RetailDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);

                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        where = string.Format(" and RetailChs.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        where += string.Format(" and RetailChs.RetailDate >=Cdate('{0}') and RetailChs.RetailDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);

                }
            }
            // A checked origin filter with no selected code still adds a clause comparing against
            // ''.
            if (chkProductionArea.Checked)
            {
                strFind = "";
                if (this.cboProductionArea.Tag != null)
                {
                    strFind = EscapeSql(this.cboProductionArea.Tag as string);
                }
                if (where == "")
                {
                    where = string.Format(" ProductionAreaCode='{0}'", strFind);
                }
                else
                {
                    where += string.Format(" and ProductionAreaCode='{0}'", strFind);
                }
            }

            if (chkChsSupplyFactory.Checked)
            {
                strFind = "";
                if (this.cboChsSupplyFactory.Tag != null)
                {
                    strFind = EscapeSql(this.cboChsSupplyFactory.Tag as string);
                }
                if (where == "")
                {
                    where = string.Format(" SupplyFactoryCode='{0}'", strFind);
                }
                else
                {
                    where += string.Format(" and SupplyFactoryCode='{0}'", strFind);
                }
            }
            // Filters on the item ID typed in txtID, which is quote-escaped like the other text
            // inputs.
            if (chkID.Checked)
            {
                if (where == "")
                {
                    where = string.Format(" RetailChs.ChsMdcID='{0}'", EscapeSql(this.txtID.Text));
                }
                else
                {
                    where += string.Format(" and RetailChs.ChsMdcID='{0}'", EscapeSql(this.txtID.Text));
                }
            }
            if (chkChsName.Checked)
            {
                if (where == "")
                {
                    where = string.Format(" Name='{0}'", EscapeSql(this.txtChsName.Text));
                }
                else
                {
                    where += string.Format(" and Name='{0}'", EscapeSql(this.txtChsName.Text));
                }
            }
            if (chkChsWork.Checked)
            {
                if (where == "")
                {
                    where = string.Format(" Consumption.Worker='{0}'", EscapeSql(this.txtChsWork.Text));
                }
                else
                {
                    where += string.Format(" and Consumption.Worker='{0}'", EscapeSql(this.txtChsWork.Text));
                }
            }
            if (this.chkConpChsID.Checked)
            {
                if (where == "")
                {
                    where = string.Format(" RetailChs.ConsumptionID='{0}'", EscapeSql(this.txtConpChsID.Text));

                }
                else
                {
                    where += string.Format(" and RetailChs.ConsumptionID='{0}'", EscapeSql(this.txtConpChsID.Text));
                }
            }

            // The Chinese pay-way box has no preset, so this filter adds nothing until an item has
            // been picked and its Code stored in Tag.
            if (chkChsPayWay.Checked)
            {
                if (where == "")
                {
                    if (this.cboChsPayWay.Tag != null)
                        where = string.Format(" PayWay='{0}'", EscapeSql(this.cboChsPayWay.Tag as string));
                }
                else
                {
                    if (this.cboChsPayWay.Tag != null)
                        where += string.Format(" and PayWay='{0}'", EscapeSql(this.cboChsPayWay.Tag as string));
                }
            }
            // Same three-state rule as on the Western tab, but applied to ChsMdcID. chkChsScraps
            // also starts Indeterminate.
            whereScraps = "";
            switch (chkChsScraps.CheckState)
            {

                case CheckState.Checked:
                    if (where == "")
                    {
                        whereScraps = " RetailChs.ChsMdcID  like '%*'";
                    }
                    else
                    {
                        whereScraps = "and RetailChs.ChsMdcID  like '%*'";
                    }
                    break;
                case CheckState.Indeterminate:
                    break;
                case CheckState.Unchecked:
                    if (where == "")
                    {
                        whereScraps = " RetailChs.ChsMdcID not like '%*'";
                    }
                    else
                    {
                        whereScraps = " and RetailChs.ChsMdcID not like '%*'";
                    }
                    break;

            }
            // SQL starts as a space and where as a space, so an empty filter set returns two
            // spaces.
            SQL = SQL + where + whereScraps;
            return SQL;
        }
        #region 控件事件方法
       
        /// <summary>
        /// Wired to chkSellDate, whose name differs from this handler's. Both pickers follow that
        /// one checkbox, and their values are kept when it is unchecked.
        /// </summary>
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e)
        {
            this.dtpStart.Enabled = chkSellDate.Checked;
            this.dtpEnd.Enabled = chkSellDate.Checked;
        }

        /// <summary>
        /// Toggling either way clears Tag and Text, so the code filter must be chosen again after
        /// re-checking.
        /// </summary>
        private void chkProductionFactory_CheckedChanged(object sender, EventArgs e)
        {
           
            cboProductionFactory.Enabled = chkProductionFactory.Checked;
            cboProductionFactory.Tag = null;
            cboProductionFactory.Text = "";
        }
        private void chkBarCode_CheckedChanged(object sender, EventArgs e)
        {
            this.txtBarCode.Enabled = chkBarCode.Checked;
            this.txtBarCode.Text = "";
        }

        private void chkSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.Enabled = chkSupplyFactory.Checked;
            cboSupplyFactory.Tag = null;
            cboSupplyFactory.Text = "";
        }

        private void chkName_CheckedChanged(object sender, EventArgs e)
        {
            this.txtName.Enabled = chkName.Checked;
            this.txtName.Text = "";
        }

        /// <summary>
        /// SelectTagCode on the custom combo box is what fills the Tag that the factory filters in
        /// GetSQLWhere read.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboProductionFactory.SelectTagCode();
        }
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboSupplyFactory.SelectTagCode();
        }
        /// <summary>
        /// 查询
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs even when the date filter is unchecked. It compares full values, time
                // included, although the query uses only the date part.
                if (dtpStart.Value > dtpEnd.Value)
                {
                    error.SetError(dtpStart, "起始日期大于终止日期！");
                    return;
                }
                // Clears any earlier date error before the query runs.
                error.SetError(dtpStart, "");
                // Only one tab remains after Init, so this picks the grid and the where builder
                // that match the visible tab.
                if (this.tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    RetailBLL bll = new RetailBLL();
                    this.dgvMdc.DataSource = bll.FindSale(this.GetSQLWhere());
                    // Reapplies display order, widths and the hidden purchase price after binding.
                    this.SellMdcColumnOrder();
                    // Export is allowed only when the search returned rows. AllowUserToAddRows is
                    // off, so RowCount counts only data rows.
                    if (this.dgvMdc.RowCount > 0)
                    {
                        this.btnExcel.Enabled = true;
                    }
                    else
                    {
                        this.btnExcel.Enabled = false;
                    }
                    // Shows the number of rows found in the bottom status label.
                    this.lblMessage.Text = string.Format("找到{0}条记录！", this.dgvMdc.RowCount);
                }
                else
                {
                    RetailChsBLL bll = new RetailChsBLL();
                    this.dgvChsMdc.DataSource = bll.FindSaleChs(this.GetChsSQLWhere());
                    this.SellMdcChsColumnOrder();
                    if (this.dgvChsMdc.RowCount > 0)
                    {
                        this.btnExcel.Enabled = true;
                    }
                    else
                    {
                        this.btnExcel.Enabled = false;
                    }
                    this.lblMessage.Text = string.Format("找到{0}条记录！", this.dgvChsMdc.RowCount);
                }

            }
            catch (Exception ex)
            {
                // Any failure from validation, building the query or binding is shown as a message
                // box, and the grid keeps its previous contents.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    // The file name is the tab's label plus the current date as two-digit year,
                    // month and day. Progress comes back through Completing.
                    this.dgvMdc.ToExcel("药品出售" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    this.dgvChsMdc.ToExcel("中药出售" + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboProductionArea.SelectTagCode();
        }

        private void cboChsSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboChsSupplyFactory.SelectTagCode();
        }

        private void chkProductionArea_CheckedChanged(object sender, EventArgs e)
        {
            cboProductionArea.Enabled = chkProductionArea.Checked;
            cboProductionArea.Tag = null;
            cboProductionArea.Text = "";
        }

        private void chkChsSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.Enabled = chkChsSupplyFactory.Checked;
            cboChsSupplyFactory.Tag = null;
            cboChsSupplyFactory.Text = "";
        }

        private void chkID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtID.Enabled = chkID.Checked;
            this.txtID.Text = "";
        }

        private void chkChsName_CheckedChanged(object sender, EventArgs e)
        {
            this.txtChsName.Enabled = chkChsName.Checked;
            this.txtChsName.Text = "";
        }

        private void chkBatchNumber_CheckedChanged(object sender, EventArgs e)
        {
            this.txtBatchNumber.Enabled = chkBatchNumber.Checked;
            this.txtBatchNumber.Text = "";
        }

        private void chkWork_CheckedChanged(object sender, EventArgs e)
        {
            this.txtWork.Enabled = chkWork.Checked;
            this.txtWork.Text = "";
        }

        private void chkChsWork_CheckedChanged(object sender, EventArgs e)
        {
            this.txtChsWork.Enabled = chkChsWork.Checked;
            this.txtChsWork.Text = "";
        }

        /// <summary>
        /// Keeps the export button in step with whichever grid is now shown, based on that grid's
        /// row count.
        /// </summary>
        private void tbcFind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tbcFind.SelectedTab.Name == "tbpMdc")
            {
                if (this.dgvMdc.RowCount > 0)
                {
                    this.btnExcel.Enabled = true;
                }
                else
                {
                    this.btnExcel.Enabled = false;
                }
            }
            else
            {
                if (this.dgvChsMdc.RowCount > 0)
                {
                    this.btnExcel.Enabled = true;
                }
                else
                {
                    this.btnExcel.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Unlike the other filter toggles, this keeps the chosen pay way and its Tag when the box
        /// is unchecked.
        /// </summary>
        private void chkPayWay_CheckedChanged(object sender, EventArgs e)
        {
            this.cboPayWay.Enabled = chkPayWay.Checked;
        }

        private void chkChsPayWay_CheckedChanged(object sender, EventArgs e)
        {
            this.cboChsPayWay.Enabled = chkChsPayWay.Checked;
        }

        /// <summary>
        /// Stores the selected Bind item's Code in Tag, which GetSQLWhere uses as the pay-way
        /// value.
        /// </summary>
        private void cboPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            CalmeVik.GBMMS.Facade.Bind bind = this.cboPayWay.SelectedItem as CalmeVik.GBMMS.Facade.Bind;
            this.cboPayWay.Tag = bind.Code;
        }

        /// <summary>
        /// Same as the Western handler, but for the Chinese pay-way list that GetChsSQLWhere reads.
        /// </summary>
        private void cboChsPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            CalmeVik.GBMMS.Facade.Bind bind = this.cboChsPayWay.SelectedItem as CalmeVik.GBMMS.Facade.Bind;
            this.cboChsPayWay.Tag = bind.Code;
        }

        private void chkConpID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtConpID.Enabled = chkConpID.Checked;
            this.txtConpID.Text = "";
        }

        private void chkConpChsID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtConpChsID.Enabled = chkConpChsID.Checked;
            this.txtConpChsID.Text = "";
        }

        /// <summary>
        /// Raises PrintTicket with the consumption ID of the selected row on the shown tab. Nothing
        /// happens when there are no subscribers or no rows.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if(this.PrintTicket!=null)
                    if (this.tbcFind.SelectedTab.Name == "tbpMdc")
                    {

                        if (this.dgvMdc.RowCount > 0)
                        {
                            // MultiSelect is off and selection is by full row, so SelectedRows[0]
                            // is the one selected row. If rows exist but none is selected, or the
                            // cell is empty, the exception goes to the catch below.
                            this.PrintTicket(this.dgvMdc.SelectedRows[0].Cells["ID"].Value.ToString());
                        }
                    }
                    else
                    {
                        if (this.dgvChsMdc.RowCount > 0)
                        {
                            // Uses the ConsumptionID column, because the Chinese grid names its
                            // consumption-number column differently from the Western grid's "ID".
                            this.PrintTicket(this.dgvChsMdc.SelectedRows[0].Cells["ConsumptionID"].Value.ToString());
                        }
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

       
    }
}
