/*
 * Runs the stock-intake dialog. The constructor fills the controls from an InStorageView, applies
 * role permissions and, when editing, hides the pricing and stock-limit sections and repacks the
 * layout. Each list box keeps its chosen code in Tag, which its SelectedIndexChanged handler sets.
 * The ToUI* methods read those Tags and the text boxes into the models that the facades persist.
 * btnSave_Click writes the entry as a pending InStorage row. On a new entry, btnOK_Click rewrites
 * the price tiers and calls InStorage to book the room record, batch and history. Enter-key
 * handlers chain focus toward these two buttons.
 */
namespace CalmeVik.GBMMS.Windows.EnterStorage {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CalmeVik.CSharp.Ctrl;
    using CalmeVik.GBMMS.Common;
    using CalmeVik.GBMMS.Ctrl;
    using CalmeVik.GBMMS.Facade;
    using CalmeVik.GBMMS.Model;
    using CalmeVik.GBMMS.Windows.BaseCommon;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    
    
    public partial class InStorageEdit : System.Windows.Forms.Form {

        /// <summary>
        /// Init and CheckPermission take isCreate from the parameter, not the IsCreate field. The
        /// field keeps its default of true until it is assigned after them, and the layout branch
        /// and every later handler read that field.
        /// </summary>
        public InStorageEdit(CalmeVik.GBMMS.Model.InStorageView editInStorage, CalmeVik.GBMMS.Model.InStoragePermission permiss, bool isCreate) {
            this.InitializeComponent();
            this.inStoragePermission = permiss;
            this.Init(editInStorage, isCreate);
            this.CheckPermission();
            this.IsCreate = isCreate;
            // When editing, only the pending-save path is offered. The sale price, price grid,
            // stock-limit group and OK button are hidden, and the purchase price, count and
            // location move into the right-hand column.
            if ((this.IsCreate == false)) {
                this.btnSave.Visible = true;
                this.lblOutPrice.Visible = false;
                this.nebOutPrice.Visible = false;
                this.dgvPrice.Visible = false;
                this.gpbMdcManage.Visible = false;
                this.lblPriceType.Visible = false;
                // Each moved field takes the X of the 计划时间 label/picker column and the Y of a row
                // on the left. Price goes on the batch-number row, count on the production-date
                // row and location on the expiry-date row, so the emptied lower rows can be cut
                // off.
                this.lblPrice.Location = new System.Drawing.Point(this.lblInDate.Location.X, this.lblBatchNumber.Location.Y);
                this.nebPrice.Location = new System.Drawing.Point(this.dtpInDate.Location.X, this.txtBatchNumber.Location.Y);
                this.nebPrice.Width = this.txtChsCode.Width;
                this.lblCount.Location = new System.Drawing.Point(this.lblInDate.Location.X, this.lblProductionDate.Location.Y);
                this.nebCount.Location = new System.Drawing.Point(this.dtpInDate.Location.X, this.lblProductionDate.Location.Y);
                this.nebCount.Width = this.txtChsCode.Width;
                this.lblLocation.Location = new System.Drawing.Point(this.lblInDate.Location.X, this.lblEffectiveDate.Location.Y);
                this.txtLocation.Location = new System.Drawing.Point(this.dtpInDate.Location.X, this.lblEffectiveDate.Location.Y);
                this.txtLocation.Width = this.txtChsCode.Width;
                // With the designer's sizes, the group box ends 10 pixels under the expiry editor:
                // 100 + 26 + 10 = 136 high. The buttons then sit at 244 + 136 + 10 = 390.
                this.gpbInBatch.Height = (this.dtpEffectiveDate.Top + (this.dtpEffectiveDate.Height + 10));
                int newHeight = (this.gpbInBatch.Location.Y + (this.gpbInBatch.Height + 10));
                this.btnOK.Location = new System.Drawing.Point(this.btnOK.Location.X, newHeight);
                this.btnSave.Location = new System.Drawing.Point(this.btnSave.Location.X, newHeight);
                this.btnCancel.Location = new System.Drawing.Point(this.btnCancel.Location.X, newHeight);
                // The form height is the button row plus twice a button's height, for example 390
                // + 44 * 2 = 478. This leaves room for the buttons and the window frame.
                this.Height = (newHeight + (this.btnSave.Height * 2));
                this.btnOK.Visible = false;
            }
            else {
                // A new entry gets an ID of "RX", then the current date as yyMMdd, then "000".
                // This replaces the InStorageID that ShowData copied in during Init, because it
                // runs after Init.
                this.lblID.Text = ("RX" + (System.DateTime.Now.ToString("yyMMdd") + "000"));
                // The price grid is only built for new entries. In edit mode it is hidden and
                // never filled.
                this.InitPrice();
            }
        }
        
        /// <summary>
        /// Builds the unbound price-tier grid with a read-only type name, an editable price, a
        /// current-price check box and a hidden PriceCode. It adds one row per price type from the
        /// facade, each starting at price 0. Row 0 is selected and marked current. At least one
        /// price type must come back, since Rows[0] is indexed at the end.
        /// </summary>
        private void InitPrice() {
            this.dgvPrice.Columns.Clear();
            this.dgvPrice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvPrice.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dgvPrice.MultiSelect = false;
            this.dgvPrice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGridViewTextBoxColumn tbStyleColumn1 = new DataGridViewTextBoxColumn();
            tbStyleColumn1.HeaderText = "价格类型";
            tbStyleColumn1.DataPropertyName = "PriceName";
            tbStyleColumn1.Name = "PriceName";
            // The name column borrows the header colour for both normal and selected cells, so it
            // reads as a row label and does not change colour under full-row selection.
            tbStyleColumn1.DefaultCellStyle.BackColor = this.dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
            tbStyleColumn1.DefaultCellStyle.SelectionBackColor = this.dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
            tbStyleColumn1.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            tbStyleColumn1.ReadOnly = true;
            tbStyleColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvPrice.Columns.Add(tbStyleColumn1);
            NumEditDataGridViewColumn txtColumn1 = new NumEditDataGridViewColumn();
            txtColumn1.HeaderText = "所定价格";
            txtColumn1.DataPropertyName = "Price";
            txtColumn1.Name = "Price";
            txtColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            txtColumn1.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
            txtColumn1.DecimalLength = 2;
            this.dgvPrice.Columns.Add(txtColumn1);
            System.Windows.Forms.DataGridViewCheckBoxColumn chkColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            chkColumn1.HeaderText = "当前售价";
            chkColumn1.DataPropertyName = "CurPrice";
            chkColumn1.Name = "CurPrice";
            chkColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvPrice.Columns.Add(chkColumn1);
            DataGridViewTextBoxColumn tbStyleColumn2 = new DataGridViewTextBoxColumn();
            tbStyleColumn2.HeaderText = "价格代码";
            tbStyleColumn2.DataPropertyName = "PriceCode";
            tbStyleColumn2.Name = "PriceCode";
            tbStyleColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            tbStyleColumn2.ReadOnly = true;
            this.dgvPrice.Columns.Add(tbStyleColumn2);
            this.dgvPrice.RowHeadersWidth = 25;
            this.dgvPrice.RowHeadersVisible = false;
            // CurPrice is displayed first. PriceCode stays as a hidden column so the click handler
            // and btnOK_Click can still read each row's code.
            this.dgvPrice.Columns["CurPrice"].Width = 40;
            this.dgvPrice.Columns["PriceName"].Width = 70;
            this.dgvPrice.Columns["Price"].Width = 80;
            this.dgvPrice.Columns["CurPrice"].DisplayIndex = 0;
            this.dgvPrice.Columns["PriceName"].DisplayIndex = 1;
            this.dgvPrice.Columns["Price"].DisplayIndex = 2;
            this.dgvPrice.Columns["PriceCode"].Visible = false;
            Bind[] bindList = this.storageManageFCD.GetPriceType();
            // Setting RowCount creates exactly one empty row per price type. AllowUserToAddRows is
            // off, so no extra new-row line is added.
            this.dgvPrice.RowCount = bindList.Length;
            for (int i = 0; (i < bindList.Length); i++) {
                this.dgvPrice.Rows[i].Cells["PriceName"].Value = bindList[i].Name;
                this.dgvPrice.Rows[i].Cells["PriceCode"].Value = bindList[i].Code;
                this.dgvPrice.Rows[i].Cells["Price"].Value = 0f;
            }
            // Row 0 starts both selected and checked. dgvPrice_CellValidating reads
            // SelectedRows[0] and its CurPrice cell, so editing the first price right away already
            // feeds the sale price box.
            this.dgvPrice.Rows[0].Selected = true;
            this.dgvPrice.Rows[0].Cells["CurPrice"].Value = true;
        }
        
