/*
 * Provides a purchase-history search form for medicines and Chinese medicines, each with its own
 * tab, filter panel and read-only grid. The constructor builds both grids' columns, then removes
 * tabs so that only the page chosen by the caller, and allowed by the system settings, can remain.
 * Each filter checkbox enables its input and clears it. The Find button turns the ticked filters
 * into a SQL where clause, passes it to the business-layer lookup for the visible tab and binds
 * the result. The export button sends the visible grid to ToExcel, and export progress from either
 * grid is re-raised through Completed.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Ctrl;

namespace CalmeVik.GBMMS.Windows.Find
{
    public partial class FindInPlanFrm : Form
    {
        /// <summary>
        /// Signature of the Completed event; the integer is whatever value a grid's ExcelCompelete
        /// event reports, passed on unchanged.
        /// </summary>
        public delegate void CompleteHandler(int present);

        /// <summary>
        /// Raised from Completing each time either grid reports export progress; it may have no
        /// subscribers.
        /// </summary>
        public event CompleteHandler Completed;

        /// <summary>
        /// 是否是药品
        /// </summary>
        /// <param name="isMdc"></param>
        public FindInPlanFrm(bool isMdc)
        {
            // The controls must exist before Init runs, because Init adds grid columns to them and
            // edits their tab pages.
            InitializeComponent();

            Init(isMdc);
        }

        #region 私有方法
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init(bool isMdc)
        {
            // Both grids get their columns even though one tab is removed below, so each grid is
            // ready to bind whichever page stays.
            InitInPlan();
            InitInChsPlan();
            // Pages disabled by the system settings are removed first. The caller's choice below
            // can then remove the other page, so at most one page remains.
            if (!SysDispositionFCD.Medicine)
            {
                this.tbcFind.TabPages.Remove(this.tbpMdc);
            }

            if (!SysDispositionFCD.MedicineChinese)
            {
                this.tbcFind.TabPages.Remove(this.tbpChsMdc);
            }

            // True keeps only the medicine page and false keeps only the Chinese medicine page.
            // btnFind_Click and btnExcel_Click later branch on the selected page's name, so this
            // choice decides which query and which export run.
            if (isMdc)
            {
                this.tbcFind.TabPages.Remove(this.tbpChsMdc);
            }
            else
            {
                this.tbcFind.TabPages.Remove(this.tbpMdc);
            }

            // The designer sizes these combos at 22 and 18 pixels high; here all four are set to
            // the same 20.
            this.cboProductionFactory.Height = 20;
            this.cboSupplyFactory.Height = 20;
            this.cboProductionArea.Height = 20;
            this.cboChsSupplyFactory.Height = 20;
            // Replaces the fixed designer date so that both pickers start at today. Because they
            // start equal, a date search with no edits produces the single-day equality clause in
            // the where builders.
            dtpStart.Value = DateTime.Now;
            dtpEnd.Value = DateTime.Now;
            // Both grids report through Completing, so a subscriber to Completed sees progress
            // from whichever grid is exporting.
            dgvMdcInPlan.ExcelCompelete += new CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            dgvChsMdc.ExcelCompelete += new CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
        }

        /// <summary>
        /// Re-raises the grid's value only when there is a subscriber, so a null delegate is never
        /// invoked.
        /// </summary>
        private void Completing(int peresent)
        {
            if (Completed != null)
                Completed(peresent);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // A null value becomes an empty string, and each single quote is doubled so the value
            // stays one quoted literal. For example, A'B becomes A''B.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 初始化采购药品的列表
        /// </summary>
        private void InitInPlan()
        {
            // Clearing first and turning off auto generation means only the columns added here
            // appear, each bound to the result property named in its DataPropertyName.
            this.dgvMdcInPlan.Columns.Clear();
            this.dgvMdcInPlan.AutoGenerateColumns = false;
            //分类
            DataGridViewTextBoxColumn dgvtxtType = new DataGridViewTextBoxColumn();
            dgvtxtType.HeaderText = "分类";
            dgvtxtType.DataPropertyName = "Type";
            dgvtxtType.Name = "Type";
            this.dgvMdcInPlan.Columns.Add(dgvtxtType);

            //名称
            DataGridViewTextBoxColumn dgvtxtName = new DataGridViewTextBoxColumn();
            dgvtxtName.HeaderText = "名称";
            dgvtxtName.DataPropertyName = "Name";
            dgvtxtName.Name = "Name";
            this.dgvMdcInPlan.Columns.Add(dgvtxtName);

            //单位
            DataGridViewTextBoxColumn dgvtxtCountUnit = new DataGridViewTextBoxColumn();
            dgvtxtCountUnit.HeaderText = "单位";
            dgvtxtCountUnit.DataPropertyName = "Unit";
            dgvtxtCountUnit.Name = "Unit";
            this.dgvMdcInPlan.Columns.Add(dgvtxtCountUnit);

            //数量
            CSharp.Ctrl.NumEditDataGridViewColumn dgvtxtCount = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgvtxtCount.HeaderText = "采购数量";
            dgvtxtCount.DataPropertyName = "Count";
            dgvtxtCount.Name = "Count";
            // Quantities in this grid show no decimal places; the Chinese medicine grid uses
            // three.
            dgvtxtCount.DecimalLength = 0;
            this.dgvMdcInPlan.Columns.Add(dgvtxtCount);

            //定价
            CSharp.Ctrl.NumEditDataGridViewColumn dgvtxtpirce = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgvtxtpirce.HeaderText = "采购单价";
            dgvtxtpirce.DataPropertyName = "Price";
            dgvtxtpirce.Name = "Price";
            // Prices here keep two decimal places; the Chinese medicine grid uses four.
            dgvtxtpirce.DecimalLength = 2;
            this.dgvMdcInPlan.Columns.Add(dgvtxtpirce);

            //生产厂家
            DataGridViewTextBoxColumn dgvtxtProductionFactory = new DataGridViewTextBoxColumn();
            dgvtxtProductionFactory.HeaderText = "生产厂商";
            dgvtxtProductionFactory.DataPropertyName = "ProductionFactory";
            dgvtxtProductionFactory.Name = "ProductionFactory";
            this.dgvMdcInPlan.Columns.Add(dgvtxtProductionFactory);

            //批准文号
            DataGridViewTextBoxColumn dgvtxtLicenseTitle = new DataGridViewTextBoxColumn();
            dgvtxtLicenseTitle.HeaderText = "批准文号";
            dgvtxtLicenseTitle.DataPropertyName = "LicenseTitle";
            dgvtxtLicenseTitle.Name = "LicenseTitle";
            this.dgvMdcInPlan.Columns.Add(dgvtxtLicenseTitle);

            //规格
            DataGridViewTextBoxColumn dgvtxtStandards = new DataGridViewTextBoxColumn();
            dgvtxtStandards.HeaderText = "规格";
            dgvtxtStandards.DataPropertyName = "Standards";
            dgvtxtStandards.Name = "Standards";
            this.dgvMdcInPlan.Columns.Add(dgvtxtStandards);

            //产品批号
            DataGridViewTextBoxColumn dgvtxtBatchNumber = new DataGridViewTextBoxColumn();
            dgvtxtBatchNumber.HeaderText = "产品批号";
            dgvtxtBatchNumber.DataPropertyName = "BatchNumber";
            dgvtxtBatchNumber.Name = "BatchNumber";
            // The batch number column and the two date columns after it cannot be sorted by
            // clicking their headers.
            dgvtxtBatchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdcInPlan.Columns.Add(dgvtxtBatchNumber);


            //生产日期
            CSharp.Ctrl.CalendarColumn dgvclProductionDate = new CSharp.Ctrl.CalendarColumn();
            dgvclProductionDate.HeaderText = "生产日期";
            dgvclProductionDate.DataPropertyName = "ProductionDate";
            dgvclProductionDate.Name = "ProductionDate";
            dgvclProductionDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdcInPlan.Columns.Add(dgvclProductionDate);

            //有效日期
            CSharp.Ctrl.CalendarColumn dgcInValid = new CSharp.Ctrl.CalendarColumn();
            dgcInValid.HeaderText = "有效日期";
            dgcInValid.DataPropertyName = "EffectiveDate";
            dgcInValid.Name = "EffectiveDate";
            dgcInValid.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdcInPlan.Columns.Add(dgcInValid);

            //供应厂商
            DataGridViewTextBoxColumn dgvtxtSupplyFactory = new DataGridViewTextBoxColumn();
            dgvtxtSupplyFactory.HeaderText = "供应厂商";
            dgvtxtSupplyFactory.DataPropertyName = "SupplyFactory";
            dgvtxtSupplyFactory.Name = "SupplyFactory";
            this.dgvMdcInPlan.Columns.Add(dgvtxtSupplyFactory);

            //采购时间
            CSharp.Ctrl.CalendarColumn dgvtxtInDate = new CSharp.Ctrl.CalendarColumn();
            dgvtxtInDate.HeaderText = "计划时间";
            dgvtxtInDate.DataPropertyName = "InDate";
            dgvtxtInDate.Name = "InDate";
            this.dgvMdcInPlan.Columns.Add(dgvtxtInDate);

            // Added last and shown last. InPlanColumnOrder looks up columns by the Name values set
            // in this method, so each name here must match that list.
            DataGridViewTextBoxColumn dgvtxtBarCode = new DataGridViewTextBoxColumn();
            dgvtxtBarCode.HeaderText = "条形码";
            dgvtxtBarCode.DataPropertyName = "BarCode";
            dgvtxtBarCode.Name = "BarCode";
            this.dgvMdcInPlan.Columns.Add(dgvtxtBarCode);
            // Applies display order and widths right after the columns are created; btnFind_Click
            // applies them again after each bind.
            InPlanColumnOrder();
        }

        /// <summary>
        /// 采购药品的排序
        /// </summary>
        private void InPlanColumnOrder()
        {
            // Columns are looked up by Name. If a column above is renamed without updating this
            // list, the indexer returns null and the assignment throws.
            this.dgvMdcInPlan.Columns["Type"].DisplayIndex = 0;
            this.dgvMdcInPlan.Columns["Name"].DisplayIndex = 1;
            // The display order differs from the add order: Count is shown ahead of Unit.
            this.dgvMdcInPlan.Columns["Count"].DisplayIndex = 2;
            this.dgvMdcInPlan.Columns["Unit"].DisplayIndex = 3;
            this.dgvMdcInPlan.Columns["Price"].DisplayIndex = 4;
            this.dgvMdcInPlan.Columns["ProductionFactory"].DisplayIndex = 5;
            this.dgvMdcInPlan.Columns["LicenseTitle"].DisplayIndex = 6;
            this.dgvMdcInPlan.Columns["Standards"].DisplayIndex = 7;
            this.dgvMdcInPlan.Columns["BatchNumber"].DisplayIndex = 8;
            this.dgvMdcInPlan.Columns["ProductionDate"].DisplayIndex = 9;
            this.dgvMdcInPlan.Columns["EffectiveDate"].DisplayIndex = 10;
            this.dgvMdcInPlan.Columns["SupplyFactory"].DisplayIndex = 11;
            this.dgvMdcInPlan.Columns["InDate"].DisplayIndex = 12;
            this.dgvMdcInPlan.Columns["BarCode"].DisplayIndex = 13;

            // Only some widths are set. BatchNumber, ProductionDate, EffectiveDate and BarCode
            // keep the default width.
            this.dgvMdcInPlan.Columns["Type"].Width = 70;
            this.dgvMdcInPlan.Columns["Name"].Width = 100;
            this.dgvMdcInPlan.Columns["Unit"].Width = 40;
            this.dgvMdcInPlan.Columns["Count"].Width = 60;
            this.dgvMdcInPlan.Columns["Price"].Width = 60;
            this.dgvMdcInPlan.Columns["ProductionFactory"].Width = 100;
            this.dgvMdcInPlan.Columns["LicenseTitle"].Width = 60;
            this.dgvMdcInPlan.Columns["Standards"].Width = 60;
            this.dgvMdcInPlan.Columns["SupplyFactory"].Width = 100;
            this.dgvMdcInPlan.Columns["InDate"].Width = 70;
            this.dgvMdcInPlan.RowHeadersWidth = 25;
        }

        /// <summary>
        /// 初始化中药采购的列表
        /// </summary>
        private void InitInChsPlan()
        {
            // Follows the same steps as InitInPlan, but uses production-area and ID columns
            // instead of the production factory, license, batch, date and bar code columns.
            this.dgvChsMdc.Columns.Clear();
            this.dgvChsMdc.AutoGenerateColumns = false;
            //分类
            DataGridViewTextBoxColumn dgvtxtType = new DataGridViewTextBoxColumn();
            dgvtxtType.HeaderText = "分类";
            dgvtxtType.DataPropertyName = "Type";
            dgvtxtType.Name = "Type";
            this.dgvChsMdc.Columns.Add(dgvtxtType);

            //名称
            DataGridViewTextBoxColumn dgvtxtName = new DataGridViewTextBoxColumn();
            dgvtxtName.HeaderText = "名称";
            dgvtxtName.DataPropertyName = "Name";
            dgvtxtName.Name = "Name";
            this.dgvChsMdc.Columns.Add(dgvtxtName);

            //单位
            DataGridViewTextBoxColumn dgvtxtCountUnit = new DataGridViewTextBoxColumn();
            dgvtxtCountUnit.HeaderText = "单位";
            dgvtxtCountUnit.DataPropertyName = "Unit";
            dgvtxtCountUnit.Name = "Unit";
            this.dgvChsMdc.Columns.Add(dgvtxtCountUnit);

            //数量
            CSharp.Ctrl.NumEditDataGridViewColumn dgvtxtCount = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgvtxtCount.HeaderText = "采购数量";
            dgvtxtCount.DataPropertyName = "Count";
            dgvtxtCount.Name = "Count";
            // Quantities show three decimal places here, against none in the medicine grid.
            dgvtxtCount.DecimalLength = 3;
            this.dgvChsMdc.Columns.Add(dgvtxtCount);

            //定价
            CSharp.Ctrl.NumEditDataGridViewColumn dgvtxtpirce = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgvtxtpirce.HeaderText = "采购单价";
            dgvtxtpirce.DataPropertyName = "Price";
            dgvtxtpirce.Name = "Price";
            // Prices keep four decimal places here, against two in the medicine grid.
            dgvtxtpirce.DecimalLength = 4;
            this.dgvChsMdc.Columns.Add(dgvtxtpirce);

            //产地
            DataGridViewTextBoxColumn dgvtxtProductionArea = new DataGridViewTextBoxColumn();
            dgvtxtProductionArea.HeaderText = "产地";
            dgvtxtProductionArea.DataPropertyName = "ProductionArea";
            dgvtxtProductionArea.Name = "ProductionArea";
            this.dgvChsMdc.Columns.Add(dgvtxtProductionArea);

            //规格
            DataGridViewTextBoxColumn dgvtxtStandards = new DataGridViewTextBoxColumn();
            dgvtxtStandards.HeaderText = "规格";
            dgvtxtStandards.DataPropertyName = "Standards";
            dgvtxtStandards.Name = "Standards";
            this.dgvChsMdc.Columns.Add(dgvtxtStandards);

            //供应厂商
            DataGridViewTextBoxColumn dgvtxtSupplyFactory = new DataGridViewTextBoxColumn();
            dgvtxtSupplyFactory.HeaderText = "供应厂商";
            dgvtxtSupplyFactory.DataPropertyName = "SupplyFactory";
            dgvtxtSupplyFactory.Name = "SupplyFactory";
            this.dgvChsMdc.Columns.Add(dgvtxtSupplyFactory);

            //采购时间
            CSharp.Ctrl.CalendarColumn dgvtxtInDate = new CSharp.Ctrl.CalendarColumn();
            dgvtxtInDate.HeaderText = "计划时间";
            dgvtxtInDate.DataPropertyName = "InDate";
            dgvtxtInDate.Name = "InDate";
            this.dgvChsMdc.Columns.Add(dgvtxtInDate);

            //中药ID
            DataGridViewTextBoxColumn dgvtxtInPlanID = new DataGridViewTextBoxColumn();
            dgvtxtInPlanID.HeaderText = "ID";
            dgvtxtInPlanID.DataPropertyName = "ChsMdcID";
            dgvtxtInPlanID.Name = "ChsMdcID";
            this.dgvChsMdc.Columns.Add(dgvtxtInPlanID);
            // Sets order and widths right away, as InitInPlan does.
            InChsPlanColumnOrder();
        }


        /// <summary>
        /// 中药采购的排序
        /// </summary>
        private void InChsPlanColumnOrder()
        {
            // Type's width is set to 100 here and then to 70 further down; the later value is the
            // one that stays.
            this.dgvChsMdc.Columns["Type"].DisplayIndex = 0;
            this.dgvChsMdc.Columns["Type"].Width = 100;
            this.dgvChsMdc.Columns["Name"].DisplayIndex = 1;
            // As in the medicine grid, Count is shown before Unit.
            this.dgvChsMdc.Columns["Count"].DisplayIndex = 2;
            this.dgvChsMdc.Columns["Unit"].DisplayIndex = 3;
            this.dgvChsMdc.Columns["Price"].DisplayIndex = 4;
            this.dgvChsMdc.Columns["ProductionArea"].DisplayIndex = 5;
            this.dgvChsMdc.Columns["Standards"].DisplayIndex = 6;
            this.dgvChsMdc.Columns["SupplyFactory"].DisplayIndex = 7;
            this.dgvChsMdc.Columns["InDate"].DisplayIndex = 8;
            this.dgvChsMdc.Columns["ChsMdcID"].DisplayIndex = 9;

            this.dgvChsMdc.Columns["Type"].Width = 70;
            this.dgvChsMdc.Columns["Name"].Width = 100;
            this.dgvChsMdc.Columns["Unit"].Width = 40;
            this.dgvChsMdc.Columns["Count"].Width = 70;
            this.dgvChsMdc.Columns["Price"].Width = 60;
            this.dgvChsMdc.Columns["ProductionArea"].Width = 100;
            this.dgvChsMdc.Columns["Standards"].Width = 60;
            this.dgvChsMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvChsMdc.Columns["InDate"].Width = 70;
            this.dgvChsMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// 构造查询条件
        /// </summary>
        /// <returns></returns>
        private string GetSQLWhere()
        {
            // Builds the clause from the ticked medicine filters in a fixed order: date,
            // production factory, supply factory, bar code, name. strTemp collects the conditions:
            // the first is written bare and each later one gets a leading "and". Example: with
            // only the name filter ticked and the name X'Y, the result is " where  Name='X''Y' and
            // BarCode not like '%*'".
            string strWhere = " where ";
            string strTag = "";
            string strTemp = "";
            // 时间
            if (chkInPlanDate.Checked)
            {
                if (strTemp == "")
                {
                    // Dates are compared by day only. Equal days give one equality test; otherwise
                    // the clause is an inclusive range from start to end. Each date is written
                    // with DateTime's default string form for the current culture and converted
                    // back by cdate in the query.
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strTemp = string.Format(" InDate=cdate('{0}')", this.dtpStart.Value.Date);
                    else
                        strTemp = string.Format(" InDate >=cdate('{0}') and InDate <=cdate('{1}')", this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strTemp += string.Format(" and InDate=cdate('{0}')", this.dtpStart.Value.Date);
                    else
                        strTemp += string.Format(" and InDate >=cdate('{0}') and InDate <=cdate('{1}') ", this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
            }
            // 生产厂家
            if (chkProductionFactory.Checked)
            {
                strTag = "";
                // Tag holds the chosen code, not the displayed name. A null Tag, or one that is
                // not a string, becomes an empty code through SqlText, so a ticked filter with
                // nothing picked matches only rows whose code is empty.
                if (cboProductionFactory.Tag != null)
                {
                    strTag = cboProductionFactory.Tag as string;
                }
                if (strTemp == "")
                {
                    strTemp = string.Format(" ProductionFactoryCode='{0}'", SqlText(strTag));
                }
                else
                {
                    strTemp += string.Format(" and ProductionFactoryCode='{0}'", SqlText(strTag));
                }
            }
            if (chkSupplyFactory.Checked)
            {
                strTag = "";
                if (cboSupplyFactory.Tag != null)
                {
                    strTag = cboSupplyFactory.Tag as string;
                }
                if (strTemp == "")
                {
                    strTemp = string.Format(" SupplyFactoryCode='{0}'", SqlText(strTag));
                }
                else
                {
                    strTemp += string.Format(" and SupplyFactoryCode='{0}'", SqlText(strTag));
                }
            }
            // Bar code and name are exact matches on the typed text, not partial matches; an empty
            // box searches for an empty value.
            if (chkBarCode.Checked)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" BarCode='{0}'", SqlText(txtBarCode.Text));
                }
                else
                {
                    strTemp += string.Format(" and BarCode='{0}'", SqlText(txtBarCode.Text));
                }
            }
            if (chkName.Checked)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" Name='{0}'", SqlText(txtName.Text));
                }
                else
                {
                    strTemp += string.Format(" and Name='{0}'", SqlText(txtName.Text));
                }
            }
            // With no filter ticked, the clause consists of this pattern condition alone;
            // otherwise the condition is appended after the others, so every query carries it.
            if (strTemp == "")
            {
                return strWhere + " BarCode not like '%*'";
            }
            else
            {
                strWhere += strTemp + " and BarCode not like '%*'";
            }
            return strWhere;
        }


        /// <summary>
        /// 构造查询条件
        /// </summary>
        /// <returns></returns>
        private string GetChsSQLWhere()
        {
            // Mirrors GetSQLWhere for the Chinese medicine tab: date, production area, supply
            // factory, ID and name, with the closing pattern condition applied to ChsMdcID instead
            // of BarCode. The date checkbox and pickers are shared with the medicine tab, because
            // they sit in the panel above the tab control.
            string strWhere = " where ";
            string strTag = "";
            string strTemp = "";
            // 时间
            if (chkInPlanDate.Checked)
            {
                if (strTemp == "")
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strTemp = string.Format(" InDate=cdate('{0}')", this.dtpStart.Value.Date);
                    else
                        strTemp = string.Format(" InDate >=cdate('{0}') and InDate <=cdate('{1}')", this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                        strTemp = string.Format(" InDate=cdate('{0}')", this.dtpStart.Value.Date);
                    else
                        strTemp += string.Format(" and InDate >=cdate('{0}') and InDate <=cdate('{1}') ", this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
            }
            // 产地
            if (chkProductionArea.Checked)
            {
                strTag = "";
                if (cboProductionArea.Tag != null)
                {
                    strTag = cboProductionArea.Tag as string;
                }
                if (strTemp == "")
                {
                    strTemp = string.Format(" ProductionAreaCode='{0}'", SqlText(strTag));
                }
                else
                {
                    strTemp += string.Format(" and ProductionAreaCode='{0}'", SqlText(strTag));
                }
            }
            if (chkChsSupplyFactory.Checked)
            {
                strTag = "";
                if (cboChsSupplyFactory.Tag != null)
                {
                    strTag = cboChsSupplyFactory.Tag as string;
                }
                if (strTemp == "")
                {
                    strTemp = string.Format(" SupplyFactoryCode='{0}'", SqlText(strTag));
                }
                else
                {
                    strTemp += string.Format(" and SupplyFactoryCode='{0}'", SqlText(strTag));
                }
            }
            if (chkID.Checked)
            {
                if (strTemp == "")
                {
                    // The ID is compared as a quoted text value and must match exactly.
                    strTemp = string.Format(" ChsMdcID='{0}'", SqlText(txtID.Text));
                }
                else
                {
                    strTemp += string.Format(" and ChsMdcID='{0}'", SqlText(txtID.Text));
                }
            }
            if (chkChsName.Checked)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" Name='{0}'", SqlText(txtChsName.Text));
                }
                else
                {
                    strTemp += string.Format(" and Name='{0}'", SqlText(txtChsName.Text));
                }
            }
            if (strTemp == "")
            {
                return strWhere + " ChsMdcID not like '%*'";
            }
            else
            {
                strWhere += strTemp + " and ChsMdcID not like '%*'";
            }
            return strWhere;
        }
        #endregion

        #region 界面事件
        /// <summary>
        /// The pickers can be edited only while the date filter is ticked; their values are kept
        /// when it is unticked.
        /// </summary>
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpStart.Enabled = chkInPlanDate.Checked;
            dtpEnd.Enabled = chkInPlanDate.Checked;
        }

        /// <summary>
        /// Tag and text are cleared on both tick and untick, so a code picked earlier never reaches
        /// a later search unless it is picked again.
        /// </summary>
        private void chkProductionFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboProductionFactory.Enabled = chkProductionFactory.Checked;
            cboProductionFactory.Tag = null;
            cboProductionFactory.Text = "";
        }

        /// <summary>
        /// Clearing the text on each toggle means a re-ticked filter starts empty.
        /// </summary>
        private void chkBarCode_CheckedChanged(object sender, EventArgs e)
        {
            txtBarCode.Enabled = chkBarCode.Checked;
            txtBarCode.Text = "";
        }

        private void chkSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.Enabled = chkSupplyFactory.Checked;
            cboSupplyFactory.Tag = null;
            cboSupplyFactory.Text = "";
        }

        private void chkName_CheckedChanged(object sender, EventArgs e)
        {
            txtName.Enabled = chkName.Checked;
            txtName.Text = "";
        }

        /// <summary>
        /// Calls the combo's own SelectTagCode on each selection change; GetSQLWhere later reads
        /// this combo's Tag.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionFactory.SelectTagCode();
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Rejects a start date later than the end date before any query runs; this check
                // runs even when the date filter is unticked, and the error marker set here is
                // cleared once the dates are valid.
                if (dtpStart.Value > dtpEnd.Value)
                {
                    error.SetError(dtpStart, "起始日期大于终止日期！");
                    return;
                }
                error.SetError(dtpStart, "");
                // The visible page's Name decides which business object, where builder and grid
                // are used; any page other than tbpMdc is treated as the Chinese medicine page.
                if (tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    InStorageHistoryBLL bllIn = new InStorageHistoryBLL();
                    // GetSQLWhere's result, including its leading " where ", is passed to
                    // FindInStorage as it is.
                    this.dgvMdcInPlan.DataSource = bllIn.FindInStorage(this.GetSQLWhere());
                    // Reapplied after binding so that the grid keeps the order and widths defined
                    // in InPlanColumnOrder.
                    InPlanColumnOrder();
                    // AllowUserToAddRows is off in the designer, so RowCount equals the number of
                    // result rows, and export stays disabled for an empty result.
                    if (this.dgvMdcInPlan.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    // Shows the row count in the status label at the bottom of the form.
                    lblMessage.Text = string.Format("找到{0}条记录！", this.dgvMdcInPlan.RowCount);
                }
                else
                {
                    InChsStorageHistoryBLL bllIn = new InChsStorageHistoryBLL();
                    this.dgvChsMdc.DataSource = bllIn.FindInChsStorage(this.GetChsSQLWhere());
                    InChsPlanColumnOrder();
                    if (this.dgvChsMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    lblMessage.Text = string.Format("找到{0}条记录！", this.dgvChsMdc.RowCount);
                }

            }
            catch (Exception ex)
            {
                // Any failure in building the clause, querying or binding is shown in a message
                // box. If the failure happens before DataSource is assigned, the grid and label
                // keep their previous contents.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports whichever grid is on the visible page. The name passed to ToExcel is a
                // fixed prefix followed by today's date as a two-digit year, month and day.
                // Progress comes back through Completing.
                if (tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    dgvMdcInPlan.ToExcel("药品采购历史" + 
                        DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    dgvChsMdc.ToExcel("中药采购历史" + 
                        DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Calls SelectTagCode, as the medicine combos do; GetChsSQLWhere later reads this
            // combo's Tag.
            this.cboProductionArea.SelectTagCode();
        }

        private void cboChsSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboChsSupplyFactory.SelectTagCode();
        }

        private void chkProductionArea_CheckedChanged(object sender, EventArgs e)
        {
            // Like the medicine filters, toggling clears any earlier code and text, so a stale
            // selection cannot reach GetChsSQLWhere.
            cboProductionArea.Enabled = chkProductionArea.Checked;
            cboProductionArea.Tag = null;
            cboProductionArea.Text = "";
        }

        private void chkChsSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.Enabled = chkChsSupplyFactory.Checked;
            cboChsSupplyFactory.Tag = null;
            cboChsSupplyFactory.Text = "";
        }

        private void chkID_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the ID box only while the filter is ticked and empties it on every toggle.
            txtID.Enabled = chkID.Checked;
            txtID.Text = "";
        }

        private void chkChsName_CheckedChanged(object sender, EventArgs e)
        {
            txtChsName.Enabled = chkChsName.Checked;
            txtChsName.Text = "";
        }


        /// <summary>
        /// Keeps the export button in step with the page now shown, because the two grids hold
        /// separate results from separate searches.
        /// </summary>
        private void tbcFind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbcFind.SelectedTab.Name == "tbpMdc")
            {
                if (this.dgvMdcInPlan.RowCount > 0)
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
                if (this.dgvChsMdc.RowCount > 0)
                {
                    btnExcel.Enabled = true;
                }
                else
                {
                    btnExcel.Enabled = false;
                }
            }
        }
    }
}
