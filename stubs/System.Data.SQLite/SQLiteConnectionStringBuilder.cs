// Stand-in for System.Data.SQLite's SQLiteConnectionStringBuilder: Microsoft.Data.Sqlite's builder under the
// old name (DataSource, ConnectionString), so the strings it makes open through SQLiteFactory.
using Microsoft.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteConnectionStringBuilder : SqliteConnectionStringBuilder
    {
        public SQLiteConnectionStringBuilder()
        {
        }
    }
}
