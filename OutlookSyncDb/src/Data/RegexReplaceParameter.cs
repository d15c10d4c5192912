using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> Parameter of <see cref="RegexReplaceTransformer"/>: the pattern and options of a regex match plus the replacement. </summary>
    public class RegexReplaceParameter : RegexMatchParameter
    {
        [LocalizedDescription("RegexReplaceParameter_Replacement")]
        [LocalizedDisplayName("RegexReplaceParameter_Replacement")]
        public string Replacement { get; set; }

        public override string ToString()
        {
            return string.Format("{0} -> {1}", base.ToString(), Replacement);
        }
    }
}
