using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// The result of a profile's last synchronization, as kept in its sync state.
    /// </summary>
    public class SyncInfo
    {
        public Guid ProfileId { get; set; }
        public DateTime? LastSyncDate { get; set; }
        public TimeSpan? LastSyncDuration { get; set; }
        public SyncResult LastSyncResult { get; set; }
        public int? ProcessId { get; set; }
    }
}
