/*
 * Keeps the child profiles of a dynamic profile in step with the rows its control table has for
 * one data source, and builds and compares the text that records a profile's folder filter
 * settings. generateDynamicProfilesOneConnection adds EWS subfolder rows to a copy of the table.
 * It then sorts the children into those to create, rename, deactivate, reactivate or mark for item
 * removal, and writes the changed profile files inside a SingleRunInstance block.
 * getFilterSettingsText writes one "Name: value" line per EWS filter setting.
 * isFilterSettingChanged and isFilterDateChanged read a value back from lastFilterText by that
 * name, so both sides must use the same names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile.DynamicProfile;
using OutlookSyncDb.SynchronizeWorker;
using OutlookSyncDb.Properties;
using SyncProfile = global::OutlookSyncDb.SynchronizeProfile.Profile;
using Task = global::System.Threading.Tasks.Task;
using OutlookSyncDb.LiveSync;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Main class of the software containing all profile settings and methods to synchronize this profile
    /// </summary>
    public partial class Profile: IWorkItem
    {
        /// <summary>
        /// Matches the rows from data source dataSourceKey to children by key value, data source
        /// key and Outlook folder id. Missing children become copies of this profile's file,
        /// children without a row are deactivated, and children whose folder was renamed move their
        /// files. Example: rows with keys 1 and 2 and children 1 and 3 from this source create
        /// child 2, deactivate child 3 and reactivate child 1 if it was deactivated.
        /// </summary>
        private void generateDynamicProfilesOneConnection(DataTable dataTable, string dataSourceKey, List<Profile> profileList, bool throwErrors = false)
        {
            // The caller's table stays unchanged; subfolder rows and the three folder columns go
            // only into this copy.
            DataTable dt = dataTable.Copy(); dt.TableName = "DynamicItems";
            // The folder columns are appended last, so they sit at the last three positions of
            // each row, where the subfolder code writes them by index. Rows from the control table
            // leave them null.
            dt.Columns.Add("#FolderNameColumn#", typeof(string));
            dt.Columns.Add("#FolderIdColumn#", typeof(string));
            dt.Columns.Add("#ParentFolderIdColumn#", typeof(string));

            var currentChildProfiles = this.GetCurrentChildProfiles(profileList);

            string contactLinkKeyField;

            // When ContactLinkKeyField is empty or whitespace, the key column is used, so a
            // child's contact link value is then its key value.
            if (!string.IsNullOrWhiteSpace(DynamicProfileSettings.ContactLinkKeyField))
            {
                contactLinkKeyField = this.DynamicProfileSettings.ContactLinkKeyField;
            }
            else
            {
                contactLinkKeyField = this.DynamicProfileSettings.KeyField;
            }

            // This is a lazy list of key and data source pairs for the original rows. Both ToArray
            // calls below run it before any subfolder row is added. The query after it picks
            // children that have no folder id and match a row on key and data source.
            var childProfileKeysWithoutFolderProfiles = dt.AsEnumerable().Select(x => new
            {
                Key = x.Field<object>(DynamicProfileSettings.KeyField).ToString(),
                DataSourceKey = dataSourceKey
            });

            //--------------------MightAlreadyExisting-------------------------------
            var mightAlreadyExistingFolderProfiles = currentChildProfiles.Where(x => string.IsNullOrEmpty(x.DynamicProfileSettings.OutlookFolderId) 
            && childProfileKeysWithoutFolderProfiles.Any(y => y.Key == x.DynamicProfileSettings.KeyValue && y.DataSourceKey == x.DynamicProfileSettings.MultiDataSourceItemKey))
                .ToArray();

            // Rows whose key no child has, in any data source, get a profile from getDynClone,
            // which the loop below uses for the subfolder lookup.
            var totallyMissingOutlookProfiles = childProfileKeysWithoutFolderProfiles.Where(x => !currentChildProfiles.Any(y => y.DynamicProfileSettings.KeyValue == x.Key))
                .Select(x => getDynClone(x.Key, dataTable))
                .ToArray();
            //-----------------------------------------------------------------------
   
            foreach (var dynProfile in mightAlreadyExistingFolderProfiles.Union(totallyMissingOutlookProfiles))
            {
                // A failure for one profile is logged, and the loop goes on with the next profile.
                // With throwErrors set, the exception leaves the method before any profile file is
                // written.
                try
                {
                    // Subfolder rows are made only for profiles that ask for them, and only when
                    // this profile logs on through EWS. Otherwise the profile adds nothing to the
                    // table.
                    if (dynProfile.DynamicProfileSettings.GenerateSubFolderProfiles && this.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
                    {
                        List<object[]> subFolderRows = new List<object[]>();

                        // This is the row the profile came from; each subfolder row starts as a
                        // copy of its values.
                        DataRow originalRow = dt.AsEnumerable().FirstOrDefault(x => x.Field<object>(DynamicProfileSettings.KeyField).ToString() == dynProfile.DynamicProfileSettings.KeyValue && dynProfile.DynamicProfileSettings.MultiDataSourceItemKey == dataSourceKey);

                        // Item1 holds the subfolders. Item2 marks the profile with
                        // HasWrongFolderClass, which below deactivates it and keeps it from being
                        // reactivated.
                        var subFolders = new EwsConnector(dynProfile).GetSubFolderNames();

                        if (subFolders.Item2)
                        {
                            dynProfile.DynamicProfileSettings.HasWrongFolderClass = true;
                        }

                        // The subfolder count is logged from log level 1 up.
                        if (AppSettings.Default.LogLevel >= 1)
                        {
                            logWriter.WriteWithRef(String.Format(Resources.XSubFoldersDetected, subFolders.Item1.Count(), ProfileName, dynProfile.DynamicProfileSettings.KeyValue), EventIdType.DynamicProfileSubFolderCount);
                        }

                        foreach (var subFolder in subFolders.Item1)
                        {
                            // An empty SubFolderFilterPattern takes every subfolder. Otherwise the
                            // name must match somewhere, not as a whole: ^Proj takes Projects and
                            // Proj-A but not Old Proj.
                            if (String.IsNullOrEmpty(dynProfile.DynamicProfileSettings.SubFolderFilterPattern) ||
                                Regex.Match(subFolder.FolderName, dynProfile.DynamicProfileSettings.SubFolderFilterPattern).Success)
                            {
                                // ItemArray returns a new array, so each subfolder row is its own
                                // copy.
                                object[] newRow = originalRow.ItemArray;

                                // The last three cells are the columns added at the top, in the
                                // order name, id, parent id.
                                newRow[newRow.Length - 3] = subFolder.FolderName;
                                newRow[newRow.Length - 2] = subFolder.FolderId;
                                newRow[newRow.Length - 1] = subFolder.ParentId;

                                subFolderRows.Add(newRow); 
                            }
                        }

                        // Each extra row is matched or created below as its own child with a
                        // folder id. The child of the original row keeps an empty folder id.
                        foreach (var newRow in subFolderRows)
                        {
                            dt.Rows.Add(newRow);
                        } 
                    }
                }
                catch (Exception ex)
                {
                    logWriter.WriteWithRef(Resources.EmitSubfolderError, ex, EventIdType.DynamicProfileGenError);

                    if (throwErrors)
                    {
                        throw;
                    }
                }
            }

            // This snapshot of every row, subfolder rows included, drives all matching below.
            var childProfileKeysInControlTable = dt.AsEnumerable().Select(x => new
            {
                ContactLinkValue = x.Field<object>(contactLinkKeyField).ToString(),
                Key = x.Field<object>(DynamicProfileSettings.KeyField).ToString(),
                DataSourceKey = dataSourceKey,
                OutlookFolderName = x.Field<string>("#FolderNameColumn#"),
                OutlookFolderId = x.Field<string>("#FolderIdColumn#"),
                OutlookParentFolderId = x.Field<string>("#ParentFolderIdColumn#")
            }).ToArray();


            // Rows with no child of equal key, data source and folder id become new children. Here
            // a null folder id counts as empty on both sides; the later comparisons use plain ==,
            // where null and empty differ.
            var toNewlyCreateProfiles = childProfileKeysInControlTable.Where(y => !currentChildProfiles.Any(x => x.DynamicProfileSettings.KeyValue == y.Key
            && y.DataSourceKey == x.DynamicProfileSettings.MultiDataSourceItemKey
            && (x.DynamicProfileSettings.OutlookFolderId ?? string.Empty) == (y.OutlookFolderId ?? string.Empty))).ToArray();

            // Deactivated children that have a matching row again are reactivated, unless their
            // folder class was found wrong.
            var toActivateProfiles = currentChildProfiles.Where(x => childProfileKeysInControlTable.Any(y => y.Key == x.DynamicProfileSettings.KeyValue 
                && y.DataSourceKey == x.DynamicProfileSettings.MultiDataSourceItemKey && x.DynamicProfileSettings.OutlookFolderId == y.OutlookFolderId)
                && x.DynamicProfileSettings.IsDeactivated && !x.DynamicProfileSettings.HasWrongFolderClass).ToArray();

            //----------------------------------------------------------
            var proccessingCurrentDataSourceProfiles = currentChildProfiles.Where(x => x.DynamicProfileSettings.MultiDataSourceItemKey == dataSourceKey);

            // Only children of this data source are deactivated: those with a wrong folder class,
            // and those with no row of equal key and folder id.
            var toDeactivateProfiles = proccessingCurrentDataSourceProfiles
                .Where(x => x.DynamicProfileSettings.HasWrongFolderClass 
                || !childProfileKeysInControlTable.Any(y => y.Key == x.DynamicProfileSettings.KeyValue && x.DynamicProfileSettings.OutlookFolderId == y.OutlookFolderId))
                .ToArray();

            //deactivated before, but did not remove anything
            var toActivateDeactivatedProfiles = toDeactivateProfiles.Where(x => x.DynamicProfileSettings.RemoveItemsBeforeDeactivation 
                && x.DynamicProfileSettings.RemoveItemsBeforeDeactivationState != RemoveItemsState.Removed
                && (x.SyncProperties.Direction == SyncDirection.FromDbToOutlook || x.SyncProperties.Direction == SyncDirection.FromOutlookToDb)
                && x.DynamicProfileSettings.ControlTableType == DynamicControlTableType.AdGroupSearchResult
                && !childProfileKeysInControlTable.Any(y => y.Key == x.DynamicProfileSettings.KeyValue && x.DynamicProfileSettings.OutlookFolderId == y.OutlookFolderId)
                );

            // Children due for deactivation that remove their items first are kept active instead,
            // and the loop below marks them HasToBeRemoved. These are children with a one-way
            // direction, an AD group search control table and removal not yet done. The query is
            // lazy and reads the profiles' state each time it runs.
            toDeactivateProfiles = toDeactivateProfiles.Where(x => !toActivateDeactivatedProfiles.Any(y => y == x)).ToArray();

            // Those among them that are already deactivated are reactivated as well.
            toActivateProfiles = toActivateProfiles.Union(toActivateDeactivatedProfiles.Where(x => x.DynamicProfileSettings.IsDeactivated)).ToArray();

            // This finds children with a folder id whose row now carries another folder name. The
            // join is on folder id, so only subfolder rows take part. It runs lazily inside the
            // block below.
            var dynamicProfilesWithChangedFolderNames = currentChildProfiles.Where(x => !String.IsNullOrEmpty(x.DynamicProfileSettings.OutlookFolderId))
                .Join(dt.AsEnumerable(), 
                outer => outer.DynamicProfileSettings.OutlookFolderId,
                inner => inner.Field<string>("#FolderIdColumn#"),
                (outer, inner) => new { Profile = outer, FolderNameInProfile = outer.DynamicProfileSettings.OutlookFolderDisplayName, FolderNameInDataTable = inner.Field<string>("#FolderNameColumn#") })
                .Where(x => x.FolderNameInProfile != x.FolderNameInDataTable);

            // All profile file changes below happen inside this block. When createdNew comes back
            // false, the method throws GetHandleTimeout before touching any file.
            using (new SingleRunInstance(1800000, "Global\\OutlookSyncDb-GetDynProfiles", out var createdNew))
            {
                if (!createdNew)
                {
                    throw new Exception(Resources.GetHandleTimeout);
                }

                foreach (var dynProfileWithChangedName in dynamicProfilesWithChangedFolderNames)
                {
                    var profile = dynProfileWithChangedName.Profile;
                    // GetChildName builds the new name with the folder name from the table. The
                    // profile file and any state files move to that name.
                    var newProfileName = GetChildName(ProfileName, dynProfileWithChangedName.Profile.DynamicProfileSettings.KeyValue, dataSourceKey, dynProfileWithChangedName.FolderNameInDataTable);
                    var newProfileFilePath = Path.Combine(profile.ProfilePath, newProfileName + SyncProfileExtension);

                    MoveFileWithCaseChange(dynProfileWithChangedName.Profile.ProfileFilePath, newProfileFilePath);

                    // Each state file is moved only when it exists, and keeps its own extension.
                    if (File.Exists(profile.SqlStateCeFilePath))
                    {
                        var newSqlStateCeFilePath = Path.Combine(profile.ProfilePath, newProfileName + SyncStateCeExtension);
                        MoveFileWithCaseChange(profile.SqlStateCeFilePath, newSqlStateCeFilePath);
                    }

                    if (File.Exists(profile.SqlStateSqliteFilePath))
                    {
                        var newSqlStateFilePath = Path.Combine(profile.ProfilePath, newProfileName + SyncStateExtension);
                        MoveFileWithCaseChange(profile.SqlStateSqliteFilePath, newSqlStateFilePath);
                    }

                    // The new display name makes the join above no longer pick this profile on the
                    // next run.
                    profile.ProfileName = newProfileName;
                    profile.DynamicProfileSettings.OutlookFolderDisplayName = dynProfileWithChangedName.FolderNameInDataTable;
                    profile.SaveToFile(false);
                }

                // Already deactivated children are skipped, so only changed profiles are saved.
                foreach (var toDeactiveDynProfile in toDeactivateProfiles.Where(x => !x.DynamicProfileSettings.IsDeactivated))
                {
                    toDeactiveDynProfile.DynamicProfileSettings.IsDeactivated = true;
                    toDeactiveDynProfile.SaveToFile(false);
                }

                // Children kept active for item removal are set to HasToBeRemoved. Only those not
                // already in that state are saved.
                foreach (var toChangeRemoveItemState in toActivateDeactivatedProfiles.Where(x => !(x.DynamicProfileSettings.RemoveItemsBeforeDeactivationState == RemoveItemsState.HasToBeRemoved)))
                {
                    toChangeRemoveItemState.DynamicProfileSettings.RemoveItemsBeforeDeactivationState = RemoveItemsState.HasToBeRemoved;
                    toChangeRemoveItemState.SaveToFile(false);
                }

                foreach (var toActiveDynProfile in toActivateProfiles)
                {
                    toActiveDynProfile.DynamicProfileSettings.IsDeactivated = false;

                    // A reactivated child whose items were already removed starts over with state
                    // None.
                    if (toActiveDynProfile.DynamicProfileSettings.RemoveItemsBeforeDeactivationState == RemoveItemsState.Removed)
                    {
                        toActiveDynProfile.DynamicProfileSettings.RemoveItemsBeforeDeactivationState = RemoveItemsState.None;
                    }

                    toActiveDynProfile.SaveToFile(false);
                }

                foreach (var childProfile in currentChildProfiles)
                {
                    // The first row of equal key and data source decides. Subfolder rows are
                    // copies, so they share the original row's contact link value.
                    var dynData = childProfileKeysInControlTable.FirstOrDefault(x => x.Key == childProfile.DynamicProfileSettings.KeyValue
                   && x.DataSourceKey == childProfile.DynamicProfileSettings.MultiDataSourceItemKey);

                    if (dynData != null && dynData.ContactLinkValue != childProfile.DynamicProfileSettings.ContactLinkValue)
                    {
                        childProfile.DynamicProfileSettings.ContactLinkValue = dynData.ContactLinkValue;
                        childProfile.SaveToFile(false);
                    }
                }

                // Each new child starts as a copy of this profile's file and is loaded by its
                // name. It then becomes a Child of this profile with the row's key, data source,
                // contact link and folder values.
                foreach (var newProfileKey in toNewlyCreateProfiles)
                {
                    #region
                    var newChildName = GetChildName(ProfileName, newProfileKey.Key, dataSourceKey, newProfileKey.OutlookFolderName);
                    var newPath = Path.Combine(ProfilePath, newChildName + SyncProfileExtension);

                    // File.Copy without overwrite throws when the target exists. The exception
                    // leaves the method, and the remaining new children are not created.
                    File.Copy(ProfileFilePath, newPath);

                    var childProfile = LoadProfile(newChildName);

                    childProfile.DynamicProfileSettings.OutlookFolderDisplayName = newProfileKey.OutlookFolderName;
                    childProfile.DynamicProfileSettings.OutlookFolderId = newProfileKey.OutlookFolderId;
                    childProfile.DynamicProfileSettings.OutlookParentFolderId = newProfileKey.OutlookParentFolderId;
                    childProfile.DynamicProfileSettings.KeyValue = newProfileKey.Key;
                    // ParentUid links the child to this profile by Uid.
                    childProfile.DynamicProfileSettings.ParentUid = Uid;
                    childProfile.DynamicProfileSettings.Type = DynamicProfileType.Child;
                    childProfile.DynamicProfileSettings.MultiDataSourceItemKey = dataSourceKey;
                    childProfile.DynamicProfileSettings.ContactLinkValue = newProfileKey.ContactLinkValue;

                    childProfile.SaveToFile(false, true);
                    #endregion
                }
            }

        }

        /// <summary>
        /// Gets the filter item to compare the differences of the filter setting. Separated by line break
        /// </summary>
        private string getFilterSettingsText()
        {
            string resultFilterText;

            // Redemption profiles use RdoFolder.FilterText as it is. EWS profiles get one "Name:
            // value" line per setting.
            if (OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
            {
                resultFilterText = RdoFolder.FilterText;
            }
            else
            {
                // Example: AgeFilterResolved 30 gives AgeFilterDays 30d with AgeWholeDay and 30
                // without it. A value of 0 or less leaves AgeFilterDays empty.
                var hrsField = EwsFolder.AgeWholeDay ? "d" : string.Empty;
                string ageFilterResolved = EwsFolder.AgeFilterResolved > 0 ? $"{EwsFolder.AgeFilterResolved}{hrsField}" : string.Empty;
                // The date is written as yy-MM-dd, the format isFilterDateChanged parses back.
                string dateFilterResolved = EwsFolder.DateFilterResolved.HasValue ? $@"{EwsFolder.DateFilterResolved:yy-MM-dd}" : string.Empty;

                // Lines end in \r\n. FreeBusyStatusFilter stores the bit value, for example 30 for
                // an active filter that excludes only Free.
                resultFilterText = "Categories: " + this.GetResolvedValue(EwsFolder.CategoryFilter, true, false) +
                        $"\r\nSensitivity: {EwsFolder.SensitivityFilterResolved}" +
                        $"\r\nJournalType: {EwsFolder.JournalTypeFilter}" +
                        $"\r\nAgeFilter: {this.getIsAgeFilterSet()}" +
                        $"\r\nCategoryFilterType: {EwsFolder.CategoryFilterType}" +
                        $"\r\nRecurrencesMethod: {EwsFolder.RecurrencesMethod}" +
                        $"\r\nFilterOtherOwnerMeetings: {EwsFolder.FilterOtherOwnerMeetings}" +
                        "\r\nOrganizationMeetingsOwnerRegexPattern: " + EwsFolder.OrganizationMeetingsOwnerRegexPatternResolved +
                        "\r\nAgeFilterDays: " + ageFilterResolved +
                        "\r\nDateFilter: " + dateFilterResolved +
                        $"\r\nFreeBusyStatusFilter: {EwsFolder.FreeBusyStatusFilter.GetFilterSettingHash()}";
            }

            return resultFilterText;
        }

        /// <summary>
        /// Lists the files in ProfileFolder that have the profile extension and cuts the extension
        /// off, so Sales plus the extension gives Sales.
        /// </summary>
        private static List<string> getProfileNames()
        {
            string[] profileFiles = Directory.GetFiles(ProfileFolder, $"*{SyncProfileExtension}");

            List<string> result = new List<string>();

            foreach (string profilePath in profileFiles)
            {
                result.Add(Path.GetFileName(profilePath).Substring(0, Path.GetFileName(profilePath).Length - SyncProfileExtension.Length));
            }

            return result;
        }

        /// <summary>
        /// True when the age filter text is set and resolves above zero. Otherwise it is true only
        /// when a date filter resolves to a value.
        /// </summary>
        private bool getIsAgeFilterSet()
        {
            if (string.IsNullOrEmpty(EwsFolder.AgeFilter) || Convert.ToInt32(EwsFolder.AgeFilterResolved) <= 0)
            {
                return EwsFolder.DateFilterResolved.HasValue;
            }

            return true;
        }

        /// <summary>
        /// Checks wether a field is assigned in the profile settings
        /// </summary>
        /// <param name="fieldName">Name of the field to check</param>
        public bool IsFieldAssigned(string fieldName)
        {
            // The comparison uses string equality, so the name must match an assigned Outlook
            // field name exactly, case included.
            return this.StdFieldRelations.AssignedFullList.Select(a => a.OutlookField.FieldName).Contains(fieldName);
        }

        /// <summary>
        /// True only when the line exists, its value parses as yy-MM-dd, and that date differs from
        /// compareDate's date. A missing or unparsable line counts as unchanged.
        /// </summary>
        private bool isFilterDateChanged(string filterName, string lastFilterText, DateTime compareDate)
        {
            // The lookbehind takes the rest of the first line after "name: ". The dot stops at the
            // line feed but keeps the carriage return, which Trim later drops.
            var filterMatch = Regex.Match(lastFilterText, $"(?<={filterName}: ).*");

            return filterMatch.Success && DateTime.TryParseExact(filterMatch.Value.Trim(), "yy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedDate) && compareDate.Date != parsedDate.Date;
        }

        /// <summary>
        /// True when the stored value differs from compareValue. When lastFilterText lacks the
        /// line, initalCompareValue is used as the stored value.
        /// </summary>
        private bool isFilterSettingChanged(string filterName, string lastFilterText, object compareValue, object initalCompareValue)
        {
            // A null current value compares as an empty string.
            string cursorCompareValueString = string.Empty;

            if (compareValue != null)
            {
                cursorCompareValueString = compareValue.ToString();
            }

            var filterMatch = Regex.Match(lastFilterText, $"(?<={filterName}: ).*");

            string lastFilterValue;

            if (filterMatch.Success)
            {
                lastFilterValue = filterMatch.Value;
            }
            else
            {
                lastFilterValue = initalCompareValue.ToString();
            }

            if (lastFilterValue == null)
            {
                lastFilterValue = string.Empty;
            }

            // Both sides are trimmed and compared ignoring case, so a stored "Normal" with a
            // carriage return equals a current "normal".
            return String.Compare(lastFilterValue.Trim(), cursorCompareValueString.Trim(), true) != 0;
        }
    }
}
