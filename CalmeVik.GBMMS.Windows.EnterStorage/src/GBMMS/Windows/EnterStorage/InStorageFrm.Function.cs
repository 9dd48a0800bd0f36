/*
 * Runs a stock-entry form for two kinds of medicine, Western and Chinese, each on its own tab. The
 * form works out per-tab permissions from the logged-in role, shows a voucher with its lines, and
 * posts grid lines into stock. The constructor runs Init once: it builds the grids and trees,
 * loads lookup lists, drops tabs that configuration or role forbid, applies the permission set for
 * the selected tab and shows the latest voucher. CheckRolePermission reads the shared
 * SelectStoragePermission and IsInStoraged, so both must be set before it runs; ShowData sets
 * IsInStoraged and calls it again. Posting a line checks the history for a date clash, updates or
 * inserts the stock record, replaces its batches, writes history and removes the line from the
 * voucher.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.EnterStorage.Properties;
using CalmeVik.GBMMS.Windows.Report;

namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    /// <summary>
    /// 药品入库:窗体初始化、权限、入库单显示与药品入库
    /// </summary>
    public partial class InStorageFrm : Form
    {
        private const String DEFALT_DATE = "1753-01-01"; //系统默认时间
        private BaseInfoFCD baseInfoFCD = new BaseInfoFCD();
        private StorageManageFCD storageManageFCD = new StorageManageFCD();
        private UserFCD userFCD = new UserFCD();
        private InStoragePermission inStoragePermission = new InStoragePermission();
        /// <summary>
        /// One permission set per tab. GetRolePermission fills them in place, except for role 0,
        /// where it replaces both objects.
        /// </summary>
        private InStoragePermission inChsStoragePermission = new InStoragePermission();
        /// <summary>
        /// Holds a reference to whichever tab's set applies. It is assigned only after
        /// GetRolePermission, so it points at the final objects even when role 0 replaced them.
        /// </summary>
        private InStoragePermission SelectStoragePermission = new InStoragePermission();
        private CompleteHandler reportProgress;
        private bool IsCreate = false;
        /// <summary>
        /// True while the shown voucher has already been posted. CheckRolePermission then disables
        /// posting and order editing whatever the permissions say.
        /// </summary>
        private bool IsInStoraged = false;
        private Control facouCtrl;

        /// <summary>
        /// 进度
        /// </summary>
        public event CompleteHandler Completed;

        public InStorageFrm()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Both the form's own progress delegate and the report template's event are routed
            // through Completing, which passes percentages on to this form's Completed
            // subscribers.
            reportProgress = Completing;
            ReportTemplate.Completed += new ReportTemplate.CompleteHandler(Completing);
            facouCtrl = txtBarCode;
            // Grid columns are built before any voucher is shown, because ShowData binds tables
            // whose columns match these names.
            InitMdcGrid();
            InitChsGrid();
            tvwMedicine.Nodes.Add(CommonFCD.GetMdcNodes());
            tvwChsMedicine.Nodes.Add(CommonFCD.GetMdcChsNodes());
            cboInStorageType.DisplayMember = "Name";
            cboInStorageType.ValueMember = "Code";
            cboInStorageType.Items.AddRange(CommonFCD.GetInStorageType());
            if (!SysDispositionFCD.Medicine)
                tbcMedicine.TabPages.Remove(tabMdcPage);
            if (!SysDispositionFCD.MedicineChinese)
                tbcMedicine.TabPages.Remove(tabChsMdcPage);
            GetRolePermission();
            // If the Western tab was removed, SelectedTab is the Chinese tab or null. In both
            // cases the else branch applies: Chinese permissions, Chinese suppliers and the
            // Chinese ID label.
            if (tbcMedicine.SelectedTab == tabMdcPage)
            {
                SelectStoragePermission = inStoragePermission;
                MdcSupplyFactory();
            }
            else
            {
                SelectStoragePermission = inChsStoragePermission;
                MdcChsSupplyFactory();
                lblBarCode.Text = "中药ID";
            }
            // Runs after the selected set is chosen. It may remove further tabs the role cannot
            // view.
            CheckRolePermission();
            // The barcode and Chinese-code inputs start hidden on both tabs.
            lblBarCode.Visible = txtBarCode.Visible = lblChsCode.Visible = txtChsCode.Visible = false;
            // 显示最后一张入库单
            if (tbcMedicine.SelectedTab != null)
            {
                // The code passed depends on the selected tab, so the last voucher comes from that
                // tab's kind of medicine.
                DataTable dt = inStorageFCD.Last(tbcMedicine.SelectedTab == tabMdcPage ? "RX" : "RZ");
                if (dt.Rows.Count > 0)
                    ShowDataPage(dt);
            }
            // Navigation buttons start disabled, since the voucher just shown is the latest one.
            btnLast.Enabled = btnNext.Enabled = false;
            ShowTotalPages();
        }

        /// <summary>
        /// 得到权限(系统管理员拥有全部权限)
        /// </summary>
        private void GetRolePermission()
        {
            // Role 0 gets every flag through InStoragePermission(true), and no role rows are read.
            if (UserLogin.RoleID == 0)
            {
                inStoragePermission = new InStoragePermission(true);
                inChsStoragePermission = new InStoragePermission(true);
            }
            else
            {
                // Other roles read their rows under a separate subcode for each tab, into the
                // existing objects.
                GetRolePermission(inStoragePermission, "X13");      //药品
                GetRolePermission(inChsStoragePermission, "Z13");   //中药
            }
        }

        /// <summary>
        /// Any row under the subcode grants viewing; the four characters after its page letter
        /// are compared with the PermissionConst codes.
        /// </summary>
        private void GetRolePermission(InStoragePermission permission, string subCode)
        {
            // Flags are only ORed toward true and never cleared, so one matching row among many is
            // enough. Substring(1, 4) needs a Code of at least five characters; for example,
            // "ABCDEF" gives "BCDE".
            foreach (DataRow row in userFCD.GetRolePermissionSubCode(UserLogin.RoleID, subCode).Rows)
            {
                permission.View = true;
                string code = row["Code"].ToString().Substring(1, 4);
                permission.Add |= PermissionConst.InStorage_Add.Equals(code);
                permission.Edit |= PermissionConst.InStorage_Edit.Equals(code);
                permission.Delete |= PermissionConst.InStorage_Delete.Equals(code);
                permission.Excel |= PermissionConst.InStorage_Excel.Equals(code);
                permission.Load |= PermissionConst.InStorage_Load.Equals(code);
                permission.InStorageItem |= PermissionConst.InStorage_Item.Equals(code);
                permission.Find |= PermissionConst.InStorage_Find.Equals(code);
                permission.CreateDB |= PermissionConst.InStorage_CreateDB.Equals(code);
                permission.Order |= PermissionConst.InStorage_Order.Equals(code);
                permission.Report |= PermissionConst.InStorage_Report.Equals(code);
                permission.InStorage_EditOrder |= PermissionConst.InStorage_EditOrder.Equals(code);
            }
        }

        /// <summary>
        /// 检查权限
        /// </summary>
        private void CheckRolePermission()
        {
            // Tab visibility uses each tab's own set, while the buttons below follow only the
            // selected tab's set.
            if (!inStoragePermission.View)
                tbcMedicine.TabPages.Remove(tabMdcPage);
            if (!inChsStoragePermission.View)
                tbcMedicine.TabPages.Remove(tabChsMdcPage);
            btnLoadInPlan.Enabled = SelectStoragePermission.Load;
            // Posting requires the item permission and a voucher that is not yet posted.
            btnInStorage.Enabled = mnuItemInStorage.Enabled = SelectStoragePermission.InStorageItem && !IsInStoraged;
            mnuItemAdd.Enabled = SelectStoragePermission.Add;
            mnuItemEdit.Enabled = SelectStoragePermission.Edit;
            mnuItemDelete.Enabled = SelectStoragePermission.Delete;
            btnExcel.Enabled = btnInExcel.Enabled = SelectStoragePermission.Excel;
            btnFind.Enabled = mnuFind.Enabled = SelectStoragePermission.Find;
            chkNewDataBase.Enabled = SelectStoragePermission.CreateDB;
            btnInStorageOder.Enabled = SelectStoragePermission.Order;
            btnReport.Enabled = SelectStoragePermission.Report;
            // Editing and cancelling the order follow the same rule as posting.
            btnEditOrder.Enabled = btnCancel.Enabled = SelectStoragePermission.InStorage_EditOrder && !IsInStoraged;
        }

        private void Completing(int percent)
        {
            // Without subscribers the percentage is dropped rather than raised.
            if (Completed != null)
                Completed(percent);
        }

        private void MdcSupplyFactory()
        {
            // The list is rebuilt for the tab's kind of medicine, then the code kept in Tag is
            // selected again, so the supplier survives a reload.
            cboSupplyFactory.Items.Clear();
            cboSupplyFactory.DisplayMember = "Name";
            cboSupplyFactory.ValueMember = "Code";
            cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsSupplyFactory());
            SelectSupplyFactory(cboSupplyFactory.Tag as string);
        }

        private void MdcChsSupplyFactory()
        {
            cboSupplyFactory.Items.Clear();
            cboSupplyFactory.DisplayMember = "Name";
            cboSupplyFactory.ValueMember = "Code";
            cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsChsSupplyFactory());
            SelectSupplyFactory(cboSupplyFactory.Tag as string);
        }

        private void SelectSupplyFactory(string code)
        {
            // The selection is cleared first, so a code with no matching item leaves the box empty
            // instead of keeping the old choice.
            cboSupplyFactory.SelectedIndex = -1;
            foreach (Bind item in cboSupplyFactory.Items)
            {
                if (item.Code == code)
                {
                    cboSupplyFactory.SelectedItem = item;
                    break;
                }
            }
            // The code is stored in Tag even when no item matched, so a later reload can still
            // find it.
            cboSupplyFactory.Tag = code;
        }

        /// <summary>
        /// 入库单总数
        /// </summary>
        private void ShowTotalPages()
        {
            // The count is for the selected tab's kind of voucher only.
            int count = tbcMedicine.SelectedTab == tabMdcPage ? inStorageFCD.GetMdcInVouchersCount() : inStorageFCD.GetMdcChsInVouchersCount();
            lblTotalPages.Text = string.Format("共{0}张入库单", count);
        }

        /// <summary>
        /// 显示入库单(入库单表的第一行)
        /// </summary>
        private void ShowDataPage(DataTable dt)
        {
            // Only the first row is shown; a null or empty table leaves the form unchanged.
            if (dt == null || dt.Rows.Count == 0)
                return;
            DataRow row = dt.Rows[0];
            MdcInVouchersView view = new MdcInVouchersView();
            view.ID = row["ID"].ToString();
            view.VoucherNo = row["VoucherNo"].ToString();
            view.InWorker = row["InWorker"].ToString();
            view.Memo = row["Memo"].ToString();
            // A null date reads as an empty string, so VoucherDate keeps its default value.
            if (row["VoucherDate"].ToString() != "")
                view.VoucherDate = Convert.ToDateTime(row["VoucherDate"]);
            view.InStorageType = row["InStorageType"].ToString();
            view.InStorageTypeCode = row["InStorageTypeCode"].ToString();
            view.SupplyFactory = row["SupplyFactory"].ToString();
            view.SupplyFactoryCode = row["SupplyFactoryCode"].ToString();
            view.PayState = row["PayState"].ToString();
            // Empty IsIn counts as not posted; otherwise the value is converted to a boolean.
            view.IsIn = row["IsIn"].ToString() != "" && Convert.ToBoolean(row["IsIn"]);
            ShowData(view);
        }

        /// <summary>
        /// 显示入库单及其药品
        /// </summary>
        private void ShowData(MdcInVouchersView view)
        {
            txtId.Text = view.ID;
            txtNo.Text = view.VoucherNo;
            txtUser.Text = view.InWorker;
            txtMemo.Text = view.Memo;
            // DateTimePicker throws when Value is set below MinDate. Dates at or below MinDate,
            // including the default DateTime, leave the picker as it is.
            if (view.VoucherDate > dtpVoucherDate.MinDate)
                dtpVoucherDate.Value = view.VoucherDate;
            // The voucher dialog can add types and suppliers, so both lists are read again.
            cboInStorageType.Items.Clear();
            cboInStorageType.Items.AddRange(CommonFCD.GetInStorageType());
            // The type is selected by its display text, not by code.
            cboInStorageType.Text = view.InStorageType;
            // The supplier code goes into Tag before the reload, so SelectSupplyFactory picks this
            // voucher's supplier.
            cboSupplyFactory.Tag = view.SupplyFactoryCode;
            if (tbcMedicine.SelectedTab == tabMdcPage)
                MdcSupplyFactory();
            else
                MdcChsSupplyFactory();
            IsInStoraged = view.IsIn;
            lblIsIn.Visible = IsInStoraged;
            rdoDictionary.Visible = btnDictionary.Visible = !IsInStoraged;
            // Called again so the buttons follow the posted state of the newly shown voucher.
            CheckRolePermission();
            if (IsInStoraged)
            {
                // 已入库的单据显示其入库记录
                if (view.ID.IndexOf("X") > 0)
                    ShowData(inStorageFCD.GetInStorageByID(view.ID));
                else
                    ShowChsData(inStorageFCD.GetInChsStorageByID(view.ID));
            }
            else if (tbcMedicine.SelectedTab == tabMdcPage)
                tvwMedicine_AfterSelect(null, null);
            else
                tvwChsMedicine_AfterSelect(null, null);
        }

        private void ShowData(DataTable dt)
        {
            dgveInStorage.DataSource = dt;
        }

        private void ShowChsData(DataTable dt)
        {
            dgveInChsStorage.DataSource = dt;
        }

        /// <summary>
        /// 合计金额
        /// </summary>
        private void ComputeMdc()
        {
            // Totals are formatted to two decimals from the grid's InSum cells.
            lblSum.Text = string.Format("合计金额:{0:0.00}", Sum(dgveInStorage));
            lblSum.Visible = true;
        }

        private void ComputeMdcChs()
        {
            lblSum.Text = string.Format("合计金额:{0:0.00}", Sum(dgveInChsStorage));
            lblSum.Visible = true;
        }

        private static double Sum(DataGridView grid)
        {
            double sum = 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                double value;
                // Cells that are null or not numeric are skipped, e.g. "10.5", empty and "2" give
                // 12.5. The blank new-row cell is null and adds nothing.
                if (row.Cells["InSum"].Value != null && double.TryParse(row.Cells["InSum"].Value.ToString(), out value))
                    sum += value;
            }
            return sum;
        }

        /// <summary>
        /// 修改入库单
        /// </summary>
        private void btnEditOrder_Click(object sender, EventArgs e)
        {
            // Does nothing when no voucher is shown.
            if (txtId.Text == "")
                return;
            // The first argument follows the same "X" rule as ShowData to tell a Western voucher
            // from a Chinese one.
            InStorageOrder frm = new InStorageOrder(txtId.Text.IndexOf("X") > 0, txtId.Text);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK the edited voucher is shown again, and the total is refreshed because the
                // dialog may have added a voucher.
                ShowData(frm.CurMdcInVouchersView);
                ShowTotalPages();
            }
        }

        /// <summary>
        /// 新批次入库时,带入已出成负数的批次数量(这些批次随后被删除)
        /// </summary>
        private void ToMdcChsBatchStorage(MdcChsBatch mdcChsBatch)
        {
            foreach (DataRow row in storageManageFCD.GetMdcChsBatch(mdcChsBatch.ID).Rows)
            {
                // Only negative counts are folded in. For example, new count 100 with existing
                // rows -5 and 20 gives 95.
                float count = Convert.ToSingle(row["Count"]);
                if (count < 0)
                    mdcChsBatch.Count += count;
            }
        }

        private void ToMdcBatchStorage(MdcBatch mdcBatch)
        {
            foreach (DataRow row in storageManageFCD.GetMdcBatch(mdcBatch.BarCode).Rows)
            {
                // Same folding for Western batches, found by barcode; counts are converted to int.
                int count = Convert.ToInt32(row["Count"]);
                if (count < 0)
                    mdcBatch.Count += count;
            }
        }

        /// <summary>
        /// 保存药品信息
        /// </summary>
        void InStorage(InStorageView inStorageView)
        {
            MdcRoom mdcRoom = inStorageFCD.ToMdcRoom(inStorageView);
            MdcBatch mdcBatch = inStorageFCD.ToMdcBatch(inStorageView);
            InStorageHistory inStorageHistory = inStorageFCD.ToInStorageHistory(inStorageView);
            // The history record is tied to the voucher line's own ID from the view.
            inStorageHistory.InStorageID = inStorageView.InStorageID;
            // The assignment inside the call sets both records' dates to the picker value before
            // the check, time of day included.
            if (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate = mdcBatch.InStorageDate = dtpInStorage.Value))
            {
                if (MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？",
                    inStorageHistory.Name, dtpInStorage.Value.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // After confirmation, following days are tried from the picker's date with
                    // time dropped until the barcode has no history there. E.g. the 3rd with the
                    // 4th taken gives the 5th. Cancel returns with nothing written.
                    double i = 0;
                    do
                    {
                        i++;
                        mdcBatch.InStorageDate = inStorageHistory.InStorageDate = dtpInStorage.Value.Date.AddDays(i);
                    } while (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate));
                }
                else
                    return;
            }
            // Each later write runs only when the one before it reports affected rows.
            if (inStorageFCD.IsMdcRoomExistBarCode(mdcRoom.BarCode))
            {
                if (inStorageFCD.UpdateMdcRoomInfo(mdcRoom) > 0)
                {
                    // Must run before the delete below, because it reads the batch rows that the
                    // delete removes.
                    ToMdcBatchStorage(mdcBatch);
                    inStorageFCD.InStorageDeleteMdcBatch(mdcRoom.BarCode);
                    if (inStorageFCD.IntertMdcBatch(mdcBatch) > 0)
                    {
                        inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        // Removes the posted line from the voucher whose ID is in txtId.
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, txtId.Text, mdcBatch.BatchNumber);
                    }
                }
            }
            else
            {
                if (inStorageFCD.InsertMdcRoom(mdcRoom) > 0)
                {
                    if (inStorageFCD.IntertMdcBatch(mdcBatch) > 0)
                    {
                        inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, txtId.Text, mdcBatch.BatchNumber);
                    }
                }
            }
        }

        /// <summary>
        /// 保存药品信息
        /// </summary>
        void InStorage(DataGridViewRow curRow)
        {
            // Rows with an empty barcode, or a count or price of "" or "0", are painted red and
            // skipped. The checks compare text, so only those exact strings are rejected.
            if (curRow.Cells["BarCode"].Value.ToString() == "")
            {
                curRow.DefaultCellStyle.BackColor = Color.Red;
                return;
            }
            if (curRow.Cells["Count"].Value.ToString() == "" || curRow.Cells["Count"].Value.ToString() == "0")
            {
                curRow.DefaultCellStyle.BackColor = Color.Red;
                return;
            }
            if (curRow.Cells["Price"].Value.ToString() == "" || curRow.Cells["Price"].Value.ToString() == "0")
            {
                curRow.DefaultCellStyle.BackColor = Color.Red;
                return;
            }
            MdcRoom mdcRoom = inStorageFCD.ToMdcRoom(curRow);
            MdcBatch mdcBatch = inStorageFCD.ToMdcBatch(curRow);
            InStorageHistory inStorageHistory = inStorageFCD.ToInStorageHistory(curRow);
            // Same date-clash handling as the view overload, using the picker date.
            if (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate = mdcBatch.InStorageDate = dtpInStorage.Value))
            {
                if (MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？",
                    inStorageHistory.Name, dtpInStorage.Value.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    double i = 0;
                    do
                    {
                        i++;
                        mdcBatch.InStorageDate = inStorageHistory.InStorageDate = dtpInStorage.Value.Date.AddDays(i);
                    } while (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate));
                }
                else
                    return;
            }
            if (inStorageFCD.IsMdcRoomExistBarCode(mdcRoom.BarCode))
            {
                // When the stock record under this barcode has another name, the user must agree
                // to overwrite it. No returns before anything is written.
                string name = (inStorageFCD.GetMdcRoomView(mdcRoom.BarCode) as MdcRoom).Name;
                if (name != mdcRoom.Name)
                {
                    if (MessageBox.Show(string.Format("是否将库存的[{0}]药品信息覆盖为入库药品[{1}]？如果不覆盖，请重新分配条形码。", name, mdcRoom.Name), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                if (inStorageFCD.UpdateMdcRoomInfo(mdcRoom) > 0)
                {
                    ToMdcBatchStorage(mdcBatch);
                    inStorageFCD.InStorageDeleteMdcBatch(mdcRoom.BarCode);
                    if (inStorageFCD.IntertMdcBatch(mdcBatch) > 0)
                    {
                        inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, txtId.Text, mdcBatch.BatchNumber);
                        // The row is hidden only after every write succeeds, so failed rows stay
                        // visible.
                        HideRow(curRow);
                    }
                }
            }
            else
            {
                if (inStorageFCD.InsertMdcRoom(mdcRoom) > 0)
                {
                    if (inStorageFCD.IntertMdcBatch(mdcBatch) > 0)
                    {
                        inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, txtId.Text, mdcBatch.BatchNumber);
                        HideRow(curRow);
                    }
                }
            }
        }

        /// <summary>
        /// 隐藏已入库的行(Mono 的表格不许隐藏当前位置的行,即使已挂起绑定;此时该行留待刷新时移除)
        /// </summary>
        private static void HideRow(DataGridViewRow row)
        {
            try
            {
                // The exception is swallowed, so the row stays in place until the grid is next
                // refreshed.
                row.Visible = false;
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// 初始化中药表
        /// </summary>
        private void InitChsGrid()
        {
            this.dgveInChsStorage.Columns.Clear();
            // With auto-generation off, only the columns built here appear. Each column's Name
            // equals its DataPropertyName, so lookups such as Sum's "InSum" match the bound field.
            this.dgveInChsStorage.AutoGenerateColumns = false;
            string[,] textColumns = {
                { "Type", "分类" }, { "Name", "名称" }, { "Unit", "单位" }, { "PriceState", "涨跌" }, { "ProductionArea", "产地" },
                { "Standards", "规格" }, { "BatchNumber", "批号" }, { "ProductionFactory", "生产厂商" }, { "SupplyFactory", "供应厂商" },
                { "ChsMdcID", "中药ID" }, { "TypeCode", "分类代码" }, { "UnitCode", "单位代码" }, { "ProductionAreaCode", "产地代码" },
                { "ProductionFactoryCode", "生产厂商代码" }, { "SupplyFactoryCode", "供应厂商代码" }, { "ChsCode", "拼音码" },
                { "Worker", "采购人员" }, { "Location", "货位" }, { "InStorageID", "入库单号" } };
            for (int i = 0; i < textColumns.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = col.DataPropertyName = textColumns[i, 0];
                col.HeaderText = textColumns[i, 1];
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgveInChsStorage.Columns.Add(col);
            }
            // The third entry of each row is the number of decimal places for that numeric column.
            string[,] numColumns = { { "Count", "数量", "2" }, { "Price", "进价", "2" }, { "InSum", "金额", "2" } };
            for (int i = 0; i < numColumns.GetLength(0); i++)
            {
                NumEditDataGridViewColumn col = new NumEditDataGridViewColumn();
                col.Name = col.DataPropertyName = numColumns[i, 0];
                col.HeaderText = numColumns[i, 1];
                col.DecimalLength = int.Parse(numColumns[i, 2]);
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgveInChsStorage.Columns.Add(col);
            }
            string[,] dateColumns = { { "ProductionDate", "生产日期" }, { "EffectiveDate", "有效期" }, { "InDate", "计划日期" } };
            for (int i = 0; i < dateColumns.GetLength(0); i++)
            {
                CalendarColumn col = new CalendarColumn();
                col.Name = col.DataPropertyName = dateColumns[i, 0];
                col.HeaderText = dateColumns[i, 1];
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgveInChsStorage.Columns.Add(col);
            }
            // Image columns have no DataPropertyName, so they show a fixed icon on every row. The
            // images array is in the same order as these rows.
            string[,] imageColumns = { { "Add", "添加" }, { "Edit", "修改" }, { "Delete", "删除" } };
            Image[] images = { Resources.FORMATDO, Resources.FORMATED, Resources.Delete1 };
            for (int i = 0; i < imageColumns.GetLength(0); i++)
            {
                DataGridViewImageColumn col = new DataGridViewImageColumn();
                col.Name = imageColumns[i, 0];
                col.HeaderText = imageColumns[i, 1];
                col.Image = images[i];
                col.ImageLayout = DataGridViewImageCellLayout.Zoom;
                this.dgveInChsStorage.Columns.Add(col);
            }
            // The column order is applied once all columns exist.
            GridChsColumnOrder(true);
        }
    }
}
