namespace TelteZa.TelFix
{
    /// <summary> How <see cref="PhoneNumber"/> reads and writes a phone number. </summary>
    public interface IParseSettings
    {
        /// <summary> The country code (digits, e.g. "49") of numbers written without one. </summary>
        string OwnCountryCode { get; }

        /// <summary> The area code (digits, without national prefix) of numbers written without one. </summary>
        string OwnAreaCode { get; }

        /// <summary> The main number of the own company: a number of extension length only is an extension of it. </summary>
        string OwnMainCompanyNumber { get; }

        /// <summary> Longest extension (digits after the delimiter); 0 = no limit. </summary>
        int MaxExtensionNumberLength { get; }

        /// <summary> A prefix (e.g. the outside-line digit) that is dropped from the beginning of a number. </summary>
        string IgnoreThisPrefix { get; }

        /// <summary> The text written between subscriber number and extension. </summary>
        string SubscriberExtensionDelimiter { get; }

        /// <summary> Write spaces around the extension delimiter. </summary>
        bool HyphenWithSpace { get; }

        /// <summary> Swiss numbers with the old Zurich area code 1 get 44. </summary>
        bool ChangeSwissAreaCode1To44 { get; }

        /// <summary> Keep dialing control characters (pause/wait and what follows them) at the end of the number. </summary>
        bool ReturnDialingControlChars { get; }

        /// <summary> A number without prefix that begins with a known country code is read as international. </summary>
        bool ParseWithoutInternationalPrefixToo { get; }
    }
}
