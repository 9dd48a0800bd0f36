/*
 * Holds one registration row keyed on ConsumptionID, recording patient details, the registration
 * date and place, the doctor, checker and taker, the illness, a memo and an identity number; Sex
 * is stored as a bool.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("RegisterPrescribe")]
    public class RegisterPrescribe
    {
        /// <summary>
        /// 设置前缀C_，避免和服务器端关键字冲突
        /// </summary>
        [Primarykey(false)]
        public string ConsumptionID;
        public string Name;
        public bool Sex;
        public int Age;
        public string Telephone;
        public string Address;
        public DateTime RegDate;
        public string RegAddress;
        public string RegPartType;
        public string Doctor;
        public string Checker;
        public string Taker;
        public string Illness;        //疾病
        public string Memo;           //备注
        public string PersonID;       //身份证号
    }
}
