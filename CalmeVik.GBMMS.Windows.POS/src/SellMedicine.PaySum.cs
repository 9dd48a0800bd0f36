/*
 * Keeps the cashier's running payment totals, records member consumption after a sale, turns role
 * permission codes into flags, and sets up the sales form. RunPaySum fills the two totals
 * dictionaries with a zero for each payment method and a return key. It then starts a background
 * thread. That thread adds the database sums for each section the user may sell in, then passes
 * ReflashAllUserPay to the UI thread to write both labels. GetRolePermission fills the permission
 * objects that RunUserPaySum and CheckRolePermission read, so it must run before either of them.
 */
#region 命名空间

using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using System.Data.Common;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using System.Threading;


#endregion 命名空间

namespace CalmeVik.GBMMS.Windows.POS
{
    /// <summary>
    /// 销药出库，包含中药与药品
    /// </summary>
    public partial class SellMedicine : Form
    {
        private void MemberConsumption(PrintBase.Ticket ticket)
        {
            // Passing false sends the card update through the payment-way branches below, never
            // the zero-amount branch.
            MemberConsumption(ticket, false);
        }

        private void MemberConsumption(PrintBase.Ticket ticket, bool isPayClear)
        {
            // 会员消费药品、会员消费中药
            if (ticket.MDCType == PrintBase.MdcType.HAVE_MDC || ticket.MDCType == PrintBase.MdcType.HAVE_MDC_AND_MDC_CHS)
            {
                // HAVE_MDC_AND_MDC_CHS matches both conditions, so a mixed ticket inserts two
                // consumption records: this medicine one (true) and the Chinese one below (false).
                sellMedicineFCD.InsertMemberConsumption(ToMemberConsumption(ticket, true));
            }
            if (ticket.MDCType == PrintBase.MdcType.HAVE_MDC_CHS || ticket.MDCType == PrintBase.MdcType.HAVE_MDC_AND_MDC_CHS)
            {
                sellMedicineFCD.InsertMemberConsumption(ToMemberConsumption(ticket, false));
            }
            //如果用会员卡支付要减去储值积分
            if (isPayClear)
            {
                //如果清不需要减去会员储值积分
                sellMedicineFCD.UpdateMemberCard(txtUserID.Text, txtIdentity.Text, 0, float.Parse(nebAllFraction.Text));
            }
            else
            if (ticket.PayWay.Equals(MEMBERCARD))
            {
                // A member-card payment charges the grand total across both sections, not only the
                // current section's cash.
                float allMoney = float.Parse(nebAllCash.Text);
                // The card update runs after the consumption inserts, so a float.Parse failure on
                // the text boxes here leaves those records already written.
                sellMedicineFCD.UpdateMemberCard(txtUserID.Text, txtIdentity.Text, allMoney, float.Parse(nebAllFraction.Text));
            }
            else
            {
                // Any payment way other than the member card passes the current section's cash box
                // as the amount.
                float money = float.Parse(nebCash.Text);
                sellMedicineFCD.UpdateMemberCard(txtUserID.Text, txtIdentity.Text, money, float.Parse(nebAllFraction.Text));
            }


        }

        /// <summary>
        /// Parameterless signature for GetAllUserPaySum, so that BeginInvoke can queue
        /// ReflashAllUserPay with no arguments.
        /// </summary>
        delegate void GetUserPaySum();

