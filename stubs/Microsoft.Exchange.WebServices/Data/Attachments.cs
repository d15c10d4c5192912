// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): file and item attachments, kept inside the
// item's record in the stand-in's store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public abstract class Attachment
    {
        internal Attachment() { }

        internal Item Owner { get; set; }
        internal string Id { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public string ContentId { get; set; }
        public string ContentLocation { get; set; }
        public bool IsInline { get; set; }
        public DateTime LastModifiedTime { get; internal set; } = DateTime.UtcNow;
        public abstract int Size { get; }

        internal virtual void Write(XElement element)
        {
            element.SetAttributeValue("id", Id);
            element.SetAttributeValue("name", Name);
            element.SetAttributeValue("contentType", ContentType);
            element.SetAttributeValue("contentId", ContentId);
            element.SetAttributeValue("contentLocation", ContentLocation);
            element.SetAttributeValue("inline", IsInline ? "true" : null);
            element.SetAttributeValue("modified", StoreXml.DateText(LastModifiedTime.ToUniversalTime()));
        }

        internal void ReadCommon(XElement element)
        {
            Id = (string)element.Attribute("id");
            Name = (string)element.Attribute("name");
            ContentType = (string)element.Attribute("contentType");
            ContentId = (string)element.Attribute("contentId");
            ContentLocation = (string)element.Attribute("contentLocation");
            IsInline = (string)element.Attribute("inline") == "true";
            LastModifiedTime = StoreXml.ParseDate((string)element.Attribute("modified")).ToLocalTime();
        }
    }

    public sealed class FileAttachment : Attachment
    {
        internal FileAttachment() { }

        public byte[] Content { get; internal set; }
        internal bool IsContactPhoto { get; set; }
        public override int Size => Content?.Length ?? 0;

        /// <summary>The stand-in keeps the content with the item, so loading it only checks that it is there.</summary>
        public void Load()
        {
            if (Content == null)
                throw new ServiceResponseException(ServiceError.ErrorItemNotFound, "The attachment content isn't available.");
        }

        public void Load(string fileName)
        {
            Load();
            File.WriteAllBytes(fileName, Content);
        }

        internal override void Write(XElement element)
        {
            base.Write(element);
            element.SetAttributeValue("kind", "file");
            element.SetAttributeValue("contactPhoto", IsContactPhoto ? "true" : null);
            element.Value = Content == null ? string.Empty : Convert.ToBase64String(Content);
        }

        internal static FileAttachment Read(XElement element)
        {
            var attachment = new FileAttachment();
            attachment.ReadCommon(element);
            attachment.IsContactPhoto = (string)element.Attribute("contactPhoto") == "true";
            attachment.Content = Convert.FromBase64String(element.Value);
            return attachment;
        }

        internal static FileAttachment Create(string name, byte[] content) => new FileAttachment
        {
            Id = MailboxStore.NewId(),
            Name = name,
            Content = content,
            ContentType = "application/octet-stream",
        };
    }

    public class ItemAttachment : Attachment
    {
        private Item item;
        private XElement itemRecord;

        internal ItemAttachment() { }

        public Item Item
        {
            get
            {
                if (item == null && itemRecord != null && Owner != null)
                    item = Item.FromRecord(Owner.Service, null, itemRecord);
                return item;
            }
        }

        /// <summary>
        /// Size here is the character length of the attached item's XML, not the byte size Exchange
        /// reports.
        /// </summary>
        public override int Size => ItemRecordForWrite()?.ToString().Length ?? 0;

        /// <summary>
        /// The additional properties are ignored, whereas EWS requests them from the server
        /// together with the attached item.
        /// </summary>
        public void Load(params PropertyDefinitionBase[] additionalProperties)
        {
            if (Item == null)
                throw new ServiceResponseException(ServiceError.ErrorItemNotFound, "The attached item isn't available.");
        }

        private XElement ItemRecordForWrite()
        {
            if (item == null)
                return itemRecord;
            var record = new XElement("item", new XAttribute("kind", item.Kind));
            item.WriteChanges(record);
            return record;
        }

        internal override void Write(XElement element)
        {
            base.Write(element);
            element.SetAttributeValue("kind", "item");
            var record = ItemRecordForWrite();
            if (record != null)
                element.Add(record);
        }

        internal static ItemAttachment Read(XElement element)
        {
            var attachment = new ItemAttachment { itemRecord = element.Element("item") };
            attachment.ReadCommon(element);
            return attachment;
        }
    }

    public sealed class AttachmentCollection : ComplexPropertyCollection<Attachment>
    {
        internal Item Owner { get; set; }

        private T Add<T>(T attachment) where T : Attachment
        {
            attachment.Owner = Owner;
            Items.Add(attachment);
            return attachment;
        }

        public FileAttachment AddFileAttachment(string fileName) => AddFileAttachment(Path.GetFileName(fileName), fileName);

        private FileAttachment AddFileAttachment(string name, string fileName) => Add(FileAttachment.Create(name, File.ReadAllBytes(fileName)));

        public FileAttachment AddFileAttachment(string name, byte[] content) => Add(FileAttachment.Create(name, content));

        internal void AddContactPhoto(FileAttachment attachment)
        {
            attachment.IsContactPhoto = true;
            Add(attachment);
        }

        /// <summary>
        /// Remove is internal in this stub, whereas AttachmentCollection.Remove is public in the
        /// EWS Managed API.
        /// </summary>
        internal bool Remove(Attachment attachment) => Items.Remove(attachment);
        public void Clear() => Items.Clear();

        internal override void WriteItem(XElement element, Attachment item) => item.Write(element);

        internal static AttachmentCollection Read(XElement element)
        {
            var collection = new AttachmentCollection();
            foreach (var child in element.Elements("i"))
                collection.Items.Add((string)child.Attribute("kind") == "item" ? (Attachment)ItemAttachment.Read(child) : FileAttachment.Read(child));
            return collection;
        }

        internal void SetOwner(Item owner)
        {
            Owner = owner;
            foreach (var attachment in Items)
                attachment.Owner = owner;
        }
    }
}
