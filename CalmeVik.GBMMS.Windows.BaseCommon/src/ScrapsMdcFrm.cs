/*
 * Lets staff pick one stocked medicine batch and say how many smaller units one package splits
 * into, then saves the split as a new product whose barcode is the source barcode plus an
 * asterisk. A search by barcode or pinyin code fills the grid. Selecting a row copies its fields
 * into the read-only detail group and the editable split group. Changing the split count
 * recomputes per-unit cost and sale price from the package prices. The split button builds four
 * entities from the controls and the selected row, takes one package off the source stock, writes
 * intake history, upserts the shelf record, inserts the new batch and upserts the price. Price
 * controls are shown only where the caller's permission object allows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CalmeVik.CSharp.Ctrl;

using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    public partial class ScrapsMdcFrm : Form
    {
        #region 常量
        /// <summary>
        /// 默认日期
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";
        #endregion

        #region 变量
        /// <summary>
        /// 药品业务 UI逻辑处理
        /// </summary>
        StorageManageFCD storageManageFCD = new StorageManageFCD();
        #endregion

        #region 构造函数
        #region ScrapsMdcFrm()
        /// <summary>
        /// 药品拆零 UI界面初始化
        /// </summary>
        public ScrapsMdcFrm(MdcRoomPermission mdcRoomPermission)
        {
            // InitializeComponent must run first so the controls exist. Init then fills both unit
            // lists and creates the grid columns, whose Names every later Cells[...] and
            // Columns[...] lookup depends on.
            InitializeComponent();
            Init();
            // Permissions are applied last, so their visibility settings are the final state of
            // the price controls.
            CheckPermission(mdcRoomPermission);
        }
        #endregion

        #region ScrapsMdcFrm(string barCode)
        /// <summary>
        /// 药品拆零 UI界面初始化
        /// </summary>
        public ScrapsMdcFrm(string barCode, MdcRoomPermission mdcRoomPermission)
        {
            InitializeComponent();
            Init();
            // Loads the batches for the given barcode before the form opens, so the grid starts
            // filled and the split group is enabled when at least one row matches. The detail
            // fields are filled through the SelectionChanged handler whenever the grid reports a
            // selected row.
            ShowData(storageManageFCD.GetScrapsMdcBatchByBarCode(barCode));
            CheckPermission(mdcRoomPermission);
        }
        #endregion
        #endregion

        #region 方法
        #region LoadMdcUnit()
        /// <summary>
        /// 加载下拉列表 药品单位 信息
        /// </summary>
        private void LoadMdcUnit()
        {
            // 拆零后单位
            cboScrapsUnit.Items.Clear();
            // The list is cleared first so this can run again after the unit editor closes without
            // duplicating entries. The items are shown by Name, and
            // cboScrapsUnit_SelectedIndexChanged casts the selected one to Bind and keeps its Code
            // in Tag, which is what gets saved as the unit code.
            cboScrapsUnit.ValueMember = "Code";
            cboScrapsUnit.DisplayMember = "Name";
            cboScrapsUnit.Items.AddRange(CommonFCD.GetMdsUnit());
        }
        #endregion

        #region Init()
        /// <summary>
        /// UI界面初始化
        /// </summary>
        private void Init()
        {
            #region 药品单位
            // The package unit list is filled only here. btnUnit_Click refreshes just the
            // split-unit list, so units added there appear in cboUnit only when the form is opened
            // again.
            cboUnit.Items.Clear();
            cboUnit.ValueMember = "Code";
            cboUnit.DisplayMember = "Name";
            cboUnit.Items.AddRange(CommonFCD.GetMdsUnit());

            // 拆零后单位
            LoadMdcUnit(); 
            #endregion

            #region 库存药品列表
            // Columns are created before any data is bound. Their Name values are the keys used by
            // the column-order routine, both ShowData overloads and the ToUI builders.
            InitScrapsMdcBatch();
            #endregion
        }
        #endregion

        #region CheckPermission()
        /// <summary>
        /// 检查权限
        /// </summary>
        /// <param name="mdcRoomPermission"></param>
        private void CheckPermission(MdcRoomPermission mdcRoomPermission)
        {
            UserFCD userFCD = new UserFCD();
            // Loads the current role's rows for the sub-code passed here. Role ID 0 keeps the
            // unit-editor button enabled whatever the result; any other role with no rows loses
            // it.
            DataTable tblPermission = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X11");
            if (!(UserLogin.RoleID == 0 ) && tblPermission.Rows.Count <= 0)
            {
                btnUnit.Enabled = false;
            }

            // The in-price labels and both cost boxes follow ViewInPrice. Hidden boxes still
            // receive computed values and are still saved by the split; only their display
            // changes.
            lblPrice.Visible = lblScrapsPrice.Visible = lblInUnit.Visible = nebPrice.Visible = nebScrapsPrice.Visible = mdcRoomPermission.ViewInPrice;
            // Out-price controls follow ViewOutPrice the same way. nebOutPrice is not in this list
            // and stays hidden as the designer left it, carrying the package sale price for the
            // calculation.
            lblOutPrice.Visible = lblOutUnit.Visible = nebScrapsOutPrice.Visible = mdcRoomPermission.ViewOutPrice;
        }
        #endregion

        #region InitScrapsMdcBatch()
        /// <summary>
        /// 药品批次信息初始化
        /// </summary>
        private void InitScrapsMdcBatch()
        {
            cboProductionFactory.Height = 20;

            // Switches the designer's AutoSize header mode off before fixing the header height at
            // 30 pixels, so the set height is the one that stays.
            dgvScrapsMdcBatch.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvScrapsMdcBatch.ColumnHeadersHeight = 30;
            
            #region 药品信息
            // Each DataPropertyName must match a column of the table returned by the
            // GetScrapsMdcBatchBy calls, and each Name is the key the rest of the form looks cells
            // up by. Renaming one side without the other makes those lookups fail.
            DataGridViewTextBoxColumn txtbTypeName = new DataGridViewTextBoxColumn();
            txtbTypeName.HeaderText = "分类";
            txtbTypeName.DataPropertyName = "Type";
            txtbTypeName.Name = "Type";
            dgvScrapsMdcBatch.Columns.Add(txtbTypeName);

            DataGridViewTextBoxColumn txtbName = new DataGridViewTextBoxColumn();
            txtbName.HeaderText = "名称";
            txtbName.DataPropertyName = "Name";
            txtbName.Name = "Name";
            dgvScrapsMdcBatch.Columns.Add(txtbName);

            DataGridViewTextBoxColumn txtbUnit = new DataGridViewTextBoxColumn();
            txtbUnit.HeaderText = "单位";
            txtbUnit.DataPropertyName = "Unit";
            txtbUnit.Name = "Unit";
            dgvScrapsMdcBatch.Columns.Add(txtbUnit);

            DataGridViewTextBoxColumn txtbProductionFactory = new DataGridViewTextBoxColumn();
            txtbProductionFactory.HeaderText = "生产厂商";
            txtbProductionFactory.DataPropertyName = "ProductionFactory";
            txtbProductionFactory.Name = "ProductionFactory";
            dgvScrapsMdcBatch.Columns.Add(txtbProductionFactory);

            DataGridViewTextBoxColumn txtbLicenseTitle = new DataGridViewTextBoxColumn();
            txtbLicenseTitle.HeaderText = "批准文号";
            txtbLicenseTitle.DataPropertyName = "LicenseTitle";
            txtbLicenseTitle.Name = "LicenseTitle";
            dgvScrapsMdcBatch.Columns.Add(txtbLicenseTitle);

            DataGridViewTextBoxColumn txtbStandards = new DataGridViewTextBoxColumn();
            txtbStandards.HeaderText = "规格";
            txtbStandards.DataPropertyName = "Standards";
            txtbStandards.Name = "Standards";
            dgvScrapsMdcBatch.Columns.Add(txtbStandards);

            DataGridViewTextBoxColumn txtBarCode = new DataGridViewTextBoxColumn();
            txtBarCode.HeaderText = "条形码";
            txtBarCode.DataPropertyName = "BarCode";
            txtBarCode.Name = "BarCode";
            dgvScrapsMdcBatch.Columns.Add(txtBarCode);

            DataGridViewTextBoxColumn txtbTypeCode = new DataGridViewTextBoxColumn();
            txtbTypeCode.HeaderText = "分类代码";
            txtbTypeCode.DataPropertyName = "TypeCode";
            txtbTypeCode.Name = "TypeCode";
            dgvScrapsMdcBatch.Columns.Add(txtbTypeCode);

            DataGridViewTextBoxColumn txtbLocation = new DataGridViewTextBoxColumn();
            txtbLocation.HeaderText = "货位";
            txtbLocation.DataPropertyName = "Location";
            txtbLocation.Name = "Location";
            dgvScrapsMdcBatch.Columns.Add(txtbLocation);

            DataGridViewTextBoxColumn txtbDrugFormCode = new DataGridViewTextBoxColumn();
            txtbDrugFormCode.HeaderText = "剂型代码";
            txtbDrugFormCode.DataPropertyName = "DrugFormCode";
            txtbDrugFormCode.Name = "DrugFormCode";
            dgvScrapsMdcBatch.Columns.Add(txtbDrugFormCode);

            DataGridViewTextBoxColumn txtbDrugForm = new DataGridViewTextBoxColumn();
            txtbDrugForm.HeaderText = "剂型";
            txtbDrugForm.DataPropertyName = "DrugForm";
            txtbDrugForm.Name = "DrugForm";
            dgvScrapsMdcBatch.Columns.Add(txtbDrugForm);

            DataGridViewTextBoxColumn txtbUnitCode = new DataGridViewTextBoxColumn();
            txtbUnitCode.HeaderText = "单位代码";
            txtbUnitCode.DataPropertyName = "UnitCode";
            txtbUnitCode.Name = "UnitCode";
            dgvScrapsMdcBatch.Columns.Add(txtbUnitCode);

            DataGridViewTextBoxColumn txtbProductionFactoryCode = new DataGridViewTextBoxColumn();
            txtbProductionFactoryCode.HeaderText = "生产厂商代码";
            txtbProductionFactoryCode.DataPropertyName = "ProductionFactoryCode";
            txtbProductionFactoryCode.Name = "ProductionFactoryCode";
            dgvScrapsMdcBatch.Columns.Add(txtbProductionFactoryCode);

            DataGridViewTextBoxColumn txtbPriceCode = new DataGridViewTextBoxColumn();
            txtbPriceCode.HeaderText = "价格代码";
            txtbPriceCode.DataPropertyName = "PriceCode";
            txtbPriceCode.Name = "PriceCode";
            dgvScrapsMdcBatch.Columns.Add(txtbPriceCode);

            DataGridViewTextBoxColumn txtbChsCode = new DataGridViewTextBoxColumn();
            txtbChsCode.HeaderText = "拼音码";
            txtbChsCode.DataPropertyName = "ChsCode";
            txtbChsCode.Name = "ChsCode";
            dgvScrapsMdcBatch.Columns.Add(txtbChsCode);

            // Flag columns are check-box columns. ShowData(DataGridViewRow) runs bool.Parse on the
            // cell text, so the bound values must render as True or False.
            DataGridViewCheckBoxColumn dgvcbIsFraction = new DataGridViewCheckBoxColumn();
            dgvcbIsFraction.HeaderText = "是否积分";
            dgvcbIsFraction.DataPropertyName = "IsFraction";
            dgvcbIsFraction.Name = "IsFraction";
            dgvScrapsMdcBatch.Columns.Add(dgvcbIsFraction);

            DataGridViewCheckBoxColumn dgvcbIsDiscount = new DataGridViewCheckBoxColumn();
            dgvcbIsDiscount.HeaderText = "是否打折";
            dgvcbIsDiscount.DataPropertyName = "IsDiscount";
            dgvcbIsDiscount.Name = "IsDiscount";
            dgvScrapsMdcBatch.Columns.Add(dgvcbIsDiscount);

            DataGridViewCheckBoxColumn dgvcbIsUnSell = new DataGridViewCheckBoxColumn();
            dgvcbIsUnSell.HeaderText = "是否停售";
            dgvcbIsUnSell.DataPropertyName = "IsUnSell";
            dgvcbIsUnSell.Name = "IsUnSell";
            dgvScrapsMdcBatch.Columns.Add(dgvcbIsUnSell);

            NumEditDataGridViewColumn txtbFranctionBase = new NumEditDataGridViewColumn();
            txtbFranctionBase.HeaderText = "积分基数";
            txtbFranctionBase.DataPropertyName = "FractionBase";
            txtbFranctionBase.Name = "FractionBase";
            txtbFranctionBase.DecimalLength = 2;
            dgvScrapsMdcBatch.Columns.Add(txtbFranctionBase);

            NumEditDataGridViewColumn txtDiscount = new NumEditDataGridViewColumn();
            txtDiscount.HeaderText = "打折";
            txtDiscount.DataPropertyName = "Discount";
            txtDiscount.Name = "Discount";
            txtDiscount.DecimalLength = 0;
            dgvScrapsMdcBatch.Columns.Add(txtDiscount);

            // Header resizing is switched back on after the fixed height is set, and the 30-pixel
            // height is applied again in the new mode.
            dgvScrapsMdcBatch.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvScrapsMdcBatch.ColumnHeadersHeight = 30;

            // Count is the number of packages in stock for the batch. btnScrapsMdc_Click reads it
            // back through nebCount, refuses to split at zero or less, and passes one less to
            // ScrapsMdcOutStorage.
            DataGridViewTextBoxColumn dgvtxtCount = new DataGridViewTextBoxColumn();
            dgvtxtCount.HeaderText = "当前库存";
            dgvtxtCount.DataPropertyName = "Count";
            dgvtxtCount.Name = "Count";
            dgvScrapsMdcBatch.Columns.Add(dgvtxtCount);

            NumEditDataGridViewColumn txtInPrice = new NumEditDataGridViewColumn();
            txtInPrice.HeaderText = "进价";
            txtInPrice.DataPropertyName = "InPrice";
            txtInPrice.DecimalLength = 2;
            txtInPrice.Name = "InPrice";
            dgvScrapsMdcBatch.Columns.Add(txtInPrice);

            NumEditDataGridViewColumn txtOutPrice = new NumEditDataGridViewColumn();
            txtOutPrice.HeaderText = "售价";
            txtOutPrice.DataPropertyName = "OutPrice";
            txtOutPrice.Name = "OutPrice";
            txtOutPrice.DecimalLength = 2;
            dgvScrapsMdcBatch.Columns.Add(txtOutPrice);

            CalendarColumn txtbProductionDate = new CalendarColumn();
            txtbProductionDate.HeaderText = "生产日期";
            txtbProductionDate.DataPropertyName = "ProductionDate";
            txtbProductionDate.Name = "ProductionDate";
            dgvScrapsMdcBatch.Columns.Add(txtbProductionDate);

            CalendarColumn txtbEffectiveDate = new CalendarColumn();
            txtbEffectiveDate.HeaderText = "有效日期";
            txtbEffectiveDate.DataPropertyName = "EffectiveDate";
            txtbEffectiveDate.Name = "EffectiveDate";
            dgvScrapsMdcBatch.Columns.Add(txtbEffectiveDate);

            DataGridViewTextBoxColumn txtbBatchNumber = new DataGridViewTextBoxColumn();
            txtbBatchNumber.HeaderText = "产品批号";
            txtbBatchNumber.DataPropertyName = "BatchNumber";
            txtbBatchNumber.Name = "BatchNumber";
            dgvScrapsMdcBatch.Columns.Add(txtbBatchNumber);

            DataGridViewTextBoxColumn txtbSupplyFactoryCode = new DataGridViewTextBoxColumn();
            txtbSupplyFactoryCode.HeaderText = "供应厂商代码";
            txtbSupplyFactoryCode.DataPropertyName = "SupplyFactoryCode";
            txtbSupplyFactoryCode.Name = "SupplyFactoryCode";
            dgvScrapsMdcBatch.Columns.Add(txtbSupplyFactoryCode);

            DataGridViewTextBoxColumn txtbSupplyFactory = new DataGridViewTextBoxColumn();
            txtbSupplyFactory.HeaderText = "供应厂商";
            txtbSupplyFactory.DataPropertyName = "SupplyFactory";
            txtbSupplyFactory.Name = "SupplyFactory";
            dgvScrapsMdcBatch.Columns.Add(txtbSupplyFactory);

            // InStorageDate is hidden but needed. Together with the barcode it is passed to
            // ScrapsMdcOutStorage, and it is copied into the new batch and the intake history.
            CalendarColumn dgvtxtbInStorageDate = new CalendarColumn();
            dgvtxtbInStorageDate.HeaderText = "入库时间";
            dgvtxtbInStorageDate.DataPropertyName = "InStorageDate";
            dgvtxtbInStorageDate.Name = "InStorageDate";
            dgvScrapsMdcBatch.Columns.Add(dgvtxtbInStorageDate);

            // ScrapsCount and ScrapsUnit hold an earlier split setting for the batch.
            // ShowData(DataGridViewRow) copies them into the split count and unit controls as
            // starting values.
            DataGridViewTextBoxColumn txtbScrapsCount = new DataGridViewTextBoxColumn();
            txtbScrapsCount.HeaderText = "拆零数量";
            txtbScrapsCount.DataPropertyName = "ScrapsCount";
            txtbScrapsCount.Name = "ScrapsCount";
            dgvScrapsMdcBatch.Columns.Add(txtbScrapsCount);

            DataGridViewTextBoxColumn txtbScrapsUnit = new DataGridViewTextBoxColumn();
            txtbScrapsUnit.HeaderText = "拆零单位";
            txtbScrapsUnit.DataPropertyName = "ScrapsUnit";
            txtbScrapsUnit.Name = "ScrapsUnit";
            dgvScrapsMdcBatch.Columns.Add(txtbScrapsUnit);

            // The column is named InStorageID, not after its variable; ToUIInStorage reads it by
            // that name.
            DataGridViewTextBoxColumn txtInNumber = new DataGridViewTextBoxColumn();
            txtInNumber.HeaderText = "入库单号";
            txtInNumber.DataPropertyName = "InStorageID";
            txtInNumber.Name = "InStorageID";
            dgvScrapsMdcBatch.Columns.Add(txtInNumber);
            #endregion
        }
        #endregion

        #region GridScrapsMdcBatchColumnOrder()
        /// <summary>
        /// 药品批次表显示列排序
        /// </summary>
        private void GridScrapsMdcBatchColumnOrder()
        {
            // DisplayIndex only reorders what the user sees; lookups by Name are unaffected. This
            // runs after every rebinding in ShowData and again when the form is first shown, so
            // the same layout is reapplied each time the grid's data changes.
            dgvScrapsMdcBatch.Columns["Type"].DisplayIndex = 0;
            dgvScrapsMdcBatch.Columns["BarCode"].DisplayIndex = 1;
            dgvScrapsMdcBatch.Columns["Name"].DisplayIndex = 2;
            dgvScrapsMdcBatch.Columns["Unit"].DisplayIndex = 3;
            dgvScrapsMdcBatch.Columns["BatchNumber"].DisplayIndex = 4;
            dgvScrapsMdcBatch.Columns["ProductionDate"].DisplayIndex = 5;
            dgvScrapsMdcBatch.Columns["EffectiveDate"].DisplayIndex = 6;
            dgvScrapsMdcBatch.Columns["Count"].DisplayIndex = 7;
            dgvScrapsMdcBatch.Columns["ProductionFactory"].DisplayIndex = 8;
            dgvScrapsMdcBatch.Columns["LicenseTitle"].DisplayIndex = 9;
            dgvScrapsMdcBatch.Columns["Standards"].DisplayIndex = 10;
            dgvScrapsMdcBatch.Columns["DrugForm"].DisplayIndex = 11;
            dgvScrapsMdcBatch.Columns["TypeCode"].DisplayIndex = 12;
            dgvScrapsMdcBatch.Columns["UnitCode"].DisplayIndex = 13;
            dgvScrapsMdcBatch.Columns["ProductionFactoryCode"].DisplayIndex = 14;
            dgvScrapsMdcBatch.Columns["ChsCode"].DisplayIndex = 15;
            dgvScrapsMdcBatch.Columns["IsFraction"].DisplayIndex = 16;
            dgvScrapsMdcBatch.Columns["IsDiscount"].DisplayIndex = 17;
            dgvScrapsMdcBatch.Columns["IsUnSell"].DisplayIndex = 18;
            dgvScrapsMdcBatch.Columns["FractionBase"].DisplayIndex = 19;
            dgvScrapsMdcBatch.Columns["Discount"].DisplayIndex = 20;
            dgvScrapsMdcBatch.Columns["InPrice"].DisplayIndex = 21;
            dgvScrapsMdcBatch.Columns["OutPrice"].DisplayIndex = 22;
            dgvScrapsMdcBatch.Columns["SupplyFactoryCode"].DisplayIndex = 23;
            dgvScrapsMdcBatch.Columns["SupplyFactory"].DisplayIndex = 24;
            dgvScrapsMdcBatch.Columns["InStorageDate"].DisplayIndex = 25;
            
            // Widths are fixed only for the short-valued columns; the others keep the default
            // width.
            dgvScrapsMdcBatch.RowHeadersWidth = 25;
            dgvScrapsMdcBatch.Columns["Location"].Width = 60;
            dgvScrapsMdcBatch.Columns["Unit"].Width = 40;
            dgvScrapsMdcBatch.Columns["BatchNumber"].Width = 80;
            dgvScrapsMdcBatch.Columns["ProductionDate"].Width = 70;
            dgvScrapsMdcBatch.Columns["EffectiveDate"].Width = 70;
            dgvScrapsMdcBatch.Columns["DrugForm"].Width = 55;

            // Hidden columns keep their values. Codes, flags, prices, supplier, intake date and
            // intake number are still read from the selected row by the ToUI builders.
            dgvScrapsMdcBatch.Columns["PriceCode"].Visible = false;
            dgvScrapsMdcBatch.Columns["DrugFormCode"].Visible = false;
            dgvScrapsMdcBatch.Columns["ProductionFactory"].Visible = false;
            dgvScrapsMdcBatch.Columns["LicenseTitle"].Visible = false;
            dgvScrapsMdcBatch.Columns["Standards"].Visible = false;
            dgvScrapsMdcBatch.Columns["TypeCode"].Visible = false;
            dgvScrapsMdcBatch.Columns["UnitCode"].Visible = false;
            dgvScrapsMdcBatch.Columns["ProductionFactoryCode"].Visible = false;
            dgvScrapsMdcBatch.Columns["ChsCode"].Visible = false;
            dgvScrapsMdcBatch.Columns["IsFraction"].Visible = false;
            dgvScrapsMdcBatch.Columns["IsDiscount"].Visible = false;
            dgvScrapsMdcBatch.Columns["IsUnSell"].Visible = false;
            dgvScrapsMdcBatch.Columns["FractionBase"].Visible = false;
            dgvScrapsMdcBatch.Columns["Discount"].Visible = false;
            dgvScrapsMdcBatch.Columns["InPrice"].Visible = false;
            dgvScrapsMdcBatch.Columns["OutPrice"].Visible = false;
            dgvScrapsMdcBatch.Columns["SupplyFactoryCode"].Visible = false;
            dgvScrapsMdcBatch.Columns["SupplyFactory"].Visible = false;
            dgvScrapsMdcBatch.Columns["InStorageDate"].Visible = false;
            dgvScrapsMdcBatch.Columns["ScrapsCount"].Visible = false;
            dgvScrapsMdcBatch.Columns["ScrapsUnit"].Visible = false;
            dgvScrapsMdcBatch.Columns["InStorageID"].Visible = false;
        }
        #endregion

        #region ShowData(DataTable tbl)
        /// <summary>
        /// 绑定库存药品 信息
        /// </summary>
        /// <param name="tbl"></param>
        private void ShowData(DataTable tbl)
        {
            // 绑定表格
            dgvScrapsMdcBatch.DataSource = tbl;
            GridScrapsMdcBatchColumnOrder();

            // An empty result disables the split group, so the split count and its controls cannot
            // be used until a search returns at least one batch. The detail group stays disabled
            // in every case as a read-only display.
            if (tbl.Rows.Count == 0)
            {
                gpbScrapsMdc.Enabled = false;
            }
            else
            {
                gpbScrapsMdc.Enabled = true;
            }
        }
        #endregion

        #region clear()
        /// <summary>
        /// 清除控件内容
        /// </summary>
        private void Clear()
        {
            // Resets the detail and split controls before a new row is shown, so a blank date in
            // the next row does not keep the previous row's value. lblPriceCode is not reset here.
            txtBarCode.Text = "";
            cboMdcType.Text = "";
            txtBatchNumber.Text = "";
            txtName.Text = "";
            cboProductionFactory.Text = "";
            dtpEffectiveDate.Value = "";
            txtLicenseTitle.Text = "";
            txtStandards.Text = "";
            dtpProductionDate.Value = "";
            cboUnit.Text = "";
            nebCount.Text = "";
            nudScrapsCount.Value = 0;
            nebPrice.Text = "";
            nebOutPrice.Text = "";
            lblOutUnit.Text = lblInUnit.Text = lblScrapsUnit.Text = "";
            cboScrapsUnit.Text = "";
            cboScrapsUnit.Tag = null;
            nebScrapsPrice.Text = "";
            nebScrapsOutPrice.Text = "";
            cboIsFraction.Checked = false;
            txtFractionBase.Text = "";
            cboIsDiscount.Checked = false;
            // The discount goes back to 100, the designer's starting value and the value
            // txtDiscount_Validating substitutes for 0.
            txtDiscount.Value = 100;
        }
        #endregion

        #region ShowData(DataGridViewRow seletView)
        /// <summary>
        /// 绑定控件内容
        /// </summary>
        /// <param name="seletView">指定列</param>
        private void ShowData(DataGridViewRow seletView)
        {
            // Every cell is read with Value.ToString(), so each named column must exist in the
            // bound table. Dates are reformatted to year-month-day only when the cell text is
            // non-empty; otherwise the date box keeps the blank that Clear set.
            txtBarCode.Text = seletView.Cells["BarCode"].Value.ToString();
            cboMdcType.Text = seletView.Cells["Type"].Value.ToString();
            txtBatchNumber.Text = seletView.Cells["BatchNumber"].Value.ToString();
            txtName.Text = seletView.Cells["Name"].Value.ToString();
            cboProductionFactory.Text = seletView.Cells["ProductionFactory"].Value.ToString();
            if (seletView.Cells["EffectiveDate"].Value.ToString() != "")
                dtpEffectiveDate.Value = DateTime.Parse(seletView.Cells["EffectiveDate"].Value.ToString()).ToString("yyyy-MM-dd");
            txtLicenseTitle.Text = seletView.Cells["LicenseTitle"].Value.ToString();
            txtStandards.Text = seletView.Cells["Standards"].Value.ToString();
            if (seletView.Cells["ProductionDate"].Value.ToString() != "")
                dtpProductionDate.Value = DateTime.Parse(seletView.Cells["ProductionDate"].Value.ToString()).ToString("yyyy-MM-dd");
            cboUnit.Text = seletView.Cells["Unit"].Value.ToString();
            nebCount.Text = seletView.Cells["Count"].Value.ToString();
            nebPrice.Text = seletView.Cells["InPrice"].Value.ToString();
            nebOutPrice.Text = seletView.Cells["OutPrice"].Value.ToString();
            // IsFraction and IsDiscount are parsed from their text. IsUnSell is not shown here and
            // is read from the row only when the shelf record is built.
            cboIsFraction.Checked = bool.Parse(seletView.Cells["IsFraction"].Value.ToString());
            txtFractionBase.Text = seletView.Cells["FractionBase"].Value.ToString();
            cboIsDiscount.Checked = bool.Parse(seletView.Cells["IsDiscount"].Value.ToString());
            // The discount is not taken from the row, so every selection starts at 100.
            txtDiscount.Value = 100;
            // Prefills the split count and unit from the row's ScrapsCount and ScrapsUnit. The
            // unit is matched by its display text.
            nudScrapsCount.Text = seletView.Cells["ScrapsCount"].Value.ToString();
            cboScrapsUnit.Text = seletView.Cells["ScrapsUnit"].Value.ToString();
            // PriceCode is copied only when the cell is not null. Otherwise lblPriceCode keeps
            // whatever it already holds, and that value ends up in the new batch and price
            // records.
            if (seletView.Cells["PriceCode"].Value != null )
                lblPriceCode.Text = seletView.Cells["PriceCode"].Value.ToString();
        }
        #endregion
        #endregion

        #region 界面事件
        #region ScrapsMdcFrm_Shown(object sender, EventArgs e)
        /// <summary>
        /// 药品拆零 界面 显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrapsMdcFrm_Shown(object sender, EventArgs e)
        {
            // Reapplies column order and visibility once the form is on screen, whether the grid
            // was filled by the barcode constructor or left empty.
            GridScrapsMdcBatchColumnOrder();
        }
        #endregion

        #region txtBarCode_KeyDown(object sender, KeyEventArgs e)
        /// <summary>
        /// 条形码 扫描输入 回车查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The designer wires this handler to txtBarCodeFind's KeyDown, so the search reads
                // txtBarCodeFind and not the read-only txtBarCode detail box. Only the Return key
                // starts a query.
                if (e.KeyCode == Keys.Return)
                {
                    DataTable tblMdcStorage = storageManageFCD.GetScrapsMdcBatchByBarCode(txtBarCodeFind.Text);
                    // A miss shows a notice and still binds the empty table, which empties the
                    // grid and disables the split group.
                    if (tblMdcStorage.Rows.Count == 0)
                        MessageBox.Show("未找到该条形码药品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    ShowData(tblMdcStorage);
                }
            }
            catch (Exception ex)
            {
                // If the lookup throws, ShowData is never reached and the grid keeps its previous
                // rows.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region btnCancel_Click(object sender, EventArgs e)
        /// <summary>
        /// 取消按钮 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region btnUnit_Click(object sender, EventArgs e)
        /// <summary>
        /// 药品单位 按钮 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnit_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the unit maintenance dialog modally. The split-unit list is reloaded only
                // after it closes, so units added or renamed there can be chosen at once.
                BaseInfoFrm frmMdcInType = new BaseInfoFrm(true, "单位");
                frmMdcInType.ShowDialog();
                frmMdcInType.Dispose();
                // 加载 药品单位
                LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region txtChsCode_KeyDown(object sender, KeyEventArgs e)
        /// <summary>
        /// 拼音码 搜索药品批次
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode != Keys.Return)
                    return;

                // An empty box sends a fixed string of asterisks instead of the empty text. Which
                // batches that returns is decided by GetScrapsMdcBatchByChsCode.
                if (txtChsCode.Text.Length == 0)
                    ShowData(storageManageFCD.GetScrapsMdcBatchByChsCode("*********"));
                else
                    ShowData(storageManageFCD.GetScrapsMdcBatchByChsCode(txtChsCode.Text));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region dgvScrapsMdcBatch_SelectionChanged(object sender, EventArgs e)
        /// <summary>
        /// 选择发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvScrapsMdcBatch_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means a selection change that ends with no row leaves all fields
                // blank. MultiSelect is off in the designer, so SelectedRows[0] is the only
                // selected row.
                Clear();
                if (dgvScrapsMdcBatch.SelectedRows.Count > 0 )
                    ShowData(dgvScrapsMdcBatch.SelectedRows[0]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region btnScrapsMdc_Click(object sender, EventArgs e)
        /// <summary>
        /// 拆零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnScrapsMdc_Click(object sender, EventArgs e)
        {
            try
            {
                // nebCount holds the selected batch's stock as text. Empty or non-numeric text
                // throws here, and the catch reports it before any write.
                int mdcCount = int.Parse(nebCount.Text);
                if (mdcCount <= 0)
                {
                    MessageBox.Show(string.Format("［{0}］库存量不足，不能拆零出售！", this.txtName.Text),
                        "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A split count of 0 is refused. nudScrapsCount_ValueChanged also disables this
                // button while the count is 0.
                if (nudScrapsCount.Value == 0)
                {
                    MessageBox.Show("未录入拆零数量！", "提示",  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The prompt reads as one package unit split into the entered number of split
                // units, for example 1 bottle into 24 tablets. Cancel leaves everything unchanged.
                if (MessageBox.Show(string.Format("是否确定将［{0}］\n 1［{1}］拆成{2}［{3}］出售？", 
                    txtName.Text, cboUnit.Text, nudScrapsCount.Value, cboScrapsUnit.Text),
                    "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // 入库后库存信息
                    MdcBatch ScrapsMdc = ToUIMdcBatch();
                    // 入库记录
                    InStorageHistory ScrapsInStorage = ToUIInStorage();
                    // 货架信息
                    MdcRoom mdcLocation = ToUIMdcRoom();

                    // All three entities are built before any write, so a parse failure inside
                    // them stops the split with nothing saved. If a split for the same asterisk
                    // barcode is already recorded today, the user is asked again, and No returns
                    // without writing.
                    if (storageManageFCD.IsScrapsInstorage(mdcLocation.BarCode, DateTime.Now.Date  ))
                    {
                        if (MessageBox.Show(string.Format("今天的［{0}］拆零药品已经存在！是否继续拆零？", mdcLocation.Name ),
                            "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }

                    #region 数据处理
                    // The stock is parsed again, and one less is passed together with the source
                    // barcode and the batch's intake date. For example, a batch of 10 packages is
                    // passed 9 after one package is split.
                    int mdcBatchCount = int.Parse(nebCount.Text);
                    storageManageFCD.ScrapsMdcOutStorage(txtBarCode.Text, ScrapsMdc.InStorageDate, mdcBatchCount - 1);
                    // The writes then run in a fixed order: intake history, shelf record (updated
                    // when the asterisk barcode already exists, otherwise inserted), the new
                    // batch, then the price (updated when the barcode and price-code pair exists,
                    // otherwise inserted). If any call throws, the catch shows the message, the
                    // form stays open, and the writes already made are not undone by this method.
                    storageManageFCD.ScrapsInStorage(ScrapsInStorage);

                    if (storageManageFCD.IsMdcRoomExistBarCode(mdcLocation.BarCode))
                        storageManageFCD.UpdateMdcRoom(mdcLocation);
                    else
                        storageManageFCD.InsertMdcRoom(mdcLocation);

                    storageManageFCD.ScrapsInsertMdcBatch(ScrapsMdc);

                    MdcPrice mdcPrice = ToUIMdcPrice();
                    if (storageManageFCD.IsExistMdcPrice(mdcPrice.BarCode, mdcPrice.PriceCode))
                    {
                        storageManageFCD.UpdateMdcPrice(mdcPrice);
                    }
                    else
                    {
                        storageManageFCD.InsertMdcPrice(mdcPrice);
                    }
                    #endregion

                    // The form closes only after every write has returned.
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region cboScrapsUnit_SelectedIndexChanged(object sender, EventArgs e)
        /// <summary>
        /// 拆零后单位 选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboScrapsUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboScrapsUnit.SelectedItem != null)
            {
                Bind selectItem = cboScrapsUnit.SelectedItem as Bind;
                // The chosen unit's Code is kept in Tag. ToUIMdcRoom and ToUIInStorage save Tag as
                // the unit code and use an empty code when no item was selected for this row.
                cboScrapsUnit.Tag = selectItem.Code;
            }

            // Both price suffixes and the ratio label are rebuilt from display text. For example,
            // split unit tablet and package unit bottle give 元/tablet and tablet/bottle.
            lblOutUnit.Text =lblInUnit.Text = "元/" + cboScrapsUnit.Text;

            lblScrapsUnit.Text = cboScrapsUnit.Text + "/" + this.cboUnit.Text;
        }
        #endregion

        #region txtDiscount_Validating(object sender, CancelEventArgs e)
        /// <summary>
        /// 大众折扣 只能输入1～100之间的整数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDiscount_Validating(object sender, CancelEventArgs e)
        {
            // 大众折扣 为0 则设置为 100
            if (txtDiscount.Value == 0)
            {
                // The designer sets no Minimum or Maximum, so txtDiscount has the NumericUpDown
                // default range of 0 to 100. Leaving the box with 0 stores 100 instead.
                txtDiscount.Value = 100;
            }
        }
        #endregion

        #region nudScrapsCount_ValueChanged(object sender, EventArgs e)
        /// <summary>
        /// 拆零数据改变 逻辑运算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudScrapsCount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Split prices are the package prices divided by the split count, rounded to 2
                // places. For example, cost 12.00 and sale price 18.00 split into 24 give 0.5 and
                // 0.75. Empty or non-numeric price text throws here, and the catch leaves the
                // button and the split prices as they were.
                float mdcPrice = float.Parse(nebPrice.Text);
                float mdcOutPrice = float.Parse(nebOutPrice.Text);
                int mdcOutCount = Convert.ToInt32(nudScrapsCount.Value);
                if (mdcOutCount > 0)
                {
                    btnScrapsMdc.Enabled = true;
                    //药品单价
                    double priceUnit = Math.Round((double)(mdcPrice / mdcOutCount), 2);
                    // A cost that rounds to zero is raised to 0.01. For example, 0.03 split into
                    // 10 gives 0.003, which rounds to 0 and is shown as 0.01.
                    if (priceUnit > 0)
                    {
                        nebScrapsPrice.Text = priceUnit.ToString();
                    }
                    else
                    {
                        nebScrapsPrice.Text = "0.01";
                    }

                    // The sale price has no such floor. A sale price of 0.03 split into 10 comes
                    // out as 0.
                    nebScrapsOutPrice.Text = Convert.ToString(Math.Round((double)(mdcOutPrice / mdcOutCount), 2));
                    
                }
                else
                {
                    // A count of 0 disables the split button and empties both split prices, so no
                    // prices from an earlier count remain.
                    btnScrapsMdc.Enabled = false;
                    nebScrapsPrice.Text = "";
                    nebScrapsOutPrice.Text = "";
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion

        #region UI界面对象 <-> 实体对象

        #region ToUIMdcBatch()
        /// <summary>
        /// UI界面对象 药品批次 转 药品批次实体对象
        /// </summary>
        /// <returns>药品批次实体对象</returns>
        private MdcBatch ToUIMdcBatch()
        {
            // Builds the new batch for the split units from the controls. When a row is selected,
            // its intake date and supplier code are added. Count and InCount are both the split
            // count, and the prices are the per-unit values from the split boxes.
            DataGridViewRow selDgvBatch = null;
            if (dgvScrapsMdcBatch.SelectedRows.Count > 0)
                selDgvBatch = dgvScrapsMdcBatch.SelectedRows[0];
            
            MdcBatch currentMdc = new MdcBatch();
            // The asterisk suffix gives the split product its own barcode, for example ABC123
            // becomes ABC123*. ToUIMdcRoom, ToUIMdcPrice and ToUIInStorage use the same suffix, so
            // all four records share one key.
            currentMdc.BarCode = this.txtBarCode.Text + "*"; //****拆零条形码
            currentMdc.BatchNumber = this.txtBatchNumber.Text;
            currentMdc.Count = Convert.ToInt32(nudScrapsCount.Value);
            // The date box reports its blank mask text when empty, and DEFALT_DATE is then stored
            // in place of a date.
            if (dtpEffectiveDate.Value.Equals("    -  -"))
                currentMdc.EffectiveDate = DateTime.Parse(DEFALT_DATE);
            else
                currentMdc.EffectiveDate = DateTime.Parse(dtpEffectiveDate.Value);
            currentMdc.InCount = Convert.ToInt32(nudScrapsCount.Value);
            currentMdc.InPrice = float.Parse(nebScrapsPrice.Text);
            if (selDgvBatch != null)
            {
                // InStorageDate is left unset when the cell is empty. This is the value
                // btnScrapsMdc_Click passes to ScrapsMdcOutStorage with the source barcode.
                if (selDgvBatch.Cells["InStorageDate"].Value.ToString() != "")
                    currentMdc.InStorageDate = Convert.ToDateTime(selDgvBatch.Cells["InStorageDate"].Value);
            }
            currentMdc.OutPrice = float.Parse(nebScrapsOutPrice.Text);
            if (dtpProductionDate.Value.Equals("    -  -"))
                currentMdc.ProductionDate = DateTime.Parse(DEFALT_DATE);
            else
                currentMdc.ProductionDate = DateTime.Parse(dtpProductionDate.Value);
            if (selDgvBatch != null)
                currentMdc.SupplyFactoryCode = selDgvBatch.Cells["SupplyFactoryCode"].Value.ToString();
            // The price code comes from the hidden lblPriceCode, so the batch and the price record
            // built by ToUIMdcPrice carry the same code.
            currentMdc.PriceCode = lblPriceCode.Text;
            // 暂时为空
            currentMdc.Location = "";
            currentMdc.SupervisionCode = "";

            return currentMdc;
        }
        #endregion

        #region ToUIMdcRoom()
        /// <summary>
        /// UI界面对象 药品货架表 转 药品货架表实体对象
        /// </summary>
        /// <returns>药品货架实体对象</returns>
        private MdcRoom ToUIMdcRoom()
        {
            // Builds the shelf record for the split barcode. It needs a selected row, because
            // ChsCode, ProductionFactoryCode, TypeCode and the flags are read from it directly,
            // while name, licence and standards come from the detail boxes.
            DataGridViewRow selDgvBatch = null;
            if (dgvScrapsMdcBatch.SelectedRows.Count > 0)
                selDgvBatch = dgvScrapsMdcBatch.SelectedRows[0];

            MdcRoom currentMdcRoom = new MdcRoom();
            currentMdcRoom.BarCode = this.txtBarCode.Text + "*"; //****拆零条形码
            currentMdcRoom.ChsCode = selDgvBatch.Cells["ChsCode"].Value.ToString();
            currentMdcRoom.LicenseTitle = this.txtLicenseTitle.Text;
            currentMdcRoom.Name = this.txtName.Text;
            currentMdcRoom.ProductionFactoryCode = selDgvBatch.Cells["ProductionFactoryCode"].Value.ToString();
            currentMdcRoom.Standards = this.txtStandards.Text;
            currentMdcRoom.TypeCode = selDgvBatch.Cells["TypeCode"].Value.ToString();
            if (this.cboScrapsUnit.Tag == null )
                currentMdcRoom.UnitCode = "";
            else
                currentMdcRoom.UnitCode = this.cboScrapsUnit.Tag as string;
            // Minimum and maximum stock start at 0 and IsUnSell starts at false. IsUnSell takes
            // the source row's flag when its cell is not null.
            currentMdcRoom.MaxStorage = 0;
            currentMdcRoom.MinStorage = 0;
            currentMdcRoom.IsDiscount = this.cboIsDiscount.Checked;
            currentMdcRoom.IsFraction = this.cboIsFraction.Checked;
            currentMdcRoom.IsUnSell = false;
            if (selDgvBatch.Cells["IsUnSell"].Value != null)
                currentMdcRoom.IsUnSell = bool.Parse(selDgvBatch.Cells["IsUnSell"].Value.ToString());
            // FractionBase must parse as a number. Empty text throws and stops the split before
            // anything is written. The discount is taken from txtDiscount, whose Validating
            // handler replaces 0 with 100.
            currentMdcRoom.FractionBase = float.Parse(this.txtFractionBase.Text);
            currentMdcRoom.Discount = int.Parse(txtDiscount.Value.ToString());
            // A null drug-form cell is stored as an empty code rather than failing on ToString.
            if ( selDgvBatch.Cells["DrugFormCode"].Value == null )
                currentMdcRoom.DrugFormCode = "";
            else
                currentMdcRoom.DrugFormCode = selDgvBatch.Cells["DrugFormCode"].Value.ToString();

            return currentMdcRoom;
        }
        #endregion

        #region ToUIMdcPrice()
        /// <summary>
        /// UI界面对象 药品价格 转 药品价格实体对象
        /// </summary>
        /// <returns>药品价格实体对象</returns>
        private MdcPrice ToUIMdcPrice()
        {
            // Pairs the split barcode and lblPriceCode with the per-unit sale price.
            // btnScrapsMdc_Click updates the record when that pair exists and inserts it
            // otherwise. The price is read through nebScrapsOutPrice's Value, not its text.
            MdcPrice currentMdcPrice = new MdcPrice();
            currentMdcPrice.BarCode = this.txtBarCode.Text + "*"; //****拆零条形码
            currentMdcPrice.PriceCode = lblPriceCode.Text;
            currentMdcPrice.PriceValue = Convert.ToSingle(this.nebScrapsOutPrice.Value);

            return currentMdcPrice;
        }
        #endregion

        #region ToUIInStorage()
        /// <summary>
        /// UI界面对象 药品入库 转 药品入库对象
        /// </summary>
        /// <returns>药品入库实体对象</returns>
        private InStorageHistory ToUIInStorage()
        {
            // Builds the intake history entry with the split count and the per-unit cost. It needs
            // a selected row, because the factory, supplier, type and drug-form codes and
            // InStorageID are read from it directly.
            DataGridViewRow selDgvBatch = null;
            if (dgvScrapsMdcBatch.SelectedRows.Count > 0)
                selDgvBatch = dgvScrapsMdcBatch.SelectedRows[0];

            InStorageHistory currentMdc = new InStorageHistory();
            currentMdc.BarCode = this.txtBarCode.Text + "*"; //****拆零条形码
            currentMdc.BatchNumber = this.txtBatchNumber.Text;
            if (selDgvBatch != null)
                currentMdc.ChsCode = selDgvBatch.Cells["ChsCode"].Value.ToString();
            currentMdc.Count = Convert.ToInt32(nudScrapsCount.Value);
            if (dtpEffectiveDate.Value.Equals("    -  -"))
                currentMdc.EffectiveDate = DateTime.Parse(DEFALT_DATE);
            else
                currentMdc.EffectiveDate = DateTime.Parse(dtpEffectiveDate.Value.ToString());
            // InDate is today's date without time, the same day btnScrapsMdc_Click uses for its
            // already-split-today check.
            currentMdc.InDate = DateTime.Now.Date;
            if (selDgvBatch != null)
            {
                if (selDgvBatch.Cells["InStorageDate"].Value.ToString() != "")
                    currentMdc.InStorageDate = DateTime.Parse(selDgvBatch.Cells["InStorageDate"].Value.ToString());
            }
            currentMdc.LicenseTitle = this.txtLicenseTitle.Text;
            currentMdc.Name = this.txtName.Text;
            currentMdc.Price = float.Parse(nebScrapsPrice.Text);
            if (dtpProductionDate.Value.Equals("    -  -"))
                currentMdc.ProductionDate = DateTime.Parse(DEFALT_DATE);
            else
                currentMdc.ProductionDate = DateTime.Parse(dtpProductionDate.Value.ToString());
            currentMdc.ProductionFactoryCode = selDgvBatch.Cells["ProductionFactoryCode"].Value.ToString();
            currentMdc.Standards = this.txtStandards.Text;
            currentMdc.SupplyFactoryCode = selDgvBatch.Cells["SupplyFactoryCode"].Value.ToString();
            currentMdc.TypeCode = selDgvBatch.Cells["TypeCode"].Value.ToString();
            currentMdc.DrugFormCode = selDgvBatch.Cells["DrugFormCode"].Value.ToString();
            if (this.cboScrapsUnit.Tag == null)
                currentMdc.UnitCode = "";
            else
                currentMdc.UnitCode = this.cboScrapsUnit.Tag as string;
            // The entry is attributed to the logged-in user's name, and the source row's
            // InStorageID is copied onto it unchanged.
            currentMdc.Worker = UserLogin.UserName;
            currentMdc.InStorageID = selDgvBatch.Cells["InStorageID"].Value.ToString();
            // 暂时为空
            currentMdc.Location = "";
            currentMdc.SupervisionCode = "";

            return currentMdc;
        }
        #endregion

        #endregion

    }
}
