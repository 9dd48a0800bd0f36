/*
 * Provides a search window over stock-receipt history with two tabs, one holding the grid dgvMdc
 * and one holding dgvChsMdc, of which Init keeps at most one. The constructor builds the columns
 * of both grids, fills the two worker drop-downs from the user table and shows the Price column
 * only when the permission allows it. Each tick box enables its paired input and clears it. On
 * Find, GetSQLWhere or GetChsSQLWhere turns the ticked boxes into a where string, which is passed
 * to the matching BLL query, and the result is bound to that tab's grid. The export button follows
 * the current tab's row count, and export progress from either grid is raised again through the
 * Completed event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Find.Properties;

namespace CalmeVik.GBMMS.Windows.Find
{
    public partial class FindInStorageFrm : Form
    {
        /// <summary>
        /// Source of the user table whose Name column fills both worker drop-downs in SetWork.
        /// </summary>
        private UserBLL userBLL = new UserBLL();
        /// <summary>
        /// Takes isMdc, which chooses the tab that stays, and the room permission whose ViewInPrice
        /// flag decides whether purchase prices are visible.
        /// </summary>
        public FindInStorageFrm(bool isMdc,MdcRoomPermission mdcRoomPermission)
        {
            InitializeComponent();
            Init(isMdc);
            // These two lines need Init to have run first, because the "Price" columns are only
            // created in InitInStorage and InitInChsStorage. Both grids get their columns even
            // when their tab is later removed, so both lookups find a column.
            dgvMdc.Columns["Price"].Visible = mdcRoomPermission.ViewInPrice;
            dgvChsMdc.Columns["Price"].Visible = mdcRoomPermission.ViewInPrice;
        }

        /// <summary>
        /// Loads every user name from userBLL into the two worker combo boxes, giving both tabs the
        /// same list. Only Init calls it, once, while the form is being constructed.
        /// </summary>
        private void SetWork()
        {
            this.txtWork.Items.Clear();
            DataTable dtSoure = userBLL.GetUserInfo();
            // Each row's Name value becomes one item, so duplicate names in the table give
            // duplicate items. The Worker filter later uses the combo's text, not an item index.
            foreach (DataRow dr in dtSoure.Rows)
            {
                txtWork.Items.Add(dr["Name"].ToString());
                txtChsWork.Items.Add(dr["Name"].ToString());
            }
        }

        #region 初始化
        /// <summary>
        /// Builds both grids before touching the tabs. A page is removed when its feature flag in
        /// SysDispositionFCD is off, and isMdc then removes the other page, so at most one page
        /// remains.
        /// </summary>
        private void Init(bool isMdc)
        {
            InitInStorage();
            InitInChsStorage();
            if (!SysDispositionFCD.Medicine)
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }
            if (!SysDispositionFCD.MedicineChinese)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            // True keeps tbpMdc and false keeps tbpChsMdc. This runs after the flag checks, so the
            // page chosen here may already be gone if its flag was off.
            if (isMdc)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            else
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }

            SetWork();
            // The designer leaves these Simple-style combo boxes at heights of 18 and 22. Setting
            // all four to 20 gives the filter rows one height.
            cboProductionFactory.Height = 20;
            cboSupplyFactory.Height = 20;
            cboProductionArea.Height = 20;
            cboChsSupplyFactory.Height = 20;

            // Both pickers start on today. A first search with the date box ticked therefore takes
            // the single-day equality branch of the where builders.
            dtpStart.Value = DateTime.Now;
            dtpEnd.Value = DateTime.Now;
            // Both grids report export progress to the same handler. btnExcel_Click exports only
            // one grid per click, so Completed subscribers see one progress stream at a time.
            dgvMdc.ExcelCompelete += Completing;
            dgvChsMdc.ExcelCompelete += Completing;
        }

        /// <summary>
        /// Passes a grid's ExcelCompelete progress value on to this form's Completed subscribers.
        /// The null check skips raising the event when nothing is subscribed.
        /// </summary>
        private void Completing(int peresent)
        {
            if (Completed != null)
                Completed(peresent);
        }

        /// <summary>
        /// Raised with the progress value each time either grid reports export progress.
        /// </summary>
        public event CompleteHandler Completed;

        /// <summary>
        /// Signature for Completed. The int is passed through unchanged from the grid's
        /// ExcelCompelete event.
        /// </summary>
        public delegate void CompleteHandler(int present);

        /// <summary>
        /// Defines the fixed column set of dgvMdc. Columns are cleared first and
        /// AutoGenerateColumns is off, so a bound table shows only these columns, each matched to a
        /// result field through DataPropertyName. The Name values are the keys that the constructor
        /// and InStorageColumnOrder look up.
        /// </summary>
        private void InitInStorage()
        {
            dgvMdc.Columns.Clear();
            dgvMdc.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
            colType.HeaderText = "分类";
            colType.DataPropertyName = "Type";
            colType.Name = "Type";
            colType.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colType);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colName);

            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            colUnit.HeaderText = "单位";
            colUnit.DataPropertyName = "Unit";
            colUnit.Name = "Unit";
            colUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colUnit);

            // Counts in this grid have no decimal places, while the dgvChsMdc grid uses three.
            NumEditDataGridViewColumn colCount = new NumEditDataGridViewColumn();
            colCount.HeaderText = "入库数量";
            colCount.DataPropertyName = "Count";
            colCount.Name = "Count";
            colCount.DecimalLength = 0;
            colCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colCount);

            // Purchase price shown with two decimal places. The constructor hides this column when
            // ViewInPrice is false.
            NumEditDataGridViewColumn colPrice = new NumEditDataGridViewColumn();
            colPrice.HeaderText = "采购单价";
            colPrice.DataPropertyName = "Price";
            colPrice.Name = "Price";
            colPrice.DecimalLength = 2;
            colPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colPrice);

            DataGridViewTextBoxColumn colProductionFactory = new DataGridViewTextBoxColumn();
            colProductionFactory.HeaderText = "生产厂商";
            colProductionFactory.DataPropertyName = "ProductionFactory";
            colProductionFactory.Name = "ProductionFactory";
            colProductionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colProductionFactory);

            DataGridViewTextBoxColumn colLicenseTitle = new DataGridViewTextBoxColumn();
            colLicenseTitle.HeaderText = "批准文号";
            colLicenseTitle.DataPropertyName = "LicenseTitle";
            colLicenseTitle.Name = "LicenseTitle";
            colLicenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colLicenseTitle);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            colStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colStandards);

            DataGridViewTextBoxColumn colBatchNumber = new DataGridViewTextBoxColumn();
            colBatchNumber.HeaderText = "产品批号";
            colBatchNumber.DataPropertyName = "BatchNumber";
            colBatchNumber.Name = "BatchNumber";
            colBatchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colBatchNumber);

            CalendarColumn colProductionDate = new CalendarColumn();
            colProductionDate.HeaderText = "生产日期";
            colProductionDate.DataPropertyName = "ProductionDate";
            colProductionDate.Name = "ProductionDate";
            colProductionDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colProductionDate);

            CalendarColumn colEffectiveDate = new CalendarColumn();
            colEffectiveDate.HeaderText = "有效日期";
            colEffectiveDate.DataPropertyName = "EffectiveDate";
            colEffectiveDate.Name = "EffectiveDate";
            colEffectiveDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colEffectiveDate);

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            colSupplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colSupplyFactory);

            // InDate holds the plan time and InStorageDate the stock-in time. The where builders
            // filter on InStorageDate only.
            CalendarColumn colInPlanDate = new CalendarColumn();
            colInPlanDate.HeaderText = "计划时间";
            colInPlanDate.DataPropertyName = "InDate";
            colInPlanDate.Name = "InDate";
            colInPlanDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colInPlanDate);

            CalendarColumn colInStorageDate = new CalendarColumn();
            colInStorageDate.HeaderText = "入库时间";
            colInStorageDate.DataPropertyName = "InStorageDate";
            colInStorageDate.Name = "InStorageDate";
            colInStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colInStorageDate);

            DataGridViewTextBoxColumn colBarCode = new DataGridViewTextBoxColumn();
            colBarCode.HeaderText = "条形码";
            colBarCode.DataPropertyName = "BarCode";
            colBarCode.Name = "BarCode";
            colBarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colBarCode);

            DataGridViewTextBoxColumn colMdcWork = new DataGridViewTextBoxColumn();
            colMdcWork.HeaderText = "采购人员";
            colMdcWork.DataPropertyName = "Worker";
            colMdcWork.Name = "Worker";
            colMdcWork.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colMdcWork);

            // Receipt number column. InStorageColumnOrder gives neither this column nor
            // InStorageDate a display index or a width, so their positions depend on the indexes
            // set around them.
            DataGridViewTextBoxColumn colInID = new DataGridViewTextBoxColumn();
            colInID.HeaderText = "入库单号";
            colInID.DataPropertyName = "InStorageID";
            colInID.Name = "InStorageID";
            colInID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvMdc.Columns.Add(colInID);

            InStorageColumnOrder();
        }

        /// <summary>
        /// Fixes the display order and widths of dgvMdc by column name. btnFind_Click calls it
        /// again after each new DataSource, so every result gets the same layout. A column renamed
        /// in InitInStorage must be renamed here too; otherwise the name lookup returns null and
        /// the property access throws.
        /// </summary>
        private void InStorageColumnOrder()
        {
            dgvMdc.Columns["Type"].DisplayIndex = 0;
            dgvMdc.Columns["Name"].DisplayIndex = 1;
            dgvMdc.Columns["Unit"].DisplayIndex = 2;
            dgvMdc.Columns["Count"].DisplayIndex = 3;
            dgvMdc.Columns["Price"].DisplayIndex = 4;
            dgvMdc.Columns["ProductionFactory"].DisplayIndex = 5;
            dgvMdc.Columns["LicenseTitle"].DisplayIndex = 6;
            dgvMdc.Columns["Standards"].DisplayIndex = 7;
            dgvMdc.Columns["BatchNumber"].DisplayIndex = 8;
            dgvMdc.Columns["ProductionDate"].DisplayIndex = 9;
            dgvMdc.Columns["EffectiveDate"].DisplayIndex = 10;
            dgvMdc.Columns["SupplyFactory"].DisplayIndex = 11;
            dgvMdc.Columns["InDate"].DisplayIndex = 12;
            dgvMdc.Columns["BarCode"].DisplayIndex = 13;
            dgvMdc.Columns["Worker"].DisplayIndex = 14;

            dgvMdc.Columns["Type"].Width = 70;
            dgvMdc.Columns["Name"].Width = 100;
            dgvMdc.Columns["Unit"].Width = 40;
            dgvMdc.Columns["Count"].Width = 60;
            dgvMdc.Columns["Price"].Width = 60;
            dgvMdc.Columns["ProductionFactory"].Width = 100;
            dgvMdc.Columns["LicenseTitle"].Width = 60;
            dgvMdc.Columns["Standards"].Width = 60;
            dgvMdc.Columns["SupplyFactory"].Width = 100;
            dgvMdc.Columns["InDate"].Width = 70;
            this.dgvMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// Builds the dgvChsMdc columns the same way as InitInStorage. It has ProductionArea
        /// instead of the production factory, licence, batch, date and barcode fields, and adds
        /// ChsMdcID as a key column. The Name values must match InChsStorageColumnOrder and the
        /// constructor's Price lookup.
        /// </summary>
        private void InitInChsStorage()
        {
            dgvChsMdc.Columns.Clear();
            dgvChsMdc.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
            colType.HeaderText = "分类";
            colType.DataPropertyName = "Type";
            colType.Name = "Type";
            colType.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colType);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colName);

            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            colUnit.HeaderText = "单位";
            colUnit.DataPropertyName = "Unit";
            colUnit.Name = "Unit";
            colUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colUnit);

            // Quantities here keep three decimal places and prices keep four, against zero and two
            // in the dgvMdc grid.
            NumEditDataGridViewColumn colCount = new NumEditDataGridViewColumn();
            colCount.HeaderText = "入库数量";
            colCount.DataPropertyName = "Count";
            colCount.Name = "Count";
            colCount.DecimalLength = 3;
            colCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colCount);

            NumEditDataGridViewColumn colPrice = new NumEditDataGridViewColumn();
            colPrice.HeaderText = "采购单价";
            colPrice.DataPropertyName = "Price";
            colPrice.Name = "Price";
            colPrice.DecimalLength = 4;
            colPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colPrice);

            DataGridViewTextBoxColumn colProductionArea = new DataGridViewTextBoxColumn();
            colProductionArea.HeaderText = "产地";
            colProductionArea.DataPropertyName = "ProductionArea";
            colProductionArea.Name = "ProductionArea";
            colProductionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colProductionArea);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            colStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colStandards);

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            colSupplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colSupplyFactory);

            CalendarColumn colInPlanDate = new CalendarColumn();
            colInPlanDate.HeaderText = "计划时间";
            colInPlanDate.DataPropertyName = "InDate";
            colInPlanDate.Name = "InDate";
            colInPlanDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colInPlanDate);

            CalendarColumn colInStorageDate = new CalendarColumn();
            colInStorageDate.HeaderText = "入库时间";
            colInStorageDate.DataPropertyName = "InStorageDate";
            colInStorageDate.Name = "InStorageDate";
            colInStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colInStorageDate);

            // ChsMdcID is a visible column and also the field that txtID filters on and that the
            // trailing not-like condition in GetChsSQLWhere tests.
            DataGridViewTextBoxColumn colID = new DataGridViewTextBoxColumn();
            colID.HeaderText = "ID";
            colID.DataPropertyName = "ChsMdcID";
            colID.Name = "ChsMdcID";
            colID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colID);

            DataGridViewTextBoxColumn colMdcWork = new DataGridViewTextBoxColumn();
            colMdcWork.HeaderText = "采购人员";
            colMdcWork.DataPropertyName = "Worker";
            colMdcWork.Name = "Worker";
            colMdcWork.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colMdcWork);

            DataGridViewTextBoxColumn colInID = new DataGridViewTextBoxColumn();
            colInID.HeaderText = "入库单号";
            colInID.DataPropertyName = "InStorageID";
            colInID.Name = "InStorageID";
            colInID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvChsMdc.Columns.Add(colInID);
            InChsStorageColumnOrder();
        }

        /// <summary>
        /// Applies order and widths to dgvChsMdc. Unlike the other grid, Count comes before Unit
        /// here.
        /// </summary>
        private void InChsStorageColumnOrder()
        {
            dgvChsMdc.Columns["Type"].DisplayIndex = 0;
            // This width is overwritten by the later width of 70 for Type, and the later value is
            // the one that stays.
            dgvChsMdc.Columns["Type"].Width = 100;
            dgvChsMdc.Columns["Name"].DisplayIndex = 1;
            dgvChsMdc.Columns["Count"].DisplayIndex = 2;
            dgvChsMdc.Columns["Unit"].DisplayIndex = 3;
            dgvChsMdc.Columns["Price"].DisplayIndex = 4;
            dgvChsMdc.Columns["ProductionArea"].DisplayIndex = 5;
            dgvChsMdc.Columns["Standards"].DisplayIndex = 6;
            dgvChsMdc.Columns["SupplyFactory"].DisplayIndex = 7;
            dgvChsMdc.Columns["InDate"].DisplayIndex = 8;
            dgvChsMdc.Columns["ChsMdcID"].DisplayIndex = 9;
            dgvChsMdc.Columns["Worker"].DisplayIndex = 10;

            dgvChsMdc.Columns["Type"].Width = 70;
            dgvChsMdc.Columns["Name"].Width = 100;
            dgvChsMdc.Columns["Unit"].Width = 40;
            dgvChsMdc.Columns["Count"].Width = 70;
            dgvChsMdc.Columns["Price"].Width = 60;
            dgvChsMdc.Columns["ProductionArea"].Width = 100;
            dgvChsMdc.Columns["Standards"].Width = 60;
            dgvChsMdc.Columns["SupplyFactory"].Width = 100;
            dgvChsMdc.Columns["InDate"].Width = 70;
            dgvChsMdc.Columns["Worker"].Width = 70;
            this.dgvChsMdc.RowHeadersWidth = 25;
        }

        #endregion

        #region 方法
        /// <summary>
        /// Doubles every single quote so the value can sit between the quotes of a string literal,
        /// and turns null into an empty string. For example, a'b becomes a''b, which gives
        /// Name='a''b'. Every user value and Tag value in both where builders passes through this
        /// method.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the where clause for the tbpMdc search from the ticked boxes. strSQl starts
        /// empty, and each ticked filter either starts it or appends " and ...", so the clauses
        /// always come in the order date, production factory, supply factory, barcode, name, batch,
        /// worker. The result always starts with " where " and always ends with the BarCode not
        /// like '%*' condition.
        /// </summary>
        private string GetSQLWhere()
        {
            string strWhere = " where ";
            string strTemp = "";
            string strSQl = "";
            if (chkInStorageDate.Checked)
            {
                if (strSQl == "")
                {
                    // Only the date parts are compared and written. Equal days give
                    // InStorageDate=Cdate('...'), and different days give an inclusive >= and <=
                    // pair. string.Format renders each DateTime in the current culture, so the
                    // text carries a midnight time.
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strSQl = string.Format("  InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        strSQl = string.Format(" InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strSQl += string.Format(" and InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        strSQl += string.Format(" and InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
            }
            // The factory code comes from the combo's Tag, not its text. If Tag is null or not a
            // string, the filter compares against an empty string, as happens right after the tick
            // box handler has reset it and nothing has been chosen yet.
            if (chkProductionFactory.Checked)
            {
                strTemp = "";
                if (cboProductionFactory.Tag != null)
                {
                    strTemp = this.cboProductionFactory.Tag as string;
                }
                if (strSQl == "")
                {
                    strSQl = string.Format(" ProductionFactoryCode='{0}'", EscapeSql(strTemp));
                }
                else
                {
                    strSQl += string.Format(" and ProductionFactoryCode='{0}'", EscapeSql(strTemp));
                }
            }
            if (chkSupplyFactory.Checked)
            {
                strTemp = "";
                if (cboSupplyFactory.Tag != null)
                {
                    strTemp = this.cboSupplyFactory.Tag as string;
                }
                if (strSQl == "")
                {
                    strSQl = string.Format(" SupplyFactoryCode='{0}'", EscapeSql(strTemp));
                }
                else
                {
                    strSQl += string.Format(" and SupplyFactoryCode='{0}'", EscapeSql(strTemp));
                }
            }
            // Text filters match exactly. A box that is ticked but left empty adds BarCode=''
            // rather than being skipped.
            if (chkBarCode.Checked)
            {
                if (strSQl == "")
                {
                    strSQl = string.Format(" BarCode='{0}'", EscapeSql(txtBarCode.Text));
                }
                else
                {
                    strSQl += string.Format(" and BarCode='{0}'", EscapeSql(txtBarCode.Text));
                }
            }
            if (chkName.Checked)
            {
                if (strSQl == "")
                {
                    strSQl = string.Format(" Name='{0}'", EscapeSql(txtName.Text));
                }
                else
                {
                    strSQl += string.Format(" and Name='{0}'", EscapeSql(txtName.Text));
                }
            }
            if (chkBatchNumber.Checked)
            {
                if (strSQl == "")
                {
                    strSQl = string.Format(" BatchNumber='{0}'", EscapeSql(txtBatchNumber.Text));
                }
                else
                {
                    strSQl += string.Format(" and BatchNumber='{0}'", EscapeSql(txtBatchNumber.Text));
                }
            }
            // The worker filter compares the combo's typed or selected text exactly against
            // Worker.
            if (chkWork.Checked)
            {
                if (strSQl == "")
                {
                    strSQl = string.Format(" Worker='{0}'", EscapeSql(txtWork.Text));
                }
                else
                {
                    strSQl += string.Format(" and Worker='{0}'", EscapeSql(txtWork.Text));
                }
            }
            // Worked example: with only the barcode box ticked and 123 typed, the result is "
            // where  BarCode='123' and BarCode not like '%*'". With nothing ticked it is " where
            // BarCode not like '%*'". Either way the caller receives a non-empty condition.
            if (strSQl == "")
            {
                return strWhere + " BarCode not like '%*'";
            }
            else
            {
                strWhere += strSQl;
                strWhere += " and BarCode not like '%*'";
            }
            return strWhere;
        }

        /// <summary>
        /// Uses the same scheme as GetSQLWhere for the tbpChsMdc search, with clauses in the order
        /// date, production area, supply factory, ID, name, worker. It reads the Chs inputs, ends
        /// with a ChsMdcID not like '%*' condition, and shares the date pickers with the other tab.
        /// </summary>
        private string GetChsSQLWhere()
        {
            string strWhere = " where ";
            string strTemp = "";
            string strSQl = "";
            if (chkInStorageDate.Checked)
            {
                if (strSQl == "")
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strSQl = string.Format(" InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        strSQl = string.Format(" InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strSQl += string.Format(" and InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    else
                        strSQl += string.Format(" and InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                }
            }
            // The production area code comes from cboProductionArea.Tag, with the same
            // empty-string fallback as the factory codes.
            if (chkProductionArea.Checked)
            {
                strTemp = "";
                if (cboProductionArea.Tag != null)
                {
                    strTemp = this.cboProductionArea.Tag as string;
                }
                if (strSQl == "")
                {
                    strSQl = string.Format(" ProductionAreaCode='{0}'", EscapeSql(strTemp));
                }
                else
                {
                    strSQl += string.Format(" and ProductionAreaCode='{0}'", EscapeSql(strTemp));
                }
            }
            if (chkChsSupplyFactory.Checked)
            {
                strTemp = "";
                if (cboChsSupplyFactory.Tag != null)
                {
                    strTemp = this.cboChsSupplyFactory.Tag as string;
                }
                if (strSQl == "")
                {
                    strSQl = string.Format(" SupplyFactoryCode='{0}'", EscapeSql(strTemp));
                }
                else
                {
                    strSQl += string.Format(" and SupplyFactoryCode='{0}'", EscapeSql(strTemp));
                }
            }
            // ChsMdcID is compared as a quoted string literal, so the ID is matched exactly as
            // typed, and a ticked but blank box matches an empty string.
            if (chkID.Checked)
            {
                if (strSQl == "")
                {
                    strSQl = string.Format(" ChsMdcID='{0}'", EscapeSql(txtID.Text));
                }
                else
                {
                    strSQl += string.Format(" and ChsMdcID='{0}'", EscapeSql(txtID.Text));
                }
            }
            if (chkChsName.Checked)
            {
                if (strSQl == "")
                {
                    strSQl = string.Format(" Name='{0}'", EscapeSql(txtChsName.Text));
                }
                else
                {
                    strSQl += string.Format(" and Name='{0}'", EscapeSql(txtChsName.Text));
                }
            }
            if (chkChsWork.Checked)
            {
                if (strSQl == "")
                {
                    strSQl = string.Format(" Worker='{0}'", EscapeSql(txtChsWork.Text));
                }
                else
                {
                    strSQl += string.Format(" and Worker='{0}'", EscapeSql(txtChsWork.Text));
                }
            }
            // With only the ID box ticked and 7 typed, this returns " where  ChsMdcID='7' and
            // ChsMdcID not like '%*'".
            if (strSQl == "")
            {
                return strWhere + " ChsMdcID not like '%*'";
            }
            else
            {
                strWhere += strSQl;
                strWhere += " and ChsMdcID not like '%*'";
            }
            return strWhere;
        }
        #endregion

        #region 事件

        /// <summary>
        /// 计划日期选择checked事件
        /// </summary>
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e)
        {
            // The pickers can be used only while the box is ticked. Their values are kept when it
            // is unticked, unlike the text inputs, which are cleared.
            dtpStart.Enabled = chkInStorageDate.Checked;
            dtpEnd.Enabled = chkInStorageDate.Checked;
        }

        /// <summary>
        /// 生产厂商选择checked事件
        /// </summary>
        private void chkProductionFactory_CheckedChanged(object sender, EventArgs e)
        {
            // The combo follows the tick box, and both Tag and Text are reset on every change,
            // ticking or unticking. A code chosen earlier therefore cannot reach GetSQLWhere after
            // the box is toggled.
            this.cboProductionFactory.Enabled = chkProductionFactory.Checked;

            //tag
            this.cboProductionFactory.Tag = null;

            this.cboProductionFactory.Text = "";
        }

        /// <summary>
        /// 条形码选择checked事件
        /// </summary>
        private void chkBarCode_CheckedChanged(object sender, EventArgs e)
        {
            // Because the box is cleared on both transitions, ticking it again always starts from
            // an empty barcode.
            txtBarCode.Enabled = chkBarCode.Checked;

            txtBarCode.Text = "";
        }

        /// <summary>
        /// 供应厂商选择checked事件
        /// </summary>
        private void chkSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            // Same reset as the production factory combo. Tag is what GetSQLWhere reads as
            // SupplyFactoryCode.
            this.cboSupplyFactory.Enabled = chkSupplyFactory.Checked;

            //tag
            this.cboSupplyFactory.Tag = null;
            this.cboSupplyFactory.Text = "";
        }

        /// <summary>
        /// 药物名称选择checked事件
        /// </summary>
        private void chkName_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing here means an unticked name filter leaves no hidden text behind for a later
            // tick.
            txtName.Enabled = chkName.Checked;

            txtName.Text = "";
        }

        /// <summary>
        /// 生产厂商选择事件
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The where builder reads this combo's Tag rather than its text, and selection
            // handling is left to the combo's own SelectTagCode.
            cboProductionFactory.SelectTagCode();
        }

        /// <summary>
        /// 供应厂商选择事件
        /// </summary>
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// 查找
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            // Runs the search for whichever tab is selected, then refreshes that tab's grid, the
            // export button and the record count.
            try
            {
                // Compares the full values, time of day included, even when the date box is
                // unticked. A start later than the end stops the search and marks dtpStart through
                // the error provider.
                if (dtpStart.Value > dtpEnd.Value)
                {
                    this.error.SetError(this.dtpStart, "起始日期大于终止日期！");
                    return;
                }
                // An empty message clears any error icon left by an earlier rejected attempt.
                this.error.SetError(this.dtpStart, "");
                // The selected tab's Name picks both the where builder and the BLL. tbpMdc uses
                // GetSQLWhere with InStorageHistoryBLL, and any other tab uses GetChsSQLWhere with
                // InChsStorageHistoryBLL.
                if (this.tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    InStorageHistoryBLL historyBll = new InStorageHistoryBLL();
                    // Rebinds the grid to the query result, after which InStorageColumnOrder
                    // applies the layout again.
                    dgvMdc.DataSource = historyBll.FindInStorage(GetSQLWhere());
                    InStorageColumnOrder();

                    // Export is offered only when this search returned at least one row.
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
                    InChsStorageHistoryBLL historyBll = new InChsStorageHistoryBLL();
                    dgvChsMdc.DataSource = historyBll.FindInChsStorage(GetChsSQLWhere());
                    InChsStorageColumnOrder();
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
                // A failure before the grid is rebound leaves the earlier results, label and
                // button state in place.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Exports the selected tab's grid through its ToExcel method. The file name is a fixed
            // prefix plus today's date formatted as yyMMdd, and this form is passed along.
            try
            {
                if (this.tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    // Only this branch copies the form's cursor onto the grid before exporting.
                    this.dgvMdc.Cursor = this.Cursor;
                    dgvMdc.ToExcel("药品入库历史" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    dgvChsMdc.ToExcel("中药入库历史" + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same handling as the other code combos. GetChsSQLWhere reads this combo's Tag as
        /// ProductionAreaCode.
        /// </summary>
        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionArea.SelectTagCode();
        }
        private void cboChsSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.SelectTagCode();
        }
        /// <summary>
        /// Enables the production area combo with its tick box and resets Tag and Text, so no
        /// earlier code survives a toggle.
        /// </summary>
        private void chkProductionArea_CheckedChanged(object sender, EventArgs e)
        {
            this.cboProductionArea.Enabled = chkProductionArea.Checked;

            //tag
            this.cboProductionArea.Tag = null;

            this.cboProductionArea.Text = "";
        }
        /// <summary>
        /// The Tag reset matters because GetChsSQLWhere reads this Tag as SupplyFactoryCode.
        /// </summary>
        private void chkChsSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            this.cboChsSupplyFactory.Enabled = this.chkChsSupplyFactory.Checked;

            //tag
            this.cboChsSupplyFactory.Tag = null;
            this.cboChsSupplyFactory.Text = "";
        }
        /// <summary>
        /// Enables the ID box with its tick box and clears it on both transitions.
        /// </summary>
        private void chkID_CheckedChanged(object sender, EventArgs e)
        {
            txtID.Enabled = this.chkID.Checked;
            txtID.Text = "";
        }
        private void chkChsName_CheckedChanged(object sender, EventArgs e)
        {
            txtChsName.Enabled = this.chkChsName.Checked;
            txtChsName.Text = "";
        }

        /// <summary>
        /// A cleared batch box means re-ticking never reuses a stale batch number.
        /// </summary>
        private void chkBatchNumber_CheckedChanged(object sender, EventArgs e)
        {
            txtBatchNumber.Enabled = this.chkBatchNumber.Checked;
            txtBatchNumber.Text = "";
        }

        /// <summary>
        /// Setting Text to empty keeps the user names that SetWork loaded into the item list.
        /// </summary>
        private void chkWork_CheckedChanged(object sender, EventArgs e)
        {
            txtWork.Enabled = this.chkWork.Checked;
            txtWork.Text = "";
        }

        private void chkChsWork_CheckedChanged(object sender, EventArgs e)
        {
            txtChsWork.Enabled = this.chkChsWork.Checked;
            txtChsWork.Text = "";
        }

        /// <summary>
        /// One export button serves both tabs, so switching tabs re-evaluates it from the newly
        /// shown grid's row count, using the same rule as btnFind_Click.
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
                if (dgvChsMdc.RowCount > 0)
                {
                    btnExcel.Enabled = true;
                }
                else
                {
                    btnExcel.Enabled = false;
                }
            }
        }

        #endregion

    }
}
