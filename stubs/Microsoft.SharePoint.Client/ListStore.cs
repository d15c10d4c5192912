// Stand-in for the SharePoint client object model (CSOM): the lists on disk in place of a SharePoint server.
// The folder named by SHAREPOINT_STORE_DIR (default: <application data>/SharePointStandIn) holds one folder
// per site, named after the site URL's host and path ("https://sp.example.com/sites/team" gives
// "sp.example.com_sites_team"), with one XML file per list:
//   <List Title="Contacts" NextId="3">
//     <Field StaticName="Title" Title="Title" Type="Text" />        Type: a SharePoint field type name
//     <Field StaticName="Customer" Title="Customer" Type="Lookup" />
//     <Item ID="1"><Value Field="Title">Smith</Value><Value Field="Customer" LookupId="4">Contoso</Value></Item>
//   </List>
// The ID field is always there. Created and Modified are kept when the list declares them. Dates are kept in
// UTC (ISO 8601), numbers and yes/no values in invariant form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    internal static class ListStore
    {
        public const string StoreDirVariable = "SHAREPOINT_STORE_DIR";

        private static readonly object gate = new object();

        public static string StoreDir
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable(StoreDirVariable);
                return string.IsNullOrEmpty(dir)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SharePointStandIn")
                    : dir;
            }
        }

        public static string SiteFolder(string url)
        {
            var uri = new Uri(url);
            var name = (uri.Authority + uri.AbsolutePath).TrimEnd('/').ToLowerInvariant();
            var invalid = Path.GetInvalidFileNameChars();
            var sb = new StringBuilder();
            foreach (var c in name)
            {
                sb.Append(c == '/' || c == ':' || invalid.Contains(c) ? '_' : c);
            }
            return Path.Combine(StoreDir, sb.ToString());
        }

        /// <summary>Runs one ExecuteQuery batch; the lists it changed are saved when all of it succeeded.</summary>
        public static void Run(string url, Action<Batch> work)
        {
            lock (gate)
            {
                var batch = new Batch(url, SiteFolder(url));
                // If any action in the batch throws, Save is skipped and none of the batch's
                // changes reach disk. A SharePoint batch is not transactional: the actions that
                // ran before the failure stay applied on the server.
                work(batch);
                batch.Save();
            }
        }

        public sealed class Batch
        {
            private readonly string url;
            private readonly string folder;
            private readonly Dictionary<string, StoredList> open = new Dictionary<string, StoredList>(StringComparer.OrdinalIgnoreCase);

            public Batch(string url, string folder)
            {
                this.url = url;
                this.folder = folder;
            }

            private IEnumerable<string> ListFiles()
            {
                if (!Directory.Exists(folder))
                {
                    throw new WebException($"The remote server returned an error: (404) Not Found. (No site '{url}' under {StoreDir}.)");
                }
                return Directory.GetFiles(folder, "*.xml").OrderBy(f => f, StringComparer.OrdinalIgnoreCase);
            }

            public IEnumerable<string> ListTitles()
            {
                return ListFiles().Select(f => (string)XDocument.Load(f).Root.Attribute("Title") ?? Path.GetFileNameWithoutExtension(f)).ToList();
            }

            public StoredList Open(string title)
            {
                if (open.TryGetValue(title ?? string.Empty, out var list))
                {
                    return list;
                }
                foreach (var file in ListFiles())
                {
                    var doc = XDocument.Load(file);
                    var fileTitle = (string)doc.Root.Attribute("Title") ?? Path.GetFileNameWithoutExtension(file);
                    if (string.Equals(fileTitle, title, StringComparison.OrdinalIgnoreCase))
                    {
                        list = new StoredList(file, doc);
                        open[title] = list;
                        return list;
                    }
                }
                throw new InvalidOperationException($"List '{title}' does not exist at site with URL '{url}'.");
            }

            public void Save()
            {
                foreach (var list in open.Values.Where(l => l.Changed))
                {
                    var temp = list.File + ".tmp";
                    list.Document.Save(temp);
                    if (File.Exists(list.File))
                    {
                        File.Replace(temp, list.File, null);
                    }
                    else
                    {
                        File.Move(temp, list.File);
                    }
                }
            }
        }

        public sealed class QueryResult
        {
            public List<KeyValuePair<int, Dictionary<string, object>>> Rows { get; } = new List<KeyValuePair<int, Dictionary<string, object>>>();

            public ListItemCollectionPosition NextPage { get; set; }
        }

        public sealed class StoredList
        {
            public StoredList(string file, XDocument document)
            {
                File = file;
                Document = document;
            }

            public string File { get; }

            public XDocument Document { get; }

            public bool Changed { get; private set; }

            public IEnumerable<Field> Fields
            {
                get
                {
                    var declared = Document.Root.Elements("Field")
                        .Select(f => new Field((string)f.Attribute("StaticName"), (string)f.Attribute("Title"), (string)f.Attribute("Type")))
                        .ToList();
                    if (!declared.Any(f => string.Equals(f.StaticName, "ID", StringComparison.OrdinalIgnoreCase)))
                    {
                        declared.Insert(0, new Field("ID", "ID", "Counter"));
                    }
                    return declared;
                }
            }

            public Field FindField(string name)
            {
                return Fields.FirstOrDefault(f => string.Equals(f.StaticName, name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new InvalidOperationException($"Column '{name}' does not exist. It may have been deleted by another user.");
            }

            private IEnumerable<XElement> Items => Document.Root.Elements("Item");

            private XElement FindItem(int id)
            {
                return Items.FirstOrDefault(i => (int)i.Attribute("ID") == id)
                    ?? throw new InvalidOperationException("Item does not exist. It may have been deleted by another user.");
            }

            /// <summary>The typed value of one field of a stored item (null when it has none).</summary>
            public object GetValue(XElement item, Field field, bool datesInUtc)
            {
                if (field.StaticName.Equals("ID", StringComparison.OrdinalIgnoreCase))
                {
                    return (int)item.Attribute("ID");
                }
                var element = item.Elements("Value").FirstOrDefault(v => string.Equals((string)v.Attribute("Field"), field.StaticName, StringComparison.OrdinalIgnoreCase));
                if (element == null)
                {
                    return null;
                }
                var text = element.Value;
                switch (field.FieldTypeKind)
                {
                    case FieldType.Integer:
                    case FieldType.Counter:
                        return int.Parse(text, CultureInfo.InvariantCulture);
                    case FieldType.Number:
                    case FieldType.Currency:
                        return double.Parse(text, CultureInfo.InvariantCulture);
                    case FieldType.Boolean:
                        return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
                    case FieldType.DateTime:
                        var utc = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                        // With datesInUtc false, the date is turned into the local time of the
                        // machine running this code. SharePoint converts it to the site's regional
                        // time zone instead.
                        return datesInUtc ? utc : utc.ToLocalTime();
                    case FieldType.Guid:
                        return Guid.Parse(text);
                    case FieldType.Lookup:
                    case FieldType.User:
                        // User fields come back as a plain FieldLookupValue, and only a single
                        // lookup is kept. SharePoint gives a FieldUserValue for a user field and
                        // an array of values for a multi-value lookup.
                        return new FieldLookupValue { LookupId = (int?)element.Attribute("LookupId") ?? 0, LookupValue = text };
                    default:
                        // Every other type, MultiChoice among them, comes back as its stored text.
                        // SharePoint gives a MultiChoice value as a string array.
                        return text;
                }
            }

            private void SetValue(XElement item, Field field, object value)
            {
                if (field.FieldTypeKind == FieldType.Counter || field.FieldTypeKind == FieldType.Computed || field.FieldTypeKind == FieldType.Calculated)
                {
                    throw new InvalidOperationException($"Invalid data has been used to update the list item. The field you are trying to update may be read only. ({field.StaticName})");
                }
                item.Elements("Value").Where(v => string.Equals((string)v.Attribute("Field"), field.StaticName, StringComparison.OrdinalIgnoreCase)).Remove();
                if (value == null || value is DBNull || (value is string s && s.Length == 0 && field.FieldTypeKind != FieldType.Text && field.FieldTypeKind != FieldType.Note))
                {
                    return;
                }

                var element = new XElement("Value", new XAttribute("Field", field.StaticName));
                try
                {
                    switch (field.FieldTypeKind)
                    {
                        case FieldType.Integer:
                            element.Value = Convert.ToInt32(ParseNumber(value), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                            break;
                        case FieldType.Number:
                        case FieldType.Currency:
                            element.Value = ParseNumber(value).ToString("R", CultureInfo.InvariantCulture);
                            break;
                        case FieldType.Boolean:
                            element.Value = ParseBoolean(value) ? "1" : "0";
                            break;
                        case FieldType.DateTime:
                            var date = value is DateTime d ? d : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
                            element.Value = (date.Kind == DateTimeKind.Utc ? date : date.ToUniversalTime()).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
                            break;
                        case FieldType.Guid:
                            element.Value = (value is Guid g ? g : Guid.Parse(value.ToString())).ToString("B");
                            break;
                        case FieldType.Lookup:
                        case FieldType.User:
                            if (value is FieldLookupValue lookup)
                            {
                                element.SetAttributeValue("LookupId", lookup.LookupId);
                                element.Value = lookup.LookupValue ?? lookup.LookupId.ToString(CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                // Given a bare ID, the stored text is the ID itself, because no
                                // target list is consulted. SharePoint shows the looked-up item's
                                // field value as LookupValue.
                                var lookupId = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                                element.SetAttributeValue("LookupId", lookupId);
                                element.Value = lookupId.ToString(CultureInfo.InvariantCulture);
                            }
                            break;
                        default:
                            element.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
                            break;
                    }
                }
                catch (FormatException e)
                {
                    throw new InvalidOperationException($"Invalid {field.TypeAsString} value '{value}' for column '{field.StaticName}'.", e);
                }
                item.Add(element);
            }

            private static double ParseNumber(object value)
            {
                if (value is string s)
                {
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var invariant))
                    {
                        return invariant;
                    }
                    return double.Parse(s, NumberStyles.Float, CultureInfo.CurrentCulture);
                }
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }

            private static bool ParseBoolean(object value)
            {
                if (value is string s)
                {
                    if (s == "1" || s == "0")
                    {
                        return s == "1";
                    }
                    return bool.Parse(s);
                }
                return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }

            private void Stamp(XElement item, string fieldName)
            {
                var field = Fields.FirstOrDefault(f => string.Equals(f.StaticName, fieldName, StringComparison.OrdinalIgnoreCase));
                if (field != null && field.FieldTypeKind == FieldType.DateTime)
                {
                    SetValue(item, field, DateTime.UtcNow);
                }
            }

            public int Add(IDictionary<string, object> values)
            {
                var nextId = Math.Max((int?)Document.Root.Attribute("NextId") ?? 1, Items.Select(i => (int)i.Attribute("ID")).DefaultIfEmpty(0).Max() + 1);
                var item = new XElement("Item", new XAttribute("ID", nextId));
                foreach (var pair in values)
                {
                    SetValue(item, FindField(pair.Key), pair.Value);
                }
                // Only Created and Modified are stamped. SharePoint also sets Author and Editor,
                // which stay unset here unless the caller writes them.
                Stamp(item, "Created");
                Stamp(item, "Modified");
                Document.Root.Add(item);
                Document.Root.SetAttributeValue("NextId", nextId + 1);
                Changed = true;
                return nextId;
            }

            public void Update(int id, IDictionary<string, object> values)
            {
                var item = FindItem(id);
                foreach (var pair in values)
                {
                    SetValue(item, FindField(pair.Key), pair.Value);
                }
                Stamp(item, "Modified");
                Changed = true;
            }

            public void Delete(int id)
            {
                FindItem(id).Remove();
                Changed = true;
            }

            public QueryResult Query(CamlQuery query)
            {
                var view = Caml.Parse(query.ViewXml);
                var fields = Fields.ToList();
                var selected = view.ViewFields.Count == 0
                    ? fields
                    : fields.Where(f => view.ViewFields.Contains(f.StaticName, StringComparer.OrdinalIgnoreCase)).ToList();

                Func<XElement, string, object> valueOf = (item, name) =>
                {
                    var field = fields.FirstOrDefault(f => string.Equals(f.StaticName, name, StringComparison.OrdinalIgnoreCase))
                        ?? throw new InvalidOperationException($"One or more field types are not installed properly. Go to the list settings page to delete these fields. ({name})");
                    return GetValue(item, field, true);
                };

                var matches = Items.Where(i => view.Where == null || view.Where(i, valueOf)).ToList();
                IOrderedEnumerable<XElement> ordered = null;
                foreach (var order in view.OrderBy)
                {
                    Func<XElement, object> key = i => Caml.SortKey(valueOf(i, order.Field));
                    ordered = ordered == null
                        ? (order.Ascending ? matches.OrderBy(key, Caml.Comparer) : matches.OrderByDescending(key, Caml.Comparer))
                        : (order.Ascending ? ordered.ThenBy(key, Caml.Comparer) : ordered.ThenByDescending(key, Caml.Comparer));
                }
                var sorted = (ordered == null ? matches.OrderBy(i => (int)i.Attribute("ID")) : ordered.ThenBy(i => (int)i.Attribute("ID"))).ToList();

                var start = 0;
                var lastId = Caml.PagingLastId(query.ListItemCollectionPosition);
                if (lastId.HasValue)
                {
                    var index = sorted.FindIndex(i => (int)i.Attribute("ID") == lastId.Value);
                    start = index >= 0 ? index + 1 : sorted.FindIndex(i => (int)i.Attribute("ID") > lastId.Value);
                    if (start < 0)
                    {
                        start = sorted.Count;
                    }
                }
                var take = view.RowLimit > 0 ? view.RowLimit : int.MaxValue;
                var page = sorted.Skip(start).Take(take).ToList();

                var result = new QueryResult();
                foreach (var item in page)
                {
                    var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (var field in selected)
                    {
                        values[field.StaticName] = GetValue(item, field, query.DatesInUtc);
                    }
                    result.Rows.Add(new KeyValuePair<int, Dictionary<string, object>>((int)item.Attribute("ID"), values));
                }
                if (start + page.Count < sorted.Count && page.Count > 0)
                {
                    // The next-page marker carries only the last row's ID, never its sort-field
                    // values.
                    result.NextPage = new ListItemCollectionPosition { PagingInfo = "Paged=TRUE&p_ID=" + (int)page.Last().Attribute("ID") };
                }
                return result;
            }
        }
    }
}
