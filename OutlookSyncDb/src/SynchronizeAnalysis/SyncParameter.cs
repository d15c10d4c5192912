/*
 * Id-to-text setting rows in table SyncParameters; the context keys them on Id plus ProfileId, so
 * each profile holds its own value per Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace OutlookSyncDb.SynchronizeAnalysis {
    [Table("SyncParameters")]
    public class SyncParameter {
        [StringLength(255)]
        public string Id { get; set; }
        [Column(TypeName = "ntext")]
        public string ValueText { get; set; }
        public Guid ProfileId { get; set; }
    }
}
