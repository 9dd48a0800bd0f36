/*
 * Holds one row of the SysDisposition mapping as five public string fields, with no field marked
 * as key.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SysDisposition")]
    public class BaseInfo
    {
        public string MdsType;
        public string NodeType;
        public string Code;
        public string Name;
        public string ChsCode;
    }
}
