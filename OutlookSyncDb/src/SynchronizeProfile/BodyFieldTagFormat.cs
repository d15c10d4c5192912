/*
 * Choices of bracket style for field tags in body text, or a user-defined style; localized for
 * display.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum BodyFieldTagFormat
    {
        Sharp,
        AngleBrace,
        Brace,
        RoundBracket,
        SquareBracket,
        UserDefined,
    }
}
