/*
 * Extends DictionaryMdcChs with Unit and ProductionArea names, each taken through a
 * ReferenceColumn from SysDisposition, where ClassName picks the list and KeyCode must equal the
 * row's own code field.
 */
using System;
using CalmeVik.GBMMS.ORMapping;
namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("DictionaryMdcChs")]
    public class DictionaryMdcChsView : DictionaryMdcChs
    {
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcUnit' and SysDisposition.KeyCode=DictionaryMdcChs.UnitCode")]
        public string Unit;
        [ReferenceColumn("Name", "SysDisposition", "Name", Where = "SysDisposition.ClassName='MdcProductionArea' and SysDisposition.KeyCode=DictionaryMdcChs.ProductionAreaCode")]
        public string ProductionArea;
    }

}
