/*
 * Holds one member card row keyed on Id, with the holder's personal details, a bool Sex, Cash and
 * Fraction balances, state flags and dates, and a Worker.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MemberCard")]
    public class MemberCard
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string Id;
        public string Name;
        public bool Sex;
        public DateTime Birthday;
        public string IdentityCard;
        public string Telephone;
        public string Mobilephone;
        public string Address;
        public bool IsEffective;
        public float Cash;
        public float Fraction;
        /// <summary>
        /// Discount is an Int16, so it is limited to -32768 to 32767.
        /// </summary>
        public Int16 Discount;
        public DateTime LoginDate;
        public DateTime StateChangeDate;
        public string Remarks;
        public string Worker;
        public string CardState;
        public string DrugName;
    }

}
