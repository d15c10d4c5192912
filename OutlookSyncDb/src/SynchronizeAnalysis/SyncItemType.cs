using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary> Kind of a state row (<see cref="SyncItem.Type"/>); stored as a number. </summary>
    [Flags]
    public enum SyncItemType
    {
        SingleInstance = 0,
        RecurringMaster = 1,
        Occurrence = 2,
        /// <summary> The item is gone from Outlook's view but must not be deleted in the database. </summary>
        SuppressDeletionForDb = 4
    }
}
