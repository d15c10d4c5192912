// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): Item, the base of every mailbox item, with
// Bind/Load/Save/Update/Delete against the stand-in's store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class Item : ServiceObject
    {
        internal XElement Record;
        internal MailboxStore Store;
        internal ItemId ItemIdValue;

        internal Item(ExchangeService service) : base(service) { }

        internal virtual string Kind => "Item";
        internal virtual string DefaultItemClass => "IPM.Note";
        internal virtual WellKnownFolderName DefaultFolder => WellKnownFolderName.Drafts;

        public override bool IsNew => ItemIdValue == null;

        public ItemId Id => ItemIdValue;

        private FolderId ParentFolderId => Record?.Attribute("folder") == null ? null : new FolderId((string)Record.Attribute("folder"));

        public string Subject
        {
            get => GetValueOrDefault<string>(ItemSchema.Subject);
            set => SetValue(ItemSchema.Subject, value);
        }

        public MessageBody Body
        {
            get => GetValueOrDefault<MessageBody>(ItemSchema.Body);
            set => SetValue(ItemSchema.Body, value);
        }

        public StringList Categories
        {
            get => GetCollection<StringList>(ItemSchema.Categories);
            set => SetValue(ItemSchema.Categories, value);
        }

        public AttachmentCollection Attachments
        {
            get
            {
                var attachments = GetCollection<AttachmentCollection>(ItemSchema.Attachments);
                attachments.SetOwner(this);
                return attachments;
            }
        }

        public bool HasAttachments => Bag.TryGetValue(ItemSchema.Attachments.Key, out var value) && value is AttachmentCollection a && a.Count > 0;

        public DateTime DateTimeCreated => Service.FromStoreTime(CreatedUtc);

        public DateTime DateTimeSent => Bag.ContainsKey(ItemSchema.DateTimeSent.Key) ? GetValueOrDefault<DateTime>(ItemSchema.DateTimeSent) : DateTimeCreated;

        internal DateTime CreatedUtc => Record?.Attribute("createdTime") == null ? DateTime.UtcNow : new DateTime((long)Record.Attribute("createdTime"), DateTimeKind.Utc);

        public virtual string DisplayCc => GetValueOrDefault<string>(ItemSchema.DisplayCc) ?? string.Empty;
        public virtual string DisplayTo => GetValueOrDefault<string>(ItemSchema.DisplayTo) ?? string.Empty;

        public Importance Importance
        {
            get => Bag.ContainsKey(ItemSchema.Importance.Key) ? GetValueOrDefault<Importance>(ItemSchema.Importance) : Importance.Normal;
            set => SetValue(ItemSchema.Importance, value);
        }

        public string InReplyTo
        {
            get => GetValueOrDefault<string>(ItemSchema.InReplyTo);
            set => SetValue(ItemSchema.InReplyTo, value);
        }

        public bool IsReminderSet
        {
            get => GetValueOrDefault<bool>(ItemSchema.IsReminderSet);
            set => SetValue(ItemSchema.IsReminderSet, value);
        }

        public bool IsSubmitted => GetValueOrDefault<bool>(ItemSchema.IsSubmitted);

        public string ItemClass
        {
            get => GetValueOrDefault<string>(ItemSchema.ItemClass) ?? DefaultItemClass;
            set => SetValue(ItemSchema.ItemClass, value);
        }

        public MimeContent MimeContent
        {
            // When no MIME content is stored, this stub builds a short message from the subject
            // and body alone. In the library, the server supplies the item's full MIME content.
            get => GetValueOrDefault<MimeContent>(ItemSchema.MimeContent) ?? BuildMimeContent();
            set => SetValue(ItemSchema.MimeContent, value);
        }

        public DateTime ReminderDueBy
        {
            get => GetValueOrDefault<DateTime>(ItemSchema.ReminderDueBy);
            set => SetValue(ItemSchema.ReminderDueBy, value);
        }

        public int ReminderMinutesBeforeStart
        {
            get => Bag.ContainsKey(ItemSchema.ReminderMinutesBeforeStart.Key) ? GetValueOrDefault<int>(ItemSchema.ReminderMinutesBeforeStart) : 15;
            set => SetValue(ItemSchema.ReminderMinutesBeforeStart, value);
        }

        public Sensitivity Sensitivity
        {
            get => Bag.ContainsKey(ItemSchema.Sensitivity.Key) ? GetValueOrDefault<Sensitivity>(ItemSchema.Sensitivity) : Sensitivity.Normal;
            set => SetValue(ItemSchema.Sensitivity, value);
        }

        /// <summary>
        /// Here this is the character length of the stored record's unformatted XML. In the
        /// library, Size is the item's size in bytes as reported by the server.
        /// </summary>
        public int Size => Record?.ToString(SaveOptions.DisableFormatting).Length ?? 0;

        internal override object GetEffectiveValue(string key)
        {
            switch (key)
            {
                case "Id": return Id;
                case "ParentFolderId": return ParentFolderId;
                case "DateTimeCreated": return CreatedUtc;
                case "DateTimeSent": return Bag.TryGetValue(key, out var sent) ? sent : CreatedUtc;
                case "DateTimeReceived": return Bag.TryGetValue(key, out var received) ? received : CreatedUtc;
                case "LastModifiedTime": return Record?.Attribute("modified") == null ? CreatedUtc : new DateTime((long)Record.Attribute("modified"), DateTimeKind.Utc);
                case "ItemClass": return ItemClass;
                case "Sensitivity": return Sensitivity;
                case "Importance": return Importance;
                case "HasAttachments": return HasAttachments;
                case "Size": return Size;
                case "DisplayTo": return DisplayTo;
                case "DisplayCc": return DisplayCc;
                case "x|tag|0FFF|Binary": return Id == null ? null : System.Text.Encoding.UTF8.GetBytes(Id.UniqueId);
                default: return base.GetEffectiveValue(key);
            }
        }

        private MimeContent BuildMimeContent()
        {
            var text = "Subject: " + Subject + "\r\nContent-Type: " + (Body?.BodyType == BodyType.HTML ? "text/html" : "text/plain")
                       + "; charset=utf-8\r\n\r\n" + Body?.Text;
            return new MimeContent("UTF-8", System.Text.Encoding.UTF8.GetBytes(text));
        }

        #region extended properties

        /// <summary>
        /// This stub accepts any property definition and passes a non-extended one to the ordinary
        /// setter. The library's SetExtendedProperty accepts only an ExtendedPropertyDefinition.
        /// </summary>
        public void SetExtendedProperty(PropertyDefinitionBase propertyDefinition, object value)
        {
            if (propertyDefinition is ExtendedPropertyDefinition extended)
                SetExtended(extended, value);
            else
                SetValue((PropertyDefinition)propertyDefinition, value);
        }

        /// <summary>
        /// Like SetExtendedProperty here, this accepts any definition. A non-extended one is taken
        /// out of the bag and recorded as removed, whereas the library's method accepts only an
        /// ExtendedPropertyDefinition.
        /// </summary>
        public bool RemoveExtendedProperty(PropertyDefinitionBase propertyDefinition)
        {
            if (!(propertyDefinition is ExtendedPropertyDefinition extendedPropertyDefinition))
            {
                var had = Bag.Remove(propertyDefinition.Key);
                Removed.Add(propertyDefinition.Key);
                return had;
            }

            // The MAPI properties behind a contact's e-mail address entries: removing them removes the entry.
            if (this is Contact contact)
            {
                if (extendedPropertyDefinition.Is(DefaultExtendedPropertySet.Address, 0x8083))
                    contact.EmailAddresses.Remove(EmailAddressKey.EmailAddress1);
                else if (extendedPropertyDefinition.Is(DefaultExtendedPropertySet.Address, 0x8093))
                    contact.EmailAddresses.Remove(EmailAddressKey.EmailAddress2);
                else if (extendedPropertyDefinition.Is(DefaultExtendedPropertySet.Address, 0x80A3))
                    contact.EmailAddresses.Remove(EmailAddressKey.EmailAddress3);
            }

            return RemoveExtended(extendedPropertyDefinition);
        }

        #endregion

        #region bind and load

        /// <summary>
        /// Apart from its requested body type, the property set is ignored and every stored
        /// property is loaded. The library's Bind asks the server for just the properties in the
        /// set.
        /// </summary>
        public static Item Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            if (id == null || string.IsNullOrEmpty(id.UniqueId))
                throw new ArgumentNullException(nameof(id));
            if (Appointment.TryParseOccurrenceId(id.UniqueId, out var masterId, out var index))
                return Appointment.BindToOccurrence(service, new ItemId(masterId), index, propertySet);

            var (store, record) = service.FindItemRecord(id.UniqueId);
            var item = FromRecord(service, store, record);
            item.ApplyRequestedBodyType(propertySet);
            return item;
        }

        internal static T Bind<T>(ExchangeService service, ItemId id, PropertySet propertySet) where T : Item
        {
            var item = Bind(service, id, propertySet);
            if (item is T typed)
                return typed;
            throw new ServiceLocalException(string.Format("The item type returned by the service ({0}) isn't compatible with the requested item type ({1}).", item.GetType().Name, typeof(T).Name));
        }

        internal static Item FromRecord(ExchangeService service, MailboxStore store, XElement record)
        {
            Item item;
            switch ((string)record.Attribute("kind"))
            {
                case "Appointment": item = new Appointment(service); break;
                case "Contact": item = new Contact(service); break;
                case "ContactGroup": item = new ContactGroup(service); break;
                case "Task": item = new Task(service); break;
                case "EmailMessage": item = new EmailMessage(service); break;
                case "PostItem": item = new PostItem(service); break;
                default: item = new Item(service); break;
            }

            item.LoadRecord(store, record);
            return item;
        }

        internal virtual void LoadRecord(MailboxStore store, XElement record)
        {
            Store = store;
            Record = record;
            var id = (string)record.Attribute("id");
            ItemIdValue = id == null ? null : new ItemId(id) { ChangeKey = (string)record.Attribute("changeKey") };
            LoadBag(record);
        }

        /// <summary>
        /// As in Bind, the property set only chooses the body type and the record is reread whole.
        /// The library's Load fetches only the properties that the set names.
        /// </summary>
        public virtual void Load(PropertySet propertySet)
        {
            if (IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
            var (store, record) = Service.FindItemRecord(Id.UniqueId);
            LoadRecord(store, record);
            ApplyRequestedBodyType(propertySet);
        }

        internal void ApplyRequestedBodyType(PropertySet propertySet)
        {
            if (propertySet?.RequestedBodyType == null || !(Bag.TryGetValue(ItemSchema.Body.Key, out var value) && value is MessageBody body))
                return;
            if (body.BodyType == propertySet.RequestedBodyType.Value)
                return;
            var converted = propertySet.RequestedBodyType.Value == BodyType.Text
                ? new MessageBody(BodyType.Text, HtmlToText(body.Text))
                : new MessageBody(BodyType.HTML, "<html><body>" + WebUtility.HtmlEncode(body.Text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "<br>") + "</body></html>");
            Bag[ItemSchema.Body.Key] = converted;
            Snapshot[ItemSchema.Body.Key] = StoreXml.Fingerprint(converted);
        }

        internal static string HtmlToText(string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;
            var text = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</tr>|</li>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", string.Empty);
            text = WebUtility.HtmlDecode(text);
            return text.Trim();
        }

        #endregion

        #region save, update, delete

        public void Save(FolderId parentFolderId) => SaveNew(parentFolderId);

        /// <summary>Saves a new item (a meeting with its attendees); the stand-in sends no invitations.</summary>
        public void Save(FolderId parentFolderId, SendInvitationsMode sendInvitationsMode) => SaveNew(parentFolderId);

        internal virtual void SaveNew(FolderId parentFolderId)
        {
            if (!IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object already has an ID. To update this service object, use the Update() method instead.");
            var (store, folder) = Service.FindFolderRecord(parentFolderId ?? new FolderId(DefaultFolder));
            var record = new XElement("item",
                new XAttribute("id", MailboxStore.NewId()),
                new XAttribute("kind", Kind),
                new XAttribute("folder", (string)folder.Attribute("id")),
                new XAttribute("createdTime", DateTime.UtcNow.Ticks));
            if (!Bag.ContainsKey(ItemSchema.ItemClass.Key))
                Bag[ItemSchema.ItemClass.Key] = DefaultItemClass;
            PrepareForSave(true);
            WriteChanges(record);
            store.WriteItem(record);
            AfterWrite(store, record);
        }

        /// <summary>Sets the values the server fills in on save.</summary>
        internal virtual void PrepareForSave(bool isNew) { }

        internal void AfterWrite(MailboxStore store, XElement record)
        {
            Store = store;
            Record = record;
            ItemIdValue = new ItemId((string)record.Attribute("id")) { ChangeKey = (string)record.Attribute("changeKey") };
            MarkSaved();
        }

        public void Update(ConflictResolutionMode conflictResolutionMode) => UpdateItem(conflictResolutionMode);

        /// <summary>Updates the item (a meeting with its attendees); the stand-in sends no invitations or cancellations.</summary>
        public void Update(ConflictResolutionMode conflictResolutionMode, SendInvitationsOrCancellationsMode sendInvitationsOrCancellationsMode) =>
            UpdateItem(conflictResolutionMode);

        internal virtual void UpdateItem(ConflictResolutionMode conflictResolutionMode)
        {
            if (IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
            var (store, record) = Service.FindItemRecord(Id.UniqueId);
            using (store.Lock())
            {
                (store, record) = Service.FindItemRecord(Id.UniqueId);
                if (conflictResolutionMode == ConflictResolutionMode.NeverOverwrite && Id.ChangeKey != null
                    && Id.ChangeKey != (string)record.Attribute("changeKey"))
                    throw new ServiceResponseException(ServiceError.ErrorIrresolvableConflict, "The send or update operation could not be performed because the change key passed in the request does not match the current change key for the item.");
                PrepareForSave(false);
                var keys = WriteChanges(record);
                if (keys.Count == 0)
                {
                    AfterWrite(store, record);
                    return;
                }

                store.WriteItem(record, keys.All(x => x == EmailMessageSchema.IsRead.Key));
                AfterWrite(store, record);
            }
        }

        public void Delete(DeleteMode deleteMode) => DeleteItem(deleteMode);

        /// <summary>
        /// Both SoftDelete and HardDelete remove the record outright in this stub. On the server, a
        /// soft-deleted item stays recoverable.
        /// </summary>
        internal virtual void DeleteItem(DeleteMode deleteMode)
        {
            if (IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
            var (store, record) = Service.FindItemRecord(Id.UniqueId);
            if (deleteMode == DeleteMode.MoveToDeletedItems && !store.IsPublic)
            {
                var deletedItems = store.GetWellKnownFolder(WellKnownFolderName.DeletedItems);
                if ((string)record.Attribute("folder") != (string)deletedItems.Attribute("id"))
                {
                    record.SetAttributeValue("folder", (string)deletedItems.Attribute("id"));
                    store.WriteItem(record);
                    return;
                }
            }

            store.DeleteItem(record);
        }

        #endregion
    }
}