        /// <summary>
        /// Refills the type list from CommonFCD each time, so entries added in the maintenance
        /// dialog appear. Items are read back as Bind objects by the selection handler. Tag is not
        /// touched here, so the last chosen code stays in place.
        /// </summary>
        private void LoadMdcType() {
            this.cboMdcType.Items.Clear();
            this.cboMdcType.ValueMember = "Code";
            this.cboMdcType.DisplayMember = "Name";
            this.cboMdcType.Items.AddRange(CommonFCD.GetMdsType());
        }
        
        /// <summary>
        /// Same refill pattern for units. btnUnit_Click calls it again after the maintenance dialog
        /// closes.
        /// </summary>
        private void LoadMdcUnit() {
            this.cboUnit.Items.Clear();
            this.cboUnit.ValueMember = "Code";
            this.cboUnit.DisplayMember = "Name";
            this.cboUnit.Items.AddRange(CommonFCD.GetMdsUnit());
        }
        
        /// <summary>
        /// Same refill pattern for drug forms. btnDrugForm_Click calls it again after its dialog
        /// closes.
        /// </summary>
        private void LoadMdcDrugForm() {
            this.cboDrugForm.Items.Clear();
            this.cboDrugForm.ValueMember = "Code";
            this.cboDrugForm.DisplayMember = "Name";
            this.cboDrugForm.Items.AddRange(CommonFCD.GetMdsDrugForm());
        }
        
        /// <summary>
        /// RoleID 0 always keeps the maintenance buttons. Any other role must have at least one
        /// sub-permission row under "X11", or the type, production factory, supply factory and unit
        /// buttons are disabled. The drug-form button is not part of this check.
        /// </summary>
        private void CheckPermission() {
            UserFCD userFCD = new UserFCD();
            DataTable rolePms = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X11");
            if (((UserLogin.RoleID != 0) 
                        && (rolePms.Rows.Count <= 0))) {
                this.btnMdcType.Enabled = false;
                this.btnProductionFactory.Enabled = false;
                this.btnSupplyFactory.Enabled = false;
                this.btnUnit.Enabled = false;
            }
        }
        
        /// <summary>
        /// Marks the required fields with the info colour, loads the three lists, then copies the
        /// entry into the controls. For a new entry with a known barcode, it also overlays the
        /// stored batch sale price and the room's stock settings. That way a repeat purchase starts
        /// from the values already on file.
        /// </summary>
        public void Init(CalmeVik.GBMMS.Model.InStorageView editInStorage, bool isCreate) {
            this.txtBarCode.BackColor = GBMMSColor.Info;
            this.mcbName.BackColor = GBMMSColor.Info;
            this.cboSupplyFactory.BackColor = GBMMSColor.Info;
            this.nebPrice.BackColor = GBMMSColor.Info;
            this.nebCount.BackColor = GBMMSColor.Info;
            this.LoadMdcType();
            this.LoadMdcUnit();
            this.LoadMdcDrugForm();
            // Ties the OK button to the InStorageItem permission. The constructor later hides it
            // again for edits, whatever the permission says.
            this.btnOK.Visible = this.inStoragePermission.InStorageItem;
            this.ShowData(editInStorage);
            if (isCreate) {
                string barcode = editInStorage.BarCode;
                // Only a new entry with a non-empty barcode reads the stored batch and room views.
                // A blank barcode keeps the designer defaults, such as a discount of 100 and a
                // sale price of 0.00.
                if (string.IsNullOrEmpty(barcode) == false) {
                    this.ShowData(this.inStorageFCD.GetMdcBatchView(barcode));
                    this.ShowData(this.inStorageFCD.GetMdcRoomView(barcode));
                }
            }
            // Sets both factory boxes to the same 20-pixel height after the data is loaded,
            // replacing the designer's 22 and 30.
            this.cboProductionFactory.Height = 20;
            this.cboSupplyFactory.Height = 20;
        }
        
        /// <summary>
        /// Copies only the stored sale price. Clicking a current-price box or editing the current
        /// row's price in the grid replaces it later.
        /// </summary>
        private void ShowData(MdcBatchView mdcBatchView) {
            this.nebOutPrice.Text = mdcBatchView.OutPrice.ToString();
        }
        
        /// <summary>
        /// Copies stock limits, discount and points settings. The discount goes into a
        /// NumericUpDown whose range keeps the default 0 to 100. A stored value outside that range
        /// makes the Value setter throw ArgumentOutOfRangeException.
        /// </summary>
        private void ShowData(MdcRoomView mdcRoom) {
            this.nebMaxStorage.Text = mdcRoom.MaxStorage.ToString();
            this.nebMinStorage.Text = mdcRoom.MinStorage.ToString();
            this.cboIsDiscount.Checked = mdcRoom.IsDiscount;
            this.cboIsFraction.Checked = mdcRoom.IsFraction;
            this.txtFractionBase.Text = mdcRoom.FractionBase.ToString();
            this.txtDiscount.Value = System.Convert.ToDecimal(mdcRoom.Discount);
        }
        
