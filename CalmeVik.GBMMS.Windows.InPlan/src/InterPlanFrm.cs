/*
 * Lists, edits and deletes purchase-plan entries for two kinds of medicine, each on its own tab: a
 * category tree on the left and a grid filled from InterPlanFCD on the right, filtered by the
 * supplier combo and by a pinyin-code search box. The constructor builds the controls, drops tabs
 * turned off by system settings, makes sure a user is logged in, then runs Init, GetRolePermission
 * and CheckRolePermission in that order. Three pieces of state are shared across handlers.
 * SelectPlanPermission refers to the current tab's rights and drives the toolbar and context menu.
 * cboSupplyFactory.Tag holds the active supplier code. The two tree AfterSelect handlers double as
 * the reload routine that runs after every dialog closes. Progress reports from sub-forms, the
 * grids and the report and user facades are all forwarded to this form's own Completed event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Windows.Report;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.POS.PrintBase;

namespace CalmeVik.GBMMS.Windows.InPlan
{
    public partial class InterPlanFrm : Form
    {
        /// <summary>
        /// Signature for progress reports; the int is passed on unchanged from the export, report,
        /// user, search, supply and price sources this form listens to.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// Raised only through Completing; it may have no subscribers.
        /// </summary>
        public event CompleteHandler Completed;
        /// <summary>
        /// One facade instance serves every plan query, update and delete on both tabs.
        /// </summary>
        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        //UserFCD
        private UserFCD userFCD = new UserFCD();
        /// <summary>
        /// 药品采购计划权限
        /// </summary>
        private InterPlanPermission interPlanPermission = new InterPlanPermission();
        /// <summary>
        /// 中药采购计划权限
        /// </summary>
        private InterPlanPermission interChsPlanPermission = new InterPlanPermission();
        /// <summary>
        /// 当前采购计划权限
        /// </summary>
        private InterPlanPermission SelectPlanPermission = new InterPlanPermission();

        /// <summary>
        /// Order matters here: Init builds the Add, Edit and Delete grid columns and the trees,
        /// GetRolePermission fills the permission flags, and only then can CheckRolePermission
        /// apply those flags to the columns and buttons.
        /// </summary>
        public InterPlanFrm()
        {
            // Any failure during setup, such as a missing column name or a short permission code,
            // ends in the message box below and leaves the form only partly set up.
            try
            {
                InitializeComponent();
                // Export progress from either grid is relayed through Completing to this form's
                // Completed listeners.
                this.dgveInterChsPlan.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
                this.dgveInterPlan.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
                //判断药品分类
                if (!SysDispositionFCD.Medicine)
                    this.tbcMedicine.TabPages.Remove(tabMdcPage);
                //判断中药分类
                if (!SysDispositionFCD.MedicineChinese)
                    this.tbcMedicine.TabPages.Remove(tabChsMdcPage);
                //检查用户登录
                if (UserLogin.UserID == -1)
                {
                    // With no logged-in user a login dialog is shown, and any result other than OK
                    // calls Application.Exit.
                    LoginFrm login = new LoginFrm();
                    if (login.ShowDialog() != DialogResult.OK)
                    {
                        Application.Exit();
                        return;
                    }
                }
                // Tabs already removed by the system settings are skipped by Init, so their grids
                // get no columns.
                Init();//控件初始化功能
                GetRolePermission();//用户组织权限
                CheckRolePermission();//权限控制
                // The user facade and the report template, reached through its type name, both
                // feed their progress into Completing.
                this.userFCD.DBCompleted += new UserFCD.DBCompletedEventHandler(Completing);
                ReportTemplate.Completed += new ReportTemplate.CompleteHandler(this.Completing);
                this.Disposed += delegate { ReportTemplate.Completed -= new ReportTemplate.CompleteHandler(this.Completing); };
            }
            catch (Exception ex)
            {
                // Errors are shown, not rethrown, so the caller still receives the form object.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The null check turns the call into a no-op when nobody has subscribed to Completed.
        /// </summary>
        private void Completing(int peresent)
        {
            if (this.Completed != null) this.Completed(peresent);
        }
        #region 采购计划权限
        /// <summary>
        /// Fills the Western and Chinese permission sets from the current role; flags are only ever
        /// switched on, never off.
        /// </summary>
        private void GetRolePermission()
        {
            #region 药品
            // Role 0 receives every right on both tabs without a database lookup.
            if (UserLogin.RoleID == 0)
            {
                // Three separate all-true instances are created, so SelectPlanPermission also
                // allows everything before any tab or tree selection.
                this.interPlanPermission = new InterPlanPermission(true);
                this.interChsPlanPermission = new InterPlanPermission(true);
                this.SelectPlanPermission = new InterPlanPermission(true);
            }
            else
            {
                // Each returned row is one permission code the role holds under the Western
                // sub-code.
                DataTable permissionTbl = this.userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X12");
                foreach (DataRow row in permissionTbl.Rows)
                {
                    // Any row at all grants View; a role with no rows under this sub-code loses
                    // the tab in CheckRolePermission.
                    this.interPlanPermission.View = true;
                    string peTxt = row["Code"].ToString();
                    // Keeps the four characters after the first; a code "ABCDE" becomes "BCDE". A
                    // code shorter than five characters throws ArgumentOutOfRangeException, which
                    // is caught in the constructor.
                    peTxt = peTxt.Substring(1, 4);
                    // The kept fragment is compared with the text of each PermissionConst member;
                    // duplicate rows and row order make no difference because every match only
                    // sets a flag to true.
                    if (PermissionConst.InterPlan_Add.ToString().Equals(peTxt))
                        this.interPlanPermission.Add = true;
                    if (PermissionConst.InterPlan_Delete.ToString().Equals(peTxt))
                        this.interPlanPermission.Delete = true;
                    if (PermissionConst.InterPlan_Edit.ToString().Equals(peTxt))
                        this.interPlanPermission.Edit = true;
                    if (PermissionConst.InterPlan_Excel.ToString().Equals(peTxt))
                        this.interPlanPermission.Excel = true;
                    if (PermissionConst.InterPlan_Report.ToString().Equals(peTxt))
                        this.interPlanPermission.Report = true;
                    if (PermissionConst.InterPlan_Sys.ToString().Equals(peTxt))
                        this.interPlanPermission.SysInterPlan = true;
                    if (PermissionConst.InterPlan_Find.ToString().Equals(peTxt))
                        this.interPlanPermission.Find = true;
                    if (PermissionConst.InterPlan_InPrice.ToString().Equals(peTxt))
                        this.interPlanPermission.InPriceView = true;
                    if (PermissionConst.InterPlan_Supply.ToString().Equals(peTxt))
                        this.interPlanPermission.Supply = true;
                }
                #endregion
                #region 中药
                // The Chinese tab reads rows under a second sub-code but matches them against the
                // same PermissionConst members, so both tabs share one set of action codes.
                permissionTbl = this.userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z12");
                foreach (DataRow row in permissionTbl.Rows)
                {
                    this.interChsPlanPermission.View = true;
                    string peTxt = row["Code"].ToString();
                    peTxt = peTxt.Substring(1, 4);
                    if (PermissionConst.InterPlan_Add.ToString().Equals(peTxt))
                        this.interChsPlanPermission.Add = true;
                    if (PermissionConst.InterPlan_Delete.ToString().Equals(peTxt))
                        this.interChsPlanPermission.Delete = true;
                    if (PermissionConst.InterPlan_Edit.ToString().Equals(peTxt))
                        this.interChsPlanPermission.Edit = true;
                    if (PermissionConst.InterPlan_Excel.ToString().Equals(peTxt))
                        this.interChsPlanPermission.Excel = true;
                    if (PermissionConst.InterPlan_Report.ToString().Equals(peTxt))
                        this.interChsPlanPermission.Report = true;
                    if (PermissionConst.InterPlan_Sys.ToString().Equals(peTxt))
                        this.interChsPlanPermission.SysInterPlan = true;
                    if (PermissionConst.InterPlan_Find.ToString().Equals(peTxt))
                        this.interChsPlanPermission.Find = true;
                    if (PermissionConst.InterPlan_InPrice.ToString().Equals(peTxt))
                        this.interChsPlanPermission.InPriceView = true;
                    if (PermissionConst.InterPlan_Supply.ToString().Equals(peTxt))
                        this.interChsPlanPermission.Supply = true;
                }
            }
            #endregion
        }
        #endregion
        #region 权限控制
        /// <summary>
        /// Applies rights in two scopes: toolbar buttons and context-menu items follow
        /// SelectPlanPermission, while each grid's image columns follow that tab's own set. It runs
        /// again on tab switches and on tagged tree selections, so everything except tab removal is
        /// recomputed each time.
        /// </summary>
        private void CheckRolePermission()
        {
            // Removal is permanent for the form's lifetime, since nothing adds a tab back.
            if (!this.interPlanPermission.View)//查看
                this.tbcMedicine.TabPages.Remove(tabMdcPage);
            if (!this.interChsPlanPermission.View)//查看
                this.tbcMedicine.TabPages.Remove(tabChsMdcPage);
            // Chained assignments keep each menu item in step with its toolbar button.
            this.mnuSysAuto.Enabled = this.btnAutoPlan.Enabled = SelectPlanPermission.SysInterPlan;//系统采购
            this.btnReport.Enabled =  SelectPlanPermission.Report;//报表
            this.mnuExcel.Enabled = this.btnExcel.Enabled = SelectPlanPermission.Excel;//Excel
            this.munItemAdd.Enabled = SelectPlanPermission.Add;
            this.munItemEdit.Enabled = SelectPlanPermission.Edit;
            this.munItemDelete.Enabled = SelectPlanPermission.Delete;
            // Clearing all plans is gated by the Delete right rather than a right of its own.
            this.mnuClearAll.Enabled = this.btnClear.Enabled = SelectPlanPermission.Delete;
            this.nmuFind.Enabled = this.btnFind.Enabled = SelectPlanPermission.Find;
            // The supply button is hidden, not just disabled, when the right is missing.
            this.btnSupply.Visible = SelectPlanPermission.Supply;

            // The price-analysis item is later overridden by ShowData and ShowChsData, which also
            // disable it for an empty grid.
            this.mnuInPrice.Enabled =  SelectPlanPermission.InPriceView; //价格分析
            //datagridview
            if (this.tbcMedicine.TabPages.Contains(this.tabMdcPage))
            {
                // Guarded by the Contains check because a name lookup on a grid whose columns were
                // never built returns null, and setting Visible on it would throw.
                this.dgveInterPlan.Columns["Add"].Visible = this.interPlanPermission.Add;
                this.dgveInterPlan.Columns["Edit"].Visible = this.interPlanPermission.Edit;
                this.dgveInterPlan.Columns["Delete"].Visible = this.interPlanPermission.Delete;
            }
            if (this.tbcMedicine.TabPages.Contains(this.tabChsMdcPage))
            {
                this.dgveInterChsPlan.Columns["Add"].Visible = this.interChsPlanPermission.Add;
                this.dgveInterChsPlan.Columns["Edit"].Visible = this.interChsPlanPermission.Edit;
                this.dgveInterChsPlan.Columns["Delete"].Visible = this.interChsPlanPermission.Delete;
            }
        }
        #endregion
        #region 采购计划控制
        /// <summary>
        ///药品表格顺序与列宽
        /// </summary>
        private void GridColumnOrder()
        {
            // Sets display order and widths by column name; every name must exist in the grid
            // built by InitMdcGrid. It is reapplied after each rebinding and tab switch so the
            // layout survives a new data source.
            this.dgveInterPlan.Columns["Type"].DisplayIndex = 0;
            this.dgveInterPlan.Columns["Type"].Width = 100;
            this.dgveInterPlan.Columns["Name"].DisplayIndex = 1;
            this.dgveInterPlan.Columns["Count"].DisplayIndex = 2;
            this.dgveInterPlan.Columns["Unit"].DisplayIndex = 3;
            this.dgveInterPlan.Columns["DrugForm"].DisplayIndex = 4;
            this.dgveInterPlan.Columns["Price"].DisplayIndex = 5;
            this.dgveInterPlan.Columns["ProductionFactory"].DisplayIndex = 6;
            this.dgveInterPlan.Columns["LicenseTitle"].DisplayIndex = 7;
            this.dgveInterPlan.Columns["Standards"].DisplayIndex = 8;
            this.dgveInterPlan.Columns["SupplyFactory"].DisplayIndex = 9;
            this.dgveInterPlan.Columns["InDate"].DisplayIndex = 10;
            this.dgveInterPlan.Columns["BarCode"].DisplayIndex = 11;
            this.dgveInterPlan.Columns["TypeCode"].DisplayIndex = 12;
            this.dgveInterPlan.Columns["UnitCode"].DisplayIndex = 13;
            this.dgveInterPlan.Columns["ProductionFactoryCode"].DisplayIndex = 14;
            this.dgveInterPlan.Columns["SupplyFactoryCode"].DisplayIndex = 15;
            this.dgveInterPlan.Columns["ChsCode"].DisplayIndex = 16;
            this.dgveInterPlan.Columns["Worker"].DisplayIndex = 17;
            this.dgveInterPlan.Columns["Add"].DisplayIndex = 18;
            this.dgveInterPlan.Columns["Edit"].DisplayIndex = 19;
            this.dgveInterPlan.Columns["Delete"].DisplayIndex = 20;
            // Type was set to 100 above; this later assignment wins, so the column shows at 70.
            this.dgveInterPlan.Columns["Type"].Width = 70;
            this.dgveInterPlan.Columns["Name"].Width = 100;
            this.dgveInterPlan.Columns["Unit"].Width = 40;
            this.dgveInterPlan.Columns["Count"].Width = 60;
            this.dgveInterPlan.Columns["Price"].Width = 60;
            this.dgveInterPlan.Columns["ProductionFactory"].Width = 100;
            this.dgveInterPlan.Columns["LicenseTitle"].Width = 60;
            this.dgveInterPlan.Columns["Standards"].Width = 60;
            this.dgveInterPlan.Columns["SupplyFactory"].Width = 100;
            this.dgveInterPlan.Columns["InDate"].Width = 70;
            this.dgveInterPlan.Columns["Add"].Width = 40;
            this.dgveInterPlan.Columns["Edit"].Width = 40;
            this.dgveInterPlan.Columns["Delete"].Width = 40;
            this.dgveInterPlan.Columns["DrugForm"].Width = 55;
            this.dgveInterPlan.RowHeadersWidth = 25;

            // Code and key columns stay in the grid so that cell reads such as BarCode in Delete
            // still work, but they are hidden. DrugFormCode gets no display index and is only
            // hidden.
            this.dgveInterPlan.Columns["BarCode"].Visible = false;
            this.dgveInterPlan.Columns["TypeCode"].Visible = false;
            this.dgveInterPlan.Columns["UnitCode"].Visible = false;
            this.dgveInterPlan.Columns["ProductionFactoryCode"].Visible = false;
            this.dgveInterPlan.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInterPlan.Columns["ChsCode"].Visible = false;
            this.dgveInterPlan.Columns["DrugFormCode"].Visible = false;
        }

        private void InitMdcGrid()
        {
            //药品计划
            this.dgveInterPlan.Columns.Clear();
            // Columns are rebuilt from scratch; each DataPropertyName must match a column of the
            // DataTables the facade returns, and each Name is the key the rest of the form uses.
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "分类", DataPropertyName = "Type", Name = "Type" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "名称", DataPropertyName = "Name", Name = "Name" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "单位", DataPropertyName = "Unit", Name = "Unit" });
            // DecimalLength 0 keeps Western quantities whole, while prices allow two decimals.
            this.dgveInterPlan.Columns.Add(new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn { HeaderText = "采购数量", DataPropertyName = "Count", Name = "Count", DecimalLength = 0 });
            this.dgveInterPlan.Columns.Add(new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn { HeaderText = "进价", DataPropertyName = "Price", Name = "Price", DecimalLength = 2 });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "生产厂商", DataPropertyName = "ProductionFactory", Name = "ProductionFactory" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "批准文号", DataPropertyName = "LicenseTitle", Name = "LicenseTitle" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "规格", DataPropertyName = "Standards", Name = "Standards" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "供应厂商", DataPropertyName = "SupplyFactory", Name = "SupplyFactory" });
            this.dgveInterPlan.Columns.Add(new CalmeVik.CSharp.Ctrl.CalendarColumn { HeaderText = "计划时间", DataPropertyName = "InDate", Name = "InDate" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "条形码", DataPropertyName = "BarCode", Name = "BarCode" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "分类代码", DataPropertyName = "TypeCode", Name = "TypeCode" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "剂型代码", DataPropertyName = "DrugFormCode", Name = "DrugFormCode" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "剂型", DataPropertyName = "DrugForm", Name = "DrugForm" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "单位代码", DataPropertyName = "UnitCode", Name = "UnitCode" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "生产厂商代码", DataPropertyName = "ProductionFactoryCode", Name = "ProductionFactoryCode" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "供应厂商代码", DataPropertyName = "SupplyFactoryCode", Name = "SupplyFactoryCode" });
            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "拼音码", DataPropertyName = "ChsCode", Name = "ChsCode" });

            this.dgveInterPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "采购人员", DataPropertyName = "Worker", Name = "Worker" });

            // The three image columns have no DataPropertyName, so they are unbound; their icons
            // act as buttons through the CellClick handler, matched by Name.
            this.dgveInterPlan.Columns.Add(new DataGridViewImageColumn
            {
                HeaderText = "添加",
                Name = "Add",
                Image = CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.FORMATDO,
                ImageLayout = DataGridViewImageCellLayout.Zoom
            });
            this.dgveInterPlan.Columns.Add(new DataGridViewImageColumn
            {
                HeaderText = "修改",
                Name = "Edit",
                Image = CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.FORMATED,
                ImageLayout = DataGridViewImageCellLayout.Zoom
            });
            this.dgveInterPlan.Columns.Add(new DataGridViewImageColumn
            {
                HeaderText = "删除",
                Name = "Delete",
                Image = CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.Delete1,
                ImageLayout = DataGridViewImageCellLayout.Zoom
            });
            // Order and widths can be set only after every named column exists.
            GridColumnOrder();
        }
        /// <summary>
        ///中药表格顺序与列宽
        /// </summary>
        private void GridChsColumnOrder()
        {
            // Chinese twin of GridColumnOrder: ProductionArea takes the place of the factory,
            // licence and dosage-form columns, and ChsMdcID is the hidden key that DeleteChs uses.
            this.dgveInterChsPlan.Columns["Type"].DisplayIndex = 0;
            this.dgveInterChsPlan.Columns["Type"].Width = 100;
            this.dgveInterChsPlan.Columns["Name"].DisplayIndex = 1;
            this.dgveInterChsPlan.Columns["Count"].DisplayIndex = 2;
            this.dgveInterChsPlan.Columns["Unit"].DisplayIndex = 3;
            this.dgveInterChsPlan.Columns["Price"].DisplayIndex = 4;
            this.dgveInterChsPlan.Columns["ProductionArea"].DisplayIndex = 5;
            this.dgveInterChsPlan.Columns["Standards"].DisplayIndex = 6;
            this.dgveInterChsPlan.Columns["SupplyFactory"].DisplayIndex = 7;
            this.dgveInterChsPlan.Columns["InDate"].DisplayIndex = 8;
            this.dgveInterChsPlan.Columns["ChsMdcID"].DisplayIndex = 9;
            this.dgveInterChsPlan.Columns["TypeCode"].DisplayIndex = 10;
            this.dgveInterChsPlan.Columns["UnitCode"].DisplayIndex = 11;
            this.dgveInterChsPlan.Columns["ProductionAreaCode"].DisplayIndex = 12;
            this.dgveInterChsPlan.Columns["SupplyFactoryCode"].DisplayIndex = 13;
            this.dgveInterChsPlan.Columns["ChsCode"].DisplayIndex = 14;
            this.dgveInterChsPlan.Columns["Worker"].DisplayIndex = 15;
            this.dgveInterChsPlan.Columns["Add"].DisplayIndex = 16;
            this.dgveInterChsPlan.Columns["Edit"].DisplayIndex = 17;
            this.dgveInterChsPlan.Columns["Delete"].DisplayIndex = 18;
            // As in the Western grid, this overrides the earlier width of 100, so Type shows at
            // 70.
            this.dgveInterChsPlan.Columns["Type"].Width = 70;
            this.dgveInterChsPlan.Columns["Name"].Width = 100;
            this.dgveInterChsPlan.Columns["Unit"].Width = 40;
            this.dgveInterChsPlan.Columns["Count"].Width = 60;
            this.dgveInterChsPlan.Columns["Price"].Width = 60;
            this.dgveInterChsPlan.Columns["ProductionArea"].Width = 100;
            this.dgveInterChsPlan.Columns["Standards"].Width = 60;
            this.dgveInterChsPlan.Columns["SupplyFactory"].Width = 100;
            this.dgveInterChsPlan.Columns["InDate"].Width = 70;
            this.dgveInterChsPlan.Columns["Add"].Width = 40;
            this.dgveInterChsPlan.Columns["Edit"].Width = 40;
            this.dgveInterChsPlan.Columns["Delete"].Width = 40;
            this.dgveInterChsPlan.RowHeadersWidth = 25;

            this.dgveInterChsPlan.Columns["ChsMdcID"].Visible = false;
            this.dgveInterChsPlan.Columns["TypeCode"].Visible = false;
            this.dgveInterChsPlan.Columns["UnitCode"].Visible = false;
            this.dgveInterChsPlan.Columns["ProductionAreaCode"].Visible = false;
            this.dgveInterChsPlan.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInterChsPlan.Columns["ChsCode"].Visible = false;
        }

        private void InitMdcChsGrid()
        {
            //中药计划
            this.dgveInterChsPlan.Columns.Clear();
            // Same pattern as InitMdcGrid with the Chinese data columns. The Add, Edit and Delete
            // names must match those used by CheckRolePermission and ShowChsData.
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "分类", DataPropertyName = "Type", Name = "Type" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "名称", DataPropertyName = "Name", Name = "Name" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "单位", DataPropertyName = "Unit", Name = "Unit" });
            // Chinese quantities allow three decimals.
            this.dgveInterChsPlan.Columns.Add(new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn { HeaderText = "采购数量", DataPropertyName = "Count", Name = "Count", DecimalLength = 3 });

            // Chinese prices allow four decimals.
            this.dgveInterChsPlan.Columns.Add(new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn { HeaderText = "进价", DataPropertyName = "Price", Name = "Price", DecimalLength = 4 });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "产地", DataPropertyName = "ProductionArea", Name = "ProductionArea" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "规格", DataPropertyName = "Standards", Name = "Standards" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "供应厂商", DataPropertyName = "SupplyFactory", Name = "SupplyFactory" });
            this.dgveInterChsPlan.Columns.Add(new CalmeVik.CSharp.Ctrl.CalendarColumn { HeaderText = "计划时间", DataPropertyName = "InDate", Name = "InDate" });
            // ChsMdcID is the value passed to DeleteInterChsPlan to identify the entry.
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "ChsMdcID", DataPropertyName = "ChsMdcID", Name = "ChsMdcID" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "分类代码", DataPropertyName = "TypeCode", Name = "TypeCode" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "单位代码", DataPropertyName = "UnitCode", Name = "UnitCode" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "出产地区代码", DataPropertyName = "ProductionAreaCode", Name = "ProductionAreaCode" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "供应厂商代码", DataPropertyName = "SupplyFactoryCode", Name = "SupplyFactoryCode" });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "拼音码", DataPropertyName = "ChsCode", Name = "ChsCode" });

            this.dgveInterChsPlan.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "采购人员", DataPropertyName = "Worker", Name = "Worker" });

            this.dgveInterChsPlan.Columns.Add(new DataGridViewImageColumn
            {
                HeaderText = "添加",
                Name = "Add",
                Image = CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.FORMATDO,
                ImageLayout = DataGridViewImageCellLayout.Zoom
            });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewImageColumn
            {
                HeaderText = "修改",
                Name = "Edit",
                Image = CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.FORMATED,
                ImageLayout = DataGridViewImageCellLayout.Zoom
            });
            this.dgveInterChsPlan.Columns.Add(new DataGridViewImageColumn
            {
                HeaderText = "删除",
                Name = "Delete",
                Image = CalmeVik.GBMMS.Windows.InPlan.Properties.Resources.Delete1,
                ImageLayout = DataGridViewImageCellLayout.Zoom
            });
            GridChsColumnOrder();
        }


        /// <summary>
        /// Refills the supplier filter with the Western supplier list, framed by two sentinel
        /// entries whose codes the AfterSelect handlers interpret.
        /// </summary>
        private void MdcSupplyFactory()
        {
            // After Items.Clear nothing is selected, and cboSupplyFactory.Tag keeps the code
            // chosen before, since only SelectedIndexChanged writes it.
            this.cboSupplyFactory.Items.Clear();
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.DisplayMember = "Name";
            // Code "*" means no supplier filter.
            this.cboSupplyFactory.Items.Add(new Bind("全部", "*"));
            this.cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsSupplyFactory());
            // The blank entry's code "0" routes the AfterSelect handlers to the BySFNull queries.
            this.cboSupplyFactory.Items.Add(new Bind( " ", "0"));        
        }

        /// <summary>
        /// Chinese counterpart of MdcSupplyFactory, with the same "*" and "0" sentinels around the
        /// Chinese supplier list.
        /// </summary>
        private void MdcChsSupplyFactory()
        {
            this.cboSupplyFactory.Items.Clear();
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.Items.Add(new Bind("全部", "*"));
            this.cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsChsSupplyFactory());
            this.cboSupplyFactory.Items.Add(new Bind( " ", "0"));        
        }
        #endregion

        /// <summary>
        /// Builds the grid and fills the tree for each tab still present; each tree receives the
        /// single root node that CommonFCD returns.
        /// </summary>
        public void Init()
        {
            foreach (TabPage page in this.tbcMedicine.TabPages)
            {
                switch (page.Name)
                {
                    case "tabMdcPage":
                        InitMdcGrid();
                        this.tvwMedicine.Nodes.Add(CommonFCD.GetMdcNodes());
                        break;
                    case "tabChsMdcPage":
                        InitMdcChsGrid();
                        this.tvwChsMedicine.Nodes.Add(CommonFCD.GetMdcChsNodes());
                        break;
                    default:
                        break;
                }
            }
            //供应商下拉列表
            if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
               // The supplier list follows the tab selected at startup. If both tabs were removed,
               // SelectedTab is null and the exception lands in the constructor's catch.
               MdcSupplyFactory();
            }
            else
            { 
                 MdcChsSupplyFactory();                
            }
        }
        /// <summary>
        /// 绑定药品表格
        /// </summary>
        /// <param name="dataTbl"></param>
        private void ShowData(DataTable dataTbl)
        {
            // An empty result hides the Edit and Delete columns and disables the row-level menu
            // items, since there is no row to act on. Otherwise they return to what the Western
            // rights allow. The menu is shared with the Chinese tab, so the grid bound last
            // decides its state.
            if (dataTbl.Rows.Count == 0)
            {
                this.dgveInterPlan.Columns["Edit"].Visible = false;
                this.dgveInterPlan.Columns["Delete"].Visible = false;
                this.cmsInterPlan.Items["munItemEdit"].Enabled = false;
                this.cmsInterPlan.Items["munItemDelete"].Enabled = false;
                this.cmsInterPlan.Items["mnuInPrice"].Enabled = false;
            }
            else
            {
                this.dgveInterPlan.Columns["Edit"].Visible = this.interPlanPermission.Edit;
                this.dgveInterPlan.Columns["Delete"].Visible = this.interPlanPermission.Delete;
                this.cmsInterPlan.Items["munItemEdit"].Enabled = this.interPlanPermission.Edit;
                this.cmsInterPlan.Items["munItemDelete"].Enabled = this.interPlanPermission.Delete;
                this.cmsInterPlan.Items["mnuInPrice"].Enabled = this.interPlanPermission.InPriceView;
            }
            // Binding follows the visibility changes, and the column order is reapplied afterwards
            // so the layout holds for the new data source.
            this.dgveInterPlan.DataSource = dataTbl;
            GridColumnOrder();
        }
        /// <summary>
        /// 给单元格赋值（药品）
        /// </summary>
        /// <param name="inPlan">药品采购计划</param>
        private void ShowData(InterPlanView inPlan)
        {
            // Writes the dialog's values back into the selected row instead of querying again. A
            // selected row is required, and InDate goes in as a yyyy-MM-dd string.
            this.dgveInterPlan.SelectedRows[0].Cells["BarCode"].Value = inPlan.BarCode;
            this.dgveInterPlan.SelectedRows[0].Cells["ChsCode"].Value = inPlan.ChsCode;
            this.dgveInterPlan.SelectedRows[0].Cells["Count"].Value = inPlan.Count;
            this.dgveInterPlan.SelectedRows[0].Cells["InDate"].Value = inPlan.InDate.ToString("yyyy-MM-dd");
            this.dgveInterPlan.SelectedRows[0].Cells["LicenseTitle"].Value = inPlan.LicenseTitle;
            this.dgveInterPlan.SelectedRows[0].Cells["Name"].Value = inPlan.Name;
            this.dgveInterPlan.SelectedRows[0].Cells["Price"].Value = inPlan.Price;            
            this.dgveInterPlan.SelectedRows[0].Cells["ProductionFactory"].Value = inPlan.ProductionFactory;
            this.dgveInterPlan.SelectedRows[0].Cells["ProductionFactoryCode"].Value = inPlan.ProductionFactoryCode; 
            this.dgveInterPlan.SelectedRows[0].Cells["Standards"].Value = inPlan.Standards;
            this.dgveInterPlan.SelectedRows[0].Cells["SupplyFactory"].Value = inPlan.SupplyFactory;
            this.dgveInterPlan.SelectedRows[0].Cells["SupplyFactoryCode"].Value = inPlan.SupplyFactoryCode; 
            this.dgveInterPlan.SelectedRows[0].Cells["Type"].Value = inPlan.Type;
            this.dgveInterPlan.SelectedRows[0].Cells["TypeCode"].Value = inPlan.TypeCode; 
            this.dgveInterPlan.SelectedRows[0].Cells["Unit"].Value = inPlan.Unit;
            this.dgveInterPlan.SelectedRows[0].Cells["UnitCode"].Value = inPlan.UnitCode; 
            this.dgveInterPlan.SelectedRows[0].Cells["DrugForm"].Value = inPlan.DrugForm;
            this.dgveInterPlan.SelectedRows[0].Cells["DrugFormCode"].Value = inPlan.DrugFormCode;
            this.dgveInterPlan.SelectedRows[0].Cells["Worker"].Value = inPlan.Worker;
        }
        /// <summary>
        /// 给单元格赋值（中药）
        /// </summary>
        /// <param name="inPlan">中药采购计划</param>
        private void ShowData(InterChsPlanView inPlan)
        {
            // Same in-place update for the Chinese grid; ChsMdcID is written too, so a later
            // DeleteChs uses the edited key.
            this.dgveInterChsPlan.SelectedRows[0].Cells["ChsCode"].Value = inPlan.ChsCode;
            this.dgveInterChsPlan.SelectedRows[0].Cells["ChsMdcID"].Value = inPlan.ChsMdcID;
            this.dgveInterChsPlan.SelectedRows[0].Cells["Count"].Value = inPlan.Count;
            this.dgveInterChsPlan.SelectedRows[0].Cells["InDate"].Value = inPlan.InDate.ToString("yyyy-MM-dd");
            this.dgveInterChsPlan.SelectedRows[0].Cells["Name"].Value = inPlan.Name;
            this.dgveInterChsPlan.SelectedRows[0].Cells["Price"].Value = inPlan.Price;            
            this.dgveInterChsPlan.SelectedRows[0].Cells["ProductionArea"].Value = inPlan.ProductionArea;
            this.dgveInterChsPlan.SelectedRows[0].Cells["ProductionAreaCode"].Value = inPlan.ProductionAreaCode; 
            this.dgveInterChsPlan.SelectedRows[0].Cells["Standards"].Value = inPlan.Standards;
            this.dgveInterChsPlan.SelectedRows[0].Cells["SupplyFactory"].Value = inPlan.SupplyFactory;
            this.dgveInterChsPlan.SelectedRows[0].Cells["SupplyFactoryCode"].Value = inPlan.SupplyFactoryCode; 
            this.dgveInterChsPlan.SelectedRows[0].Cells["Type"].Value = inPlan.Type;
            this.dgveInterChsPlan.SelectedRows[0].Cells["TypeCode"].Value = inPlan.TypeCode; 
            this.dgveInterChsPlan.SelectedRows[0].Cells["Unit"].Value = inPlan.Unit;
            this.dgveInterChsPlan.SelectedRows[0].Cells["UnitCode"].Value = inPlan.UnitCode; 
            this.dgveInterChsPlan.SelectedRows[0].Cells["Worker"].Value = inPlan.Worker; 
        }
        /// <summary>
        /// 绑定中药药品表格
        /// </summary>
        /// <param name="dataTbl"></param>
        private void ShowChsData(DataTable dataTbl)
        {
            // Chinese twin of ShowData: it uses interChsPlanPermission and sets the same shared
            // context-menu items.
            if (dataTbl.Rows.Count == 0)
            {
                this.dgveInterChsPlan.Columns["Edit"].Visible = false;
                this.dgveInterChsPlan.Columns["Delete"].Visible = false;
                this.cmsInterPlan.Items["munItemEdit"].Enabled = false;
                this.cmsInterPlan.Items["munItemDelete"].Enabled = false;
                this.cmsInterPlan.Items["mnuInPrice"].Enabled = false;
            }
            else
            {
                this.dgveInterChsPlan.Columns["Edit"].Visible = this.interChsPlanPermission.Edit;
                this.dgveInterChsPlan.Columns["Delete"].Visible = this.interChsPlanPermission.Delete;
                this.cmsInterPlan.Items["munItemEdit"].Enabled = this.interChsPlanPermission.Edit;
                this.cmsInterPlan.Items["munItemDelete"].Enabled = this.interChsPlanPermission.Delete;
                this.cmsInterPlan.Items["mnuInPrice"].Enabled = this.interChsPlanPermission.InPriceView;
            }
            this.dgveInterChsPlan.DataSource = dataTbl;
            GridChsColumnOrder();
        }
        #region 中药采购计划添加、编辑、删除
        /// <summary>
        /// 添加中药采购计划
        /// </summary>
        private void AddChs()
        {
            // Checked here as well because the Insert key, the menu and the Enter search path call
            // in directly, whatever the column visibility.
            if (!this.interChsPlanPermission.Add)
                return;
            InterChsPlanView interChsPlanView = new InterChsPlanView();
            // The new entry is prefilled from the tree: a tagged node gives its text as the type
            // and its Tag as the type code.
            if (this.tvwChsMedicine.SelectedNode != null)
            {
                if (this.tvwChsMedicine.SelectedNode.Tag != null)
                {
                    interChsPlanView.Type = this.tvwChsMedicine.SelectedNode.Text;
                    interChsPlanView.TypeCode = this.tvwChsMedicine.SelectedNode.Tag as string;
                }
                else
                {
                    // An untagged node is taken as the root. The type text comes from the root's
                    // first child and the code is set to "000000". A root with no children makes
                    // FirstNode null and throws.
                    interChsPlanView.Type = this.tvwChsMedicine.Nodes[0].FirstNode.Text;
                    interChsPlanView.TypeCode = "000000";
                }
            }
            // The dialog result is ignored; the list is always reloaded afterwards so a saved
            // entry appears.
            using (InterChsPlanEdit interChsPlanEdit = new InterChsPlanEdit(interChsPlanView))
            {
                interChsPlanEdit.ShowDialog();
            }
            munItemRefresh_Click(null, null);
        }
        /// <summary>
        /// 编辑中药采购计划
        /// </summary>
        private void EditChs()
        {
            if (!this.interChsPlanPermission.Edit)
                return;
            // The view model is filled from the grid's current row by DataGridExtend.ToModelValue.
            InterChsPlanView interChsPlanView = this.dgveInterChsPlan.ToModelValue(new InterChsPlanView()) as InterChsPlanView;
            using (InterChsPlanEdit interChsPlanEdit = new InterChsPlanEdit(interChsPlanView))
            {
                // On OK only the selected row is updated from CurInterChsPlanView; any other result
                // reloads the whole list.
                if (interChsPlanEdit.ShowDialog() == DialogResult.OK)
                {
                    this.ShowData(interChsPlanEdit.CurInterChsPlanView);
                }
                else
                {
                    munItemRefresh_Click(null,null);
                }
            }
        }
        /// <summary>
        /// 删除中药采购计划
        /// </summary>
        private void DeleteChs()
        {
            if (!this.interChsPlanPermission.Delete)
                return;
            // Nothing happens without a selected row. The prompt shows the entry's name, so a null
            // Name cell throws before anything is deleted.
            if (this.dgveInterChsPlan.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(string.Format("确定删除［{0}］记录吗？", this.dgveInterChsPlan.SelectedRows[0].Cells["Name"].Value.ToString()), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only a positive count from the facade removes the row from the grid;
                    // otherwise the list stays as it was and no reload follows.
                    if (this.interPlanFCD.DeleteInterChsPlan(this.dgveInterChsPlan.SelectedRows[0].Cells["ChsMdcID"].Value.ToString(), this.dgveInterChsPlan.SelectedRows[0].Cells["Name"].Value.ToString()) > 0)
                    {
                        ((DataRowView)this.dgveInterChsPlan.SelectedRows[0].DataBoundItem).Delete();
                    }
                }
            }
        }
        #endregion

        #region 药品采购计划添加、编辑、删除

        /// <summary>
        /// 添加药品采购计划
        /// </summary>
        private void Add()
        {
            // Western twin of AddChs, with the same permission check, tree prefill and
            // unconditional reload.
            if (!this.interPlanPermission.Add)
                return;
            InterPlanView interPlanView = new InterPlanView();
            if (this.tvwMedicine.SelectedNode != null)
            {
                if (this.tvwMedicine.SelectedNode.Tag != null)
                {
                    interPlanView.Type = this.tvwMedicine.SelectedNode.Text;
                    interPlanView.TypeCode = this.tvwMedicine.SelectedNode.Tag as string;
                }
                else
                {
                    // Unlike AddChs, only the type text is set for an untagged node; TypeCode
                    // keeps the value a new InterPlanView starts with.
                    interPlanView.Type = this.tvwMedicine.Nodes[0].FirstNode.Text;
                }
            }
            using (InterPlanEdit interPlanEdit = new InterPlanEdit(interPlanView))
            {
                interPlanEdit.ShowDialog();
            }
            munItemRefresh_Click(null, null);
        }
        /// <summary>
        /// 编辑药品采购计划
        /// </summary>
        private void Edit()
        {
            if (!this.interPlanPermission.Edit)
                return;
            // Builds the Western view model from the current row; OK updates that row in place,
            // and any other result reloads.
            InterPlanView interPlanView = this.dgveInterPlan.ToModelValue(new InterPlanView()) as InterPlanView;
            using (InterPlanEdit interPlanEdit = new InterPlanEdit(interPlanView))
            {
                if (interPlanEdit.ShowDialog() == DialogResult.OK)
                {
                    this.ShowData(interPlanEdit.CurInterPlanView);
                }
                else
                    munItemRefresh_Click(null, null);
            }
        }
        /// <summary>
        /// 删除药品采购计划
        /// </summary>
        private void Delete()
        {
            if (!this.interPlanPermission.Delete)
                return;
            if (this.dgveInterPlan.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(string.Format("确定删除［{0}］记录吗？", this.dgveInterPlan.SelectedRows[0].Cells["Name"].Value.ToString()), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Western plans are deleted by BarCode and Name; the row is removed from the
                    // grid only when the facade reports a positive count.
                    if (this.interPlanFCD.DeleteInterPlan(this.dgveInterPlan.SelectedRows[0].Cells["BarCode"].Value.ToString(), this.dgveInterPlan.SelectedRows[0].Cells["Name"].Value.ToString()) > 0)
                    {
                        ((DataRowView)this.dgveInterPlan.SelectedRows[0].DataBoundItem).Delete();
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Catches Insert and Home for the whole form, before a focused control sees them, and
        /// routes them to the current tab's Add or Edit. Returning true marks the key as used, so a
        /// focused text box does not receive Home either.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                switch (keyData)
                {

                    case (Keys.Insert)://插入
                        if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        {
                            Add();
                        }
                        else
                        {
                            AddChs();
                        }
                        return true;
                    case (Keys.Home)://修改
                        if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                            Edit();
                        else
                            EditChs();                        
                        return true;
                    // Delete is not handled here; the grids' KeyDown handlers react to it only
                    // while a grid has focus.
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception ex)
            {
                // Any exception from Add or Edit, such as a missing selected tab or row, is
                // shown as a message and the key goes on to normal processing.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void dgveInterPlan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row, so only data rows open the editor, and only with
                // the Edit right.
                if (e.RowIndex > -1)
                {
                    if (this.interPlanPermission.Edit)
                        Edit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the Western grid for the selected node and the current supplier filter. It is also
        /// the form's reload routine: other handlers call it with null arguments, which works
        /// because only SelectedNode and cboSupplyFactory.Tag are read.
        /// </summary>
        private void tvwMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The pinyin box is cleared because the tree listing replaces any earlier search
                // result.
                this.txtChsCode.Text = "";
                string supplyCode = "*";
                if (this.cboSupplyFactory.Tag != null)
                {
                    // The Tag holds the Code of the chosen Bind. A non-string Tag would become
                    // null here and fall to the default branches below.
                    supplyCode = this.cboSupplyFactory.Tag as string;
                }
                if (this.tvwMedicine.SelectedNode != null)
                {
                    DataTable dataTbl = new DataTable();
                    // This assigns a reference, not a copy, so from here the toolbar and menu
                    // checks follow the Western rights.
                    this.SelectPlanPermission= this.interPlanPermission;
                    // An untagged node lists every category; a tagged node's Tag is the type code
                    // used to filter.
                    if (this.tvwMedicine.SelectedNode.Tag == null)
                    {
                        // A "*" code lists everything, "0" calls the BySFNull query, and any other
                        // code, say "S1", calls GetInterPlanBySF("S1").
                        switch (supplyCode)
                        { 
                            case "*":
                                dataTbl = this.interPlanFCD.GetInterPlan();
                                break;
                            case "0":
                                    dataTbl = this.interPlanFCD.GetInterPlanBySFNull();
                                break;
                            default:
                                dataTbl = this.interPlanFCD.GetInterPlanBySF(supplyCode);
                                break;
                        }
                        // The label joins node text and row count; a node "X" with 12 rows shows
                        // "X:12条记录".
                        this.lblMsg.Text = string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        this.ShowData(dataTbl);
                    }
                    else
                    {
                        // Only this branch reapplies CheckRolePermission, and it runs before
                        // ShowData, so ShowData's empty-result rules win over the column
                        // visibility it sets.
                        CheckRolePermission();
                        switch (supplyCode)
                        { 
                            case "*":
                                dataTbl = this.interPlanFCD.GetInterPlan(this.tvwMedicine.SelectedNode.Tag as string);
                                break;
                            case "0":
                                    dataTbl = this.interPlanFCD.GetInterPlanBySFNull(this.tvwMedicine.SelectedNode.Tag as string);
                                break;
                            default:
                                dataTbl = this.interPlanFCD.GetInterPlanBySF(this.tvwMedicine.SelectedNode.Tag as string, supplyCode);
                                break;
                        }
                        this.lblMsg.Text = string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                            this.ShowData(dataTbl);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        
        }

        private void dgveInterPlan_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header and row-header clicks carry index -1 and are skipped. Clicks in ordinary
                // data columns fall through the switch and do nothing.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    switch (this.dgveInterPlan.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            this.Delete();
                            break;
                        case "Add":
                            this.Add();
                            break;
                        case "Edit":
                            this.Edit();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtChsCode_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also bound to the 系统进货 menu item. The automatic-plan form receives the selected category
        /// name, or "全部" when nothing or the untagged root is selected, plus which medicine kind
        /// the current tab holds.
        /// </summary>
        private void btnAutoPlan_Click(object sender, EventArgs e)
        {
            try
            {
                string typeTxt = "全部";
                MdcType mdcType = MdcType.Medicine;
                switch (this.tbcMedicine.SelectedTab.Name)
                {
                    case "tabMdcPage":
                        if (this.tvwMedicine.SelectedNode != null)
                        {
                            if (this.tvwMedicine.SelectedNode.Tag != null)
                            {
                                typeTxt = this.tvwMedicine.SelectedNode.Text;
                            }
                        }
                        mdcType = MdcType.Medicine;
                        break;
                    case "tabChsMdcPage":
                        if (this.tvwChsMedicine.SelectedNode != null)
                        {
                            if (this.tvwChsMedicine.SelectedNode.Tag != null)
                            {
                                typeTxt = this.tvwChsMedicine.SelectedNode.Text;
                            }
                        }
                        mdcType = MdcType.ChsMedicine;                        
                        break;
                }
                // The form opens maximized and modal, and afterwards the current tab is reloaded
                // so any generated entries show up.
                using (AutoInterPlan autoInterPlan = new AutoInterPlan(typeTxt,mdcType))
                {
                    autoInterPlan.WindowState = FormWindowState.Maximized;
                    autoInterPlan.ShowDialog();
                }
                munItemRefresh_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Chinese twin of tvwMedicine_AfterSelect, with the same supplier sentinels, the same
        /// reload role and the same label format.
        /// </summary>
        private void tvwChsMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.txtChsCode.Text = "";
                string supplyCode = "*";
                if (this.cboSupplyFactory.Tag != null)
                {
                    supplyCode = this.cboSupplyFactory.Tag as string;
                }
                if (this.tvwChsMedicine.SelectedNode != null)
                {
                    DataTable dataTbl = new DataTable();
                    // From here the toolbar and menu checks follow the Chinese rights, through a
                    // shared reference.
                    this.SelectPlanPermission = this.interChsPlanPermission;
                    if (this.tvwChsMedicine.SelectedNode.Tag == null)
                    {
                        switch (supplyCode)
                        {
                            case "*":
                                dataTbl = this.interPlanFCD.GetInterChsPlan();
                                break;
                            case "0":
                                    dataTbl = this.interPlanFCD.GetInterChsPlanBySFNull();
                                break;
                            default:
                                dataTbl = this.interPlanFCD.GetInterChsPlanBySF(supplyCode);
                                break;
                        }
                        this.lblMsg.Text = string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        this.ShowChsData(dataTbl);
                    }
                    else
                    {
                        // As on the Western tab, only the tagged branch reapplies
                        // CheckRolePermission, before ShowChsData adjusts for an empty result.
                        this.CheckRolePermission();
                        switch (supplyCode)
                        {
                            case "*":
                                dataTbl = this.interPlanFCD.GetInterChsPlan(this.tvwChsMedicine.SelectedNode.Tag as string);
                                break;
                            case "0":
                                    dataTbl = this.interPlanFCD.GetInterChsPlanBySFNull(this.tvwChsMedicine.SelectedNode.Tag as string);
                                break;
                            default:
                                dataTbl = this.interPlanFCD.GetInterChsPlanBySF(this.tvwChsMedicine.SelectedNode.Tag as string, supplyCode); break;
                        }
                        this.lblMsg.Text = string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        this.ShowChsData(dataTbl);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wired to CellClick in the designer, as on the Western grid, so a click anywhere in an
        /// action cell counts, not only one on its icon.
        /// </summary>
        private void dgveInterChsPlan_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    switch (this.dgveInterChsPlan.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            this.DeleteChs();
                            break;
                        case "Add":
                            this.AddChs();
                            break;
                        case "Edit":
                            this.EditChs();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInterChsPlan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header double-clicks (RowIndex -1) are ignored; data rows open the Chinese
                // editor only with the Edit right.
                if (e.RowIndex > -1)
                {
                    if (this.interChsPlanPermission.Edit)
                        EditChs();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }        
        }

        /// <summary>
        /// Shows the shared context menu at the pointer, converted to form coordinates because the
        /// form is the anchor. A right-click does not change the selected row, so menu actions
        /// apply to the row selected before.
        /// </summary>
        private void dgveInterPlan_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.cmsInterPlan.Show(this, this.PointToClient(MousePosition));
            }
        }

        /// <summary>
        /// Routes to the current tab's Add; both Add methods repeat the permission check.
        /// </summary>
        private void munItemAdd_Click(object sender, EventArgs e)
        {
            if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                Add();
            else
            { 
                AddChs();            
            }
        }

        /// <summary>
        /// Routes to the current tab's editor; an exception, such as having no row to read, is
        /// shown as a message.
        /// </summary>
        private void munItemEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    Edit();
                else
                    EditChs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Routes to the current tab's delete, which still asks for confirmation and needs a
        /// selected row.
        /// </summary>
        private void munItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    Delete();
                else
                    DeleteChs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the current tab through its AfterSelect handler. Add, Edit, the automatic plan
        /// and the clear action all use this after their dialogs close.
        /// </summary>
        private void munItemRefresh_Click(object sender, EventArgs e)
        {
            try
            {
            if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                this.tvwMedicine_AfterSelect(null, null);
            else
                this.tvwChsMedicine_AfterSelect(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Chinese grid's right-click, showing the same shared menu at the pointer.
        /// </summary>
        private void dgveInterChsPlan_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.cmsInterPlan.Show(this, this.PointToClient(MousePosition));
            }
        }

        private void InterPlanFrm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also bound to 全部清空. After confirmation it deletes every plan of the current tab's kind
        /// through the no-argument facade call, not just the rows on screen, and then reloads.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("是否确定清除所有采购计划？", "选择", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        this.interPlanFCD.DeleteInterPlan();
                        this.tvwMedicine_AfterSelect(null, null);
                    }
                    else
                    {
                        this.interPlanFCD.DeleteInterChsPlan();
                        this.tvwChsMedicine_AfterSelect(null, null);                    
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 默认选中节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InterPlanFrm_Shown(object sender, EventArgs e)
        {
            // Selecting the root's first child is what triggers the first data load, through the
            // tree's AfterSelect. Each root needs at least one child, or FirstNode is null.
            if (this.tbcMedicine.TabPages.Contains(tabMdcPage))
            {
                this.tvwMedicine.SelectedNode  = this.tvwMedicine.Nodes[0].FirstNode;
            }
            if (this.tbcMedicine.TabPages.Contains(tabChsMdcPage))
            {
                this.tvwChsMedicine.SelectedNode = this.tvwChsMedicine.Nodes[0].FirstNode;
            }
        }
        /// <summary>
        ///页面转换时，重置权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbcMedicine_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Points SelectPlanPermission at the newly shown tab's rights, reapplies the column
            // layout and permissions, swaps the supplier list, and then reloads.
            try
            {
                if (this.tbcMedicine.SelectedTab.Name == "tabChsMdcPage")
                {
                    this.SelectPlanPermission = this.interChsPlanPermission;
                    GridChsColumnOrder();
                    this.CheckRolePermission();
                    // The supplier list is refilled and the filter reset before the reload, so no
                    // code from the other tab is applied.
                    this.MdcChsSupplyFactory(); 
                    this.cboSupplyFactory.Tag = null;
                    this.tvwChsMedicine_AfterSelect(null, null);
                }
                else
                {
                    this.SelectPlanPermission = this.interPlanPermission;
                    GridColumnOrder();
                    this.CheckRolePermission();
                    this.MdcSupplyFactory();
                    this.cboSupplyFactory.Tag = null;
                    this.tvwMedicine_AfterSelect(null, null);
                }
                // Cleared after the reload, so the record count written by AfterSelect stays blank
                // until the next selection.
                this.lblMsg.Text = "";
                this.txtChsCode.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        
        }

        /// <summary>
        /// Prints the current tab's plan report on A4 behind a wait cursor; progress arrives
        /// through ReportTemplate.Completed, which the constructor subscribed.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (this.tbcMedicine.SelectedTab.Name == "tabChsMdcPage")
                    ReportTemplate.InterChsPlanReport(GBMMS_PaperSize.A4);
                else
                    ReportTemplate.InterPlanReport(GBMMS_PaperSize.A4);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is restored, Completing(100) ends the progress display for Completed
                // listeners, and the failure is shown.
                this.Cursor = Cursors.Default;
                Completing(100);
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // Also bound to the 导出到Excel menu item. The name is a category prefix plus
                // DateTime.Now in yyMMdd form, two digits each for year, month and day. The form
                // is passed as the second argument, and progress comes back through
                // ExcelCompelete.
                if (this.tbcMedicine.SelectedTab.Name == "tabChsMdcPage")
                    this.dgveInterChsPlan.ToExcel("中药采购计划" + DateTime.Now.ToString("yyMMdd"), this);
                else
                    dgveInterPlan.ToExcel("药品采购计划" + DateTime.Now.ToString("yyMMdd"), this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInterChsPlan_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The Delete key acts only while this grid has focus, and DeleteChs still asks for
                // confirmation.
                if (e.KeyCode == Keys.Delete)
                {
                    this.DeleteChs();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInterPlan_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Western counterpart: Delete on the focused grid asks for confirmation, then
                // deletes by BarCode and Name.
                if (e.KeyCode == Keys.Delete)
                {
                    this.Delete();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the plan search with true for the Western tab and false for the Chinese tab,
        /// relaying its progress through Completing; nothing here reads the search form after it
        /// closes.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            if (this.tbcMedicine.SelectedTab.Name == "tabChsMdcPage")
            {
                using (FindInPlanFrm findInPlan = new FindInPlanFrm(false))
                {
                    findInPlan.Completed+=new FindInPlanFrm.CompleteHandler(this.Completing);
                    findInPlan.ShowDialog();
                }
            }
            else
            {
                using (FindInPlanFrm findInPlan = new FindInPlanFrm(true))
                {
                    findInPlan.Completed+=new FindInPlanFrm.CompleteHandler(this.Completing);
                    findInPlan.ShowDialog();
                }
            }
        }

        private void nmuFind_Click(object sender, EventArgs e)
        {
            // The menu item reuses the toolbar handler; the null arguments are never read.
            btnFind_Click(null,null);
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter runs a pinyin-code search on the current tab and then opens an editor
                // based on what it found. The box upper-cases input and holds at most 25
                // characters, as set in the designer.
                if (e.KeyCode == Keys.Enter)
                {
                    string strChsCode = this.txtChsCode.Text;
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")//药品搜索
                    {
                        // An empty box reloads the tree listing instead of searching, and the
                        // editor logic below still runs on that listing.
                        if (!strChsCode.Equals(""))
                        {
                            DataTable dataTbl = this.interPlanFCD.GetInterPlanByChsCode(strChsCode);
                            this.lblMsg.Text = string.Format("找到:{0}条记录", dataTbl.Rows.Count);
                            this.ShowData(dataTbl);
                        }
                        else
                        {
                            this.tvwMedicine_AfterSelect(null, null);
                        }
                    }
                    else//中药搜索
                    {
                        if (!strChsCode.Equals(""))
                        {
                            DataTable dataTbl = this.interPlanFCD.GetInterChsPlanByChsCode(strChsCode);
                            this.lblMsg.Text = string.Format("找到:{0}条记录", dataTbl.Rows.Count);
                            this.ShowChsData(dataTbl);
                        }
                        else
                        {
                            this.tvwChsMedicine_AfterSelect(null, null);
                        }
                    }
                    // Exactly one row with a selection opens Edit for it, no selected row opens
                    // Add, and several rows are left for the user. For example, a search matching
                    // one plan opens its editor, and one matching nothing opens the Add dialog.
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (this.dgveInterPlan.SelectedRows.Count > 0)
                        {
                            if (this.dgveInterPlan.RowCount == 1)
                                this.Edit();
                        }
                        else
                            this.Add();
                    }
                    else
                    {
                        if (this.dgveInterChsPlan.SelectedRows.Count > 0)
                        {
                            if (this.dgveInterChsPlan.RowCount == 1)
                                this.EditChs();
                        }
                        else
                            this.AddChs();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The chosen Bind's Code goes into Tag, the supplier filter the AfterSelect
                // handlers read. If SelectedItem is not a Bind, Tag keeps its earlier value.
                Bind selectedSupplyFactory = this.cboSupplyFactory.SelectedItem as Bind;
                if (selectedSupplyFactory != null)
                    this.cboSupplyFactory.Tag = selectedSupplyFactory.Code;

                // The details button is enabled only for a real supplier code, never for the "*"
                // or "0" sentinels.
                this.btnSupplyFactory.Enabled = false;
                if (this.cboSupplyFactory.Tag != null)
                {
                    if ((!this.cboSupplyFactory.Tag.ToString().Equals("0")) & (!this.cboSupplyFactory.Tag.ToString().Equals("*")))
                    {
                        this.btnSupplyFactory.Enabled = true;
                    }
                }
        
                // Processes queued window messages, such as repaints of the combo and the button,
                // before the reload query runs.
                Application.DoEvents();

                // Reloads the current tab with the new filter; the tree selection stays as it was.
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    this.tvwMedicine_AfterSelect(null, null);
                }
                else
                {
                    this.tvwChsMedicine_AfterSelect(null, null);
                }
            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



        }

        private void btnSupply_Click(object sender, EventArgs e)
        {
            // The supply form gets true on the Western tab and false otherwise; its progress is
            // relayed through Completing.
            MdcSupplyFrm msform = null;

            if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
                msform = new MdcSupplyFrm(true);
            }
            else
            {
                msform = new MdcSupplyFrm(false);
            }
            
            using (msform)
            {
                msform.Completed += new MdcSupplyFrm.CompleteHandler(this.Completing);
                msform.ShowDialog();
            }
        
        }

        /// <summary>
        /// Opens price analysis for the current row. On OK the chosen supplier's name and code are
        /// written to the model, to the selected row's cells and to the database through
        /// UpdateInterPlan or UpdateInterChsPlan.
        /// </summary>
        private void mnuInPrice_Click(object sender, EventArgs e)
        {
            InPriceFrm inprice = null;
            try
            {
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                { 
                    InterPlanView ipv = dgveInterPlan.ToModelValue(new InterPlanView()) as InterPlanView;
                    inprice = new InPriceFrm(ipv);
                    inprice.Completed += new InPriceFrm.CompleteHandler(Completing);
                    if (inprice.ShowDialog() == DialogResult.OK)
                    {
                        // SupplyFactoryBind supplies both Name and Code. A null value throws here
                        // and ends in the catch below, before anything is saved.
                        ipv.SupplyFactory =  inprice.SupplyFactoryBind.Name;
                        ipv.SupplyFactoryCode = inprice.SupplyFactoryBind.Code;
                        this.dgveInterPlan.SelectedRows[0].Cells["SupplyFactory"].Value = ipv.SupplyFactory;
                        this.dgveInterPlan.SelectedRows[0].Cells["SupplyFactoryCode"].Value = ipv.SupplyFactoryCode;
                        interPlanFCD.UpdateInterPlan(ipv);
                    }
                }
                else
                {
                    // Chinese path: the same supplier write-back to model, row cells and database,
                    // through UpdateInterChsPlan.
                    InterChsPlanView icpv = this.dgveInterChsPlan.ToModelValue(new InterChsPlanView()) as InterChsPlanView;
                    inprice = new InPriceFrm(icpv);
                    inprice.Completed += new InPriceFrm.CompleteHandler(Completing);
                    if (inprice.ShowDialog() == DialogResult.OK)
                    {
                        icpv.SupplyFactory = inprice.SupplyFactoryBind.Name;
                        icpv.SupplyFactoryCode = inprice.SupplyFactoryBind.Code;
                        this.dgveInterChsPlan.SelectedRows[0].Cells["SupplyFactory"].Value = icpv.SupplyFactory;
                        this.dgveInterChsPlan.SelectedRows[0].Cells["SupplyFactoryCode"].Value = icpv.SupplyFactoryCode;
                        interPlanFCD.UpdateInterChsPlan(icpv);
                    }
                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (inprice != null)
                    inprice.Dispose();
            }
        }

        /// <summary>
        /// Shows details for the supplier picked in the filter. The button is enabled only for real
        /// supplier codes, and a selection that is not a Bind does nothing.
        /// </summary>
        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            frmSupplyFactoryInfo spch = null;
            
            Bind sBind = this.cboSupplyFactory.SelectedItem as Bind;
            if (sBind != null)
            {
                spch = new frmSupplyFactoryInfo(sBind.Code,sBind.Name,true,false);
                spch.ShowDialog();
            }
        }

   
    }
}
