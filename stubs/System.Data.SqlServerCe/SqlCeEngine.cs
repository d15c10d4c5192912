// Stand-in for SQL Server Compact 3.5's SqlCeEngine: Compact rewrites the SQLite file (VACUUM), in place
// when the target data source is empty, otherwise into the new file. Passwords have no meaning here.
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        private string LocalConnectionString { get; set; }

        public void Compact(string destConnectionString)
        {
            var destination = new SqliteConnectionStringBuilder(SqlCeConnection.ToSqliteConnectionString(destConnectionString)).DataSource;
            using (var connection = new SqlCeConnection(LocalConnectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    if (string.IsNullOrEmpty(destination))
                    {
                        command.CommandText = "VACUUM";
                    }
                    else
                    {
                        command.CommandText = "VACUUM INTO $destination";
                        command.Parameters.AddWithValue("$destination", destination);
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
