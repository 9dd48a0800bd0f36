/*
 * Holds one stock item keyed on BarCode, with type, unit, factory and drug-form codes that
 * MdcRoomView resolves, min and max stock levels, fraction and discount settings, an IDCode, a
 * management fee and a sales limit.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcRoom")]
    public class MdcRoom
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string BarCode;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public string UnitCode;
        public string LicenseTitle;
        public string Standards;
        public string ProductionFactoryCode;
        public int MinStorage;
        public int MaxStorage;
        public Boolean IsFraction;
        public Boolean IsDiscount;
        public Boolean IsUnSell;
        public float FractionBase;
        public int Discount;
        public string DrugFormCode;
        public string IDCode;
        /// <summary>
        /// WorkMoney and LimiteCount both start at 0 on a new object.
        /// </summary>
        public float WorkMoney = 0;            //药品管理费
        public int LimiteCount = 0;            //销售限量
    }
}
