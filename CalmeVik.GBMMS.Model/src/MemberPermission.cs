namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// Member card rights. Each flag starts false.
    /// </summary>
    public class MemberPermission
    {
        /// <summary>
        /// 查看
        /// </summary>
        public bool View = false;
        /// <summary>
        /// 登记
        /// </summary>
        public bool Login = false;
        /// <summary>
        /// 充值
        /// </summary>
        public bool Fill = false;
        /// <summary>
        /// 补卡
        /// </summary>
        public bool Lost = false;
        /// <summary>
        /// 生效
        /// </summary>
        public bool Effective = false;
        /// <summary>
        /// 注销
        /// </summary>
        public bool Logout = false;
        /// <summary>
        /// 退款
        /// </summary>
        public bool ReturnMoney = false;
        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete = false;
        /// <summary>
        /// 编辑
        /// </summary>
        public bool Edit = false;
        /// <summary>
        /// 输出到EXCEL
        /// </summary>
        public bool ToExcel = false;
        public MemberPermission()
        {
        }
        /// <summary>
        /// Sets every one of the ten flags to value, so passing true grants all member actions.
        /// </summary>
        public MemberPermission(bool value)
        {
            View = value;
            Login = value;
            Fill = value;
            Lost = value;
            Effective = value;
            Logout = value;
            ReturnMoney = value;
            Delete = value;
            Edit = value;
            ToExcel = value;
        }
    }
}
