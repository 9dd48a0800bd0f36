/*
 * Extends the shared order fields with a list of Western medicine detail rows.
 */
using System.Collections.Generic;

namespace CalmeVik.GBMMS.Windows.POS.PrintBase
{
    /// <summary>
    /// 西药药品开单打印信息基类
    /// </summary>
    public class MedicineTicket : TicketBase
    {
        /// <summary>
        /// 药品集
        /// </summary>
        public List<MedicineDetail> MedicineList
        {
            get { return medicineList; }
            set { medicineList = value; }
        }

        /// <summary>
        /// Starts empty, not null, so rows can be added directly.
        /// </summary>
        private List<MedicineDetail> medicineList = new List<MedicineDetail>();
    }
}
