using System.Data;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// Converts member-card points to cash once a year and raises Completeing with the percentage
    /// done.
    /// </summary>
    public class AutoTimer
    {
        #region 会员卡年度返利功能
        /// <summary>
        /// This timer is an instance field, while the rebate work runs in static members.
        /// </summary>
        System.Timers.Timer timerTrigger = new System.Timers.Timer();
        public delegate void CompleteHandler(int present);

        /// <summary>
        /// The event is static, so subscribers stay attached until they remove themselves.
        /// </summary>
        public static event CompleteHandler Completeing;
        public static void AutoMemberReturnMoney()
        {
            MemberCardBLL bll = new MemberCardBLL();
            DataTable dtFra =bll.GetMemberAutoFraction(SysDispositionFCD.ReturnBase);
            int count = dtFra.Rows.Count;//计算总任务量
            int present;//任务进度
            int index;

            foreach (DataRow row in dtFra.Rows)
            {
                index = dtFra.Rows.IndexOf(row);
                // The percentage is computed before the row is processed, so it runs from 0 up to
                // (count-1)*100/count; for 4 rows it gives 0, 25, 50, 75. 100 is reported after the loop.
                present = index*100 / count;
                // Copies nothing, so a subscriber removed between the check and the call can cause
                // a null invocation.
                if (Completeing != null)
                    Completeing(present);//报告进度

                //获得返还积分及现金
                float cash;
                float fra;
                float cashTotle;
                string cardID;
                string identity;

                // Points are divided by ReturnBase to give cash; with base 100, 250 points gives
                // 2, as the quotient is rounded down to whole units.
                cash = (float)System.Math.Floor(float.Parse(row["Fraction"].ToString()) / SysDispositionFCD.ReturnBase);
                // The remainder is kept as points: 250 % 100 = 50, which the 2 cash did not cover.
                fra = float.Parse(row["Fraction"].ToString()) % SysDispositionFCD.ReturnBase;
                // The new balance is the old cash plus the rebate; for an old balance of 10 and
                // 250 points with base 100 it becomes 12.
                cashTotle = float.Parse(row["Cash"].ToString()) + cash;
                cardID = row["ID"].ToString();
                identity = row["IdentityCard"].ToString();

                //更新会员卡
                bll.Update(cardID, identity, cashTotle, fra);
               
                //添加充值记录
                MemberFillCash fillCash = new MemberFillCash();
                fillCash.CardID = cardID;
                fillCash.IdentityCard = identity;
                fillCash.Cash = cash;
                fillCash.Date = System.DateTime.Now;
                // Surplus records the balance from before the rebate, read from the row.
                fillCash.Surplus = float.Parse(row["Cash"].ToString());
                // The worker recorded for automatic top-ups is the fixed value "SS".
                fillCash.Worker = "SS";
                bll.InsertMemberFillCash(fillCash);
            }
            CompleteHandler handler = Completeing;
            if (handler != null)
                handler(100);//报告进度
        }
        #endregion
    }
}
