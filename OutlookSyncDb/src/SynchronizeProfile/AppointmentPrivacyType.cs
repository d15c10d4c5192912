/*
 * Choices of how much appointment text to keep, with variants applying only to private items;
 * localized for display.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum AppointmentPrivacyType
    {
        All,
        NoBodyText,
        NoBodyTextOnPrivate,
        NoSubjectLocationAndBodyText,
        NoSubjectLocationAndBodyTextOnPrivate,
    }
}
