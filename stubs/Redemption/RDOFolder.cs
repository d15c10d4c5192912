// Stand-in for Redemption (RDO): folders of a store with their items, sub-folders and folder fields, the MAPI
// table query over a folder's items, and the ICS synchroniser (changes since the state a previous call returned).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Redemption
{
    /// <summary>A folder of a store.</summary>
    public class RDOFolder
    {
        internal readonly StoreData StoreData;
        internal readonly string Id;

        internal RDOFolder(StoreData store, string id)
        {
            StoreData = store;
            Id = id;
        }

        internal FolderData Data
        {
            get { return StoreData.Folder(Id) ?? throw StoreRoot.NotFound("folder " + EntryID); }
        }

        public string Name
        {
            get { return Data.Name; }
            set
            {
                var data = Data;
                data.Name = value;
                data.Save(StoreData);
            }
        }

        public string EntryID
        {
            get { return StoreData.EntryIdOf(Id); }
        }

        public string StoreID
        {
            get { return StoreData.EntryId; }
        }

        public string FolderPath
        {
            get { return StoreData.FolderPath(Data); }
        }

        public rdoDefaultItemType DefaultItemType
        {
            get { return Data.ItemType; }
        }

        public RDOItems Items
        {
            get { return new RDOItems(this, new List<Restriction>()); }
        }

        public RDOFolders Folders
        {
            get { return new RDOFolders(this); }
        }

        public RDOStore Store
        {
            get { return RDOStore.Wrap(StoreData); }
        }

        public RDOFolderFields FolderFields
        {
            get { return new RDOFolderFields(Data.Fields); }
        }

        /// <summary>Incremental (ICS) synchronisation of the folder's items.</summary>
        public RDOFolderSynchronizer ExchangeSynchonizer
        {
            get { return new RDOFolderSynchronizer(this); }
        }

        /// <summary>A MAPI property of the folder (PR_SOURCE_KEY, PR_ENTRYID, PR_DISPLAY_NAME).</summary>
        [IndexerName("Fields")]
        public object this[object PropTag]
        {
            get
            {
                switch (PropKeys.Resolve(PropTag, StoreData))
                {
                    case PropKeys.SourceKey:
                        return PropValues.ToVariant(StoreData.SourceKeyOf(Id));
                    case "0x0FFF":
                        return PropValues.ToVariant(StoreRoot.FromHex(EntryID));
                    case "0x3001":
                        return Name;
                    default:
                        return null;
                }
            }
        }

        internal static RDOFolder2 Wrap(StoreData store, FolderData folder)
        {
            return new RDOFolder2(store, folder.Id);
        }
    }

    /// <summary>A folder (the extended interface; every folder the stand-in hands out is one).</summary>
    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(StoreData store, string id) : base(store, id)
        {
        }
    }

    /// <summary>The sub-folders of a folder.</summary>
    public class RDOFolders : IRDOFolders
    {
        private readonly RDOFolder parent;

        internal RDOFolders(RDOFolder parent)
        {
            this.parent = parent;
        }

        private IEnumerable<FolderData> Children
        {
            get
            {
                return parent.StoreData.Folders()
                    .Where(f => string.Equals(f.ParentId, parent.Id, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(f => f.Name, StringComparer.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>Creates a sub-folder; Type (an rdoDefaultFolders value) gives its item type, else the parent's.</summary>
        public RDOFolder Add(string Name, object Type = null)
        {
            if (Children.Any(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase)))
            {
                throw StoreRoot.Collision("a folder named " + Name + " exists");
            }
            rdoDefaultItemType itemType = parent.Data.ItemType;
            if (PropValues.Normalize(Type) is int kind)
            {
                switch ((rdoDefaultFolders)kind)
                {
                    case rdoDefaultFolders.olFolderCalendar:
                        itemType = rdoDefaultItemType.olAppointmentItem;
                        break;
                    case rdoDefaultFolders.olFolderContacts:
                        itemType = rdoDefaultItemType.olContactItem;
                        break;
                    case rdoDefaultFolders.olFolderJournal:
                        itemType = rdoDefaultItemType.olJournalItem;
                        break;
                    case rdoDefaultFolders.olFolderNotes:
                        itemType = rdoDefaultItemType.olNoteItem;
                        break;
                    case rdoDefaultFolders.olFolderTasks:
                        itemType = rdoDefaultItemType.olTaskItem;
                        break;
                    default:
                        itemType = rdoDefaultItemType.olMailItem;
                        break;
                }
            }
            var data = new FolderData { Id = StoreRoot.NewId(), ParentId = parent.Id, Name = Name, ItemType = itemType };
            data.Save(parent.StoreData);
            return RDOFolder.Wrap(parent.StoreData, data);
        }

        public IEnumerator GetEnumerator()
        {
            return Children.Select(f => (RDOFolder)RDOFolder.Wrap(parent.StoreData, f)).ToList().GetEnumerator();
        }
    }

    /// <summary>The user fields defined on a folder.</summary>
    public class RDOFolderFields : IEnumerable
    {
        private readonly List<FolderFieldData> fields;

        internal RDOFolderFields(List<FolderFieldData> fields)
        {
            this.fields = fields;
        }

        public IEnumerator GetEnumerator()
        {
            return fields.Select(f => new RDOFolderField(f)).ToList().GetEnumerator();
        }
    }

    /// <summary>A user field of a folder.</summary>
    public class RDOFolderField
    {
        private readonly FolderFieldData data;

        internal RDOFolderField(FolderFieldData data)
        {
            this.data = data;
        }

        public string Name { get { return data.Name; } }
        public rdoUserPropertyType Type { get { return data.Type; } }
        public int DisplayFormat { get { return data.DisplayFormat; } }
    }

    /// <summary>The items of a folder, optionally restricted; read from disk each time they are counted or listed.</summary>
    public class RDOItems : IRDOItems
    {
        private readonly RDOFolder folder;
        private readonly List<Restriction> restrictions;

        internal RDOItems(RDOFolder folder, List<Restriction> restrictions)
        {
            this.folder = folder;
            this.restrictions = restrictions;
        }

        internal List<RDOMail> Load()
        {
            return folder.StoreData.ItemIds(folder.Id)
                .Select(id => RDOMail.Load(folder.StoreData, folder.Id, id))
                .Where(m => m != null && restrictions.All(r => r.Matches(m)))
                .OrderBy(m => m.CreationTime)
                .ThenBy(m => m.ObjectId, StringComparer.Ordinal)
                .ToList();
        }

        public int Count
        {
            get { return Load().Count; }
        }

        /// <summary>A new (unsaved) item of the folder: Type is a message class, an item type number, or missing
        /// for the folder's default type.</summary>
        public RDOMail Add(object Type = null)
        {
            object type = PropValues.Normalize(Type);
            string messageClass = type as string;
            if (messageClass == null)
            {
                var itemType = type == null ? folder.DefaultItemType : (rdoDefaultItemType)Convert.ToInt32(type, CultureInfo.InvariantCulture);
                messageClass = MessageClassOf(itemType);
            }
            return RDOMail.Create(folder.StoreData, folder.Id, messageClass);
        }

        internal static string MessageClassOf(rdoDefaultItemType type)
        {
            switch (type)
            {
                case rdoDefaultItemType.olAppointmentItem:
                    return "IPM.Appointment";
                case rdoDefaultItemType.olContactItem:
                    return "IPM.Contact";
                case rdoDefaultItemType.olTaskItem:
                    return "IPM.Task";
                case rdoDefaultItemType.olJournalItem:
                    return "IPM.Activity";
                case rdoDefaultItemType.olNoteItem:
                    return "IPM.StickyNote";
                case rdoDefaultItemType.olPostItem:
                    return "IPM.Post";
                case rdoDefaultItemType.olDistributionListItem:
                    return "IPM.DistList";
                default:
                    return "IPM.Note";
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Load().GetEnumerator();
        }

        public RDOMail GetFirst()
        {
            return Load().FirstOrDefault();
        }

        public MAPITable MAPITable
        {
            get { return new MAPITable(this); }
        }

        /// <summary>The items that also match the given restriction.</summary>
        public RDOItems Restrict(string Filter)
        {
            return new RDOItems(folder, restrictions.Concat(new[] { Restriction.Parse(Filter) }).ToList());
        }
    }

    /// <summary>A MAPI table over a folder's items.</summary>
    public class MAPITable
    {
        private static readonly Regex select = new Regex(@"^\s*SELECT\s+(?<cols>.+?)\s+FROM\s+\S+(\s+WHERE\s+(?<where>.+?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private readonly RDOItems items;

        internal MAPITable(RDOItems items)
        {
            this.items = items;
        }

        /// <summary>Runs "SELECT col, ... FROM Folder [WHERE restriction]" and returns a recordset (EOF, MoveNext,
        /// Fields(name).Value).</summary>
        public object ExecSQL(string SQL)
        {
            var m = select.Match(SQL ?? string.Empty);
            if (!m.Success)
            {
                throw new ArgumentException("Not a SELECT statement: " + SQL);
            }
            var columns = m.Groups["cols"].Value.Split(',').Select(c => c.Trim().Trim('[', ']', '"')).ToList();
            var source = m.Groups["where"].Success ? items.Restrict(m.Groups["where"].Value) : items;
            var rows = source.Load()
                .Select(item => columns.ToDictionary(c => c, c => item.GetFilterValue(c), StringComparer.OrdinalIgnoreCase))
                .ToList();
            return new Recordset(rows);
        }
    }

    /// <summary>The rows that MAPITable.ExecSQL returns.</summary>
    public class Recordset
    {
        private readonly List<Dictionary<string, object>> rows;
        private int position;

        internal Recordset(List<Dictionary<string, object>> rows)
        {
            this.rows = rows;
        }

        public bool EOF
        {
            get { return position >= rows.Count; }
        }

        public void MoveNext()
        {
            position++;
        }

        public RecordsetField Fields(object Index)
        {
            if (EOF)
            {
                throw new InvalidOperationException("The recordset is at its end.");
            }
            var row = rows[position];
            string name = Index as string ?? row.Keys.ElementAt(Convert.ToInt32(Index, CultureInfo.InvariantCulture));
            return new RecordsetField(row.TryGetValue(name, out object value) ? value : null);
        }
    }

    /// <summary>One value of a recordset row.</summary>
    public class RecordsetField
    {
        internal RecordsetField(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    /// <summary>Incremental synchronisation: the state it returns lists each item's source key, entry id, change
    /// key and read flag; the next call reports what was created, changed, deleted or only read since.</summary>
    public class RDOFolderSynchronizer : IRDOFolderSynchronizer
    {
        private readonly RDOFolder folder;

        internal RDOFolderSynchronizer(RDOFolder folder)
        {
            this.folder = folder;
        }

        public RDOSyncMessagesCollection SyncItems(string PreviousSyncData, object SQLRestriction = null)
        {
            var previous = Decode(PreviousSyncData);
            var items = folder.Items;
            if (SQLRestriction is string filter && !string.IsNullOrWhiteSpace(filter))
            {
                items = items.Restrict(filter);
            }
            var result = new List<RDOSyncMessageItem>();
            var current = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            foreach (RDOMail item in items.Load())
            {
                string sourceKey = StoreRoot.ToHex(folder.StoreData.SourceKeyOf(item.ObjectId));
                string changeKey = new MAPIUtils().HrArrayToString(item[MAPITags.PR_CHANGE_KEY]);
                string unread = item.UnRead ? "1" : "0";
                current[sourceKey] = new[] { sourceKey, item.EntryID, changeKey, unread };
                if (!previous.TryGetValue(sourceKey, out string[] before))
                {
                    result.Add(new RDOSyncMessageItem(rdoSyncItemKind.sikCreated, true, item.EntryID, sourceKey, changeKey, item));
                }
                else if (before[2] != changeKey)
                {
                    result.Add(new RDOSyncMessageItem(rdoSyncItemKind.sikCreated, false, item.EntryID, sourceKey, changeKey, item));
                }
                else if (before[3] != unread)
                {
                    result.Add(new RDOSyncMessageItem(rdoSyncItemKind.sikReadStatusChanged, false, item.EntryID, sourceKey, changeKey, item));
                }
            }
            foreach (var gone in previous.Values.Where(p => !current.ContainsKey(p[0])))
            {
                result.Add(new RDOSyncMessageItem(rdoSyncItemKind.sikDeleted, false, gone[1], gone[0], gone[2], null));
            }
            return new RDOSyncMessagesCollection(result, Encode(current.Values));
        }

        private static string Encode(IEnumerable<string[]> state)
        {
            string text = "RDOSYNC1\n" + string.Join("\n", state.Select(s => string.Join("\t", s)));
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        private static Dictionary<string, string[]> Decode(string data)
        {
            var state = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(data))
            {
                return state;
            }
            string text;
            try
            {
                text = Encoding.UTF8.GetString(Convert.FromBase64String(data));
            }
            catch (FormatException)
            {
                return state;
            }
            var lines = text.Split('\n');
            if (lines[0] != "RDOSYNC1")
            {
                return state;
            }
            foreach (string line in lines.Skip(1))
            {
                var parts = line.Split('\t');
                if (parts.Length == 4)
                {
                    state[parts[0]] = parts;
                }
            }
            return state;
        }
    }

    /// <summary>The changes that one ICS synchronisation found.</summary>
    public class RDOSyncMessagesCollection : IEnumerable
    {
        private readonly List<RDOSyncMessageItem> items;

        internal RDOSyncMessagesCollection(List<RDOSyncMessageItem> items, string syncData)
        {
            this.items = items;
            SyncData = syncData;
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>The state to pass to the next SyncItems call.</summary>
        public string SyncData { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>One change found by an ICS synchronisation.</summary>
    public class RDOSyncMessageItem
    {
        internal RDOSyncMessageItem(rdoSyncItemKind kind, bool isNew, string entryId, string sourceKey, string changeKey, RDOMail item)
        {
            Kind = kind;
            IsNewMessage = isNew;
            EntryID = entryId;
            SourceKey = sourceKey;
            ChangeKey = changeKey;
            Item = item;
        }

        public rdoSyncItemKind Kind { get; private set; }
        public bool IsNewMessage { get; private set; }
        public string EntryID { get; private set; }
        public string SourceKey { get; private set; }
        public string ChangeKey { get; private set; }

        /// <summary>The item (null for a deleted one).</summary>
        public RDOMail Item { get; private set; }
    }
}
