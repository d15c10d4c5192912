/*
 * Holds the duplicate groups found for one profile. ItemsCount adds up each group's Duplicates
 * count and returns 0 when the group list is null; for example, groups of 2 and 3 give 5.
 */
using System.Collections.Generic;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Ews.DuplicateSearch
{
    public class DuplicateSearchResult
    {
        public DuplicateSearchResult(Profile profile, List<DuplicateResultGroup> items)
        {
            ProfileName = profile.ProfileName;
            Profile = profile;
            DuplicateGroups = items;
        }

        public string ProfileName { get; private set; }
        public Profile Profile { get; private set; }
        public List<DuplicateResultGroup> DuplicateGroups { get; private set; }

        public int ItemsCount
        {
            get { return DuplicateGroups?.Sum(x => x.Duplicates.Count) ?? 0; }
        }
    }
}
