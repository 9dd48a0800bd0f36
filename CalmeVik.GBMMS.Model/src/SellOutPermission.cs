namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// Sell-out rights. It has the same fields as SaleOutPermission, and all start false.
    /// </summary>
    public class SellOutPermission
    {
        /// <summary>
        /// 退药
        /// </summary>
        public bool ReturnMdc = false;
        /// <summary>
        /// 出库
        /// </summary>
        public bool Sell = false;
        /// <summary>
        /// 查看报表
        /// </summary>
        public bool Find = false;
        /// <summary>
        /// 编辑价格
        /// </summary>
        public bool EditPrice = false;
        /// <summary>
        /// 编辑拆零率
        /// </summary>
        public bool EditFraction = false;
        /// <summary>
        /// 报损
        /// </summary>
        public bool ScarpsMdc = false;
        /// <summary>
        /// 打折
        /// </summary>
        public bool Discount = false;
        public SellOutPermission()
        {
        }
        /// <summary>
        /// Sets all seven flags to value.
        /// </summary>
        public SellOutPermission(bool value)
        {
            ReturnMdc = value;
            Sell = value;
            Find = value;
            EditPrice = value;
            EditFraction = value;
            ScarpsMdc = value;
            Discount = value;
        }
    }
}
