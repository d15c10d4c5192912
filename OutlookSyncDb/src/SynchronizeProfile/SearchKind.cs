/*
 * Direction of a lookup: from link id to primary key, or the reverse.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum SearchKind
    {
        FromLinkIdToPk,
        FromPkToLinkId,
    }
}
