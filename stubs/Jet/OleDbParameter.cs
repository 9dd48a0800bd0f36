// Stand-in for the Jet OLE DB provider's parameters (shared/DESIGN.md): OleDbParameter,
// OleDbParameterCollection and OleDbType, with the members the program calls. Jet binds
// parameters by position, whatever their names.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    /// <summary>The OLE DB types the program names (values as in OLE DB).</summary>
    public enum OleDbType
    {
        SmallInt = 2,
        Integer = 3,
        Single = 4,
        Date = 7,
        Boolean = 11,
        Char = 129,
        DBDate = 133,
        VarChar = 200,
        VarWChar = 202,
        LongVarWChar = 203
    }

    public sealed class OleDbParameter
    {
        private OleDbType type = OleDbType.VarWChar;

        public OleDbParameter(string name, OleDbType dataType)
        {
            OleDbType = dataType;
        }

        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public int Size { get; private set; }

        internal OleDbType OleDbType
        {
            get { return type; }
            set { type = value; Typed = true; }
        }

        /// <summary>False while the type is only inferred from the value.</summary>
        internal bool Typed { get; private set; }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter> { }
}
