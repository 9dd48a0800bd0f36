/*
 * Holds the shared state of the point-of-sale sale form and runs its construction, and builds and
 * fills the sale list grid. The fields mostly come in pairs, one per sale kind as their comments
 * mark: facade objects, sell permissions, user/payment dictionaries and ticket print data. The
 * constructor loads the POS configuration before anything reads it, then configures the printer,
 * input language, grid colours and the member-day label. If construction fails with the
 * configuration-system error, it offers to delete the stored user.config files and exits.
 * SetDataGridHead returns a new grid whose column Names equal their DataPropertyNames, and AddRow
 * writes into those named cells, so the two must agree on every column name.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.POS.Print;
using System.Data.Odbc;

namespace CalmeVik.GBMMS.Windows.POS
{
    /// <summary>
    /// 销售药品窗体
    /// </summary>
    public partial class SellMedicine : Form
    {
        #region Fields


        private string RETURN_MDC = "过天退药";

        /// <summary>
        /// 销售药品接口类
        /// </summary>
        private SellMedicineFCD sellMedicineFCD = new SellMedicineFCD();

        /// <summary>
        /// 会员日接口类
        /// </summary>
        private MemberDayFCD memberDayFCD = new MemberDayFCD();

        /// <summary>
        /// 用户信息接口类
        /// </summary>
        private UserFCD userFCD = new UserFCD();

        /// <summary>
        /// 登录接口类
        /// </summary>
        private LoginFCD loginFCD = new LoginFCD();

        /// <summary>
        /// POS打印接口类
        /// </summary>
        private PosPrint posPrinter = new PosPrint(POSConfig.PosPrinter);

        /// <summary>
        /// 销售权限
        /// </summary>
        private SellOutPermission mdcSellPermission = new SellOutPermission();

        /// <summary>
        /// 保健品销售权限
        /// </summary>
        private SellOutPermission mdcChsSellPermission = new SellOutPermission();

        /// <summary>
        /// 会员权限
        /// </summary>
        private MemberPermission memberPermission = new MemberPermission();

        /// <summary>
        /// 药品销售保存用户和销售付款方式
        /// </summary>
        private Dictionary<string, decimal> mdcUserPay = new Dictionary<string, decimal>();

        /// <summary>
        /// 保健品保存用户和销售付款方式
        /// </summary>
        private Dictionary<string, decimal> mdcChsUserPay = new Dictionary<string, decimal>();

        /// <summary>
        /// 药品销售打印
        /// </summary>
        private TicketData ticketMdcData = new TicketData();

        /// <summary>
        /// 保健品销售打印
        /// </summary>
        private TicketData ticketMdcChsData = new TicketData();

        /// <summary>
        /// 药品是否分店
        /// </summary>
        private bool isCanDistinct = false;

        /// <summary>
        /// 会员音标
        /// </summary>
        private bool IsMember = false;
        /// <summary>
        /// 焦点控件
        /// </summary>
        private Control ctrlFouc = null;
        /// <summary>
        /// 切换用事件
        /// </summary>
        public event ChangeUserHandler UserChange;
        /// <summary>
        /// 是否一次销售完成
        /// </summary>
        private bool oneTime = false;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public SellMedicine()
        {
            // Everything in construction runs inside this try, so a failure at any step leaves the
            // remaining steps undone and goes to the catch below.
            try
            {

                // Creates the designer controls; every control used further down, such as the code
                // text boxes and the grids, exists only after this call.
                InitializeComponent();
                // POSConfig.Load runs first: SellMedicineInit shows the loaded sound setting.
                POSConfig.Load();
                SellMedicineInit();

                // Field initializers run before the constructor body, so the posPrinter field was
                // first built from the PosPrinter value as it stood before POSConfig.Load;
                // rebuilding it here uses the loaded value.
                posPrinter = new PosPrint(POSConfig.PosPrinter);
                // Only when PosPrinter is 0 are the ticket template loaded and the paper width,
                // font, line height and network-print settings copied into the static
                // SysDispositionFCD members; with any other value they keep whatever they held
                // before.
                if (POSConfig.PosPrinter == 0){

                    TicketMouble.LoadTicketMouble();
                    SysDispositionFCD.IsNetPrint = POSConfig.IsNetPrint;
                    SysDispositionFCD.PaperWidth = POSConfig.PaperWidth;
                    SysDispositionFCD.PrintFont = POSConfig.PrintFont;
                    SysDispositionFCD.LineMidHeight = POSConfig.LineMidHeight;
                }
               

                // The configured input language name is turned into an InputLanguage by
                // DataBaseInfo.GetUserLanguage and made current for the whole application thread,
                // not just this form.
                InputLanguage.CurrentInputLanguage = DataBaseInfo.GetUserLanguage(POSConfig.InputLanguage);

                // An empty or null language setting disables the IME on the two code text boxes,
                // so scanned or typed codes arrive as plain characters; any configured language
                // turns the IME on instead.
                if (string.IsNullOrEmpty(POSConfig.InputLanguage))
                {
                    txtMdcChsCode.ImeMode = ImeMode.Disable;
                    txtMdcChsChsCode.ImeMode = ImeMode.Disable;
                }
                else
                {
                    txtMdcChsCode.ImeMode = ImeMode.On;
                    txtMdcChsChsCode.ImeMode = ImeMode.On;
                }
                // Calls the tab change handler directly with null sender and null event args so
                // the start-up state matches the selected tab; that handler must therefore not
                // read its arguments.
                tabSellMdc_SelectedIndexChanged(null, null);

                // Both sale grids get the same alternating row colours so every second line is
                // tinted and the two tabs look alike.
                dgvSellChsList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
                dgvSellChsList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;

                dgvSellList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
                dgvSellList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;
                //会员日用来控制会员日标签是否显示
                if (SysDispositionFCD.EnableMemberDay)
                {
                    // The member-day label is changed only when the system-wide switch is on; then
                    // it shows just if the facade reports a member day, and otherwise it keeps its
                    // designer visibility.
                    lblMemberDay.Visible = memberDayFCD.IsEnableMemberDay();

                }
            }

            catch (Exception ex)
            {
                // Exceptions are told apart only by whether their message contains this
                // configuration-error text; any other exception is shown in a message box and the
                // form stays open with construction only partly done.
                if (ex.Message.IndexOf("配置系统未能初始化") < 0)
                {
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Only a Yes answer resets the settings; No closes the dialog and leaves the
                    // form as far as construction got.
                    if (MessageBox.Show("配置系统未能初始化，初始化后系统需要重新配置参数，是否初试化？", "错误", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        string[] Folders = Application.UserAppDataPath.Split('\\');
                        string FolderPath = Folders[0];
                        for (int i = 1; i < Folders.Length - 2; i++)
                        {
                            FolderPath += "\\" + Folders[i];
                        }
                        // For the older profile layout the roaming "Application Data" folder is
                        // swapped for the local one. The replace acts on every occurrence of the
                        // text, and on the newer layout it finds nothing and leaves the path
                        // unchanged.
                        FolderPath = FolderPath.Replace("Application Data","Local Settings\\Application Data");
                        // Newer Windows versions keep the two profiles under AppData\Roaming and
                        // AppData\Local instead.
                        FolderPath = FolderPath.Replace("\\AppData\\Roaming", "\\AppData\\Local");
                        // Searches the whole tree under the derived folder, so every user.config
                        // below it is deleted, whatever version folder it sits in.
                        string[] UserConfigPaths = Directory.GetFiles(FolderPath.Trim(), "user.config", SearchOption.AllDirectories);
                        foreach (string UserConfigfile in UserConfigPaths)
                        {
                            File.Delete(UserConfigfile);
                        }
                        MessageBox.Show("初试化完成，请重新登陆！","完成");
                        // Exit follows the reset so the user must start and log in again, and the
                        // configuration is rebuilt from scratch on the next start.
                        Application.Exit();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Takes just a string id and hands it to PrintTicket, so it can be attached wherever a
        /// handler of that shape is expected.
        /// </summary>
        private void PrintTicketEvent(string id)
        {
            PrintTicket(id);
        }

        /// <summary>
        /// 初始化datagrid的首两行，列头的宽度
        /// </summary>
        /// <returns>DataGridView</returns>
        private DataGridView SetDataGridHead()
        {
            // Each call returns a brand-new grid that is not placed on the form; the caller
            // decides where it goes. AllowUserToAddRows is false so there is no blank new-row
            // line, and RowCount counts only real rows, which AddRow relies on.
            DataGridView dataGrid = new DataGridView();
            dataGrid.AllowUserToAddRows = false;
            dataGrid.Columns.Clear();

            // Each column's Name matches its DataPropertyName, and cells are addressed by that
            // Name elsewhere, for example Cells["BarCode"] in AddRow; renaming one side alone
            // breaks those lookups.
            DataGridViewTextBoxColumn column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column1.HeaderText = "序号";    //序号标签
            column1.DataPropertyName = "ID";
            column1.Name = "ID";
            column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            column1.ReadOnly = true;
            dataGrid.Columns.Add(column1);

            DataGridViewTextBoxColumn column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column3.HeaderText = "条形码"; // 条形码标签
            column3.DataPropertyName = "BarCode";
            column3.Name = "BarCode";
            column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            column3.ReadOnly = true;
            dataGrid.Columns.Add(column3);


            DataGridViewTextBoxColumn column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column5.HeaderText = "监管码";
            column5.DataPropertyName = "SupervisionCode";
            column5.Name = "SupervisionCode";
            column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            column5.ReadOnly = true;
            dataGrid.Columns.Add(column5);


            DataGridViewTextBoxColumn column8 = new DataGridViewTextBoxColumn();
            column8.HeaderText = "药品名称";  //药品名称
            column8.DataPropertyName = "Name";
            column8.Name = "Name";
            column8.ReadOnly = true;
            column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column8);

            DataGridViewTextBoxColumn column9 = new DataGridViewTextBoxColumn();
            column9.HeaderText = "批准文号";
            column9.DataPropertyName = "LicenseTitle";
            column9.Name = "LicenseTitle";
            column9.ReadOnly = true;
            column9.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column9);


            DataGridViewTextBoxColumn column10 = new DataGridViewTextBoxColumn();
            column10.HeaderText = "生产厂商"; //生产厂商
            column10.DataPropertyName = "ProductionFactory";
            column10.Name = "ProductionFactory";
            column10.ReadOnly = true;
            column10.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column10);

            DataGridViewTextBoxColumn column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column11.HeaderText = "规格";
            column11.DataPropertyName = "Standards";
            column11.Name = "Standards";
            column11.ReadOnly = true;
            column11.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column11);


            DataGridViewTextBoxColumn column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column13.HeaderText = "单位";
            column13.DataPropertyName = "Unit";
            column13.Name = "Unit";
            column13.ReadOnly = true;
            column13.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column13);

            DataGridViewTextBoxColumn column15 = new DataGridViewTextBoxColumn();
            column15.HeaderText = "价格代码";
            column15.DataPropertyName = "PriceCode";
            column15.Name = "PriceCode";
            column15.ReadOnly = true;
            column15.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column15);


            // The price type column is one of only two editable columns, and its light green
            // background marks it for the cashier. No item list is assigned here, so the choices
            // have to be supplied before the cells can show values.
            DataGridViewComboBoxColumn column16 = new DataGridViewComboBoxColumn();
            column16.HeaderText = "价格类型";  //价格类型
            column16.DataPropertyName = "PriceName";
            column16.Name = "PriceName";
            column16.ReadOnly = false; 
            column16.SortMode = DataGridViewColumnSortMode.NotSortable;
            column16.DefaultCellStyle.BackColor = Color.LightGreen;
            column16.DropDownWidth = 200;
            dataGrid.Columns.Add(column16);

            DataGridViewTextBoxColumn column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column17.HeaderText = "单位代码";
            column17.DataPropertyName = "UnitCode";
            column17.Name = "UnitCode";
            column17.ReadOnly = true;
            column17.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column17);

            // BatchNumber holds the plain batch text read-only, while the BatchInfo combo column
            // after it carries the same header and is the editable batch selector with a wide
            // drop-down.
            DataGridViewTextBoxColumn column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column25.HeaderText = "批号";
            column25.DataPropertyName = "BatchNumber";
            column25.Name = "BatchNumber";
            column25.ReadOnly = true;
            column25.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column25);

            DataGridViewComboBoxColumn column26 = new DataGridViewComboBoxColumn();
            column26.HeaderText = "批号";
            column26.DataPropertyName = "BatchInfo";
            column26.Name = "BatchInfo";
            column26.ReadOnly = false;
            column26.DefaultCellStyle.BackColor = Color.LightGreen;
            column26.DropDownWidth = 415;
            column26.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column26);

            DataGridViewTextBoxColumn column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column27.HeaderText = "有效日期";
            column27.DataPropertyName = "EffectiveDate";
            column27.Name = "EffectiveDate";
            column27.ReadOnly = true;
            column27.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column27);

            // The numeric columns use NumEditDataGridViewColumn; DecimalLength is 2 for money and
            // discount values and 0 for counts and points.
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column12 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column12.HeaderText = "进价";
            column12.DataPropertyName = "InPrice";
            column12.Name = "InPrice";
            column12.DecimalLength = 2;
            column12.ReadOnly = true;
            column12.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column12);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column14 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column14.HeaderText = "单价";
            column14.DataPropertyName = "OutPrice";
            column14.Name = "OutPrice";
            column14.SortMode = DataGridViewColumnSortMode.NotSortable;
            column14.DecimalLength = 2;
            column14.ReadOnly = true;
            dataGrid.Columns.Add(column14);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column19 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column19.HeaderText = "当前库存";
            column19.DataPropertyName = "Count";
            column19.Name = "Count";
            column19.DecimalLength = 0;
            column19.ReadOnly = true;
            column19.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column19);


            // The sold quantity is read-only in this grid; AddRow fills it from the retail row.
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column4 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column4.HeaderText = "数量";
            column4.DataPropertyName = "SellCount";
            column4.Name = "SellCount";
            column4.DecimalLength = 0;
            column4.ReadOnly = true;
            column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column4);


            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column18 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column18.HeaderText = "折扣";
            column18.DataPropertyName = "Discount";
            column18.Name = "Discount";
            column18.DecimalLength = 2;
            column18.ReadOnly = true;
            column18.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column18);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column2 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column2.HeaderText = "大众折扣";
            column2.DataPropertyName = "PeopleDiscount";
            column2.Name = "PeopleDiscount";
            column2.DecimalLength = 2;
            column2.ReadOnly = true;
            column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column2);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column20 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column20.HeaderText = "积分基数";
            column20.DataPropertyName = "FractionBase";
            column20.Name = "FractionBase";
            column20.ReadOnly = true;
            column20.DecimalLength = 0;
            column20.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column20);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column7 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column7.HeaderText = "积分";
            column7.DataPropertyName = "Fraction";
            column7.Name = "Fraction";
            column7.ReadOnly = true;
            column7.DecimalLength = 0;
            column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column7);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column6 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column6.HeaderText = "金额";
            column6.DataPropertyName = "SUM";
            column6.Name = "SUM";
            column6.ReadOnly = true;
            column6.DecimalLength = 2;
            column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column6);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column22 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column22.HeaderText = "成本";
            column22.DataPropertyName = "Cost";
            column22.Name = "Cost";
            column22.ReadOnly = true;
            column22.DecimalLength = 2;
            column22.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column22);

            DataGridViewTextBoxColumn column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column21.HeaderText = "是否积分";
            column21.DataPropertyName = "IsFraction";
            column21.Name = "IsFraction";
            column21.ReadOnly = true;
            column21.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column21);

            DataGridViewTextBoxColumn column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column24.HeaderText = "会员折扣";
            column24.DataPropertyName = "IsDiscount";
            column24.Name = "IsDiscount";
            column24.ReadOnly = true;
            column24.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column24);

            DataGridViewTextBoxColumn column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column23.HeaderText = "入库时间";
            column23.DataPropertyName = "InStorageDate";
            column23.Name = "InStorageDate";
            column23.ReadOnly = true;
            column23.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column23);

            DataGridViewTextBoxColumn column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column28.HeaderText = "货位";
            column28.DataPropertyName = "Location";
            column28.Name = "Location";
            column28.ReadOnly = true;
            column28.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column28);

            DataGridViewTextBoxColumn column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            // TypeCode and Type are hidden but still filled by AddRow, so their values travel with
            // the row without being shown.
            column29.HeaderText = "分类代码";
            column29.DataPropertyName = "TypeCode";
            column29.Name = "TypeCode";
            column29.Visible = false;
            column29.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column29);


            DataGridViewTextBoxColumn column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column30.HeaderText = "分类名";
            column30.DataPropertyName = "Type";
            column30.Name = "Type";
            column30.Visible = false;
            column30.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column30);

            // SUMOld is hidden and stays empty in AddRow; it is left for other row logic to use.
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column31 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column31.HeaderText = "原金额";
            column31.DataPropertyName = "SUMOld";
            column31.Name = "SUMOld";
            column31.DecimalLength = 2;
            column31.ReadOnly = true;
            column31.Visible = false;
            column31.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column31);

            // The sales limit column is hidden and, unlike the other columns, gets no SortMode, so
            // it keeps the column type's default.
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn column32 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column32.HeaderText = "限制销售量";
            column32.DataPropertyName = "LimiteCount";
            column32.Name = "LimiteCount";
            column32.Visible = false;
            dataGrid.Columns.Add(column32);

            DataGridViewTextBoxColumn column33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column33.HeaderText = "标识码";
            column33.DataPropertyName = "IDCode";
            column33.Name = "IDCode";
            column33.SortMode = DataGridViewColumnSortMode.NotSortable;
            column33.ReadOnly = true;
            column33.Visible = false;
            dataGrid.Columns.Add(column33);

            return dataGrid;
        }

        /// <summary>
        /// 添加行
        /// </summary>
        /// <param name="curRow">药品信息行</param>
        /// <param name="retailRow">零售行</param>
        /// <param name="dataGrid">销售药品列表</param>
        private void AddRow(DataRow curRow, DataGridView dataGrid, DataRow retailRow)
        {
            // With adding rows disabled, the old RowCount is the index the new row will have.
            // Example: with 3 rows, rowidx is 3, RowCount becomes 4, and the ID cell shows 4, so
            // IDs run from 1.
            int rowidx = dataGrid.RowCount;

            dataGrid.RowCount += 1;

            dataGrid.Rows[rowidx].Cells["ID"].Value = dataGrid.RowCount;
            dataGrid.Rows[rowidx].Cells["BarCode"].Value = curRow["BarCode"];
            dataGrid.Rows[rowidx].Cells["Name"].Value = curRow["Name"];
            dataGrid.Rows[rowidx].Cells["Standards"].Value = curRow["Standards"];
            dataGrid.Rows[rowidx].Cells["Unit"].Value = curRow["Unit"];
            dataGrid.Rows[rowidx].Cells["InPrice"].Value = curRow["InPrice"];
            // Selling price, sold count and discount come from the retail row, and every other
            // product and batch value comes from curRow; both rows must therefore have the columns
            // read here, or the indexer throws.
            dataGrid.Rows[rowidx].Cells["OutPrice"].Value = retailRow["OutPrice"];
            dataGrid.Rows[rowidx].Cells["Count"].Value = curRow["Count"];
            dataGrid.Rows[rowidx].Cells["LicenseTitle"].Value = curRow["LicenseTitle"];
            dataGrid.Rows[rowidx].Cells["ProductionFactory"].Value = curRow["ProductionFactory"];
            dataGrid.Rows[rowidx].Cells["UnitCode"].Value = curRow["UnitCode"];

            dataGrid.Rows[rowidx].Cells["IsDiscount"].Value = curRow["IsDiscount"];
            dataGrid.Rows[rowidx].Cells["IsFraction"].Value = curRow["IsFraction"];
            dataGrid.Rows[rowidx].Cells["FractionBase"].Value = curRow["FractionBase"];
            dataGrid.Rows[rowidx].Cells["InStorageDate"].Value = curRow["InStorageDate"];
            dataGrid.Rows[rowidx].Cells["BatchNumber"].Value = curRow["BatchNumber"];
            dataGrid.Rows[rowidx].Cells["PriceCode"].Value = curRow["PriceCode"];
            dataGrid.Rows[rowidx].Cells["EffectiveDate"].Value = curRow["EffectiveDate"];
            dataGrid.Rows[rowidx].Cells["Location"].Value = curRow["Location"];
            dataGrid.Rows[rowidx].Cells["TypeCode"].Value = curRow["TypeCode"];
            dataGrid.Rows[rowidx].Cells["Type"].Value = curRow["Type"];

            //药品限制销售量
            dataGrid.Rows[rowidx].Cells["LimiteCount"].Value = curRow["LimiteCount"];

            if (curRow["Discount"].ToString() == "" | curRow["Discount"].ToString() == "0") dataGrid.Rows[rowidx].Cells["PeopleDiscount"].Value = "100";
            else dataGrid.Rows[rowidx].Cells["PeopleDiscount"].Value = curRow["Discount"];

            // The sold count is stored as the text of the retail row's Count rather than its typed
            // value.
            dataGrid.Rows[rowidx].Cells["SellCount"].Value = retailRow["Count"].ToString();
            dataGrid.Rows[rowidx].Cells["PeopleDiscount"].Value = retailRow["Discount"].ToString();
            dataGrid.Rows[rowidx].Cells["IDCode"].Value = curRow["IDCode"];
            // ComputeRow is called only after every cell of the new row has been written, so it
            // works on a complete row.
            ComputeRow(dataGrid.Rows[rowidx]);

        }
    }
}
