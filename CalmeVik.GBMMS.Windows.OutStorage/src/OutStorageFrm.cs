/*
 * Runs the stock-issue screen for two stores: a western medicine tab driven by barcode and a
 * Chinese medicine tab driven by item ID, each looked up directly or through a pinyin search list.
 * Every item added, edited or deleted is written at once to a pending table through OutStorageFCD,
 * and a tab's grid is rebuilt from that table when the tab is shown, so unposted lines survive
 * reopening the form. ComputeRow works out each row's amount and cost, and ReCompute renumbers the
 * rows, reads the grid totals and refreshes the detail boxes. Posting reads the grid and total
 * boxes and writes the voucher header, counterpart, stock lines and pay way under the number in
 * the voucher label, then empties the grid and the pending table. Role permissions are loaded once
 * in GetRolePermission and decide which tabs, buttons and price fields appear; they are applied
 * again for whichever tab is active.
 */
#region Using Directives
using System;

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Windows.Find;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Report;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Windows.OutStorage.Properties;
#endregion

namespace CalmeVik.GBMMS.Windows.OutStorage
{
    /// <summary>
    /// 出库
    /// </summary>
    public class OutStorageFrm : System.Windows.Forms.Form
    {
        #region 变量

        /// <summary>
        /// Facade for the pending issue table and for posting. Every add, count change, price
        /// change, delete and cancel below goes through it, which keeps the table and the grids in
        /// step.
        /// </summary>
        private OutStorageFCD outStorageFCD = new CalmeVik.GBMMS.Facade.OutStorageFCD();          // 出库操作类
        /// <summary>
        /// Looks up items, batches and pinyin matches, and writes the voucher header and pay-way
        /// rows.
        /// </summary>
        private SellMedicineFCD sellMedicineFCD = new SellMedicineFCD();                       // 售药操作类
        /// <summary>
        /// Permissions for the western medicine tab, filled by GetRolePermission.
        /// </summary>
        private OutStoragePermission outStoragePermission = new OutStoragePermission();        // 药品权限
        /// <summary>
        /// Permissions for the Chinese medicine tab, filled by GetRolePermission.
        /// </summary>
        private OutStoragePermission outChsStoragePermission = new OutStoragePermission();     // 中药权限
        /// <summary>
        /// Points at the permission object of the active tab. tabSellMdc_SelectedIndexChanged and
        /// the batch constructor reassign it before CheckRolePermission reads it. For role 0,
        /// GetRolePermission replaces it with a fresh full-permission object.
        /// </summary>
        private OutStoragePermission selectOutStoragePermission=new OutStoragePermission();    // 当前权限
        /// <summary>
        /// Store permissions that decide whether outgoing prices are shown. The parameterless
        /// constructor keeps this default. The other constructors replace it with the caller's
        /// object before anything reads it.
        /// </summary>
        private MdcRoomPermission mdcRoomPerm = new MdcRoomPermission(true);

        /// <summary>
        /// Used by GetRolePermission to read the role's permission subcodes.
        /// </summary>
        private UserFCD userFCD = new UserFCD();

        /// <summary>
        /// Warning shown when an entered quantity is larger than the row's current stock. The
        /// quantity is still kept and saved.
        /// </summary>
        private const string UNNEED = "库存数量不足！";
        /// <summary>
        /// Control that receives focus when Enter is pressed in the western quantity or price box,
        /// so the user goes back to the entry box last used for a lookup. That is the barcode box
        /// after a scan and the pinyin box after a pinyin pick.
        /// </summary>
        private Control ctrlFoucs = null;
        /// <summary>
        /// Guard that CanSell and CanSellChs set while they run. A call arriving while it is true
        /// returns false without adding anything. Each normal exit resets it, and starting a new
        /// pinyin search resets it too.
        /// </summary>
        private bool oneTime = false;  //判断textBox的onload事件是否执行过
        
        /// <summary>
        /// Placeholder item put into the pinyin combos when they hold no matches. It is a plain
        /// string, so 'SelectedItem as Bind' yields null for it and no lookup runs.
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";

        #endregion

        /// <summary>
        /// 完成委托
        /// </summary>
        /// <param name="present"></param>
        public delegate void CompleteHandler(int present);

        /// <summary>
        /// 完成事件
        /// </summary>
        public event CompleteHandler Completed;

        /// <summary>
        /// OutStorageFrm窗体
        /// </summary>
        public OutStorageFrm()
        {
            // Opens the form for both stores with no preset item. It builds the grids and loads
            // permissions, then runs the tab-change handler once, which reloads the active tab's
            // pending lines from the pending table and draws a voucher number.
            try
            {
                // The controls must exist before Init and the permission checks touch them.
                InitializeComponent();
                Init();
                GetRolePermission();
                // Called with null arguments only for its effects: the permission swap, the reload
                // of pending lines, the counterpart list and the voucher number.
                this.tabSellMdc_SelectedIndexChanged(null, null);
                this.ctrlFoucs = this.txtBarCode;

                // Odd and even rows get different colours in both grids: alternate rows use the
                // info background with green text.
                this.dgvSellChsList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
                this.dgvSellChsList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;
                this.dgvSellList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
                this.dgvSellList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;
                // ReportTemplate.Completed is a static event. Each form instance adds its own
                // Completing handler, so report progress reaches this form's Completed
                // subscribers.
                ReportTemplate.Completed += new ReportTemplate.CompleteHandler(Completing);
            }
            catch (System.Exception e)
            {
                // Any failure during construction is shown in a message box, and the form still
                // opens with whatever state had been reached.
                MessageBox.Show(e.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// OutStorageFrm窗体
        /// </summary>
        /// <param name="isMdc">是否是药品库</param>
        /// <param name="barCode">条形码</param>
        /// <param name="outType">出库类型</param>
        /// <param name="mdcRoomPermission">药房权限</param>
        public OutStorageFrm(bool isMdc, string barCode, string outType, MdcRoomPermission mdcRoomPermission)
        {
            try
            {
                // The caller's store permissions replace the default before CheckRolePermission
                // reads ViewOutPrice.
                this.mdcRoomPerm = mdcRoomPermission;
                // The pending table of the chosen store is emptied first, so the list ends up
                // holding only the item passed in. This step touches no controls, so it can run
                // before InitializeComponent.
                if (isMdc) outStorageFCD.Delete();
                else outStorageFCD.DeleteChs();
                
                InitializeComponent();
                // Init removes the other tab and adds the item through FindBarCode or
                // FindChsMdcID. Those insert the item into the pending table with a count of 1.
                Init(isMdc, barCode, outType);
                GetRolePermission();
                // The tab-change handler then clears the grid and rebuilds it from the pending
                // table, so the row shown carries the count and price stored there.
                this.tabSellMdc_SelectedIndexChanged(null, null);
                this.ctrlFoucs = this.txtBarCode;

                this.dgvSellChsList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
                this.dgvSellChsList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;
                this.dgvSellList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
                this.dgvSellList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;
                ReportTemplate.Completed += new ReportTemplate.CompleteHandler(Completing);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// OutStorageFrm窗体
        /// </summary>
        /// <param name="isMdc">是否是药品库</param>
        /// <param name="barCode">条形码</param>
        /// <param name="inStorageDate">入库时间</param>
        /// <param name="outType">出库类型</param>
        /// <param name="mdcRoomPermission">药房权限</param>
        public OutStorageFrm(bool isMdc, string barCode, DateTime inStorageDate, string outType, MdcRoomPermission mdcRoomPermission)
        {
            try
            {
                // Same start as the previous constructor, but for one batch of the item,
                // identified by its in-storage date.
                this.mdcRoomPerm = mdcRoomPermission;
                if (isMdc) outStorageFCD.Delete();
                else outStorageFCD.DeleteChs();
                
                InitializeComponent();
                // This Init shows the in-storage date pickers. Their labels' visibility later
                // tells btnOutStorage_Click to post through the batch methods.
                Init(isMdc, barCode, inStorageDate, outType);
                GetRolePermission();
                // Repeats the permission part of tabSellMdc_SelectedIndexChanged without reloading
                // from the pending table. The row Init fetched for the given batch date therefore
                // stays as added, instead of being rebuilt from a lookup that ignores the date.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // An empty grid means the item lookup failed, so there is nothing to cancel.
                    if (dgvSellList.RowCount < 1) btnCancel.Enabled = false;

                    this.selectOutStoragePermission = this.outStoragePermission;
                    CheckRolePermission();

                    CheckPermission();
                }
                else
                {
                    if (dgvSellChsList.RowCount < 1) btnCancel.Enabled = false;

                    this.selectOutStoragePermission = this.outChsStoragePermission;
                    CheckRolePermission();

                    CheckChsPermission();
                }
                // Fills the counterpart list for the remaining tab. No voucher number is drawn
                // here. It comes from cboOutStorageType_SelectedIndexChanged, which fires only if
                // the outType passed in matched an item when Init set the combo text.
                SetConnectShop();

                this.ctrlFoucs = this.txtBarCode;
                ReportTemplate.Completed += new ReportTemplate.CompleteHandler(Completing);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // 设置出库类型
        private void SetOutStorageType()
        {
            // Clearing the items drops any selected type, so after a reload the user must pick a
            // type again before posting or printing.
            this.cboOutStorageType.Items.Clear();
            this.cboOutStorageType.DisplayMember = "Name";
            this.cboOutStorageType.ValueMember = "Code";
            // The items are Bind objects from the facade. The Code of the selected one later keys
            // the voucher number.
            this.cboOutStorageType.Items.AddRange(outStorageFCD.GetOutStorage());
        }
        //加载出库药品
        private void LoadOutMdcStorage()
        {
            // Rebuilds the western grid from the pending table. Each stored line is looked up
            // again by barcode. The stored count and price pass through the detail boxes because
            // AddRow takes the count from nebSellCount.
            this.dgvSellList.Rows.Clear();
            DataTable tblOutMdc = outStorageFCD.GetOutMdcStorage();
            foreach (DataRow curRow in tblOutMdc.Rows)
            {
                string barCode = curRow["BarCode"].ToString();
                // Must be set before LoadSell, because AddRow copies this text into the row's
                // SellCount.
                this.nebSellCount.Text = curRow["SellCount"].ToString();
                this.txtOutPrice.Text = curRow["OutPrice"].ToString();

                DataTable table = sellMedicineFCD.GetSell(barCode);

                // A stored barcode that no longer finds an item is skipped without a message, and
                // its pending row is left as it is.
                if (table.Rows.Count < 1)
                    continue;
                // The stored price overrides the current list price, so an edited price survives a
                // reload.
                table.Rows[0]["OutPrice"] = this.txtOutPrice.Text;
                // Unlike CanSell, LoadSell writes nothing new to the pending table, so reloading
                // does not duplicate lines.
                LoadSell(table, barCode);
                // Totals are recomputed after every row, so for n stored lines ReCompute runs n
                // times.
                ReCompute();
            }
        }
        //加载出库中药
        private void LoadOutMdcChsStorage()
        {
            // Rebuilds the Chinese grid from its own pending table in the same way, keyed by item
            // ID. txtSellCount carries the stored count into AddChsRow, and txtChsOutPrice carries
            // the stored price into the looked-up row.
            this.dgvSellChsList.Rows.Clear();
            DataTable tblOutMdc = outStorageFCD.GetOutMdcChsStorage();
            foreach (DataRow curRow in tblOutMdc.Rows)
            {
                string chsMdcID = curRow["ChsMdcID"].ToString();
                this.txtSellCount.Text = curRow["SellCount"].ToString();
                this.txtChsOutPrice.Text = curRow["OutPrice"].ToString();

                DataTable table = sellMedicineFCD.GetSellMdcChsRoom(chsMdcID);

                if (table.Rows.Count < 1)
                    continue;
                table.Rows[0]["OutPrice"] = this.txtChsOutPrice.Text;
                LoadSellChs(table, chsMdcID);
                ReChsCompute();
            }
        }

        /// <summary>
        /// Shared setup for every constructor. It drops the tab pages of stores not enabled in the
        /// system configuration, seeds both pinyin combos with the placeholder, builds both grids
        /// and fills the issue type and counterpart lists.
        /// </summary>
        private void Init()
        {
            if (!SysDispositionFCD.Medicine)
            {
                this.tabSellMdc.TabPages.Remove(this.tabMdcPage);
            }
            if (!SysDispositionFCD.MedicineChinese)
            {
                this.tabSellMdc.TabPages.Remove(this.tabMdcChsPage);
            }

            // The placeholder keeps the combos non-empty before any search has been run.
            this.cboChsCode.Items.Clear();
            this.cboChsCode.Items.Add(ITEM_DEFAULT);
            this.txtChsCode.Items.Clear();
            this.txtChsCode.Items.Add(ITEM_DEFAULT);
            InitGrid();
            InitChsGrid();
            SetOutStorageType();
            // SetConnectShop reads SelectedTab, so at least one tab page must remain. With both
            // removed, SelectedTab is null and the constructor's catch reports the error.
            SetConnectShop();
        }
        /// <summary>
        /// Restricts the form to one store and adds the given item. The other tab page is removed,
        /// the issue type is set by its display text, and the item is looked up by barcode or
        /// Chinese item ID. CanSell or CanSellChs then inserts it into the pending table with count
        /// 1.
        /// </summary>
        private void Init(bool isMdc, string barCode, string outType)
        {
            Init();
            if (isMdc)
            {
                this.tabSellMdc.TabPages.Remove(this.tabMdcChsPage);
            }
            else
            {
                this.tabSellMdc.TabPages.Remove(this.tabMdcPage);
            }
            // On a drop-down-list combo, setting Text selects the item with that text if one
            // exists. That raises SelectedIndexChanged and draws a voucher number for the kept
            // tab.
            this.cboOutStorageType.Text = outType;
            if (isMdc)
            {
                FindBarCode(barCode);
                this.ReCompute();
            }
            else
            {
                FindChsMdcID(barCode);
                this.ReChsCompute();
            }
        }
        /// <summary>
        /// Batch variant. It shows and sets both in-storage date pickers before the base Init runs.
        /// It then hides the barcode or ID entry boxes and labels of the kept tab, so the single
        /// batch item passed in is the line to issue.
        /// </summary>
        private void Init(bool isMdc, string barCode, DateTime inStorageDate, string outType)
        {
            // The visibility of these labels is the flag btnOutStorage_Click checks to choose the
            // batch posting methods.
            this.lblInStorageDate.Visible = true;
            this.dtpInStorage.Visible = true;

            this.lblInChsStorageDate.Visible = true;
            this.dtpInChsStorage.Visible = true;
            
            this.dtpInStorage.Value = inStorageDate;
            this.dtpInChsStorage.Value = inStorageDate;
            
            this.Init();
            if (isMdc)
            {
                this.tabSellMdc.TabPages.Remove(this.tabMdcChsPage);
            }
            else
            {
                this.tabSellMdc.TabPages.Remove(this.tabMdcPage);
            }
            this.cboOutStorageType.Text = outType;
            if (isMdc)
            {
                this.txtBarCode.Visible = false;
                this.cboChsCode.Visible = false;
                this.lblBarCode.Visible = false;
                this.lblMdcChsCode.Visible = false;
                // Looks up only the batch of this barcode that has the given in-storage date.
                FindBarCode(barCode, inStorageDate);
                this.ReCompute();
            }
            else
            {
                this.txtChsID.Visible = false;
                this.txtChsCode.Visible = false;
                this.lblChsID.Visible = false;
                this.lblChsCode.Visible = false;
                // Looks up only the batch of this Chinese item that has the given in-storage date.
                FindChsMdcID(barCode, inStorageDate);
                this.ReChsCompute();
            }
        }

        /// <summary>
        /// Disables the issue-type and counterpart edit buttons for a non-zero role that holds no
        /// X11 subcode, and enables them otherwise.
        /// </summary>
        private void CheckPermission()
        {
            UserFCD userFCD = new UserFCD();
            DataTable permissionTable = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X11");
            // '&' on two bools evaluates both sides and is true only when both are, so role 0
            // always keeps the buttons.
            if (UserLogin.RoleID != 0 & permissionTable.Rows.Count <= 0)
            {
                this.btnOutStorageType.Enabled = false;
                this.btnConnectShop.Enabled = false;
            }
            else
            {
                this.btnOutStorageType.Enabled = true;
                this.btnConnectShop.Enabled = true;
            }
        }

        /// <summary>
        /// Same test for the Chinese tab with subcode Z11. Like CheckPermission, it sets the
        /// buttons both ways and enables them when the role passes.
        /// </summary>
        private void CheckChsPermission()
        {
            UserFCD userFCD = new UserFCD();
            DataTable permissionTable = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z11");
            if (UserLogin.RoleID != 0 & permissionTable.Rows.Count <= 0)
            {
                this.btnOutStorageType.Enabled = false;
                this.btnConnectShop.Enabled = false;
            }
            else
            {
                this.btnOutStorageType.Enabled = true;
                this.btnConnectShop.Enabled = true;
            }
        }
        /// <summary>
        /// 得到权限
        /// </summary>
        private void GetRolePermission()
        {
            // Role 0 gets every permission outright, without a lookup.
            if (UserLogin.RoleID == 0)
            {
                this.outStoragePermission = new OutStoragePermission(true);
                this.outChsStoragePermission = new OutStoragePermission(true);
                this.selectOutStoragePermission = new OutStoragePermission(true);
            }
            else
            {
                //药品
                DataTable tblOutStorage = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X21");

                // Any row returned under subcode X21 grants viewing of the western tab, whatever
                // its code.
                foreach (DataRow curRow in tblOutStorage.Rows)
                {
                    this.outStoragePermission.View = true;

                    string code = curRow["Code"].ToString();
                    // Takes the four characters after the first; for example, 'ABCDEF' gives
                    // 'BCDE'. A code shorter than five characters throws
                    // ArgumentOutOfRangeException, which the constructor's catch reports.
                    code = code.Substring(1, 4);
                    // The slice is compared with the string form of each PermissionConst member. A
                    // code that matches none of them grants viewing only.
                    if (PermissionConst.OutStorage_Out.ToString().Equals(code))
                    {
                        //可出库
                        this.outStoragePermission.OutStorage = true;
                    }
                    if (PermissionConst.OutStorage_Find.ToString().Equals(code))
                    {
                        //查询
                        this.outStoragePermission.Find = true;
                    }
                    if (PermissionConst.OutStorage_InPrice.ToString().Equals(code))
                    {
                        //查看进价
                        this.outStoragePermission.ViewInPrice = true;
                    }
                }
                //中药
                DataTable tblChsOutStorage = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z21");
                // The same decoding applies to subcode Z21 and fills the Chinese tab's
                // permissions.
                foreach (DataRow curRow in tblChsOutStorage.Rows)
                {
                    this.outChsStoragePermission.View = true;

                    string code = curRow["Code"].ToString();
                    code = code.Substring(1, 4);
                    if (PermissionConst.OutStorage_Out.ToString().Equals(code))
                    {
                        //可出库
                        this.outChsStoragePermission.OutStorage = true;
                    }
                    if (PermissionConst.OutStorage_Find.ToString().Equals(code))
                    {
                        //查询
                        this.outChsStoragePermission.Find = true;
                    }
                    if (PermissionConst.OutStorage_InPrice.ToString().Equals(code))
                    {
                        //查看进价
                        this.outChsStoragePermission.ViewInPrice = true;
                    }
                }
            }
            // Applied here once with whatever selectOutStoragePermission holds at this point. The
            // tab-change handler applies it again for the active tab.
            this.CheckRolePermission();
        }
        /// <summary>
        /// 检查权限
        /// </summary>
        private void CheckRolePermission()
        {
            //框体权限
            if (!this.outStoragePermission.View)
            {
                // Pages are removed rather than hidden, so a store the role cannot view disappears
                // from the tab strip. Nothing later adds a removed page back.
                this.tabSellMdc.TabPages.Remove(this.tabMdcPage);
            }

            if (!this.outChsStoragePermission.View)
            {
                this.tabSellMdc.TabPages.Remove(this.tabMdcChsPage);
            }

            //操作权限
            this.btnOutStorage.Enabled = this.selectOutStoragePermission.OutStorage;
            // The post and search buttons follow the active tab's permission object.
            this.btnFind.Enabled = this.selectOutStoragePermission.Find;

            //查看业务单价
            this.lblInPrice.Visible = this.txtPrice.Visible = this.selectOutStoragePermission.ViewInPrice;
            // Outgoing prices depend on the store permissions passed in, not on the role. The same
            // flag governs the price boxes of both tabs and the OutPrice column of both grids.
            this.lblOutPrice.Visible = this.txtOutPrice.Visible = mdcRoomPerm.ViewOutPrice;

            this.lblChsInPrice.Visible = this.txtChsInPrice.Visible = this.selectOutStoragePermission.ViewInPrice;
            this.lblChsOutPrice.Visible = this.txtChsOutPrice.Visible = mdcRoomPerm.ViewOutPrice;

            //查看药品单价
            this.dgvSellList.Columns["OutPrice"].Visible = mdcRoomPerm.ViewOutPrice;
            this.dgvSellChsList.Columns["OutPrice"].Visible = mdcRoomPerm.ViewOutPrice;
        }
        /// <summary>
        /// 完成方法，返回进度条到100
        /// </summary>
        /// <param name="peresent"></param>
        private void Completing(int peresent)
        {
            // Forwards progress only when someone has subscribed. With no handler, Completed is
            // null and the call is skipped.
            if (Completed != null) Completed(peresent);
        }

        #region Grid 药品
        /// <summary>
        /// 设置往来单位
        /// </summary>
        private void SetConnectShop()
        {
            // Reloads the counterpart list for the active tab from either the western or the
            // Chinese list. Clearing the items drops the current choice.
            this.cboConnectShop.Items.Clear();
            this.cboConnectShop.DisplayMember = "Name";
            this.cboConnectShop.ValueMember = "Code";
            if (tabSellMdc.SelectedTab.Name ==  "tabMdcPage")
            {
                this.cboConnectShop.Items.AddRange(outStorageFCD.GetMdcConnectShop());
            }
            else
            {
                this.cboConnectShop.Items.AddRange(outStorageFCD.GetMdcChsConnectShop());
            }
        }
        /// <summary>
        /// 设置出库列表药品列
        /// </summary>
        public void InitGrid()
        {
            // Builds the western grid's columns in code, each with a Name so later code can
            // address cells by name. AddRow, ComputeRow, ColumnSort and the event handlers all
            // rely on these exact names.
            this.dgvSellList.Columns.Clear();

            #region 创建隐藏列

            //序号列
            DataGridViewTextBoxColumn tbcColumnID = new DataGridViewTextBoxColumn();
            tbcColumnID.HeaderText = "序号";
            tbcColumnID.DataPropertyName = "ID";
            tbcColumnID.Name = "ID";
            tbcColumnID.ReadOnly = true;
            tbcColumnID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnID);

            //条形码
            DataGridViewTextBoxColumn tbcColumnBarCode = new DataGridViewTextBoxColumn();
            tbcColumnBarCode.HeaderText = "条形码";
            tbcColumnBarCode.DataPropertyName = "BarCode";
            tbcColumnBarCode.Name = "BarCode";
            tbcColumnBarCode.ReadOnly = true;
            tbcColumnBarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnBarCode);

            //药品名称
            DataGridViewTextBoxColumn tbcColumnName = new DataGridViewTextBoxColumn();
            tbcColumnName.HeaderText = "药品名称";
            tbcColumnName.DataPropertyName = "Name";
            tbcColumnName.Name = "Name";
            tbcColumnName.ReadOnly = true;
            tbcColumnName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnName);

            //批文标题
            DataGridViewTextBoxColumn tbcColumnLicenseTitle = new DataGridViewTextBoxColumn();
            tbcColumnLicenseTitle.HeaderText = "批准文号";
            tbcColumnLicenseTitle.DataPropertyName = "LicenseTitle";
            tbcColumnLicenseTitle.Name = "LicenseTitle";
            tbcColumnLicenseTitle.ReadOnly = true;
            tbcColumnLicenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnLicenseTitle);

            //生产厂家
            DataGridViewTextBoxColumn tbcColumnProductionFactory = new DataGridViewTextBoxColumn();
            tbcColumnProductionFactory.HeaderText = "生产厂商";
            tbcColumnProductionFactory.DataPropertyName = "ProductionFactory";
            tbcColumnProductionFactory.Name = "ProductionFactory";
            tbcColumnProductionFactory.ReadOnly = true;
            tbcColumnProductionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnProductionFactory);

            DataGridViewTextBoxColumn tbcColumnEffectiveDate = new DataGridViewTextBoxColumn();
            tbcColumnEffectiveDate.HeaderText = "有效日期";
            tbcColumnEffectiveDate.DataPropertyName = "EffectiveDate";
            tbcColumnEffectiveDate.Name = "EffectiveDate";
            tbcColumnEffectiveDate.ReadOnly = true;
            tbcColumnEffectiveDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnEffectiveDate);

            //规格
            DataGridViewTextBoxColumn tbcColumnStandards = new DataGridViewTextBoxColumn();
            tbcColumnStandards.HeaderText = "规格";
            tbcColumnStandards.DataPropertyName = "Standards";
            tbcColumnStandards.Name = "Standards";
            tbcColumnStandards.ReadOnly = true;
            tbcColumnStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnStandards);

