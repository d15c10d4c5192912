/*
 * Holds the format string for the date-to-string transformer; its text form is that format string,
 * and its analyser hash is the hash code of that text.
 */
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class DateToStringParameter : BaseParameter
    {

        [LocalizedDescription("DateToStringParameter_FormatString")]
        [LocalizedDisplayName("DateToStringParameter_FormatString")]
        public string FormatString { get; set; }

        public override string ToString()
        {
            return FormatString;
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }

    }
}
