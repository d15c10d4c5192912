/*
 * What a selection covers: a profile, a group, all, or a Uid.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum SelectionKind
    {
        Profile,
        Group,
        All,
        Uid,
    }
}