        /// <summary>
        /// Fills every field from the view. It also records the loaded barcode, name and batch
        /// number in hidden controls (txtBarCodeOld, txtOldName, lblOldBatchNumber). btnSave_Click
        /// uses these as the key of the row being edited, and the barcode and batch validators
        /// compare against them.
        /// </summary>
        private void ShowData(InStorageView inStorage) {
            // 药品信息
            this.txtBarCodeOld.Text = inStorage.BarCode;
            this.txtBarCode.Text = inStorage.BarCode;
            this.txtChsCode.Text = inStorage.ChsCode;
            this.nebCount.Text = inStorage.Count.ToString();
            this.txtLicenseTitle.Text = inStorage.LicenseTitle;
            // One assignment sets both the visible name and the hidden original, so the two start
            // equal and only the visible one follows user edits.
            this.txtOldName.Text = (this.mcbName.Text = inStorage.Name);
            this.nebPrice.Text = inStorage.Price.ToString();
            // 生产厂商
            this.cboProductionFactory.Text = inStorage.ProductionFactory;
            // The code goes into Tag while the name goes into Text. The ToUI* methods read codes
            // only from Tag, so typing a new name without picking an item keeps the loaded code.
            this.cboProductionFactory.Tag = inStorage.ProductionFactoryCode;
            this.txtStandards.Text = inStorage.Standards;
            this.cboSupplyFactory.Text = inStorage.SupplyFactory;
            this.cboSupplyFactory.Tag = inStorage.SupplyFactoryCode;
            this.txtLocation.Text = inStorage.Location;
            this.cboDrugForm.Text = inStorage.DrugForm;
            this.cboDrugForm.Tag = inStorage.DrugFormCode;
            this.txtSupervisionCode.Text = inStorage.SupervisionCode;
            // A blank worker means the entry was never saved by anyone, so the logged-in user's
            // name is shown instead.
            if ((inStorage.Worker == "")) {
                this.txtWorker.Text = UserLogin.UserName;
            }
            else {
                this.txtWorker.Text = inStorage.Worker;
            }
            this.cboMdcType.Text = inStorage.Type;
            this.cboMdcType.Tag = inStorage.TypeCode;
            this.cboUnit.Text = inStorage.Unit;
            this.cboUnit.Tag = inStorage.UnitCode;
            this.txtIDCode.Text = inStorage.IDCode;
            // 入库批次
            if (((inStorage.InDate.ToString("yyyy-MM-dd") != "0001-01-01") 
                        && (inStorage.InDate.ToString("yyyy-MM-dd") != InStorageEdit.DEFALT_DATE))) {
                // A stored date counts as unset when it equals DateTime's default or DEFALT_DATE.
                // Only a real date reaches the picker; otherwise the else branch shows today's
                // date.
                this.dtpInDate.Value = inStorage.InDate;
            }
            else {
                this.dtpInDate.Value = System.DateTime.Now.Date;
            }
            // The loaded batch number is kept in lblOldBatchNumber. txtBatchNumber_Validating only
            // checks for duplicates when the number typed differs from it.
            this.lblOldBatchNumber.Text = (this.txtBatchNumber.Text = inStorage.BatchNumber);
            // Real dates go in as yyyy-MM-dd text. Unset dates leave the editor at its empty mask
            // "    -  -", which the ToUI* methods turn back into DEFALT_DATE.
            if (((inStorage.EffectiveDate.ToString("yyyy-MM-dd") != InStorageEdit.DEFALT_DATE) 
                        && (inStorage.EffectiveDate.ToString("yyyy-MM-dd") != "0001-01-01"))) {
                this.dtpEffectiveDate.Value = inStorage.EffectiveDate.ToString("yyyy-MM-dd");
            }
            if (((inStorage.ProductionDate.ToString("yyyy-MM-dd") != InStorageEdit.DEFALT_DATE) 
                        && (inStorage.ProductionDate.ToString("yyyy-MM-dd") != "0001-01-01"))) {
                this.dtpProductionDate.Value = inStorage.ProductionDate.ToString("yyyy-MM-dd");
            }
            // The constructor overwrites this ID for new entries after Init returns.
            this.lblID.Text = inStorage.InStorageID;
            this.nebPrice.Text = inStorage.Price.ToString();
            this.txtLocation.Text = inStorage.Location;
            // A zero purchase price on a known barcode pulls the purchase price and location from
            // the stored batch. For example, an entry saved with Price 0 shows the batch's
            // InPrice, and its own location is replaced as well.
            if ((inStorage.Price == 0)) {
                if (string.IsNullOrEmpty(inStorage.BarCode) == false) {
                    MdcBatchView mdcBatchView = this.inStorageFCD.GetMdcBatchView(inStorage.BarCode);
                    this.txtLocation.Text = mdcBatchView.Location;
                    this.nebPrice.Text = mdcBatchView.InPrice.ToString();
                }
            }
        }
        
