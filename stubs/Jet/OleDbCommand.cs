// Stand-in for the Jet OLE DB provider's command and data adapter (shared/DESIGN.md): runs the
// program's Jet SQL on the SQLite file after JetSql has translated it, and types the result
// columns as Jet would (declared SQL types, else the values' own types).
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand
    {
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        /// <summary>
        /// This property is private here, so the text cannot be read or changed after construction,
        /// whereas OleDbCommand.CommandText can be.
        /// </summary>
        private string CommandText { get; set; }

        /// <summary>
        /// This property is never read, so every command runs as SQL text, whereas OleDbCommand
        /// handles StoredProcedure and TableDirect differently.
        /// </summary>
        public CommandType CommandType { get; set; }

        internal OleDbConnection Connection { get; private set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Run(sql =>
            {
                string select, table = JetSql.SelectInto(sql, out select);
                if (table == null) return Exec(sql);
                // The new table keeps the declared types of the columns it copies.
                StringBuilder create = new StringBuilder("CREATE TABLE " + table + " (");
                using (SqliteCommand c = Sqlite(select))
                using (SqliteDataReader r = c.ExecuteReader())
                    for (int k = 0; k < r.FieldCount; k++)
                        create.Append(k > 0 ? ", [" : "[").Append(r.GetName(k)).Append("] ").Append(r.GetDataTypeName(k));
                Exec(create.Append(')').ToString());
                return Exec("INSERT INTO " + table + " " + select);
            });
        }

        /// <summary>Runs the query and holds its rows in a table typed as Jet types them.</summary>
        internal DataTable Query()
        {
            return Run(sql =>
            {
                using (SqliteCommand c = Sqlite(sql))
                using (SqliteDataReader r = c.ExecuteReader())
                {
                    int n = r.FieldCount;
                    Type[] types = new Type[n];
                    for (int k = 0; k < n; k++) types[k] = JetValue.DeclaredType(r.GetDataTypeName(k));
                    List<object[]> rows = new List<object[]>();
                    while (r.Read())
                    {
                        object[] row = new object[n];
                        for (int k = 0; k < n; k++)
                            row[k] = r.IsDBNull(k) ? DBNull.Value : types[k] == typeof(DateTime) ? r.GetString(k) : r.GetValue(k);
                        rows.Add(row);
                    }
                    DataTable t = new DataTable();
                    for (int k = 0; k < n; k++)
                    {
                        string name = r.GetName(k), unique = name;
                        for (int m = 1; t.Columns.Contains(unique); m++) unique = name + m;
                        t.Columns.Add(unique, types[k] ?? JetValue.InferType(rows, k));
                    }
                    foreach (object[] row in rows)
                    {
                        for (int k = 0; k < n; k++) row[k] = JetValue.FromDb(row[k], t.Columns[k].DataType);
                        t.Rows.Add(row);
                    }
                    return t;
                }
            });
        }

        private T Run<T>(Func<string, T> body)
        {
            int count;
            string sql = JetSql.Translate(CommandText, out count);
            for (int tries = 0; ; tries++)
            {
                try
                {
                    bound = new List<object>();
                    for (int k = 0; k < count && k < Parameters.Count; k++) bound.Add(JetValue.ToDb(Parameters[k]));
                    return body(sql);
                }
                catch (SqliteException e) when (tries < 4)
                {
                    string retry = JetSql.Resolve(sql, e.Message);
                    if (retry == null || retry == sql) throw;
                    sql = retry;
                }
            }
        }

        private List<object> bound;

        private int Exec(string sql)
        {
            using (SqliteCommand c = Sqlite(sql)) return c.ExecuteNonQuery();
        }

        private SqliteCommand Sqlite(string sql)
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            SqliteCommand c = Connection.Sqlite.CreateCommand();
            c.CommandText = sql;
            foreach (object v in bound) c.Parameters.Add(new SqliteParameter { Value = v });
            return c;
        }
    }

    public sealed class OleDbDataAdapter : DataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }

        private OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            using (IDataReader r = Select()) return Fill(dataTable, r);
        }

        // Like the real adapter, opens a closed connection for the fill and closes it again.
        private IDataReader Select()
        {
            OleDbConnection c = SelectCommand.Connection;
            bool open = c.State != ConnectionState.Open;
            if (open) c.Open();
            try { return SelectCommand.Query().CreateDataReader(); }
            finally { if (open) c.Close(); }
        }
    }
}
