/*
 * Bit flags that switch off insert, update or delete in either direction, and reinsertion deletes
 * on either side.
 */
using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    [Flags]
    public enum SuppressSyncAction
    {
        None = 0,
        InsertToOutlook = 1,
        UpdateToOutlook = 2,
        DeleteToOutlook = 4,
        InsertToDb = 8,
        UpdateToDb = 16,
        DeleteToDb = 32,
        ReinsertionDeletesFromDb = 64,
        ReinsertionDeletesFromOutlook = 128,
    }
}
