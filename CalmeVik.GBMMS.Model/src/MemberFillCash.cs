/*
 * Holds one top-up line keyed on CardID, with the identity number, Cash, Surplus, the Date and the
 * Worker.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MemberFillCash")]
    public class MemberFillCash
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string CardID;
        public string IdentityCard;
        public float Cash;
        public float Surplus;
        public DateTime Date;
        public string Worker;
    }
}
