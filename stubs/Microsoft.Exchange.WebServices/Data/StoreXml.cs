// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): how the stand-in's store writes property
// values as plain XML and reads them back.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    internal static class StoreXml
    {
        internal static string DateText(DateTime value) => value.Ticks.ToString(CultureInfo.InvariantCulture) + ":" + (int)value.Kind;

        internal static DateTime ParseDate(string text)
        {
            var parts = text.Split(':');
            return new DateTime(long.Parse(parts[0], CultureInfo.InvariantCulture), (DateTimeKind)int.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        /// <summary>Writes a value as an element named "p" with the key attribute k.</summary>
        internal static XElement Write(string key, object value)
        {
            var element = new XElement("p", new XAttribute("k", key));
            if (value == null)
            {
                element.SetAttributeValue("t", "null");
                return element;
            }

            string type;
            switch (value)
            {
                case string s: type = "string"; element.Value = s; break;
                case bool b: type = "bool"; element.Value = b ? "true" : "false"; break;
                case int i: type = "int"; element.Value = i.ToString(CultureInfo.InvariantCulture); break;
                case long l: type = "long"; element.Value = l.ToString(CultureInfo.InvariantCulture); break;
                case short sh: type = "short"; element.Value = sh.ToString(CultureInfo.InvariantCulture); break;
                case double d: type = "double"; element.Value = d.ToString("R", CultureInfo.InvariantCulture); break;
                case float f: type = "double"; element.Value = ((double)f).ToString("R", CultureInfo.InvariantCulture); break;
                case decimal m: type = "decimal"; element.Value = m.ToString(CultureInfo.InvariantCulture); break;
                case DateTime dt: type = "date"; element.Value = DateText(dt); break;
                case TimeSpan ts: type = "timespan"; element.Value = ts.Ticks.ToString(CultureInfo.InvariantCulture); break;
                case Guid g: type = "guid"; element.Value = g.ToString("D"); break;
                case byte[] bytes: type = "bytes"; element.Value = Convert.ToBase64String(bytes); break;
                case string[] strings: type = "strings"; element.Add(strings.Select(x => new XElement("s", x))); break;
                case int[] ints: type = "ints"; element.Value = string.Join(",", ints.Select(x => x.ToString(CultureInfo.InvariantCulture))); break;
                case TimeZoneInfo tz: type = "timezone"; element.Value = tz.ToSerializedString(); break;
                case ItemId itemId: type = "itemid"; element.Value = itemId.UniqueId ?? string.Empty; break;
                case FolderId folderId: type = "folderid"; element.Value = folderId.UniqueId ?? string.Empty; break;
                case Enum e: type = "enum:" + e.GetType().Name; element.Value = e.ToString(); break;
                case IStoreValue storeValue: type = value is Recurrence ? "Recurrence" : value.GetType().Name; storeValue.Write(element); break;
                default: throw new NotSupportedException("The stand-in's store can't keep values of type " + value.GetType());
            }

            element.SetAttributeValue("t", type);
            return element;
        }

        internal static object Read(XElement element)
        {
            var type = (string)element.Attribute("t");
            var text = element.Value;
            if (type.StartsWith("enum:", StringComparison.Ordinal))
            {
                var enumType = typeof(StoreXml).Assembly.GetType("Microsoft.Exchange.WebServices.Data." + type.Substring(5))
                               ?? Type.GetType("System." + type.Substring(5));
                return Enum.Parse(enumType, text);
            }

            switch (type)
            {
                case "null": return null;
                case "string": return text;
                case "bool": return text == "true";
                case "int": return int.Parse(text, CultureInfo.InvariantCulture);
                case "long": return long.Parse(text, CultureInfo.InvariantCulture);
                case "short": return short.Parse(text, CultureInfo.InvariantCulture);
                case "double": return double.Parse(text, CultureInfo.InvariantCulture);
                case "decimal": return decimal.Parse(text, CultureInfo.InvariantCulture);
                case "date": return ParseDate(text);
                case "timespan": return new TimeSpan(long.Parse(text, CultureInfo.InvariantCulture));
                case "guid": return new Guid(text);
                case "bytes": return Convert.FromBase64String(text);
                case "strings": return element.Elements("s").Select(x => x.Value).ToArray();
                case "ints": return text.Length == 0 ? new int[0] : text.Split(',').Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                case "timezone": return TimeZoneInfo.FromSerializedString(text);
                case "itemid": return new ItemId(text);
                case "folderid": return new FolderId(text);
                case nameof(MessageBody): return MessageBody.Read(element);
                case nameof(MimeContent): return MimeContent.Read(element);
                case nameof(StringList): return StringList.Read(element);
                case nameof(Attendee): return Attendee.Read(element);
                case nameof(EmailAddress): return EmailAddress.Read(element);
                case nameof(EmailAddressCollection): return EmailAddressCollection.Read(element);
                case nameof(AttendeeCollection): return AttendeeCollection.Read(element);
                case nameof(GroupMemberCollection): return GroupMemberCollection.Read(element);
                case nameof(EmailAddressDictionary): return DictionaryProperty<EmailAddressKey, EmailAddress>.Read<EmailAddressDictionary>(element, EmailAddress.Read);
                case nameof(PhoneNumberDictionary): return DictionaryProperty<PhoneNumberKey, string>.Read<PhoneNumberDictionary>(element, x => x.Value);
                case nameof(ImAddressDictionary): return DictionaryProperty<ImAddressKey, string>.Read<ImAddressDictionary>(element, x => x.Value);
                case nameof(PhysicalAddressDictionary): return DictionaryProperty<PhysicalAddressKey, PhysicalAddressEntry>.Read<PhysicalAddressDictionary>(element, PhysicalAddressDictionary.ReadEntry);
                case "Recurrence": return Recurrence.Read(element);
                case nameof(AttachmentCollection): return AttachmentCollection.Read(element);
                default: throw new NotSupportedException("Unknown value type in the stand-in's store: " + type);
            }
        }

        /// <summary>The text form of a value, used to tell whether a property changed since it was loaded.</summary>
        internal static string Fingerprint(object value) => Write("v", value).ToString(SaveOptions.DisableFormatting);
    }
}
