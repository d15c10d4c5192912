using System;

namespace OutlookSyncDb.Log
{
    /// <summary> The data (JSON) attached to a profile's event-log entry: which process and profile wrote it, and about which item. </summary>
    public class LogData
    {
        /// <summary> The profile's Uid. </summary>
        public Guid Uid { get; set; }

        /// <summary> The id of the process that wrote the entry. </summary>
        public int Pid { get; set; }

        public ItemInfo Item { get; set; }
    }
}
