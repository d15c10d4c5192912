/*
 * Paging styles for web service reads: none, item count, page number, page index, next-page token
 * or next-page link.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum OffsetMethod
    {
        None,
        Count,
        Page,
        PageIndex,
        NextPageToken,
        NextPageLink
    }
}
