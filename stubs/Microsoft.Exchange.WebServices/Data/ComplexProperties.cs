// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the complex property values (bodies, string
// lists, addresses, attendees, contact dictionaries, group members, occurrence infos, extended properties).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>A value the stand-in's store can write as XML and read back (see <see cref="StoreXml"/>).</summary>
    internal interface IStoreValue
    {
        void Write(XElement element);
    }

    public sealed class MessageBody : IStoreValue
    {
        public MessageBody(BodyType bodyType, string text)
        {
            BodyType = bodyType;
            Text = text;
        }

        /// <summary>
        /// BodyType is internal in this stub, while the library's MessageBody exposes BodyType as a
        /// public property.
        /// </summary>
        internal BodyType BodyType { get; set; }
        public string Text { get; set; }

        public static implicit operator string(MessageBody messageBody) => messageBody?.Text;

        public override string ToString() => Text ?? string.Empty;

        void IStoreValue.Write(XElement element)
        {
            element.SetAttributeValue("bodyType", BodyType);
            element.Value = Text ?? string.Empty;
        }

        internal static MessageBody Read(XElement element) =>
            new MessageBody((BodyType)Enum.Parse(typeof(BodyType), (string)element.Attribute("bodyType")), element.Value);
    }

    public sealed class MimeContent : IStoreValue
    {
        internal MimeContent(string characterSet, byte[] content)
        {
            CharacterSet = characterSet;
            Content = content;
        }

        public string CharacterSet { get; set; }
        public byte[] Content { get; set; }

        /// <summary>
        /// This stub always decodes Content as UTF-8 and ignores CharacterSet, unlike the library,
        /// which decodes with the named character set.
        /// </summary>
        public override string ToString() => Content == null ? string.Empty : System.Text.Encoding.UTF8.GetString(Content);

        void IStoreValue.Write(XElement element)
        {
            element.SetAttributeValue("charset", CharacterSet);
            element.Value = Content == null ? string.Empty : Convert.ToBase64String(Content);
        }

        internal static MimeContent Read(XElement element) =>
            new MimeContent((string)element.Attribute("charset"), Convert.FromBase64String(element.Value));
    }

    public sealed class StringList : IEnumerable<string>, IStoreValue
    {
        private readonly List<string> items = new List<string>();

        public StringList() { }

        public StringList(IEnumerable<string> strings)
        {
            AddRange(strings);
        }

        public void Add(string s) => items.Add(s);

        public void AddRange(IEnumerable<string> strings)
        {
            if (strings != null)
                items.AddRange(strings);
        }

        public override string ToString() => string.Join(",", items);

        public IEnumerator<string> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        void IStoreValue.Write(XElement element)
        {
            foreach (var s in items)
                element.Add(new XElement("s", s));
        }

        internal static StringList Read(XElement element) => new StringList(element.Elements("s").Select(x => x.Value));
    }

    public class EmailAddress : IStoreValue
    {
        public EmailAddress() { }
        public EmailAddress(string smtpAddress) { Address = smtpAddress; }
        /// <summary>
        /// The name-and-address constructors are internal here, whereas the library's EmailAddress
        /// offers them publicly.
        /// </summary>
        internal EmailAddress(string name, string smtpAddress) { Name = name; Address = smtpAddress; }

        internal EmailAddress(string name, string address, string routingType)
        {
            Name = name;
            Address = address;
            RoutingType = routingType;
        }

        internal EmailAddress(string name, string address, string routingType, MailboxType mailboxType)
            : this(name, address, routingType)
        {
            MailboxType = mailboxType;
        }

        public string Name { get; set; }
        public string Address { get; set; }
        public string RoutingType { get; set; }
        /// <summary>
        /// MailboxType and Id are internal in this stub; the library's EmailAddress exposes both
        /// publicly.
        /// </summary>
        internal MailboxType? MailboxType { get; set; }
        internal ItemId Id { get; set; }

        public override string ToString() => string.IsNullOrEmpty(Name) ? Address ?? string.Empty : Name + " <" + Address + ">";

        void IStoreValue.Write(XElement element) => WriteAttributes(element);

        internal virtual void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("name", Name);
            element.SetAttributeValue("address", Address);
            element.SetAttributeValue("routingType", RoutingType);
            element.SetAttributeValue("mailboxType", MailboxType);
            element.SetAttributeValue("id", Id?.UniqueId);
        }

        internal void ReadAttributes(XElement element)
        {
            Name = (string)element.Attribute("name");
            Address = (string)element.Attribute("address");
            RoutingType = (string)element.Attribute("routingType");
            var mailboxType = (string)element.Attribute("mailboxType");
            if (mailboxType != null)
                MailboxType = (MailboxType)Enum.Parse(typeof(MailboxType), mailboxType);
            var id = (string)element.Attribute("id");
            if (id != null)
                Id = new ItemId(id);
        }

        internal static EmailAddress Read(XElement element)
        {
            var address = new EmailAddress();
            address.ReadAttributes(element);
            return address;
        }
    }

    public sealed class Attendee : EmailAddress
    {
        /// <summary>
        /// Both constructors are non-public here, so callers get attendees only through
        /// AttendeeCollection.Add; the library's Attendee has public parameterless and SMTP-address
        /// constructors.
        /// </summary>
        private Attendee() { }
        internal Attendee(string smtpAddress) : base(smtpAddress) { }

        public MeetingResponseType? ResponseType { get; set; }

        internal override void WriteAttributes(XElement element)
        {
            base.WriteAttributes(element);
            element.SetAttributeValue("response", ResponseType);
        }

        internal static new Attendee Read(XElement element)
        {
            var attendee = new Attendee();
            attendee.ReadAttributes(element);
            var response = (string)element.Attribute("response");
            if (response != null)
                attendee.ResponseType = (MeetingResponseType)Enum.Parse(typeof(MeetingResponseType), response);
            return attendee;
        }
    }

    /// <summary>Base of the list-shaped complex properties.</summary>
    public abstract class ComplexPropertyCollection<T> : IEnumerable<T>, IStoreValue
    {
        internal readonly List<T> Items = new List<T>();

        public int Count => Items.Count;
        public T this[int index] => Items[index];

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal abstract void WriteItem(XElement element, T item);

        void IStoreValue.Write(XElement element)
        {
            foreach (var item in Items)
            {
                var child = new XElement("i");
                WriteItem(child, item);
                element.Add(child);
            }
        }
    }

    public sealed class EmailAddressCollection : ComplexPropertyCollection<EmailAddress>
    {
        public EmailAddress Add(string smtpAddress) { var a = new EmailAddress(smtpAddress); Items.Add(a); return a; }
        public void Clear() => Items.Clear();
        public void RemoveAt(int index) => Items.RemoveAt(index);

        internal override void WriteItem(XElement element, EmailAddress item) => item.WriteAttributes(element);

        internal static EmailAddressCollection Read(XElement element)
        {
            var collection = new EmailAddressCollection();
            collection.Items.AddRange(element.Elements("i").Select(EmailAddress.Read));
            return collection;
        }
    }

    public sealed class AttendeeCollection : ComplexPropertyCollection<Attendee>
    {
        public Attendee Add(string smtpAddress) { var a = new Attendee(smtpAddress); Items.Add(a); return a; }
        public bool Remove(Attendee attendee) => Items.Remove(attendee);

        internal override void WriteItem(XElement element, Attendee item) => item.WriteAttributes(element);

        internal static AttendeeCollection Read(XElement element)
        {
            var collection = new AttendeeCollection();
            collection.Items.AddRange(element.Elements("i").Select(Attendee.Read));
            return collection;
        }
    }

    /// <summary>Base of the keyed contact properties (e-mail addresses, phone numbers, postal addresses, IM addresses).</summary>
    public abstract class DictionaryProperty<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>, IStoreValue
    {
        internal readonly SortedDictionary<TKey, TValue> Entries = new SortedDictionary<TKey, TValue>();

        public bool TryGetValue(TKey key, out TValue value) => Entries.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => Entries.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void SetEntry(TKey key, TValue value)
        {
            if (value == null)
                Entries.Remove(key);
            else
                Entries[key] = value;
        }

        internal abstract void WriteValue(XElement element, TValue value);

        void IStoreValue.Write(XElement element)
        {
            foreach (var entry in Entries)
            {
                var child = new XElement("e", new XAttribute("k", entry.Key));
                WriteValue(child, entry.Value);
                element.Add(child);
            }
        }

        internal static T Read<T>(XElement element, Func<XElement, TValue> readValue) where T : DictionaryProperty<TKey, TValue>, new()
        {
            var dictionary = new T();
            foreach (var child in element.Elements("e"))
                dictionary.Entries[(TKey)Enum.Parse(typeof(TKey), (string)child.Attribute("k"))] = readValue(child);
            return dictionary;
        }
    }

    public sealed class EmailAddressDictionary : DictionaryProperty<EmailAddressKey, EmailAddress>
    {
        public EmailAddress this[EmailAddressKey key]
        {
            get => Entries[key];
            set => SetEntry(key, value);
        }

        internal void Remove(EmailAddressKey key) => Entries.Remove(key);

        internal override void WriteValue(XElement element, EmailAddress value) => value.WriteAttributes(element);
    }

    public sealed class PhoneNumberDictionary : DictionaryProperty<PhoneNumberKey, string>
    {
        public string this[PhoneNumberKey key]
        {
            get => Entries[key];
            set => SetEntry(key, string.IsNullOrEmpty(value) ? null : value);
        }

        internal override void WriteValue(XElement element, string value) => element.Value = value;
    }

    internal sealed class ImAddressDictionary : DictionaryProperty<ImAddressKey, string>
    {
        internal override void WriteValue(XElement element, string value) => element.Value = value;
    }

    public sealed class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string CountryOrRegion { get; set; }
        public string PostalCode { get; set; }

        internal bool IsEmpty => string.IsNullOrEmpty(Street) && string.IsNullOrEmpty(City) && string.IsNullOrEmpty(State)
                                 && string.IsNullOrEmpty(CountryOrRegion) && string.IsNullOrEmpty(PostalCode);
    }

    public sealed class PhysicalAddressDictionary : DictionaryProperty<PhysicalAddressKey, PhysicalAddressEntry>
    {
        public PhysicalAddressEntry this[PhysicalAddressKey key]
        {
            get => Entries[key];
            set => SetEntry(key, value);
        }

        internal override void WriteValue(XElement element, PhysicalAddressEntry value)
        {
            element.SetAttributeValue("street", value.Street);
            element.SetAttributeValue("city", value.City);
            element.SetAttributeValue("state", value.State);
            element.SetAttributeValue("country", value.CountryOrRegion);
            element.SetAttributeValue("postalCode", value.PostalCode);
        }

        internal static PhysicalAddressEntry ReadEntry(XElement element) => new PhysicalAddressEntry
        {
            Street = (string)element.Attribute("street"),
            City = (string)element.Attribute("city"),
            State = (string)element.Attribute("state"),
            CountryOrRegion = (string)element.Attribute("country"),
            PostalCode = (string)element.Attribute("postalCode"),
        };
    }

    public sealed class CompleteName
    {
        internal CompleteName(Contact contact)
        {
            GivenName = contact.GivenName;
            MiddleName = contact.MiddleName;
            Surname = contact.Surname;
            Title = contact.GetValueOrDefault<string>(ContactSchema.Title);
            Suffix = contact.GetValueOrDefault<string>(ContactSchema.Suffix);
            // FullName is built here by joining the non-empty title, given, middle, surname and
            // suffix with single spaces, and those parts are private. The library's CompleteName
            // exposes each part publicly and takes FullName from the server. For example, given
            // "Ann" and surname "Lee" give "Ann Lee".
            FullName = string.Join(" ", new[] { Title, GivenName, MiddleName, Surname, Suffix }.Where(x => !string.IsNullOrEmpty(x)));
        }

        private string Title { get; }
        private string GivenName { get; }
        private string MiddleName { get; }
        private string Surname { get; }
        private string Suffix { get; }
        public string FullName { get; }
    }

    public sealed class GroupMember
    {
        internal GroupMember() { }
        public GroupMember(string name, string smtpAddress) { AddressInformation = new EmailAddress(name, smtpAddress); }
        internal GroupMember(ItemId contactGroupId) { AddressInformation = new EmailAddress { Id = contactGroupId, MailboxType = Data.MailboxType.ContactGroup }; }

        internal string Key { get; set; }
        public EmailAddress AddressInformation { get; set; }
    }

    public sealed class GroupMemberCollection : ComplexPropertyCollection<GroupMember>
    {
        public void Add(GroupMember member)
        {
            member.Key = member.Key ?? Guid.NewGuid().ToString("N");
            Items.Add(member);
        }

        public void AddContactGroup(ItemId contactGroupId) => Add(new GroupMember(contactGroupId));
        public bool Remove(GroupMember member) => Items.Remove(member);

        internal override void WriteItem(XElement element, GroupMember item)
        {
            element.SetAttributeValue("key", item.Key);
            item.AddressInformation?.WriteAttributes(element);
        }

        internal static GroupMemberCollection Read(XElement element)
        {
            var collection = new GroupMemberCollection();
            foreach (var child in element.Elements("i"))
                collection.Items.Add(new GroupMember { Key = (string)child.Attribute("key"), AddressInformation = EmailAddress.Read(child) });
            return collection;
        }
    }

    public sealed class OccurrenceInfo
    {
        /// <summary>
        /// Only End is kept; itemId, start and originalStart are dropped, while the library's
        /// OccurrenceInfo exposes ItemId, Start, End and OriginalStart.
        /// </summary>
        internal OccurrenceInfo(ItemId itemId, DateTime start, DateTime end, DateTime originalStart)
        {
            End = end;
        }

        public DateTime End { get; }
    }

    public sealed class OccurrenceInfoCollection : ComplexPropertyCollection<OccurrenceInfo>
    {
        internal OccurrenceInfoCollection(IEnumerable<OccurrenceInfo> items) { Items.AddRange(items); }

        internal override void WriteItem(XElement element, OccurrenceInfo item) { }
    }

    public sealed class DeletedOccurrenceInfo
    {
        internal DeletedOccurrenceInfo(DateTime originalStart) { OriginalStart = originalStart; }

        public DateTime OriginalStart { get; }
    }

    public sealed class DeletedOccurrenceInfoCollection : ComplexPropertyCollection<DeletedOccurrenceInfo>
    {
        internal DeletedOccurrenceInfoCollection(IEnumerable<DeletedOccurrenceInfo> items) { Items.AddRange(items); }

        internal override void WriteItem(XElement element, DeletedOccurrenceInfo item) { }
    }

    public sealed class ExtendedProperty
    {
        /// <summary>
        /// The property definition is dropped here, whereas the library's ExtendedProperty exposes
        /// it as PropertyDefinition.
        /// </summary>
        internal ExtendedProperty(ExtendedPropertyDefinition propertyDefinition, object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public sealed class ExtendedPropertyCollection : IEnumerable<ExtendedProperty>
    {
        private readonly List<ExtendedProperty> items;

        internal ExtendedPropertyCollection(IEnumerable<ExtendedProperty> items) { this.items = items.ToList(); }

        public ExtendedProperty this[int index] => items[index];

        public IEnumerator<ExtendedProperty> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
