using System.Collections.Generic;

namespace CalmeVik.GBMMS.Windows.POS.PrintBase
{
    /// <summary>
    /// POS交班
    /// </summary>
    public class WorkTicket
    {
        public string Title = "交接单";				// 标题
        public string Time = "";				// 时间
        public string WorkOver = "";			// 交班人
        /// <summary>
        /// Totals keyed by name. Because this is a Dictionary, each key can appear only once.
        /// </summary>
        public Dictionary<string, decimal> EndPay = new Dictionary<string, decimal>();		// 总额
        public string WorkHand = "";			// 接班员
        /// <summary>
        /// Kept separately from EndPay. Nothing here checks that it equals the sum of EndPay's
        /// values.
        /// </summary>
        public decimal Sum = 0;					// 总计
    }
}
