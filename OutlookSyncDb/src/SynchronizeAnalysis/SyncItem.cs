/*
 * Entity row in table SyncItems that pairs an Outlook item with a database item, keeping each
 * side's key and hash code, scoped per profile by ProfileId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace OutlookSyncDb.SynchronizeAnalysis {
    [Table("SyncItems")]
    public class SyncItem : IAnalysisItem {
        public int Id { get; set; }
        [StringLength(1024)]
        public string OutlookItemEntryId { get; set; }
        public int OutlookItemHashCode { get; set; }
        [StringLength(255)]
        public string OutlookSourceKey { get; set; }
        [StringLength(255)]
        public string OutlookChangeKey { get; set; }
        [StringLength(255)]
        public string DbItemPrimaryKey { get; set; }
        public int DbItemHashCode { get; set; }
        public Guid? RecurrenceMasterId { get; set; }
        public bool? IsRead { get; set; }
        [StringLength(200)]
        public string ConvertedEMailMessageClass { get; set; }
        public DateTime? EndDate { get; set; }
        public Guid ProfileId { get; set; }
        public SyncItemType Type { get; set; }
        /// <summary>
        /// Derived from the Type flags and not stored, so NotMapped keeps it out of the table; it
        /// is true whenever the Occurrence flag is set, even alongside other flags.
        /// </summary>
        [NotMapped]
        public bool IsOccurrences => Type.HasFlag(SyncItemType.Occurrence);
    }
}
