// Stand-in for System.DirectoryServices.Protocols: attributes with their values (strings as UTF-8, byte arrays as
// they are), the entries a search returns, and the controls the program sends (paged results, permissive modify).
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.DirectoryServices.Protocols
{
    public class DirectoryAttribute
    {
        private readonly List<byte[]> values;

        public DirectoryAttribute(string name, params object[] values)
        {
            Name = name;
            // A value that is not a byte array is kept as the UTF-8 of its invariant text, so the
            // int 5 becomes "5" and a null becomes no bytes, where the library class accepts only
            // strings, byte arrays and Uris and throws for other types and for null.
            this.values = values.Select(x => x as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(x, CultureInfo.InvariantCulture))).ToList();
        }

        internal DirectoryAttribute(BerNode attribute)
        {
            var parts = attribute.Children;
            Name = parts[0].Text;
            values = parts[1].Children.Select(x => x.Value).ToList();
        }

        public string Name { get; set; }

        /// <summary>The values as strings (UTF-8) when <paramref name="valuesType"/> is string, else as byte arrays.</summary>
        public object[] GetValues(Type valuesType)
        {
            if (valuesType == typeof(string))
            {
                return values.Select(x => Encoding.UTF8.GetString(x)).ToArray();
            }
            // Any type other than string gives byte arrays here, where the library class throws
            // ArgumentException for any type but string and byte[].
            return values.Select(x => (byte[])x.Clone()).ToArray();
        }

        internal byte[] Encode() => Ber.Seq(0x30, Ber.Str(0x04, Name), Ber.Seq(0x31, values.Select(x => Ber.Tlv(0x04, x))));
    }

    public class DirectoryAttributeCollection : List<DirectoryAttribute>
    {
    }

    public class SearchResultEntry
    {
        internal SearchResultEntry(BerNode entry)
        {
            var parts = entry.Children;
            DistinguishedName = parts[0].Text;
            Attributes = new SearchResultAttributeCollection(parts[1].Children.Select(x => new DirectoryAttribute(x)));
        }

        public string DistinguishedName { get; }

        public SearchResultAttributeCollection Attributes { get; }
    }

    /// <summary>An entry's attributes by name, the names compared without case as LDAP does.</summary>
    public class SearchResultAttributeCollection
    {
        private readonly Dictionary<string, DirectoryAttribute> attributes = new Dictionary<string, DirectoryAttribute>(StringComparer.OrdinalIgnoreCase);

        internal SearchResultAttributeCollection(IEnumerable<DirectoryAttribute> list)
        {
            foreach (var attribute in list)
            {
                attributes[attribute.Name] = attribute;
            }
        }

        public ICollection AttributeNames => attributes.Keys;

        public bool Contains(string attributeName) => attributes.ContainsKey(attributeName);

        /// <summary>
        /// An absent name throws KeyNotFoundException here, where the library class gives null, so
        /// callers check Contains first.
        /// </summary>
        public DirectoryAttribute this[string attributeName] => attributes[attributeName];
    }

    public class DirectoryControl
    {
        internal const string PagedResultsOid = "1.2.840.113556.1.4.319";
        private readonly byte[] value;

        internal DirectoryControl(string type, byte[] value, bool isCritical)
        {
            Type = type;
            this.value = value;
            IsCritical = isCritical;
        }

        public string Type { get; }

        public bool IsCritical { get; }

        internal virtual byte[] GetValue() => value;

        internal byte[] Encode() => Ber.Seq(0x30, Ber.Str(0x04, Type), IsCritical ? Ber.Bool(0x01, true) : null, GetValue() == null ? null : Ber.Tlv(0x04, GetValue()));

        internal static DirectoryControl Decode(BerNode control)
        {
            var parts = control.Children;
            var value = parts.FirstOrDefault(x => x.Tag == 0x04 && x != parts[0])?.Value;
            if (parts[0].Text == PagedResultsOid && value != null)
            {
                var paged = new BerNode { Value = value }.Children[0].Children;
                return new PageResultResponseControl((int)paged[0].Integer, paged[1].Value);
            }
            return new DirectoryControl(parts[0].Text, value, parts.Any(x => x.Tag == 0x01 && x.Value[0] != 0));
        }
    }

    public class DirectoryControlCollection : List<DirectoryControl>
    {
    }

    /// <summary>Asks for the search results page by page (RFC 2696); the cookie of a response asks for the next page.</summary>
    public class PageResultRequestControl : DirectoryControl
    {
        public PageResultRequestControl(int pageSize) : base(PagedResultsOid, null, true)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; set; }

        public byte[] Cookie { get; set; } = new byte[0];

        internal override byte[] GetValue() => Ber.Seq(0x30, Ber.Int(0x02, PageSize), Ber.Tlv(0x04, Cookie ?? new byte[0]));
    }

    public class PageResultResponseControl : DirectoryControl
    {
        internal PageResultResponseControl(int totalCount, byte[] cookie) : base(PagedResultsOid, null, false)
        {
            TotalCount = totalCount;
            Cookie = cookie;
        }

        /// <summary>Empty when the last page has been sent.</summary>
        public byte[] Cookie { get; }

        public int TotalCount { get; }
    }

    /// <summary>Lets a modify that adds a value already there, or deletes one not there, succeed.</summary>
    public class PermissiveModifyControl : DirectoryControl
    {
        public PermissiveModifyControl() : base("1.2.840.113556.1.4.1413", null, false)
        {
        }
    }
}