        /// <summary>
        /// 刷新支付统计值
        /// </summary>
        private void ReflashAllUserPay()
        {
            // Both labels are rebuilt from the dictionaries, so this must run on the UI thread
            // after the worker has finished adding.
            ShowPaySum();
            ShowChsPaySum();
        }
        /// <summary>
        /// 运行刷新统计值的线程
        /// </summary>
        private void RunPaySum()
        {
            // Resetting and seeding with zeros makes every configured payment method show, even
            // with no sales today. Dictionary.Add rejects a duplicate key, so payment names must
            // be distinct and differ from RETURN_MDC.
            mdcUserPay.Clear();
            foreach (Bind r in cboPayWay.Items)
            {
                mdcUserPay.Add(r.Name, 0);
            }
            mdcUserPay.Add(RETURN_MDC, 0);
            mdcChsUserPay.Clear();
            foreach (Bind r in cboChsPayWay.Items)
            {
                mdcChsUserPay.Add(r.Name, 0);
            }
            mdcChsUserPay.Add(RETURN_MDC, 0);
            // The UI refresh is attached to the event before the thread starts, so it is in place
            // when the worker calls BeginInvoke.
            GetAllUserPaySum += new GetUserPaySum(ReflashAllUserPay);
            Thread reflashGridThread = new Thread(new ThreadStart(RunUserPaySum));
            // As a background thread it does not keep the process alive if the form closes while
            // the database queries run.
            reflashGridThread.IsBackground = true;
            reflashGridThread.Start();
        }

