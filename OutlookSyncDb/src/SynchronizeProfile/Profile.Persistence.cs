/*
 * Builds, loads, saves and records state for a sync profile, and defines how each
 * Outlook-to-database field mapping decides whether it is sent or hashed. InitStdFieldRelations
 * rebuilds the field-mapping list from a template chosen by connector type and folder item type,
 * and carries over the settings already on the profile. The load methods deserialize the XML
 * profile, run the version migration and then rebind the child objects' back-references.
 * SaveIcsParameter, SetLastResult, SetResetCmd and the other setters each open their own
 * sync-state data context and commit with one SaveChanges. Template instructions are
 * XML-serializable steps that change a profile when applied and then mark themselves as applied.
 */
namespace OutlookSyncDb.SynchronizeProfile {
    using TelteZa.Shared;
    using TelteZa.SharedDb;
    using OutlookSyncDb.Common;
    using OutlookSyncDb.Oem;
    using OutlookSyncDb.Outlook;
    using OutlookSyncDb.Properties;
    using OutlookSyncDb.SynchronizeAnalysis;
    using OutlookSyncDb.SynchronizeWorker;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using ExchangeVersion = Microsoft.Exchange.WebServices.Data.ExchangeVersion;

    public partial class Profile : OutlookSyncDb.LiveSync.IWorkItem {
        /// <summary>
        /// Rebuilds StdFieldRelations from the standard field template for the current connector
        /// and folder item type. Any existing relation with the same field name keeps its database
        /// field, transformer and behaviours, so re-running this does not lose the user's mappings.
        /// </summary>
        public void InitStdFieldRelations() {
            global::OutlookSyncDb.Outlook.ConnectorType type = this.OutlookConnection.OutlookConnectorType;
            global::OutlookSyncDb.Outlook.OutlookItemType defaultItemType;
            // Connector types other than Ews take the item type from the Rdo folder, the same as
            // Rdo itself.
            switch (type) {
                case global::OutlookSyncDb.Outlook.ConnectorType.Rdo:
                    defaultItemType = this.RdoFolder.DefaultItemType;
                    break;
                case global::OutlookSyncDb.Outlook.ConnectorType.Ews:
                    defaultItemType = this.EwsFolder.DefaultItemType;
                    break;
                default:
                    defaultItemType = this.RdoFolder.DefaultItemType;
                    break;
            }
            string tableTemplateName = string.Empty;
            // For Ews, only the exact Exchange2007_SP1 version selects the "Ews2007" template;
            // every other Ews server version uses "Ews2010". Connector types other than Rdo and
            // Ews leave the name empty.
            switch (type) {
                case global::OutlookSyncDb.Outlook.ConnectorType.Rdo:
                    tableTemplateName = "Rdo";
                    break;
                case global::OutlookSyncDb.Outlook.ConnectorType.Ews:
                    if (this.OutlookConnection.EwsServerVersion != ExchangeVersion.Exchange2007_SP1) {
                        tableTemplateName = "Ews2010";
                        break;
                    }
                    tableTemplateName = "Ews2007";
                    break;
            }
            StdFieldsTemplate fields = StdFieldsTemplate.GetFields(tableTemplateName);
            // The template must contain a "DbPreset" entry, because its properties are read below.
            // It is removed and replaced by ten numbered copies.
            StdFieldProperties item = fields.MailFields.Find(x => x.FieldName == "DbPreset");
            fields.MailFields.Remove(item);
            for (int i = 1; i <= 10; i++) {
                StdFieldProperties presetField = new StdFieldProperties {
                    Category = item.Category,
                    DataType = item.DataType,
                    FieldName = item.FieldName,
                    ItemType = item.ItemType,
                    Marking = item.Marking,
                    VisibilityLevel = item.VisibilityLevel,
                    Range = item.Range,
                    Readonly = item.Readonly,
                    IsExtendedProperty = item.IsExtendedProperty
                };
                // Preset names are unpadded: DbPreset1 up to DbPreset10.
                presetField.FieldName = presetField.FieldName + i.ToString();
                fields.MailFields.Add(presetField);
            }
            StdFieldProperties bodyField = fields.MailFields.Find(x => x.FieldName == "BodyField");
            fields.MailFields.Remove(bodyField);
            // The single "BodyField" template entry is expanded into BodyFieldSettings.FieldCount
            // copies, the same way as the presets.
            for (int i = 1; i <= BodyFieldSettings.FieldCount; i++) {
                StdFieldProperties bodyFieldCopy = new StdFieldProperties {
                    Category = bodyField.Category,
                    DataType = bodyField.DataType,
                    FieldName = bodyField.FieldName,
                    ItemType = bodyField.ItemType,
                    Marking = bodyField.Marking,
                    VisibilityLevel = bodyField.VisibilityLevel,
                    Range = bodyField.Range,
                    Readonly = bodyField.Readonly,
                    IsExtendedProperty = bodyField.IsExtendedProperty
                };
                // Body field numbers are padded to two digits, e.g. i = 3 gives "BodyField03" and
                // i = 12 gives "BodyField12".
                bodyFieldCopy.FieldName = bodyFieldCopy.FieldName + i.ToString().PadLeft(2, '0');
                fields.MailFields.Add(bodyFieldCopy);
            }
            List<StdFieldRelation> relations = new List<StdFieldRelation>();
            // Mail fields form the base set for every item type; type-specific fields are appended
            // further down.
            relations.AddRange(fields.MailFields.Select(x => new StdFieldRelation { OutlookField = x }).ToArray());
            // Item types other than mail and post lose the recipient and message-threading fields.
            // When a template lacks one of them, Find returns null and Remove(null) simply returns
            // false.
            if ((defaultItemType != global::OutlookSyncDb.Outlook.OutlookItemType.olMailItem) && (defaultItemType != global::OutlookSyncDb.Outlook.OutlookItemType.olPostItem)) {
                relations.Remove(relations.Find(x => x.OutlookField.FieldName == "ToRecipientEmailAddress"));
                relations.Remove(relations.Find(x => x.OutlookField.FieldName == "CcEmailAddresses"));
                relations.Remove(relations.Find(x => x.OutlookField.FieldName == "BccEmailAddresses"));
                relations.Remove(relations.Find(x => x.OutlookField.FieldName == "ToEmailAddresses"));
                relations.Remove(relations.Find(x => x.OutlookField.FieldName == "InternetMessageId"));
                relations.Remove(relations.Find(x => x.OutlookField.FieldName == "References"));
            } else {
                // For mail and post folders these fields are raised to Major visibility. A name
                // missing from the template is skipped by the null check.
                string[] majorFieldNames = new string[] { "SentOnBehalfOfEmailAddress", "UnRead", "CcEmailAddresses", "BccEmailAddresses", "ToEmailAddresses", "SentOnBehalfOfEmailAddress" };
                for (int i = 0; i < majorFieldNames.Length; i++) {
                    string curName = majorFieldNames[i];
                    StdFieldRelation relation = relations.Find(x => x.OutlookField.FieldName == curName);
                    if (relation != null) {
                        relation.OutlookField.VisibilityLevel = StdFieldVisibilityLevel.Major;
                    }
                }
            }
            if (defaultItemType == global::OutlookSyncDb.Outlook.OutlookItemType.olContactItem) {
                StdFieldRelation subjectRelation = relations.FirstOrDefault(x => x.OutlookField.FieldName == "Subject");
                if (subjectRelation != null) {
                    subjectRelation.OutlookField.VisibilityLevel = StdFieldVisibilityLevel.Minor;
                }
            }
            if (defaultItemType == global::OutlookSyncDb.Outlook.OutlookItemType.olAppointmentItem) {
                StdFieldRelation reminderRelation = relations.FirstOrDefault(x => x.OutlookField.FieldName == "ReminderSet");
                if (reminderRelation != null) {
                    reminderRelation.OutlookField.VisibilityLevel = StdFieldVisibilityLevel.Major;
                }
            }
            // Appends the field set for contact, task, calendar, note or journal folders. Mail,
            // post and any other item type keep only the mail fields.
            switch (defaultItemType) {
                case global::OutlookSyncDb.Outlook.OutlookItemType.olContactItem:
                    relations.AddRange(fields.ContactFields.Select(x => new StdFieldRelation { OutlookField = x }).ToArray());
                    break;
                case global::OutlookSyncDb.Outlook.OutlookItemType.olTaskItem:
                    relations.AddRange(fields.TaskFields.Select(x => new StdFieldRelation { OutlookField = x }).ToArray());
                    break;
                case global::OutlookSyncDb.Outlook.OutlookItemType.olAppointmentItem:
                    relations.AddRange(fields.CalendarFields.Select(x => new StdFieldRelation { OutlookField = x }).ToArray());
                    break;
                case global::OutlookSyncDb.Outlook.OutlookItemType.olNoteItem:
                    relations.AddRange(fields.NoteFields.Select(x => new StdFieldRelation { OutlookField = x }).ToArray());
                    break;
                case global::OutlookSyncDb.Outlook.OutlookItemType.olJournalItem:
                    relations.AddRange(fields.JournalFields.Select(x => new StdFieldRelation { OutlookField = x }).ToArray());
                    break;
            }
            // With the Body4Split OEM setting, four extra string sub-fields, Body0 to Body3, are
            // added at Minor visibility.
            if (OemHelpers.Settings.Body4Split) {
                for (int i = 0; i <= 3; i++) {
                    relations.Add(new StdFieldRelation {
                        OutlookField = new StdFieldProperties {
                            FieldName = $"Body{i}",
                            ItemType = 0,
                            IsExtendedProperty = true,
                            DataType = OutlookFieldType.String,
                            Range = 0,
                            Readonly = false,
                            Marking = StdFieldMarking.SubField,
                            VisibilityLevel = StdFieldVisibilityLevel.Minor,
                            Category = StdFieldCategory.General
                        }
                    });
                }
            }
            // Matches each new relation to the existing one by field name. The behaviours are read
            // through their property getters, so a forced value (e.g. Never for a readonly field)
            // is what gets copied.
            foreach (StdFieldRelation templateRelation in relations) {
                StdFieldRelation existingRelation = this.StdFieldRelations.Find(x => x.OutlookField.FieldName == templateRelation.OutlookField.FieldName);
                // Falls back to the two-digit preset naming: "DbPreset7" with no match looks up
                // "DbPreset07".
                if ((existingRelation == null) && templateRelation.OutlookField.FieldName.StartsWith("DbPreset")) {
                    string oldFieldName = "DbPreset" + Regex.Match(templateRelation.OutlookField.FieldName, @"\d+").Value?.PadLeft(2, '0');
                    existingRelation = this.StdFieldRelations.Find(x => x.OutlookField.FieldName == oldFieldName);
                }
                if (existingRelation != null) {
                    TransmissionBehaviour toDbBehaviour = existingRelation.ToDbBehaviour;
                    templateRelation.DbField = existingRelation.DbField;
                    templateRelation.Transformer = existingRelation.Transformer;
                    templateRelation.ToDbBehaviour = toDbBehaviour;
                    templateRelation.ToOutlookBehaviour = existingRelation.ToOutlookBehaviour;
                    templateRelation.HashBehaviour = existingRelation.HashBehaviour;
                }
            }
            // The list is replaced in place. Existing relations whose field name is not in the
            // rebuilt set are dropped together with their mappings.
            this.StdFieldRelations.Clear();
            this.StdFieldRelations.AddRange(relations);
        }

