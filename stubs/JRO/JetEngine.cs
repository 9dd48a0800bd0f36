// Stand-in for JRO's JetEngine (Jet's compacting engine, shared/DESIGN.md): CompactDatabase
// writes a compacted copy of the source database with SQLite's VACUUM INTO, through the Jet
// stand-in, to the destination's Data Source.
using System.Data.Common;
using System.Data.OleDb;

namespace JRO
{
    public class JetEngine
    {
        /// <summary>Both arguments are Jet connection strings; the destination must not exist yet.</summary>
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            DbConnectionStringBuilder dest = new DbConnectionStringBuilder { ConnectionString = Destconnection };
            using (OleDbConnection conn = new OleDbConnection(SourceConnection))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("VACUUM INTO ?", conn);
                cmd.Parameters.Add(new OleDbParameter("@File", dest["Data Source"].ToString().Replace('\\', '/')));
                cmd.ExecuteNonQuery();
            }
        }
    }
}
