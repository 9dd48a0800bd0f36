/*
 * Holds five rights for the stock-check screens, each false until set; the bool constructor copies
 * one value into all five.
 */
namespace CalmeVik.GBMMS.Model
{
    public class CheckStoragePermission
    {
        /// <summary>
        /// 查看
        /// </summary>
        public bool View = false;

        /// <summary>
        /// 盘点单
        /// </summary>
        public bool CheckStorage = false;

        /// <summary>
        /// 报表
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

        public CheckStoragePermission()
        {
        }

        /// <summary>
        /// The assignments run in a different order from the declarations, which has no effect
        /// because each is a plain, independent assignment.
        /// </summary>
        public CheckStoragePermission(bool value)
        {
            CheckStorage = value;
            Find = value;
            Excel = value;
            View = value;
            Report = value;
        }

    }
}
