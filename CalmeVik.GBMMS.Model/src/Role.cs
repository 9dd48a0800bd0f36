/*
 * Holds one SysRole row, keyed on the int ID, with a Name.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("SysRole")]
    public class Role
    {
        [Primarykey(false)]
        public int ID;
        public string Name;
    }
}