        /// <summary>
        /// Loads a profile by name, migrates it with saving enabled (so an older version is
        /// upgraded on disk), then rebinds back-references and stamps the read time.
        /// setInternalReferences runs after updateProfile.
        /// </summary>
        public static Profile LoadProfile(string profileName) {
            Profile profile = Serializer.Load<Profile>(GetProfileFilePath(profileName));
            updateProfile(ref profile, profileName, true);
            profile.setInternalReferences();
            profile.LastReadTime = DateTime.Now;
            return profile;
        }

        public static Profile LoadProfileFromPath(string profileFilePath) => 
            LoadProfileFromPath(profileFilePath, true, true);

        /// <summary>
        /// Loads from an explicit file path. Migration runs with saveChanges false and the
        /// profile's own stored name, so nothing is written back or renamed.
        /// setProfileVersionToCurrent stamps CurrentVersion on the in-memory copy only.
        /// </summary>
        public static Profile LoadProfileFromPath(string profileFilePath, bool setProfileVersionToCurrent, bool checkHashValue) {
            Profile profile = Serializer.Load<Profile>(profileFilePath);
            updateProfile(ref profile, profile.ProfileName, false);
            profile.setInternalReferences();
            profile.LastReadTime = DateTime.Now;
            if (setProfileVersionToCurrent) {
                profile.Version = CurrentVersion;
            }
            return profile;
        }

