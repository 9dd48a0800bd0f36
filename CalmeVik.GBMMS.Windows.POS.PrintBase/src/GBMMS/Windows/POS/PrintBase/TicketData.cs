namespace CalmeVik.GBMMS.Windows.POS.PrintBase
{
    /// <summary>
    /// 消费单药品显示数据集合
    /// </summary>
    public class TicketData
    {
        public int Style = 0;			// 打印样式
        public string ConsumptionID = "";		// 消费单号
        /// <summary>
        /// Holds the grid itself, not a copy of its rows, so a later change to the grid changes
        /// what gets printed.
        /// </summary>
        public System.Windows.Forms.DataGridView Data = null;	// 数据
        public string Fraction = "0.00";        // 优惠
        public string Sum = "0.00";             // 总计
        /// <summary>
        /// Amounts are preformatted strings, like those in Ticket.
        /// </summary>
        public string Substantial = "0.00";      // 实收
    }
}
