/*
 * Groups the items found by a duplicate search. An optional original item is marked MustKeep so
 * that it is kept. Subject shows the original's subject and creation time, or a generic result
 * text when there is no original. OriginalId is null in that case.
 */
using System.Collections.Generic;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Ews.DuplicateSearch
{
    public class DuplicateResultGroup
    {
        public DuplicateResultGroup(List<DuplicateSearchResultItem> duplicates, DuplicateSearchResultItem original)
        {
            Duplicates = duplicates;
            Original = original;
            // original must not be null, because its flag is set here.
            Original.MustKeep = true;
        }

        public DuplicateResultGroup(List<DuplicateSearchResultItem> duplicates)
        {
            Duplicates = duplicates;
        }

        private DuplicateSearchResultItem Original { get; set; }
        public List<DuplicateSearchResultItem> Duplicates { get; private set; }

        public string Subject
        {
            get
            {
                if (Original != null)
                    return $"{Original.Subject} [{Original.DateTimeCreated}]";

                return Resources.SearchResult;
            }
        }

        public string OriginalId => Original?.Id.UniqueId;

        public int Count => Duplicates.Count;
    }
}
