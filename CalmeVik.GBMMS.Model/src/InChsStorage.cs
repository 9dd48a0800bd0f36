/*
 * Holds one stock-in line keyed on ChsMdcID, with price, quantity, batch and dates, and code
 * fields (TypeCode, UnitCode, ProductionAreaCode, SupplyFactoryCode, ProductionFactoryCode) that
 * the view classes resolve to names.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("InChsStorage")]
    public class InChsStorage
    {
        /// <summary>
        /// 设置前缀C_InChsStorage，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ChsMdcID;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public float Price;
        /// <summary>
        /// Count is a float, unlike InStorage.Count, so fractional quantities such as 2.5 fit.
        /// </summary>
        public float Count;
        public string UnitCode;
        public string Standards;
        public string ProductionAreaCode;
        public string SupplyFactoryCode;
        public string InStorageID;
        public DateTime InDate;
        public string Worker;
        public string BatchNumber;
        public DateTime ProductionDate;
        public DateTime EffectiveDate;
        public string ProductionFactoryCode;
        public string Location;                 //货位
    }
}
