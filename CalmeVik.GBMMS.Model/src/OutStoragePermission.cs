/*
 * Holds four rights for the out-storage screens, each false until set; the bool constructor gives
 * all four one value, so new OutStoragePermission(true) also grants ViewInPrice.
 */
namespace CalmeVik.GBMMS.Model
{
    public class OutStoragePermission
    {
        /// <summary>
        /// 查看
        /// </summary>
        public bool View = false;

        /// <summary>
        /// 出库单
        /// </summary>
        public bool OutStorage = false;

        /// <summary>
        /// 查询
        /// </summary>
        public bool Find = false;

        /// <summary>
        /// 查看进价
        /// </summary>
        public bool ViewInPrice = false;

        public OutStoragePermission()
        {
        }

        public OutStoragePermission(bool value)
        {
            OutStorage = value;
            Find = value;
            View = value;
            ViewInPrice = value;

        }
    }
}
