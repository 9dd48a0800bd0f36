/*
 * Sets up the sales form at startup and builds receipt objects for printing. The constructor lays
 * out the form and calls SellMedicineInit, which rebuilds the tabs and hooks the export and report
 * completion handlers. It then applies the configured input language. If startup fails with a
 * configuration error, the user can choose to delete every user.config file and exit. Receipts
 * come from two sources: the static ToUIMedicineTicket(string) and ToUIChineseMedicineTicket
 * reload a saved consumption id with three queries (payment header, member record, sold lines),
 * while the parameterless ToUIMedicineTicket copies the dgvSellList grid and on-screen totals.
 * PrintTicketEvent passes an id to SaleReport with a flag chosen from the id's text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.POS.Print;

using MessageBox = System.Windows.Forms.MessageBox;

namespace CalmeVik.GBMMS.Windows.WholeSale
{
    public partial class SaleMedicine : Form
    {
        #region 私有成员

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fixed text constant; nothing in the code shown here reads it.
        /// </summary>
        private string RETURN_MDC = "过天退药";

        /// <summary>
        /// One facade instance per form, created when the field initialisers run, before the
        /// constructor body and InitializeComponent.
        /// </summary>
        private LoginFCD loginFCD = new LoginFCD();
        private SaleMedicineFCD sellMedicineFCD = new SaleMedicineFCD();
        private WholeSaleFCD wholeSaleFCD = new WholeSaleFCD();
        private MemberDayFCD memberDayFCD = new MemberDayFCD();
        private UserFCD userFCD = new UserFCD();

        /// <summary>
        /// 小票打印机
        /// </summary>
        private PosPrint posPrinter = new PosPrint(Properties.Settings.Default.PosPrinter);
        /// <summary>
        /// The two sale-permission objects are kept apart, one for each sale grid and tab. They
        /// start as fresh instances and are filled in elsewhere.
        /// </summary>
        private SaleOutPermission mdcSellPermission = new SaleOutPermission();
        private SaleOutPermission mdcChsSellPermission = new SaleOutPermission();
        private MemberPermission memberPermission = new MemberPermission();

        /// <summary>
        /// Two separate maps from a string key to a decimal amount, one for each grid. Both start
        /// empty for every new form.
        /// </summary>
        private Dictionary<string, decimal> mdcUserPay = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> mdcChsUserPay = new Dictionary<string, decimal>();

        private bool isCanDistinct = false;//是否允许区分同名同规格药物

        #endregion

        #region 公共成员
        /// <summary>
        /// 客户卡变化事件
        /// </summary>
        public event ChangeUserHandler UserChange;

        /// <summary>
        /// Holds the bill state for the sale in progress; the grid-based ToUIMedicineTicket takes
        /// its PayWay from here.
        /// </summary>
        private BillData billData = new BillData();
        private Control ctrlFouc = null;


        private bool IsMember = false;//标识是否是会员是离线销售    
        private bool oneTime = false;
        private bool reloading = false;//重新加载挂起的销售记录时,定价方式与批次不改写单价
        #endregion

        #region 构造函数
        /// <summary>
        /// Any exception from layout, initialisation or configuration loading is caught here, so
        /// the form object still exists even when setup stopped partway.
        /// </summary>
        public SaleMedicine()
        {
            try
            {
                InitializeComponent();
                SellMedicineInit();
                // Both grids get the same alternating-row colours, so odd and even rows are easy
                // to tell apart.
                dgvSellChsList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
                dgvSellChsList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;
                dgvSellList.AlternatingRowsDefaultCellStyle.BackColor = GBMMSColor.Info;
                dgvSellList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;

                // The POS configuration must be loaded before its InputLanguage is read on the
                // next lines. Otherwise the language lookup and the IME choice would use unloaded
                // values.
                POS.POSConfig.Load();
                InputLanguage.CurrentInputLanguage = DataBaseInfo.GetUserLanguage(POS.POSConfig.InputLanguage);
                // An empty InputLanguage setting disables the IME on the two code boxes, so they
                // take plain keystrokes. Any non-empty setting turns the IME on.
                if (string.IsNullOrEmpty(POS.POSConfig.InputLanguage))
                {
                    txtMdcChsCode.ImeMode = ImeMode.Disable;
                    txtMdcChsChsCode.ImeMode = ImeMode.Disable;
                }
                else
                {
                    txtMdcChsCode.ImeMode = ImeMode.On;
                    txtMdcChsChsCode.ImeMode = ImeMode.On;
                }

                // The member-day label is updated only when the system setting allows member days;
                // in that case it shows exactly when memberDayFCD reports the day as enabled.
                // Otherwise its visibility stays as the designer left it.
                if (SysDispositionFCD.EnableMemberDay)
                {
                    lblMemberDay.Visible = memberDayFCD.IsEnableMemberDay();
                }
            }
            catch (Exception ex)
            {
                // The message is checked for a specific substring; a match offers to reset the
                // per-user configuration, and anything else is just shown.
                if (ex.Message.IndexOf("配置系统未能初始化") >= 0)
                {
                    if (MessageBox.Show("配置系统未能初始化，初始化后系统需要重新配置参数，是否初试化？", "错误", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        // Builds the folder above the per-version settings folder by dropping the
                        // last two path segments. For example, with segments A\B\C\D\E, the loop
                        // runs for i = 1 to 2 and yields A\B\C.
                        string[] paths = Application.UserAppDataPath.Split('\\');
                        string configPath = paths[0];
                        for (int i = 1; i < paths.Length - 2; i++)
                        {
                            configPath = configPath + "\\" + paths[i];
                        }
                        // Redirects the roaming profile path to the local one, because user.config
                        // lives under the local profile.
                        configPath = configPath.Replace("Application Data", "Local Settings\\Application Data");
                        // Newer Windows versions keep the two profiles under AppData\Roaming and
                        // AppData\Local instead.
                        configPath = configPath.Replace("\\AppData\\Roaming", "\\AppData\\Local");

                        // Searches every subfolder, so each user.config under that folder is
                        // deleted, whatever version or build folder it sits in. The application
                        // then exits so settings are recreated on the next start.
                        string[] files = Directory.GetFiles(configPath.Trim(), "user.config", SearchOption.AllDirectories);
                        foreach (string file in files)
                        {
                            File.Delete(file);
                        }
                        MessageBox.Show("初试化完成，请重新登陆！", "完成");
                        Application.Exit();
                    }
                }
                else
                {
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void SellMedicineInit()
        {
            try
            {
                // Tabs are rebuilt from the system settings. If both settings are off, the tab
                // control is left with no pages. No tab is selected while they are cleared: Mono's
                // TabControl fails when the page removed holds the focus (at a shift handover).
                tabSellMdc.SelectedIndex = -1;
                // Clearing the pages and adding only the enabled ones fixes the tab order: the
                // first tab page added here comes first and the second follows it.
                tabSellMdc.TabPages.Clear();
                if (SysDispositionFCD.Medicine)
                {
                    tabSellMdc.TabPages.Add(tabMdcPage);
                }
              
                if (SysDispositionFCD.MedicineChinese)
                {
                    tabSellMdc.TabPages.Add(tabMdcChsPage);
                }

                // Both grids report Excel export completion to the same Completing handler.
                this.dgvSellList.ExcelCompelete += new CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
                this.dgvSellChsList.ExcelCompelete += new CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);

                #region 查询条件

                // Init runs before the permission calls; GetRolePermission is then called before
                // CheckRolePermission.
                Init();

                #endregion
                #region 订单处理

                GetRolePermission();

                CheckRolePermission();

                // When the system setting links the two sellers, both seller boxes start with the
                // logged-in user's name.
                if (SysDispositionFCD.IsSellerTogether)
                {
                    cboChsSeller.Text = cboSeller.Text = UserLogin.UserName;
                }
                //报表打印
                Report.ReportTemplate.Completed += new Report.ReportTemplate.CompleteHandler(Completing);
               
                #endregion
            }
            catch (Exception ex)
            {
                // An exception here skips the rest of initialisation, for example the handler
                // hookups and seller defaults. The constructor still continues with its own steps
                // afterwards.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// The flag passed to SaleReport is true exactly when the id contains an uppercase X
        /// anywhere. For example, an id with X takes the true path and one without takes the false
        /// path.
        /// </summary>
        private void PrintTicketEvent(string id)
        {
            if (id.IndexOf("X") > -1)
            {
                SaleReport(id, true);
            }
            else
            {
                SaleReport(id, false);
            }
        }


        /// <summary>
        /// Rebuilds a receipt from stored records for one consumption id without touching the form.
        /// Header, member and line data come from three separate queries, and any query that
        /// returns no rows leaves its fields at their defaults.
        /// </summary>
        private static MedicineTicket ToUIMedicineTicket(string compid)
        {
            MedicineTicket ticket = new MedicineTicket();

            ticket.ConsumptionID = compid;
            // Doubles each single quote, so an id like a'b becomes a''b and stays one string
            // literal in the SQL text. A null id becomes an empty string.
            string safeId = (compid ?? string.Empty).Replace("'", "''");

            string strSql = string.Format(@"SELECT Consumption.*,(SELECT Name  FROM BaseInfo  WHERE MdsType = 'C' AND NodeType = 'JS' AND Code =PayWay) as PayWay from Consumption,ConsumptionPay where ID='{0}' and Consumption.ID=ConsumptionPay.ConsumptionID", safeId);
            DataTable consuptionDt = SQLHelper.ExecuteDataTable(strSql);
            // Only the first row is read. The join with ConsumptionPay can return one row per
            // payment record, and any later rows are ignored.
            if (consuptionDt.Rows.Count > 0)
            {
                // RealPay is rounded to two decimals, for example 12.3456 becomes 12.35. LargeSum
                // is then derived from that rounded figure, so both printed totals agree.
                ticket.TotalSum = Math.Round(Convert.ToDouble(consuptionDt.Rows[0]["RealPay"]), 2);
                ticket.LargeSum = Tool.GetLargeMoney(ticket.TotalSum);
                ticket.PayDate = Convert.ToDateTime(consuptionDt.Rows[0]["PayDate"]);
                ticket.PayWay = consuptionDt.Rows[0]["PayWay"].ToString();
                ticket.Worker = consuptionDt.Rows[0]["Worker"].ToString();
            }

            strSql = string.Format("SELECT MemberConsumption.*,DrugName,Name,MemberCard.Fraction as AllFraction from MemberConsumption,MemberCard where ConsumptionID='{0}'  and  MemberCard.IdentityCard=MemberConsumption.IdentityCard ", safeId);
            DataTable memberConsumptionDt = SQLHelper.ExecuteDataTable(strSql);
            // The member fields are filled only when a member record joins to a card. float.Parse
            // throws if Fraction or the card's total Fraction is empty or not numeric.
            if (memberConsumptionDt.Rows.Count > 0)
            {
                ticket.Fraction = float.Parse(memberConsumptionDt.Rows[0]["Fraction"].ToString());
                ticket.MemberName = memberConsumptionDt.Rows[0]["Name"].ToString();
                ticket.MemberAddress = memberConsumptionDt.Rows[0]["Address"].ToString();
                ticket.SumFraction = float.Parse(memberConsumptionDt.Rows[0]["AllFraction"].ToString());

                ticket.Purchasers = memberConsumptionDt.Rows[0]["DrugName"].ToString();
            }


            ticket.MedicineList = new List<MedicineDetail>();

            // Code columns are turned into names through BaseInfo lookups. Date columns that equal
            // the literal date in the query come back as an empty string. Sum is OutPrice times
            // Count times Discount over 100, for example 10 × 2 × 90 / 100 = 18.
            strSql = string.Format(@"select  
                                (  SELECT Name   FROM BaseInfo  WHERE   MdsType = 'X' AND NodeType = 'FL' AND Code = InStorageHistory.TypeCode)   AS Type,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'DW' AND Code = InStorageHistory.UnitCode)  AS Unit,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'SC' AND Code = InStorageHistory.ProductionFactoryCode) AS ProductionFactory,
                                                                    InPrice,
                                                                   Retail.InStorageDate,
                                                                      ( iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) ) AS EffectiveDate,
                                                                      ( iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  ) AS ProductionDate,
                                                                     BatchNumber,
                                 (SELECT Name  FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'GY' AND Code =SupplyFactoryCode) AS SupplyFactory,                                     
                                (SELECT Name  FROM BaseInfo  WHERE MdsType = 'X' AND NodeType = 'JX' AND   Code = DrugFormCode) AS DrugForm, DrugFormCode, 
                                                                      Retail.BarCode, Name, TypeCode, ChsCode, Retail.UnitCode, LicenseTitle,  Standards, ProductionFactoryCode, Retail.OutPrice, 
                                                                      Retail.Count as SellCount,  (Retail.OutPrice * Retail.Count*Discount/100) AS [Sum],Location,Discount
                                 from   Retail,InStorageHistory where   Retail.InStorageDate=InStorageHistory.InStorageDate and Retail.BarCode=InStorageHistory.BarCode and ConsumptionID='{0}'", safeId);
            DataTable retailDt = SQLHelper.ExecuteDataTable(strSql);
            // The item count is the number of joined sale lines, as text; three rows give "3".
            ticket.MedicineCount = retailDt.Rows.Count.ToString();

            foreach (DataRow row in retailDt.Rows)
            {
                MedicineDetail medicine = new MedicineDetail();
                medicine.BarCode = row["BarCode"].ToString();
                medicine.BatchNumber = row["BatchNumber"].ToString();
                // Sold counts are parsed as whole numbers here, so a fractional SellCount would
                // make int.Parse throw.
                medicine.Count = int.Parse(row["SellCount"].ToString());
                medicine.Discount = float.Parse(row["Discount"].ToString());
                medicine.DrugForm = row["DrugForm"].ToString();
                if (row["EffectiveDate"] != null)
                {
                    medicine.EffectiveDate = row["EffectiveDate"].ToString();
                }
                medicine.LicenseTitle = row["LicenseTitle"].ToString();
                medicine.Location = row["Location"].ToString();
                medicine.Type = row["Type"].ToString();
                medicine.Name = row["Name"].ToString();
                medicine.Price = float.Parse(row["OutPrice"].ToString());
                medicine.ProductionFactory = row["ProductionFactory"].ToString();
                medicine.Standards = row["Standards"].ToString();
                // The SQL-computed Sum column is read here; the row's DataColumn lookup does not
                // depend on letter case.
                medicine.SUM = Convert.ToDecimal(row["SUM"]);
                medicine.Unit = row["Unit"].ToString();
                ticket.MedicineList.Add(medicine);
            }
            return ticket;
        }


        /// <summary>
        /// Works the same way as the static ToUIMedicineTicket but reads the RetailChs and
        /// InChsStorageHistory tables. Lines are keyed by ChsMdcID instead of a barcode, and
        /// production area and production date are added. Drug form and licence title are not read.
        /// </summary>
        private static ChineseMedicineTicket ToUIChineseMedicineTicket(string compid)
        {
            ChineseMedicineTicket ticket = new ChineseMedicineTicket();

            ticket.ConsumptionID = compid;
            string safeId = (compid ?? string.Empty).Replace("'", "''");

            // Same header query and first-row-only rule as the other ticket builder.
            string strSql = string.Format(@"SELECT Consumption.*,(SELECT Name  FROM BaseInfo  WHERE MdsType = 'C' AND NodeType = 'JS' AND Code =PayWay) as PayWay from Consumption,ConsumptionPay where ID='{0}' and Consumption.ID=ConsumptionPay.ConsumptionID", safeId);
            DataTable consuptionDt = SQLHelper.ExecuteDataTable(strSql);
            if (consuptionDt.Rows.Count > 0)
            {
                ticket.TotalSum = Math.Round(Convert.ToDouble(consuptionDt.Rows[0]["RealPay"]), 2);
                ticket.LargeSum = Tool.GetLargeMoney(ticket.TotalSum);
                ticket.PayDate = Convert.ToDateTime(consuptionDt.Rows[0]["PayDate"]);
                ticket.PayWay = consuptionDt.Rows[0]["PayWay"].ToString();
                ticket.Worker = consuptionDt.Rows[0]["Worker"].ToString();
            }

            strSql = string.Format("SELECT MemberConsumption.*,DrugName,Name,MemberCard.Fraction as AllFraction from MemberConsumption,MemberCard where ConsumptionID='{0}'  and  MemberCard.IdentityCard=MemberConsumption.IdentityCard ", safeId);
            DataTable memberConsumptionDt = SQLHelper.ExecuteDataTable(strSql);
            if (memberConsumptionDt.Rows.Count > 0)
            {
                ticket.Fraction = float.Parse(memberConsumptionDt.Rows[0]["Fraction"].ToString());
                ticket.MemberName = memberConsumptionDt.Rows[0]["Name"].ToString();
                ticket.MemberAddress = memberConsumptionDt.Rows[0]["Address"].ToString();
                ticket.SumFraction = float.Parse(memberConsumptionDt.Rows[0]["AllFraction"].ToString());

                ticket.Purchasers = memberConsumptionDt.Rows[0]["DrugName"].ToString();
            }


            ticket.MedicineList = new List<ChineseMedicineDetail>();

            // Uses the Z lookup codes, where the other builder uses X, and adds the production
            // area name through the CD node.
            strSql = string.Format(@"select  
                                (  SELECT Name   FROM BaseInfo  WHERE   MdsType = 'Z' AND NodeType = 'FL' AND Code = InChsStorageHistory.TypeCode)   AS Type,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'DW' AND Code = InChsStorageHistory.UnitCode)  AS Unit,
                                 (SELECT Name   FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'SC' AND Code = InChsStorageHistory.ProductionFactoryCode) AS ProductionFactory,
                                 (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'CD' AND  Code = ProductionAreaCode)) AS ProductionArea,                                      
                                                                 InPrice,
                                                                   RetailChs.InStorageDate,
                                                                      ( iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) ) AS EffectiveDate,
                                                                      ( iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate))  ) AS ProductionDate,
                                                                     BatchNumber,
                                 (SELECT Name  FROM BaseInfo  WHERE MdsType = 'Z' AND NodeType = 'GY' AND Code =SupplyFactoryCode) AS SupplyFactory,                                     
                                
                                                                      RetailChs.ChsMdcID, Name, TypeCode, ChsCode, RetailChs.UnitCode,   Standards, ProductionFactoryCode, RetailChs.OutPrice, Discount,Location,
                                                                      RetailChs.Count as SellCount,  (RetailChs.OutPrice * RetailChs.Count*Discount/100) AS [Sum]
                                 from   RetailChs,InChsStorageHistory where   RetailChs.InStorageDate=InChsStorageHistory.InStorageDate and RetailChs.ChsMdcID=InChsStorageHistory.ChsMdcID and  ConsumptionID='{0}'", safeId);
            DataTable retailDt = SQLHelper.ExecuteDataTable(strSql);
            ticket.MedicineCount = retailDt.Rows.Count.ToString();

            foreach (DataRow row in retailDt.Rows)
            {
                ChineseMedicineDetail medicine = new ChineseMedicineDetail();
                medicine.ID = row["ChsMdcID"].ToString();
                medicine.BatchNumber = row["BatchNumber"].ToString();
                // Count is parsed as a float here, so fractional quantities are accepted. The
                // other builder requires whole numbers.
                medicine.Count = float.Parse(row["SellCount"].ToString());
                medicine.Discount = float.Parse(row["Discount"].ToString());
                medicine.ProductionArea = row["ProductionArea"].ToString();
                if (row["EffectiveDate"] != null)
                {
                    medicine.EffectiveDate = row["EffectiveDate"].ToString();
                }
                if (row["ProductionDate"] != null)
                {
                    medicine.ProductionDate = row["ProductionDate"].ToString();
                }
                medicine.Location = row["Location"].ToString();
                medicine.Name = row["Name"].ToString();
                medicine.Type = row["Type"].ToString();
                medicine.Price = float.Parse(row["OutPrice"].ToString());
                medicine.ProductionFactory = row["ProductionFactory"].ToString();
                medicine.Standards = row["Standards"].ToString();
                // Sum goes through its text form before conversion to decimal.
                medicine.SUM = Convert.ToDecimal(row["SUM"].ToString());
                medicine.Unit = row["Unit"].ToString();
                ticket.MedicineList.Add(medicine);
            }
            return ticket;
        }





        /// <summary>
        /// Builds the receipt from the sale on screen rather than from the database. It uses the
        /// form's totals, the logged-in user as Worker, the current time as PayDate and every row
        /// of dgvSellList.
        /// </summary>
        private MedicineTicket ToUIMedicineTicket()
        {
            MedicineTicket ticket = new MedicineTicket();

            ticket.ConsumptionID = lblConsumptionID.Text;
            // The fraction boxes must hold numeric text; float.Parse throws on an empty box.
            ticket.Fraction = float.Parse(nebCurFraction.Text);
            ticket.SumFraction = float.Parse(nebAllFraction.Text);
            ticket.TotalSum = Math.Round(Convert.ToDouble(nebAllSum.Value), 2);
            ticket.LargeSum = Tool.GetLargeMoney(ticket.TotalSum);
            ticket.PayDate = DateTime.Now;
            ticket.PayWay = billData.PayWay;
            ticket.Purchasers = cboDrugName.Text;
            ticket.SalesStaff = cboSeller.Text;
            ticket.Worker = UserLogin.UserName;
            ticket.MemberName = txtName.Text;
            ticket.MemberAddress = txtMdcAddress.Text;
            // MedicineCount is the grid's row count as text, taken before the rows are copied.
            ticket.MedicineCount = dgvSellList.Rows.Count.ToString();
            ticket.MedicineList = new List<MedicineDetail>();

            foreach (DataGridViewRow row in dgvSellList.Rows)
            {
                MedicineDetail medicine = new MedicineDetail();
                // Every cell except EffectiveDate is read with Value.ToString(), so a null cell in
                // any other column throws and stops the receipt.
                medicine.BarCode = row.Cells["BarCode"].Value.ToString();

                medicine.BatchNumber = row.Cells["BatchNumber"].Value.ToString();
                medicine.Count = int.Parse(row.Cells["SellCount"].Value.ToString());
                medicine.Discount = float.Parse(row.Cells["Discount"].Value.ToString());

                medicine.DrugForm = row.Cells["DrugForm"].Value.ToString();
                if (row.Cells["EffectiveDate"].Value != null)
                {
                    medicine.EffectiveDate = row.Cells["EffectiveDate"].Value.ToString();

                }
                // Unlike the stored-record builders, this one also copies each line's Fraction
                // from the grid.
                medicine.Fraction = float.Parse(row.Cells["Fraction"].Value.ToString());
                medicine.LicenseTitle = row.Cells["LicenseTitle"].Value.ToString();
                medicine.Location = row.Cells["Location"].Value.ToString();
                medicine.Name = row.Cells["Name"].Value.ToString();
                medicine.Type = row.Cells["Type"].Value.ToString();
                medicine.Price = float.Parse(row.Cells["OutPrice"].Value.ToString());

                medicine.ProductionFactory = row.Cells["ProductionFactory"].Value.ToString();
                medicine.Standards = row.Cells["Standards"].Value.ToString();
                // SUM comes straight from the grid cell as a decimal, so the receipt shows the
                // same line total the grid does.
                medicine.SUM = Convert.ToDecimal(row.Cells["SUM"].Value);
                medicine.Unit = row.Cells["Unit"].Value.ToString();
                ticket.MedicineList.Add(medicine);
            }
            return ticket;
        }
        #endregion
    }
}