        /// <summary>
        /// Books a new entry into inventory. It first checks the history for the same barcode on
        /// the same intake date, then writes the room record, batch and history in that order, then
        /// removes the pending entry. It returns false only when the user declines the duplicate
        /// prompt; every other path returns true, whatever the facade calls report.
        /// </summary>
        private bool InStorage() {
            MdcRoom mdcRoom = this.ToUIMdcRoom();
            MdcBatch mdcBatch = this.ToUIMdcBatch();
            InStorageHistory inStorageHistory = this.ToUIInStorageHistory();
            inStorageHistory.Worker = this.txtWorker.Text;
            if (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate)) {
                if ((MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？", inStorageHistory.Name, inStorageHistory.InStorageDate.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) 
                            == DialogResult.OK)) {
                    // index is a double because AddDays takes one. Each pass adds index days to
                    // the picker's date, not to the last date tried.
                    double index = 0;
                    do  {
                        index++;
                        // Worked case: if the picked date D and D+1 are both in history, pass 1
                        // tries D+1, which is taken, and pass 2 tries D+2, which is free. The
                        // batch and the history then both use D+2, while the form still shows D.
                        mdcBatch.InStorageDate = (inStorageHistory.InStorageDate = dtpInDate.Value.Date.AddDays(index));
                    }
                    while (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate));
                }
                else {
                    return false;
                }
            }
            // Each write runs only if the one before it reported rows written. For an existing
            // barcode the room record is updated, and after the batch insert
            // InStorageDeleteMdcBatch is also called for that barcode.
            if (inStorageFCD.IsMdcRoomExistBarCode(mdcRoom.BarCode)) {
                if ((inStorageFCD.UpdateMdcRoom(mdcRoom) > 0)) {
                    if ((inStorageFCD.IntertMdcBatch(mdcBatch) > 0)) {
                        inStorageFCD.InStorageDeleteMdcBatch(mdcRoom.BarCode);
                        inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        // The pending entry is addressed by barcode, name, the form's ID and the
                        // batch number. The batch number is the one typed now, not
                        // lblOldBatchNumber.
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, this.lblID.Text, mdcBatch.BatchNumber);
                    }
                }
            }
            else {
                // A barcode with no room record gets one inserted, then the same batch, history
                // and pending-entry steps, without the InStorageDeleteMdcBatch call.
                if ((inStorageFCD.InsertMdcRoom(mdcRoom) > 0)) {
                    if ((inStorageFCD.IntertMdcBatch(mdcBatch) > 0)) {
                        inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, this.lblID.Text, mdcBatch.BatchNumber);
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Builds the InStorage model from the form and writes the same values into the public
        /// CurInStorageView, which the caller can read after the dialog closes. Display names for
        /// factories, type, unit and form go into the view only when their Tag is set. The
        /// int.Parse and float.Parse calls throw FormatException on non-numeric text, which both
        /// button handlers catch and show.
        /// </summary>
        private InStorage ToUIInStorage() {
            #region DataISModal To UIModal
            InStorage uiInStorage = new InStorage();
            //药品信息
            this.CurInStorageView.BarCode = uiInStorage.BarCode = this.txtBarCode.Text;
            this.CurInStorageView.ChsCode = uiInStorage.ChsCode = this.txtChsCode.Text;
            this.CurInStorageView.Worker = uiInStorage.Worker = this.txtWorker.Text;
            this.CurInStorageView.BatchNumber = uiInStorage.BatchNumber = this.txtBatchNumber.Text;
            // Both sides of | are always evaluated. Either "0001-01-01" or the empty mask maps to
            // DEFALT_DATE. Any other text goes through DateTime.Parse, so a full yyyy-MM-dd value
            // parses to that day and a half-typed one throws.
            if ((this.dtpEffectiveDate.Value.Equals("0001-01-01") 
                        | this.dtpEffectiveDate.Value.Equals("    -  -"))) {
                this.CurInStorageView.EffectiveDate = uiInStorage.EffectiveDate = System.DateTime.Parse(DEFALT_DATE);
            }
            else {
                this.CurInStorageView.EffectiveDate = uiInStorage.EffectiveDate = System.DateTime.Parse(this.dtpEffectiveDate.Value);
            }
            if ((this.dtpProductionDate.Value.Equals("0001-01-01") 
                        | this.dtpProductionDate.Value.Equals("    -  -"))) {
                this.CurInStorageView.ProductionDate = uiInStorage.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
            }
            else {
                this.CurInStorageView.ProductionDate = uiInStorage.ProductionDate = System.DateTime.Parse(this.dtpProductionDate.Value);
            }
            this.CurInStorageView.SupervisionCode = uiInStorage.SupervisionCode = this.txtSupervisionCode.Text;
            // The count must be whole-number text; "12" parses to 12, while "12.5" or an empty box
            // throws.
            this.CurInStorageView.Count = uiInStorage.Count = int.Parse(this.nebCount.Text);
            this.CurInStorageView.InDate = uiInStorage.InDate = this.dtpInDate.Value.Date;
            this.CurInStorageView.LicenseTitle = uiInStorage.LicenseTitle = this.txtLicenseTitle.Text;
            this.CurInStorageView.Name = uiInStorage.Name = this.mcbName.Text;
            this.CurInStorageView.Price = uiInStorage.Price = float.Parse(this.nebPrice.Text);
            this.CurInStorageView.Location = uiInStorage.Location = this.txtLocation.Text;
            //生产厂商
            if ((this.cboProductionFactory.Tag == null)) {
                // With no production factory picked, the code is stored empty and the view's
                // factory name keeps its previous text.
                this.CurInStorageView.ProductionFactoryCode = uiInStorage.ProductionFactoryCode = "";
            }
            else {
                this.CurInStorageView.ProductionFactoryCode = uiInStorage.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
                this.CurInStorageView.ProductionFactory = this.cboProductionFactory.Text;
            }
            this.CurInStorageView.Standards = uiInStorage.Standards = this.txtStandards.Text;
            if ((this.cboSupplyFactory.Tag == null)) {
                // A missing supply factory clears both the code and the name in the view, unlike
                // the production factory branch.
                this.CurInStorageView.SupplyFactoryCode = uiInStorage.SupplyFactoryCode = (this.CurInStorageView.SupplyFactory = "");
            }
            else {
                this.CurInStorageView.SupplyFactoryCode = uiInStorage.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
                this.CurInStorageView.SupplyFactory = this.cboSupplyFactory.Text;
            }
            if ((this.cboMdcType.Tag == null)) {
                // With a null or empty Tag the type code becomes "000000". ToUIInStorageHistory
                // and ToUIMdcRoom use the same fallback, so all three records agree.
                this.CurInStorageView.TypeCode = uiInStorage.TypeCode = "000000";
            }
            else {
                if (this.cboMdcType.Tag.Equals("")) {
                    this.CurInStorageView.TypeCode = uiInStorage.TypeCode = "000000";
                }
                else {
                    this.CurInStorageView.TypeCode = uiInStorage.TypeCode = this.cboMdcType.Tag as string;
                    this.CurInStorageView.Type = this.cboMdcType.Text;
                }
            }
            if ((this.cboUnit.Tag == null)) {
                this.CurInStorageView.UnitCode = uiInStorage.UnitCode = "";
            }
            else {
                this.CurInStorageView.UnitCode = uiInStorage.UnitCode = this.cboUnit.Tag as string;
                this.CurInStorageView.Unit = this.cboUnit.Text;
            }
            if ((this.cboDrugForm.Tag == null)) {
                this.CurInStorageView.DrugFormCode = uiInStorage.DrugFormCode = "";
            }
            else {
                this.CurInStorageView.DrugFormCode = uiInStorage.DrugFormCode = this.cboDrugForm.Tag as string;
                this.CurInStorageView.DrugForm = this.cboDrugForm.Text;
            }
            // The ID comes from lblID, which is either the loaded InStorageID or the one generated
            // for a new entry.
            this.CurInStorageView.InStorageID = uiInStorage.InStorageID = this.lblID.Text;

            this.CurInStorageView.IDCode = uiInStorage.IDCode = txtIDCode.Text;
            return uiInStorage;
            #endregion
        }
        
        /// <summary>
        /// Maps the same form fields as ToUIInStorage into a history record, without touching
        /// CurInStorageView. InStorage may move its InStorageDate forward afterwards when that date
        /// is already taken.
        /// </summary>
        private InStorageHistory ToUIInStorageHistory() {
            #region DataISModal To UIModal
            InStorageHistory uiInStorageHistory = new InStorageHistory();
            //药品信息
            uiInStorageHistory.BarCode = this.txtBarCode.Text;
            uiInStorageHistory.ChsCode = this.txtChsCode.Text;
            uiInStorageHistory.Worker = this.txtWorker.Text;
            uiInStorageHistory.BatchNumber = this.txtBatchNumber.Text;
            if ((this.dtpEffectiveDate.Value.Equals("0001-01-01") 
                        | this.dtpEffectiveDate.Value.Equals("    -  -"))) {
                uiInStorageHistory.EffectiveDate = System.DateTime.Parse(DEFALT_DATE);
            }
            else {
                uiInStorageHistory.EffectiveDate = System.DateTime.Parse(this.dtpEffectiveDate.Value);
            }
            if ((this.dtpProductionDate.Value.Equals("0001-01-01") 
                        | this.dtpProductionDate.Value.Equals("    -  -"))) {
                uiInStorageHistory.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
            }
            else {
                uiInStorageHistory.ProductionDate = System.DateTime.Parse(this.dtpProductionDate.Value);
            }
            uiInStorageHistory.Count = int.Parse(this.nebCount.Text);
            // Both InStorageDate and InDate start as the picker's date without time. InStorage
            // later changes only InStorageDate.
            uiInStorageHistory.InStorageDate = (uiInStorageHistory.InDate = this.dtpInDate.Value.Date);
            uiInStorageHistory.LicenseTitle = this.txtLicenseTitle.Text;
            uiInStorageHistory.Name = this.mcbName.Text;
            uiInStorageHistory.Price = float.Parse(this.nebPrice.Text);
            uiInStorageHistory.Location = this.txtLocation.Text;
            uiInStorageHistory.SupervisionCode = this.txtSupervisionCode.Text;
            //生产厂商
            if ((this.cboProductionFactory.Tag == null)) {
                uiInStorageHistory.ProductionFactoryCode = "";
            }
            else {
                uiInStorageHistory.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
            }
            uiInStorageHistory.Standards = this.txtStandards.Text;
            if ((this.cboSupplyFactory.Tag == null)) {
                uiInStorageHistory.SupplyFactoryCode = "";
            }
            else {
                uiInStorageHistory.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
            }
            if ((this.cboMdcType.Tag == null)) {
                uiInStorageHistory.TypeCode = "000000";
            }
            else {
                if (this.cboMdcType.Tag.Equals("")) {
                    uiInStorageHistory.TypeCode = "000000";
                }
                else {
                    uiInStorageHistory.TypeCode = this.cboMdcType.Tag as string;
                }
            }
            if ((this.cboUnit.Tag == null)) {
                uiInStorageHistory.UnitCode = "";
            }
            else {
                uiInStorageHistory.UnitCode = this.cboUnit.Tag as string;
            }
            if ((this.cboDrugForm.Tag == null)) {
                uiInStorageHistory.DrugFormCode = "";
            }
            else {
                uiInStorageHistory.DrugFormCode = this.cboDrugForm.Tag as string;
            }
            uiInStorageHistory.InStorageID = this.lblID.Text;
            uiInStorageHistory.IDCode = this.txtIDCode.Text;
            return uiInStorageHistory;
            #endregion
        }
        
        /// <summary>
        /// Builds the batch record. Count and InCount both come from the purchase count, the sale
        /// price from nebOutPrice and the price code from lblPriceCode, which the price grid
        /// handlers keep in step with the current tier.
        /// </summary>
        private MdcBatch ToUIMdcBatch() {
            #region IDataModal To UIModal
            MdcBatch uiMdcBatch = new MdcBatch();
            uiMdcBatch.BarCode = this.txtBarCode.Text;
            uiMdcBatch.Count = int.Parse(this.nebCount.Text);
            uiMdcBatch.BatchNumber = this.txtBatchNumber.Text;
            uiMdcBatch.InPrice = float.Parse(this.nebPrice.Text);
            // The as-cast gives null when no supplier was picked. btnOK_Click rejects that case
            // before InStorage builds this record.
            uiMdcBatch.SupplyFactoryCode = (this.cboSupplyFactory.Tag as string);
            uiMdcBatch.Location = this.txtLocation.Text;
            uiMdcBatch.InCount = int.Parse(this.nebCount.Text);
            uiMdcBatch.OutPrice = float.Parse(this.nebOutPrice.Text);
            if ((this.dtpEffectiveDate.Value.Equals("0001-01-01") 
                        | this.dtpEffectiveDate.Value.Equals("    -  -"))) {
                uiMdcBatch.EffectiveDate = System.DateTime.Parse(DEFALT_DATE);
            }
            else {
                uiMdcBatch.EffectiveDate = System.DateTime.Parse(this.dtpEffectiveDate.Value);
            }
            if ((this.dtpProductionDate.Value.Equals("0001-01-01") 
                        | this.dtpProductionDate.Value.Equals("    -  -"))) {
                uiMdcBatch.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
            }
            else {
                uiMdcBatch.ProductionDate = System.DateTime.Parse(this.dtpProductionDate.Value);
            }
            uiMdcBatch.InStorageDate = this.dtpInDate.Value.Date;
            // lblPriceCode keeps its designer text until a current-price click or a price edit in
            // the current row sets it from the grid.
            uiMdcBatch.PriceCode = this.lblPriceCode.Text;
            uiMdcBatch.SupervisionCode = this.txtSupervisionCode.Text;
            return uiMdcBatch;
            #endregion
        }
        
        /// <summary>
        /// Builds the room record, with codes taken from Tags and stock and discount settings from
        /// the management group. IsUnSell is always false here. Empty or non-numeric limit or
        /// points text makes the parse calls throw.
        /// </summary>
        private MdcRoom ToUIMdcRoom() {
            #region IDataModal To UIModal
            MdcRoom uiMdcRoom = new MdcRoom();
            uiMdcRoom.BarCode = this.txtBarCode.Text;
            uiMdcRoom.ChsCode = this.txtChsCode.Text;
            uiMdcRoom.LicenseTitle = this.txtLicenseTitle.Text;
            uiMdcRoom.Name = this.mcbName.Text;
            if ((this.cboProductionFactory.Tag == null)) {
                uiMdcRoom.ProductionFactoryCode = "";
            }
            else {
                uiMdcRoom.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
            }
            uiMdcRoom.Standards = this.txtStandards.Text;
            if ((this.cboMdcType.Tag == null)) {
                uiMdcRoom.TypeCode = "000000";
            }
            else {
                if (this.cboMdcType.Tag.Equals("")) {
                    uiMdcRoom.TypeCode = "000000";
                }
                else {
                    uiMdcRoom.TypeCode = this.cboMdcType.Tag as string;
                }
            }
            if ((this.cboUnit.Tag == null)) {
                uiMdcRoom.UnitCode = "";
            }
            else {
                uiMdcRoom.UnitCode = this.cboUnit.Tag as string;
            }
            if ((this.cboDrugForm.Tag == null)) {
                uiMdcRoom.DrugFormCode = "";
            }
            else {
                uiMdcRoom.DrugFormCode = this.cboDrugForm.Tag as string;
            }
            // Both limits must be whole-number text. btnOK_Click already parsed them to check that
            // the minimum does not exceed the maximum.
            uiMdcRoom.MaxStorage = int.Parse(this.nebMaxStorage.Text);
            uiMdcRoom.MinStorage = int.Parse(this.nebMinStorage.Text);
            uiMdcRoom.IsDiscount = this.cboIsDiscount.Checked;
            uiMdcRoom.IsFraction = this.cboIsFraction.Checked;
            uiMdcRoom.IsUnSell = false;
            uiMdcRoom.FractionBase = float.Parse(this.txtFractionBase.Text);
            // The discount passes through its text form: a Value of 100 gives "100", which parses
            // to 100.
            uiMdcRoom.Discount = int.Parse(this.txtDiscount.Value.ToString());
            uiMdcRoom.IDCode = this.txtIDCode.Text;
            return uiMdcRoom;
            #endregion
        }
        
        /// <summary>
        /// Resets the entry fields. It also empties the production factory's item list and sets the
        /// worker back to the logged-in user. The date editors are set to "", not to the empty
        /// mask.
        /// </summary>
        private void Clear() {
            // 药品信息
            this.txtBarCodeOld.Text = "";
            this.txtBarCode.Text = "";
            this.txtChsCode.Text = "";
            this.nebCount.Text = "0";
            this.dtpInDate.Value = System.DateTime.Now;
            this.txtLicenseTitle.Text = "";
            this.mcbName.Text = "";
            this.nebPrice.Text = "0";
            //生产厂商
            this.cboProductionFactory.Items.Clear();
            this.cboProductionFactory.Text = "";
            this.cboProductionFactory.Tag = null;
            this.txtStandards.Text = "";
            this.cboSupplyFactory.Text = "";
            this.cboSupplyFactory.Tag = null;
            this.txtWorker.Text = UserLogin.UserName;
            this.txtBatchNumber.Text = "";
            this.dtpEffectiveDate.Value = "";
            this.dtpProductionDate.Value = "";
            this.txtLocation.Text = "";
            this.txtIDCode.Text = "";
        }
        
        /// <summary>
        /// Copies the picked item's code into Tag. A null selection, as when the list is cleared,
        /// leaves the previous code in place.
        /// </summary>
        private void mcbMdcType_SelectedIndexChanged(object sender, System.EventArgs e) {
            Bind bind = this.cboMdcType.SelectedItem as Bind;
            if ((bind != null)) {
                this.cboMdcType.Tag = bind.Code;
            }
        }

        /// <summary>
        /// Saves the entry as pending. The checks run in order: barcode, name, dates, purchase
        /// price, count. The first one that fails marks its control and stops. A successful write
        /// sets DialogResult.OK, which closes the modal dialog.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e) {
            try {
                this.error.Clear();
                if ((this.txtBarCode.Text == string.Empty)) {
                    this.error.SetError(this.txtBarCode, "条形码不能为空值！");
                    this.txtBarCode.Focus();
                    return;
                }
                if ((this.mcbName.Text == string.Empty)) {
                    this.error.SetError(this.mcbName, "名称不能为空值！");
                    this.mcbName.Focus();
                    return;
                }
                // The dates are compared only when both are filled in. A production date on or
                // after the expiry date is rejected, so two equal dates also fail.
                if (((this.dtpProductionDate.Value != "    -  -") 
                            && (this.dtpEffectiveDate.Value != "    -  -"))) {
                    if ((System.DateTime.Parse(this.dtpProductionDate.Value) >= System.DateTime.Parse(this.dtpEffectiveDate.Value))) {
                        this.dtpEffectiveDate.SetError("有效日期应大于生产日期！");
                        return;
                    }
                }
                // A price whose number is 0 ("0", "0.00" ...) is refused.
                if ((this.nebPrice.Value == 0)) {
                    this.error.SetError(this.nebPrice, "进价不能为空值！");
                    this.nebPrice.Focus();
                    return;
                }
                // A count whose number is 0 ("0", "00" ...) is refused.
                if ((this.nebCount.Value == 0)) {
                    this.error.SetError(this.nebCount, "采购数量不能为空值！");
                    this.nebCount.Focus();
                    return;
                }
                InStorage inStorage = this.ToUIInStorage();
                // The existing pending row is found by the values as they were loaded: old
                // barcode, old name, ID and old batch number. It is then updated under that same
                // key.
                if (inStorageFCD.IsInStorageExistName(this.txtBarCodeOld.Text, this.txtOldName.Text, this.lblID.Text, this.lblOldBatchNumber.Text)) {
                    if ((this.inStorageFCD.UpdateInStorage(inStorage, this.lblID.Text, this.txtBarCodeOld.Text, this.txtOldName.Text, this.lblOldBatchNumber.Text) > 0)) {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
                else {
                    // With no row under the original key, a changed barcode means the row under
                    // the old barcode is deleted before the new one is inserted.
                    if ((this.txtBarCodeOld.Text != inStorage.BarCode)) {
                        this.inStorageFCD.DeleteInStorage(this.txtBarCodeOld.Text, this.txtOldName.Text, this.lblID.Text, this.lblOldBatchNumber.Text);
                        base.Dispose();
                    }
                    if ((this.inStorageFCD.InsertInStorage(inStorage) > 0)) {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
            }
            catch (System.Exception ex) {
                // Parse or facade errors show in a message box, and the dialog stays open.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The pinyin code is generated from the name only while its box is empty, so a code typed
        /// by hand is kept.
        /// </summary>
        private void mcbName_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            if ((this.txtChsCode.Text == string.Empty)) {
                this.txtChsCode.Text = Tool.ToChsCode(this.mcbName.Text);
            }
        }
        
        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        
        private void mcbProductionFactory_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
        }
        
        private void mcbProductionFactory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
        }
        
        /// <summary>
        /// Delegates to the control's SelectTagCode. The ToUI* methods and btnOK_Click then read
        /// the factory code from Tag.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, System.EventArgs e) {
            this.cboProductionFactory.SelectTagCode();
        }
        
        private void cboSupplyFactory_SelectedIndexChanged(object sender, System.EventArgs e) {
            this.cboSupplyFactory.SelectTagCode();
        }
        
        /// <summary>
        /// Same Tag pattern as the type list. A null selection keeps the previous unit code.
        /// </summary>
        private void cboUnit_SelectedIndexChanged(object sender, System.EventArgs e) {
            Bind bind = this.cboUnit.SelectedItem as Bind;
            if ((bind != null)) {
                this.cboUnit.Tag = bind.Code;
            }
        }
        
        /// <summary>
        /// An empty barcode gets a new system code straight away; an existing one is replaced only
        /// after a Yes. The button has CausesValidation off, so clicking it does not run
        /// txtBarCode_Validating on the current text first.
        /// </summary>
        private void btnBarCode_Click(object sender, System.EventArgs e) {
            try {
                if ((this.txtBarCode.Text == "")) {
                    this.txtBarCode.Text = CommonFCD.GetNewSysBarCode();
                }
                else {
                    if ((MessageBox.Show("该药品已经有条码号，是否还需系统分配？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
                                == DialogResult.Yes)) {
                        this.txtBarCode.Text = CommonFCD.GetNewSysBarCode();
                    }
                }
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Approves the entry. It runs the same checks as btnSave_Click and also requires a
        /// supplier. For a new entry it then checks the stock limits and the sale price, rewrites
        /// the price tiers and books the stock through InStorage. For an edit it updates or
        /// replaces the pending row and closes with DialogResult.Yes.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {
            try {
                if ((this.inStoragePermission.InStorageItem == false)) {
                    return;
                }
                this.error.Clear();
                if ((this.txtBarCode.Text == string.Empty)) {
                    this.error.SetError(this.txtBarCode, "条形码不能为空值！");
                    this.txtBarCode.Focus();
                    return;
                }
                if ((this.mcbName.Text == string.Empty)) {
                    this.error.SetError(this.mcbName, "名称不能为空值！");
                    this.mcbName.Focus();
                    return;
                }
                // The first check catches a null Tag or empty text without dereferencing Tag. Only
                // after it passes does the second call Tag.ToString(), which rejects an empty
                // code.
                if (((this.cboSupplyFactory.Tag == null) 
                            | (this.cboSupplyFactory.Text == ""))) {
                    this.error.SetError(this.cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                if (((this.cboSupplyFactory.Tag.ToString() == "") 
                            | (this.cboSupplyFactory.Text == ""))) {
                    this.error.SetError(this.cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                if (((this.dtpProductionDate.Value != "    -  -") 
                            && (this.dtpEffectiveDate.Value != "    -  -"))) {
                    if ((System.DateTime.Parse(this.dtpProductionDate.Value) >= System.DateTime.Parse(this.dtpEffectiveDate.Value))) {
                        this.dtpEffectiveDate.SetError("有效日期应大于生产日期！");
                        return;
                    }
                }
                if ((this.nebPrice.Value == 0)) {
                    this.error.SetError(this.nebPrice, "进价不能为空值！");
                    this.nebPrice.Focus();
                    return;
                }
                if ((this.nebCount.Value == 0)) {
                    this.error.SetError(this.nebCount, "采购数量不能为空值！");
                    this.nebCount.Focus();
                    return;
                }

                if ((this.IsCreate == true)) {
                    // The minimum may equal the maximum. A minimum of 50 with a maximum of 20 is
                    // rejected.
                    if ((int.Parse(this.nebMinStorage.Text) > int.Parse(this.nebMaxStorage.Text))) {
                        this.error.SetError(this.nebMaxStorage, "最大库存量已经小于最小库存量！");
                        return;
                    }
                    // A sale price of 0 (no tier price given, or a tier of 0) is refused; nebOutPrice
                    // only changes through the grid handlers or the stored batch price.
                    if ((this.nebOutPrice.Value == 0)) {
                        this.error.SetError(this.nebOutPrice, "未定价！");
                        return;
                    }
                    else {
                        if ((!InStorage())) {
                            return;
                        }
                        // All stored prices for the trimmed barcode are deleted, then each tier is
                        // inserted again. Zero-value tiers are skipped, so tiers of 12.5, 0 and 10
                        // leave two price rows.
                        this.storageManageFCD.DeleteMdcPrice(this.txtBarCode.Text.Trim());
                        foreach (DataGridViewRow row in this.dgvPrice.Rows) {
                            MdcPrice mdcPrice = new MdcPrice();
                            mdcPrice.BarCode = this.txtBarCode.Text.Trim();
                            mdcPrice.PriceCode = row.Cells["PriceCode"].Value.ToString();
                            // The cell value goes through ToString before parsing, because
                            // untouched cells still hold the 0 set in InitPrice.
                            mdcPrice.PriceValue = float.Parse(row.Cells["Price"].Value.ToString());
                            if ((mdcPrice.PriceValue != 0)) {
                                this.storageManageFCD.InsertMdcPrice(mdcPrice);
                            }
                        }
                    }
                    // After a successful booking the dialog closes with DialogResult.Cancel.
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return;
                }
                // The edit path looks the row up by the current barcode and name, not the loaded
                // originals, and updates that line by its loaded batch number.
                InStorage inStorage = this.ToUIInStorage();
                if (inStorageFCD.IsInStorageExistName(inStorage.BarCode, inStorage.Name, this.lblID.Text, this.lblOldBatchNumber.Text)) {
                    if ((this.inStorageFCD.UpdateInStorage(inStorage, this.lblID.Text, inStorage.BarCode, inStorage.Name, this.lblOldBatchNumber.Text) > 0)) {
                        this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    }
                }
                else {
                    if ((this.txtBarCodeOld.Text != inStorage.BarCode)) {
                        this.inStorageFCD.DeleteInStorage(this.txtBarCodeOld.Text, inStorage.Name, this.lblID.Text, this.txtBatchNumber.Text);
                        base.Dispose();
                    }
                    if ((this.inStorageFCD.InsertInStorage(inStorage) > 0)) {
                        this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    }
                }
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Opens the 生产厂商 maintenance dialog modally.
        /// </summary>
        private void btnProductionFactory_Click(object sender, System.EventArgs e) {
            BaseInfoFrm baseInfoFrm = new BaseInfoFrm(true,"生产厂商");
            baseInfoFrm.ShowDialog();
            baseInfoFrm.Dispose();
        }
        
        private void btnSupplyFactory_Click(object sender, System.EventArgs e) {
            BaseInfoFrm baseInfoFrm = new BaseInfoFrm(true, "供应厂商");
            baseInfoFrm.ShowDialog();
            baseInfoFrm.Dispose();
        }
        
        /// <summary>
        /// After the 单位 maintenance dialog closes, the unit list is reloaded so units added there
        /// can be picked.
        /// </summary>
        private void btnUnit_Click(object sender, System.EventArgs e) {
            try {
                BaseInfoFrm baseInfoFrm = new BaseInfoFrm(true, "单位");
                baseInfoFrm.ShowDialog();
                baseInfoFrm.Dispose();
                this.LoadMdcUnit();
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Same pattern for the 分类 list: the maintenance dialog is shown modally, then the type
        /// list is reloaded.
        /// </summary>
        private void btnMdcType_Click(object sender, System.EventArgs e) {
            try {
                BaseInfoFrm baseInfoFrm = new BaseInfoFrm(true, "分类");
                baseInfoFrm.ShowDialog();
                baseInfoFrm.Dispose();
                this.LoadMdcType();
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private void cboDrugForm_SelectedIndexChanged(object sender, System.EventArgs e) {
            Bind bind = this.cboDrugForm.SelectedItem as Bind;
            if ((bind != null)) {
                this.cboDrugForm.Tag = bind.Code;
            }
        }
        
        /// <summary>
        /// Same pattern for 剂型: the maintenance dialog is shown modally, then the drug-form list is
        /// reloaded.
        /// </summary>
        private void btnDrugForm_Click(object sender, System.EventArgs e) {
            try {
                BaseInfoFrm baseInfoFrm = new BaseInfoFrm(true, "剂型");
                baseInfoFrm.ShowDialog();
                baseInfoFrm.Dispose();
                this.LoadMdcDrugForm();
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// A discount of 0 is put back to 100, the designer's starting value.
        /// </summary>
        private void txtDiscount_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            if ((this.txtDiscount.Value == 0)) {
                this.txtDiscount.Value = 100;
            }
        }
        
        /// <summary>
        /// Makes the CurPrice boxes act like radio buttons: the clicked row is checked and all
        /// others cleared. The clicked row's name, code and price are copied to lblPriceType,
        /// lblPriceCode and nebOutPrice. For example, checking a row priced 8.5 sets the sale price
        /// to that row's 8.5.
        /// </summary>
        private void dgvPrice_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
            if ((this.dgvPrice.Columns[e.ColumnIndex].Name == "CurPrice")) {
                foreach (DataGridViewRow row in this.dgvPrice.Rows) {
                    if ((row.Index == e.RowIndex)) {
                        row.Cells[e.ColumnIndex].Value = true;
                        this.lblPriceType.Text = row.Cells["PriceName"].Value.ToString();
                        this.lblPriceCode.Text = row.Cells["PriceCode"].Value.ToString();
                        this.nebOutPrice.Text = row.Cells["Price"].Value.ToString();
                    }
                    else {
                        row.Cells[e.ColumnIndex].Value = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// While a Price cell is being committed in the current row, the typed value is copied
        /// straight into the sale price. The grid uses full-row selection with MultiSelect off, so
        /// SelectedRows[0] is the row being edited. Rows whose CurPrice was never set hold null and
        /// are skipped.
        /// </summary>
        private void dgvPrice_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e) {
            if ((this.dgvPrice.Columns[e.ColumnIndex].Name == "Price")) {
                if ((this.dgvPrice.SelectedRows[0].Cells["CurPrice"].Value != null)) {
                    if (bool.Parse(this.dgvPrice.SelectedRows[0].Cells["CurPrice"].Value.ToString())) {
                        this.nebOutPrice.Text = e.FormattedValue.ToString();
                        this.lblPriceType.Text = this.dgvPrice.SelectedRows[0].Cells["PriceName"].Value.ToString();
                        this.lblPriceCode.Text = this.dgvPrice.SelectedRows[0].Cells["PriceCode"].Value.ToString();
                    }
                }
            }
        }
        
        /// <summary>
        /// A barcode that differs from the loaded one must not already exist in the system. A
        /// 10-character code starting with SYS_ must also be SYS_, one capital letter and five
        /// digits: "SYS_A12345" passes and "SYS_AB1234" fails. Other lengths are not
        /// pattern-checked. Cancelling keeps the focus on the box, while an exception only shows
        /// its message.
        /// </summary>
        private void txtBarCode_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            try {
                this.error.Clear();
                if ((this.txtBarCode.Text != this.txtBarCodeOld.Text)) {
                    if ((CommonFCD.IsSysExistBarCode(this.txtBarCode.Text) == true)) {
                        this.error.SetError(this.txtBarCode, "该条形码已经分配，请重新分配！");
                        e.Cancel = true;
                    }
                }
                if ((this.txtBarCode.Text.IndexOf("SYS_") == 0)) {
                    if ((this.txtBarCode.Text.Trim().Length == 10)) {
                        Regex r = new Regex("^[S][Y][S][_][A-Z][0-9]{5}$");
                        if ((r.IsMatch(this.txtBarCode.Text) == false)) {
                            this.error.SetError(this.txtBarCode, "该条形码为系统条码，但不符合系统条码生成规则！");
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (System.Exception ex) {
                this.error.SetError(this.txtBarCode, ex.Message);
            }
        }
        
        /// <summary>
        /// Enter on the discount, the last field of a new entry, triggers the OK handler.
        /// </summary>
        private void txtDiscount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if ((e.KeyCode == System.Windows.Forms.Keys.Return)) {
                if ((this.IsCreate == true)) {
                    this.btnOK_Click(null, null);
                }
            }
        }
        
        /// <summary>
        /// Enter on the count saves straight away when editing. For a new entry it moves on to the
        /// price grid instead.
        /// </summary>
        private void nebCount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if ((e.KeyCode == System.Windows.Forms.Keys.Return)) {
                if ((this.IsCreate == false)) {
                    this.btnSave_Click(null, null);
                }
                else {
                    this.dgvPrice.Focus();
                    this.dgvPrice.Select();
                }
            }
        }
        
        /// <summary>
        /// Enter on the last price row moves focus to the minimum stock box, continuing the entry
        /// chain for new entries.
        /// </summary>
        private void dgvPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if ((e.KeyCode == System.Windows.Forms.Keys.Return)) {
                if ((this.IsCreate == true)) {
                    if (((this.dgvPrice.SelectedRows[0].Index + 1) == this.dgvPrice.RowCount)) {
                        this.nebMinStorage.Focus();
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs only when editing, and only when the batch number differs from the loaded one. An
        /// existing entry with the same barcode, name, ID and new batch number blocks leaving the
        /// box.
        /// </summary>
        private void txtBatchNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            try {
                if ((this.IsCreate == false)) {
                    this.error.Clear();
                    if ((this.txtBatchNumber.Text != this.lblOldBatchNumber.Text)) {
                        if (this.inStorageFCD.IsInStorageExistName(this.txtBarCode.Text, this.mcbName.Text, this.lblID.Text, this.txtBatchNumber.Text)) {
                            this.error.SetError(this.txtBatchNumber, "该批号药品已经存在，请重新录入！");
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (System.Exception ex) {
                this.error.SetError(this.txtBatchNumber, ex.Message);
            }
        }
    }
}
