/*
 * Holds the settings for cutting a string to a fixed length from its left or right end in one
 * direction, and turns them into text whose hash is the analyser hash.
 */
using System;
using System.Windows.Forms;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class CutParameter : BaseParameter
    {
        #region Form

        [LocalizedDescription("CutParameter_CutMethod")]
        [LocalizedDisplayName("CutParameter_CutMethod")]
        public CutMethod Method { get; set; }

        [LocalizedDescription("CutParameter_Direction")]
        [LocalizedDisplayName("CutParameter_Direction")]
        public TransformUniDirection Direction { get; set; }

        [LocalizedDescription("CutParameter_Length")]
        [LocalizedDisplayName("CutParameter_Length")]
        public int Length { get; set; }

        #endregion

        #region Analyser methods

        public override string ToString()
        {
            // Direction comes first, then method, then length, e.g. "ToOutlook, GetLeft, 5"; an
            // enum value with no defined name formats as empty.
            return string.Format("{0}, {1}, {2}", System.Enum.GetName(typeof(TransformUniDirection), Direction), System.Enum.GetName(typeof(CutMethod), Method), Length);
        }
        
        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }

        #endregion
    }
}
