/*
 * Runs a regex replace on values that travel in the direction its parameter allows and returns the
 * value untouched in the other direction. Without a parameter it uses an empty pattern, which lets
 * values pass through in both directions.
 */
using System;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Replaces what a regular expression matches (Regex.Replace, $1 etc. allowed) in the direction the parameter
    /// names; a value without a match becomes the default value when one is set.
    /// </summary>
    public class RegexReplaceTransformer : ITransformer
    {
        private readonly RegexReplaceParameter parameter;

        public RegexReplaceTransformer(RegexReplaceParameter parameter)
        {
            this.parameter = parameter ?? (RegexReplaceParameter)GetDefaultParameter();
        }

        public BaseParameter GetDefaultParameter()
        {
            return new RegexReplaceParameter { Pattern = string.Empty, Replacement = string.Empty };
        }

        public object FromDbToOutlookValue(object value)
        {
            return parameter.OneWayDirection != TransformUniDirection.ToDb ? replace(value) : value;
        }

        public object FromOutlookToDbValue(object value)
        {
            return parameter.OneWayDirection != TransformUniDirection.ToOutlook ? replace(value) : value;
        }

        private object replace(object value)
        {
            // An empty pattern would match at every position, so it is treated as no rule at all.
            if (string.IsNullOrEmpty(parameter.Pattern))
                return value;

            RegexOptions options = RegexOptions.None;
            if (parameter.IgnoreCase)
                options |= RegexOptions.IgnoreCase;
            if (parameter.MultiLine)
                options |= RegexOptions.Multiline;
            if (parameter.Singleline)
                options |= RegexOptions.Singleline;

            // Convert.ToString turns a null object into an empty string, so null is matched as
            // empty text.
            string text = Convert.ToString(value) ?? string.Empty;
            var regex = new Regex(parameter.Pattern, options);
            // Without a match, a set default value replaces the value, else the original object
            // (not its text) comes back. Pattern (\d+)-(\d+) with replacement $2-$1 turns "12-34"
            // into "34-12", while "abc" gets the default.
            if (!regex.IsMatch(text))
                return string.IsNullOrEmpty(parameter.DefaultValue) ? value : parameter.DefaultValue;
            return regex.Replace(text, parameter.Replacement ?? string.Empty);
        }
    }
}
