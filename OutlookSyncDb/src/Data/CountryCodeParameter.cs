/*
 * Holds the country code transformer's settings, which are direction, name language and a default
 * code, and derives its display text and analyser hash from the direction and language only.
 */
using OutlookSyncDb.Localization;
using System.Xml.Serialization;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Parameter for country code transformer
    /// </summary>
    public class CountryCodeParameter : BaseParameter
    {
        [LocalizedDescription("CountryCodeParameter_ReverseDirection")]
        [LocalizedDisplayName("CountryCodeParameter_ReverseDirection")]
        public bool ReverseDirection { get; set; }

        [LocalizedDescription("CountryCodeParameter_Language")]
        [LocalizedDisplayName("CountryCodeParameter_Language")]
        public CountryCodeLanguage Language { get; set; }

        public string DefaultCountryCode { get; set; }


        /// <summary>
        /// Builds the language tag, then an optional suffix. For example, Language De with
        /// ReverseDirection gives "DE (reverse)", while En or any other value gives "EN".
        /// </summary>
        public override string ToString()
        {
            string reverse = string.Empty;
            string language = string.Empty;
            if (ReverseDirection)
                reverse = " (reverse)";

            switch (Language)
            {
                case CountryCodeLanguage.De:
                    language = "DE";
                    break;
                case CountryCodeLanguage.En:
                default:
                    language = "EN";
                    break;
            }
            return string.Format("{0}{1}", language, reverse);
        }

        /// <summary>
        /// Hashes the display text, so DefaultCountryCode never changes the result.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }
}
