// Stand-in for SQL Server Compact 3.5's SqlCeConnection: the .sdf named by "Data Source" is a SQLite file,
// opened through Microsoft.Data.Sqlite. SQL CE-only keywords (Password, Max Database Size, ...) are dropped.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : SqliteConnection
    {
        private string sqlCeConnectionString = string.Empty;

        internal SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>The SQL CE connection string as given; SQLite gets only its data source.</summary>
        public override string ConnectionString
        {
            get => sqlCeConnectionString;
            set
            {
                sqlCeConnectionString = value ?? string.Empty;
                base.ConnectionString = ToSqliteConnectionString(sqlCeConnectionString);
            }
        }

        protected override DbProviderFactory DbProviderFactory => SqlCeProviderFactory.Instance;

        public override SqliteCommand CreateCommand() => new SqlCeCommand { Connection = this };

        protected override DbCommand CreateDbCommand() => CreateCommand();

        /// <summary>Keeps the data source (and a read-only mode) of a SQL CE connection string.</summary>
        internal static string ToSqliteConnectionString(string sqlCeConnectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = sqlCeConnectionString ?? string.Empty };
            var target = new SqliteConnectionStringBuilder();
            foreach (string key in source.Keys)
            {
                var normalized = key.Replace(" ", string.Empty).ToLowerInvariant();
                if (normalized == "datasource")
                {
                    target.DataSource = Convert.ToString(source[key]);
                }
                else if (normalized == "mode" && Convert.ToString(source[key]).Replace(" ", string.Empty).Equals("ReadOnly", StringComparison.OrdinalIgnoreCase))
                {
                    target.Mode = SqliteOpenMode.ReadOnly;
                }
            }
            return target.ConnectionString;
        }
    }
}
