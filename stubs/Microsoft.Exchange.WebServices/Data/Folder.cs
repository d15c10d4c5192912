// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): folders with sub-folders in the stand-in's
// store.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class Folder : ServiceObject
    {
        internal XElement Record;
        internal MailboxStore Store;

        public Folder(ExchangeService service) : base(service) { }

        internal virtual string DefaultFolderClass => "IPF.Note";

        public override bool IsNew => Record == null;

        public FolderId Id => Record == null ? null : new FolderId((string)Record.Attribute("id")) { ChangeKey = ((long?)Record.Attribute("cn"))?.ToString() };

        public FolderId ParentFolderId => Record?.Attribute("parent") == null ? null : new FolderId((string)Record.Attribute("parent"));

        public string DisplayName
        {
            get => GetValueOrDefault<string>(FolderSchema.DisplayName);
            set => SetValue(FolderSchema.DisplayName, value);
        }

        public string FolderClass
        {
            get => GetValueOrDefault<string>(FolderSchema.FolderClass);
            set => SetValue(FolderSchema.FolderClass, value);
        }

        public int ChildFolderCount => Record == null ? 0 : Store.ChildFolders((string)Record.Attribute("id")).Count();

        public int TotalCount => Record == null ? 0 : Store.FolderItems((string)Record.Attribute("id")).Count;

        /// <summary>
        /// This is private in this stub and can be read only through GetEffectiveValue. The
        /// library's Folder exposes UnreadCount as a public property.
        /// </summary>
        private int UnreadCount => Record == null ? 0 : Store.FolderItems((string)Record.Attribute("id"))
            .Count(x => x.Elements("p").Any(p => (string)p.Attribute("k") == "IsRead") && !(bool)StoreXml.Read(x.Elements("p").First(p => (string)p.Attribute("k") == "IsRead")));

        internal override object GetEffectiveValue(string key)
        {
            switch (key)
            {
                case "Id": return Id;
                case "ParentFolderId": return ParentFolderId;
                case "ChildFolderCount": return ChildFolderCount;
                case "TotalCount": return TotalCount;
                case "UnreadCount": return UnreadCount;
                default: return base.GetEffectiveValue(key);
            }
        }

        public static Folder Bind(ExchangeService service, FolderId id) => Bind(service, id, PropertySet.FirstClassProperties);

        public static Folder Bind(ExchangeService service, WellKnownFolderName name) => Bind(service, new FolderId(name), PropertySet.FirstClassProperties);

        /// <summary>
        /// The property set is ignored and the whole stored record is loaded. The library's Bind
        /// fetches only the properties that the set names.
        /// </summary>
        public static Folder Bind(ExchangeService service, FolderId id, PropertySet propertySet)
        {
            var (store, record) = service.FindFolderRecord(id);
            return FromRecord(service, store, record);
        }

        internal static Folder FromRecord(ExchangeService service, MailboxStore store, XElement record)
        {
            Folder folder;
            var folderClass = record.Elements("p").Where(x => (string)x.Attribute("k") == FolderSchema.FolderClass.Key).Select(x => (string)StoreXml.Read(x)).FirstOrDefault() ?? string.Empty;
            if (folderClass.StartsWith("IPF.Appointment", StringComparison.OrdinalIgnoreCase))
                folder = new CalendarFolder(service);
            else if (folderClass.StartsWith("IPF.Contact", StringComparison.OrdinalIgnoreCase))
                folder = new ContactsFolder(service);
            else if (folderClass.StartsWith("IPF.Task", StringComparison.OrdinalIgnoreCase))
                folder = new TasksFolder(service);
            else
                folder = new Folder(service);
            folder.LoadRecord(store, record);
            return folder;
        }

        internal void LoadRecord(MailboxStore store, XElement record)
        {
            Store = store;
            Record = record;
            LoadBag(record);
        }

        /// <summary>
        /// The property set is ignored and the record is reread whole. The library's Load fetches
        /// only the properties that the set names.
        /// </summary>
        public void Load(PropertySet propertySet)
        {
            if (IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
            var (store, record) = Service.FindFolderRecord(Id);
            LoadRecord(store, record);
        }

        public void Save(FolderId parentFolderId)
        {
            if (!IsNew)
                throw new ServiceLocalException("This folder already has an id; use Update() instead.");
            var (store, parent) = Service.FindFolderRecord(parentFolderId);
            var parentId = (string)parent.Attribute("id");
            if (store.ChildFolders(parentId).Any(x => string.Equals(
                    x.Elements("p").Where(p => (string)p.Attribute("k") == FolderSchema.DisplayName.Key).Select(p => (string)StoreXml.Read(p)).FirstOrDefault(),
                    DisplayName, StringComparison.OrdinalIgnoreCase)))
                throw new ServiceResponseException(ServiceError.ErrorFolderExists, "A folder with the specified name already exists.");
            if (!Bag.ContainsKey(FolderSchema.FolderClass.Key))
                FolderClass = DefaultFolderClass;
            var record = store.NewFolderRecord(parentId);
            WriteChanges(record);
            store.WriteFolder(record);
            Store = store;
            Record = record;
            LoadBag(record);
        }

        public FindFoldersResults FindFolders(SearchFilter searchFilter, FolderView view) => Service.FindFolders(Id, searchFilter, view);

        public FindItemsResults<Item> FindItems(ItemView view) => Service.FindItems(Id, view);
    }

    public class CalendarFolder : Folder
    {
        public CalendarFolder(ExchangeService service) : base(service) { }

        internal override string DefaultFolderClass => "IPF.Appointment";
    }

    public class ContactsFolder : Folder
    {
        public ContactsFolder(ExchangeService service) : base(service) { }

        internal override string DefaultFolderClass => "IPF.Contact";
    }

    public class TasksFolder : Folder
    {
        public TasksFolder(ExchangeService service) : base(service) { }

        internal override string DefaultFolderClass => "IPF.Task";
    }
}