        /// <summary>
        /// Substitutes the EWS filter date into text. "%unixfilterdate%" becomes the Unix time of
        /// the date converted to UTC, and "%filterdate%" becomes the local date as yyyy-MM-dd. If
        /// no date is resolved the text is returned unchanged, and null returns null.
        /// </summary>
        private string replaceFilterDate(string text) {
            if (text != null) {
                if (this.EwsFolder.DateFilterResolved.HasValue) {
                    text = text.Replace("%unixfilterdate%", $"{convertToUnixTime(this.EwsFolder.DateFilterResolved.Value.ToUniversalTime())}");
                }
                if (this.EwsFolder.DateFilterResolved.HasValue) {
                    text = text.Replace("%filterdate%", $"{this.EwsFolder.DateFilterResolved.Value:yyyy-MM-dd}");
                }
            }
            return text;
        }

        /// <summary>
        /// A non-parent profile clears its own ICS state, deletes its error items and logs the
        /// reset. A parent resets only those child profiles that are not deactivated and does not
        /// touch its own state.
        /// </summary>
        public void ResetIcs() {
            if (this.DynamicProfileSettings.Type != DynamicProfileType.Parent) {
                this.SaveIcsParameter(string.Empty, null);
                this.DeleteErrorItems();
                this.logWriter.WriteWithRef(Resources.ResetIcs, OutlookSyncDb.Log.EventIdType.ResetIcs, null);
            } else {
                foreach (Profile profile in from x in this.GetCurrentChildProfiles()
                                            where !x.DynamicProfileSettings.IsDeactivated
                                            select x) {
                    profile.SaveIcsParameter(string.Empty, null);
                    profile.LogWriter.WriteWithRef(Resources.ResetIcs, OutlookSyncDb.Log.EventIdType.ResetIcs, null);
                }
            }
        }

