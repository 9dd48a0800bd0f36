namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// Purchase plan rights. All flags start false.
    /// </summary>
    public class InterPlanPermission
    {
        /// <summary>
        /// 查看
        /// </summary>
        public bool View = false;
        /// <summary>
        /// 添加
        /// </summary>
        public bool Add = false;
        /// <summary>
        /// 编辑
        /// </summary>
        public bool Edit = false;
        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete = false;
        /// <summary>
        /// 查看系统药品
        /// </summary>
        public bool SysInterPlan = false;
        /// <summary>
        /// 查看汇总表
        /// </summary>
        public bool Report = false;
        /// <summary>
        /// 输出到EXCEL
        /// </summary>
        public bool Excel = false;
        /// <summary>
        /// 查询
        /// </summary>
        public bool Find = false;
        /// <summary>
        /// 查看进价
        /// </summary>
        public bool InPriceView = false;
        /// <summary>
        /// 供应单位
        /// </summary>
        public bool Supply = false;

        public InterPlanPermission()
        {
        }
        /// <summary>
        /// Assigns value to all ten flags, covering in-price viewing and supplier access.
        /// </summary>
        public InterPlanPermission(bool value)
        {
            View = value;
            Add = value;
            Edit = value;
            Delete = value;
            SysInterPlan = value;
            Report = value;
            Excel = value;
            Find = value;
            InPriceView = value;
            Supply = value;
        }
    }
}
