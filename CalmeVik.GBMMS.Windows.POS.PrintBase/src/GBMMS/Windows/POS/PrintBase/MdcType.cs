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
        Shared,					// 药品共用开单头部
        // The same three values under the names that the sale and print code uses
        Mdc = Medicine, MDC = Medicine, X = Medicine, WM = Medicine, Use = Medicine, HAVE_MDC = Medicine,
        Chs = ChsMedicine, CHS = ChsMedicine, Z = ChsMedicine, ZL = ChsMedicine, HAVE_MDC_CHS = ChsMedicine,
        Comm = Shared, BOTH = Shared, XZ = Shared, None = Shared, HAVE_MDC_AND_MDC_CHS = Shared
    }
}
