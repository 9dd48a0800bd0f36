/*
 * Splits one stocked batch of herbal medicine into smaller units. The user finds batches by ID or
 * phonetic code, picks a grid row, chooses the smaller unit and a conversion factor, and the form
 * derives per-unit purchase and sale prices. Every search goes through ShowData(DataTable), which
 * binds the table, reapplies the column layout and enables the split panel only when rows came
 * back. A row selection clears the fields and refills them from that row. The split button checks
 * stock and factor, builds the batch, room, history and price objects from the fields and the
 * selected row, calls the storage facade in a fixed order, then closes. Every new record uses the
 * source ID with "*" appended, and the small unit's code travels through cboScrapsUnit.Tag.
 */
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    /// <summary>
    /// 拆零
    /// </summary>
    public class ScrapsMdcChsFrm : Form 
    {
        #region 控件属性
        private System.Windows.Forms.Label lblID;
        private Label lblChsCode;
        /// <summary>
        /// Grid of search results. The column Names set in InitScrapsMdcChsBatch are the keys that
        /// every cell lookup in this form uses, and its single selected row drives all the detail
        /// fields.
        /// </summary>
        private DataGridView dgvScrapsMdcChs;
        /// <summary>
        /// Phonetic-code search box; pressing Enter runs GetScrapsMdcChsBatchByChsCode and rebinds
        /// the grid.
        /// </summary>
        private TextBoxComm txtChsCode;
        /// <summary>
        /// ID search box; Enter looks the batch up by ID. The designer upper-cases it and caps it
        /// at 25 characters.
        /// </summary>
        private TextBox txtBarCode;
        /// <summary>
        /// Shows the selected source batch. The designer leaves it disabled, so its fields are
        /// display-only and are refilled on every selection.
        /// </summary>
        private GroupBox gpbScarpsMdcChs;
        /// <summary>
        /// Panel holding the split settings; ShowData(DataTable) enables it only when a search
        /// returned at least one row.
        /// </summary>
        private GroupBox gpbScrapsed;
        private ComboxChsCode cboProductionFactory;
        /// <summary>
        /// Source batch unit; its text appears in the confirmation message and as the denominator
        /// of lblScrapsUnit.
        /// </summary>
        private Combox cboUnit;
        private TextBoxComm txtStandards;
        private TextBoxComm txtID;
        private TextBoxComm txtName;
        private Combox cboMdcType;
        private Label lblBarCode;
        private Label lblTypeCode;
        private Label lblName;
        private Label lblUnit;
        private Label lblProductionFactory;
        private Label lblStandards;
        private Label lblFrantion;
        /// <summary>
        /// Public discount. Validating turns 0 back into 100, Clear and ShowData reset it to 100,
        /// and ToUIMdcChsRoom stores it as an integer.
        /// </summary>
        private NumericUpDown txtDiscount;
        /// <summary>
        /// Points base copied from the row's FractionBase; ToUIMdcChsRoom float-parses its text, so
        /// an empty box throws there.
        /// </summary>
        private EditNumBox txtFractionBase;
        private Label lblDiscount;
        private Label lblFractionBase;
        private CheckBox cboIsDiscount;
        private CheckBox cboIsFraction;
        /// <summary>
        /// Target smaller unit. Its SelectedIndexChanged stores the selected Bind's Code in Tag,
        /// and the new records read their unit code from that Tag.
        /// </summary>
        private Combox cboScrapsUnit;
        private Label lblCounting;
        private Button btnCancel;
        /// <summary>
        /// Split button; the designer disables it and nudScrapsCount_ValueChanged enables it only
        /// while the conversion factor is above 0.
        /// </summary>
        private Button btnScrapsMdc;
        /// <summary>
        /// Source purchase price per source unit. It is the numerator of the derived purchase price
        /// and is hidden without ViewInPrice.
        /// </summary>
        private EditNumBox nebPrice;
        /// <summary>
        /// Current stock of the selected batch, checked against the amount to split before anything
        /// is written.
        /// </summary>
        private EditNumBox nebCount;
        private Label lblCount;
        private Label lblPrice;
        private DateEdit dtpInStorageDate;
        private Label lblInStorageDate;
        /// <summary>
        /// Number of source units to split. It must be a whole number because the ToUI builders
        /// read it with int.Parse.
        /// </summary>
        private EditNumBox enbScrapsInCount;
        private Label lblScrapsedUnit;
        /// <summary>
        /// Derived sale price per small unit, written to 4 decimals by nudScrapsCount_ValueChanged;
        /// its Value becomes the stored price.
        /// </summary>
        private EditNumBox nebScrapsOutPrice;
        /// <summary>
        /// Derived purchase price per small unit; while the factor is positive it is never below
        /// 0.0001.
        /// </summary>
        private EditNumBox enbScrapsInPrice;
        private Label lblScrapsInPrice;
        private Label lblOutPrice;
        /// <summary>
        /// Shows small unit over source unit, e.g. g/kg.
        /// </summary>
        private Label lblScrapsUnit;
        /// <summary>
        /// Conversion factor, the number of small units one source unit yields. The designer allows
        /// 0 to 9999999, and each change recomputes both derived prices.
        /// </summary>
        private NumericUpDown nudScrapsCount;
        private Label label3;
        /// <summary>
        /// Repeats the source unit beside the amount to split.
        /// </summary>
        private Label lblScrapsingUnit;
        private Label lblOutUnit;
        private Label lblInUnit;
        /// <summary>
        /// Hidden box holding the source sale price; it is read only as the numerator of the
        /// per-unit sale price.
        /// </summary>
        private EditNumBox nebOutPrice;
        /// <summary>
        /// Opens unit maintenance; CheckPermission disables it for a non-zero role without the
        /// grant.
        /// </summary>
        private Button btnUnit;
        private ImageList imlTreeNode;
        /// <summary>
        /// Hidden label that carries the row's PriceCode into the new batch and price records. It
        /// keeps its designer text when the cell is null.
        /// </summary>
        private Label lblPriceCode;
        private Label lblBatchNumber;
        private Label lblProductionDate;
        private Label lblEffectiveDate;
        /// <summary>
        /// Batch number of the source batch, copied unchanged into the new batch and history
        /// records.
        /// </summary>
        private TextBoxComm txtBatchNumber;
        /// <summary>
        /// Disabled, so only ShowData sets it; its value is the date text or the empty mask.
        /// </summary>
        private DateEdit dtpProductionDate;
        private DateEdit dtpEffectiveDate;
        #endregion
        /// <summary>
        /// Substituted for production and effective dates that still hold the empty date mask when
        /// records are built.
        /// </summary>
        private const String DEFALT_DATE = "1753-01-01";
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mdcRoomPermission"></param>
        public ScrapsMdcChsFrm(MdcRoomPermission mdcRoomPermission)
        {
            // Init fills controls that InitializeComponent creates, so it must run after it.
            InitializeComponent();
            Init();
            // Runs last, so the visibility it sets holds for the form as loaded.
            CheckPermission(mdcRoomPermission);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mdcRoomPermission"></param>
        public ScrapsMdcChsFrm(String id, MdcRoomPermission mdcRoomPermission)
        {
            InitializeComponent();
            Init();
            // Preloads the grid with the batch matching the given ID before the permission check
            // hides price controls.
            ShowData(this.storageManageFCD.GetScrapsMdcChsBatchByID(id));
            CheckPermission(mdcRoomPermission);
        }
        /// <summary>
        /// 检查药品权限 
        /// </summary> 
        private void CheckPermission(MdcRoomPermission mdcRoomPermission)
        {
            UserFCD userFcd = new UserFCD();
            // A non-zero role with no rows for this permission sub-code loses unit maintenance;
            // role 0 skips the restriction entirely.
            DataTable dtbPermission = userFcd.GetRolePermissionSubCode(UserLogin.RoleID, "Z11");
            if (UserLogin.RoleID != 0 && dtbPermission.Rows.Count <= 0)
            {
                this.btnUnit.Enabled = false;
            }
            // Purchase price fields, source and derived, show only with ViewInPrice, and sale
            // price fields follow ViewOutPrice. Hidden fields still receive values and are still
            // used in the price derivation.
            this.nebPrice.Visible = this.lblPrice.Visible = mdcRoomPermission.ViewInPrice;
            this.enbScrapsInPrice.Visible = this.lblScrapsInPrice.Visible = this.lblInUnit.Visible = mdcRoomPermission.ViewInPrice;
            this.nebScrapsOutPrice.Visible = this.lblOutPrice.Visible = this.lblOutUnit.Visible = mdcRoomPermission.ViewOutPrice;
        }
        /// <summary>
        /// 载入中药单位
        /// </summary>
        private void LoadMdcUnit()
        {
            // Clearing first keeps the reload after btnUnit_Click from duplicating entries.
            this.cboScrapsUnit.Items.Clear();
            // Code and Name members match the Bind objects that cboScrapsUnit_SelectedIndexChanged
            // casts the selection to.
            this.cboScrapsUnit.ValueMember = "Code";
            this.cboScrapsUnit.DisplayMember = "Name";
            this.cboScrapsUnit.Items.AddRange(CommonFCD.GetMdsChsUnit());
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            LoadMdcUnit();
            InitScrapsMdcChsBatch();
        }
        /// <summary>
        /// 初始化批次信息
        /// </summary>
        private void InitScrapsMdcChsBatch()
        {
            // Switches away from the designer's AutoSize header mode so that the fixed header
            // height set next can take effect.
            dgvScrapsMdcChs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvScrapsMdcChs.ColumnHeadersHeight = 30;

            //分类
            DataGridViewTextBoxColumn mdcTypeColumn = new DataGridViewTextBoxColumn();
            mdcTypeColumn.HeaderText = "分类";
            mdcTypeColumn.DataPropertyName = "Type";
            mdcTypeColumn.Name = "Type";
            dgvScrapsMdcChs.Columns.Add(mdcTypeColumn);

            //名称
            DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.HeaderText = "名称";
            nameColumn.DataPropertyName = "Name";
            nameColumn.Name = "Name";
            dgvScrapsMdcChs.Columns.Add(nameColumn);            

            //单位
            DataGridViewTextBoxColumn unitColumn = new DataGridViewTextBoxColumn();
            unitColumn.HeaderText = "单位";
            unitColumn.DataPropertyName = "Unit";
            unitColumn.Name = "Unit";
            dgvScrapsMdcChs.Columns.Add(unitColumn);

            //产地
            DataGridViewTextBoxColumn productionAreaColumn = new DataGridViewTextBoxColumn();
            productionAreaColumn.HeaderText = "产地";
            productionAreaColumn.DataPropertyName = "ProductionArea";
            productionAreaColumn.Name = "ProductionArea";
            dgvScrapsMdcChs.Columns.Add(productionAreaColumn);

            //规格
            DataGridViewTextBoxColumn standardsColumn = new DataGridViewTextBoxColumn();
            standardsColumn.HeaderText = "规格";
            standardsColumn.DataPropertyName = "Standards";
            standardsColumn.Name = "Standards";
            dgvScrapsMdcChs.Columns.Add(standardsColumn);

            //货位
            DataGridViewTextBoxColumn locationColumn = new DataGridViewTextBoxColumn();
            locationColumn.HeaderText = "货位";
            locationColumn.DataPropertyName = "Location";
            locationColumn.Name = "Location";
            dgvScrapsMdcChs.Columns.Add(locationColumn);

            //条码
            DataGridViewTextBoxColumn idColumn = new DataGridViewTextBoxColumn();
            idColumn.HeaderText = "ID";
            idColumn.DataPropertyName = "ID";
            idColumn.Name = "ID";
            dgvScrapsMdcChs.Columns.Add(idColumn);

            //分类代码
            DataGridViewTextBoxColumn mdcTypeCodeColumn = new DataGridViewTextBoxColumn();
            mdcTypeCodeColumn.HeaderText = "分类代码";
            mdcTypeCodeColumn.DataPropertyName = "TypeCode";
            mdcTypeCodeColumn.Name = "TypeCode";
            dgvScrapsMdcChs.Columns.Add(mdcTypeCodeColumn);

            //单位代码
            DataGridViewTextBoxColumn unitCodeColumn = new DataGridViewTextBoxColumn();
            unitCodeColumn.HeaderText = "单位代码";
            unitCodeColumn.DataPropertyName = "UnitCode";
            unitCodeColumn.Name = "UnitCode";
            dgvScrapsMdcChs.Columns.Add(unitCodeColumn);

            //产地代码
            DataGridViewTextBoxColumn productionAreaCodeColumn = new DataGridViewTextBoxColumn();
            productionAreaCodeColumn.HeaderText = "产地代码";
            productionAreaCodeColumn.DataPropertyName = "ProductionAreaCode";
            productionAreaCodeColumn.Name = "ProductionAreaCode";
            dgvScrapsMdcChs.Columns.Add(productionAreaCodeColumn);

            // 价格代码
            DataGridViewTextBoxColumn priceCodeColumn = new DataGridViewTextBoxColumn();
            priceCodeColumn.HeaderText = "价格代码";
            priceCodeColumn.DataPropertyName = "PriceCode";
            priceCodeColumn.Name = "PriceCode";
            dgvScrapsMdcChs.Columns.Add(priceCodeColumn);

            //拼音码
            DataGridViewTextBoxColumn chsCodeColumn = new DataGridViewTextBoxColumn();
            chsCodeColumn.HeaderText = "拼音码";
            chsCodeColumn.DataPropertyName = "ChsCode";
            chsCodeColumn.Name = "ChsCode";
            dgvScrapsMdcChs.Columns.Add(chsCodeColumn);

            //最小库存
            DataGridViewTextBoxColumn minStoragecolumn = new DataGridViewTextBoxColumn();
            minStoragecolumn.HeaderText = "最小库存";
            minStoragecolumn.DataPropertyName = "MinStorage";
            minStoragecolumn.Name = "MinStorage";
            dgvScrapsMdcChs.Columns.Add(minStoragecolumn);

            //最大库存
            DataGridViewTextBoxColumn maxStorageColumn = new DataGridViewTextBoxColumn();
            maxStorageColumn.HeaderText = "最大库存";
            maxStorageColumn.DataPropertyName = "MaxStorage";
            maxStorageColumn.Name = "MaxStorage";
            dgvScrapsMdcChs.Columns.Add(maxStorageColumn);

            //是否积分
            DataGridViewCheckBoxColumn isFractionColumn = new DataGridViewCheckBoxColumn();
            isFractionColumn.HeaderText = "是否积分";
            isFractionColumn.DataPropertyName = "IsFraction";
            isFractionColumn.Name = "IsFraction";
            dgvScrapsMdcChs.Columns.Add(isFractionColumn);

            //是否折扣
            DataGridViewCheckBoxColumn isDiscountColumn = new DataGridViewCheckBoxColumn();
            isDiscountColumn.HeaderText = "是否打折";
            isDiscountColumn.DataPropertyName = "IsDiscount";
            isDiscountColumn.Name = "IsDiscount";
            dgvScrapsMdcChs.Columns.Add(isDiscountColumn);

            //是否停售
            DataGridViewCheckBoxColumn isUnSellColumn = new DataGridViewCheckBoxColumn();
            isUnSellColumn.HeaderText = "是否停售";
            isUnSellColumn.DataPropertyName = "IsUnSell";
            isUnSellColumn.Name = "IsUnSell";
            dgvScrapsMdcChs.Columns.Add(isUnSellColumn);

            //积分基数
            NumEditDataGridViewColumn fractionBaseColumn = new NumEditDataGridViewColumn();
            fractionBaseColumn.HeaderText = "积分基数";
            fractionBaseColumn.DataPropertyName = "FractionBase";
            fractionBaseColumn.Name = "FractionBase";
            fractionBaseColumn.DecimalLength = 2;
            dgvScrapsMdcChs.Columns.Add(fractionBaseColumn);

            //折扣
            NumEditDataGridViewColumn discountColumn = new NumEditDataGridViewColumn();
            discountColumn.HeaderText = "打折";
            discountColumn.DataPropertyName = "Discount";
            discountColumn.Name = "Discount";
            discountColumn.DecimalLength = 0;
            dgvScrapsMdcChs.Columns.Add(discountColumn);

            //当前库存
            DataGridViewTextBoxColumn countColumn = new DataGridViewTextBoxColumn();
            countColumn.HeaderText = "当前库存";
            countColumn.DataPropertyName = "Count";
            countColumn.Name = "Count";
            dgvScrapsMdcChs.Columns.Add(countColumn);

            //进价
            DataGridViewTextBoxColumn inPriceColumn = new DataGridViewTextBoxColumn();
            inPriceColumn.HeaderText = "进价";
            inPriceColumn.DataPropertyName = "InPrice";
            inPriceColumn.Name = "InPrice";
            dgvScrapsMdcChs.Columns.Add(inPriceColumn);

            //售价
            DataGridViewTextBoxColumn outPriceColumn = new DataGridViewTextBoxColumn();
            outPriceColumn.HeaderText = "售价";
            outPriceColumn.DataPropertyName = "OutPrice";
            outPriceColumn.Name = "OutPrice";
            dgvScrapsMdcChs.Columns.Add(outPriceColumn);

            //生产日期
            CalendarColumn productionDateColumn = new CalendarColumn();
            productionDateColumn.HeaderText = "生产日期";
            productionDateColumn.DataPropertyName = "ProductionDate";
            productionDateColumn.Name = "ProductionDate";
            dgvScrapsMdcChs.Columns.Add(productionDateColumn);

            //有效日期
            CalendarColumn effectiveDateColumn = new CalendarColumn();
            effectiveDateColumn.HeaderText = "有效日期";
            effectiveDateColumn.DataPropertyName = "EffectiveDate";
            effectiveDateColumn.Name = "EffectiveDate";
            dgvScrapsMdcChs.Columns.Add(effectiveDateColumn);

            // 产品批号
            DataGridViewTextBoxColumn batchNumberColumn = new DataGridViewTextBoxColumn();
            batchNumberColumn.HeaderText = "产品批号";
            batchNumberColumn.DataPropertyName = "BatchNumber";
            batchNumberColumn.Name = "BatchNumber";
            dgvScrapsMdcChs.Columns.Add(batchNumberColumn);

            //生产厂商代码
            DataGridViewTextBoxColumn productionFactoryCodeColumn = new DataGridViewTextBoxColumn();
            productionFactoryCodeColumn.HeaderText = "生产厂商代码";
            productionFactoryCodeColumn.DataPropertyName = "ProductionFactoryCode";
            productionFactoryCodeColumn.Name = "ProductionFactoryCode";
            dgvScrapsMdcChs.Columns.Add(productionFactoryCodeColumn);

            //生产厂商
            DataGridViewTextBoxColumn productionFactoryColumn = new DataGridViewTextBoxColumn();
            productionFactoryColumn.HeaderText = "生产厂商";
            productionFactoryColumn.DataPropertyName = "ProductionFactory";
            productionFactoryColumn.Name = "ProductionFactory";
            dgvScrapsMdcChs.Columns.Add(productionFactoryColumn);

            //供应厂商代码
            DataGridViewTextBoxColumn supplyFactoryCodeColumn = new DataGridViewTextBoxColumn();
            supplyFactoryCodeColumn.HeaderText = "供应厂商代码";
            supplyFactoryCodeColumn.DataPropertyName = "SupplyFactoryCode";
            supplyFactoryCodeColumn.Name = "SupplyFactoryCode";
            dgvScrapsMdcChs.Columns.Add(supplyFactoryCodeColumn);

            //供应商
            DataGridViewTextBoxColumn supplyFactoryColumn = new DataGridViewTextBoxColumn();
            supplyFactoryColumn.HeaderText = "供应厂商";
            supplyFactoryColumn.DataPropertyName = "SupplyFactory";
            supplyFactoryColumn.Name = "SupplyFactory";
            dgvScrapsMdcChs.Columns.Add(supplyFactoryColumn);

            //入库时间
            CalendarColumn inStorageDateColumn = new CalendarColumn();
            inStorageDateColumn.HeaderText = "入库时间";
            inStorageDateColumn.DataPropertyName = "InStorageDate";
            inStorageDateColumn.Name = "InStorageDate";
            dgvScrapsMdcChs.Columns.Add(inStorageDateColumn);

            //入库单号
            DataGridViewTextBoxColumn inStorageIDColumn = new DataGridViewTextBoxColumn();
            inStorageIDColumn.HeaderText = "入库单号";
            inStorageIDColumn.DataPropertyName = "InStorageID";
            inStorageIDColumn.Name = "InStorageID";
            dgvScrapsMdcChs.Columns.Add(inStorageIDColumn);
        }
        /// <summary>
        /// 中药信息列顺序及显示
        /// </summary>
        private void GridScrapsMdcChsBatchColumnOrder()
        {
            // Called after every DataSource change and again on Shown. Visible columns come first;
            // PriceCode, Location, InStorageID and ProductionFactoryCode get no explicit position.
            dgvScrapsMdcChs.Columns["Type"].DisplayIndex = 0;
            dgvScrapsMdcChs.Columns["ID"].DisplayIndex = 1;
            dgvScrapsMdcChs.Columns["Name"].DisplayIndex = 2;
            dgvScrapsMdcChs.Columns["ProductionArea"].DisplayIndex = 3;
            dgvScrapsMdcChs.Columns["Unit"].DisplayIndex = 4;

            dgvScrapsMdcChs.Columns["Standards"].DisplayIndex = 5;

            dgvScrapsMdcChs.Columns["BatchNumber"].DisplayIndex = 6;
            dgvScrapsMdcChs.Columns["ProductionDate"].DisplayIndex = 7;
            dgvScrapsMdcChs.Columns["EffectiveDate"].DisplayIndex = 8;
            dgvScrapsMdcChs.Columns["Count"].DisplayIndex = 9;
            dgvScrapsMdcChs.Columns["ProductionFactory"].DisplayIndex = 10;
            dgvScrapsMdcChs.Columns["InStorageDate"].DisplayIndex = 11;

            dgvScrapsMdcChs.Columns["TypeCode"].DisplayIndex = 12;
            dgvScrapsMdcChs.Columns["UnitCode"].DisplayIndex = 13;
            dgvScrapsMdcChs.Columns["ProductionAreaCode"].DisplayIndex = 14;
            dgvScrapsMdcChs.Columns["ChsCode"].DisplayIndex = 15; 
            dgvScrapsMdcChs.Columns["MinStorage"].DisplayIndex = 16;
            dgvScrapsMdcChs.Columns["MaxStorage"].DisplayIndex = 17;
            dgvScrapsMdcChs.Columns["IsFraction"].DisplayIndex = 18;
            dgvScrapsMdcChs.Columns["IsDiscount"].DisplayIndex = 19;
            dgvScrapsMdcChs.Columns["IsUnSell"].DisplayIndex = 20;
            dgvScrapsMdcChs.Columns["FractionBase"].DisplayIndex = 21;
            dgvScrapsMdcChs.Columns["Discount"].DisplayIndex = 22;
            dgvScrapsMdcChs.Columns["InPrice"].DisplayIndex = 23;
            dgvScrapsMdcChs.Columns["OutPrice"].DisplayIndex = 24;

           
            dgvScrapsMdcChs.Columns["SupplyFactory"].DisplayIndex = 25;
            dgvScrapsMdcChs.Columns["SupplyFactoryCode"].DisplayIndex = 26;

            // Widths are set only for the visible columns.
            dgvScrapsMdcChs.RowHeadersWidth = 25;
            dgvScrapsMdcChs.Columns["Type"].Width = 80;
            dgvScrapsMdcChs.Columns["ID"].Width = 60;
            dgvScrapsMdcChs.Columns["Name"].Width = 80;
            dgvScrapsMdcChs.Columns["ProductionArea"].Width = 80;
            dgvScrapsMdcChs.Columns["Unit"].Width = 40;
            dgvScrapsMdcChs.Columns["Standards"].Width = 60;
            dgvScrapsMdcChs.Columns["Count"].Width = 60;
            dgvScrapsMdcChs.Columns["InStorageDate"].Width = 70;

            dgvScrapsMdcChs.Columns["BatchNumber"].Width = 80;
            dgvScrapsMdcChs.Columns["ProductionDate"].Width = 70;
            dgvScrapsMdcChs.Columns["EffectiveDate"].Width = 70;

            // Hidden columns stay readable: ShowData and the ToUI builders take codes, prices,
            // flags and InStorageID from them.
            dgvScrapsMdcChs.Columns["PriceCode"].Visible = false;
            dgvScrapsMdcChs.Columns["Location"].Visible = false;
            dgvScrapsMdcChs.Columns["TypeCode"].Visible = false;
            dgvScrapsMdcChs.Columns["UnitCode"].Visible = false;
            dgvScrapsMdcChs.Columns["ProductionAreaCode"].Visible = false;
            dgvScrapsMdcChs.Columns["ChsCode"].Visible = false;
            dgvScrapsMdcChs.Columns["MinStorage"].Visible = false;
            dgvScrapsMdcChs.Columns["MaxStorage"].Visible = false;
            dgvScrapsMdcChs.Columns["IsFraction"].Visible = false;
            dgvScrapsMdcChs.Columns["IsDiscount"].Visible = false;
            dgvScrapsMdcChs.Columns["IsUnSell"].Visible = false;
            dgvScrapsMdcChs.Columns["FractionBase"].Visible = false;
            dgvScrapsMdcChs.Columns["Discount"].Visible = false;
            dgvScrapsMdcChs.Columns["InPrice"].Visible = false;
            dgvScrapsMdcChs.Columns["OutPrice"].Visible = false;
            dgvScrapsMdcChs.Columns["SupplyFactory"].Visible = false;
            dgvScrapsMdcChs.Columns["SupplyFactoryCode"].Visible = false;
            dgvScrapsMdcChs.Columns["InStorageID"].Visible = false;  
            dgvScrapsMdcChs.Columns["ProductionFactory"].Visible = false;
            dgvScrapsMdcChs.Columns["ProductionFactoryCode"].Visible = false;
        }
        /// <summary>
        /// 清空
        /// </summary>
        private void Clear()
        {
            // Runs before every selection refill, so a change of selection starts from blank
            // fields.
            this.txtID.Text = "";
            this.cboMdcType.Text = "";
            // DateEdit takes its Value as a string.
            this.dtpInStorageDate.Value = "";
            this.dtpEffectiveDate.Value = "    -  -";
            this.dtpProductionDate.Value = "    -  -";
            this.txtName.Text = "";
            this.cboProductionFactory.Text = "";
            this.nebCount.Text = "";
            this.txtStandards.Text = "";
            this.cboUnit.Text = "";
            this.nudScrapsCount.Value = 0;
            this.nebPrice.Text = "";
            this.enbScrapsInCount.Text = "";
            this.cboScrapsUnit.Text = "";
            this.cboScrapsUnit.Tag = null;
            this.enbScrapsInPrice.Text = "";
            this.nebScrapsOutPrice.Text = "";
            this.cboIsFraction.Checked = false;
            this.txtFractionBase.Text = "";
            this.cboIsDiscount.Checked = false;
            // Resets to 100, the same default that the designer and txtDiscount_Validating use.
            this.txtDiscount.Value = 100;
            // Unit captions stay blank until a row is shown and a small unit is chosen.
            this.lblScrapsingUnit.Text = lblScrapsUnit.Text    = lblOutUnit.Text = lblInUnit.Text = "";           
        }
        /// <summary>
        /// 显示中药信息
        /// </summary>
        /// <param name="curRow"></param>
        private void ShowData(DataGridViewRow curRow)
        {
            // Cells are found by the column Names from InitScrapsMdcChsBatch, and each value is
            // read through ToString.
            this.txtID.Text = curRow.Cells["ID"].Value.ToString();
            this.cboMdcType.Text = curRow.Cells["Type"].Value.ToString();
            // The in-storage date is parsed and reformatted as yyyy-MM-dd text for the DateEdit.
            // The ToUI builders read the grid cell again rather than this box.
            this.dtpInStorageDate.Value = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString()).ToString("yyyy-MM-dd");
            this.txtName.Text = curRow.Cells["Name"].Value.ToString();
            this.cboProductionFactory.Text = curRow.Cells["ProductionArea"].Value.ToString();
            this.nebCount.Text = curRow.Cells["Count"].Value.ToString();
            this.txtStandards.Text = curRow.Cells["Standards"].Value.ToString();
            // The source unit feeds both the unit box and the caption beside the amount to split.
            this.lblScrapsingUnit.Text = this.cboUnit.Text = curRow.Cells["Unit"].Value.ToString();
            this.nebPrice.Text = curRow.Cells["InPrice"].Value.ToString();
            // Source sale price goes to the hidden nebOutPrice, the numerator for the per-unit
            // sale price.
            this.nebOutPrice.Text = curRow.Cells["OutPrice"].Value.ToString();
            // A null flag leaves the check box unchecked, as Clear set it.
            if (curRow.Cells["IsFraction"].Value != null) cboIsFraction.Checked = bool.Parse(curRow.Cells["IsFraction"].Value.ToString());
            txtFractionBase.Text = curRow.Cells["FractionBase"].Value.ToString();
            if (curRow.Cells["IsDiscount"].Value != null) cboIsDiscount.Checked = bool.Parse(curRow.Cells["IsDiscount"].Value.ToString());
            // The row's Discount column is not used; every selection starts at 100.
            txtDiscount.Value = 100;

            // A null PriceCode keeps the label's current text.
            if (curRow.Cells["PriceCode"].Value != null) this.lblPriceCode.Text = curRow.Cells["PriceCode"].Value.ToString();
            // A DBNull cell's text is empty, so a missing date skips the assignment; dates are set
            // only from non-empty cells.
            if (curRow.Cells["EffectiveDate"].Value.ToString() != "") this.dtpEffectiveDate.Value = DateTime.Parse(curRow.Cells["EffectiveDate"].Value.ToString()).ToString("yyyy-MM-dd");
            if (curRow.Cells["ProductionDate"].Value.ToString() != "") this.dtpProductionDate.Value = DateTime.Parse(curRow.Cells["ProductionDate"].Value.ToString()).ToString("yyyy-MM-dd");
            this.txtBatchNumber.Text = curRow.Cells["BatchNumber"].Value.ToString();
        }
        /// <summary>
        /// 显示中药信息
        /// </summary>
        /// <param name="tbl"></param>
        private void ShowData(DataTable tbl)
        {
            // Binding replaces the grid rows and can change the selection, which runs Clear and
            // the row ShowData again.
            this.dgvScrapsMdcChs.DataSource = tbl;
            // Column layout is reapplied after each rebinding.
            GridScrapsMdcChsBatchColumnOrder();
            // An empty result disables the split panel, so no split can start without a source
            // batch. The source panel stays disabled in both cases.
            if (tbl.Rows.Count == 0)
            {
                this.gpbScrapsed.Enabled = false;
            }
            else
            {
                this.gpbScrapsed.Enabled = true;
            }
        }
        /// <summary>
        /// 窗体显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrapsMdcChsFrm_Shown(object sender, EventArgs e)
        {
            // With the Simple drop-down style the box's height includes its list; 20 keeps it to a
            // single edit line.
            this.cboProductionFactory.Height = 20;

            // Reapplies the layout once the form is on screen, covering a table bound in the
            // constructor.
            GridScrapsMdcChsBatchColumnOrder();
        }

        #region 设置成拆零产品数量变动触发;收货以及零售字段跟随状态改变
        /// <summary>
        /// 设置成拆零产品数量变动触发事建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudScrapsCount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Both source prices must parse; empty or non-numeric text throws into the catch
                // below, which shows an error dialog.
                float tInPrice  = float.Parse(this.nebPrice.Text);
                float tOutPrice = float.Parse(this.nebOutPrice.Text);  
                // The factor is a whole count of small units per source unit.
                int tScrapsCount = Convert.ToInt32(this.nudScrapsCount.Value);

                if (tScrapsCount > 0)
                {
                    btnScrapsMdc.Enabled = true;
                    // float divided by int gives a float, rounded to 4 decimals. A purchase price
                    // of 36.5 per kg with factor 1000 gives 0.0365 per g.
                    double price = Math.Round(tInPrice / tScrapsCount,4);
                    // A result that rounds to 0, e.g. 0.03 / 1000 = 0.00003, is raised to 0.0001,
                    // so the derived purchase price is never zero.
                    if (price >0)
                    {
                    this.enbScrapsInPrice.Text = price.ToString();
                    }
                    else
                    {
                        this.enbScrapsInPrice.Text ="0.0001";
                    }
                    // The sale price has no floor: 48 / 1000 gives 0.048, but 0.03 / 1000 rounds
                    // to 0.
                    this.nebScrapsOutPrice.Text = Convert.ToString(Math.Round(tOutPrice / tScrapsCount,4));
                }
                else
                {
                    // A factor of 0 disables splitting and blanks both derived prices.
                    btnScrapsMdc.Enabled = false;
                    this.enbScrapsInPrice.Text = "";
                    this.nebScrapsOutPrice.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        /// <summary>
        /// 折扣为0时恢复为100
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDiscount_Validating(object sender, CancelEventArgs e)
        {
            // A discount of 0 is not kept; leaving the box at 0 sets it back to 100.
            if (txtDiscount.Value == 0)
            {
                txtDiscount.Value = 100;
            }
        }

        #region 按ID查找拆零中药
        /// <summary>
        /// 按ID查找拆零中药
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter triggers the lookup.
                if (e.KeyCode == Keys.Enter)
                {
                    DataTable tbl = this.storageManageFCD.GetScrapsMdcChsBatchByID(this.txtBarCode.Text);
                    if (tbl.Rows.Count == 0) 
                    {
                        // The empty table is still bound afterwards, which empties the grid and
                        // disables the split panel.
                        MessageBox.Show("未找到该ID的中药！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    ShowData(tbl);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void dgvScrapsMdcChs_SelectionChanged(object sender, EventArgs e)
        {
            // Fields are cleared first, so a selection with no row leaves them empty instead of
            // showing the previous batch.
            Clear();
            // MultiSelect is off and the whole row is selected, so SelectedRows holds at most one
            // row.
            if (this.dgvScrapsMdcChs.SelectedRows.Count > 0) ShowData(this.dgvScrapsMdcChs.SelectedRows[0]);
        }

        private void cboScrapsUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag keeps the code of the last selected unit, and ToUIMdcChsRoom and
            // ToUIInChsStorageHistory store it as UnitCode. Typing text without selecting an item
            // leaves Tag unchanged.
            if (this.cboScrapsUnit.SelectedItem != null)
            {
                Bind unitBind = this.cboScrapsUnit.SelectedItem as Bind;
                this.cboScrapsUnit.Tag = unitBind.Code;
            }
            //显示价格以及规格改为。该规格信息是要传入数据库的单位
            this.lblOutUnit.Text = lblInUnit.Text  = "元/" + this.cboScrapsUnit.Text;
            this.lblScrapsUnit.Text = this.cboScrapsUnit.Text+"/"+this.cboUnit.Text       ;
        }

        private void btnScrapsMdc_Click(object sender, EventArgs e)
        {
            try
            {
                // tBigCount holds the current stock from nebCount, and tSamllCount holds the
                // amount to split from enbScrapsInCount.
                float tBigCount = float.Parse(this.nebCount.Text);
                float tSamllCount = float.Parse(this.enbScrapsInCount.Text);
                // Splitting more than the stock is refused: stock 10 and amount 12 give -2 and a
                // warning, while an amount equal to the stock passes.
                if (tBigCount - tSamllCount < 0)
                {
                    MessageBox.Show(string.Format("［{0}］库存量不足，不能拆零出售！", this.txtName.Text), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A factor of 0 would give zero-count records, so it is refused before
                // confirmation.
                if (this.nudScrapsCount.Value == 0)
                {
                    MessageBox.Show("未录入单位换算！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // In the confirmation text, {1} is the amount, {2} the source unit, {3} the factor
                // and {4} the small unit, e.g. 3[kg] into 3 X 1000[g].
                string strConfirmInfo = "是否确定将［{0}］\n {1}［{2}］拆成{1} X {3}［{4}］出售？";
                if (MessageBox.Show(string.Format(strConfirmInfo, this.txtName.Text, this.enbScrapsInCount.Text, this.cboUnit.Text, this.nudScrapsCount.Value, this.cboScrapsUnit.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // All three records are built before anything is written. A parse error in the
                    // ToUI builders, such as a fractional amount or an empty points base, aborts
                    // with no storage call made.
                    MdcChsBatch mdcChsBatch = ToUIMdcChsBatch();
                    MdcChsRoom mdcChsRoom = ToUIMdcChsRoom();
                    InChsStorageHistory inChsStorageHistory = ToUIInChsStorageHistory();

                    // Checks for a split record with the starred ID dated today; the user may
                    // still continue and add another split on the same day.
                    if (this.storageManageFCD.IsScrapsInChsStorage(mdcChsRoom.ID, DateTime.Now.Date))
                    {
                        // Declining returns before any write. After this, the source batch is
                        // taken out with the stock left after the split (stock 10 and amount 3
                        // pass 7), then the history, room and batch records are written, the room
                        // by update or insert.
                        if (MessageBox.Show(string.Format("今天的［{0}］拆零中药已经存在！是否继续拆零？", mdcChsRoom.Name), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    }

                    //原批次拆零出库
                    this.storageManageFCD.ScrapsMdcChsOutStorage(this.txtID.Text, mdcChsBatch.InStorageDate, tBigCount - tSamllCount);

                    //拆零信息插入到InMdcStorageHistory
                    this.storageManageFCD.ScrapsInChsStorage(inChsStorageHistory);

                    //拆零信息插入到MdcRoom数据库
                    if (this.storageManageFCD.IsMdcChsRoomExistID(mdcChsRoom.ID))
                        this.storageManageFCD.UpdateMdcChsRoom(mdcChsRoom);
                    else
                        this.storageManageFCD.InsertMdcChsRoom(mdcChsRoom);

                    //拆零信息插入到MdcBatch数据库
                    this.storageManageFCD.ScrapsInsertMdcChsBatch(mdcChsBatch);

                    //拆零信息插入到MdcPrice数据库
                    MdcChsPrice mdcChsPrice = ToUIMdcChsPrice();
                    // The price is keyed by the starred ID and PriceCode: it is updated when that
                    // pair exists and inserted otherwise.
                    if (this.storageManageFCD.IsExistMdcChsPrice(mdcChsPrice.ChsMdcID, mdcChsPrice.PriceCode))
                    {
                        this.storageManageFCD.UpdateMdcChsPrice(mdcChsPrice);
                    }
                    else
                    {
                        this.storageManageFCD.InsertMdcChsPrice(mdcChsPrice);
                    }
                    // The form closes only after every call has returned. An exception in any call
                    // goes to the catch, which shows it and leaves the form open; the calls before
                    // it have already run.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 批次药品附加信息
        /// </summary>
        /// <returns></returns>
        private MdcChsBatch ToUIMdcChsBatch()
        {
            // Needs a selected row. With none, curRow stays null and the first cell access throws
            // into the click handler's catch.
            DataGridViewRow curRow = null;
            if (this.dgvScrapsMdcChs.SelectedRows.Count > 0) curRow = this.dgvScrapsMdcChs.SelectedRows[0];
            // int.Parse needs whole numbers: an amount of 2.5 passes the float check in the click
            // handler but throws here.
            int tSamllCount = int.Parse(this.enbScrapsInCount.Text);
            int tBigCount = int.Parse(this.nudScrapsCount.Value.ToString());
            MdcChsBatch mdcChsBatch = new MdcChsBatch();
            // New stock is the amount times the factor, e.g. 3 kg × 1000 = 3000 g; InCount holds
            // the same number.
            mdcChsBatch.Count = tSamllCount * tBigCount;
            // The new batch ID is the source ID plus "*", the same key the room, price and history
            // records use.
            mdcChsBatch.ID = this.txtID.Text + "*";
            mdcChsBatch.InCount = tSamllCount * tBigCount;
            // Stores the derived per-unit prices already shown in the boxes, not a fresh
            // calculation.
            mdcChsBatch.InPrice = float.Parse(this.enbScrapsInPrice.Text);
            // Keeps the source batch's in-storage date, the same date the click handler passes to
            // ScrapsMdcChsOutStorage.
            if (curRow.Cells["InStorageDate"].Value.ToString() != "") mdcChsBatch.InStorageDate = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString());
            mdcChsBatch.OutPrice = float.Parse(this.nebScrapsOutPrice.Text);
            mdcChsBatch.SupplyFactoryCode = curRow.Cells["SupplyFactoryCode"].Value.ToString();
            mdcChsBatch.PriceCode = lblPriceCode.Text;
            mdcChsBatch.BatchNumber = this.txtBatchNumber.Text;
            // "    -  -" is the DateEdit value for no date and the designer's initial value; it
            // maps to DEFALT_DATE, and any other text must parse as a date.
            if (this.dtpEffectiveDate.Value.Equals("    -  -")) mdcChsBatch.EffectiveDate = DateTime.Parse(DEFALT_DATE); else mdcChsBatch.EffectiveDate = DateTime.Parse(this.dtpEffectiveDate.Value);
            if (this.dtpProductionDate.Value.Equals("    -  -")) mdcChsBatch.ProductionDate = DateTime.Parse(DEFALT_DATE); else mdcChsBatch.ProductionDate = DateTime.Parse(this.dtpProductionDate.Value);
            mdcChsBatch.BatchNumber = this.txtBatchNumber.Text;
            // Location is always empty for a new split batch.
            mdcChsBatch.Location = "";
            return mdcChsBatch;
        }
        /// <summary>
        /// 药品信息
        /// </summary>
        /// <returns></returns>
        private MdcChsRoom ToUIMdcChsRoom()
        {
            DataGridViewRow curRow = null;
            // Same selected-row precondition as ToUIMdcChsBatch.
            if (this.dgvScrapsMdcChs.SelectedRows.Count > 0) curRow = this.dgvScrapsMdcChs.SelectedRows[0];
            MdcChsRoom mdcChsRoom = new MdcChsRoom();
            mdcChsRoom.ChsCode = curRow.Cells["ChsCode"].Value.ToString();
            // Discount is stored as an integer copy of the spin box.
            mdcChsRoom.Discount = Convert.ToInt32(this.txtDiscount.Value);
            // An empty points base throws a FormatException here.
            mdcChsRoom.FractionBase = float.Parse(this.txtFractionBase.Text);
            mdcChsRoom.ID = this.txtID.Text + "*";
            mdcChsRoom.IsDiscount = this.cboIsDiscount.Checked;
            mdcChsRoom.IsFraction = this.cboIsFraction.Checked;
            // IsUnSell defaults to false and is copied from the row only when the cell is not
            // null.
            mdcChsRoom.IsUnSell = false;
            if (curRow.Cells["IsUnSell"].Value != null) mdcChsRoom.IsUnSell = bool.Parse(curRow.Cells["IsUnSell"].Value.ToString());
            mdcChsRoom.Name = this.txtName.Text;
            mdcChsRoom.ProductionAreaCode = curRow.Cells["ProductionAreaCode"].Value.ToString();
            mdcChsRoom.Standards = this.txtStandards.Text;
            mdcChsRoom.TypeCode = curRow.Cells["TypeCode"].Value.ToString();
            if (curRow.Cells["ProductionFactoryCode"].Value != null) mdcChsRoom.ProductionFactoryCode = curRow.Cells["ProductionFactoryCode"].Value.ToString();
            // UnitCode is the small unit's code from Tag; with no unit selected for this row it is
            // left unset.
            if (this.cboScrapsUnit.Tag != null) mdcChsRoom.UnitCode = this.cboScrapsUnit.Tag as string;
            return mdcChsRoom;
        }
        /// <summary>
        /// 中药价格
        /// </summary>
        /// <returns></returns>
        private MdcChsPrice ToUIMdcChsPrice()
        {
            MdcChsPrice mdcChsPrice = new MdcChsPrice();
            // Keyed by the starred ID and the hidden PriceCode, the same pair the click handler
            // checks for existence.
            mdcChsPrice.ChsMdcID = this.txtID.Text + "*";
            mdcChsPrice.PriceCode = this.lblPriceCode.Text;
            // Stores the derived per-unit sale price.
            mdcChsPrice.PriceValue = Convert.ToSingle(this.nebScrapsOutPrice.Value);
            return mdcChsPrice;
        }
        /// <summary>
        /// 中药入库记录信息
        /// </summary>
        /// <returns></returns>
        private InChsStorageHistory ToUIInChsStorageHistory()
        {
            // Same whole-number parsing and product as ToUIMdcChsBatch, so the history count and
            // the batch count agree.
            int tSamllCount = int.Parse(this.enbScrapsInCount.Text);
            int tBigCount = int.Parse(this.nudScrapsCount.Value.ToString());
            DataGridViewRow curRow = null;
            if (this.dgvScrapsMdcChs.SelectedRows.Count > 0) curRow = this.dgvScrapsMdcChs.SelectedRows[0];
            InChsStorageHistory inChsStorageHistory = new InChsStorageHistory();
            inChsStorageHistory.ChsCode = curRow.Cells["ChsCode"].Value.ToString();
            inChsStorageHistory.ChsMdcID = this.txtID.Text + "*";
            inChsStorageHistory.Count = tSamllCount * tBigCount;
            // InDate is today's date without time, the value IsScrapsInChsStorage is checked
            // against.
            inChsStorageHistory.InDate = DateTime.Now.Date;
            inChsStorageHistory.InStorageDate = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString());
            inChsStorageHistory.Name = this.txtName.Text;
            // Records the derived per-unit purchase price.
            inChsStorageHistory.Price = float.Parse(this.enbScrapsInPrice.Text);
            inChsStorageHistory.ProductionAreaCode = curRow.Cells["ProductionAreaCode"].Value.ToString();
            inChsStorageHistory.Standards = this.txtStandards.Text;
            inChsStorageHistory.SupplyFactoryCode = curRow.Cells["SupplyFactoryCode"].Value.ToString();
            inChsStorageHistory.TypeCode = curRow.Cells["TypeCode"].Value.ToString();
            if (this.cboScrapsUnit.Tag != null) inChsStorageHistory.UnitCode = this.cboScrapsUnit.Tag as string;
            // Worker is the logged-in user's name.
            inChsStorageHistory.Worker = UserLogin.UserName;
            // InStorageID is copied from the hidden grid column of the source row.
            inChsStorageHistory.InStorageID = curRow.Cells["InStorageID"].Value.ToString();
            // Same empty-mask rule for dates as ToUIMdcChsBatch.
            if (this.dtpEffectiveDate.Value.Equals("    -  -")) inChsStorageHistory.EffectiveDate = DateTime.Parse(DEFALT_DATE); else inChsStorageHistory.EffectiveDate = DateTime.Parse(this.dtpEffectiveDate.Value.ToString());
            if (this.dtpProductionDate.Value.Equals("    -  -")) inChsStorageHistory.ProductionDate = DateTime.Parse(DEFALT_DATE); else inChsStorageHistory.ProductionDate = DateTime.Parse(this.dtpProductionDate.Value.ToString());
            if (curRow.Cells["ProductionFactoryCode"].Value != null) inChsStorageHistory.ProductionFactoryCode = curRow.Cells["ProductionFactoryCode"].Value.ToString();
            inChsStorageHistory.BatchNumber = this.txtBatchNumber.Text;
            inChsStorageHistory.Location = "";
            return inChsStorageHistory;
        }
        #region  取消时关闭窗体
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything.
            Close();
        }
        #endregion

        private void btnUnit_Click(object sender, EventArgs e)
        {
            try
            {
                // Modal dialog: the unit list is reloaded only after it closes, so units added
                // there appear in cboScrapsUnit.
                using (BaseInfoFrm tFrm = new BaseInfoFrm(false, "单位"))
                {
                    tFrm.ShowDialog();
                }
                LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter runs a search.
                if (e.KeyCode != Keys.Enter) return;

                // An empty code still searches, using a pattern that matches nothing, which
                // empties the grid and disables the split panel.
                if (this.txtChsCode.Text.Length == 0)
                {
                    //不允许出现的数据与“*********”匹配
                    ShowData(this.storageManageFCD.GetScrapsMdcChsBatchByChsCode("*********"));
                }
                else
                {
                    ShowData(this.storageManageFCD.GetScrapsMdcChsBatchByChsCode(this.txtChsCode.Text));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Windows Form代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not when disposing is
            // false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 库存管理
        /// </summary>
        private StorageManageFCD storageManageFCD = new StorageManageFCD();
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrapsMdcChsFrm));
            this.lblID = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.dgvScrapsMdcChs = new System.Windows.Forms.DataGridView();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.gpbScarpsMdcChs = new System.Windows.Forms.GroupBox();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.lblProductionDate = new System.Windows.Forms.Label();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.txtBatchNumber = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.dtpProductionDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.dtpEffectiveDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.nebOutPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.dtpInStorageDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.lblInStorageDate = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.gpbScrapsed = new System.Windows.Forms.GroupBox();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.btnUnit = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.lblOutUnit = new System.Windows.Forms.Label();
            this.lblInUnit = new System.Windows.Forms.Label();
            this.lblScrapsingUnit = new System.Windows.Forms.Label();
            this.lblScrapsUnit = new System.Windows.Forms.Label();
            this.nudScrapsCount = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nebScrapsOutPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.enbScrapsInPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblScrapsInPrice = new System.Windows.Forms.Label();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.lblScrapsedUnit = new System.Windows.Forms.Label();
            this.enbScrapsInCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblCounting = new System.Windows.Forms.Label();
            this.cboScrapsUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.lblFrantion = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.NumericUpDown();
            this.txtFractionBase = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblFractionBase = new System.Windows.Forms.Label();
            this.cboIsDiscount = new System.Windows.Forms.CheckBox();
            this.cboIsFraction = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnScrapsMdc = new System.Windows.Forms.Button();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScrapsMdcChs)).BeginInit();
            this.gpbScarpsMdcChs.SuspendLayout();
            this.gpbScrapsed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScrapsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(22, 13);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(41, 12);
            this.lblID.TabIndex = 0;
            this.lblID.Text = "中药ID";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChsCode.ForeColor = System.Drawing.Color.Navy;
            this.lblChsCode.Location = new System.Drawing.Point(262, 12);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(83, 12);
            this.lblChsCode.TabIndex = 1;
            this.lblChsCode.Text = "录入拼音码：";
            // 
            // dgvScrapsMdcChs
            // 
            this.dgvScrapsMdcChs.AllowUserToAddRows = false;
            this.dgvScrapsMdcChs.AllowUserToDeleteRows = false;
            this.dgvScrapsMdcChs.BackgroundColor = System.Drawing.Color.White;
            this.dgvScrapsMdcChs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvScrapsMdcChs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScrapsMdcChs.Location = new System.Drawing.Point(12, 30);
            this.dgvScrapsMdcChs.MultiSelect = false;
            this.dgvScrapsMdcChs.Name = "dgvScrapsMdcChs";
            this.dgvScrapsMdcChs.ReadOnly = true;
            this.dgvScrapsMdcChs.RowTemplate.Height = 23;
            this.dgvScrapsMdcChs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvScrapsMdcChs.Size = new System.Drawing.Size(551, 112);
            this.dgvScrapsMdcChs.TabIndex = 2;
            this.dgvScrapsMdcChs.SelectionChanged += new System.EventHandler(this.dgvScrapsMdcChs_SelectionChanged);
            // 
            // txtBarCode
            // 
            this.txtBarCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBarCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBarCode.Location = new System.Drawing.Point(69, 3);
            this.txtBarCode.MaxLength = 25;
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(100, 21);
            this.txtBarCode.TabIndex = 17;
            this.txtBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyDown);
            // 
            // gpbScarpsMdcChs
            // 
            this.gpbScarpsMdcChs.Controls.Add(this.lblBatchNumber);
            this.gpbScarpsMdcChs.Controls.Add(this.lblProductionDate);
            this.gpbScarpsMdcChs.Controls.Add(this.lblEffectiveDate);
            this.gpbScarpsMdcChs.Controls.Add(this.txtBatchNumber);
            this.gpbScarpsMdcChs.Controls.Add(this.dtpProductionDate);
            this.gpbScarpsMdcChs.Controls.Add(this.dtpEffectiveDate);
            this.gpbScarpsMdcChs.Controls.Add(this.nebOutPrice);
            this.gpbScarpsMdcChs.Controls.Add(this.dtpInStorageDate);
            this.gpbScarpsMdcChs.Controls.Add(this.lblInStorageDate);
            this.gpbScarpsMdcChs.Controls.Add(this.nebPrice);
            this.gpbScarpsMdcChs.Controls.Add(this.nebCount);
            this.gpbScarpsMdcChs.Controls.Add(this.lblCount);
            this.gpbScarpsMdcChs.Controls.Add(this.lblPrice);
            this.gpbScarpsMdcChs.Controls.Add(this.cboProductionFactory);
            this.gpbScarpsMdcChs.Controls.Add(this.cboUnit);
            this.gpbScarpsMdcChs.Controls.Add(this.cboMdcType);
            this.gpbScarpsMdcChs.Controls.Add(this.txtName);
            this.gpbScarpsMdcChs.Controls.Add(this.lblBarCode);
            this.gpbScarpsMdcChs.Controls.Add(this.lblTypeCode);
            this.gpbScarpsMdcChs.Controls.Add(this.txtStandards);
            this.gpbScarpsMdcChs.Controls.Add(this.lblName);
            this.gpbScarpsMdcChs.Controls.Add(this.lblUnit);
            this.gpbScarpsMdcChs.Controls.Add(this.lblProductionFactory);
            this.gpbScarpsMdcChs.Controls.Add(this.txtID);
            this.gpbScarpsMdcChs.Controls.Add(this.lblStandards);
            this.gpbScarpsMdcChs.Enabled = false;
            this.gpbScarpsMdcChs.Location = new System.Drawing.Point(11, 148);
            this.gpbScarpsMdcChs.Name = "gpbScarpsMdcChs";
            this.gpbScarpsMdcChs.Size = new System.Drawing.Size(552, 134);
            this.gpbScarpsMdcChs.TabIndex = 18;
            this.gpbScarpsMdcChs.TabStop = false;
            this.gpbScarpsMdcChs.Text = "中药拆零";
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(174, 49);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(53, 12);
            this.lblBatchNumber.TabIndex = 164;
            this.lblBatchNumber.Text = "产品批号";
            // 
            // lblProductionDate
            // 
            this.lblProductionDate.AutoSize = true;
            this.lblProductionDate.Location = new System.Drawing.Point(174, 101);
            this.lblProductionDate.Name = "lblProductionDate";
            this.lblProductionDate.Size = new System.Drawing.Size(53, 12);
            this.lblProductionDate.TabIndex = 165;
            this.lblProductionDate.Text = "生产日期";
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.AutoSize = true;
            this.lblEffectiveDate.Location = new System.Drawing.Point(174, 74);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(53, 12);
            this.lblEffectiveDate.TabIndex = 166;
            this.lblEffectiveDate.Text = "有效日期";
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.Enabled = false;
            this.txtBatchNumber.FoucDownContrl = null;
            this.txtBatchNumber.FoucEnterContrl = null;
            this.txtBatchNumber.FoucLeftContrl = null;
            this.txtBatchNumber.FoucRightContrl = null;
            this.txtBatchNumber.FoucUpContrl = null;
            this.txtBatchNumber.Location = new System.Drawing.Point(233, 46);
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(90, 21);
            this.txtBatchNumber.TabIndex = 167;
            // 
            // dtpProductionDate
            // 
            this.dtpProductionDate.Enabled = false;
            this.dtpProductionDate.FoucDownContrl = null;
            this.dtpProductionDate.FoucEnterContrl = null;
            this.dtpProductionDate.FoucLeftContrl = null;
            this.dtpProductionDate.FoucRightContrl = null;
            this.dtpProductionDate.FoucUpContrl = null;
            this.dtpProductionDate.Location = new System.Drawing.Point(231, 99);
            this.dtpProductionDate.Name = "dtpProductionDate";
            this.dtpProductionDate.Size = new System.Drawing.Size(92, 29);
            this.dtpProductionDate.TabIndex = 168;
            this.dtpProductionDate.Value = "    -  -";
            // 
            // dtpEffectiveDate
            // 
            this.dtpEffectiveDate.Enabled = false;
            this.dtpEffectiveDate.FoucDownContrl = null;
            this.dtpEffectiveDate.FoucEnterContrl = null;
            this.dtpEffectiveDate.FoucLeftContrl = null;
            this.dtpEffectiveDate.FoucRightContrl = null;
            this.dtpEffectiveDate.FoucUpContrl = null;
            this.dtpEffectiveDate.Location = new System.Drawing.Point(231, 71);
            this.dtpEffectiveDate.Name = "dtpEffectiveDate";
            this.dtpEffectiveDate.Size = new System.Drawing.Size(92, 28);
            this.dtpEffectiveDate.TabIndex = 169;
            this.dtpEffectiveDate.Value = "    -  -";
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.DecimalLength = 4;
            this.nebOutPrice.FoucDownContrl = null;
            this.nebOutPrice.FoucEnterContrl = null;
            this.nebOutPrice.FoucLeftContrl = this.nebPrice;
            this.nebOutPrice.FoucRightContrl = this.nebPrice;
            this.nebOutPrice.FoucUpContrl = this.nebPrice;
            this.nebOutPrice.Location = new System.Drawing.Point(445, -10);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(107, 21);
            this.nebOutPrice.TabIndex = 156;
            this.nebOutPrice.Text = "0.0000";
            this.nebOutPrice.Visible = false;
            // 
            // nebPrice
            // 
            this.nebPrice.DecimalLength = 4;
            this.nebPrice.FoucDownContrl = null;
            this.nebPrice.FoucEnterContrl = null;
            this.nebPrice.FoucLeftContrl = this.nebCount;
            this.nebPrice.FoucRightContrl = this.nebCount;
            this.nebPrice.FoucUpContrl = this.nebCount;
            this.nebPrice.Location = new System.Drawing.Point(431, 107);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(89, 21);
            this.nebPrice.TabIndex = 151;
            this.nebPrice.Text = "0.0000";
            // 
            // nebCount
            // 
            this.nebCount.DecimalLength = 3;
            this.nebCount.FoucDownContrl = this.nebPrice;
            this.nebCount.FoucEnterContrl = this.nebPrice;
            this.nebCount.FoucLeftContrl = null;
            this.nebCount.FoucRightContrl = null;
            this.nebCount.FoucUpContrl = null;
            this.nebCount.Location = new System.Drawing.Point(431, 80);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(89, 21);
            this.nebCount.TabIndex = 150;
            this.nebCount.Text = "0.000";
            // 
            // dtpInStorageDate
            // 
            this.dtpInStorageDate.Enabled = false;
            this.dtpInStorageDate.FoucDownContrl = null;
            this.dtpInStorageDate.FoucEnterContrl = null;
            this.dtpInStorageDate.FoucLeftContrl = null;
            this.dtpInStorageDate.FoucRightContrl = null;
            this.dtpInStorageDate.FoucUpContrl = null;
            this.dtpInStorageDate.Location = new System.Drawing.Point(428, 17);
            this.dtpInStorageDate.Name = "dtpInStorageDate";
            this.dtpInStorageDate.Size = new System.Drawing.Size(92, 24);
            this.dtpInStorageDate.TabIndex = 162;
            this.dtpInStorageDate.Value = "    -  -";
            // 
            // lblInStorageDate
            // 
            this.lblInStorageDate.AutoSize = true;
            this.lblInStorageDate.Location = new System.Drawing.Point(369, 23);
            this.lblInStorageDate.Name = "lblInStorageDate";
            this.lblInStorageDate.Size = new System.Drawing.Size(53, 12);
            this.lblInStorageDate.TabIndex = 163;
            this.lblInStorageDate.Text = "入库时间";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(373, 83);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(41, 12);
            this.lblCount.TabIndex = 149;
            this.lblCount.Text = "库存量";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(373, 110);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 148;
            this.lblPrice.Text = "进价";
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = this.cboUnit;
            this.cboProductionFactory.FoucEnterContrl = this.cboUnit;
            this.cboProductionFactory.FoucLeftContrl = this.txtStandards;
            this.cboProductionFactory.FoucRightContrl = this.cboUnit;
            this.cboProductionFactory.FoucUpContrl = null;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(66, 104);
            this.cboProductionFactory.MdcType = 'Z';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "CD";
            this.cboProductionFactory.Size = new System.Drawing.Size(92, 22);
            this.cboProductionFactory.TabIndex = 139;
            this.cboProductionFactory.ValueMember = "Code";
            // 
            // cboUnit
            // 
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = null;
            this.cboUnit.Location = new System.Drawing.Point(428, 51);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(90, 20);
            this.cboUnit.TabIndex = 138;
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = null;
            this.txtStandards.FoucEnterContrl = this.cboProductionFactory;
            this.txtStandards.FoucLeftContrl = this.txtID;
            this.txtStandards.FoucRightContrl = this.cboProductionFactory;
            this.txtStandards.FoucUpContrl = this.txtName;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(66, 75);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(92, 21);
            this.txtStandards.TabIndex = 135;
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.FoucDownContrl = this.txtName;
            this.txtID.FoucEnterContrl = this.cboMdcType;
            this.txtID.FoucLeftContrl = null;
            this.txtID.FoucRightContrl = this.cboMdcType;
            this.txtID.FoucUpContrl = null;
            this.txtID.Location = new System.Drawing.Point(66, 20);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(92, 21);
            this.txtID.TabIndex = 133;
            // 
            // txtName
            // 
            this.txtName.FoucDownContrl = this.txtStandards;
            this.txtName.FoucEnterContrl = null;
            this.txtName.FoucLeftContrl = this.cboMdcType;
            this.txtName.FoucRightContrl = null;
            this.txtName.FoucUpContrl = this.txtID;
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtName.Location = new System.Drawing.Point(66, 48);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(92, 21);
            this.txtName.TabIndex = 136;
            // 
            // cboMdcType
            // 
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = this.txtName;
            this.cboMdcType.Location = new System.Drawing.Point(232, 20);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(90, 20);
            this.cboMdcType.TabIndex = 137;
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(23, 20);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(17, 12);
            this.lblBarCode.TabIndex = 126;
            this.lblBarCode.Text = "ID";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(197, 20);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 127;
            this.lblTypeCode.Text = "分类";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(23, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 128;
            this.lblName.Text = "名称";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(373, 54);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 130;
            this.lblUnit.Text = "单位";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(23, 107);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(29, 12);
            this.lblProductionFactory.TabIndex = 132;
            this.lblProductionFactory.Text = "产地";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(23, 75);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 131;
            this.lblStandards.Text = "规格";
            // 
            // gpbScrapsed
            // 
            this.gpbScrapsed.Controls.Add(this.lblPriceCode);
            this.gpbScrapsed.Controls.Add(this.btnUnit);
            this.gpbScrapsed.Controls.Add(this.lblOutUnit);
            this.gpbScrapsed.Controls.Add(this.lblInUnit);
            this.gpbScrapsed.Controls.Add(this.lblScrapsingUnit);
            this.gpbScrapsed.Controls.Add(this.lblScrapsUnit);
            this.gpbScrapsed.Controls.Add(this.nudScrapsCount);
            this.gpbScrapsed.Controls.Add(this.label3);
            this.gpbScrapsed.Controls.Add(this.nebScrapsOutPrice);
            this.gpbScrapsed.Controls.Add(this.enbScrapsInPrice);
            this.gpbScrapsed.Controls.Add(this.lblScrapsInPrice);
            this.gpbScrapsed.Controls.Add(this.lblOutPrice);
            this.gpbScrapsed.Controls.Add(this.lblScrapsedUnit);
            this.gpbScrapsed.Controls.Add(this.enbScrapsInCount);
            this.gpbScrapsed.Controls.Add(this.lblCounting);
            this.gpbScrapsed.Controls.Add(this.cboScrapsUnit);
            this.gpbScrapsed.Controls.Add(this.lblFrantion);
            this.gpbScrapsed.Controls.Add(this.txtDiscount);
            this.gpbScrapsed.Controls.Add(this.txtFractionBase);
            this.gpbScrapsed.Controls.Add(this.lblDiscount);
            this.gpbScrapsed.Controls.Add(this.lblFractionBase);
            this.gpbScrapsed.Controls.Add(this.cboIsDiscount);
            this.gpbScrapsed.Controls.Add(this.cboIsFraction);
            this.gpbScrapsed.Enabled = false;
            this.gpbScrapsed.Location = new System.Drawing.Point(12, 288);
            this.gpbScrapsed.Name = "gpbScrapsed";
            this.gpbScrapsed.Size = new System.Drawing.Size(551, 171);
            this.gpbScrapsed.TabIndex = 19;
            this.gpbScrapsed.TabStop = false;
            this.gpbScrapsed.Text = "拆零后中药";
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(230, 131);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 167;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(155, 42);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 166;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
            this.imlTreeNode.Images.SetKeyName(1, "Design.ico");
            this.imlTreeNode.Images.SetKeyName(2, "MISC1100.ICO");
            this.imlTreeNode.Images.SetKeyName(3, "MISC1102.ICO");
            this.imlTreeNode.Images.SetKeyName(4, "MARIJUAN.ICO");
            this.imlTreeNode.Images.SetKeyName(5, "ruler.ico");
            this.imlTreeNode.Images.SetKeyName(6, "24.ico");
            this.imlTreeNode.Images.SetKeyName(7, "Capsule.ico");
            this.imlTreeNode.Images.SetKeyName(8, "POINT04.ICO");
            this.imlTreeNode.Images.SetKeyName(9, "Acorn.ico");
            this.imlTreeNode.Images.SetKeyName(10, "MONEY.ICO");
            this.imlTreeNode.Images.SetKeyName(11, "arrow last.ico");
            this.imlTreeNode.Images.SetKeyName(12, "orange_jam.ico");
            this.imlTreeNode.Images.SetKeyName(13, "Info.ico");
            this.imlTreeNode.Images.SetKeyName(14, "OutDatabase.ico");
            // 
            // lblOutUnit
            // 
            this.lblOutUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOutUnit.Location = new System.Drawing.Point(155, 129);
            this.lblOutUnit.Name = "lblOutUnit";
            this.lblOutUnit.Size = new System.Drawing.Size(49, 21);
            this.lblOutUnit.TabIndex = 165;
            this.lblOutUnit.Text = "元/g";
            // 
            // lblInUnit
            // 
            this.lblInUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInUnit.Location = new System.Drawing.Point(155, 103);
            this.lblInUnit.Name = "lblInUnit";
            this.lblInUnit.Size = new System.Drawing.Size(49, 21);
            this.lblInUnit.TabIndex = 164;
            this.lblInUnit.Text = "元/g";
            // 
            // lblScrapsingUnit
            // 
            this.lblScrapsingUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblScrapsingUnit.Location = new System.Drawing.Point(155, 15);
            this.lblScrapsingUnit.Name = "lblScrapsingUnit";
            this.lblScrapsingUnit.Size = new System.Drawing.Size(49, 21);
            this.lblScrapsingUnit.TabIndex = 163;
            this.lblScrapsingUnit.Text = "kg";
            // 
            // lblScrapsUnit
            // 
            this.lblScrapsUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblScrapsUnit.Location = new System.Drawing.Point(155, 75);
            this.lblScrapsUnit.Name = "lblScrapsUnit";
            this.lblScrapsUnit.Size = new System.Drawing.Size(49, 21);
            this.lblScrapsUnit.TabIndex = 162;
            this.lblScrapsUnit.Text = "g/kg";
            // 
            // nudScrapsCount
            // 
            this.nudScrapsCount.Location = new System.Drawing.Point(81, 74);
            this.nudScrapsCount.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.nudScrapsCount.Name = "nudScrapsCount";
            this.nudScrapsCount.Size = new System.Drawing.Size(70, 21);
            this.nudScrapsCount.TabIndex = 161;
            this.nudScrapsCount.ValueChanged += new System.EventHandler(this.nudScrapsCount_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 160;
            this.label3.Text = "单位换算";
            // 
            // nebScrapsOutPrice
            // 
            this.nebScrapsOutPrice.DecimalLength = 4;
            this.nebScrapsOutPrice.FoucDownContrl = null;
            this.nebScrapsOutPrice.FoucEnterContrl = null;
            this.nebScrapsOutPrice.FoucLeftContrl = this.enbScrapsInPrice;
            this.nebScrapsOutPrice.FoucRightContrl = this.enbScrapsInPrice;
            this.nebScrapsOutPrice.FoucUpContrl = this.enbScrapsInPrice;
            this.nebScrapsOutPrice.Location = new System.Drawing.Point(81, 128);
            this.nebScrapsOutPrice.Name = "nebScrapsOutPrice";
            this.nebScrapsOutPrice.Size = new System.Drawing.Size(68, 21);
            this.nebScrapsOutPrice.TabIndex = 159;
            this.nebScrapsOutPrice.Text = "0.0000";
            // 
            // enbScrapsInPrice
            // 
            this.enbScrapsInPrice.DecimalLength = 4;
            this.enbScrapsInPrice.FoucDownContrl = this.nebScrapsOutPrice;
            this.enbScrapsInPrice.FoucEnterContrl = this.nebScrapsOutPrice;
            this.enbScrapsInPrice.FoucLeftContrl = this.nebCount;
            this.enbScrapsInPrice.FoucRightContrl = this.nebCount;
            this.enbScrapsInPrice.FoucUpContrl = this.nebCount;
            this.enbScrapsInPrice.Location = new System.Drawing.Point(81, 101);
            this.enbScrapsInPrice.Name = "enbScrapsInPrice";
            this.enbScrapsInPrice.Size = new System.Drawing.Size(68, 21);
            this.enbScrapsInPrice.TabIndex = 157;
            this.enbScrapsInPrice.Text = "0.0000";
            // 
            // lblScrapsInPrice
            // 
            this.lblScrapsInPrice.AutoSize = true;
            this.lblScrapsInPrice.Location = new System.Drawing.Point(10, 101);
            this.lblScrapsInPrice.Name = "lblScrapsInPrice";
            this.lblScrapsInPrice.Size = new System.Drawing.Size(53, 12);
            this.lblScrapsInPrice.TabIndex = 156;
            this.lblScrapsInPrice.Text = "拆零进价";
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(10, 131);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.Size = new System.Drawing.Size(53, 12);
            this.lblOutPrice.TabIndex = 158;
            this.lblOutPrice.Text = "拆零售价";
            // 
            // lblScrapsedUnit
            // 
            this.lblScrapsedUnit.AutoSize = true;
            this.lblScrapsedUnit.Location = new System.Drawing.Point(10, 47);
            this.lblScrapsedUnit.Name = "lblScrapsedUnit";
            this.lblScrapsedUnit.Size = new System.Drawing.Size(53, 12);
            this.lblScrapsedUnit.TabIndex = 152;
            this.lblScrapsedUnit.Text = "拆成单位";
            // 
            // enbScrapsInCount
            // 
            this.enbScrapsInCount.FoucDownContrl = this.nebPrice;
            this.enbScrapsInCount.FoucEnterContrl = this.nebPrice;
            this.enbScrapsInCount.FoucLeftContrl = null;
            this.enbScrapsInCount.FoucRightContrl = null;
            this.enbScrapsInCount.FoucUpContrl = null;
            this.enbScrapsInCount.Location = new System.Drawing.Point(81, 15);
            this.enbScrapsInCount.Name = "enbScrapsInCount";
            this.enbScrapsInCount.Size = new System.Drawing.Size(70, 21);
            this.enbScrapsInCount.TabIndex = 151;
            // 
            // lblCounting
            // 
            this.lblCounting.AutoSize = true;
            this.lblCounting.Location = new System.Drawing.Point(10, 17);
            this.lblCounting.Name = "lblCounting";
            this.lblCounting.Size = new System.Drawing.Size(65, 12);
            this.lblCounting.TabIndex = 140;
            this.lblCounting.Text = "需拆零中药";
            // 
            // cboScrapsUnit
            // 
            this.cboScrapsUnit.FormattingEnabled = true;
            this.cboScrapsUnit.FoucEnterContrl = null;
            this.cboScrapsUnit.Location = new System.Drawing.Point(81, 44);
            this.cboScrapsUnit.Name = "cboScrapsUnit";
            this.cboScrapsUnit.Size = new System.Drawing.Size(68, 20);
            this.cboScrapsUnit.TabIndex = 139;
            this.cboScrapsUnit.SelectedIndexChanged += new System.EventHandler(this.cboScrapsUnit_SelectedIndexChanged);
            // 
            // lblFrantion
            // 
            this.lblFrantion.AutoSize = true;
            this.lblFrantion.Location = new System.Drawing.Point(465, 52);
            this.lblFrantion.Name = "lblFrantion";
            this.lblFrantion.Size = new System.Drawing.Size(35, 12);
            this.lblFrantion.TabIndex = 131;
            this.lblFrantion.Text = "元/分";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(372, 122);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscount.Size = new System.Drawing.Size(120, 21);
            this.txtDiscount.TabIndex = 130;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            // 
            // txtFractionBase
            // 
            this.txtFractionBase.FoucDownContrl = this.txtDiscount;
            this.txtFractionBase.FoucEnterContrl = this.txtDiscount;
            this.txtFractionBase.FoucLeftContrl = null;
            this.txtFractionBase.FoucRightContrl = this.txtDiscount;
            this.txtFractionBase.FoucUpContrl = this.cboUnit;
            this.txtFractionBase.Location = new System.Drawing.Point(372, 44);
            this.txtFractionBase.Name = "txtFractionBase";
            this.txtFractionBase.Size = new System.Drawing.Size(86, 21);
            this.txtFractionBase.TabIndex = 129;
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(316, 124);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(53, 12);
            this.lblDiscount.TabIndex = 128;
            this.lblDiscount.Text = "大众折扣";
            // 
            // lblFractionBase
            // 
            this.lblFractionBase.AutoSize = true;
            this.lblFractionBase.Location = new System.Drawing.Point(316, 44);
            this.lblFractionBase.Name = "lblFractionBase";
            this.lblFractionBase.Size = new System.Drawing.Size(53, 12);
            this.lblFractionBase.TabIndex = 127;
            this.lblFractionBase.Text = "积分基数";
            // 
            // cboIsDiscount
            // 
            this.cboIsDiscount.Location = new System.Drawing.Point(371, 79);
            this.cboIsDiscount.Name = "cboIsDiscount";
            this.cboIsDiscount.Size = new System.Drawing.Size(121, 34);
            this.cboIsDiscount.TabIndex = 126;
            this.cboIsDiscount.Text = "会员不参与大众折扣(享受会员折扣)";
            this.cboIsDiscount.UseVisualStyleBackColor = true;
            // 
            // cboIsFraction
            // 
            this.cboIsFraction.AutoSize = true;
            this.cboIsFraction.Location = new System.Drawing.Point(371, 17);
            this.cboIsFraction.Name = "cboIsFraction";
            this.cboIsFraction.Size = new System.Drawing.Size(96, 16);
            this.cboIsFraction.TabIndex = 125;
            this.cboIsFraction.Text = "会员参与积分";
            this.cboIsFraction.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(442, 474);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnScrapsMdc
            // 
            this.btnScrapsMdc.Enabled = false;
            this.btnScrapsMdc.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScrapsMdc.Location = new System.Drawing.Point(342, 474);
            this.btnScrapsMdc.Name = "btnScrapsMdc";
            this.btnScrapsMdc.Size = new System.Drawing.Size(91, 35);
            this.btnScrapsMdc.TabIndex = 20;
            this.btnScrapsMdc.Text = "拆零";
            this.btnScrapsMdc.UseVisualStyleBackColor = true;
            this.btnScrapsMdc.Click += new System.EventHandler(this.btnScrapsMdc_Click);
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = null;
            this.txtChsCode.FoucEnterContrl = null;
            this.txtChsCode.FoucLeftContrl = null;
            this.txtChsCode.FoucRightContrl = null;
            this.txtChsCode.FoucUpContrl = null;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(342, 4);
            this.txtChsCode.MaxLength = 25;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(104, 21);
            this.txtChsCode.TabIndex = 4;
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // ScrapsMdcChsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 522);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnScrapsMdc);
            this.Controls.Add(this.gpbScrapsed);
            this.Controls.Add(this.gpbScarpsMdcChs);
            this.Controls.Add(this.txtBarCode);
            this.Controls.Add(this.txtChsCode);
            this.Controls.Add(this.dgvScrapsMdcChs);
            this.Controls.Add(this.lblChsCode);
            this.Controls.Add(this.lblID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScrapsMdcChsFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中药拆零";
            this.Shown += new System.EventHandler(this.ScrapsMdcChsFrm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScrapsMdcChs)).EndInit();
            this.gpbScarpsMdcChs.ResumeLayout(false);
            this.gpbScarpsMdcChs.PerformLayout();
            this.gpbScrapsed.ResumeLayout(false);
            this.gpbScrapsed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScrapsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
