/*
 * Pairs a Graph contact folder with its item count and owning profile; folder name and address are
 * read from those and are null while the folder or profile is unset.
 */
using Microsoft.Graph.Models;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Ews.DuplicateSearch
{
    public class GraphFolderSearchResult
    {
        public Profile Profile { get; set; }
        public string EMailAddress => Profile?.OutlookConnection.EwsImpersonationIdResolved;
        public string FolderName => ContactFolder?.DisplayName;
        public long? ItemsCount { get; set; }
        public ContactFolder ContactFolder { get; set; }
    }
}
