/*
 * Runs the outbound-stock search window in one of two modes: the medicine tab (药品) or the
 * Chinese-medicine tab (中药). The constructor builds both result grids in code, then Init drops tab
 * pages by the system flags and the isMdc argument, fills the worker, type and partner drop-downs,
 * and wires export progress to the Completed event. Each filter checkbox enables its input and
 * clears it. On Find, the selected tab decides which WHERE builder and which BLL query run; the
 * result is bound to that tab's grid, the column layout is applied again, and the row count sets
 * the message and the export button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Facade;
using CalmeVik.CSharp.Ctrl;


namespace CalmeVik.GBMMS.Windows.Find
{
    public partial class FindOutStorageFrm : Form
    {
        /// <summary>
        /// Container for components that need disposal; the ErrorProvider and both DataGridExtend
        /// grids are created with it, and Dispose in the designer part releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        SellMedicineFCD sellMedicineFCD = new SellMedicineFCD();
        /// <summary>
        /// Supplies the out-type list used by both type combos and the two partner lists, all
        /// loaded once in Init.
        /// </summary>
        OutStorageFCD outStorageFCD = new OutStorageFCD();
        /// <summary>
        /// Source of the user names loaded into both worker combos by SetWork.
        /// </summary>
        UserBLL userBLL = new UserBLL();

        /// <summary>
        /// Signature of Completed; it carries the int that a grid's ExcelCompelete event reports,
        /// passed on unchanged by Completing.
        /// </summary>
        public delegate void CompleteHandler(int present);

        /// <summary>
        /// isMdc chooses which tab page stays; the permission object only decides whether the
        /// OutPrice column is visible in both grids.
        /// </summary>
        public FindOutStorageFrm(bool isMdc, MdcRoomPermission mdcRoomPermission)
        {
            // Must run first, because Init and the lines below read controls that
            // InitializeComponent creates.
            InitializeComponent();
            Init(isMdc);
            // The OutPrice columns exist only after Init has run InitMdcOutStorage and
            // InitMdcChsOutStorage; indexing them earlier would throw. The column-order methods
            // called after each search never touch OutPrice visibility, so this permission-based
            // setting holds for the life of the form.
            dgvMdc.Columns["OutPrice"].Visible =  mdcRoomPermission.ViewOutPrice;
            dgvChsMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
        }
        /// <summary>
        /// Puts each user row's Name value into both worker combos. They stay editable, and the
        /// WHERE builders read their Text, so a typed name not in the list is also used as the
        /// filter value.
        /// </summary>
        private void SetWork()
        {
            this.txtWork.Items.Clear();
            DataTable dt = userBLL.GetUserInfo();
            foreach (DataRow row in dt.Rows)
            {
                this.txtWork.Items.Add(row["Name"].ToString());
                this.txtChsWork.Items.Add(row["Name"].ToString());
            }
        }

        /// <summary>
        /// Builds both grids, cuts the tab pages down to one mode, and loads every drop-down; it is
        /// called once, from the constructor.
        /// </summary>
        private void Init(bool isMdc)
        {
            // Both grids are built even though one page is removed below, since the constructor
            // sets OutPrice visibility on both grids.
            InitMdcOutStorage();
            InitMdcChsOutStorage();
            // Pages are first removed by the system-wide medicine flags, then by isMdc, so at most
            // one of the two pages remains afterwards.
            if (!SysDispositionFCD.Medicine)
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }

            if (!SysDispositionFCD.MedicineChinese)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }

            // isMdc true keeps the medicine page; false keeps the Chinese-medicine page.
            if (isMdc)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            else
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }

            SetWork();
            // These combos use ComboBoxStyle.Simple, where the height also covers the
            // always-visible list; 20 pixels leaves just the edit line showing.
            cboProductionFactory.Height = 20;
            cboSupplyFactory.Height = 20;
            cboProductionArea.Height = 20;
            cboChsSupplyFactory.Height = 20;

            // Default range runs from one month ago to now; the pickers stay disabled until
            // chkSellDate is checked.
            dtpStart.Value = DateTime.Now.AddMonths(-1);
            dtpEnd.Value = DateTime.Now;
            // Export progress from either grid is routed through Completing to the public
            // Completed event.
            dgvMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
            dgvChsMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);

            // Items are added directly rather than through DataSource. The WHERE builders cast
            // SelectedItem to Bind and read its Code, so these lists are expected to hold Bind
            // objects whose Name is shown.
            this.cboOutStorageType.Items.Clear();
            this.cboOutStorageType.DisplayMember = "Name";
            this.cboOutStorageType.ValueMember = "Code";
            this.cboOutStorageType.Items.AddRange(outStorageFCD.GetOutStorage());

            this.cboOutChsStorageType.Items.Clear();
            this.cboOutChsStorageType.DisplayMember = "Name";
            this.cboOutChsStorageType.ValueMember = "Code";
            // Both type combos get the same list from GetOutStorage; only the ID prefix that the
            // two WHERE builders put in front of the code differs.
            this.cboOutChsStorageType.Items.AddRange(outStorageFCD.GetOutStorage());

            this.cboContactShop.Items.Clear();
            this.cboContactShop.DisplayMember = "Name";
            this.cboContactShop.ValueMember = "Code";
            this.cboContactShop.Items.AddRange(outStorageFCD.GetMdcConnectShop());

            this.cboContactChsShop.Items.Clear();
            this.cboContactChsShop.DisplayMember = "Name";
            this.cboContactChsShop.ValueMember = "Code";
            // The partner list for the Chinese-medicine page comes from a separate call from the
            // one that fills cboContactShop.
            this.cboContactChsShop.Items.AddRange(outStorageFCD.GetMdcChsConnectShop());
        }
        /// <summary>
        /// Raised with each progress value a grid reports while exporting to Excel.
        /// </summary>
        public event CompleteHandler Completed;
        /// <summary>
        /// Forwards the value to Completed; with no subscribers nothing happens.
        /// </summary>
        private void Completing(int peresent)
        {
            if (Completed != null)
                Completed(peresent);
        }

        /// <summary>
        /// Defines the medicine grid by hand. With AutoGenerateColumns off, only these 21 columns
        /// appear, and each DataPropertyName must match a column name in the table that
        /// FindOutStorage returns. Each Name is the key used by MdcOutStorageColumnOrder and the
        /// constructor, so renaming a column means updating those lookups too.
        /// </summary>
        private void InitMdcOutStorage()
        {
            dgvMdc.Columns.Clear();
            dgvMdc.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn clmType = new DataGridViewTextBoxColumn();
            clmType.HeaderText = "分类";
            clmType.DataPropertyName = "Type";
            clmType.Name = "Type";
            dgvMdc.Columns.Add(clmType);

            DataGridViewTextBoxColumn clmName = new DataGridViewTextBoxColumn();
            clmName.HeaderText = "名称";
            clmName.DataPropertyName = "Name";
            clmName.Name = "Name";
            dgvMdc.Columns.Add(clmName);

            DataGridViewTextBoxColumn clmUnit = new DataGridViewTextBoxColumn();
            clmUnit.HeaderText = "单位";
            clmUnit.DataPropertyName = "Unit";
            clmUnit.Name = "Unit";
            dgvMdc.Columns.Add(clmUnit);

            DataGridViewTextBoxColumn clmproductionFactory = new DataGridViewTextBoxColumn();
            clmproductionFactory.HeaderText = "生产厂商";
            clmproductionFactory.DataPropertyName = "ProductionFactory";
            clmproductionFactory.Name = "ProductionFactory";
            dgvMdc.Columns.Add(clmproductionFactory);

            DataGridViewTextBoxColumn clmLicenseTitle = new DataGridViewTextBoxColumn();
            clmLicenseTitle.HeaderText = "批准文号";
            clmLicenseTitle.DataPropertyName = "LicenseTitle";
            clmLicenseTitle.Name = "LicenseTitle";
            dgvMdc.Columns.Add(clmLicenseTitle);

            DataGridViewTextBoxColumn clmStandards = new DataGridViewTextBoxColumn();
            clmStandards.HeaderText = "规格";
            clmStandards.DataPropertyName = "Standards";
            clmStandards.Name = "Standards";
            dgvMdc.Columns.Add(clmStandards);

            DataGridViewTextBoxColumn clmID = new DataGridViewTextBoxColumn();
            clmID.HeaderText = "出库单号";
            clmID.DataPropertyName = "ID";
            clmID.Name = "ID";
            dgvMdc.Columns.Add(clmID);

            DataGridViewTextBoxColumn clmbarCode = new DataGridViewTextBoxColumn();
            clmbarCode.HeaderText = "条形码";
            clmbarCode.DataPropertyName = "BarCode";
            clmbarCode.Name = "BarCode";
            dgvMdc.Columns.Add(clmbarCode);

            // Price and amount columns use NumEditDataGridViewColumn with two decimals; InPrice0
            // is later hidden in every case.
            NumEditDataGridViewColumn clminPrice = new NumEditDataGridViewColumn();
            clminPrice.HeaderText = "进价";
            clminPrice.DataPropertyName = "InPrice0";
            clminPrice.DecimalLength = 2;
            clminPrice.Name = "InPrice0";
            dgvMdc.Columns.Add(clminPrice);

            NumEditDataGridViewColumn clmOutPrice = new NumEditDataGridViewColumn();
            clmOutPrice.HeaderText = "出库单价";
            clmOutPrice.DataPropertyName = "OutPrice";
            clmOutPrice.Name = "OutPrice";
            clmOutPrice.DecimalLength = 2;
            dgvMdc.Columns.Add(clmOutPrice);

            // The date columns use CalendarColumn rather than plain text columns.
            CalendarColumn clmProductionDate = new CalendarColumn();
            clmProductionDate.HeaderText = "生产日期";
            clmProductionDate.DataPropertyName = "ProductionDate";
            clmProductionDate.Name = "ProductionDate";
            dgvMdc.Columns.Add(clmProductionDate);

            CalendarColumn clmEffectiveDate = new CalendarColumn();
            clmEffectiveDate.HeaderText = "有效日期";
            clmEffectiveDate.DataPropertyName = "EffectiveDate";
            clmEffectiveDate.Name = "EffectiveDate";
            dgvMdc.Columns.Add(clmEffectiveDate);

            DataGridViewTextBoxColumn clmBatchNumber = new DataGridViewTextBoxColumn();
            clmBatchNumber.HeaderText = "产品批号";
            clmBatchNumber.DataPropertyName = "BatchNumber";
            clmBatchNumber.Name = "BatchNumber";
            dgvMdc.Columns.Add(clmBatchNumber);

            DataGridViewTextBoxColumn clmCount = new DataGridViewTextBoxColumn();
            clmCount.HeaderText = "出库数量";
            clmCount.DataPropertyName = "Count";
            clmCount.Name = "Count";
            dgvMdc.Columns.Add(clmCount);

            NumEditDataGridViewColumn clmRealPay = new NumEditDataGridViewColumn();
            clmRealPay.HeaderText = "出库金额";
            clmRealPay.DataPropertyName = "RealPay";
            clmRealPay.Name = "RealPay";
            clmRealPay.DecimalLength = 2;
            dgvMdc.Columns.Add(clmRealPay);

            DataGridViewTextBoxColumn clmWork = new DataGridViewTextBoxColumn();
            clmWork.HeaderText = "出库人员";
            clmWork.DataPropertyName = "Worker";
            clmWork.Name = "Worker";
            dgvMdc.Columns.Add(clmWork);

            DataGridViewTextBoxColumn clmOutStorageName = new DataGridViewTextBoxColumn();
            clmOutStorageName.HeaderText = "出库类型";
            clmOutStorageName.DataPropertyName = "OutStorageName";
            clmOutStorageName.Name = "OutStorageName";
            dgvMdc.Columns.Add(clmOutStorageName);

            DataGridViewTextBoxColumn clmContactShopName = new DataGridViewTextBoxColumn();
            clmContactShopName.HeaderText = "往来单位";
            clmContactShopName.DataPropertyName = "ContactShopName";
            clmContactShopName.Name = "ContactShopName";
            dgvMdc.Columns.Add(clmContactShopName);

            DataGridViewTextBoxColumn clmSupplyFactory = new DataGridViewTextBoxColumn();
            clmSupplyFactory.HeaderText = "供应厂商";
            clmSupplyFactory.DataPropertyName = "SupplyFactory";
            clmSupplyFactory.Name = "SupplyFactory";
            dgvMdc.Columns.Add(clmSupplyFactory);

            CalendarColumn clmRetailDate = new CalendarColumn();
            clmRetailDate.HeaderText = "出库时间";
            clmRetailDate.DataPropertyName = "RetailDate";
            clmRetailDate.Name = "RetailDate";
            dgvMdc.Columns.Add(clmRetailDate);

            CalendarColumn clmInStorageDate = new CalendarColumn();
           clmInStorageDate.HeaderText = "入库时间";
           clmInStorageDate.DataPropertyName = "InStorageDate";
           clmInStorageDate.Name = "InStorageDate";
           dgvMdc.Columns.Add(clmInStorageDate);



            // Sets the layout once here; btnFind_Click runs it again after each rebind.
            MdcOutStorageColumnOrder();
        }



        /// <summary>
        /// Gives all 21 columns a distinct DisplayIndex from 0 to 20, independent of the order in
        /// which they were added. A new column needs its own index here, and the ones after it need
        /// shifting. Widths are in pixels; columns not listed keep their default width.
        /// </summary>
        private void MdcOutStorageColumnOrder()
        {
            dgvMdc.Columns["Type"].DisplayIndex = 0;
            dgvMdc.Columns["BarCode"].DisplayIndex = 1;
            dgvMdc.Columns["Name"].DisplayIndex = 2;
            dgvMdc.Columns["Unit"].DisplayIndex = 3;
            dgvMdc.Columns["Count"].DisplayIndex = 4;
            dgvMdc.Columns["OutStorageName"].DisplayIndex = 5;
            dgvMdc.Columns["ContactShopName"].DisplayIndex = 6;
            dgvMdc.Columns["InPrice0"].DisplayIndex = 7;
            dgvMdc.Columns["OutPrice"].DisplayIndex = 8;
            dgvMdc.Columns["RetailDate"].DisplayIndex = 9;
            dgvMdc.Columns["RealPay"].DisplayIndex = 10;
            dgvMdc.Columns["ID"].DisplayIndex = 11;
            dgvMdc.Columns["Worker"].DisplayIndex = 12;
            dgvMdc.Columns["ProductionFactory"].DisplayIndex = 13;
            dgvMdc.Columns["LicenseTitle"].DisplayIndex = 14;
            dgvMdc.Columns["Standards"].DisplayIndex = 15;
            dgvMdc.Columns["BatchNumber"].DisplayIndex = 16;
            dgvMdc.Columns["ProductionDate"].DisplayIndex = 17;
            dgvMdc.Columns["EffectiveDate"].DisplayIndex = 18;
            dgvMdc.Columns["SupplyFactory"].DisplayIndex = 19;
            dgvMdc.Columns["InStorageDate"].DisplayIndex = 20;

            dgvMdc.Columns["Count"].Width = 60;
            dgvMdc.Columns["InPrice0"].Width = 60;
            dgvMdc.Columns["OutPrice"].Width = 60;
            dgvMdc.Columns["BatchNumber"].Width = 60;
            dgvMdc.Columns["ProductionDate"].Width = 70;
            dgvMdc.Columns["EffectiveDate"].Width = 70;
            dgvMdc.Columns["SupplyFactory"].Width = 100;
            dgvMdc.Columns["InStorageDate"].Width = 70;

            dgvMdc.Columns["Type"].Width = 70;
            dgvMdc.Columns["Name"].Width = 100;
            dgvMdc.Columns["Unit"].Width = 40;
            dgvMdc.Columns["ProductionFactory"].Width = 100;
            dgvMdc.Columns["LicenseTitle"].Width = 60;
            dgvMdc.Columns["Standards"].Width = 60;

            // The purchase price column is hidden whenever this runs, whatever the permission;
            // only OutPrice follows the permission set in the constructor.
            dgvMdc.Columns["InPrice0"].Visible = false;

            dgvMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// Defines the 17 columns of the Chinese-medicine grid by hand, with the same naming rules
        /// as the medicine grid. The header height is fixed at 30 by switching the sizing mode to
        /// EnableResizing, which replaces the AutoSize mode set in the designer.
        /// </summary>
        private void InitMdcChsOutStorage()
        {
            dgvChsMdc.Columns.Clear();
            dgvChsMdc.AutoGenerateColumns = false;
            dgvChsMdc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvChsMdc.ColumnHeadersHeight = 30;
            DataGridViewTextBoxColumn clmType = new DataGridViewTextBoxColumn();
            clmType.HeaderText = "分类";
            clmType.DataPropertyName = "Type";
            clmType.Name = "Type";
            dgvChsMdc.Columns.Add(clmType);

            DataGridViewTextBoxColumn clmName = new DataGridViewTextBoxColumn();
            clmName.HeaderText = "名称";
            clmName.DataPropertyName = "Name";
            clmName.Name = "Name";
            dgvChsMdc.Columns.Add(clmName);

            DataGridViewTextBoxColumn clmUnit = new DataGridViewTextBoxColumn();
            clmUnit.HeaderText = "单位";
            clmUnit.DataPropertyName = "Unit";
            clmUnit.Name = "Unit";
            dgvChsMdc.Columns.Add(clmUnit);

            DataGridViewTextBoxColumn clmProductionArea = new DataGridViewTextBoxColumn();
            clmProductionArea.HeaderText = "产地";
            clmProductionArea.DataPropertyName = "ProductionArea";
            clmProductionArea.Name = "ProductionArea";
            dgvChsMdc.Columns.Add(clmProductionArea);

            DataGridViewTextBoxColumn clmStandards = new DataGridViewTextBoxColumn();
            clmStandards.HeaderText = "规格";
            clmStandards.DataPropertyName = "Standards";
            clmStandards.Name = "Standards";
            dgvChsMdc.Columns.Add(clmStandards);

            // Shows the item identifier that the chkID filter matches against RetailChs.ChsMdcID.
            DataGridViewTextBoxColumn clmIDChs = new DataGridViewTextBoxColumn();
            clmIDChs.HeaderText = "ID";
            clmIDChs.DataPropertyName = "ChsMdcID";
            clmIDChs.Name = "ChsMdcID";
            dgvChsMdc.Columns.Add(clmIDChs);

            DataGridViewTextBoxColumn clmID = new DataGridViewTextBoxColumn();
            clmID.HeaderText = "出库单号";
            clmID.DataPropertyName = "ConsumptionID";
            clmID.Name = "ConsumptionID";
            dgvChsMdc.Columns.Add(clmID);

            // Quantity here keeps three decimals, while the medicine grid shows Count as plain
            // text.
            NumEditDataGridViewColumn clmRetailCount = new NumEditDataGridViewColumn();
            clmRetailCount.HeaderText = "出库数量";
            clmRetailCount.DataPropertyName = "Count";
            clmRetailCount.Name = "Count";
            clmRetailCount.DecimalLength = 3;
            dgvChsMdc.Columns.Add(clmRetailCount);

            NumEditDataGridViewColumn clmRealPay = new NumEditDataGridViewColumn();
            clmRealPay.HeaderText = "出库金额";
            clmRealPay.DataPropertyName = "RealPay";
            clmRealPay.Name = "RealPay";
            clmRealPay.DecimalLength = 2;
            dgvChsMdc.Columns.Add(clmRealPay);

            DataGridViewTextBoxColumn clmWork = new DataGridViewTextBoxColumn();
            clmWork.HeaderText = "出库人员";
            clmWork.DataPropertyName = "Worker";
            clmWork.Name = "Worker";
            dgvChsMdc.Columns.Add(clmWork);

            DataGridViewTextBoxColumn clmOutStorageName = new DataGridViewTextBoxColumn();
            clmOutStorageName.HeaderText = "出库类型";
            clmOutStorageName.DataPropertyName = "OutStorageName";
            clmOutStorageName.Name = "OutStorageName";
            dgvChsMdc.Columns.Add(clmOutStorageName);

            DataGridViewTextBoxColumn clmContactShopName = new DataGridViewTextBoxColumn();
            clmContactShopName.HeaderText = "往来单位";
            clmContactShopName.DataPropertyName = "ContactShopName";
            clmContactShopName.Name = "ContactShopName";
            dgvChsMdc.Columns.Add(clmContactShopName);

            // Unlike the medicine grid, both prices here are plain text columns, so no two-decimal
            // formatting is applied.
            DataGridViewTextBoxColumn clmInPrice = new DataGridViewTextBoxColumn();
            clmInPrice.HeaderText = "进价";
            clmInPrice.DataPropertyName = "InPrice0";
            clmInPrice.Name = "InPrice0";
            dgvChsMdc.Columns.Add(clmInPrice);

            DataGridViewTextBoxColumn clmOutPrice = new DataGridViewTextBoxColumn();
            clmOutPrice.HeaderText = "出库单价";
            clmOutPrice.DataPropertyName = "OutPrice";
            clmOutPrice.Name = "OutPrice";
            dgvChsMdc.Columns.Add(clmOutPrice);

            DataGridViewTextBoxColumn clmSupplyFactory = new DataGridViewTextBoxColumn();
            clmSupplyFactory.HeaderText = "供应厂商";
            clmSupplyFactory.DataPropertyName = "SupplyFactory";
            clmSupplyFactory.Name = "SupplyFactory";
            dgvChsMdc.Columns.Add(clmSupplyFactory);

            // Created here but added after RetailDate, so the collection order differs from the
            // code order; MdcChsOutStorageColumnOrder sets the display order anyway.
            CalendarColumn clmInStorageDate = new CalendarColumn();
            clmInStorageDate.HeaderText = "入库时间";
            clmInStorageDate.DataPropertyName = "InStorageDate";
            clmInStorageDate.Name = "InStorageDate";


            CalendarColumn clmRetailDate = new CalendarColumn();
            clmRetailDate.HeaderText = "出库时间";
            clmRetailDate.DataPropertyName = "RetailDate";
            clmRetailDate.Name = "RetailDate";
            dgvChsMdc.Columns.Add(clmRetailDate);

            dgvChsMdc.Columns.Add(clmInStorageDate);

            MdcChsOutStorageColumnOrder();
        }

        /// <summary>
        /// Assigns DisplayIndex 0 to 16, one for each of the 17 columns, plus pixel widths; it runs
        /// after building and after each Chinese-medicine search.
        /// </summary>
        private void MdcChsOutStorageColumnOrder()
        {
            dgvChsMdc.Columns["Type"].DisplayIndex = 0;
            dgvChsMdc.Columns["Type"].Width = 100;

            dgvChsMdc.Columns["ChsMdcID"].DisplayIndex = 1;
            dgvChsMdc.Columns["Name"].DisplayIndex = 2;
            dgvChsMdc.Columns["Unit"].DisplayIndex = 3;
            dgvChsMdc.Columns["Count"].DisplayIndex = 4;
            dgvChsMdc.Columns["OutStorageName"].DisplayIndex = 5;
            dgvChsMdc.Columns["ContactShopName"].DisplayIndex = 6;
            dgvChsMdc.Columns["InPrice0"].DisplayIndex = 7;
            dgvChsMdc.Columns["OutPrice"].DisplayIndex = 8;
            dgvChsMdc.Columns["RetailDate"].DisplayIndex = 9;
            dgvChsMdc.Columns["RealPay"].DisplayIndex = 10;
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
            dgvChsMdc.Columns["Type"].Width = 70;
            dgvChsMdc.Columns["Name"].Width = 100;
            dgvChsMdc.Columns["Unit"].Width = 40;
            dgvChsMdc.Columns["ProductionArea"].Width = 100;
            dgvChsMdc.Columns["Standards"].Width = 60;
            dgvChsMdc.Columns["ChsMdcID"].Width = 60;


            // The purchase price column stays hidden on every run; OutPrice visibility is left to
            // the constructor's permission setting.
            dgvChsMdc.Columns["InPrice0"].Visible = false;
            dgvChsMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside the '…' literal it is placed in,
        /// and turns null into an empty string. For example a'b becomes a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the condition text for FindOutStorage from the checked filters of the medicine
        /// page. Because where starts as one space, none of the where == "" tests match, so each
        /// active clause is appended with a leading " and". With nothing checked the result is " ";
        /// with only Name checked as X it is "  and Name='X'".
        /// </summary>
        private string GetSQLWhere()
        {
            string result = "";
            string value = "";
            string where = " ";
            Bind bind;
            // The date filter compares whole days: both bounds are the picked dates at midnight,
            // formatted with the default DateTime text of the current culture inside Cdate(...).
            if (chkSellDate.Checked)
            {

                // where still holds its initial space here, so the else branch is the one taken.
                if (where == "")
                {
                    if (this.dtpStart.Value.Date == this.dtpEnd.Value.Date)
                        where = string.Format("  Retail.RetailDate=Cdate('{0}')",
                                                 this.dtpStart.Value.Date);
                    else
                        where += string.Format(" Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}')",
                                                 this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
                else
                {
                    // When both dates fall on the same day, a single equality replaces where
                    // instead of appending; since this is the first clause, only the initial space
                    // is dropped.
                    if (this.dtpStart.Value.Date == this.dtpEnd.Value.Date)
                        where = string.Format(" and Retail.RetailDate=Cdate('{0}')",
                                                 this.dtpStart.Value.Date);
                    else
                        where += string.Format(" and Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}') ",
                                                 this.dtpStart.Value.Date, this.dtpEnd.Value.Date);                   
                }


            }


            // The production-factory code comes from the combo's Tag, not from SelectedItem.
            // Toggling the checkbox sets Tag back to null, so checking it without picking an entry
            // gives ProductionFactoryCode=''.
            if (chkProductionFactory.Checked)
            {
                value = "";
                if (cboProductionFactory.Tag != null)
                {
                    // A Tag that is not a string gives null here, which SqlText turns into an
                    // empty code.
                    value = cboProductionFactory.Tag as string;
                }
                if (where == "")
                {
                    where = string.Format(" ProductionFactoryCode='{0}'", SqlText(value));
                }
                else
                {
                    where += string.Format(" and ProductionFactoryCode='{0}'", SqlText(value));
                }
            }

            if (chkSupplyFactory.Checked)
            {
                value = "";
                if (cboSupplyFactory.Tag != null)
                {
                    value = cboSupplyFactory.Tag as string;
                }

                if (where == "")
                {
                    where = string.Format(" SupplyFactoryCode='{0}'", SqlText(value));
                }
                else
                {
                    where += string.Format(" and SupplyFactoryCode='{0}'", SqlText(value));
                }
            }

            // Exact match on the barcode typed in, which the text box limits to 20 characters.
            if (chkBarCode.Checked)
            {
                if (where == "")
                    where = string.Format("  Retail.BarCode='{0}'", SqlText(this.txtBarCode.Text));
                else
                    where += string.Format(" and Retail.BarCode='{0}'", SqlText(this.txtBarCode.Text));

            }

            // Name must match exactly; no partial match is built.
            if (chkName.Checked)
            {
                if (where == "")
                    where = string.Format(" Name='{0}'", SqlText(this.txtName.Text));
                else
                    where += string.Format(" and Name='{0}'", SqlText(this.txtName.Text));
            }

            if (chkBatchNumber.Checked)
            {
                if (where == "")
                    where = string.Format(" BatchNumber='{0}'", SqlText(this.txtBatchNumber.Text));
                else
                    where += string.Format(" and BatchNumber='{0}'", SqlText(this.txtBatchNumber.Text));
            }

            // Uses the combo's Text, so either a listed user name or freely typed text.
            if (chkWork.Checked)
            {
                if (where == "")
                    where = string.Format(" Consumption.Worker='{0}'", SqlText(this.txtWork.Text));
                else
                    where += string.Format(" and Consumption.Worker='{0}'", SqlText(this.txtWork.Text));
            }
            // Exact match on the out-order number; the text box allows up to 25 characters.
            if (chkConpID.Checked)
            {
                if (where == "")
                    where = string.Format(" Consumption.ID='{0}'", SqlText(this.txtConpID.Text));
                else
                    where += string.Format(" and Consumption.ID='{0}'", SqlText(this.txtConpID.Text));
            }

            // The partner code comes from the selected Bind item. Text typed without choosing an
            // entry leaves SelectedItem null and gives ContactShopCode=''.
            if (chkContactShop.Checked)
            {
                value = "";
                if (cboContactShop.SelectedItem != null)
                {
                    bind = cboContactShop.SelectedItem as Bind;
                    value = bind.Code;
                }
                if (where == "")
                {
                    where = string.Format(" OutContactShop.ContactShopCode='{0}'", SqlText(value));
                }
                else
                {
                    where += string.Format(" and OutContactShop.ContactShopCode='{0}'", SqlText(value));
                }
            }

            // Turns the chosen out type into an ID prefix made of CX plus the last two characters
            // of its Code. For example a Code of 0105 gives Consumption.ID like 'CX05%'. With no
            // selection the pattern is 'CX%'. A Code shorter than two characters makes Substring
            // throw, and btnFind_Click's handler shows that message.
            if (chkOutStorageType.Checked)
            {
                value = "";
                if (cboOutStorageType.SelectedItem != null)
                {
                    bind = cboOutStorageType.SelectedItem as Bind;
                    value = bind.Code.Substring(bind.Code.Length - 2, 2);
                }
                if (where == "")
                {
                    where = string.Format(" Consumption.ID like '{0}%'", SqlText("CX" + value));
                }
                else
                {
                    where += string.Format(" and Consumption.ID like '{0}%'", SqlText("CX" + value));
                }
            }
            // result starts empty, so the returned text is exactly where.
            result += where;
            return result;
        }
        /// <summary>
        /// Same scheme as GetSQLWhere for the Chinese-medicine page: it filters RetailChs columns,
        /// uses the CZ prefix for the type, and reads this page's controls. result starts with a
        /// space, so the text returned for no filters is two spaces.
        /// </summary>
        private string GetChsSQLWhere()
        {
            string result = " ";
            string value = "";
            string where = " ";
            Bind bind;
            if (chkSellDate.Checked)
            {

                if (where == "")
                {
                    // As in the medicine builder, this branch is never reached because where
                    // starts as a space; the else branch below handles the dates.
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        where = string.Format(" RetailChs.RetailDate=Cdate('{0}')",
                                                 dtpStart.Value.Date);
                    else
                        where = string.Format(" RetailChs.RetailDate >=Cdate('{0}') and RetailChs.RetailDate <=Cdate('{1}')",dtpStart.Value.Date, dtpEnd.Value.Date);
                }
                else
                {
                    // Same-day dates replace where with one equality clause; otherwise an
                    // inclusive range between the two midnights is appended.
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        where = string.Format(" and RetailChs.RetailDate=Cdate('{0}')",
                                                 dtpStart.Value.Date);
                    else
                                        where += string.Format(" and RetailChs.RetailDate >=Cdate('{0}') and RetailChs.RetailDate <=Cdate('{1}') ",
                                                 dtpStart.Value.Date, dtpEnd.Value.Date);
                }


            }

            // The area code is read from the combo's Tag; with no pick after the checkbox was
            // toggled, the clause compares to ''.
            if (chkProductionArea.Checked)
            {
                value = "";
                if (cboProductionArea.Tag != null)
                {
                    value = cboProductionArea.Tag as string;
                }
                if (where == "")
                {
                    where = string.Format(" ProductionAreaCode='{0}'", SqlText(value));
                }
                else
                {
                    where += string.Format(" and ProductionAreaCode='{0}'", SqlText(value));
                }
            }

            // Reads its code from this page's own supply-factory combo, not from the one on the
            // medicine page.
            if (chkChsSupplyFactory.Checked)
            {
                value = "";
                if (cboChsSupplyFactory.Tag != null)
                {
                    value = cboChsSupplyFactory.Tag as string;
                }

                if (where == "")
                {
                    where = string.Format(" SupplyFactoryCode='{0}'", SqlText(value));
                }
                else
                {
                    where += string.Format(" and SupplyFactoryCode='{0}'", SqlText(value));
                }
            }

            // Exact match on the item ID typed into txtID.
            if (chkID.Checked)
            {
                if (where == "")
                    where = string.Format(" RetailChs.ChsMdcID='{0}'", SqlText(this.txtID.Text));
                else
                    where += string.Format(" and RetailChs.ChsMdcID='{0}'", SqlText(this.txtID.Text));
            }

            if (chkChsName.Checked)
            {
                if (where == "")
                    where = string.Format(" Name='{0}'", SqlText(this.txtChsName.Text));
                else
                    where += string.Format(" and Name='{0}'", SqlText(this.txtChsName.Text));
            }

            if (chkChsWork.Checked)
            {
                if (where == "")
                    where = string.Format(" Consumption.Worker='{0}'", SqlText(this.txtChsWork.Text));
                else
                    where += string.Format(" and Consumption.Worker='{0}'", SqlText(this.txtChsWork.Text));
            }
            // On this page the out-order number is matched against RetailChs.ConsumptionID rather
            // than Consumption.ID.
            if (chkConpChsID.Checked)
            {
                if (where == "")
                    where = string.Format(" RetailChs.ConsumptionID='{0}'", SqlText(this.txtConpChsID.Text));
                else
                    where += string.Format(" and RetailChs.ConsumptionID='{0}'", SqlText(this.txtConpChsID.Text));
            }

            if (chkContactChsShop.Checked)
            {
                value = "";
                if (cboContactChsShop.SelectedItem != null)
                {
                    bind = cboContactChsShop.SelectedItem as Bind;
                    value = bind.Code;
                }
                if (where == "")
                {
                    where = string.Format(" OutContactShop.ContactShopCode='{0}'", SqlText(value));
                }
                else
                {
                    where += string.Format(" and OutContactShop.ContactShopCode='{0}'", SqlText(value));
                }
            }

            // Same two-character suffix scheme as the medicine builder, but with prefix CZ on
            // RetailChs.ConsumptionID; with no selection the pattern becomes 'CZ%'.
            if (chkOutChsStorageType.Checked)
            {
                value = "";
                if (cboOutChsStorageType.SelectedItem != null)
                {
                    bind = cboOutChsStorageType.SelectedItem as Bind;
                    value = bind.Code.Substring(bind.Code.Length - 2, 2);
                }
                if (where == "")
                {
                    where = string.Format(" RetailChs.ConsumptionID like '{0}%'", SqlText("CZ" + value));
                }
                else
                {
                    where += string.Format(" and RetailChs.ConsumptionID like '{0}%'", SqlText("CZ" + value));
                }
            }
            result += where;
            return result;
        }

        /// <summary>
        /// Wired to chkSellDate; it only enables or disables the pickers, and their values are
        /// kept.
        /// </summary>
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpStart.Enabled = chkSellDate.Checked;
            dtpEnd.Enabled = chkSellDate.Checked;
        }

        /// <summary>
        /// Runs on both check and uncheck. Clearing Tag drops any code picked earlier, so
        /// GetSQLWhere cannot reuse it, and clearing Text empties the shown name.
        /// </summary>
        private void chkProductionFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboProductionFactory.Enabled = chkProductionFactory.Checked;
            cboProductionFactory.Tag = null;
            cboProductionFactory.Text = "";
        }

        /// <summary>
        /// Clearing on each toggle means a re-checked filter starts empty; pressing Find then
        /// matches an empty barcode.
        /// </summary>
        private void chkBarCode_CheckedChanged(object sender, EventArgs e)
        {
            txtBarCode.Enabled = chkBarCode.Checked;
            txtBarCode.Text = "";
        }



        private void chkSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.Enabled = chkSupplyFactory.Checked;
            cboSupplyFactory.Tag = null;
            cboSupplyFactory.Text = "";
        }

        private void chkName_CheckedChanged(object sender, EventArgs e)
        {
            txtName.Enabled = chkName.Checked;
            txtName.Text = "";
        }

        /// <summary>
        /// GetSQLWhere reads this filter's code from the control's Tag; this handler calls
        /// SelectTagCode on each selection change.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionFactory.SelectTagCode();
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }



        /// <summary>
        /// Validates the date pair, then runs the query for the selected page and refreshes its
        /// grid, message and export button.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Compares full DateTime values, time included, and runs even when the date filter
                // is off. On failure an error icon is placed next to the start picker and no
                // search runs.
                if (dtpStart.Value > dtpEnd.Value)
                {
                    error.SetError(dtpStart, "起始日期大于终止日期！");
                    return;
                }
                // An empty message removes the error icon from any earlier failed attempt.
                error.SetError(dtpStart, "");
                // The page is chosen by the tab's Name, so renaming tbpMdc in the designer would
                // send every search to the Chinese-medicine branch.
                if (tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    RetailBLL outStorageBLL = new RetailBLL();

                    // The query result becomes the grid's data source; rows reach the hand-built
                    // columns through their DataPropertyName values.
                    dgvMdc.DataSource = outStorageBLL.FindOutStorage(GetSQLWhere());

                    // Layout is applied again after each rebind so that order, widths and the
                    // hidden InPrice0 match the initial setup.
                    MdcOutStorageColumnOrder();
                    // AllowUserToAddRows is false, so RowCount counts only returned rows, with no
                    // placeholder row.
                    if (dgvMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    lblMessage.Text = string.Format("找到{0}条记录！", dgvMdc.RowCount);

                }
                else
                {
                    RetailChsBLL outStorageChsBLL = new RetailChsBLL();
                    dgvChsMdc.DataSource = outStorageChsBLL.FindOutChsStorage(GetChsSQLWhere());
                    MdcChsOutStorageColumnOrder();
                    if (dgvChsMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    lblMessage.Text = string.Format("找到{0}条记录！", dgvChsMdc.RowCount);
                }

            }
            catch (Exception ex)
            {
                // Any exception from building the WHERE text or running the query ends up here and
                // is shown in a message box; the form stays open.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the visible page's grid. The file name is a fixed prefix plus the current date
        /// as yyMMdd, that is two digits each for year, month and day. Progress reaches callers
        /// through Completed.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    dgvMdc.ToExcel("出库药品" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    dgvChsMdc.ToExcel("出库中药" + DateTime.Now.ToString("yyMMdd"), this);
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionArea.SelectTagCode();
        }

        private void cboChsSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// Same reset as the other code combos: Tag goes back to null so GetChsSQLWhere no longer
        /// sees an earlier pick.
        /// </summary>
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
            txtID.Enabled = chkID.Checked;
            txtID.Text = "";
        }

        private void chkChsName_CheckedChanged(object sender, EventArgs e)
        {
            txtChsName.Enabled = chkChsName.Checked;
            txtChsName.Text = "";
        }

        private void chkBatchNumber_CheckedChanged(object sender, EventArgs e)
        {
            txtBatchNumber.Enabled = chkBatchNumber.Checked;
            txtBatchNumber.Text = "";
        }

        private void chkWork_CheckedChanged(object sender, EventArgs e)
        {
            txtWork.Enabled = chkWork.Checked;
            txtWork.Text = "";
        }

        private void chkChsWork_CheckedChanged(object sender, EventArgs e)
        {
            txtChsWork.Enabled = chkChsWork.Checked;
            txtChsWork.Text = "";
        }

        /// <summary>
        /// Keeps the export button in step with the row count of the grid on the newly shown page.
        /// </summary>
        private void tbcFind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbcFind.SelectedTab.Name == "tbpMdc")
            {
                if (dgvMdc.RowCount > 0)
                {
                    btnExcel.Enabled = true;
                }
                else
                {
                    btnExcel.Enabled = false;
                }
            }
            else
            {
                if (dgvChsMdc.RowCount >0)
                {
                    btnExcel.Enabled = true;
                }
                else
                {
                    btnExcel.Enabled = false;
                }
            }
        }

        private void chkConpID_CheckedChanged(object sender, EventArgs e)
        {
            txtConpID.Enabled = chkConpID.Checked;
            txtConpID.Text = "";
        }

        private void chkConpChsID_CheckedChanged(object sender, EventArgs e)
        {
            txtConpChsID.Enabled = chkConpChsID.Checked;
            txtConpChsID.Text = "";
        }

        private void chkContactChsShop_CheckedChanged(object sender, EventArgs e)
        {
            cboContactChsShop.Enabled = chkContactChsShop.Checked;
            // Setting SelectedIndex to -1 clears SelectedItem, which GetChsSQLWhere reads;
            // clearing Text alone would leave an earlier choice active.
            cboContactChsShop.SelectedIndex = -1;
            cboContactChsShop.Text = "";
        }

        private void chkOutChsStorageType_CheckedChanged(object sender, EventArgs e)
        {
            cboOutChsStorageType.Enabled = chkOutChsStorageType.Checked;
            cboOutChsStorageType.SelectedIndex = -1;
            cboOutChsStorageType.Text = "";
        }

        /// <summary>
        /// Both the text and SelectedItem are cleared here, and SelectedItem is what the
        /// WHERE builder reads.
        /// </summary>
        private void chkContactShop_CheckedChanged(object sender, EventArgs e)
        {
            // After this reset, checking the box without choosing a partner makes GetSQLWhere
            // filter on ContactShopCode=''.
            cboContactShop.Enabled = chkContactShop.Checked;
            cboContactShop.SelectedIndex = -1;
            cboContactShop.Text = "";
        }

        /// <summary>
        /// Like the partner box, this clears the text and the selection. The type filter reads SelectedItem.
        /// </summary>
        private void chkOutStorageType_CheckedChanged(object sender, EventArgs e)
        {
            // With nothing selected after the reset, checking the box alone makes the type clause
            // the bare prefix pattern 'CX%'.
            cboOutStorageType.Enabled = chkOutStorageType.Checked;
            cboOutStorageType.SelectedIndex = -1;
            cboOutStorageType.Text = "";
        }

    }
}
