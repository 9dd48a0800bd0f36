/*
 * Checks scanned medicines and adds them to two sale grids: one keyed by bar code and one keyed by
 * Chinese medicine ID. It also rebuilds both grids from the sales held by wholeSaleFCD, and builds
 * a printable ticket from the Chinese grid. CanSell and CanSellChs share the oneTime flag and
 * refuse stopped or unpriced items. For a new item they write both a grid row and a held sale,
 * while LoadSell and LoadSellChs touch only the grid, so reloading does not store rows twice. The
 * permissions read by GetRolePermission decide which tabs and menus CheckRolePermission leaves,
 * and which totals the worker thread started by RunPaySum or Run queries. That thread fills
 * mdcUserPay and mdcChsUserPay and hands the label update back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Windows;
using CalmeVik.GBMMS.Windows.POS;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Windows.WholeSale.Properties;
using System.Runtime;

namespace CalmeVik.GBMMS.Windows.WholeSale {
    public partial class SaleMedicine : Form {
        #region 方法定义
        /// <summary>
        /// 转换原UI为小票
        /// </summary>
        private ChineseMedicineTicket ToUIChineseMedicineTicket() {
            // Copies the Chinese tab's current state into a ticket: header values come from the
            // form's boxes and combos, with one detail per grid row. TotalSum is the grid total
            // rounded to two places, e.g. 12.3467 gives 12.35. LargeSum is derived from that
            // rounded value, so both agree on the printed amount.
            ChineseMedicineTicket ticket = new ChineseMedicineTicket();
            ticket.ConsumptionID = lblChsConsumptionID.Text;
            // float.Parse throws on an empty or non-numeric box, so both fraction boxes must hold
            // numbers when this is called.
            ticket.Fraction = float.Parse(nebCurFraction.Text);
            ticket.SumFraction = float.Parse(nebAllFraction.Text);
            ticket.TotalSum = Math.Round(Convert.ToDouble(nebChsAllSum.Value), 2);
            ticket.LargeSum = Tool.GetLargeMoney(ticket.TotalSum);
            ticket.PayDate = System.DateTime.Now;
            ticket.PayWay = billData.PayWay;
            ticket.Purchasers = cboChsDrugName.Text;
            ticket.SalesStaff = cboChsSeller.Text;
            ticket.Worker = UserLogin.UserName;
            ticket.MemberName = txtName.Text;
            ticket.MemberAddress = this.txtMdcChsAddress.Text;
            // MedicineCount is the number of grid rows, while SumCount comes from GetChsSumCount
            // over the same grid.
            ticket.SumCount = GetChsSumCount(this.dgvSellChsList);
            ticket.MedicineCount = this.dgvSellChsList.Rows.Count.ToString();
            ticket.MedicineList = new List<ChineseMedicineDetail>();
            ChineseMedicineDetail chm;
            foreach (DataGridViewRow dgvr in this.dgvSellChsList.Rows) {
                chm = new ChineseMedicineDetail();
                // Every cell read below except EffectiveDate and ProductionDate has ToString
                // called on it directly, so a row with any of those cells empty throws. The two
                // dates are simply left unset when empty.
                chm.ID = dgvr.Cells["ChsMdcID"].Value.ToString();
                chm.BatchNumber = dgvr.Cells["BatchNumber"].Value.ToString();
                chm.Count = float.Parse(dgvr.Cells["SellCount"].Value.ToString());
                chm.Discount = float.Parse(dgvr.Cells["Discount"].Value.ToString());
                chm.ProductionArea = dgvr.Cells["ProductionArea"].Value.ToString();
                if (dgvr.Cells["EffectiveDate"].Value != null) {
                    chm.EffectiveDate = dgvr.Cells["EffectiveDate"].Value.ToString();
                }
                if (dgvr.Cells["ProductionDate"].Value != null) {
                    chm.ProductionDate = dgvr.Cells["ProductionDate"].Value.ToString();
                }
                chm.Fraction = float.Parse(dgvr.Cells["Fraction"].Value.ToString());
                chm.Location = dgvr.Cells["Location"].Value.ToString();
                chm.Name = dgvr.Cells["Name"].Value.ToString();
                chm.Type = dgvr.Cells["Type"].Value.ToString();
                chm.Price = float.Parse(dgvr.Cells["OutPrice"].Value.ToString());
                chm.ProductionFactory = dgvr.Cells["ProductionFactory"].Value.ToString();
                chm.Standards = dgvr.Cells["Standards"].Value.ToString();
                // SUM is parsed as a decimal, while count, discount, fraction and price are parsed
                // as floats.
                chm.SUM = Convert.ToDecimal(dgvr.Cells["SUM"].Value.ToString());
                chm.Unit = dgvr.Cells["Unit"].Value.ToString();
                ticket.MedicineList.Add(chm);
            }
            return ticket;
        }

        /// <summary>
        /// 赋值销售进度
        /// </summary>
        /// <param name="present">当前进度</param>
        private void Completing(int present) {
            // Values above 100 are ignored. A value below 100, e.g. 40, shows the bar at that
            // point; exactly 100 resets it to 0 and hides it, so a finished sale leaves no bar
            // behind.
            if (present > 100) { return; }
            prgSale.Visible = true;
            prgSale.Value = present;
            if (present == 100) {
                prgSale.Value = 0;
                prgSale.Visible = false;
            }
        }

        /// <summary>
        /// 能否销售
        /// </summary>
        private bool CanSell(DataTable tblMdcRoom, String barCode) {
            // Checks the first stock row found for the bar code and adds it if it may be sold. An
            // empty table means the code is unknown: a message is shown and false is returned.
            if (tblMdcRoom.Rows.Count > 0) {
                // oneTime is shared with CanSellChs. MessageBox.Show runs a modal message loop, so
                // input can re-enter while a box is open. A call made while the flag is set
                // returns false at once and leaves the flag as it is.
                if (oneTime) {
                    return false;
                }
                oneTime = true;
                try {
                // bool.Parse needs IsUnSell to read as True or False and throws on any other text.
                // The finally block still clears oneTime before the exception leaves.
                bool isUnSell = bool.Parse(tblMdcRoom.Rows[0]["IsUnSell"].ToString());
                if (isUnSell) {
                    MessageBox.Show("该药品已经停售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oneTime = false;
                    return false;
                }
                float price = 0;
                // An empty OutPrice leaves price at 0, so an item with no price and one priced 0
                // are both rejected as unpriced.
                if (tblMdcRoom.Rows[0]["OutPrice"].ToString() != "") price = float.Parse(tblMdcRoom.Rows[0]["OutPrice"].ToString());
                if (price == 0) {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oneTime = false;
                    return false;
                }
                // With & both sides are evaluated, so IsExistBarCode runs even when IsUserReport
                // is set. The existing row is updated only when the code is already in the grid
                // and IsUserReport is false. For example, scanning the same code twice with
                // IsUserReport true adds a second row and a second held sale.
                if (IsExistBarCode(barCode) & !Settings.Default.IsUserReport) {
                    UpdateRow();
                }
                else {
                    // The count box is set to 1 before AddRow, and the count passed to Insert is
                    // read back from the box after AddRow. The held sale therefore records
                    // whatever the box holds at that point.
                    this.nebSellCount.Text = "1";
                    AddRow(tblMdcRoom.Rows[0]);
                    int sellCount = int.Parse(nebSellCount.Text);
                    float outPrice = price;
                    int discount = Convert.ToInt32(tblMdcRoom.Rows[0]["Discount"]);
                    // Stores the sale with the stock row's price and discount. Convert.ToInt32
                    // rounds a fractional discount and throws when the discount is DBNull.
                    this.wholeSaleFCD.Insert(barCode, outPrice, sellCount, discount);
                }
                } finally {
                    oneTime = false;
                }
            }
            else {
                MessageBox.Show("未找到该条形码的药品！", "提示");
                oneTime = false;
                return false;
            }
            oneTime = false;
            return true;
        }

        /// <summary>
        /// 加载销售记录
        /// </summary>
        private bool LoadSell(DataTable tblMdcRoom, String barCode) {
            // Unlike CanSell, this skips the stop, price and re-entry checks and writes nothing to
            // wholeSaleFCD. It only updates the row for a code already in the grid or adds a new
            // one. LoadOutMdcStorage uses it to rebuild the grid from held sales without storing
            // them again.
            if (tblMdcRoom.Rows.Count > 0) {
                if (IsExistBarCode(barCode)) UpdateRow();
                else {
                    AddRow(tblMdcRoom.Rows[0]);
                }
            }
            else {
                MessageBox.Show("未找到该条形码的药品！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 能否销售
        /// </summary>
        private bool CanSellChs(DataTable tblMdcRoom, String chsMdcID) {
            // Makes the same checks as CanSell for the Chinese grid, keyed by ID and sharing the
            // same oneTime flag, so a check running on either tab blocks the other.
            if (tblMdcRoom.Rows.Count > 0) {
                if (oneTime) {
                    return false;
                }
                oneTime = true;
                try {
                bool isUnSell = bool.Parse(tblMdcRoom.Rows[0]["IsUnSell"].ToString());
                if (isUnSell) {
                    MessageBox.Show("该中药已经停售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oneTime = false;
                    return false;
                }
                float price = 0;
                if (tblMdcRoom.Rows[0]["OutPrice"].ToString() != "") price = float.Parse(tblMdcRoom.Rows[0]["OutPrice"].ToString());
                if (price == 0) {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oneTime = false;
                    return false;
                }
                // Unlike CanSell, there is no IsUserReport case: an ID already in the grid is
                // always updated. For a new ID the held sale is stored with a fixed count of 1
                // before the row is added.
                if (IsExistID(chsMdcID)) UpdateChsRow();
                else {
                    this.txtSellCount.Text = "1";
                    int discount = Convert.ToInt32(tblMdcRoom.Rows[0]["Discount"]);
                    this.wholeSaleFCD.InsertChs(chsMdcID, price, 1, discount);
                    AddChsRow(tblMdcRoom.Rows[0]);
                }
                } finally {
                    oneTime = false;
                }
            }
            else {
                MessageBox.Show("未找到该ID的药品！", "提示");
                oneTime = false;
                return false;
            }
            oneTime = false;
            return true;
        }

        /// <summary>
        /// 加载销售记录
        /// </summary>
        private bool LoadSellChs(DataTable tblMdcRoom, String chsMdcID) {
            // Grid-only counterpart of CanSellChs, used by LoadOutMdcChsStorage; nothing is
            // stored, and no stop or price check is made.
            if (tblMdcRoom.Rows.Count > 0) {
                if (IsExistID(chsMdcID)) UpdateChsRow();
                else {
                    AddChsRow(tblMdcRoom.Rows[0]);
                }
            }
            else {
                MessageBox.Show("未找到该ID的药品！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 加载西药销售记录
        /// </summary>
        private void LoadOutMdcStorage() {
            // Rebuilds the western grid from the held sales. The grid is cleared first so rows are
            // not doubled, and reloading is true only while the rows are added.
            this.dgvSellList.Rows.Clear();
            DataTable allSell = this.wholeSaleFCD.GetMdcSale();
            this.reloading = true;
            foreach (DataRow dr in allSell.Rows) {
                string barCode = dr["BarCode"].ToString();
                // The count and price boxes are filled from the held sale before LoadSell, so they
                // hold this row's values while it is added.
                nebSellCount.Text = dr["SellCount"].ToString();
                nebPrice.Text = dr["OutPrice"].ToString();
                DataTable tblMdcRoom = sellMedicineFCD.GetSell(barCode);
                // A held sale whose bar code no longer finds stock is skipped without a message.
                if (tblMdcRoom.Rows.Count < 1) {
                    continue;
                }
                // The stored sale price and discount overwrite the current stock values, and the
                // price type that has that price (if one has) is the one shown. A reloaded sale
                // then shows the price it was made at, not today's price.
                tblMdcRoom.Rows[0]["OutPrice"] = nebPrice.Text;
                tblMdcRoom.Rows[0]["Discount"] = dr["Discount"];
                // Array.Find takes the first price entry whose value exactly equals the stored
                // price as a float. For example, a stored 12.5 with entries 10 and 12.5 selects
                // the 12.5 entry. With no equal entry, PriceCode keeps the stock value.
                Bind held = Array.Find(this.sellMedicineFCD.GetMdcPriceList(barCode), b => ((MdcPrice)b.Tag).PriceValue == Convert.ToSingle(dr["OutPrice"]));
                if (held != null) tblMdcRoom.Rows[0]["PriceCode"] = held.Code;
                LoadSell(tblMdcRoom, barCode);
                // Totals are recomputed after each row, so they are current once the loop ends.
                ReCompute();
            }
            this.reloading = false;
        }
        /// <summary>
        /// 加载中药销售记录
        /// </summary>
        private void LoadOutMdcChsStorage() {
            // Chinese counterpart of LoadOutMdcStorage, using LoadSellChs and ReChsCompute. It
            // clears the grid the same way, skips IDs no longer in stock and matches the price
            // type the same way.
            this.dgvSellChsList.Rows.Clear();
            DataTable allSell = this.wholeSaleFCD.GetMdcChsSale();
            this.reloading = true;
            foreach (DataRow dr in allSell.Rows) {
                string chsMdcID = dr["ChsMdcID"].ToString();
                this.txtSellCount.Text = dr["SellCount"].ToString();
                this.nebChsOutPrice.Text = dr["OutPrice"].ToString();
                DataTable tblMdcRoom = this.sellMedicineFCD.GetSellMdcChsRoom(chsMdcID);
                if (tblMdcRoom.Rows.Count < 1) {
                    continue;
                }
                tblMdcRoom.Rows[0]["OutPrice"] = this.nebChsOutPrice.Text;
                tblMdcRoom.Rows[0]["Discount"] = dr["Discount"];
                Bind held = Array.Find(this.sellMedicineFCD.GetMdcChsPriceList(chsMdcID), b => ((MdcPrice)b.Tag).PriceValue == Convert.ToSingle(dr["OutPrice"]));
                if (held != null) tblMdcRoom.Rows[0]["PriceCode"] = held.Code;
                this.LoadSellChs(tblMdcRoom, chsMdcID);
                this.ReChsCompute();
            }
            this.reloading = false;
        }

        /// <summary>
        /// 销售完毕后处理
        /// </summary>
        private void PayEnd() {
            // With FaxdSender set, both seller boxes are locked to the configured Sender for the
            // next sale; otherwise they are left editable with their current text.
            if (Settings.Default.FaxdSender) {
                this.cboChsSeller.Enabled = this.cboSeller.Enabled = false;
                this.cboChsSeller.Text = this.cboSeller.Text = Settings.Default.Sender;
            }
            else {
                this.cboChsSeller.Enabled = this.cboSeller.Enabled = true;
            }
            // Focus returns to the entry control of the tab in use, so the next scan or code goes
            // to the right grid.
            if (this.tabSellMdc.SelectedTab.Name == "tabMdcPage") {
                this.ctrlFouc.Focus();
            } else {
                this.txtChsCode.Focus();
            }
        }

        /// <summary>
        /// 刷新西药库存
        /// </summary>
        private void RefreshMdcCount() {
            // Queries stock once per grid row and writes the current count into that row's Count
            // cell. A row whose lookup returns nothing keeps its old count, and every row must
            // have a BarCode value.
            foreach ( DataGridViewRow dgvr in this.dgvSellList.Rows ) {
                String barCode = dgvr.Cells["BarCode"].Value.ToString();
                DataTable tblMdcRoom = this.sellMedicineFCD.GetSell( barCode );
                if ( tblMdcRoom.Rows.Count > 0 ) {
                    dgvr.Cells["Count"].Value = tblMdcRoom.Rows[0]["Count"].ToString();
                }
            }
        }

        /// <summary>
        /// 刷新中药库存
        /// </summary>
        private void RefreshMdcChsCount() {
            // Same per-row stock refresh for the Chinese grid, keyed by ChsMdcID.
            foreach ( DataGridViewRow dgvr in this.dgvSellChsList.Rows ) {
                String chsMdcID = dgvr.Cells["ChsMdcID"].Value.ToString();
                DataTable tblMdcRoom = this.sellMedicineFCD.GetSellMdcChsRoom( chsMdcID );
                if ( tblMdcRoom.Rows.Count > 0 ) {
                    dgvr.Cells["Count"].Value = tblMdcRoom.Rows[0]["Count"].ToString();
                }
            }
        }

        /// <summary>
        /// 刷新用户付款
        /// </summary>
        private void ReflashAllUserPay() {
            // Called on the UI thread through BeginInvoke once the worker has filled both
            // dictionaries.
            ShowPaySum();
            ShowChsPaySum();
        }

        /// <summary>
        /// 开启线程
        /// </summary>
        private void RunPaySum() {
            // Each payment way is seeded at 0 before the worker runs, so the labels list every way
            // even with no sales today. Dictionary.Add throws if two payment ways share a Name or
            // one equals RETURN_MDC. Every combo item must be a Bind, since as gives null
            // otherwise.
            this.mdcUserPay.Clear();
            foreach ( Object obj in this.cboPayWay.Items ) {
                Bind bind = obj as Bind;
                this.mdcUserPay.Add( bind.Name, 0 );
            }
            this.mdcUserPay.Add( this.RETURN_MDC, 0 );

            this.mdcChsUserPay.Clear();
            foreach ( Object obj in this.cboChsPayWay.Items ) {
                Bind bind = obj as Bind;
                this.mdcChsUserPay.Add( bind.Name, 0 );
            }
            this.mdcChsUserPay.Add( this.RETURN_MDC, 0 );

            // The handler is attached before the thread starts because the worker invokes
            // GetAllUserPaySum when it finishes. As a background thread it does not keep the
            // process running once all foreground threads have ended.
            GetAllUserPaySum += new GetUserPaySum( this.ReflashAllUserPay );
            Thread thread = new Thread( new ThreadStart( this.RunUserPaySum ) );
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 统计用户付款
        /// </summary>
        private void RunUserPaySum() {
            // Each total is queried only for a tab the user may sell, so a user without that
            // permission keeps the seeded zeros.
            if ( this.mdcSellPermission.Sell ) {
                RefreshPaySum();
            }

            if ( this.mdcChsSellPermission.Sell ) {
                RefreshPayChsSum();
            }

            // This runs on the worker thread, so the labels are updated through BeginInvoke on the
            // UI thread. A form closed or disposed by the time this runs is left as it is.
            try {
                this.BeginInvoke( GetAllUserPaySum );
            }
            catch ( ObjectDisposedException ) {
            }
            catch ( InvalidOperationException ) {
            }
        }

        /// <summary>
        /// 开启线程
        /// </summary>
        private void Run() {
            // Starts the same worker as RunPaySum without clearing or reseeding the dictionaries,
            // so the queried sums are added to whatever values they already hold.
            GetAllUserPaySum += new GetUserPaySum( this.ReflashAllUserPay );
            Thread thread = new Thread( new ThreadStart( this.RunUserPaySum ) );
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 设置西药用户付款字典
        /// </summary>
        private void SetMdcDictionary( string key, decimal value ) {
            // Remove does nothing for a missing key, so this inserts or replaces the value for the
            // key.
            this.mdcUserPay.Remove( key );
            this.mdcUserPay.Add( key, value );
        }

        /// <summary>
        /// 设置中药用户付款字典
        /// </summary>
        private void SetMdcChsDictionary( string key, decimal value ) {
            this.mdcChsUserPay.Remove( key );
            this.mdcChsUserPay.Add( key, value );
        }

        /// <summary>
        /// 增加西药用户付款
        /// </summary>
        private void AddMdcDictionaryValue( string key, decimal value ) {
            // TryGetValue leaves 0 for a missing key, so a new key starts at the given value. For
            // example, 100 held plus 25.5 gives 125.5.
            decimal dicValue = 0;
            this.mdcUserPay.TryGetValue( key, out dicValue );
            this.SetMdcDictionary( key, dicValue + value );
        }

        /// <summary>
        /// 增加中药用户付款
        /// </summary>
        private void AddMdcChsDictionaryValue( string key, decimal value ) {
            decimal dicValue = 0;
            this.mdcChsUserPay.TryGetValue( key, out dicValue );
            this.SetMdcChsDictionary( key, dicValue + value );
        }

        /// <summary>
        /// 展示累积营业额
        /// </summary>
        private void ShowPaySum() {
            // Builds one label line from every key in the dictionary. Math.Round on a decimal
            // rounds half to even, e.g. 12.345 shows as 12.34 and 12.355 as 12.36.
            String str = "累计：";
            foreach ( String key in mdcUserPay.Keys ) {
                decimal value = 0;
                this.mdcUserPay.TryGetValue( key, out value );
                str += String.Format( " [{0}]:{1}元 ", key, Math.Round(value,2) );
            }
            this.lblPayMdcSum.Text = str;
        }

        /// <summary>
        /// 展示累积营业额
        /// </summary>
        private void ShowChsPaySum() {
            // Builds the same label text from the Chinese dictionary.
            String str = "累计：";
            foreach ( String key in this.mdcChsUserPay.Keys ) {
                decimal value = 0;
                this.mdcChsUserPay.TryGetValue( key, out value );
                str += String.Format( " [{0}]:{1}元 ", key, Math.Round(value,2)  );
            }
            this.lblPayChsSum.Text = str;
        }

        /// <summary>
        /// 刷新中药用户付款累计
        /// </summary>
        private void RefreshPayChsSum() {
            // Adds today's per-payment-way sums for the logged-in user to the Chinese dictionary,
            // then adds the return sum under RETURN_MDC. PaySum must parse as a decimal, and a
            // payment way name that was not seeded is added as a new key.
            DataTable dtbl = this.sellMedicineFCD.GetPayChsMdcSaleSum(DateTime.Now, UserLogin.UserName);

            foreach (DataRow dr in dtbl.Rows) {
                decimal sum = decimal.Parse(dr["PaySum"].ToString());
                this.AddMdcChsDictionaryValue(dr["PayWayName"].ToString(), sum);
            }
            this.AddMdcChsDictionaryValue(this.RETURN_MDC, this.sellMedicineFCD.GetMdcChsReturnSum(UserLogin.UserName));
        }

        /// <summary>
        /// 刷新用户付款累计
        /// </summary>
        private void RefreshPaySum() {
            // Western counterpart of RefreshPayChsSum. Both add to the held values rather than
            // replacing them, which is why RunPaySum clears the dictionaries first.
            DataTable dtbl = this.sellMedicineFCD.GetPayMdcSaleSum( DateTime.Now, UserLogin.UserName );

            foreach ( DataRow dr in dtbl.Rows ) {
                decimal sum = decimal.Parse( dr["PaySum"].ToString() );
                this.AddMdcDictionaryValue( dr["PayWayName"].ToString(), sum );
            }
            this.AddMdcDictionaryValue( this.RETURN_MDC, this.sellMedicineFCD.GetMdcReturnSum( UserLogin.UserName ) );
        }

        /// <summary>
        /// 获取用户权限
        /// </summary>
        private void GetRolePermission() {
            // All three permission sets start with nothing granted, so a role with no matching
            // rows can do none of the guarded actions.
            mdcSellPermission = new SaleOutPermission( false );
            mdcChsSellPermission = new SaleOutPermission( false );
            this.memberPermission = new MemberPermission( false );
            // RoleID 0 skips the queries and is given every permission.
            if ( UserLogin.RoleID != 0 ) {
                DataTable userPermission = this.userFCD.GetRolePermissionSubCode( UserLogin.RoleID, "X16" );
                foreach ( DataRow dr in userPermission.Rows ) {
                    // Any row under X16 grants western selling, whatever its code.
                    mdcSellPermission.Sell = true;
                    String powerCode = dr["Code"].ToString();
                    // Substring(1, 4) keeps the four characters after the first, e.g. ABCDEF gives
                    // BCDE, and throws for a code shorter than five characters.
                    powerCode = powerCode.Substring( 1, 4 );
                    if ( PermissionConst.SaleOut_Return.Equals( powerCode ) ) {
                        this.mdcSellPermission.ReturnMdc = true;
                    }
                    if ( PermissionConst.Sale_Find.Equals( powerCode ) ) {
                        this.mdcSellPermission.Find = true;
                    }
                    if ( PermissionConst.Sale_EditPrice.Equals( powerCode ) ) {
                        this.mdcSellPermission.EditPrice = true;
                    }
                    if ( PermissionConst.Sale_EditFraction.Equals( powerCode ) ) {
                        this.mdcSellPermission.EditFraction = true;
                    }
                    if ( PermissionConst.Sale_Scarps.Equals( powerCode ) ) {
                        this.mdcSellPermission.ScarpsMdc = true;
                    }
                    if ( PermissionConst.Sale_Discount.Equals( powerCode ) ) {
                        this.mdcSellPermission.Discount = true;
                    }
                }

                DataTable userChsPermission = this.userFCD.GetRolePermissionSubCode( UserLogin.RoleID, "Z16" );
                foreach ( DataRow dr in userChsPermission.Rows ) {
                    // The same rules apply to the Chinese permissions read under Z16.
                    mdcChsSellPermission.Sell = true;
                    String powerCode = dr["Code"].ToString();
                    powerCode = powerCode.Substring( 1, 4 );
                    if ( PermissionConst.SaleOut_Return.Equals( powerCode ) ) {
                        this.mdcChsSellPermission.ReturnMdc = true;
                    }
                    if ( PermissionConst.Sale_Find.Equals( powerCode ) ) {
                        this.mdcChsSellPermission.Find = true;
                    }
                    if ( PermissionConst.Sale_EditPrice.Equals( powerCode ) ) {
                        this.mdcChsSellPermission.EditPrice = true;
                    }
                    if ( PermissionConst.Sale_EditFraction.Equals( powerCode ) ) {
                        this.mdcChsSellPermission.EditFraction = true;
                    }
                    if ( PermissionConst.Sale_Scarps.Equals( powerCode ) ) {
                        this.mdcChsSellPermission.ScarpsMdc = true;
                    }
                    if ( PermissionConst.Sale_Discount.Equals( powerCode ) ) {
                        this.mdcChsSellPermission.Discount = true;
                    }
                }

                DataTable memberTable = this.userFCD.GetRolePermissionSubCode( UserLogin.RoleID, "02" );
                foreach ( DataRow dr in memberTable.Rows ) {
                    String powerCode = dr["Code"].ToString();
                    // Member codes are compared whole against the constants' string form, with no
                    // Substring.
                    if ( PermissionConst.Member_Effective.ToString().Equals( powerCode ) ) {
                        this.memberPermission.Effective = true;
                    }
                    if ( PermissionConst.Member_Fill.ToString().Equals( powerCode ) ) {
                        this.memberPermission.Fill = true;
                    }
                    if ( PermissionConst.Member_Login.ToString().Equals( powerCode ) ) {
                        this.memberPermission.Login = true;
                    }
                    if ( PermissionConst.Member_Logout.ToString().Equals( powerCode ) ) {
                        this.memberPermission.Logout = true;
                    }
                    if ( PermissionConst.Member_Lost.ToString().Equals( powerCode ) ) {
                        this.memberPermission.Lost = true;
                    }
                    if ( PermissionConst.Member_ReturnMoney.ToString().Equals( powerCode ) ) {
                        this.memberPermission.ReturnMoney = true;
                    }
                }
            }
            else {
                mdcSellPermission = new SaleOutPermission( true );
                mdcChsSellPermission = new SaleOutPermission( true );
                this.memberPermission = new MemberPermission( true );
            }
        }

        /// <summary>
        /// 检查按钮
        /// </summary>
        private void CheckRolePermission() {
            // Relies on the permission objects built by GetRolePermission, so that method must run
            // first.
            if (DataBaseInfo.IsRegister) {
                tsslRegsiter.Text =RegisterInfo.Drugstore;
            }
            else {
                tsslRegsiter.Text="未注册";
            }
            tsslWorker.Text = UserLogin.UserName;//当前用户
            tsslRole.Text = UserLogin.RoleName;
            tsslDate.Text = DateTime.Now.ToString("yyyy年MM月dd日");
            // The scrap menus first follow the western permission, and follow the Chinese one if
            // only Chinese selling is allowed. If Chinese selling is not allowed, the western
            // value is set again. Because that assignment runs last, the western value also wins
            // when neither tab remains.
            this.mnu_ScrapsMdc.Enabled = this.mnuScrapsMdc.Enabled = this.mdcSellPermission.ScarpsMdc;
            if ( !this.mdcSellPermission.Sell ) {
                this.tabSellMdc.TabPages.Remove( this.tabMdcPage );
                this.mnu_ScrapsMdc.Enabled = this.mnuScrapsMdc.Enabled = this.mdcChsSellPermission.ScarpsMdc;
            }
            if ( !this.mdcChsSellPermission.Sell ) {
                this.tabSellMdc.TabPages.Remove( this.tabMdcChsPage );
                this.mnu_ScrapsMdc.Enabled = this.mnuScrapsMdc.Enabled = this.mdcSellPermission.ScarpsMdc;
            }

            this.mnuLogin.Enabled = this.memberPermission.Login;
            this.mnu_Lost.Enabled = this.memberPermission.Lost;
            this.mnu_Effective.Enabled = this.memberPermission.Effective;
            this.mnu_Fill.Enabled = this.memberPermission.Fill;
            this.mnu_Logout.Enabled = this.memberPermission.Logout;
            this.mnu_ReturnMoney.Enabled = this.memberPermission.ReturnMoney;
        }
        #endregion

        #region Sound
        // 扫描枪扫描声音
        private void ScanSound() {
            // Plays the file from the wav folder beside the executable. SND_FILENAME makes the
            // string a file path, and SND_ASYNC returns without waiting for the sound to end.
            Sound.Play( Application.StartupPath + @"\wav\Scan.wav", PlaySoundFlags.SND_FILENAME | PlaySoundFlags.SND_ASYNC );
        }

        // 键盘输入声音
        private void EnterSound() {
            // Same as ScanSound, but plays the keyboard-entry sound file.
            Sound.Play( Application.StartupPath + @"\wav\menu.wav", PlaySoundFlags.SND_FILENAME | PlaySoundFlags.SND_ASYNC );
        }
        #endregion
    }
}
