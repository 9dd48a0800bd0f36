namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// System maintenance rights for initialise, optimise, adjust, backup and restore. All start
    /// false.
    /// </summary>
    public class SysManagePermission
    {
        /// <summary>
        /// 初始化系统
        /// </summary>
        public bool Init = false;
        /// <summary>
        /// 优化
        /// </summary>
        public bool Optimize = false;
        /// <summary>
        /// 整理
        /// </summary>
        public bool Adjust = false;
        /// <summary>
        /// 备份
        /// </summary>
        public bool BackUp = false;
        /// <summary>
        /// 恢复
        /// </summary>
        public bool Restore = false;
        public SysManagePermission()
        {
        }
        /// <summary>
        /// Sets all five rights to value.
        /// </summary>
        public SysManagePermission(bool value)
        {
            Init = value;
            Optimize = value;
            Adjust = value;
            BackUp = value;
            Restore = value;
        }
    }
}
