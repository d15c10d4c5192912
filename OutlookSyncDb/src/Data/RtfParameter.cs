/*
 * Holds the RTF transformer's settings, which are its direction and whether HTML replaces RTF,
 * plus display text and an analyser hash.
 */
using System;
using DevExpress.XtraEditors.Controls;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class RtfParameter : BaseParameter
    {
        [LocalizedDescription("RtfParameter_Direction")]
        [LocalizedDisplayName("RtfParameter_Direction")]
        public TransformUniDirection Direction { get; set; }

        [LocalizedDescription("RtfParameter_ToHtml")]
        [LocalizedDisplayName("RtfParameter_ToHtml")]
        public bool ToHtml { get; set; }

        /// <summary>
        /// For example, Direction ToDb with ToHtml false gives "Direction=ToDb, HTML=False".
        /// </summary>
        public override string ToString()
        {
            return String.Format("Direction={0}, HTML={1}", Enum.GetName(typeof(TransformUniDirection), Direction), ToHtml);
        }

        /// <summary>
        /// Hashes the direction name and appends ", html" only when ToHtml is set, so the two
        /// settings give distinct strings.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            if (ToHtml)
                return String.Format("{0}, html", Enum.GetName(typeof(TransformUniDirection), Direction)).GetHashCode();
            else
                return String.Format("{0}", Enum.GetName(typeof(TransformUniDirection), Direction)).GetHashCode();
        }
    }
}
