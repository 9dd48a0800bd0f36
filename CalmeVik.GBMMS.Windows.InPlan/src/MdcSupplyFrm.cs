/*
 * Runs a supplier registration form in one of two modes chosen when it is built: IsMdc true works
 * on Western medicines and false on Chinese medicines. In Chinese mode the shared supplier page,
 * with its grid and contact boxes, is moved into the Chinese tab set. On Load, Init builds the
 * three grids by hand, fills the supplier combos and loads the supplier list through InterPlanFCD.
 * Search, bulk delete and the add dialog all work from one where-clause string, built from the
 * filter checkboxes, date pickers, supplier combo Tag and pinyin box, which the facade then runs.
 * Single edits and supplier saves write their results straight into the selected grid row instead
 * of reloading. Excel export progress from either medicine grid is passed on through the Completed
 * event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;

///MdcSupplyFrm
///
///
/// 供应药品管理类
///
namespace CalmeVik.GBMMS.Windows.InPlan
{
    public partial class MdcSupplyFrm : Form
    {
        /// <summary>
        /// One facade instance serves every read, existence check, insert, update and delete on
        /// this form. Each call passes either a model object built from the edit boxes or a
        /// where-clause string built in this class.
        /// </summary>
        private InterPlanFCD interPlanFCD = new InterPlanFCD();

        /// <summary>
        /// Set only by the constructor and read throughout. True selects the Western-medicine tab,
        /// supplier lists and facade calls; false selects the Chinese-medicine ones. No other code
        /// assigns it, so the mode cannot change while the form is open.
        /// </summary>
        private bool IsMdc = false;

        #region 构造函数
        /// <summary>
        ///构造函数
        /// </summary>
        public MdcSupplyFrm(bool isMdc)
        {
            // The mode is stored before InitializeComponent, but nothing reads it until Init runs
            // from the Load handler. Tabs, grids and lists are therefore built only once the
            // controls exist and the form is about to appear.
            IsMdc = isMdc;
            InitializeComponent();
            // Mono raises no CellClick for a column header click, which the Add and Delete-all
            // headers need; .NET raises both events, so only Mono gets the header event too.
            if (Type.GetType("Mono.Runtime") != null)
            {
                this.dgvSupplyMdc.ColumnHeaderMouseClick += (s, e) => this.dgvSupplyMdc_CellClick(s, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
                this.dgvSupplyMdcChs.ColumnHeaderMouseClick += (s, e) => this.dgvSupplyMdcChs_CellClick(s, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
            }
        }
        #endregion
        #region Completed
        /// <summary>
        /// Percent-complete callback type for the Completed event. Init connects both medicine
        /// grids' ExcelCompelete events to Completing, which raises Completed with the grid's
        /// value.
        /// </summary>
        public delegate void CompleteHandler(int present);

        public event CompleteHandler Completed;

        private void Completing(int peresent)
        {
            // Forwards the value reported by the grid unchanged. The event is invoked directly, so
            // whoever opens the form must attach a Completed handler before either export button
            // is pressed.
            Completed(peresent);
        }
        #endregion

        #region Private Method
        #region 初始化Init
        /// <summary>
        /// 初始化Init
        /// </summary>
        private void Init()
        {
            // Only the supplier grid has auto-generation turned off, so it shows just the columns
            // from InitMdcFactoryGrid. The two medicine grids keep auto-generation, and their
            // layout methods are rerun after every bind.
            this.dgveSupplyFactoryMdc.AutoGenerateColumns = false;
            // Both top-level pages are removed here so that exactly one, picked by IsMdc below, is
            // shown.
            this.tbcMdc.TabPages.Clear();
            // Export progress from either medicine grid goes to Completing and from there out
            // through the Completed event.
            this.dgvSupplyMdc.ExcelCompelete+=new DataGridExtend.ToExcelHandler(Completing);
            this.dgvSupplyMdcChs.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
            // Passing true enables the contact, phone and memo boxes. The supplier combo is left
            // disabled for either value, so the supplier being edited can only be chosen by
            // selecting a row in the supplier grid.
            this.EnableSupplyFactoryMdc(true);
            // All three grids are built in both modes. The layout methods look columns up by name,
            // so each grid must be built before any data is bound to it.
            this.InitMdcFactoryGrid();
            this.InitMdcGrid();
            this.InitMdcChsGrid();
            if (IsMdc)
            {
                this.tbcMdc.TabPages.Add(this.tbpMdc);
                // The date filter defaults to the span from one year ago up to the current moment,
                // time of day included. It takes effect only once the date box is ticked.
                this.dtpLoginEnd.Value = DateTime.Now;
                this.dtpLoginStart.Value = DateTime.Now.AddYears(-1);
                // Fills the filter combo and the shared edit combo before the supplier grid loads.
                // The grid's Edit action looks up supplier codes among cboSupplyFactory's items,
                // so the list must be in place first.
                this.MdcSupplyFactory();
                this.ShowDataSupplyFactoryMdc(this.interPlanFCD.GetSupplyFactoryMdc());
            }
            else
            {
                this.tbcMdc.TabPages.Add(this.tbpMdcChs);
                // The supplier page is created inside tbcSupplyMdc. A WinForms control has only
                // one parent, so adding the page here moves it, and the same page, grid and edit
                // boxes then serve Chinese mode. The page is added first and becomes the selected
                // tab, so tbcSupplyMdcChs_SelectedIndexChanged runs no query while the pages are
                // added.
                this.tbcSupplyMdcChs.TabPages.Clear();
                this.tbcSupplyMdcChs.TabPages.Add(this.tbpSupplyFactory);
                this.tbcSupplyMdcChs.TabPages.Add(this.tbpSupplyMdcChs);
                // The Chinese page's own pickers get the same default span: one year back from now
                // up to now.
                this.dtpLoginEndMdc.Value = DateTime.Now;
                this.dtpLoginStartMdc.Value = DateTime.Now.AddYears(-1);
                // Same order as the Western branch. Here both combos receive the Chinese supplier
                // list and the supplier grid is loaded from the Chinese supplier table.
                this.MdcChsSupplyFactory();
                this.ShowDataSupplyFactoryMdc(this.interPlanFCD.GetSupplyFactoryMdcChs());
            }
        }
        #endregion

        #region 显示数据ShowData
        /// <summary>
        /// 显示数据ShowData
        /// </summary>
        private void ShowData()
        {
            // Reloads only the supplier grid, from the table that matches the current mode. It
            // runs after the supplier detail dialog closes, so edits made there show up.
            if (IsMdc)
            {
                this.ShowDataSupplyFactoryMdc(this.interPlanFCD.GetSupplyFactoryMdc());
            }
            else
            {
                ShowDataSupplyFactoryMdc(this.interPlanFCD.GetSupplyFactoryMdcChs());
            }
        }
        #endregion

        #region 转义SQL字符串中的单引号EscapeSql
        /// <summary>
        /// 转义SQL字符串中的单引号EscapeSql
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so that a value stays inside its quoted literal; for
            // example ab'c becomes ab''c. A null value passes through as null, and string.Format
            // then writes it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 获取药品基础信息表的sql语句GetMdcSQLWhere
        /// <summary>
        ///  获取药品基础信息表的sql语句GetMdcSQLWhere
        /// </summary>
        /// <returns></returns>
        private string GetMdcSQLWhere()
        {
            // A single space means no clause has been added yet. Later steps compare against it to
            // choose between starting with where and appending with and. It is also the value
            // returned when no filter is active.
            string strWhere = " ";
            if (this.chkLoginDate.Checked)
            {
                // Both bounds are the pickers' full DateTime values, formatted by the current
                // culture and wrapped in Cdate, and both ends are inclusive. The time of day in
                // each Value is part of the bound even though the pickers show only the date.
                strWhere = string.Format(" where LoginDate >=Cdate('{0}') and LoginDate<=cdate('{1}') ", this.dtpLoginStart.Value, this.dtpLoginEnd.Value);
            }
            if (this.ckbSupplyFactory.Checked)
            {
                // Falls back to a single space when the combo's Tag was never set, that is when no
                // supplier has been selected in this combo since the form opened.
                string supplyFactoryCode = " ";
                if (this.cboSupplyFactoryMdc.Tag!=null)
                {
                    // Tag holds the Code of the last selected Bind, set in
                    // cboSupplyFactoryMdc_SelectedIndexChanged. Nothing clears it when the box is
                    // unticked, so ticking the box again reuses the previous supplier.
                    supplyFactoryCode = this.cboSupplyFactoryMdc.Tag as string;
                }
                if (strWhere.Equals(" "))
                {
                    strWhere = string.Format(" where SupplyFactoryCode ='{0}' ", EscapeSql(supplyFactoryCode));
                }
                else
                {
                    strWhere += string.Format(" and  SupplyFactoryCode ='{0}' ", EscapeSql(supplyFactoryCode));
                }
            }
            // The pinyin code is a prefix match: typing gm matches every ChsCode that starts with
            // gm. Quotes in the typed text are doubled first.
            if (!this.txtMdcCode.Text.Equals(""))
            {
                if (strWhere.Equals(" "))
                {
                    strWhere = string.Format(" where  ChsCode like '{0}%' ", EscapeSql(this.txtMdcCode.Text));
                }
                else
                {
                    // Trace: with the date unticked, supplier code S01 ticked and gm typed, the
                    // result is " where SupplyFactoryCode ='S01'  and ChsCode like 'gm%'". With
                    // all three filters off, the result is the single space.
                    strWhere += string.Format(" and ChsCode like '{0}%'", EscapeSql(this.txtMdcCode.Text));
                }
            }
            return strWhere;
        }
        #endregion

        #region 获取药品基础信息表的sql语句GetMdcChsSQLWhere
        /// <summary>
        ///  获取药品基础信息表的sql语句GetMdcChsSQLWhere
        /// </summary>
        /// <returns></returns>
        private string GetMdcChsSQLWhere()
        {
            // Mirror of GetMdcSQLWhere for the Chinese page, reading that page's own checkboxes,
            // pickers, combo Tag and pinyin box. The two methods must stay in step, because
            // search, add and bulk delete all reuse their result.
            string strWhere = " ";
            if (this.chkLoginDateMdc.Checked)
            {
                // Inclusive LoginDate range taken from the Chinese page's pickers; the time of day
                // in each Value forms part of each bound.
                strWhere = string.Format(" where LoginDate >=Cdate('{0}') and LoginDate<=cdate('{1}') ", this.dtpLoginStartMdc.Value, this.dtpLoginEndMdc.Value);
            }
            if (this.chkSupplyFactoryMdcChs.Checked)
            {
                string supplyFactoryCode = " ";
                // Only a selection change updates Tag. Text typed or shown in this combo is not
                // read here; only the stored code is used.
                if (this.cboSupplyFactoryMdcChs.Tag!=null)
                {
                    supplyFactoryCode = this.cboSupplyFactoryMdcChs.Tag as string;
                }
                if (strWhere.Equals(" "))
                {
                    strWhere = string.Format(" where SupplyFactoryCode ='{0}' ", EscapeSql(supplyFactoryCode));
                }
                else
                {
                    strWhere += string.Format(" and  SupplyFactoryCode ='{0}' ", EscapeSql(supplyFactoryCode));
                }
            }
            if (!this.txtMdcChsCode.Text.Equals(""))
            {
                if (strWhere.Equals(" "))
                {
                    strWhere = string.Format(" where  ChsCode like '{0}%' ", EscapeSql(this.txtMdcChsCode.Text));
                }
                else
                {
                    strWhere += string.Format(" and ChsCode like '{0}%'", EscapeSql(this.txtMdcChsCode.Text));
                }
            }
            return strWhere;
        }
        #endregion

        #region 显示药品数据ShowDataSupplyMdc
        /// <summary>
        /// 显示药品数据ShowDataSupplyMdc
        /// </summary>
        private void ShowDataSupplyMdc(System.Data.DataTable tbl)
        {
            // The new table replaces the previous binding entirely. A null table throws on the
            // count line below, and every caller of this method runs inside a try/catch that shows
            // the message.
            this.dgvSupplyMdc.DataSource = tbl;
            // The status label shows the row count of the bound table; for example, 12 rows gives
            // 当前12记录！.
            this.lblMsg.Text = string.Format("当前{0}记录！", tbl.Rows.Count);
            // The layout is reapplied after every bind because this grid still auto-generates
            // columns, and binding can change display positions. The hidden code, ID and pinyin
            // columns are hidden again here as well.
            this.GridColumnOrder();
        }
        #endregion
        #region 显示中药数据ShowDataSupplyMdcChs
        /// <summary>
        /// 显示中药数据ShowDataSupplyMdcChs
        /// </summary>
        private void ShowDataSupplyMdcChs(System.Data.DataTable tbl)
        {
            // Same steps as ShowDataSupplyMdc, applied to the Chinese grid, its own status label
            // and GridChsColumnOrder.
            this.dgvSupplyMdcChs.DataSource = tbl;
            this.lblMsgChs.Text = string.Format("当前{0}记录！", tbl.Rows.Count);
            this.GridChsColumnOrder();
        }
        #endregion
        #region 显示供应厂商数据ShowDataSupplyFactoryMdc
        /// <summary>
        ///显示供应厂商数据ShowDataSupplyFactoryMdc
        /// </summary>
        private void ShowDataSupplyFactoryMdc(System.Data.DataTable tbl)
        {
            this.dgveSupplyFactoryMdc.DataSource = tbl;
            // Column order and widths are reapplied on every reload. Auto-generation is off for
            // this grid, so only the columns built in InitMdcFactoryGrid exist.
            this.MdcFactoryGridColumnOrder();
        }
        #endregion
        #region 显示数据ShowData
        /// <summary>
        /// 显示数据ShowData
        /// </summary>
        private void ShowData(SupplyFactoryMdcView supplyFactoryMdc)
        {   
            // Assigning Text to this drop-down-list combo selects the item whose name matches, if
            // one exists. btnSave_Click reads SelectedItem, so a save targets whatever item this
            // assignment leaves selected.
            this.cboSupplyFactory.Text = supplyFactoryMdc.SupplyFactory;
            this.txtContactPerson.Text = supplyFactoryMdc.ContactPerson;
            this.txtTelephone.Text = supplyFactoryMdc.Telephone;
            this.txtMemo.Text = supplyFactoryMdc.Memo;
        }
        #endregion
        #region 显示行数据
        /// <summary>
        /// 显示行数据
        /// </summary>
        /// <param name="supplyFactoryMdc"></param>
        private void ShowRow(SupplyFactoryMdc supplyFactoryMdc)
        {
            // Writes the saved contact fields into the selected supplier row without reloading;
            // the supplier name and code cells are left as they are. SelectedRows[0] throws when
            // no row is selected, and btnSave_Click's catch reports it.
            this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["ContactPerson"].Value = supplyFactoryMdc.ContactPerson;
            this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Memo"].Value = supplyFactoryMdc.Memo;
            this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Telephone"].Value = supplyFactoryMdc.Telephone;
        }
        #endregion

        #region 供应厂商 MdcSupplyFactory
        private void MdcSupplyFactory()
        {
            // Items are cleared before AddRange, so repeated calls, such as the one after the
            // supplier base-info dialog, do not duplicate entries.
            this.cboSupplyFactoryMdc.Items.Clear();
            this.cboSupplyFactoryMdc.ValueMember = "Code";
            this.cboSupplyFactoryMdc.DisplayMember = "Name";
            // Each element is later cast back to Bind and its Code and Name are read by the
            // selection handlers, Add and btnSave_Click. DisplayMember makes Name the text shown.
            this.cboSupplyFactoryMdc.Items.AddRange(CommonFCD.GetMdsSupplyFactory());
            // The shared edit combo receives a separate copy of the same Western list. The
            // supplier grid's Edit action matches row names against these items to find a supplier
            // code.
            this.cboSupplyFactory.Items.Clear();
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsSupplyFactory());
        }
        #endregion
        #region 供应厂商 MdcChsSupplyFactory
        private void MdcChsSupplyFactory()
        {
            // Chinese-mode counterpart. The Chinese filter combo and the shared edit combo both
            // receive the Chinese supplier list, replacing whatever was there before.
            this.cboSupplyFactoryMdcChs.Items.Clear();
            this.cboSupplyFactoryMdcChs.ValueMember = "Code";
            this.cboSupplyFactoryMdcChs.DisplayMember = "Name";
            this.cboSupplyFactoryMdcChs.Items.AddRange(CommonFCD.GetMdsChsSupplyFactory());
            this.cboSupplyFactory.Items.Clear();
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsChsSupplyFactory());
        }
        #endregion
        #region 药品的Grid布局InitMdcGrid
        /// <summary>
        /// 药品的Grid布局InitMdcGrid
        /// </summary>
        private void InitMdcGrid()
        {
            // Columns are rebuilt from scratch. Each column's Name equals its DataPropertyName, so
            // bound table columns with those names fill them and the rest of the form can address
            // cells by that name.
            this.dgvSupplyMdc.Columns.Clear();
            System.Windows.Forms.DataGridViewTextBoxColumn idColum = new DataGridViewTextBoxColumn();
            idColum.HeaderText = "ID";
            idColum.DataPropertyName = "ID";
            idColum.Name = "ID";
            this.dgvSupplyMdc.Columns.Add(idColum);
            System.Windows.Forms.DataGridViewTextBoxColumn nameColum = new DataGridViewTextBoxColumn();
            nameColum.HeaderText = "通用名称";
            nameColum.DataPropertyName = "Name";
            nameColum.Name = "Name";
            this.dgvSupplyMdc.Columns.Add(nameColum);
            System.Windows.Forms.DataGridViewTextBoxColumn codeColum = new DataGridViewTextBoxColumn();
            codeColum.HeaderText = "拼音码";
            codeColum.DataPropertyName = "ChsCode";
            codeColum.Name = "ChsCode";
            this.dgvSupplyMdc.Columns.Add(codeColum);
            System.Windows.Forms.DataGridViewTextBoxColumn unitColum = new DataGridViewTextBoxColumn();
            unitColum.HeaderText = "单位";
            unitColum.DataPropertyName = "Unit";
            unitColum.Name = "Unit";
            this.dgvSupplyMdc.Columns.Add(unitColum);
            // Price uses the library's numeric column with two decimal places; the Chinese grid
            // uses four.
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn priceColum = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            priceColum.HeaderText = "进价";
            priceColum.DataPropertyName = "Price";
            priceColum.Name = "Price";
            priceColum.DecimalLength = 2;
            this.dgvSupplyMdc.Columns.Add(priceColum);
            System.Windows.Forms.DataGridViewTextBoxColumn productionColum = new DataGridViewTextBoxColumn();
            productionColum.HeaderText = "生产厂商";
            productionColum.DataPropertyName = "ProductionFactory";
            productionColum.Name = "ProductionFactory";
            this.dgvSupplyMdc.Columns.Add(productionColum);
            System.Windows.Forms.DataGridViewTextBoxColumn licenseColum = new DataGridViewTextBoxColumn();
            licenseColum.HeaderText = "批准文号";
            licenseColum.DataPropertyName = "LicenseTitle";
            licenseColum.Name = "LicenseTitle";
            this.dgvSupplyMdc.Columns.Add(licenseColum);
            System.Windows.Forms.DataGridViewTextBoxColumn standardsColum = new DataGridViewTextBoxColumn();
            standardsColum.HeaderText = "规格";
            standardsColum.DataPropertyName = "Standards";
            standardsColum.Name = "Standards";
            this.dgvSupplyMdc.Columns.Add(standardsColum);
            System.Windows.Forms.DataGridViewTextBoxColumn supplyFactoryColum = new DataGridViewTextBoxColumn();
            supplyFactoryColum.HeaderText = "供应厂商";
            supplyFactoryColum.DataPropertyName = "SupplyFactory";
            supplyFactoryColum.Name = "SupplyFactory";
            this.dgvSupplyMdc.Columns.Add(supplyFactoryColum);
            // Registration date uses the library's calendar column. The grid is read-only, so this
            // column only displays LoginDate.
            CalmeVik.CSharp.Ctrl.CalendarColumn loginDateColum = new CalmeVik.CSharp.Ctrl.CalendarColumn();
            loginDateColum.HeaderText = "登记时间";
            loginDateColum.DataPropertyName = "LoginDate";
            loginDateColum.Name = "LoginDate";
            this.dgvSupplyMdc.Columns.Add(loginDateColum);
            System.Windows.Forms.DataGridViewTextBoxColumn drugFormCodeColum = new DataGridViewTextBoxColumn();
            drugFormCodeColum.HeaderText = "剂型代码";
            drugFormCodeColum.DataPropertyName = "DrugFormCode";
            drugFormCodeColum.Name = "DrugFormCode";
            this.dgvSupplyMdc.Columns.Add(drugFormCodeColum);
            System.Windows.Forms.DataGridViewTextBoxColumn drugFormColum = new DataGridViewTextBoxColumn();
            drugFormColum.HeaderText = "剂型";
            drugFormColum.DataPropertyName = "DrugForm";
            drugFormColum.Name = "DrugForm";
            this.dgvSupplyMdc.Columns.Add(drugFormColum);
            System.Windows.Forms.DataGridViewTextBoxColumn unitCodeColum = new DataGridViewTextBoxColumn();
            unitCodeColum.HeaderText = "单位代码";
            unitCodeColum.DataPropertyName = "UnitCode";
            unitCodeColum.Name = "UnitCode";
            this.dgvSupplyMdc.Columns.Add(unitCodeColum);
            System.Windows.Forms.DataGridViewTextBoxColumn productionCodeColum = new DataGridViewTextBoxColumn();
            productionCodeColum.HeaderText = "生产厂商代码";
            productionCodeColum.DataPropertyName = "ProductionFactoryCode";
            productionCodeColum.Name = "ProductionFactoryCode";
            this.dgvSupplyMdc.Columns.Add(productionCodeColum);
            System.Windows.Forms.DataGridViewTextBoxColumn supplyFactoryCodeColum = new DataGridViewTextBoxColumn();
            supplyFactoryCodeColum.HeaderText = "供应厂商代码";
            supplyFactoryCodeColum.DataPropertyName = "SupplyFactoryCode";
            supplyFactoryCodeColum.Name = "SupplyFactoryCode";
            this.dgvSupplyMdc.Columns.Add(supplyFactoryCodeColum);
            // The three image columns have no DataPropertyName, so they hold no data and act as
            // buttons. dgvSupplyMdc_CellClick dispatches on their Names: Add, Edit and Delete.
            System.Windows.Forms.DataGridViewImageColumn add = new DataGridViewImageColumn();
            add.HeaderText = "添加";
            add.Name = "Add";
            add.Image = Properties.Resources.FORMATDO;
            add.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdc.Columns.Add(add);

            System.Windows.Forms.DataGridViewImageColumn edit = new DataGridViewImageColumn();
            edit.HeaderText = "修改";
            edit.Name = "Edit";
            edit.Image = Properties.Resources.FORMATED;
            edit.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdc.Columns.Add(edit);

            System.Windows.Forms.DataGridViewImageColumn delete = new DataGridViewImageColumn();
            // The header text means delete-all. Clicking this column's header (row index -1)
            // deletes every row that matches the current filter, while clicking one of its cells
            // deletes only that row.
            delete.HeaderText = "全部删除";
            delete.Name = "Delete";
            delete.Image = Properties.Resources.Delete1;
            delete.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdc.Columns.Add(delete);
            // Order and visibility are applied immediately, so the grid has its final layout even
            // before any data is bound.
            this.GridColumnOrder();
        }
        #endregion
        #region 药品的Grid布局GridColumnOrder
        /// <summary>
        /// 药品的Grid布局GridColumnOrder
        /// </summary>
        private void GridColumnOrder()
        {
            // Supplier name is moved to the far left and the action columns to the right. Every
            // name used here must exist, because the name indexer returns null for an unknown
            // column and the assignment then throws.
            this.dgvSupplyMdc.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvSupplyMdc.Columns["Name"].DisplayIndex = 1;
            this.dgvSupplyMdc.Columns["DrugForm"].DisplayIndex = 2;   
            this.dgvSupplyMdc.Columns["ProductionFactory"].DisplayIndex = 3;
            this.dgvSupplyMdc.Columns["LicenseTitle"].DisplayIndex = 4;
            this.dgvSupplyMdc.Columns["Standards"].DisplayIndex = 5;
            this.dgvSupplyMdc.Columns["Unit"].DisplayIndex = 6;
            this.dgvSupplyMdc.Columns["Price"].DisplayIndex = 7;
            this.dgvSupplyMdc.Columns["LoginDate"].DisplayIndex = 8;
            this.dgvSupplyMdc.Columns["UnitCode"].DisplayIndex = 9;
            this.dgvSupplyMdc.Columns["ProductionFactoryCode"].DisplayIndex = 10;
            this.dgvSupplyMdc.Columns["SupplyFactoryCode"].DisplayIndex = 11;
            this.dgvSupplyMdc.Columns["Add"].DisplayIndex = 12;
            this.dgvSupplyMdc.Columns["Edit"].DisplayIndex = 13;
            this.dgvSupplyMdc.Columns["Delete"].DisplayIndex = 14;
            this.dgvSupplyMdc.Columns["Name"].Width = 100;
            this.dgvSupplyMdc.Columns["Unit"].Width = 40;
            this.dgvSupplyMdc.Columns["Price"].Width = 55;
            this.dgvSupplyMdc.Columns["ProductionFactory"].Width = 80;
            this.dgvSupplyMdc.Columns["LicenseTitle"].Width = 60;
            this.dgvSupplyMdc.Columns["Standards"].Width = 60;
            this.dgvSupplyMdc.Columns["SupplyFactory"].Width = 80;
            this.dgvSupplyMdc.Columns["LoginDate"].Width = 70;
            this.dgvSupplyMdc.Columns["Add"].Width = 40;
            this.dgvSupplyMdc.Columns["Edit"].Width = 40;
            this.dgvSupplyMdc.Columns["Delete"].Width = 40;
            this.dgvSupplyMdc.Columns["DrugForm"].Width = 40;
            this.dgvSupplyMdc.RowHeadersWidth = 25;
            // The code, ID and pinyin columns stay in the grid but hidden, because Delete, Edit
            // and the row-to-model conversion read or write them by name.
            this.dgvSupplyMdc.Columns["ProductionFactoryCode"].Visible = false;
            this.dgvSupplyMdc.Columns["SupplyFactoryCode"].Visible = false;
            this.dgvSupplyMdc.Columns["UnitCode"].Visible = false;
            this.dgvSupplyMdc.Columns["DrugFormCode"].Visible = false;
            this.dgvSupplyMdc.Columns["ID"].Visible = false;
            this.dgvSupplyMdc.Columns["ChsCode"].Visible = false;
        }
        #endregion
        #region 中药的Grid布局GridChsColumnOrder
        /// <summary>
        /// 中药的Grid布局GridChsColumnOrder
        /// </summary>
        private void GridChsColumnOrder()
        {
            // The Chinese grid has no drug-form or licence columns and shows ProductionArea where
            // the Western grid shows ProductionFactory. Its action columns sit right after
            // LoginDate.
            this.dgvSupplyMdcChs.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvSupplyMdcChs.Columns["Name"].DisplayIndex = 1;
            this.dgvSupplyMdcChs.Columns["Standards"].DisplayIndex = 2;
            this.dgvSupplyMdcChs.Columns["ProductionArea"].DisplayIndex = 3;
            this.dgvSupplyMdcChs.Columns["Unit"].DisplayIndex = 4;
            this.dgvSupplyMdcChs.Columns["Price"].DisplayIndex = 5;
            this.dgvSupplyMdcChs.Columns["LoginDate"].DisplayIndex = 6;
            this.dgvSupplyMdcChs.Columns["UnitCode"].DisplayIndex = 11;
            this.dgvSupplyMdcChs.Columns["ProductionAreaCode"].DisplayIndex = 10;
            this.dgvSupplyMdcChs.Columns["SupplyFactoryCode"].DisplayIndex = 11;
            this.dgvSupplyMdcChs.Columns["Add"].DisplayIndex = 7;
            this.dgvSupplyMdcChs.Columns["Edit"].DisplayIndex = 8;
            this.dgvSupplyMdcChs.Columns["Delete"].DisplayIndex = 9;
            this.dgvSupplyMdcChs.Columns["Name"].Width = 100;
            this.dgvSupplyMdcChs.Columns["Unit"].Width = 40;
            this.dgvSupplyMdcChs.Columns["Price"].Width = 80;
            this.dgvSupplyMdcChs.Columns["ProductionArea"].Width = 100;
            this.dgvSupplyMdcChs.Columns["Standards"].Width = 60;
            this.dgvSupplyMdcChs.Columns["SupplyFactory"].Width = 140;
            this.dgvSupplyMdcChs.Columns["LoginDate"].Width = 70;
            this.dgvSupplyMdcChs.Columns["Add"].Width = 40;
            this.dgvSupplyMdcChs.Columns["Edit"].Width = 40;
            this.dgvSupplyMdcChs.Columns["Delete"].Width = 40;
            this.dgvSupplyMdcChs.RowHeadersWidth = 25;
            // Hidden columns still carry the values that EditChs, DeleteChs and the row-to-model
            // conversion need.
            this.dgvSupplyMdcChs.Columns["ID"].Visible = false;
            this.dgvSupplyMdcChs.Columns["UnitCode"].Visible = false;
            this.dgvSupplyMdcChs.Columns["ProductionAreaCode"].Visible = false;
            this.dgvSupplyMdcChs.Columns["SupplyFactoryCode"].Visible = false;
            this.dgvSupplyMdcChs.Columns["ChsCode"].Visible = false;
        }
        #endregion
        #region 中药的列布局InitMdcChsGrid
        /// <summary>
        /// 中药的列布局InitMdcChsGrid
        /// </summary>
        private void InitMdcChsGrid()
        {
            // Built like InitMdcGrid but with the Chinese medicine fields. The column Names must
            // match those used in GridChsColumnOrder and EditChs exactly.
            this.dgvSupplyMdcChs.Columns.Clear();
            System.Windows.Forms.DataGridViewTextBoxColumn idColum = new DataGridViewTextBoxColumn();
            idColum.HeaderText = "ID";
            idColum.DataPropertyName = "ID";
            idColum.Name = "ID";
            this.dgvSupplyMdcChs.Columns.Add(idColum);
            System.Windows.Forms.DataGridViewTextBoxColumn nameColum = new DataGridViewTextBoxColumn();
            nameColum.HeaderText = "名称";
            nameColum.DataPropertyName = "Name";
            nameColum.Name = "Name";
            this.dgvSupplyMdcChs.Columns.Add(nameColum);
            System.Windows.Forms.DataGridViewTextBoxColumn codeColum = new DataGridViewTextBoxColumn();
            codeColum.HeaderText = "拼音码";
            codeColum.DataPropertyName = "ChsCode";
            codeColum.Name = "ChsCode";
            this.dgvSupplyMdcChs.Columns.Add(codeColum);
            System.Windows.Forms.DataGridViewTextBoxColumn unitColum = new DataGridViewTextBoxColumn();
            unitColum.HeaderText = "单位";
            unitColum.DataPropertyName = "Unit";
            unitColum.Name = "Unit";
            this.dgvSupplyMdcChs.Columns.Add(unitColum);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn priceColum = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            priceColum.HeaderText = "进价";
            priceColum.DataPropertyName = "Price";
            priceColum.Name = "Price";
            // Four decimal places for Chinese-medicine purchase prices, against two for Western
            // medicines.
            priceColum.DecimalLength = 4;
            this.dgvSupplyMdcChs.Columns.Add(priceColum);
            System.Windows.Forms.DataGridViewTextBoxColumn productionColum = new DataGridViewTextBoxColumn();
            productionColum.HeaderText = "产地";
            productionColum.DataPropertyName = "ProductionArea";
            productionColum.Name = "ProductionArea";
            this.dgvSupplyMdcChs.Columns.Add(productionColum);
            System.Windows.Forms.DataGridViewTextBoxColumn standardsColum = new DataGridViewTextBoxColumn();
            standardsColum.HeaderText = "规格";
            standardsColum.DataPropertyName = "Standards";
            standardsColum.Name = "Standards";
            this.dgvSupplyMdcChs.Columns.Add(standardsColum);
            System.Windows.Forms.DataGridViewTextBoxColumn supplyFactoryColum = new DataGridViewTextBoxColumn();
            supplyFactoryColum.HeaderText = "供应厂商";
            supplyFactoryColum.DataPropertyName = "SupplyFactory";
            supplyFactoryColum.Name = "SupplyFactory";
            this.dgvSupplyMdcChs.Columns.Add(supplyFactoryColum);
            CalmeVik.CSharp.Ctrl.CalendarColumn loginDateColum = new CalmeVik.CSharp.Ctrl.CalendarColumn();
            loginDateColum.HeaderText = "登记时间";
            loginDateColum.DataPropertyName = "LoginDate";
            loginDateColum.Name = "LoginDate";
            this.dgvSupplyMdcChs.Columns.Add(loginDateColum);
            System.Windows.Forms.DataGridViewTextBoxColumn unitCodeColum = new DataGridViewTextBoxColumn();
            unitCodeColum.HeaderText = "单位代码";
            unitCodeColum.DataPropertyName = "UnitCode";
            unitCodeColum.Name = "UnitCode";
            this.dgvSupplyMdcChs.Columns.Add(unitCodeColum);
            System.Windows.Forms.DataGridViewTextBoxColumn productionCodeColum = new DataGridViewTextBoxColumn();
            productionCodeColum.HeaderText = "出产地区代码";
            productionCodeColum.DataPropertyName = "ProductionAreaCode";
            productionCodeColum.Name = "ProductionAreaCode";
            this.dgvSupplyMdcChs.Columns.Add(productionCodeColum);
            System.Windows.Forms.DataGridViewTextBoxColumn supplyFactoryCodeColum = new DataGridViewTextBoxColumn();
            supplyFactoryCodeColum.HeaderText = "供应厂商代码";
            supplyFactoryCodeColum.DataPropertyName = "SupplyFactoryCode";
            supplyFactoryCodeColum.Name = "SupplyFactoryCode";
            this.dgvSupplyMdcChs.Columns.Add(supplyFactoryCodeColum);
            System.Windows.Forms.DataGridViewImageColumn add = new DataGridViewImageColumn();
            add.HeaderText = "添加";
            add.Name = "Add";
            add.Image = Properties.Resources.FORMATDO;
            add.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdcChs.Columns.Add(add);

            System.Windows.Forms.DataGridViewImageColumn edit = new DataGridViewImageColumn();
            edit.HeaderText = "修改";
            edit.Name = "Edit";
            edit.Image = Properties.Resources.FORMATED;
            edit.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdcChs.Columns.Add(edit);

            System.Windows.Forms.DataGridViewImageColumn delete = new DataGridViewImageColumn();
            delete.HeaderText = "全部删除";
            delete.Name = "Delete";
            delete.Image = Properties.Resources.Delete1;
            delete.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdcChs.Columns.Add(delete);
            this.GridChsColumnOrder();
        }
        #endregion
        #region 供应厂商Grid布局InitMdcFactoryGrid
        /// <summary>
        /// 供应厂商Grid布局InitMdcFactoryGrid
        /// </summary>
        private void InitMdcFactoryGrid()
        {
            // Supplier grid columns. The code column is kept but hidden, because the Delete action
            // reads SupplyFactoryCode from the selected row.
            this.dgveSupplyFactoryMdc.Columns.Clear();
            System.Windows.Forms.DataGridViewTextBoxColumn supplyFactoryColum = new DataGridViewTextBoxColumn();
            supplyFactoryColum.HeaderText = "供应厂商";
            supplyFactoryColum.DataPropertyName = "SupplyFactory";
            supplyFactoryColum.Name = "SupplyFactory";
            this.dgveSupplyFactoryMdc.Columns.Add(supplyFactoryColum);
            System.Windows.Forms.DataGridViewTextBoxColumn supplyFactoryCodeColum = new DataGridViewTextBoxColumn();
            supplyFactoryCodeColum.HeaderText = "供应厂商代码";
            supplyFactoryCodeColum.DataPropertyName = "SupplyFactoryCode";
            supplyFactoryCodeColum.Name = "SupplyFactoryCode";
            this.dgveSupplyFactoryMdc.Columns.Add(supplyFactoryCodeColum);
            System.Windows.Forms.DataGridViewTextBoxColumn contactPersonColum = new DataGridViewTextBoxColumn();
            contactPersonColum.HeaderText = "联系人";
            contactPersonColum.DataPropertyName = "ContactPerson";
            contactPersonColum.Name = "ContactPerson";
            this.dgveSupplyFactoryMdc.Columns.Add(contactPersonColum);
            System.Windows.Forms.DataGridViewTextBoxColumn telephoneColum = new DataGridViewTextBoxColumn();
            telephoneColum.HeaderText = "联系电话";
            telephoneColum.DataPropertyName = "Telephone";
            telephoneColum.Name = "Telephone";
            this.dgveSupplyFactoryMdc.Columns.Add(telephoneColum);
            System.Windows.Forms.DataGridViewTextBoxColumn memoColum = new DataGridViewTextBoxColumn();
            memoColum.HeaderText = "备注";
            memoColum.DataPropertyName = "Memo";
            memoColum.Name = "Memo";
            this.dgveSupplyFactoryMdc.Columns.Add(memoColum);

            // Edit opens the supplier detail dialog, and Delete clears the supplier's contact
            // details and its supplied medicines. Both are dispatched by Name in
            // dgveSupplyFactoryMdc_CellClick.
            System.Windows.Forms.DataGridViewImageColumn edit = new DataGridViewImageColumn();
            edit.HeaderText = "修改详细信息";
            edit.Name = "Edit";
            edit.Image = Properties.Resources.FORMATED;
            edit.ImageLayout = DataGridViewImageCellLayout.Zoom;
            edit.Width = 40;
            this.dgveSupplyFactoryMdc.Columns.Add(edit);

            System.Windows.Forms.DataGridViewImageColumn delete = new DataGridViewImageColumn();
            delete.HeaderText = "清除";
            delete.Name = "Delete";
            delete.Image = Properties.Resources.clipboard32;
            delete.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveSupplyFactoryMdc.Columns.Add(delete);
            this.MdcFactoryGridColumnOrder();
        }
        #endregion
        #region 供应厂商GridColumnOrder
        /// <summary>
        /// 供应厂商GridColumnOrder
        /// </summary>
        private void MdcFactoryGridColumnOrder()
        {
   
            // Only the data columns and Delete are positioned here; Edit's width comes from
            // InitMdcFactoryGrid. This runs after every reload and once more when the form is
            // shown.
            this.dgveSupplyFactoryMdc.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgveSupplyFactoryMdc.Columns["ContactPerson"].DisplayIndex = 1;
            this.dgveSupplyFactoryMdc.Columns["Telephone"].DisplayIndex = 2;
            this.dgveSupplyFactoryMdc.Columns["Memo"].DisplayIndex = 3;
            this.dgveSupplyFactoryMdc.Columns["Delete"].DisplayIndex = 4;
            this.dgveSupplyFactoryMdc.Columns["SupplyFactory"].Width = 120;
            this.dgveSupplyFactoryMdc.Columns["ContactPerson"].Width = 80;
            this.dgveSupplyFactoryMdc.Columns["Telephone"].Width = 140;
            this.dgveSupplyFactoryMdc.Columns["Memo"].Width = 250;
            this.dgveSupplyFactoryMdc.Columns["Delete"].Width = 40;
            this.dgveSupplyFactoryMdc.RowHeadersWidth = 25;
            this.dgveSupplyFactoryMdc.Columns["SupplyFactoryCode"].Visible = false;
        }
        #endregion

        ///药品的基础事件

        #region 添加药品的供应表Add()
        /// <summary>
        /// 添加药品的供应表Add()
        /// </summary>
        private void Add()
        {
            // Starts from an empty view. The supplier is pre-filled only when the supplier filter
            // is ticked and an item is selected, so a new entry defaults to the supplier being
            // browsed.
            SupplyMdcView supplyMdcView = new SupplyMdcView();
            if (this.ckbSupplyFactory.Checked)
            {
                if (this.cboSupplyFactoryMdc.SelectedItem != null)
                {
                    Bind supplyFactory = this.cboSupplyFactoryMdc.SelectedItem as Bind;
                    supplyMdcView.SupplyFactory = supplyFactory.Name;
                    supplyMdcView.SupplyFactoryCode = supplyFactory.Code;
                }
            }
            // This method writes nothing itself. On OK the grid is queried again with the current
            // filter, so the new entry appears only if it matches that filter.
            SupplyMdcEdit commonMdcEdit = new SupplyMdcEdit(supplyMdcView);
            if (commonMdcEdit.ShowDialog() == DialogResult.OK)
            {
                this.ShowDataSupplyMdc(this.interPlanFCD.GetSupplyMdc(this.GetMdcSQLWhere()));
            }
        }
        #endregion
        #region 编辑药品的供应表Edit()
        /// <summary>
        /// 编辑药品的供应表Edit()
        /// </summary>
        private void Edit()
        {
            // Tool.ToModelValue builds the view from dgvSupplyMdc. On OK the dialog's
            // SelectSupplyMdc values are copied back cell by cell, so the row updates in place
            // with no new query and keeps its position even if it no longer matches the filter.
            SupplyMdcView supplyMdcView = Tool.ToModelValue(this.dgvSupplyMdc, new SupplyMdcView()) as SupplyMdcView;
            SupplyMdcEdit supplyMdcEdit = new SupplyMdcEdit(supplyMdcView);
            if (supplyMdcEdit.ShowDialog() == DialogResult.OK)
            {
                // Every cell named in this block must exist in the grid. A field added to the
                // dialog's result needs a column in InitMdcGrid and a line here.
                this.dgvSupplyMdc.SelectedRows[0].Cells["Name"].Value = supplyMdcEdit.SelectSupplyMdc.Name;
                this.dgvSupplyMdc.SelectedRows[0].Cells["ChsCode"].Value = supplyMdcEdit.SelectSupplyMdc.ChsCode;
                this.dgvSupplyMdc.SelectedRows[0].Cells["DrugForm"].Value = supplyMdcEdit.SelectSupplyMdc.DrugForm;
                this.dgvSupplyMdc.SelectedRows[0].Cells["DrugFormCode"].Value = supplyMdcEdit.SelectSupplyMdc.DrugFormCode;
                this.dgvSupplyMdc.SelectedRows[0].Cells["ID"].Value = supplyMdcEdit.SelectSupplyMdc.ID;
                this.dgvSupplyMdc.SelectedRows[0].Cells["LicenseTitle"].Value = supplyMdcEdit.SelectSupplyMdc.LicenseTitle;
                this.dgvSupplyMdc.SelectedRows[0].Cells["LoginDate"].Value = supplyMdcEdit.SelectSupplyMdc.LoginDate;
                this.dgvSupplyMdc.SelectedRows[0].Cells["Price"].Value = supplyMdcEdit.SelectSupplyMdc.Price;
                this.dgvSupplyMdc.SelectedRows[0].Cells["ProductionFactory"].Value = supplyMdcEdit.SelectSupplyMdc.ProductionFactory;
                this.dgvSupplyMdc.SelectedRows[0].Cells["ProductionFactoryCode"].Value = supplyMdcEdit.SelectSupplyMdc.ProductionFactoryCode;
                this.dgvSupplyMdc.SelectedRows[0].Cells["Standards"].Value = supplyMdcEdit.SelectSupplyMdc.Standards;
                this.dgvSupplyMdc.SelectedRows[0].Cells["SupplyFactory"].Value = supplyMdcEdit.SelectSupplyMdc.SupplyFactory;
                this.dgvSupplyMdc.SelectedRows[0].Cells["SupplyFactoryCode"].Value = supplyMdcEdit.SelectSupplyMdc.SupplyFactoryCode;
                this.dgvSupplyMdc.SelectedRows[0].Cells["Unit"].Value = supplyMdcEdit.SelectSupplyMdc.Unit;
                this.dgvSupplyMdc.SelectedRows[0].Cells["UnitCode"].Value = supplyMdcEdit.SelectSupplyMdc.UnitCode;
            }
        }
        #endregion
        #region 删除药品的供应表Delete()

        /// <summary>
        /// 删除药品的供应表Delete()
        /// </summary>
        private void Delete(bool isSingle)
        {
            if (isSingle)
            {
                // A single delete needs a selected row. Value.ToString throws on a null cell, and
                // the caller's catch reports it. The name is used only in the confirmation text.
                string name = this.dgvSupplyMdc.SelectedRows[0].Cells["Name"].Value.ToString();
                if (MessageBox.Show(string.Format("是否确定删除[{0}]记录？", name), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    string id = this.dgvSupplyMdc.SelectedRows[0].Cells["ID"].Value.ToString();
                    // Deletion goes by the hidden ID cell. The row leaves the grid only when the
                    // facade reports at least one affected row; otherwise the grid stays as it
                    // was.
                    if (this.interPlanFCD.DeleteSupplyMdc(string.Format(" where id='{0}'", EscapeSql(id))) > 0)
                    {
                        ((System.Data.DataRowView)this.dgvSupplyMdc.SelectedRows[0].DataBoundItem).Delete();
                    }
                }
            }
            else
            {
                // The grid is first refreshed with the current filter, so the user sees exactly
                // the rows that the same where clause is about to delete. With no filter active,
                // that clause is just a single space.
                btnFindMdc_Click(null, null);
                if (MessageBox.Show("是否确定全部删除当前表格的记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // Uses the same condition as the refresh above. The grid is emptied only when
                    // at least one row was reported deleted.
                    if (this.interPlanFCD.DeleteSupplyMdc(this.GetMdcSQLWhere()) > 0)
                    {
                        Tool.ClearDataGrid(this.dgvSupplyMdc);
                    }
                }
            }
        }
        #endregion

        ///中药的基础事件

        #region 添加中药的供应表AddChs()
        /// <summary>
        /// 添加中药的供应表AddChs()
        /// </summary>
        private void AddChs()
        {
            // Chinese counterpart of Add. It reads the Chinese filter checkbox and combo, and on
            // OK it queries again with GetMdcChsSQLWhere.
            SupplyMdcChsView supplyMdcChsView = new SupplyMdcChsView();
            if (this.chkSupplyFactoryMdcChs.Checked)
            {
                if (this.cboSupplyFactoryMdcChs.SelectedItem != null)
                {
                    Bind supplyFactory = this.cboSupplyFactoryMdcChs.SelectedItem as Bind;
                    supplyMdcChsView.SupplyFactory = supplyFactory.Name;
                    supplyMdcChsView.SupplyFactoryCode = supplyFactory.Code;
                }
            }
            SupplyMdcChsEdit commonMdcEdit = new SupplyMdcChsEdit(supplyMdcChsView);
            if (commonMdcEdit.ShowDialog() == DialogResult.OK)
            {
                this.ShowDataSupplyMdcChs(this.interPlanFCD.GetSupplyMdcChs(this.GetMdcChsSQLWhere()));
            }
        }
        #endregion
        #region 编辑中药的供应表EditChs()
        /// <summary>
        /// 编辑中药的供应表EditChs()
        /// </summary>
        private void EditChs()
        {
            // Same in-place write-back as Edit: SelectSupplyMdcChs values are copied into the
            // Chinese grid's selected row, and no new query is run.
            SupplyMdcChsView supplyMdcChsView = Tool.ToModelValue(this.dgvSupplyMdcChs, new SupplyMdcChsView()) as SupplyMdcChsView;
            SupplyMdcChsEdit supplyMdcEdit = new SupplyMdcChsEdit(supplyMdcChsView);
            if (supplyMdcEdit.ShowDialog() == DialogResult.OK)
            {
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["ChsCode"].Value = supplyMdcEdit.SelectSupplyMdcChs.ChsCode;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["ID"].Value = supplyMdcEdit.SelectSupplyMdcChs.ID;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["LoginDate"].Value = supplyMdcEdit.SelectSupplyMdcChs.LoginDate;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["Name"].Value = supplyMdcEdit.SelectSupplyMdcChs.Name;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["Price"].Value = supplyMdcEdit.SelectSupplyMdcChs.Price;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["ProductionArea"].Value = supplyMdcEdit.SelectSupplyMdcChs.ProductionArea;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["ProductionAreaCode"].Value = supplyMdcEdit.SelectSupplyMdcChs.ProductionAreaCode;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["Standards"].Value = supplyMdcEdit.SelectSupplyMdcChs.Standards;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["SupplyFactory"].Value = supplyMdcEdit.SelectSupplyMdcChs.SupplyFactory;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["SupplyFactoryCode"].Value = supplyMdcEdit.SelectSupplyMdcChs.SupplyFactoryCode;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["Unit"].Value = supplyMdcEdit.SelectSupplyMdcChs.Unit;
                this.dgvSupplyMdcChs.SelectedRows[0].Cells["UnitCode"].Value = supplyMdcEdit.SelectSupplyMdcChs.UnitCode;
            }
        }
        #endregion
        #region 删除中药的供应表DeleteChs()

        /// <summary>
        /// 删除中药的供应表DeleteChs()
        /// </summary>
        private void DeleteChs(bool isSingle)
        {
            if (isSingle)
            {
                string name = this.dgvSupplyMdcChs.SelectedRows[0].Cells["Name"].Value.ToString();
                if (MessageBox.Show(string.Format("是否确定删除[{0}]记录？", name), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    string id = this.dgvSupplyMdcChs.SelectedRows[0].Cells["ID"].Value.ToString();
                    // Deletes by ID from the Chinese supply table. The grid row is removed only
                    // when the count returned is positive.
                    if (this.interPlanFCD.DeleteSupplyMdcChs(string.Format(" where id='{0}'", EscapeSql(id))) > 0)
                    {
                        ((System.Data.DataRowView)this.dgvSupplyMdcChs.SelectedRows[0].DataBoundItem).Delete();
                    }
                }
            }
            else
            {
                // Refreshes the Chinese grid with the current filter before asking, so the bulk
                // delete matches what is on screen.
                btnFindMdcChs_Click(null, null);
                if (MessageBox.Show("是否确定全部删除当前表格的记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    if (this.interPlanFCD.DeleteSupplyMdcChs(this.GetMdcChsSQLWhere()) > 0)
                    {
                        Tool.ClearDataGrid(this.dgvSupplyMdcChs);
                    }
                }
            }
        }
        #endregion
        #region 设置供应厂商SupplyFactoryMdc的使能EnableSupplyFactoryMdc
        /// <summary>
        /// 设置供应厂商SupplyFactoryMdc的使能EnableSupplyFactoryMdc
        /// </summary>
        /// <param name="state"></param>
        private void EnableSupplyFactoryMdc(bool state)
        {
            // The supplier combo is disabled for either value of state; only the three contact
            // boxes follow the flag.
            this.cboSupplyFactory.Enabled = false;
            this.txtMemo.Enabled = state;
            this.txtTelephone.Enabled = state;
            this.txtContactPerson.Enabled = state;
        }
        #endregion
        #region 清除供应厂商SupplyFactoryMdc的值ClearSupplyFactoryMdc
        /// <summary>
        /// 清除供应厂商SupplyFactoryMdc的值ClearSupplyFactoryMdc
        /// </summary>
        private void ClearSupplyFactoryMdc()
        {
            // Only the contact fields are cleared. The disabled supplier combo keeps its
            // selection, and btnSave_Click still uses it.
            this.txtMemo.Text = "";
            this.txtTelephone.Text = "";
            this.txtContactPerson.Text = "";
        }
        #endregion
        #region 将界面转换为SupplyFactoryMdc对象ToUISupplyFactoryMdc
        /// <summary>
        /// 将界面转换为SupplyFactoryMdc对象ToUISupplyFactoryMdc
        /// </summary>
        /// <returns></returns>
        private SupplyFactoryMdc ToUISupplyFactoryMdc()
        {
            SupplyFactoryMdc supplyFactoryMdc = new SupplyFactoryMdc();
            // The code comes from the shared edit combo's selected Bind. With nothing selected,
            // the code keeps the model's default, and no name is copied in either case.
            if (this.cboSupplyFactory.SelectedItem != null)
            {
                Bind selectObj = this.cboSupplyFactory.SelectedItem as Bind;
                supplyFactoryMdc.SupplyFactoryCode = selectObj.Code;
            }
            supplyFactoryMdc.ContactPerson = this.txtContactPerson.Text;
            supplyFactoryMdc.Telephone = this.txtTelephone.Text;
            supplyFactoryMdc.Memo = this.txtMemo.Text;
            return supplyFactoryMdc;
        }
        #endregion

        #region 按条件输入加载药品供应信息chkLoginDate_CheckedChanged
        /// <summary>
        /// 按条件输入加载药品供应信息chkLoginDate_CheckedChanged
        /// </summary>
        private void chkLoginDate_CheckedChanged(object sender, EventArgs e)
        {
            // The pickers are enabled only while the box is ticked. GetMdcSQLWhere checks the box,
            // not whether the pickers are enabled.
            if (this.chkLoginDate.Checked)
            {
                this.dtpLoginStart.Enabled = true;
                this.dtpLoginEnd.Enabled = true;
            }
            else
            {
                this.dtpLoginStart.Enabled = false;
                this.dtpLoginEnd.Enabled = false;
            }
        }
        #endregion
        #region 快速定位供应厂商ckbSupplyFactory_CheckedChanged
        /// <summary>
        /// 快速定位供应厂商ckbSupplyFactory_CheckedChanged
        /// </summary>
        private void ckbSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the supplier filter combo. Ticking alone does not change the combo's Tag,
            // which is the value the filter actually reads.
            if (this.ckbSupplyFactory.Checked)
            {
                this.cboSupplyFactoryMdc.Enabled = true;
            }
            else
            {
                this.cboSupplyFactoryMdc.Enabled = false;
            }
        }
        #endregion
        #region 按条件输入加载中药供应信息chkLoginDateMdc_CheckedChanged
        /// <summary>
        /// 按条件输入加载中药供应信息chkLoginDateMdc_CheckedChanged
        /// </summary>
        private void chkLoginDateMdc_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the Chinese page's pickers while the box is ticked; GetMdcChsSQLWhere also
            // reads the checkbox.
            if (this.chkLoginDateMdc.Checked)
            {
                this.dtpLoginStartMdc.Enabled = true;
                this.dtpLoginEndMdc.Enabled = true;
            }
            else
            {
                this.dtpLoginStartMdc.Enabled = false;
                this.dtpLoginEndMdc.Enabled = false;
            }
        }
        #endregion
        #region 快速定位中药供应厂商chkSupplyFactoryMdcChs_CheckedChanged
        /// <summary>
        /// 快速定位中药供应厂商chkSupplyFactoryMdcChs_CheckedChanged
        /// </summary>
        private void chkSupplyFactoryMdcChs_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the Chinese supplier filter combo; its Tag changes only when a different
            // item is selected.
            if (this.chkSupplyFactoryMdcChs.Checked)
            {
                this.cboSupplyFactoryMdcChs.Enabled = true;
            }
            else
            {
                this.cboSupplyFactoryMdcChs.Enabled = false;
            }
        }
        #endregion

        #region 修改供应厂商btnSupplyFactory_Click
        /// <summary>
        /// 修改供应厂商btnSupplyFactory_Click
        /// </summary>
        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the supplier base-info dialog for the current mode and waits for it to
                // close. The combos are then refilled so that added or renamed suppliers appear.
                // The supplier grid is reloaded as well.
                BaseInfoFrm mdcStandard = new BaseInfoFrm(this.IsMdc, "供应厂商");
                mdcStandard.ShowDialog();
                if (this.IsMdc)
                {
                    this.MdcSupplyFactory();
                    this.ShowDataSupplyFactoryMdc(this.interPlanFCD.GetSupplyFactoryMdc());
                }
                else
                {
                    this.MdcChsSupplyFactory();
                    this.ShowDataSupplyFactoryMdc(this.interPlanFCD.GetSupplyFactoryMdcChs());
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 保存供应厂商-保留界面显示的数据btnSave_Click
        /// <summary>
        /// 保存供应厂商-保留界面显示的数据btnSave_Click
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Built once from the edit boxes; used for the update and for writing the values
                // back into the grid row.
                SupplyFactoryMdc uiSupplyFactoryMdc = this.ToUISupplyFactoryMdc();
                Bind selectObj;
                if (IsMdc)
                {
                    // The supplier comes from the shared edit combo, which ShowData sets from the
                    // selected grid row. With no selection, reading .Code throws and the catch
                    // below shows the message.
                    selectObj = this.cboSupplyFactory.SelectedItem as Bind;
                    // An existing supplier record means update, otherwise insert. Either way the
                    // selected grid row then shows the new contact values.
                    if (this.interPlanFCD.IsExistSupplyFactory(selectObj.Code))
                    {
                        this.interPlanFCD.UpdateSupplyFactoryMdc(uiSupplyFactoryMdc);
                        ShowRow(uiSupplyFactoryMdc);
                    }
                    else
                    {
                        // ToUISupplyFactoryMdc is called again here; it returns a new object with
                        // the same values as uiSupplyFactoryMdc.
                        this.interPlanFCD.InsertSupplyFactoryMdc(ToUISupplyFactoryMdc());
                        ShowRow(uiSupplyFactoryMdc);
                    }
                }
                else
                {
                    selectObj = this.cboSupplyFactory.SelectedItem as Bind;
                    // Chinese branch: the same update-or-insert choice, made against the Chinese
                    // supplier tables.
                    if (this.interPlanFCD.IsExistSupplyFactoryChs(selectObj.Code))
                    {
                        this.interPlanFCD.UpdateSupplyFactoryMdcChs(uiSupplyFactoryMdc);
                        ShowRow(uiSupplyFactoryMdc);
                    }
                    else
                    {
                        this.interPlanFCD.InsertSupplyFactoryMdcChs(ToUISupplyFactoryMdc());
                        ShowRow(uiSupplyFactoryMdc);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 取消btnCancel_Click
        /// <summary>
        /// 取消btnCancel_Click
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Discards unsaved typing. The boxes are cleared, then refilled from the selected grid
            // row through Tool.ToModelValue, so they show the last saved values.
            this.ClearSupplyFactoryMdc();
            SupplyFactoryMdcView supplyFactoryMdc = Tool.ToModelValue(this.dgveSupplyFactoryMdc, new SupplyFactoryMdcView()) as SupplyFactoryMdcView;
            this.ShowData(supplyFactoryMdc);
        }
        #endregion


        #region 加载窗体 MdcSupplyFrm_Shown
        private void MdcSupplyFrm_Shown(object sender, EventArgs e)
        {
            // Reapplies the supplier column order once the form is first displayed, after Load has
            // already bound the data.
            this.MdcFactoryGridColumnOrder();
        }
        #endregion
        #region 供应厂商选择更新SelectionChanged

        #region 供应厂商选项改变dgveSupplyFactoryMdc_SelectionChanged
        /// <summary>
        /// 供应厂商选项改变dgveSupplyFactoryMdc_SelectionChanged
        /// </summary>
        private void dgveSupplyFactoryMdc_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The boxes are cleared first, so they stay empty when no row is selected.
                this.ClearSupplyFactoryMdc();
                SupplyFactoryMdcView supplyFactoryMdc = new SupplyFactoryMdcView();
                if (this.dgveSupplyFactoryMdc.SelectedRows.Count >= 1)
                {
                    // Each cell is copied only when its Value is not null. A DBNull cell is not
                    // null, and its ToString gives empty text.
                    if (this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactory"].Value != null) supplyFactoryMdc.SupplyFactory = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactory"].Value.ToString();
                    if (this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["ContactPerson"].Value != null) supplyFactoryMdc.ContactPerson = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["ContactPerson"].Value.ToString();
                    if (this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Telephone"].Value != null) supplyFactoryMdc.Telephone = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Telephone"].Value.ToString();
                    if (this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Memo"].Value != null) supplyFactoryMdc.Memo = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Memo"].Value.ToString();
                    this.ShowData(supplyFactoryMdc);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion

        #region 编辑删除供应厂商的供应药品dgveSupplyFactoryMdc_CellClick
        /// <summary>
        /// 编辑删除供应厂商的供应药品dgveSupplyFactoryMdc_CellClick
        /// </summary>
        private void dgveSupplyFactoryMdc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Ignores header and row-header clicks. With full-row selection, the clicked row
                // is already selected when CellClick fires, so SelectedRows[0] is that row.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    switch (this.dgveSupplyFactoryMdc.Columns[e.ColumnIndex].Name)
                    {
                        case "Edit":
                            string supplyFactory = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactory"].Value.ToString();
                            string supplyFactoryCode = "";
                            // The supplier code is found by matching the row's name against the
                            // shared edit combo's Bind items. With no match it stays empty, and
                            // the dialog receives an empty code.
                            foreach (Bind bind in this.cboSupplyFactory.Items)
                            {
                                if (supplyFactory == bind.Name)
                                {
                                    supplyFactoryCode = bind.Code;
                                    break;
                                }
                            }
                            // Opens the supplier detail dialog for this supplier in the current
                            // mode. When it closes, the whole supplier grid is reloaded so that
                            // changes show up.
                            CalmeVik.GBMMS.Windows.BaseCommon.frmSupplyFactoryInfo frmSupplyFactoryInfo = new CalmeVik.GBMMS.Windows.BaseCommon.frmSupplyFactoryInfo( supplyFactoryCode, supplyFactory,this.IsMdc,true);
                            frmSupplyFactoryInfo.ShowDialog();
                            this.ShowData();
                            break;
                        case "Delete":
                            if (this.IsMdc)
                            {
                                // The prompt warns that clearing the supplier also removes that
                                // supplier's Western medicines.
                                if (MessageBox.Show("清除供应厂商信息将同时清除该供应厂商的供应药品，\n确定清除吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                {
                                    string code = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactoryCode"].Value.ToString();
                                    // Supplied medicines are deleted only when the supplier-info
                                    // delete affected at least one row. The supplier row stays in
                                    // the grid with its contact cells blanked.
                                    if (this.interPlanFCD.DeleteSupplyFactoryMdc(string.Format(" where SupplyFactoryCode='{0}'", EscapeSql(code))) >0)
                                    {
                                        // The contact boxes and cells are cleared whatever this
                                        // delete returns.
                                        this.interPlanFCD.DeleteSupplyMdc(string.Format("where  SupplyFactoryCode='{0}'", EscapeSql(code)));
                                        this.ClearSupplyFactoryMdc();
                                        this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["ContactPerson"].Value = "";
                                        this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Telephone"].Value = "";
                                        this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Memo"].Value = "";
                                    }
                                }
                            }
                            else
                            {
                                if (MessageBox.Show("清除供应厂商信息将同时删除该供应厂商的供应中药，\n确定清除吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                {
                                    string code = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactoryCode"].Value.ToString();
                                    // Chinese branch: the same two-step delete, run against the
                                    // Chinese supplier and supply tables.
                                    if (this.interPlanFCD.DeleteSupplyFactoryMdcChs(string.Format(" where SupplyFactoryCode='{0}'", EscapeSql(code))) >0)
                                    {
                                        this.interPlanFCD.DeleteSupplyMdcChs(string.Format("where  SupplyFactoryCode='{0}'", EscapeSql(code)));
                                        this.ClearSupplyFactoryMdc();
                                        this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["ContactPerson"].Value = "";
                                        this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Telephone"].Value = "";
                                        this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["Memo"].Value = "";
                                    }
                                }
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 加载药品信息dgvSupplyMdc_CellClick
        /// <summary>
        /// 加载药品信息dgvSupplyMdc_CellClick
        /// </summary>
        private void dgvSupplyMdc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row-header clicks (column -1) are ignored; header clicks (row -1) still reach
                // the switch.
                if (e.ColumnIndex<0)
                {
                    return ;
                }
                switch (this.dgvSupplyMdc.Columns[e.ColumnIndex].Name)
                {
                    case "Delete":
                        // A cell click deletes the selected row; a click on the Delete column
                        // header deletes every row that matches the current filter.
                        if (e.RowIndex >= 0)
                        {
                            this.Delete(true);
                        }
                        else
                        {
                            this.Delete(false);
                        }
                        break;
                    case "Add":
                        // Add works from a header or a cell alike, since it needs no selected row.
                        this.Add();
                        break;
                    case "Edit":
                        // Edit needs a data row, so header clicks do nothing.
                        if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                        {
                            this.Edit();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 供应厂商信息供应药品中药切换tbcSupplyMdc_SelectedIndexChanged
        /// <summary>
        /// 供应厂商信息供应药品中药切换tbcSupplyMdc_SelectedIndexChanged
        /// </summary>
        private void tbcSupplyMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedTab can be null while pages are cleared or added.
                if (this.tbcSupplyMdc.SelectedTab == null)
                    return;
                // Reacts only when the medicines page becomes active; switching back to the
                // supplier page does nothing.
                if (this.tbcSupplyMdc.SelectedTab.Name.Equals("tbpSupplyMdc"))
                {
                    // When a supplier row is selected, the filter is reset to that supplier: date
                    // filter off, supplier filter on, pinyin cleared. The combo's Tag, which the
                    // where clause reads, changes only if assigning Text selects an item and so
                    // fires cboSupplyFactoryMdc_SelectedIndexChanged.
                    if (this.dgveSupplyFactoryMdc.SelectedRows.Count > 0)
                    {
                        string supplyFactory = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactory"].Value.ToString();
                        this.chkLoginDate.Checked = false;
                        this.ckbSupplyFactory.Checked = true;
                        this.txtMdcCode.Text = "";
                        this.cboSupplyFactoryMdc.Text = supplyFactory;
                    }
                    // Runs even when no supplier row is selected, using whatever the filter
                    // controls already hold.
                    this.ShowDataSupplyMdc(this.interPlanFCD.GetSupplyMdc(this.GetMdcSQLWhere()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 开始查找btnFindMdc_Click
        /// <summary>
        /// 开始查找btnFindMdc_Click
        /// </summary>
        private void btnFindMdc_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the where clause from the filters and binds the result. Delete(false)
                // also calls this handler, with null arguments, to refresh the grid before a bulk
                // delete.
                this.ShowDataSupplyMdc(this.interPlanFCD.GetSupplyMdc(this.GetMdcSQLWhere()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 输入药品的拼音码回车触发快速查找txtMdcCode_KeyDown
        /// <summary>
        /// 输入药品的拼音码回车触发快速查找txtMdcCode_KeyDown
        /// </summary>
        private void txtMdcCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter runs the search. If nothing matches, the add dialog opens at once, with
                // the supplier pre-filled when the supplier filter is ticked.
                if (e.KeyCode == Keys.Return)
                {
                    this.ShowDataSupplyMdc(this.interPlanFCD.GetSupplyMdc(this.GetMdcSQLWhere()));
                    // Rows.Count counts only data rows here, because the grid does not allow
                    // user-added rows.
                    if (this.dgvSupplyMdc.Rows.Count < 1)
                    {
                        this.Add();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 单击厂商信息cboSupplyFactoryMdc_SelectedIndexChanged
        /// <summary>
        /// 单击厂商信息cboSupplyFactoryMdc_SelectedIndexChanged
        /// </summary>
        private void cboSupplyFactoryMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen supplier's Code in Tag, where GetMdcSQLWhere reads it. A null
            // selection leaves the old Tag in place.
            if (this.cboSupplyFactoryMdc.SelectedItem != null)
            {
                Bind pobj = this.cboSupplyFactoryMdc.SelectedItem as Bind;
                this.cboSupplyFactoryMdc.Tag = pobj.Code;
            }
        }
        #endregion
        #region 编辑药品供应信息dgvSupplyMdc_CellContentDoubleClick
        /// <summary>
        /// 编辑药品供应信息dgvSupplyMdc_CellContentDoubleClick
        /// </summary>
        private void dgvSupplyMdc_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicks on header content (row -1) are ignored.
                if (e.RowIndex > -1)
                    this.Edit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 加载药品信息dgvSupplyMdcChs_CellClick
        /// <summary>
        /// 加载药品信息dgvSupplyMdcChs_CellClick
        /// </summary>
        private void dgvSupplyMdcChs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex<0)
                {
                    return ;
                }
                // Chinese counterpart of dgvSupplyMdc_CellClick: a Delete header click deletes by
                // filter, a Delete cell click deletes one row, Add works from anywhere, and Edit
                // needs a data row.
                switch (this.dgvSupplyMdcChs.Columns[e.ColumnIndex].Name)
                {
                    case "Delete":
                        if (e.RowIndex >= 0)
                        {
                            this.DeleteChs(true);
                        }
                        else
                        {
                            this.DeleteChs(false);
                        }
                        break;
                    case "Add":
                        this.AddChs();
                        break;
                    case "Edit":
                        if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                        {
                            this.EditChs();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 开始查找btnFindMdcChs_Click
        /// <summary>
        /// 开始查找btnFindMdcChs_Click
        /// </summary>
        private void btnFindMdcChs_Click(object sender, EventArgs e)
        {
            try
            {
                // Chinese search. DeleteChs(false) calls this handler before a bulk delete.
                this.ShowDataSupplyMdcChs(this.interPlanFCD.GetSupplyMdcChs(this.GetMdcChsSQLWhere()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 供应厂商信息供应药品中药切换tbcSupplyMdcChs_SelectedIndexChanged
        /// <summary>
        /// 供应厂商信息供应药品中药切换tbcSupplyMdcChs_SelectedIndexChanged
        /// </summary>
        private void tbcSupplyMdcChs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcSupplyMdcChs.SelectedTab == null)
                    return;
                // Same preset as the Western handler, applied to the Chinese filter controls. The
                // supplier name is read from the shared supplier grid.
                if (this.tbcSupplyMdcChs.SelectedTab.Name.Equals("tbpSupplyMdcChs"))
                {
                    if (this.dgveSupplyFactoryMdc.SelectedRows.Count > 0)
                    {
                        string supplyFactory = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactory"].Value.ToString();
                        this.chkLoginDateMdc.Checked = false;
                        this.chkSupplyFactoryMdcChs.Checked = true;
                        this.txtMdcChsCode.Text = "";
                        this.cboSupplyFactoryMdcChs.Text = supplyFactory;
                    }
                    this.ShowDataSupplyMdcChs(this.interPlanFCD.GetSupplyMdcChs(this.GetMdcChsSQLWhere()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 单击厂商信息cboSupplyFactoryMdcChs_SelectedIndexChanged
        /// <summary>
        /// 单击厂商信息cboSupplyFactoryMdcChs_SelectedIndexChanged
        /// </summary>
        private void cboSupplyFactoryMdcChs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboSupplyFactoryMdcChs.SelectedItem != null)
            {
                Bind pobj = this.cboSupplyFactoryMdcChs.SelectedItem as Bind;
                // Tag holds the Code that GetMdcChsSQLWhere reads; a null selection keeps the old
                // value.
                this.cboSupplyFactoryMdcChs.Tag = pobj.Code;
            }
        }
        #endregion
        #region 输入中药的拼音码回车触发快速查找txtMdcChsCode_KeyDown
        /// <summary>
        /// 输入中药的拼音码回车触发快速查找txtMdcChsCode_KeyDown
        /// </summary>
        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter runs the search; an empty result opens AddChs straight away.
                if (e.KeyCode == Keys.Return)
                {
                    this.ShowDataSupplyMdcChs(this.interPlanFCD.GetSupplyMdcChs(this.GetMdcChsSQLWhere()));
                    if (this.dgvSupplyMdcChs.Rows.Count < 1)
                    {
                        this.AddChs();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 编辑中药供应中草药药品信息dgvSupplyMdcChs_CellContentDoubleClick
        /// <summary>
        /// 编辑中药供应中草药药品信息dgvSupplyMdcChs_CellContentDoubleClick
        /// </summary>
        private void dgvSupplyMdcChs_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Unlike the Western double-click handler, this one has no try/catch, so an exception
            // thrown in EditChs is not caught on this form.
            if (e.RowIndex > -1)
                this.EditChs();
        }
        #endregion


        #region 导出-导出当前Grid的内容到EXCEL中btnToExcel_Click
        /// <summary>
        ///导出-导出当前Grid的内容到EXCEL中btnToExcel_Click
        /// </summary>
        private void btnToExcel_Click(object sender, EventArgs e)
        {
            // Export runs only when the grid has rows. Progress comes back through ExcelCompelete,
            // then Completing, then Completed.
            if (this.dgvSupplyMdc.RowCount > 0)
            {
                this.dgvSupplyMdc.ToExcel("供应药品", this);
            }
        }
        #endregion
        #region 导出-导出当前Grid的内容到EXCEL中btnExcel_Click
        /// <summary>
        ///导出-导出当前Grid的内容到EXCEL中btnExcel_Click
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Exports the Chinese grid under its own caption; the row check and the progress route
            // are the same as for the Western export.
            if (this.dgvSupplyMdcChs.RowCount > 0)
            {
                this.dgvSupplyMdcChs.ToExcel("供应中药", this);
            }
        }
        #endregion

        #endregion
        #region 加载
        private void MdcSupplyFrm_Load(object sender, EventArgs e)
        {
            // All setup runs here rather than in the constructor, once IsMdc is stored and the
            // controls exist. The Shown handler then reapplies the supplier grid layout.
            this.Init();
        }
        #endregion
    }
}
