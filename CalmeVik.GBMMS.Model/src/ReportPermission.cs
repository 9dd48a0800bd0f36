/*
 * Holds three report rights; only the bool constructor exists, so every instance must be built
 * with one value, which sets View, Common and GSP alike.
 */
namespace CalmeVik.GBMMS.Model
{
    public class ReportPermission
    {
        /// <summary>
        /// 查看
        /// </summary>
        public bool View = false;

        /// <summary>
        /// 常用报表
        /// </summary>
        public bool Common = false;

        public bool GSP = false;

        public ReportPermission(bool value)
        {
            View = value;
            Common = value;
            GSP = value;
        }
    }
}
