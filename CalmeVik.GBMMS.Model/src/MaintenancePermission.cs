/*
 * Holds four rights for the maintenance screens, each false by default; the bool constructor
 * assigns its argument to all four, so new MaintenancePermission(false) equals the parameterless
 * one.
 */
namespace CalmeVik.GBMMS.Model
{
    public class MaintenancePermission
    {
        /// <summary>
        /// 查看
        /// </summary>
        public bool View = false;

        /// <summary>
        /// 添加/删除
        /// </summary>
        public bool Maintenance = false;

        /// <summary>
        /// 报表
        /// </summary>
        public bool Report = false;

        /// <summary>
        /// 输出到EXCEL
        /// </summary>
        public bool Excel = false;

        public MaintenancePermission()
        {
        }

        /// <summary>
        /// The assignment order does not matter, since each flag simply gets the same value.
        /// </summary>
        public MaintenancePermission(bool value)
        {
            Maintenance = value;
            Excel = value;
            View = value;
            Report = value;
        }

    }
}
