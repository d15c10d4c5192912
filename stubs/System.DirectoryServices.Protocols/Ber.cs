// Stand-in for System.DirectoryServices.Protocols: the BER encoding of LDAP v3 messages (RFC 4511) and of
// search filters given as RFC 4515 text.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace System.DirectoryServices.Protocols
{
    /// <summary>A BER element as read: its tag and its content octets.</summary>
    internal class BerNode
    {
        public int Tag;
        public byte[] Value;

        public List<BerNode> Children
        {
            get
            {
                var list = new List<BerNode>();
                var i = 0;
                while (i < Value.Length)
                {
                    list.Add(Ber.Parse(Value, ref i));
                }
                return list;
            }
        }

        public long Integer => Value.Aggregate(Value.Length > 0 && Value[0] >= 0x80 ? -1L : 0L, (n, b) => (n << 8) | b);

        public string Text => Encoding.UTF8.GetString(Value);
    }

    internal static class Ber
    {
        public static byte[] Tlv(int tag, byte[] content)
        {
            var n = content.Length;
            var length = n < 0x80 ? new[] { (byte)n }
                : n < 0x100 ? new byte[] { 0x81, (byte)n }
                : n < 0x10000 ? new byte[] { 0x82, (byte)(n >> 8), (byte)n }
                : new byte[] { 0x84, (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
            return new[] { (byte)tag }.Concat(length).Concat(content).ToArray();
        }

        public static byte[] Seq(int tag, IEnumerable<byte[]> parts) => Tlv(tag, parts.Where(x => x != null).SelectMany(x => x).ToArray());

        public static byte[] Seq(int tag, params byte[][] parts) => Seq(tag, (IEnumerable<byte[]>)parts);

        public static byte[] Int(int tag, long value)
        {
            var bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)value);
                value >>= 8;
            }
            while (!(value == 0 && bytes[0] < 0x80 || value == -1 && bytes[0] >= 0x80));
            return Tlv(tag, bytes.ToArray());
        }

        public static byte[] Str(int tag, string value) => Tlv(tag, Encoding.UTF8.GetBytes(value ?? string.Empty));

        public static byte[] Bool(int tag, bool value) => Tlv(tag, new[] { value ? (byte)0xFF : (byte)0 });

        public static BerNode Parse(byte[] data, ref int i)
        {
            var node = new BerNode { Tag = data[i++] };
            var length = (int)data[i++];
            if (length >= 0x80)
            {
                var count = length & 0x7F;
                length = 0;
                while (count-- > 0)
                {
                    length = (length << 8) | data[i++];
                }
            }
            node.Value = new byte[length];
            Array.Copy(data, i, node.Value, 0, length);
            i += length;
            return node;
        }

        /// <summary>Reads one whole element (an LDAP message) from the stream.</summary>
        public static BerNode Read(Stream stream)
        {
            var head = ReadFully(stream, 2);
            var extra = head[1] >= 0x80 ? ReadFully(stream, head[1] & 0x7F) : new byte[0];
            var length = extra.Length == 0 ? head[1] : extra.Aggregate(0, (n, b) => (n << 8) | b);
            return new BerNode { Tag = head[0], Value = ReadFully(stream, length) };
        }

        private static byte[] ReadFully(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int done = 0, n; done < count; done += n)
            {
                if ((n = stream.Read(buffer, done, count - done)) == 0)
                {
                    throw new IOException("The LDAP server closed the connection.");
                }
            }
            return buffer;
        }

        #region Filters (RFC 4515 text to RFC 4511 Filter)

        public static byte[] Filter(string text)
        {
            text = (text ?? string.Empty).Trim();
            if (!text.StartsWith("("))
            {
                text = "(" + text + ")";
            }
            var i = 0;
            var filter = Filter(text, ref i);
            if (i != text.Length)
            {
                throw new LdapException(87, "The search filter is invalid.", text);
            }
            return filter;
        }

        private static byte[] Filter(string s, ref int i)
        {
            if (i >= s.Length || s[i++] != '(')
            {
                throw new LdapException(87, "The search filter is invalid.", s);
            }
            byte[] result;
            var c = i < s.Length ? s[i] : ')';
            if (c == '&' || c == '|' || c == '!')
            {
                i++;
                var parts = new List<byte[]>();
                while (i < s.Length && s[i] == '(')
                {
                    parts.Add(Filter(s, ref i));
                }
                result = Seq(c == '&' ? 0xA0 : c == '|' ? 0xA1 : 0xA2, parts);
            }
            else
            {
                var end = s.IndexOf(')', i);
                result = Item(end < 0 ? string.Empty : s.Substring(i, end - i), s);
                i = end < 0 ? s.Length : end;
            }
            if (i >= s.Length || s[i++] != ')')
            {
                throw new LdapException(87, "The search filter is invalid.", s);
            }
            return result;
        }

        private static byte[] Item(string item, string filter)
        {
            var eq = item.IndexOf('=');
            if (eq < 1)
            {
                throw new LdapException(87, "The search filter is invalid.", filter);
            }
            var value = item.Substring(eq + 1);
            var op = item[eq - 1];
            var attribute = "~<>:".IndexOf(op) >= 0 ? item.Substring(0, eq - 1) : item.Substring(0, eq);
            switch (op)
            {
                case '~': return Seq(0xA8, Str(0x04, attribute), Tlv(0x04, Unescape(value)));
                case '>': return Seq(0xA5, Str(0x04, attribute), Tlv(0x04, Unescape(value)));
                case '<': return Seq(0xA6, Str(0x04, attribute), Tlv(0x04, Unescape(value)));
                case ':':
                    // extensible match: [attr][:dn][:rule]:=value
                    var parts = attribute.Split(':');
                    var rule = parts.Skip(1).FirstOrDefault(x => !x.Equals("dn", StringComparison.OrdinalIgnoreCase));
                    return Seq(0xA9, rule == null ? null : Str(0x81, rule), parts[0].Length == 0 ? null : Str(0x82, parts[0]),
                        Tlv(0x83, Unescape(value)), parts.Skip(1).Any(x => x.Equals("dn", StringComparison.OrdinalIgnoreCase)) ? Bool(0x84, true) : null);
            }
            if (value == "*")
            {
                return Str(0x87, attribute);
            }
            if (value.IndexOf('*') < 0)
            {
                return Seq(0xA3, Str(0x04, attribute), Tlv(0x04, Unescape(value)));
            }
            var pieces = value.Split('*');
            var subs = pieces.Select((x, n) => x.Length == 0 ? null : Tlv(n == 0 ? 0x80 : n == pieces.Length - 1 ? 0x82 : 0x81, Unescape(x)));
            return Seq(0xA4, Str(0x04, attribute), Seq(0x30, subs));
        }

        /// <summary>The octets of a filter value: \XX escapes are bytes, the rest UTF-8.</summary>
        private static byte[] Unescape(string value)
        {
            var bytes = new List<byte>();
            var run = new StringBuilder();
            for (var i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 2 < value.Length && Uri.IsHexDigit(value[i + 1]) && Uri.IsHexDigit(value[i + 2]))
                {
                    bytes.AddRange(Encoding.UTF8.GetBytes(run.ToString()));
                    run.Clear();
                    bytes.Add(Convert.ToByte(value.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    run.Append(value[i]);
                }
            }
            bytes.AddRange(Encoding.UTF8.GetBytes(run.ToString()));
            return bytes.ToArray();
        }

        #endregion
    }
}
