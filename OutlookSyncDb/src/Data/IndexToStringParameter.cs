/*
 * Configures a mapping between integer indexes and texts: the list of IndexString pairs, a
 * direction flag, and whether text with no match maps to 0. ToString builds a one-line summary of
 * these settings, which is also the source of the analyser hash.
 */
using OutlookSyncDb.Localization;
using OutlookSyncDb.Properties;
using System.Collections.Generic;

namespace OutlookSyncDb.Data
{
    public class IndexToStringParameter : BaseParameter
    {
        [LocalizedDescription("IndexToStringParameter_ReverseDirection")]
        [LocalizedDisplayName("IndexToStringParameter_ReverseDirection")]
        public bool ReverseDirection { get; set; }

        [LocalizedDescription("IndexToStringParameter_SetNoTextMachToZero")]
        [LocalizedDisplayName("IndexToStringParameter_SetNoTextMachToZero")]
        public bool SetNoTextMachToZero { get; set; }

        [LocalizedDescription("IndexToStringParameter_Indexes")]
        [LocalizedDisplayName("IndexToStringParameter_Indexes")]
        public List<IndexString> Indexes { get; set; }

        public override string ToString()
        {
            string reverse = string.Empty;
            if (ReverseDirection)
            {
                reverse = " (reverse)";
            }

            string indexes;
            // Indexes must not be null here. An empty list shows the localized NoIndexesDefined
            // text in place of pairs.
            if (Indexes.Count > 0)
            {
                indexes = Indexes[0].ToString();
            }
            else
            {
                indexes = Resources.NoIndexesDefined;
            }
            
            // The remaining pairs are appended after the first, separated by spaces.
            for (int i = 1; i < Indexes.Count; i++)
            {
                indexes += string.Format(" {0}", Indexes[i]);
            }

            // The note comes after the reverse marker, giving text such as "<pairs> (reverse) (No
            // text match to zero)".
            if (SetNoTextMachToZero)
            {
                return string.Format("{0}{1} (No text match to zero)", indexes, reverse);
            }
            else
            {
                return string.Format("{0}{1}", indexes, reverse);
            }
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }
}
