/*
 * How attachment content is carried: not at all, as a binary blob, Base64 text, or file-system
 * files.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile.Attachments
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum SyncType
    {
        None,
        BinaryBlob,
        Base64Coded,
        FileSystem,
    }
}
