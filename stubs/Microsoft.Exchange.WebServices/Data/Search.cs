// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): views, search filters and the results of
// FindItems/FindFolders/FindAppointments/SyncFolderItems.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public abstract class PagedView
    {
        internal PagedView(int pageSize, int offset)
        {
            if (pageSize < 1)
                throw new ArgumentOutOfRangeException(nameof(pageSize));
            PageSize = pageSize;
            Offset = offset;
        }

        /// <summary>
        /// PageSize and Offset are internal in this stub, so callers can set them only through the
        /// constructors. The EWS Managed API makes both public and settable.
        /// </summary>
        internal int PageSize { get; set; }
        internal int Offset { get; set; }
        public PropertySet PropertySet { get; set; }
    }

    public sealed class ItemView : PagedView
    {
        public ItemView(int pageSize) : base(pageSize, 0) { }
        public ItemView(int pageSize, int offset) : base(pageSize, offset) { }
    }

    public sealed class FolderView : PagedView
    {
        public FolderView(int pageSize) : base(pageSize, 0) { }
        public FolderView(int pageSize, int offset) : base(pageSize, offset) { }

        public FolderTraversal Traversal { get; set; }
    }

    public sealed class CalendarView
    {
        public CalendarView(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <summary>
        /// These are internal in this stub but public in the EWS Managed API. Callers of this stub
        /// therefore cannot read the dates or set MaxItemsReturned.
        /// </summary>
        internal DateTime StartDate { get; set; }
        internal DateTime EndDate { get; set; }
        internal int? MaxItemsReturned { get; set; }
        public PropertySet PropertySet { get; set; }
    }

    public abstract class SearchFilter
    {
        /// <summary>
        /// The stub tests filters in memory against each object's stored values. The EWS Managed
        /// API only serializes them for the server to apply.
        /// </summary>
        internal abstract bool Matches(ServiceObject target);

        public abstract class PropertyBasedFilter : SearchFilter
        {
            internal PropertyBasedFilter(PropertyDefinitionBase propertyDefinition)
            {
                PropertyDefinition = propertyDefinition;
            }

            private PropertyDefinitionBase PropertyDefinition { get; set; }

            internal object ValueOf(ServiceObject target) => target.GetEffectiveValue(PropertyDefinition.Key);
        }

        public abstract class RelationalFilter : PropertyBasedFilter
        {
            internal RelationalFilter(PropertyDefinitionBase propertyDefinition, object value) : base(propertyDefinition)
            {
                Value = value;
            }

            private object Value { get; set; }

            internal abstract bool Test(int comparison);

            internal override bool Matches(ServiceObject target)
            {
                var actual = ValueOf(target);
                if (actual == null)
                    return false;
                var expected = Value;
                if (expected is DateTime date)
                    expected = target.Service.ToStoreTime(date, null);
                return Test(Compare(actual, expected));
            }

            private static int Compare(object actual, object expected)
            {
                if (actual is string a && expected != null)
                    return string.Compare(a, expected.ToString(), StringComparison.OrdinalIgnoreCase);
                if (actual is Enum && expected is string s)
                    return string.Compare(actual.ToString(), s, StringComparison.OrdinalIgnoreCase);
                if (actual is Enum || expected is Enum)
                    return Convert.ToInt64(actual).CompareTo(Convert.ToInt64(expected));
                if (actual is ServiceId id)
                    return string.Compare(id.UniqueId, (expected as ServiceId)?.UniqueId ?? expected?.ToString(), StringComparison.Ordinal);
                if (actual is IComparable comparable && expected != null)
                    return comparable.CompareTo(Convert.ChangeType(expected, actual.GetType(), System.Globalization.CultureInfo.InvariantCulture));
                return Equals(actual, expected) ? 0 : 1;
            }
        }

        public sealed class IsEqualTo : RelationalFilter
        {
            public IsEqualTo(PropertyDefinitionBase propertyDefinition, object value) : base(propertyDefinition, value) { }
            internal override bool Test(int comparison) => comparison == 0;
        }

        public sealed class IsGreaterThanOrEqualTo : RelationalFilter
        {
            public IsGreaterThanOrEqualTo(PropertyDefinitionBase propertyDefinition, object value) : base(propertyDefinition, value) { }
            internal override bool Test(int comparison) => comparison >= 0;
        }

        public sealed class IsLessThanOrEqualTo : RelationalFilter
        {
            public IsLessThanOrEqualTo(PropertyDefinitionBase propertyDefinition, object value) : base(propertyDefinition, value) { }
            internal override bool Test(int comparison) => comparison <= 0;
        }

        public sealed class SearchFilterCollection : SearchFilter, IEnumerable<SearchFilter>
        {
            private readonly List<SearchFilter> filters = new List<SearchFilter>();

            public SearchFilterCollection(LogicalOperator logicalOperator, params SearchFilter[] searchFilters)
                : this(logicalOperator, (IEnumerable<SearchFilter>)searchFilters) { }

            private SearchFilterCollection(LogicalOperator logicalOperator, IEnumerable<SearchFilter> searchFilters)
            {
                LogicalOperator = logicalOperator;
                filters.AddRange(searchFilters);
            }

            private LogicalOperator LogicalOperator { get; set; }

            internal override bool Matches(ServiceObject target) =>
                LogicalOperator == LogicalOperator.And ? filters.All(x => x.Matches(target)) : filters.Any(x => x.Matches(target));

            public IEnumerator<SearchFilter> GetEnumerator() => filters.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }

    public sealed class FindItemsResults<TItem> : IEnumerable<TItem> where TItem : Item
    {
        internal FindItemsResults(IEnumerable<TItem> items, int totalCount, int? nextPageOffset)
        {
            // totalCount is taken but dropped, so this stub has no TotalCount, which the EWS
            // Managed API results expose.
            Items = new Collection<TItem>(items.ToList());
            NextPageOffset = nextPageOffset;
        }

        public Collection<TItem> Items { get; }
        public bool MoreAvailable => NextPageOffset != null;
        public int? NextPageOffset { get; }

        public IEnumerator<TItem> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class FindFoldersResults : IEnumerable<Folder>
    {
        internal FindFoldersResults(IEnumerable<Folder> folders, int totalCount, int? nextPageOffset)
        {
            Folders = new Collection<Folder>(folders.ToList());
            NextPageOffset = nextPageOffset;
        }

        public Collection<Folder> Folders { get; }
        public bool MoreAvailable => NextPageOffset != null;
        public int? NextPageOffset { get; }

        public IEnumerator<Folder> GetEnumerator() => Folders.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class Change
    {
        public ChangeType ChangeType { get; internal set; }
    }

    public sealed class ItemChange : Change
    {
        public Item Item { get; internal set; }
        public ItemId ItemId { get; internal set; }
        /// <summary>
        /// This is internal in this stub, while ItemChange.IsRead is public in the EWS Managed API.
        /// </summary>
        internal bool IsRead { get; set; }
    }

    public sealed class ChangeCollection<TChange> : IEnumerable<TChange> where TChange : Change
    {
        private readonly List<TChange> changes;

        internal ChangeCollection(IEnumerable<TChange> changes, string syncState, bool moreChangesAvailable)
        {
            this.changes = changes.ToList();
            SyncState = syncState;
            MoreChangesAvailable = moreChangesAvailable;
        }

        public int Count => changes.Count;
        public string SyncState { get; }
        public bool MoreChangesAvailable { get; }

        public IEnumerator<TChange> GetEnumerator() => changes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