        /// <summary>
        /// 统计支付的方式
        /// </summary>
        private void RunUserPaySum()
        {
            // Each section is queried only if its sell permission is set. The other section's
            // totals stay at their seeded zeros.
            if (mdcSellPermission.Sell)
            {
                RefreshPaySum();
            }
            if (mdcChsSellPermission.Sell)
            {
                RefreshPayChsSum();
            }
            try
            {
                // BeginInvoke queues the label update on the form's thread and returns at once. If
                // the form was disposed or its handle is gone, the exception is swallowed and the
                // totals are simply not shown.
                this.BeginInvoke(GetAllUserPaySum);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }
        /// <summary>
        /// 设置付款总值（药品）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void SetMdcDictionary(string key, decimal value)
        {
            // Remove followed by Add overwrites the entry. Remove on a missing key does nothing,
            // so this also creates new keys.
            mdcUserPay.Remove(key);
            mdcUserPay.Add(key, value);
        }
        /// <summary>
        /// 设置付款总值（中药）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void SetMdcChsDictionary(string key, decimal value)
        {
            // Same overwrite as the medicine version, applied to the Chinese-medicine totals.
            mdcChsUserPay.Remove(key);
            mdcChsUserPay.Add(key, value);
        }
        /// <summary>
        /// 添加付款项（药品）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void AddMdcDictionaryValue(string key, decimal value)
        {
            decimal valuex = 0;
            // TryGetValue leaves valuex at 0 when the key is absent. Example: "现金" holding 10 plus
            // a value of 5.5 gives 15.5, while an unseen name starts at 0 + 5.5.
            mdcUserPay.TryGetValue(key, out valuex);
            SetMdcDictionary(key, valuex + value);

        }
        /// <summary>
        /// 添加附加项（中药）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void AddMdcChsDictionaryValue(string key, decimal value)
        {
            decimal valuex = 0;
            // A payment name from the database that was not among the combo items still gets its
            // own entry this way.
            mdcChsUserPay.TryGetValue(key, out valuex);
            SetMdcChsDictionary(key, valuex + value);
        }
        /// <summary>
        /// 显示药品支付总值
        /// </summary>
        private void ShowPaySum()
        {

            string detail = "累计：";
            foreach (string key in mdcUserPay.Keys)
            {
                decimal value = 0;
                mdcUserPay.TryGetValue(key, out value);
                // Math.Round on a decimal with no mode rounds half to even: 3.456 becomes 3.46 and
                // 2.345 becomes 2.34.
                detail += String.Format(" [{0}]:{1}元 ", key, Math.Round(value, 2));
            }
            lblPayMdcSum.Text = detail;

        }
        /// <summary>
        /// 显示中药支付总值
        /// </summary>
        private void ShowChsPaySum()
        {
            string detail = "累计：";
            // Iterates the Chinese-medicine dictionary's keys, so every Chinese payment name shows
            // here with its own total.
            foreach (string key in mdcChsUserPay.Keys)
            {
                decimal value = 0;
                mdcChsUserPay.TryGetValue(key, out value);
                detail += String.Format(" [{0}]:{1}元 ", key, Math.Round(value, 2));
            }
            lblPayChsSum.Text = detail;
        }
        /// <summary>
        /// 更新中药付款统计信息
        /// </summary>
        private void RefreshPayChsSum()
        {
            //当处理消费时
            DataTable payChsSum = sellMedicineFCD.GetMdcChsPaySum(DateTime.Now, UserLogin.UserName);
            //退药时产生的记录为负数
            foreach (DataRow r in payChsSum.Rows)
            {
                // PaySum is read as text and parsed, so a value that is not numeric throws on this
                // worker thread.
                decimal value = decimal.Parse(r["PaySum"].ToString());
                AddMdcChsDictionaryValue(r["PayWayName"].ToString(), value);
            }
            // The return sum goes into its own RETURN_MDC entry instead of being merged into any
            // payment method.
            AddMdcChsDictionaryValue(RETURN_MDC, sellMedicineFCD.GetMdcChsReturnSum(UserLogin.UserName));
        }
        /// <summary>
        /// 更新药品付款统计信息
        /// </summary>
        private void RefreshPaySum()
        {
            //当处理消费时
            DataTable payChsSum = sellMedicineFCD.GetMdcPaySum(DateTime.Now, UserLogin.UserName);
            //退药时产生的记录为负数
            foreach (DataRow r in payChsSum.Rows)
            {
                // Rows are matched to dictionary keys by PayWayName, so the names must match the
                // combo item names to add onto the seeded entries.
                decimal value = decimal.Parse(r["PaySum"].ToString());
                AddMdcDictionaryValue(r["PayWayName"].ToString(), value);
            }
            // The return total for the medicine section comes from a separate query that is
            // filtered only by user name.
            AddMdcDictionaryValue(RETURN_MDC, sellMedicineFCD.GetMdcReturnSum(UserLogin.UserName));
        }
        /// <summary>
        /// 获取销药权限
        /// </summary>
        private void GetRolePermission()
        {
            // Every flag starts false, so a role with no matching permission rows can do nothing.
            mdcSellPermission = new SellOutPermission(false);
            mdcChsSellPermission = new SellOutPermission(false);
            memberPermission = new MemberPermission(false);

            if (UserLogin.RoleID == 0)//0为根角色
            {
                // The root role gets every flag in all three permission sets and skips the code
                // lookups.
                mdcSellPermission = new SellOutPermission(true);
                mdcChsSellPermission = new SellOutPermission(true);
                memberPermission = new MemberPermission(true);
            }
            else
            {
                DataTable m_SubPermission = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X14");

                foreach (DataRow r in m_SubPermission.Rows)
                {
                    // Any row under the X14 prefix grants selling, even if its code matches none
                    // of the sub-permissions below.
                    mdcSellPermission.Sell = true;
                    string strSubPermission = r["Code"].ToString();
                    // Takes the four characters after the first one. Example: "ABCDEF" gives
                    // "BCDE". A code shorter than five characters throws here.
                    strSubPermission = strSubPermission.Substring(1, 4);
                    if (PermissionConst.SellOut_Return.Equals(strSubPermission))
                    {
                        mdcSellPermission.ReturnMdc = true;
                    }
                    if (PermissionConst.Sell_Find.Equals(strSubPermission))
                    {
                        mdcSellPermission.Find = true;
                    }
                    if (PermissionConst.Sell_EditPrice.Equals(strSubPermission))
                    {
                        mdcSellPermission.EditPrice = true;
                    }
                    if (PermissionConst.Sell_EditFraction.Equals(strSubPermission))
                    {
                        mdcSellPermission.EditFraction = true;
                    }
                    if (PermissionConst.Sell_Scarps.Equals(strSubPermission))
                    {
                        mdcSellPermission.ScarpsMdc = true;
                    }
                    if (PermissionConst.Sell_Discount.Equals(strSubPermission))
                    {
                        mdcSellPermission.Discount = true;
                    }
                }
                // The Chinese-medicine rows set the same flags as above except ReturnMdc, so that
                // flag stays false for this section unless the role is root.
                DataTable m_SubChsPermission = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z14");
                foreach (DataRow r in m_SubChsPermission.Rows)
                {
                    mdcChsSellPermission.Sell = true;
                    string strSubPermission = r["Code"].ToString();
                    strSubPermission = strSubPermission.Substring(1, 4);
                    if (PermissionConst.Sell_Find.Equals(strSubPermission))
                    {
                        mdcChsSellPermission.Find = true;
                    }
                    if (PermissionConst.Sell_EditPrice.Equals(strSubPermission))
                    {
                        mdcChsSellPermission.EditPrice = true;
                    }
                    if (PermissionConst.Sell_EditFraction.Equals(strSubPermission))
                    {
                        mdcChsSellPermission.EditFraction = true;
                    }
                    if (PermissionConst.Sell_Scarps.Equals(strSubPermission))
                    {
                        mdcChsSellPermission.ScarpsMdc = true;
                    }
                    if (PermissionConst.Sell_Discount.Equals(strSubPermission))
                    {
                        mdcChsSellPermission.Discount = true;
                    }
                }
                // Member codes are compared whole, without the Substring step, against each
                // constant's string form. These rows set no Sell flag.
                DataTable m_SubMemberPermission = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "02");
                foreach (DataRow r in m_SubMemberPermission.Rows)
                {
                    string strSubPermission = r["Code"].ToString();
                    if (PermissionConst.Member_Effective.ToString().Equals(strSubPermission))
                    {
                        memberPermission.Effective = true;
                    }
                    if (PermissionConst.Member_Fill.ToString().Equals(strSubPermission))
                    {
                        memberPermission.Fill = true;
                    }
                    if (PermissionConst.Member_Login.ToString().Equals(strSubPermission))
                    {
                        memberPermission.Login = true;
                    }
                    if (PermissionConst.Member_Logout.ToString().Equals(strSubPermission))
                    {
                        memberPermission.Logout = true;
                    }
                    if (PermissionConst.Member_Lost.ToString().Equals(strSubPermission))
                    {
                        memberPermission.Lost = true;
                    }
                    if (PermissionConst.Member_ReturnMoney.ToString().Equals(strSubPermission))
                    {
                        memberPermission.ReturnMoney = true;
                    }
                }
            }
        }
        /// <summary>
        /// 检查功能权限
        /// </summary>
        private void CheckRolePermission()
        {
            // The status strip shows the registered store name, or "未注册" when the database is not
            // registered.
            if (DataBaseInfo.IsRegister == true)
            {
                tsslRegsiter.Text = RegisterInfo.Drugstore;
            }
            else
            {
                tsslRegsiter.Text = "未注册";
            }

            tsslWorker.Text = UserLogin.UserName;
            tsslRole.Text = UserLogin.RoleName;
            tsslDate.Text = DateTime.Now.ToString("yyyy年MM月dd日");
            // The scraps menu first follows medicine. If the medicine tab is removed, it follows
            // the Chinese section. If the Chinese tab is removed, it goes back to medicine. So the
            // Chinese flag takes effect only when medicine selling is denied and Chinese selling
            // is allowed.
            mnuScrapsMdc.Enabled = mnu_ScrapsMdc.Enabled = mdcSellPermission.ScarpsMdc;

            if (!mdcSellPermission.Sell)
            {
                // Removing a tab page hides that section entirely. If both sell flags are false,
                // both pages are removed.
                tabSellMdc.TabPages.Remove(tabMdcPage);
                mnuScrapsMdc.Enabled = mnu_ScrapsMdc.Enabled = mdcChsSellPermission.ScarpsMdc;
            }
            if (!mdcChsSellPermission.Sell)
            {
                tabSellMdc.TabPages.Remove(tabMdcChsPage);
                mnuScrapsMdc.Enabled = mnu_ScrapsMdc.Enabled = mdcSellPermission.ScarpsMdc;
            }

            // Returns and the member menus follow only the medicine flags and member flags set in
            // GetRolePermission.
            mnu_ReturnMdc.Enabled = mdcSellPermission.ReturnMdc;
            mnuLogin.Enabled = memberPermission.Login;
            mnu_Lost.Enabled = memberPermission.Lost;
            mnu_Effective.Enabled = memberPermission.Effective;
            mnu_Fill.Enabled = memberPermission.Fill;
            mnu_Logout.Enabled = memberPermission.Logout;
            mnu_ReturnMoney.Enabled = memberPermission.ReturnMoney;


        }
        /// <summary>
        /// 扫描声音
        /// </summary>
        private void ScanSound()
        {
            // The path is built from the executable's startup folder, so a wav folder with
            // Scan.wav must sit beside the program.
            Sound.Play(Application.StartupPath + "\\wav\\Scan.wav", PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_FILENAME);
        }
        /// <summary>
        /// 清成功后播放的声音
        /// </summary>
        private void EnterSound()
        {
            // Played after a successful clear. It uses the same startup-folder path with menu.wav.
            Sound.Play(Application.StartupPath + "\\wav\\menu.wav", PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_FILENAME);
        }

