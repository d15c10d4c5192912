/*
 * Replaces a value with the first match of a configured regular expression, or with a configured
 * default when nothing matches. The constructor copies pattern, option flags, direction and
 * default from the parameter, or from a default one, into fields. Each conversion call builds
 * RegexOptions from the three flags and matches against the value's string form. The direction
 * decides which of the two methods applies the match and which passes the value through.
 */
using System;
using System.Text.RegularExpressions;
using OutlookSyncDb.Data;

namespace OutlookSyncDb.Data
{
    public class RegexMatchTransformer : ITransformer
    {
        private string pattern;
        private bool ignoreCase;
        private bool multiLine;
        private bool singleLine;
        private TransformUniDirection direction;
        private string defaultValue;

        public RegexMatchTransformer(RegexMatchParameter parameter)
        {
            if (parameter != null)
            {
                pattern = parameter.Pattern;
                ignoreCase = parameter.IgnoreCase;
                multiLine = parameter.MultiLine;
                direction = parameter.OneWayDirection;
                defaultValue = parameter.DefaultValue;
                singleLine = parameter.Singleline;
            }
            else
            {
                RegexMatchParameter p = (RegexMatchParameter)GetDefaultParameter();
                pattern = p.Pattern;
                ignoreCase = p.IgnoreCase;
                multiLine = p.MultiLine;
                direction = p.OneWayDirection;
                defaultValue = p.DefaultValue;
                singleLine = p.Singleline;
            }
        }

        private object getValue(object value)
        {
            RegexOptions ops = RegexOptions.None;

            if (ignoreCase)
            {
                ops |= RegexOptions.IgnoreCase;
            }

            if (multiLine)
            {
                ops |= RegexOptions.Multiline;
            }

            if (singleLine)
            {
                ops |= RegexOptions.Singleline;
            }

            // Only the first match is used; later matches and capture groups are ignored.
            // Convert.ToString turns a null value into an empty string before matching.
            Match m = Regex.Match(Convert.ToString(value), pattern, ops);
            if (m.Success)
            {
                return m.Value;
            }
            else
            {
                return defaultValue;
            }
        }

        #region ITransformer Members

        public object FromDbToOutlookValue(object value)
        {
            // Every direction except ToDb applies the match here; ToDb leaves the value as it is.
            if (direction != TransformUniDirection.ToDb)
            {
                return getValue(value);
            }
            else
            {
                return value;
            }
        }

        #endregion

        #region ITransformer Members

        public object FromOutlookToDbValue(object value)
        {
            // The mirror rule: every direction except ToOutlook applies the match.
            if (direction != TransformUniDirection.ToOutlook)
            {
                return getValue(value);
            }
            else
            {
                return value;
            }
        }

        #endregion

        #region ITransformer Members


        public BaseParameter GetDefaultParameter()
        {
            return new RegexMatchParameter();
        }

        #endregion
    }
}
