// Stand-in for Redemption (RDO): the session. Logon opens a store on disk named after the Outlook profile
// ("Outlook" by default), LogonExchangeMailbox one named after the mailbox; a store's kind, Exchange connection mode
// and server version come from its store.xml (an Exchange mailbox logon creates an online primary Exchange mailbox
// with a public folders store beside it; a profile logon a Unicode PST). Also the stores, the address book, the
// master category list and the folder picker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Redemption
{
    /// <summary>A MAPI session.</summary>
    public class RDOSession
    {
        private StoreData defaultStore;

        internal RDOSession()
        {
        }

        private StoreData DefaultStoreData
        {
            get { return defaultStore ?? throw new COMException("MAPI_E_NOT_INITIALIZED: the session is not logged on", unchecked((int)0x80040605)); }
        }

        /// <summary>Logs on to the store of an Outlook profile (the default profile when no name is given).</summary>
        public void Logon(object ProfileName = null, object Password = null, object ShowDialog = null, object NewSession = null)
        {
            // The Password, ShowDialog and NewSession arguments are ignored in this stub, while
            // Redemption passes them on to the MAPI logon; ShowDialog can bring up the profile
            // picker there.
            string name = ProfileName as string;
            defaultStore = StoreData.Open(string.IsNullOrWhiteSpace(name) ? StoreRoot.DefaultProfileName : name,
                TxStoreKind.skPstUnicode, rdoExchangeConnectionMode.olNoExchange, string.Empty);
        }

        /// <summary>Logs on to an Exchange mailbox (its store is created as an online primary mailbox).</summary>
        public void LogonExchangeMailbox(string User, string ServerName)
        {
            if (string.IsNullOrWhiteSpace(User))
            {
                throw new COMException("MAPI_E_LOGON_FAILED: no mailbox given", unchecked((int)0x80040111));
            }
            // ServerName is ignored and the server version is fixed in this stub. Redemption
            // connects to the given server and reports the version that server returns.
            defaultStore = StoreData.Open(User, TxStoreKind.skPrimaryExchangeMailbox, rdoExchangeConnectionMode.olOnline, "15.1.2507.6");
        }

        public void Logoff()
        {
            defaultStore = null;
        }

        /// <summary>The Outlook profiles: the stores on disk that are neither public folders nor other users' mailboxes.</summary>
        public string[] Profiles
        {
            get
            {
                return StoreData.All()
                    .Where(s => s.Kind != TxStoreKind.skPublicFolders && s.Kind != TxStoreKind.skDelegateExchangeMailbox)
                    .Select(s => s.Name)
                    .ToArray();
            }
        }

        public rdoExchangeConnectionMode ExchangeConnectionMode
        {
            get { return defaultStore == null ? rdoExchangeConnectionMode.olNoExchange : StoreData.Load(defaultStore.Dir).ConnectionMode; }
        }

        public string ExchangeMailboxServerVersion
        {
            get { return StoreData.Load(DefaultStoreData.Dir).ServerVersion; }
        }

        public RDOAddressEntry CurrentUser
        {
            get
            {
                var store = StoreData.Load(DefaultStoreData.Dir);
                return new RDOAddressEntry(store.UserName, store.UserAddress, store.Kind == TxStoreKind.skPrimaryExchangeMailbox ? "EX" : "SMTP");
            }
        }

        public RDOAddressBook AddressBook
        {
            get { return new RDOAddressBook(); }
        }

        public RDOStores Stores
        {
            get { return new RDOStores(StoreData.Load(DefaultStoreData.Dir)); }
        }

        /// <summary>The master category list of the default store.</summary>
        public RDOCategories Categories
        {
            get { return new RDOCategories(DefaultStoreData); }
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            return RDOFolder.Wrap(DefaultStoreData, DefaultStoreData.DefaultFolder(FolderType));
        }

        /// <summary>A default folder of another user's mailbox (its store is created on first use).</summary>
        public RDOFolder GetSharedDefaultFolder(object NameOrAddressOrObject, rdoDefaultFolders FolderType)
        {
            string name = NameOrAddressOrObject is RDOAddressEntry entry
                ? (string.IsNullOrEmpty(entry.Address) ? entry.Name : entry.Address)
                : Convert.ToString(NameOrAddressOrObject, CultureInfo.InvariantCulture);
            var own = StoreData.Load(DefaultStoreData.Dir);
            var store = StoreData.Open(name, TxStoreKind.skDelegateExchangeMailbox, own.ConnectionMode, own.ServerVersion);
            return RDOFolder.Wrap(store, store.DefaultFolder(FolderType));
        }

        /// <summary>A saved item by its entry id (the store is found from the id).</summary>
        public RDOMail GetMessageFromID(string EntryIDMessage, object EntryIDStore = null, object Flags = null)
        {
            // EntryIDStore and Flags are ignored in this stub, and the store is found only from a
            // store GUID carried inside the message id. Redemption can open the message through
            // the store entry id when one is given.
            var store = StoreOf(EntryIDMessage, out string objectId);
            string file = store.FindItemFile(objectId, out string folderId);
            var item = file == null ? null : RDOMail.Load(store, folderId, objectId);
            return item ?? throw StoreRoot.NotFound("message " + EntryIDMessage);
        }

        /// <summary>A folder by its entry id.</summary>
        public RDOFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null, object Flags = null)
        {
            var store = StoreOf(EntryIDFolder, out string objectId);
            var folder = store.Folder(objectId) ?? throw StoreRoot.NotFound("folder " + EntryIDFolder);
            return RDOFolder.Wrap(store, folder);
        }

        private static StoreData StoreOf(string entryId, out string objectId)
        {
            if (!StoreData.SplitEntryId(entryId, out string storeGuid, out objectId))
            {
                throw new COMException("MAPI_E_INVALID_ENTRYID: " + entryId, unchecked((int)0x80040107));
            }
            return StoreData.FindByGuid(storeGuid) ?? throw StoreRoot.NotFound("store of " + entryId);
        }

        /// <summary>Lets the user pick a folder of the session's stores; null when cancelled. When the environment
        /// variable RDO_PICK_FOLDER holds a folder path (or its end, e.g. "Contacts\Customers"), that folder is
        /// picked without a dialog.</summary>
        public RDOFolder PickFolder(object ParentWindow = null, object Caption = null, object ShowStoreRoot = null, object ShowSearchFolders = null, object InitialFolder = null)
        {
            var stores = new List<StoreData> { StoreData.Load(DefaultStoreData.Dir) };
            var publicFolders = Stores.FindExchangePublicFoldersStore();
            if (publicFolders != null)
            {
                stores.Add(publicFolders.Data);
            }
            var choices = stores
                .SelectMany(s => s.Folders().Select(f => new KeyValuePair<string, RDOFolder>(s.FolderPath(f), RDOFolder.Wrap(s, f))))
                .OrderBy(c => c.Key, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
            string wanted = Environment.GetEnvironmentVariable(StoreRoot.PickFolderVariable);
            if (!string.IsNullOrWhiteSpace(wanted))
            {
                wanted = "\\" + wanted.Trim('\\');
                return choices.FirstOrDefault(c => c.Key.EndsWith(wanted, StringComparison.OrdinalIgnoreCase)).Value
                    ?? throw StoreRoot.NotFound("folder " + wanted);
            }
            // ParentWindow, ShowStoreRoot, ShowSearchFolders and InitialFolder are ignored in this
            // stub. It shows every folder path of the default and public folders stores in a flat
            // list box, where Redemption shows Outlook's folder tree dialog.
            using (var form = new Form())
            using (var list = new ListBox())
            using (var ok = new Button())
            using (var cancel = new Button())
            {
                form.Text = Caption as string ?? "Select Folder";
                form.Width = 480;
                form.Height = 420;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                list.Dock = DockStyle.Fill;
                list.IntegralHeight = false;
                list.Items.AddRange(choices.Select(c => (object)c.Key).ToArray());
                if (list.Items.Count > 0)
                {
                    list.SelectedIndex = 0;
                }
                list.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0)
                {
                    return null;
                }
                return choices[list.SelectedIndex].Value;
            }
        }
    }

    /// <summary>The stores of a session.</summary>
    public class RDOStores
    {
        private readonly StoreData defaultStore;

        internal RDOStores(StoreData defaultStore)
        {
            this.defaultStore = defaultStore;
        }

        public RDOStore DefaultStore
        {
            get { return RDOStore.Wrap(defaultStore); }
        }

        /// <summary>The public folders store of an Exchange session, or null.</summary>
        public RDOExchangePublicFoldersStore FindExchangePublicFoldersStore()
        {
            if (defaultStore.Kind != TxStoreKind.skPrimaryExchangeMailbox)
            {
                return null;
            }
            return (RDOExchangePublicFoldersStore)RDOStore.Wrap(StoreData.Open(StoreRoot.PublicFoldersStoreName,
                TxStoreKind.skPublicFolders, defaultStore.ConnectionMode, defaultStore.ServerVersion));
        }
    }

    /// <summary>A message store.</summary>
    public class RDOStore
    {
        internal readonly StoreData Data;

        internal RDOStore(StoreData data)
        {
            Data = data;
        }

        internal static RDOStore Wrap(StoreData data)
        {
            switch (data.Kind)
            {
                case TxStoreKind.skPrimaryExchangeMailbox:
                case TxStoreKind.skDelegateExchangeMailbox:
                    return new RDOExchangeMailboxStore(data);
                case TxStoreKind.skPublicFolders:
                    return new RDOExchangePublicFoldersStore(data);
                default:
                    return new RDOStore(data);
            }
        }

        public TxStoreKind StoreKind
        {
            get { return Data.Kind; }
        }

        public RDOFolder IPMRootFolder
        {
            get { return RDOFolder.Wrap(Data, Data.Root); }
        }

        internal RDOFolder FolderFromSourceKey(string folderSourceKey)
        {
            string prefix = Data.PrefixOfSourceKey(folderSourceKey);
            var folder = prefix == null ? null : Data.Folders().FirstOrDefault(f => f.Id.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            return RDOFolder.Wrap(Data, folder ?? throw StoreRoot.NotFound("folder with source key " + folderSourceKey));
        }

        internal RDOMail MessageFromSourceKey(string folderSourceKey, string messageSourceKey)
        {
            var folder = FolderFromSourceKey(folderSourceKey);
            string prefix = Data.PrefixOfSourceKey(messageSourceKey);
            string id = prefix == null ? null : Data.ItemIds(folder.Id, prefix).FirstOrDefault();
            return (id == null ? null : RDOMail.Load(Data, folder.Id, id)) ?? throw StoreRoot.NotFound("message with source key " + messageSourceKey);
        }
    }

    /// <summary>An Exchange mailbox (own or another user's).</summary>
    public class RDOExchangeMailboxStore : RDOStore
    {
        internal RDOExchangeMailboxStore(StoreData data) : base(data)
        {
        }

        public RDOFolder GetFolderFromSourceKey(string SourceKey)
        {
            return FolderFromSourceKey(SourceKey);
        }

        public RDOMail GetMessageFromSourceKey(string FolderSourceKey, string MessageSourceKey)
        {
            return MessageFromSourceKey(FolderSourceKey, MessageSourceKey);
        }
    }

    /// <summary>The Exchange public folders.</summary>
    public class RDOExchangePublicFoldersStore : RDOStore
    {
        internal RDOExchangePublicFoldersStore(StoreData data) : base(data)
        {
        }

        public RDOFolder GetFolderFromSourceKey(string SourceKey)
        {
            return FolderFromSourceKey(SourceKey);
        }

        public RDOMail GetMessageFromSourceKey(string FolderSourceKey, string MessageSourceKey)
        {
            return MessageFromSourceKey(FolderSourceKey, MessageSourceKey);
        }
    }

    /// <summary>The address book; names resolve to an entry of that name (an address when it holds an "@").</summary>
    public class RDOAddressBook : IRDOAddressBook
    {
        internal RDOAddressBook()
        {
        }

        public RDOAddressEntry ResolveName(string Name, [Optional] object ShowDialog, [Optional] object ParentWnd)
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                throw new COMException("MAPI_E_NOT_FOUND: nothing to resolve", unchecked((int)0x8004010F));
            }
            string name = Name.Trim();
            // In this stub every non-blank name resolves, with no address book lookup, and
            // ShowDialog and ParentWnd are ignored. Redemption looks the name up in the address
            // lists and raises an error when it is unknown or ambiguous and no dialog is shown.
            return new RDOAddressEntry(name, name.Contains("@") ? name : string.Empty, name.Contains("@") ? "SMTP" : "EX");
        }
    }

    /// <summary>An address book entry (also a distribution list member).</summary>
    public class RDOAddressEntry
    {
        /// <summary>
        /// The type argument is dropped and this stub has no Type property. Redemption's
        /// RDOAddressEntry has a Type property that gives the address type, such as EX or SMTP.
        /// </summary>
        internal RDOAddressEntry(string name, string address, string type)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }
        public string Address { get; private set; }
    }

    /// <summary>A list of address entries.</summary>
    public class RDOAddressEntries : IEnumerable
    {
        private readonly List<RecipientData> entries;

        internal RDOAddressEntries(List<RecipientData> entries)
        {
            this.entries = entries;
        }

        public int Count
        {
            get { return entries.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return entries.Select(e => new RDOAddressEntry(e.Name, e.Address, e.AddressType)).ToList().GetEnumerator();
        }
    }

    /// <summary>The master category list; every change is written at once.</summary>
    public class RDOCategories : IRDOCategories
    {
        private readonly StoreData store;

        internal RDOCategories(StoreData store)
        {
            this.store = store;
        }

        /// <summary>A category by name or position (from 1); null if there is none.</summary>
        [IndexerName("_Item")]
        public RDOCategory this[object Index]
        {
            get
            {
                var all = store.LoadCategories();
                var hit = Index is string name
                    ? all.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                    : all.ElementAtOrDefault(Convert.ToInt32(Index, CultureInfo.InvariantCulture) - 1);
                return hit == null ? null : new RDOCategory(store, hit.Name);
            }
        }

        /// <summary>Adds a category (or updates the one of that name).</summary>
        public RDOCategory Add(string Name, [Optional] object Color, [Optional] object ShortcutKey)
        {
            var all = store.LoadCategories();
            var data = all.FirstOrDefault(c => string.Equals(c.Name, Name, StringComparison.OrdinalIgnoreCase));
            if (data == null)
            {
                data = new CategoryData { Name = Name, Color = (int)rdoCategoryColor.olCategoryColorNone };
                all.Add(data);
            }
            if (ToInt(Color) is int color)
            {
                data.Color = color;
            }
            if (ToInt(ShortcutKey) is int key)
            {
                data.ShortcutKey = key;
            }
            store.SaveCategories(all);
            return new RDOCategory(store, data.Name);
        }

        private static int? ToInt(object value)
        {
            switch (PropValues.Normalize(value))
            {
                case null:
                    return null;
                case int i:
                    return i;
                case long l:
                    return unchecked((int)l);
                default:
                    return unchecked((int)Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return store.LoadCategories().Select(c => new RDOCategory(store, c.Name)).ToList().GetEnumerator();
        }
    }

    /// <summary>A category of the master list; every change is written at once.</summary>
    public class RDOCategory
    {
        private readonly StoreData store;
        private string name;

        internal RDOCategory(StoreData store, string name)
        {
            this.store = store;
            this.name = name;
        }

        private void Change(Action<CategoryData> change)
        {
            var all = store.LoadCategories();
            var data = all.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? throw StoreRoot.NotFound("category " + name);
            change(data);
            store.SaveCategories(all);
        }

        private CategoryData Data
        {
            get
            {
                return store.LoadCategories().FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                    ?? throw StoreRoot.NotFound("category " + name);
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                Change(c => c.Name = value);
                name = value;
            }
        }

        public rdoCategoryColor Color
        {
            get { return (rdoCategoryColor)Data.Color; }
            set { Change(c => c.Color = (int)value); }
        }

        public rdoCategoryShortcutKey ShortcutKey
        {
            get { return (rdoCategoryShortcutKey)Data.ShortcutKey; }
            set { Change(c => c.ShortcutKey = (int)value); }
        }

        public void Delete()
        {
            var all = store.LoadCategories();
            all.RemoveAll(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            store.SaveCategories(all);
        }
    }
}
