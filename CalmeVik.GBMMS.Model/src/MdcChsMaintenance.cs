/*
 * Holds one maintenance record keyed on ID; every string field starts empty and MaintenanceCount
 * starts at 0, while the two DateTime fields keep DateTime's default value.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcChsMaintenance")]
    public class MdcChsMaintenance
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ID = "";
        public DateTime InStorageDate;
        public string ChsMdcID = "";
        public string MaintenancePerson = "";
        public float MaintenanceCount = 0;
        public DateTime MaintenanceDate;
        public string MaintenanceInfo = "";
        public string Memo = "";        //备注
    }
}
