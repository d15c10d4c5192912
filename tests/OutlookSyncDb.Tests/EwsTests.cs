/*
 * Runs a profile's Exchange side against a mailbox store kept in the folder that EWS_STORE_DIR
 * names. Each test builds a profile with ewsProfile, creates items through EwsConnector and sets
 * their values with write. It then saves them and reads them back through a new connector by
 * source key alone. The constructor points the store directory and the profiles path at this
 * test's own temporary folder, and Dispose restores both, so these process-wide settings are
 * shared with other tests only in between. The last test adds a SQLite table and the Analyzer,
 * records a sync state by hand and checks what a second analysis reports.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.Exchange.WebServices.Autodiscover;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using OutlookSyncDb.SynchronizeProfile.Forms;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The Exchange (EWS) side of a profile: the connector and item that the sync worker writes through, and the
    /// analyser's incremental read of the folder, against the stand-in mailbox store.
    /// </summary>
    [Collection("Program state")]
    public class EwsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance of the class per test, so every test gets a folder of its own,
        /// which Dispose deletes.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ews-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read before the constructor changes them, so Dispose can put back what was set before
        /// this test, including null where the variable was unset.
        /// </summary>
        private readonly string oldStore = Environment.GetEnvironmentVariable("EWS_STORE_DIR");
        private readonly string oldProfilesPath = AppSettings.Default.ProfilesPath;

        public EwsTests()
        {
            // Both settings are process-wide, so the Program state collection keeps tests that
            // change them from running at the same time.
            Environment.SetEnvironmentVariable("EWS_STORE_DIR", Path.Combine(folder, "store"));
            AppSettings.Default.ProfilesPath = Path.Combine(folder, "profiles");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("EWS_STORE_DIR", oldStore);
            AppSettings.Default.ProfilesPath = oldProfilesPath;
            // If the delete throws IOException, the temporary folder is left behind and the test
            // still passes.
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void AutodiscoverFollowsAnAddressRedirect()
        {
            // The constructor only names the store folder, so a test that writes a file into it
            // must create it first.
            Directory.CreateDirectory(Path.Combine(folder, "store"));
            // Each line holds an address, a setting name and its value: the old address redirects
            // to the new one, and both addresses have their own EWS URL.
            File.WriteAllLines(Path.Combine(folder, "store", "autodiscover.txt"), new[]
            {
                "old@example.org RedirectAddress new@example.org",
                "old@example.org InternalEwsUrl https://old.example.org/EWS/Exchange.asmx",
                "new@example.org InternalEwsUrl https://new.example.org/EWS/Exchange.asmx",
            });
            // Asked for the old address, the answer carries the new address's URL. The redirect is
            // therefore followed instead of the old address's own entry being used.
            var response = ProfileWizard.GetUserSettings(new AutodiscoverService(), "old@example.org", 3, UserSettingName.InternalEwsUrl);
            Assert.Equal("https://new.example.org/EWS/Exchange.asmx", response.Settings[UserSettingName.InternalEwsUrl]);
        }

        /// <summary> A profile on a default folder of an Exchange mailbox, set up as the wizard does. </summary>
        private static Profile ewsProfile(string name, DefaultFolderType folderType)
        {
            var profile = new Profile { ProfileName = name };
            // Exchange logon with a fixed service URL and explicit credentials. The folder is the
            // mailbox's default folder of the kind given by folderType.
            profile.OutlookConnection.Logon = LogonMethod.ExchangeWebServiceLogon;
            profile.OutlookConnection.EwsUseServiceUrl = true;
            profile.OutlookConnection.EwsServiceUrl = "https://mail.example.org/EWS/Exchange.asmx";
            profile.OutlookConnection.EwsCredentialsType = EwsCredentialsType.ExplicitCredentials;
            profile.OutlookConnection.EwsUsername = "ada@example.org";
            profile.OutlookConnection.EwsPassword = "secret";
            profile.EwsFolder.FolderMethod = FolderResolveMethodEws.DefaultFolder;
            profile.EwsFolder.WellKnowFolderName = folderType;
            // field and write find fields only in StdFieldRelations, so without this call both
            // find nothing.
            profile.InitStdFieldRelations();
            return profile;
        }

        private static OutlookFieldProperties field(Profile profile, string name)
        {
            // Single throws when no relation, or more than one, has that field name, so a
            // misspelled name in a test fails here rather than being passed over.
            return profile.StdFieldRelations.Single(x => x.OutlookField.FieldName == name).OutlookField;
        }

        /// <summary> Sets the values in the order of the profile's field relations, as the sync worker does. </summary>
        private static void write(Profile profile, IOutlookItem item, params (string Field, object Value)[] values)
        {
            // The loop runs over the relations, not over the values. Values are set in the
            // profile's field order, whatever order the caller gives, and a name with no relation
            // is skipped without an error.
            foreach (var relation in profile.StdFieldRelations)
            {
                foreach (var value in values.Where(x => x.Field == relation.OutlookField.FieldName))
                {
                    // Each value is set through the relation's own field description, the same
                    // object that field() later uses to read it back.
                    item.SetPropertyValue(relation.OutlookField, value.Value);
                }
            }
        }

        [Fact]
        public void ConnectorAddsContactAndSeriesWithExceptionAndFindsThemAgain()
        {
            var contacts = ewsProfile("Contacts", DefaultFolderType.Contacts);
            var connector = new EwsConnector(contacts);
            // The new item reaches the store through Save; after that, its SourceKey is the only
            // thing used to find it again.
            var contact = connector.AddOutlookItem(null);
            write(contacts, contact, ("FirstName", "Ada"), ("LastName", "Lovelace"));
            contact.Save();

            // A connector that did not write the item finds it by source key, so the values
            // checked are the ones read through it.
            var foundContact = new EwsConnector(contacts).GetOutlookItem(new SyncItem { OutlookSourceKey = contact.SourceKey });
            Assert.Equal("Ada", foundContact.GetPropertyValue(field(contacts, "FirstName")));
            Assert.Equal("Lovelace", foundContact.GetPropertyValue(field(contacts, "LastName")));

            var calendar = ewsProfile("Calendar", DefaultFolderType.Calendar);
            connector = new EwsConnector(calendar);
            var series = connector.AddOutlookItem(null);
            // RecurrenceType and RRule together make a daily series of five occurrences, beginning
            // at the first Start.
            write(calendar, series, ("Subject", "Stand-up"), ("Start", new DateTime(2024, 3, 4, 9, 0, 0)), ("End", new DateTime(2024, 3, 4, 9, 15, 0)),
                ("RecurrenceType", 1), ("RRule", "FREQ=DAILY;COUNT=5"));
            series.Save();
            // The series is saved first and the occurrence is taken from it. Occurrence 3, the
            // third day, is moved two hours later and gets its own subject, which makes it an
            // exception saved on its own.
            var exception = series.GetOccurrenceItem(3);
            write(calendar, exception, ("Subject", "Stand-up (moved)"), ("Start", new DateTime(2024, 3, 6, 11, 0, 0)), ("End", new DateTime(2024, 3, 6, 11, 15, 0)));
            exception.Save();

            var foundSeries = new EwsConnector(calendar).GetOutlookItem(new SyncItem { OutlookSourceKey = series.SourceKey });
            Assert.Equal("FREQ=DAILY;COUNT=5", foundSeries.GetPropertyValue(field(calendar, "RRule")));
            Assert.Equal("Stand-up", foundSeries.GetPropertyValue(field(calendar, "Subject")));
            // Read through the series found anew: the series keeps its rule and subject, while
            // occurrence 3 keeps the moved subject and start.
            var foundException = foundSeries.GetOccurrenceItem(3);
            Assert.Equal("Stand-up (moved)", foundException.GetPropertyValue(field(calendar, "Subject")));
            Assert.Equal(new DateTime(2024, 3, 6, 11, 0, 0), foundException.GetPropertyValue(field(calendar, "Start")));
            // Occurrence 2 starts one day after the series, at the series time. So occurrences are
            // counted from 1, and the exception changed only its own occurrence.
            Assert.Equal(new DateTime(2024, 3, 5, 9, 0, 0), foundSeries.GetOccurrenceItem(2).GetPropertyValue(field(calendar, "Start")));
        }

        [Fact]
        public void ItemWritesStandardFieldsAndReadsBackTheSameValues()
        {
            // For each folder kind, standard fields with values of the types the database side
            // would hold. The nickname ends with a character outside the Basic Multilingual Plane,
            // two UTF-16 code units, to show it survives the round trip.
            var cases = new (DefaultFolderType Folder, (string Field, object Value)[] Values)[]
            {
                (DefaultFolderType.Contacts, new (string, object)[]
                {
                    ("FirstName", "Grace"), ("LastName", "Hopper"), ("CompanyName", "Navy"), ("JobTitle", "Rear Admiral"),
                    ("Email1Address", "grace@example.org"), ("MobileTelephoneNumber", "+1 555 0100"), ("BusinessTelephoneNumber", "+1 555 0101"),
                    ("BusinessAddressStreet", "1 Main St"), ("BusinessAddressCity", "Arlington"), ("BusinessAddressPostalCode", "22201"),
                    ("HomeAddressCity", "New York"), ("Birthday", new DateTime(1906, 12, 9)), ("Categories", "Navy;Compilers"),
                    ("Body", "Wrote the first compiler."), ("NickName", "Amazing Grace \U0001F600"), ("MailingAddressCity", "Arlington"),
                    ("AssistantTelephoneNumber", "+1 555 0199"),
                }),
                (DefaultFolderType.Calendar, new (string, object)[]
                {
                    ("Subject", "Review"), ("Location", "Room 4"), ("Start", new DateTime(2024, 5, 6, 14, 0, 0)), ("End", new DateTime(2024, 5, 6, 15, 30, 0)),
                    ("BusyStatus", 1), ("ReminderMinutesBeforeStart", 30), ("Categories", "Work"),
                }),
                (DefaultFolderType.Task, new (string, object)[]
                {
                    ("Subject", "Write report"), ("StartDate", new DateTime(2024, 5, 6)), ("DueDate", new DateTime(2024, 5, 10)), ("PercentComplete", 50),
                }),
            };
            foreach (var c in cases)
            {
                // Named after the folder kind, so each case writes into its own profile and
                // folder.
                var profile = ewsProfile(c.Folder.ToString(), c.Folder);
                var item = new EwsConnector(profile).AddOutlookItem(null);
                write(profile, item, c.Values);
                item.Save();

                var found = new EwsConnector(profile).GetOutlookItem(new SyncItem { OutlookSourceKey = item.SourceKey });
                foreach (var value in c.Values)
                {
                    // Converted to the written type as the worker converts a value for the database (an enum to its number).
                    var read = Convert.ChangeType(found.GetPropertyValue(field(profile, value.Field)), value.Value.GetType());
                    // Comparing tuples puts the field name into the failure message, so a mismatch
                    // shows which field came back wrong.
                    Assert.Equal((value.Field, value.Value), (value.Field, read));
                }
            }
        }

        [Fact]
        public void AttachmentsOfEachKindAreAddedUpToTheSizeLimit()
        {
            var profile = ewsProfile("Inbox", DefaultFolderType.Inbox);
            // The limit is 1 KB for saved attachments. The 400-byte parts below stay under it,
            // alone and together (800 bytes), so every part is expected back.
            profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb = 1;
            // Names the DataTable columns that SetAttachments reads the attachment name, content
            // and content type from.
            profile.AttachmentSettings.NameField = "Name";
            profile.AttachmentSettings.DataField = "Data";
            profile.AttachmentSettings.ContentTypeField = "ContentType";
            // Asks for signed S/MIME parts to be converted; the last case shows this leaves an
            // encrypted part alone.
            profile.AttachmentSettings.ConvertSignedMimeParts = true;
            // Each call makes one item with the given attachment rows, the Data column typed to
            // fit the sync type, then saves it. It returns the names of the attachments read back,
            // sorted so the order they were added in does not matter.
            string[] attached(SyncType type, Type dataType, params object[][] rows)
            {
                profile.AttachmentSettings.SyncType = type;
                var table = new DataTable();
                table.Columns.Add("Name", typeof(string));
                table.Columns.Add("Data", dataType);
                table.Columns.Add("ContentType", typeof(string));
                foreach (var row in rows)
                {
                    table.Rows.Add(row);
                }
                var item = new EwsConnector(profile).AddOutlookItem(null);
                // The subject names the sync type, so the items made by separate calls can be told
                // apart.
                write(profile, item, ("Subject", type.ToString()));
                item.SetAttachments(table);
                item.Save();
                return new EwsConnector(profile).GetOutlookItem(new SyncItem { OutlookSourceKey = item.SourceKey }).Attachments.Select(x => x.Name).OrderBy(x => x).ToArray();
            }

            // Raw bytes in a byte[] column, with no content type: both files come back.
            Assert.Equal(new[] { "a.bin", "b.bin" }, attached(SyncType.BinaryBlob, typeof(byte[]), new object[] { "a.bin", new byte[400], null }, new object[] { "b.bin", new byte[400], null }));
            // Base64 text in a string column: three bytes encode to four characters, and the
            // attachment comes back under its own name.
            Assert.Equal(new[] { "a.txt" }, attached(SyncType.Base64Coded, typeof(string), new object[] { "a.txt", Convert.ToBase64String(new byte[] { 1, 2, 3 }), null }));
            // an encrypted (CMS EnvelopedData) S/MIME part is no signed message: it stays as it is
            var enveloped = new byte[] { 0x30, 0x0F, 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x07, 0x03, 0xA0, 0x02, 0x30, 0x00 };
            // The only row with a content type; it names the part as pkcs7-mime, yet the part
            // keeps its name.
            Assert.Equal(new[] { "smime.p7m" }, attached(SyncType.BinaryBlob, typeof(byte[]), new object[] { "smime.p7m", enveloped, "application/pkcs7-mime" }));
        }

        [Fact]
        public void AnalyserSeesAChangeMadeInTheStoreSinceTheLastRun()
        {
            var profile = ewsProfile("Crm", DefaultFolderType.Contacts);
            // A SQLite file in the test folder with table Contacts keyed by Id. Only FirstName and
            // LastName are mapped, each to a column of the same name.
            profile.DbConnection.DbProvider = "System.Data.SQLite";
            profile.DbConnection.ConnectionStringDecrypted = "Data Source=" + Path.Combine(folder, "crm.db");
            profile.Table.TableOrView = new TableOrView { Name = "Contacts" };
            profile.PkProperties.PrimaryKeyField = new DbFieldProperties { Name = "Id" };
            foreach (var name in new[] { "FirstName", "LastName" })
            {
                profile.StdFieldRelations.Single(x => x.OutlookField.FieldName == name).DbField = new DbFieldProperties { Name = name };
            }
            // Written to the profiles folder so that Profile.LoadProfile("Crm") can read the
            // profile back for the second analysis.
            profile.SaveToFile(false);
            var factory = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
            using (var connection = factory.CreateConnection())
            {
                connection.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                connection.Open();
                var command = connection.CreateCommand();
                // Two rows, Id 1 and Id 2, holding the same names as the two contacts added next,
                // in the same order. The Zip below depends on that order.
                command.CommandText = "CREATE TABLE Contacts (Id INTEGER PRIMARY KEY, FirstName TEXT, LastName TEXT); INSERT INTO Contacts VALUES (1, 'Ada', 'Lovelace'), (2, 'Grace', 'Hopper')";
                command.ExecuteNonQuery();
            }
            var connector = new EwsConnector(profile);
            var contact = connector.AddOutlookItem(null);
            write(profile, contact, ("FirstName", "Ada"), ("LastName", "Lovelace"));
            contact.Save();
            var other = connector.AddOutlookItem(null);
            write(profile, other, ("FirstName", "Grace"), ("LastName", "Hopper"));
            other.Save();

            // With no sync state yet, the analyser finds both store items new for the database.
            var first = new Analyzer(profile);
            first.Analyse();
            // Both sides are sorted, so only which keys are reported is checked, not their order.
            Assert.Equal(new[] { contact.SourceKey, other.SourceKey }.OrderBy(x => x), first.NewItemsForDbList.Select(x => x.OutlookSourceKey).OrderBy(x => x));

            // What a synchronization records (here it is refused without a licence): both contacts paired with rows,
            // their hashes and change keys, and the sync state that the analysis was handed.
            using (var state = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
            {
                // Pairs the first contact with the first row the analyser read and the second
                // contact with the second row, matching Id 1 and Id 2.
                foreach (var (item, row) in new[] { contact, other }.Zip(first.SourceDataTable.Rows.Cast<DataRow>(), (x, y) => (x, y)))
                {
                    // Read anew from the store, so the recorded change key and hash are those of
                    // the saved item, computed with the analyser's own hash functions.
                    var stored = connector.GetOutlookItem(new SyncItem { OutlookSourceKey = item.SourceKey });
                    state.SyncItems.Add(new SyncItem
                    {
                        ProfileId = profile.Uid, OutlookSourceKey = stored.SourceKey, OutlookChangeKey = stored.ChangeKey, OutlookItemHashCode = first.GetMailHashCode(stored),
                        DbItemPrimaryKey = Convert.ToString(row["Id"]), DbItemHashCode = first.GetDataRowHashCode(row),
                    });
                }
                // Saved here, so the second analysis finds both contacts already paired with rows.
                state.SaveChanges();
            }
            // Stores the analyser's incremental state for the next run; the profile loaded back
            // from its file must carry it.
            profile.SaveIcsParameter(first.SyncData, null);
            Assert.NotEmpty(Profile.LoadProfile("Crm").GetIcsParameter());

            var changed = connector.GetOutlookItem(new SyncItem { OutlookSourceKey = contact.SourceKey });
            // Only LastName changes on the contact paired with row 1, so one change for key 1 is
            // expected.
            write(profile, changed, ("LastName", "King"));
            changed.Save();
            // A deletion reaches the analysis only as a change since the stored sync state.
            connector.GetOutlookItem(new SyncItem { OutlookSourceKey = other.SourceKey }).Delete(DeleteFlag.MoveToDeletedItem);

            // Loaded from file, so the sync state and the ICS parameter both come from what was
            // saved, not from the first analyser.
            var second = new Analyzer(Profile.LoadProfile("Crm"));
            second.Analyse();
            // The changed contact is reported with key 1, and the deleted one with key 2. With
            // both already known, nothing is new.
            Assert.Equal(new[] { (contact.SourceKey, "1") }, second.ChangesForDbList.Select(x => (x.OutlookSourceKey, x.DbItemPrimaryKey)));
            Assert.Equal(new[] { (other.SourceKey, "2") }, second.DeletionsForDbList.Select(x => (x.OutlookSourceKey, x.DbItemPrimaryKey)));
            Assert.Empty(second.NewItemsForDbList);
        }
    }
}
