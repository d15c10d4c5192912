/*
 * Declares the COM folder synchronizer whose SyncItems takes the sync data of a previous run and
 * an optional SQL restriction, and returns a collection of sync messages.
 */
namespace Redemption
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("0DD96226-ABB9-4559-BF01-39596EF920ED")]
    public interface IRDOFolderSynchronizer
    {
        [DispId(0x60020000)]
        RDOSyncMessagesCollection SyncItems([In, MarshalAs(UnmanagedType.BStr)] string PreviousSyncData, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SQLRestriction);
    }
}
