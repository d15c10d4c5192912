/*
 * Filters items by sensitivity: all, only private, or only normal, with explicit values.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum SensitivityFilterType
    {
        All = 0,
        OnlyPrivate = 1,
        OnlyNormal = 2,
    }
}
