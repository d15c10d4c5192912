/*
 * Wraps a value in a composite format string in one direction and extracts it from such text in
 * the other. The parameter holds the format, which needs a {0} placeholder for extraction, plus a
 * ReverseDirection flag. The transformer falls back to "{0}" with ReverseDirection set. Without
 * the flag, database text is parsed and Outlook values are formatted; with it, the roles swap.
 * Extraction compares the literal text around the placeholder, treating doubled braces as escaped
 * single ones.
 */
using OutlookSyncDb.Localization;
using System;

namespace OutlookSyncDb.Data
{
    public class FormatStringParameter : BaseParameter
    {
        [LocalizedDescription("FormatStringParameter_Text")]
        [LocalizedDisplayName("FormatStringParameter_Text")]
        public string FormatString { get; set; }

        [LocalizedDescription("FormatStringParameter_ReverseDirection")]
        [LocalizedDisplayName("FormatStringParameter_ReverseDirection")]
        public bool ReverseDirection { get; set; }

        /// <summary>
        /// Produces text such as "Nr. {0} (reverse)", which also drives GetHashCodeForAnalyser.
        /// </summary>
        public override string ToString()
        {
            string reverse = string.Empty;
            if (ReverseDirection)
            {
                reverse = " (reverse)";
            }

            return string.Format("{0}{1}", FormatString, reverse);
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }

    class FormatStringTransformer : ITransformer
    {
        private FormatStringParameter parameter;

        public BaseParameter GetDefaultParameter()
        {
            return new FormatStringParameter { FormatString = "{0}", ReverseDirection = true };
        }

        public FormatStringTransformer(FormatStringParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (FormatStringParameter)GetDefaultParameter();
            }
        }

        private object getValueFromFormatedString(object value)
        {
            // Escaped braces become two underscores of the same length. The positions found below
            // then still line up with the original FormatString, and "{{0}}" is not mistaken for a
            // placeholder.
            string formatString = parameter.FormatString.Replace("{{", "__").Replace("}}", "__");

            int valueStartIndex = formatString.IndexOf("{0");
            if (valueStartIndex < 0)
            {
                return null;
            }

            // The first "}" after the placeholder ends it, so a format spec such as "{0:N2}" is
            // skipped as part of the placeholder.
            int valueEndIndex = formatString.IndexOf("}", valueStartIndex);
            if (valueStartIndex < valueEndIndex)
            {
                string valueString = System.Convert.ToString(value);
                // Takes the literal text before and after the placeholder and unescapes it. For
                // format "Nr. {0} EUR" and value "Nr. 42 EUR" this gives "Nr. " and " EUR", and
                // the middle part, "42", is returned as a string.
                string before = parameter.FormatString.Substring(0, valueStartIndex).Replace("{{", "{").Replace("}}", "}");
                string after = parameter.FormatString.Substring(valueEndIndex + 1).Replace("{{", "{").Replace("}}", "}");

                // Text that does not match the surrounding literals yields null rather than a
                // partial value.
                if (valueString.StartsWith(before) && valueString.EndsWith(after))
                {
                    return valueString.Substring(before.Length, valueString.Length - before.Length - after.Length);
                }
            }

            return null;
        }

        private object getFormatedString(object value)
        {
            // A null value is formatted as an empty string, so "Nr. {0}" yields "Nr. ".
            if (value != null)
            {
                return string.Format(parameter.FormatString, value);
            }
            else
            {
                return string.Format(parameter.FormatString, string.Empty);
            }
        }

        public object FromDbToOutlookValue(object value)
        {
            if (!parameter.ReverseDirection)
            {
                return getValueFromFormatedString(value);
            }
            else
            {
                return getFormatedString(value);
            }
        }

        public object FromOutlookToDbValue(object value)
        {
            if (parameter.ReverseDirection)
            {
                return getValueFromFormatedString(value);
            }
            else
            {
                return getFormatedString(value);
            }
        }
    }
}
