/*
 * Turns enum values into resource texts and back. ConvertTo goes through getText and ConvertFrom
 * through fromText, and both reach the resources only through lookup. Anything they cannot handle
 * falls to EnumConverter. For [Flags] enums, an unnamed value is split into its set members, and a
 * comma list is parsed part by part and ORed together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace TelteZa.Shared.Localization
{
    /// <summary>
    /// An enum converter that shows each value by its text in a resource ("EnumName_Value", e.g.
    /// "SyncDirection_Both"), in the current UI culture (the texts are for the user), and reads such texts back. A value without a text shows by
    /// its name. Flags combinations show as the texts of their flags, joined with ", ".
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        /// <summary>
        /// May be null; lookup then finds no texts, and every value shows by its name.
        /// </summary>
        private readonly ResourceManager resourceManager;
        /// <summary>
        /// True only for [Flags] enums; it gates the comma handling in both directions.
        /// </summary>
        private readonly bool isFlags;

        public ResourceEnumConverter(Type type, ResourceManager resourceManager) : base(type)
        {
            this.resourceManager = resourceManager;
            isFlags = type.IsDefined(typeof(FlagsAttribute), false);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
            {
                return getText(value, culture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                // The whole trimmed text is tried first, so a resource text containing a comma
                // still matches as one value.
                object found = fromText(text.Trim(), culture);
                if (found != null)
                    return found;
                // Example: with Read=1 and Write=4, "Read, Write" gives 5. A part matching no text
                // or name goes to EnumConverter, whose exception is not caught here.
                if (isFlags && text.Contains(","))
                {
                    ulong bits = 0;
                    foreach (var part in text.Split(','))
                    {
                        object partValue = fromText(part.Trim(), culture) ?? base.ConvertFrom(context, culture, part.Trim());
                        bits |= Convert.ToUInt64(partValue, CultureInfo.InvariantCulture);
                    }
                    return Enum.ToObject(EnumType, bits);
                }
            }
            // Non-strings and unmatched texts fall back here, and the untrimmed value is passed
            // on.
            return base.ConvertFrom(context, culture, value);
        }

        private string getText(object value, CultureInfo culture)
        {
            // A defined value takes its own text first, including a defined combination.
            string name = Enum.GetName(EnumType, value);
            if (name != null)
                return lookup(name, culture) ?? name;

            if (isFlags)
            {
                ulong bits = Convert.ToUInt64(value, CultureInfo.InvariantCulture);
                var parts = new List<string>();
                foreach (object flag in Enum.GetValues(EnumType))
                {
                    ulong flagBits = Convert.ToUInt64(flag, CultureInfo.InvariantCulture);
                    // Every nonzero member whose bits are all set is listed, combined members too.
                    // Bits that no member covers are dropped when something was found, and
                    // value.ToString() is used when nothing was.
                    if (flagBits != 0 && (bits & flagBits) == flagBits)
                    {
                        string flagName = Enum.GetName(EnumType, flag);
                        parts.Add(lookup(flagName, culture) ?? flagName);
                    }
                }
                if (parts.Count > 0)
                    return string.Join(", ", parts);
            }
            return value.ToString();
        }

        private object fromText(string text, CultureInfo culture)
        {
            // The first member whose resource text (current culture, case ignored) or name
            // (ordinal, case ignored) equals the text wins; the result is null when none does.
            foreach (object enumValue in Enum.GetValues(EnumType))
            {
                string name = Enum.GetName(EnumType, enumValue);
                string localized = lookup(name, culture);
                if (string.Equals(localized, text, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(name, text, StringComparison.OrdinalIgnoreCase))
                {
                    return enumValue;
                }
            }
            return null;
        }

        private string lookup(string valueName, CultureInfo culture)
        {
            if (resourceManager == null)
                return null;
            try
            {
                // The culture parameter is unused, since the current UI culture is always asked;
                // an empty text counts as missing, like a missing resource file.
                string text = resourceManager.GetString(EnumType.Name + "_" + valueName, CultureInfo.CurrentUICulture);
                return string.IsNullOrEmpty(text) ? null : text;
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
