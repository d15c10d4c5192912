using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TelteZa.TelFix
{
    /// <summary>
    /// A phone number read from free text ("+49 (0)30 1234567-89", "030/1234567", "0041 1 2345678", "123" ...) and
    /// split into country code, area code, subscriber number and extension, with the own country and area (and
    /// main company number) of the settings for what the text leaves out. <see cref="ToString"/> writes it in
    /// international form: "+49 30 1234567-89".
    /// </summary>
    public class PhoneNumber
    {
        private const string DialingControlChars = ",;pPwW!";
        private static readonly Regex digitGroups = new Regex(@"\d+");
        private static readonly Regex allowedChars = new Regex(@"^[\d\s+\-/().\[\]]*$");

        private readonly string original;
        private readonly IParseSettings settings;
        private string controlChars = string.Empty;

        public PhoneNumber(string number, IParseSettings settings)
        {
            original = number ?? string.Empty;
            this.settings = settings ?? new ParseSettings();
            CountryCode = string.Empty;
            AreaCode = string.Empty;
            SubscriberNumber = string.Empty;
            ExtensionNumber = string.Empty;
            InternationalPrefix = "00";
            NationalPrefix = "0";
            parse();
        }

        /// <summary> The number could not be read; <see cref="ToString"/> gives the text as it came. </summary>
        public bool HasError { get; private set; }

        /// <summary> The number was read, but a part of it had to be guessed (e.g. where the area code ends). </summary>
        public bool HasWarnings { get; private set; }

        /// <summary> Digits of the country calling code, e.g. "49". </summary>
        public string CountryCode { get; private set; }

        /// <summary> Digits that lead to another country ("00"). </summary>
        public string InternationalPrefix { get; }

        /// <summary> Digits that lead to another area of the same country ("0"; empty where the 0 belongs to the number). </summary>
        public string NationalPrefix { get; private set; }

        /// <summary> Digits of the area code, without national prefix. </summary>
        public string AreaCode { get; private set; }

        public string SubscriberNumber { get; private set; }

        /// <summary> Digits of the extension, empty when there is none. </summary>
        public string ExtensionNumber { get; private set; }

        /// <summary> The canonical (TAPI) form: "+49 (30) 1234567", with "-89" for an extension. </summary>
        public string CanonicalPhoneNumber
        {
            get
            {
                if (HasError)
                    return original;
                var sb = new StringBuilder("+").Append(CountryCode);
                if (AreaCode.Length > 0)
                    sb.Append(" (").Append(AreaCode).Append(')');
                sb.Append(' ').Append(SubscriberNumber);
                if (ExtensionNumber.Length > 0)
                    sb.Append('-').Append(ExtensionNumber);
                return sb.ToString();
            }
        }

        /// <summary> The international form "+49 30 1234567-89" (delimiter and spacing as the settings say). </summary>
        public override string ToString()
        {
            if (HasError)
                return original;
            var sb = new StringBuilder("+").Append(CountryCode);
            if (AreaCode.Length > 0)
                sb.Append(' ').Append(AreaCode);
            sb.Append(' ').Append(SubscriberNumber);
            if (ExtensionNumber.Length > 0)
            {
                string delimiter = settings.SubscriberExtensionDelimiter ?? "-";
                sb.Append(settings.HyphenWithSpace ? " " + delimiter.Trim() + " " : delimiter).Append(ExtensionNumber);
            }
            if (settings.ReturnDialingControlChars && controlChars.Length > 0)
                sb.Append(controlChars);
            return sb.ToString();
        }

        private void parse()
        {
            string text = original.Trim();
            if (!string.IsNullOrEmpty(settings.IgnoreThisPrefix) && text.StartsWith(settings.IgnoreThisPrefix, StringComparison.Ordinal))
                text = text.Substring(settings.IgnoreThisPrefix.Length).TrimStart();

            int control = text.IndexOfAny(DialingControlChars.ToCharArray());
            if (control >= 0)
            {
                controlChars = text.Substring(control);
                text = text.Substring(0, control).TrimEnd();
            }

            // "+49 (0)30 ..." : the national prefix in brackets is not dialled from abroad
            text = Regex.Replace(text, @"[(\[]\s*0\s*[)\]]", " ");

            if (text.Length == 0 || !allowedChars.IsMatch(text) || !text.Any(char.IsDigit))
            {
                HasError = true;
                return;
            }

            string ownCountry = (settings.OwnCountryCode ?? string.Empty).Trim().TrimStart('+');
            string ownArea = (settings.OwnAreaCode ?? string.Empty).Trim().TrimStart('0');
            bool international;
            string rest;
            if (text.StartsWith("+", StringComparison.Ordinal))
            {
                international = true;
                rest = text.Substring(1);
            }
            else if (text.StartsWith("00", StringComparison.Ordinal))
            {
                international = true;
                rest = text.Substring(2);
            }
            else if (text.StartsWith("0", StringComparison.Ordinal))
            {
                international = false;
                rest = text.Substring(1);
                CountryCode = ownCountry;
            }
            else
            {
                rest = text;
                string digitsOnly = new string(text.Where(char.IsDigit).ToArray());
                international = settings.ParseWithoutInternationalPrefixToo && digitsOnly.Length >= 10 && CountryCodes.Match(digitsOnly) != null;
                if (!international)
                {
                    parseLocal(text, digitsOnly, ownCountry, ownArea);
                    finish();
                    return;
                }
            }

            var groups = getGroups(rest);
            if (groups.Count == 0)
            {
                HasError = true;
                return;
            }

            if (international)
            {
                string code = CountryCodes.Match(groups[0].Digits);
                if (code == null)
                {
                    HasError = true;
                    return;
                }
                CountryCode = code;
                if (groups[0].Digits.Length == code.Length)
                    groups.RemoveAt(0);
                else
                    groups[0] = new Group(groups[0].Digits.Substring(code.Length), groups[0].Separator);
                if (groups.Count == 0)
                {
                    HasError = true;
                    return;
                }
                if (groups[0].Digits.StartsWith("0", StringComparison.Ordinal) && !CountryCodes.KeepsTrunkZero(CountryCode))
                {
                    // "+49 030 ..." : a national prefix that does not belong there
                    groups[0] = new Group(groups[0].Digits.TrimStart('0'), groups[0].Separator);
                    HasWarnings = true;
                    if (groups[0].Digits.Length == 0)
                        groups.RemoveAt(0);
                }
            }
            else if (CountryCodes.KeepsTrunkZero(CountryCode))
            {
                groups[0] = new Group("0" + groups[0].Digits, groups[0].Separator);
            }

            splitNational(groups, areaFromSettings: false, ownArea: CountryCode == ownCountry ? ownArea : string.Empty);
            finish();
        }

        /// <summary> A number without any prefix: an extension of the own main number, or a number in the own area. </summary>
        private void parseLocal(string text, string digitsOnly, string ownCountry, string ownArea)
        {
            CountryCode = ownCountry;
            int maxExtension = settings.MaxExtensionNumberLength;
            string mainNumber = new string((settings.OwnMainCompanyNumber ?? string.Empty).Where(char.IsDigit).ToArray());
            var groups = getGroups(text);
            if (mainNumber.Length > 0 && groups.Count == 1 && maxExtension > 0 && digitsOnly.Length <= maxExtension)
            {
                AreaCode = ownArea;
                SubscriberNumber = mainNumber;
                ExtensionNumber = digitsOnly;
                if (ownArea.Length == 0)
                    HasWarnings = true;
                return;
            }

            AreaCode = ownArea;
            if (ownArea.Length == 0)
                HasWarnings = true;
            splitNational(groups, areaFromSettings: true, ownArea: ownArea);
        }

        private void splitNational(List<Group> groups, bool areaFromSettings, string ownArea)
        {
            int minGroupsBeforeExtension = areaFromSettings ? 1 : 2;
            int maxExtension = settings.MaxExtensionNumberLength;
            var last = groups[groups.Count - 1];
            if (groups.Count > minGroupsBeforeExtension && last.Separator.Contains("-")
                && (maxExtension <= 0 || last.Digits.Length <= maxExtension))
            {
                ExtensionNumber = last.Digits;
                groups.RemoveAt(groups.Count - 1);
            }

            if (areaFromSettings)
            {
                SubscriberNumber = string.Concat(groups.Select(x => x.Digits));
            }
            else if (groups.Count >= 2)
            {
                AreaCode = groups[0].Digits;
                SubscriberNumber = string.Concat(groups.Skip(1).Select(x => x.Digits));
            }
            else
            {
                string digits = groups[0].Digits;
                if (ownArea.Length > 0 && digits.StartsWith(ownArea, StringComparison.Ordinal) && digits.Length > ownArea.Length)
                {
                    AreaCode = ownArea;
                    SubscriberNumber = digits.Substring(ownArea.Length);
                }
                else
                {
                    // where the area code ends cannot be told from the digits alone
                    SubscriberNumber = digits;
                    HasWarnings = true;
                }
            }
        }

        private void finish()
        {
            if (HasError)
                return;
            if (settings.ChangeSwissAreaCode1To44 && CountryCode == "41" && AreaCode == "1")
                AreaCode = "44";
            NationalPrefix = CountryCodes.KeepsTrunkZero(CountryCode) ? string.Empty : "0";

            int nationalLength = AreaCode.Length + SubscriberNumber.Length;
            if (CountryCode.Length == 0 || SubscriberNumber.Length == 0 || nationalLength < 3
                || CountryCode.Length + nationalLength > 15)
            {
                HasError = true;
            }
        }

        private static List<Group> getGroups(string text)
        {
            var groups = new List<Group>();
            int position = 0;
            foreach (Match match in digitGroups.Matches(text))
            {
                groups.Add(new Group(match.Value, text.Substring(position, match.Index - position)));
                position = match.Index + match.Length;
            }
            return groups;
        }

        private struct Group
        {
            public Group(string digits, string separator)
            {
                Digits = digits;
                Separator = separator;
            }

            public string Digits { get; }

            /// <summary> The text before the digits. </summary>
            public string Separator { get; }
        }
    }
}
