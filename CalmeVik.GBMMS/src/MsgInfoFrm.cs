/*
 * Shows one or all stock-warning lists in a dialog. The constructor picks which of the two outer
 * tab pages survives from the key's first letter, and which inner pages stay from the rest of the
 * key. Each grid that will be shown gets its columns from an Init method that ends with a matching
 * column-order method. Data is fetched only in the two tab-change handlers: the constructor calls
 * them once, refresh calls them again, and selecting a page triggers them. Each one queries
 * StorageManageFCD for the selected page, binds the result and writes the row count into the
 * footer label through MSG_INFO. Export picks the grid from the selected pages, and every grid's
 * ExcelCompelete is passed on outward through the Completed event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using CalmeVik.CSharp.Ctrl;

using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Properties;
using CalmeVik.GBMMS.Model;


namespace CalmeVik.GBMMS
{
    public partial class MsgInfoFrm : Form
    {
        //提示消息
        private const string MSG_INFO = "{0}： {1} 条记录";
        /// <summary>
        /// One facade instance, created with the form and never replaced. Both tab-change handlers
        /// take every list in the dialog from one of its Get methods.
        /// </summary>
        private StorageManageFCD storageManageFCD = new StorageManageFCD();
        //完成时触发的函数 表示传过来的当前进度
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// Raised after any of the fifteen grids finishes an export, carrying the int that
        /// DataGridExtend passed to ExcelCompelete unchanged. The form never subscribes to it
        /// itself, so only an outside caller that attached a handler reacts.
        /// </summary>
        public event CompleteHandler Completed;
        //导出完成时需要显示工具状态条 调用父函数来实现
        private void Completing(int present)
        {
            // The null check skips raising when no caller has subscribed; without it, an export
            // finishing in a dialog nobody listens to would throw a NullReferenceException.
            // Completing is registered below as a DataGridExtend.ToExcelHandler, so its single int
            // parameter must stay compatible with that delegate.
            if (Completed != null)
                Completed(present);
        }

        //退出
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Close goes through the normal closing path. Nothing in this form handles closing,
            // and the login-prompt setting has already been written each time the check box
            // changed.
            this.Close();
        }

        /// <summary>
        /// 初始化友情提示窗口
        /// </summary>
        /// <param name="key"></param>
        /// <param name="selectTab">如果查询全部 则查询全部后确定将显示哪个页面</param>
        public MsgInfoFrm(string key,int selectTab)
        {
            // Must run first: it creates every grid, tab page, label and the check box touched
            // below. It also wires ckbLoginMsg.CheckedChanged and both SelectedIndexChanged
            // handlers, so those can fire during the rest of the constructor.
            InitializeComponent();

            //设置导出时完成导出之后调用父类的函数
            this.dgvXEffected.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            // Together with dgvXEffected above, all fifteen grids send their export completion to
            // Completing, which re-raises it as Completed. A grid left out of this list would
            // still export, but the outside caller would not be told when it finishes.
            this.dgvXEffecting.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvXLittleMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvXNoMinStorage.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvXNoPrice.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvXNotInStorage.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvZLittleMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvZNoMinStorage.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvZNoPrice.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvZNotInStorage.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvXUnSell.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvZStop.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvXStop.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvZCompany.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);
            this.dgvXCompany.ExcelCompelete += new DataGridExtend.ToExcelHandler(this.Completing);

            //绑定 登陆显示是否显示界面
            this.ckbLoginMsg.Checked = Settings.Default.IsLoginMsg;
         
            // Setting Checked just above may fire CheckedChanged, which only writes the same value
            // back into the setting. Clearing tbcInfo removes both outer pages so that exactly one
            // can be added back. With a single page left, tbcInfo.SelectedTab is always that page,
            // and mnuRefresh_Click and mnuToExcel_Click rely on that to tell which side was built.
            // A null key throws at IndexOf before any page is added, and that exception is not
            // caught here.
            this.tbcInfo.TabPages.Clear();

            //西药
            if (key.IndexOf("X") == 0)
            {
                //禁用中药类型选项卡
                this.tbcInfo.TabPages.Add(tbpMdc);
                // Only keys starting with "X" reach this switch. A key matching no case, such as
                // "X" alone, keeps all nine pages but runs no Init method, so none of these grids
                // has its columns built before the tab-change call below binds data.
                switch(key)
                {
                    case "XLittleMdc":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        // Clearing the inner pages and adding back only this one hides every other
                        // list. The one remaining page is the selected page, so the explicit
                        // tab-change call after the switch loads it. Columns are built only for
                        // the grid that will be shown.
                        this.tbcMdc.TabPages.Add(tbpXLittleMdc);
                        this.InitXLittleMdcGrid();
                        break;
                    case "XNotInStorage":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        this.tbcMdc.TabPages.Add(tbpXNotInStorage);
                        // InitNotInStorage is shared with the Chinese-medicine side, so the grid
                        // to set up is passed in rather than named inside the method.
                        this.InitNotInStorage(this.dgvXNotInStorage);
                        break;
                    case "XNoPrice":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        // The unpriced list alone, with its own column set, which ends in
                        // InStorageDate.
                        this.tbcMdc.TabPages.Add(tbpXNoPrice);
                        this.InitXNoPriceMdcGrid();
                        break;
                    case "XNoMinStorage":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        // The list of items with no minimum stock, shown alone. Its columns match
                        // the discontinued list.
                        this.tbcMdc.TabPages.Add(tbpXNoMinStorage);
                        this.InitXNoMinStorageMdcGrid();
                        break;
                    case "XEffecting":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        // InitXEffectMdcGrid serves both expiry grids. Because this grid's Name is
                        // dgvXEffecting, it also gets the extra Days column.
                        this.tbcMdc.TabPages.Add(tbpXEffecting); 
                        this.InitXEffectMdcGrid(this.dgvXEffecting);
                        break;
                    case "XEffected":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        // The same column builder as the near-expiry page. This grid's Name
                        // differs, so no Days column is added.
                        this.tbcMdc.TabPages.Add(tbpXEffected);
                        this.InitXEffectMdcGrid(this.dgvXEffected);
                        break;
                    case "XStop":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        // The discontinued list alone. Its columns are built by InitXStopMdcGrid,
                        // which ends with GridXStopOrder.
                        this.tbcMdc.TabPages.Add(tbpXStop);
                        this.InitXStopMdcGrid();
                        break;
                    // The key here is spelled XUnSelled while the page and grid use XUnSell.
                    // Callers must pass this exact key text, or the switch falls through with
                    // nothing set up.
                    case "XUnSelled":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        // The unsold list alone. Its query needs SysDispositionFCD.UnSelledDay,
                        // which is read when the tab-change handler runs.
                        this.tbcMdc.TabPages.Add(tbpXUnSell);
                        this.InitXUnSellMdcGrid();
                        break;
                    case "XCompany":
                        //一次性显示出结果
                        this.tbcMdc.TabPages.Clear();
                        // The supplier-licence grid gets the five shared columns from
                        // InitSupplyFactory. The same method also builds the Chinese-medicine
                        // supplier grid.
                        this.tbcMdc.TabPages.Add(tbpXCompany);
                        this.InitSupplyFactory(this.dgvXCompany);
                        break;
                    case "XDetail":
                        //初始化
                        this.InitXLittleMdcGrid();
                        this.InitNotInStorage(this.dgvXNotInStorage);
                        this.InitXNoPriceMdcGrid();
                        this.InitXNoMinStorageMdcGrid();
                        this.InitXEffectMdcGrid(this.dgvXEffecting);
                        this.InitXEffectMdcGrid(this.dgvXEffected);
                        this.InitXStopMdcGrid();
                        this.InitXUnSellMdcGrid();
                        this.InitSupplyFactory(this.dgvXCompany);
                        //选中哪个
                        switch (selectTab)
                        {
                            // Values 1 to 7 each pick a page. Zero, 8 and every other value fall
                            // to the default and select tbpXStop, and no value selects tbpXUnSell.
                            // Assigning a page other than the current one raises
                            // SelectedIndexChanged, which loads that page at once.
                            case 1:
                                this.tbcMdc.SelectedTab = tbpXLittleMdc;
                                break;
                            case 2:
                                this.tbcMdc.SelectedTab = tbpXNotInStorage;
                                break;
                            case 3:
                                this.tbcMdc.SelectedTab = tbpXNoPrice;
                                break;
                            case 4:
                                this.tbcMdc.SelectedTab = tbpXNoMinStorage;
                                break;
                            case 5:
                                this.tbcMdc.SelectedTab = tbpXEffecting;
                                break;
                            case 6:
                                this.tbcMdc.SelectedTab = tbpXEffected;
                                break;
                            case 7:
                                this.tbcMdc.SelectedTab = tbpXCompany;
                                break;
                            default:
                                // Also reached when a caller passes a Chinese-medicine number such
                                // as -1 with an "X" key, so such calls open on the discontinued
                                // page.
                                this.tbcMdc.SelectedTab = tbpXStop;
                                break;
                        }
                        break;
                }

                // This call loads the selected page in every case. When selectTab is 1,
                // tbpXLittleMdc is already selected at index 0, so assigning it raises no change
                // event and nothing else would bind its data. Sender and args are passed as null,
                // and the handler never reads them.
                this.tbcMdc_SelectedIndexChanged(null, null);

            }
            else        //中药
            {
                //禁用西药类型选项卡
                this.tbcInfo.TabPages.Add(tbpMdcChs);
                // Every key that does not start with "X" lands here, so an empty string shows the
                // Chinese-medicine page. A key matching no case keeps all six pages with no
                // columns built, as on the Western side.
                switch(key)
                {
                    case "ZLittleMdc":
                        //一次性显示出结果
                        this.tbcMdcChs.TabPages.Clear(); 
                        // Mirrors the Western branch: only this page stays, and it becomes the
                        // selected page of tbcMdcChs before its columns are built.
                        this.tbcMdcChs.TabPages.Add(tbpZLittleMdc); 
                        this.InitZLittleMdcGrid();
                        break;
                    case "ZNotInStorage":
                        //一次性显示出结果
                        this.tbcMdcChs.TabPages.Clear(); 
                        this.tbcMdcChs.TabPages.Add(tbpZNotInStorage); 
                        // The Chinese-medicine not-received grid gets the same six columns and the
                        // same order as the Western one.
                        this.InitNotInStorage(this.dgvZNotInStorage);
                        break;
                    case "ZNoPrice":
                        //一次性显示出结果
                        this.tbcMdcChs.TabPages.Clear();
                        this.tbcMdcChs.TabPages.Add(tbpZNoPrice); 
                        // Unpriced Chinese-medicine items, using ID and ProductionArea where the
                        // Western grid has BarCode and manufacturer details.
                        this.InitZNoPriceMdcGrid();
                        break;
                    case "ZNoMinStorage":
                        //一次性显示出结果
                        this.tbcMdcChs.TabPages.Clear();
                        this.tbcMdcChs.TabPages.Add(tbpZNoMinStorage); 
                        // The list of items with no minimum stock, built by InitZNoMinStorageGrid,
                        // which ends with its own order method.
                        this.InitZNoMinStorageGrid();
                        break;
                    case "ZStop":
                        //一次性显示出结果
                        this.tbcMdcChs.TabPages.Clear();
                        this.tbcMdcChs.TabPages.Add(tbpZStop); 
                        // The discontinued list alone. This grid shows seven columns, with ID in
                        // the third display position.
                        this.InitZStopGrid();
                        break;
                    case "ZCompany":
                        //一次性显示出结果
                        this.tbcMdcChs.TabPages.Clear();
                        this.tbcMdcChs.TabPages.Add(tbpZCompany); 
                        // The supplier grid shares its column builder with the Western side, so
                        // both show the same five fields.
                        this.InitSupplyFactory(this.dgvZCompany);
                        break;
                    case "ZDetail":
                        // Builds all six Chinese-medicine grids so that any page can be shown
                        // later. Each call works only on its own grid, so the order of these calls
                        // does not matter.
                        this.InitZLittleMdcGrid();
                        this.InitZNoMinStorageGrid();
                        this.InitZNoPriceMdcGrid();
                        this.InitNotInStorage(this.dgvZNotInStorage);
                        this.InitZStopGrid();
                        this.InitSupplyFactory(this.dgvZCompany);
                        switch (selectTab)
                        {
                            // Chinese-medicine pages use the negative numbers -1 to -6. There is
                            // no default case: 0, positive numbers and any other value leave the
                            // designer's index 0, tbpZLittleMdc, selected, and the explicit call
                            // below then loads it.
                            case -1:
                                this.tbcMdcChs.SelectedTab = this.tbpZLittleMdc;
                                break;
                            case -2:
                                this.tbcMdcChs.SelectedTab = this.tbpZNotInStorage;
                                break;
                            case -3:
                                this.tbcMdcChs.SelectedTab = this.tbpZNoPrice;
                                break;
                            case -4:
                                this.tbcMdcChs.SelectedTab = this.tbpZNoMinStorage;
                                break;
                            case -5:
                                this.tbcMdcChs.SelectedTab = this.tbpZStop;
                                break;
                            case -6:
                                this.tbcMdcChs.SelectedTab = this.tbpZCompany;
                                break;
                        }
                        break;

                }

                // Loads the selected Chinese-medicine page. This is needed for the same reason as
                // the Western call: assigning the page that is already selected raises no event.
                this.tbcMdcChs_SelectedIndexChanged(null, null);
               
            }

        }

        //通用供应商
        private void InitSupplyFactory(DataGridView dataGrid)
        {
            // Turned off before any DataSource is set, so only the five columns added below
            // appear. If it were left on, each public property of the bound records would add a
            // column of its own.
            dataGrid.AutoGenerateColumns = false;
            // Without the blank new-row placeholder, RowCount equals the number of bound records.
            // The footer label and the right-click export check both depend on that.
            dataGrid.AllowUserToAddRows = false;
            dataGrid.AllowUserToDeleteRows = false;
            // A single full-row selection on a read-only grid. Setting ReadOnly on the grid makes
            // every cell read-only, even in columns that do not set it themselves.
            dataGrid.MultiSelect = false;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGrid.ReadOnly = true;

            // Clearing first means a second call rebuilds the columns instead of adding a
            // duplicate set after the existing ones.
            dataGrid.Columns.Clear();

            // Name is the key that Columns[...] lookups use. DataPropertyName must match a
            // property or column name in the bound records, here UnitName, or the column stays
            // empty.
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "企业名称";
            supplyFactory.DataPropertyName = "UnitName";
            supplyFactory.Name = "UnitName";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            supplyFactory.Width = 150;
            dataGrid.Columns.Add(supplyFactory);


            DataGridViewTextBoxColumn contactPerson = new DataGridViewTextBoxColumn();
            contactPerson.HeaderText = "联系人";
            contactPerson.DataPropertyName = "ContactPerson";
            contactPerson.Name = "ContactPerson";
            contactPerson.ReadOnly = true;
            contactPerson.Width = 100;
            contactPerson.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(contactPerson);

            DataGridViewTextBoxColumn phone = new DataGridViewTextBoxColumn();
            phone.HeaderText = "联系电话";
            phone.DataPropertyName = "Telephone";
            phone.Name = "Telephone";
            phone.Width = 100;
            phone.ReadOnly = true;
            phone.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(phone);

            // The two licence-date columns keep the default width. This grid has no order method,
            // so columns are shown in the order they are added.
            DataGridViewTextBoxColumn licenceEnableDate = new DataGridViewTextBoxColumn();
            licenceEnableDate.HeaderText = "营业执照到期时间";
            licenceEnableDate.DataPropertyName = "LicenceEnableDate";
            licenceEnableDate.Name = "LicenceEnableDate";
            licenceEnableDate.ReadOnly = true;
            licenceEnableDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(licenceEnableDate);

            DataGridViewTextBoxColumn gspEnableDate = new DataGridViewTextBoxColumn();
            gspEnableDate.HeaderText = "许可证到期时间";
            gspEnableDate.DataPropertyName = "GSPEnableDate";
            gspEnableDate.Name = "GSPEnableDate";
            gspEnableDate.ReadOnly = true;
            gspEnableDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(gspEnableDate);
        }

        /***********************************************************************************/
        //西药

        private void GridXStopOrder()
        {
            //重排顺序
            this.dgvXStop.Columns["SupplyFactory"].DisplayIndex = 0;
            // Display order differs from add order: SupplyFactory, added eighth, is shown first.
            // Each assignment shifts the other columns, so assigning 0 to 8 in sequence produces
            // exactly the listed order. Each name must match a Name set in InitXStopMdcGrid;
            // otherwise the indexer returns null and the line throws.
            this.dgvXStop.Columns["Type"].DisplayIndex = 1;
            this.dgvXStop.Columns["BarCode"].DisplayIndex = 2;
            this.dgvXStop.Columns["Name"].DisplayIndex = 3;
            this.dgvXStop.Columns["ProductionFactory"].DisplayIndex = 4;
            this.dgvXStop.Columns["LicenseTitle"].DisplayIndex = 5;
            this.dgvXStop.Columns["Standards"].DisplayIndex = 6;
            this.dgvXStop.Columns["DrugForm"].DisplayIndex = 7;
            this.dgvXStop.Columns["Unit"].DisplayIndex = 8;

            ////列行程序
            this.dgvXStop.RowHeadersWidth = 25;
            // Widths are fixed pixel sizes. Any column not listed keeps the default width, and the
            // row header is narrowed to 25 pixels above.
            this.dgvXStop.Columns["SupplyFactory"].Width = 100;
            this.dgvXStop.Columns["Type"].Width = 80;
            this.dgvXStop.Columns["BarCode"].Width = 100;
            this.dgvXStop.Columns["Name"].Width = 80;
            this.dgvXStop.Columns["ProductionFactory"].Width = 100;
            this.dgvXStop.Columns["LicenseTitle"].Width = 80;
            this.dgvXStop.Columns["Standards"].Width = 80;
            this.dgvXStop.Columns["DrugForm"].Width = 40;
            this.dgvXStop.Columns["Unit"].Width = 40;
        }

        /// <summary>
        /// Builds the nine columns in add order Type, Name, Unit, ProductionFactory, LicenseTitle,
        /// DrugForm, Standards, SupplyFactory, BarCode. GridXStopOrder then rearranges how they are
        /// shown.
        /// </summary>
        private void InitXStopMdcGrid()
        {
            this.dgvXStop.AutoGenerateColumns = false;
            this.dgvXStop.AllowUserToAddRows = false;
            this.dgvXStop.AllowUserToDeleteRows = false;
            this.dgvXStop.MultiSelect = false;
            this.dgvXStop.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvXStop.ReadOnly = true;
           
            // No columns exist before this point, since the grid is created bare in
            // InitializeComponent. The Clear makes a repeated call start from an empty column set.
            this.dgvXStop.Columns.Clear();

            // Type is added first, which makes it column index 0, but it is displayed second. Code
            // that reads cells by index gets add order, not display order.
            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(type);

            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(unit);

            DataGridViewTextBoxColumn productionFactory = new DataGridViewTextBoxColumn();
            productionFactory.HeaderText = "生产厂商";
            productionFactory.DataPropertyName = "ProductionFactory";
            productionFactory.Name = "ProductionFactory";
            productionFactory.ReadOnly = true;
            productionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(productionFactory);
            
            DataGridViewTextBoxColumn licenseTitle = new DataGridViewTextBoxColumn();
            licenseTitle.HeaderText = "批准文号";
            licenseTitle.DataPropertyName = "LicenseTitle";
            licenseTitle.Name = "LicenseTitle";
            licenseTitle.ReadOnly = true;
            licenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(licenseTitle);
            
            DataGridViewTextBoxColumn drugForm = new DataGridViewTextBoxColumn();
            drugForm.HeaderText = "剂型";
            drugForm.DataPropertyName = "DrugForm";
            drugForm.Name = "DrugForm";
            drugForm.ReadOnly = true;
            drugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(drugForm);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(standards);
            
            // SupplyFactory is added near the end but becomes display position 0 in
            // GridXStopOrder.
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(supplyFactory);
            
            DataGridViewTextBoxColumn barCode = new DataGridViewTextBoxColumn();
            barCode.HeaderText = "条形码";
            barCode.DataPropertyName = "BarCode";
            barCode.Name = "BarCode";
            barCode.ReadOnly = true;
            barCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXStop.Columns.Add(barCode);

            // Must come after the last Columns.Add, because it looks every column up by Name.
            // Moving it earlier would make a lookup return null and throw.
            GridXStopOrder();
        }

        //中药停售列表
        private void InitZStopGrid()
        {
            // The same grid-wide settings as the Western lists. The Chinese-medicine discontinued
            // list replaces ProductionFactory, LicenseTitle, DrugForm and BarCode with
            // ProductionArea and an ID column.
            this.dgvZStop.AutoGenerateColumns = false;
            this.dgvZStop.AllowUserToAddRows = false;
            this.dgvZStop.AllowUserToDeleteRows = false;
            this.dgvZStop.MultiSelect = false;
            this.dgvZStop.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvZStop.ReadOnly = true;

            this.dgvZStop.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZStop.Columns.Add(type);


            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZStop.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZStop.Columns.Add(unit);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZStop.Columns.Add(supplyFactory);

            DataGridViewTextBoxColumn productionArea = new DataGridViewTextBoxColumn();
            productionArea.HeaderText = "产地";
            productionArea.DataPropertyName = "ProductionArea";
            productionArea.Name = "ProductionArea";
            productionArea.ReadOnly = true;
            productionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZStop.Columns.Add(productionArea);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZStop.Columns.Add(standards);

            // Here the ID column's header is plain "ID". The not-received grids reuse the same
            // Name with a document-number header.
            DataGridViewTextBoxColumn iD = new DataGridViewTextBoxColumn();
            iD.HeaderText = "ID";
            iD.DataPropertyName = "ID";
            iD.Name = "ID";
            iD.ReadOnly = true;
            iD.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZStop.Columns.Add(iD);
            
            // Runs last so every name it looks up already exists on dgvZStop.
            GridZStopColumnOrder();
        }

        /// <summary>
        /// All seven columns are listed, so the display order is fully fixed: SupplyFactory, Type,
        /// ID, Name, ProductionArea, Standards, Unit.
        /// </summary>
        private void GridZStopColumnOrder()
        {
            //重排顺序
            this.dgvZStop.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvZStop.Columns["Type"].DisplayIndex = 1;
            this.dgvZStop.Columns["ID"].DisplayIndex = 2;
            this.dgvZStop.Columns["Name"].DisplayIndex = 3;
            this.dgvZStop.Columns["ProductionArea"].DisplayIndex = 4;
            this.dgvZStop.Columns["Standards"].DisplayIndex = 5;
            this.dgvZStop.Columns["Unit"].DisplayIndex = 6;

            ////列行程序
            this.dgvZStop.RowHeadersWidth = 25;
            this.dgvZStop.Columns["SupplyFactory"].Width = 100;
            this.dgvZStop.Columns["Type"].Width = 80;
            this.dgvZStop.Columns["ID"].Width = 70;
            this.dgvZStop.Columns["Name"].Width = 80;
            this.dgvZStop.Columns["ProductionArea"].Width = 80;
            this.dgvZStop.Columns["Standards"].Width = 60;
            this.dgvZStop.Columns["Unit"].Width = 40;
        }

        //中药缺货列表
        private void InitZLittleMdcGrid()
        {
            // Out-of-stock Chinese-medicine list: the discontinued columns plus Count and
            // MinStorage, nine columns in all.
            this.dgvZLittleMdc.AutoGenerateColumns = false;
            this.dgvZLittleMdc.AllowUserToAddRows = false;
            this.dgvZLittleMdc.AllowUserToDeleteRows = false;
            this.dgvZLittleMdc.MultiSelect = false;
            this.dgvZLittleMdc.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvZLittleMdc.ReadOnly = true;

            this.dgvZLittleMdc.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(type);


            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(unit);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(supplyFactory);

            // Count uses the imported NumEditDataGridViewColumn with DecimalLength 0 instead of a
            // plain text column. It is read-only, and the grid is read-only as well.
            NumEditDataGridViewColumn count = new NumEditDataGridViewColumn();
            count.HeaderText = "当前库存";
            count.DataPropertyName = "Count";
            count.Name = "Count";
            count.DecimalLength = 0;
            count.ReadOnly = true;
            count.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(count);

            DataGridViewTextBoxColumn productionArea = new DataGridViewTextBoxColumn();
            productionArea.HeaderText = "产地";
            productionArea.DataPropertyName = "ProductionArea";
            productionArea.Name = "ProductionArea";
            productionArea.ReadOnly = true;
            productionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(productionArea);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(standards);
            
            DataGridViewTextBoxColumn iD = new DataGridViewTextBoxColumn();
            iD.HeaderText = "ID";
            iD.DataPropertyName = "ID";
            iD.Name = "ID";
            iD.ReadOnly = true;
            iD.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(iD);

            DataGridViewTextBoxColumn minStorage = new DataGridViewTextBoxColumn();
            minStorage.HeaderText = "最小库存";
            minStorage.DataPropertyName = "MinStorage";
            minStorage.Name = "MinStorage";
            minStorage.ReadOnly = true;
            minStorage.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZLittleMdc.Columns.Add(minStorage);
            
            // Called after MinStorage, the last column added, so all nine lookups succeed.
            GridZLittleColumnOrder();

        }

        /// <summary>
        /// All nine columns are given positions 0 to 8, so none is left in add order.
        /// </summary>
        private void GridZLittleColumnOrder()
        {
            //重排顺序
            this.dgvZLittleMdc.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvZLittleMdc.Columns["Type"].DisplayIndex = 1;
            this.dgvZLittleMdc.Columns["ID"].DisplayIndex = 2;
            this.dgvZLittleMdc.Columns["Name"].DisplayIndex = 3;
            this.dgvZLittleMdc.Columns["ProductionArea"].DisplayIndex = 4;
            this.dgvZLittleMdc.Columns["Standards"].DisplayIndex = 5;
            this.dgvZLittleMdc.Columns["Unit"].DisplayIndex = 6;

            // MinStorage and Count are put last, at 7 and 8, so the minimum and the current stock
            // sit next to each other.
            this.dgvZLittleMdc.Columns["MinStorage"].DisplayIndex = 7;
            this.dgvZLittleMdc.Columns["Count"].DisplayIndex = 8;

            ////列行程序
            this.dgvZLittleMdc.RowHeadersWidth = 25;
            this.dgvZLittleMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvZLittleMdc.Columns["Type"].Width = 80;
            this.dgvZLittleMdc.Columns["ID"].Width = 70;
            this.dgvZLittleMdc.Columns["Name"].Width = 80;
            this.dgvZLittleMdc.Columns["ProductionArea"].Width = 80;
            this.dgvZLittleMdc.Columns["Standards"].Width = 60;
            this.dgvZLittleMdc.Columns["Unit"].Width = 40;

            // MinStorage and Count are only 40 pixels wide, the same as Unit.
            this.dgvZLittleMdc.Columns["MinStorage"].Width = 40;
            this.dgvZLittleMdc.Columns["Count"].Width = 40;
        }


        //西药缺货列表
        private void InitXLittleMdcGrid()
        {
            // Western out-of-stock list: eleven columns, the discontinued set plus Count and
            // MinStorage.
            this.dgvXLittleMdc.AutoGenerateColumns = false;
            this.dgvXLittleMdc.AllowUserToAddRows = false;
            this.dgvXLittleMdc.AllowUserToDeleteRows = false;
            this.dgvXLittleMdc.MultiSelect = false;
            this.dgvXLittleMdc.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvXLittleMdc.ReadOnly = true;

            this.dgvXLittleMdc.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(type);

            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(unit);

            // Like the Chinese-medicine out-of-stock grid, Count uses NumEditDataGridViewColumn
            // with DecimalLength 0. The other Western grids use a text column for Count.
            NumEditDataGridViewColumn count = new NumEditDataGridViewColumn();
            count.HeaderText = "当前库存";
            count.DataPropertyName = "Count";
            count.Name = "Count";
            count.DecimalLength = 0;
            count.ReadOnly = true;
            count.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(count);

            DataGridViewTextBoxColumn productionFactory = new DataGridViewTextBoxColumn();
            productionFactory.HeaderText = "生产厂商";
            productionFactory.DataPropertyName = "ProductionFactory";
            productionFactory.Name = "ProductionFactory";
            productionFactory.ReadOnly = true;
            productionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(productionFactory);
            
            DataGridViewTextBoxColumn licenseTitle = new DataGridViewTextBoxColumn();
            licenseTitle.HeaderText = "批准文号";
            licenseTitle.DataPropertyName = "LicenseTitle";
            licenseTitle.Name = "LicenseTitle";
            licenseTitle.ReadOnly = true;
            licenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(licenseTitle);
            
            DataGridViewTextBoxColumn drugForm = new DataGridViewTextBoxColumn();
            drugForm.HeaderText = "剂型";
            drugForm.DataPropertyName = "DrugForm";
            drugForm.Name = "DrugForm";
            drugForm.ReadOnly = true;
            drugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(drugForm);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(standards);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(supplyFactory);
            
            DataGridViewTextBoxColumn barCode = new DataGridViewTextBoxColumn();
            barCode.HeaderText = "条形码";
            barCode.DataPropertyName = "BarCode";
            barCode.Name = "BarCode";
            barCode.ReadOnly = true;
            barCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(barCode);

            // MinStorage is added last and shown at position 9, just before Count.
            DataGridViewTextBoxColumn minStorage = new DataGridViewTextBoxColumn();
            minStorage.HeaderText = "最小库存";
            minStorage.DataPropertyName = "MinStorage";
            minStorage.Name = "MinStorage";
            minStorage.ReadOnly = true;
            minStorage.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXLittleMdc.Columns.Add(minStorage);
            // Follows the final Add so every name referenced in GridXLittleColumnOrder exists.
            GridXLittleColumnOrder();
        }

        /// <summary>
        /// All eleven columns are placed, 0 to 10, ending with MinStorage and then Count.
        /// </summary>
        private void GridXLittleColumnOrder()
        {
            //重排顺序
            this.dgvXLittleMdc.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvXLittleMdc.Columns["Type"].DisplayIndex = 1;
            this.dgvXLittleMdc.Columns["BarCode"].DisplayIndex = 2;
            this.dgvXLittleMdc.Columns["Name"].DisplayIndex = 3;
            this.dgvXLittleMdc.Columns["ProductionFactory"].DisplayIndex = 4;
            this.dgvXLittleMdc.Columns["LicenseTitle"].DisplayIndex = 5;
            this.dgvXLittleMdc.Columns["Standards"].DisplayIndex = 6;
            this.dgvXLittleMdc.Columns["DrugForm"].DisplayIndex = 7;
            this.dgvXLittleMdc.Columns["Unit"].DisplayIndex = 8;
            // Count, added fourth, is moved to the last position, 10.
            this.dgvXLittleMdc.Columns["MinStorage"].DisplayIndex = 9;
            this.dgvXLittleMdc.Columns["Count"].DisplayIndex = 10;

            ////列行程序
            this.dgvXLittleMdc.RowHeadersWidth = 25;
            this.dgvXLittleMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvXLittleMdc.Columns["Type"].Width = 80;
            this.dgvXLittleMdc.Columns["BarCode"].Width = 100;
            this.dgvXLittleMdc.Columns["Name"].Width = 80;
            this.dgvXLittleMdc.Columns["ProductionFactory"].Width = 100;
            this.dgvXLittleMdc.Columns["LicenseTitle"].Width = 80;
            this.dgvXLittleMdc.Columns["Standards"].Width = 80;
            this.dgvXLittleMdc.Columns["DrugForm"].Width = 40;
            this.dgvXLittleMdc.Columns["Unit"].Width = 40;
            this.dgvXLittleMdc.Columns["MinStorage"].Width = 40;
            this.dgvXLittleMdc.Columns["Count"].Width = 40;
        }

        /// <summary>
        /// Takes the grid as a parameter because both not-received grids share it. The columns must
        /// already exist, which is why InitNotInStorage calls it last. It shows ID, InStorageType,
        /// SupplyFactory, VoucherNo, VoucherDate, InWorker.
        /// </summary>
        private void GridNotInStorageColumnOrder(DataGridView dataGrid)
        {
            dataGrid.Columns["ID"].DisplayIndex = 0;
            dataGrid.Columns["InStorageType"].DisplayIndex = 1;
            dataGrid.Columns["SupplyFactory"].DisplayIndex = 2;
            dataGrid.Columns["VoucherNo"].DisplayIndex = 3;
            dataGrid.Columns["VoucherDate"].DisplayIndex = 4;
            dataGrid.Columns["InWorker"].DisplayIndex = 5;

            // All six columns get explicit widths, so no default widths remain in this grid.
            dataGrid.RowHeadersWidth = 25;
            dataGrid.Columns["ID"].Width = 80;
            dataGrid.Columns["InStorageType"].Width = 80;
            dataGrid.Columns["SupplyFactory"].Width = 100;
            dataGrid.Columns["VoucherNo"].Width = 80;
            dataGrid.Columns["VoucherDate"].Width = 70;
            dataGrid.Columns["InWorker"].Width = 60;
        }

        //中西药通用
        private void InitNotInStorage(DataGridView dataGrid)
        {
            // One column builder for both the Western and the Chinese-medicine not-received grids.
            // It relies only on the grid passed in, never on a named field.
            dataGrid.AutoGenerateColumns = false;
            dataGrid.AllowUserToAddRows = false;
            dataGrid.AllowUserToDeleteRows = false;
            dataGrid.MultiSelect = false;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGrid.ReadOnly = true;

            dataGrid.Columns.Clear();

            // Name ID is bound to the record's ID and shown under a document-number header.
            DataGridViewTextBoxColumn iD = new DataGridViewTextBoxColumn();
            iD.HeaderText = "入库单号";
            iD.DataPropertyName = "ID";
            iD.Name = "ID";
            iD.ReadOnly = true;
            iD.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(iD);


            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(supplyFactory);
            
            DataGridViewTextBoxColumn voucherNo = new DataGridViewTextBoxColumn();
            voucherNo.HeaderText = "发票单号";
            voucherNo.DataPropertyName = "VoucherNo";
            voucherNo.Name = "VoucherNo";
            voucherNo.ReadOnly = true;
            voucherNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(voucherNo);

            DataGridViewTextBoxColumn voucherDate = new DataGridViewTextBoxColumn();
            voucherDate.HeaderText = "发票日期";
            voucherDate.DataPropertyName = "VoucherDate";
            voucherDate.Name = "VoucherDate";
            voucherDate.ReadOnly = true;
            voucherDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(voucherDate);

            // InStorageType is added fifth and displayed second by the order method.
            DataGridViewTextBoxColumn inStorageType = new DataGridViewTextBoxColumn();
            inStorageType.HeaderText = "入库类型";
            inStorageType.DataPropertyName = "InStorageType";
            inStorageType.Name = "InStorageType";
            inStorageType.ReadOnly = true;
            inStorageType.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(inStorageType);

            DataGridViewTextBoxColumn inWorker = new DataGridViewTextBoxColumn();
            inWorker.HeaderText = "验收人员";
            inWorker.DataPropertyName = "InWorker";
            inWorker.Name = "InWorker";
            inWorker.ReadOnly = true;
            inWorker.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(inWorker);
            // Runs last because it looks up the six columns just added.
            GridNotInStorageColumnOrder(dataGrid);
        }

        /// <summary>
        /// Ten columns are placed 0 to 9, ending with InStorageDate after Unit.
        /// </summary>
        private void GridXNoPriceColumnOrder()
        {
            //重排顺序
            this.dgvXNoPrice.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvXNoPrice.Columns["Type"].DisplayIndex = 1;
            this.dgvXNoPrice.Columns["BarCode"].DisplayIndex = 2;
            this.dgvXNoPrice.Columns["Name"].DisplayIndex = 3;
            this.dgvXNoPrice.Columns["ProductionFactory"].DisplayIndex = 4;
            this.dgvXNoPrice.Columns["LicenseTitle"].DisplayIndex = 5;
            this.dgvXNoPrice.Columns["Standards"].DisplayIndex = 6;
            this.dgvXNoPrice.Columns["DrugForm"].DisplayIndex = 7;
            this.dgvXNoPrice.Columns["Unit"].DisplayIndex = 8;
            // InStorageDate is the only column here that the discontinued grid lacks, and it is
            // shown last.
            this.dgvXNoPrice.Columns["InStorageDate"].DisplayIndex = 9;

            ////列行程序
            this.dgvXNoPrice.RowHeadersWidth = 25;
            this.dgvXNoPrice.Columns["SupplyFactory"].Width = 100;
            this.dgvXNoPrice.Columns["Type"].Width = 80;
            this.dgvXNoPrice.Columns["BarCode"].Width = 100;
            this.dgvXNoPrice.Columns["Name"].Width = 80;
            this.dgvXNoPrice.Columns["ProductionFactory"].Width = 100;
            this.dgvXNoPrice.Columns["LicenseTitle"].Width = 80;
            this.dgvXNoPrice.Columns["Standards"].Width = 80;
            this.dgvXNoPrice.Columns["DrugForm"].Width = 40;
            this.dgvXNoPrice.Columns["Unit"].Width = 40;
            this.dgvXNoPrice.Columns["InStorageDate"].Width = 70;
        }
        //西药未定价列表
        private void InitXNoPriceMdcGrid()
        {
            // Same columns as the Western discontinued grid plus InStorageDate, ten in all.
            this.dgvXNoPrice.AutoGenerateColumns = false;
            this.dgvXNoPrice.AllowUserToAddRows = false;
            this.dgvXNoPrice.AllowUserToDeleteRows = false;
            this.dgvXNoPrice.MultiSelect = false;
            this.dgvXNoPrice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvXNoPrice.ReadOnly = true;
           
            this.dgvXNoPrice.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(type);

            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(unit);

            DataGridViewTextBoxColumn productionFactory = new DataGridViewTextBoxColumn();
            productionFactory.HeaderText = "生产厂商";
            productionFactory.DataPropertyName = "ProductionFactory";
            productionFactory.Name = "ProductionFactory";
            productionFactory.ReadOnly = true;
            productionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(productionFactory);
            
            DataGridViewTextBoxColumn licenseTitle = new DataGridViewTextBoxColumn();
            licenseTitle.HeaderText = "批准文号";
            licenseTitle.DataPropertyName = "LicenseTitle";
            licenseTitle.Name = "LicenseTitle";
            licenseTitle.ReadOnly = true;
            licenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(licenseTitle);
            
            DataGridViewTextBoxColumn drugForm = new DataGridViewTextBoxColumn();
            drugForm.HeaderText = "剂型";
            drugForm.DataPropertyName = "DrugForm";
            drugForm.Name = "DrugForm";
            drugForm.ReadOnly = true;
            drugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(drugForm);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(standards);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(supplyFactory);
            
            DataGridViewTextBoxColumn barCode = new DataGridViewTextBoxColumn();
            barCode.HeaderText = "条形码";
            barCode.DataPropertyName = "BarCode";
            barCode.Name = "BarCode";
            barCode.ReadOnly = true;
            barCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(barCode);

            // Unlike the other columns, this one does not set ReadOnly itself. The ReadOnly set on
            // the grid above still keeps its cells from being edited.
            DataGridViewTextBoxColumn inStorageDate = new DataGridViewTextBoxColumn();
            inStorageDate.HeaderText = "入库日期";
            inStorageDate.DataPropertyName = "InStorageDate";
            inStorageDate.Name = "InStorageDate";
            inStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoPrice.Columns.Add(inStorageDate);
            // Runs after InStorageDate is added, since GridXNoPriceColumnOrder places it at
            // position 9.
            GridXNoPriceColumnOrder();
        }

        /// <summary>
        /// Eight columns placed 0 to 7: the seven Chinese-medicine basics followed by
        /// InStorageDate.
        /// </summary>
        private void GridZNoPriceColumnOrder()
        {
            //重排顺序
            this.dgvZNoPrice.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvZNoPrice.Columns["Type"].DisplayIndex = 1;
            this.dgvZNoPrice.Columns["ID"].DisplayIndex = 2;
            this.dgvZNoPrice.Columns["Name"].DisplayIndex = 3;
            this.dgvZNoPrice.Columns["ProductionArea"].DisplayIndex = 4;
            this.dgvZNoPrice.Columns["Standards"].DisplayIndex = 5;
            this.dgvZNoPrice.Columns["Unit"].DisplayIndex = 6;
            // InStorageDate goes last, after Unit, matching the Western unpriced grid.
            this.dgvZNoPrice.Columns["InStorageDate"].DisplayIndex = 7;

            ////列行程序
            this.dgvZNoPrice.RowHeadersWidth = 25;
            this.dgvZNoPrice.Columns["SupplyFactory"].Width = 100;
            this.dgvZNoPrice.Columns["Type"].Width = 80;
            this.dgvZNoPrice.Columns["ID"].Width = 70;
            this.dgvZNoPrice.Columns["Name"].Width = 80;
            this.dgvZNoPrice.Columns["ProductionArea"].Width = 80;
            this.dgvZNoPrice.Columns["Standards"].Width = 60;
            this.dgvZNoPrice.Columns["Unit"].Width = 40;
            this.dgvZNoPrice.Columns["InStorageDate"].Width = 70;
        }

        //中药未定价列表
        private void InitZNoPriceMdcGrid()
        {
            // Chinese-medicine unpriced list: the discontinued column set plus InStorageDate.
            this.dgvZNoPrice.AutoGenerateColumns = false;
            this.dgvZNoPrice.AllowUserToAddRows = false;
            this.dgvZNoPrice.AllowUserToDeleteRows = false;
            this.dgvZNoPrice.MultiSelect = false;
            this.dgvZNoPrice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvZNoPrice.ReadOnly = true;

            this.dgvZNoPrice.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoPrice.Columns.Add(type);


            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoPrice.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoPrice.Columns.Add(unit);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoPrice.Columns.Add(supplyFactory);

            DataGridViewTextBoxColumn productionArea = new DataGridViewTextBoxColumn();
            productionArea.HeaderText = "产地";
            productionArea.DataPropertyName = "ProductionArea";
            productionArea.Name = "ProductionArea";
            productionArea.ReadOnly = true;
            productionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoPrice.Columns.Add(productionArea);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoPrice.Columns.Add(standards);
            
            DataGridViewTextBoxColumn iD = new DataGridViewTextBoxColumn();
            iD.HeaderText = "ID";
            iD.DataPropertyName = "ID";
            iD.Name = "ID";
            iD.ReadOnly = true;
            iD.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoPrice.Columns.Add(iD);
            
            // Sets ReadOnly explicitly, unlike the Western unpriced grid's InStorageDate. Both end
            // up read-only through the grid setting.
            DataGridViewTextBoxColumn inStorageDate = new DataGridViewTextBoxColumn();
            inStorageDate.HeaderText = "入库日期";
            inStorageDate.DataPropertyName = "InStorageDate";
            inStorageDate.Name = "InStorageDate";
            inStorageDate.ReadOnly = true;
            inStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoPrice.Columns.Add(inStorageDate);
            
            // Must stay after the last Add, because the order method looks up InStorageDate by
            // Name.
            GridZNoPriceColumnOrder();
        }

        /// <summary>
        /// Nine columns placed 0 to 8, identical in order and width to GridXStopOrder.
        /// </summary>
        private void GridXNoMinStorageOrder()
        {
            //重排顺序
            this.dgvXNoMinStorage.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvXNoMinStorage.Columns["Type"].DisplayIndex = 1;
            this.dgvXNoMinStorage.Columns["BarCode"].DisplayIndex = 2;
            this.dgvXNoMinStorage.Columns["Name"].DisplayIndex = 3;
            this.dgvXNoMinStorage.Columns["ProductionFactory"].DisplayIndex = 4;
            this.dgvXNoMinStorage.Columns["LicenseTitle"].DisplayIndex = 5;
            this.dgvXNoMinStorage.Columns["Standards"].DisplayIndex = 6;
            this.dgvXNoMinStorage.Columns["DrugForm"].DisplayIndex = 7;
            this.dgvXNoMinStorage.Columns["Unit"].DisplayIndex = 8;

            ////列行程序
            this.dgvXNoMinStorage.RowHeadersWidth = 25;
            this.dgvXNoMinStorage.Columns["SupplyFactory"].Width = 100;
            this.dgvXNoMinStorage.Columns["Type"].Width = 80;
            this.dgvXNoMinStorage.Columns["BarCode"].Width = 100;
            this.dgvXNoMinStorage.Columns["Name"].Width = 80;
            this.dgvXNoMinStorage.Columns["ProductionFactory"].Width = 100;
            this.dgvXNoMinStorage.Columns["LicenseTitle"].Width = 80;
            this.dgvXNoMinStorage.Columns["Standards"].Width = 80;
            this.dgvXNoMinStorage.Columns["DrugForm"].Width = 40;
            this.dgvXNoMinStorage.Columns["Unit"].Width = 40;
        }

        //西药未定做低库存
        private void InitXNoMinStorageMdcGrid()
        {
            // Western list of items with no minimum stock. The column set is the same nine columns
            // as the discontinued grid.
            this.dgvXNoMinStorage.AutoGenerateColumns = false;
            this.dgvXNoMinStorage.AllowUserToAddRows = false;
            this.dgvXNoMinStorage.AllowUserToDeleteRows = false;
            this.dgvXNoMinStorage.MultiSelect = false;
            this.dgvXNoMinStorage.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvXNoMinStorage.ReadOnly = true;
           
            this.dgvXNoMinStorage.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(type);

            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(unit);

            DataGridViewTextBoxColumn productionFactory = new DataGridViewTextBoxColumn();
            productionFactory.HeaderText = "生产厂商";
            productionFactory.DataPropertyName = "ProductionFactory";
            productionFactory.Name = "ProductionFactory";
            productionFactory.ReadOnly = true;
            productionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(productionFactory);
            
            DataGridViewTextBoxColumn licenseTitle = new DataGridViewTextBoxColumn();
            licenseTitle.HeaderText = "批准文号";
            licenseTitle.DataPropertyName = "LicenseTitle";
            licenseTitle.Name = "LicenseTitle";
            licenseTitle.ReadOnly = true;
            licenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(licenseTitle);
            
            DataGridViewTextBoxColumn drugForm = new DataGridViewTextBoxColumn();
            drugForm.HeaderText = "剂型";
            drugForm.DataPropertyName = "DrugForm";
            drugForm.Name = "DrugForm";
            drugForm.ReadOnly = true;
            drugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(drugForm);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(standards);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(supplyFactory);
            
            // BarCode is the last column added and is displayed at position 2.
            DataGridViewTextBoxColumn barCode = new DataGridViewTextBoxColumn();
            barCode.HeaderText = "条形码";
            barCode.DataPropertyName = "BarCode";
            barCode.Name = "BarCode";
            barCode.ReadOnly = true;
            barCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXNoMinStorage.Columns.Add(barCode);

            // Called after all nine Adds so each lookup in GridXNoMinStorageOrder succeeds.
            GridXNoMinStorageOrder();

        }

        //中药未定做低库存
        private void InitZNoMinStorageGrid()
        {
            // Chinese-medicine list of items with no minimum stock: the same seven columns as
            // dgvZStop.
            this.dgvZNoMinStorage.AutoGenerateColumns = false;
            this.dgvZNoMinStorage.AllowUserToAddRows = false;
            this.dgvZNoMinStorage.AllowUserToDeleteRows = false;
            this.dgvZNoMinStorage.MultiSelect = false;
            this.dgvZNoMinStorage.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvZNoMinStorage.ReadOnly = true;

            this.dgvZNoMinStorage.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoMinStorage.Columns.Add(type);


            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoMinStorage.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoMinStorage.Columns.Add(unit);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoMinStorage.Columns.Add(supplyFactory);

            DataGridViewTextBoxColumn productionArea = new DataGridViewTextBoxColumn();
            productionArea.HeaderText = "产地";
            productionArea.DataPropertyName = "ProductionArea";
            productionArea.Name = "ProductionArea";
            productionArea.ReadOnly = true;
            productionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoMinStorage.Columns.Add(productionArea);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoMinStorage.Columns.Add(standards);
            
            // The ID column is added last but displayed third, after Type.
            DataGridViewTextBoxColumn iD = new DataGridViewTextBoxColumn();
            iD.HeaderText = "ID";
            iD.DataPropertyName = "ID";
            iD.Name = "ID";
            iD.ReadOnly = true;
            iD.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvZNoMinStorage.Columns.Add(iD);
            
            // Must follow the ID column's Add, or the lookup of ID returns null.
            GridZNoMinStorageColumnOrder();
        }

        /// <summary>
        /// All seven columns are fixed in order, the same layout and widths as
        /// GridZStopColumnOrder.
        /// </summary>
        private void GridZNoMinStorageColumnOrder()
        {
            //重排顺序
            this.dgvZNoMinStorage.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvZNoMinStorage.Columns["Type"].DisplayIndex = 1;
            this.dgvZNoMinStorage.Columns["ID"].DisplayIndex = 2;
            this.dgvZNoMinStorage.Columns["Name"].DisplayIndex = 3;
            this.dgvZNoMinStorage.Columns["ProductionArea"].DisplayIndex = 4;
            this.dgvZNoMinStorage.Columns["Standards"].DisplayIndex = 5;
            this.dgvZNoMinStorage.Columns["Unit"].DisplayIndex = 6;

            ////列行程序
            this.dgvZNoMinStorage.RowHeadersWidth = 25;
            this.dgvZNoMinStorage.Columns["SupplyFactory"].Width = 100;
            this.dgvZNoMinStorage.Columns["Type"].Width = 80;
            this.dgvZNoMinStorage.Columns["ID"].Width = 70;
            this.dgvZNoMinStorage.Columns["Name"].Width = 80;
            this.dgvZNoMinStorage.Columns["ProductionArea"].Width = 80;
            this.dgvZNoMinStorage.Columns["Standards"].Width = 60;
            this.dgvZNoMinStorage.Columns["Unit"].Width = 40;
        }

        //西药效期列表
        private void InitXEffectMdcGrid(DataGridView dataGrid)
        {
            // Called for both expiry grids. The grid passed in decides whether the Days column is
            // added at the end.
            dataGrid.AutoGenerateColumns = false;
            dataGrid.AllowUserToAddRows = false;
            dataGrid.AllowUserToDeleteRows = false;
            dataGrid.MultiSelect = false;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGrid.ReadOnly = true;
           
            dataGrid.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(type);

            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(unit);

            DataGridViewTextBoxColumn productionFactory = new DataGridViewTextBoxColumn();
            productionFactory.HeaderText = "生产厂商";
            productionFactory.DataPropertyName = "ProductionFactory";
            productionFactory.Name = "ProductionFactory";
            productionFactory.ReadOnly = true;
            productionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(productionFactory);
            
            DataGridViewTextBoxColumn licenseTitle = new DataGridViewTextBoxColumn();
            licenseTitle.HeaderText = "批准文号";
            licenseTitle.DataPropertyName = "LicenseTitle";
            licenseTitle.Name = "LicenseTitle";
            licenseTitle.ReadOnly = true;
            licenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(licenseTitle);
            
            DataGridViewTextBoxColumn drugForm = new DataGridViewTextBoxColumn();
            drugForm.HeaderText = "剂型";
            drugForm.DataPropertyName = "DrugForm";
            drugForm.Name = "DrugForm";
            drugForm.ReadOnly = true;
            drugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(drugForm);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(standards);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(supplyFactory);
            
            DataGridViewTextBoxColumn barCode = new DataGridViewTextBoxColumn();
            barCode.HeaderText = "条形码";
            barCode.DataPropertyName = "BarCode";
            barCode.Name = "BarCode";
            barCode.ReadOnly = true;
            barCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(barCode);

            // BatchNumber is shown at position 9, after Unit.
            DataGridViewTextBoxColumn batchNumber = new DataGridViewTextBoxColumn();
            batchNumber.HeaderText = "批号";
            batchNumber.DataPropertyName = "BatchNumber";
            batchNumber.Name = "BatchNumber";
            batchNumber.ReadOnly = true;
            batchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(batchNumber);

            // Count is a plain text column here, not the numeric column used on the out-of-stock
            // grids.
            DataGridViewTextBoxColumn count = new DataGridViewTextBoxColumn();
            count.HeaderText = "数量";
            count.DataPropertyName = "Count";
            count.Name = "Count";
            count.ReadOnly = true;
            count.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(count);
            
            DataGridViewTextBoxColumn productionDate = new DataGridViewTextBoxColumn();
            productionDate.HeaderText = "生产日期";
            productionDate.DataPropertyName = "ProductionDate";
            productionDate.Name = "ProductionDate";
            productionDate.ReadOnly = true;
            productionDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(productionDate);

            // EffectiveDate is shown at position 11, between ProductionDate and InStorageDate.
            DataGridViewTextBoxColumn effectiveDate = new DataGridViewTextBoxColumn();
            effectiveDate.HeaderText = "有效日期";
            effectiveDate.DataPropertyName = "EffectiveDate";
            effectiveDate.Name = "EffectiveDate";
            effectiveDate.ReadOnly = true;
            effectiveDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(effectiveDate);

            DataGridViewTextBoxColumn inStorageDate = new DataGridViewTextBoxColumn();
            inStorageDate.HeaderText = "入库日期";
            inStorageDate.DataPropertyName = "InStorageDate";
            inStorageDate.Name = "InStorageDate";
            inStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(inStorageDate);

            //如果是近效期 加载有效天数
            if (dataGrid.Name.Equals("dgvXEffecting"))
            {
                // Only the near-expiry grid gets Days. The test compares the control's Name, which
                // InitializeComponent sets to dgvXEffecting, so renaming that control would drop
                // the column.
                DataGridViewTextBoxColumn days = new DataGridViewTextBoxColumn();
                days.HeaderText = "有效天数";
                days.DataPropertyName = "Days";
                days.Name = "Days";
                days.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGrid.Columns.Add(days);
            }

            // The order method names neither Count nor Days. After it assigns positions 0 to 12 to
            // the other thirteen columns, Count takes 13 and, on the near-expiry grid, Days takes
            // 14.
            GridXEffectColumnOrder(dataGrid);

        }

        /// <summary>
        /// May only name columns present on both expiry grids. dgvXEffected has no Days column, so
        /// a Days lookup here would return null and throw for that grid.
        /// </summary>
        private void GridXEffectColumnOrder(DataGridView dataGrid)
        {
            //重排顺序
            dataGrid.Columns["SupplyFactory"].DisplayIndex = 0;
            dataGrid.Columns["Type"].DisplayIndex = 1;
            dataGrid.Columns["BarCode"].DisplayIndex = 2;
            dataGrid.Columns["Name"].DisplayIndex = 3;
            dataGrid.Columns["ProductionFactory"].DisplayIndex = 4;
            dataGrid.Columns["LicenseTitle"].DisplayIndex = 5;
            dataGrid.Columns["Standards"].DisplayIndex = 6;
            dataGrid.Columns["DrugForm"].DisplayIndex = 7;
            dataGrid.Columns["Unit"].DisplayIndex = 8;
            // The batch and date columns, positions 9 to 12, follow the common drug columns.
            dataGrid.Columns["BatchNumber"].DisplayIndex = 9;
            dataGrid.Columns["ProductionDate"].DisplayIndex = 10;
            dataGrid.Columns["EffectiveDate"].DisplayIndex = 11;
            dataGrid.Columns["InStorageDate"].DisplayIndex = 12;

            ////列行程序
            dataGrid.RowHeadersWidth = 25;
            dataGrid.Columns["SupplyFactory"].Width = 100;
            dataGrid.Columns["Type"].Width = 80;
            dataGrid.Columns["BarCode"].Width = 100;
            dataGrid.Columns["Name"].Width = 80;
            dataGrid.Columns["ProductionFactory"].Width = 100;
            dataGrid.Columns["LicenseTitle"].Width = 80;
            dataGrid.Columns["Standards"].Width = 80;
            dataGrid.Columns["DrugForm"].Width = 40;
            dataGrid.Columns["Unit"].Width = 40;
            dataGrid.Columns["BatchNumber"].Width = 70;
            dataGrid.Columns["ProductionDate"].Width = 70;
            dataGrid.Columns["EffectiveDate"].Width = 70;
            dataGrid.Columns["InStorageDate"].Width = 70;

        }

        //西药滞销药品列表
        private void InitXUnSellMdcGrid()
        {
            // Unsold list: the common drug columns plus Count, BarCode, RetailDate and
            // InStorageDate, twelve in all.
            this.dgvXUnSell.AutoGenerateColumns = false;
            this.dgvXUnSell.AllowUserToAddRows = false;
            this.dgvXUnSell.AllowUserToDeleteRows = false;
            this.dgvXUnSell.MultiSelect = false;
            this.dgvXUnSell.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvXUnSell.ReadOnly = true;

            this.dgvXUnSell.Columns.Clear();

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "分类";
            type.DataPropertyName = "Type";
            type.Name = "Type";
            type.ReadOnly = true;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(type);

            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            name.ReadOnly = true;
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(name); 
            
            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.ReadOnly = true;
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(unit);

            DataGridViewTextBoxColumn productionFactory = new DataGridViewTextBoxColumn();
            productionFactory.HeaderText = "生产厂商";
            productionFactory.DataPropertyName = "ProductionFactory";
            productionFactory.Name = "ProductionFactory";
            productionFactory.ReadOnly = true;
            productionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(productionFactory);
            
            DataGridViewTextBoxColumn licenseTitle = new DataGridViewTextBoxColumn();
            licenseTitle.HeaderText = "批准文号";
            licenseTitle.DataPropertyName = "LicenseTitle";
            licenseTitle.Name = "LicenseTitle";
            licenseTitle.ReadOnly = true;
            licenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(licenseTitle);
            
            DataGridViewTextBoxColumn drugForm = new DataGridViewTextBoxColumn();
            drugForm.HeaderText = "剂型";
            drugForm.DataPropertyName = "DrugForm";
            drugForm.Name = "DrugForm";
            drugForm.ReadOnly = true;
            drugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(drugForm);
            
            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.ReadOnly = true;
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(standards);
            
            DataGridViewTextBoxColumn supplyFactory = new DataGridViewTextBoxColumn();
            supplyFactory.HeaderText = "供应厂商";
            supplyFactory.DataPropertyName = "SupplyFactory";
            supplyFactory.Name = "SupplyFactory";
            supplyFactory.ReadOnly = true;
            supplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(supplyFactory);
            
            // Count, added ninth, is not named by GridXUnSellColumnOrder.
            DataGridViewTextBoxColumn count = new DataGridViewTextBoxColumn();
            count.HeaderText = "库存数量";
            count.DataPropertyName = "Count";
            count.Name = "Count";
            count.ReadOnly = true;
            count.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(count);
            
            DataGridViewTextBoxColumn barCode = new DataGridViewTextBoxColumn();
            barCode.HeaderText = "条形码";
            barCode.DataPropertyName = "BarCode";
            barCode.Name = "BarCode";
            barCode.ReadOnly = true;
            barCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(barCode);

            // RetailDate does not set ReadOnly itself. The grid-level ReadOnly still covers it.
            DataGridViewTextBoxColumn retailDate = new DataGridViewTextBoxColumn();
            retailDate.HeaderText = "最近销售日期";
            retailDate.DataPropertyName = "RetailDate";
            retailDate.Name = "RetailDate";
            retailDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(retailDate);

            DataGridViewTextBoxColumn inStorageDate = new DataGridViewTextBoxColumn();
            inStorageDate.HeaderText = "最近入库日期";
            inStorageDate.DataPropertyName = "InStorageDate";
            inStorageDate.Name = "InStorageDate";
            inStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvXUnSell.Columns.Add(inStorageDate);

            // Runs after the last Add, because the order method looks up RetailDate and
            // InStorageDate by Name.
            GridXUnSellColumnOrder();
        }

        /// <summary>
        /// Places eleven of the twelve columns at 0 to 10. The dates go last, after Unit.
        /// </summary>
        private void GridXUnSellColumnOrder()
        {
            //重排顺序
            this.dgvXUnSell.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvXUnSell.Columns["Type"].DisplayIndex = 1;
            this.dgvXUnSell.Columns["BarCode"].DisplayIndex = 2;
            this.dgvXUnSell.Columns["Name"].DisplayIndex = 3;
            this.dgvXUnSell.Columns["ProductionFactory"].DisplayIndex = 4;
            this.dgvXUnSell.Columns["LicenseTitle"].DisplayIndex = 5;
            this.dgvXUnSell.Columns["Standards"].DisplayIndex = 6;
            this.dgvXUnSell.Columns["DrugForm"].DisplayIndex = 7;
            this.dgvXUnSell.Columns["Unit"].DisplayIndex = 8;
            // Count is not listed, so once positions 0 to 10 are taken it ends up last at 11, with
            // the default width.
            this.dgvXUnSell.Columns["RetailDate"].DisplayIndex = 9;
            this.dgvXUnSell.Columns["InStorageDate"].DisplayIndex = 10;

            ////列行程序
            this.dgvXUnSell.RowHeadersWidth = 25;
            this.dgvXUnSell.Columns["SupplyFactory"].Width = 100;
            this.dgvXUnSell.Columns["Type"].Width = 80;
            this.dgvXUnSell.Columns["BarCode"].Width = 100;
            this.dgvXUnSell.Columns["Name"].Width = 80;
            this.dgvXUnSell.Columns["ProductionFactory"].Width = 100;
            this.dgvXUnSell.Columns["LicenseTitle"].Width = 80;
            this.dgvXUnSell.Columns["Standards"].Width = 80;
            this.dgvXUnSell.Columns["DrugForm"].Width = 40;
            this.dgvXUnSell.Columns["Unit"].Width = 40;
            this.dgvXUnSell.Columns["RetailDate"].Width = 100;
            this.dgvXUnSell.Columns["InStorageDate"].Width = 100;
        }
        /***********************************************************************************/
        
        /// <summary>
        /// 西药切换页面事件 加载相应数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbcMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono raises this while the constructor's TabPages.Clear() leaves no page selected.
            if (this.tbcMdc.SelectedTab == null) return;
            // An exception from any facade call is shown in an error box and swallowed. Both
            // assignments come after the call, so the grid keeps its previous DataSource and the
            // label its previous text.
            try
            {
                // Dispatches on the page's Name, not its index, so pages removed by the
                // constructor do not shift the mapping. A page with no case here leaves both the
                // grid and the label unchanged.
                switch (this.tbcMdc.SelectedTab.Name)
                {
                    case "tbpXLittleMdc":
                        // DataSource is replaced on every selection, so returning to a page
                        // queries again instead of reusing earlier results.
                        this.dgvXLittleMdc.DataSource = this.storageManageFCD.GetXLittleMdc();
                        // RowCount counts only data rows because AllowUserToAddRows is false. For
                        // example, selecting the out-of-stock page with 12 records shows "缺货： 12
                        // 条记录".
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXLittleMdc.RowCount);
                        break;
                    case "tbpXNotInStorage":
                        this.dgvXNotInStorage.DataSource = this.storageManageFCD.GetXNotInStorage();
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXNotInStorage.RowCount);
                        break;
                    case "tbpXNoPrice":
                        this.dgvXNoPrice.DataSource = this.storageManageFCD.GetXNoPrice();
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXNoPrice.RowCount);
                        break;
                    case "tbpXNoMinStorage":
                        this.dgvXNoMinStorage.DataSource = this.storageManageFCD.GetXNoMinStorage();
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXNoMinStorage.RowCount);
                        break;
                    case "tbpXEffecting":
                        // The window runs from today's date to today plus
                        // SysDispositionFCD.EffectiveDay days. With EffectiveDay 30, the end is 30
                        // days ahead.
                        DateTime fromDate = DateTime.Now;
                        fromDate = fromDate.Date;
                        // The days are added to the date with its time stripped, and both ends
                        // reach the facade as yyyy-MM-dd text, so the time of day never affects
                        // the range.
                        fromDate = fromDate.AddDays(SysDispositionFCD.EffectiveDay);
                        string toDate = fromDate.ToString("yyyy-MM-dd");
                        // The start is today's date formatted the same way, so both arguments
                        // share one text format.
                        this.dgvXEffecting.DataSource = this.storageManageFCD.GetXEffecting(DateTime.Now.ToString("yyyy-MM-dd"),toDate);
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXEffecting.RowCount);
                        break;
                    case "tbpXEffected":
                        // Expired items are queried with today's date alone, as yyyy-MM-dd text.
                        this.dgvXEffected.DataSource = this.storageManageFCD.GetXEffected(DateTime.Now.ToString("yyyy-MM-dd"));
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXEffected.RowCount);
                        break;
                    case "tbpXStop":
                        this.dgvXStop.DataSource = this.storageManageFCD.GetXStop();
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXStop.RowCount);
                        break;
                    case "tbpXUnSell":
                        // The cutoff is today minus SysDispositionFCD.UnSelledDay days. With
                        // UnSelledDay 90, it is the day 90 days before today.
                        DateTime beginDate = DateTime.Now;
                        beginDate = beginDate.Date;
                        // The value is negated so that AddDays moves backwards in time.
                        beginDate = beginDate.AddDays(-SysDispositionFCD.UnSelledDay);
                        string endDate = beginDate.ToString("yyyy-MM-dd");
                        // Only that one cutoff date, held in endDate, is passed to
                        // GetXUnSelledDetail.
                        this.dgvXUnSell.DataSource = this.storageManageFCD.GetXUnSelledDetail(endDate);
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXUnSell.RowCount);
                        break;
                    case "tbpXCompany":
                        // The supplier-licence query takes no date argument.
                        this.dgvXCompany.DataSource = this.storageManageFCD.GetXCompanyEffect();
                        this.lblMsg.Text = string.Format(MSG_INFO, this.tbcMdc.SelectedTab.Text, this.dgvXCompany.RowCount);
                        break;
                }
            }
            catch (Exception exp)
            {
                // The message box blocks until it is dismissed. The handler then returns, and the
                // page stays selected with its old data.
                MessageBox.Show(exp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern as the Western handler, but it writes its count into lblMsgChs. None of the
        /// six queries takes a date argument.
        /// </summary>
        private void tbcMdcChs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono raises this while the constructor's TabPages.Clear() leaves no page selected.
            if (this.tbcMdcChs.SelectedTab == null) return;
            try
            {

                // Switches on the page Name, so the order of pages in tbcMdcChs does not matter.
                switch (this.tbcMdcChs.SelectedTab.Name)
                {
                    case "tbpZLittleMdc":
                        // The out-of-stock query fills the grid whose nine columns were built by
                        // InitZLittleMdcGrid.
                        this.dgvZLittleMdc.DataSource = this.storageManageFCD.GetZLittleMdc();
                        this.lblMsgChs.Text = string.Format(MSG_INFO, this.tbcMdcChs.SelectedTab.Text, this.dgvZLittleMdc.RowCount);
                        break;
                    case "tbpZNotInStorage":
                        this.dgvZNotInStorage.DataSource = this.storageManageFCD.GetZNotInStorage();
                        this.lblMsgChs.Text = string.Format(MSG_INFO, this.tbcMdcChs.SelectedTab.Text, this.dgvZNotInStorage.RowCount);
                        break;
                    case "tbpZNoPrice":
                        this.dgvZNoPrice.DataSource = this.storageManageFCD.GetZNoPrice();
                        this.lblMsgChs.Text = string.Format(MSG_INFO, this.tbcMdcChs.SelectedTab.Text, this.dgvZNoPrice.RowCount);
                        break;
                    case "tbpZNoMinStorage":
                        this.dgvZNoMinStorage.DataSource = this.storageManageFCD.GetZNoMinStorage();
                        this.lblMsgChs.Text = string.Format(MSG_INFO, this.tbcMdcChs.SelectedTab.Text, this.dgvZNoMinStorage.RowCount);
                        break;
                    case "tbpZStop":
                        this.dgvZStop.DataSource = this.storageManageFCD.GetZStop();
                        this.lblMsgChs.Text = string.Format(MSG_INFO, this.tbcMdcChs.SelectedTab.Text, this.dgvZStop.RowCount);
                        break;
                    case "tbpZCompany":
                        this.dgvZCompany.DataSource = this.storageManageFCD.GetZCompanyEffect();
                        // The row count here is the number of bound supplier records, since the
                        // grid shows no new-row placeholder.
                        this.lblMsgChs.Text = string.Format(MSG_INFO, this.tbcMdcChs.SelectedTab.Text, this.dgvZCompany.RowCount);
                        break;
                }
            }
            catch (Exception exp)
            {
                // The error is shown the same way as on the Western side, so the page keeps its
                // last successful data.
                MessageBox.Show(exp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //是否登陆显示消息
        private void ckbLoginMsg_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the check state straight into Settings.Default.IsLoginMsg each time it
            // changes. The handler sets only the in-memory property and does not call Save.
            Settings.Default.IsLoginMsg = this.ckbLoginMsg.Checked;
        }

        /// <summary>
        /// Wired to Load by InitializeComponent, but it does nothing. All setup and the first data
        /// load happen in the constructor, before the form is shown.
        /// </summary>
        private void MsgInfoFrm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Right-click only: enables the export item when the grid holds at least one data row,
        /// then opens the shared context menu at the pointer. Because the menu is shared by all
        /// grids, its Enabled state follows whichever grid was right-clicked last.
        /// </summary>
        private void dgvXLittleMdc_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A grid whose last load failed keeps its old rows, so this check reflects those
                // rows.
                if (this.dgvXLittleMdc.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                // Control.MousePosition is in screen coordinates. PointToClient converts it to the
                // form's client area, because the menu is shown relative to the form, not the
                // grid.
                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern, using dgvXNotInStorage's row count to enable export.
        /// </summary>
        private void dgvXNotInStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvXNotInStorage.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the unpriced grid. Refresh on the menu stays enabled even
        /// when the grid is empty.
        /// </summary>
        private void dgvXNoPrice_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvXNoPrice.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern. Export is disabled when the no-minimum-stock grid has no rows.
        /// </summary>
        private void dgvXNoMinStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvXNoMinStorage.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the near-expiry grid, whose extra Days column is exported
        /// along with the others.
        /// </summary>
        private void dgvXEffecting_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvXEffecting.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the expired grid.
        /// </summary>
        private void dgvXEffected_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvXEffected.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the Chinese-medicine out-of-stock grid.
        /// </summary>
        private void dgvZLittleMdc_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvZLittleMdc.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the Chinese-medicine not-received grid.
        /// </summary>
        private void dgvZNotInStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvZNotInStorage.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the Chinese-medicine unpriced grid.
        /// </summary>
        private void dgvZNoPrice_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvZNoPrice.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the Chinese-medicine no-minimum-stock grid.
        /// </summary>
        private void dgvZNoMinStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvZNoMinStorage.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        //刷新数据集
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            // The handlers called here catch their own exceptions, so this catch sees only
            // failures outside them, such as a missing selected page.
            try
            {
                // Tells which side was built: the constructor leaves only one outer page, and it
                // is always the selected one.
                if (this.tbcInfo.SelectedTab.Name == "tbpMdc")
                {
                    this.tbcMdc_SelectedIndexChanged(null, null);
                }
                else
                {
                    this.tbcMdcChs_SelectedIndexChanged(null, null);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //导出excel
        private void mnuToExcel_Click(object sender, EventArgs e)
        {
            // The grid is taken from the selected inner page rather than from the sender, so both
            // the context menu and btnToExcel can use this method. There is no exception handling
            // here; when the call comes from btnToExcel, its catch reports any failure.
            string selectedId;
            // tbpMdc exists only when the key started with "X", so this chooses between the two
            // sets of tab names.
            if (this.tbcInfo.SelectedTab.Name == "tbpMdc")
            {
                selectedId = this.tbcMdc.SelectedTab.Name;
                switch (selectedId)
                {
                    case "tbpXLittleMdc":
                        // The export title is a prefix plus the page text; the out-of-stock page
                        // gives "药品缺货". Completion comes back through ExcelCompelete, Completing
                        // and then Completed.
                        this.dgvXLittleMdc.ToExcel("药品" + this.tbcMdc.SelectedTab.Text, this);
                        break;
                    case "tbpXNotInStorage":
                        this.dgvXNotInStorage.ToExcel("药品" + this.tbcMdc.SelectedTab.Text, this);
                        break;
                    case "tbpXNoPrice":
                        this.dgvXNoPrice.ToExcel("药品" + this.tbcMdc.SelectedTab.Text, this);
                        break;
                    case "tbpXNoMinStorage":
                        this.dgvXNoMinStorage.ToExcel("药品" + this.tbcMdc.SelectedTab.Text, this);
                        break;
                    case "tbpXEffecting":
                        this.dgvXEffecting.ToExcel("药品" + this.tbcMdc.SelectedTab.Text, this);
                        break;
                    case "tbpXEffected":
                        this.dgvXEffected.ToExcel("药品" + this.tbcMdc.SelectedTab.Text, this);
                        break;
                    case "tbpXStop":
                        // The discontinued, unsold and supplier pages pass the page text alone,
                        // without the prefix.
                        this.dgvXStop.ToExcel(this.tbcMdc.SelectedTab.Text, this);
                        break;
                    case "tbpXUnSell":
                        this.dgvXUnSell.ToExcel(this.tbcMdc.SelectedTab.Text, this);
                        break;
                    case "tbpXCompany":
                        this.dgvXCompany.ToExcel(this.tbcMdc.SelectedTab.Text, this);
                        break;
                }
            }
            else
            {
                // Taken only when the Chinese-medicine outer page was built, so tbcMdcChs holds
                // the selected list.
                selectedId = this.tbcMdcChs.SelectedTab.Name;
                switch (selectedId)
                {
                    case "tbpZLittleMdc":
                        // The Chinese-medicine prefix: the unpriced page gives "中药未定价".
                        this.dgvZLittleMdc.ToExcel( "中药" + this.tbcMdcChs.SelectedTab.Text, this);
                        break;
                    case "tbpZNotInStorage":
                        this.dgvZNotInStorage.ToExcel("中药" + this.tbcMdcChs.SelectedTab.Text, this);
                        break;
                    case "tbpZNoPrice":
                        this.dgvZNoPrice.ToExcel("中药" + this.tbcMdcChs.SelectedTab.Text, this);
                        break;
                    case "tbpZNoMinStorage":
                        this.dgvZNoMinStorage.ToExcel("中药" + this.tbcMdcChs.SelectedTab.Text, this);
                        break;
                    case "tbpZStop":
                        // The discontinued and supplier pages pass the page text without a prefix,
                        // as on the Western side.
                        this.dgvZStop.ToExcel(this.tbcMdcChs.SelectedTab.Text,  this);
                        break;
                    case "tbpZCompany":
                        this.dgvZCompany.ToExcel(this.tbcMdcChs.SelectedTab.Text, this);
                        break;
                }
            }

        }

        /// <summary>
        /// Calls the menu handler directly with null arguments, which it never reads, and shows any
        /// failure in an error box. Unlike the context menu, the button does not check the row
        /// count.
        /// </summary>
        private void btnToExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The same export path as the context menu. This is the only export route for
                // dgvXCompany and dgvZCompany, which have no MouseDown handler wired.
                this.mnuToExcel_Click(null, null);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same right-click pattern for the Western discontinued grid.
        /// </summary>
        private void dgvXStop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvXStop.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the Chinese-medicine discontinued grid.
        /// </summary>
        private void dgvZStop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvZStop.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Same right-click pattern for the unsold grid, whose Count column is exported in the last
        /// display position.
        /// </summary>
        private void dgvXUnSell_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.dgvXUnSell.RowCount > 0)
                {
                    mnuToExcel.Enabled = true;
                }
                else
                {
                    mnuToExcel.Enabled = false;
                }

                this.cmsMsgInfo.Show(this, this.PointToClient(Control.MousePosition));
            }
        }
    }
}