            //单位名称
            DataGridViewTextBoxColumn tbcColumnUnit = new DataGridViewTextBoxColumn();
            tbcColumnUnit.HeaderText = "单位";
            tbcColumnUnit.DataPropertyName = "Unit";
            tbcColumnUnit.Name = "Unit";
            tbcColumnUnit.ReadOnly = true;
            tbcColumnUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnUnit);

            //单位代码
            DataGridViewTextBoxColumn tbcColumnUnitCode = new DataGridViewTextBoxColumn();
            tbcColumnUnitCode.HeaderText = "单位代码";
            tbcColumnUnitCode.DataPropertyName = "UnitCode";
            tbcColumnUnitCode.Name = "UnitCode";
            tbcColumnUnitCode.ReadOnly = true;
            tbcColumnUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnUnitCode);

            //价格代码
            DataGridViewTextBoxColumn tbcColumnPriceCode = new DataGridViewTextBoxColumn();
            tbcColumnPriceCode.HeaderText = "价格代码";
            tbcColumnPriceCode.DataPropertyName = "PriceCode";
            tbcColumnPriceCode.Name = "PriceCode";
            tbcColumnPriceCode.ReadOnly = true;
            tbcColumnPriceCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnPriceCode);

            //批号
            DataGridViewTextBoxColumn tbcColumnBatchNumber = new DataGridViewTextBoxColumn();
            // Hidden text column that receives the batch number of the batch chosen in BatchInfo.
            tbcColumnBatchNumber.HeaderText = "批号";
            tbcColumnBatchNumber.DataPropertyName = "BatchNumber";
            tbcColumnBatchNumber.Name = "BatchNumber";
            tbcColumnBatchNumber.ReadOnly = true;
            tbcColumnBatchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnBatchNumber);

            #endregion

            //批次
            DataGridViewComboBoxColumn dgvColumnCheckCode = new DataGridViewComboBoxColumn();
            // Editable combo column whose cells AddRow fills with the item's batches. Choosing a
            // batch fires dgvSellList_CellValueChanged, which copies that batch's prices and dates
            // into the row.
            dgvColumnCheckCode.HeaderText = "批号";
            dgvColumnCheckCode.DataPropertyName = "BatchInfo";
            dgvColumnCheckCode.Name = "BatchInfo";
            dgvColumnCheckCode.ReadOnly = false;
            dgvColumnCheckCode.DefaultCellStyle.BackColor = Color.LightGreen;
            dgvColumnCheckCode.DropDownWidth = 415;
            dgvColumnCheckCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(dgvColumnCheckCode);

            //剂型
            DataGridViewTextBoxColumn tbcColumnDrugForm = new DataGridViewTextBoxColumn();
            tbcColumnDrugForm.HeaderText = "剂型";
            tbcColumnDrugForm.DataPropertyName = "DrugForm";
            tbcColumnDrugForm.Name = "DrugForm";
            tbcColumnDrugForm.ReadOnly = true;
            tbcColumnDrugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnDrugForm);

            //进价
            NumEditDataGridViewColumn dgvColumnInPrice = new NumEditDataGridViewColumn();
            // Western prices keep two decimals and counts keep none.
            dgvColumnInPrice.HeaderText = "进价";
            dgvColumnInPrice.DataPropertyName = "InPrice";
            dgvColumnInPrice.Name = "InPrice";
            dgvColumnInPrice.DecimalLength = 2;
            dgvColumnInPrice.ReadOnly = true;
            dgvColumnInPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(dgvColumnInPrice);

            //出库单价
            NumEditDataGridViewColumn dgvColumnOutPrice = new NumEditDataGridViewColumn();
            dgvColumnOutPrice.HeaderText = "出库单价";
            dgvColumnOutPrice.DataPropertyName = "OutPrice";
            dgvColumnOutPrice.Name = "OutPrice";
            dgvColumnOutPrice.ReadOnly = true;
            dgvColumnOutPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvColumnOutPrice.DecimalLength = 2;
            this.dgvSellList.Columns.Add(dgvColumnOutPrice);

            //当前库存
            NumEditDataGridViewColumn dgvColumnCount = new NumEditDataGridViewColumn();
            dgvColumnCount.HeaderText = "当前库存";
            dgvColumnCount.DataPropertyName = "Count";
            dgvColumnCount.Name = "Count";
            dgvColumnCount.DecimalLength = 0;
            dgvColumnCount.ReadOnly = true;
            dgvColumnCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(dgvColumnCount);

            //出库数量
            NumEditDataGridViewColumn dgvColumnSellCount = new NumEditDataGridViewColumn();
            // Read-only in the grid. The quantity changes through nebSellCount, whose Validating
            // handler writes both the cell and the pending table.
            dgvColumnSellCount.HeaderText = "出库数量";
            dgvColumnSellCount.DataPropertyName = "SellCount";
            dgvColumnSellCount.Name = "SellCount";
            dgvColumnSellCount.DecimalLength = 0;
            dgvColumnSellCount.ReadOnly = true;
            dgvColumnSellCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(dgvColumnSellCount);

            //金额
            NumEditDataGridViewColumn dgvColumnSUM = new NumEditDataGridViewColumn();
            // Filled by ComputeRow as OutPrice times SellCount.
            dgvColumnSUM.HeaderText = "金额";
            dgvColumnSUM.DataPropertyName = "SUM";
            dgvColumnSUM.Name = "SUM";
            dgvColumnSUM.DecimalLength = 2;
            dgvColumnSUM.ReadOnly = true;
            dgvColumnSUM.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(dgvColumnSUM);

            //成本
            NumEditDataGridViewColumn dgvColumnCost = new NumEditDataGridViewColumn();
            // InPrice times SellCount. It is hidden, but its column total becomes nebCost, which
            // is posted as the voucher cost.
            dgvColumnCost.HeaderText = "成本";
            dgvColumnCost.DataPropertyName = "Cost";
            dgvColumnCost.Name = "Cost";
            dgvColumnCost.DecimalLength = 2;
            dgvColumnCost.ReadOnly = true;
            dgvColumnCost.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(dgvColumnCost);

            //入库时间
            DataGridViewTextBoxColumn tbcColumnInStorageDate = new DataGridViewTextBoxColumn();
            tbcColumnInStorageDate.HeaderText = "入库时间";
            tbcColumnInStorageDate.DataPropertyName = "InStorageDate";
            tbcColumnInStorageDate.Name = "InStorageDate";
            tbcColumnInStorageDate.ReadOnly = true;
            tbcColumnInStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnInStorageDate);

            //Location
            DataGridViewTextBoxColumn tbcColumnLocation = new DataGridViewTextBoxColumn();
            tbcColumnLocation.HeaderText = "货位";
            tbcColumnLocation.DataPropertyName = "Location";
            tbcColumnLocation.Name = "Location";
            tbcColumnLocation.ReadOnly = true;
            tbcColumnLocation.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(tbcColumnLocation);

            // ColumnSort orders, sizes and hides the columns just added. It addresses them by
            // name, so it must run after all of them exist.
            ColumnSort();
        }

        /// <summary>
        /// 按条形码查询销售药品
        /// </summary>
        /// <param name="barCode">条形码</param>
        private bool FindBarCode(string barCode)
        {
            // Looks up the current stock entry for a barcode and hands it to CanSell. CanSell
            // either adds the item to the grid and the pending table or increments its count.
            DataTable tblMdcRoom = sellMedicineFCD.GetSell(barCode);
            return CanSell(tblMdcRoom, barCode);
        }

        /// <summary>
        /// 按条形码查询销售药品
        /// </summary>
        /// <param name="barCode">条形码</param>
        private bool FindBarCode(string barCode, DateTime inDate)
        {
            // Batch form: only the stock entry with this in-storage date is fetched.
            DataTable tblMdcRoom = sellMedicineFCD.GetBatchSell(barCode, inDate);
            return CanSell(tblMdcRoom, barCode);
        }

        /// <summary>
        /// Adds a row, or increments an existing one, without CanSell's stop-sale check, price
        /// check and pending-table insert. It is used when the grid is rebuilt from the pending
        /// table. An empty lookup shows a not-found message and returns false.
        /// </summary>
        private bool LoadSell(DataTable tblMdcRoom, string barCode)
        {
            if (tblMdcRoom.Rows.Count > 0)
            {
                //系统已有此条形码信息，用户可更改出药数量
                if (IsExistBarCode(barCode))
                    this.UpdateRow();

                //系统没此条形码信息，则添加
                else
                {
                    this.AddRow(tblMdcRoom.Rows[0]);
                }
            }
            else
            {
                MessageBox.Show("未找到该条形码的药品！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断药品是否可售
        /// </summary>
        /// <param name="tblMdcRoom"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        private bool CanSell(DataTable tblMdcRoom, string barCode)
        {
            // Guard against nested calls. While another call is running, this returns false at
            // once, before any message is shown.
            if (this.oneTime)
                return false;
            this.oneTime = true;

            if (tblMdcRoom.Rows.Count > 0)
            {
                // bool.Parse accepts only 'True' or 'False' text, in any letter case. Any other
                // value, including an empty one, throws to the calling handler.
                bool unsell = bool.Parse(tblMdcRoom.Rows[0]["IsUnSell"].ToString());
                if (unsell)
                {
                    MessageBox.Show("该药品已经停售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.oneTime = false;
                    return false;
                }
                // An empty OutPrice counts as 0, and 0 means the item is unpriced, so it is
                // refused. For example, '' or '0' stop here, while '12.50' continues.
                float outPrice = 0;
                if (tblMdcRoom.Rows[0]["OutPrice"].ToString() != "")
                    outPrice = float.Parse(tblMdcRoom.Rows[0]["OutPrice"].ToString());

                if (outPrice == 0)
                {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.oneTime = false;
                    return false;
                }
                //系统已有此条形码信息，用户可更改出药数量
                if (IsExistBarCode(barCode))
                    this.UpdateRow();
                else
                {
                    //系统没此条形码信息，则添加
                    this.nebSellCount.Text = "1";
                    // For a new item, the count box is set to 1 first because AddRow copies it
                    // into the row, and the pending table then gets an insert. Scanning the same
                    // barcode again goes to UpdateRow instead and raises the count to 2.
                    this.AddRow(tblMdcRoom.Rows[0]);

                    int sellCount = int.Parse(this.nebSellCount.Text);
                    float outPrices = outPrice;
                    this.outStorageFCD.Insert(barCode, outPrices, sellCount);
                }
            }
            else
            {
                // Nothing found: a message is shown, the guard is released, and false is returned
                // so the caller clears its entry box.
                MessageBox.Show("未找到该条形码的药品！", "提示");
                this.oneTime = false;
                return false;
            }
            // The success path releases the guard as well.
            this.oneTime = false;
            return true;
        }
        /// <summary>
        /// 判断是否有此条形码的药
        /// </summary>
        /// <param name="barCode">条形码</param>
        /// <returns></returns>
        private bool IsExistBarCode(string barCode)
        {
            // Linear search of the western grid by barcode. On a match it selects the row's first
            // cell; with full-row selection that makes the row SelectedRows[0]. UpdateRow relies
            // on this side effect to know which row to increment.
            foreach (DataGridViewRow curRow in dgvSellList.Rows)
            {
                string curBarCode = curRow.Cells["BarCode"].Value.ToString();
                if (barCode == curBarCode)
                {
                    dgvSellList.CurrentCell = curRow.Cells[0];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 添加调出记录
        /// </summary>
        /// <param name="curRow"></param>
        private void AddRow(DataRow curRow)
        {
            // Grows the unbound grid by one row and fills it from the looked-up item. The sequence
            // number is the new row count, so the first row gets 1 and the third gets 3.
            int rowIndex = dgvSellList.RowCount;
            dgvSellList.RowCount += 1;
            dgvSellList.Rows[rowIndex].Cells["ID"].Value = dgvSellList.RowCount;

            //条形码
            dgvSellList.Rows[rowIndex].Cells["BarCode"].Value = curRow["BarCode"];
            //名称
            dgvSellList.Rows[rowIndex].Cells["Name"].Value = curRow["Name"];
            //规格
            dgvSellList.Rows[rowIndex].Cells["Standards"].Value = curRow["Standards"];
            //单位
            dgvSellList.Rows[rowIndex].Cells["Unit"].Value = curRow["Unit"];
            //进价
            dgvSellList.Rows[rowIndex].Cells["InPrice"].Value = curRow["InPrice"];
            //出库单价
            dgvSellList.Rows[rowIndex].Cells["OutPrice"].Value = curRow["OutPrice"];
            //当前库存
            dgvSellList.Rows[rowIndex].Cells["Count"].Value = curRow["Count"];
            //调出数量
            dgvSellList.Rows[rowIndex].Cells["SellCount"].Value = this.nebSellCount.Text;
            //批准文号
            dgvSellList.Rows[rowIndex].Cells["LicenseTitle"].Value = curRow["LicenseTitle"];
            //生产厂商
            dgvSellList.Rows[rowIndex].Cells["ProductionFactory"].Value = curRow["ProductionFactory"];
            //单位代码
            dgvSellList.Rows[rowIndex].Cells["UnitCode"].Value = curRow["UnitCode"];
            //药型
            dgvSellList.Rows[rowIndex].Cells["DrugForm"].Value = curRow["DrugForm"];
            //入库时间
            dgvSellList.Rows[rowIndex].Cells["InStorageDate"].Value = curRow["InStorageDate"];
            //药品批号
            dgvSellList.Rows[rowIndex].Cells["BatchNumber"].Value = curRow["BatchNumber"];
            //价格代码
            dgvSellList.Rows[rowIndex].Cells["PriceCode"].Value = curRow["PriceCode"];
            //location
            dgvSellList.Rows[rowIndex].Cells["Location"].Value = curRow["Location"];

            if (this.dgvSellList.SelectedRows[0].Cells["ProductionFactory"].Value != null)
                this.txtProductionFactory.Text = this.dgvSellList.SelectedRows[0].Cells["ProductionFactory"].Value.ToString();
            if (this.dgvSellList.SelectedRows[0].Cells["LicenseTitle"].Value != null)
                this.txtLicenseTitle.Text = this.dgvSellList.SelectedRows[0].Cells["LicenseTitle"].Value.ToString();

            // Each new row gets its own batch list. The cell is cast to a combo cell and given the
            // item's batches as Bind items, which show Name and use Tag as their value.
            DataGridViewComboBoxCell list = this.dgvSellList.Rows[rowIndex].Cells["BatchInfo"] as DataGridViewComboBoxCell;
            list.Style.BackColor = Color.LightGreen;
            list.Style.ForeColor = Color.Black;

            Bind[] binds = sellMedicineFCD.GetMdcBatchList(curRow["BarCode"].ToString());

            list.ValueMember = "Tag";
            list.DisplayMember = "Name";
            list.Items.AddRange(binds);

            // Preselects the batch whose key matches the row's in-storage date text. If none
            // matches, the cell stays empty.
            Bind bind = Bind.Find(curRow["InStorageDate"].ToString(), binds);

            if (bind != null)
            {
                // Setting the cell value raises CellValueChanged, so dgvSellList_CellValueChanged
                // runs before this method continues. That handler changes the row only when the
                // value is a DataRow.
                list.Value = bind.Tag;
            }

            //修改成本、合计
            ComputeRow(this.dgvSellList.Rows[rowIndex]);

            // Making the new row's first cell current selects the row (under Mono too), which fires
            // SelectionChanged: it copies the row's values into the detail boxes and enables the
            // quantity and price boxes.
            dgvSellList.CurrentCell = dgvSellList.Rows[rowIndex].Cells[0];
            // Once the list holds a line, it can be cancelled.
            this.btnCancel.Enabled = true;
        }

        /// <summary>
        /// 计算当前项的合计和成本
        /// </summary>

        private void ComputeRow(DataGridViewRow curRow)
        {
            // Derives the row amount and cost from price and quantity, treating blank cells as 0.
            // For example, OutPrice 12.5, InPrice 10 and SellCount 3 give SUM 37.5 and Cost 30.
            // Every cell read here must already have a value, because ToString on a null value
            // throws.
            float OutPrice = 0f, InPrice, SellCount;
            if (curRow.Cells["OutPrice"].Value.ToString() != "")
                OutPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            InPrice = 0f;
            if (curRow.Cells["InPrice"].Value.ToString() != "")
                InPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            SellCount = 0f;
            if (curRow.Cells["SellCount"].Value.ToString() != "")
                SellCount = float.Parse(curRow.Cells["SellCount"].Value.ToString());
            curRow.Cells["SUM"].Value = OutPrice * SellCount;
            curRow.Cells["Cost"].Value = InPrice * SellCount;
        }

        /// <summary>
        /// 修改调出记录
        /// </summary>
        private void UpdateRow()
        {
            // Adds one to the selected row's count, shows the new count in the count box, saves
            // barcode, price and count to the pending table and recomputes the row; for example, a
            // count of 2 becomes 3. IsExistBarCode must have selected the row beforehand.
            string barCode = this.dgvSellList.SelectedRows[0].Cells["BarCode"].Value.ToString();
            // Unlike ComputeRow, this parse throws when the price cell is empty.
            float outPrice = float.Parse(this.dgvSellList.SelectedRows[0].Cells["OutPrice"].Value.ToString());

            int i = int.Parse(this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString());
            i++;
            this.nebSellCount.Text = i.ToString();

            this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value = i;
            outStorageFCD.Update(barCode, outPrice, i);
            this.ComputeRow(this.dgvSellList.SelectedRows[0]);
        }

        /// <summary>
        /// 修改调出记录
        /// </summary>
        private void UpdateRow(DataGridViewRow row)
        {
            // Saves a row's current barcode, price and count to the pending table without changing
            // them. The batch handler calls it after copying a batch's prices into the row.
            string barCode = row.Cells["BarCode"].Value.ToString();
            float outPrice = float.Parse(row.Cells["OutPrice"].Value.ToString());
            int sellCount = int.Parse(row.Cells["SellCount"].Value.ToString());

            outStorageFCD.Update(barCode, outPrice, sellCount);
        }

        /// <summary>
        /// 重新统计该Grid列表数据
        /// </summary>
        private void ReCompute()
        {
            // Renumbers the rows 1 to n in grid order, so numbering closes up after a delete. Each
            // row's amount and cost are recomputed before the totals are read.
            foreach (DataGridViewRow curRow in dgvSellList.Rows)
            {
                int curIndex = dgvSellList.Rows.IndexOf(curRow) + 1;
                curRow.Cells["ID"].Value = curIndex;
                //每一项修改数量都要再次计算
                ComputeRow(curRow);
            }
            // The totals come from CommonFCD over the whole grid. nebCost is hidden, but its text
            // is what SaveConsumption posts as the cost.
            this.nebAllSum.Text = CommonFCD.GetSum(dgvSellList).ToString();
            this.nebCost.Text = CommonFCD.GetCost(dgvSellList).ToString();

            // Refreshes the detail boxes from the selected row. The handler ignores its arguments,
            // so nulls are passed.
            this.dgvSellList_SelectionChanged(null, null);
        }

        /// <summary>
        /// 设置编辑列
        /// </summary>
        private void ColumnSort()
        {
            //编辑列

            this.dgvSellList.Columns["ID"].DisplayIndex = 0;
            // Each DisplayIndex assignment shifts the columns in between, so the final order
            // depends on the order of these lines.
            this.dgvSellList.Columns["Name"].DisplayIndex = 1;
            this.dgvSellList.Columns["Location"].DisplayIndex = 2;
            this.dgvSellList.Columns["Standards"].DisplayIndex = 3;
            this.dgvSellList.Columns["Unit"].DisplayIndex = 4;
            
            this.dgvSellList.Columns["BatchInfo"].DisplayIndex = 6;
            this.dgvSellList.Columns["LicenseTitle"].DisplayIndex = 14;
            this.dgvSellList.Columns["InPrice"].DisplayIndex = 7;
            this.dgvSellList.Columns["OutPrice"].DisplayIndex = 8;
            this.dgvSellList.Columns["Count"].DisplayIndex = 9;
            this.dgvSellList.Columns["SellCount"].DisplayIndex = 10;
            this.dgvSellList.Columns["SUM"].DisplayIndex = 11;
            this.dgvSellList.Columns["Cost"].DisplayIndex = 12;
            this.dgvSellList.Columns["UnitCode"].DisplayIndex = 13;

            // Set after the others, so ProductionFactory ends up at position 5 once the earlier
            // shifts are done.
            this.dgvSellList.Columns["ProductionFactory"].DisplayIndex = 5;
            

            // Widths are in pixels. Columns not listed keep their default width.
            this.dgvSellList.Columns["ID"].Width = 40;
            this.dgvSellList.Columns["Name"].Width = 120;
            this.dgvSellList.Columns["Standards"].Width = 80;
            this.dgvSellList.Columns["Unit"].Width = 40;
            this.dgvSellList.Columns["BatchNumber"].Width = 70;
            this.dgvSellList.Columns["OutPrice"].Width = 60;
            this.dgvSellList.Columns["InPrice"].Width = 60;
            this.dgvSellList.Columns["SellCount"].Width = 60;
            this.dgvSellList.Columns["Cost"].Width = 70;
            this.dgvSellList.Columns["SUM"].Width = 70;
            this.dgvSellList.Columns["Location"].Width = 60;

            this.dgvSellList.RowHeadersWidth = 25;

            //隐藏列
            this.dgvSellList.Columns["BarCode"].Visible = false;
            // Barcode, codes, stock, dates, in-price and cost stay in the grid for computing and
            // posting but are not shown. OutPrice visibility is set separately by
            // CheckRolePermission.
            this.dgvSellList.Columns["UnitCode"].Visible = false;
            this.dgvSellList.Columns["Count"].Visible = false;
            this.dgvSellList.Columns["LicenseTitle"].Visible = false;
            // ProductionFactory stays visible, unlike the other detail columns.
            this.dgvSellList.Columns["ProductionFactory"].Visible = true;
            this.dgvSellList.Columns["InStorageDate"].Visible = false;
            this.dgvSellList.Columns["InPrice"].Visible = false;
            this.dgvSellList.Columns["Cost"].Visible = false;
            this.dgvSellList.Columns["DrugForm"].Visible = false;
            this.dgvSellList.Columns["PriceCode"].Visible = false;
            this.dgvSellList.Columns["EffectiveDate"].Visible = false;
            this.dgvSellList.Columns["BatchNumber"].Visible = false;
        }

        /// <summary>
        /// 保存耗材出库记录
        /// </summary>
        private void SaveConsumption(string id)
        {
            // Builds the voucher header from the western grid. Amount is the number of lines, and
            // Convert.ToInt16 throws above 32767. Cost and RealPay are parsed from the total
            // boxes, the date is today with no time part, and the worker is the logged-in user
            // name.
            Consumption ObjConsumption = new Consumption();
            ObjConsumption.ID = id;
            ObjConsumption.Amount = Convert.ToInt16(this.dgvSellList.Rows.Count);
            // Parsing the displayed totals means ReCompute must have run; blank text throws
            // FormatException.
            ObjConsumption.Cost = float.Parse(this.nebCost.Text.Trim());
            ObjConsumption.PayDate = System.DateTime.Now.Date;
            ObjConsumption.RealPay = float.Parse(this.nebAllSum.Text.Trim());
            ObjConsumption.Worker = UserLogin.UserName;
            sellMedicineFCD.InsertConsumption(ObjConsumption);
        }
        /// <summary>
        /// 耗材计价方式表设置
        /// </summary>
        /// <param name="id"></param>
        private void ConsmPayWay(string id)
        {
            // Records the voucher's total amount with the fixed code '000001'.
            sellMedicineFCD.SaveConsmPayWay(id, float.Parse(this.nebAllSum.Text.Trim()), "000001");
        }
        /// <summary>
        /// 清空中药控件
        /// </summary>
        private void ClearChs()
        {
            
            // Empties the Chinese detail boxes, totals and grid after posting or cancelling. The
            // caller empties the pending table separately.
            this.txtCount.Text = "";
            this.txtChsCode.Text = "";
            this.txtSellCount.Text = "";
            this.lblChsUnit.Text="";
            this.txtProductionArea.Text = "";
            this.txtChsStandards.Text = "";
            this.dgvSellChsList.RowCount = 0;
            this.txtChsInPrice.Text = "";
            this.txtChsOutPrice.Text = "";
            this.nebChsAllSum.Text = "";
        }
        /// <summary>
        /// 清空控件
        /// </summary>
        private void Clear()
        {
            // Empties the western detail boxes, totals, grid and pinyin combo text. The caller
            // empties the pending table separately.
            this.nebCount.Text = "";
            //生产厂家
            this.txtProductionFactory.Text = "";
            this.txtLicenseTitle.Text = "";
            this.dgvSellList.RowCount = 0;
            this.txtBarCode.Text = "";
            this.cboChsCode.Text = "";
            this.nebSellCount.Text = "";
            this.txtStandards.Text = "";
            this.lblUnit.Text = "";
            //加载药品数据
            this.txtPrice.Text = "";
            this.txtOutPrice.Text = "";
            this.nebAllSum.Text = "";
        }
        /// <summary>
        /// 保存出库单信息
        /// </summary>
        /// <param name="consumpID"></param>
        private void SaveOutContactShop(string consumpID)
        {
            // Only a counterpart picked from the list is saved. Text typed into the combo that is
            // not one of its Bind items is ignored.
            Bind bind = cboConnectShop.SelectedItem as Bind;
            if (bind != null)
                outStorageFCD.InsertOutContactShop(consumpID, bind.Code);
        }
        /// <summary>
        /// 保存批次药品  出库记录
        /// </summary>
        private void MdcBatchPay()
        {
            // Posts the western list as a batch issue under the voucher number in
            // lblConsumptionID. Header, counterpart and stock lines are written before the pay-way
            // row. Clear comes last because the earlier steps read the grid and the total boxes.
            string consumptionID = this.lblConsumptionID.Text;
            this.SaveConsumption(consumptionID);
            this.SaveOutContactShop(consumptionID);
            outStorageFCD.OutBatchStorage(this.dgvSellList, consumptionID);
            this.ConsmPayWay(consumptionID);
            this.Clear();
        }


        /// <summary>
        /// 保存药品出库记录
        /// </summary>
        private void MdcPay()
        {
            // Same sequence as MdcBatchPay, but the stock lines go through OutStorage rather than
            // OutBatchStorage.
            string consumptionID = this.lblConsumptionID.Text;
            this.SaveConsumption(consumptionID);
            this.SaveOutContactShop(consumptionID);
            outStorageFCD.OutStorage(this.dgvSellList, consumptionID);
            this.ConsmPayWay(consumptionID);
            this.Clear();
        }
        /// <summary>
        /// 保存耗材出库记录
        /// </summary>
        private void SaveChsConsumption(string id)
        {
            // Chinese voucher header, built like SaveConsumption from the Chinese grid and total
            // boxes.
            Consumption ObjConsumption = new Consumption();
            ObjConsumption.ID = id;
            ObjConsumption.Cost = float.Parse(this.nebChsCost.Text.Trim());
            ObjConsumption.PayDate = System.DateTime.Now.Date;
            ObjConsumption.RealPay = float.Parse(this.nebChsAllSum.Text.Trim());
            ObjConsumption.Worker = UserLogin.UserName;
            ObjConsumption.Amount = Convert.ToInt16(this.dgvSellChsList.RowCount);
            this.sellMedicineFCD.InsertConsumption(ObjConsumption);
        }
        /// <summary>
        /// 耗材计价方式表设置
        /// </summary>
        /// <param name="id"></param>
        private void ConsmChsPayWay(string id)
        {
            // Records the Chinese voucher's total amount with the same fixed code.
            this.sellMedicineFCD.SaveConsmPayWay(id, float.Parse(this.nebChsAllSum.Text.Trim()), "000001");
        }
        #endregion

        #region 判断ID是否存在
        /// <summary>
        /// 判断ID是否存在
        /// </summary>
        /// <param name="id">中药ID</param>
        /// <returns></returns>
        private bool IsExistID(string id)
        {
            // Same search-and-select as IsExistBarCode, on the Chinese grid and its hidden
            // ChsMdcID column. UpdateChsRow depends on the selection this leaves.
            foreach (DataGridViewRow curRow in dgvSellChsList.Rows)
            {
                string chsID = curRow.Cells["ChsMdcID"].Value.ToString();
                if (id == chsID)
                {
                    dgvSellChsList.CurrentCell = curRow.Cells[0];
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Grid 中药

        /// <summary>
        /// 设置出库列表中药列
        /// </summary>
        public void InitChsGrid()
        {
            // Builds the Chinese grid's columns. The designer makes the whole grid read-only, so
            // quantity and price change only through the boxes above it.
            this.dgvSellChsList.Columns.Clear();

            #region 创建隐藏列

            //序号列
            DataGridViewTextBoxColumn tbcColumnID = new DataGridViewTextBoxColumn();
            tbcColumnID.HeaderText = "序号";
            tbcColumnID.DataPropertyName = "ID";
            tbcColumnID.Name = "ID";
            tbcColumnID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnID);

            //中药ID
            DataGridViewTextBoxColumn tbcColumnChsID = new DataGridViewTextBoxColumn();
            tbcColumnChsID.HeaderText = "中药ID";
            tbcColumnChsID.DataPropertyName = "ChsMdcID";
            tbcColumnChsID.Name = "ChsMdcID";
            tbcColumnChsID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnChsID);

            //中药名
            DataGridViewTextBoxColumn tbcColumnName = new DataGridViewTextBoxColumn();
            tbcColumnName.HeaderText = "中药名称";
            tbcColumnName.DataPropertyName = "Name";
            tbcColumnName.Name = "Name";
            tbcColumnName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnName);

            //产地
            DataGridViewTextBoxColumn tbcColumnProductionArea = new DataGridViewTextBoxColumn();
            tbcColumnProductionArea.HeaderText = "产地";
            tbcColumnProductionArea.DataPropertyName = "ProductionArea";
            tbcColumnProductionArea.Name = "ProductionArea";
            tbcColumnProductionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnProductionArea);

            //规格
            DataGridViewTextBoxColumn tbcColumnStandards = new DataGridViewTextBoxColumn();
            tbcColumnStandards.HeaderText = "规格";
            tbcColumnStandards.DataPropertyName = "Standards";
            tbcColumnStandards.Name = "Standards";
            tbcColumnStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnStandards);

            //单位名称
            DataGridViewTextBoxColumn tbcColumnUnit = new DataGridViewTextBoxColumn();
            tbcColumnUnit.HeaderText = "单位";
            tbcColumnUnit.DataPropertyName = "Unit";
            tbcColumnUnit.Name = "Unit";
            tbcColumnUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnUnit);

            //单位代码
            DataGridViewTextBoxColumn tbcColumnUnitCode = new DataGridViewTextBoxColumn();
            tbcColumnUnitCode.HeaderText = "单位代码";
            tbcColumnUnitCode.DataPropertyName = "UnitCode";
            tbcColumnUnitCode.Name = "UnitCode";
            tbcColumnUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnUnitCode);

            //价格代码
            DataGridViewTextBoxColumn tbcColumnPriceCode = new DataGridViewTextBoxColumn();
            tbcColumnPriceCode.HeaderText = "价格代码";
            tbcColumnPriceCode.DataPropertyName = "PriceCode";
            tbcColumnPriceCode.Name = "PriceCode";
            tbcColumnPriceCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnPriceCode);

            #endregion

            //进价
            NumEditDataGridViewColumn dgvColumnInPrice = new NumEditDataGridViewColumn();
            dgvColumnInPrice.HeaderText = "进价";
            dgvColumnInPrice.DataPropertyName = "InPrice";
            dgvColumnInPrice.Name = "InPrice";
            // Chinese prices and amounts keep four decimals.
            dgvColumnInPrice.DecimalLength = 4;
            dgvColumnInPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(dgvColumnInPrice);

            //出库单价
            NumEditDataGridViewColumn dgvColumnOutPrice = new NumEditDataGridViewColumn();
            dgvColumnOutPrice.HeaderText = "出库单价";
            dgvColumnOutPrice.DataPropertyName = "OutPrice";
            dgvColumnOutPrice.Name = "OutPrice";
            dgvColumnOutPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvColumnOutPrice.DecimalLength = 4;
            this.dgvSellChsList.Columns.Add(dgvColumnOutPrice);

            //当前库存
            NumEditDataGridViewColumn dgvColumnCount = new NumEditDataGridViewColumn();
            dgvColumnCount.HeaderText = "当前库存";
            dgvColumnCount.DataPropertyName = "Count";
            dgvColumnCount.Name = "Count";
            dgvColumnCount.DecimalLength = 0;
            dgvColumnCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(dgvColumnCount);

            //出库数量
            NumEditDataGridViewColumn dgvColumnSellCount = new NumEditDataGridViewColumn();
            dgvColumnSellCount.HeaderText = "出库数量";
            dgvColumnSellCount.DataPropertyName = "SellCount";
            dgvColumnSellCount.Name = "SellCount";
            // Quantities keep three decimals, so fractional amounts such as 0.125 are allowed on
            // this tab. txtSellCount_Validating parses the count as float.
            dgvColumnSellCount.DecimalLength = 3;
            dgvColumnSellCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(dgvColumnSellCount);

            //金额
            NumEditDataGridViewColumn dgvColumnSUM = new NumEditDataGridViewColumn();
            dgvColumnSUM.HeaderText = "金额";
            dgvColumnSUM.DataPropertyName = "SUM";
            dgvColumnSUM.Name = "SUM";
            dgvColumnSUM.DecimalLength = 4;
            dgvColumnSUM.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(dgvColumnSUM);

            //成本
            NumEditDataGridViewColumn dgvColumnCost = new NumEditDataGridViewColumn();
            dgvColumnCost.HeaderText = "成本";
            dgvColumnCost.DataPropertyName = "Cost";
            dgvColumnCost.Name = "Cost";
            dgvColumnCost.DecimalLength = 4;
            dgvColumnCost.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(dgvColumnCost);

            //入库时间
            DataGridViewTextBoxColumn tbcColumnInStorageDate = new DataGridViewTextBoxColumn();
            tbcColumnInStorageDate.HeaderText = "入库时间";
            tbcColumnInStorageDate.DataPropertyName = "InStorageDate";
            tbcColumnInStorageDate.Name = "InStorageDate";
            tbcColumnInStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnInStorageDate);

            //Location
            DataGridViewTextBoxColumn tbcColumnLocation = new DataGridViewTextBoxColumn();
            tbcColumnLocation.HeaderText = "货位";
            tbcColumnLocation.DataPropertyName = "Location";
            tbcColumnLocation.Name = "Location";
            tbcColumnLocation.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellChsList.Columns.Add(tbcColumnLocation);

            // Orders, sizes and hides the Chinese columns by name once all of them exist.
            ColumnChsSort();
        }

        private void ColumnChsSort()
        {
            // Display order and widths for the Chinese grid. They are applied after the columns
            // are built and again when the form loads.
            this.dgvSellChsList.Columns["ID"].DisplayIndex = 0;
            this.dgvSellChsList.Columns["Name"].DisplayIndex = 1;
            this.dgvSellChsList.Columns["Location"].DisplayIndex = 2;
            this.dgvSellChsList.Columns["Standards"].DisplayIndex = 3;
            this.dgvSellChsList.Columns["ProductionArea"].DisplayIndex = 4;
            this.dgvSellChsList.Columns["Unit"].DisplayIndex = 5;
            this.dgvSellChsList.Columns["InPrice"].DisplayIndex = 6;
            this.dgvSellChsList.Columns["OutPrice"].DisplayIndex = 7;
            this.dgvSellChsList.Columns["Count"].DisplayIndex = 8;
            this.dgvSellChsList.Columns["SellCount"].DisplayIndex = 9;
            this.dgvSellChsList.Columns["SUM"].DisplayIndex = 10;
            this.dgvSellChsList.Columns["Cost"].DisplayIndex = 11;
            this.dgvSellChsList.Columns["UnitCode"].DisplayIndex = 12;

            this.dgvSellChsList.Columns["ID"].Width = 40;
            this.dgvSellChsList.Columns["Name"].Width = 120;
            this.dgvSellChsList.Columns["Standards"].Width = 80;
            this.dgvSellChsList.Columns["Unit"].Width = 40;
            this.dgvSellChsList.Columns["OutPrice"].Width = 60;
            this.dgvSellChsList.Columns["InPrice"].Width = 60;
            this.dgvSellChsList.Columns["SellCount"].Width = 60;
            this.dgvSellChsList.Columns["Location"].Width = 60;
            this.dgvSellChsList.Columns["Cost"].Width = 70;
            this.dgvSellChsList.Columns["SUM"].Width = 70;

            this.dgvSellChsList.RowHeadersWidth = 25;
            //隐藏列
            this.dgvSellChsList.Columns["ChsMdcID"].Visible = false;
            // The item ID, codes, stock, date, in-price and cost stay hidden but are still read by
            // the code.
            this.dgvSellChsList.Columns["UnitCode"].Visible = false;
            this.dgvSellChsList.Columns["Count"].Visible = false;
            this.dgvSellChsList.Columns["InStorageDate"].Visible = false;
            this.dgvSellChsList.Columns["InPrice"].Visible = false;
            this.dgvSellChsList.Columns["Cost"].Visible = false;
            this.dgvSellChsList.Columns["PriceCode"].Visible = false;
        }

        /// <summary>
        /// Looks up a Chinese item by ID and passes the result to CanSellChs.
        /// </summary>
        private bool FindChsMdcID(string chsMdcID) 
        {
            DataTable tblMdcRoom = sellMedicineFCD.GetSellMdcChsRoom(chsMdcID);
            return this.CanSellChs(tblMdcRoom, chsMdcID);
        }

        /// <summary>
        /// Batch form: the lookup is limited to the given in-storage date.
        /// </summary>
        private bool FindChsMdcID(string chsMdcID, DateTime inDate) 
        {
            DataTable tblMdcRoom = sellMedicineFCD.GetSellMdcChsRoom(chsMdcID, inDate);
            return this.CanSellChs(tblMdcRoom, chsMdcID);
        }

        /// <summary>
        /// 判断药品是否可售
        /// </summary>
        /// <param name="tblMdcRoom"></param>
        /// <param name="chsMdcID"></param>
        /// <returns></returns>
        private bool CanSellChs(DataTable tblMdcRoom, string chsMdcID)
        {
            // Same checks as CanSell, for a Chinese item. The guard is tested only after the
            // lookup has found something, so an empty result still shows its message during
            // another call.
            if (tblMdcRoom.Rows.Count > 0)
            {
                if (this.oneTime)
                    return false;
                this.oneTime = true;

                // Stopped items are refused. bool.Parse throws if IsUnSell is not 'True' or
                // 'False' text.
                bool unsell = bool.Parse(tblMdcRoom.Rows[0]["IsUnSell"].ToString());
                if (unsell)
                {
                    MessageBox.Show("该中药已经停售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.oneTime = false;
                    return false;
                }
                // A blank or zero price means unpriced, and the item is refused.
                float outPrice = 0;
                if (tblMdcRoom.Rows[0]["OutPrice"].ToString() != "")
                    outPrice = float.Parse(tblMdcRoom.Rows[0]["OutPrice"].ToString());

                if (outPrice == 0)
                {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.oneTime = false;
                    return false;
                }
                //系统已有此条形码信息，用户可更改出药数量
                if (IsExistID(chsMdcID))
                    this.UpdateChsRow();
                else
                {
                    // For a new item, the count box is set to 1 for AddChsRow to copy, and the
                    // pending row is inserted with count 1 before the grid row is added.
                    this.txtSellCount.Text = "1";
                    //系统没此条形码信息，则添加
                    this.outStorageFCD.InsertChs(chsMdcID, outPrice, 1);
                    this.AddChsRow(tblMdcRoom.Rows[0]);
                }
            }
            else
            {
                MessageBox.Show("未找到该ID的药品！", "提示");
                this.oneTime = false;
                return false;
            }
            this.oneTime = false;
            return true;
        }

        /// <summary>
        /// Reload counterpart of LoadSell for the Chinese grid. It adds or increments a row without
        /// writing to the pending table.
        /// </summary>
        private bool LoadSellChs(DataTable tblMdcRoom, string chsMdcID)
        {
            if (tblMdcRoom.Rows.Count > 0)
            {
                //系统已有此条形码信息，用户可更改出药数量
                if (IsExistID(chsMdcID))
                    this.UpdateChsRow();

                //系统没此条形码信息，则添加
                else
                {
                    this.AddChsRow(tblMdcRoom.Rows[0]);
                }
            }
            else
            {
                MessageBox.Show("未找到该ID的药品！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 重新统计该Grid列表数据
        /// </summary>
        private void ReChsCompute()
        {
            // Renumbers and recomputes the Chinese rows, then refreshes their totals and detail
            // boxes, as ReCompute does for the western grid.
            foreach (DataGridViewRow curRow in dgvSellChsList.Rows)
            {
                int curIndex = dgvSellChsList.Rows.IndexOf(curRow) + 1;
                curRow.Cells["ID"].Value = curIndex;

                //每一项修改数量都要再次计算
                ComputeChsRow(curRow);
            }

            this.nebChsAllSum.Text = CommonFCD.GetSum(dgvSellChsList).ToString();
            this.nebChsCost.Text = CommonFCD.GetCost(dgvSellChsList).ToString();

            this.dgvSellChsList_SelectionChanged(null, null);
        }
        /// <summary>
        /// 设置数量
        /// </summary>
        private void SetAmount()
        {
            float count, sellCount;
            foreach (DataGridViewRow item in this.dgvSellChsList.Rows)
            {
                count = float.Parse(item.Cells["Count"].Value.ToString());
                sellCount = float.Parse(item.Cells["SellCount"].Value.ToString());
            }
        }
        /// <summary>
        /// 计算当前项的合计和成本
        /// </summary>
        private void ComputeChsRow(DataGridViewRow curRow)
        {
            // Same arithmetic as ComputeRow, for Chinese rows. For example, OutPrice 0.8 with
            // SellCount 2.5 gives SUM 2.0; blank cells count as 0.
            float OutPrice = 0f, InPrice, SellCount;
            if (curRow.Cells["OutPrice"].Value.ToString() != "")
                OutPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            InPrice = 0f;
            if (curRow.Cells["InPrice"].Value.ToString() != "")
                InPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            SellCount = 0f;
            if (curRow.Cells["SellCount"].Value.ToString() != "")
                SellCount = float.Parse(curRow.Cells["SellCount"].Value.ToString());
            curRow.Cells["SUM"].Value = OutPrice * SellCount;
            curRow.Cells["Cost"].Value = InPrice * SellCount;
        }

        /// <summary>
        /// 修改调出记录
        /// </summary>
        private void UpdateChsRow()
        {
            // Adds one to the selected Chinese row's count and shows it. It then saves item ID,
            // price and count to the pending table and recomputes the row. IsExistID must have
            // selected the row beforehand.
            float i = float.Parse(this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString());
            i++;
            this.txtSellCount.Text = i.ToString();
            this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value = i;

            string chsMdcID = this.dgvSellChsList.SelectedRows[0].Cells["ChsMdcID"].Value.ToString();
            float outPrice = float.Parse(this.dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value.ToString());

            outStorageFCD.UpdateChs(chsMdcID, outPrice, i);
            this.ComputeChsRow(this.dgvSellChsList.SelectedRows[0]);
        }
        /// <summary>
        /// 添加调出记录
        /// </summary>
        /// <param name="curRow"></param>
        private void AddChsRow(DataRow curRow)
        {
            // Appends a Chinese row from the looked-up item. The item's ID fills ChsMdcID and the
            // count comes from txtSellCount. This grid has no batch combo.
            int rowIndex = dgvSellChsList.RowCount;
            dgvSellChsList.RowCount += 1;
            dgvSellChsList.Rows[rowIndex].Cells["ID"].Value = dgvSellChsList.RowCount;

            //ID
            dgvSellChsList.Rows[rowIndex].Cells["ChsMdcID"].Value = curRow["ID"];
            //名称
            dgvSellChsList.Rows[rowIndex].Cells["Name"].Value = curRow["Name"];
            //规格
            dgvSellChsList.Rows[rowIndex].Cells["Standards"].Value = curRow["Standards"];
            //单位
            dgvSellChsList.Rows[rowIndex].Cells["Unit"].Value = curRow["Unit"];
            //进价
            dgvSellChsList.Rows[rowIndex].Cells["InPrice"].Value = curRow["InPrice"];
            //出库单价
            dgvSellChsList.Rows[rowIndex].Cells["OutPrice"].Value = curRow["OutPrice"];
            //当前库存
            dgvSellChsList.Rows[rowIndex].Cells["Count"].Value = curRow["Count"];
            //调出数量
            dgvSellChsList.Rows[rowIndex].Cells["SellCount"].Value = this.txtSellCount.Text;
            //产地
            dgvSellChsList.Rows[rowIndex].Cells["ProductionArea"].Value = curRow["ProductionArea"];
            //单位代码
            dgvSellChsList.Rows[rowIndex].Cells["UnitCode"].Value = curRow["UnitCode"];
            //入库时间
            dgvSellChsList.Rows[rowIndex].Cells["InStorageDate"].Value = curRow["InStorageDate"];
            //价格代码
            dgvSellChsList.Rows[rowIndex].Cells["PriceCode"].Value = curRow["PriceCode"];
            //Location
            dgvSellChsList.Rows[rowIndex].Cells["Location"].Value = curRow["Location"];

            if (this.dgvSellChsList.SelectedRows[0].Cells["ProductionArea"].Value != null)
                this.txtProductionArea.Text = this.dgvSellChsList.SelectedRows[0].Cells["ProductionArea"].Value.ToString();
            //修改成本、合计
            this.ComputeRow(this.dgvSellChsList.Rows[rowIndex]);

            // Selecting the new row fills the Chinese detail boxes through SelectionChanged.
            dgvSellChsList.CurrentCell = dgvSellChsList.Rows[rowIndex].Cells[0];
            this.btnCancel.Enabled = true;
        }
        /// <summary>
        /// 保存中药出下记录
        /// </summary>
        private void MdcChsPay()
        {
            // Posts the Chinese list under lblChsConsumptionID in the same order as MdcPay:
            // header, counterpart, stock lines and pay way, then the Chinese controls are cleared.
            string id = this.lblChsConsumptionID.Text;
            this.SaveChsConsumption(id);

            this.SaveOutContactShop(id);
            
            outStorageFCD.OutChsStorage(this.dgvSellChsList, id);
            this.ConsmChsPayWay(id);
            this.ClearChs();
        }
        /// <summary>
        /// 保存批次中药出下记录
        /// </summary>
        private void MdcBatchChsPay()
        {
            // Batch variant of MdcChsPay; the stock lines go through OutBatchChsStorage.
            string id = this.lblChsConsumptionID.Text;
            this.SaveChsConsumption(id);

            this.SaveOutContactShop(id);

            outStorageFCD.OutBatchChsStorage(this.dgvSellChsList, id);
            this.ConsmChsPayWay(id);
            this.ClearChs();
        }
        #endregion

        #region 消息触发和事件相关的
        private void OutStorageFrm_Load(object sender, EventArgs e)
        {
            // Column order and visibility are applied again once the form loads, after the
            // designer layout, so they hold when the grids are shown.
            this.ColumnSort();
            
            this.ColumnChsSort();
            
        }

        /// <summary>
        /// 选中行变化，设置数量和行号
        /// </summary>
        private void dgvSellList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selected row, for example after the last line is deleted, the quantity
                // and price boxes are disabled.
                if (this.dgvSellList.SelectedRows.Count <= 0)
                {
                    this.nebSellCount.Enabled = false;
                    this.txtOutPrice.Enabled = false;
                    return;
                }
                this.nebSellCount.Enabled = true;
                this.txtOutPrice.Enabled = true;
                if (this.dgvSellList.SelectedRows.Count <= 0)
                    return;

                // Each detail box is updated only when its cell has a value, so a null cell leaves
                // the previous text in place.
                if (this.dgvSellList.SelectedRows[0].Cells["Count"].Value != null)
                    this.nebCount.Text = this.dgvSellList.SelectedRows[0].Cells["Count"].Value.ToString();
                if (this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value != null)
                    this.nebSellCount.Text = this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString();
                //生产厂家
                if (this.dgvSellList.SelectedRows[0].Cells["ProductionFactory"].Value != null)
                    this.txtProductionFactory.Text = this.dgvSellList.SelectedRows[0].Cells["ProductionFactory"].Value.ToString();
                if (this.dgvSellList.SelectedRows[0].Cells["LicenseTitle"].Value != null)
                    this.txtLicenseTitle.Text = this.dgvSellList.SelectedRows[0].Cells["LicenseTitle"].Value.ToString();
                if (this.dgvSellList.SelectedRows[0].Cells["Unit"].Value != null)
                    this.lblUnit.Text = this.dgvSellList.SelectedRows[0].Cells["Unit"].Value.ToString();
                if (this.dgvSellList.SelectedRows[0].Cells["Standards"].Value != null)
                    this.txtStandards.Text = this.dgvSellList.SelectedRows[0].Cells["Standards"].Value.ToString();
                //药品
                if (this.dgvSellList.SelectedRows[0].Cells["InPrice"].Value != null)
                    this.txtPrice.Text = this.dgvSellList.SelectedRows[0].Cells["InPrice"].Value.ToString();
                if (this.dgvSellList.SelectedRows[0].Cells["OutPrice"].Value != null)
                    this.txtOutPrice.Text = this.dgvSellList.SelectedRows[0].Cells["OutPrice"].Value.ToString();
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter starts the lookup. On failure the box is cleared so the next scan starts
                // fresh.
                if (e.KeyCode == Keys.Return)
                {
                    if (this.FindBarCode(txtBarCode.Text) == false)
                    {
                        txtBarCode.Text = "";
                        return;
                    }

                    // On success the totals are refreshed, and Enter in the quantity or price box
                    // will later return to this box.
                    this.ReCompute();
                    this.ctrlFoucs = this.txtBarCode;
                    txtBarCode.Text = "";
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void nebSellCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moving focus away raises nebSellCount's Validating, which commits the typed
                // count, and puts the user back in the last lookup box.
                this.ctrlFoucs.Focus();
            }
        }

        private void dgvSellList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {

        }

        private void cboChsCode_Click(object sender, EventArgs e)
        {
            try
            {
                // A click with a match already selected adds that item by its barcode, held in
                // Bind.Code, and on success moves focus to the quantity box. The combo is then
                // emptied and shrunk back to one line.
                Bind bind = this.cboChsCode.SelectedItem as Bind;
                if (bind != null)
                {
                    if (this.FindBarCode(bind.Code))
                    {
                        this.ReCompute();
                        this.nebSellCount.Focus();
                    }

                    this.cboChsCode.Height = 20;
                    this.cboChsCode.Text = "";
                    this.cboChsCode.SelectedItem = null;
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind bind = cboChsCode.SelectedItem as Bind;
                if (bind != null)
                {
                    // While the list is open, moving through the matches only previews them. The
                    // item is added once the list has closed.
                    if (!cboChsCode.DroppedDown)
                    {
                        if (this.FindBarCode(bind.Code))
                        {
                            this.ReCompute();
                            // Enter in the quantity box will now return to the western pinyin box.
                            this.ctrlFoucs = this.txtMdcChsCode;
                            this.nebSellCount.Focus();
                        }
                        else
                        {
                            this.ctrlFoucs.Focus();
                        }
                        this.cboChsCode.Height = 20;
                        // Resets the combo to the placeholder. The placeholder is not a Bind, so
                        // later selection events here do nothing until the next search.
                        this.cboChsCode.Items.Clear();
                        this.cboChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboChsCode.Text = "";
                        this.txtMdcChsCode.Text = "";
                    }

                    // Preview step: fills the detail boxes from the item's current stock record.
                    // This also runs right after an add.
                    DataTable table = sellMedicineFCD.GetSellMdcRoom(bind.Code);

                    if (table.Rows.Count > 0)
                    {
                        this.txtProductionFactory.Text = table.Rows[0]["ProductionFactory"].ToString();
                        this.txtStandards.Text = table.Rows[0]["Standards"].ToString();
                        this.txtLicenseTitle.Text = table.Rows[0]["LicenseTitle"].ToString();
                        this.nebCount.Text = table.Rows[0]["Count"].ToString();
                        this.lblUnit.Text = table.Rows[0]["Unit"].ToString();
                        this.txtPrice.Text = table.Rows[0]["InPrice"].ToString();
                        this.txtOutPrice.Text = table.Rows[0]["OutPrice"].ToString();
                    }
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter adds the selected match. With only the placeholder or nothing
                    // selected, the pinyin box is emptied and focused for a new search.
                    Bind bind = cboChsCode.SelectedItem as Bind;

                    if (bind != null)
                    {
                        if (this.FindBarCode(bind.Code))
                        {
                            this.ReCompute();
                            this.nebSellCount.Focus();
                            this.ctrlFoucs = this.txtMdcChsCode;
                        }
                        this.cboChsCode.Height = 20;
                        this.cboChsCode.Items.Clear();
                        this.cboChsCode.Items.Add(ITEM_DEFAULT);
                        this.cboChsCode.Text = "";
                        this.txtMdcChsCode.Text = "";
                        return;
                    }
                    else
                    {
                        this.txtMdcChsCode.Text ="";
                        this.txtMdcChsCode.Focus();
                        return;
                    }
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtChsCode_TextChanged(object sender, EventArgs e)
        {
        }

        private void dgvSellChsList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {

        }

        private void txtChsCode_Click(object sender, EventArgs e)
        {
            try
            {
                // Chinese counterpart of cboChsCode_Click, keyed by item ID. On success focus
                // moves to the Chinese quantity box.
                Bind bind = this.txtChsCode.SelectedItem as Bind;
                if (bind != null)
                {
                    if (this.FindChsMdcID(bind.Code))
                    {
                        this.ReChsCompute();
                        this.txtSellCount.Focus();
                    }

                    this.txtChsCode.Height = 20;
                    this.txtChsCode.Text = "";
                    this.txtChsCode.SelectedItem = null;
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 输入完成  中药
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same open-or-closed rule as cboChsCode_SelectedIndexChanged. After a failed add,
                // focus goes back to the Chinese pinyin box.
                Bind bind = this.txtChsCode.SelectedItem as Bind;

                if (bind != null)
                {
                    if (!this.txtChsCode.DroppedDown)
                    {
                        if (this.FindChsMdcID(bind.Code))
                        {
                            this.ReChsCompute();
                            this.txtSellCount.Focus();
                        }
                        else
                        {
                            this.txtMdcChsChsCode.Focus();
                        }
                        this.txtChsCode.Height = 20;
                        this.txtChsCode.Items.Clear();
                        this.txtChsCode.Items.Add(ITEM_DEFAULT);
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                    }

                    // Preview of the Chinese item's area, standard, unit, prices and stock in the
                    // detail boxes.
                    DataTable table = sellMedicineFCD.GetSellMdcChsRoom(bind.Code);

                    if (table.Rows.Count > 0)
                    {
                        this.txtProductionArea.Text = table.Rows[0]["ProductionArea"].ToString();
                        this.txtChsStandards.Text = table.Rows[0]["Standards"].ToString();
                        this.lblChsUnit.Text = table.Rows[0]["Unit"].ToString();
                        this.txtChsInPrice.Text = table.Rows[0]["InPrice"].ToString();
                        this.txtChsOutPrice.Text = table.Rows[0]["OutPrice"].ToString();
                        this.txtCount.Text = table.Rows[0]["Count"].ToString();
                    }
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter adds the selected Chinese match, or empties the combo and sends the
                    // user back to the search box.
                    Bind bind = this.txtChsCode.SelectedItem as Bind;

                    if (bind != null)
                    {
                        if (this.FindChsMdcID(bind.Code))
                        {
                            this.ReChsCompute();
                            this.txtSellCount.Focus();
                        }
                        this.txtChsCode.Height = 20;
                        this.txtChsCode.Items.Clear();
                        this.txtChsCode.Items.Add(ITEM_DEFAULT);
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Text = "";
                        return;
                    }
                    else
                    {
                        this.txtChsCode.Text = "";
                        this.txtMdcChsChsCode.Focus();
                        return;
                    }
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvSellChsList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Disables the Chinese quantity and price boxes when no row is selected. Otherwise
                // it copies the selected row into the detail boxes, skipping null cells.
                if (this.dgvSellChsList.SelectedRows.Count <= 0)
                {
                    this.txtSellCount.Enabled = false;
                    this.txtChsOutPrice.Enabled = false;
                    return;
                }
                this.txtSellCount.Enabled = true;
                this.txtChsOutPrice.Enabled = true;                                
                if (this.dgvSellChsList.SelectedRows.Count <= 0)
                    return;

                if (this.dgvSellChsList.SelectedRows[0].Cells["Count"].Value != null)
                    this.txtCount.Text = this.dgvSellChsList.SelectedRows[0].Cells["Count"].Value.ToString();
                if (this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value != null)
                    this.txtSellCount.Text = this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString();
                //产地
                if (this.dgvSellChsList.SelectedRows[0].Cells["ProductionArea"].Value != null)
                    this.txtProductionArea.Text = this.dgvSellChsList.SelectedRows[0].Cells["ProductionArea"].Value.ToString();
                if (this.dgvSellChsList.SelectedRows[0].Cells["Standards"].Value != null)
                    this.txtChsStandards.Text = this.dgvSellChsList.SelectedRows[0].Cells["Standards"].Value.ToString();
                if (this.dgvSellChsList.SelectedRows[0].Cells["Unit"].Value != null)
                    this.lblChsUnit.Text = this.dgvSellChsList.SelectedRows[0].Cells["Unit"].Value.ToString();
                //中药
                if (this.dgvSellChsList.SelectedRows[0].Cells["InPrice"].Value != null)
                    this.txtChsInPrice.Text = this.dgvSellChsList.SelectedRows[0].Cells["InPrice"].Value.ToString();
                if (this.dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value != null)
                    this.txtChsOutPrice.Text = this.dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value.ToString();
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtSellCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moving focus to the Chinese pinyin box raises txtSellCount's Validating, which
                // commits the count.
                this.txtMdcChsChsCode.Focus();
            }
        }

        private void txtChsID_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter looks up the typed item ID, which the box limits to 8 characters, and
                    // on success moves to the quantity box. Both entry boxes are cleared either
                    // way.
                    if (this.FindChsMdcID(txtChsID.Text))
                    {
                        this.ReChsCompute();
                        this.txtSellCount.Focus();
                    }
                    txtChsID.Text = "";
                    txtChsCode.Text = "";
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtChsCode_Leave(object sender, EventArgs e)
        {
            // Leaving the combo drops the match list and the search text, so a stale list can
            // never be picked from later.
            this.txtChsCode.Height = 20;
            this.txtChsCode.Items.Clear();
            this.txtChsCode.Items.Add(ITEM_DEFAULT);
            this.txtChsCode.Text = "";
            this.txtMdcChsChsCode.Text = "";
        }

        private void cboChsCode_Leave(object sender, EventArgs e)
        {
            // Same reset for the western pinyin combo and its search box.
            this.cboChsCode.Height = 20;
            this.cboChsCode.Items.Clear();
            this.cboChsCode.Items.Add(ITEM_DEFAULT);
            this.cboChsCode.Text = "";
            this.txtMdcChsCode.Text = "";
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Escape closes the form from any control. Returning true keeps the key from reaching
            // the focused control; other keys get the default handling.
            switch (keyData)
            {
                case Keys.Escape:
                    this.Close();
                    return true;
                default:
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void SellMedicine_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form closes only on Yes. Any other answer sets Cancel and keeps it open.
            if (MessageBox.Show("是否退出售药？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
            }
            else
            {
                e.Cancel = true;
            }

        }

        private void nebSellCount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Commits a typed western quantity to the selected row. The text must parse as an
                // int. A negative value cancels validation, so focus stays in the box; non-numeric
                // text throws and is only reported.
                if (this.dgvSellList.SelectedRows.Count > 0)
                {
                    DataGridViewRow row = this.dgvSellList.SelectedRows[0];

                    int sellCount = int.Parse(this.nebSellCount.Text);
                    if (sellCount < 0)
                    {
                        e.Cancel = true;
                        return;
                    }
                    row.Cells["SellCount"].Value = sellCount;

                    int curCount = Convert.ToInt32(row.Cells["Count"].Value);
                    // A count above stock only warns, and the count is still written and saved.
                    // For example, stock 5 and count 8 shows the warning and keeps a line of 8.
                    if (curCount < sellCount)
                        MessageBox.Show(UNNEED, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        this.nebCount.Text = curCount.ToString();

                    string barCode = this.dgvSellList.SelectedRows[0].Cells["BarCode"].Value.ToString();

                    // The price saved comes from the price box, not from the cell, so the pending
                    // row receives both current entries.
                    float outPrice = float.Parse(this.txtOutPrice.Text);

                    // The pending row is updated before ReCompute, so a later reload shows the
                    // same count.
                    outStorageFCD.Update(barCode, outPrice, sellCount);

                    this.ReCompute();
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtSellCount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Chinese counterpart of nebSellCount_Validating. The count is parsed as float, so
                // fractions are kept, and a negative value also puts an error mark on the box.
                if (this.dgvSellChsList.SelectedRows.Count > 0)
                {
                    this.error.Clear();
                    DataGridViewRow row = this.dgvSellChsList.SelectedRows[0];
                    float sellCount = float.Parse(this.txtSellCount.Text);
                    if (sellCount < 0)
                    {
                        this.error.SetError(this.txtSellCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }
                    row.Cells["SellCount"].Value = sellCount;

                    int curCount = Convert.ToInt32(row.Cells["Count"].Value);
                    if (curCount < sellCount)
                        MessageBox.Show(UNNEED, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);


                    string chsMdcID = row.Cells["ChsMdcID"].Value.ToString();
                    float outPrice = float.Parse(this.txtChsOutPrice.Text);

                    outStorageFCD.UpdateChs(chsMdcID, outPrice, sellCount);
                    this.ReChsCompute();
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A typed single quote is swallowed and never reaches the combo. Every other key is
            // passed to the form's own OnKeyPress.
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                this.OnKeyPress(e);
            }
        }

        private void txtChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same single-quote filter for the Chinese pinyin combo.
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                this.OnKeyPress(e);
            }
        }

        private void cboOutStorageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Draws a fresh voucher number for the selected issue type, into the label of the
                // active tab only. With no type selected, the label keeps its previous number.
                Bind bind = cboOutStorageType.SelectedItem as Bind;
                if (bind != null)
                {
                    if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                    {
                        this.lblConsumptionID.Text = outStorageFCD.GetNewMdcConsumptionID(bind.Code);
                    }
                    else
                    {
                        this.lblChsConsumptionID.Text = outStorageFCD.GetNewMdcChsConsumptionID(bind.Code);
                    }
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOutStorage_Click(object sender, EventArgs e)
        {
            try
            {
                this.error.Clear();
                // Posting needs an issue type. Without one, the error icon marks the combo and
                // nothing else happens.
                if (cboOutStorageType.SelectedItem == null)
                {
                    this.error.SetError(this.cboOutStorageType, "未选择出库类型！");
                    return;
                }
                // Nothing is posted unless the user confirms with OK.
                if (MessageBox.Show("是否确定全部出库？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    return;

                // The wait cursor stays until the posting finishes or fails.
                this.Cursor = Cursors.WaitCursor;
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // An empty list posts nothing, but a new voucher number is still drawn further
                    // down.
                    if (this.dgvSellList.RowCount > 0)
                    {
                        // A visible date label marks a form opened for one batch, which posts
                        // through MdcBatchPay instead of MdcPay.
                        if (this.lblInStorageDate.Visible)
                            this.MdcBatchPay();
                        else
                            this.MdcPay();

                        //清空临时表数据
                        this.outStorageFCD.Delete();
                    }
                }
                else
                {

                    // Same choice for the Chinese tab, using its own date label, with DeleteChs
                    // emptying its pending table afterwards.
                    if (this.dgvSellChsList.RowCount > 0)
                    {
                        if (this.lblInChsStorageDate.Visible)
                            this.MdcBatchChsPay();
                        else
                            this.MdcChsPay();
                        
                        //清空临时表数据
                        this.outStorageFCD.DeleteChs();
                    }
                }
                
                // Draws the next voucher number, so the next issue does not reuse the number just
                // posted.
                cboOutStorageType_SelectedIndexChanged(null, null);
                this.btnCancel.Enabled = false;

                //功能操作指针为默认箭头
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception eMsg)
            {
                //功能操作指针为默认箭头
                this.Cursor = System.Windows.Forms.Cursors.Default;

                // On failure the cursor is restored and progress listeners receive 100 before the
                // error is shown.
                this.Completing(100);
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tabSellMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Makes the newly shown tab's permissions active, applies the checks again and
                // rebuilds its grid from the pending table. The counterpart list and voucher
                // number are then refreshed for this tab.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // Cancel stays off while the tab has no lines. Rows reloaded by AddRow turn it
                    // on again.
                    if (dgvSellList.RowCount < 1) btnCancel.Enabled = false;

                    this.selectOutStoragePermission = this.outStoragePermission;
                    CheckRolePermission();

                    CheckPermission();
                    LoadOutMdcStorage();
                }
                else
                {
                    if (dgvSellChsList.RowCount < 1) btnCancel.Enabled = false;

                    this.selectOutStoragePermission = this.outChsStoragePermission;
                    CheckRolePermission();
                   
                    CheckChsPermission();
                    LoadOutMdcChsStorage();
                }
                SetConnectShop();
                cboOutStorageType_SelectedIndexChanged(null, null);
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 取消出库
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                error.Clear();
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // An empty list has nothing to cancel.
                    if (this.dgvSellList.RowCount == 0)
                        return;
                }
                else
                {
                    if (this.dgvSellChsList.RowCount == 0)
                        return;
                }

                // Only Yes discards. The grid, totals and pending table of the active tab are then
                // all emptied.
                if (MessageBox.Show("是否取消该次出库？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    this.Clear();
                    //清空中间表数据
                    this.outStorageFCD.Delete();
                }
                else
                {
                    this.ClearChs();
                    //清空中间表数据
                    this.outStorageFCD.DeleteChs();
                }
                this.btnCancel.Enabled = false;
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    // Opens the search window modally for the western store (true) or the Chinese
                    // store (false), forwarding its progress to this form's Completed.
                    FindOutStorageFrm frmFindOutStorage = new FindOutStorageFrm(true, this.mdcRoomPerm);
                    frmFindOutStorage.Completed += new FindOutStorageFrm.CompleteHandler(Completing);
                    frmFindOutStorage.ShowDialog();
                    frmFindOutStorage.Dispose();
                }
                else
                {
                    FindOutStorageFrm frmFindOutStorage = new FindOutStorageFrm(false, this.mdcRoomPerm);
                    frmFindOutStorage.Completed += new FindOutStorageFrm.CompleteHandler(Completing);
                    frmFindOutStorage.ShowDialog();
                    frmFindOutStorage.Dispose();
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 编辑出库类型
        /// </summary>
        private void btnOutStorageType_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the base-data editor for issue types, then reloads the list, which clears
                // the current type choice.
                BaseInfoFrm baseOutStorageTypeFrm = new BaseInfoFrm(true, "出库类型");
                baseOutStorageTypeFrm.ShowDialog();
                this.SetOutStorageType();
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 编辑往来单位
        /// </summary>
        private void btnConnectShop_Click(object sender, EventArgs e)
        {
            try
            {
                // The first argument chooses the western (true) or Chinese (false) counterpart
                // list to edit. The list is reloaded afterwards.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    BaseInfoFrm baseOutStorageTypeFrm = new BaseInfoFrm(true, "往来单位");
                    baseOutStorageTypeFrm.ShowDialog();
                }
                else
                {
                    BaseInfoFrm baseOutStorageTypeFrm = new BaseInfoFrm(false, "往来单位");
                    baseOutStorageTypeFrm.ShowDialog();
                }
                this.SetConnectShop();
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvSellList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Delete)
                {
                    this.nebCount.Text ="";
                    //生产厂家
                    this.txtProductionFactory.Text = "";
                    this.txtLicenseTitle.Text = "";
                    // With no row selected, SelectedRows[0] throws and the catch reports it.
                    string barCode = this.dgvSellList.SelectedRows[0].Cells["BarCode"].Value.ToString();
                    outStorageFCD.Delete(barCode);
                    this.dgvSellList.Rows.Remove(this.dgvSellList.SelectedRows[0]);
                    this.ReCompute();
                    // When the last line is gone, cancel is disabled.
                    if (this.dgvSellList.RowCount < 1) this.btnCancel.Enabled = false;
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvSellChsList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same removal for a Chinese line, keyed by its hidden ChsMdcID.
                if (e.KeyData == Keys.Delete)
                {
                    this.txtProductionArea.Text ="";
                    this.txtChsStandards.Text ="";
                    this.txtCount.Text = "";
                    string chsMdcID = this.dgvSellChsList.SelectedRows[0].Cells["ChsMdcID"].Value.ToString();
                    outStorageFCD.DeleteChs(chsMdcID);
                    this.dgvSellChsList.Rows.Remove(this.dgvSellChsList.SelectedRows[0]);
                    this.ReChsCompute();
                    if (this.dgvSellChsList.RowCount < 1) this.btnCancel.Enabled = false;
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                error.Clear();
                // A report needs an issue type. It prints the active tab's voucher by number on A4
                // landscape, with the type and counterpart texts as shown in the combos.
                if (cboOutStorageType.SelectedItem == null)
                {
                    this.error.SetError(this.cboOutStorageType, "未选择出库类型！");
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    ReportTemplate.OutMdcStorageReport(GBMMS_PaperSize.A4Landscape, this.lblConsumptionID.Text, cboOutStorageType.Text, cboConnectShop.Text);
                }
                else
                {
                    ReportTemplate.OutMdcChsStorageReport(GBMMS_PaperSize.A4Landscape, this.lblChsConsumptionID.Text, cboOutStorageType.Text, cboConnectShop.Text);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;

            }
            catch (System.Exception eMsg)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;

                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Progress listeners receive 100 after the error message.
                this.Completing(100);
            }
        }

        private void txtOutPrice_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Commits both the count box and the price box to the selected row and the pending
                // table, then recomputes. For example, price 12.5 with count 3 gives a line amount
                // of 37.5. Non-numeric text makes a parse throw, and the error is reported.
                if (this.dgvSellList.SelectedRows.Count > 0)
                {
                    this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value = this.nebSellCount.Text;
                    this.dgvSellList.SelectedRows[0].Cells["OutPrice"].Value = this.txtOutPrice.Text;

                    string barCode = this.dgvSellList.SelectedRows[0].Cells["BarCode"].Value.ToString();

                    int i = int.Parse(this.nebSellCount.Text);
                    float outPrice = float.Parse(this.txtOutPrice.Text);

                    outStorageFCD.Update(barCode, outPrice, i);
                    this.ReCompute();
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtChsOutPrice_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Chinese counterpart of txtOutPrice_Validating, with the count parsed as float so
                // fractions are kept.
                if (this.dgvSellChsList.SelectedRows.Count > 0)
                {
                    this.dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value = this.txtSellCount.Text;
                    this.dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value = this.txtChsOutPrice.Text;

                    string chsMdcID = this.dgvSellChsList.SelectedRows[0].Cells["ChsMdcID"].Value.ToString();

                    float i = float.Parse(this.txtSellCount.Text);
                    float outPrice = float.Parse(this.txtChsOutPrice.Text);

                    outStorageFCD.UpdateChs(chsMdcID, outPrice, i);
                    this.ReChsCompute();
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtOutPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter returns focus to the last lookup box, which raises this box's Validating
                // on the way.
                this.ctrlFoucs.Focus();
            }
        }

        private void txtChsOutPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the Chinese price box moves to the Chinese pinyin combo.
                this.txtChsCode.Focus();
            }
        }

        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter with text runs a pinyin search; the box upper-cases what is typed.
                    // Matches fill cboChsCode as Bind items with nothing selected, and the list
                    // opens 260 pixels tall. No match puts the placeholder back.
                    if (string.IsNullOrEmpty(this.txtMdcChsCode.Text))
                    {
                        return;
                    }
                    // Clears the add guard so every search starts with lookups allowed.
                    oneTime = false;
                    this.cboChsCode.Items.Clear();
                    this.cboChsCode.Items.AddRange(sellMedicineFCD.GetMdcRoomByChsCode(this.txtMdcChsCode.Text));
                    this.cboChsCode.ValueMember = "No";
                    this.cboChsCode.DisplayMember = "Name";
                    // Nothing is selected, so opening the list adds nothing until the user picks a
                    // match.
                    this.cboChsCode.SelectedItem = null;
                    if (cboChsCode.Items.Count == 0)
                    {
                        this.cboChsCode.Items.Clear();
                        this.cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        this.cboChsCode.DropDownHeight = 260;
                        this.cboChsCode.DroppedDown = true;

                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }

                }

                // Down arrow moves into the list. It opens the list, selects the first match,
                // which only previews because the list is open, and focuses the combo.
                if (e.KeyCode == Keys.Down)
                {
                    if (!string.IsNullOrEmpty(this.txtMdcChsCode.Text))
                    {
                        if (!this.cboChsCode.DroppedDown)
                            this.cboChsCode.DroppedDown = true;

                        if (this.cboChsCode.Items.Count > 0)
                            this.cboChsCode.SelectedIndex = 0;

                        this.cboChsCode.Focus();
                    }
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Same pinyin search for the Chinese store. txtChsCode is filled from
                    // GetMdcChsRoomByChsCode.
                    if (string.IsNullOrEmpty(this.txtMdcChsChsCode.Text))
                    {
                        return;
                    }
                    oneTime = false;
                    this.txtChsCode.Items.Clear();
                    this.txtChsCode.Items.AddRange(sellMedicineFCD.GetMdcChsRoomByChsCode(this.txtMdcChsChsCode.Text));
                    this.txtChsCode.ValueMember = "No";
                    this.txtChsCode.DisplayMember = "Name";
                    this.txtChsCode.SelectedItem = null;
                    if (txtChsCode.Items.Count == 0)
                    {
                        this.txtChsCode.Items.Clear();
                        this.txtChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        this.txtChsCode.DropDownHeight = 260;
                        this.txtChsCode.DroppedDown = true;

                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    
                }

                if (e.KeyCode == Keys.Down)
                {
                    // Down arrow moves into the Chinese match list the same way.
                    if (!string.IsNullOrEmpty(this.txtMdcChsChsCode.Text))
                    {
                        if (!this.txtChsCode.DroppedDown)
                            this.txtChsCode.DroppedDown = true;

                        if (this.txtChsCode.Items.Count > 0)
                            this.txtChsCode.SelectedIndex = 0;

                        this.txtChsCode.Focus();
                    }
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvSellList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on the batch column. Every other cell written in AddRow or elsewhere also
            // raises this event and is ignored.
            try
            {
                //批次发生变化
                if (dgvSellList.Columns[e.ColumnIndex].Name == "BatchInfo")
                {
                    // Header-row events carry index -1.
                    if (e.RowIndex < 0)
                        return;

                    DataGridViewComboBoxCell dgvCbColumn = this.dgvSellList.Rows[e.RowIndex].Cells["BatchInfo"] as DataGridViewComboBoxCell;

                    // The chosen batch is expected as a DataRow. Any other value, including null,
                    // leaves the row unchanged.
                    DataRow row = POS.SellMedicine.ComboValue(dgvCbColumn) as DataRow;

                    if (row == null)
                        return;
                    
                    // The batch's price code, out price, batch number, effective date, in price
                    // and in-storage date replace the row's values, so the line is priced by that
                    // batch.
                    this.dgvSellList.Rows[e.RowIndex].Cells["PriceCode"].Value = row["PriceCode"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["OutPrice"].Value = row["OutPrice"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["BatchNumber"].Value = row["BatchNumber"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["EffectiveDate"].Value = row["EffectiveDate"].ToString();

                    //入库时间赋值
                    this.dgvSellList.Rows[e.RowIndex].Cells["InPrice"].Value = row["InPrice"].ToString();
                    this.dgvSellList.Rows[e.RowIndex].Cells["InStorageDate"].Value = row["InStorageDate"].ToString();

                    // Saves the new price to the pending table, then recomputes the row and the
                    // totals.
                    this.UpdateRow(this.dgvSellList.Rows[e.RowIndex]);
                    ComputeRow(this.dgvSellList.Rows[e.RowIndex]);
                    ReCompute();
                }
            }
            catch (System.Exception eMsg)
            {
                MessageBox.Show(eMsg.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region IDispose接口
        /// <summary>
        /// 销毁
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when disposing. The grids and other
            // controls are disposed by the base form as its children.
            if (disposing)
            {
                ReportTemplate.Completed -= new ReportTemplate.CompleteHandler(Completing);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutStorageFrm));
            this.tabSellMdc = new System.Windows.Forms.TabControl();
            this.tabMdcPage = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.dgvSellList = new System.Windows.Forms.DataGridView();
            this.panel7 = new System.Windows.Forms.Panel();
            this.nebCost = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebAllSum = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblCost = new System.Windows.Forms.Label();
            this.lblAllSum = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtMdcChsCode = new System.Windows.Forms.TextBox();
            this.txtPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.cboChsCode = new System.Windows.Forms.ComboBox();
            this.dtpInStorage = new System.Windows.Forms.DateTimePicker();
            this.lblInStorageDate = new System.Windows.Forms.Label();
            this.txtOutPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtBarCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.nebSellCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblInPrice = new System.Windows.Forms.Label();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.lblConsumptionID = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.label14 = new System.Windows.Forms.Label();
            this.txtLicenseTitle = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtProductionFactory = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblMdcChsCode = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.tabMdcChsPage = new System.Windows.Forms.TabPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.dgvSellChsList = new System.Windows.Forms.DataGridView();
            this.panel12 = new System.Windows.Forms.Panel();
            this.nebChsCost = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebChsAllSum = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblPayChsSum = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.txtMdcChsChsCode = new System.Windows.Forms.TextBox();
            this.dtpInChsStorage = new System.Windows.Forms.DateTimePicker();
            this.lblInChsStorageDate = new System.Windows.Forms.Label();
            this.txtChsCode = new System.Windows.Forms.ComboBox();
            this.txtChsOutPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtChsID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtSellCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtChsInPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblChsOutPrice = new System.Windows.Forms.Label();
            this.lblChsInPrice = new System.Windows.Forms.Label();
            this.lblChsUnit = new System.Windows.Forms.Label();
            this.txtChsStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblChsConsumptionID = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.txtProductionArea = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblChsID = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblConnectShop = new System.Windows.Forms.Label();
            this.lblOutStorageType = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnReport = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnConnectShop = new System.Windows.Forms.Button();
            this.btnOutStorageType = new System.Windows.Forms.Button();
            this.cboOutStorageType = new System.Windows.Forms.ComboBox();
            this.cboConnectShop = new System.Windows.Forms.ComboBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOutStorage = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabSellMdc.SuspendLayout();
            this.tabMdcPage.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellList)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabMdcChsPage.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellChsList)).BeginInit();
            this.panel12.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSellMdc
            // 
            this.tabSellMdc.Controls.Add(this.tabMdcPage);
            this.tabSellMdc.Controls.Add(this.tabMdcChsPage);
            this.tabSellMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSellMdc.Location = new System.Drawing.Point(0, 0);
            this.tabSellMdc.Name = "tabSellMdc";
            this.tabSellMdc.SelectedIndex = 0;
            this.tabSellMdc.Size = new System.Drawing.Size(656, 391);
            this.tabSellMdc.TabIndex = 13;
            this.tabSellMdc.SelectedIndexChanged += new System.EventHandler(this.tabSellMdc_SelectedIndexChanged);
            // 
            // tabMdcPage
            // 
            this.tabMdcPage.Controls.Add(this.panel5);
            this.tabMdcPage.ImageIndex = 8;
            this.tabMdcPage.Location = new System.Drawing.Point(4, 21);
            this.tabMdcPage.Name = "tabMdcPage";
            this.tabMdcPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabMdcPage.Size = new System.Drawing.Size(648, 366);
            this.tabMdcPage.TabIndex = 0;
            this.tabMdcPage.Text = "药品";
            this.tabMdcPage.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.panel4);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(642, 360);
            this.panel5.TabIndex = 19;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel8);
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 184);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(642, 176);
            this.panel6.TabIndex = 19;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.dgvSellList);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(642, 133);
            this.panel8.TabIndex = 6;
            // 
            // dgvSellList
            // 
            this.dgvSellList.AllowUserToAddRows = false;
            this.dgvSellList.AllowUserToDeleteRows = false;
            this.dgvSellList.BackgroundColor = System.Drawing.Color.White;
            this.dgvSellList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSellList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSellList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSellList.Location = new System.Drawing.Point(0, 0);
            this.dgvSellList.MultiSelect = false;
            this.dgvSellList.Name = "dgvSellList";
            this.dgvSellList.RowTemplate.Height = 23;
            this.dgvSellList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSellList.Size = new System.Drawing.Size(642, 133);
            this.dgvSellList.TabIndex = 4;
            this.dgvSellList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSellList_KeyDown);
            this.dgvSellList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSellList_CellValueChanged);
            this.dgvSellList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(POS.SellMedicine.ComboCellFormatting);
            this.dgvSellList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(POS.SellMedicine.ComboEditingControlShowing);
            this.dgvSellList.SelectionChanged += new System.EventHandler(this.dgvSellList_SelectionChanged);
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.nebCost);
            this.panel7.Controls.Add(this.nebAllSum);
            this.panel7.Controls.Add(this.lblCost);
            this.panel7.Controls.Add(this.lblAllSum);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 133);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(642, 43);
            this.panel7.TabIndex = 5;
            // 
            // nebCost
            // 
            this.nebCost.DecimalLength = 2;
            this.nebCost.FoucDownContrl = null;
            this.nebCost.FoucEnterContrl = null;
            this.nebCost.FoucLeftContrl = null;
            this.nebCost.FoucRightContrl = null;
            this.nebCost.FoucUpContrl = null;
            this.nebCost.Location = new System.Drawing.Point(403, 15);
            this.nebCost.Name = "nebCost";
            this.nebCost.ReadOnly = true;
            this.nebCost.Size = new System.Drawing.Size(100, 21);
            this.nebCost.TabIndex = 8;
            this.nebCost.Text = "0.00";
            this.nebCost.Visible = false;
            // 
            // nebAllSum
            // 
            this.nebAllSum.DecimalLength = 2;
            this.nebAllSum.FoucDownContrl = null;
            this.nebAllSum.FoucEnterContrl = null;
            this.nebAllSum.FoucLeftContrl = null;
            this.nebAllSum.FoucRightContrl = null;
            this.nebAllSum.FoucUpContrl = null;
            this.nebAllSum.Location = new System.Drawing.Point(235, 15);
            this.nebAllSum.Name = "nebAllSum";
            this.nebAllSum.ReadOnly = true;
            this.nebAllSum.Size = new System.Drawing.Size(100, 21);
            this.nebAllSum.TabIndex = 7;
            this.nebAllSum.Text = "0.00";
            // 
            // lblCost
            // 
            this.lblCost.AutoSize = true;
            this.lblCost.Location = new System.Drawing.Point(368, 23);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(29, 12);
            this.lblCost.TabIndex = 3;
            this.lblCost.Text = "成本";
            this.lblCost.Visible = false;
            // 
            // lblAllSum
            // 
            this.lblAllSum.AutoSize = true;
            this.lblAllSum.Location = new System.Drawing.Point(200, 23);
            this.lblAllSum.Name = "lblAllSum";
            this.lblAllSum.Size = new System.Drawing.Size(29, 12);
            this.lblAllSum.TabIndex = 0;
            this.lblAllSum.Text = "合计";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.txtMdcChsCode);
            this.panel4.Controls.Add(this.txtPrice);
            this.panel4.Controls.Add(this.cboChsCode);
            this.panel4.Controls.Add(this.dtpInStorage);
            this.panel4.Controls.Add(this.lblInStorageDate);
            this.panel4.Controls.Add(this.txtOutPrice);
            this.panel4.Controls.Add(this.lblInPrice);
            this.panel4.Controls.Add(this.lblOutPrice);
            this.panel4.Controls.Add(this.lblConsumptionID);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.lblUnit);
            this.panel4.Controls.Add(this.txtStandards);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.txtLicenseTitle);
            this.panel4.Controls.Add(this.txtProductionFactory);
            this.panel4.Controls.Add(this.lblProductionFactory);
            this.panel4.Controls.Add(this.lblLicenseTitle);
            this.panel4.Controls.Add(this.txtBarCode);
            this.panel4.Controls.Add(this.nebCount);
            this.panel4.Controls.Add(this.lblMdcChsCode);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.lblBarCode);
            this.panel4.Controls.Add(this.nebSellCount);
            this.panel4.Controls.Add(this.lblCount);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(642, 184);
            this.panel4.TabIndex = 18;
            // 
            // txtMdcChsCode
            // 
            this.txtMdcChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMdcChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMdcChsCode.Location = new System.Drawing.Point(299, 38);
            this.txtMdcChsCode.Name = "txtMdcChsCode";
            this.txtMdcChsCode.Size = new System.Drawing.Size(83, 21);
            this.txtMdcChsCode.TabIndex = 53;
            this.txtMdcChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMdcChsCode_KeyDown);
            // 
            // txtPrice
            // 
            this.txtPrice.DecimalLength = 2;
            this.txtPrice.Enabled = false;
            this.txtPrice.FoucDownContrl = null;
            this.txtPrice.FoucEnterContrl = null;
            this.txtPrice.FoucLeftContrl = null;
            this.txtPrice.FoucRightContrl = null;
            this.txtPrice.FoucUpContrl = null;
            this.txtPrice.Location = new System.Drawing.Point(61, 94);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(100, 21);
            this.txtPrice.TabIndex = 52;
            this.txtPrice.Text = "0.00";
            // 
            // cboChsCode
            // 
            this.cboChsCode.DropDownWidth = 600;
            this.cboChsCode.FormattingEnabled = true;
            this.cboChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboChsCode.Location = new System.Drawing.Point(300, 38);
            this.cboChsCode.Name = "cboChsCode";
            this.cboChsCode.Size = new System.Drawing.Size(100, 20);
            this.cboChsCode.TabIndex = 51;
            this.cboChsCode.Leave += new System.EventHandler(this.cboChsCode_Leave);
            this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
            this.cboChsCode.Click += new System.EventHandler(this.cboChsCode_Click);
            this.cboChsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboChsCode_KeyPress);
            this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
            // 
            // dtpInStorage
            // 
            this.dtpInStorage.CustomFormat = "yyyy-MM-dd";
            this.dtpInStorage.Enabled = false;
            this.dtpInStorage.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInStorage.Location = new System.Drawing.Point(300, 148);
            this.dtpInStorage.Name = "dtpInStorage";
            this.dtpInStorage.Size = new System.Drawing.Size(103, 21);
            this.dtpInStorage.TabIndex = 48;
            this.dtpInStorage.Visible = false;
            // 
            // lblInStorageDate
            // 
            this.lblInStorageDate.AutoSize = true;
            this.lblInStorageDate.Location = new System.Drawing.Point(246, 152);
            this.lblInStorageDate.Name = "lblInStorageDate";
            this.lblInStorageDate.Size = new System.Drawing.Size(53, 12);
            this.lblInStorageDate.TabIndex = 47;
            this.lblInStorageDate.Text = "入库时间";
            this.lblInStorageDate.Visible = false;
            // 
            // txtOutPrice
            // 
            this.txtOutPrice.DecimalLength = 2;
            this.txtOutPrice.Enabled = false;
            this.txtOutPrice.FoucDownContrl = this.txtBarCode;
            this.txtOutPrice.FoucEnterContrl = null;
            this.txtOutPrice.FoucLeftContrl = this.txtBarCode;
            this.txtOutPrice.FoucRightContrl = null;
            this.txtOutPrice.FoucUpContrl = this.nebSellCount;
            this.txtOutPrice.Location = new System.Drawing.Point(300, 94);
            this.txtOutPrice.Name = "txtOutPrice";
            this.txtOutPrice.Size = new System.Drawing.Size(100, 21);
            this.txtOutPrice.TabIndex = 46;
            this.txtOutPrice.Text = "0.00";
            this.txtOutPrice.Validating += new System.ComponentModel.CancelEventHandler(this.txtOutPrice_Validating);
            this.txtOutPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOutPrice_KeyDown);
            // 
            // txtBarCode
            // 
            this.txtBarCode.FoucDownContrl = null;
            this.txtBarCode.FoucEnterContrl = null;
            this.txtBarCode.FoucLeftContrl = null;
            this.txtBarCode.FoucRightContrl = this.cboChsCode;
            this.txtBarCode.FoucUpContrl = null;
            this.txtBarCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBarCode.Location = new System.Drawing.Point(61, 39);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(100, 21);
            this.txtBarCode.TabIndex = 25;
            this.txtBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyDown);
            // 
            // nebSellCount
            // 
            this.nebSellCount.Enabled = false;
            this.nebSellCount.FoucDownContrl = this.txtOutPrice;
            this.nebSellCount.FoucEnterContrl = null;
            this.nebSellCount.FoucLeftContrl = null;
            this.nebSellCount.FoucRightContrl = null;
            this.nebSellCount.FoucUpContrl = this.cboChsCode;
            this.nebSellCount.Location = new System.Drawing.Point(300, 64);
            this.nebSellCount.Name = "nebSellCount";
            this.nebSellCount.Size = new System.Drawing.Size(100, 21);
            this.nebSellCount.TabIndex = 29;
            this.nebSellCount.Validating += new System.ComponentModel.CancelEventHandler(this.nebSellCount_Validating);
            this.nebSellCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebSellCount_KeyDown);
            // 
            // lblInPrice
            // 
            this.lblInPrice.AutoSize = true;
            this.lblInPrice.Location = new System.Drawing.Point(7, 94);
            this.lblInPrice.Name = "lblInPrice";
            this.lblInPrice.Size = new System.Drawing.Size(29, 12);
            this.lblInPrice.TabIndex = 43;
            this.lblInPrice.Text = "进价";
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(244, 94);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.Size = new System.Drawing.Size(53, 12);
            this.lblOutPrice.TabIndex = 41;
            this.lblOutPrice.Text = "出库单价";
            // 
            // lblConsumptionID
            // 
            this.lblConsumptionID.AutoSize = true;
            this.lblConsumptionID.ForeColor = System.Drawing.Color.Navy;
            this.lblConsumptionID.Location = new System.Drawing.Point(66, 18);
            this.lblConsumptionID.Name = "lblConsumptionID";
            this.lblConsumptionID.Size = new System.Drawing.Size(89, 12);
            this.lblConsumptionID.TabIndex = 5;
            this.lblConsumptionID.Text = "CX010903180001";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(7, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 4;
            this.label16.Text = "出库单号";
            // 
            // lblUnit
            // 
            this.lblUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUnit.Location = new System.Drawing.Point(167, 67);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(40, 21);
            this.lblUnit.TabIndex = 39;
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtStandards
            // 
            this.txtStandards.Enabled = false;
            this.txtStandards.FoucDownContrl = null;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = null;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = null;
            this.txtStandards.Location = new System.Drawing.Point(300, 121);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(100, 21);
            this.txtStandards.TabIndex = 38;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(246, 124);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 37;
            this.label14.Text = "规格";
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.Enabled = false;
            this.txtLicenseTitle.FoucDownContrl = null;
            this.txtLicenseTitle.FoucEnterContrl = null;
            this.txtLicenseTitle.FoucLeftContrl = null;
            this.txtLicenseTitle.FoucRightContrl = null;
            this.txtLicenseTitle.FoucUpContrl = null;
            this.txtLicenseTitle.Location = new System.Drawing.Point(61, 148);
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(100, 21);
            this.txtLicenseTitle.TabIndex = 35;
            // 
            // txtProductionFactory
            // 
            this.txtProductionFactory.Enabled = false;
            this.txtProductionFactory.FoucDownContrl = null;
            this.txtProductionFactory.FoucEnterContrl = null;
            this.txtProductionFactory.FoucLeftContrl = null;
            this.txtProductionFactory.FoucRightContrl = null;
            this.txtProductionFactory.FoucUpContrl = null;
            this.txtProductionFactory.Location = new System.Drawing.Point(61, 121);
            this.txtProductionFactory.Name = "txtProductionFactory";
            this.txtProductionFactory.Size = new System.Drawing.Size(100, 21);
            this.txtProductionFactory.TabIndex = 34;
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(6, 123);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
            this.lblProductionFactory.TabIndex = 26;
            this.lblProductionFactory.Text = "生产厂商";
            // 
            // lblLicenseTitle
            // 
            this.lblLicenseTitle.AutoSize = true;
            this.lblLicenseTitle.Location = new System.Drawing.Point(7, 148);
            this.lblLicenseTitle.Name = "lblLicenseTitle";
            this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
            this.lblLicenseTitle.TabIndex = 27;
            this.lblLicenseTitle.Text = "批准文号";
            // 
            // nebCount
            // 
            this.nebCount.Enabled = false;
            this.nebCount.FoucDownContrl = null;
            this.nebCount.FoucEnterContrl = null;
            this.nebCount.FoucLeftContrl = null;
            this.nebCount.FoucRightContrl = null;
            this.nebCount.FoucUpContrl = null;
            this.nebCount.Location = new System.Drawing.Point(61, 67);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(100, 21);
            this.nebCount.TabIndex = 33;
            // 
            // lblMdcChsCode
            // 
            this.lblMdcChsCode.AutoSize = true;
            this.lblMdcChsCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMdcChsCode.ForeColor = System.Drawing.Color.Navy;
            this.lblMdcChsCode.Location = new System.Drawing.Point(220, 42);
            this.lblMdcChsCode.Name = "lblMdcChsCode";
            this.lblMdcChsCode.Size = new System.Drawing.Size(83, 12);
            this.lblMdcChsCode.TabIndex = 24;
            this.lblMdcChsCode.Text = "输入拼音码：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 31;
            this.label4.Text = "当前库存";
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBarCode.ForeColor = System.Drawing.Color.Navy;
            this.lblBarCode.Location = new System.Drawing.Point(7, 42);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(57, 12);
            this.lblBarCode.TabIndex = 23;
            this.lblBarCode.Text = "条形码：";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(245, 67);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 28;
            this.lblCount.Text = "出库数量";
            // 
            // tabMdcChsPage
            // 
            this.tabMdcChsPage.Controls.Add(this.panel9);
            this.tabMdcChsPage.ImageIndex = 10;
            this.tabMdcChsPage.Location = new System.Drawing.Point(4, 21);
            this.tabMdcChsPage.Name = "tabMdcChsPage";
            this.tabMdcChsPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabMdcChsPage.Size = new System.Drawing.Size(648, 366);
            this.tabMdcChsPage.TabIndex = 1;
            this.tabMdcChsPage.Text = "中药";
            this.tabMdcChsPage.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panel13);
            this.panel9.Controls.Add(this.panel12);
            this.panel9.Controls.Add(this.panel10);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(3, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(642, 360);
            this.panel9.TabIndex = 0;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.dgvSellChsList);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(0, 174);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(642, 143);
            this.panel13.TabIndex = 23;
            // 
            // dgvSellChsList
            // 
            this.dgvSellChsList.AllowUserToAddRows = false;
            this.dgvSellChsList.AllowUserToDeleteRows = false;
            this.dgvSellChsList.BackgroundColor = System.Drawing.Color.White;
            this.dgvSellChsList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSellChsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSellChsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSellChsList.Location = new System.Drawing.Point(0, 0);
            this.dgvSellChsList.MultiSelect = false;
            this.dgvSellChsList.Name = "dgvSellChsList";
            this.dgvSellChsList.ReadOnly = true;
            this.dgvSellChsList.RowTemplate.Height = 23;
            this.dgvSellChsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSellChsList.Size = new System.Drawing.Size(642, 143);
            this.dgvSellChsList.TabIndex = 21;
            this.dgvSellChsList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSellChsList_KeyDown);
            this.dgvSellChsList.SelectionChanged += new System.EventHandler(this.dgvSellChsList_SelectionChanged);
            // 
            // panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel12.Controls.Add(this.nebChsCost);
            this.panel12.Controls.Add(this.nebChsAllSum);
            this.panel12.Controls.Add(this.lblPayChsSum);
            this.panel12.Controls.Add(this.label1);
            this.panel12.Controls.Add(this.label11);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel12.Location = new System.Drawing.Point(0, 317);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(642, 43);
            this.panel12.TabIndex = 22;
            // 
            // nebChsCost
            // 
            this.nebChsCost.DecimalLength = 4;
            this.nebChsCost.FoucDownContrl = null;
            this.nebChsCost.FoucEnterContrl = null;
            this.nebChsCost.FoucLeftContrl = null;
            this.nebChsCost.FoucRightContrl = null;
            this.nebChsCost.FoucUpContrl = null;
            this.nebChsCost.Location = new System.Drawing.Point(386, 17);
            this.nebChsCost.Name = "nebChsCost";
            this.nebChsCost.ReadOnly = true;
            this.nebChsCost.Size = new System.Drawing.Size(100, 21);
            this.nebChsCost.TabIndex = 12;
            this.nebChsCost.Text = "0.0000";
            this.nebChsCost.Visible = false;
            // 
            // nebChsAllSum
            // 
            this.nebChsAllSum.DecimalLength = 4;
            this.nebChsAllSum.FoucDownContrl = null;
            this.nebChsAllSum.FoucEnterContrl = null;
            this.nebChsAllSum.FoucLeftContrl = null;
            this.nebChsAllSum.FoucRightContrl = null;
            this.nebChsAllSum.FoucUpContrl = null;
            this.nebChsAllSum.Location = new System.Drawing.Point(235, 17);
            this.nebChsAllSum.Name = "nebChsAllSum";
            this.nebChsAllSum.ReadOnly = true;
            this.nebChsAllSum.Size = new System.Drawing.Size(100, 21);
            this.nebChsAllSum.TabIndex = 11;
            this.nebChsAllSum.Text = "0.0000";
            // 
            // lblPayChsSum
            // 
            this.lblPayChsSum.AutoSize = true;
            this.lblPayChsSum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayChsSum.ForeColor = System.Drawing.Color.Navy;
            this.lblPayChsSum.Location = new System.Drawing.Point(281, 23);
            this.lblPayChsSum.Name = "lblPayChsSum";
            this.lblPayChsSum.Size = new System.Drawing.Size(44, 12);
            this.lblPayChsSum.TabIndex = 10;
            this.lblPayChsSum.Text = "累计：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(351, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "成本";
            this.label1.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(200, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 12);
            this.label11.TabIndex = 4;
            this.label11.Text = "合计";
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel10.Controls.Add(this.txtMdcChsChsCode);
            this.panel10.Controls.Add(this.dtpInChsStorage);
            this.panel10.Controls.Add(this.lblInChsStorageDate);
            this.panel10.Controls.Add(this.txtChsCode);
            this.panel10.Controls.Add(this.txtChsOutPrice);
            this.panel10.Controls.Add(this.txtChsInPrice);
            this.panel10.Controls.Add(this.lblChsOutPrice);
            this.panel10.Controls.Add(this.lblChsInPrice);
            this.panel10.Controls.Add(this.lblChsUnit);
            this.panel10.Controls.Add(this.txtChsStandards);
            this.panel10.Controls.Add(this.lblChsConsumptionID);
            this.panel10.Controls.Add(this.label17);
            this.panel10.Controls.Add(this.lblStandards);
            this.panel10.Controls.Add(this.txtProductionArea);
            this.panel10.Controls.Add(this.label3);
            this.panel10.Controls.Add(this.txtChsID);
            this.panel10.Controls.Add(this.txtCount);
            this.panel10.Controls.Add(this.lblChsCode);
            this.panel10.Controls.Add(this.label13);
            this.panel10.Controls.Add(this.lblChsID);
            this.panel10.Controls.Add(this.txtSellCount);
            this.panel10.Controls.Add(this.label15);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(642, 174);
            this.panel10.TabIndex = 19;
            // 
            // txtMdcChsChsCode
            // 
            this.txtMdcChsChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMdcChsChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMdcChsChsCode.Location = new System.Drawing.Point(298, 35);
            this.txtMdcChsChsCode.Name = "txtMdcChsChsCode";
            this.txtMdcChsChsCode.Size = new System.Drawing.Size(82, 21);
            this.txtMdcChsChsCode.TabIndex = 54;
            this.txtMdcChsChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMdcChsChsCode_KeyDown);
            // 
            // dtpInChsStorage
            // 
            this.dtpInChsStorage.CustomFormat = "yyyy-MM-dd";
            this.dtpInChsStorage.Enabled = false;
            this.dtpInChsStorage.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInChsStorage.Location = new System.Drawing.Point(71, 148);
            this.dtpInChsStorage.Name = "dtpInChsStorage";
            this.dtpInChsStorage.Size = new System.Drawing.Size(100, 21);
            this.dtpInChsStorage.TabIndex = 53;
            this.dtpInChsStorage.Visible = false;
            // 
            // lblInChsStorageDate
            // 
            this.lblInChsStorageDate.AutoSize = true;
            this.lblInChsStorageDate.Location = new System.Drawing.Point(7, 152);
            this.lblInChsStorageDate.Name = "lblInChsStorageDate";
            this.lblInChsStorageDate.Size = new System.Drawing.Size(53, 12);
            this.lblInChsStorageDate.TabIndex = 52;
            this.lblInChsStorageDate.Text = "入库时间";
            this.lblInChsStorageDate.Visible = false;
            // 
            // txtChsCode
            // 
            this.txtChsCode.DropDownWidth = 600;
            this.txtChsCode.FormattingEnabled = true;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(298, 36);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(100, 20);
            this.txtChsCode.TabIndex = 51;
            this.txtChsCode.Leave += new System.EventHandler(this.txtChsCode_Leave);
            this.txtChsCode.SelectedIndexChanged += new System.EventHandler(this.txtChsCode_SelectedIndexChanged);
            this.txtChsCode.Click += new System.EventHandler(this.txtChsCode_Click);
            this.txtChsCode.TextChanged += new System.EventHandler(this.txtChsCode_TextChanged);
            this.txtChsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtChsCode_KeyPress);
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // txtChsOutPrice
            // 
            this.txtChsOutPrice.DecimalLength = 4;
            this.txtChsOutPrice.Enabled = false;
            this.txtChsOutPrice.FoucDownContrl = this.txtChsCode;
            this.txtChsOutPrice.FoucEnterContrl = null;
            this.txtChsOutPrice.FoucLeftContrl = this.txtChsID;
            this.txtChsOutPrice.FoucRightContrl = null;
            this.txtChsOutPrice.FoucUpContrl = this.txtSellCount;
            this.txtChsOutPrice.Location = new System.Drawing.Point(298, 94);
            this.txtChsOutPrice.Name = "txtChsOutPrice";
            this.txtChsOutPrice.Size = new System.Drawing.Size(100, 21);
            this.txtChsOutPrice.TabIndex = 49;
            this.txtChsOutPrice.Text = "0.0000";
            this.txtChsOutPrice.Validating += new System.ComponentModel.CancelEventHandler(this.txtChsOutPrice_Validating);
            this.txtChsOutPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsOutPrice_KeyDown);
            // 
            // txtChsID
            // 
            this.txtChsID.FoucDownContrl = null;
            this.txtChsID.FoucEnterContrl = null;
            this.txtChsID.FoucLeftContrl = null;
            this.txtChsID.FoucRightContrl = this.txtChsCode;
            this.txtChsID.FoucUpContrl = null;
            this.txtChsID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsID.Location = new System.Drawing.Point(71, 36);
            this.txtChsID.MaxLength = 8;
            this.txtChsID.Name = "txtChsID";
            this.txtChsID.Size = new System.Drawing.Size(100, 21);
            this.txtChsID.TabIndex = 31;
            this.txtChsID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsID_KeyDown);
            // 
            // txtSellCount
            // 
            this.txtSellCount.DecimalLength = 3;
            this.txtSellCount.Enabled = false;
            this.txtSellCount.FoucDownContrl = this.txtChsOutPrice;
            this.txtSellCount.FoucEnterContrl = null;
            this.txtSellCount.FoucLeftContrl = null;
            this.txtSellCount.FoucRightContrl = null;
            this.txtSellCount.FoucUpContrl = this.txtChsCode;
            this.txtSellCount.Location = new System.Drawing.Point(298, 65);
            this.txtSellCount.Name = "txtSellCount";
            this.txtSellCount.Size = new System.Drawing.Size(100, 21);
            this.txtSellCount.TabIndex = 35;
            this.txtSellCount.Text = "0.000";
            this.txtSellCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtSellCount_Validating);
            this.txtSellCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSellCount_KeyDown);
            // 
            // txtChsInPrice
            // 
            this.txtChsInPrice.DecimalLength = 4;
            this.txtChsInPrice.Enabled = false;
            this.txtChsInPrice.FoucDownContrl = null;
            this.txtChsInPrice.FoucEnterContrl = null;
            this.txtChsInPrice.FoucLeftContrl = null;
            this.txtChsInPrice.FoucRightContrl = null;
            this.txtChsInPrice.FoucUpContrl = null;
            this.txtChsInPrice.Location = new System.Drawing.Point(71, 94);
            this.txtChsInPrice.Name = "txtChsInPrice";
            this.txtChsInPrice.Size = new System.Drawing.Size(100, 21);
            this.txtChsInPrice.TabIndex = 48;
            this.txtChsInPrice.Text = "0.0000";
            // 
            // lblChsOutPrice
            // 
            this.lblChsOutPrice.AutoSize = true;
            this.lblChsOutPrice.Location = new System.Drawing.Point(233, 97);
            this.lblChsOutPrice.Name = "lblChsOutPrice";
            this.lblChsOutPrice.Size = new System.Drawing.Size(53, 12);
            this.lblChsOutPrice.TabIndex = 47;
            this.lblChsOutPrice.Text = "出库单价";
            // 
            // lblChsInPrice
            // 
            this.lblChsInPrice.AutoSize = true;
            this.lblChsInPrice.Location = new System.Drawing.Point(9, 93);
            this.lblChsInPrice.Name = "lblChsInPrice";
            this.lblChsInPrice.Size = new System.Drawing.Size(29, 12);
            this.lblChsInPrice.TabIndex = 46;
            this.lblChsInPrice.Text = "进价";
            // 
            // lblChsUnit
            // 
            this.lblChsUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblChsUnit.Location = new System.Drawing.Point(174, 65);
            this.lblChsUnit.Name = "lblChsUnit";
            this.lblChsUnit.Size = new System.Drawing.Size(36, 21);
            this.lblChsUnit.TabIndex = 41;
            this.lblChsUnit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtChsStandards
            // 
            this.txtChsStandards.Enabled = false;
            this.txtChsStandards.FoucDownContrl = null;
            this.txtChsStandards.FoucEnterContrl = null;
            this.txtChsStandards.FoucLeftContrl = null;
            this.txtChsStandards.FoucRightContrl = null;
            this.txtChsStandards.FoucUpContrl = null;
            this.txtChsStandards.Location = new System.Drawing.Point(298, 124);
            this.txtChsStandards.Name = "txtChsStandards";
            this.txtChsStandards.Size = new System.Drawing.Size(100, 21);
            this.txtChsStandards.TabIndex = 40;
            // 
            // lblChsConsumptionID
            // 
            this.lblChsConsumptionID.AutoSize = true;
            this.lblChsConsumptionID.ForeColor = System.Drawing.Color.Navy;
            this.lblChsConsumptionID.Location = new System.Drawing.Point(69, 9);
            this.lblChsConsumptionID.Name = "lblChsConsumptionID";
            this.lblChsConsumptionID.Size = new System.Drawing.Size(89, 12);
            this.lblChsConsumptionID.TabIndex = 9;
            this.lblChsConsumptionID.Text = "CZ010903180001";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(7, 9);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "出库单号";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(236, 124);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 39;
            this.lblStandards.Text = "规格";
            // 
            // txtProductionArea
            // 
            this.txtProductionArea.Enabled = false;
            this.txtProductionArea.FoucDownContrl = null;
            this.txtProductionArea.FoucEnterContrl = null;
            this.txtProductionArea.FoucLeftContrl = null;
            this.txtProductionArea.FoucRightContrl = null;
            this.txtProductionArea.FoucUpContrl = null;
            this.txtProductionArea.Location = new System.Drawing.Point(71, 121);
            this.txtProductionArea.Name = "txtProductionArea";
            this.txtProductionArea.Size = new System.Drawing.Size(100, 21);
            this.txtProductionArea.TabIndex = 38;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "产地";
            // 
            // txtCount
            // 
            this.txtCount.Enabled = false;
            this.txtCount.FoucDownContrl = null;
            this.txtCount.FoucEnterContrl = null;
            this.txtCount.FoucLeftContrl = null;
            this.txtCount.FoucRightContrl = null;
            this.txtCount.FoucUpContrl = null;
            this.txtCount.Location = new System.Drawing.Point(71, 65);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(100, 21);
            this.txtCount.TabIndex = 37;
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChsCode.ForeColor = System.Drawing.Color.Navy;
            this.lblChsCode.Location = new System.Drawing.Point(215, 39);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(83, 12);
            this.lblChsCode.TabIndex = 30;
            this.lblChsCode.Text = "输入拼音码：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 68);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 36;
            this.label13.Text = "当前库存";
            // 
            // lblChsID
            // 
            this.lblChsID.AutoSize = true;
            this.lblChsID.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChsID.ForeColor = System.Drawing.Color.Navy;
            this.lblChsID.Location = new System.Drawing.Point(9, 39);
            this.lblChsID.Name = "lblChsID";
            this.lblChsID.Size = new System.Drawing.Size(58, 12);
            this.lblChsID.TabIndex = 29;
            this.lblChsID.Text = "中药ID：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(234, 68);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 34;
            this.label15.Text = "出库数量";
            // 
            // lblConnectShop
            // 
            this.lblConnectShop.AutoSize = true;
            this.lblConnectShop.Location = new System.Drawing.Point(221, 16);
            this.lblConnectShop.Name = "lblConnectShop";
            this.lblConnectShop.Size = new System.Drawing.Size(53, 12);
            this.lblConnectShop.TabIndex = 42;
            this.lblConnectShop.Text = "往来单位";
            // 
            // lblOutStorageType
            // 
            this.lblOutStorageType.AutoSize = true;
            this.lblOutStorageType.Location = new System.Drawing.Point(6, 16);
            this.lblOutStorageType.Name = "lblOutStorageType";
            this.lblOutStorageType.Size = new System.Drawing.Size(53, 12);
            this.lblOutStorageType.TabIndex = 43;
            this.lblOutStorageType.Text = "出库类型";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnReport);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.btnFind);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOutStorage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(660, 100);
            this.panel1.TabIndex = 16;
            // 
            // btnReport
            // 
            this.btnReport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnReport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReport.ImageKey = "Report-Bound.ico";
            this.btnReport.ImageList = this.imlTreeNode;
            this.btnReport.Location = new System.Drawing.Point(247, 12);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(94, 43);
            this.btnReport.TabIndex = 48;
            this.btnReport.Text = "报表";
            this.btnReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReport.UseCompatibleTextRendering = true;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
            this.imlTreeNode.Images.SetKeyName(1, "Ruler.ico");
            this.imlTreeNode.Images.SetKeyName(2, "Design.ico");
            this.imlTreeNode.Images.SetKeyName(3, "MISC1100.ICO");
            this.imlTreeNode.Images.SetKeyName(4, "MISC1102.ICO");
            this.imlTreeNode.Images.SetKeyName(5, "MARIJUAN.ICO");
            this.imlTreeNode.Images.SetKeyName(6, "ruler.ico");
            this.imlTreeNode.Images.SetKeyName(7, "24.ico");
            this.imlTreeNode.Images.SetKeyName(8, "Capsule.ico");
            this.imlTreeNode.Images.SetKeyName(9, "POINT04.ICO");
            this.imlTreeNode.Images.SetKeyName(10, "Acorn.ico");
            this.imlTreeNode.Images.SetKeyName(11, "MONEY.ICO");
            this.imlTreeNode.Images.SetKeyName(12, "arrow last.ico");
            this.imlTreeNode.Images.SetKeyName(13, "orange_jam.ico");
            this.imlTreeNode.Images.SetKeyName(14, "Info.ico");
            this.imlTreeNode.Images.SetKeyName(15, "OutDatabase.ico");
            this.imlTreeNode.Images.SetKeyName(16, "Report-Bound.ico");
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnConnectShop);
            this.panel3.Controls.Add(this.btnOutStorageType);
            this.panel3.Controls.Add(this.lblOutStorageType);
            this.panel3.Controls.Add(this.lblConnectShop);
            this.panel3.Controls.Add(this.cboOutStorageType);
            this.panel3.Controls.Add(this.cboConnectShop);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 62);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(660, 38);
            this.panel3.TabIndex = 47;
            // 
            // btnConnectShop
            // 
            this.btnConnectShop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConnectShop.ImageKey = "MISC1100.ICO";
            this.btnConnectShop.ImageList = this.imlTreeNode;
            this.btnConnectShop.Location = new System.Drawing.Point(384, 6);
            this.btnConnectShop.Name = "btnConnectShop";
            this.btnConnectShop.Size = new System.Drawing.Size(28, 22);
            this.btnConnectShop.TabIndex = 47;
            this.btnConnectShop.UseVisualStyleBackColor = true;
            this.btnConnectShop.Click += new System.EventHandler(this.btnConnectShop_Click);
            // 
            // btnOutStorageType
            // 
            this.btnOutStorageType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutStorageType.ImageKey = "OutDatabase.ico";
            this.btnOutStorageType.ImageList = this.imlTreeNode;
            this.btnOutStorageType.Location = new System.Drawing.Point(164, 6);
            this.btnOutStorageType.Name = "btnOutStorageType";
            this.btnOutStorageType.Size = new System.Drawing.Size(28, 22);
            this.btnOutStorageType.TabIndex = 46;
            this.btnOutStorageType.UseVisualStyleBackColor = true;
            this.btnOutStorageType.Click += new System.EventHandler(this.btnOutStorageType_Click);
            // 
            // cboOutStorageType
            // 
            this.cboOutStorageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutStorageType.FormattingEnabled = true;
            this.cboOutStorageType.Location = new System.Drawing.Point(65, 8);
            this.cboOutStorageType.Name = "cboOutStorageType";
            this.cboOutStorageType.Size = new System.Drawing.Size(93, 20);
            this.cboOutStorageType.TabIndex = 45;
            this.cboOutStorageType.SelectedIndexChanged += new System.EventHandler(this.cboOutStorageType_SelectedIndexChanged);
            // 
            // cboConnectShop
            // 
            this.cboConnectShop.FormattingEnabled = true;
            this.cboConnectShop.Location = new System.Drawing.Point(280, 8);
            this.cboConnectShop.Name = "cboConnectShop";
            this.cboConnectShop.Size = new System.Drawing.Size(98, 20);
            this.cboConnectShop.TabIndex = 44;
            // 
            // btnFind
            // 
            this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFind.Image = global::CalmeVik.GBMMS.Windows.OutStorage.Properties.Resources.Find;
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFind.Location = new System.Drawing.Point(347, 13);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(94, 43);
            this.btnFind.TabIndex = 46;
            this.btnFind.Text = "搜索";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Image = global::CalmeVik.GBMMS.Windows.OutStorage.Properties.Resources._09570;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancel.Location = new System.Drawing.Point(147, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 43);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOutStorage
            // 
            this.btnOutStorage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutStorage.Image = global::CalmeVik.GBMMS.Windows.OutStorage.Properties.Resources.OutDatabase;
            this.btnOutStorage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOutStorage.Location = new System.Drawing.Point(47, 12);
            this.btnOutStorage.Name = "btnOutStorage";
            this.btnOutStorage.Size = new System.Drawing.Size(94, 43);
            this.btnOutStorage.TabIndex = 14;
            this.btnOutStorage.Text = "出库";
            this.btnOutStorage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOutStorage.UseVisualStyleBackColor = true;
            this.btnOutStorage.Click += new System.EventHandler(this.btnOutStorage_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.tabSellMdc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 100);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(660, 395);
            this.panel2.TabIndex = 17;
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // OutStorageFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 495);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OutStorageFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "出库";
            this.Load += new System.EventHandler(this.OutStorageFrm_Load);
            this.tabSellMdc.ResumeLayout(false);
            this.tabMdcPage.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellList)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabMdcChsPage.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellChsList)).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #region 私有字段

        /// <summary>
        /// Holds the image list and the error provider created in InitializeComponent. Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 出库,药品Tab
        /// </summary>
        private System.Windows.Forms.TabControl tabSellMdc;
        private System.Windows.Forms.TabPage tabMdcPage;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel8;
        /// <summary>
        /// Western issue list. It is unbound: rows are added in AddRow and their cells are read by
        /// name.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSellList;
        private System.Windows.Forms.Panel panel7;
        /// <summary>
        /// Holds the western voucher number. Its text is the ID that every western posting and
        /// report call uses.
        /// </summary>
        private System.Windows.Forms.Label lblConsumptionID;
        private System.Windows.Forms.Label label16;

        private System.Windows.Forms.Label lblCost;
        private System.Windows.Forms.Label lblAllSum;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// 出库 中药Tab
        /// </summary>
        private System.Windows.Forms.TabPage tabMdcChsPage;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel13;
        /// <summary>
        /// Chinese issue list. It is read-only and is edited only through the boxes above it.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSellChsList;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label lblPayChsSum;
        /// <summary>
        /// Holds the Chinese voucher number used when posting and printing that tab.
        /// </summary>
        private System.Windows.Forms.Label lblChsConsumptionID;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label lblUnit;
        private TextBoxComm txtStandards;
        private System.Windows.Forms.Label label14;
        private TextBoxComm txtLicenseTitle;
        private TextBoxComm txtProductionFactory;
        private System.Windows.Forms.Label lblProductionFactory;
        private System.Windows.Forms.Label lblLicenseTitle;
        /// <summary>
        /// Barcode entry box. Enter here starts the western lookup.
        /// </summary>
        private TextBoxComm txtBarCode;
        private EditNumBox nebCount;
        private System.Windows.Forms.Label lblMdcChsCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblBarCode;
        /// <summary>
        /// Western quantity box. New rows copy its text, and its Validating handler saves edits.
        /// </summary>
        private EditNumBox nebSellCount;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblChsUnit;
        private TextBoxComm txtChsStandards;
        private System.Windows.Forms.Label lblStandards;
        private TextBoxComm txtProductionArea;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Chinese item ID entry box, limited to 8 characters.
        /// </summary>
        private TextBoxComm txtChsID;
        private EditNumBox txtCount;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblChsID;
        /// <summary>
        /// Chinese quantity box. AddChsRow copies its text into new rows.
        /// </summary>
        private EditNumBox txtSellCount;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnOutStorage;
        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.Label lblOutPrice;

        private System.Windows.Forms.Label lblConnectShop;
        private System.Windows.Forms.Label lblOutStorageType;
        private System.Windows.Forms.Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Issue types. A selection is required before posting or printing, and the selected Code
        /// keys the voucher number.
        /// </summary>
        private ComboBox cboOutStorageType;
        /// <summary>
        /// Counterparts for the active tab. Only an item picked from the list is saved.
        /// </summary>
        private ComboBox cboConnectShop;
        private Label lblInPrice;
        /// <summary>
        /// Hidden, but its text is the cost that SaveConsumption posts.
        /// </summary>
        private EditNumBox nebCost;
        /// <summary>
        /// Western total. Its text is posted as RealPay and as the pay-way amount.
        /// </summary>
        private EditNumBox nebAllSum;
        /// <summary>
        /// Hidden Chinese cost total posted by SaveChsConsumption.
        /// </summary>
        private EditNumBox nebChsCost;
        private EditNumBox nebChsAllSum;
        /// <summary>
        /// Western price box. Its Validating handler saves price and count together.
        /// </summary>
        private EditNumBox txtOutPrice;
        private Label lblChsInPrice;
        private EditNumBox txtChsInPrice;
        private Label lblChsOutPrice;
        private EditNumBox txtChsOutPrice;
        /// <summary>
        /// A combo box holding the Chinese pinyin match list.
        /// </summary>
        private ComboBox txtChsCode;
        /// <summary>
        /// Marks the issue-type combo and the Chinese count box when their input is invalid.
        /// </summary>
        private ErrorProvider error;
        private Button btnFind;        
        private Panel panel3;
        private Button btnConnectShop;
        private Button btnOutStorageType;
        private ImageList imlTreeNode;

        #endregion
        /// <summary>
        /// Shown only in batch mode. The visibility of its label selects the batch posting path.
        /// </summary>
        private DateTimePicker dtpInStorage;
        private Label lblInStorageDate;
        private DateTimePicker dtpInChsStorage;
        private Label lblInChsStorageDate;
        /// <summary>
        /// Western pinyin match list, filled from the search box txtMdcChsCode.
        /// </summary>
        private ComboBox cboChsCode;
        private EditNumBox txtPrice;
        private Button btnReport;
        /// <summary>
        /// Western pinyin search box. Enter searches, and Down moves into the match list.
        /// </summary>
        private TextBox txtMdcChsCode;
        /// <summary>
        /// Chinese pinyin search box. Enter searches, and Down moves into the match list.
        /// </summary>
        private TextBox txtMdcChsChsCode;
    }
}
