/*
 * Holds one maintenance record keyed on ID and tied to an item by BarCode; strings start empty and
 * MaintenanceCount starts at 0, but the count here is an int, unlike the float in
 * MdcChsMaintenance.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcMaintenance")]
    public class MdcMaintenance
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ID = "";
        public DateTime InStorageDate;
        public string BarCode = "";
        public string MaintenancePerson = "";
        public int MaintenanceCount = 0;
        public DateTime MaintenanceDate;
        public string MaintenanceInfo = "";
        public string Memo = "";        //备注
    }
}
