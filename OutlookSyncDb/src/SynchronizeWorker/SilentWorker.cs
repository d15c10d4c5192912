/*
 * Runs synchronization, or a reset of ICS, for the profiles chosen by an IProfileSelection,
 * without any user interface. DoSync wraps each loaded profile in an Analyzer and lets
 * AnalyseBatchWorker pick the selected ones. When an item key is given, it may add the profile
 * that owns that item in the common sync state database. It then initializes the RDO session and
 * hands the list to SynchronizeBatchWorker. ResetIcs instead uses getSelectedProfiles, which
 * filters profiles itself and expands dynamic parents into their children.
 */
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Provides handling to sync without user interface
    /// </summary>
    public static class SilentWorker
    {
        /// <summary>
        /// Does synchronize
        /// </summary>
        /// <param name="selection">selection of target profiles</param>
        public static void DoSync(IProfileSelection selection)
        {
            // get profiles
            List<Profile> profileList = Profile.GetProfileList(true, true, false);

            // build analysers
            List<Analyzer> analyzers = new List<Analyzer>();
            foreach (Profile profile in profileList)
            {
                analyzers.Add(new Analyzer(profile));
            }

            // get selected profiles
            List<Analyzer> analyzerList = AnalyseBatchWorker.GetSelectedAnalyzers(selection, analyzers, false);

            // With no matching analyzer, only an error naming the command line arguments is logged
            // and nothing is synced.
            if (analyzerList == null || analyzerList.Count < 1)
            {
                LogWriter.Write(String.Format(Resources.NoProfilesFoundForCommandline, selection.SyncArguments), EventIdType.GeneralError, (byte[])null);
                return;
            }

            // The first selected profile alone decides whether the common sync state database is
            // queried, and it supplies the connection used.
            Profile firstProfile = analyzerList.First().AnalyseProfile;
            if (!String.IsNullOrEmpty(selection.DbItemKey) && firstProfile.UseCommonSyncStateDb == true)
            {
                using (SyncStateDataContext db = new SyncStateDataContext(firstProfile.GetSyncStateConnectionProperties()))
                {
                    // find the profile uid for given item key
                    Guid? secondProfileUid = db.SyncItems.FirstOrDefault(x => String.Compare(x.DbItemPrimaryKey, selection.DbItemKey, false) == 0)?.ProfileId;

                    // add also corresponding profile
                    if (secondProfileUid != null)
                    {
                        // The owning profile is looked up in the full profile list, so it can be
                        // added even if the selection did not match it. The Any check keeps it
                        // from being added twice.
                        Profile secondProfile = profileList.FirstOrDefault(x => x.Uid == secondProfileUid);
                        if (secondProfile != null && analyzerList.Any(x => x.AnalyseProfile.Uid == secondProfileUid) == false)
                        {
                            analyzerList.Add(new Analyzer(secondProfile));
                        }
                    }
                }
            }

            // init rdo if needed
            RdoConnector.InitRdoMainSessionIfNeeded(analyzerList.Select(x => x.AnalyseProfile));

            // do sync work
            SynchronizeBatchWorker worker = new SynchronizeBatchWorker();
            // The list passed here includes the owning profile added above, if there was one.
            worker.Run(analyzerList);
        }

        /// <summary>
        /// Reset ICS
        /// </summary>
        /// <param name="selection"></param>
        public static void ResetIcs(IProfileSelection selection)
        {
            foreach (Profile profile in getSelectedProfiles(selection))
            {
                // Each profile returned by getSelectedProfiles is reset on its own.
                profile.ResetIcs();
            }
        }

        /// <summary>
        /// Gets selected profiles
        /// </summary>
        /// <param name="selection">ProfileSelection</param>
        /// <returns>List of Profiles</returns>
        private static List<Profile> getSelectedProfiles(IProfileSelection selection)
        {
            if (selection != null)
            {
                List<Profile> resultProfiles = null;
                List<Profile> allProfiles = Profile.GetProfileList(true, false, false);

                switch (selection.Kind)
                {
                    case SelectionKind.Profile:
                        // Name and group matches ignore case, because the third argument is true.
                        // A Uid must match exactly.
                        resultProfiles = allProfiles.Where(x => String.Compare(x.ProfileName, selection.ProfileName, true) == 0).ToList();
                        break;
                    case SelectionKind.Uid:
                        resultProfiles = allProfiles.Where(x => x.Uid == selection.Uid).ToList();
                        break;
                    case SelectionKind.Group:
                        resultProfiles = allProfiles.Where(x => String.Compare(x.ProfileGroup, selection.GroupName, true) == 0).ToList();
                        break;
                    case SelectionKind.All:
                        resultProfiles = allProfiles.ToList();
                        break;
                }

                // remove deactivated profiles
                resultProfiles.RemoveAll(x => x.IsDisabled);

                // if any dynamic parent is within the list we need to include also any child
                Profile[] parentProfileAnalysers = resultProfiles.Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Parent).ToArray();
                // Children are searched in allProfiles, not only in the result, so a child that
                // was not selected itself is still pulled in by its parent. The Contains check
                // keeps a child that was already selected from being added again.
                foreach (Profile parent in parentProfileAnalysers)
                {
                    IEnumerable<Profile> childProfileAnalyzers = allProfiles.Where(x => resultProfiles.Contains(x) == false && x.DynamicProfileSettings.Type == DynamicProfileType.Child && x.DynamicProfileSettings.ParentUid == parent.Uid);
                    resultProfiles.AddRange(childProfileAnalyzers);
                }

                // remove parents from list. they should not be sync.
                resultProfiles.RemoveAll(x => parentProfileAnalysers.Contains(x));

                // remove inactive childs from list
                resultProfiles.RemoveAll(x => x.DynamicProfileSettings.Type == DynamicProfileType.Child && x.DynamicProfileSettings.IsDeactivated == true);

                // filter specific multi data source items if given
                if (!String.IsNullOrEmpty(selection.DynDataSourceKey))
                {
                    // This comparison is case-sensitive, so a profile whose key is "a" is removed
                    // when the key "A" was given. Profiles with a null key also fail the
                    // comparison and are removed.
                    resultProfiles.RemoveAll(x => String.Compare(x.DynamicProfileSettings.MultiDataSourceItemKey, selection.DynDataSourceKey) != 0);
                }

                // if only one dyn profile (diff data key) should be synced 
                if (!String.IsNullOrEmpty(selection.DynDataKey))
                {
                    // After the earlier steps, only dynamic profiles whose KeyValue equals the
                    // given data key exactly, with case counted, are kept.
                    resultProfiles.RemoveAll(x => String.Compare(x.DynamicProfileSettings.KeyValue, selection.DynDataKey) != 0);
                }

                // The list can be empty once the filters are done, and then the caller does
                // nothing.
                return resultProfiles;
            }

            // A null selection gives null rather than an empty list.
            return null;
        }
        
    }
}
