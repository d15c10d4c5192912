/*
 * Checks the outside stores a profile works with, each redirected into this test's temporary
 * folder. SHAREPOINT_STORE_DIR holds lists as XML files in one folder per site,
 * TASKSCHEDULER_STORE names one XML file of tasks, and ProfilesPath holds the profile files. The
 * constructor replaces these three process-wide settings and Dispose restores them. The tests read
 * a filtered list in pages and change it through DbSharePointWorker, load an old-version profile
 * and check its upgraded SQL Server Compact state, and delete one of two profiles.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32.TaskScheduler;
using OutlookSyncDb.Common;
using OutlookSyncDb.DbSharePoint;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbSharePoint;
using OutlookSyncDb.Tasks;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The outside stores a profile works with: a SharePoint list as its database, its legacy SQL Server Compact
    /// state and its scheduled task. Each test has its own profile folder and stores.
    /// </summary>
    [Collection("Program state")]
    public class ExternalDataTests : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance per test, so each test gets its own folder, and with it its own
        /// profiles, list files and task file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "extdata-" + Guid.NewGuid().ToString("N"));
        private readonly string profilesPath = AppSettings.Default.ProfilesPath;
        private readonly string sharePointStore = Environment.GetEnvironmentVariable("SHAREPOINT_STORE_DIR");
        private readonly string taskStore = Environment.GetEnvironmentVariable("TASKSCHEDULER_STORE");

        public ExternalDataTests()
        {
            Directory.CreateDirectory(folder);
            AppSettings.Default.ProfilesPath = Path.Combine(folder, "profiles");
            Environment.SetEnvironmentVariable("SHAREPOINT_STORE_DIR", Path.Combine(folder, "sharepoint"));
            Environment.SetEnvironmentVariable("TASKSCHEDULER_STORE", Path.Combine(folder, "tasks.xml"));
        }

        public void Dispose()
        {
            AppSettings.Default.ProfilesPath = profilesPath;
            Environment.SetEnvironmentVariable("SHAREPOINT_STORE_DIR", sharePointStore);
            Environment.SetEnvironmentVariable("TASKSCHEDULER_STORE", taskStore);
            // If the delete throws IOException, the folder is left behind and the test still
            // passes.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        private static Profile newProfile(string name)
        {
            // The default contacts folder with the standard field relations; each test adds its
            // own database settings.
            var profile = new Profile { ProfileName = name };
            profile.RdoFolder.DefaultFolder = DefaultFolderType.Contacts;
            profile.InitStdFieldRelations();
            return profile;
        }

        private static DataTable read(Profile profile)
        {
            var table = new DataTable();
            // Reads every field the profile uses, through the list's view query, so a changed
            // ViewXmlQuery changes which rows come back.
            new DbSharePointReader(profile.DbSharePoint).FillDataTable(table, profile.GetAllUsedFields().Select(x => x.Name).ToArray());
            return table;
        }

        [Fact]
        public void SharePointListIsReadPageByPageAndWrittenThroughTheWorker()
        {
            // 160 contacts, every third inactive: more than one page of the reader's row limit (100) passes the filter.
            var site = Path.Combine(folder, "sharepoint", "sp.example.com_sites_team");
            // The site folder name is the site URL without its scheme, with slashes turned into
            // underscores; the list file inside is named by its title.
            Directory.CreateDirectory(site);
            // Items have IDs 1 to 160; an ID divisible by 3 gets Active 0.
            new XDocument(new XElement("List", new XAttribute("Title", "Contacts"),
                new XElement("Field", new XAttribute("StaticName", "Title"), new XAttribute("Title", "Title"), new XAttribute("Type", "Text")),
                new XElement("Field", new XAttribute("StaticName", "FirstName"), new XAttribute("Title", "First name"), new XAttribute("Type", "Text")),
                new XElement("Field", new XAttribute("StaticName", "Active"), new XAttribute("Title", "Active"), new XAttribute("Type", "Boolean")),
                Enumerable.Range(1, 160).Select(i => new XElement("Item", new XAttribute("ID", i),
                    new XElement("Value", new XAttribute("Field", "Title"), "Name" + i),
                    new XElement("Value", new XAttribute("Field", "FirstName"), "First" + i),
                    new XElement("Value", new XAttribute("Field", "Active"), i % 3 == 0 ? "0" : "1")))))
                .Save(Path.Combine(site, "Contacts.xml"));

            var profile = newProfile("SharePoint");
            profile.DbConnectionMethod = DbConnectionMethod.SharePoint;
            profile.DbSharePoint.WebFullUrl = "https://sp.example.com/sites/team";
            profile.DbSharePoint.ListTitle = "Contacts";
            profile.DbSharePoint.Username = "user";
            profile.DbSharePoint.Password = "secret";
            // CAML query: only items whose Active field is true are read.
            profile.DbSharePoint.ViewXmlQuery = "<Query><Where><Eq><FieldRef Name='Active'/><Value Type='Boolean'>1</Value></Eq></Where></Query>";
            // ID is the key and Title feeds LastName. FirstName feeds FirstName but goes to the
            // list only when an item is added.
            profile.PkProperties.PrimaryKeyField = new SharePointFieldProperties { Name = "ID" };
            profile.StdFieldRelations.Single(x => x.OutlookField.FieldName == "LastName").DbField = new SharePointFieldProperties { Name = "Title" };
            var firstName = profile.StdFieldRelations.Single(x => x.OutlookField.FieldName == "FirstName");
            firstName.DbField = new SharePointFieldProperties { Name = "FirstName" };
            firstName.ToDbBehaviour = TransmissionBehaviour.OnlyNew;

            var table = read(profile);
            // 1 to 160 holds 53 multiples of 3, so 160 - 53 = 107 active rows. That is more than
            // one page of 100, so a second page must have been read.
            Assert.Equal(107, table.Rows.Count);
            Assert.DoesNotContain(table.Rows.Cast<DataRow>(), r => Convert.ToInt32(r["ID"]) % 3 == 0);
            // The last row holds ID 160, the highest active ID (160 mod 3 is 1), so the second
            // page ends up after the first.
            Assert.Equal("Name160", table.Rows[106]["Title"]);

            // The program's sample item gives each text field its own name as value.
            var item = new OutlookDummyItem();
            using (var worker = new DbSharePointWorker(profile))
            {
                // The client context is set up before any write call on the worker.
                worker.InitClientContext();
                var added = table.NewRow();
                // The new item's key comes back into the row through ref. It is 161, one above the
                // highest ID, counting inactive items too.
                worker.Add(item, ref added);
                Assert.Equal(161, Convert.ToInt32(added["ID"]));

                var first = table.Rows[0];
                // Updates item 1 from the sample item; FirstName goes to the list only for new
                // items, so only Title changes.
                worker.Update(item, ref first, "1");
                // Removes item 2, which was active.
                worker.Delete(2);
            }

            // With no query, inactive items are read too: 160 items, plus 161, minus the deleted
            // item 2, gives 160 again.
            profile.DbSharePoint.ViewXmlQuery = string.Empty;
            var rows = read(profile).Rows.Cast<DataRow>().ToDictionary(r => Convert.ToInt32(r["ID"]));
            Assert.Equal(160, rows.Count);
            Assert.False(rows.ContainsKey(2));
            Assert.Equal(new object[] { "LastName", "FirstName" }, new[] { rows[161]["Title"], rows[161]["FirstName"] });
            // an update leaves the field that goes to the database only for new items
            Assert.Equal(new object[] { "LastName", "First1" }, new[] { rows[1]["Title"], rows[1]["FirstName"] });
        }

        [Fact]
        public void LoadingAnOldProfileUpgradesItsCompactStateDatabase()
        {
            var profile = newProfile("Legacy");
            // A version number below Profile.CurrentVersion makes loading run the upgrade.
            profile.Version = 65;
            profile.SaveToFile(false);
            // Writes a SyncItems table of the old layout, with one row, straight into the Compact
            // file the profile uses.
            using (var connection = new SqlCeConnection($"Data Source={profile.SqlStateCeFilePath}"))
            {
                connection.Open();
                new SqlCeCommand("CREATE TABLE [SyncItems] ([Id] int NOT NULL IDENTITY (1,1), [OutlookItemEntryId] nvarchar(1024) NULL, " +
                    "[OutlookSourceKey] nvarchar(255) NULL, [OutlookItemHashCode] int NOT NULL, [DbItemPrimaryKey] nvarchar(255) NULL, [DbItemHashCode] int NOT NULL)", connection).ExecuteNonQuery();
                new SqlCeCommand("INSERT INTO [SyncItems] ([OutlookItemEntryId], [OutlookSourceKey], [OutlookItemHashCode], [DbItemPrimaryKey], [DbItemHashCode]) " +
                    "VALUES ('entry', 'source', 11, '42', 22)", connection).ExecuteNonQuery();
            }

            var loaded = Profile.LoadProfile("Legacy");
            Assert.Equal(Profile.CurrentVersion, loaded.Version);
            // A second load meets a state database that is already upgraded and must still report
            // the current version.
            Assert.Equal(Profile.CurrentVersion, Profile.LoadProfile("Legacy").Version);

            using (var connection = new SqlCeConnection($"Data Source={profile.SqlStateCeFilePath}"))
            {
                connection.Open();
                var tables = new DataTable();
                new SqlCeDataAdapter(new SqlCeCommand("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES", connection)).Fill(tables);
                // Assert.Subset takes the found tables first: all four named tables must exist,
                // and other tables may exist too.
                Assert.Subset(tables.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToHashSet(),
                    new[] { "SyncItems", "ModifiedOccurrenceItem", "DeletedOccurrenceItem", "InsertedIcsItems" }.ToHashSet());

                var items = new DataTable();
                new SqlCeDataAdapter(new SqlCeCommand("SELECT * FROM [SyncItems]", connection)).Fill(items);
                // Columns the upgrade adds to SyncItems.
                Assert.Subset(items.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToHashSet(),
                    new[] { "RecurrenceMasterId", "IsRead", "ConvertedEMailMessageClass" }.ToHashSet());
                var row = items.Rows.Cast<DataRow>().Single();
                // The old row survives the upgrade with its database key and source key.
                Assert.Equal(new object[] { "42", "source" }, new[] { row["DbItemPrimaryKey"], row["OutlookSourceKey"] });
            }
        }

        [Fact]
        public void DeletingAProfileRemovesItsFileStateAndScheduledTaskOnly()
        {
            var kept = newProfile("Kept");
            var deleted = newProfile("Deleted");
            using (var service = new TaskService())
            {
                // Both profiles get the same setup: a saved file, an ICS parameter and a daily
                // task. Each task is named for its profile and runs with that profile's sync
                // arguments.
                foreach (var profile in new[] { kept, deleted })
                {
                    profile.SaveToFile(false);
                    profile.SaveIcsParameter("ics-state", null);
                    var definition = service.NewTask();
                    definition.Triggers.Add(new DailyTrigger { StartBoundary = new DateTime(2024, 1, 1, 6, 0, 0) });
                    definition.Actions.Add(new ExecAction("SyncApp.exe", new DisplayProfileSelection(profile).SyncArguments, folder));
                    service.RootFolder.RegisterTaskDefinition(ScheduledTaskHelpers.GetTaskname(new DisplayProfileSelection(profile)), definition);
                }
            }
            // Holding an ICS parameter is what makes GetIsAlreadySynchronized true here.
            Assert.True(deleted.GetIsAlreadySynchronized());

            // Removes the profile's file, its sync state and its scheduled task, found through the
            // same task name used when it was registered.
            deleted.DeleteFiles();

            Assert.False(File.Exists(deleted.ProfileFilePath));
            Assert.False(ScheduledTaskHelpers.IsTaskPresent(new DisplayProfileSelection(deleted)));
            Assert.False(deleted.GetIsAlreadySynchronized());
            // The other profile's file, task and sync state are untouched.
            Assert.True(File.Exists(kept.ProfileFilePath));
            Assert.True(ScheduledTaskHelpers.IsTaskPresent(new DisplayProfileSelection(kept)));
            Assert.True(kept.GetIsAlreadySynchronized());
        }
    }
}
