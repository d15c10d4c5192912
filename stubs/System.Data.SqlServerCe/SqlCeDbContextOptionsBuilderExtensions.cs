// Stand-in for the EF Core SQL Server Compact provider's UseSqlCe: hands on to EF Core's SQLite provider,
// with the .sdf path as the SQLite file.
using System.Data.SqlServerCe;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlCeDbContextOptionsBuilderExtensions
    {
        public static DbContextOptionsBuilder UseSqlCe(this DbContextOptionsBuilder optionsBuilder, string connectionString)
        {
            return optionsBuilder.UseSqlite(SqlCeConnection.ToSqliteConnectionString(connectionString));
        }
    }
}
