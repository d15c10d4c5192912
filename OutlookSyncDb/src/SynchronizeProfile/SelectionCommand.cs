/*
 * Action for a selection: none, Sync, or ResetIcs.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum SelectionCommand
    {
        None,
        Sync,
        ResetIcs,
    }
}
