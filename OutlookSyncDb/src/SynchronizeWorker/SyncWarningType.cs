/*
 * Warning level of a run: none, warnings, or warnings with saved Ics.
 */
namespace OutlookSyncDb.SynchronizeWorker
{
    public enum SyncWarningType
    {
        None,
        Warnings,
        WarningSavedIcs
    }
}
