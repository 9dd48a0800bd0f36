/*
 * Extends DictionaryMdc with Unit, ProductionFactory and DrugForm names, each read through a
 * ReferenceColumn from SysDisposition by matching ClassName to a fixed list and KeyCode to the
 * row's code.
 */
using System;
using CalmeVik.GBMMS.ORMapping;
namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("DictionaryMdc")]
    public class DictionaryMdcView : DictionaryMdc
    {
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=DictionaryMdc.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionFactory' and SysDisposition.KeyCode=DictionaryMdc.ProductionFactoryCode")]
        public string ProductionFactory;
        /// <summary>
        /// For a row with DrugFormCode '01', DrugForm is the Name of the SysDisposition row with
        /// ClassName 'MdcDrugForm' and KeyCode '01'.
        /// </summary>
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcDrugForm' and SysDisposition.KeyCode=DictionaryMdc.DrugFormCode")]
        public string DrugForm;
    }

}
