/*
 * Holds the single direction setting for a date-to-UTC conversion and takes its analyser hash from
 * its text form.
 */
using System;
using System.Windows.Forms;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class DateToUtcParameter : BaseParameter
    {
        [LocalizedDescription("DateToUtcParameter_Direction")]
        [LocalizedDisplayName("DateToUtcParameter_Direction")]
        public TransformUniDirection Direction { get; set; }

        public override string ToString()
        {
            // Renders e.g. "Direction=ToDb", so two instances with the same direction get the same
            // analyser hash.
            return string.Format("Direction={0}", System.Enum.GetName(typeof(TransformUniDirection), Direction));
        }

        #region Analyser methods

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }

        #endregion
    }
}
