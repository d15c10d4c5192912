/*
 * Reads and writes per-profile sync state, loads profile files, and derives connection settings,
 * SQL text and resolved text for a profile. State values live as SyncParameters rows keyed by the
 * profile's Uid plus a string Id. Most getters check StateDbExists first and return a default
 * (false, null, empty string or None) when there is no state database; otherwise they open a
 * SyncStateDataContext from GetSyncStateConnectionProperties, query, and dispose it. Setters call
 * CreateStateIfNeeded before SetSyncParameter and SaveChanges. GetProfileList loads every profile
 * in parallel, reassigns colliding Uids through CheckAndFixDuplicateUids, and can expand dynamic
 * parent profiles before reloading from disk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using TelteZa.Shared;
using System.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.Data;
using OutlookSyncDb.Log;
using System.Data.SqlClient;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Shared;
using OutlookSyncDb.Properties;
using System.Threading.Tasks;
using ActiproSoftware.SyntaxEditor;
using System.Data.Common;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.LiveSync;
using System.Data.SQLite;
using System.Linq.Expressions;

namespace OutlookSyncDb.SynchronizeProfile
{
    public partial class Profile : IWorkItem
    {
        #region properties

        /// <summary>
        /// The flag is stored as text and compared case-insensitively with "True", so a missing row
        /// or a null ValueText reads as false.
        /// </summary>
        [XmlIgnore]
        public bool SuppressDbDeletionFixApplied
        {
            get
            {
                if (!StateDbExists())
                {
                    return false;
                }
                using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
                {
                    var valueText = db.SyncParameters.Where(x => x.ProfileId == Uid && x.Id == "SuppressDbDeletionFixApplied")?.FirstOrDefault()?.ValueText;
                    return string.Compare(valueText, bool.TrueString, true) == 0;
                }
            }
            // bool.ToString writes "True" or "False", which the getter's case-insensitive
            // comparison reads back; CreateStateIfNeeded runs first because the setter, unlike the
            // getter, does not check StateDbExists.
            set
            {
                using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
                {
                    CreateStateIfNeeded(db);
                    SetSyncParameter("SuppressDbDeletionFixApplied", value.ToString(), db);
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Persisted under the key "StateFolderIdNew"; null when there is no state database or no
        /// row for this profile.
        /// </summary>
        [XmlIgnore]
        public string StateFolderId
        {
            get
            {
                if (!StateDbExists())
                {
                    return null;
                }
                using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
                {
                    var folderId = db.SyncParameters.Where(x => x.ProfileId == Uid && x.Id == "StateFolderIdNew")?.FirstOrDefault()?.ValueText;
                    return folderId;
                }
            }
            // A null value is written through unchanged; SetStateFolderId relies on this to clear
            // the id for non-EWS connectors.
            set
            {
                using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
                {
                    CreateStateIfNeeded(db);
                    SetSyncParameter("StateFolderIdNew", value, db);
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// For EWS connectors the folder is bound on the server to read its UniqueId, so any error
        /// from Folder.Bind propagates to the caller; every other connector type stores null.
        /// </summary>
        public void SetStateFolderId()
        {
            if (OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
            {
                var connector = new EwsConnector(this);
                var folder = Folder.Bind(connector.Service, connector.FolderId);
                StateFolderId = folder.Id.UniqueId;
                return;
            }
            StateFolderId = null;
        }

        /// <summary>
        /// Any exception from opening or querying the state database is swallowed and reported as
        /// null, the same result as a missing database or row.
        /// </summary>
        public string GetHashCodeCulture()
        {
            string result = null;
            try
            {
                if (StateDbExists())
                {
                    using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
                    {
                        result = db.SyncParameters.Where(x => x.ProfileId == Uid && x.Id == hashCodeCultureKey)?.FirstOrDefault()?.ValueText;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return result;
        }
        /// <summary>
        /// Builds the path from ProfileFolder, the name and SyncProfileExtension; the file's
        /// existence is not checked.
        /// </summary>
        public static String GetProfileFilePath(string profileName)
        {
            var result = Path.Combine(ProfileFolder, profileName + SyncProfileExtension);
            return result;
        }

        /// <summary>
        /// GetManifestResourceStream returns null for an unknown resource name, so the name must
        /// match an embedded resource exactly. Default sync state settings are applied after
        /// deserialization, so they are set no matter what the embedded XML contains.
        /// </summary>
        public static Profile GetProfileFromAssemblyResource(string resourceName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Profile));
            Profile profile;
            using (Stream xmlReader = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                profile = (Profile)serializer.Deserialize(xmlReader);
            }
            profile.SetDefaultSyncStateDbSettings();
            return profile;
        }
        /// <summary>
        /// Ranks a profile when several share a Uid; the highest score keeps its Uid. Weights:
        /// dynamic parent 8, common state db 4, MDF 2, otherwise an existing SQLite state file 1.
        /// MDF and the SQLite file exclude each other, so the maximum is 14. Example: a parent
        /// using the common db with an existing SQLite file scores 8 + 4 + 1 = 13.
        /// </summary>
        public int DuplicateOrder
        {
            get
            {
                var result = 0;
                if (DynamicProfileSettings.Type == DynamicProfileType.Parent)
                {
                    result += 8;
                }
                if (UseCommonSyncStateDb)
                {
                    result += 4;
                }
                if (UseMdfSyncStateConnection)
                {
                    result += 2;
                }
                else if (File.Exists(SqlStateSqliteFilePath))
                {
                    result += 1;
                }
                return result;
            }
        }
        /// <summary>
        /// In each group of profiles sharing a Uid, members are sorted by DuplicateOrder
        /// descending, then by shorter ProfileName, and all but the first are changed. Example:
        /// scores 4, 1, 1 keep the score-4 profile and give both score-1 profiles new Uids. If the
        /// top score ties, the profile with the shorter name is kept.
        /// </summary>
        private static void CheckAndFixDuplicateUids(IEnumerable<Profile> profiles)
        {
            foreach (var dProfile in profiles.GroupBy(x => x.Uid).Where(x => x.Count() > 1)
                .SelectMany(x => x.OrderByDescending(y => y.DuplicateOrder).ThenBy(z => z.ProfileName?.Length).Skip(1)))
            {
                dProfile.LogWriter.WriteWithRef(Resources.DuplicateProfileUidWarning, EventIdType.DuplicateProfileUid);
                // The Uid is read before and after SaveToFile(false, true), and the two values are
                // used as the old and new id for every rewrite below.
                var currentUid = dProfile.Uid;
                dProfile.SaveToFile(false, true);
                var newUid = dProfile.Uid;
                // Child profiles that point to the renamed parent are repointed and saved. The
                // parent type is checked first, so children of kept profiles are untouched.
                if (dProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                {
                    foreach (var profile in profiles.Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Child && x.DynamicProfileSettings.ParentUid.Value == currentUid))
                    {
                        profile.DynamicProfileSettings.ParentUid = newUid;
                        profile.SaveToFile(false, false);
                    }
                    if (dProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite)
                    {
                        // The managed SQLite control database is named "__" + Uid +
                        // MgtDynDbExtension, so the file is moved to follow the new Uid.
                        MoveFileWithCaseChange(Path.Combine(ProfileFolder, $"__{currentUid}{MgtDynDbExtension}"), Path.Combine(ProfileFolder, $"__{newUid}{MgtDynDbExtension}"));
                    }
                }
                // Common and SQL Server state is not migrated; only a warning is logged, and the
                // old rows stay under the old Uid.
                if (dProfile.UseCommonSyncStateDb || dProfile.UseMdfSyncStateConnection)
                {
                    dProfile.LogWriter.WriteWithRef(Resources.DuplicateProfileIdNoStateMig, EventIdType.DuplicateProfileUid);
                }
                else if (dProfile.StateDbExists())
                {
                    // Every state table row owned by the old Uid is moved to the new Uid.
                    // SyncParameters rows are replaced by adding a copy and removing the original
                    // rather than edited in place.
                    using (var db = new SyncStateDataContext(dProfile.GetSyncStateConnectionProperties()))
                    {
                        foreach (var x in db.DeletedOccurrenceItems.Where(x => x.ProfileId == currentUid))
                        {
                            x.ProfileId = newUid;
                        }
                        foreach (var x in db.InsertedIcsItems.Where(x => x.ProfileId == currentUid))
                        {
                            x.ProfileId = newUid;
                        }
                        foreach (var x in db.ModifiedOccurrenceItems.Where(x => x.ProfileId == currentUid))
                        {
                            x.ProfileId = newUid;
                        }
                        foreach (var x in db.PagedAttachments.Where(x => x.ProfileId == currentUid))
                        {
                            x.ProfileId = newUid;
                        }
                        foreach (var x in db.SyncErrorItems.Where(x => x.ProfileId == currentUid))
                        {
                            x.ProfileId = newUid;
                        }
                        foreach (var x in db.SyncItems.Where(x => x.ProfileId == currentUid))
                        {
                            x.ProfileId = newUid;
                        }
                        foreach (var x in db.SyncParameters.Where(x => x.ProfileId == currentUid))
                        {
                            db.SyncParameters.Add(new SyncParameter() { ProfileId = newUid, Id = x.Id, ValueText = x.ValueText });
                            db.SyncParameters.Remove(x);
                        }
                        // One SaveChanges commits all table rewrites for this profile together.
                        db.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Profiles are loaded in parallel into a locked list because List is not thread-safe, so
        /// list order is not deterministic. A load failure is wrapped with the profile name, and
        /// Parallel.ForEach surfaces it as an AggregateException.
        /// </summary>
        public static List<Profile> GetProfileList(bool expandDynamicProfiles, bool checkLicense = false, bool throwDynGenErrors = false)
        {
            var profileNames = getProfileNames();
            var returnList = new List<Profile>();
            var initList = new List<Profile>();
            Parallel.ForEach(profileNames, (name) =>
            {
                try
                {
                    var p = LoadProfile(name);
                    lock (initList)
                    {
                        initList.Add(p);
                    }
                }
                catch (Exception fError)
                {
                    throw new Exception(string.Format(Resources.ProfileReadError, name), fError);
                }
            });
            try
            {
                // Duplicate-Uid repair failures are only logged, so the list is still returned
                // even if some duplicates remain.
                CheckAndFixDuplicateUids(initList);
            }
            catch (Exception fDuplUidError)
            {
                LogWriter.Write(Resources.ErrorCheckAndFilxDuplicateUids, fDuplUidError, EventIdType.GeneralError);
            }
            if (expandDynamicProfiles)
            {
                // With the dynamic profile license, each parent generates its profiles against the
                // initial list, then the profile names are fetched again and every file is
                // reloaded. The result therefore reflects the files on disk after generation and
                // Uid repair.
                if (LicenseInfo.UniqueInstance.HasLicensedFeature(Features.DynProfiles))
                {
                    foreach (var p in initList.Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Parent))
                    {
                        p.generateDynamicProfiles(initList, throwDynGenErrors);
                    }

                    Parallel.ForEach(getProfileNames(), (name) => 
                    {
                        try
                        {
                            var p = LoadProfile(name);
                            lock (returnList)
                            {
                                returnList.Add(p);
                            }
                        }
                        catch (Exception fError)
                        {
                            throw new Exception(string.Format(Resources.ProfileReadError, name), fError);
                        }

                    });
                }
                else
                {
                    // Without the license, only Single profiles are returned, so parents and their
                    // children are both dropped. One log entry is written if any parent exists.
                    if (initList.Any(x => x.DynamicProfileSettings.Type == DynamicProfileType.Parent))
                    {
                        LogWriter.Write(Resources.DynProfileGenAboarded, EventIdType.DynamicProfileGenError);
                    }
                    returnList = initList.Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Single).ToList();
                }
            }
            else
            {
                // Without expansion, the loaded list is returned as-is, including parent and child
                // profiles.
                returnList = initList;
            }

            // The license shortfall check runs only when requested and MailboxCount is below
            // 32767.
            if (checkLicense && LicenseInfo.UniqueInstance.MailboxCount < 32767)
            {
                LicenseInfo.UniqueInstance.DetectNotEnoughLicenses(returnList);
            }
            return returnList;
        }

        /// <summary>
        /// Returns the stored ICS state text, or an empty string when there is no state database,
        /// no stored value, or any filter setting differs from the snapshot stored under
        /// lastFilterSettingsKey. A snapshot with a null ValueText skips the comparison.
        /// </summary>
        public string GetIcsParameter(bool ignoreChangedFilter)
        {
            if (!StateDbExists())
            {
                return string.Empty;
            }
            using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
            {
                var lastFilterSettingsParam = db.SyncParameters.Where(x => x.Id == lastFilterSettingsKey && x.ProfileId == Uid).FirstOrDefault();
                if (!ignoreChangedFilter)
                {
                    if (lastFilterSettingsParam != null)
                    {
                        if (lastFilterSettingsParam.ValueText != null)
                        {
                            bool filterSettingsBasedonDate = getIsAgeFilterSet();
                            string filterNumber = string.Empty;
                            string filterDate = string.Empty;
                            // Age and date values are compared only when an age filter is set.
                            // Example: AgeFilterResolved 30 with AgeWholeDay gives "30d", and 0
                            // gives an empty string; the date is formatted yy-MM-dd.
                            if (filterSettingsBasedonDate)
                            {
                                var holeDays = EwsFolder.AgeWholeDay ? "d" : string.Empty;
                                filterNumber = EwsFolder.AgeFilterResolved > 0 ? $"{EwsFolder.AgeFilterResolved}{holeDays}" : string.Empty;
                                filterDate = EwsFolder.DateFilterResolved.HasValue ? $"{EwsFolder.DateFilterResolved:yy-MM-dd}" : string.Empty;
                            }

                            // Each check receives the key, the snapshot text, the current value
                            // and a default. The bracketed checks run only when their enabling
                            // flag is on. The first change found returns empty without updating
                            // the snapshot here.
                            if (isFilterSettingChanged("Categories", lastFilterSettingsParam.ValueText, GetResolvedValue(EwsFolder.CategoryFilter, true), string.Empty) ||
                                    isFilterSettingChanged(nameof(EwsFolder.CategoryFilterType), lastFilterSettingsParam.ValueText, EwsFolder.CategoryFilterType, EwsCategoryFilterType.IncludeSomeone) ||
                                    isFilterSettingChanged("Sensitivity", lastFilterSettingsParam.ValueText, EwsFolder.SensitivityFilterResolved, SensitivityFilterType.All) ||
                                    isFilterSettingChanged("JournalType", lastFilterSettingsParam.ValueText, EwsFolder.JournalTypeFilter, JournalTypeFlag.None) ||
                                    isFilterSettingChanged("AgeFilter", lastFilterSettingsParam.ValueText, filterSettingsBasedonDate, false) ||
                                    isFilterSettingChanged(nameof(EwsFolder.RecurrencesMethod), lastFilterSettingsParam.ValueText, EwsFolder.RecurrencesMethod, EwsRecurrencesMethod.None) ||
                                    isFilterSettingChanged(nameof(EwsFolder.FilterOtherOwnerMeetings), lastFilterSettingsParam.ValueText, EwsFolder.FilterOtherOwnerMeetings, false) ||
                                    (EwsFolder.FilterOtherOwnerMeetings && isFilterSettingChanged("OrganizationMeetingsOwnerRegexPattern", lastFilterSettingsParam.ValueText, EwsFolder.OrganizationMeetingsOwnerRegexPatternResolved, string.Empty)) ||
                                    (filterSettingsBasedonDate && isFilterSettingChanged("AgeFilterDays", lastFilterSettingsParam.ValueText, filterNumber, string.Empty)) ||
                                    (filterSettingsBasedonDate && isFilterSettingChanged("DateFilter", lastFilterSettingsParam.ValueText, filterDate, string.Empty)) ||
                                    isFilterSettingChanged(nameof(EwsFolder.FreeBusyStatusFilter), lastFilterSettingsParam.ValueText, EwsFolder.FreeBusyStatusFilter.GetFilterSettingHash(), 31))
                            {
                                return string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // On the first call no snapshot exists, so the current filter settings are
                        // stored and the stored ICS value, if any, is still returned.
                        var param = new SyncParameter { Id = lastFilterSettingsKey, ValueText = getFilterSettingsText(), ProfileId = Uid };
                        db.SyncParameters.Add(param);
                        db.SaveChanges();
                    }
                }
                // Reached when the filters are unchanged, when ignoreChangedFilter is true (which
                // skips both comparison and snapshot creation), or when the snapshot text is null.
                var icsParam = db.SyncParameters.Where(x => x.Id == icsDataKey && x.ProfileId == Uid).FirstOrDefault();
                if (icsParam != null)
                {
                    return icsParam.ValueText;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// All of the profile's parameters are loaded once and picked in memory. Values parsed
        /// before a failure are kept. Example: a valid date and a malformed duration return the
        /// date, a null duration and result None, and the error is logged.
        /// </summary>
        public SyncInfo GetLastSyncResult()
        {
            DateTime? lastSyncDate = null;
            TimeSpan? lastSyncDuration = null;
            var lastSyncResult = SyncResult.None;
            int? pid = null;
            try
            {
                if (StateDbExists())
                {
                    using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
                    {
                        var params_ = db.SyncParameters.Where(x => x.ProfileId == Uid).ToArray();
                        var syncDateString = getSyncParameter(lastSyncDateKey, params_);
                        if (!string.IsNullOrEmpty(syncDateString))
                        {
                            // Parsed with the invariant culture, so stored values must use
                            // invariant formatting rather than the current culture's.
                            lastSyncDate = DateTime.Parse(syncDateString, CultureInfo.InvariantCulture);
                        }
                        var syncDurationString = getSyncParameter(lastSyncDurationKey, params_);
                        if (!string.IsNullOrEmpty(syncDurationString))
                        {
                            lastSyncDuration = TimeSpan.Parse(syncDurationString, CultureInfo.InvariantCulture);
                        }
                        var resultString = getSyncParameter(lastSyncResultKey, params_);
                        if (!string.IsNullOrEmpty(resultString))
                        {
                            lastSyncResult = (SyncResult)Enum.Parse(typeof(SyncResult), resultString);
                        }
                        var pidString = getSyncParameter(lastSyncProcessId, params_);
                        if (!string.IsNullOrEmpty(pidString))
                        {
                            pid = Convert.ToInt32(pidString);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteWithRef(Resources.ErrorEmitLastSync, ex, EventIdType.ErrorReadingLastSyncState);
            }
            return new SyncInfo()
            {
                LastSyncDate = lastSyncDate,
                LastSyncDuration = lastSyncDuration,
                LastSyncResult = lastSyncResult,
                ProfileId = Uid,
                ProcessId = pid
            };
        }
        /// <summary>
        /// Unlike GetLastSyncResult there is no try/catch, so an unparsable reset command throws to
        /// the caller. Enum.Parse is case-sensitive here and also accepts numeric or
        /// comma-separated flag text.
        /// </summary>
        public ResetSyncFlag GetResetCmd()
        {
            ResetSyncFlag result = ResetSyncFlag.None;
            if (StateDbExists())
            {
                using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
                {
                    var params_ = db.SyncParameters.Where(x => x.ProfileId == Uid).ToArray();
                    var resetCmdString = getSyncParameter(resetCmdKey, params_);
                    if (!string.IsNullOrEmpty(resetCmdString))
                    {
                        result = (ResetSyncFlag)Enum.Parse(typeof(ResetSyncFlag), resetCmdString);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Steps run in a fixed order: OEM fields, profile then global substitutions, dynamic data,
        /// filter date, then MD5. Because hashing runs last, text inside #md5Hex(...)# is
        /// substituted before it is hashed. Example: a placeholder there that resolves to "abc"
        /// yields the hash of "abc".
        /// </summary>
        public string GetResolvedValue(string value, bool resolveDynData = true, bool resolveFilterDate = false)
        {
            string sValue = OemFields.GetSubstitutedText(value);
            sValue = getSubstitutedText(sValue);
            if (resolveDynData)
            {
                sValue = DynamicProfileSettings.GetResolvedValue(sValue);
            }
            if (resolveFilterDate)
            {
                sValue = replaceFilterDate(sValue);
            }
            sValue = replaceMd5Hash(sValue);
            return sValue;
        }

        /// <summary>
        /// The lookbehind match is only a precheck before replacing. The replacement is non-greedy,
        /// so "#md5Hex(a)# x #md5Hex(b)#" becomes two separate hashes, and an argument containing
        /// ")#" ends at that point. Null and empty input is returned unchanged.
        /// </summary>
        private static string replaceMd5Hash(string result)
        {
            if (string.IsNullOrEmpty(result))
            {
                return result;
            }
            var patternMatch = Regex.Match(result, @"(?<=\#md5Hex\().+?(?=\)\#)", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            if (patternMatch.Success)
            {
                result = Regex.Replace(result, @"\#md5Hex\((.+?)\)\#", m => SecurityHelper.GetMD5Hash(m.Groups[1].Value, false), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            }

            return result;
        }

        /// <summary>
        /// A user-defined command is used verbatim and ignores FilterTextResolved. Otherwise the
        /// main-table select is built, and " Where " plus the filter is appended only when the
        /// filter is non-empty.
        /// </summary>
        public string GetSelectCmdText()
        {
            string selectCmd;
            if (Table.UseUserdefinedSqlCommand)
            {
                selectCmd = Table.UserdefinedSelectCommandResolved;
            }
            else
            {
                if (string.IsNullOrEmpty(Table.FilterTextResolved))
                {
                    selectCmd = SqlCmdTextBuilder.GetSelectCmdMainTable(this);
                }
                else
                {
                    selectCmd = $"{SqlCmdTextBuilder.GetSelectCmdMainTable(this)} Where {Table.FilterTextResolved}";
                }
            }
            return selectCmd;
        }

        /// <summary>
        /// Profile substitutions run before global ones, so a placeholder produced by a profile
        /// substitution value can still be replaced by a global one. Each Replace sees the output
        /// of all earlier ones.
        /// </summary>
        private string getSubstitutedText(string text)
        {
            if (text == null)
            {
                return null;
            }
            foreach (var sub in AllTextSubstitutions)
            {
                text = text.Replace(sub.PlaceholderText, sub.Value);
            }
            if (AppSettings.Default.GlobalTextSubstitutions != null)
            {
                foreach (var sub in AppSettings.Default.GlobalTextSubstitutions)
                {
                    text = text.Replace(sub.PlaceholderText, sub.Value);
                }
            }
            return text;
        }
        /// <summary>
        /// Filters by Uid again even though callers pass rows already limited to this profile.
        /// Returns an empty string, never null, when the key is missing, which callers test with
        /// IsNullOrEmpty.
        /// </summary>
        private string getSyncParameter(string key, IEnumerable<SyncParameter> parameterItems)
        {
            var syncParam = parameterItems.Where(x => x.Id == key && x.ProfileId == Uid).FirstOrDefault();
            if (syncParam != null)
            {
                return syncParam.ValueText;
            }
            return string.Empty;
        }

        /// <summary>
        /// The MDF flag takes precedence over oldStateDbFormat, and a SQL CE connection is built
        /// only when MDF is off.
        /// </summary>
        public SyncStateConnectionProperties GetSyncStateConnectionProperties(bool useMdfSyncStateConnection, bool useCommonSyncStateDb, bool oldStateDbFormat = false)
        {
            string connectStr = null;
            SyncStateDbType dbType = SyncStateDbType.Sqlite;
            if (useMdfSyncStateConnection)
            {
                dbType = SyncStateDbType.SqlServer;
                if (useCommonSyncStateDb)
                {
                    connectStr = Serializer.Decrypt(AppSettings.Default.CommonSyncStateConnectionStringEncrypted, Profile.SyncStateConnStringPw);
                }
                else
                {
                    // The per-profile SQL Server catalog is the base catalog name plus Uid,
                    // attached from a file of the same name in MdfFilePath. Example: catalog
                    // "State" and Uid "X1" give catalog "StateX1" and file "StateX1.mdf".
                    var conBuilder = new SqlConnectionStringBuilder(Serializer.Decrypt(AppSettings.Default.SyncStateConnectionStringEncrypted, Profile.SyncStateConnStringPw));
                    var newCatalogName = $"{conBuilder.InitialCatalog}{this.Uid}";
                    conBuilder.InitialCatalog = newCatalogName;
                    conBuilder.AttachDBFilename = Path.Combine(AppSettings.Default.MdfFilePath, $"{newCatalogName}.mdf");
                    connectStr = conBuilder.ConnectionString;
                }
            }
            else if (oldStateDbFormat)
            {
                dbType = SyncStateDbType.SqlServerCompact;
                connectStr = $"Data Source={SqlStateCeFilePath}";
            }
            else
            {
                dbType = SyncStateDbType.Sqlite;
                if (useCommonSyncStateDb)
                {
                    // The SQLite common database is a single "__Common.State.db" file in
                    // ProfilePath shared by every profile using it; otherwise each profile has its
                    // own SqlStateSqliteFilePath.
                    connectStr = $"Data Source={Path.Combine(ProfilePath, "__Common.State.db")};";
                }
                else
                {
                    connectStr = $"Data Source={SqlStateSqliteFilePath};";
                }
            }

            return new SyncStateConnectionProperties() { ConnectionString = connectStr, DbType = dbType };
        }

        /// <summary>
        /// Field names are zero-padded to two digits, so i = 3 checks "BodyField03" and i = 12
        /// checks "BodyField12". A FieldCount of 0 returns false, and the loop stops at the first
        /// assigned field.
        /// </summary>
        public bool HasBodyFieldsAssigned()
        {
            bool result = false;
            for (int i = 1; i <= BodyFieldSettings.FieldCount; i++)
            {
                if (IsFieldAssigned("BodyField" + i.ToString().PadLeft(2, '0')))
                {
                    return true;
                }
            }
            return result;
        }

        #endregion properties
    }

}
