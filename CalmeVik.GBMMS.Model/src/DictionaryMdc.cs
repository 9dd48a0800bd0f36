/*
 * Holds one dictionary row keyed on the int No, with code fields such as UnitCode,
 * ProductionFactoryCode and DrugFormCode that DictionaryMdcView turns into names.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("DictionaryMdc")]
    public class DictionaryMdc
    {
        [Primarykey(false)]
        public int No;
        public string Name;
        public string ChsCode;
        public string UnitCode;
        public string LicenseTitle;
        public string Standards;
        public string ProductionFactoryCode;
        public bool IsSysMdc;
        public string DrugFormCode;
        /// <summary>
        /// BarCode starts as an empty string rather than null.
        /// </summary>
        public string BarCode = "";
    }

}
