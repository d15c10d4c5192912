// Stand-in for the SharePoint client object model (CSOM): list items, CAML queries and their paging.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Client
{
    public class CamlQuery
    {
        public string ViewXml { get; set; }

        public ListItemCollectionPosition ListItemCollectionPosition { get; set; }

        public bool DatesInUtc { get; set; }
    }

    /// <summary>Where the next page starts: "Paged=TRUE&amp;p_ID=&lt;last ID of the page before&gt;".</summary>
    public class ListItemCollectionPosition
    {
        /// <summary>
        /// Internal in this stub. In CSOM, PagingInfo is a public string that callers can read and
        /// set.
        /// </summary>
        internal string PagingInfo { get; set; }
    }

    public class ListItemCollection : ClientObject, IEnumerable<ListItem>
    {
        private readonly List list;
        private readonly CamlQuery query;
        private List<ListItem> loaded;

        internal ListItemCollection(List list, CamlQuery query)
            : base(list.Context)
        {
            this.list = list;
            this.query = query;
        }

        public ListItemCollectionPosition ListItemCollectionPosition { get; private set; }

        internal override void OnLoad(ListStore.Batch batch)
        {
            var result = batch.Open(list.Title).Query(query);
            loaded = result.Rows.Select(r => new ListItem(list, r.Key, r.Value)).ToList();
            ListItemCollectionPosition = result.NextPage;
        }

        private List<ListItem> Items => loaded ?? throw new InvalidOperationException("The collection has not been initialized. It has not been requested or the request has not been executed. It may need to be explicitly requested.");

        public IEnumerator<ListItem> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ListItem : ClientObject
    {
        private readonly List list;
        private readonly bool isNew;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> changes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private int id;

        internal ListItem(List list, int id, bool isNew)
            : base(list.Context)
        {
            this.list = list;
            this.id = id;
            this.isNew = isNew;
        }

        internal ListItem(List list, int id, IDictionary<string, object> loadedValues)
            : this(list, id, false)
        {
            foreach (var pair in loadedValues)
            {
                values[pair.Key] = pair.Value;
            }
        }

        public int Id => id != 0 ? id : throw new InvalidOperationException("The property or field 'Id' has not been initialized. It has not been requested or the request has not been executed.");

        public object this[string fieldName]
        {
            get
            {
                if (changes.TryGetValue(fieldName, out var changed))
                {
                    return changed;
                }
                if (values.TryGetValue(fieldName, out var value))
                {
                    return value;
                }
                throw new InvalidOperationException($"The property or field '{fieldName}' has not been initialized. It has not been requested or the request has not been executed. It may need to be explicitly requested.");
            }
            set => changes[fieldName] = value;
        }

        public void Update()
        {
            var snapshot = new Dictionary<string, object>(changes, StringComparer.OrdinalIgnoreCase);
            Context.Enqueue(batch =>
            {
                var stored = batch.Open(list.Title);
                if (isNew && id == 0)
                {
                    id = stored.Add(snapshot);
                }
                else
                {
                    stored.Update(id, snapshot);
                }
                foreach (var pair in snapshot)
                {
                    values[pair.Key] = pair.Value;
                }
            });
            changes.Clear();
        }

        public void DeleteObject()
        {
            Context.Enqueue(batch => batch.Open(list.Title).Delete(id));
        }
    }
}
