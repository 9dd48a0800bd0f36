/*
 * Holds four on/off rights, each false by default; the bool constructor copies its argument into
 * all four, so new BaseInfoPermission(true) grants View, Add, Edit and Delete together.
 */
namespace CalmeVik.GBMMS.Model
{
    public class BaseInfoPermission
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
        public BaseInfoPermission()
        {
        }
        /// <summary>
        /// Passing false here gives the same result as the parameterless constructor.
        /// </summary>
        public BaseInfoPermission(bool value)
        {
            View = value;
            Add = value;
            Edit = value;
            Delete = value;
        }
    }
}
