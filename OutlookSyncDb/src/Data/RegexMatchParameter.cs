/*
 * Holds the settings of a regular-expression transformer: the pattern, three flags that become
 * RegexOptions, the one direction it works in, a default value for text without a match, and
 * whether the reverse direction gets the raw value. ToString folds these settings into one text,
 * and the analyser hash is taken from that text, so two parameters with the same text count as
 * equal. RegexReplaceParameter extends it with a replacement.
 */
using System;
using System.Windows.Forms;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class RegexMatchParameter : BaseParameter, IOneWayTransformerParameter
    {
        [LocalizedDescription("RegexMatchParameter_Pattern")]
        [LocalizedDisplayName("RegexMatchParameter_Pattern")]
        public string Pattern { get; set; }

        [LocalizedDescription("RegexMatchParameter_IgnoreCase")]
        [LocalizedDisplayName("RegexMatchParameter_IgnoreCase")]
        public bool IgnoreCase { get; set; }

        [LocalizedDescription("RegexMatchParameter_MultiLine")]
        [LocalizedDisplayName("RegexMatchParameter_MultiLine")]
        public bool MultiLine { get; set; }

        [LocalizedDescription("RegexMatchParameter_Singleline")]
        [LocalizedDisplayName("RegexMatchParameter_Singleline")]
        public bool Singleline { get; set; }

        [LocalizedDescription("RegexMatchParameter_OneWayDirection")]
        [LocalizedDisplayName("RegexMatchParameter_OneWayDirection")]
        public TransformUniDirection OneWayDirection { get; set; }

        [LocalizedDescription("RegexMatchParameter_DefaultValue")]
        [LocalizedDisplayName("RegexMatchParameter_DefaultValue")]
        public string DefaultValue { get; set; }

        public override string ToString()
        {
            // Pattern, default value in brackets and direction name, then each true flag: pattern
            // ^\d+$, default 0, ToDb and IgnoreCase give "^\d+$, (0), ToDb, ignore case".
            string ret = string.Format("{0}, ({1}), {2}", Pattern, DefaultValue, System.Enum.GetName(typeof(TransformUniDirection), OneWayDirection));

            if (IgnoreCase)
            {
                ret += ", ignore case";
            }

            if (MultiLine)
            {
                ret += ", multi line";
            }

            if (Singleline)
            {
                ret += ", single line";
            }

            return ret;
        }

        [LocalizedDescription("IOneWayTransformerParameter_ReturnRawInReverse")]
        [LocalizedDisplayName("IOneWayTransformerParameter_ReturnRawInReverse")]
        public bool ReturnRawInReverse { get; set;}

        #region Analyser methods

        /// <summary>
        /// Hashes the ToString text, so a flag only counts when it is true, and ReturnRawInReverse
        /// does not count at all.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }

        #endregion
    }
}
