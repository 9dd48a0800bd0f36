/*
 * Event handlers for the drug-store inbound form, one part of a partial class. Each handler checks
 * the selected tab's name and routes to either the general drug members (Add, Edit, Delete,
 * ShowData, InStorage) or their Chinese-medicine counterparts with the Chs suffix. Grid data comes
 * from the inStorageFCD facade and is mostly keyed by the voucher id in txtId. The radio buttons
 * decide whether a search looks at the current voucher, existing stock or the dictionary. Several
 * handlers call the tree AfterSelect handlers directly with null arguments to reload the grid, and
 * most of them catch exceptions and show them in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Find;

namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    /// <summary>
    /// 药库入库管理窗体
    /// </summary>
    public partial class InStorageFrm : Form
    {
        #region 窗体事件

        /// <summary>
        /// 窗体键盘操作响应事件
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Insert, End and Home return true even when they do nothing, so the focused control
            // never receives them. Delete and every other key go to the base class, which lets
            // Delete reach the grids' KeyDown handlers.
            try
            {
                switch (keyData)
                {
                    case Keys.Insert:
                        // The tab is identified by its Name string, here and throughout the form,
                        // so renaming a tab page in the designer silently sends every tab switch
                        // into the Chinese-medicine branch.
                        if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                            Add();
                        else
                            AddChs();
                        return true;

                    case Keys.End:
                        // Running the inbound posting from the keyboard only works in the
                        // in-storage mode, which matches the context menu, which is also only
                        // shown in that mode.
                        if (rdoInStorage.Checked)
                        {
                            mnuItemInStorage_Click(null, null);
                        }
                        return true;
                    case Keys.Home:
                        // Home opens the editor for the current row of whichever grid is on
                        // screen.
                        if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                            Edit();
                        else
                            EditChs();
                        return true;
                    case Keys.Delete:
                        // Delete is not handled here. Passing it on lets the grid's KeyDown raise
                        // Delete() or DeleteChs().
                        return base.ProcessCmdKey(ref msg, keyData);
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception ex)
            {
                // If an action throws, the error is shown and the key goes back to normal
                // processing.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// 选择药品分类事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The handler ignores sender and e, so other handlers call it with nulls to reload the
            // general-drug grid for the current selection and voucher.
            try
            {
                // Both search boxes are cleared and the mode is forced back to in-storage, so a
                // category change always shows the voucher's own rows, not stock or dictionary
                // results.
                txtBarCode.Text = "";
                txtChsCode.Text = "";
                rdoInStorage.Checked = true;
                if (tvwMedicine.SelectedNode != null)
                {
                    DataTable dtblMdc = new DataTable();
                    // The active permission set follows the grid being loaded. Handlers such as
                    // rdoAppendInStorage_CheckedChanged read SelectStoragePermission to enable
                    // buttons.
                    SelectStoragePermission = inStoragePermission;
                    // A node with no Tag loads every row of the voucher. A node whose Tag holds a
                    // category string loads only that category's rows. Only the category branch
                    // refreshes the role permissions.
                    if (tvwMedicine.SelectedNode.Tag == null)
                    {
                        dtblMdc = inStorageFCD.GetInStorage(txtId.Text);
                        // The status label shows the node text and the row count, for example
                        // "Antibiotics:12条记录" when the category returns 12 rows.
                        lblMsg.Text = string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dtblMdc.Rows.Count);
                        ShowData(dtblMdc);
                        // Totals are recomputed after ShowData so they match the rows just bound.
                        ComputeMdc();
                    }
                    else
                    {
                        CheckRolePermission();
                        dtblMdc = inStorageFCD.GetInStorage(tvwMedicine.SelectedNode.Tag as string, txtId.Text);
                        lblMsg.Text = string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dtblMdc.Rows.Count);
                        ShowData(dtblMdc);
                        ComputeMdc();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 双击编辑记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveInStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A RowIndex of -1 is the column header row, so double-clicking a header never
                // opens the editor. Editing by double-click also needs the Edit permission.
                if (e.RowIndex > -1)
                    if (inStoragePermission.Edit)
                        Edit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 删除，插行，添加的列单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveInStorage_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid has Delete, Add and Edit columns that act as row buttons. A click in
                // any other column, or in the header row or row-header column (negative indexes),
                // does nothing.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                    switch (dgveInStorage.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            Delete();
                            break;
                        case "Add":
                            Add();
                            break;
                        case "Edit":
                            Edit();
                            break;
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 提取报药计划按钮单击响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoadInPlan_Click(object sender, EventArgs e)
        {
            try
            {
                // Loading a plan overwrites the current records, so the user must confirm first.
                // Cancel leaves everything as it was.
                if (MessageBox.Show("如果载入计划，当前的记录将更新。\n是否确定载入计划？", "提示：", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.Cancel)
                    return;
                // Only the two known tab names are handled. Any other tab name makes the button do
                // nothing.
                switch (tbcMedicine.SelectedTab.Name)
                {
                    case "tabMdcPage":
                        LoadInPlan();
                        break;
                    case "tabChsMdcPage":
                        LoadInChsPlan();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The progress display is driven to 100 so a load that fails part way does not
                // leave it stuck.
                Completing(100);
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InStorageFrm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 执行完成药库入库操作后弹出提示框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInStorage_Click(object sender, EventArgs e)
        {
            // Posting runs as validation, then confirmation, then posting, then a status update,
            // then a reload. Any failed check returns early without changing data.
            try
            {

                // Earlier error-provider marks are cleared so only the current validation result
                // is shown.
                error.Clear();
                // A supplier must be chosen before anything is posted. The error icon is attached
                // to the combo box itself.
                if (cboSupplyFactory.SelectedItem == null)
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                switch (tbcMedicine.SelectedTab.Name)
                {
                    case "tabMdcPage":
                        // An empty grid does not by itself mean an empty voucher, because the grid
                        // may show only one category. The database is queried by voucher id, and
                        // posting is refused only if that also returns no rows.
                        if (dgveInStorage.RowCount < 1)
                        {
                            if (inStorageFCD.GetInStorageByID(txtId.Text).Rows.Count < 1)
                            {
                                MessageBox.Show("没有入库的药品记录，空单不能入库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        break;
                    case "tabChsMdcPage":
                        if (dgveInChsStorage.RowCount < 1)
                        {
                            if (inStorageFCD.GetInChsStorageByID(txtId.Text).Rows.Count < 1)
                            {
                                MessageBox.Show("没有入库的中药记录，空单不能入库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        break;
                }

                switch (tbcMedicine.SelectedTab.Name)
                {
                    case "tabMdcPage":
                        // The confirmation names the selected tree node, so the user sees which
                        // category, or the whole voucher, is about to be posted.
                        if (MessageBox.Show(string.Format("是否确定[{0}]入库？", tvwMedicine.SelectedNode.Text), "提示：",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            return;
                        InStorage();
                        // After posting, if the voucher has no rows left to store, the voucher's
                        // state is updated through UpdateMdcInState. The Chinese-medicine branch
                        // calls the same method.
                        if (inStorageFCD.GetInStorage(txtId.Text).Rows.Count < 1)
                            inStorageFCD.UpdateMdcInState(txtId.Text);
                        // The grid is reloaded through the tree handler so the posted rows and
                        // totals reflect the new state.
                        tvwMedicine_AfterSelect(null, null);
                        break;
                    case "tabChsMdcPage":
                        if (MessageBox.Show(string.Format("是否确定[{0}]入库？", tvwChsMedicine.SelectedNode.Text), "提示：",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            return;
                        InChsStorage();
                        if (inStorageFCD.GetInChsStorage(txtId.Text).Rows.Count < 1)
                            inStorageFCD.UpdateMdcInState(txtId.Text);
                        tvwChsMedicine_AfterSelect(null, null);
                        break;
                }

                // The btnLast_Click handler runs after either branch, but not when a check or
                // confirmation returned early.
                btnLast_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 检查按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Validation only recolours rows: red for a row that fails, white for a row that
            // passes. Nothing is saved and no rows are removed.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // rows starts as the general-drug grid and is replaced by the Chinese-medicine
                // grid when that tab is active.
                DataGridViewRowCollection rows = dgveInStorage.Rows;
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    rows = dgveInStorage.Rows;
                else
                    rows = dgveInChsStorage.Rows;
                foreach (DataGridViewRow row in rows)
                {
                    // Progress is reported with integer division. With 3 rows the values are 0, 33
                    // and 66, and 100 is reported after the loop. Division by zero cannot happen,
                    // because the loop body only runs when rows exist.
                    if (this.Completed != null) Completed(rows.IndexOf(row) * 100 / rows.Count);
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        // The required key differs by tab: BarCode for drugs, ChsMdcID for Chinese
                        // medicine. Each failed check paints the row red and skips the remaining
                        // checks for that row.
                        if (row.Cells["BarCode"].Value.ToString() == "")
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            continue;
                        }
                    }
                    else
                    {
                        if (row.Cells["ChsMdcID"].Value.ToString() == "")
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            continue;
                        }
                    }
                    // Count and Price are compared as text, so only an empty string or exactly "0"
                    // counts as missing.
                    if (row.Cells["Count"].Value.ToString() == "" | row.Cells["Count"].Value.ToString() == "0")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                        continue;
                    }
                    if (row.Cells["Price"].Value.ToString() == "" | row.Cells["Price"].Value.ToString() == "0")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                        continue;
                    }

                    // A row that passes every check is painted white, which also clears red left
                    // over from an earlier check.
                    row.DefaultCellStyle.BackColor = Color.White;

                }
                if (this.Completed != null) Completed(100);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is restored on failure too, so an exception does not leave the wait
                // cursor showing.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 删除，插行，添加的列单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveInChsStorage_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same row-button dispatch as the general-drug grid, but routed to the Chs
                // methods.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                    switch (dgveInChsStorage.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            DeleteChs();
                            break;
                        case "Add":
                            AddChs();
                            break;
                        case "Edit":
                            EditChs();
                            break;
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 双击编辑记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveInChsStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-click editing on the Chinese-medicine grid uses that tab's own permission
                // set, inChsStoragePermission.
                if (e.RowIndex > -1)
                    if (inChsStoragePermission.Edit )
                        EditChs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 选择中药分类事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwChsMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Mirror of tvwMedicine_AfterSelect for the Chinese-medicine tree. It is also called
            // with null arguments as the reload for that grid.
            try
            {
                txtBarCode.Text = "";
                txtChsCode.Text = "";
                rdoInStorage.Checked = true;
                if (tvwChsMedicine.SelectedNode != null)
                {
                    DataTable dtblChs = new DataTable();
                    // SelectStoragePermission switches to the Chinese-medicine permissions
                    // whenever this tree loads, even if the selected node is null? No: only when a
                    // node is selected.
                    SelectStoragePermission = inChsStoragePermission;
                    // A node with no Tag loads the whole voucher. A tagged node filters by its
                    // category string and refreshes role permissions first.
                    if (tvwChsMedicine.SelectedNode.Tag == null)
                    {
                        dtblChs = inStorageFCD.GetInChsStorage(txtId.Text);
                        lblMsg.Text = string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dtblChs.Rows.Count);
                        ShowChsData(dtblChs);
                        ComputeMdcChs();
                    }
                    else
                    {
                        CheckRolePermission();
                        dtblChs = inStorageFCD.GetInChsStorage(tvwChsMedicine.SelectedNode.Tag as string, txtId.Text);
                        lblMsg.Text = string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dtblChs.Rows.Count);
                        ShowChsData(dtblChs);
                        ComputeMdcChs();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 上下文菜单相应事件
        /// <summary>
        /// 右键显示上下文菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveInStorage_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu only appears in in-storage mode, because its actions change the
            // voucher. The screen mouse position is converted to form client coordinates, since
            // the menu is shown relative to the form.
            if (e.Button == MouseButtons.Right & rdoInStorage.Checked)
            {
                cmsInStorage.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// 右键插入一行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuItemAdd_Click(object sender, EventArgs e)
        {
            // Unlike the neighbouring menu handlers, this one has no try/catch, so an exception
            // from Add or AddChs is not caught here.
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                Add();
            else
                AddChs();
        }

        /// <summary>
        /// 右键编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuItemEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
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
        /// 右键删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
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
        /// 右键入库操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuItemInStorage_Click(object sender, EventArgs e)
        {
            try
            {
                // This delegates to the button handler, which has its own catch and validation.
                // The menu item therefore follows exactly the same checks.
                btnInStorage_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuItemRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Once the voucher is already posted, refresh reloads its voucher list through
                // ShowDataPage instead of the editable category view, then stops.
                if (IsInStoraged)
                {
                    DataTable dt = inStorageFCD.GetMdcInVouchers(txtId.Text);
                    ShowDataPage(dt);
                    return;
                }
                // Otherwise refresh re-runs the tree handler for the active tab, which re-queries
                // by the current node and voucher id.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    tvwMedicine_AfterSelect(null, null);
                else
                    tvwChsMedicine_AfterSelect(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 右键显示上下文菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveInChsStorage_MouseDown(object sender, MouseEventArgs e)
        {
            // Same rule as the general-drug grid: right-click shows the shared menu only in
            // in-storage mode.
            if (e.Button == MouseButtons.Right & rdoInStorage.Checked)
            {
                cmsInStorage.Show(this, this.PointToClient(Control.MousePosition));
            }
        }
        #endregion

        /// <summary>
        /// 窗体显示后执行的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InStorageFrm_Shown(object sender, EventArgs e)
        {
            // Setting SelectedNode raises AfterSelect, so each visible tree loads the first child
            // of its first root node. Only tabs still present in the tab control are touched. The
            // general-drug tree runs last, so its permission set is the one left in
            // SelectStoragePermission.
            if (tbcMedicine.TabPages.Contains(tabChsMdcPage))
            {
                tvwChsMedicine.SelectedNode = tvwChsMedicine.Nodes[0].FirstNode;
            }
            if (tbcMedicine.TabPages.Contains(tabMdcPage))
            {
                tvwMedicine.SelectedNode = tvwMedicine.Nodes[0].FirstNode;
            }

        }

        /// <summary>
        /// 选择药品或中选项卡时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbcMedicine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching tabs resets the Chinese-medicine code box and the status text, then
                // reloads the newly active side.
                txtChsCode.Text = "";
                lblMsg.Text = "";
                // The shared search box is relabelled for the active tab: barcode for drugs,
                // Chinese-medicine ID for the other tab. txtBarCode_KeyDown interprets its text
                // the same way.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    lblBarCode.Text = "条形码"; 
                    SelectStoragePermission = inStoragePermission;
                    CheckRolePermission();
                    // When chkNewDataBase is not checked, the grid columns are reordered and the
                    // voucher's rows are loaded. When it is checked, the grid is filled from a
                    // lookup by a fixed code instead.
                    if (!chkNewDataBase.Checked)
                    {
                        GridColumnOrder(false);
                        tvwMedicine_AfterSelect(null, null);
                    }
                    else
                        ShowData(inStorageFCD.GetMdcInStorageByBarCode("******"));
                        
                    // The supplier list is reloaded for the active tab's kind of goods.
                    MdcSupplyFactory();
                }
                else
                {
                    lblBarCode.Text = "中药ID"; 
                    SelectStoragePermission = inChsStoragePermission;
                    CheckRolePermission();
                    if (!chkNewDataBase.Checked)
                    {
                        GridChsColumnOrder(false);
                        tvwChsMedicine_AfterSelect(null, null);
                    }
                    else
                        ShowChsData(inStorageFCD.GetMdcChsInStorageByID("******"));
                        
                    MdcChsSupplyFactory();
                }
                // The checkbox is cleared after use, so its effect applies to only one tab switch.
                chkNewDataBase.Checked = false;
                ShowTotalPages();
               

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 导出到Excel工作簿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The workbook name is the record type plus today's date in yyMMdd form, so
                // exports made on the same day share a name.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    dgveInStorage.ToExcel("药品入库记录" + DateTime.Now.ToString("yyMMdd"), this);
                else
                    dgveInChsStorage.ToExcel("中药入库记录" + DateTime.Now.ToString("yyMMdd"), this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void dgveInStorage_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData is compared to plain Delete, so Shift+Delete or Ctrl+Delete does not
                // trigger it. ProcessCmdKey passes Delete through so that this event fires.
                if (e.KeyData == Keys.Delete)
                {
                    Delete();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInChsStorage_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same as the general-drug grid, but deletes from the Chinese-medicine grid.
                if (e.KeyData == Keys.Delete)
                {
                    DeleteChs();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 条形码搜索文本框响应按回车搜索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter starts a search, which suits a barcode scanner that ends each scan
                // with Enter.
                if (e.KeyCode == Keys.Enter)
                {
                    lblSum.Visible = false;
                    // facouCtrl records which search box last ran a search.
                    facouCtrl = txtBarCode;
                    string sBarCode = txtBarCode.Text.Trim();
                    DataTable dt = new DataTable();
                    int iFound = 0;
                    // On the drug tab the radio buttons choose the source: rows of this voucher,
                    // existing stock, or the dictionary. They are separate ifs, so if none is
                    // checked dt stays an empty table and zero rows are shown.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (sBarCode != "")
                        {
                            if (rdoInStorage.Checked)
                                dt = inStorageFCD.GetInStorageByBarCode(sBarCode, txtId.Text);
                            if (rdoAppendInStorage.Checked)
                                dt = inStorageFCD.GetMdcInStorageByBarCode(sBarCode);
                            if (rdoDictionary.Checked)
                                dt = inStorageFCD.GetDictionaryMdcByBarCode(sBarCode);
                            lblMsg.Text = string.Format("找到:{0}条记录", dt.Rows.Count);
                            iFound = dt.Rows.Count;
                            ShowData(dt);
                        }
                        // The editor opens only if the search found at least one row and the user
                        // may edit. An empty barcode skips the query, leaves iFound at 0 and opens
                        // nothing.
                        if (inStoragePermission.Edit & iFound > 0)
                            Edit();
                    }
                    else
                    {
                        if (sBarCode != "")
                        {
                            // On the Chinese-medicine tab only two sources exist. In-storage mode
                            // searches by ID, and any other mode goes to the stock lookup.
                            if (rdoInStorage.Checked)
                                dt = inStorageFCD.GetInChsStoragById(sBarCode);
                            else
                                dt = inStorageFCD.GetMdcChsInStorageByID(sBarCode);
                            lblMsg.Text = string.Format("找到:{0}条记录", dt.Rows.Count);
                            iFound = dt.Rows.Count;
                            ShowChsData(dt);
                        }
                        if (inChsStoragePermission.Edit & iFound > 0)
                            EditChs();
                    }
                    // The box is cleared after each Enter so the next scan starts empty.
                    txtBarCode.Text = "";

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                FindInStorageFrm frm;
                // The find dialog is modal. The bool tells it which kind of goods to search, true
                // for the drug tab and false for the other.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    frm = new FindInStorageFrm(true, new MdcRoomPermission(true));
                    // The form's Completing handler is subscribed only while the dialog is open,
                    // then removed before Dispose so the disposed dialog does not keep the handler
                    // attached.
                    frm.Completed += Completing;
                    frm.ShowDialog();
                    frm.Completed -= Completing;
                    frm.Dispose();
                }
                else
                {
                    frm = new FindInStorageFrm(false, new MdcRoomPermission(true));
                    frm.Completed += Completing;
                    frm.ShowDialog();
                    frm.Completed -= Completing;
                    frm.Dispose();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 按查询条件查找记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFind_Click(object sender, EventArgs e)
        {
            // The menu item reuses the button handler, so its try/catch and tab routing apply.
            btnFind_Click(null, null);
        }

        /// <summary>
        /// 中药代码搜索文本框响应按回车搜索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Unlike the barcode box, this text is not trimmed, so leading or trailing spaces
                // become part of the search code.
                if (e.KeyCode == Keys.Enter)
                {
                    lblSum.Visible = false;
                    facouCtrl = txtChsCode;
                    string sChsCode = txtChsCode.Text;
                    DataTable dt = new DataTable();
                    // The first else belongs to the inner empty-code test, and the else if belongs
                    // to the outer tab test. So each tab has its own search branch and its own
                    // empty-code branch.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        if (!sChsCode.Equals(""))
                        {
                            if (rdoInStorage.Checked)
                                dt = inStorageFCD.GetInStorageByChsCode(sChsCode, txtId.Text);
                            if (rdoAppendInStorage.Checked)
                                dt = inStorageFCD.GetMdcInStorageByChsCode(sChsCode);
                            if (rdoDictionary.Checked)
                                dt = inStorageFCD.GetDictionaryMdcByChsCode(sChsCode);
                            lblMsg.Text = string.Format("找到:{0}条记录", dt.Rows.Count);
                            ShowData(dt);
                        }
                        else
                        {
                            // An empty code in in-storage mode reloads the current category. In
                            // the other modes the grid is filled from a lookup by fixed codes.
                            if (rdoInStorage.Checked)
                                tvwMedicine_AfterSelect(null, null);
                            else
                            {
                                ShowData(inStorageFCD.GetInStorageByBarCode("******", "***"));
                            }
                           
                        }
                    else if (!sChsCode.Equals(""))
                    {
                        // The Chinese-medicine tab uses three independent ifs like the drug tab,
                        // so if no radio button is checked, dt stays empty.
                        if (rdoInStorage.Checked)
                            dt = inStorageFCD.GetInChsStorageByChsCode(sChsCode, txtId.Text);
                        if (rdoAppendInStorage.Checked)
                            dt = inStorageFCD.GetMdcChsInStorageByChsCode(sChsCode);
                        if (rdoDictionary.Checked)
                            dt = inStorageFCD.GetDictionaryMdcChsByChsCode(sChsCode);
                        lblMsg.Text = string.Format("找到:{0}条记录", dt.Rows.Count);
                        ShowChsData(dt);
                    }
                    else
                    {
                        if (rdoInStorage.Checked)
                            tvwChsMedicine_AfterSelect(null, null);
                        else
                            ShowChsData(inStorageFCD.GetInChsStoragById("******"));
                    }

                    // After the search, an editor opens automatically. One matching selected row
                    // opens Edit. No selected row, for example zero results, opens Add. Several
                    // rows open nothing, leaving the user to pick one.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (dgveInStorage.SelectedRows.Count > 0)
                        {
                            if (dgveInStorage.RowCount == 1)
                                Edit();
                        }
                        else
                            Add();

                    }
                    else
                    {
                        if (dgveInChsStorage.SelectedRows.Count > 0)
                        {
                            if (dgveInChsStorage.RowCount == 1)
                                EditChs();
                        }
                        else
                            AddChs();

                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
       
        /// <summary>
        /// 选择附加入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoAppendInStorage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler runs on a mode change. Both search boxes are cleared so a query
                // typed in the old mode is not reused in the new one.
                txtBarCode.Text = "";
                txtChsCode.Text = "";
                // In-storage mode turns editing back on according to SelectStoragePermission.
                // Stock and dictionary modes are read-only views with posting, adding and deleting
                // disabled.
                if (rdoInStorage.Checked)
                {
                    btnInStorage.Enabled = mnuItemInStorage.Enabled = SelectStoragePermission.InStorageItem;
                    mnuItemAdd.Enabled = SelectStoragePermission.Add;
                    mnuItemDelete.Enabled = SelectStoragePermission.Delete;
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        // The grid is reloaded before the columns are made visible again. Batch,
                        // dates, location, worker, count, amount and supervision code are shown
                        // only when editing the voucher.
                        tvwMedicine_AfterSelect(null, null);
                        dgveInStorage.Columns["BatchNumber"].Visible = true;
                        dgveInStorage.Columns["ProductionDate"].Visible = true;
                        dgveInStorage.Columns["EffectiveDate"].Visible = true;
                        dgveInStorage.Columns["Location"].Visible = true;
                        dgveInStorage.Columns["InDate"].Visible = true;
                        dgveInStorage.Columns["Worker"].Visible = true;
                        dgveInStorage.Columns["Count"].Visible = true;
                        dgveInStorage.Columns["InSum"].Visible = true;
                        dgveInStorage.Columns["SupervisionCode"].Visible = true;
                        btnCheck.Enabled = true;
                        // The row-button columns follow the Add and Delete permissions rather than
                        // being forced visible.
                        dgveInStorage.Columns["Add"].Visible = SelectStoragePermission.Add;
                        dgveInStorage.Columns["Delete"].Visible = SelectStoragePermission.Delete;
                        
                    }
                    else
                    {
                        // The Chinese-medicine branch sets the context menu items through the
                        // menu's Items collection by name, and has no BatchNumber or
                        // SupervisionCode column to restore.
                        tvwChsMedicine_AfterSelect(null, null);
                        cmsInStorage.Items["mnuItemDelete"].Enabled = SelectStoragePermission.Delete;
                        cmsInStorage.Items["mnuItemInStorage"].Enabled = SelectStoragePermission.InStorageItem;
                        btnCheck.Enabled = true;
                        dgveInChsStorage.Columns["InDate"].Visible = true;
                        dgveInChsStorage.Columns["Worker"].Visible = true;
                        dgveInChsStorage.Columns["ProductionDate"].Visible = true;
                        dgveInChsStorage.Columns["EffectiveDate"].Visible = true;
                        dgveInChsStorage.Columns["Location"].Visible = true;
                        dgveInChsStorage.Columns["Count"].Visible = true;
                        dgveInChsStorage.Columns["Add"].Visible = SelectStoragePermission.Add;
                        dgveInChsStorage.Columns["Delete"].Visible = SelectStoragePermission.Delete;
                        dgveInChsStorage.Columns["InSum"].Visible = true;
                    }
                    // The category trees are shown again only in in-storage mode. Loading a plan
                    // depends on the Load permission.
                    spcMdc.Panel1Collapsed = false;
                    spcMdcChs.Panel1Collapsed = false;
                    btnLoadInPlan.Enabled = SelectStoragePermission.Load;
                    // btnCheck and btnInStorage were already set above. These assignments give
                    // them the same final values.
                    btnCheck.Enabled = true;
                    btnInStorage.Enabled = SelectStoragePermission.InStorageItem;
                }
                else
                {
                    // In read-only modes, posting and both context menu actions are disabled
                    // regardless of permission, and the sum label is hidden.
                    btnInStorage.Enabled = mnuItemInStorage.Enabled = false;
                    mnuItemAdd.Enabled = false;
                    mnuItemDelete.Enabled = false;
                    lblSum.Visible = false;
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        // The grid is filled from a lookup by fixed codes before the voucher-only
                        // columns are hidden, so stock or dictionary results appear only after a
                        // search in the box.
                        ShowData(inStorageFCD.GetInStorageByBarCode("******", "***"));
                        dgveInStorage.Columns["BatchNumber"].Visible = false;
                        dgveInStorage.Columns["ProductionDate"].Visible = false;
                        dgveInStorage.Columns["EffectiveDate"].Visible = false;
                        dgveInStorage.Columns["Location"].Visible = false;
                        dgveInStorage.Columns["InDate"].Visible = false;
                        dgveInStorage.Columns["Worker"].Visible = false;
                        dgveInStorage.Columns["Add"].Visible = false;
                        dgveInStorage.Columns["Delete"].Visible = false;
                        dgveInStorage.Columns["Count"].Visible = false;
                        dgveInStorage.Columns["InSum"].Visible = false;
                        dgveInStorage.Columns["SupervisionCode"].Visible = false;
                        btnCheck.Enabled = false;
                    }
                    else
                    {
                        // The Chinese-medicine grid is filled from its own fixed-code lookup, and
                        // its voucher-only columns are hidden in the same way.
                        ShowChsData(inStorageFCD.GetInChsStoragById("******"));
                        cmsInStorage.Items["mnuItemDelete"].Enabled = false;
                        cmsInStorage.Items["mnuItemInStorage"].Enabled = false;
                        dgveInChsStorage.Columns["ProductionDate"].Visible = false;
                        dgveInChsStorage.Columns["EffectiveDate"].Visible = false;
                        dgveInChsStorage.Columns["Location"].Visible = false;
                        dgveInChsStorage.Columns["Count"].Visible = false;
                        dgveInChsStorage.Columns["InDate"].Visible = false;
                        dgveInChsStorage.Columns["Worker"].Visible = false;
                        dgveInChsStorage.Columns["Add"].Visible = false;
                        dgveInChsStorage.Columns["Delete"].Visible = false;
                        dgveInChsStorage.Columns["InSum"].Visible = false;
                        btnCheck.Enabled = false;
                    }
                    // Both tree panels collapse, because browsing by category only applies to the
                    // voucher being edited.
                    spcMdc.Panel1Collapsed = true;
                    spcMdcChs.Panel1Collapsed = true;
                    btnLoadInPlan.Enabled = false;
                    btnCheck.Enabled = false;
                    btnInStorage.Enabled = false;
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
