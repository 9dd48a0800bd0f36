// Stand-in for the Jet OLE DB provider's connection (shared/DESIGN.md): keeps Jet's connection
// string and opens its Data Source as an SQLite file through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        static OleDbConnection() { JetValue.Register(); }

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        private string ConnectionString { get; set; }

        internal SqliteConnection Sqlite { get; private set; }

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
        }

        public void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            // Only Data Source is read here; Provider and every other keyword are ignored, whereas
            // the real connection requires a Provider.
            string path = b.ContainsKey("Data Source") ? b["Data Source"].ToString().Replace('\\', '/') : "";
            // Jet opens an existing file only; SQLite would create an empty one.
            if (!File.Exists(path)) throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            Sqlite = new SqliteConnection("Data Source=" + path + ";Version=3");
            Sqlite.Open();
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Dispose();
            Sqlite = null;
        }

        public void Dispose() { Close(); }

        /// <summary>Only OleDbSchemaGuid.Tables: TABLE_NAME and TABLE_TYPE ('TABLE' or 'VIEW').</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables) throw new NotSupportedException(schema.ToString());
            DataTable t = new DataTable("Tables");
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) t.Columns.Add(c);
            // There is no open check here, so on a closed connection Sqlite is null and this
            // throws NullReferenceException, whereas the real method throws
            // InvalidOperationException.
            using (SqliteCommand cmd = Sqlite.CreateCommand())
            {
                cmd.CommandText = "select name, upper(type) from sqlite_master where type in ('table','view')"
                                  + " and name not like 'sqlite_%' order by name";
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        object[] row = { null, null, r.GetString(0), r.GetString(1) };
                        bool keep = true;
                        for (int k = 2; restrictions != null && k < 4 && k < restrictions.Length; k++)
                            keep &= restrictions[k] == null || string.Equals(restrictions[k].ToString(), (string)row[k],
                                                                               StringComparison.OrdinalIgnoreCase);
                        if (keep) t.Rows.Add(row);
                    }
            }
            return t;
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
