/*
 * Holds phone-number formatting settings and uses them to reformat numbers between the database
 * and Outlook. TelFixParameter checks its digit-only and digit-free fields in their setters,
 * raises PropertyChanged from most setters, and is handed to the TelteZa.TelFix PhoneNumber parser
 * as its IParseSettings. TelFixTransformer formats a number in the direction or directions chosen
 * by Direction. In the other direction it either leaves the value as it is or, with
 * OnlyDigitsInReverseDirection, rebuilds a digit string from the parsed parts. The parameter's
 * ToString packs the settings into one line, which also feeds the analyser hash.
 */
using TelteZa.TelFix;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OutlookSyncDb.Data
{
    public class TelFixParameter : BaseParameter, IParseSettings
    {
        /// <summary>
        /// Only the ASCII digits 0-9 count as digits for the validation helpers below; any other
        /// character, including other Unicode digits, counts as a non-digit.
        /// </summary>
        private static List<char> numbers = new List<char>() { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        #region Event OnPropertyChanged
        /// <summary>
        /// Raised with EventArgs.Empty on every assignment through a setter that has a backing
        /// field, even when the value is unchanged. Direction, ParseOnlyWithoutWarnings and
        /// OnlyDigitsInReverseDirection are auto-properties and never raise it.
        /// </summary>
        public event EventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            EventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region hasDigits
        /// <summary>
        /// True if any character is 0-9. Null or empty gives false, so an empty delimiter passes
        /// the digit check.
        /// </summary>
        private static bool hasDigits(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            else
            {
                foreach (char c in value)
                {
                    if (numbers.Contains(c))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region hasCharsExceptDigits
        /// <summary>
        /// True if any character is outside 0-9. Null or empty gives false, so the digit-only
        /// fields accept null and empty values.
        /// </summary>
        private static bool hasCharsExceptDigits(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            else
            {
                foreach (char c in value)
                {
                    if (!numbers.Contains(c))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        [LocalizedDescription("TelFixParameter_OnlyDigitsInReverseDirection")]
        [LocalizedDisplayName("TelFixParameter_OnlyDigitsInReverseDirection")]
        public bool OnlyDigitsInReverseDirection { get; set; }

        /// <summary>
        /// Alias that reads and writes the same _HyphenWithSpace field as HyphenWithSpace, and is
        /// hidden from editors and the property grid.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Obsolete("Use HyphenWithSpace instead.")]
        public bool HypenWithSpace
        {
            get { return _HyphenWithSpace; }
            set
            {
                _HyphenWithSpace = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        [LocalizedDescription("TelFixParameter_HyphenWithSpace")]
        [LocalizedDisplayName("TelFixParameter_HyphenWithSpace")]
        public bool HyphenWithSpace
        {
            get { return _HyphenWithSpace; }
            set
            {
                _HyphenWithSpace = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private bool _HyphenWithSpace;

        [LocalizedDescription("TelFixParameter_E164Format")]
        [LocalizedDisplayName("TelFixParameter_E164Format")]
        public bool E164Format
        {
            get { return _E164Format; }
            set
            {
                _E164Format = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private bool _E164Format;

        [LocalizedDescription("TelFixParameter_SubscriberExtensionDelimiter")]
        [LocalizedDisplayName("TelFixParameter_SubscriberExtensionDelimiter")]
        public string SubscriberExtensionDelimiter
        {
            get { return _SubscriberExtensionDelimiter; }
            // A delimiter containing any digit throws ArgumentException and keeps the previous
            // value, which starts as "-".
            set
            {
                if (hasDigits(value))
                {
                    throw new ArgumentException(Resources.TelFixOnlyCharAllowed, "SubscriberExtensionDelimiter");
                }
                _SubscriberExtensionDelimiter = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private string _SubscriberExtensionDelimiter = "-";

        [LocalizedDescription("TelFixParameter_ChangeSwissAreaCode1To44")]
        [LocalizedDisplayName("TelFixParameter_ChangeSwissAreaCode1To44")]
        public bool ChangeSwissAreaCode1To44
        {
            get { return _ChangeSwissAreaCode1To44; }
            set
            {
                _ChangeSwissAreaCode1To44 = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private bool _ChangeSwissAreaCode1To44;

        [LocalizedDescription("TelFixParameter_ReturnDialingControlChars")]
        [LocalizedDisplayName("TelFixParameter_ReturnDialingControlChars")]
        public bool ReturnDialingControlChars
        {
            get { return _ReturnDialingControlChars; }
            set
            {
                _ReturnDialingControlChars = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private bool _ReturnDialingControlChars;

        [LocalizedDescription("TelFixParameter_ParseWithoutInternationalPrefixToo")]
        [LocalizedDisplayName("TelFixParameter_ParseWithoutInternationalPrefixToo")]
        public bool ParseWithoutInternationalPrefixToo
        {
            get { return _ParseWithoutInternationalPrefixToo; }
            set
            {
                _ParseWithoutInternationalPrefixToo = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private bool _ParseWithoutInternationalPrefixToo;

        /// <summary>
        /// Used only as a validator by the OwnCountryCode setter; its state is not otherwise read
        /// here.
        /// </summary>
        private ParseSettings settingsDummyForCountryCodeValidation = new ParseSettings();

        [LocalizedDescription("TelFixParameter_OwnCountryCode")]
        [LocalizedDisplayName("TelFixParameter_OwnCountryCode")]
        public string OwnCountryCode
        {
            get { return _OwnCountryCode; }
            set
            {
                // The digit-only check runs first. A null or empty value is then ignored, keeping
                // the previous code and raising no event.
                if (hasCharsExceptDigits(value))
                {
                    throw new ArgumentException(Resources.TelFixOnlyDigitsAllowed, "OwnCountryCode");
                }
                if (!string.IsNullOrEmpty(value))
                {
                    // The value is tried on the separate ParseSettings instance first, and it is
                    // stored and the event raised only if that assignment succeeds. An
                    // ArgumentOutOfRangeException from it is rethrown with the localized
                    // TelFixWrongCountryCode message and this property's name.
                    try
                    {
                        settingsDummyForCountryCodeValidation.OwnCountryCode = value;
                        _OwnCountryCode = value;
                        OnPropertyChanged(EventArgs.Empty);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        throw new ArgumentOutOfRangeException("OwnCountryCode", Resources.TelFixWrongCountryCode);
                    }
                }
            }
        }
        private string _OwnCountryCode;

        [LocalizedDescription("TelFixParameter_OwnAreaCode")]
        [LocalizedDisplayName("TelFixParameter_OwnAreaCode")]
        public string OwnAreaCode
        {
            get { return _OwnAreaCode; }
            set
            {
                // Digits only; null and empty values are accepted and stored.
                if (hasCharsExceptDigits(value))
                {
                    throw new ArgumentException(Resources.TelFixOnlyDigitsAllowed, "OwnAreaCode");
                }
                _OwnAreaCode = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private string _OwnAreaCode;

        [LocalizedDescription("TelFixParameter_OwnMainCompanyNumber")]
        [LocalizedDisplayName("TelFixParameter_OwnMainCompanyNumber")]
        public string OwnMainCompanyNumber
        {
            get { return _OwnMainCompanyNumber; }
            set
            {
                // Same digit-only rule as OwnAreaCode.
                if (hasCharsExceptDigits(value))
                {
                    throw new ArgumentException(Resources.TelFixOnlyDigitsAllowed, "OwnMainCompanyNumber");
                }
                _OwnMainCompanyNumber = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private string _OwnMainCompanyNumber;

        [LocalizedDescription("TelFixParameter_MaxExtensionNumberLength")]
        [LocalizedDisplayName("TelFixParameter_MaxExtensionNumberLength")]
        public int MaxExtensionNumberLength
        {
            get { return _MaxExtensionNumberLength; }
            set
            {
                // No range check: any int, including zero or a negative number, is stored.
                _MaxExtensionNumberLength = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private int _MaxExtensionNumberLength;

        [LocalizedDescription("TelFixParameter_IgnoreThisPrefix")]
        [LocalizedDisplayName("TelFixParameter_IgnoreThisPrefix")]
        public string IgnoreThisPrefix
        {
            get { return _IgnoreThisPrefix; }
            set
            {
                // Stored without any check.
                _IgnoreThisPrefix = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }
        private string _IgnoreThisPrefix;

        /// <summary>
        /// Chooses which direction or directions get full formatting in TelFixTransformer. The
        /// other direction is governed by OnlyDigitsInReverseDirection.
        /// </summary>
        [LocalizedDescription("TelFixParameter_Direction")]
        [LocalizedDisplayName("TelFixParameter_Direction")]
        public TransformDirection Direction { get; set; }

        /// <summary>
        /// When set, a number whose parse reports warnings is passed through as its original text
        /// instead of being reformatted.
        /// </summary>
        [LocalizedDescription("TelFixParameter_ParseOnlyWithoutWarnings")]
        [LocalizedDisplayName("TelFixParameter_ParseOnlyWithoutWarnings")]
        public bool ParseOnlyWithoutWarnings { get; set; }

        /// <summary>
        /// Abbreviated key=value summary in which E164 and ODIRD appear only when true. Because
        /// this text feeds GetHashCodeForAnalyser, a setting that should affect the hash has to
        /// appear here.
        /// </summary>
        public override string ToString()
        {
            return string.Format("CSAC1T44={0}, D={1}, HWS={2}, ITP={3}, MWNL={4}, OAC={5}, OCC={6}, OMCN={7}, PWIPT={8}, RDCC={9}, SED={10}, POWW={11}",
                ChangeSwissAreaCode1To44,
                Direction,
                HyphenWithSpace,
                IgnoreThisPrefix,
                MaxExtensionNumberLength,
                OwnAreaCode,
                OwnCountryCode,
                OwnMainCompanyNumber,
                ParseWithoutInternationalPrefixToo,
                ReturnDialingControlChars,
                SubscriberExtensionDelimiter,
                ParseOnlyWithoutWarnings)
                + (E164Format ? ", E164=True" : string.Empty)
                + (OnlyDigitsInReverseDirection ? ", ODIRD=True" : string.Empty);
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }

    class TelFixTransformer : ITransformer
    {
        private TelFixParameter parameter;

        public BaseParameter GetDefaultParameter()
        {
            // The OwnCountryCode assignment goes through the validating setter, so building this
            // default runs the ParseSettings check.
            return new TelFixParameter { HyphenWithSpace = true, ChangeSwissAreaCode1To44 = true, ReturnDialingControlChars = true, OwnCountryCode = "49" };
        }

        public TelFixTransformer(TelFixParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (TelFixParameter)GetDefaultParameter();
            }
        }

        public object FromDbToOutlookValue(object value)
        {
            // Full formatting applies when Direction is Both or ToOutlook. The parameter itself is
            // passed as the parser's settings.
            if (parameter.Direction == TransformDirection.Both || parameter.Direction == TransformDirection.ToOutlook)
            {
                TelteZa.TelFix.PhoneNumber pn = new TelteZa.TelFix.PhoneNumber(Convert.ToString(value), parameter);
                // A parse with warnings is still formatted unless ParseOnlyWithoutWarnings is set;
                // in that case the original text is returned.
                if (!pn.HasWarnings || !parameter.ParseOnlyWithoutWarnings)
                {
                    // E164Format strips whitespace, parentheses and hyphens from the formatted
                    // number, so "+12 (34) 567-8" becomes "+12345678".
                    if (parameter.E164Format)
                    {
                        return System.Text.RegularExpressions.Regex.Replace(pn.ToString(), @"[\s()-]", string.Empty);
                    }
                    return pn.ToString();
                }
                else
                {
                    return value.ToString();
                }
            }
            else if (parameter.OnlyDigitsInReverseDirection == true)
            {
                TelteZa.TelFix.PhoneNumber pn = new TelteZa.TelFix.PhoneNumber(System.Convert.ToString(value), parameter);
                if (!pn.HasError)
                {
                    if (pn.CountryCode == parameter.OwnCountryCode)
                    {
                        return pn.NationalPrefix + pn.AreaCode + pn.SubscriberNumber + pn.ExtensionNumber;
                    }
                    else
                    {
                        return pn.InternationalPrefix + pn.CountryCode + pn.AreaCode + pn.SubscriberNumber + pn.ExtensionNumber;
                    }
                }
                else
                {
                    // Return the original value when the phone number is not parsable.
                    return value;
                }
            }
            else
            {
                return value;
            }
        }

        public object FromOutlookToDbValue(object value)
        {
            // Mirrors FromDbToOutlookValue with ToDb in place of ToOutlook; the branches behave
            // the same way.
            if (parameter.Direction == TransformDirection.Both || parameter.Direction == TransformDirection.ToDb)
            {
                TelteZa.TelFix.PhoneNumber pn = new TelteZa.TelFix.PhoneNumber(Convert.ToString(value), parameter);
                if (!pn.HasWarnings || !parameter.ParseOnlyWithoutWarnings)
                {
                    if (parameter.E164Format)
                    {
                        return System.Text.RegularExpressions.Regex.Replace(pn.ToString(), @"[\s()-]", string.Empty);
                    }
                    return pn.ToString();
                }
                else
                {
                    return value.ToString();
                }
            }
            else if (parameter.OnlyDigitsInReverseDirection == true)
            {
                TelteZa.TelFix.PhoneNumber pn = new TelteZa.TelFix.PhoneNumber(System.Convert.ToString(value), parameter);
                if (!pn.HasError)
                {
                    if (pn.CountryCode == parameter.OwnCountryCode)
                    {
                        return pn.NationalPrefix + pn.AreaCode + pn.SubscriberNumber + pn.ExtensionNumber;
                    }
                    else
                    {
                        return pn.InternationalPrefix + pn.CountryCode + pn.AreaCode + pn.SubscriberNumber + pn.ExtensionNumber;
                    }
                }
                else
                {
                    // Return the original value when the phone number is not parsable.
                    return value;
                }
            }
            else
            {
                return value;
            }
        }
    }
}
