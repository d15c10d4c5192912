/*
 * Five values choosing which way a synchronization runs; LocalizedEnumConverter converts them to
 * and from text.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum SyncDirection
    {
        Both,
        FromDbToOutlook,
        FromOutlookToDb,
        OnlyCategoriesSync,
        OnlyContactGroupsSync,
    }
}
