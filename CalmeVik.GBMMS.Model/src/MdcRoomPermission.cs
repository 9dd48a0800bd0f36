namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// Shelf stock rights. All flags start false.
    /// </summary>
    public class MdcRoomPermission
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
        /// 药品报表
        /// </summary>
        public bool Report = false;
        /// <summary>
        /// 输出到EXCEL
        /// </summary>
        public bool Excel = false;
        /// <summary>
        /// 报损
        /// </summary>
        public bool ScarpsMdc = false;
        /// <summary>
        /// 查询
        /// </summary>
        public bool Find = false;
        /// <summary>
        /// 自动盘点
        /// </summary>
        public bool Check = false;
        /// <summary>
        /// 出库
        /// </summary>
        public bool Out = false;
        /// <summary>
        /// 批次管理
        /// </summary>
        public bool BatchMng = false;
        /// <summary>
        /// 查看进价
        /// </summary>
        public bool ViewInPrice = false;
        /// <summary>
        /// 查看零售价
        /// </summary>
        public bool ViewOutPrice = false;
        /// <summary>
        /// 打印药品出入库卡
        /// </summary>
        public bool InOutCard = false;
        /// <summary>
        /// Has no description comment. It is set together with the other flags in the bool
        /// constructor.
        /// </summary>
        public bool InStgReport = false;
        /// <summary>
        /// 打印药品标签
        /// </summary>
        public bool PriceTag = false;

        public MdcRoomPermission()
        {
        }
        /// <summary>
        /// Add stays false whatever value is passed. Every other flag takes value.
        /// </summary>
        public MdcRoomPermission(bool value)
        {
            View = value;
            Add = false;
            Edit = value;
            Delete = value;
            Report = value;
            Excel = value;
            ScarpsMdc = value;
            Find = value;
            Check = value;
            Out = value;
            BatchMng = value;
            ViewInPrice = value;
            ViewOutPrice = value;
            InOutCard = value;
            InStgReport = value;
            PriceTag = value;
        }
    }
}
