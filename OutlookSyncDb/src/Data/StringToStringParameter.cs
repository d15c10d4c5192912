/*
 * Holds a list of key/value pairs and a reverse flag for the string-to-string transformer. Its
 * display text lists the pairs, and its hash is taken from that text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Configuration for StringToString transform
    /// </summary>
    public class StringToStringParameter : BaseParameter
    {
        [LocalizedDescription("StringToStringParameter_ReverseDirection")]
        [LocalizedDisplayName("StringToStringParameter_ReverseDirection")]
        public bool ReverseDirection { get; set; }


        [LocalizedDescription("StringToStringParameter_LookupItems")]
        [LocalizedDisplayName("StringToStringParameter_LookupItems")]
        public List<StringLookupItem> LookupItems { get; set; }

        /// <summary>
        /// Requires LookupItems to be non-null. Pairs are joined with spaces: for example, A=1 and
        /// B=2 with reverse give "A=1 B=2 (reverse)". An empty list shows the NoIndexesDefined
        /// resource text.
        /// </summary>
        public override string ToString()
        {
            string reverse = string.Empty;
            if (ReverseDirection)
                reverse = " (reverse)";

            string indexes;
            if (LookupItems.Count > 0)
                indexes = LookupItems[0].ToString();
            else
                indexes = Properties.Resources.NoIndexesDefined;

            for (int i = 1; i < LookupItems.Count; i++)
            {
                indexes += string.Format(" {0}", LookupItems[i]);
            }
            return string.Format("{0}{1}", indexes, reverse);
        }

        /// <summary>
        /// Hashes the display text, so both the order and the content of the pairs matter.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }
}
