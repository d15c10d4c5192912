/*
 * Extension helpers that read one attribute of an LDAP search result as bytes or as strings. They
 * return null when the entry is null, the name is blank or the attribute is absent. The
 * single-value getters take the first value. GetStringAttributeValue instead joins all values when
 * more than one is present and a non-empty separator is given, e.g. a and b with "; " give "a; b".
 */
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Linq;

namespace OutlookSyncDb.Ldap
{
    public static class SearchResultEntryExtensions
    {
        public static byte[] GetByteAttributeValue(this SearchResultEntry entry, string name)
        {
            var vals = GetByteAttributeValues(entry, name);
            // An empty value array also yields null.
            if (vals != null && vals.Any())
            {
                return vals[0];
            }
            return null;
        }

        public static byte[][] GetByteAttributeValues(this SearchResultEntry entry, string name)
        {
            if (!string.IsNullOrWhiteSpace(name) && entry != null)
            {
                if (entry.Attributes.Contains(name))
                {
                    // Values are returned as raw bytes, one array per value.
                    return (byte[][])entry.Attributes[name].GetValues(typeof(byte[]));
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        public static string GetStringAttributeValue(this SearchResultEntry entry, string name, string joinSeparator = null)
        {
            var vals = GetStringAttributeValues(entry, name);
            if (vals != null && vals.Count > 0)
            {
                // With one value, or with no separator, only the first value is returned even when
                // more exist.
                if (vals.Count > 1 && !string.IsNullOrEmpty(joinSeparator))
                {
                    return string.Join(joinSeparator, vals);
                }
                return vals[0];
            }
            return null;
        }

        public static List<string> GetStringAttributeValues(this SearchResultEntry entry, string name)
        {
            if (!string.IsNullOrWhiteSpace(name) && entry != null)
            {
                if (entry.Attributes.Contains(name))
                {
                    // The library converts each value to text.
                    return new List<string>((string[])entry.Attributes[name].GetValues(typeof(string)));
                }
                else
                {
                    return null;
                }
            }
            return null;
        }
    }
}
