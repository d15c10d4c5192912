/*
 * Maps a PagedAttachments table row linking an Outlook source key to key text, a URL and a link
 * name for one profile, with the last two allowing 1024 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    [Table("PagedAttachments")]
    public class PagedAttachment
    {
        public int Id { get; set; }

        [StringLength(255)]
        public string OutlookSourceKey { get; set; }

        [StringLength(255)]
        public string KeyText { get; set; }

        [StringLength(1024)]
        public string Url { get; set; }

        [StringLength(1024)]
        public string LinkName { get; set; }

        public Guid ProfileId { get; set; }
    }
}
