/*
 * Maps directory values to display text through a prepared table of LookupItem entries, toward
 * Outlook only. FromDbToOutlookValue sends each input string through GetLookupValues, which finds
 * the first entry whose key matches the whole string or the part a configured regex matches, and
 * formats that entry's value. It then joins the per-item results with the multi-key separator. The
 * reverse method throws, and the one-way members pass no raw value back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Transforms Ldap lookups
    /// </summary>
    public class LdapLookupTableTransformer: ITransformer, IOneWayTransformerParameter
    {
        LookupItem[] lookupArray = null;
        LdapLookupTableParameter parameter = null;

        public TransformUniDirection OneWayDirection
        {
            get { return TransformUniDirection.ToOutlook; }
        }

        public bool ReturnRawInReverse
        {
            get { return false; }
        }

        public LdapLookupTableTransformer(LdapLookupTableParameter parameter, LookupItem[] lookupArray)
        {
            this.lookupArray = lookupArray;
            this.parameter= parameter;
        }

        /// <summary>
        /// Accepts a sequence of strings or a single value, which must be a string; null input
        /// gives null here and therefore null from FromDbToOutlookValue.
        /// </summary>
        private List<string> GetLookupValues(object value)
        {
            IEnumerable<string> valueItems = null;
            if (value is IEnumerable<string>)
                valueItems = value as IEnumerable<string>;
            else if (value!=null)
                valueItems = new List<string> { (string)value };
            else
                return null;

            List<string> result = new List<string>();

            foreach (string valueItem in valueItems)
            {
                object foundValue = null;
                // Without a pattern, keys are compared with ordinal ==. With a pattern, the item's
                // first regex match is compared instead, or an empty string when nothing matches.
                // The first entry in table order wins, and no matching entry gives null.
                if (String.IsNullOrEmpty(parameter.RegexPattern))
                    foundValue = lookupArray.Where(x => (string)x.Key == valueItem).Select(x => x.Value).FirstOrDefault();
                else
                    foundValue = lookupArray.Where(x => Regex.Match(valueItem, parameter.RegexPattern).Value == (string)x.Key).Select(x => x.Value).FirstOrDefault();

                string realValue;

                if (String.IsNullOrEmpty(parameter.RegexPattern))
                {
                    // A multi-valued entry is joined with the result separator, or cut to its
                    // first value when no separator is set. A missing entry adds null, which
                    // String.Join later writes as empty text.
                    if (foundValue is IEnumerable<string>)
                    {
                        var foundValueEnumerable = foundValue as IEnumerable<string>;
                        if (!String.IsNullOrEmpty(parameter.MultiResultSeparator))
                        {
                            string separatorString = parameter.MultiResultSeparator;
                            if (parameter.UnescapeSeparatorText)
                                separatorString = System.Text.RegularExpressions.Regex.Unescape(separatorString);
                            realValue = String.Join(separatorString, foundValueEnumerable);
                        }
                        else
                            realValue = foundValueEnumerable.FirstOrDefault();
                    }
                    else
                        realValue = (string)foundValue;
                }
                else
                {
                    // With a pattern, a missing entry replaces the match with empty text, so "12
                    // Main" becomes " Main" rather than null.
                    if (foundValue is IEnumerable<string>)
                    {
                        var foundValueEnumerable = foundValue as IEnumerable<string>;
                        if (!String.IsNullOrEmpty(parameter.MultiResultSeparator))
                        {
                            string separatorString = parameter.MultiResultSeparator;
                            if (parameter.UnescapeSeparatorText)
                                separatorString = System.Text.RegularExpressions.Regex.Unescape(separatorString);

                            // Each value replaces the matched part inside the item and keeps the
                            // rest; for example pattern ^\d+, item "12 Main" and entry "12" →
                            // "Berlin" give "Berlin Main". Values act as replacement patterns, so
                            // $ sequences in them are expanded.
                            realValue = String.Join(separatorString,
                                foundValueEnumerable
                                .Select(x => Regex.Replace(valueItem, parameter.RegexPattern, x ?? String.Empty)));
                        }
                        else
                            realValue = Regex.Replace(valueItem, parameter.RegexPattern,
                                foundValueEnumerable.FirstOrDefault() ?? String.Empty);
                    }
                    else
                        realValue = Regex.Replace(valueItem, parameter.RegexPattern, (string)foundValue ?? String.Empty);
                }

                result.Add(realValue);
            }
            return result;
        }

        public object FromDbToOutlookValue(object value)
        {
            if (lookupArray == null)
                return null;

            List<string> lookupValues = GetLookupValues(value);
            if (lookupValues == null)
                return null;
            string multiKeySeparator = parameter.MultiKeySeparator;
            // When UnescapeSeparatorText is set, escapes such as \n or \t in either separator
            // become real characters before joining.
            if (parameter.UnescapeSeparatorText)
                multiKeySeparator = System.Text.RegularExpressions.Regex.Unescape(multiKeySeparator);
            return String.Join(multiKeySeparator, lookupValues);
        }

        public object FromOutlookToDbValue(object value)
        {
            throw new Exception("Ops, wrong direction!");
        }

        public BaseParameter GetDefaultParameter()
        {
            return new LdapLookupTableParameter();
        }
    }
}
