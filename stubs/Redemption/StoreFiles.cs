// Stand-in for Redemption (RDO): the message store on disk that the session opens in place of Outlook's MAPI store.
// Layout under the folder named by RDO_STORE_DIR (default: <ApplicationData>\Redemption.StandIn):
//   <store>\store.xml          name, id, kind, Exchange connection mode, server version, user of the store
//   <store>\namedprops.xml     named MAPI properties (GUID + name or number) and the ids handed out for them
//   <store>\categories.xml     the master category list (categories of the default store are the session's)
//   <store>\<folder id>\folder.xml        name, parent, default-folder kind, item type, folder fields
//   <store>\<folder id>\<item id>.xml     one file per item, written on Save
// Nothing is cached between calls: every lookup reads the files, so a change saved by another process is seen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>Where stores live and the small helpers they share.</summary>
    internal static class StoreRoot
    {
        public const string EnvironmentVariable = "RDO_STORE_DIR";
        public const string PickFolderVariable = "RDO_PICK_FOLDER";
        public const string DefaultProfileName = "Outlook";
        public const string PublicFoldersStoreName = "Public Folders";

        public static string Directory
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable(EnvironmentVariable);
                if (string.IsNullOrWhiteSpace(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Redemption.StandIn");
                }
                System.IO.Directory.CreateDirectory(dir);
                // Stores here are folders of XML files under this directory, unlike Redemption,
                // whose stores are MAPI message stores opened through the logged-on profile.
                return dir;
            }
        }

        public static string SafeName(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            var sb = new StringBuilder();
            foreach (char c in name.Trim())
            {
                sb.Append(invalid.Contains(c) || c == '\\' || c == '/' ? '_' : c);
            }
            return sb.Length == 0 ? "_" : sb.ToString();
        }

        public static string ToHex(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public static byte[] FromHex(string hex)
        {
            hex = hex ?? string.Empty;
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
            return bytes;
        }

        public static string NewId()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        public static COMException NotFound(string what)
        {
            return new COMException("MAPI_E_NOT_FOUND: " + what, unchecked((int)0x8004010F));
        }

        public static COMException Collision(string what)
        {
            return new COMException("MAPI_E_COLLISION: " + what, unchecked((int)0x80040604));
        }

        /// <summary>Writes a document through a temporary file, so readers never see half a file.</summary>
        public static void WriteXml(string path, XElement root)
        {
            string tmp = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
            var settings = new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize, Encoding = new UTF8Encoding(false) };
            using (var writer = XmlWriter.Create(tmp, settings))
            {
                root.WriteTo(writer);
            }
            Retry(() =>
            {
                if (File.Exists(path))
                {
                    File.Replace(tmp, path, null);
                }
                else
                {
                    File.Move(tmp, path);
                }
            });
        }

        public static XElement ReadXml(string path)
        {
            XElement result = null;
            Retry(() => { result = File.Exists(path) ? XElement.Load(path) : null; });
            return result;
        }

        public static void Retry(Action action)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    action();
                    return;
                }
                catch (IOException) when (attempt < 20)
                {
                    Thread.Sleep(25);
                }
                catch (XmlException) when (attempt < 20)
                {
                    Thread.Sleep(25);
                }
            }
        }

        public static string Attr(XElement e, string name, string fallback = "")
        {
            return (string)e.Attribute(name) ?? fallback;
        }
    }

    /// <summary>One folder of a store as kept in its folder.xml.</summary>
    internal sealed class FolderData
    {
        public string Id;
        public string ParentId = string.Empty;
        public string Name;
        public int DefaultFolder;
        public rdoDefaultItemType ItemType;
        public List<FolderFieldData> Fields = new List<FolderFieldData>();

        public static FolderData Load(string file)
        {
            var x = StoreRoot.ReadXml(file);
            if (x == null)
            {
                return null;
            }
            var f = new FolderData
            {
                Id = StoreRoot.Attr(x, "Id"),
                ParentId = StoreRoot.Attr(x, "Parent"),
                Name = StoreRoot.Attr(x, "Name"),
                DefaultFolder = int.Parse(StoreRoot.Attr(x, "DefaultFolder", "0"), CultureInfo.InvariantCulture),
                ItemType = (rdoDefaultItemType)Enum.Parse(typeof(rdoDefaultItemType), StoreRoot.Attr(x, "ItemType", "olMailItem"))
            };
            foreach (var fe in x.Elements("Field"))
            {
                f.Fields.Add(new FolderFieldData
                {
                    Name = StoreRoot.Attr(fe, "Name"),
                    Type = (rdoUserPropertyType)int.Parse(StoreRoot.Attr(fe, "Type", "1"), CultureInfo.InvariantCulture),
                    DisplayFormat = int.Parse(StoreRoot.Attr(fe, "DisplayFormat", "0"), CultureInfo.InvariantCulture)
                });
            }
            return f;
        }

        public void Save(StoreData store)
        {
            string dir = store.FolderDir(Id);
            System.IO.Directory.CreateDirectory(dir);
            var x = new XElement("Folder",
                new XAttribute("Id", Id),
                new XAttribute("Parent", ParentId ?? string.Empty),
                new XAttribute("Name", Name ?? string.Empty),
                new XAttribute("DefaultFolder", DefaultFolder.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("ItemType", ItemType.ToString()),
                Fields.Select(ff => new XElement("Field",
                    new XAttribute("Name", ff.Name),
                    new XAttribute("Type", ((int)ff.Type).ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("DisplayFormat", ff.DisplayFormat.ToString(CultureInfo.InvariantCulture)))));
            StoreRoot.WriteXml(Path.Combine(dir, "folder.xml"), x);
        }
    }

    internal sealed class FolderFieldData
    {
        public string Name;
        public rdoUserPropertyType Type;
        public int DisplayFormat;
    }

    /// <summary>A store folder on disk and its settings.</summary>
    internal sealed class StoreData
    {
        public string Dir;
        public string Guid;
        public string Name;
        public TxStoreKind Kind;
        public rdoExchangeConnectionMode ConnectionMode;
        public string ServerVersion;
        public string UserName;
        public string UserAddress;

        private static readonly object createLock = new object();

        private static readonly (rdoDefaultFolders Kind, string Name, rdoDefaultItemType Type)[] defaultFolders =
        {
            (rdoDefaultFolders.olFolderInbox, "Inbox", rdoDefaultItemType.olMailItem),
            (rdoDefaultFolders.olFolderOutbox, "Outbox", rdoDefaultItemType.olMailItem),
            (rdoDefaultFolders.olFolderSentMail, "Sent Items", rdoDefaultItemType.olMailItem),
            (rdoDefaultFolders.olFolderDeletedItems, "Deleted Items", rdoDefaultItemType.olMailItem),
            (rdoDefaultFolders.olFolderDrafts, "Drafts", rdoDefaultItemType.olMailItem),
            (rdoDefaultFolders.olFolderJunk, "Junk E-mail", rdoDefaultItemType.olMailItem),
            (rdoDefaultFolders.olFolderCalendar, "Calendar", rdoDefaultItemType.olAppointmentItem),
            (rdoDefaultFolders.olFolderContacts, "Contacts", rdoDefaultItemType.olContactItem),
            (rdoDefaultFolders.olFolderTasks, "Tasks", rdoDefaultItemType.olTaskItem),
            (rdoDefaultFolders.olFolderJournal, "Journal", rdoDefaultItemType.olJournalItem),
            (rdoDefaultFolders.olFolderNotes, "Notes", rdoDefaultItemType.olNoteItem)
        };

        /// <summary>Opens the store of that name, creating it (with its default folders) on first use.</summary>
        public static StoreData Open(string name, TxStoreKind kind, rdoExchangeConnectionMode mode, string serverVersion)
        {
            string dir = Path.Combine(StoreRoot.Directory, StoreRoot.SafeName(name));
            string file = Path.Combine(dir, "store.xml");
            lock (createLock)
            {
                if (!File.Exists(file))
                {
                    System.IO.Directory.CreateDirectory(dir);
                    var created = new StoreData
                    {
                        Dir = dir,
                        Guid = StoreRoot.NewId(),
                        Name = name,
                        Kind = kind,
                        ConnectionMode = mode,
                        ServerVersion = serverVersion ?? string.Empty,
                        UserName = kind == TxStoreKind.skPublicFolders ? Environment.UserName : name,
                        UserAddress = name.Contains("@") ? name : string.Empty
                    };
                    created.CreateFolders();
                    created.SaveSettings();
                }
            }
            return Load(dir);
        }

        public static StoreData Load(string dir)
        {
            var x = StoreRoot.ReadXml(Path.Combine(dir, "store.xml"));
            if (x == null)
            {
                return null;
            }
            return new StoreData
            {
                Dir = dir,
                Guid = StoreRoot.Attr(x, "Guid"),
                Name = StoreRoot.Attr(x, "Name"),
                Kind = (TxStoreKind)Enum.Parse(typeof(TxStoreKind), StoreRoot.Attr(x, "StoreKind", "skPstUnicode")),
                ConnectionMode = (rdoExchangeConnectionMode)Enum.Parse(typeof(rdoExchangeConnectionMode), StoreRoot.Attr(x, "ExchangeConnectionMode", "olNoExchange")),
                ServerVersion = StoreRoot.Attr(x, "ExchangeMailboxServerVersion"),
                UserName = StoreRoot.Attr(x, "UserName"),
                UserAddress = StoreRoot.Attr(x, "UserAddress")
            };
        }

        /// <summary>All stores kept under the root folder.</summary>
        public static IEnumerable<StoreData> All()
        {
            foreach (string dir in System.IO.Directory.GetDirectories(StoreRoot.Directory).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                var store = Load(dir);
                if (store != null)
                {
                    yield return store;
                }
            }
        }

        public static StoreData FindByGuid(string guid)
        {
            return All().FirstOrDefault(s => string.Equals(s.Guid, guid, StringComparison.OrdinalIgnoreCase));
        }

        public void SaveSettings()
        {
            StoreRoot.WriteXml(Path.Combine(Dir, "store.xml"), new XElement("Store",
                new XAttribute("Guid", Guid),
                new XAttribute("Name", Name ?? string.Empty),
                new XAttribute("StoreKind", Kind.ToString()),
                new XAttribute("ExchangeConnectionMode", ConnectionMode.ToString()),
                new XAttribute("ExchangeMailboxServerVersion", ServerVersion ?? string.Empty),
                new XAttribute("UserName", UserName ?? string.Empty),
                new XAttribute("UserAddress", UserAddress ?? string.Empty)));
        }

        private void CreateFolders()
        {
            var root = new FolderData
            {
                Id = StoreRoot.NewId(),
                Name = Kind == TxStoreKind.skPublicFolders ? "All Public Folders" : "Top of Information Store",
                ItemType = rdoDefaultItemType.olMailItem,
                DefaultFolder = -1
            };
            root.Save(this);
            if (Kind == TxStoreKind.skPublicFolders)
            {
                return;
            }
            foreach (var d in defaultFolders)
            {
                new FolderData { Id = StoreRoot.NewId(), ParentId = root.Id, Name = d.Name, ItemType = d.Type, DefaultFolder = (int)d.Kind }.Save(this);
            }
        }

        // ---- ids ----------------------------------------------------------------------------------------------

        /// <summary>The store's entry id (hex).</summary>
        public string EntryId
        {
            // The flag bytes are always zero, and the id is hex text built from the store guid
            // alone, or from the guid and an object id in EntryIdOf. Entry ids of real MAPI stores
            // are binary values whose layout and length depend on the store provider.
            get { return "00000000" + Guid; }
        }

        /// <summary>Entry id of a folder or item of this store: flags, store id, object id (hex).</summary>
        public string EntryIdOf(string objectId)
        {
            return "00000000" + Guid + objectId;
        }

        public static bool SplitEntryId(string entryId, out string storeGuid, out string objectId)
        {
            storeGuid = objectId = null;
            if (string.IsNullOrEmpty(entryId) || entryId.Length != 72)
            {
                return false;
            }
            storeGuid = entryId.Substring(8, 32).ToUpperInvariant();
            objectId = entryId.Substring(40, 32).ToUpperInvariant();
            return true;
        }

        /// <summary>PR_SOURCE_KEY of a folder or item: the store id and the first six bytes of the object id.</summary>
        public byte[] SourceKeyOf(string objectId)
        {
            // The 22 bytes follow the Exchange layout of a 16-byte guid followed by a 6-byte
            // counter. Here, though, the last six bytes are taken from the object id rather than
            // from a change counter.
            return StoreRoot.FromHex(Guid + objectId.Substring(0, 12));
        }

        /// <summary>The object id prefix that a source key names, or null if it belongs to another store.</summary>
        public string PrefixOfSourceKey(string sourceKeyHex)
        {
            if (sourceKeyHex == null || sourceKeyHex.Length != 44 || !sourceKeyHex.StartsWith(Guid, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return sourceKeyHex.Substring(32).ToUpperInvariant();
        }

        // ---- folders ------------------------------------------------------------------------------------------

        public string FolderDir(string folderId)
        {
            return Path.Combine(Dir, folderId);
        }

        public IEnumerable<FolderData> Folders()
        {
            foreach (string dir in System.IO.Directory.GetDirectories(Dir))
            {
                var f = FolderData.Load(Path.Combine(dir, "folder.xml"));
                if (f != null)
                {
                    yield return f;
                }
            }
        }

        public FolderData Folder(string folderId)
        {
            return string.IsNullOrEmpty(folderId) ? null : FolderData.Load(Path.Combine(FolderDir(folderId), "folder.xml"));
        }

        public FolderData Root
        {
            get { return Folders().First(f => string.IsNullOrEmpty(f.ParentId)); }
        }

        public FolderData DefaultFolder(rdoDefaultFolders kind)
        {
            var f = Folders().FirstOrDefault(x => x.DefaultFolder == (int)kind);
            if (f == null)
            {
                throw StoreRoot.NotFound("default folder " + kind + " in store " + Name);
            }
            return f;
        }

        public string FolderPath(FolderData folder)
        {
            var parts = new List<string>();
            for (var f = folder; f != null && !string.IsNullOrEmpty(f.ParentId); f = Folder(f.ParentId))
            {
                parts.Insert(0, f.Name);
            }
            return "\\\\" + Name + (parts.Count > 0 ? "\\" + string.Join("\\", parts) : string.Empty);
        }

        /// <summary>Folder id and file of a saved item, or null.</summary>
        public string FindItemFile(string itemId, out string folderId)
        {
            folderId = null;
            foreach (string dir in System.IO.Directory.GetDirectories(Dir))
            {
                string file = Path.Combine(dir, itemId + ".xml");
                if (File.Exists(file))
                {
                    folderId = Path.GetFileName(dir);
                    return file;
                }
            }
            return null;
        }

        public IEnumerable<string> ItemIds(string folderId, string prefix = "")
        {
            string dir = FolderDir(folderId);
            if (!System.IO.Directory.Exists(dir))
            {
                return Enumerable.Empty<string>();
            }
            return System.IO.Directory.GetFiles(dir, prefix + "*.xml")
                .Select(Path.GetFileNameWithoutExtension)
                .Where(n => n.Length == 32);
        }

        // ---- named properties ---------------------------------------------------------------------------------

        /// <summary>The id (0x8000 and up) of a named property of this store, handed out on first use.</summary>
        public int GetNamedId(string key)
        {
            string file = Path.Combine(Dir, "namedprops.xml");
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (var stream = new FileStream(file, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        // Mono keeps share modes within one process: a record lock keeps other processes out too.
                        stream.Lock(0, 1);
                        var map = stream.Length > 0 ? XElement.Load(stream) : new XElement("NamedProperties");
                        var hit = map.Elements("N").FirstOrDefault(n => string.Equals(StoreRoot.Attr(n, "Key"), key, StringComparison.OrdinalIgnoreCase));
                        if (hit != null)
                        {
                            return int.Parse(StoreRoot.Attr(hit, "Id"), NumberStyles.HexNumber);
                        }
                        int id = 0x8000 + map.Elements("N").Count();
                        map.Add(new XElement("N", new XAttribute("Id", id.ToString("X4")), new XAttribute("Key", key)));
                        stream.SetLength(0);
                        map.Save(stream);
                        return id;
                    }
                }
                catch (IOException) when (attempt < 40)
                {
                    Thread.Sleep(25);
                }
            }
        }

        /// <summary>The named property key of an id handed out by GetNamedId, or null.</summary>
        public string NamedKeyOf(int id)
        {
            var map = StoreRoot.ReadXml(Path.Combine(Dir, "namedprops.xml"));
            var hit = map?.Elements("N").FirstOrDefault(n => string.Equals(StoreRoot.Attr(n, "Id"), id.ToString("X4"), StringComparison.OrdinalIgnoreCase));
            return hit == null ? null : StoreRoot.Attr(hit, "Key");
        }

        // ---- categories ---------------------------------------------------------------------------------------

        public List<CategoryData> LoadCategories()
        {
            // The master category list is kept in categories.xml here, whereas Outlook keeps it in
            // a hidden configuration message of the Calendar folder.
            var x = StoreRoot.ReadXml(Path.Combine(Dir, "categories.xml"));
            if (x == null)
            {
                return new List<CategoryData>();
            }
            return x.Elements("Category").Select(c => new CategoryData
            {
                Name = StoreRoot.Attr(c, "Name"),
                Color = int.Parse(StoreRoot.Attr(c, "Color", "-1"), CultureInfo.InvariantCulture),
                ShortcutKey = int.Parse(StoreRoot.Attr(c, "ShortcutKey", "0"), CultureInfo.InvariantCulture)
            }).ToList();
        }

        public void SaveCategories(List<CategoryData> categories)
        {
            StoreRoot.WriteXml(Path.Combine(Dir, "categories.xml"), new XElement("Categories",
                categories.Select(c => new XElement("Category",
                    new XAttribute("Name", c.Name ?? string.Empty),
                    new XAttribute("Color", c.Color.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ShortcutKey", c.ShortcutKey.ToString(CultureInfo.InvariantCulture))))));
        }
    }

    internal sealed class CategoryData
    {
        public string Name;
        public int Color;
        public int ShortcutKey;
    }
}
