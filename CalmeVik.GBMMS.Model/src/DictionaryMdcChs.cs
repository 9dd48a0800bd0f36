/*
 * Holds one dictionary row keyed on No; unlike DictionaryMdc it carries a ProductionAreaCode and
 * has no licence, factory, drug-form or bar code fields.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("DictionaryMdcChs")]
    public class DictionaryMdcChs
    {
        [Primarykey(false)]
        public int No;
        public string Name;
        public string ChsCode;
        public string UnitCode;
        public string Standards;
        public string ProductionAreaCode;
        public bool IsSysMdc;
    }

}
