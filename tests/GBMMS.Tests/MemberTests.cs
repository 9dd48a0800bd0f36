/*
 * Exercises the member-card forms without a user. Each test rebuilds the database, usually seeded
 * with CARD, and builds a form, mostly without showing it. It then sets the form's private
 * controls and calls its private click handler by reflection, and reads the outcome back through
 * MemberCardFCD. Message boxes raised by the handlers are closed by TestDb.WithMessageBoxesClosed
 * or answered by TestDb.Answering. xUnit makes a new instance for each test, so the constructor
 * sets user 0, role 0 and the name Admin before every test.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.Member;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// Member cards: apply, find, top up, lost/enable/cancel, rebate, consumption, clear points.
    /// </summary>
    public class MemberTests
    {
        /// <summary>
        /// One card, M001 for identity 110101198003050011, with Cash 100 and Fraction 1250. Tests
        /// copy it with Replace: 0011 occurs only in the identity, so the copy's identity ends in
        /// 0022. Changing 'Admin','0' to 'Admin','2' stores the state that is shown as 注销.
        /// </summary>
        private const string CARD = @"
INSERT INTO MemberCard(ID,Name,Sex,Birthday,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,LoginDate,StateChangeDate,Remarks,Worker,CardState,DrugName)
VALUES('M001','张三',1,'1753-01-01 00:00:00','110101198003050011','','13800000000','',1,100,1250,95,'2024-01-02 00:00:00','1753-01-01 00:00:00','','Admin','0','');
";

        private readonly MemberCardFCD fcd = new MemberCardFCD();

        public MemberTests()
        {
            UserLogin.UserID = 0;
            UserLogin.RoleID = 0;
            UserLogin.UserName = "Admin";
        }

        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// GetMethod gives null for an unknown name, which then fails here with
        /// NullReferenceException. Exceptions thrown by the handler arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Invoke(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static void Click(Form form, string method)
        {
            Invoke(form, method, null, EventArgs.Empty);
        }

        private DataRow Card(string identity)
        {
            // Asserting one row makes a missing card or a duplicated identity fail here, before
            // any column is read.
            DataTable dt = fcd.GetMemberCardByIdentity(identity);
            Assert.Equal(1, dt.Rows.Count);
            return dt.Rows[0];
        }

        private static MemberCardLogin Apply(string id, string identity, string name)
        {
            // The form is never shown. Its boxes are set directly and OK is clicked, and
            // DialogResult tells whether the card was taken: OK when accepted, anything else when
            // refused.
            MemberCardLogin frm = new MemberCardLogin();
            ((TextBox)Field(frm, "txtID")).Text = id;
            ((TextBox)Field(frm, "txtIdentityCard")).Text = identity;
            ((TextBox)Field(frm, "txtName")).Text = name;
            Click(frm, "btnOK_Click");
            return frm;
        }

        [Fact]
        public void ACardAppliedForIsFoundInTheMemberList()
        {
            TestDb.Fresh();
            Assert.Equal(DialogResult.OK, Apply("M100", "320102199001011234", "李四").DialogResult);

            DataRow dr = Card("320102199001011234");
            Assert.Equal("M100", dr["ID"].ToString());
            Assert.Equal("正常", dr["CardState"].ToString());

            MemberCardFrm frm = new MemberCardFrm();
            DataGridView grid = (DataGridView)Field(frm, "dgveMemberCard");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("李四", grid.Rows[0].Cells["Name"].Value.ToString());
        }

        [Fact]
        public void ApplyingWithACardNumberInUseIsRefused()
        {
            TestDb.Fresh(CARD);
            // M001 already belongs to the seed card, so the application must fail and leave no
            // card under the new identity.
            Assert.NotEqual(DialogResult.OK, Apply("M001", "320102199001011234", "李四").DialogResult);
            Assert.Equal(0, fcd.GetMemberCardByIdentity("320102199001011234").Rows.Count);
        }

        [Fact]
        public void ATopUpRaisesTheCashAndRecordsTheFill()
        {
            TestDb.Fresh(CARD);
            // opened empty, as the toolbar and the front desks open it, and the card looked up
            MemberCardFill frm = new MemberCardFill();
            ((RadioButton)Field(frm, "rdoIdentityCard")).Checked = true;
            ((TextBox)Field(frm, "txtFindIdentityCard")).Text = "110101198003050011";
            TestDb.WithMessageBoxesClosed(() => Click(frm, "btnFind_Click"));
            Assert.True(((Button)Field(frm, "btnOK")).Enabled);
            ((TextBox)Field(frm, "nebCash")).Text = "50";
            // Worked case: the seed cash of 100 plus the 50 typed gives the 150 shown, before
            // anything is saved.
            Assert.Equal("150", ((TextBox)Field(frm, "nebCashed")).Text);
            TestDb.WithMessageBoxesClosed(() => Click(frm, "btnOK_Click"));

            // After OK, the card holds 150 and the single fill row records 50 with Surplus 100,
            // the cash before the top-up.
            Assert.Equal(150f, Convert.ToSingle(Card("110101198003050011")["Cash"]));
            DataTable fills = fcd.GetMemberFillCashByIdentity("110101198003050011");
            Assert.Equal(1, fills.Rows.Count);
            Assert.Equal(50f, Convert.ToSingle(fills.Rows[0]["Cash"]));
            Assert.Equal(100f, Convert.ToSingle(fills.Rows[0]["Surplus"]));
        }

        [Fact]
        public void ATopUpOfZeroIsRefused()
        {
            TestDb.Fresh(CARD);
            using (MemberCardFill frm = new MemberCardFill("110101198003050011"))
            {
                frm.Show();
                Application.DoEvents();
                // typed into the amount box, which is then left for the OK button
                TextBox cash = (TextBox)Field(frm, "nebCash");
                // The form is shown here and focus moves from the amount box to OK, as it would
                // for a user, so the box is left before the click.
                cash.Focus();
                cash.Text = "0";
                ((Button)Field(frm, "btnOK")).Focus();
                TestDb.WithMessageBoxesClosed(() => Click(frm, "btnOK_Click"));
            }
            Assert.Equal(0, fcd.GetMemberFillCashByIdentity("110101198003050011").Rows.Count);
        }

        [Fact]
        public void ATopUpOfACardDeletedMeanwhileRecordsNoFill()
        {
            TestDb.Fresh(CARD);
            // The form reads the card when built. Deleting the card afterwards must leave OK
            // recording no fill.
            MemberCardFill frm = new MemberCardFill("110101198003050011");
            // 会员卡管理 deletes the card while the top-up is open at a front desk
            fcd.DeleteMemberCard("110101198003050011");
            ((TextBox)Field(frm, "nebCash")).Text = "50";
            TestDb.WithMessageBoxesClosed(() => Click(frm, "btnOK_Click"));
            Assert.Equal(0, fcd.GetMemberFillCashByIdentity("110101198003050011").Rows.Count);
        }

        [Fact]
        public void ALostCardIsRefusedUntilItIsEnabledAgain()
        {
            TestDb.Fresh(CARD);
            string identity = "110101198003050011";
            // Once loss is reported (挂失), OK starts disabled on any top-up form or further loss
            // form built for the card.
            TestDb.WithMessageBoxesClosed(() => Click(new MemberCardLog(MemberCardLog.FormType.Lost, identity), "btnOK_Click"));
            Assert.Equal("挂失", Card(identity)["CardState"].ToString());
            // the top-up and a second report of loss are closed to a lost card
            Assert.False(((Button)Field(new MemberCardFill(identity), "btnOK")).Enabled);
            Assert.False(((Button)Field(new MemberCardLog(MemberCardLog.FormType.Lost, identity), "btnOK")).Enabled);

            // the retail front desk's name for enable reaches the enable branch
            TestDb.WithMessageBoxesClosed(() => Click(new MemberCardLog(MemberCardLog.FormType.Effective, identity), "btnOK_Click"));
            Assert.Equal("正常", Card(identity)["CardState"].ToString());
            Assert.True(((Button)Field(new MemberCardFill(identity), "btnOK")).Enabled);
        }

        [Fact]
        public void ACancelledCardIsNoLongerEffectiveAndItsCashIsRefunded()
        {
            TestDb.Fresh(CARD);
            string identity = "110101198003050011";
            // Cancelling must set 注销, clear IsEffective and refund the cash to 0. A Logout form
            // for the card then starts with OK disabled.
            TestDb.WithMessageBoxesClosed(() => Click(new MemberCardLog(MemberCardLog.FormType.CancelMember, identity), "btnOK_Click"));

            DataRow dr = Card(identity);
            Assert.Equal("注销", dr["CardState"].ToString());
            Assert.False(Convert.ToBoolean(dr["IsEffective"]));
            Assert.Equal(0f, Convert.ToSingle(dr["Cash"]));
            Assert.False(((Button)Field(new MemberCardLog(MemberCardLog.FormType.Logout, identity), "btnOK")).Enabled);
            foreach (DataRow state in fcd.GetMemberCardsStateInfo().Rows)
                Assert.Equal("注销", state["CardState"].ToString());
        }

        [Fact]
        public void ARebateTurnsPointsIntoCashByTheReturnBase()
        {
            TestDb.Fresh(CARD);
            // ReturnBase is static, so 100 stays set for later tests in the same run. Worked case:
            // 1250 points / 100 gives 12 whole units. Cash becomes 100 + 12 = 112, points become
            // 1250 − 1200 = 50, and one fill row of 12 is written.
            SysDispositionFCD.ReturnBase = 100;
            ReturnMoneyFrm frm = new ReturnMoneyFrm("110101198003050011");
            TestDb.WithMessageBoxesClosed(() => Click(frm, "btnOK_Click"));

            DataRow dr = Card("110101198003050011");
            Assert.Equal(112f, Convert.ToSingle(dr["Cash"]));
            Assert.Equal(50f, Convert.ToSingle(dr["Fraction"]));
            Assert.Equal(12f, Convert.ToSingle(fcd.GetMemberFillCashByIdentity("110101198003050011").Rows[0]["Cash"]));
        }

        [Fact]
        public void ARebateIsRefusedForACancelledCardFoundAfterANormalOne()
        {
            // M001 is normal and M002 is stored with state '2'. The form opens on M001 with OK
            // enabled; finding M002 must show 注销 and disable OK. The find runs without message
            // boxes being closed, so it must raise none.
            TestDb.Fresh(CARD + CARD.Replace("M001", "M002").Replace("0011", "0022").Replace("'Admin','0'", "'Admin','2'"));
            ReturnMoneyFrm frm = new ReturnMoneyFrm("110101198003050011");
            Assert.True(((Button)Field(frm, "btnOK")).Enabled);
            ((RadioButton)Field(frm, "rdoIdentityCard")).Checked = true;
            ((TextBox)Field(frm, "txtFindIdentityCard")).Text = "110101198003050022";
            Click(frm, "btnFind_Click");

            Assert.Equal("注销", ((TextBox)Field(frm, "txtCardState")).Text);
            Assert.False(((Button)Field(frm, "btnOK")).Enabled);
        }

        [Fact]
        public void TheConsumptionListTotalsAMembersSales()
        {
            // Sales are dated 3 days, 1 day and 2 years before now. M001 links to all three and
            // M002 links to the second. Expected: only M001's two recent sales, 30 + 12.5 = 42.5
            // spent and 30 + 12 = 42 points. The two-year-old sale and M002's row of 7 are left
            // out.
            TestDb.Fresh(CARD + @"
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0000000001',30,30,'" + DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd") + @" 10:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0000000002',12.5,12.5,'" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + @" 10:00:00',1,'Admin',0);
INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) VALUES('X0000000003',99,99,'" + DateTime.Now.AddYears(-2).ToString("yyyy-MM-dd") + @" 10:00:00',1,'Admin',0);
INSERT INTO MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) VALUES('M001','110101198003050011',30,'X0000000001',30);
INSERT INTO MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) VALUES('M001','110101198003050011',12,'X0000000002',12.5);
INSERT INTO MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) VALUES('M001','110101198003050011',99,'X0000000003',99);
INSERT INTO MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) VALUES('M002','220101198003050011',7,'X0000000002',7);
");
            MemberCardFrm frm = new MemberCardFrm();
            TabControl tab = (TabControl)Field(frm, "tabMember");
            tab.SelectedIndex = tab.TabPages.IndexOfKey("tabMemberConsumptionPage");
            // The handler is called directly after the index changes, so the consumption page
            // loads on a form that is never shown.
            Invoke(frm, "tabMember_SelectedIndexChanged", null, EventArgs.Empty);

            Assert.Equal(2, ((DataGridView)Field(frm, "dgvMemberConsumption")).Rows.Count);
            Assert.Equal("消费总额：42.5元", ((Label)Field(frm, "lblConsumption")).Text);
            Assert.Equal("总积分：42分", ((Label)Field(frm, "lblFraction")).Text);
        }

        [Fact]
        public void ClearingPointsSetsThemToZero()
        {
            TestDb.Fresh(CARD);
            fcd.MemberCardClearFraction();
            Assert.Equal(0f, Convert.ToSingle(Card("110101198003050011")["Fraction"]));
        }

        [Fact]
        public void ADeletedCardLeavesTheListAndTheOthersStay()
        {
            // Two cards, 张三 (M001) and 李四 (M002, identity ending 0022), are both listed on the
            // shown form.
            TestDb.Fresh(CARD + CARD.Replace("M001", "M002").Replace("张三", "李四").Replace("0011", "0022"));
            // 会员 > 会员卡管理 as MainFrm opens it; the Delete key on the first row, answered Yes.
            using (MemberCardFrm frm = new MemberCardFrm())
            {
                frm.Show();
                DataGridView grid = (DataGridView)Field(frm, "dgveMemberCard");
                Assert.Equal(2, grid.RowCount);
                grid.Rows[0].Selected = true;
                string gone = grid.Rows[0].Cells["IdentityCard"].Value.ToString();
                string kept = grid.Rows[1].Cells["Name"].Value.ToString();
                MethodInfo keyDown = typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                // Delete goes through the protected OnKeyDown with the first row selected, and the
                // confirmation box is answered Yes. The grid, the stored cards and the 会员数 label
                // must then all drop to the one remaining card.
                TestDb.Answering(TestDb.IsMessageBox, f => f.DialogResult = DialogResult.Yes,
                    () => keyDown.Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) }));

                Assert.Equal(1, grid.RowCount);
                Assert.Equal(kept, grid.Rows[0].Cells["Name"].Value.ToString());
                Assert.Equal(0, fcd.GetMemberCardByIdentity(gone).Rows.Count);
                Assert.Equal("会员数：1 人", ((Label)Field(frm, "lblRecord")).Text);
            }
        }
    }
}
