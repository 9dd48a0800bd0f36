// Missing from the first commit: the checkout confirmation for a non-member sale paid another way
// than cash (SellMedicine's other pay ways, the wholesale desk). It is MemberPayWayFrm with the
// pay way in its message.
using CalmeVik.GBMMS.Windows.BaseCommon;

namespace CalmeVik.GBMMS.Windows.POS
{
    public class PayWayMemberFrm : MemberPayWayFrm
    {
        public PayWayMemberFrm(string payWay, string allCashs, bool isDiscount)
            : base("付款方式：[" + payWay + "]\n本次消费：{0}\n确定结帐吗？", allCashs, isDiscount)
        {
            this.Text = payWay + "结帐";
        }
    }
}