        public void Init()
        {
            // TIME_INTERNAL sets the tick period of tmrSell. The time label is filled once now and
            // is not otherwise updated here.
            tmrSell.Interval = TIME_INTERNAL;
            tsslTime.Text = DateTime.Now.ToShortTimeString();
            
            // ctrlFouc starts on the barcode box.
            ctrlFouc = txtBarCode;
            SoundState();
            InitGrid();
            InitChsGrid();
            cboChsCode.Height = 20;
            cboPayWay.Items.Clear();
            cboPayWay.ValueMember = "Code";
            cboPayWay.DisplayMember = "Name";
            // Both payment combos take their items from the facade. These items later become the
            // dictionary keys that RunPaySum seeds.
            cboPayWay.Items.AddRange(sellMedicineFCD.GetMdsJS());
            cboPayWay.Text = "现金";
            cboChsPayWay.Items.Clear();
            cboChsPayWay.ValueMember = "Code";
            cboChsPayWay.DisplayMember = "Name";
            cboChsPayWay.Items.AddRange(sellMedicineFCD.GetMdsChsJS());
            cboChsPayWay.Text = "现金";
            cboSeller.Items.Clear();
            cboSeller.ValueMember = "ID";
            cboSeller.DisplayMember = "Name";
            // The "无" entry with ID "-1" is the first seller option, and the seller text is set to
            // it below.
            cboSeller.Items.Add(new Bind("无", "-1"));
            cboSeller.Items.AddRange(loginFCD.GetUserInfo());
            cboSeller.Text = "无";
            cboMemberDrugName.Items.Clear();
            cboMemberDrugName.Items.Add(ITEM_DEFAULT_NAME);
            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);
            txtChsCode.Items.Clear();
            txtChsCode.Items.Add(ITEM_DEFAULT);
            // The totals are emptied here. They stay empty until RunPaySum seeds them again.
            mdcUserPay.Clear();
            mdcChsUserPay.Clear();
            // New consumption IDs for both sections are fetched from the facade and shown before
            // any sale is entered.
            lblConsumptionID.Text = sellMedicineFCD.GetNewMdcConsumptionID();
            lblChsConsumptionID.Text = sellMedicineFCD.GetNewMdcChsConsumptionID();
            // Processes pending window messages so the form can redraw after this setup finishes.
            Application.DoEvents();
        }
    }
}
