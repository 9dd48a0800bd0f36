/*
 * Holds one stock item keyed on ID, with type, unit, area and factory codes that MdcChsRoomView
 * resolves, min and max stock levels, and flags and values for fractions and discount.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcChsRoom")]
    public class MdcChsRoom
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ID;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public string UnitCode;
        public string Standards;
        public string ProductionAreaCode;
        public int MinStorage;
        public int MaxStorage;
        public bool IsFraction;
        public bool IsDiscount;
        public bool IsUnSell;
        public float FractionBase;
        public int Discount;
        public string ProductionFactoryCode;
    }
}
