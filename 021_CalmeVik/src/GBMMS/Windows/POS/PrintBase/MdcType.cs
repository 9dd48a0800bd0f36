namespace CalmeVik.GBMMS.Windows.POS.PrintBase
{
    /// <summary>
    /// 药品类型枚举
    /// </summary>
    public enum MdcType
    {
        Medicine,				// 西药
        ChsMedicine,			// 中药
        /// <summary>
        /// Used as Ticket's default type value.
        /// </summary>
        Shared					// 药品共用开单头部
    }
}
