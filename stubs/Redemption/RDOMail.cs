// Stand-in for Redemption (RDO): RDOMail, the item of a store folder, with its attachments, recipients, links and
// user properties. An item keeps its properties in a bag (typed properties by name, MAPI tags and named properties
// through the Fields indexer) and writes it to one XML file on Save.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>Base interface of MAPI objects.</summary>
    public interface _MAPIProp
    {
    }

    /// <summary>Interface of a message.</summary>
    public interface IRDOMail : _MAPIProp
    {
    }

    /// <summary>A message (any item) of a store folder.</summary>
    public class RDOMail : IRDOMail
    {
        internal StoreData Store;
        internal string FolderId;
        internal string ObjectId;
        internal bool IsSaved;

        private readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> dirty = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private byte[] changeKey;
        internal readonly List<AttachmentData> AttachmentList = new List<AttachmentData>();
        internal readonly List<RecipientData> RecipientList = new List<RecipientData>();
        internal readonly List<LinkData> LinkList = new List<LinkData>();
        internal readonly List<FolderFieldData> UserPropertyList = new List<FolderFieldData>();
        internal readonly List<RecipientData> MemberList = new List<RecipientData>();

        internal RDOMail()
        {
        }

        // ---- creating, loading, saving ------------------------------------------------------------------------

        internal static RDOMail New(string messageClass)
        {
            string mc = messageClass ?? "IPM.Note";
            RDOMail item;
            if (mc.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDOContactItem();
            }
            else if (mc.StartsWith("IPM.DistList", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDODistListItem();
            }
            else if (mc.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDOAppointmentItem();
            }
            else if (mc.StartsWith("IPM.Task", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDOTaskItem();
            }
            else if (mc.StartsWith("IPM.Activity", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDOJournalItem();
            }
            else if (mc.StartsWith("IPM.StickyNote", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDONoteItem();
            }
            else
            {
                item = new RDOMail();
            }
            item.props["MessageClass"] = mc;
            return item;
        }

        internal static RDOMail Create(StoreData store, string folderId, string messageClass)
        {
            var item = New(messageClass);
            item.Store = store;
            item.FolderId = folderId;
            item.ObjectId = StoreRoot.NewId();
            item.OnCreated();
            return item;
        }

        /// <summary>Reads a saved item, or returns null when its file is gone.</summary>
        internal static RDOMail Load(StoreData store, string folderId, string objectId)
        {
            var x = StoreRoot.ReadXml(Path.Combine(store.FolderDir(folderId), objectId + ".xml"));
            if (x == null)
            {
                return null;
            }
            var item = New(StoreRoot.Attr(x, "Class", "IPM.Note"));
            item.Store = store;
            item.FolderId = folderId;
            item.ObjectId = objectId;
            item.IsSaved = true;
            string ck = StoreRoot.Attr(x, "ChangeKey");
            item.changeKey = ck.Length > 0 ? StoreRoot.FromHex(ck) : null;
            foreach (var p in x.Elements("P"))
            {
                object value = PropValues.FromXml(p, out string key);
                item.props[key] = value;
            }
            foreach (var r in x.Elements("R"))
            {
                item.RecipientList.Add(RecipientData.FromXml(r));
            }
            foreach (var m in x.Elements("M"))
            {
                item.MemberList.Add(RecipientData.FromXml(m));
            }
            foreach (var a in x.Elements("A"))
            {
                item.AttachmentList.Add(AttachmentData.FromXml(a));
            }
            foreach (var l in x.Elements("L"))
            {
                item.LinkList.Add(new LinkData { EntryID = StoreRoot.Attr(l, "EntryID"), Name = StoreRoot.Attr(l, "Name") });
            }
            foreach (var u in x.Elements("U"))
            {
                item.UserPropertyList.Add(new FolderFieldData
                {
                    Name = StoreRoot.Attr(u, "Name"),
                    Type = (rdoUserPropertyType)int.Parse(StoreRoot.Attr(u, "Type", "1"), CultureInfo.InvariantCulture),
                    DisplayFormat = int.Parse(StoreRoot.Attr(u, "DisplayFormat", "0"), CultureInfo.InvariantCulture)
                });
            }
            return item;
        }

        /// <summary>Called once when a new item is made, before any caller sets a property.</summary>
        internal virtual void OnCreated()
        {
        }

        /// <summary>Called before each save.</summary>
        internal virtual void OnSaving()
        {
        }

        /// <summary>Writes the item to its folder; an occurrence of a series is kept as an exception of the series.</summary>
        public void Save()
        {
            if (this is RDOAppointmentItem occurrence && occurrence.Series != null)
            {
                occurrence.Series.SaveOccurrence(occurrence, dirty);
                dirty.Clear();
                return;
            }
            DateTime now = DateTime.Now;
            bool onlyReadFlag = IsSaved && dirty.Count > 0 && dirty.All(k => string.Equals(k, nameof(UnRead), StringComparison.OrdinalIgnoreCase));
            OnSaving();
            if (!IsSaved)
            {
                props["CreationTime"] = now;
                props["OutlookVersion"] = "16.0";
                props["OutlookInternalVersion"] = 160000;
            }
            if (!onlyReadFlag || changeKey == null)
            {
                changeKey = NextChangeKey(changeKey);
                props["LastModificationTime"] = now;
                props[PropKeys.LastModifierName] = Store.UserName;
            }
            // Save writes the whole item, with its properties, recipients, members, attachments,
            // links and user properties, to one XML file named after ObjectId in the folder's
            // directory. Redemption instead commits the message to its MAPI store.
            var x = new XElement("Message",
                new XAttribute("Class", MessageClass),
                new XAttribute("ChangeKey", StoreRoot.ToHex(changeKey)),
                props.Where(p => p.Value != null).OrderBy(p => p.Key, StringComparer.OrdinalIgnoreCase).Select(p => PropValues.ToXml(p.Key, p.Value)),
                RecipientList.Select(r => r.ToXml("R")),
                MemberList.Select(r => r.ToXml("M")),
                AttachmentList.Select(a => a.ToXml()),
                LinkList.Select(l => new XElement("L", new XAttribute("EntryID", l.EntryID), new XAttribute("Name", l.Name ?? string.Empty))),
                UserPropertyList.Select(u => new XElement("U",
                    new XAttribute("Name", u.Name),
                    new XAttribute("Type", ((int)u.Type).ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("DisplayFormat", u.DisplayFormat.ToString(CultureInfo.InvariantCulture)))));
            string dir = Store.FolderDir(FolderId);
            Directory.CreateDirectory(dir);
            StoreRoot.WriteXml(Path.Combine(dir, ObjectId + ".xml"), x);
            IsSaved = true;
            dirty.Clear();
        }

        /// <summary>
        /// The change key is made here, while a real MAPI store computes PR_CHANGE_KEY itself. The
        /// key has 22 bytes: the 16 bytes of the store Guid, then a 6-byte big-endian counter. The
        /// counter is the current UTC ticks divided by 10, kept to its low 48 bits, and never less
        /// than the previous key's counter plus 1. For example, if the previous key ends in 00 00
        /// 00 00 00 05 and the clock value is lower, the new key ends in 00 00 00 00 00 06.
        /// </summary>
        private byte[] NextChangeKey(byte[] previous)
        {
            long counter = DateTime.UtcNow.Ticks / 10;
            if (previous != null && previous.Length == 22)
            {
                long last = 0;
                for (int i = 16; i < 22; i++)
                {
                    last = (last << 8) | previous[i];
                }
                counter = Math.Max(counter & 0xFFFFFFFFFFFFL, last + 1);
            }
            var key = new byte[22];
            Array.Copy(StoreRoot.FromHex(Store.Guid), key, 16);
            for (int i = 21; i >= 16; i--)
            {
                key[i] = (byte)(counter & 0xFF);
                counter >>= 8;
            }
            return key;
        }

        /// <summary>Deletes the item: moved to Deleted Items with dfMoveToDeletedItems, removed otherwise.</summary>
        public void Delete(object DeleteFlags = null)
        {
            if (this is RDOAppointmentItem occurrence && occurrence.Series != null)
            {
                occurrence.Series.DeleteOccurrence(occurrence.OriginalStart);
                return;
            }
            var flags = DeleteFlags is redDeleteFlags f ? f : DeleteFlags is int i ? (redDeleteFlags)i : redDeleteFlags.dfSoftDelete;
            if (!IsSaved)
            {
                return;
            }
            string file = Path.Combine(Store.FolderDir(FolderId), ObjectId + ".xml");
            if (flags == redDeleteFlags.dfMoveToDeletedItems)
            {
                var deleted = Store.Folders().FirstOrDefault(x => x.DefaultFolder == (int)rdoDefaultFolders.olFolderDeletedItems);
                if (deleted != null && deleted.Id != FolderId)
                {
                    StoreRoot.Retry(() => File.Move(file, Path.Combine(Store.FolderDir(deleted.Id), ObjectId + ".xml")));
                    FolderId = deleted.Id;
                    return;
                }
            }
            StoreRoot.Retry(() => File.Delete(file));
            IsSaved = false;
        }

        // ---- property bag -------------------------------------------------------------------------------------

        internal object GetRaw(string key)
        {
            return props.TryGetValue(key, out object value) ? value : null;
        }

        internal void SetRaw(string key, object value)
        {
            value = PropValues.Normalize(value);
            if (value == null)
            {
                props.Remove(key);
            }
            else
            {
                props[key] = value;
            }
            dirty.Add(key);
        }

        internal IEnumerable<string> PropertyKeys
        {
            get { return props.Keys; }
        }

        /// <summary>Takes the current values as the saved ones (an occurrence starts from its series' values).</summary>
        internal void ClearDirty()
        {
            dirty.Clear();
        }

        internal void RemoveWhere(Func<string, bool> predicate)
        {
            foreach (string key in props.Keys.Where(predicate).ToList())
            {
                props.Remove(key);
                dirty.Add(key);
            }
        }

        internal string GetString(string key)
        {
            object v = GetRaw(key);
            return v == null ? string.Empty : v is string[] a ? string.Join(", ", a) : Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        internal int GetInt(string key, int fallback = 0)
        {
            object v = GetRaw(key);
            return v == null ? fallback : Convert.ToInt32(v, CultureInfo.InvariantCulture);
        }

        internal bool GetBool(string key, bool fallback = false)
        {
            object v = GetRaw(key);
            return v == null ? fallback : Convert.ToBoolean(v, CultureInfo.InvariantCulture);
        }

        internal DateTime GetDate(string key)
        {
            object v = GetRaw(key);
            return v == null ? PropValues.NoDate : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
        }

        /// <summary>A MAPI property by tag (int), DASL name or named-property key; binary values come back as a
        /// variant array of bytes, a property that is not set as null.</summary>
        [IndexerName("Fields")]
        public object this[object PropTag]
        {
            get
            {
                string key = PropKeys.Resolve(PropTag, Store);
                if (key == PropKeys.SourceKey)
                {
                    return PropValues.ToVariant(Store.SourceKeyOf(ObjectId));
                }
                if (key == PropKeys.ChangeKey)
                {
                    return changeKey == null ? null : PropValues.ToVariant(changeKey);
                }
                return PropValues.ToVariant(GetRaw(key));
            }
            set
            {
                string key = PropKeys.Resolve(PropTag, Store);
                if (key == PropKeys.SourceKey || key == PropKeys.ChangeKey)
                {
                    throw new COMException("MAPI_E_COMPUTED: read-only property", unchecked((int)0x8004011A));
                }
                SetRaw(key, value);
            }
        }

        /// <summary>The id of a named property (in the upper 16 bits; the caller adds the property type).</summary>
        public int GetIDsFromNames(string GUID, object ID)
        {
            string key = ID is string name ? PropKeys.Named(GUID, name) : PropKeys.NamedId(GUID, Convert.ToInt32(ID, CultureInfo.InvariantCulture));
            return Store.GetNamedId(key) << 16;
        }

        /// <summary>Value of a property named in a restriction: a DASL name or tag, a property of the item, or a
        /// user property.</summary>
        internal object GetFilterValue(string name)
        {
            if (PropKeys.IsDasl(name))
            {
                string key = PropKeys.Resolve(name, Store);
                return key == PropKeys.SourceKey ? Store.SourceKeyOf(ObjectId) : key == PropKeys.ChangeKey ? changeKey : GetRaw(key);
            }
            var property = GetType().GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                return property.GetValue(this, null);
            }
            return GetRaw(PropKeys.Named(PropKeys.PublicStrings, name));
        }

        // ---- identity -----------------------------------------------------------------------------------------

        public string EntryID
        {
            get { return Store.EntryIdOf(ObjectId); }
        }

        public string MessageClass
        {
            get { return GetString(nameof(MessageClass)); }
            set { SetRaw(nameof(MessageClass), value); }
        }

        public DateTime CreationTime
        {
            get { return IsSaved ? GetDate(nameof(CreationTime)) : DateTime.Now; }
        }

        public DateTime LastModificationTime
        {
            get { return IsSaved ? GetDate(nameof(LastModificationTime)) : DateTime.Now; }
        }

        /// <summary>
        /// Size is an estimate built from the bag, not a size reported by a store as in Redemption.
        /// It starts at 256, adds each attachment's byte count plus 64, then 2 per character of
        /// each string, the length of each byte array and 8 for any other value. For example, with
        /// no attachments, a Subject of "Hi" and one int property, the result is 256 + 4 + 8 = 268.
        /// </summary>
        public int Size
        {
            get
            {
                int size = 256 + AttachmentList.Sum(a => a.Data.Length + 64);
                foreach (object v in props.Values)
                {
                    size += v is string s ? s.Length * 2 : v is byte[] b ? b.Length : 8;
                }
                return size;
            }
        }

        public string OutlookVersion
        {
            get { return GetString(nameof(OutlookVersion)); }
        }

        public int OutlookInternalVersion
        {
            get { return GetInt(nameof(OutlookInternalVersion)); }
        }

        // ---- collections --------------------------------------------------------------------------------------

        public RDOAttachments Attachments
        {
            get { return new RDOAttachments(this); }
        }

        public RDORecipients Recipients
        {
            get { return new RDORecipients(this); }
        }

        public RDOLinks Links
        {
            get { return new RDOLinks(this); }
        }

        public RDOUserProperties UserProperties
        {
            get { return new RDOUserProperties(this); }
        }

        /// <summary>Names of the linked items (contacts), separated by "; ".</summary>
        internal string LinkNames
        {
            get { return string.Join("; ", LinkList.Select(l => l.Name)); }
        }

        private string RecipientNames(int type, string key)
        {
            var names = RecipientList.Where(r => r.Type == type).Select(r => string.IsNullOrEmpty(r.Name) ? r.Address : r.Name).ToList();
            return names.Count > 0 ? string.Join("; ", names) : GetString(key);
        }

        // ---- message properties -------------------------------------------------------------------------------

        public string To { get { return RecipientNames(1, nameof(To)); } set { SetRaw(nameof(To), value); } }
        public string CC { get { return RecipientNames(2, nameof(CC)); } set { SetRaw(nameof(CC), value); } }
        public string BCC { get { return RecipientNames(3, nameof(BCC)); } set { SetRaw(nameof(BCC), value); } }
        public string Subject { get { return GetString(nameof(Subject)); } set { SetRaw(nameof(Subject), value); } }
        public string ConversationTopic { get { return GetRaw(nameof(ConversationTopic)) == null ? Subject : GetString(nameof(ConversationTopic)); } }
        public string Body { get { return GetString(nameof(Body)); } set { SetRaw(nameof(Body), value); } }
        public string HTMLBody { get { return GetString(nameof(HTMLBody)); } set { SetRaw(nameof(HTMLBody), value); } }
        public string RTFBody { get { return GetString(nameof(RTFBody)); } set { SetRaw(nameof(RTFBody), value); } }
        public int BodyFormat { get { return GetInt(nameof(BodyFormat), 1); } set { SetRaw(nameof(BodyFormat), value); } }
        public string Categories { get { return GetString(nameof(Categories)); } set { SetRaw(nameof(Categories), value); } }
        public string Companies { get { return GetString(nameof(Companies)); } set { SetRaw(nameof(Companies), value); } }
        public string BillingInformation { get { return GetString(nameof(BillingInformation)); } set { SetRaw(nameof(BillingInformation), value); } }
        public string Mileage { get { return GetString(nameof(Mileage)); } set { SetRaw(nameof(Mileage), value); } }
        public string ConversationIndex { get { return GetString(nameof(ConversationIndex)); } set { SetRaw(nameof(ConversationIndex), value); } }
        public bool AlternateRecipientAllowed { get { return GetBool(nameof(AlternateRecipientAllowed), true); } set { SetRaw(nameof(AlternateRecipientAllowed), value); } }
        public bool AutoForwarded { get { return GetBool(nameof(AutoForwarded)); } set { SetRaw(nameof(AutoForwarded), value); } }
        public DateTime DeferredDeliveryTime { get { return GetDate(nameof(DeferredDeliveryTime)); } set { SetRaw(nameof(DeferredDeliveryTime), value); } }
        public bool DeleteAfterSubmit { get { return GetBool(nameof(DeleteAfterSubmit)); } set { SetRaw(nameof(DeleteAfterSubmit), value); } }
        public DateTime ExpiryTime { get { return GetDate(nameof(ExpiryTime)); } set { SetRaw(nameof(ExpiryTime), value); } }
        public DateTime FlagDueBy { get { return GetDate(nameof(FlagDueBy)); } set { SetRaw(nameof(FlagDueBy), value); } }
        public int FlagIcon { get { return GetInt(nameof(FlagIcon)); } set { SetRaw(nameof(FlagIcon), value); } }
        public string FlagRequest { get { return GetString(nameof(FlagRequest)); } set { SetRaw(nameof(FlagRequest), value); } }
        public int FlagStatus { get { return GetInt(nameof(FlagStatus)); } set { SetRaw(nameof(FlagStatus), value); } }
        public bool HidePaperClip { get { return GetBool(nameof(HidePaperClip)); } set { SetRaw(nameof(HidePaperClip), value); } }
        public int Importance { get { return GetInt(nameof(Importance), 1); } set { SetRaw(nameof(Importance), value); } }
        public int InternetCodepage { get { return GetInt(nameof(InternetCodepage), 65001); } set { SetRaw(nameof(InternetCodepage), value); } }
        public bool NoAging { get { return GetBool(nameof(NoAging)); } set { SetRaw(nameof(NoAging), value); } }
        public bool OriginatorDeliveryReportRequested { get { return GetBool(nameof(OriginatorDeliveryReportRequested)); } set { SetRaw(nameof(OriginatorDeliveryReportRequested), value); } }
        public bool ReadReceiptRequested { get { return GetBool(nameof(ReadReceiptRequested)); } set { SetRaw(nameof(ReadReceiptRequested), value); } }
        public string ReceivedByEntryID { get { return GetString(nameof(ReceivedByEntryID)); } set { SetRaw(nameof(ReceivedByEntryID), value); } }
        public string ReceivedByName { get { return GetString(nameof(ReceivedByName)); } set { SetRaw(nameof(ReceivedByName), value); } }
        public string ReceivedOnBehalfOfEntryID { get { return GetString(nameof(ReceivedOnBehalfOfEntryID)); } set { SetRaw(nameof(ReceivedOnBehalfOfEntryID), value); } }
        public string ReceivedOnBehalfOfName { get { return GetString(nameof(ReceivedOnBehalfOfName)); } set { SetRaw(nameof(ReceivedOnBehalfOfName), value); } }
        public DateTime ReceivedTime { get { return GetDate(nameof(ReceivedTime)); } set { SetRaw(nameof(ReceivedTime), value); } }
        public bool RecipientReassignmentProhibited { get { return GetBool(nameof(RecipientReassignmentProhibited)); } set { SetRaw(nameof(RecipientReassignmentProhibited), value); } }
        public bool ReminderOverrideDefault { get { return GetBool(nameof(ReminderOverrideDefault)); } set { SetRaw(nameof(ReminderOverrideDefault), value); } }
        public bool ReminderPlaySound { get { return GetBool(nameof(ReminderPlaySound)); } set { SetRaw(nameof(ReminderPlaySound), value); } }
        public bool ReminderSet { get { return GetBool(nameof(ReminderSet)); } set { SetRaw(nameof(ReminderSet), value); } }
        public string ReminderSoundFile { get { return GetString(nameof(ReminderSoundFile)); } set { SetRaw(nameof(ReminderSoundFile), value); } }
        public DateTime ReminderTime { get { return GetDate(nameof(ReminderTime)); } set { SetRaw(nameof(ReminderTime), value); } }
        public string ReplyRecipientNames { get { return GetString(nameof(ReplyRecipientNames)); } }
        public string SenderEmailAddress { get { return GetString(nameof(SenderEmailAddress)); } set { SetRaw(nameof(SenderEmailAddress), value); } }
        public string SenderEmailType { get { return GetString(nameof(SenderEmailType)); } set { SetRaw(nameof(SenderEmailType), value); } }
        public string SenderEntryID { get { return GetString(nameof(SenderEntryID)); } set { SetRaw(nameof(SenderEntryID), value); } }
        public string SenderName { get { return GetString(nameof(SenderName)); } set { SetRaw(nameof(SenderName), value); } }
        public int Sensitivity { get { return GetInt(nameof(Sensitivity)); } set { SetRaw(nameof(Sensitivity), value); } }
        public bool Sent { get { return GetBool(nameof(Sent)); } }
        public DateTime SentOn { get { return GetDate(nameof(SentOn)); } set { SetRaw(nameof(SentOn), value); } }
        public string SentOnBehalfOfEmailAddress { get { return GetString(nameof(SentOnBehalfOfEmailAddress)); } set { SetRaw(nameof(SentOnBehalfOfEmailAddress), value); } }
        public string SentOnBehalfOfEmailType { get { return GetString(nameof(SentOnBehalfOfEmailType)); } set { SetRaw(nameof(SentOnBehalfOfEmailType), value); } }
        public string SentOnBehalfOfEntryID { get { return GetString(nameof(SentOnBehalfOfEntryID)); } set { SetRaw(nameof(SentOnBehalfOfEntryID), value); } }
        public string SentOnBehalfOfName { get { return GetString(nameof(SentOnBehalfOfName)); } set { SetRaw(nameof(SentOnBehalfOfName), value); } }
        public bool Submitted { get { return GetBool(nameof(Submitted)); } }
        public bool UnRead { get { return GetBool(nameof(UnRead)); } set { SetRaw(nameof(UnRead), value); } }
        public string VotingOptions { get { return GetString(nameof(VotingOptions)); } set { SetRaw(nameof(VotingOptions), value); } }
    }

    // ---- data kept with an item ---------------------------------------------------------------------------------

    internal sealed class RecipientData
    {
        public string Name;
        public string Address;
        public string AddressType;
        public int Type;

        public XElement ToXml(string element)
        {
            return new XElement(element,
                new XAttribute("Name", Name ?? string.Empty),
                new XAttribute("Address", Address ?? string.Empty),
                new XAttribute("AddressType", AddressType ?? string.Empty),
                new XAttribute("Type", Type.ToString(CultureInfo.InvariantCulture)));
        }

        public static RecipientData FromXml(XElement x)
        {
            return new RecipientData
            {
                Name = StoreRoot.Attr(x, "Name"),
                Address = StoreRoot.Attr(x, "Address"),
                AddressType = StoreRoot.Attr(x, "AddressType"),
                Type = int.Parse(StoreRoot.Attr(x, "Type", "1"), CultureInfo.InvariantCulture)
            };
        }
    }

    internal sealed class AttachmentData
    {
        public string FileName = string.Empty;
        public string MimeTag = string.Empty;
        public string ContentID = string.Empty;
        public string ContentLocation = string.Empty;
        public bool Hidden;
        public DateTime Modified = DateTime.Now;
        public rdoAttachmentType Type = rdoAttachmentType.olByValue;
        public byte[] Data = new byte[0];

        public XElement ToXml()
        {
            return new XElement("A",
                new XAttribute("FileName", FileName ?? string.Empty),
                new XAttribute("MimeTag", MimeTag ?? string.Empty),
                new XAttribute("ContentID", ContentID ?? string.Empty),
                new XAttribute("ContentLocation", ContentLocation ?? string.Empty),
                new XAttribute("Hidden", Hidden ? "true" : "false"),
                new XAttribute("Modified", Modified.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture)),
                new XAttribute("Type", ((int)Type).ToString(CultureInfo.InvariantCulture)),
                Convert.ToBase64String(Data));
        }

        public static AttachmentData FromXml(XElement x)
        {
            return new AttachmentData
            {
                FileName = StoreRoot.Attr(x, "FileName"),
                MimeTag = StoreRoot.Attr(x, "MimeTag"),
                ContentID = StoreRoot.Attr(x, "ContentID"),
                ContentLocation = StoreRoot.Attr(x, "ContentLocation"),
                Hidden = StoreRoot.Attr(x, "Hidden") == "true",
                Modified = DateTime.ParseExact(StoreRoot.Attr(x, "Modified"), "yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture),
                Type = (rdoAttachmentType)int.Parse(StoreRoot.Attr(x, "Type", "1"), CultureInfo.InvariantCulture),
                Data = Convert.FromBase64String(x.Value)
            };
        }

        public static string MimeTagOf(string fileName)
        {
            switch (Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".png":
                    return "image/png";
                case ".gif":
                    return "image/gif";
                case ".bmp":
                    return "image/bmp";
                case ".txt":
                    return "text/plain";
                case ".htm":
                case ".html":
                    return "text/html";
                case ".pdf":
                    return "application/pdf";
                default:
                    return "application/octet-stream";
            }
        }
    }

    internal sealed class LinkData
    {
        public string EntryID;
        public string Name;
    }

    // ---- attachments --------------------------------------------------------------------------------------------

    /// <summary>The attachments of an item; changes are written with the item's Save.</summary>
    public class RDOAttachments : IRDOAttachments
    {
        private readonly RDOMail owner;

        internal RDOAttachments(RDOMail owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.AttachmentList.Count; }
        }

        /// <summary>Adds a file (path) or binary content (byte array) as an attachment.</summary>
        public RDOAttachment Add(object Source, [Optional] object Type, [Optional] object Position, [Optional] object DisplayName)
        {
            // The Type and Position arguments are ignored in this stub. Every attachment is kept
            // by value, and a Source that is neither a path nor a byte array throws.
            var data = new AttachmentData();
            switch (PropValues.Normalize(Source))
            {
                case byte[] bytes:
                    data.Data = bytes;
                    data.FileName = "Attachment";
                    break;
                case string path:
                    data.Data = File.ReadAllBytes(path);
                    data.FileName = Path.GetFileName(path);
                    data.Modified = File.GetLastWriteTime(path);
                    break;
                default:
                    throw new ArgumentException("An attachment source must be a file name or a byte array.", nameof(Source));
            }
            if (DisplayName is string name && name.Length > 0)
            {
                data.FileName = name;
            }
            data.MimeTag = AttachmentData.MimeTagOf(data.FileName);
            owner.AttachmentList.Add(data);
            owner.SetRaw("0x0E1B", owner.AttachmentList.Count > 0);
            return new RDOAttachment(owner, data);
        }

        public IEnumerator GetEnumerator()
        {
            return owner.AttachmentList.ToList().Select(a => new RDOAttachment(owner, a)).GetEnumerator();
        }

        public void Clear()
        {
            owner.AttachmentList.Clear();
            owner.SetRaw("0x0E1B", false);
        }
    }

    /// <summary>One attachment of an item.</summary>
    public class RDOAttachment
    {
        private readonly RDOMail owner;
        internal readonly AttachmentData Data;

        internal RDOAttachment(RDOMail owner, AttachmentData data)
        {
            this.owner = owner;
            Data = data;
        }

        private void Changed()
        {
            Data.Modified = DateTime.Now;
            owner.SetRaw("0x0E1B", true);
        }

        public rdoAttachmentType Type { get { return Data.Type; } }
        public string FileName { get { return Data.FileName; } set { Data.FileName = value ?? string.Empty; Changed(); } }
        public string MimeTag { get { return Data.MimeTag; } set { Data.MimeTag = value ?? string.Empty; Changed(); } }
        public string ContentID { get { return Data.ContentID; } set { Data.ContentID = value ?? string.Empty; Changed(); } }
        public string ContentLocation { get { return Data.ContentLocation; } set { Data.ContentLocation = value ?? string.Empty; Changed(); } }
        public bool Hidden { get { return Data.Hidden; } set { Data.Hidden = value; Changed(); } }
        public DateTime LastModificationTime { get { return Data.Modified; } }
        public int FileSize { get { return Data.Data.Length; } }
        public int Size { get { return Data.Data.Length; } }
        public byte[] AsArray { get { return (byte[])Data.Data.Clone(); } }

        public void SaveAsFile(string FileName)
        {
            File.WriteAllBytes(FileName, Data.Data);
        }
    }

    // ---- recipients ---------------------------------------------------------------------------------------------

    /// <summary>The recipients of an item (index from 1); changes are written with the item's Save.</summary>
    public class RDORecipients : IEnumerable
    {
        private readonly RDOMail owner;

        internal RDORecipients(RDOMail owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.RecipientList.Count; }
        }

        public RDORecipient this[int Index]
        {
            get { return new RDORecipient(owner.RecipientList[Index - 1]); }
        }

        /// <summary>Adds a "To" recipient whose name and address are the given text.</summary>
        public RDORecipient Add(object Name)
        {
            string text = Convert.ToString(Name, CultureInfo.InvariantCulture) ?? string.Empty;
            return AddEx(text, text, text.Contains("@") ? "SMTP" : string.Empty, 1);
        }

        public RDORecipient AddEx(string Name, string Address, string AddressType, int Type = 1)
        {
            var data = new RecipientData { Name = Name, Address = Address, AddressType = AddressType, Type = Type };
            owner.RecipientList.Add(data);
            owner.SetRaw("0x0E12", owner.RecipientList.Count);
            return new RDORecipient(data);
        }

        public void Remove(int Index)
        {
            owner.RecipientList.RemoveAt(Index - 1);
            owner.SetRaw("0x0E12", owner.RecipientList.Count);
        }

        public IEnumerator GetEnumerator()
        {
            return owner.RecipientList.ToList().Select(r => new RDORecipient(r)).GetEnumerator();
        }
    }

    /// <summary>One recipient; Type is 1 (To), 2 (CC) or 3 (BCC).</summary>
    public class RDORecipient
    {
        private readonly RecipientData data;

        internal RDORecipient(RecipientData data)
        {
            this.data = data;
        }

        /// <summary>
        /// This stub recipient exposes only Address and Type, while Redemption's RDORecipient has
        /// more members, such as Name.
        /// </summary>
        public string Address { get { return data.Address; } }
        public int Type { get { return data.Type; } }
    }

    // ---- links --------------------------------------------------------------------------------------------------

    /// <summary>The items (contacts) an item links to (index from 1); changes are written with the item's Save.</summary>
    public class RDOLinks : IEnumerable
    {
        private readonly RDOMail owner;

        internal RDOLinks(RDOMail owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.LinkList.Count; }
        }

        public RDOLink Item(int Index)
        {
            return new RDOLink(owner.LinkList[Index - 1]);
        }

        public RDOLink Add(object Item)
        {
            var linked = Item as RDOMail ?? throw new ArgumentException("A link needs an item.", nameof(Item));
            var data = new LinkData { EntryID = linked.EntryID, Name = linked is RDOContactItem c ? c.FullName : linked.Subject };
            owner.LinkList.Add(data);
            owner.SetRaw("Links", owner.LinkList.Count);
            return new RDOLink(data);
        }

        public void Clear()
        {
            owner.LinkList.Clear();
            owner.SetRaw("Links", null);
        }

        public IEnumerator GetEnumerator()
        {
            return owner.LinkList.ToList().Select(l => new RDOLink(l)).GetEnumerator();
        }
    }

    /// <summary>A link to another item.</summary>
    public class RDOLink
    {
        private readonly LinkData data;

        internal RDOLink(LinkData data)
        {
            this.data = data;
        }

        public string EntryID { get { return data.EntryID; } }
    }

    // ---- user properties ----------------------------------------------------------------------------------------

    /// <summary>The user properties of an item (index from 1). Their values are the item's named properties of
    /// the PS_PUBLIC_STRINGS set, so they read the same through the Fields indexer.</summary>
    public class RDOUserProperties : IEnumerable
    {
        private readonly RDOMail owner;

        internal RDOUserProperties(RDOMail owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.UserPropertyList.Count; }
        }

        /// <summary>A user property by position (from 1) or by name; null if there is none of that name.</summary>
        public RDOUserProperty this[object Index]
        {
            get
            {
                if (Index is string name)
                {
                    var hit = owner.UserPropertyList.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));
                    return hit == null ? null : new RDOUserProperty(owner, hit);
                }
                return new RDOUserProperty(owner, owner.UserPropertyList[Convert.ToInt32(Index, CultureInfo.InvariantCulture) - 1]);
            }
        }

        /// <summary>Adds (or returns) a user property; with AddToFolderFields the folder's field list gets it too.</summary>
        public RDOUserProperty Add(string Name, rdoUserPropertyType Type, bool AddToFolderFields = true, int DisplayFormat = 0)
        {
            var def = owner.UserPropertyList.FirstOrDefault(u => string.Equals(u.Name, Name, StringComparison.OrdinalIgnoreCase));
            if (def == null)
            {
                def = new FolderFieldData { Name = Name, Type = Type, DisplayFormat = DisplayFormat };
                owner.UserPropertyList.Add(def);
                owner.SetRaw("UserProperties", owner.UserPropertyList.Count);
            }
            if (AddToFolderFields)
            {
                var folder = owner.Store.Folder(owner.FolderId);
                if (folder != null && !folder.Fields.Any(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase)))
                {
                    folder.Fields.Add(new FolderFieldData { Name = Name, Type = Type, DisplayFormat = DisplayFormat });
                    folder.Save(owner.Store);
                }
            }
            return new RDOUserProperty(owner, def);
        }

        public IEnumerator GetEnumerator()
        {
            return owner.UserPropertyList.ToList().Select(u => new RDOUserProperty(owner, u)).GetEnumerator();
        }
    }

    /// <summary>One user property of an item.</summary>
    public class RDOUserProperty
    {
        private readonly RDOMail owner;
        private readonly FolderFieldData def;

        internal RDOUserProperty(RDOMail owner, FolderFieldData def)
        {
            this.owner = owner;
            this.def = def;
        }

        public string Name { get { return def.Name; } }
        public rdoUserPropertyType Type { get { return def.Type; } }

        public object Value
        {
            get { return owner.GetRaw(PropKeys.Named(PropKeys.PublicStrings, def.Name)); }
            set { owner.SetRaw(PropKeys.Named(PropKeys.PublicStrings, def.Name), value); }
        }
    }
}
