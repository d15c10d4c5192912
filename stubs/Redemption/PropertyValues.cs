// Stand-in for Redemption (RDO): how MAPI property tags, DASL names and named properties map to the keys of an
// item's property bag, and how values are kept in the item files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>Keys of the property bag: typed properties by name, "0xIIII" for other tags, "{GUID}/name" or
    /// "{GUID}/#IIII" for named properties. The property type part of a tag is not part of the key.</summary>
    internal static class PropKeys
    {
        public const string PublicStrings = "{00020329-0000-0000-C000-000000000046}";
        public const string SourceKey = "0x65E0";
        public const string ChangeKey = "0x65E2";
        public const string LastModifierName = "0x3FFA";

        private const string MapiSchema = "schemas.microsoft.com/mapi/";

        private static readonly Dictionary<int, string> typedTags = new Dictionary<int, string>
        {
            { 0x001A, "MessageClass" },
            { 0x0037, "Subject" },
            { 0x1000, "Body" },
            { 0x3007, "CreationTime" },
            { 0x3008, "LastModificationTime" }
        };

        public static string Resolve(object tag, StoreData store)
        {
            switch (tag)
            {
                case string s:
                    return FromString(s, store);
                case int i:
                    return FromTag(i, store);
                case null:
                    throw new ArgumentNullException(nameof(tag));
                default:
                    return FromTag(unchecked((int)Convert.ToInt64(tag, CultureInfo.InvariantCulture)), store);
            }
        }

        public static string Named(string guid, string name)
        {
            return CanonicalGuid(guid) + "/" + name;
        }

        public static string NamedId(string guid, int id)
        {
            return CanonicalGuid(guid) + "/#" + id.ToString("X4");
        }

        public static bool IsDasl(string name)
        {
            return name.IndexOf(MapiSchema, StringComparison.OrdinalIgnoreCase) >= 0
                || Regex.IsMatch(name, "^0x[0-9A-Fa-f]{4,8}$");
        }

        private static string CanonicalGuid(string guid)
        {
            return new Guid(guid).ToString("B").ToUpperInvariant();
        }

        private static string FromTag(int tag, StoreData store)
        {
            int id = (tag >> 16) & 0xFFFF;
            if (id >= 0x8000)
            {
                return store?.NamedKeyOf(id) ?? "0x" + id.ToString("X4");
            }
            return typedTags.TryGetValue(id, out string name) ? name : "0x" + id.ToString("X4");
        }

        private static string FromString(string s, StoreData store)
        {
            int p = s.IndexOf(MapiSchema, StringComparison.OrdinalIgnoreCase);
            if (p >= 0)
            {
                string rest = s.Substring(p + MapiSchema.Length);
                if (rest.StartsWith("proptag/", StringComparison.OrdinalIgnoreCase))
                {
                    return FromTag(ParseHex(rest.Substring(8)), store);
                }
                int slash = rest.IndexOf('/');
                int slash2 = slash < 0 ? -1 : rest.IndexOf('/', slash + 1);
                if (slash2 > 0)
                {
                    string kind = rest.Substring(0, slash);
                    string guid = rest.Substring(slash + 1, slash2 - slash - 1);
                    string name = rest.Substring(slash2 + 1);
                    if (string.Equals(kind, "string", StringComparison.OrdinalIgnoreCase))
                    {
                        return Named(guid, Regex.Replace(name, "/0x[0-9A-Fa-f]{8}$", string.Empty));
                    }
                    if (string.Equals(kind, "id", StringComparison.OrdinalIgnoreCase))
                    {
                        string hex = name.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? name.Substring(2) : name;
                        return NamedId(guid, ParseHex(hex.Substring(0, Math.Min(4, hex.Length))));
                    }
                }
                throw new ArgumentException("Unknown property name: " + s);
            }
            if (Regex.IsMatch(s, "^0x[0-9A-Fa-f]{4,8}$"))
            {
                return FromTag(ParseHex(s.Substring(2).PadRight(8, '0')), store);
            }
            return s;
        }

        private static int ParseHex(string hex)
        {
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                hex = hex.Substring(2);
            }
            return unchecked((int)uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Property values: normalising what callers pass, and reading and writing them as XML.</summary>
    internal static class PropValues
    {
        public static readonly DateTime NoDate = new DateTime(4501, 1, 1);

        public static object Normalize(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                case Missing _:
                    return null;
                case DateTime d:
                    return DateTime.SpecifyKind(d, DateTimeKind.Unspecified);
                case Enum e:
                    return Convert.ToInt32(e, CultureInfo.InvariantCulture);
                case object[] a when a.Length > 0 && a.All(o => o is byte):
                    return a.Cast<byte>().ToArray();
                case object[] a:
                    return a.Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)).ToArray();
                case byte b:
                    return (int)b;
                case short s:
                    return (int)s;
                case ushort us:
                    return (int)us;
                case uint ui:
                    return (long)ui;
                case float f:
                    return (double)f;
                default:
                    return value;
            }
        }

        /// <summary>Binary values come out of the indexer as a variant array of bytes.</summary>
        public static object ToVariant(object value)
        {
            return value is byte[] bytes ? bytes.Cast<object>().ToArray() : value;
        }

        public static XElement ToXml(string key, object value)
        {
            string type;
            object content;
            switch (value)
            {
                case string s:
                    bool plain = true;
                    try
                    {
                        XmlConvert.VerifyXmlChars(s);
                    }
                    catch (XmlException)
                    {
                        plain = false;
                    }
                    type = plain ? "s" : "s64";
                    content = plain ? s : Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
                    break;
                case int i:
                    type = "i";
                    content = i.ToString(CultureInfo.InvariantCulture);
                    break;
                case long l:
                    type = "l";
                    content = l.ToString(CultureInfo.InvariantCulture);
                    break;
                case bool b:
                    type = "b";
                    content = b ? "true" : "false";
                    break;
                case DateTime d:
                    type = "d";
                    content = d.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                    break;
                case double f:
                    type = "f";
                    content = f.ToString("R", CultureInfo.InvariantCulture);
                    break;
                case decimal m:
                    type = "m";
                    content = m.ToString(CultureInfo.InvariantCulture);
                    break;
                case byte[] x:
                    type = "x";
                    content = Convert.ToBase64String(x);
                    break;
                case string[] a:
                    type = "a";
                    content = a.Select(v => new XElement("v", v));
                    break;
                default:
                    type = "s";
                    content = Convert.ToString(value, CultureInfo.InvariantCulture);
                    break;
            }
            return new XElement("P", new XAttribute("n", key), new XAttribute("t", type), content);
        }

        public static object FromXml(XElement p, out string key)
        {
            key = StoreRoot.Attr(p, "n");
            string text = p.Value;
            switch (StoreRoot.Attr(p, "t", "s"))
            {
                case "s64":
                    return Encoding.UTF8.GetString(Convert.FromBase64String(text));
                case "i":
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case "l":
                    return long.Parse(text, CultureInfo.InvariantCulture);
                case "b":
                    return text == "true";
                case "d":
                    return DateTime.ParseExact(text, "yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                case "f":
                    return double.Parse(text, CultureInfo.InvariantCulture);
                case "m":
                    return decimal.Parse(text, CultureInfo.InvariantCulture);
                case "x":
                    return Convert.FromBase64String(text);
                case "a":
                    return p.Elements("v").Select(v => v.Value).ToArray();
                default:
                    return text;
            }
        }
    }
}
