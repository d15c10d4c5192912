/*
 * Holds the date-to-number encoding that DateToNumberTransformer uses, and shows it as the enum
 * member name, which GetHashCodeForAnalyser also hashes.
 */
using OutlookSyncDb.Localization;
using System;

namespace OutlookSyncDb.Data
{
    public class DateToNumberParameter : BaseParameter
    {
        [LocalizedDescription("DateToNumberParameter_DateToNumberMethod")]
        [LocalizedDisplayName("DateToNumberParameter_DateToNumberMethod")]
        public DateToNumberMethod Method { get; set; }

        public override string ToString()
        {
            return Enum.GetName(typeof(DateToNumberMethod), Method);
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }

}
