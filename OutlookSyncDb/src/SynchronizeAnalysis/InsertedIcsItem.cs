/*
 * Maps an InsertedIcsItems table row pairing an Outlook source key of up to 255 characters with a
 * profile Guid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    [Table("InsertedIcsItems")]
    public class InsertedIcsItem
    {
        [StringLength(255)]
        public string OutlookSourceKey { get; set; }

        public int Id { get; set; }

        public Guid ProfileId { get; set; }
    }
}
