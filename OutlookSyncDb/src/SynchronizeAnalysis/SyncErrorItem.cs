/*
 * Maps a SyncErrorItem table row recording an integer warning type for an Outlook item, database
 * key and profile.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    [Table("SyncErrorItem")]
    public class SyncErrorItem
    {
        public int Id { get; set; }

        [StringLength(255)]
        public string OutlookSourceKey { get; set; }

        [StringLength(255)]
        public string DbItemPrimaryKey { get; set; }

        /// <summary>
        /// Both recurrence fields are nullable, so rows for non-occurrence items can leave them
        /// empty.
        /// </summary>
        public Guid? RecurrenceMasterId { get; set; }

        public int? RecurrenceIndex { get; set; }

        public Guid ProfileId { get; set; }

        public int WarningType { get; set; }

        /// <summary>
        /// Stored as ntext, so this column carries no StringLength cap.
        /// </summary>
        [Column(TypeName = "ntext")]
        public string IcsData { get; set; }
        
    }
}