        /// <summary>
        /// Stores the ICS state string and the list of items inserted during the last sync for this
        /// profile, creating or migrating the sync-state database first. Passing an empty string
        /// (as ResetIcs does) clears the stored state.
        /// </summary>
        public void SaveIcsParameter(string icsData, List<string> insertedIcsIds) {
            using (SyncStateDataContext context = new SyncStateDataContext(this.GetSyncStateConnectionProperties())) {
                this.CreateStateIfNeeded(context);
                // Upserts the parameter row keyed by icsDataKey and this profile's Uid.
                SyncParameter parameter = context.SyncParameters.Where(x => (x.Id == icsDataKey) && (x.ProfileId == this.Uid)).FirstOrDefault();
                if (parameter != null) {
                    parameter.ValueText = icsData;
                } else {
                    SyncParameter entity = new SyncParameter {
                        Id = icsDataKey,
                        ValueText = icsData,
                        ProfileId = this.Uid
                    };
                    context.SyncParameters.Add(entity);
                }
                // The current filter settings are stored next to the ICS state, in the same
                // context.
                this.SaveLastFilterSettings(context);
                if (insertedIcsIds != null) {
                    // The inserted-item list is replaced, not merged: all rows for this Uid are
                    // removed before the new keys are added. A null list just removes them.
                    context.InsertedIcsItems.RemoveRange(from x in context.InsertedIcsItems
                                                         where x.ProfileId == this.Uid
                                                         select x);
                    context.InsertedIcsItems.AddRange((from x in insertedIcsIds
                                                       select new InsertedIcsItem { OutlookSourceKey = x, ProfileId = this.Uid }).ToList<InsertedIcsItem>());
                } else {
                    context.InsertedIcsItems.RemoveRange(from x in context.InsertedIcsItems
                                                         where x.ProfileId == this.Uid
                                                         select x);
                }
                // One SaveChanges commits the ICS state, the filter settings and the inserted-item
                // list together.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Upserts the last-filter-settings parameter for this profile but does not call
        /// SaveChanges; the caller's context has to commit it.
        /// </summary>
        private void SaveLastFilterSettings(SyncStateDataContext syncStateDataContext) {
            SyncParameter parameter = syncStateDataContext.SyncParameters.Where(x => (x.Id == lastFilterSettingsKey) && (x.ProfileId == this.Uid)).FirstOrDefault();
            if (parameter != null) {
                parameter.ValueText = this.getFilterSettingsText();
            } else {
                SyncParameter entity = new SyncParameter {
                    Id = lastFilterSettingsKey,
                    ValueText = this.getFilterSettingsText(),
                    ProfileId = this.Uid
                };
                syncStateDataContext.SyncParameters.Add(entity);
            }
        }

        /// <summary>
        /// Sanitizes ProfileName into a valid file name, optionally picks a free name, and then
        /// saves. ProfileFilePath is read again after each name change, so it follows ProfileName.
        /// </summary>
        public void SaveToFile(bool renameIfExits, bool generateNewGuid = false) {
            foreach (char ch in Path.GetInvalidFileNameChars()) {
                // Each invalid file-name character becomes '_', e.g. "Sales/East" becomes
                // "Sales_East". This permanently changes ProfileName.
                this.ProfileName = this.ProfileName.Replace(ch, '_');
            }
            string profileFilePath = this.ProfileFilePath;
            string profileName = this.ProfileName;
            if (renameIfExits) {
                // The suffix is always built from the sanitized base name, so the candidates run
                // "Sales (1)", "Sales (2)" and so on, never "Sales (1) (2)".
                int count = 0;
                while (File.Exists(profileFilePath)) {
                    count++;
                    this.ProfileName = $"{profileName} ({count})";
                    profileFilePath = this.ProfileFilePath;
                }
            }
            if (!Directory.Exists(Path.GetDirectoryName(profileFilePath))) {
                Directory.CreateDirectory(Path.GetDirectoryName(profileFilePath));
            }
            // A new Uid makes the saved file a separate profile identity, e.g. for copies.
            if (generateNewGuid) {
                this.Uid = Guid.NewGuid();
            }
            this.SaveToFile(profileFilePath);
        }

        /// <summary>
        /// Writes the profile XML to fileName.
        /// </summary>
        public void SaveToFile(string fileName) {
            // Relations with no database field are removed before saving, unless their
            // transformer's selector is valid without a relation.
            this.StdFieldRelations.RemoveAll(x => !x.HasDbField() && ((x.Transformer == null) || !x.Transformer.Selector.IsValidWithoutRelation));
            // The hash over SQL commands, connection strings and password is stored with the file.
            this.HashCode = getHash(this);
            bool createdNew = false;
            // A machine-wide named instance keyed by the file name serializes saves of the same
            // file across processes. If it reports that it was not created new, the save fails
            // with ProfileSaveLock.
            using (new SingleRunInstance(0x2710, $@"Global\Profile-{Path.GetFileName(fileName)}", out createdNew)) {
                if (!createdNew) {
                    throw new Exception(string.Format(Resources.ProfileSaveLock, this.ProfileName));
                }
                Serializer.Save<Profile>(this, fileName);
            }
        }

        public void SetDefaultSyncStateDbSettings() {
            this.UseMdfSyncStateConnection = OutlookSyncDb.Common.AppSettings.Default.UseMdfForSyncState;
            this.UseCommonSyncStateDb = OutlookSyncDb.Common.AppSettings.Default.UseCommonSyncStateDb;
        }

        /// <summary>
        /// XML deserialization leaves the child settings objects without their owning profile. This
        /// rebinds each one, including the web-service request sub-objects, and must run after any
        /// load or clone before those objects are used.
        /// </summary>
        private void setInternalReferences() {
            this.OutlookConnection.Profile = this;
            this.EwsFolder.Profile = this;
            this.RdoFolder.Profile = this;
            this.Table.Profile = this;
            this.UserdefinedSqlCommands.Profile = this;
            this.DynamicProfileSettings.Profile = this;
            this.AttachmentSettings.Profile = this;
            this.ContactLinkSettings.Profile = this;
            this.DbConnection.Profile = this;
            this.DbWebService.Profile = this;
            this.DbSharePoint.Profile = this;
            this.DbWebService.GetItemsRequest.Profile = this;
            this.DbWebService.DynDataGetItemsRequest.Profile = this;
            this.DbWebService.InitRequest.Profile = this;
            this.DbWebService.PreInitRequest.Profile = this;
            this.DbWebService.DynInitRequest.Profile = this;
            this.DbWebService.DynPreInitRequest.Profile = this;
            this.DbWebService.CommonProperties.Profile = this;
            this.DbWebService.DynCommonProperties.Profile = this;
            this.SyncProperties.Profile = this;
        }

        /// <summary>
        /// Records the outcome of a sync as string parameters in the sync-state database. A null
        /// date or duration is stored as an empty string, otherwise it is formatted with the
        /// invariant culture. The result is stored as the enum name, together with the current
        /// process id.
        /// </summary>
        public void SetLastResult(DateTime? lastSyncDate, TimeSpan? lastSyncDuration, SyncResult lastSyncResult) {
            using (SyncStateDataContext context = new SyncStateDataContext(this.GetSyncStateConnectionProperties())) {
                if (lastSyncDate.HasValue) {
                    this.SetSyncParameter(lastSyncDateKey, string.Format(CultureInfo.InvariantCulture, "{0}", new object[] { lastSyncDate }), context);
                } else {
                    this.SetSyncParameter(lastSyncDateKey, string.Empty, context);
                }
                if (lastSyncDuration.HasValue) {
                    this.SetSyncParameter(lastSyncDurationKey, string.Format(CultureInfo.InvariantCulture, "{0}", new object[] { lastSyncDuration }), context);
                } else {
                    this.SetSyncParameter(lastSyncDurationKey, string.Empty, context);
                }
                this.SetSyncParameter(lastSyncResultKey, lastSyncResult.ToString(), context);
                this.SetSyncParameter(lastSyncProcessId, Process.GetCurrentProcess().Id.ToString(), context);
                context.SaveChanges();
            }
        }

        public void SetHashCodeCulture(string cultureName) {
            using (SyncStateDataContext context = new SyncStateDataContext(this.GetSyncStateConnectionProperties())) {
                this.SetSyncParameter(hashCodeCultureKey, cultureName, context);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Stores the reset flag as its enum name, making sure the state database exists and is
        /// migrated first. It logs after SaveChanges unless writeToLog is false.
        /// </summary>
        public void SetResetCmd(ResetSyncFlag resetCmd, bool writeToLog = true) {
            using (SyncStateDataContext context = new SyncStateDataContext(this.GetSyncStateConnectionProperties())) {
                this.CreateStateIfNeeded(context);
                this.SetSyncParameter(resetCmdKey, resetCmd.ToString(), context);
                context.SaveChanges();
                if (writeToLog) {
                    this.logWriter.WriteWithRef(string.Format(Resources.ResetProfile, resetCmd), OutlookSyncDb.Log.EventIdType.ResetCmdIsSet, null);
                }
            }
        }

        /// <summary>
        /// Only a parent profile acts, and it flags each current child; the parent itself is not
        /// flagged.
        /// </summary>
        public void SetResetCmdForChildren(ResetSyncFlag resetCmd) {
            if (this.DynamicProfileSettings.Type == DynamicProfileType.Parent) {
                foreach (Profile profile in this.GetCurrentChildProfiles()) {
                    profile.SetResetCmd(resetCmd, true);
                }
            }
        }

        /// <summary>
        /// For a parent, the children's stored primary keys come first and are followed by the
        /// parent's own. Other profiles return only their own keys.
        /// </summary>
        public string[] GetPrimaryKeys() {
            List<string> list = new List<string>();
            if (this.DynamicProfileSettings.Type == DynamicProfileType.Parent) {
                foreach (Profile profile in this.GetCurrentChildProfiles()) {
                    list.AddRange(profile.GetPrimaryKeysSingle());
                }
            }
            list.AddRange(this.GetPrimaryKeysSingle());
            return list.ToArray();
        }

        private string[] GetPrimaryKeysSingle() {
            // Returns an empty array instead of opening a context when no state database exists.
            if (!this.StateDbExists()) {
                return new string[0];
            }
            using (SyncStateDataContext context = new SyncStateDataContext(this.GetSyncStateConnectionProperties())) {
                return (from x in context.SyncItems
                        where x.ProfileId == this.Uid
                        select x.DbItemPrimaryKey).ToArray<string>();
            }
        }

        /// <summary>
        /// Upserts by exact name: an existing substitution gets the new value, otherwise one is
        /// appended.
        /// </summary>
        public void SetSqlTextSubstitution(string name, string value) {
            TextSubstitution item = this.TextSubstitutions.Find(x => x.Name == name);
            if (item != null) {
                item.Value = value;
            } else {
                this.TextSubstitutions.Add(new TextSubstitution { Name = name, Value = value });
            }
        }

        private enum DbObjectType {
            Table = 0,
            Constraint = 1,
            Column = 2
        }
    }

    /// <summary>
    /// One mapping between an Outlook field and a database field, with a transformer and
    /// per-direction behaviours. Some getters override the stored behaviour based on the Outlook
    /// field, and the setters still store the assigned value.
    /// </summary>
    public class StdFieldRelation {
        private HashBehaviour hashBehaviour;
        private TransmissionBehaviour toOutlookBehaviour;
        private TransmissionBehaviour toDbBehaviour;

        /// <summary>
        /// Binary is decided from the Outlook field's data type, not from the database field.
        /// </summary>
        public bool DataBaseFieldIsBinary() {
            return ((this.OutlookField.DataType == OutlookFieldType.Binary) || (this.OutlookField.DataType == OutlookFieldType.DevExpressBlob));
        }

        /// <summary>
        /// Seeds the hash with the field name, XORs in the transformer's selector index and
        /// parameter hash when there is a transformer, then hashes the value concatenated with that
        /// seed. E.g. seed 123 and value "x" hash the string "x123". An empty or null value returns
        /// the seed alone.
        /// </summary>
        public int GetHashCodeForAnalyzer(string value) {
            int hashCode = this.OutlookField.FieldName.GetHashCode();
            if (this.Transformer != null) {
                hashCode ^= this.Transformer.Selector.Index;
                hashCode ^= this.Transformer.Parameter.GetHashCodeForAnalyser();
            }
            if (!string.IsNullOrEmpty(value)) {
                return (value + hashCode.ToString()).GetHashCode();
            }
            return hashCode;
        }

        /// <summary>
        /// The "MeetingWorkflowActive" field is always excluded from hashing, whatever value was
        /// assigned.
        /// </summary>
        public HashBehaviour HashBehaviour {
            get {
                if (this.OutlookField.FieldName == "MeetingWorkflowActive") {
                    return HashBehaviour.Ignore;
                }
                return this.hashBehaviour;
            }
            set => this.hashBehaviour = value;
        }

        public StdFieldProperties OutlookField { get; set; }
        public TelteZa.SharedDb.DbFieldProperties DbField { get; set; }
        public OutlookSyncDb.Data.TransformerProperties Transformer { get; set; }

        /// <summary>
        /// A readonly Outlook field is never written back to Outlook.
        /// </summary>
        public TransmissionBehaviour ToOutlookBehaviour {
            get {
                if (this.OutlookField.Readonly) {
                    return TransmissionBehaviour.Never;
                }
                return this.toOutlookBehaviour;
            }
            set => this.toOutlookBehaviour = value;
        }

        /// <summary>
        /// "MeetingWorkflowActive", any field whose name starts with "MainCategory", and fields in
        /// the CxriCalendarFields category are never sent to the database.
        /// </summary>
        public TransmissionBehaviour ToDbBehaviour {
            get {
                if (((this.OutlookField.FieldName == "MeetingWorkflowActive") || this.OutlookField.FieldName.StartsWith("MainCategory")) || (this.OutlookField.Category == StdFieldCategory.CxriCalendarFields)) {
                    return TransmissionBehaviour.Never;
                }
                return this.toDbBehaviour;
            }
            set => this.toDbBehaviour = value;
        }

        /// <summary>
        /// A DbField object with an empty name counts as unmapped.
        /// </summary>
        public bool HasDbField() {
            return ((this.DbField != null) && !string.IsNullOrEmpty(this.DbField.Name));
        }

        public string Category => this.OutlookField.GetCategoryDescription();

        public int MarkingIndex => (int) this.OutlookField.Marking;

        public StdFieldVisibilityLevel VisibilityLevel => this.OutlookField.VisibilityLevel;
    }
}

namespace OutlookSyncDb.SynchronizeProfile.Templates {
    using OutlookSyncDb.Common;
    using System.Security.Principal;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlInclude lets the XML serializer read and write MsCrm1TemplateInstruction wherever the
    /// base type is declared.
    /// </summary>
    [XmlInclude(typeof(MsCrm1TemplateInstruction))]
    public class TemplateInstructionBase {
        public bool HasApplied { get; set; }

        /// <summary>
        /// The base only marks the instruction as applied; derived instructions do their changes
        /// first and then call this.
        /// </summary>
        public virtual void Apply(ref Profile profile) {
            HasApplied = true;
        }
    }

    public class MsCrm1TemplateInstruction : TemplateInstructionBase {
        /// <summary>
        /// Sets the "domainname" SQL substitution to the current Windows account name as a quoted
        /// SQL literal, doubling single quotes, e.g. DOMAIN\o'user becomes 'DOMAIN\o''user'. It
        /// then fills the EWS autodiscover address from AdHelper. HasApplied is set last, so an
        /// exception in these steps leaves it false.
        /// </summary>
        public override void Apply(ref Profile profile) {
            profile.SetSqlTextSubstitution("domainname", $"'{WindowsIdentity.GetCurrent().Name.Replace("'", "''")}'");
            profile.OutlookConnection.EwsAutodiscoverEmailAddress = AdHelper.GetCurrentEmailAddress();
            base.Apply(ref profile);
        }
    }
}
