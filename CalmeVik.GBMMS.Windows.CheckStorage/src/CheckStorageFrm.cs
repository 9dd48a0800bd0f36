/*
 * Runs a two-tab stocktaking window, one tab for Western and one for Chinese medicines, each
 * pairing a category tree with a read-only grid. The constructor builds grids and trees for the
 * tabs that configuration keeps, reads the role's permissions, then runs the tab-change handler,
 * which loads data and picks the permission set for the active tab. Every list reload goes through
 * a tree AfterSelect handler that queries CheckStorageFCD for uncounted or counted rows in the
 * date range and rebinds the grid; barcode, ID and pinyin-code searches rebind the same grids
 * directly. Counting always goes through the active grid's double-click handler, which the button,
 * context menu, Home key and searches all call with null arguments. Progress from exports, reports
 * and searches is forwarded through the single Completed event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Windows.Report;

namespace CalmeVik.GBMMS.Windows.CheckStorage
{
    /// <summary>
    /// 库存盘点窗体
    /// </summary>
    public partial class CheckStorageFrm : Form
    {
        /// <summary>
        /// Source of every grid query on this form: the uncounted and counted lists, by category or
        /// in full, and the barcode, ID and code searches all come from its methods.
        /// </summary>
        CheckStorageFCD checkStorageFCD = new CheckStorageFCD();//库存盘点
        /// <summary>
        /// Supplies the role's permission rows in GetRolePermission; its DBCompleted progress is
        /// also forwarded through Completing.
        /// </summary>
        UserFCD userFCD = new UserFCD();//权限
        /// <summary>
        /// Western-tab permissions, filled from the rows returned for the X31 parent code.
        /// </summary>
        private CheckStoragePermission checkStoragePermission = new CheckStoragePermission();
        /// <summary>
        /// Chinese-tab permissions, filled from the rows returned for the Z31 parent code.
        /// </summary>
        private CheckStoragePermission checkChsStoragePermission = new CheckStoragePermission();
        /// <summary>
        /// Drives the shared buttons and menu items. tbcMedicine_SelectedIndexChanged assigns one
        /// of the two objects above to it, so afterwards it is that same instance, not a copy, and
        /// changes to one show in the other.
        /// </summary>
        private CheckStoragePermission selectCheckStoragePermission = new CheckStoragePermission();

        /// <summary>
        /// 库存盘点
        /// </summary>
        public CheckStorageFrm()
        {
            // The designer controls must exist before Init touches tabs, grids and trees.
            InitializeComponent();
            // Init runs first: it drops tabs that system configuration turns off and builds grids
            // and trees for the tabs left; GetRolePermission may then remove more tabs.
            Init();

            // At this point selectCheckStoragePermission is still the fresh object from its field
            // initializer, so the button states it sets are replaced by the call below.
            GetRolePermission();

            // Called directly because no tab selection change happens during construction; it
            // loads the active tab, binds selectCheckStoragePermission to that tab's permissions
            // and reapplies the button states.
            this.tbcMedicine_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Fills the two per-tab permission objects for the logged-in role, then applies them. Role
        /// 0 gets all three objects rebuilt with true; any other role keeps the field-initialized
        /// objects and switches flags on one at a time from the permission rows, never back off.
        /// </summary>
        private void GetRolePermission()
        {
            //系统管理员权限
            if (UserLogin.RoleID == 0)
            {
                checkStoragePermission = new CheckStoragePermission(true);
                checkChsStoragePermission = new CheckStoragePermission(true);
                selectCheckStoragePermission = new CheckStoragePermission(true);
            }
            else
            {
                //药品
                DataTable dataTbl = this.userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X31");
                // Any returned row makes the tab viewable; an empty table never sets View, so the
                // tab's fate rests on the object's initial value.
                foreach (DataRow row in dataTbl.Rows)
                {
                    checkStoragePermission.View = true;
                    // The Code column is read as text, so a numeric or DBNull value is compared in
                    // its string form.
                    string code = row["Code"].ToString();
                    // Only the four characters starting at index 1 are compared, so each Code must
                    // be at least five characters long or Substring throws; this runs from the
                    // constructor outside any try block, so that exception leaves the constructor.
                    code = code.Substring(1, 4);

                    // Each check is independent and compares strings; a duplicate row only sets
                    // the same flag again.
                    if (PermissionConst.CheckStorage_Check.ToString().Equals(code))
                    {
                        checkStoragePermission.CheckStorage = true;
                    }

                    if (PermissionConst.CheckStorage_Find.ToString().Equals(code))
                    {
                        checkStoragePermission.Find = true;
                    }

                    if (PermissionConst.CheckStorage_Excel.ToString().Equals(code))
                    {
                        checkStoragePermission.Excel = true;
                    }

                    if (PermissionConst.CheckStorage_Report.ToString().Equals(code))
                    {
                        checkStoragePermission.Report = true;
                    }
                }

                //中药
                DataTable dataTbl2 = this.userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z31");
                // Same matching as the Western loop, against the Z31 rows; the checks are in a
                // different order, which changes nothing because each is independent.
                foreach (DataRow row in dataTbl2.Rows)
                {
                    checkChsStoragePermission.View = true;
                    string code = row["Code"].ToString();
                    code = code.Substring(1, 4);

                    if (PermissionConst.CheckStorage_Check.ToString().Equals(code))
                    {
                        checkChsStoragePermission.CheckStorage = true;
                    }

                    if (PermissionConst.CheckStorage_Excel.ToString().Equals(code))
                    {
                        checkChsStoragePermission.Excel = true;
                    }

                    if (PermissionConst.CheckStorage_Find.ToString().Equals(code))
                    {
                        checkChsStoragePermission.Find = true;
                    }

                    if (PermissionConst.CheckStorage_Report.ToString().Equals(code))
                    {
                        checkChsStoragePermission.Report = true;
                    }
                }
            }

            // Applies tab removals and button states at once; the constructor reapplies them
            // through tbcMedicine_SelectedIndexChanged.
            CheckRolePermission();
        }

        /// <summary>
        /// 权限检查
        /// </summary>
        private void CheckRolePermission()
        {
            // Tab removal uses each tab's own View flag, while the buttons below use only the
            // active tab's set, so every tab switch must call this again, as
            // tbcMedicine_SelectedIndexChanged does. A tab that Init already removed stays
            // removed.
            if (!checkStoragePermission.View)
            {
                //药品窗口
                this.tbcMedicine.TabPages.Remove(this.tabMdcPage);
            }

            if (!checkChsStoragePermission.View)
            {
                //中药窗口
                this.tbcMedicine.TabPages.Remove(this.tabChsMdcPage);
            }

            // Each button and its context-menu twin share one flag; the Report button has no menu
            // twin.
            this.btnCheckStorage.Enabled = this.mnuCheckStorage.Enabled = selectCheckStoragePermission.CheckStorage;
            this.btnFind.Enabled = this.mnuFind.Enabled = selectCheckStoragePermission.Find;
            this.btnExcel.Enabled = this.mnuToExcel.Enabled = selectCheckStoragePermission.Excel;
            // Nothing here re-enables a button later except the radio handlers and this method, so
            // these flags are the source of truth for button state.
            this.btnReport.Enabled = selectCheckStoragePermission.Report;
        }

        

        /// <summary>
        /// 初始化系统
        /// </summary>
        private void Init()
        {
            // Any failure here is shown in a message box and construction continues with whatever
            // was already set up.
            try
            {
                // Configuration decides first which medicine kinds this install shows at all,
                // before any role check.
                if (!SysDispositionFCD.Medicine)
                {
                    //药品显示与否
                    this.tbcMedicine.TabPages.Remove(this.tabMdcPage);
                }
                if (!SysDispositionFCD.MedicineChinese)
                {
                    //中药显示与否
                    this.tbcMedicine.TabPages.Remove(this.tabChsMdcPage);
                }

                //快捷选择时间
                this.dtpStart.Value = DateTime.Now.Date.AddMonths(-1);
                // Together with the start value above, the default range runs from one month back
                // to today, both trimmed to midnight.
                this.dtpEnd.Value = DateTime.Now.Date;

                // Only tabs still present get columns and a tree root, so a tab dropped by
                // configuration has an empty tree; CheckStorageFrm_Shown relies on this by
                // checking TabPages before touching Nodes[0].
                foreach (TabPage t in this.tbcMedicine.TabPages)
                {
                    // Tabs are told apart by their designer Name, the same strings every handler
                    // on this form compares against.
                    switch (t.Name)
                    {
                        case "tabMdcPage":
                            InitMdcGrid();
                            // The added root's children are what CheckStorageFrm_Shown selects
                            // first; a node's Tag decides in tvwMedicine_AfterSelect whether a
                            // category filter is used.
                            this.tvwMedicine.Nodes.Add(CommonFCD.GetMdcNodes());
                            break;
                        case "tabChsMdcPage":
                            InitMdcChsGrid();
                            this.tvwChsMedicine.Nodes.Add(CommonFCD.GetMdcChsNodes());
                            break;
                    }
                }

                // All progress sources feed Completing, so one Completed subscriber sees export,
                // permission-load and report progress alike.
                this.dgveMdcCheckStorage.ExcelCompelete += this.Completing;
                this.dgveMdcChsCheckStorage.ExcelCompelete += this.Completing;
                userFCD.DBCompleted += this.Completing;
                // Subscribed through the type name, unlike the per-instance sources above.
                ReportTemplate.Completed += this.Completing;
                this.Disposed += delegate { ReportTemplate.Completed -= this.Completing; };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 完成
        /// </summary>
        public event CompleteHandler Completed;
        /// <summary>
        /// Progress signature shared by Completed and every forwarded source; the int is passed on
        /// unchanged.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// Raises Completed only when something subscribed; btnReport_Click also calls it directly
        /// with 100 after a failed report.
        /// </summary>
        private void Completing(int present)
        {
            if (Completed != null)
            {
                Completed(present);
            }
        }

        /// <summary>
        /// Lays out the Western grid by column Name, so each name here must match one created in
        /// InitMdcGrid, or the indexer yields null and the property access throws. DisplayIndex
        /// values are set from 0 upward, so each assignment lands its column in its final slot.
        /// Called after building the columns and after each rebinding in ShowData.
        /// </summary>
        private void GridColumnOrder()
        {
            this.dgveMdcCheckStorage.Columns["Type"].DisplayIndex = 0;
            this.dgveMdcCheckStorage.Columns["BarCode"].DisplayIndex = 1;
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
            this.dgveMdcCheckStorage.Columns["Location"].DisplayIndex = 12;
            this.dgveMdcCheckStorage.Columns["Count"].DisplayIndex = 13;
            this.dgveMdcCheckStorage.Columns["CheckCount"].DisplayIndex = 14;
            this.dgveMdcCheckStorage.Columns["RetailDate"].DisplayIndex = 15;
            this.dgveMdcCheckStorage.Columns["Worker"].DisplayIndex = 16;
            // The code columns go last; they are hidden further down.
            this.dgveMdcCheckStorage.Columns["TypeCode"].DisplayIndex = 17;
            this.dgveMdcCheckStorage.Columns["UnitCode"].DisplayIndex = 18;
            this.dgveMdcCheckStorage.Columns["ProductionFactoryCode"].DisplayIndex = 19;

            // Widths are reapplied on every rebinding, so manual resizing by the user is lost on
            // each reload.
            this.dgveMdcCheckStorage.Columns["RetailDate"].Width = 70;
            this.dgveMdcCheckStorage.Columns["Worker"].Width = 60;

            this.dgveMdcCheckStorage.Columns["Type"].Width = 70;
            this.dgveMdcCheckStorage.Columns["Name"].Width = 100;
            this.dgveMdcCheckStorage.Columns["Unit"].Width = 40;
            this.dgveMdcCheckStorage.Columns["Count"].Width = 60;
            this.dgveMdcCheckStorage.Columns["InPrice"].Width = 60;
            this.dgveMdcCheckStorage.Columns["OutPrice"].Width = 60;
            this.dgveMdcCheckStorage.Columns["CheckCount"].Width = 60;
            this.dgveMdcCheckStorage.Columns["ProductionFactory"].Width = 100;
            this.dgveMdcCheckStorage.Columns["LicenseTitle"].Width = 60;
            this.dgveMdcCheckStorage.Columns["Standards"].Width = 60;

            // This later assignment wins, so CheckCount ends up 40 wide, the same as in the
            // Chinese grid.
            this.dgveMdcCheckStorage.Columns["CheckCount"].Width = 40;

            this.dgveMdcCheckStorage.RowHeadersWidth = 25;

            //隐藏部分列
            this.dgveMdcCheckStorage.Columns["TypeCode"].Visible = false;
            // The code columns stay bound but hidden, so their values remain in the rows without
            // being shown.
            this.dgveMdcCheckStorage.Columns["UnitCode"].Visible = false;
            this.dgveMdcCheckStorage.Columns["ProductionFactoryCode"].Visible = false;
            this.dgveMdcCheckStorage.Columns["BatchNumber"].Visible = false;
            this.dgveMdcCheckStorage.Columns["ProductionDate"].Visible = false;
            this.dgveMdcCheckStorage.Columns["EffectiveDate"].Visible = false;
            this.dgveMdcCheckStorage.Columns["InPrice"].Visible = false;
            this.dgveMdcCheckStorage.Columns["OutPrice"].Visible = false;
            // CheckCount, RetailDate and Worker start hidden; the load and search handlers show
            // them only in counted mode.
            this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = false;
            // InStorageDate gets no DisplayIndex above, so it keeps its place in add order and
            // stays hidden.
            this.dgveMdcCheckStorage.Columns["InStorageDate"].Visible = false;
            this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = false;

        }

        /// <summary>
        /// Builds the Western grid's columns by hand. With automatic generation off, only these
        /// columns appear, each bound to the DataTable column named in DataPropertyName; every
        /// column is unsortable, so rows stay in query order. The add order is not the display
        /// order: GridColumnOrder rearranges it at the end.
        /// </summary>
        private void InitMdcGrid()
        {
            //列头
            this.dgveMdcCheckStorage.Columns.Clear();//清除所有列
            // Without this, binding a DataTable would add a column for every table column
            // alongside these.
            this.dgveMdcCheckStorage.AutoGenerateColumns = false;
            this.dgveMdcCheckStorage.ColumnHeadersHeight = 30;

            DataGridViewTextBoxColumn col;
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "分类";//列头显示文本
            col.DataPropertyName = "Type";
            col.Name = "Type";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);
            //药品名称
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "名称";//列头显示文本
            col.DataPropertyName = "Name";
            col.Name = "Name";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);
            //单位
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "单位";//列头显示文本
            col.DataPropertyName = "Unit";
            col.Name = "Unit";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);

            NumEditDataGridViewColumn numEditCol;
            numEditCol = new NumEditDataGridViewColumn();
            numEditCol.HeaderText = "库存数量";
            numEditCol.DataPropertyName = "Count";
            numEditCol.Name = "Count";
            // Western stock counts use DecimalLength 0, while the Chinese grid uses 3 for the same
            // column.
            numEditCol.DecimalLength = 0;
            numEditCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(numEditCol);

            numEditCol = new NumEditDataGridViewColumn();
            // The 盈亏数量 column is filled only by the counted-mode queries; uncounted mode hides it.
            numEditCol.HeaderText = "盈亏数量";
            numEditCol.DataPropertyName = "CheckCount";
            numEditCol.Name = "CheckCount";
            numEditCol.DecimalLength = 0;
            numEditCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(numEditCol);
            //进价
            numEditCol = new NumEditDataGridViewColumn();
            numEditCol.HeaderText = "进货单价";
            numEditCol.DataPropertyName = "InPrice";
            numEditCol.Name = "InPrice";
            // Prices use DecimalLength 2 here against 4 in the Chinese grid.
            numEditCol.DecimalLength = 2;
            numEditCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(numEditCol);
            //售价
            numEditCol = new NumEditDataGridViewColumn();
            numEditCol.HeaderText = "出售单价";
            numEditCol.DataPropertyName = "OutPrice";
            numEditCol.Name = "OutPrice";
            numEditCol.DecimalLength = 2;
            numEditCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(numEditCol);
            //生产厂商
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "生产厂商";//列头显示文本
            col.DataPropertyName = "ProductionFactory";
            col.Name = "ProductionFactory";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);
            //批准文号
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "批准文号";//列头显示文本
            col.DataPropertyName = "LicenseTitle";
            col.Name = "LicenseTitle";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);
            //规格
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "规格";//列头显示文本
            col.DataPropertyName = "Standards";
            col.Name = "Standards";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);
            //产品批号
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "产品批号";//列头显示文本
            col.DataPropertyName = "BatchNumber";
            col.Name = "BatchNumber";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);

            CalendarColumn calCol;
            //生产日期
            calCol = new CalendarColumn();
            calCol.HeaderText = "生产日期";
            calCol.DataPropertyName = "ProductionDate";
            calCol.Name = "ProductionDate";
            calCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(calCol);
            //有效日期
            calCol = new CalendarColumn();
            calCol.HeaderText = "有效日期";
            calCol.DataPropertyName = "EffectiveDate";
            calCol.Name = "EffectiveDate";
            calCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(calCol);
            // BarCode is the key the count dialog needs; dgveMdcCheckStorage_CellDoubleClick reads
            // it from the selected row by this Name, so renaming it breaks counting.
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "条形码";//列头显示文本
            col.DataPropertyName = "BarCode";
            col.Name = "BarCode";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);

            //------分类编号
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "分类代码";//列头显示文本
            col.DataPropertyName = "TypeCode";
            col.Name = "TypeCode";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);
            //------单位编号
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "单位代码";//列头显示文本
            col.DataPropertyName = "UnitCode";
            col.Name = "UnitCode";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);
            //------生产厂商编号
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "生产厂商代码";//列头显示文本
            col.DataPropertyName = "ProductionFactoryCode";
            col.Name = "ProductionFactoryCode";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);

            //入库日期
            calCol = new CalendarColumn();
            calCol.HeaderText = "入库日期";
            calCol.DataPropertyName = "InStorageDate";
            calCol.Name = "InStorageDate";
            calCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(calCol);

            //------盘点日期
            calCol = new CalendarColumn();
            calCol.HeaderText = "盘点日期";
            calCol.DataPropertyName = "RetailDate";
            calCol.Name = "RetailDate";
            calCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            // RetailDate and Worker describe a finished count and are shown only in counted mode.
            this.dgveMdcCheckStorage.Columns.Add(calCol);
            //盘点人员+
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "盘点人员";//列头显示文本
            col.DataPropertyName = "Worker";
            col.Name = "Worker";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "货位";//列头显示文本
            col.DataPropertyName = "Location";
            col.Name = "Location";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcCheckStorage.Columns.Add(col);

            // Applied here too so the layout is in place before any data is bound.
            this.GridColumnOrder();
        }

        /// <summary>
        /// 网格列顺序安排
        /// </summary>
        private void GridChsColumnOrder()
        {
            // Same name-based layout for the Chinese grid; the names must match InitMdcChsGrid,
            // and the Type width of 100 set here is replaced by 70 below.
            this.dgveMdcChsCheckStorage.Columns["Type"].DisplayIndex = 0;
            this.dgveMdcChsCheckStorage.Columns["Type"].Width = 100;
            this.dgveMdcChsCheckStorage.Columns["ID"].DisplayIndex = 1;
            this.dgveMdcChsCheckStorage.Columns["Name"].DisplayIndex = 2;
            this.dgveMdcChsCheckStorage.Columns["Unit"].DisplayIndex = 3;
            this.dgveMdcChsCheckStorage.Columns["InPrice"].DisplayIndex = 4;
            this.dgveMdcChsCheckStorage.Columns["OutPrice"].DisplayIndex = 5;
            this.dgveMdcChsCheckStorage.Columns["ProductionArea"].DisplayIndex = 6;
            this.dgveMdcChsCheckStorage.Columns["Standards"].DisplayIndex = 7;
            this.dgveMdcChsCheckStorage.Columns["SupplyFactory"].DisplayIndex = 8;
            this.dgveMdcChsCheckStorage.Columns["Location"].DisplayIndex = 9;
            this.dgveMdcChsCheckStorage.Columns["Count"].DisplayIndex = 10;
            this.dgveMdcChsCheckStorage.Columns["CheckCount"].DisplayIndex = 11;
            this.dgveMdcChsCheckStorage.Columns["RetailDate"].DisplayIndex = 12;
            this.dgveMdcChsCheckStorage.Columns["Worker"].DisplayIndex = 13;
            this.dgveMdcChsCheckStorage.Columns["TypeCode"].DisplayIndex = 14;
            this.dgveMdcChsCheckStorage.Columns["UnitCode"].DisplayIndex = 15;
            this.dgveMdcChsCheckStorage.Columns["ProductionAreaCode"].DisplayIndex = 16;
            this.dgveMdcChsCheckStorage.Columns["SupplyFactoryCode"].DisplayIndex = 17;

            this.dgveMdcChsCheckStorage.Columns["ID"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["Type"].Width = 70;
            this.dgveMdcChsCheckStorage.Columns["Name"].Width = 100;
            this.dgveMdcChsCheckStorage.Columns["Unit"].Width = 40;
            this.dgveMdcChsCheckStorage.Columns["Count"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["CheckCount"].Width = 40;
            this.dgveMdcChsCheckStorage.Columns["InPrice"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["OutPrice"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["ProductionArea"].Width = 100;
            this.dgveMdcChsCheckStorage.Columns["Standards"].Width = 60;
            this.dgveMdcChsCheckStorage.Columns["SupplyFactory"].Width = 100;
            this.dgveMdcChsCheckStorage.Columns["RetailDate"].Width = 70;
            this.dgveMdcChsCheckStorage.Columns["Worker"].Width = 70;

            this.dgveMdcChsCheckStorage.RowHeadersWidth = 25;
            // Header height is set again on each rebinding, although InitMdcChsGrid already set
            // 30.
            this.dgveMdcChsCheckStorage.ColumnHeadersHeight = 30;

            //隐藏部分列
            this.dgveMdcChsCheckStorage.Columns["SupplyFactory"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["TypeCode"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["UnitCode"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["ProductionAreaCode"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["InPrice"].Visible = false;
            this.dgveMdcChsCheckStorage.Columns["OutPrice"].Visible = false;
        }

        /// <summary>
        /// 中药
        /// </summary>
        private void InitMdcChsGrid()
        {
            //列头
            this.dgveMdcChsCheckStorage.Columns.Clear();//清除所有列
            // Builds the Chinese grid's columns the same way as InitMdcGrid, but with
            // ProductionArea and SupplyFactory in place of the factory and licence columns, and an
            // ID column in place of BarCode.
            this.dgveMdcChsCheckStorage.AutoGenerateColumns = false;
            this.dgveMdcChsCheckStorage.ColumnHeadersHeight = 30;

            DataGridViewTextBoxColumn col;
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "分类";//列头显示文本
            col.DataPropertyName = "Type";
            col.Name = "Type";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            //药品名称
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "名称";//列头显示文本
            col.DataPropertyName = "Name";
            col.Name = "Name";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            //单位
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "单位";//列头显示文本
            col.DataPropertyName = "Unit";
            col.Name = "Unit";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);

            NumEditDataGridViewColumn numEditCol;
            numEditCol = new NumEditDataGridViewColumn();
            numEditCol.HeaderText = "库存数量";
            numEditCol.DataPropertyName = "Count";
            numEditCol.Name = "Count";
            // Counts take three decimals and prices four here, against 0 and 2 in the Western
            // grid.
            numEditCol.DecimalLength = 3;
            numEditCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(numEditCol);

            numEditCol = new NumEditDataGridViewColumn();
            numEditCol.HeaderText = "盈亏数量";
            numEditCol.DataPropertyName = "CheckCount";
            numEditCol.Name = "CheckCount";
            numEditCol.DecimalLength = 3;
            numEditCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(numEditCol);
            //进价
            numEditCol = new NumEditDataGridViewColumn();
            numEditCol.HeaderText = "进货单价";
            numEditCol.DataPropertyName = "InPrice";
            numEditCol.Name = "InPrice";
            numEditCol.DecimalLength = 4;
            numEditCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(numEditCol);
            //售价
            numEditCol = new NumEditDataGridViewColumn();
            numEditCol.HeaderText = "出售单价";
            numEditCol.DataPropertyName = "OutPrice";
            numEditCol.Name = "OutPrice";
            numEditCol.DecimalLength = 4;
            numEditCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(numEditCol);
            //出产地区
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "产地";//列头显示文本
            col.DataPropertyName = "ProductionArea";
            col.Name = "ProductionArea";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            //规格
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "规格";//列头显示文本
            col.DataPropertyName = "Standards";
            col.Name = "Standards";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            //供应厂商
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "供应厂商";//列头显示文本
            col.DataPropertyName = "SupplyFactory";
            col.Name = "SupplyFactory";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            //id
            col = new DataGridViewTextBoxColumn();
            // ID is what dgveMdcChsCheckStorage_CellDoubleClick reads to open the Chinese count
            // dialog, and what txtBarCode searches by on this tab.
            col.HeaderText = "ID";//列头显示文本
            col.DataPropertyName = "ID";
            col.Name = "ID";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);

            //------分类编号
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "分类代码";//列头显示文本
            col.DataPropertyName = "TypeCode";
            col.Name = "TypeCode";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            //------单位编号
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "单位代码";//列头显示文本
            col.DataPropertyName = "UnitCode";
            col.Name = "UnitCode";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            //------出产地区编号
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "出产地区代码";//列头显示文本
            col.DataPropertyName = "ProductionAreaCode";
            col.Name = "ProductionAreaCode";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            //------供应厂商
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "供应厂商代码";//列头显示文本
            col.DataPropertyName = "SupplyFactoryCode";
            col.Name = "SupplyFactoryCode";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "盘点人员";//列头显示文本
            col.DataPropertyName = "Worker";
            col.Name = "Worker";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);
            CalendarColumn calCol;
            calCol = new CalendarColumn();
            calCol.HeaderText = "盘点日期";
            calCol.DataPropertyName = "RetailDate";
            calCol.Name = "RetailDate";
            calCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(calCol);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "货位";//列头显示文本
            col.DataPropertyName = "Location";
            col.Name = "Location";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveMdcChsCheckStorage.Columns.Add(col);

            // Applied before any binding so the first load already has this layout.
            this.GridChsColumnOrder();
        }

        /// <summary>
        /// 显示数据到网格
        /// </summary>
        private void ShowData(DataTable dataTbl)
        {
            // Replacing DataSource rebinds the existing hand-built columns; callers then set
            // CheckCount, RetailDate and Worker visibility for the current mode, after the layout
            // is reapplied here.
            this.dgveMdcCheckStorage.DataSource = dataTbl;

            this.GridColumnOrder();
        }

        /// <summary>
        /// Chinese twin of ShowData, reapplying that grid's layout after every rebinding.
        /// </summary>
        private void ShowChsData(DataTable dataTbl)
        {
            this.dgveMdcChsCheckStorage.DataSource = dataTbl;

            this.GridChsColumnOrder();
        }

        /// <summary>
        /// Makes Home act like the count button from anywhere on the form. It returns true for Home
        /// even while the tab control is disabled, so the key never reaches the focused control;
        /// every other key goes to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                switch (keyData)
                {
                    case Keys.Home:
                        if (this.tbcMedicine.Enabled)
                        {
                            // Any tab other than the Western one is treated as the Chinese one.
                            if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                            {
                                this.dgveMdcCheckStorage_CellDoubleClick(null, null);

                            }
                            else
                            {
                                this.dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                            }
                        }

                        return true;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch
            {
                // On an exception the key is handed to the base handler as if it had not been
                // intercepted.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// 选择药品类型
        /// </summary>
        private void tvwMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Reload entry point for the Western tab. The radio, tab and Shown handlers call
                // it with null arguments, so it reads the tree's SelectedNode rather than e. The
                // search boxes are cleared first so their text never implies a filter the new list
                // does not apply.
                this.txtBarCode.Text = "";
                this.txtChsCode.Text = "";

                // With no selected node nothing is reloaded and the grid keeps its previous rows.
                if (this.tvwMedicine.SelectedNode != null)
                {
                    DataTable dataTbl = new DataTable();

                    // A node without a Tag lists every category; otherwise Tag is passed as the
                    // category string to the overloads that filter by it.
                    if (this.tvwMedicine.SelectedNode.Tag == null)
                    {
                        //显示所有
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            //未盘点
                            dataTbl = this.checkStorageFCD.GetMdcUnCheckStorage(this.dtpStart.Value.Date, this.dtpEnd.Value.Date);

                            // The dates above are passed as .Date, dropping any time of day the
                            // pickers hold.
                            this.ShowData(dataTbl);

                            // Uncounted rows carry no count result, so the variance, count date
                            // and counter columns are hidden.
                            this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["Worker"].Visible = false;

                            // The status joins radio text, node text and row count; for node text
                            // N with 12 rows in uncounted mode it reads 未盘点-N:12条记录.
                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }

                        // The two radio buttons are exclusive, so at most one of these blocks
                        // runs.
                        if (this.rdoCheckedStorage.Checked)
                        {
                            //已盘点
                            dataTbl = this.checkStorageFCD.GetMdcCheckedStorage(this.dtpStart.Value.Date, this.dtpEnd.Value.Date);

                            this.ShowData(dataTbl);

                            // Counted rows show the variance, count date and counter.
                            this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["Worker"].Visible = true;

                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count); ;
                        }
                    }
                    else
                    {
                        //显示分类
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            // Same uncounted query narrowed to the node's category, with the same
                            // date range.
                            dataTbl = this.checkStorageFCD.GetMdcUnCheckStorage(this.tvwMedicine.SelectedNode.Tag as string, this.dtpStart.Value.Date, this.dtpEnd.Value.Date);

                            this.ShowData(dataTbl);

                            this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["Worker"].Visible = false;

                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }

                        if (this.rdoCheckedStorage.Checked)
                        {
                            dataTbl = this.checkStorageFCD.GetMdcCheckedStorage(this.tvwMedicine.SelectedNode.Tag as string, this.dtpStart.Value.Date, this.dtpEnd.Value.Date);

                            this.ShowData(dataTbl);

                            this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["Worker"].Visible = true;

                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by the button and the context-menu item. It does nothing while the date
        /// validators have the tab control disabled, and otherwise routes to the active tab's
        /// double-click handler.
        /// </summary>
        private void btnCheckStorage_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcMedicine.Enabled)
                {
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        this.dgveMdcCheckStorage_CellDoubleClick(null, null);

                    }
                    else
                    {
                        this.dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the Western count dialog for the selected row. Callers pass nulls, so only the
        /// selection matters, not the clicked cell. It checks the Western permission object
        /// directly rather than selectCheckStoragePermission, and acts only in uncounted mode, so
        /// counted rows are never reopened.
        /// </summary>
        private void dgveMdcCheckStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!checkStoragePermission.CheckStorage) return;
                if (this.dgveMdcCheckStorage.SelectedRows.Count > 0 && this.rdoUnCheckStorage.Checked)
                {
                    // A DBNull barcode converts to an empty string and stops at the next check.
                    string barCode = this.dgveMdcCheckStorage.SelectedRows[0].Cells["BarCode"].Value.ToString();
                    if (barCode == "") return;

                    CheckOutStorageFrm frm = new CheckOutStorageFrm(barCode);
                    // Only an OK result counts as done; the row is then removed from the grid in
                    // place instead of requerying, so the list shrinks by one.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ((DataRowView)this.dgveMdcCheckStorage.SelectedRows[0].DataBoundItem).Delete();

                        if (this.tvwMedicine.SelectedNode != null)
                        {
                            if (this.rdoUnCheckStorage.Checked)
                            {
                                // The count is re-read from the grid, so 12 rows become 11 after a
                                // confirmed count.
                                this.lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, this.dgveMdcCheckStorage.RowCount);
                            }
                            if (this.rdoCheckedStorage.Checked)
                            {
                                this.lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, this.dgveMdcCheckStorage.RowCount);
                            }
                        }
                    }

                    frm.Dispose();

                    // The search boxes are cleared whether or not the dialog was confirmed, ready
                    // for the next scan.
                    this.txtBarCode.Text = "";
                    this.txtChsCode.Text = "";

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both radio buttons raise CheckedChanged on a switch; each handler acts only for the
        /// button that became checked, so a switch reloads once.
        /// </summary>
        private void rdoUnCheckStorage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rdoUnCheckStorage.Checked)
                {
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        this.tvwMedicine_AfterSelect(null, null);
                    else
                        this.tvwChsMedicine_AfterSelect(null, null);

                    // Re-reads the count button state from the active tab's permission set.
                    this.btnCheckStorage.Enabled = selectCheckStoragePermission.CheckStorage;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void rdoCheckedStorage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rdoCheckedStorage.Checked)
                {
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        this.tvwMedicine_AfterSelect(null, null);
                    else
                        this.tvwChsMedicine_AfterSelect(null, null);

                    // The button stays enabled in counted mode, but the double-click handlers
                    // ignore counted rows, so it opens nothing there.
                    this.btnCheckStorage.Enabled = selectCheckStoragePermission.CheckStorage;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when focus leaves the start picker. A start later than the end, for example by one
        /// day, marks the picker, returns focus to it and disables the tab control, which the count
        /// paths check; e.Cancel is not set. A valid range re-enables the tab control but triggers
        /// no reload.
        /// </summary>
        private void dtpStart_Validating(object sender, CancelEventArgs e)
        {
            // Clears every mark the provider holds, so a corrected range leaves no stale error on
            // either picker.
            this.error.Clear();
            if (this.dtpStart.Value > this.dtpEnd.Value)
            {
                this.error.SetError(this.dtpStart, "起始时间大于结束时间！");
                this.dtpStart.Focus();
                this.tbcMedicine.Enabled = false;
            }
            else
            {
                this.tbcMedicine.Enabled = true;
            }

        }

        /// <summary>
        /// Mirror of the start check, marking the end picker instead.
        /// </summary>
        private void dtpEnd_Validating(object sender, CancelEventArgs e)
        {
            this.error.Clear();
            if (this.dtpStart.Value > this.dtpEnd.Value)
            {
                this.error.SetError(this.dtpEnd, "结束时间小于起始时间！");
                this.dtpEnd.Focus();
                this.tbcMedicine.Enabled = false;
            }
            else
            {
                this.tbcMedicine.Enabled = true;
            }
        }

        /// <summary>
        /// Chinese version of tvwMedicine_AfterSelect with the same four cases; counted rows come
        /// from GetCheckChsStorage. The status count is read from the grid's Rows rather than the
        /// table, which gives the same number because users cannot add rows.
        /// </summary>
        private void tvwChsMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.txtBarCode.Text = "";
                this.txtChsCode.Text = "";

                if (this.tvwChsMedicine.SelectedNode != null)
                {
                    DataTable dataTbl = new DataTable();

                    if (this.tvwChsMedicine.SelectedNode.Tag == null)
                    {
                        //显示所有
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            //未盘点
                            dataTbl = this.checkStorageFCD.GetMdcChsUnCheckStorage(this.dtpStart.Value.Date, this.dtpEnd.Value.Date);

                            this.ShowChsData(dataTbl);

                            this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = false;

                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, this.dgveMdcChsCheckStorage.Rows.Count);
                        }

                        if (this.rdoCheckedStorage.Checked)
                        {
                            //已盘点
                            dataTbl = this.checkStorageFCD.GetCheckChsStorage(this.dtpStart.Value.Date, this.dtpEnd.Value.Date);

                            this.ShowChsData(dataTbl);

                            this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = true;

                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, this.dgveMdcChsCheckStorage.Rows.Count);
                        }
                    }
                    else
                    {
                        //显示分类
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            // Category filter works as on the Western tab: the node's Tag is
                            // passed as the category string.
                            dataTbl = this.checkStorageFCD.GetMdcChsUnCheckStorage(this.tvwChsMedicine.SelectedNode.Tag as string, this.dtpStart.Value.Date, this.dtpEnd.Value.Date);

                            this.ShowChsData(dataTbl);

                            this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = false;

                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, this.dgveMdcChsCheckStorage.Rows.Count);
                        }

                        if (this.rdoCheckedStorage.Checked)
                        {
                            dataTbl = this.checkStorageFCD.GetCheckChsStorage(this.tvwChsMedicine.SelectedNode.Tag as string, this.dtpStart.Value.Date, this.dtpEnd.Value.Date);

                            this.ShowChsData(dataTbl);

                            this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = true;

                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, this.dgveMdcChsCheckStorage.Rows.Count);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Chinese count path, keyed by the selected row's ID instead of a barcode and gated by the
        /// Chinese permission object; otherwise it follows the Western handler.
        /// </summary>
        private void dgveMdcChsCheckStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!checkChsStoragePermission.CheckStorage) return;
                if (this.dgveMdcChsCheckStorage.SelectedRows.Count > 0 && this.rdoUnCheckStorage.Checked)
                {
                    // A DBNull ID converts to an empty string and stops at the next check.
                    string ID = this.dgveMdcChsCheckStorage.SelectedRows[0].Cells["ID"].Value.ToString();
                    if (ID == "") return;

                    CheckOutChsStorageFrm frm = new CheckOutChsStorageFrm(ID);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Removing the row in place keeps the rest of the list and its scroll
                        // position without a new query.
                        ((DataRowView)this.dgveMdcChsCheckStorage.SelectedRows[0].DataBoundItem).Delete();

                        if (this.tvwChsMedicine.SelectedNode != null)
                        {
                            if (this.rdoUnCheckStorage.Checked)
                            {
                                this.lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, this.dgveMdcChsCheckStorage.RowCount);
                            }
                            if (this.rdoCheckedStorage.Checked)
                            {
                                this.lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, this.dgveMdcChsCheckStorage.RowCount);
                            }
                        }
                    }

                    frm.Dispose();

                    this.txtChsCode.Text = "";
                    this.txtBarCode.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the active grid as shown, named after mode, tree node and today's date. Nothing
        /// is exported when the active tab's tree has no selected node, even if the grid holds
        /// search results.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    //药品
                    if (this.tvwMedicine.SelectedNode != null)
                    {
                        string sheetName = "";
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            // Sheet name is the radio text, then the node text in parentheses,
                            // then today as six digits yyMMdd, e.g. 未盘点-(N) followed by the
                            // two-digit year, month and day.
                            sheetName = this.rdoUnCheckStorage.Text + "-" + string.Format("({0}){1}", this.tvwMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        }

                        if (this.rdoCheckedStorage.Checked)
                        {
                            sheetName = this.rdoCheckedStorage.Text + "-" + string.Format("({0}){1}", this.tvwMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        }

                        // The grid's ToExcel reports progress through ExcelCompelete, which Init
                        // wired to Completing.
                        this.dgveMdcCheckStorage.ToExcel(sheetName, this);
                    }
                }
                else
                {
                    //中药
                    if (this.tvwChsMedicine.SelectedNode != null)
                    {
                        string sheetName = "";
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            sheetName = this.rdoUnCheckStorage.Text + "-" + string.Format("({0}){1}", this.tvwChsMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        }

                        if (this.rdoCheckedStorage.Checked)
                        {
                            sheetName = this.rdoCheckedStorage.Text + "-" + string.Format("({0}){1}", this.tvwChsMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        }

                        this.dgveMdcChsCheckStorage.ToExcel(sheetName, this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the search dialog for the active tab: the first argument is true for the Western
        /// tab and false for the Chinese one, and the room permission is built with true rather
        /// than from the role. The dialog's progress is forwarded; this form's grid is not reloaded
        /// afterwards.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    //药品查找
                    FindCheckStorageFrm frm = new FindCheckStorageFrm(true, new MdcRoomPermission(true));
                    frm.Completed += this.Completing;
                    frm.ShowDialog();
                    frm.Dispose();
                }
                else
                {
                    //中药查找
                    FindCheckStorageFrm frm = new FindCheckStorageFrm(false, new MdcRoomPermission(true));
                    frm.Completed += this.Completing;
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter runs an exact lookup; the same box takes a barcode on the Western tab and an ID on
        /// the Chinese tab, as the label set in tbcMedicine_SelectedIndexChanged shows. An empty
        /// box does nothing.
        /// </summary>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            if (e.KeyCode == Keys.Return)
            {
                if (this.txtBarCode.Text == "") return;

                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    if (this.rdoUnCheckStorage.Checked)
                    {
                        this.ShowData(this.checkStorageFCD.GetUnCheckStorageByBarCode(this.txtBarCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));

                        this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = false;
                        this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = false;
                        this.dgveMdcCheckStorage.Columns["Worker"].Visible = false;
                        // In uncounted mode the count dialog opens at once for the selected row,
                        // so a scan goes straight to counting; with no rows found the handler
                        // returns without a dialog.
                        this.dgveMdcCheckStorage_CellDoubleClick(null, null);
                    }
                    if (this.rdoCheckedStorage.Checked)
                    {
                        this.ShowData(this.checkStorageFCD.GetCheckStorageByBarCode(this.txtBarCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));

                        this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = true;
                        this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = true;
                        this.dgveMdcCheckStorage.Columns["Worker"].Visible = true;
                    }
                }
                else
                {
                    if (this.rdoUnCheckStorage.Checked)
                    {
                        // On the Chinese tab the typed text is looked up as an ID.
                        this.ShowChsData(this.checkStorageFCD.GetUnCheckChsStorageByID(this.txtBarCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));

                        this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = false;
                        this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = false;
                        this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = false;
                        this.dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                    }
                    if (this.rdoCheckedStorage.Checked)
                    {
                        this.ShowChsData(this.checkStorageFCD.GetCheckChsStorageByID(this.txtBarCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));

                        this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = true;
                        this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = true;
                        this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = true;
                    }
                }

                // Picks whichever grid was just searched; the status uses 找到 in place of a node
                // name and counts rows after any the dialog removed, so a single confirmed hit
                // shows 0.
                DataGridView grid = this.tbcMedicine.SelectedTab.Name == "tabMdcPage" ? (DataGridView)this.dgveMdcCheckStorage : (DataGridView)this.dgveMdcChsCheckStorage;
                if (this.rdoUnCheckStorage.Checked)
                {
                    this.lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", grid.RowCount);
                }
                if (this.rdoCheckedStorage.Checked)
                {
                    this.lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", grid.RowCount);
                }

            }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switches the form to the newly selected tab: relabels the shared search box, reloads
        /// that tab's list in the current mode, points selectCheckStoragePermission at its
        /// permission object and resets to uncounted mode. If the mode was counted, setting the
        /// radio raises CheckedChanged and the list loads a second time in uncounted mode; if it
        /// was already uncounted, no event fires and the first load stands.
        /// </summary>
        private void tbcMedicine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    this.lblBarCode.Text = "条形码";

                    this.tvwMedicine_AfterSelect(null, null);

                    // From here until the next tab switch, the buttons read the Western flags.
                    selectCheckStoragePermission = this.checkStoragePermission;
                }
                else
                {
                    this.lblBarCode.Text = "中药ID";

                    this.tvwChsMedicine_AfterSelect(null, null);

                    selectCheckStoragePermission = this.checkChsStoragePermission;
                }

                // Every tab switch starts in uncounted mode, whatever mode was active on the other
                // tab.
                this.rdoUnCheckStorage.Checked = true;

                // Must follow the permission swap so the buttons reflect the new tab.
                this.CheckRolePermission();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Right-click shows the context menu at the cursor. The menu's count item is first synced
        /// with the button, because the radio handlers update only the button. PointToClient turns
        /// the screen cursor position into form coordinates, which Show(this, point) expects.
        /// </summary>
        private void dgveMdcCheckStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.mnuCheckStorage.Enabled = this.btnCheckStorage.Enabled;
                this.cmsCheckStorage.Show(this, this.PointToClient(System.Windows.Forms.Control.MousePosition));
            }
        }

        /// <summary>
        /// Same menu handling for the Chinese grid.
        /// </summary>
        private void dgveMdcChsCheckStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.mnuCheckStorage.Enabled = this.btnCheckStorage.Enabled;
                this.cmsCheckStorage.Show(this, this.PointToClient(System.Windows.Forms.Control.MousePosition));
            }
        }

        /// <summary>
        /// Enter searches by pinyin code within the date range on the active tab. Unlike the
        /// barcode box, it opens the count dialog only when uncounted mode leaves exactly one row:
        /// three hits are just listed, one hit goes straight to counting.
        /// </summary>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // An empty box does nothing, leaving the current list as it is.
                    if (this.txtChsCode.Text == "") return;

                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            this.ShowData(this.checkStorageFCD.GetUnCheckStorageByCode(this.txtChsCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));

                            this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = false;
                            this.dgveMdcCheckStorage.Columns["Worker"].Visible = false;
                            this.lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", this.dgveMdcCheckStorage.RowCount);
                        }

                        if (this.rdoCheckedStorage.Checked)
                        {
                            this.ShowData(this.checkStorageFCD.GetCheckStorageByCode(this.txtChsCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));

                            this.dgveMdcCheckStorage.Columns["CheckCount"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["RetailDate"].Visible = true;
                            this.dgveMdcCheckStorage.Columns["Worker"].Visible = true;

                            this.lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", this.dgveMdcCheckStorage.RowCount);
                        }
                    }
                    else
                    {
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            this.ShowChsData(this.checkStorageFCD.GetUnCheckChsStorageByCode(this.txtChsCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));

                            this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = false;
                            this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = false;
                            this.lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", this.dgveMdcChsCheckStorage.RowCount);
                        }

                        if (this.rdoCheckedStorage.Checked)
                        {
                            this.ShowChsData(this.checkStorageFCD.GetCheckChsStorageByCode(this.txtChsCode.Text, this.dtpStart.Value.Date, this.dtpEnd.Value.Date));

                            this.dgveMdcChsCheckStorage.Columns["CheckCount"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["RetailDate"].Visible = true;
                            this.dgveMdcChsCheckStorage.Columns["Worker"].Visible = true;

                            this.lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", this.dgveMdcChsCheckStorage.RowCount);
                        }
                    }

                    // The auto-open check runs after binding and the status text, so the status
                    // shows the hit count before the dialog appears.
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            if (this.dgveMdcCheckStorage.RowCount == 1)
                                this.dgveMdcCheckStorage_CellDoubleClick(null, null);
                        }
                    }
                    else
                    {
                        if (this.rdoUnCheckStorage.Checked)
                        {
                            if (this.dgveMdcChsCheckStorage.RowCount == 1)
                                this.dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints an A4 report for the active tab over the picked range. In uncounted mode the
        /// table bound to the grid is handed over, so a search or category filter carries into the
        /// report; in counted mode null is passed together with the range.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset on both the success and the error path.
                this.Cursor = Cursors.WaitCursor;

                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    if (this.rdoUnCheckStorage.Checked)
                    {
                        ReportTemplate.CheckMdcStorageReport(GBMMS_PaperSize.A4, this.dtpStart.Value, this.dtpEnd.Value, this.dgveMdcCheckStorage.DataSource as DataTable);
                    }
                    else
                    {
                        ReportTemplate.CheckMdcStorageReport(GBMMS_PaperSize.A4, this.dtpStart.Value, this.dtpEnd.Value, null);
                    }
                }
                else
                {
                    if (this.rdoUnCheckStorage.Checked)
                    {
                        ReportTemplate.CheckMdcChsStorageReport(GBMMS_PaperSize.A4, this.dtpStart.Value, this.dtpEnd.Value, this.dgveMdcChsCheckStorage.DataSource as DataTable);
                    }
                    else
                    {
                        ReportTemplate.CheckMdcChsStorageReport(GBMMS_PaperSize.A4, this.dtpStart.Value, this.dtpEnd.Value, null);
                    }
                }

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Sends 100 on failure, so a Completed listener receives a final value even when
                // the report does not finish.
                Completing(100);
            }
        }

        /// <summary>
        /// Selecting the first child of each tree's root raises AfterSelect and loads the first
        /// list. Each tree is touched only if its tab is still present, because a tab dropped by
        /// configuration got no root in Init and Nodes[0] would throw on an empty tree; a root
        /// without children leaves the selection null and loads nothing.
        /// </summary>
        private void CheckStorageFrm_Shown(object sender, EventArgs e)
        {
            if (this.tbcMedicine.TabPages.Contains(this.tabChsMdcPage))
            {
                this.tvwChsMedicine.SelectedNode = this.tvwChsMedicine.Nodes[0].FirstNode;
            }

            // The Western tree is handled last, so with both tabs present its load is the last one
            // the constructor and this handler run.
            if (this.tbcMedicine.TabPages.Contains(this.tabMdcPage))
            {
                this.tvwMedicine.SelectedNode = this.tvwMedicine.Nodes[0].FirstNode;
            }
        }

    }
}
