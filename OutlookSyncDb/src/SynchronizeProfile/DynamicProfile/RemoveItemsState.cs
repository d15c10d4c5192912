/*
 * Tracks item removal: nothing pending, marked for removal, or already removed.
 */
namespace OutlookSyncDb.SynchronizeProfile.DynamicProfile
{
    public enum RemoveItemsState
    {
        None,
        HasToBeRemoved,
        Removed
    }
}
