/*
 * Holds one stock-in line keyed on BarCode, carrying price, a whole-number Count, batch number,
 * production, effective and in dates, and code fields that InStorageView resolves to names.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("InStorage")]
    public class InStorage
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string BarCode;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public float Price;
        public int Count;
        public string UnitCode;
        public string LicenseTitle;
        public string Standards;
        public string BatchNumber;
        public DateTime ProductionDate;
        public DateTime EffectiveDate;
        public DateTime InDate;
        public string ProductionFactoryCode;
        public string InStorageID;
        public string SupplyFactoryCode;
        public string Worker;
        public string DrugFormCode;
        public string Location;                 //货位
        /// <summary>
        /// SupervisionCode and IDCode start as empty strings, so they are not null on a newly built
        /// object.
        /// </summary>
        public string SupervisionCode = "";         //监管码号
        public string IDCode = "";                //唯一码
    }
}
