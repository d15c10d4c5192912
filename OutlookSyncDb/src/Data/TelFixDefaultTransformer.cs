/*
 * Normalizes phone numbers with a phone-number parser in the configured direction, and can
 * optionally rebuild them from their parsed parts in the opposite direction. The constructor keeps
 * the given parameter or a default one, and picks the parse settings once. Both conversion methods
 * have the same shape and differ only in which TransformDirection values count as their forward
 * direction.
 */
using System;
using TelteZa.TelFix;

namespace OutlookSyncDb.Data
{
    class TelFixDefaultTransformer : OutlookSyncDb.Data.ITransformer
    {
        private OutlookSyncDb.Data.TelFixDefaultParameter parameter;
        private IParseSettings settings;

        #region ITransformer Members

        public OutlookSyncDb.Data.BaseParameter GetDefaultParameter()
        {
            return new OutlookSyncDb.Data.TelFixDefaultParameter();
        }

        #endregion

        public TelFixDefaultTransformer(OutlookSyncDb.Data.TelFixDefaultParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (OutlookSyncDb.Data.TelFixDefaultParameter)GetDefaultParameter();
            }

            // Settings are chosen once per instance: the OEM settings whenever they are set,
            // otherwise the application default.
            if (Oem.OemHelpers.Settings.TelFixSettings == null)
            {
                settings = Common.AppSettings.Default.TelFixParseSettings;
            }
            else
            {
                settings = Oem.OemHelpers.Settings.TelFixSettings;
            }
        }

        #region ITransformer Members

        public object FromDbToOutlookValue(object value)
        {
            if (parameter.Direction == OutlookSyncDb.Data.TransformDirection.Both || parameter.Direction == OutlookSyncDb.Data.TransformDirection.ToOutlook)
            {
                PhoneNumber pn = new PhoneNumber(Convert.ToString(value), settings);

                // With ParseOnlyWithoutWarnings, a number that parsed with warnings is returned as
                // its original text instead of the formatted form. Without the flag, the parser's
                // formatted text is used even when there were warnings.
                if (pn.HasWarnings && parameter.ParseOnlyWithoutWarnings)
                {
                    return value.ToString();
                }
                else
                {
                    return pn.ToString();
                }
            }
            else
            {
                // In the reverse direction without OnlyDigitsInReverseDirection, the value passes
                // through untouched.
                if (parameter.OnlyDigitsInReverseDirection)
                {
                    PhoneNumber pn = new PhoneNumber(Convert.ToString(value), settings);

                    // A number in the own country code is rebuilt from national prefix, area code,
                    // subscriber number and extension. Any other country puts international prefix
                    // and country code before the same parts. A number the parser flags with an
                    // error is returned unchanged.
                    if (!pn.HasError)
	                {
                        if (pn.CountryCode == settings.OwnCountryCode)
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
                        return value;
                    }
                }

                return value;
            }
        }

        #endregion

        #region ITransformer Members

        public object FromOutlookToDbValue(object value)
        {
            // The same logic as FromDbToOutlookValue, but with Both or ToDb as the forward
            // direction, so with Both neither method reaches its reverse branch.
            if (parameter.Direction == OutlookSyncDb.Data.TransformDirection.Both || parameter.Direction == OutlookSyncDb.Data.TransformDirection.ToDb)
            {
                PhoneNumber pn = new PhoneNumber(Convert.ToString(value), settings);

                if (pn.HasWarnings && parameter.ParseOnlyWithoutWarnings)
                {
                    return value.ToString();
                }
                else
                {
                    return pn.ToString();
                }
            }
            else
            {
                if (parameter.OnlyDigitsInReverseDirection)
                {
                    PhoneNumber pn = new PhoneNumber(Convert.ToString(value), settings);

                    if (!pn.HasError)
                    {
                        if (pn.CountryCode == settings.OwnCountryCode)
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
                        return value;
                    }
                }

                return value;
            }
        }

        #endregion
    }
}
