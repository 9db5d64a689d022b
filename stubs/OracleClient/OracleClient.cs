// Stand-in for System.Data.OracleClient and the Oracle server, neither of which can be had here.
// Only what src/Program.cs calls; it hands the SQL to SQLite (Microsoft.Data.Sqlite), so the
// connection string is an SQLite one, such as "Data Source=tenants.db".
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OracleClient
{
    public class OracleConnection : SqliteConnection
    {
        public OracleConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            SelectCommand = new SqliteCommand(selectCommandText, selectConnection);
        }

        public new SqliteCommand SelectCommand
        {
            get { return (SqliteCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }
}
