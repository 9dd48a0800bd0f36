namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// Intake rights, including editing orders that have already been approved. All flags start
    /// false.
    /// </summary>
    public class InStoragePermission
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
        /// 输出到EXCEL
        /// </summary>
        public bool Excel = false;
        /// <summary>
        /// 导入
        /// </summary>
        public bool Load = false;
        /// <summary>
        /// 查看入库明细
        /// </summary>
        public bool InStorageItem = false;
        /// <summary>
        /// 查询
        /// </summary>
        public bool Find = false;
        /// <summary>
        /// 生成数据库表格
        /// </summary>
        public bool CreateDB = false;
        /// <summary>
        /// 生成入库订单
        /// </summary>
        public bool Order = false;
        /// <summary>
        /// 入库明细报表
        /// </summary>
        public bool Report = false;
        /// <summary>
        /// 编辑入库订单（可编辑审批后的订单）
        /// </summary>
        public bool InStorage_EditOrder = false;
        public InStoragePermission()
        {
        }
        /// <summary>
        /// Gives every one of the twelve flags the same value, including InStorage_EditOrder.
        /// </summary>
        public InStoragePermission(bool value)
        {
            View = value;
            Add = value;
            Edit = value;
            Delete = value;
            Excel = value;
            Load = value;
            InStorageItem = value;
            Find = value;
            CreateDB = value;
            Order = value;
            Report = value;
            InStorage_EditOrder = value;
        }
    }
}
