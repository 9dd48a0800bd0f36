/*
 * Lists medicine stock maintenance on two tabs, Western and Chinese medicine, each with a category
 * tree and a read-only grid, and opens a per-item maintenance dialog for the selected row. The
 * constructor builds grids and trees only for pages the system configuration allows, then reads
 * three permission sets from the user's role and drops pages the role may not view. Rows load
 * through the two tree AfterSelect handlers, which the radio buttons, tab switch and search code
 * reuse by calling them with null arguments. The radio choice picks the unchecked or checked
 * query, and the two date pickers bound every query. Search, Excel export and reports act on the
 * selected tab, and progress from exports, database calls and reports is passed out through the
 * Completed event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Report;
using CalmeVik.GBMMS.Ctrl;

namespace CalmeVik.GBMMS.Windows.Maintenance
{
    public partial class MaintenanceFrm : Form
    {
        #region 开启线程注册窗体改变事件
        /// <summary>
        /// Listeners receive an int named present from exports, database calls and reports. The
        /// form raises it only through Completing, so all three sources look the same to a
        /// listener.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// No outside code can subscribe before the constructor returns, so any value forwarded
        /// while the form is being built reaches no listener and Completing drops it.
        /// </summary>
        public event CompleteHandler Completed;
        #endregion

        #region 构造窗体
        /// <summary>
        /// Builds the form in a fixed order and loads no rows. The grids stay empty until the Shown
        /// handler selects the first child node in each tree.
        /// </summary>
        public MaintenanceFrm()
        {
            // Must run first, because Init and the permission code use the designer's control
            // fields, and those fields are null until this call assigns them.
            InitializeComponent();
            // Init catches and shows its own exceptions, so a failure there does not stop the
            // permission step from running on a partly built form.
            Init();
            // GetRolePermission has no catch of its own, so a failed permission query or a bad
            // code row propagates out of the constructor and the form is never created.
            GetRolePermission();
            // Runs the tab-switch handler once so that selectCheckStoragePermission and the button
            // states match the first visible tab before the form is shown. It must come after Init
            // and GetRolePermission, because both of them can remove tab pages.
            tbcMedicine_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Fills checkStoragePermission for the Western tab and checkChsStoragePermission for the
        /// Chinese tab. For roles other than 0 it sets flags on the instances the field
        /// initializers created rather than creating new ones, so any flag that no row sets keeps
        /// that instance's initial value.
        /// </summary>
        private void GetRolePermission()
        {
            // Role 0 gets every permission on both tabs without a lookup. Every other role is
            // built from its permission rows.
            if (UserLogin.RoleID == 0)
            {
                checkStoragePermission = new MaintenancePermission(true);
                checkChsStoragePermission = new MaintenancePermission(true);
                // The constructor's tab-switch call afterwards points this field at the set of the
                // selected tab, so the value assigned here only matters if that call fails before
                // its assignment.
                selectCheckStoragePermission = new MaintenancePermission(true);
            }
            else
            {
                // Western-medicine permissions are the rows under the "X17" code group.
                // Chinese-medicine permissions, read below, are under "Z17".
                DataTable unCheckStorageFeatures = this.userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X17");
                // Each row of the X17 result grants one feature. An empty result leaves all four
                // Western flags at their initial values, and CheckRolePermission then removes the
                // Western tab unless View was already true.
                foreach (DataRow drow in unCheckStorageFeatures.Rows)
                {
                    // Any row in the group grants View, even one that matches no known code. The
                    // separate View check below adds nothing beyond this.
                    checkStoragePermission.View = true;
                    // The result must have a Code column. A missing column, like a code that is
                    // too short, throws out of this method and out of the constructor.
                    string permissionCode = drow["Code"].ToString();
                    // Takes the four characters after the first one. For example, "X1701" becomes
                    // "1701", which is then compared with the PermissionConst values. A code
                    // shorter than five characters throws here.
                    permissionCode = permissionCode.Substring(1, 4);
                    if (PermissionConst.Maintenance_View.ToString().Equals(permissionCode))
                    {
                        checkStoragePermission.View = true;
                    }
                    // Report drives btnReport. Edit, tested below, maps to the Maintenance flag,
                    // which gates the dialog from the double click, the Home key, the button and
                    // the menu item.
                    if (PermissionConst.Maintenance_Report.ToString().Equals(permissionCode))
                    {
                        checkStoragePermission.Report = true;
                    }
                    if (PermissionConst.Maintenance_Edit.ToString().Equals(permissionCode))
                    {
                        checkStoragePermission.Maintenance = true;
                    }
                    // The Excel flag enables both btnExcel and the context menu's export item once
                    // CheckRolePermission runs.
                    if (PermissionConst.Maintenance_ToExcel.ToString().Equals(permissionCode))
                    {
                        checkStoragePermission.Excel = true;
                    }
                }
                // The Chinese group uses the same PermissionConst codes as the Western group. Only
                // the X17 or Z17 group passed to the query tells the two tabs apart.
                DataTable unCheckChsStorageFeatures = this.userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z17");
                // Mirrors the X17 loop, including cutting each code down to the four characters
                // after its first one. A Z17 code therefore needs the same layout, at least five
                // characters long.
                foreach (DataRow drow in unCheckChsStorageFeatures.Rows)
                {
                    checkChsStoragePermission.View = true;
                    string permissionCode = drow["Code"].ToString();
                    permissionCode = permissionCode.Substring(1, 4);
                    if (PermissionConst.Maintenance_View.ToString().Equals(permissionCode))
                    {
                        checkChsStoragePermission.View = true;
                    }
                    // The tests run in a different order from the Western loop. This makes no
                    // difference, because each test sets only its own flag and no test clears one.
                    if (PermissionConst.Maintenance_Edit.ToString().Equals(permissionCode))
                    {
                        checkChsStoragePermission.Maintenance = true;
                    }
                    if (PermissionConst.Maintenance_Report.ToString().Equals(permissionCode))
                    {
                        checkChsStoragePermission.Report = true;
                    }
                    if (PermissionConst.Maintenance_ToExcel.ToString().Equals(permissionCode))
                    {
                        checkChsStoragePermission.Excel = true;
                    }
                }
            }
            // Applies the tab removals and button states only after both permission sets are
            // filled.
            CheckRolePermission();
        }
        /// <summary>
        /// 检查角色权限
        /// </summary>
        private void CheckRolePermission()
        {
            //基础数据是否可查看
            if (!checkStoragePermission.View)
            {
                // Removing a page here runs after Init may already have removed it for system
                // configuration. Removing a page that is not present has no effect.
                this.tbcMedicine.TabPages.Remove(this.tabMdcPage);
            }
            // Applies the same rule to the Chinese tab. If both pages end up removed, SelectedTab
            // is null, and handlers that read SelectedTab.Name throw into their catch blocks,
            // which show the message.
            if (!checkChsStoragePermission.View)
            {
                this.tbcMedicine.TabPages.Remove(this.tabChsMdcPage);
            }
            // The buttons follow selectCheckStoragePermission, which points at the permission set
            // of the active tab. That is why this method is called again on every tab switch.
            btnCheckStorage.Enabled = mnuCheckStorage.Enabled = selectCheckStoragePermission.Maintenance;
            // Runs from GetRolePermission and from every tab switch. After each call, the three
            // buttons and two menu items match whichever set selectCheckStoragePermission
            // references at that moment.
            btnExcel.Enabled = mnuToExcel.Enabled = selectCheckStoragePermission.Excel;
            // btnReport has no context-menu item, so only the button is toggled here.
            btnReport.Enabled = selectCheckStoragePermission.Report;
        }
        #endregion
        #region 窗体加载
        /// <summary>
        /// Sets up only what the system configuration allows and wires the progress events. It runs
        /// before permissions are read, so every page it keeps gets its grid columns and tree, even
        /// a page that CheckRolePermission removes moments later.
        /// </summary>
        private void Init()
        {
            // Any exception is shown in a message box and construction continues. Steps after the
            // failing one in this block, such as the event wiring at the end, are then left
            // undone.
            try
            {
                // Tabs for medicine kinds the system is not configured for are dropped before any
                // grid or tree is built for them.
                if (!SysDispositionFCD.Medicine)//1.药品
                {
                    this.tbcMedicine.TabPages.Remove(this.tabMdcPage);
                }
                if (!SysDispositionFCD.MedicineChinese)//2.中药
                {
                    this.tbcMedicine.TabPages.Remove(this.tabChsMdcPage);
                }
                // The default range runs from one month before today to today. Both ends are at
                // midnight; for example, a form opened on day 15 shows the 15th of the previous
                // month to the 15th.
                this.dtpStart.Value = DateTime.Now.Date.AddMonths(-1);
                // The tree and search loaders read both pickers through .Date, so the time of day
                // never enters a query. Both values are set before any handler can run a query.
                this.dtpEnd.Value = DateTime.Now.Date;
                // Only pages that survived removal get their grid columns and category tree. Code
                // that touches a removed page's grid or tree finds it empty.
                foreach (TabPage tbpPage in this.tbcMedicine.TabPages)
                {
                    // Matching uses the page Name strings from the designer. Renaming a page there
                    // would silently skip its grid and tree setup here, and it would also break
                    // the same string tests in the event handlers.
                    switch (tbpPage.Name)
                    {
                        case "tabMdcPage":
                            this.InitMdcGrid();
                            // GetMdcNodes returns a single TreeNode, which becomes the tree's only
                            // root. The Shown handler later selects that root's first child to
                            // trigger the first load.
                            this.tvwMedicine.Nodes.Add(CommonFCD.GetMdcNodes());
                            break;
                        case "tabChsMdcPage":
                            this.InitMdcChsGrid();
                            // The Chinese tree gets its own nodes from GetMdcChsNodes. Both trees
                            // and the tab headers draw their icons from imlTreeNode.
                            this.tvwChsMedicine.Nodes.Add(CommonFCD.GetMdcChsNodes());
                            break;
                    }
                }
                // All export, database and report progress is funnelled into this form's Completed
                // event.
                this.dgveMdcCheckStorage.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);//控件导出事件
                // Both grids feed the same Completing method, so a listener cannot tell which
                // tab's export reported a value.
                this.dgveMdcChsCheckStorage.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);//控件导出事件
                // This is attached before GetRolePermission runs, so the permission lookups also
                // report through Completing, though no outside listener can be attached that
                // early.
                userFCD.DBCompleted += new UserFCD.DBCompletedEventHandler(Completing);
                ReportTemplate.Completed += new ReportTemplate.CompleteHandler(Completing);
                // The anonymous handler detaches this form from ReportTemplate.Completed when the
                // form is disposed. Removing through a new delegate instance works because two
                // delegates are equal when they share the same target and method.
                this.Disposed += delegate { ReportTemplate.Completed -= new ReportTemplate.CompleteHandler(Completing); };
            }
            catch (Exception exc)
            {
                // The message box shows the exception text as it stands, under the same fixed
                // title that every handler in this form uses for errors.
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Forwards a progress percentage to whoever listens on Completed. Without a listener,
        /// nothing happens.
        /// </summary>
        private void Completing(int present)
        {
            // The null check covers the case where nobody has subscribed. Listeners run
            // synchronously, on whichever thread raised the source event.
            if (this.Completed != null)
                this.Completed(present);
        }
        #endregion
        #region 设置Grid列的先后顺序
        /// <summary>
        /// 设置药品Grid列的先后顺序
        /// </summary>
        private void GridColumnOrder()
        {
            //操作列宽度设置
            this.dgveMdcCheckStorage.Columns["Type"].DisplayIndex = 0;
            // The columns are looked up by the Name given in InitMdcGrid. Renaming a column there
            // breaks this lookup.
            this.dgveMdcCheckStorage.Columns["BarCode"].DisplayIndex = 1;
            // Assigning from position 0 upward fixes each position once, so later assignments do
            // not push back columns already placed. The four columns never named here,
            // InStorageDate, MaintenanceInfo, Memo and MaintenanceID, take display positions 19 to
            // 22.
            this.dgveMdcCheckStorage.Columns["Name"].DisplayIndex = 2;
            this.dgveMdcCheckStorage.Columns["Unit"].DisplayIndex = 3;
            this.dgveMdcCheckStorage.Columns["Standards"].DisplayIndex = 4;
            this.dgveMdcCheckStorage.Columns["LicenseTitle"].DisplayIndex = 5;
            this.dgveMdcCheckStorage.Columns["ProductionFactory"].DisplayIndex = 6;
            this.dgveMdcCheckStorage.Columns["InPrice"].DisplayIndex = 7;
            this.dgveMdcCheckStorage.Columns["OutPrice"].DisplayIndex = 8;
            this.dgveMdcCheckStorage.Columns["BatchNumber"].DisplayIndex = 9;
            this.dgveMdcCheckStorage.Columns["ProductionDate"].DisplayIndex = 10;
            this.dgveMdcCheckStorage.Columns["EffectiveDate"].DisplayIndex = 11;
            this.dgveMdcCheckStorage.Columns["Count"].DisplayIndex = 12;
            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].DisplayIndex = 13;
            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].DisplayIndex = 14;
            this.dgveMdcCheckStorage.Columns["MaintenancePerson"].DisplayIndex = 15;
            this.dgveMdcCheckStorage.Columns["TypeCode"].DisplayIndex = 16;
            this.dgveMdcCheckStorage.Columns["UnitCode"].DisplayIndex = 17;
            this.dgveMdcCheckStorage.Columns["ProductionFactoryCode"].DisplayIndex = 18;
            // The hidden columns stay in the grid so their values, such as MaintenanceID, can be
            // read from the selected row.
            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Width = 70;
            this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Width = 60;
            this.dgveMdcCheckStorage.Columns["Type"].Width = 70;
            this.dgveMdcCheckStorage.Columns["Name"].Width = 100;
            this.dgveMdcCheckStorage.Columns["Unit"].Width = 40;
            this.dgveMdcCheckStorage.Columns["Count"].Width = 60;
            this.dgveMdcCheckStorage.Columns["InPrice"].Width = 60;
            this.dgveMdcCheckStorage.Columns["OutPrice"].Width = 60;
            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Width = 60;
            this.dgveMdcCheckStorage.Columns["ProductionFactory"].Width = 100;
            this.dgveMdcCheckStorage.Columns["LicenseTitle"].Width = 60;
            this.dgveMdcCheckStorage.Columns["Standards"].Width = 60;
            // MaintenanceCount was already set to 60 above. This later assignment wins, so the
            // column is 40 wide when the checked view shows it.
            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Width = 40;
            // Row headers are cut to 25 pixels to leave room for data. The Chinese grid uses the
            // same width.
            this.dgveMdcCheckStorage.RowHeadersWidth = 25;
            // MaintenancePerson, MaintenanceInfo and Memo are not hidden here. The unchecked-view
            // callers hide them, along with the two hidden below, after each rebind.
            this.dgveMdcCheckStorage.Columns["TypeCode"].Visible = false;
            this.dgveMdcCheckStorage.Columns["UnitCode"].Visible = false;
            this.dgveMdcCheckStorage.Columns["ProductionFactoryCode"].Visible = false;
            this.dgveMdcCheckStorage.Columns["BatchNumber"].Visible = false;
            this.dgveMdcCheckStorage.Columns["ProductionDate"].Visible = false;
            this.dgveMdcCheckStorage.Columns["EffectiveDate"].Visible = false;
            this.dgveMdcCheckStorage.Columns["InPrice"].Visible = false;
            this.dgveMdcCheckStorage.Columns["OutPrice"].Visible = false;
            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
            this.dgveMdcCheckStorage.Columns["InStorageDate"].Visible = false;
            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
            this.dgveMdcCheckStorage.Columns["MaintenanceID"].Visible = false;
        }
        /// <summary>
        /// 初始化Grid
        /// </summary>
        private void InitMdcGrid()
        {
            // The columns are built by hand with AutoGenerateColumns off, so a bound table only
            // fills the columns declared here. Extra table columns are ignored.
            dgveMdcCheckStorage.Columns.Clear();
            dgveMdcCheckStorage.AutoGenerateColumns = false;
            dgveMdcCheckStorage.ColumnHeadersHeight = 30;
            // Each column uses the same string for Name and DataPropertyName. Name is what the
            // order method and the handlers index by, and DataPropertyName is the table column the
            // cell binds to.
            DataGridViewTextBoxColumn dgveColType = new DataGridViewTextBoxColumn();
            dgveColType.HeaderText = "分类";
            dgveColType.DataPropertyName = "Type";
            dgveColType.Name = "Type";
            // Sorting is off on every column, so rows stay in the order the query returned them.
            // The double-click handler's use of the selected row therefore refers to exactly what
            // the user sees.
            dgveColType.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColType);
            DataGridViewTextBoxColumn dgveColName = new DataGridViewTextBoxColumn();
            dgveColName.HeaderText = "名称";
            dgveColName.DataPropertyName = "Name";
            dgveColName.Name = "Name";
            dgveColName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColName);
            DataGridViewTextBoxColumn dgveColUnit = new DataGridViewTextBoxColumn();
            dgveColUnit.HeaderText = "单位";
            dgveColUnit.DataPropertyName = "Unit";
            dgveColUnit.Name = "Unit";
            dgveColUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColUnit);
            // NumEditDataGridViewColumn and CalendarColumn come from the referenced control
            // libraries. DecimalLength is the only setting this code gives the numeric ones.
            NumEditDataGridViewColumn dgveColCount = new NumEditDataGridViewColumn();
            dgveColCount.HeaderText = "库存数量";
            dgveColCount.DataPropertyName = "Count";
            dgveColCount.Name = "Count";
            // Western-medicine quantities show no decimals. Prices show two.
            dgveColCount.DecimalLength = 0;
            dgveColCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColCount);
            NumEditDataGridViewColumn dgveColMdcCount = new NumEditDataGridViewColumn();
            dgveColMdcCount.HeaderText = "养护数量";
            dgveColMdcCount.DataPropertyName = "MaintenanceCount";
            dgveColMdcCount.Name = "MaintenanceCount";
            dgveColMdcCount.DecimalLength = 0;
            dgveColMdcCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColMdcCount);
            NumEditDataGridViewColumn dgveColInPrice = new NumEditDataGridViewColumn();
            dgveColInPrice.HeaderText = "进货单价";
            dgveColInPrice.DataPropertyName = "InPrice";
            dgveColInPrice.Name = "InPrice";
            dgveColInPrice.DecimalLength = 2;
            dgveColInPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColInPrice);
            NumEditDataGridViewColumn dgveColOutPrice = new NumEditDataGridViewColumn();
            dgveColOutPrice.HeaderText = "出售单价";
            dgveColOutPrice.DataPropertyName = "OutPrice";
            dgveColOutPrice.Name = "OutPrice";
            dgveColOutPrice.DecimalLength = 2;
            dgveColOutPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColOutPrice);
            DataGridViewTextBoxColumn dgveColProduction = new DataGridViewTextBoxColumn();
            dgveColProduction.HeaderText = "生产厂商";
            dgveColProduction.DataPropertyName = "ProductionFactory";
            dgveColProduction.Name = "ProductionFactory";
            dgveColProduction.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColProduction);
            DataGridViewTextBoxColumn dgveColLicence = new DataGridViewTextBoxColumn();
            dgveColLicence.HeaderText = "批准文号";
            dgveColLicence.DataPropertyName = "LicenseTitle";
            dgveColLicence.Name = "LicenseTitle";
            dgveColLicence.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColLicence);
            DataGridViewTextBoxColumn dgveColSpecification = new DataGridViewTextBoxColumn();
            dgveColSpecification.HeaderText = "规格";
            dgveColSpecification.DataPropertyName = "Standards";
            dgveColSpecification.Name = "Standards";
            dgveColSpecification.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColSpecification);
            DataGridViewTextBoxColumn dgveColBatNumber = new DataGridViewTextBoxColumn();
            dgveColBatNumber.HeaderText = "产品批号";
            dgveColBatNumber.DataPropertyName = "BatchNumber";
            dgveColBatNumber.Name = "BatchNumber";
            dgveColBatNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColBatNumber);
            // The date columns use CalendarColumn, but the grid is read-only in the designer, so
            // nothing in this form edits their cells.
            CalendarColumn dgveColProductionDate = new CalendarColumn();
            dgveColProductionDate.HeaderText = "生产日期";
            dgveColProductionDate.DataPropertyName = "ProductionDate";
            dgveColProductionDate.Name = "ProductionDate";
            dgveColProductionDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColProductionDate);
            CalendarColumn dgveColEffective = new CalendarColumn();
            dgveColEffective.HeaderText = "有效日期";
            dgveColEffective.DataPropertyName = "EffectiveDate";
            dgveColEffective.Name = "EffectiveDate";
            dgveColEffective.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColEffective);
            // BarCode is added late in the collection, but the order method moves it to display
            // position 1. The maintenance handler reads this cell to decide which item the dialog
            // opens.
            DataGridViewTextBoxColumn dgveColBarCode = new DataGridViewTextBoxColumn();
            dgveColBarCode.HeaderText = "条形码";
            dgveColBarCode.DataPropertyName = "BarCode";
            dgveColBarCode.Name = "BarCode";
            dgveColBarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColBarCode);
            DataGridViewTextBoxColumn dgveColTypeCode = new DataGridViewTextBoxColumn();
            dgveColTypeCode.HeaderText = "分类代码";
            dgveColTypeCode.DataPropertyName = "TypeCode";
            dgveColTypeCode.Name = "TypeCode";
            dgveColTypeCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColTypeCode);
            DataGridViewTextBoxColumn dgveColUnitCode = new DataGridViewTextBoxColumn();
            dgveColUnitCode.HeaderText = "单位代码";
            dgveColUnitCode.DataPropertyName = "UnitCode";
            dgveColUnitCode.Name = "UnitCode";
            dgveColUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColUnitCode);
            DataGridViewTextBoxColumn dgveColProCode = new DataGridViewTextBoxColumn();
            dgveColProCode.HeaderText = "生产厂商代码";
            dgveColProCode.DataPropertyName = "ProductionFactoryCode";
            dgveColProCode.Name = "ProductionFactoryCode";
            dgveColProCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColProCode);
            CalendarColumn dgveColInStorage = new CalendarColumn();
            dgveColInStorage.HeaderText = "入库日期";
            dgveColInStorage.DataPropertyName = "InStorageDate";
            dgveColInStorage.Name = "InStorageDate";
            dgveColInStorage.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColInStorage);
            CalendarColumn dgveColCheckDate = new CalendarColumn();
            dgveColCheckDate.HeaderText = "养护日期";
            dgveColCheckDate.DataPropertyName = "MaintenanceDate";
            dgveColCheckDate.Name = "MaintenanceDate";
            dgveColCheckDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColCheckDate);
            DataGridViewTextBoxColumn dgveColCheckUser = new DataGridViewTextBoxColumn();
            dgveColCheckUser.HeaderText = "养护人员";
            dgveColCheckUser.DataPropertyName = "MaintenancePerson";
            dgveColCheckUser.Name = "MaintenancePerson";
            dgveColCheckUser.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColCheckUser);
            DataGridViewTextBoxColumn dgveColColCheckInfo = new DataGridViewTextBoxColumn();
            dgveColColCheckInfo.HeaderText = "养护情况";
            dgveColColCheckInfo.DataPropertyName = "MaintenanceInfo";
            dgveColColCheckInfo.Name = "MaintenanceInfo";
            dgveColColCheckInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColColCheckInfo);
            DataGridViewTextBoxColumn dgveColColMemo = new DataGridViewTextBoxColumn();
            dgveColColMemo.HeaderText = "备注";
            dgveColColMemo.DataPropertyName = "Memo";
            dgveColColMemo.Name = "Memo";
            dgveColColMemo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveColColMemo);
            // The caption ID is only header text. The Western grid has no column named ID, whereas
            // the Chinese grid uses that name for the medicine identifier.
            DataGridViewTextBoxColumn dgveColID = new DataGridViewTextBoxColumn();
            dgveColID.HeaderText = "ID";
            dgveColID.DataPropertyName = "MaintenanceID";
            dgveColID.Name = "MaintenanceID";
            dgveColID.SortMode = DataGridViewColumnSortMode.NotSortable;
            // All 23 columns must be added before the ordering call below. The order method looks
            // each one up by name, and a missing name returns null and throws.
            dgveMdcCheckStorage.Columns.Add(dgveColID);
            //设置列的顺序 
            this.GridColumnOrder();
        }
        /// <summary>
        /// 设置中药Grid列的先后顺序
        /// </summary>
        private void GridChsColumnOrder()
        {
            //操作列宽度设置
            this.dgveMdcChsCheckStorage.Columns["Type"].DisplayIndex = 0;
            // Type is given 100 here and 70 further down. The later value is the one that stays.
            this.dgveMdcChsCheckStorage.Columns["Type"].Width = 100;
            // For Chinese medicine, the ID column takes the place of the barcode. Its value is
            // what gets passed to the maintenance dialog.
            this.dgveMdcChsCheckStorage.Columns["ID"].DisplayIndex = 1;
            this.dgveMdcChsCheckStorage.Columns["Name"].DisplayIndex = 2;
            this.dgveMdcChsCheckStorage.Columns["Unit"].DisplayIndex = 3;
            this.dgveMdcChsCheckStorage.Columns["InPrice"].DisplayIndex = 4;
            this.dgveMdcChsCheckStorage.Columns["OutPrice"].DisplayIndex = 5;
            this.dgveMdcChsCheckStorage.Columns["ProductionArea"].DisplayIndex = 6;
            this.dgveMdcChsCheckStorage.Columns["Standards"].DisplayIndex = 7;
            this.dgveMdcChsCheckStorage.Columns["SupplyFactory"].DisplayIndex = 8;
            this.dgveMdcChsCheckStorage.Columns["Count"].DisplayIndex = 9;
            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].DisplayIndex = 10;
            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].DisplayIndex = 11;
            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].DisplayIndex = 12;
            this.dgveMdcChsCheckStorage.Columns["TypeCode"].DisplayIndex = 13;
            this.dgveMdcChsCheckStorage.Columns["UnitCode"].DisplayIndex = 14;
            this.dgveMdcChsCheckStorage.Columns["ProductionAreaCode"].DisplayIndex = 15;
            // Positions 0 to 16 are set in order. The three columns not named, MaintenanceInfo,
            // Memo and MaintenanceID, take display positions 17 to 19.
            this.dgveMdcChsCheckStorage.Columns["SupplyFactoryCode"].DisplayIndex = 16;
            this.dgveMdcChsCheckStorage.Columns["ID"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["Type"].Width = 70;
            this.dgveMdcChsCheckStorage.Columns["Name"].Width = 100;
            this.dgveMdcChsCheckStorage.Columns["Unit"].Width = 40;
            this.dgveMdcChsCheckStorage.Columns["Count"].Width = 70;
            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Width = 70;
            this.dgveMdcChsCheckStorage.Columns["InPrice"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["OutPrice"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["ProductionArea"].Width = 100;
            this.dgveMdcChsCheckStorage.Columns["Standards"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["SupplyFactory"].Width = 100;
            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Width = 70;
            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Width = 70;
            this.dgveMdcChsCheckStorage.RowHeadersWidth = 25;
            // The header height is set here, so it is reapplied after every rebind through
            // ShowChsData. On the Western grid, only InitMdcGrid sets it.
            this.dgveMdcChsCheckStorage.ColumnHeadersHeight = 30;
            // SupplyFactory is hidden along with its code, so the Chinese grid shows the place of
            // origin but not the supplier, even though both are bound.
            this.dgveMdcChsCheckStorage.Columns["SupplyFactory"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["TypeCode"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["UnitCode"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["ProductionAreaCode"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["SupplyFactoryCode"].Visible = false;
            // Unlike the Western order method, this one also hides MaintenancePerson. Callers
            // still set all five maintenance columns explicitly after each rebind.
            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["MaintenanceID"].Visible = false;
            // The prices stay hidden in both views of the Chinese grid, because no caller makes
            // them visible again.
            this.dgveMdcChsCheckStorage.Columns["InPrice"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["OutPrice"].Visible = false;
        }
        /// <summary>
        /// 初始化中药GRID
        /// </summary>
        private void InitMdcChsGrid()
        {
            // Mirrors InitMdcGrid for the Chinese tab. Place-of-origin and supplier fields take
            // the place of the licence, batch, factory and date fields.
            dgveMdcChsCheckStorage.Columns.Clear();
            dgveMdcChsCheckStorage.AutoGenerateColumns = false;
            dgveMdcChsCheckStorage.ColumnHeadersHeight = 30;
            DataGridViewTextBoxColumn dgveColType = new DataGridViewTextBoxColumn();
            dgveColType.HeaderText = "分类";
            dgveColType.DataPropertyName = "Type";
            dgveColType.Name = "Type";
            dgveColType.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColType);
            DataGridViewTextBoxColumn dgveColName = new DataGridViewTextBoxColumn();
            dgveColName.HeaderText = "名称";
            dgveColName.DataPropertyName = "Name";
            dgveColName.Name = "Name";
            dgveColName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColName);
            DataGridViewTextBoxColumn dgveColUnit = new DataGridViewTextBoxColumn();
            dgveColUnit.HeaderText = "单位";
            dgveColUnit.DataPropertyName = "Unit";
            dgveColUnit.Name = "Unit";
            dgveColUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColUnit);
            NumEditDataGridViewColumn dgveColCount = new NumEditDataGridViewColumn();
            dgveColCount.HeaderText = "库存数量";
            dgveColCount.DataPropertyName = "Count";
            dgveColCount.Name = "Count";
            // Chinese-medicine quantities show three decimals and prices show four, unlike the
            // Western grid.
            dgveColCount.DecimalLength = 3;
            dgveColCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColCount);
            NumEditDataGridViewColumn dgveColMdcCount = new NumEditDataGridViewColumn();
            dgveColMdcCount.HeaderText = "养护数量";
            dgveColMdcCount.DataPropertyName = "MaintenanceCount";
            dgveColMdcCount.Name = "MaintenanceCount";
            dgveColMdcCount.DecimalLength = 3;
            dgveColMdcCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColMdcCount);
            NumEditDataGridViewColumn dgveColInPrice = new NumEditDataGridViewColumn();
            dgveColInPrice.HeaderText = "进货单价";
            dgveColInPrice.DataPropertyName = "InPrice";
            dgveColInPrice.Name = "InPrice";
            dgveColInPrice.DecimalLength = 4;
            dgveColInPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColInPrice);
            NumEditDataGridViewColumn dgveColOutPrice = new NumEditDataGridViewColumn();
            dgveColOutPrice.HeaderText = "出售单价";
            dgveColOutPrice.DataPropertyName = "OutPrice";
            dgveColOutPrice.Name = "OutPrice";
            dgveColOutPrice.DecimalLength = 4;
            dgveColOutPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColOutPrice);
            DataGridViewTextBoxColumn dgveColPlace = new DataGridViewTextBoxColumn();
            dgveColPlace.HeaderText = "产地";
            dgveColPlace.DataPropertyName = "ProductionArea";
            dgveColPlace.Name = "ProductionArea";
            dgveColPlace.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColPlace);
            DataGridViewTextBoxColumn dgveColSpecification = new DataGridViewTextBoxColumn();
            dgveColSpecification.HeaderText = "规格";
            dgveColSpecification.DataPropertyName = "Standards";
            dgveColSpecification.Name = "Standards";
            dgveColSpecification.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColSpecification);
            DataGridViewTextBoxColumn dgveColProCode = new DataGridViewTextBoxColumn();
            dgveColProCode.HeaderText = "供应厂商";
            dgveColProCode.DataPropertyName = "SupplyFactory";
            dgveColProCode.Name = "SupplyFactory";
            dgveColProCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColProCode);
            // Binds to the medicine's own ID field. The dialog handler passes this value as the
            // dialog's first argument, and it is separate from MaintenanceID below.
            DataGridViewTextBoxColumn dgveColID = new DataGridViewTextBoxColumn();
            dgveColID.HeaderText = "ID";
            dgveColID.DataPropertyName = "ID";
            dgveColID.Name = "ID";
            dgveColID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColID);
            DataGridViewTextBoxColumn dgveColTypeCode = new DataGridViewTextBoxColumn();
            dgveColTypeCode.HeaderText = "分类代码";
            dgveColTypeCode.DataPropertyName = "TypeCode";
            dgveColTypeCode.Name = "TypeCode";
            dgveColTypeCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColTypeCode);
            DataGridViewTextBoxColumn dgveColUnitCode = new DataGridViewTextBoxColumn();
            dgveColUnitCode.HeaderText = "单位代码";
            dgveColUnitCode.DataPropertyName = "UnitCode";
            dgveColUnitCode.Name = "UnitCode";
            dgveColUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColUnitCode);
            DataGridViewTextBoxColumn dgvePlaceCode = new DataGridViewTextBoxColumn();
            dgvePlaceCode.HeaderText = "出产地区代码";
            dgvePlaceCode.DataPropertyName = "ProductionAreaCode";
            dgvePlaceCode.Name = "ProductionAreaCode";
            dgvePlaceCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgvePlaceCode);
            DataGridViewTextBoxColumn dgveProviderCode = new DataGridViewTextBoxColumn();
            dgveProviderCode.HeaderText = "供应厂商代码";
            dgveProviderCode.DataPropertyName = "SupplyFactoryCode";
            dgveProviderCode.Name = "SupplyFactoryCode";
            dgveProviderCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveProviderCode);
            DataGridViewTextBoxColumn dgveColCheckUser = new DataGridViewTextBoxColumn();
            dgveColCheckUser.HeaderText = "养护人员";
            dgveColCheckUser.DataPropertyName = "MaintenancePerson";
            dgveColCheckUser.Name = "MaintenancePerson";
            dgveColCheckUser.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColCheckUser);
            CalendarColumn dgveColCheckDate = new CalendarColumn();
            dgveColCheckDate.HeaderText = "养护日期";
            dgveColCheckDate.DataPropertyName = "MaintenanceDate";
            dgveColCheckDate.Name = "MaintenanceDate";
            dgveColCheckDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColCheckDate);
            DataGridViewTextBoxColumn dgveColColCheckInfo = new DataGridViewTextBoxColumn();
            dgveColColCheckInfo.HeaderText = "养护情况";
            dgveColColCheckInfo.DataPropertyName = "MaintenanceInfo";
            dgveColColCheckInfo.Name = "MaintenanceInfo";
            dgveColColCheckInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColColCheckInfo);
            DataGridViewTextBoxColumn dgveColColMemo = new DataGridViewTextBoxColumn();
            dgveColColMemo.HeaderText = "备注";
            dgveColColMemo.DataPropertyName = "Memo";
            dgveColColMemo.Name = "Memo";
            dgveColColMemo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveColColMemo);
            // The dialog handler reads MaintenanceID by name. A null cell leaves the maintenance
            // id empty.
            DataGridViewTextBoxColumn dgveColMdcID = new DataGridViewTextBoxColumn();
            dgveColMdcID.HeaderText = "ID";
            dgveColMdcID.DataPropertyName = "MaintenanceID";
            dgveColMdcID.Name = "MaintenanceID";
            dgveColMdcID.SortMode = DataGridViewColumnSortMode.NotSortable;
            // All 20 columns must exist before GridChsColumnOrder runs, because it looks each one
            // up by name.
            dgveMdcChsCheckStorage.Columns.Add(dgveColMdcID);
            //设置列的顺序
            this.GridChsColumnOrder();
        }
        #endregion
        #region 绑定数据源
        /// <summary>
        /// 绑定药品数据源
        /// </summary>
        /// <param name="dataTbl">数据表</param>
        private void ShowData(DataTable dataTbl)
        {
            // The order, widths and hidden flags are reapplied after every rebind. Callers then
            // switch the maintenance columns on or off, so that step must follow this call.
            dgveMdcCheckStorage.DataSource = dataTbl;
            //设置列的顺序
            this.GridColumnOrder();
        }
        /// <summary>
        /// 绑定中药数据源
        /// </summary>
        /// <param name="dataTbl"></param>
        private void ShowChsData(DataTable dataTbl)
        {
            // The hand-built columns are not generated from the table, so they survive rebinding
            // and even a null source. That is what lets the order method run safely after every
            // bind.
            dgveMdcChsCheckStorage.DataSource = dataTbl;
            //设置列的顺序
            this.GridChsColumnOrder();
        }
        #endregion
        #region 绑定键盘事件
        /// <summary>
        /// Sees key presses anywhere on the form before the focused control does. Because Home
        /// returns true, pressing Home in a search box opens maintenance instead of moving the
        /// caret.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // keyData includes modifiers, so Home combined with Shift or Ctrl does not match
                // this case and passes through.
                switch (keyData)
                {
                    // Home opens maintenance for the selected row, the same as the Maintain
                    // button. The key is consumed even when the tab control is disabled.
                    case Keys.Home:
                        // The tab control is disabled while the date range is invalid. This keeps
                        // maintenance from starting on stale data.
                        if (tbcMedicine.Enabled)
                        {
                            // If both pages were removed, SelectedTab is null and this line
                            // throws. The catch below then gives the key normal handling.
                            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                            {
                                // The handlers accept null arguments because they read only the
                                // grid's selected row, never the event data.
                                dgveMdcCheckStorage_CellDoubleClick(null, null);
                            }
                            else
                            {
                                dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                            }
                        }
                        return true;
                    default:
                        // Every other key passes through to normal handling.
                        return base.ProcessCmdKey(ref msg, keyData);
                }

            }
            catch
            {
                // Only errors outside the double-click handlers reach this catch, because those
                // handlers show their own. The key then gets normal processing instead of being
                // consumed.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion
        #region 药品树节点选择事件
        /// <summary>
        /// Loads the Western grid for the selected category, under the current radio choice and
        /// date range, and writes the count label. Other handlers reuse it as a reload by calling
        /// it with null arguments, which it never reads.
        /// </summary>
        private void tvwMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Picking a tree node clears both search boxes, so the grid reflects the node
                // rather than an old search.
                this.txtBarCode.Text = "";
                this.txtChsCode.Text = "";
                // When called with null arguments from other handlers, this method reloads
                // whichever node is currently selected. Nothing loads if no node is selected yet.
                if (tvwMedicine.SelectedNode != null)
                {
                    DataTable dataTbl = new DataTable();
                    // A node without a Tag is the all-categories root. Other nodes carry their
                    // category code as a string Tag.
                    if (tvwMedicine.SelectedNode.Tag == null)//所有药品有子节点
                    {
                        // Exactly one radio button is checked, so only one of the two blocks runs.
                        if (rdoUnCheckStorage.Checked)
                        {
                            // The all-categories query takes only the date range. The category
                            // overloads further down also take the node's Tag.
                            dataTbl = maintenanceFCD.GetUnMdcMaintenance(this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                            this.ShowData(dataTbl);
                            // The unchecked list has no maintenance data to show, so those columns
                            // are hidden after the rebind.
                            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["Memo"].Visible = false;
                            // For a node whose text is N with 12 rows, this gives "未养护-N:12条记录".
                            // Counting the table is correct here, because the grid was bound to it
                            // on the line above.
                            lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                        if (rdoCheckedStorage.Checked)
                        {
                            dataTbl = maintenanceFCD.GetMdcMaintenance(this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                            this.ShowData(dataTbl);
                            // The checked view shows the five maintenance columns again, after
                            // ShowData's reapplied order has hidden some of them.
                            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                    }
                    else
                    {
                        if (rdoUnCheckStorage.Checked)
                        {
                            // A Tag that is not a string becomes null through the as cast and is
                            // passed to the query as null.
                            dataTbl = maintenanceFCD.GetUnMdcMaintenance(tvwMedicine.SelectedNode.Tag as String, this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                            this.ShowData(dataTbl);
                            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["Memo"].Visible = false;
                            lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                        if (rdoCheckedStorage.Checked)
                        {
                            dataTbl = maintenanceFCD.GetMdcMaintenance(tvwMedicine.SelectedNode.Tag as String, this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                            this.ShowData(dataTbl);
                            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A failed query leaves the previous rows and label in place, because the grid is
                // only rebound after the query returns.
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 中药树节点选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwChsMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.txtBarCode.Text = "";
                this.txtChsCode.Text = "";
                // Same flow as the Western handler, run against the Chs facade methods and the
                // Chinese grid.
                if (tvwChsMedicine.SelectedNode != null)
                {
                    DataTable dataTbl = new DataTable();
                    if (tvwChsMedicine.SelectedNode.Tag == null)//所有药品有子节点
                    {
                        if (rdoUnCheckStorage.Checked)
                        {
                            // The all-categories case again uses the overloads that take only the
                            // date range.
                            dataTbl = maintenanceFCD.GetUnMdcChsMaintenance(this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                            this.ShowChsData(dataTbl);
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["Memo"].Visible = false;
                            // The Chinese tab counts grid rows instead of table rows. This gives
                            // the same number because the grid allows no new-row placeholder.
                            lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.Rows.Count);
                        }
                        if (rdoCheckedStorage.Checked)
                        {
                            dataTbl = maintenanceFCD.GetMdcChsMaintenance(this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                            this.ShowChsData(dataTbl);
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.Rows.Count);
                        }
                    }
                    else
                    {
                        if (rdoUnCheckStorage.Checked)
                        {
                            dataTbl = maintenanceFCD.GetUnMdcChsMaintenance(tvwChsMedicine.SelectedNode.Tag as String, this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                            this.ShowChsData(dataTbl);
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["Memo"].Visible = false;
                            lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.Rows.Count);
                        }
                        if (rdoCheckedStorage.Checked)
                        {
                            dataTbl = maintenanceFCD.GetMdcChsMaintenance(tvwChsMedicine.SelectedNode.Tag as String, this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                            this.ShowChsData(dataTbl);
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.Rows.Count);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // As on the Western tab, an error leaves the previous grid contents and label
                // showing.
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 养护操作
        /// <summary>
        /// 进货养护单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckStorage_Click(object sender, EventArgs e)
        {
            // Serves both this button and the context menu's Maintain item, which the designer
            // wires to this same handler.
            try
            {
                // The date validators turn off the tab control while the range is invalid. That
                // makes this click do nothing.
                if (tbcMedicine.Enabled)
                {
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        dgveMdcCheckStorage_CellDoubleClick(null, null);
                    }
                    else
                    {
                        dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 药品明细双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveMdcCheckStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Also reached from Home, the Maintain button and menu, and both search boxes, all
            // with null arguments. Because e is never read, double-clicking a column header also
            // acts on the selected row.
            try
            {
                // Without the edit permission, the double click, Home key, button and menu all do
                // nothing silently.
                if (!checkStoragePermission.Maintenance)
                {
                    return;
                }
                // MultiSelect is off and selection is by full row, so at most one row is selected
                // and index 0 is the only candidate. An empty grid does nothing.
                if (this.dgveMdcCheckStorage.SelectedRows.Count > 0)
                {
                    // A row with an empty barcode is ignored. A null barcode cell throws, and the
                    // exception is shown as an error.
                    String barCode = this.dgveMdcCheckStorage.SelectedRows[0].Cells["BarCode"].Value.ToString();
                    // The ID stays empty when the row has no maintenance record, which is the case
                    // in the unchecked list.
                    string mdcMaintenanceId = "";
                    // A DBNull cell is not null, so it passes this test. Its ToString gives an
                    // empty string, the same result as the default.
                    if (this.dgveMdcCheckStorage.SelectedRows[0].Cells["MaintenanceID"].Value != null)
                        mdcMaintenanceId = this.dgveMdcCheckStorage.SelectedRows[0].Cells["MaintenanceID"].Value.ToString();
                    // An empty barcode, for example from a DBNull cell, returns before any dialog
                    // opens. It also skips clearing the search boxes further down.
                    if (barCode == "") return;
                    // The dialog is shown modally, so the grid and label updates below wait until
                    // it closes.
                    MdcMaintenanceFrm frm = new MdcMaintenanceFrm(barCode, mdcMaintenanceId);
                    // Any result other than OK, such as closing the dialog, leaves the grid and
                    // the label as they were.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // In the checked view the row stays in place after the dialog.
                        if (this.rdoCheckedStorage.Checked == true) return;
                        // In the unchecked view, a confirmed maintenance removes the row, since it
                        // is no longer unchecked. The count label is then rebuilt from the
                        // remaining rows.
                        ((DataRowView)this.dgveMdcCheckStorage.SelectedRows[0].DataBoundItem).Delete();
                        // Delete marks the bound row Deleted, and the grid's default view hides
                        // it. RowCount drops by one, for example from 12 to 11, while the
                        // DataTable still holds the row. That is why the label counts grid rows
                        // here.
                        if (tvwMedicine.SelectedNode != null)
                        {
                            if (rdoUnCheckStorage.Checked)
                            {
                                lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dgveMdcCheckStorage.RowCount);
                            }
                            if (rdoCheckedStorage.Checked)
                            {
                                lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dgveMdcCheckStorage.RowCount);
                            }
                        }
                    }
                    // The search boxes are cleared whether or not the dialog was confirmed, ready
                    // for the next scan.
                    txtBarCode.Text = "";
                    txtChsCode.Text = "";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 中药明细双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveMdcChsCheckStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Mirrors the Western handler. It is gated by the Chinese permission set and opens
            // MdcChsMaintenanceFrm.
            try
            {
                if (!checkChsStoragePermission.Maintenance)
                {
                    return;
                }
                if (this.dgveMdcChsCheckStorage.SelectedRows.Count > 0)
                {
                    // Chinese medicine is keyed by its ID column, which is passed in the barCode
                    // argument.
                    string barCode = this.dgveMdcChsCheckStorage.SelectedRows[0].Cells["ID"].Value.ToString();
                    string mdcMaintenanceId = "";
                    if (this.dgveMdcChsCheckStorage.SelectedRows[0].Cells["MaintenanceID"].Value != null)
                        mdcMaintenanceId = this.dgveMdcChsCheckStorage.SelectedRows[0].Cells["MaintenanceID"].Value.ToString();
                    // An empty ID returns before the dialog, just as an empty barcode does on the
                    // Western tab. A null ID cell throws and is shown as an error.
                    if (barCode == "") return;
                    MdcChsMaintenanceFrm frm = new MdcChsMaintenanceFrm(barCode, mdcMaintenanceId);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (this.rdoCheckedStorage.Checked == true) return;
                        ((DataRowView)this.dgveMdcChsCheckStorage.SelectedRows[0].DataBoundItem).Delete();
                        // The label again shows the grid's remaining rows rather than the table's
                        // row count, which still includes the deleted row.
                        if (tvwChsMedicine.SelectedNode != null)
                        {
                            if (rdoUnCheckStorage.Checked)
                            {
                                lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.RowCount);
                            }
                            if (rdoCheckedStorage.Checked)
                            {
                                lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.RowCount);
                            }
                        }
                    }
                    txtBarCode.Text = "";
                    txtChsCode.Text = "";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 条件选择之 日期、养护
        /// <summary>
        /// 未养护单选操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoUnCheckStorage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rdoUnCheckStorage.Checked)
                {
                    // This handler fires both for the radio being checked and for it being
                    // unchecked. The guard reloads only once, on the newly checked one.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage") tvwMedicine_AfterSelect(null, null);
                    else tvwChsMedicine_AfterSelect(null, null);
                    // The button is re-enabled from the active tab's permission after each view
                    // change.
                    btnCheckStorage.Enabled = selectCheckStoragePermission.Maintenance;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 已养护单选操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoCheckedStorage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rdoCheckedStorage.Checked)
                {
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage") tvwMedicine_AfterSelect(null, null);
                    else tvwChsMedicine_AfterSelect(null, null);
                    // Only the button is updated here. The menu item copies the button's state on
                    // the next right click.
                    btnCheckStorage.Enabled = selectCheckStoragePermission.Maintenance;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validating fires when focus leaves the picker, not when its value changes. A new date
        /// does not reload the grid; the range takes effect at the next node selection, radio
        /// change, tab switch or search.
        /// </summary>
        private void dtpStart_Validating(object sender, CancelEventArgs e)
        {
            // Both date pickers run the same test. Either one clears the other's error mark.
            error.Clear();
            // Both values start at midnight in Init and keep that time when only the date is
            // edited, so this in practice compares days. Equal days pass.
            if (dtpStart.Value > dtpEnd.Value)
            {
                error.SetError(dtpStart, "起始时间大于结束时间！");
                // e.Cancel is not set, so focus is allowed to leave. The Focus call then asks for
                // it back on the picker that failed.
                dtpStart.Focus();
                // Disabling the tab control freezes browsing, Home and the Maintain button until
                // the range is valid again.
                tbcMedicine.Enabled = false;
            }
            else tbcMedicine.Enabled = true;
        }

        private void dtpEnd_Validating(object sender, CancelEventArgs e)
        {
            // A valid check from either picker clears every mark and re-enables the tab control.
            // For example, correcting the end date also clears an error shown on the start picker.
            error.Clear();
            if (dtpStart.Value > dtpEnd.Value)
            {
                error.SetError(dtpEnd, "结束时间小于起始时间！");
                dtpEnd.Focus();
                tbcMedicine.Enabled = false;
            }
            else tbcMedicine.Enabled = true;
        }
        #endregion

        #region 搜索
        /// <summary>
        /// 搜索操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {

                }
                else
                {
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 条码箱输入筛选操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Searches on Enter in the barcode box against the selected tab. On the Chinese tab
            // the box is labelled as an ID, and its text goes to the Chs barcode queries.
            try
            {
            // Other keys pass through untouched. The designer makes the box upper-case its input
            // and caps it at 25 characters.
            if (e.KeyCode == Keys.Enter)
            {
                // An empty box does not search. This keeps Enter from reloading everything.
                if (this.txtBarCode.Text == "") return;
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    if (rdoUnCheckStorage.Checked)
                    {
                        // Barcode searches use the same date range as the tree.
                        this.ShowData(maintenanceFCD.GetUnMdcMaintenanceByBarCode(this.txtBarCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));
                        this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
                        this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
                        this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = false;
                        this.dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                        this.dgveMdcCheckStorage.Columns["Memo"].Visible = false;
                        // In the unchecked view, a scan opens the maintenance dialog at once for
                        // the first matching row. It does nothing if no row matched.
                        this.dgveMdcCheckStorage_CellDoubleClick(null, null);
                    }
                    if (rdoCheckedStorage.Checked)
                    {
                        // In the checked view the search only lists the matches, and no dialog
                        // opens by itself.
                        this.ShowData(maintenanceFCD.GetMdcMaintenanceByBarCode(this.txtBarCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));
                        this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = true;
                        this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = true;
                        this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = true;
                        this.dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                        this.dgveMdcCheckStorage.Columns["Memo"].Visible = true;
                    }
                }
                else
                {
                    if (rdoUnCheckStorage.Checked)
                    {
                        // The Chinese unchecked search also opens the dialog for the selected row,
                        // which here is keyed by its ID column.
                        this.ShowChsData(maintenanceFCD.GetUnMdcChsMaintenanceByBarCode(this.txtBarCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));
                        this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
                        this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
                        this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
                        this.dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                        this.dgveMdcChsCheckStorage.Columns["Memo"].Visible = false;
                        this.dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                    }
                    if (rdoCheckedStorage.Checked)
                    {
                        this.ShowChsData(maintenanceFCD.GetMdcChsMaintenanceByBarCode(this.txtBarCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));
                        this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = true;
                        this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = true;
                        this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = true;
                        this.dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                        this.dgveMdcChsCheckStorage.Columns["Memo"].Visible = true;
                    }
                }
                // The count is taken from the grid after the rebind, so it reflects the search
                // result. For example, 3 rows gives "…-找到:3条记录".
                int foundCount = tbcMedicine.SelectedTab.Name == "tabMdcPage" ? this.dgveMdcCheckStorage.RowCount : this.dgveMdcChsCheckStorage.RowCount;
                // The dialog may already have removed the maintained row, so this count can be one
                // below the number of matches. A single match that is maintained and confirmed
                // ends as "找到:0".
                if (rdoUnCheckStorage.Checked)
                {
                    lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", foundCount);
                }
                if (rdoCheckedStorage.Checked)
                {
                    lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", foundCount);
                }
            }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 父亲页【药品，中药】切换事件
        /// <summary>
        /// 父选项页切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbcMedicine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    // The caption is reset on every switch, so the Chinese tab's ID label does not
                    // stay after returning to the Western tab.
                    this.lblBarCode.Text = "条形码";
                    // This reload runs under the radio choice still in effect. If that is the
                    // checked view, setting the unchecked radio below fires its handler, which
                    // reloads a second time.
                    tvwMedicine_AfterSelect(null, null);
                    // The active tab's permissions become the ones the shared buttons use.
                    selectCheckStoragePermission = this.checkStoragePermission;
                }
                else
                {
                    // On the Chinese tab, the barcode box takes the medicine ID, so its label
                    // changes to match.
                    this.lblBarCode.Text = "中药ID";
                    tvwChsMedicine_AfterSelect(null, null);
                    selectCheckStoragePermission = this.checkChsStoragePermission;
                }
                // Each tab switch returns to the unchecked view. If the radio was already checked,
                // no change event fires, and the reload above is the only one.
                rdoUnCheckStorage.Checked = true;
                // Runs after the assignment above. Calling it earlier would leave the buttons on
                // the previous tab's permissions.
                CheckRolePermission();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 绑定菜单
        /// <summary>
        /// Shows the shared context menu on a right click only. This handler does not change the
        /// selection, so the menu acts on the row already selected.
        /// </summary>
        private void dgveMdcCheckStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The context menu's Maintain item mirrors the button, which already reflects
                // permission and view.
                mnuCheckStorage.Enabled = btnCheckStorage.Enabled;
                // The menu is placed at the cursor, in form coordinates.
                cmsCheckStorage.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Both grids share one context menu. Its handlers pick the grid from the selected tab,
        /// which matches the grid that was clicked because each grid is only visible on its own
        /// tab.
        /// </summary>
        private void dgveMdcChsCheckStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnuCheckStorage.Enabled = btnCheckStorage.Enabled;
                cmsCheckStorage.Show(this, this.PointToClient(Control.MousePosition));
            }
        }
        /// <summary>
        /// Searches by pinyin code on Enter. Unlike the barcode search, each branch writes the
        /// count label before any dialog can open.
        /// </summary>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // An empty box returns at once, the same guard the barcode search uses.
                    if (this.txtChsCode.Text == "") return;
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (rdoUnCheckStorage.Checked)
                        {
                            this.ShowData(maintenanceFCD.GetUnMdcMaintenanceByChsCode(this.txtChsCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));
                            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["Memo"].Visible = false;
                            lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", this.dgveMdcCheckStorage.RowCount);
                        }
                        if (rdoCheckedStorage.Checked)
                        {
                            this.ShowData(maintenanceFCD.GetMdcMaintenanceByChsCode(this.txtChsCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));
                            this.dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", this.dgveMdcCheckStorage.RowCount);
                        }
                    }
                    else
                    {
                        if (rdoUnCheckStorage.Checked)
                        {
                            this.ShowChsData(maintenanceFCD.GetUnMdcChsMaintenanceByChsCode(this.txtChsCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["Memo"].Visible = false;
                            lblMsg.Text = rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", this.dgveMdcChsCheckStorage.RowCount);
                        }
                        if (rdoCheckedStorage.Checked)
                        {
                            this.ShowChsData(maintenanceFCD.GetMdcChsMaintenanceByChsCode(this.txtChsCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", this.dgveMdcChsCheckStorage.RowCount);
                        }
                    }
                    // The auto-open check runs as a second pass, after the label has been written.
                    // If a tree node is selected, a confirmed dialog replaces that label with the
                    // node's text and the remaining count.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (rdoUnCheckStorage.Checked)
                        {
                            // A pinyin search opens the maintenance dialog automatically only when
                            // exactly one row matches. Several matches leave the choice to the
                            // user.
                            if (dgveMdcCheckStorage.RowCount == 1) this.dgveMdcCheckStorage_CellDoubleClick(null, null);
                        }
                    }
                    else
                    {
                        if (rdoUnCheckStorage.Checked)
                        {
                            if (dgveMdcChsCheckStorage.RowCount == 1) this.dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 报表输出
        /// <summary>
        /// 输出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Runs for both the button and the context menu's export item, which
            // CheckRolePermission enables from the Excel flag.
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    // Nothing is exported until a tree node is selected.
                    if (tvwMedicine.SelectedNode != null)
                    {
                        // The file name is the view, the node text and today's date, in the form
                        // "未养护-(node)yyMMdd".
                        string fileName = "";
                        // Only one radio is checked at a time, so exactly one of these assignments
                        // runs, and the name is never left empty while a node is selected.
                        if (rdoUnCheckStorage.Checked)
                            fileName = rdoUnCheckStorage.Text + "-" + string.Format("({0}){1}", tvwMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        if (rdoCheckedStorage.Checked)
                            fileName = rdoCheckedStorage.Text + "-" + string.Format("({0}){1}", tvwMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        // The form is passed as the second argument. Export progress comes back
                        // through ExcelCompelete, which Init forwards to Completing.
                        this.dgveMdcCheckStorage.ToExcel(fileName, this);
                    }
                }
                else
                {
                    if (tvwChsMedicine.SelectedNode != null)
                    {
                        string fileName = "";
                        if (rdoUnCheckStorage.Checked)
                            fileName = rdoUnCheckStorage.Text + "-" + string.Format("({0}){1}", tvwChsMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        if (rdoCheckedStorage.Checked)
                            fileName = rdoCheckedStorage.Text + "-" + string.Format("({0}){1}", tvwChsMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        this.dgveMdcChsCheckStorage.ToExcel(fileName, this);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 输出报表
        /// <summary>
        /// 输出报表单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the whole report call. Both tabs and both views print on
                // A4.
                this.Cursor = Cursors.WaitCursor;
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    if (rdoUnCheckStorage.Checked)
                    {
                        // The unchecked report is built from the rows shown in the grid. The
                        // checked report gets null, and the report code builds its data from the
                        // date range.
                        ReportTemplate.MdcMaintenanceReport(GBMMS_PaperSize.A4, this.dtpStart.Value, this.dtpEnd.Value, this.dgveMdcCheckStorage.DataSource as DataTable);
                    }
                    else
                    {
                        // The dates are passed as the pickers' full values here, not through .Date
                        // as the queries use them.
                        ReportTemplate.MdcMaintenanceReport(GBMMS_PaperSize.A4, this.dtpStart.Value, this.dtpEnd.Value, null);
                    }
                }
                else
                {
                    if (rdoUnCheckStorage.Checked)
                    {
                        // In the unchecked view, the table passed here can hold rows the dialog
                        // handler marked Deleted. They are hidden from the grid but are still in
                        // the DataTable.
                        ReportTemplate.MdcChsMaintenanceReport(GBMMS_PaperSize.A4, this.dtpStart.Value, this.dtpEnd.Value, this.dgveMdcChsCheckStorage.DataSource as DataTable);
                    }
                    else
                    {
                        ReportTemplate.MdcChsMaintenanceReport(GBMMS_PaperSize.A4, this.dtpStart.Value, this.dtpEnd.Value, null);
                    }
                }
                // The cursor is restored on both the success path and the error path.
                this.Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(exc.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure, listeners are sent 100 so a progress display can close.
                Completing(100);
            }
        }
        #endregion

        /// <summary>
        /// Runs when the form is first shown, after the constructor's loading pass, which found no
        /// selected node and loaded nothing.
        /// </summary>
        private void CheckStorageFrm_Shown(object sender, EventArgs e)
        {
            // Selecting the first child of each root raises AfterSelect, which fills that tab's
            // grid when the form first appears. Pages removed by permission or configuration are
            // skipped.
            if (this.tbcMedicine.TabPages.Contains(this.tabChsMdcPage))
            {
                // This assumes the tree has a root with at least one child. If the root has no
                // children, FirstNode is null and nothing is selected.
                tvwChsMedicine.SelectedNode = tvwChsMedicine.Nodes[0].FirstNode;
            }
            // The Western tree is selected last. When both tabs exist, the count label ends up
            // describing the Western tab, which is the first page and the one selected by default.
            if (this.tbcMedicine.TabPages.Contains(this.tabMdcPage))
            {
                tvwMedicine.SelectedNode = tvwMedicine.Nodes[0].FirstNode;
            }
        }
    }
}
