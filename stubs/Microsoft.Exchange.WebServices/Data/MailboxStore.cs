// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the mailbox store on disk that replaces the
// Exchange server. Layout under the folder named by EWS_STORE_DIR (default %APPDATA%/EwsStandIn):
//   <service host>/<mailbox>/folders/<folder id>.xml         one record per folder
//   <service host>/<mailbox>/items/<folder id>/<item id>.xml one record per item (recurring masters keep their
//                                                            exceptions and deleted occurrences)
//   <service host>/<mailbox>/tombstones/<folder id>.txt      "change number, entered change number, item id" per removal
//   <service host>/<mailbox>/counter.txt                     the last change number (sync states and notifications)
//   <service host>/<mailbox>/configs/<folder id>/<name>.xml  one record per user configuration of a folder
// Public folders are the mailbox named "$public". Every write bumps the counter and stamps the record with it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    internal sealed class MailboxStore
    {
        internal const string PublicMailboxName = "$public";
        private static readonly Dictionary<string, MailboxStore> Stores = new Dictionary<string, MailboxStore>(StringComparer.OrdinalIgnoreCase);
        private readonly object sync = new object();
        private int lockDepth;
        private FileStream lockFile;

        private MailboxStore(string directory, bool isPublic)
        {
            Directory = directory;
            IsPublic = isPublic;
        }

        internal string Directory { get; }
        internal bool IsPublic { get; }
        internal string CounterPath => Path.Combine(Directory, "counter.txt");

        internal static string RootDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("EWS_STORE_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EwsStandIn");
                return dir;
            }
        }

        internal static string SafeName(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            var chars = (name ?? "default").Trim().ToLowerInvariant().Select(c => invalid.Contains(c) || c == '\\' || c == '/' || c == ':' ? '_' : c).ToArray();
            var result = new string(chars);
            return result.Length == 0 ? "default" : result;
        }

        internal static string HostDirectory(Uri url) => Path.Combine(RootDirectory, SafeName(url.IsDefaultPort ? url.Host : url.Host + "_" + url.Port));

        internal static MailboxStore Open(string hostDirectory, string mailbox)
        {
            var isPublic = mailbox == PublicMailboxName;
            var dir = Path.Combine(hostDirectory, isPublic ? PublicMailboxName : SafeName(mailbox));
            lock (Stores)
            {
                if (!Stores.TryGetValue(dir, out var store))
                {
                    store = new MailboxStore(dir, isPublic);
                    store.EnsureCreated();
                    Stores[dir] = store;
                }

                return store;
            }
        }

        /// <summary>All stores of a host that exist on disk (for ids that name no mailbox).</summary>
        internal static IEnumerable<MailboxStore> AllStores(string hostDirectory)
        {
            if (!System.IO.Directory.Exists(hostDirectory))
                yield break;
            foreach (var dir in System.IO.Directory.GetDirectories(hostDirectory))
                yield return Open(hostDirectory, Path.GetFileName(dir));
        }

        #region locking and change numbers

        internal IDisposable Lock()
        {
            Monitor.Enter(sync);
            if (lockDepth++ == 0)
            {
                var path = Path.Combine(Directory, ".lock");
                for (var attempt = 0; ; attempt++)
                {
                    try
                    {
                        lockFile = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                        // Mono keeps share modes within one process: a record lock keeps other processes out too.
                        lockFile.Lock(0, 1);
                        break;
                    }
                    catch (IOException) when (attempt < 400)
                    {
                        lockFile?.Dispose();
                        lockFile = null;
                        Thread.Sleep(25);
                    }
                }
            }

            return new Releaser(this);
        }

        private sealed class Releaser : IDisposable
        {
            private MailboxStore store;

            internal Releaser(MailboxStore store) { this.store = store; }

            public void Dispose()
            {
                if (store == null)
                    return;
                if (--store.lockDepth == 0)
                {
                    store.lockFile.Dispose();
                    store.lockFile = null;
                }

                Monitor.Exit(store.sync);
                store = null;
            }
        }

        internal long CurrentChangeNumber()
        {
            using (Lock())
            {
                return File.Exists(CounterPath) ? long.Parse(File.ReadAllText(CounterPath).Trim(), CultureInfo.InvariantCulture) : 0;
            }
        }

        internal long NextChangeNumber()
        {
            using (Lock())
            {
                var next = CurrentChangeNumber() + 1;
                File.WriteAllText(CounterPath, next.ToString(CultureInfo.InvariantCulture));
                return next;
            }
        }

        #endregion

        #region folders

        /// <summary>
        /// A private mailbox gets only these well-known folders, plus Root and MsgFolderRoot, and
        /// the public store gets only PublicFoldersRoot. GetWellKnownFolder returns null for any
        /// other name, whereas an Exchange mailbox has further well-known folders, such as the
        /// search folders and the recoverable items folders.
        /// </summary>
        private static readonly (WellKnownFolderName Name, string DisplayName, string FolderClass)[] DefaultFolders =
        {
            (WellKnownFolderName.Inbox, "Inbox", "IPF.Note"),
            (WellKnownFolderName.Calendar, "Calendar", "IPF.Appointment"),
            (WellKnownFolderName.Contacts, "Contacts", "IPF.Contact"),
            (WellKnownFolderName.Tasks, "Tasks", "IPF.Task"),
            (WellKnownFolderName.Notes, "Notes", "IPF.StickyNote"),
            (WellKnownFolderName.Journal, "Journal", "IPF.Journal"),
            (WellKnownFolderName.Drafts, "Drafts", "IPF.Note"),
            (WellKnownFolderName.SentItems, "Sent Items", "IPF.Note"),
            (WellKnownFolderName.DeletedItems, "Deleted Items", "IPF.Note"),
            (WellKnownFolderName.Outbox, "Outbox", "IPF.Note"),
            (WellKnownFolderName.JunkEmail, "Junk Email", "IPF.Note"),
        };

        private void EnsureCreated()
        {
            System.IO.Directory.CreateDirectory(Path.Combine(Directory, "folders"));
            System.IO.Directory.CreateDirectory(Path.Combine(Directory, "items"));
            System.IO.Directory.CreateDirectory(Path.Combine(Directory, "tombstones"));
            using (Lock())
            {
                if (System.IO.Directory.GetFiles(Path.Combine(Directory, "folders"), "*.xml").Length > 0)
                    return;
                if (IsPublic)
                {
                    CreateFolder(null, WellKnownFolderName.PublicFoldersRoot, "Public Folders", "IPF.Note");
                    return;
                }

                var root = CreateFolder(null, WellKnownFolderName.Root, string.Empty, null);
                var top = CreateFolder(root, WellKnownFolderName.MsgFolderRoot, "Top of Information Store", "IPF.Note");
                foreach (var folder in DefaultFolders)
                {
                    var id = CreateFolder(top, folder.Name, folder.DisplayName, folder.FolderClass);
                    // The calendar keeps the mailbox's category list, the user configuration "CategoryList" (still empty).
                    if (folder.Name == WellKnownFolderName.Calendar)
                        WriteConfiguration(id, new XElement("config", new XAttribute("name", "CategoryList")));
                }
            }
        }

        private string CreateFolder(string parentId, WellKnownFolderName wellKnownName, string displayName, string folderClass)
        {
            var record = NewFolderRecord(parentId);
            record.SetAttributeValue("wellKnown", wellKnownName);
            record.Add(StoreXml.Write(FolderSchema.DisplayName.Key, displayName));
            if (folderClass != null)
                record.Add(StoreXml.Write(FolderSchema.FolderClass.Key, folderClass));
            WriteFolder(record);
            return (string)record.Attribute("id");
        }

        internal XElement NewFolderRecord(string parentId)
        {
            var record = new XElement("folder", new XAttribute("id", NewId()));
            if (parentId != null)
                record.SetAttributeValue("parent", parentId);
            // PR_ATTR_HIDDEN: every folder the store creates is visible.
            record.Add(StoreXml.Write(new ExtendedPropertyDefinition(0x10F4, MapiPropertyType.Boolean).Key, false));
            return record;
        }

        internal static string NewId() => Guid.NewGuid().ToString("N");

        private string FolderPath(string id) => Path.Combine(Directory, "folders", id + ".xml");

        internal XElement GetFolder(string id)
        {
            if (string.IsNullOrEmpty(id) || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return null;
            using (Lock())
            {
                var path = FolderPath(id);
                return File.Exists(path) ? XElement.Load(path) : null;
            }
        }

        internal XElement GetWellKnownFolder(WellKnownFolderName name)
        {
            using (Lock())
            {
                return AllFolders().FirstOrDefault(x => (string)x.Attribute("wellKnown") == name.ToString());
            }
        }

        internal IEnumerable<XElement> AllFolders()
        {
            using (Lock())
            {
                return System.IO.Directory.GetFiles(Path.Combine(Directory, "folders"), "*.xml").Select(XElement.Load).ToList();
            }
        }

        internal IEnumerable<XElement> ChildFolders(string parentId) => AllFolders().Where(x => (string)x.Attribute("parent") == parentId).ToList();

        internal void WriteFolder(XElement record)
        {
            using (Lock())
            {
                record.SetAttributeValue("cn", NextChangeNumber());
                Save(record, FolderPath((string)record.Attribute("id")));
            }
        }

        #endregion

        #region user configurations

        private string ConfigurationPath(string folderId, string name) => Path.Combine(Directory, "configs", folderId, SafeName(name) + ".xml");

        /// <summary>The record of a folder's user configuration, or null when the folder has none of that name.</summary>
        internal XElement GetConfiguration(string folderId, string name)
        {
            using (Lock())
            {
                var path = ConfigurationPath(folderId, name);
                return File.Exists(path) ? XElement.Load(path) : null;
            }
        }

        internal void WriteConfiguration(string folderId, XElement record)
        {
            using (Lock())
            {
                System.IO.Directory.CreateDirectory(Path.Combine(Directory, "configs", folderId));
                Save(record, ConfigurationPath(folderId, (string)record.Attribute("name")));
            }
        }

        #endregion

        #region items

        private string ItemPath(string folderId, string id) => Path.Combine(Directory, "items", folderId, id + ".xml");

        internal XElement GetItem(string id)
        {
            if (string.IsNullOrEmpty(id) || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return null;
            using (Lock())
            {
                var path = System.IO.Directory.GetFiles(Path.Combine(Directory, "items"), id + ".xml", SearchOption.AllDirectories).FirstOrDefault();
                return path == null ? null : XElement.Load(path);
            }
        }

        internal List<XElement> FolderItems(string folderId)
        {
            using (Lock())
            {
                var dir = Path.Combine(Directory, "items", folderId);
                if (!System.IO.Directory.Exists(dir))
                    return new List<XElement>();
                return System.IO.Directory.GetFiles(dir, "*.xml").Select(XElement.Load)
                    .OrderBy(x => (long)x.Attribute("created")).ThenBy(x => (string)x.Attribute("id")).ToList();
            }
        }

        /// <summary>Writes an item record with a new change number and change key; moves it when its folder changed.</summary>
        internal void WriteItem(XElement record, bool readFlagOnly = false)
        {
            using (Lock())
            {
                var id = (string)record.Attribute("id");
                var folderId = (string)record.Attribute("folder");
                var cn = NextChangeNumber();
                var existing = System.IO.Directory.GetFiles(Path.Combine(Directory, "items"), id + ".xml", SearchOption.AllDirectories).FirstOrDefault();
                if (existing != null && Path.GetFileName(Path.GetDirectoryName(existing)) != folderId)
                {
                    var old = XElement.Load(existing);
                    AddTombstone((string)old.Attribute("folder"), cn, (long?)old.Attribute("entered") ?? 0, id);
                    File.Delete(existing);
                    existing = null;
                }

                if (existing == null)
                    record.SetAttributeValue("entered", cn);
                if (record.Attribute("created") == null)
                    record.SetAttributeValue("created", cn);
                record.SetAttributeValue("cn", cn);
                if (!readFlagOnly || existing == null)
                    record.SetAttributeValue("contentCn", cn);
                record.SetAttributeValue("changeKey", NewId().Substring(0, 16));
                record.SetAttributeValue("modified", DateTime.UtcNow.Ticks);
                System.IO.Directory.CreateDirectory(Path.Combine(Directory, "items", folderId));
                Save(record, ItemPath(folderId, id));
            }
        }

        internal void DeleteItem(XElement record)
        {
            using (Lock())
            {
                var id = (string)record.Attribute("id");
                var folderId = (string)record.Attribute("folder");
                var path = ItemPath(folderId, id);
                if (!File.Exists(path))
                    return;
                var stored = XElement.Load(path);
                File.Delete(path);
                AddTombstone(folderId, NextChangeNumber(), (long?)stored.Attribute("entered") ?? 0, id);
            }
        }

        private void AddTombstone(string folderId, long cn, long entered, string id)
        {
            File.AppendAllText(Path.Combine(Directory, "tombstones", folderId + ".txt"),
                string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}\n", cn, entered, id));
        }

        internal IEnumerable<(long Cn, long Entered, string Id)> Tombstones(string folderId)
        {
            using (Lock())
            {
                var path = Path.Combine(Directory, "tombstones", folderId + ".txt");
                if (!File.Exists(path))
                    return new List<(long, long, string)>();
                return File.ReadAllLines(path).Where(x => x.Length > 0).Select(x => x.Split(' '))
                    .Select(x => (long.Parse(x[0], CultureInfo.InvariantCulture), long.Parse(x[1], CultureInfo.InvariantCulture), x[2])).ToList();
            }
        }

        /// <summary>The changes of a folder's items after a change number, oldest first.</summary>
        internal List<(long Cn, ChangeType Type, string Id, XElement Record)> ChangesSince(string folderId, long since)
        {
            using (Lock())
            {
                var changes = new List<(long Cn, ChangeType Type, string Id, XElement Record)>();
                foreach (var record in FolderItems(folderId))
                {
                    var cn = (long)record.Attribute("cn");
                    if (cn <= since)
                        continue;
                    var type = (long)record.Attribute("entered") > since ? ChangeType.Create
                        : ((long?)record.Attribute("contentCn") ?? cn) > since ? ChangeType.Update : ChangeType.ReadFlagChange;
                    changes.Add((cn, type, (string)record.Attribute("id"), record));
                }

                foreach (var tombstone in Tombstones(folderId))
                {
                    if (tombstone.Cn > since && tombstone.Entered <= since)
                        changes.Add((tombstone.Cn, ChangeType.Delete, tombstone.Id, null));
                }

                return changes.OrderBy(x => x.Cn).ToList();
            }
        }

        #endregion

        private static void Save(XElement record, string path)
        {
            var temp = path + ".tmp";
            record.Save(temp);
            if (File.Exists(path))
                File.Delete(path);
            File.Move(temp, path);
        }
    }
}
