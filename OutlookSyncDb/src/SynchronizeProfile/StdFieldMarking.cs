/*
 * Combinable markers on a standard field: frequently used, sub field, or both.
 */
using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    [Flags]
    public enum StdFieldMarking
    {
        None = 0,
        FrequentlyUsed = 1,
        SubField = 2,
    }
}
