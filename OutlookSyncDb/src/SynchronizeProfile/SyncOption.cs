/*
 * Which items a sync run covers: all, only new, not new, or ignoring Ics.
 */
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public enum SyncOption
    {
        All,
        OnlyNew,
        NotNew,
        IgnoreIcs,
    }
}
