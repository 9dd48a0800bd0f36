/*
 * Holds the printable text and out price for one tag; no field is marked as key, every string
 * starts empty, OutPrice starts at 0 and InStorageDate starts at 1753-01-01.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcPriceTag")]
    public class MdcPriceTag
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        public string BarCode = "";
        public string Type = "";
        public string Name = "";
        public string LicenseTitle = "";
        public string Standards = "";
        public string ProductionFactory = "";
        public string Unit = "";
        public float OutPrice = 0;
        public DateTime InStorageDate = DateTime.Parse("1753-01-01");
    }
}
