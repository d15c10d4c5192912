using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    [Table("ModifiedOccurrenceItem")]
    public class ModifiedOccurrenceItem : IOccurrenceItem
    {
        public int Id { get; set; }

        [StringLength(255)]
        public string OutlookSourceKey { get; set; }

        [StringLength(255)]
        public string DbItemPrimaryKey { get; set; }

        public int DbItemHashCode { get; set; }

        /// <summary>
        /// Gets or sets the MasterId for child occurrences.
        /// </summary>
        public Guid MasterId { get; set; }

        /// <summary>
        /// Gets or sets the child RecurrenceIndex.
        /// </summary>
        public int RecurrenceIndex { get; set; }

        public int OutlookItemHashCode { get; set; }

        public Guid ProfileId { get; set; }
    }
}
