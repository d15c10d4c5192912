/*
 * Maps a DeletedOccurrenceItem table row that names one occurrence by master Guid and recurrence
 * index, tied to a profile and a database item key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    [Table("DeletedOccurrenceItem")]
    public class DeletedOccurrenceItem : IOccurrenceItem
    {
        public int Id { get; set; }

        public Guid MasterId { get; set; }

        public int RecurrenceIndex { get; set; }

        [StringLength(255)]
        public string DbItemPrimaryKey { get; set; }
        public Guid  ProfileId { get ; set ; }
    }
}
