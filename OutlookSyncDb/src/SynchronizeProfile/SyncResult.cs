/*
 * Outcome of a sync: none, success, warnings, aborted, error, or a warning with saved Ics.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum SyncResult
    {
        None,
        Success,
        Warnings,
        Aborted,
        Error,
        WarningSavedIcs,
    }
}
