/*
 * Entity Framework Core context for the sync-state store, which can run on SQLite, SQL Server
 * Compact or SQL Server. A caller picks the provider and connection string through
 * SyncStateConnectionProperties, or uses the parameterless constructor for a local SQLite file.
 * Both values sit in fields until EF Core calls OnConfiguring. OnModelCreating then sets the keys,
 * the generated ids and the ProfileId indexes for the seven tables.
 */
using System.Data.SqlServerCe;
using Microsoft.Data.Sqlite;
using System.Data.SQLite;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Data.Common;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace OutlookSyncDb.SynchronizeAnalysis {
    public class SyncStateConnectionProperties {
        public string ConnectionString { get; set; }
        public SyncStateDbType DbType { get; set; }
    }
    public class SyncStateDataContext : DbContext {
        string connectionString;
        SyncStateDbType dbType;
        /// <summary>
        /// A relative Data Source means the SQLite file is resolved against the process's working
        /// directory.
        /// </summary>
        public SyncStateDataContext() {
            dbType = SyncStateDbType.Sqlite;
            connectionString = @"Data Source = DefaultDb.db";
        }
        public SyncStateDataContext(SyncStateConnectionProperties connectionProperties) {
            connectionString = connectionProperties.ConnectionString;
            dbType = connectionProperties.DbType;
        }
        public DbSet<DeletedOccurrenceItem> DeletedOccurrenceItems { get; set; }
        public DbSet<InsertedIcsItem> InsertedIcsItems { get; set; }
        public DbSet<ModifiedOccurrenceItem> ModifiedOccurrenceItems { get; set; }
        public DbSet<PagedAttachment> PagedAttachments { get; set; }
        public DbSet<SyncErrorItem> SyncErrorItems { get; set; }
        public DbSet<SyncItem> SyncItems { get; set; }
        public DbSet<SyncParameter> SyncParameters { get; set; }
        /// <summary>
        /// EF Core calls this when the context first needs its options, so the fields set in the
        /// constructor decide the provider.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) {
            switch (dbType) {
                case SyncStateDbType.Sqlite:
                    optionsBuilder.UseSqlite(connectionString);
                    break;
                case SyncStateDbType.SqlServerCompact:
                    optionsBuilder.UseSqlCe(connectionString);
                    break;
                case SyncStateDbType.SqlServer:
                    optionsBuilder.UseSqlServer(connectionString);
                    break;
                // With an unlisted DbType no provider is configured, and EF Core raises an error
                // once the context is used.
                default:
                    break;
            }
        }
        protected override void OnModelCreating(ModelBuilder modelBuilder) {
            // SyncParameter gets a composite key, so one Id can appear once per profile; every
            // other entity keys on its single Id.
            modelBuilder.Entity<SyncParameter>().HasKey(x => new { x.Id, x.ProfileId });
            modelBuilder.Entity<DeletedOccurrenceItem>().HasKey(x => x.Id);
            modelBuilder.Entity<InsertedIcsItem>().HasKey(x => x.Id);
            modelBuilder.Entity<ModifiedOccurrenceItem>().HasKey(x => x.Id);
            modelBuilder.Entity<PagedAttachment>().HasKey(x => x.Id);
            modelBuilder.Entity<SyncErrorItem>().HasKey(x => x.Id);
            modelBuilder.Entity<SyncItem>().HasKey(x => x.Id);
            // The store generates these ids on insert, so new rows can be added with Id left at
            // its default.
            modelBuilder.Entity<DeletedOccurrenceItem>().Property(x => x.Id).ValueGeneratedOnAdd();
            modelBuilder.Entity<InsertedIcsItem>().Property(x => x.Id).ValueGeneratedOnAdd();
            modelBuilder.Entity<ModifiedOccurrenceItem>().Property(x => x.Id).ValueGeneratedOnAdd();
            modelBuilder.Entity<PagedAttachment>().Property(x => x.Id).ValueGeneratedOnAdd();
            modelBuilder.Entity<SyncErrorItem>().Property(x => x.Id).ValueGeneratedOnAdd();
            modelBuilder.Entity<SyncItem>().Property(x => x.Id).ValueGeneratedOnAdd();
            // HasIndex without IsUnique gives each table a non-unique ProfileId index, so many
            // rows can share a profile while filtering by profile can use the index.
            modelBuilder.Entity<DeletedOccurrenceItem>().HasIndex(x => x.ProfileId);
            modelBuilder.Entity<InsertedIcsItem>().HasIndex(x => x.ProfileId);
            modelBuilder.Entity<ModifiedOccurrenceItem>().HasIndex(x => x.ProfileId);
            modelBuilder.Entity<PagedAttachment>().HasIndex(x => x.ProfileId);
            modelBuilder.Entity<SyncErrorItem>().HasIndex(x => x.ProfileId);
            modelBuilder.Entity<SyncItem>().HasIndex(x => x.ProfileId);
            modelBuilder.Entity<SyncParameter>().HasIndex(x => x.ProfileId);
        }
    }
    
}
