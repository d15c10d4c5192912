/*
 * Holds the phone-number normaliser's settings as plain settable properties, with defaults of
 * country code 49, extensions of up to 5 digits and "-" as the delimiter; only OwnCountryCode
 * checks what it is given.
 */
using System;

namespace TelteZa.TelFix
{
    /// <summary> Settings of the phone-number normaliser (kept in the application settings). </summary>
    public class ParseSettings : IParseSettings
    {
        private string ownCountryCode = "49";

        /// <exception cref="ArgumentOutOfRangeException">The code is not a country calling code.</exception>
        public string OwnCountryCode
        {
            get { return ownCountryCode; }
            set
            {
                // A null value stays null here and is then rejected, and " +49 " becomes "49", so
                // the field keeps the code without surrounding spaces or leading plus signs; a
                // rejected value throws before the assignment and leaves the old code in place.
                string digits = value?.Trim().TrimStart('+');
                if (string.IsNullOrEmpty(digits) || !CountryCodes.IsCountryCode(digits))
                    throw new ArgumentOutOfRangeException(nameof(OwnCountryCode), value, "Unknown country calling code.");
                ownCountryCode = digits;
            }
        }

        public string OwnAreaCode { get; set; }

        public string OwnMainCompanyNumber { get; set; }

        public int MaxExtensionNumberLength { get; set; } = 5;

        public string IgnoreThisPrefix { get; set; }

        public string SubscriberExtensionDelimiter { get; set; } = "-";

        public bool HyphenWithSpace { get; set; }

        public bool ChangeSwissAreaCode1To44 { get; set; }

        public bool ReturnDialingControlChars { get; set; }

        public bool ParseWithoutInternationalPrefixToo { get; set; }
    }
}
