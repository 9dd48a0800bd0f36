using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// Supplier record keyed by SupplyFactoryCode. String fields start empty and date fields start
    /// at 1 January 1573.
    /// </summary>
    [Serializable]
    [Mapping("SupplyFactoryMdc")]
    public class SupplyFactoryMdc
    {
        [Primarykey(false)]
        public string SupplyFactoryCode;
        public string Telephone;
        public string ContactPerson;
        /// <summary>
        /// Licence, registration and GSP dates hold 1573-01-01 until they are assigned.
        /// </summary>
        public string Memo;        //备注

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName = "";
        /// <summary>
        /// 单位地址
        /// </summary>
        public string Address = "";
        /// <summary>
        /// 许可证有效期
        /// </summary>
        public DateTime LicenceEnableDate = DateTime.Parse("1573-1-1");
        /// <summary>
        /// 许可证单位
        /// </summary>
        public string LicenceName = "";
        /// <summary>
        /// 许可证证号
        /// </summary>
        public string LicenceID = "";
        /// <summary>
        /// 许可证发证日期
        /// </summary>
        public DateTime LicenceSendDate = DateTime.Parse("1573-1-1");
        /// <summary>
        /// 注册证编号
        /// </summary>
        public string RegisterNo = "";
        /// <summary>
        /// 注册资金
        /// </summary>
        public string RegisterCash = "";
        /// <summary>
        /// 法人代表人
        /// </summary>
        public string RegisterPerson = "";
        /// <summary>
        /// 证照日期
        /// </summary>
        public DateTime RegisterDate = DateTime.Parse("1573-1-1");
        /// <summary>
        /// GSP证书编号
        /// </summary>
        public string GSPNo = "";
        /// <summary>
        /// GSP证书有效期
        /// </summary>
        public DateTime GSPEnableDate = DateTime.Parse("1573-1-1");
        /// <summary>
        /// 许可经营范围
        /// </summary>
        public string ManageRange = "";
        /// <summary>
        /// 制度执行第一类负责人考核日期
        /// </summary>
        public DateTime FirstManageDate = DateTime.Parse("1573-1-1");

    }

}
