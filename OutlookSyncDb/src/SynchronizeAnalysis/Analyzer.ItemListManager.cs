using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace OutlookSyncDb.SynchronizeAnalysis {
    public partial class Analyzer {

        /// <summary>
        /// Wird benötigt, wen man die Szene mehrfach Synchronisiert
        /// </summary>
        public void ClearIsDone() {
            this.isDone = false;
        }

        private bool IsDeletionToDbAllowed(SyncItem x) => !AnalyseProfile.SyncProperties.SuppressDeleteToDbResolved
            || !x.Type.HasFlag(SyncItemType.SuppressDeletionForDb);

        /// <summary>
        /// Nimmt die ItemListen der Analyzer entgegen und verwaltet das hinzufügen der einzelnen Items, damit diese nicht mehrfach in Listen auftauchen.
        /// </summary>
        private class EwsItemListManager {

            readonly List<IAnalysisItem> newItems = [];
            readonly List<IAnalysisItem> deletedItems = [];
            readonly List<IAnalysisItem> changeItems = [];

            public EwsItemListManager(ref List<IAnalysisItem> newItems, ref List<IAnalysisItem> changeItems, ref List<IAnalysisItem> deletedItems) {

                this.newItems = newItems;
                this.changeItems = changeItems;
                this.deletedItems = deletedItems;

            }

            public void AddToNewItems(IAnalysisItem item) {

                if (this.changeItems.FirstOrDefault(x => x.OutlookSourceKey == item.OutlookSourceKey) != null) {
                    this.changeItems.RemoveAll(x => x.OutlookSourceKey == item.OutlookSourceKey);
                }

                if (!this.newItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey) &&
                    !this.deletedItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey)) {
                    this.newItems.Add(item);
                }
            }
            public void AddToChangedItems(IAnalysisItem item) {
                //-ADD             
                //Neu, Geändert      Nur OK wird hinzugefügt, neu --> wird in OK geändert, das ist OK
                //Neu, gelöscht      Nur OK wird hinzugefügt, besser wenn die Änderung gleich nur noch erfasst wird
                //Geändert, Geändert Nur OK wird hinzugefügt

                //Geändert, gelöscht wird immer als gelöscht erfasst, auch wenn es erst im OutlookView gendert wurde. Deleted kann nie im OutlookView ausgeführt werden wenn geändert wurde

                if (!this.newItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey) &&
                    !this.changeItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey) &&
                    !this.deletedItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey)) {
                    this.changeItems.Add(item);
                }



            }
            public void AddToDeletedItems(IAnalysisItem item) {
                if (this.changeItems.FirstOrDefault(x => x.OutlookSourceKey == item.OutlookSourceKey) != null) {
                    this.changeItems.RemoveAll(x => x.OutlookSourceKey == item.OutlookSourceKey);
                }

                if (this.newItems.FirstOrDefault(x => x.OutlookSourceKey == item.OutlookSourceKey) != null) {
                    this.newItems.RemoveAll(x => x.OutlookSourceKey == item.OutlookSourceKey);
                }

                if (!this.deletedItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey)) {
                    this.deletedItems.Add(item);
                }
            }
        }

        private SpecializeAnalysisItem From(SyncItem x) {
            return new SpecializeAnalysisItem {
                HashCode = x.DbItemHashCode,
                OutlookSourceKey = x.OutlookSourceKey,
                OutlookItemEntryId = x.OutlookItemEntryId,
                DbItemPrimaryKey = x.DbItemPrimaryKey,
                Id = x.Id,
                RecurrenceMasterId = x.RecurrenceMasterId,
                ConvertedEMailMessageClass = x.ConvertedEMailMessageClass,
            };
        }

        private SpecializeIcsAnalysisItem FromIcs(SyncItem x) {
            return new SpecializeIcsAnalysisItem {
                IsRead = x.IsRead,
                ChangeKey = x.OutlookChangeKey,
                OutlookSourceKey = x.OutlookSourceKey,
                HashCode = x.OutlookItemHashCode,
                OutlookItemEntryId = x.OutlookItemEntryId,
                DbItemPrimaryKey = x.DbItemPrimaryKey,
                Id = x.Id,
                RecurrenceMasterId = x.RecurrenceMasterId,
                ConvertedEMailMessageClass = x.ConvertedEMailMessageClass,
                EndDate = x.EndDate,
                Type = x.Type
            };
        }
    }
    public class AnalysisItem : IAnalysisItem {
        public string OutlookSourceKey { get; set; }

        public string OutlookItemEntryId { get; set; }

        public string DbItemPrimaryKey { get; set; }

        public System.Guid? RecurrenceMasterId { get; set; }

        public int Id { get; set; }

        public string ConvertedEMailMessageClass { get; set; }

        public virtual System.DateTime? EndDate { get; set; }

        public virtual bool IsOccurrences => false;
    }
    class ChangedAnalysisItem : AnalysisItem {
        public bool IsChangedOnOtherSide { get; set; }
        public bool IsDeletedOnOtherSide { get; set; }

    }
}


namespace OutlookSyncDb.SynchronizeAnalysis.Legacy {
    public class LegacySyncStateDataContext : DbContext {
        /// <summary>
        /// Tabelle wird benötigt, um in der alten Tabelle nachzuschauen, ob da noch ein DatetimStamp Parameter eingetragen ist.
        /// Brauchen wir, um alte Sync zu überspringen und wir müssen es im Code davor machen, sonst bekommen wir didrekt raus das sehr viele Änderung seit der letzten Ausführung passiert sind.
        /// </summary>
        [Table("SyncParameters")]
        public class SyncParameter {
            [StringLength(255)]
            public string Id { get; set; }
            [Column(TypeName = "ntext")]
            public string ValueText { get; set; }
        }
        private string connectionString;
        private SyncStateDbType dbType;
        public LegacySyncStateDataContext(SyncStateConnectionProperties connectionProperties) {
            this.connectionString = connectionProperties.ConnectionString;
            this.dbType = connectionProperties.DbType;
        }

        public virtual DbSet<OutlookSyncDb.SynchronizeAnalysis.Legacy.LegacySyncStateDataContext.SyncParameter> SyncParameters { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) {

            switch (this.dbType) {
                case SyncStateDbType.Sqlite:
                    optionsBuilder.UseSqlite(this.connectionString);
                    break;
                case SyncStateDbType.SqlServerCompact:
                    optionsBuilder.UseSqlCe(this.connectionString);
                    break;
                case SyncStateDbType.SqlServer:
                    optionsBuilder.UseSqlServer(this.connectionString);
                    break;
            }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder) {
            modelBuilder.Entity<SyncParameter>()
                .HasKey(x => new { x.Id });
        }
    }
}
