/*
 * Extends the shared order fields with a list of Chinese medicine detail rows and a float total
 * count. Both are plain get/set pairs over private fields.
 */
using System.Collections.Generic;

namespace CalmeVik.GBMMS.Windows.POS.PrintBase
{
    /// <summary>
    /// 中药开单打印信息基类
    /// </summary>
    public class ChineseMedicineTicket : TicketBase
    {
        /// <summary>
        /// 药品集
        /// </summary>
        public List<ChineseMedicineDetail> MedicineList
        {
            get { return medicineList; }
            set { medicineList = value; }
        }

        /// <summary>
        /// 药品总个数
        /// </summary>
        public float SumCount
        {
            get { return sumCount; }
            set { sumCount = value; }
        }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add rows at once; the setter
        /// can still replace it with any list, including null.
        /// </summary>
        private List<ChineseMedicineDetail> medicineList = new List<ChineseMedicineDetail>();
        /// <summary>
        /// Nothing here keeps SumCount in step with MedicineList; it holds only what a caller
        /// stores.
        /// </summary>
        private float sumCount = 0;
    }
}
