/*
 * Holds a trim method and the direction or directions it applies to, and summarises them as the
 * enum names "Direction, Method", such as "Both, <method>". That text is also what gets hashed for
 * the analyser.
 */
using OutlookSyncDb.Localization;
using System;

namespace OutlookSyncDb.Data
{
    public class TrimParameter : BaseParameter
    {
        [LocalizedDescription("TrimParameter_TrimMethod")]
        [LocalizedDisplayName("TrimParameter_TrimMethod")]
        public TrimMethod Method { get; set; }

        [LocalizedDescription("TrimParameter_Direction")]
        [LocalizedDisplayName("TrimParameter_Direction")]
        public TransformDirection Direction { get; set; }

        public override string ToString()
        {
            // Enum.GetName returns null for a value outside the enum, and string.Format prints
            // that as empty text.
            return string.Format("{0}, {1}",
                Enum.GetName(typeof(TransformDirection), Direction),
                Enum.GetName(typeof(TrimMethod), Method));
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }

}
