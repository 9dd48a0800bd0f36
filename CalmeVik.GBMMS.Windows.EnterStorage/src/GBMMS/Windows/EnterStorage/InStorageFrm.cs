/*
 * Moves pending drug entries from two grids into stock through the inStorageFCD facade: Western
 * drugs in dgveInStorage and Chinese medicines in dgveInChsStorage. Each grid has a batch method
 * that stamps the supplier and in-storage ID onto every row, commits each visible row with data
 * binding suspended, and reports a percentage through reportProgress. A Chinese-medicine commit
 * first resolves clashes with an existing history date, then updates or inserts the room record,
 * replaces its batch, writes history and deletes the pending entry. Add, Edit and Delete handlers
 * check rdoDictionary visibility and a permission flag before opening dialogs or deleting. The two
 * import methods load plan rows, filtered by the chosen supplier.
 */
#region 引用命名空间

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Model;
using CalmeVik.CSharp.Ctrl;
#endregion
#region 药品入库
namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    /// <summary>
    /// <b>项目名称： </b>药品入库（InStorageFrm.cs）<br />
    /// <b>项目描述： </b>GBMMS系统<br />
    /// <b>创建时间： </b>2010-08-17 10:50:10<br />
    /// </summary>
    public partial class InStorageFrm : Form
    {
        /// <summary>  
        /// 委托显示项  
        /// </summary>  
        /// <param name="percent"></param>
        public delegate void CompleteHandler(int percent);

        /// <summary>
        /// 药品入库
        /// </summary>
        private void InStorage()
        {
            // Binding is suspended around each single-row commit, so the grid's bound source is
            // not updated while that row's cells are being read and written.
            BindingManagerBase bm = this.BindingContext[dgveInStorage.DataSource];
            // The count includes hidden rows, so progress is measured against all rows. For
            // example, the row at index 3 of 8 reports 3*100/8 = 37 with integer division. An
            // empty grid skips the loop and never divides.
            int count = dgveInStorage.Rows.Count;
            foreach (DataGridViewRow row in dgveInStorage.Rows)
            {                
                int index = dgveInStorage.Rows.IndexOf(row);
                // Supplier and in-storage ID are written to every row, hidden ones included,
                // before the visibility check. The ID is trimmed here, but the Chinese-medicine
                // loop writes it untrimmed.
                row.Cells["SupplyFactory"].Value = cboSupplyFactory.Text;
                row.Cells["SupplyFactoryCode"].Value = cboSupplyFactory.Tag as string;
                row.Cells["InStorageID"].Value = txtId.Text.Trim();
                // Hidden rows get the stamped values but are not committed.
                if (!row.Visible)
                    continue;
                bm.SuspendBinding();
                InStorage(row);
                bm.ResumeBinding();

                // Progress is reported after each commit using the row's index, so the first
                // committed row reports 0.
                if (reportProgress != null)
                    reportProgress.Invoke(index * 100 / count);
            }
            // Reports 100 once the loop ends, however many rows were actually committed or
            // skipped.
            if (reportProgress != null)
                reportProgress.Invoke(100);
        }


        
        /// <summary>
        /// 保存中药信息
        /// </summary>
        /// <param name="inChsStorageView"></param>
        void InChsStorage(InChsStorageView inChsStorageView)
        {
            // Splits the dialog's view into three models: the room record, its batch and a history
            // record. Each later step writes one of them.
            MdcChsRoom mdcChsRoom = inStorageFCD.ToMdcChsRoom(inChsStorageView);
            MdcChsBatch mdcChsBatch = inStorageFCD.ToMdcChsBatch(inChsStorageView);
            InChsStorageHistory inChsStorageHistory = inStorageFCD.ToInChsStorageHistory(inChsStorageView);


            // The assignment inside the call sets the picker value on both the history and the
            // batch before the lookup, whatever the lookup returns. The lookup then checks for
            // existing history for this ChsMdcID on that date.
            if (inStorageFCD.IsInChsStoreHistory(inChsStorageHistory.ChsMdcID, inChsStorageHistory.InStorageDate = mdcChsBatch.InStorageDate = dtpInStorage.Value))
            {
                // Cancel returns before anything is written.
                if (MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？",
                    inChsStorageHistory.Name, dtpInStorage.Value.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Searches day by day from the picked day at midnight for a date without
                    // history. For example, picking 10:30 on day D with history on D and D+1
                    // probes D+1 (taken) and then D+2 (free). Both dates then become D+2 at 00:00.
                    // The first probe used the full picker value with its time, but every later
                    // probe uses a midnight date.
                    double i = 0;
                    do
                    {
                        i++;
                        mdcChsBatch.InStorageDate = inChsStorageHistory.InStorageDate = dtpInStorage.Value.Date.AddDays(i);
                    } while (inStorageFCD.IsInChsStoreHistory(inChsStorageHistory.ChsMdcID, inChsStorageHistory.InStorageDate));
                }
                else
                    return;
            }
            // For a known room ID, the steps are chained: room update, batch delete, then batch
            // insert. History and pending deletion happen only if the insert reports affected
            // rows. If the update affects 0 rows, nothing further is written.
            if (inStorageFCD.IsMdcChsRoomExistID(mdcChsRoom.ID))
            {
                if (inStorageFCD.UpdateMdcChsRoomInfo(mdcChsRoom) > 0)
                {
                    // The old batch is deleted before the new one is inserted, and its result is
                    // not checked.
                    inStorageFCD.InstorageDeleteChsBatch(mdcChsRoom.ID);
                    if (inStorageFCD.IntertMdcChsBatch(mdcChsBatch) > 0)
                    {
                        inStorageFCD.InsertInChsStorageHistory(inChsStorageHistory);
                        inStorageFCD.DeleteInChsStorage(mdcChsRoom.ID, mdcChsRoom.Name, txtId.Text);
                    }
                }
            }
            else
            {
                // The chained assignment gives the room, batch and history one new ID. It is
                // fetched before the question, so it is obtained even when the user answers No.
                inChsStorageHistory.ChsMdcID = mdcChsBatch.ID = mdcChsRoom.ID = inStorageFCD.GetNewMdcChsRoomID();
                // The inner if and its block form the body of this if, so a No answer skips every
                // insert.
                if (MessageBox.Show(string.Format("是否新增中药品种［{0}］?", mdcChsRoom.Name), "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    if (inStorageFCD.InsertMdcChsRoom(mdcChsRoom) > 0)
                    {
                        if (inStorageFCD.IntertMdcChsBatch(mdcChsBatch) > 0)
                        {
                            inStorageFCD.InsertInChsStorageHistory(inChsStorageHistory);
                            // This path passes an empty string as the ID argument, while the
                            // update path passes the room ID.
                            inStorageFCD.DeleteInChsStorage("", mdcChsRoom.Name, txtId.Text);
                        }
                    }
            }
        }
        /// <summary>
        /// 保存中药信息
        /// </summary>
        /// <param name="curRow"></param>
        void InChsStorage(DataGridViewRow curRow)
        {
            // Grid-row overload that commits a single row; the batch loop, EditChs with a Yes
            // result, and its own callers use it.
            MdcChsRoom mdcChsRoom = inStorageFCD.ToMdcChsRoom(curRow);
            MdcChsBatch mdcChsBatch = inStorageFCD.ToMdcChsBatch(curRow);
                // A row is marked red and nothing is written when ChsMdcID is empty, or when Count
                // or Price is empty or exactly "0". The checks compare text, so a price shown as
                // "0.00" passes. ToString is called directly, so each of these cells must hold a
                // non-null value.
                if (curRow.Cells["ChsMdcID"].Value.ToString() == "")
                {
                    curRow.DefaultCellStyle.BackColor = Color.Red;
                }
                //数量是否为空
                else if (curRow.Cells["Count"].Value.ToString() == "" || curRow.Cells["Count"].Value.ToString() == "0")
                {
                    curRow.DefaultCellStyle.BackColor = Color.Red;
                }
            else if(curRow.Cells["Price"].Value.ToString() == "" || curRow.Cells["Price"].Value.ToString() == "0")
            {
                curRow.DefaultCellStyle.BackColor = Color.Red;
            }
                else
                {//用中药入库历史表
                    // History is built only after the row has passed validation.
                    InChsStorageHistory inChsStorageHistory = inStorageFCD.ToInChsStorageHistory(curRow);//入库历史表


                    // Uses the same date-clash handling as the view overload: assign the picker
                    // date, confirm, and then search forward day by day.
                    if (inStorageFCD.IsInChsStoreHistory(inChsStorageHistory.ChsMdcID, inChsStorageHistory.InStorageDate = mdcChsBatch.InStorageDate = dtpInStorage.Value))
                    {
                        if (MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？",
                            inChsStorageHistory.Name, dtpInStorage.Value.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            double i = 0;
                            do
                            {
                                i++;
                                mdcChsBatch.InStorageDate = inChsStorageHistory.InStorageDate = dtpInStorage.Value.Date.AddDays(i);
                            } while (inStorageFCD.IsInChsStoreHistory(inChsStorageHistory.ChsMdcID, inChsStorageHistory.InStorageDate));
                        }
                        else
                            return;
                    }
                    // The stored name is read through an MdcChsRoom cast, which relies on
                    // GetMdcChsRoomView returning that type for an ID just confirmed to exist.
                    if (inStorageFCD.IsMdcChsRoomExistID(mdcChsRoom.ID))
                    {
                        string name = (inStorageFCD.GetMdcChsRoomView(mdcChsRoom.ID) as MdcChsRoom).Name;
                        // When the stored name differs from the incoming one, the user chooses to
                        // overwrite it. Answering No leaves the row uncommitted and still visible.
                        if (name != mdcChsRoom.Name)
                        {
                            if (MessageBox.Show(string.Format("是否将库存的[{0}]药品信息覆盖为入库药品[{1}]？如果不覆盖，请重新分配条形码。", name, mdcChsRoom.Name), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return;
                            }
                        }

                        // If the update affects 0 rows, the batch, history and pending entry are
                        // left untouched.
                        if (inStorageFCD.UpdateMdcChsRoomInfo(mdcChsRoom) > 0)
                        {
                            // Unlike the view overload, the batch passes through
                            // ToMdcChsBatchStorage before the old batch is deleted and the new one
                            // inserted.
                            ToMdcChsBatchStorage(mdcChsBatch);
                            inStorageFCD.InstorageDeleteChsBatch(mdcChsRoom.ID);
                            if (inStorageFCD.IntertMdcChsBatch(mdcChsBatch) > 0)
                            {
                                inStorageFCD.InsertInChsStorageHistory(inChsStorageHistory);
                                inStorageFCD.DeleteInChsStorage(mdcChsRoom.ID, mdcChsRoom.Name, txtId.Text);
                                // HideRow is reached only when the batch insert succeeded. Because
                                // of the Visible check, the batch loop then skips this row on
                                // later runs.
                                HideRow(curRow);
                            }
                        }
                    }
                    else
                    {
                        // For an unknown ID this overload does not ask and does not fetch a new
                        // ID. It inserts the room under the ID taken from the row.
                        if (inStorageFCD.InsertMdcChsRoom(mdcChsRoom) > 0)
                        {
                            if (inStorageFCD.IntertMdcChsBatch(mdcChsBatch) > 0)
                            {
                                inStorageFCD.InsertInChsStorageHistory(inChsStorageHistory);
                                inStorageFCD.DeleteInChsStorage(mdcChsRoom.ID, mdcChsRoom.Name, txtId.Text);
                                HideRow(curRow);
                            }
                        }
                    }
                }
        }
        /// <summary>
        /// 药品入库
        /// </summary>
        private void InChsStorage()
        {
            // Mirrors InStorage for the Chinese-medicine grid: stamp all rows, commit visible ones
            // with binding suspended, and report index*100/count.
            BindingManagerBase bm = this.BindingContext[dgveInChsStorage.DataSource];
            int count = dgveInChsStorage.Rows.Count;
            foreach (DataGridViewRow row in dgveInChsStorage.Rows)
            {               
                int index = dgveInChsStorage.Rows.IndexOf(row);
                row.Cells["SupplyFactory"].Value = cboSupplyFactory.Text;
                row.Cells["SupplyFactoryCode"].Value = cboSupplyFactory.Tag as string;
                // The in-storage ID is written without Trim, unlike the Western loop.
                row.Cells["InStorageID"].Value = txtId.Text;
                if (!row.Visible)
                    continue;
                bm.SuspendBinding();
                InChsStorage(row);
                bm.ResumeBinding();

                // Progress uses the pre-commit index, so with 4 rows the reports are 0, 25, 50, 75
                // and then 100.
                if (reportProgress != null)
                   reportProgress.Invoke(index * 100 / count);
            }
            if (reportProgress != null)
                reportProgress.Invoke(100);

        }


       
        /// <summary>
        /// 中药入修改
        /// </summary>
        private void EditChs()
        {
            // Edits are allowed only while rdoDictionary is shown and the Chinese-medicine
            // permission grants Edit.
            if (!rdoDictionary.Visible)
                return;
            if (!inChsStoragePermission.Edit)
                return;
            // Builds the view from dgveInChsStorage's values through Tool.ToModelValue.
            InChsStorageView inChsStorage = Tool.ToModelValue(dgveInChsStorage, new InChsStorageView()) as InChsStorageView;
            // Outside new-database mode, the combobox supplier replaces the row's supplier, but
            // only when the combobox carries a Tag. The same checkbox state is passed to the
            // dialog.
            if (!chkNewDataBase.Checked)
            {
                if (cboSupplyFactory.Tag != null)
                {
                    inChsStorage.SupplyFactory = cboSupplyFactory.Text;
                    inChsStorage.SupplyFactoryCode = cboSupplyFactory.Tag as string;
                }
            }
            inChsStorage.InStorageID = txtId.Text;
            InChsStorageEdit dlg = new InChsStorageEdit(inChsStorage, inChsStoragePermission, chkNewDataBase.Checked);
            // OK writes the edited values back to the selected row only. Yes also commits that row
            // at once, with binding suspended as in the batch loop. Any other result refreshes
            // only while rdoInStorage is checked. OK and Yes both need a selected row, since
            // SelectedRows[0] is read.
            switch (dlg.ShowDialog())
            {
                case DialogResult.OK:
                    ShowData(dlg.CurInChsStorageView);
                    break;
                case DialogResult.Yes:
                    ShowData(dlg.CurInChsStorageView);
                    BindingManagerBase bm = this.BindingContext[dgveInChsStorage.DataSource];
                    bm.SuspendBinding();
                    InChsStorage(dgveInChsStorage.SelectedRows[0]);
                    bm.ResumeBinding();
                    break;
                default:
                    if (rdoInStorage.Checked)
                    {
                        mnuItemRefresh_Click(null, null);
                    }
                    break;
            }
            // Outside in-storage mode, the grid is reloaded through GetInChsStoragById with a
            // fixed argument, after every dialog outcome.
            if (!rdoInStorage.Checked)
            {
                ShowChsData(inStorageFCD.GetInChsStoragById("******"));
            }
            // Both code boxes are cleared and focus returns to facouCtrl, whatever the dialog
            // returned.
            txtChsCode.Text = "";
            txtBarCode.Text = "";
            facouCtrl.Focus();
        }
        /// <summary>
        /// 中药入库添加
        /// </summary>
        private void AddChs()
        {
            // Adding needs rdoDictionary visible and the Add permission.
            if (!rdoDictionary.Visible)
                return;
            if (!inChsStoragePermission.Add)
                return;
            InChsStorageView inChsStorage = new InChsStorageView();
            // A selected tree node with a Tag supplies both Type and TypeCode. A node without a
            // Tag supplies only the text of the first root's first child, leaving TypeCode unset.
            // That fallback needs at least one root node with a child.
            if (tvwChsMedicine.SelectedNode != null)
            {
                if (tvwChsMedicine.SelectedNode.Tag != null)
                {
                    inChsStorage.Type = tvwChsMedicine.SelectedNode.Text;
                    inChsStorage.TypeCode = tvwChsMedicine.SelectedNode.Tag as string;
                }
                else
                {
                    inChsStorage.Type = tvwChsMedicine.Nodes[0].FirstNode.Text;
                }
            }
            if (!chkNewDataBase.Checked)
            {
                if (cboSupplyFactory.Tag != null)
                {
                    inChsStorage.SupplyFactory = cboSupplyFactory.Text;
                    inChsStorage.SupplyFactoryCode = cboSupplyFactory.Tag as string;
                }
            }
            inChsStorage.InStorageID = txtId.Text;
            InChsStorageEdit dlg = new InChsStorageEdit(inChsStorage, inChsStoragePermission, chkNewDataBase.Checked);
            // Yes commits the dialog's view through the view overload, which may ask to add a new
            // variety, and does not refresh. OK refreshes. Other results do nothing.
            switch (dlg.ShowDialog())
            {
                case DialogResult.Yes:
                    InChsStorage(dlg.CurInChsStorageView);
                    break;
                case DialogResult.OK:
                    mnuItemRefresh_Click(null, null);
                    break;
            }
        }
        /// <summary>
        /// 中药入库删除
        /// </summary>
        private void DeleteChs()
        {
            if (!rdoDictionary.Visible)
                return;
            if (!inChsStoragePermission.Delete)
                return;
            // Only the first selected row is deleted, even when several are selected.
            if (dgveInChsStorage.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(string.Format("确定删除［{0}］记录吗？", dgveInChsStorage.SelectedRows[0].Cells["Name"].Value.ToString()), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Pending entries are keyed by ChsMdcID, name and this form's in-storage ID.
                    // The grid row is removed whatever the facade call returns.
                    inStorageFCD.DeleteInChsStorage(dgveInChsStorage.SelectedRows[0].Cells["ChsMdcID"].Value.ToString(), dgveInChsStorage.SelectedRows[0].Cells["Name"].Value.ToString(), txtId.Text);
                    dgveInChsStorage.Rows.Remove(dgveInChsStorage.SelectedRows[0]);
                }
            }
        }
        /// <summary>
        /// 中药入库为Null 的初始化
        /// </summary>
        /// <param name="inStorage"></param>
        private void ShowData(InChsStorageView inStorage)
        {
            // Overwrites the cells of the first selected row. The three dates are written as
            // yyyy-MM-dd text rather than as DateTime values.
            dgveInChsStorage.SelectedRows[0].Cells["ChsCode"].Value = inStorage.ChsCode;
            dgveInChsStorage.SelectedRows[0].Cells["ChsMdcID"].Value = inStorage.ChsMdcID;
            dgveInChsStorage.SelectedRows[0].Cells["Count"].Value = inStorage.Count;
            dgveInChsStorage.SelectedRows[0].Cells["InDate"].Value = inStorage.InDate.ToString("yyyy-MM-dd");
            dgveInChsStorage.SelectedRows[0].Cells["Name"].Value = inStorage.Name;
            dgveInChsStorage.SelectedRows[0].Cells["Price"].Value = inStorage.Price;

            dgveInChsStorage.SelectedRows[0].Cells["ProductionArea"].Value = inStorage.ProductionArea;
            dgveInChsStorage.SelectedRows[0].Cells["ProductionAreaCode"].Value = inStorage.ProductionAreaCode;
            dgveInChsStorage.SelectedRows[0].Cells["Standards"].Value = inStorage.Standards;
            dgveInChsStorage.SelectedRows[0].Cells["SupplyFactory"].Value = inStorage.SupplyFactory;
            dgveInChsStorage.SelectedRows[0].Cells["SupplyFactoryCode"].Value = inStorage.SupplyFactoryCode;
            dgveInChsStorage.SelectedRows[0].Cells["Type"].Value = inStorage.Type;
            dgveInChsStorage.SelectedRows[0].Cells["TypeCode"].Value = inStorage.TypeCode;
            dgveInChsStorage.SelectedRows[0].Cells["Unit"].Value = inStorage.Unit;
            dgveInChsStorage.SelectedRows[0].Cells["UnitCode"].Value = inStorage.UnitCode;
            dgveInChsStorage.SelectedRows[0].Cells["Worker"].Value = inStorage.Worker;
            dgveInChsStorage.SelectedRows[0].Cells["ProductionDate"].Value = inStorage.ProductionDate.ToString("yyyy-MM-dd");
            dgveInChsStorage.SelectedRows[0].Cells["ProductionFactory"].Value = inStorage.ProductionFactory;
            dgveInChsStorage.SelectedRows[0].Cells["ProductionFactoryCode"].Value = inStorage.ProductionFactoryCode;
            dgveInChsStorage.SelectedRows[0].Cells["EffectiveDate"].Value = inStorage.EffectiveDate.ToString("yyyy-MM-dd");
            dgveInChsStorage.SelectedRows[0].Cells["BatchNumber"].Value = inStorage.BatchNumber;
            dgveInChsStorage.SelectedRows[0].Cells["Location"].Value = inStorage.Location;
        }
        /// <summary>
        /// 入库为Null的初始化数据
        /// </summary>
        /// <param name="inStorage"></param>
        private void ShowData(InStorageView inStorage)
        {
            // Unlike the Chinese-medicine version, this one also fills BarCode, LicenseTitle,
            // DrugForm, DrugFormCode and IDCode. Like it, it requires a selected row.
            dgveInStorage.SelectedRows[0].Cells["BarCode"].Value = inStorage.BarCode;
            dgveInStorage.SelectedRows[0].Cells["BatchNumber"].Value = inStorage.BatchNumber;
            dgveInStorage.SelectedRows[0].Cells["ChsCode"].Value = inStorage.ChsCode;
            dgveInStorage.SelectedRows[0].Cells["Count"].Value = inStorage.Count;
            dgveInStorage.SelectedRows[0].Cells["EffectiveDate"].Value = inStorage.EffectiveDate.ToString("yyyy-MM-dd");
            dgveInStorage.SelectedRows[0].Cells["InDate"].Value = inStorage.InDate.ToString("yyyy-MM-dd");
            dgveInStorage.SelectedRows[0].Cells["LicenseTitle"].Value = inStorage.LicenseTitle;
            dgveInStorage.SelectedRows[0].Cells["Name"].Value = inStorage.Name;
            dgveInStorage.SelectedRows[0].Cells["Price"].Value = inStorage.Price;
            dgveInStorage.SelectedRows[0].Cells["ProductionDate"].Value = inStorage.ProductionDate.ToString("yyyy-MM-dd");
            dgveInStorage.SelectedRows[0].Cells["ProductionFactory"].Value = inStorage.ProductionFactory;
            dgveInStorage.SelectedRows[0].Cells["ProductionFactoryCode"].Value = inStorage.ProductionFactoryCode;
            dgveInStorage.SelectedRows[0].Cells["Standards"].Value = inStorage.Standards;
            dgveInStorage.SelectedRows[0].Cells["SupplyFactory"].Value = inStorage.SupplyFactory;
            dgveInStorage.SelectedRows[0].Cells["SupplyFactoryCode"].Value = inStorage.SupplyFactoryCode;
            dgveInStorage.SelectedRows[0].Cells["Type"].Value = inStorage.Type;
            dgveInStorage.SelectedRows[0].Cells["TypeCode"].Value = inStorage.TypeCode;
            dgveInStorage.SelectedRows[0].Cells["Unit"].Value = inStorage.Unit;
            dgveInStorage.SelectedRows[0].Cells["UnitCode"].Value = inStorage.UnitCode;
            dgveInStorage.SelectedRows[0].Cells["Worker"].Value = inStorage.Worker;
            dgveInStorage.SelectedRows[0].Cells["DrugForm"].Value = inStorage.DrugForm;
            dgveInStorage.SelectedRows[0].Cells["DrugFormCode"].Value = inStorage.DrugFormCode;
            dgveInStorage.SelectedRows[0].Cells["Location"].Value = inStorage.Location;
            dgveInStorage.SelectedRows[0].Cells["IDCode"].Value = inStorage.IDCode;
        }
        /// <summary>
        /// 药品入库
        /// </summary>
        private void Add()
        {
            // Adding a Western drug needs rdoDictionary visible and the Add permission.
            if (!rdoDictionary.Visible)
                return;
            if (!inStoragePermission.Add)
                return;
            InStorageView inStorage = new InStorageView();
            if (tvwMedicine.SelectedNode != null)
            {
                if (tvwMedicine.SelectedNode.Tag != null)
                {
                    inStorage.Type = tvwMedicine.SelectedNode.Text;
                    inStorage.TypeCode = tvwMedicine.SelectedNode.Tag as string;
                }
                else
                {
                    // A node without a Tag falls back to the first root's first child text and
                    // leaves TypeCode unset.
                    inStorage.Type = tvwMedicine.Nodes[0].FirstNode.Text;
                }
            }
            if (!chkNewDataBase.Checked)
            {
                if (cboSupplyFactory.Tag != null)
                {
                    inStorage.SupplyFactory = cboSupplyFactory.Text;
                    inStorage.SupplyFactoryCode = cboSupplyFactory.Tag as string;
                }
            }
            inStorage.InStorageID = txtId.Text;
            InStorageEdit dlg = new InStorageEdit(inStorage, inStoragePermission, chkNewDataBase.Checked);
            // Unlike AddChs, the Yes result refreshes after committing the view, as OK does.
            switch (dlg.ShowDialog())
            {
                case DialogResult.OK:
                    mnuItemRefresh_Click(null, null);
                    break;
                case DialogResult.Yes:
                    InStorage(dlg.CurInStorageView);
                    mnuItemRefresh_Click(null, null);
                    break;
            }
        }
        /// <summary>
        /// 药品入库
        /// </summary>
        private void Edit()
        {
            // Editing a Western drug needs rdoDictionary visible and the Edit permission.
            if (!rdoDictionary.Visible)
                return;
            if (!inStoragePermission.Edit)
                return;
            InStorageView inStorage = Tool.ToModelValue(dgveInStorage, new InStorageView()) as InStorageView;
            if (!chkNewDataBase.Checked)
            {
                if (cboSupplyFactory.Tag != null)
                {
                    inStorage.SupplyFactory = cboSupplyFactory.Text;
                    inStorage.SupplyFactoryCode = cboSupplyFactory.Tag as string;
                }
            }
            inStorage.InStorageID = txtId.Text;
            InStorageEdit dlg = new InStorageEdit(inStorage, inStoragePermission, chkNewDataBase.Checked);
            // Result handling matches EditChs: OK writes the row back, Yes writes back and commits
            // it, and other results refresh only in in-storage mode.
            switch (dlg.ShowDialog())
            {
                case DialogResult.OK:
                    ShowData(dlg.CurInStorageView);
                    break;
                case DialogResult.Yes:
                    ShowData(dlg.CurInStorageView);
                    BindingManagerBase bm = this.BindingContext[dgveInStorage.DataSource];
                    bm.SuspendBinding();
                    InStorage(dgveInStorage.SelectedRows[0]);
                    bm.ResumeBinding();
                    break;
                default:
                    if (rdoInStorage.Checked)
                    {
                        mnuItemRefresh_Click(null, null);
                    }
                    break;
            }
            if (!rdoInStorage.Checked)
            {
                // Outside in-storage mode, a lookup with fixed arguments is written into the
                // selected row through ShowData, rather than reloading the grid.
                ShowData(inStorageFCD.GetInStorageByBarCode("******", "***"));
            }
            txtChsCode.Text = "";
            txtBarCode.Text = "";
            facouCtrl.Focus();
        }
        /// <summary>
        /// 药品入库删除
        /// </summary>
        private void Delete()
        {
            if (!rdoDictionary.Visible)
                return;
            if (!inStoragePermission.Delete)
                return;
            if (dgveInStorage.SelectedRows.Count > 0)
            {
                // Only the first selected row is deleted, after confirmation.
                if (MessageBox.Show(string.Format("确定删除［{0}］记录吗？", dgveInStorage.SelectedRows[0].Cells["Name"].Value.ToString()), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Western pending entries are also keyed by batch number, so the same barcode
                    // and name can exist once per batch. The row is removed whatever the facade
                    // returns.
                    inStorageFCD.DeleteInStorage(dgveInStorage.SelectedRows[0].Cells["BarCode"].Value.ToString(), dgveInStorage.SelectedRows[0].Cells["Name"].Value.ToString(), txtId.Text, dgveInStorage.SelectedRows[0].Cells["BatchNumber"].Value.ToString());
                    dgveInStorage.Rows.Remove(dgveInStorage.SelectedRows[0]);
                }
            }
        }
        /// <summary>
        /// 导入计划
        /// </summary>
        private void LoadInPlan()
        {
            // Captured before the loop. When nothing is selected, bind is null, but the filter
            // below checks SelectedItem first and never reads bind.Code.
            Bind bind = cboSupplyFactory.SelectedItem as Bind;
            DataTable dataTable = inStorageFCD.GetInterPlan();
            // This import reports 0 at the start; the Chinese-medicine import does not.
            if (reportProgress != null)
                reportProgress.Invoke(0);
            foreach (DataRow row in dataTable.Rows)
            {
                // Each plan row is stamped with this form's in-storage ID, given a location looked
                // up by barcode, and has SupervisionCode cleared. All of this runs before the
                // supplier filter, so lookups also happen for rows that are skipped.
                InStorage inStorage = inStorageFCD.ToInStorage(row);
                inStorage.InStorageID = txtId.Text;
                inStorage.Location = inStorageFCD.GetLocation(inStorage.BarCode);
                inStorage.SupervisionCode = "";
                // With a supplier selected, only rows whose SupplyFactoryCode exactly equals that
                // Bind's Code are kept. Skipped rows report no progress.
                if (cboSupplyFactory.SelectedItem != null && !bind.Code.Equals(inStorage.SupplyFactoryCode)) continue;
                //下面判断是否为计划药品的批次
                if (inStorageFCD.IsInStorageExistName(inStorage.BarCode, inStorage.Name, txtId.Text, inStorage.BatchNumber))
                {
                    // An existing pending entry matching barcode, name, in-storage ID and batch is
                    // overwritten with the plan values.
                    inStorageFCD.UpdateInStorage(inStorage);

                }
                else
                {
                    // A new entry is inserted only if IsPlanInStore is false for this barcode and
                    // InDate, so a plan row already stored for that date is not added again.
                    if (!inStorageFCD.IsPlanInStore(inStorage.BarCode, inStorage.InDate))
                    {
                        inStorageFCD.InsertInStorage(inStorage);
                    }
                }

                // For example, with 5 plan rows, the row at index 2 reports 2*100/5 = 40. An empty
                // table never reaches this division.
                if (reportProgress != null)
                    reportProgress.Invoke(dataTable.Rows.IndexOf(row) * 100 / dataTable.Rows.Count);
            }
            if (reportProgress != null)
                reportProgress.Invoke(100);
            MessageBox.Show("载入数据完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Re-runs the tree selection handler with null arguments after the completion message.
            tvwMedicine_AfterSelect(null, null);
        }
        /// <summary>
        /// 导入计划
        /// </summary>
        private void LoadInChsPlan()
        {
            // The supplier filter here compares against the combobox Tag string, while the Western
            // import compares against the selected Bind's Code.
            string SupplyFactoryCode = cboSupplyFactory.Tag as string;
            DataTable dataTable = inStorageFCD.GetInterChsPlan();
            foreach (DataRow row in dataTable.Rows)
            {
                InChsStorage inChsStorage = inStorageFCD.ToInChsStorage(row);
                inChsStorage.InStorageID = txtId.Text;
                // Location is looked up by ChsMdcID, and SupervisionCode is not touched.
                inChsStorage.Location = inStorageFCD.GetLocationChs(inChsStorage.ChsMdcID);
                // Rows from other suppliers are skipped only when a combobox item is selected.
                if (cboSupplyFactory.SelectedItem != null && !SupplyFactoryCode.Equals(inChsStorage.SupplyFactoryCode)) continue;
                //下面判断是否为计划药品的批次
                if (inStorageFCD.IsInChsStorageExistName(inChsStorage.ChsMdcID, inChsStorage.Name, txtId.Text))
                {
                    // The match uses ChsMdcID, name and in-storage ID but no batch number, so a
                    // second plan row for the same medicine overwrites the first.
                    inStorageFCD.UpdateInChsStorage(inChsStorage);

                }
                else
                {
                    // Insertion is skipped when IsPlanInChsStore is true for this ChsMdcID and
                    // InDate.
                    if (!inStorageFCD.IsPlanInChsStore(inChsStorage.ChsMdcID, inChsStorage.InDate))
                    {
                        inStorageFCD.InsertInChsStorage(inChsStorage);
                    }
                }

                // Progress is index*100/total over all plan rows, including rows the filter skips.
                if (reportProgress != null)
                    reportProgress.Invoke(dataTable.Rows.IndexOf(row) * 100 / dataTable.Rows.Count);
            }
            if (reportProgress != null)
                reportProgress.Invoke(100);
             MessageBox.Show("载入数据完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Re-runs the Chinese-medicine tree selection handler with null arguments once loading
            // finishes.
            tvwChsMedicine_AfterSelect(null, null);
        }
    }
}
#endregion
