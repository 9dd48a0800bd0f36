/*
 * Holds the text and out price for one price tag; no field is marked as key, the strings start
 * empty, OutPrice starts at 0 and InStorageDate starts at 1753-01-01.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("MdcChsPriceTag")]
    public class MdcChsPriceTag
    {
        public string ID = "";
        public string Type = "";
        public string Name = "";
        public string Standards = "";
        public string ProductionArea = "";
        public string Unit = "";
        public float OutPrice = 0;
        public DateTime InStorageDate = DateTime.Parse("1753-01-01");
    }
}
