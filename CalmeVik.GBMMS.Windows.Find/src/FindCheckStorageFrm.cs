/*
 * Builds a form that searches stock-check records for western medicines and for Chinese medicines,
 * each on its own tab with its own filter panel and grid. The constructor calls Init, which
 * defines both grids' columns, removes tabs according to system settings and the isMdc flag, fills
 * the two checker combo boxes and sets the date pickers. A search turns the ticked filters of the
 * selected tab into a text fragment of " and ..." clauses, passes it to CheckStorageBLL and binds
 * the returned table to that tab's grid. Excel export runs through the grid's ToExcel, and its
 * progress is relayed outward through the Completed event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.GBMMS.Windows.Find
{
    /// <summary>
    /// 库存盘点子窗体
    /// </summary>
    public partial class FindCheckStorageFrm : Form
    {
        /// <summary>
        /// Carries the export progress value that the grids report while writing to Excel.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// Raised from Completing with each progress value either grid reports through
        /// ExcelCompelete; no value is raised when nothing is subscribed.
        /// </summary>
        public event CompleteHandler Completed;

        SellMedicineFCD sellMedicineFCD = new SellMedicineFCD();
        OutStorageFCD outStorageFCD = new OutStorageFCD();
        /// <summary>
        /// Used only by SetWork to read the user table that fills the checker combo boxes.
        /// </summary>
        UserBLL userBLL = new UserBLL();
        /// <summary>
        /// Runs the searches: FindCheckStorage for the western-medicine tab and FindCheckChsStorage
        /// for the Chinese-medicine tab, each taking the fragment built by GetSQLWhere or
        /// GetChsSQLWhere.
        /// </summary>
        CheckStorageBLL checkStorageBLL = new CheckStorageBLL();

        /// <summary>
        /// 构造函数
        /// </summary>
        public FindCheckStorageFrm(bool isMdc, CalmeVik.GBMMS.Model.MdcRoomPermission mdcRoomPermission)
        {
            // Init has to follow InitializeComponent, because it rebuilds the columns of grids
            // that the designer code creates.
            InitializeComponent();
            Init(isMdc);

            // The "OutPrice" columns exist only after Init has built them, so these lines must
            // stay after Init. SellMdcColumnOrder and SellMdcChsColumnOrder hide InPrice0 but
            // leave OutPrice alone, so the permission set here still holds after each search
            // reapplies the column layout.
            dgvMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
            dgvChsMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
        }
        /// <summary>
        /// 加载盘点人员下拉框
        /// </summary>
        private void SetWork()
        {
            // Only the western combo box is cleared before filling. SetWork runs once, from Init,
            // so both lists start empty at that point.
            txtWork.Items.Clear();
            // Both combo boxes get the same list: the "Name" value of every row GetUserInfo
            // returns, in row order, as text items.
            DataTable dt = userBLL.GetUserInfo();
            foreach (DataRow dr in dt.Rows)
            {
                txtWork.Items.Add(dr["Name"].ToString());
                txtChsWork.Items.Add(dr["Name"].ToString());
            }
        }
        /// <summary>
        /// Builds the grid columns first, then removes tabs, then loads the checkers and sets the
        /// pickers. The isMdc flag always removes one of the two tabs, so at most one tab remains
        /// afterwards, and it can remain only if its system setting is also on.
        /// </summary>
        private void Init(bool isMdc)
        {
            // Both grids get their columns regardless of which tab survives, because the
            // constructor and the export code refer to columns of both grids by name.
            this.InitSellMdc();
            this.InitSellMdcChs();
            //按系统配置移除选项卡
            if (SysDispositionFCD.Medicine == false)
            {
                // A page turned off in the system settings is taken out of the tab control here.
                // The page object and its grid are still fields of the form.
                tbcFind.TabPages.Remove(tbpMdc);
            }
            //按系统配置移除选项卡
            if (SysDispositionFCD.MedicineChinese == false)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            //判断模块调用
            if (isMdc == true)
            {
                // isMdc true keeps the western-medicine page and false keeps the Chinese-medicine
                // page. This removal is done even if the settings above already removed the same
                // page.
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            else
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }
            //加载盘点人员
            this.SetWork();
            //初始化Picker
            this.dtpStart.Value = DateTime.Now.AddMonths(-1);
            // The default range runs from one month before the moment the form opens to that
            // moment. Both values keep the time of day, which btnFind_Click compares in full,
            // while the query uses only the dates.
            this.dtpEnd.Value = DateTime.Now;
            //初始化导出
            this.dgvMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
            // Both grids report export progress to the same Completing handler, so Completed
            // subscribers cannot tell which grid is exporting.
            this.dgvChsMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
        }

        /// <summary>
        /// Relays the grid's progress value unchanged to Completed. The null check skips the raise
        /// when no handler is attached.
        /// </summary>
        private void Completing(int peresent)
        {
            if (Completed != null) Completed(peresent);
        }

        /// <summary>
        /// Defines the 14 columns of the western-medicine grid. Each column's Name is the key that
        /// SellMdcColumnOrder and the constructor use to look it up, and each DataPropertyName must
        /// match a column of the table returned by FindCheckStorage.
        /// </summary>
        private void InitSellMdc()
        {
            this.dgvMdc.Columns.Clear();
            // Turning auto-generation off means binding a DataTable shows only the columns defined
            // here. Any other columns in the result table stay hidden.
            this.dgvMdc.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn Type = new DataGridViewTextBoxColumn();
            Type.HeaderText = "分类";
            Type.DataPropertyName = "Type";
            Type.Name = "Type";
            this.dgvMdc.Columns.Add(Type);
            // Local variables named Name hide the form's own Name property inside this method.
            // Only the grid columns are affected.
            DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
            Name.HeaderText = "名称";
            Name.DataPropertyName = "Name";
            Name.Name = "Name";
            this.dgvMdc.Columns.Add(Name);
            DataGridViewTextBoxColumn Unit = new DataGridViewTextBoxColumn();
            Unit.HeaderText = "单位";
            Unit.DataPropertyName = "Unit";
            Unit.Name = "Unit";
            this.dgvMdc.Columns.Add(Unit);
            DataGridViewTextBoxColumn ProductionFactory = new DataGridViewTextBoxColumn();
            ProductionFactory.HeaderText = "生产厂商";
            ProductionFactory.DataPropertyName = "ProductionFactory";
            ProductionFactory.Name = "ProductionFactory";
            this.dgvMdc.Columns.Add(ProductionFactory);
            DataGridViewTextBoxColumn LicenseTitle = new DataGridViewTextBoxColumn();
            LicenseTitle.HeaderText = "批准文号";
            LicenseTitle.DataPropertyName = "LicenseTitle";
            LicenseTitle.Name = "LicenseTitle";
            this.dgvMdc.Columns.Add(LicenseTitle);
            DataGridViewTextBoxColumn Standards = new DataGridViewTextBoxColumn();
            Standards.HeaderText = "规格";
            Standards.DataPropertyName = "Standards";
            Standards.Name = "Standards";
            this.dgvMdc.Columns.Add(Standards);
            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            ID.HeaderText = "盘点单号";
            ID.DataPropertyName = "ID";
            ID.Name = "ID";
            this.dgvMdc.Columns.Add(ID);
            DataGridViewTextBoxColumn BarCode = new DataGridViewTextBoxColumn();
            BarCode.HeaderText = "条形码";
            BarCode.DataPropertyName = "BarCode";
            BarCode.Name = "BarCode";
            this.dgvMdc.Columns.Add(BarCode);
            // Price columns use NumEditDataGridViewColumn with DecimalLength 2. The purchase price
            // is both named and bound as "InPrice0", so lookups elsewhere must use that name.
            NumEditDataGridViewColumn InPrice = new NumEditDataGridViewColumn();
            InPrice.HeaderText = "进价";
            InPrice.DataPropertyName = "InPrice0";
            InPrice.DecimalLength = 2;
            InPrice.Name = "InPrice0";
            this.dgvMdc.Columns.Add(InPrice);
            NumEditDataGridViewColumn OutPrice = new NumEditDataGridViewColumn();
            OutPrice.HeaderText = "出售单价";
            OutPrice.DataPropertyName = "OutPrice";
            OutPrice.Name = "OutPrice";

            OutPrice.DecimalLength = 2;
            this.dgvMdc.Columns.Add(OutPrice);
            DataGridViewTextBoxColumn Count = new DataGridViewTextBoxColumn();
            Count.HeaderText = "库存数量";
            Count.DataPropertyName = "Count";
            Count.Name = "Count";
            this.dgvMdc.Columns.Add(Count);
            DataGridViewTextBoxColumn CheckCount = new DataGridViewTextBoxColumn();
            CheckCount.HeaderText = "盈亏数量";
            CheckCount.DataPropertyName = "CheckCount";
            CheckCount.Name = "CheckCount";
            this.dgvMdc.Columns.Add(CheckCount);
            DataGridViewTextBoxColumn Worker = new DataGridViewTextBoxColumn();
            Worker.HeaderText = "盘点人员";
            Worker.DataPropertyName = "Worker";
            Worker.Name = "Worker";
            this.dgvMdc.Columns.Add(Worker);
            // CalendarColumn shows the check time bound to "RetailDate", the same field that the
            // date filter in GetSQLWhere compares.
            CalendarColumn RetailDate = new CalendarColumn();
            RetailDate.HeaderText = "盘点时间";
            RetailDate.DataPropertyName = "RetailDate";
            RetailDate.Name = "RetailDate";
            this.dgvMdc.Columns.Add(RetailDate);
            // Applies the display order and widths once here. btnFind_Click applies them again
            // after each bind.
            this.SellMdcColumnOrder();
        }

        /// <summary>
        /// 设置列的排序样式
        /// </summary>
        private void SellMdcColumnOrder()
        {
            // DisplayIndex runs 0 to 13, one value for each of the 14 columns, so the on-screen
            // order is independent of the order in which InitSellMdc added them. A column renamed
            // in InitSellMdc must be renamed here too, because Columns["..."] gives null for an
            // unknown name and the assignment would then throw.
            this.dgvMdc.Columns["Type"].DisplayIndex = 0;
            this.dgvMdc.Columns["BarCode"].DisplayIndex = 1;
            this.dgvMdc.Columns["Name"].DisplayIndex = 2;
            this.dgvMdc.Columns["Unit"].DisplayIndex = 3;
            this.dgvMdc.Columns["ProductionFactory"].DisplayIndex = 4;
            this.dgvMdc.Columns["LicenseTitle"].DisplayIndex = 5;
            this.dgvMdc.Columns["Standards"].DisplayIndex = 6;
            this.dgvMdc.Columns["InPrice0"].DisplayIndex = 7;
            this.dgvMdc.Columns["OutPrice"].DisplayIndex = 8;
            this.dgvMdc.Columns["ID"].DisplayIndex = 9;
            this.dgvMdc.Columns["Count"].DisplayIndex = 10;
            this.dgvMdc.Columns["CheckCount"].DisplayIndex = 11;
            this.dgvMdc.Columns["RetailDate"].DisplayIndex = 12;
            this.dgvMdc.Columns["Worker"].DisplayIndex = 13;
            this.dgvMdc.Columns["Count"].Width = 60;
            this.dgvMdc.Columns["InPrice0"].Width = 60;
            this.dgvMdc.Columns["OutPrice"].Width = 60;
            this.dgvMdc.Columns["Worker"].Width = 70;
            this.dgvMdc.Columns["CheckCount"].Width = 60;
            this.dgvMdc.Columns["RetailDate"].Width = 70;
            this.dgvMdc.Columns["Type"].Width = 70;
            this.dgvMdc.Columns["Name"].Width = 100;
            this.dgvMdc.Columns["Unit"].Width = 40;
            this.dgvMdc.Columns["ProductionFactory"].Width = 100;
            this.dgvMdc.Columns["LicenseTitle"].Width = 60;
            this.dgvMdc.Columns["Standards"].Width = 60;
            // The purchase-price column is always hidden, and every search reapplies this. The
            // sale-price column is left to the permission set in the constructor.
            this.dgvMdc.Columns["InPrice0"].Visible = false;
            dgvMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// Defines the 13 columns of the Chinese-medicine grid. It differs from the western grid:
        /// it shows production area instead of factory and licence, adds a separate check-sheet
        /// number, "ConsumptionID", next to "ID", and uses three-decimal quantities.
        /// </summary>
        private void InitSellMdcChs()
        {
            this.dgvChsMdc.Columns.Clear();
            this.dgvChsMdc.AutoGenerateColumns = false;
            // Replaces the designer's AutoSize header mode. ColumnHeadersHeight takes effect only
            // when the mode is not AutoSize, so this fixes the header row at 30 pixels.
            dgvChsMdc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvChsMdc.ColumnHeadersHeight = 30;
            DataGridViewTextBoxColumn Type = new DataGridViewTextBoxColumn();
            Type.HeaderText = "分类";
            Type.DataPropertyName = "Type";
            Type.Name = "Type";
            this.dgvChsMdc.Columns.Add(Type);
            DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
            Name.HeaderText = "名称";
            Name.DataPropertyName = "Name";
            Name.Name = "Name";
            this.dgvChsMdc.Columns.Add(Name);
            DataGridViewTextBoxColumn Unit = new DataGridViewTextBoxColumn();
            Unit.HeaderText = "单位";
            Unit.DataPropertyName = "Unit";
            Unit.Name = "Unit";
            this.dgvChsMdc.Columns.Add(Unit);
            DataGridViewTextBoxColumn ProductionPlace = new DataGridViewTextBoxColumn();
            ProductionPlace.HeaderText = "产地";
            ProductionPlace.DataPropertyName = "ProductionArea";
            // The column is named and bound as "ProductionArea", whatever the variable is called.
            // SellMdcChsColumnOrder looks it up under that name.
            ProductionPlace.Name = "ProductionArea";
            this.dgvChsMdc.Columns.Add(ProductionPlace);
            DataGridViewTextBoxColumn Standards = new DataGridViewTextBoxColumn();
            Standards.HeaderText = "规格";
            Standards.DataPropertyName = "Standards";
            Standards.Name = "Standards";
            this.dgvChsMdc.Columns.Add(Standards);
            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            ID.HeaderText = "ID";
            ID.DataPropertyName = "ID";
            ID.Name = "ID";
            this.dgvChsMdc.Columns.Add(ID);
            DataGridViewTextBoxColumn ConsumptionID = new DataGridViewTextBoxColumn();
            ConsumptionID.HeaderText = "盘点单号";
            ConsumptionID.DataPropertyName = "ConsumptionID";
            ConsumptionID.Name = "ConsumptionID";
            this.dgvChsMdc.Columns.Add(ConsumptionID);
            // Stock count and gain/loss count are shown with three decimal places here, while the
            // western grid shows them as plain text.
            NumEditDataGridViewColumn Count = new NumEditDataGridViewColumn();
            Count.HeaderText = "库存数量";
            Count.DataPropertyName = "Count";
            Count.Name = "Count";
            Count.DecimalLength = 3;
            this.dgvChsMdc.Columns.Add(Count);
            NumEditDataGridViewColumn RNum = new NumEditDataGridViewColumn();
            RNum.HeaderText = "盈亏数量";
            RNum.DataPropertyName = "CheckCount";
            RNum.Name = "CheckCount";
            RNum.DecimalLength = 3;
            this.dgvChsMdc.Columns.Add(RNum);
            DataGridViewTextBoxColumn Worker = new DataGridViewTextBoxColumn();
            Worker.HeaderText = "盘点人员";
            Worker.DataPropertyName = "Worker";
            Worker.Name = "Worker";
            this.dgvChsMdc.Columns.Add(Worker);
            // In this grid both price columns are plain text columns, not NumEdit columns with two
            // decimals.
            DataGridViewTextBoxColumn InPrice0 = new DataGridViewTextBoxColumn();
            InPrice0.HeaderText = "进价";
            InPrice0.DataPropertyName = "InPrice0";
            InPrice0.Name = "InPrice0";
            this.dgvChsMdc.Columns.Add(InPrice0);
            DataGridViewTextBoxColumn OutPrice = new DataGridViewTextBoxColumn();
            OutPrice.HeaderText = "出售单价";
            OutPrice.DataPropertyName = "OutPrice";
            OutPrice.Name = "OutPrice";
            this.dgvChsMdc.Columns.Add(OutPrice);
            CalendarColumn RetailDate = new CalendarColumn();
            RetailDate.HeaderText = "盘点时间";
            RetailDate.DataPropertyName = "RetailDate";
            RetailDate.Name = "RetailDate";
            this.dgvChsMdc.Columns.Add(RetailDate);
            this.SellMdcChsColumnOrder();
        }
        /// <summary>
        /// 设置列的排序样式
        /// </summary>
        private void SellMdcChsColumnOrder()
        {
            // DisplayIndex runs 0 to 12 over the 13 columns. Type is given width 100 here and 70
            // further down, and the later value of 70 is the one that stays.
            this.dgvChsMdc.Columns["Type"].DisplayIndex = 0;
            this.dgvChsMdc.Columns["Type"].Width = 100;
            this.dgvChsMdc.Columns["ID"].DisplayIndex = 1;
            this.dgvChsMdc.Columns["Name"].DisplayIndex = 2;
            this.dgvChsMdc.Columns["Unit"].DisplayIndex = 3;
            this.dgvChsMdc.Columns["Standards"].DisplayIndex = 4;
            this.dgvChsMdc.Columns["ProductionArea"].DisplayIndex = 5;
            this.dgvChsMdc.Columns["InPrice0"].DisplayIndex = 6;
            this.dgvChsMdc.Columns["OutPrice"].DisplayIndex = 7;
            this.dgvChsMdc.Columns["ConsumptionID"].DisplayIndex = 8;
            this.dgvChsMdc.Columns["Count"].DisplayIndex = 9;
            this.dgvChsMdc.Columns["CheckCount"].DisplayIndex = 10;
            this.dgvChsMdc.Columns["RetailDate"].DisplayIndex = 11;
            this.dgvChsMdc.Columns["Worker"].DisplayIndex = 12;
            this.dgvChsMdc.Columns["Count"].Width = 70;
            this.dgvChsMdc.Columns["InPrice0"].Width = 60;
            this.dgvChsMdc.Columns["OutPrice"].Width = 60;
            this.dgvChsMdc.Columns["Type"].Width = 70;
            this.dgvChsMdc.Columns["Name"].Width = 100;
            this.dgvChsMdc.Columns["Unit"].Width = 40;
            this.dgvChsMdc.Columns["RetailDate"].Width = 70;
            this.dgvChsMdc.Columns["CheckCount"].Width = 60;
            this.dgvChsMdc.Columns["ProductionArea"].Width = 100;
            this.dgvChsMdc.Columns["Standards"].Width = 60;
            this.dgvChsMdc.Columns["Worker"].Width = 60;
            this.dgvChsMdc.Columns["ID"].Width = 60;
            // As in the western grid, the purchase price stays hidden after every search, and the
            // OutPrice visibility from the constructor is not touched.
            this.dgvChsMdc.Columns["InPrice0"].Visible = false;
            dgvChsMdc.RowHeadersWidth = 25;
        }
        /// <summary>
        /// 转义查询条件中的文本
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal in the query
            // text; for example a'b becomes a''b. A null value is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// 格式化查询条件中的数值
        /// </summary>
        private static string SqlNumber(string value)
        {
            // Reads the number with the user's culture and writes it back with the invariant
            // culture, so the query always has a '.' decimal point and no group separators. In
            // en-US, "1,234.5" becomes "1234.5". Empty or non-numeric text throws FormatException,
            // which btnFind_Click shows in a message box.
            return decimal.Parse(value, NumberStyles.Number, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// 拼写查询条件
        /// </summary>
        private string GetSQLWhere()
        {
            // Builds the filter for the western-medicine tab. The date filter on panel1 is shared
            // with the Chinese tab, and the other filters come from panel3.
            string strSQLWhere = "";
            string strAdd = "";
            // strTemp starts as a single space rather than empty, so each ticked filter is added
            // with a leading " and". The result is that space alone or a chain of " and ..."
            // clauses. With only the name filter ticked and X typed, it is "  and Name='X'".
            string strTemp = " ";

            if (this.chkSellDate.Checked == true)
            {
                if (strTemp == "")
                {
                    // Both bounds use only the date part, so the values passed to Cdate are
                    // midnight times in the current culture's default date-time text. When the two
                    // dates are equal, the range becomes a single equality test.
                    if (this.dtpStart.Value.Date == this.dtpEnd.Value.Date)
                        strTemp = string.Format("  Retail.RetailDate=Cdate('{0}')", this.dtpStart.Value.Date);
                    else
                        strTemp += string.Format(" Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}')", this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
                else
                {
                    // The same-date case assigns instead of appending. This drops the initial
                    // space, which costs nothing because the date clause is always built first.
                    if (this.dtpStart.Value.Date == this.dtpEnd.Value.Date)
                        strTemp = string.Format(" and Retail.RetailDate=Cdate('{0}')", this.dtpStart.Value.Date);
                    else
                        strTemp += string.Format(" and Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}') ", this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
            }

            if (this.chkBarCode.Checked == true)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format("  Retail.BarCode='{0}'", SqlText(this.txtBarCode.Text));
                }
                else
                {
                    strTemp += string.Format(" and Retail.BarCode='{0}'", SqlText(this.txtBarCode.Text));
                }
            }

            if (this.chkName.Checked == true)
            {
                if (strTemp == "")
                {
                    // Name is not qualified with a table, so it refers to whichever joined table
                    // in FindCheckStorage's query provides that column.
                    strTemp = string.Format(" Name='{0}'", SqlText(this.txtName.Text));
                }
                else
                {
                    strTemp += string.Format(" and Name='{0}'", SqlText(this.txtName.Text));
                }
            }

            if (this.chkWork.Checked == true)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" Consumption.Worker='{0}'", SqlText(this.txtWork.Text));
                }
                else
                {
                    strTemp += string.Format(" and Consumption.Worker='{0}'", SqlText(this.txtWork.Text));
                }
            }
            
            if (this.chkConpID.Checked == true)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" Consumption.ID='{0}'", SqlText(this.txtConpID.Text));
                }
                else
                {
                    strTemp += string.Format(" and Consumption.ID='{0}'", SqlText(this.txtConpID.Text));
                }
            }
            // The operator comes from the combo box text: "大于" gives >, "小于" gives <, and anything
            // else gives =, including an empty selection. The number goes through SqlNumber, so an
            // empty box throws before any query runs.
            if (chkCheckCount.Checked == true)
            {
                if (strTemp == "")
                {
                    strAdd = "";
                    switch (this.cboCheckStorageCount.Text)
                    {
                        case "大于":
                            strAdd = " - Retail.[Count]>" + SqlNumber(nebCheckCount.Text);
                            break;
                        case "小于":
                            strAdd = " - Retail.[Count]<" + SqlNumber(nebCheckCount.Text);
                            break;
                        default:
                            strAdd = " - Retail.[Count]=" + SqlNumber(nebCheckCount.Text);
                            break;
                    }
                    strTemp = strAdd;
                }
                else
                {
                    strAdd = "";
                    switch (this.cboCheckStorageCount.Text)
                    {
                        case "大于":
                            // The condition compares the negated Retail.[Count]. With "大于" and 5
                            // it reads "and - Retail.[Count]>5", which holds where Count is below
                            // -5.
                            strAdd = " and - Retail.[Count]>" + SqlNumber(nebCheckCount.Text);
                            break;
                        case "小于":
                            strAdd = " and - Retail.[Count]<" + SqlNumber(nebCheckCount.Text);
                            break;
                        default:
                            strAdd = "and - Retail.[Count]=" + SqlNumber(nebCheckCount.Text);
                            break;
                    }
                    strTemp += strAdd;
                }
            }

            // strSQLWhere is empty at this point, so the returned text is exactly strTemp.
            strSQLWhere += strTemp;
            return strSQLWhere;
        }
        /// <summary>
        /// 拼写查询条件
        /// </summary>
        private string GetChsSQLWhere()
        {
            // Builds the filter for the Chinese-medicine tab in the same way as GetSQLWhere, but
            // against RetailChs and the panel5 controls. Here strSQLWhere also starts with a
            // space, so the result has one more leading space.
            string strSQLWhere = " ";
            string strAdd = "";
            string strTemp = " ";

            if (this.chkSellDate.Checked == true)
            {
                if (strTemp == "")
                {
                    if (this.dtpStart.Value.Date == this.dtpEnd.Value.Date)
                        strTemp = string.Format(" RetailChs.RetailDate=Cdate('{0}')", this.dtpStart.Value.Date);
                    else
                        strTemp = string.Format(" RetailChs.RetailDate >=Cdate('{0}') and RetailChs.RetailDate <=Cdate('{1}')", this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
                else
                {
                    if (this.dtpStart.Value.Date == this.dtpEnd.Value.Date)
                        strTemp = string.Format(" and RetailChs.RetailDate=Cdate('{0}')", this.dtpStart.Value.Date);
                    else
                        strTemp += string.Format(" and RetailChs.RetailDate >=Cdate('{0}') and RetailChs.RetailDate <=Cdate('{1}') ", this.dtpStart.Value.Date, this.dtpEnd.Value.Date);
                }
            }
            // The ID filter matches RetailChs.ChsMdcID as a quoted text literal.
            if (this.chkID.Checked == true)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" RetailChs.ChsMdcID='{0}'", SqlText(this.txtID.Text));
                }
                else
                {
                    strTemp += string.Format(" and RetailChs.ChsMdcID='{0}'", SqlText(this.txtID.Text));
                }
            }
            if (this.chkChsName.Checked == true)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" Name='{0}'", SqlText(this.txtChsName.Text));
                }
                else
                {
                    strTemp += string.Format(" and Name='{0}'", SqlText(this.txtChsName.Text));
                }
            }

            if (this.chkChsWork.Checked == true)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" Consumption.Worker='{0}'", SqlText(this.txtChsWork.Text));
                }
                else
                {
                    strTemp += string.Format(" and Consumption.Worker='{0}'", SqlText(this.txtChsWork.Text));
                }
            }
            if (this.chkConpChsID.Checked == true)
            {
                if (strTemp == "")
                {
                    strTemp = string.Format(" Consumption.ID='{0}'", SqlText(this.txtConpChsID.Text));
                }
                else
                {
                    strTemp += string.Format(" and Consumption.ID='{0}'", SqlText(this.txtConpChsID.Text));
                }
            }
            // Same operator mapping as in GetSQLWhere. This combo box allows typed text, and any
            // text other than "大于" or "小于" produces an equality test.
            if (chkCheckChsStorage.Checked == true)
            {
                if (strTemp == "")
                {
                    strAdd = "";
                    switch (this.cboCheckChsStorage.Text)
                    {
                        case "大于":
                            strAdd = " - RetailChs.[Count]>" + SqlNumber(nebCheckChsCount.Text);
                            break;
                        case "小于":
                            strAdd = " - RetailChs.[Count]<" + SqlNumber(nebCheckChsCount.Text);
                            break;
                        default:
                            strAdd = " - RetailChs.[Count]=" + SqlNumber(nebCheckChsCount.Text);
                            break;
                    }
                    strTemp = strAdd;
                }
                else
                {
                    strAdd = "";
                    switch (this.cboCheckChsStorage.Text)
                    {
                        case "大于":
                            strAdd = " and - RetailChs.[Count]>" + SqlNumber(nebCheckChsCount.Text);
                            break;
                        case "小于":
                            strAdd = " and - RetailChs.[Count]<" + SqlNumber(nebCheckChsCount.Text);
                            break;
                        default:
                            strAdd = " and - RetailChs.[Count]=" + SqlNumber(nebCheckChsCount.Text);
                            break;
                    }
                    strTemp += strAdd;
                }
            }

            strSQLWhere += strTemp;
            return strSQLWhere;
        }

        /// <summary>
        /// Only enables or disables the pickers. Their values are kept, unlike the text filters
        /// below, which are cleared.
        /// </summary>
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e)
        {
            this.dtpStart.Enabled = this.chkSellDate.Checked;
            this.dtpEnd.Enabled = this.chkSellDate.Checked;
        }

        /// <summary>
        /// Each text-filter checkbox enables its box and clears it on every toggle, so unticking
        /// discards the value and ticking again starts from empty.
        /// </summary>
        private void chkBarCode_CheckedChanged(object sender, EventArgs e)
        {
            this.txtBarCode.Enabled = this.chkBarCode.Checked;
            this.txtBarCode.Text = "";
        }

        private void chkName_CheckedChanged(object sender, EventArgs e)
        {
            this.txtName.Enabled = this.chkName.Checked;
            this.txtName.Text = "";
        }

        /// <summary>
        /// Searches the tab that is currently selected and refreshes the export button and the
        /// record count. Any exception, including a FormatException from SqlNumber or an error from
        /// the query, is shown in a message box, and the grid keeps its previous data.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // The range is checked even when the date filter is unticked, and the comparison
                // uses the full Value including time of day.
                if (dtpStart.Value > dtpEnd.Value)
                {
                    error.SetError(dtpStart, "起始日期大于终止日期！");
                    return;
                }
                // Clears the error icon left by an earlier invalid range.
                error.SetError(dtpStart, "");

                // The page's Name decides which grid and which filter builder are used. Any page
                // other than "tbpMdc" is treated as the Chinese-medicine page.
                if (tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    // The BLL receives only the condition fragment built from the ticked filters.
                    // Binding replaces the grid's previous rows.
                    this.dgvMdc.DataSource = checkStorageBLL.FindCheckStorage(GetSQLWhere());
                    // Reapplies the column order, widths and hidden purchase price after the new
                    // DataSource is bound.
                    this.SellMdcColumnOrder();

                    // Export is offered only when the search returned rows. The grid does not
                    // allow user-added rows, so RowCount equals the number of result rows.
                    if (dgvMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    this.lblMessage.Text = string.Format("找到{0}条记录！", dgvMdc.RowCount);
                }
                else
                {
                    this.dgvChsMdc.DataSource = checkStorageBLL.FindCheckChsStorage(GetChsSQLWhere());
                    this.SellMdcChsColumnOrder();

                    if (dgvChsMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    this.lblMessage.Text = string.Format("找到{0}条记录！", dgvChsMdc.RowCount);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported to the user and not passed on, so the form stays open after
                // a failed search.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the grid on the selected tab. Progress comes back through ExcelCompelete,
        /// Completing and Completed.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    // The export name is a fixed prefix followed by the current date as yyMMdd,
                    // and the form is passed as the owner of any dialogs ToExcel shows.
                    dgvMdc.ToExcel("盘点药品" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    dgvChsMdc.ToExcel("盘点中药" + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtID.Enabled = this.chkID.Checked;
            this.txtID.Text = "";
        }

        private void chkChsName_CheckedChanged(object sender, EventArgs e)
        {
            this.txtChsName.Enabled = this.chkChsName.Checked;
            this.txtChsName.Text = "";
        }

        private void chkWork_CheckedChanged(object sender, EventArgs e)
        {
            this.txtWork.Enabled = this.chkWork.Checked;
            this.txtWork.Text = "";
        }

        private void chkChsWork_CheckedChanged(object sender, EventArgs e)
        {
            this.txtChsWork.Enabled = this.chkChsWork.Checked;
            this.txtChsWork.Text = "";
        }


        /// <summary>
        /// Keeps the export button in line with the grid on the newly selected tab, using the same
        /// rule as btnFind_Click.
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

        private void chkConpID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtConpID.Enabled = this.chkConpID.Checked;
            this.txtConpID.Text = "";
        }

        private void chkConpChsID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtConpChsID.Enabled = this.chkConpChsID.Checked;
            this.txtConpChsID.Text = "";
        }

        private void chkCheckCount_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives the number box and the operator box the checkbox's
            // state.
            nebCheckCount.Enabled = cboCheckStorageCount.Enabled = chkCheckCount.Checked;
            nebCheckCount.Text = "";
            // Every toggle resets the operator to equality and empties the number, so a search run
            // before a number is typed fails in SqlNumber and shows a message.
            cboCheckStorageCount.Text = "等于";
        }

        /// <summary>
        /// Chinese-tab counterpart of chkCheckCount_CheckedChanged. It enables both boxes together,
        /// clears the number and resets the operator to equality.
        /// </summary>
        private void chkCheckChsStorage_CheckedChanged(object sender, EventArgs e)
        {
            cboCheckChsStorage.Enabled = nebCheckChsCount.Enabled = chkCheckChsStorage.Checked;
            nebCheckChsCount.Text = "";
            cboCheckChsStorage.Text = "等于";
        }
    }
}
