using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> Parameter of <see cref="ExToSmtpTransformer"/>. </summary>
    public class ExToSmtpAddressParameter : BaseParameter
    {
        /// <summary> The direction in which Exchange (EX, legacy DN) addresses become SMTP addresses. </summary>
        [LocalizedDescription("ExToSmtpAddressParameter_Direction")]
        [LocalizedDisplayName("ExToSmtpAddressParameter_Direction")]
        public TransformUniDirection Direction { get; set; }

        /// <summary> The value is a list of addresses separated by semicolons; each is converted. </summary>
        [LocalizedDescription("ExToSmtpAddressParameter_IsSemicolonSeparatedList")]
        [LocalizedDisplayName("ExToSmtpAddressParameter_IsSemicolonSeparatedList")]
        public bool IsSemicolonSeparatedList { get; set; }

        public override string ToString()
        {
            return string.Format("Direction={0}{1}", Direction, IsSemicolonSeparatedList ? ", list" : string.Empty);
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }
}
