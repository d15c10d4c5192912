/*
 * Lists the combinations of month, domain, year, primary key and file name used to form attachment
 * paths, each with a fixed value.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile.Attachments
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PathMethod
    {
        PrimaryKeyFileName = 0,
        MonthPrimaryKeyFileName = 1,
        FileName = 2,
        DomainYearPrimaryKeyFileName = 3,
    }
}
