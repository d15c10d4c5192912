/*
 * Four choices for a profile setting, shown with localized names through LocalizedEnumConverter.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum HashBehaviour
    {
        Standard,
        OnlyDb,
        OnlyOutlook,
        Ignore,
    }
}
