/*
 * Tests a saved profile's jobs and the Options dialog's effects, each against a new temp folder
 * that the constructor creates and makes the profiles' home, and that Dispose deletes after
 * putting the earlier ProfilesPath back. One test starts the program as a separate mono process
 * and checks its exit code and the event-log entry files it writes. The others drive OptionsForm
 * through its private fields and handlers by reflection, then check what reaches AppSettings or
 * the profiles. The tests rewrite the shared AppSettings.Default, so the class joins the "Program
 * state" collection, whose classes xUnit does not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using OutlookSyncDb.Common;
using OutlookSyncDb.Forms;
using OutlookSyncDb.Log;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The jobs of a saved profile and of the Options dialog: resetting the ICS state, the state store's connection,
    /// moving the profile folder and the service settings' grid.
    /// </summary>
    [Collection("Program state")]
    public class ProfileOptionsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own uniquely named
        /// folder under the temp path.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "options-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body changes the setting, so this holds
        /// the value the test found, for Dispose to restore.
        /// </summary>
        private readonly string profilesPath = AppSettings.Default.ProfilesPath;

        public ProfileOptionsTests()
        {
            // Set to folder/home plus the app name, the home the ICS test hands its child process,
            // so a profile saved in this process lines up with where that process looks.
            AppSettings.Default.ProfilesPath = Path.Combine(folder, "home", Constants.AppName);
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            AppSettings.Default.ProfilesPath = profilesPath;
            // The recursive delete removes everything the test left, including moved profiles and
            // event-log entry files.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Depth first: each child comes right before its own descendants, so a grid with child A
        /// that holds B yields A, then B.
        /// </summary>
        private static IEnumerable<Control> descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(descendants(child)));
        }

        /// <summary>
        /// Reads a private instance field by name. A misspelt name makes GetField return null, so
        /// the call throws NullReferenceException, and a wrong T throws InvalidCastException.
        /// </summary>
        private static T field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void ResetIcsFromTheCommandLineClearsTheStateAndLogsIt()
        {
            var profile = new Profile { ProfileName = "Calendar" };
            // The profile file must exist on disk before the child process looks up "/profile
            // Calendar".
            profile.SaveToFile(false);
            // A saved ICS parameter makes the profile count as already synchronized, and the next
            // assertion checks this starting state.
            profile.SaveIcsParameter("ics-state", null);
            Assert.True(profile.GetIsAlreadySynchronized());

            // The program as a new user starts it: its profile folder (|MyDocuments|) under a home of its own, no display.
            string store = Path.Combine(folder, "eventlog");
            // Runs the program's own assembly under mono with /resetics and /profile. Standard
            // error is redirected so the child's error output becomes the timeout assertion's
            // message.
            var start = new ProcessStartInfo("mono", $"\"{typeof(Profile).Assembly.Location}\" /resetics /profile Calendar") { UseShellExecute = false, RedirectStandardError = true };
            start.EnvironmentVariables["HOME"] = Path.Combine(folder, "home");
            // With these removed, the child does not pick up the runner's config folder or a
            // display.
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            start.EnvironmentVariables.Remove("DISPLAY");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Sends the child's event-log writes to files under store, one file per entry in a
            // folder named after the log.
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + store;
            using (var process = Process.Start(start))
            {
                // Reading stderr to its end before waiting keeps the child from blocking on a full
                // pipe.
                string error = process.StandardError.ReadToEnd();
                // Waits at most 120000 ms, that is two minutes.
                Assert.True(process.WaitForExit(120000), error);
                Assert.Equal(0, process.ExitCode);
            }
            Assert.False(profile.GetIsAlreadySynchronized());
            // Each entry file begins with its header, so "InstanceID: " followed by the numeric
            // event ID picks out the ResetIcs entry.
            string[] entries = Directory.GetFiles(Path.Combine(store, SharedConstants.EventLogName), "*.log").Select(File.ReadAllText).ToArray();
            Assert.Contains(entries, e => e.StartsWith("InstanceID: " + (int)EventIdType.ResetIcs) && e.Contains("Calendar"));
        }

        [Fact]
        public void StateServerEnteredInOptionsIsTheOneTheProfileConnectsTo()
        {
            // Snapshot of the four state-store settings, put back in finally even when an
            // assertion fails.
            var settings = (AppSettings.Default.SyncStateConnectionStringEncrypted, AppSettings.Default.CommonSyncStateConnectionStringEncrypted, AppSettings.Default.UseMdfForSyncState, AppSettings.Default.MdfFilePath);
            try
            {
                using (var options = new OptionsForm())
                using (var timer = new Timer { Interval = 50 })
                {
                    // The user fills in Options' state-store dialog and presses OK.
                    timer.Tick += (s, e) =>
                    {
                        // The click handler invoked below keeps the dialog open while it runs, so
                        // the test can't reach it from its own code. The timer ticks every 50 ms
                        // on the message loop and waits until the dialog appears.
                        var dialog = Application.OpenForms.OfType<ConfigureSyncStateConnectionDialog>().FirstOrDefault();
                        if (dialog == null)
                            return;
                        // Stopped first, so a later tick cannot fill in and click a second time.
                        timer.Stop();
                        // Sets the dialog's private controls as a user would; OK then closes the
                        // dialog and lets the handler return.
                        field<RadioButton>(dialog, "mdfRadioButton").Checked = true;
                        field<TextEdit>(dialog, "connStringTextEdit").Text = "Data Source=sql.example.org;Initial Catalog=SyncState;Integrated Security=True";
                        field<TextEdit>(dialog, "commonConnStringTextEdit").Text = "Data Source=sql.example.org;Initial Catalog=Common";
                        field<ButtonEdit>(dialog, "dbFilePathButtonEdit").Text = folder;
                        field<SimpleButton>(dialog, "okButton").PerformClick();
                    };
                    timer.Start();
                    // Invokes the private Click handler with a null sender. The call returns only
                    // after the dialog has closed, which is why the timer does the filling in.
                    options.GetType().GetMethod("configureSyncStateConnectionButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(options, new object[] { null, EventArgs.Empty });
                }
                var profile = new Profile { UseMdfSyncStateConnection = true };
                var connection = new SqlConnectionStringBuilder(profile.GetSyncStateConnectionProperties().ConnectionString);
                // The profile's Uid is appended to the entered catalog, so a Uid of X gives
                // "SyncStateX" on the entered server.
                Assert.Equal(("sql.example.org", "SyncState" + profile.Uid), (connection.DataSource, connection.InitialCatalog));
                profile.UseCommonSyncStateDb = true;
                // With the common store chosen, the entered common string comes back exactly as
                // typed, with no Uid appended.
                Assert.Equal("Data Source=sql.example.org;Initial Catalog=Common", profile.GetSyncStateConnectionProperties().ConnectionString);
            }
            finally
            {
                (AppSettings.Default.SyncStateConnectionStringEncrypted, AppSettings.Default.CommonSyncStateConnectionStringEncrypted, AppSettings.Default.UseMdfForSyncState, AppSettings.Default.MdfFilePath) = settings;
            }
        }

        [Fact]
        public void SharedFolderButtonShowsTheSharedFolderInThePathEditor()
        {
            using (var options = new OptionsForm())
            {
                // Show plus DoEvents lets the form's load-time code run before the path editor is
                // read.
                options.Show();
                Application.DoEvents();
                var pathEditor = field<ButtonEdit>(options, "profilePathButtonEdit");
                Assert.Equal(AppSettings.Default.ProfilesPath, pathEditor.EditValue);
                field<SimpleButton>(options, "setToSharedFolderButton").PerformClick();
                Assert.Equal(Profile.SharedProfileFolder, pathEditor.EditValue);
            }
        }

        [Fact]
        public void MovingTheProfileFolderMovesEveryProfileAndItsState()
        {
            string[] names = { "Contacts", "Calendar", "Tasks" };
            foreach (string name in names)
            {
                var profile = new Profile { ProfileName = name };
                profile.SaveToFile(false);
                profile.SaveIcsParameter("ics-" + name, null);
            }
            // Taken before ProfilesPath changes, because ProfileFolder follows that setting, as
            // the next two lines rely on.
            string oldFolder = Profile.ProfileFolder;
            AppSettings.Default.ProfilesPath = Path.Combine(folder, "moved");
            Directory.CreateDirectory(Profile.ProfileFolder);

            // The GetIsAlreadySynchronized checks below pass only if the ICS state files moved
            // along with the profile files.
            FileHelpers.MoveProfileAndStateFiles(oldFolder, Profile.ProfileFolder);
            // Checks only the files directly in the old folder, not its subfolders.
            Assert.Empty(Directory.GetFiles(oldFolder));
            // Both sides are sorted, so the order GetProfileList returns does not matter.
            Assert.Equal(names.OrderBy(x => x), Profile.GetProfileList(true, false, false).Select(x => x.ProfileName).OrderBy(x => x));
            Assert.All(Profile.GetProfileList(true, false, false), x => Assert.True(x.GetIsAlreadySynchronized()));
        }

        [Fact]
        public void ServiceGridKeepsARefusedUrlPrefixUnwritten()
        {
            // Kept to compare against after the refused edit, and to restore at the end.
            string prefix = AppSettings.Default.ServiceSettings.WebServiceUrlPrefix;
            using (var options = new OptionsForm())
            {
                var grid = field<PropertyGridControl>(options, "liveSyncPropertyGridControl");
                // The grid makes its editors with its window (the service's group is hidden where no service is installed).
                Assert.NotEqual(IntPtr.Zero, grid.Handle);
                // Single throws unless exactly one TextEdit shows the current prefix.
                TextEdit editor = descendants(grid).OfType<TextEdit>().Single(x => prefix.Equals(x.EditValue));
                editor.Text = "no url";
                // CloseEditor posts the text to the setting. "no url" is refused, so the old
                // prefix must stay.
                grid.CloseEditor();
                Assert.Equal(prefix, AppSettings.Default.ServiceSettings.WebServiceUrlPrefix);
                editor.Text = "http://localhost:8080/sync/";
                grid.CloseEditor();
                // A valid URL prefix is written through to the setting.
                Assert.Equal("http://localhost:8080/sync/", AppSettings.Default.ServiceSettings.WebServiceUrlPrefix);
            }
            AppSettings.Default.ServiceSettings.WebServiceUrlPrefix = prefix;
        }
    }
}
