// Stand-in for the SharePoint client object model (CSOM): the site, its lists and their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Client
{
    public class Web : ClientObject
    {
        internal Web(ClientContext context)
            : base(context)
        {
            Lists = new ListCollection(context);
        }

        public ListCollection Lists { get; }
    }

    public class ListCollection : ClientObject, IEnumerable<List>
    {
        private List<List> loaded;

        internal ListCollection(ClientContext context)
            : base(context)
        {
        }

        public List GetByTitle(string title) => new List(Context, title);

        internal override void OnLoad(ListStore.Batch batch)
        {
            loaded = batch.ListTitles().Select(t => new List(Context, t)).ToList();
        }

        public IEnumerator<List> GetEnumerator()
        {
            if (loaded == null)
            {
                throw new InvalidOperationException("The collection has not been initialized. It has not been requested or the request has not been executed. It may need to be explicitly requested.");
            }
            return loaded.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class List : ClientObject
    {
        internal List(ClientContext context, string title)
            : base(context)
        {
            Title = title;
            Fields = new FieldCollection(this);
        }

        public string Title { get; }

        public FieldCollection Fields { get; }

        public ListItemCollection GetItems(CamlQuery query) => new ListItemCollection(this, query ?? new CamlQuery());

        public ListItem GetItemById(int id) => new ListItem(this, id, false);

        /// <summary>
        /// The creation information is ignored here and its class has no members, unlike CSOM,
        /// where FolderUrl, LeafName and UnderlyingObjectType place and shape the new item.
        /// </summary>
        public ListItem AddItem(ListItemCreationInformation parameters) => new ListItem(this, 0, true);
    }

    public class ListItemCreationInformation
    {
    }

    public enum FieldType
    {
        Invalid = 0,
        Integer = 1,
        Text = 2,
        Note = 3,
        DateTime = 4,
        Counter = 5,
        Choice = 6,
        Lookup = 7,
        Boolean = 8,
        Number = 9,
        Currency = 10,
        URL = 11,
        Computed = 12,
        Threading = 13,
        Guid = 14,
        MultiChoice = 15,
        GridChoice = 16,
        Calculated = 17,
        File = 18,
        Attachments = 19,
        User = 20,
    }

    public class Field
    {
        internal Field(string staticName, string title, string typeAsString)
        {
            StaticName = staticName;
            Title = string.IsNullOrEmpty(title) ? staticName : title;
            TypeAsString = string.IsNullOrEmpty(typeAsString) ? "Text" : typeAsString;
            // A type name that is not a FieldType member, such as UserMulti or LookupMulti, gives
            // Invalid here, while SharePoint reports User or Lookup for such fields.
            FieldTypeKind = Enum.TryParse(TypeAsString, true, out FieldType kind) ? kind : FieldType.Invalid;
        }

        public string StaticName { get; }

        public string Title { get; }

        public string TypeAsString { get; }

        public FieldType FieldTypeKind { get; }
    }

    public class FieldCollection : ClientObject, IEnumerable<Field>
    {
        private readonly List list;
        private List<Field> loaded;

        internal FieldCollection(List list)
            : base(list.Context)
        {
            this.list = list;
        }

        internal override void OnLoad(ListStore.Batch batch)
        {
            loaded = batch.Open(list.Title).Fields.ToList();
        }

        public IEnumerator<Field> GetEnumerator()
        {
            if (loaded == null)
            {
                throw new InvalidOperationException("The collection has not been initialized. It has not been requested or the request has not been executed. It may need to be explicitly requested.");
            }
            return loaded.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The value of a lookup (or person) field.</summary>
    public class FieldLookupValue
    {
        /// <summary>
        /// LookupId is internal here, while CSOM exposes it publicly for reading and setting.
        /// </summary>
        internal int LookupId { get; set; }

        public string LookupValue { get; set; }

        public override string ToString() => LookupValue;
    }
}
