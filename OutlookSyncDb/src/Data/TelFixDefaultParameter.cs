/*
 * Holds the settings of a telephone-number transformer: the direction it runs in, whether only
 * numbers parsed without warnings are used, and whether only digits are kept in the reverse
 * direction. ToString describes these settings, and the analyser hash is taken from that text.
 */
using System.Windows.Forms;
using OutlookSyncDb.Oem;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class TelFixDefaultParameter : BaseParameter
    {
        #region Form

        [LocalizedDescription("TelFixParameter_OnlyDigitsInReverseDirection")]
        [LocalizedDisplayName("TelFixParameter_OnlyDigitsInReverseDirection")]
        public bool OnlyDigitsInReverseDirection { get; set; }

        [LocalizedDescription("TelFixParameter_Direction")]
        [LocalizedDisplayName("TelFixParameter_Direction")]
        public TransformDirection Direction { get; set; }

        [LocalizedDescription("TelFixParameter_ParseOnlyWithoutWarnings")]
        [LocalizedDisplayName("TelFixParameter_ParseOnlyWithoutWarnings")]
        public bool ParseOnlyWithoutWarnings { get; set; }

        #endregion

        #region Analyser methods

        public override string ToString()
        {
            // The reverse-direction flag is named only when it is true, e.g. "Direction=Both,
            // parse only without warnings=False".
            return string.Format("Direction={0}, parse only without warnings={1}", Direction, ParseOnlyWithoutWarnings)
                + (OnlyDigitsInReverseDirection ? ", only digits in reverse direction=True" : string.Empty);
        }
        
        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }

        #endregion
    }
}
