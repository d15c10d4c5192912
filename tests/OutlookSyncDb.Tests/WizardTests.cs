/*
 * Tests drive the profile wizard form as a user would, through its single WizardControl and
 * through private members reached by reflection. They check three things: the page order for each
 * sync direction, which tabs each database method shows, and what the key and link buttons
 * propose. xUnit creates a new instance for each test, so each test points
 * AppSettings.Default.ProfilesPath at its own temp folder in the constructor, and Dispose restores
 * the path and deletes the folder. The tests show the form and pump messages with
 * Application.DoEvents before reading controls, so pending page and visibility changes are
 * processed first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using OutlookSyncDb.SynchronizeProfile.Forms;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The profile wizard as a user goes through it: the pages it shows follow the kind of profile chosen.
    /// </summary>
    [Collection("Program state")]
    public class WizardTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the setting's previous
        /// value for Dispose to put back.
        /// </summary>
        private readonly string profilesPath = AppSettings.Default.ProfilesPath;

        public WizardTests()
        {
            AppSettings.Default.ProfilesPath = folder;
        }

        public void Dispose()
        {
            AppSettings.Default.ProfilesPath = profilesPath;
            // Only the SQLite test creates the folder, so it may not exist.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private static IEnumerable<Control> descendants(Control control)
        {
            // Walks the tree depth-first: each child comes right before its own descendants, and
            // the enumeration is built lazily through recursion.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(descendants(child)));
        }

        [Fact]
        public void ACategoriesOnlyProfileSkipsTheDatabasePages()
        {
            using (var wizard = new ProfileWizard(new[] { "Nightly" }))
            {
                wizard.Show();
                Application.DoEvents();
                // Single throws if the form holds no WizardControl or more than one.
                WizardControl pages = descendants(wizard).OfType<WizardControl>().Single();
                // Both helpers move one page and return the name of the page they land on, so a
                // sequence of calls can be compared to the expected page names.
                string next() { pages.SelectNextPage(); return pages.SelectedPage.Name; }
                string back() { pages.SelectPrevPage(); return pages.SelectedPage.Name; }
                // The user picks the sync direction in the common settings' grid.
                void direction(SyncDirection value) =>
                    descendants(pages.SelectedPage).OfType<ImageComboBoxEdit>().Single(x => x.EditValue is SyncDirection).EditValue = value;

                // SelectNextPage returns false when it cannot move, so a stuck wizard fails here
                // with the page name as the message instead of looping forever.
                while (pages.SelectedPage.Name != "commonSettingsWizardPage")
                    Assert.True(pages.SelectNextPage(), pages.SelectedPage.Name);
                direction(SyncDirection.OnlyCategoriesSync);
                // The Outlook connection page shows its folder tab at the first Next; database, fields, key, updating and
                // attachments have nothing to ask for categories, both ways.
                Assert.Equal(new[] { "outlookConnectionWizardPage", "outlookConnectionWizardPage", "completionWizardPage1" }, new[] { next(), next(), next() });
                // Going back retraces the same skipped path: the folder tab, the Outlook page,
                // then the common settings.
                Assert.Equal(new[] { "outlookConnectionWizardPage", "outlookConnectionWizardPage", "commonSettingsWizardPage" }, new[] { back(), back(), back() });

                // With Both, the third Next reaches the database connection page rather than
                // completion, so the skip depends only on the chosen direction.
                direction(SyncDirection.Both);
                Assert.Equal(new[] { "outlookConnectionWizardPage", "outlookConnectionWizardPage", "dbConnectionWizardPage" }, new[] { next(), next(), next() });
            }
        }

        private static T field<T>(object owner, string name)
        {
            // Reads a private instance field by name; it fails if the name does not match a
            // non-public instance field of the wizard's own type.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Runs a handler of the wizard's as its button does; a message box it shows is closed, its caption kept.</summary>
        private static List<string> click(ProfileWizard wizard, string handler)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                // The handler's modal message box runs its own message loop, which keeps the timer
                // ticking; each tick records the caption of every open modal MessageBoxForm and
                // closes it, so the handler can return.
                timer.Tick += (s, e) => Application.OpenForms.OfType<Form>().Where(x => x.Modal && x.GetType().Name == "MessageBoxForm").ToList().ForEach(x => { captions.Add(x.Text); x.Close(); });
                timer.Start();
                // Passes null as sender and EventArgs.Empty to match an (object, EventArgs)
                // handler; an exception thrown by the handler surfaces wrapped in a
                // TargetInvocationException.
                wizard.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, new object[] { null, EventArgs.Empty });
            }
            return captions;
        }

        /// <summary>Whether the control is shown within its wizard page: it and each of its parents up to the page.</summary>
        private static bool shownOnPage(Control control)
        {
            // The page itself is not tested. A control with no BaseWizardPage ancestor runs the
            // loop up to a null parent and throws.
            for (; !(control is BaseWizardPage); control = control.Parent)
                if (!control.Visible)
                    return false;
            return true;
        }

        [Fact]
        public void EachDatabaseMethodShowsItsOwnTabs()
        {
            using (var wizard = new ProfileWizard(new[] { "Nightly" }))
            {
                wizard.Show();
                Application.DoEvents();
                WizardControl pages = descendants(wizard).OfType<WizardControl>().Single();
                // An SQL profile's data-updating page shows its SQL tab with "Edit SQL commands" (the designer selects the
                // web-service tab, hidden for SQL).
                pages.SelectedPage = field<BaseWizardPage>(wizard, "dataUpdatingWizardPage");
                Application.DoEvents();
                Assert.True(shownOnPage(field<SimpleButton>(wizard, "editSqlCmdsButton")));

                pages.SelectedPage = field<BaseWizardPage>(wizard, "dbConnectionWizardPage");
                // After the method is switched, DoEvents lets the wizard react to the new value
                // before the SharePoint button's visibility is checked.
                field<ImageComboBoxEdit>(wizard, "dbConnectionMethodComboBoxEdit").EditValue = DbConnectionMethod.SharePoint;
                Application.DoEvents();
                Assert.True(shownOnPage(field<SimpleButton>(wizard, "loadSharePointFieldsButton")));
            }
        }

        [Fact]
        public void KeySettingsOfAnSqliteTableProposeItsTextColumnAsTemporaryKey()
        {
            // The SQLite database file goes in this folder, so the folder must exist before the
            // connection opens it.
            Directory.CreateDirectory(folder);
            var profile = new Profile { ProfileName = "Crm" };
            profile.DbConnection.DbProvider = "System.Data.SQLite";
            profile.DbConnection.ConnectionStringDecrypted = "Data Source=" + Path.Combine(folder, "crm.db");
            profile.Table.TableOrView = new TableOrView { Name = "Contacts" };
            DbProviderFactory factory = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                connection.Open();
                DbCommand create = connection.CreateCommand();
                // Id is an auto-increment primary key, Code holds at most 4 characters and
                // LastName is unbounded text: these three columns are what the key calculation
                // chooses from.
                create.CommandText = "CREATE TABLE Contacts (Id INTEGER PRIMARY KEY AUTOINCREMENT, Code VARCHAR(4), LastName TEXT)";
                create.ExecuteNonQuery();
            }
            using (var wizard = new ProfileWizard(profile, new[] { "Nightly" }))
            {
                wizard.Show();
                // The database fields are loaded first, so the key handler works on this table's
                // columns.
                wizard.GetType().GetMethod("refreshDbFieldsIfNeeded", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null);
                // Empty means the handler showed no message box.
                Assert.Empty(click(wizard, "calcPrimaryKeySettings_Click"));
                // Code is too short to hold a temporary key: the first text column long enough is LastName.
                PrimaryKeyProperties key = wizard.EditProfile.PkProperties;
                // Expected result: Id as the auto-valued primary key and LastName as the temporary
                // key; ?. gives null if no temporary key is proposed.
                Assert.Equal(("Id", true, "LastName"), (key.PrimaryKeyField.Name, key.PkIsAutoValue, key.TempKeyField?.Name));
            }
        }

        [Fact]
        public void LinkAutomaticallyLinksTheWebServiceFieldsOfTheSameName()
        {
            // The web service offers LastName and Street, and the relations ask for LastName and
            // FirstName. Only LastName appears on both sides.
            var profile = new Profile { ProfileName = "Web", DbConnectionMethod = DbConnectionMethod.WebService };
            profile.DbWebService.GetItemsRequest.Fields.Add(new DbWebServiceFieldProperties { Name = "LastName" });
            profile.DbWebService.GetItemsRequest.Fields.Add(new DbWebServiceFieldProperties { Name = "Street" });
            profile.StdFieldRelations.Add(new StdFieldRelation { OutlookField = new StdFieldProperties { FieldName = "LastName" } });
            profile.StdFieldRelations.Add(new StdFieldRelation { OutlookField = new StdFieldProperties { FieldName = "FirstName" } });
            using (var wizard = new ProfileWizard(profile, new[] { "Nightly" }))
            {
                wizard.Show();
                wizard.GetType().GetMethod("refreshDbFieldsIfNeeded", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null);
                Assert.Empty(click(wizard, "autoStdRelButton_Click"));
                // Relations keep their order: LastName finds the field of the same name, FirstName
                // has no match and stays unlinked (null), and Street is left unused.
                Assert.Equal(new[] { "LastName", null }, wizard.EditProfile.StdFieldRelations.Select(x => x.DbField?.Name));
            }
        }
    }
}
