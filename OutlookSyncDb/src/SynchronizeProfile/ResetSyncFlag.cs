/*
 * Single reset choices without a Flags attribute, even though BothSides (3) equals OutlookItems
 * (1) OR DbItems (2).
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ResetSyncFlag
    {
        None = 0,
        OutlookItems = 1,
        DbItems = 2,
        BothSides = 3,
        WritePkToOutlook = 4,
        SetOnlyHashes = 5,
    }
}
