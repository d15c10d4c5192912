using Microsoft.EntityFrameworkCore;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// The managed (SQLite) control table of dynamic profiles.
    /// </summary>
    public class DynDataDbContext : DbContext
    {
        private readonly string connectionString;

        public DynDataDbContext(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DbSet<ControlItem> ControlItem { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(connectionString);
        }
    }

    /// <summary>
    /// The managed control table of dynamic profiles in its old SQL Server Compact file, read to migrate it.
    /// </summary>
    public class LegacyDynDataDbContext : DbContext
    {
        private readonly string connectionString;

        public LegacyDynDataDbContext(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DbSet<ControlItem> ControlItem { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlCe(connectionString);
        }
    }
}
