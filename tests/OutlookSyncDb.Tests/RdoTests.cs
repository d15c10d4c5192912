/*
 * Tests write items through RdoConnector into a message store kept in a temp folder, then read
 * them back through a new connector, as the next sync run would. The RdoTestStore constructor
 * points RDO_STORE_DIR and ProfilesPath at its own new temp folder, and Dispose restores both.
 * WizardProfile builds a Profile that names a default folder by entry ID, store ID and source key,
 * and Field looks up a standard field's Outlook properties by name. The tests cover lookup by
 * entry ID and by source key, a contact's standard and user fields, and the analysis of user
 * fields.
 */
using System;
using System.IO;
using System.Linq;
using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The Redemption (RDO) side of a profile: the connector and item that the sync worker writes through, against
    /// the stand-in message store.
    /// </summary>
    [Collection("Program state")]
    public class RdoTests : IDisposable
    {
        /// <summary>
        /// A field initializer, so the environment and settings are switched for each test instance
        /// before its test body runs.
        /// </summary>
        private readonly RdoTestStore store = new RdoTestStore();

        public void Dispose()
        {
            store.Dispose();
        }

        [Fact]
        public void ConnectorAddsItemAndFindsItAgainByEntryIdAndBySourceKey()
        {
            // Both logons run the same add-and-find cycle, each with a profile built anew on the
            // same store folder.
            foreach (var logon in new[] { LogonMethod.ExchangeMailboxLogon, LogonMethod.OutlookDefaultLogon })
            {
                var profile = RdoTestStore.WizardProfile(logon, rdoDefaultFolders.olFolderContacts);
                var added = new RdoConnector(profile).AddOutlookItem(null);
                added.SetPropertyValue(RdoTestStore.Field(profile, "CompanyName"), "Contoso " + logon);
                added.Save();
                // After Save the item must have both keys, since the sync state row keeps both.
                Assert.False(string.IsNullOrEmpty(added.EntryID));
                Assert.False(string.IsNullOrEmpty(added.SourceKey));

                // A new logon, as the next sync run: the state row holds the entry ID and the source key.
                var connector = new RdoConnector(profile);
                // Only the entry ID is set here, so the lookup can go only by entry ID.
                var byEntryId = connector.GetOutlookItem(new SyncItem { OutlookItemEntryId = added.EntryID });
                Assert.Equal("Contoso " + logon, byEntryId.GetPropertyValue(RdoTestStore.Field(profile, "CompanyName")));
                // With both keys given, the found item must be the same one, whichever key the
                // connector uses for this logon.
                var bySourceKey = connector.GetOutlookItem(new SyncItem { OutlookSourceKey = added.SourceKey, OutlookItemEntryId = added.EntryID });
                Assert.Equal(added.EntryID, bySourceKey.EntryID);
            }

            // Only an Exchange mailbox is searched by source key: there the entry ID is not needed.
            var exchange = RdoTestStore.WizardProfile(LogonMethod.ExchangeMailboxLogon, rdoDefaultFolders.olFolderContacts);
            var item = new RdoConnector(exchange).AddOutlookItem(null);
            item.Save();
            // No entry ID this time, so the Exchange logon must find the item by its source key
            // alone.
            Assert.Equal(item.EntryID, new RdoConnector(exchange).GetOutlookItem(new SyncItem { OutlookSourceKey = item.SourceKey }).EntryID);
        }

        [Fact]
        public void ContactStandardAndUserFieldsReadBackAfterNewLogon()
        {
            // Written through the default logon, then read back through a new connector.
            var profile = RdoTestStore.WizardProfile(LogonMethod.OutlookDefaultLogon, rdoDefaultFolders.olFolderContacts);
            // A date with no time part, so the value read back is compared as the same DateTime.
            var birthday = new DateTime(1815, 12, 10);
            var contact = new RdoConnector(profile).AddOutlookItem(null);
            contact.SetPropertyValue(RdoTestStore.Field(profile, "FirstName"), "Ada");
            contact.SetPropertyValue(RdoTestStore.Field(profile, "LastName"), "Lovelace");
            contact.SetPropertyValue(RdoTestStore.Field(profile, "Email1Address"), "ada@example.org");
            contact.SetPropertyValue(RdoTestStore.Field(profile, "Birthday"), birthday);
            contact.SetPropertyValue(RdoTestStore.Field(profile, "BusinessAddressStreet"), "Baker Street 221b");
            contact.SetPropertyValue(RdoTestStore.Field(profile, "BusinessAddressPostalCode"), "NW1 6XE");
            contact.SetPropertyValue(RdoTestStore.Field(profile, "BusinessAddressCity"), "London");
            contact.SetPropertyValue(RdoTestStore.Field(profile, "Body"), "First line\r\nSecond line");
            contact.SetPropertyValue(RdoTestStore.Field(profile, "MiddleName"), "King");
            contact.SetPropertyValue(RdoTestStore.Field(profile, "CompanyName"), "Analytical Engines");
            // The FileAs text asserted below depends on this value together with the name and
            // company fields.
            contact.SetPropertyValue(RdoTestStore.Field(profile, "FileUnderIdReplacement"), 4);
            // One field for each user property type, each with a value of the matching CLR type
            // (string, double, int, bool, DateTime), so Assert.Equal compares like with like after
            // the read.
            var userFields = new (UserFieldProperties Field, object Value)[]
            {
                (new UserFieldProperties { Name = "Customer no", Type = UserPropertyType.olText }, "K-4711"),
                (new UserFieldProperties { Name = "Budget", Type = UserPropertyType.olNumber }, 1250.5),
                (new UserFieldProperties { Name = "Visits", Type = UserPropertyType.olInteger }, 12),
                (new UserFieldProperties { Name = "Active", Type = UserPropertyType.olYesNo }, true),
                (new UserFieldProperties { Name = "Last visit", Type = UserPropertyType.olDateTime }, new DateTime(2024, 5, 6, 14, 30, 0)),
            };
            // Each add method gets its own set of fields named "<name> <method>", for example
            // "Budget X" for a method X, so no two writes share a name.
            var methods = (UserPropertyAddMethod[])Enum.GetValues(typeof(UserPropertyAddMethod));
            foreach (var method in methods)
            {
                foreach (var (field, value) in userFields)
                {
                    contact.SetUserPropertyValue(new UserFieldProperties { Name = field.Name + " " + method, Type = field.Type }, value, method);
                }
            }
            // One Save after all the writes commits the standard and user fields together.
            contact.Save();

            var found = new RdoConnector(profile).GetOutlookItem(new SyncItem { OutlookItemEntryId = contact.EntryID });
            Assert.Equal("Ada", found.GetPropertyValue(RdoTestStore.Field(profile, "FirstName")));
            Assert.Equal("Lovelace", found.GetPropertyValue(RdoTestStore.Field(profile, "LastName")));
            Assert.Equal("ada@example.org", found.GetPropertyValue(RdoTestStore.Field(profile, "Email1Address")));
            Assert.Equal(birthday, found.GetPropertyValue(RdoTestStore.Field(profile, "Birthday")));
            Assert.Equal("First line\r\nSecond line", found.GetPropertyValue(RdoTestStore.Field(profile, "Body")));
            Assert.Equal("Lovelace, Ada King\r\nAnalytical Engines", found.GetPropertyValue(RdoTestStore.Field(profile, "FileAs")));
            // The address block is made from its parts when only the parts were written.
            Assert.Equal("Baker Street 221b\r\nNW1 6XE London", found.GetPropertyValue(RdoTestStore.Field(profile, "BusinessAddress")));
            foreach (var method in methods)
            {
                foreach (var (field, value) in userFields)
                {
                    // Read back with only name and type and no add method, so each method must
                    // leave a property that reads back the same way.
                    Assert.Equal(value, found.GetUserPropertyValue(new UserFieldProperties { Name = field.Name + " " + method, Type = field.Type }));
                }
            }
            // the wizard lists the user fields that the folder's items hold
            Assert.Contains(new UserPropertyStructureAnalyser(new RdoConnector(profile).GetFolder()).GetItemsFields(), x => x.Name == "Customer no " + methods[0]);
        }
    }

    /// <summary>
    /// A stand-in message store in a fresh temp folder (RDO_STORE_DIR) and profiles on it, made as the wizard makes
    /// them; the store folder and the settings it changes are put back on Dispose.
    /// </summary>
    internal sealed class RdoTestStore : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rdo-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when the instance is made, before the constructor changes them, so Dispose can put
        /// back the values it found.
        /// </summary>
        private readonly string oldStore = Environment.GetEnvironmentVariable("RDO_STORE_DIR");
        private readonly string oldProfilesPath = AppSettings.Default.ProfilesPath;

        public RdoTestStore()
        {
            // This changes the running process's environment, so sessions opened later in this
            // process get the new store folder.
            Environment.SetEnvironmentVariable("RDO_STORE_DIR", Path.Combine(folder, "store"));
            AppSettings.Default.ProfilesPath = Path.Combine(folder, "profiles");
        }

        public void Dispose()
        {
            // Setting null, when the variable was unset before, removes it again.
            Environment.SetEnvironmentVariable("RDO_STORE_DIR", oldStore);
            AppSettings.Default.ProfilesPath = oldProfilesPath;
        }

        /// <summary> A profile on a default folder, picked in the wizard's folder step (FolderId method). </summary>
        public static Profile WizardProfile(LogonMethod logon, rdoDefaultFolders defaultFolder)
        {
            var profile = new Profile { ProfileName = defaultFolder.ToString() };
            profile.OutlookConnection.Logon = logon;
            profile.OutlookConnection.ExchangeMailbox = "ada@example.org";
            profile.OutlookConnection.ExchangeServerName = "mail.example.org";
            // Opens a session for the connection settings and asks it for the default folder. The
            // cast throws InvalidCastException if the folder is not an RDOFolder2.
            var selFolder = (RDOFolder2)RdoConnector.GetSession(profile.OutlookConnection).GetDefaultFolder(defaultFolder);
            profile.RdoFolder.FolderMethod = FolderResolveMethod.FolderId;
            // The folder's identifiers are copied into the profile, so a connector made later from
            // the profile can find the same folder.
            profile.RdoFolder.FolderPath = selFolder.FolderPath;
            profile.RdoFolder.EntryId = selFolder.EntryID;
            profile.RdoFolder.StoreId = selFolder.StoreID;
            profile.RdoFolder.StoreKind = (StoreKind)selFolder.Store.StoreKind;
            profile.RdoFolder.DefaultItemType = (OutlookItemType)selFolder.DefaultItemType;
            profile.RdoFolder.SourceKey = RdoConnector.GetFolderSourceKey(selFolder);
            // Fills StdFieldRelations, the list that Field searches.
            profile.InitStdFieldRelations();
            return profile;
        }

        public static OutlookFieldProperties Field(Profile profile, string name)
        {
            // First throws InvalidOperationException for a name that no standard relation holds.
            return profile.StdFieldRelations.First(x => x.OutlookField.FieldName == name).OutlookField;
        }
    }
}
