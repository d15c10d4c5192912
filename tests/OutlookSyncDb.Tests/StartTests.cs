using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The program's start without a window: the command line that the scheduled tasks run, and the request that the web
    /// server turns into such a command line.
    /// </summary>
    [Collection("Program state")]
    public class StartTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Runs SyncApp.exe as a new user would: its settings and profile folder (|MyDocuments|) under a home of its own,
        /// no display; returns the exit code and the texts of the event-log entries it wrote.
        /// </summary>
        private (int exitCode, string[] entries) runProgram(string rdoStore, params string[] args)
        {
            string exe = typeof(Profile).Assembly.Location;
            string store = Path.Combine(folder, "eventlog");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            start.EnvironmentVariables["HOME"] = Path.Combine(folder, "home");
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables.Remove("DISPLAY");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + store;
            start.EnvironmentVariables["RDO_STORE_DIR"] = rdoStore;
            start.EnvironmentVariables["EWS_STORE_DIR"] = Path.Combine(folder, "ews");
            using (var process = Process.Start(start))
            {
                process.StandardOutput.ReadToEndAsync();
                string error = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(120000), error);
                string log = Path.Combine(store, SharedConstants.EventLogName);
                // Mono's local event-log store keeps each entry as a text file: a header of "Name: value" lines, then the message.
                string[] entries = Directory.Exists(log) ? Directory.GetFiles(log, "*.log").Select(File.ReadAllText).ToArray() : new string[0];
                return (process.ExitCode, entries);
            }
        }

        [Fact]
        public void CommandLineSyncOfASavedProfileRunsTheBatchWorkerAndLogsItsOutcome()
        {
            // A contacts profile as the wizard makes it: the stand-in store's contacts folder and a SQLite table.
            string rdoStore;
            using (var store = new RdoTestStore())
            {
                rdoStore = Environment.GetEnvironmentVariable("RDO_STORE_DIR");
                Profile profile = RdoTestStore.WizardProfile(LogonMethod.OutlookDefaultLogon, rdoDefaultFolders.olFolderContacts);
                profile.ProfileName = "Nightly contacts";
                string db = Path.Combine(folder, "crm.db");
                profile.DbConnection.DbProvider = "System.Data.SQLite";
                profile.DbConnection.ConnectionStringDecrypted = "Data Source=" + db;
                using (var connection = new SqliteConnection("Data Source=" + db))
                using (var command = connection.CreateCommand())
                {
                    connection.Open();
                    command.CommandText = "CREATE TABLE Contacts (Id INTEGER PRIMARY KEY, LastName TEXT); INSERT INTO Contacts (LastName) VALUES ('Lovelace')";
                    command.ExecuteNonQuery();
                }
                profile.Table.TableOrView = new TableOrView { Name = "Contacts" };
                profile.PkProperties.PrimaryKeyField = new DbFieldProperties { Name = "Id" };
                profile.StdFieldRelations.First(x => x.OutlookField.FieldName == "LastName").DbField = new DbFieldProperties { Name = "LastName" };
                // Where the program's first start keeps its profiles: Constants.InitialProfileFolder in the home folder.
                AppSettings.Default.ProfilesPath = Path.Combine(folder, "home", Constants.AppName);
                profile.SaveToFile(false);
            }

            // No licence is installed: the worker analyses the profile, then the licence check refuses the synchronization;
            // the run itself ends normally.
            var (exitCode, entries) = runProgram(rdoStore, "/sync", "/profile", "\"Nightly contacts\"");
            Assert.Equal(0, exitCode);
            Assert.Contains(entries, e => e.StartsWith("InstanceID: " + (int)EventIdType.AnalyseDone) && e.Contains("Nightly contacts"));
            string refusal = string.Format(Resources.LicenseNotValid, Resources.LicenseNotInstalled);
            Assert.Contains(entries, e => e.StartsWith("InstanceID: " + (int)EventIdType.SyncError) && e.Contains("Nightly contacts") && e.Contains(refusal));

            (exitCode, entries) = runProgram(rdoStore, "/sync", "/profile", "Unknown");
            string notFound = string.Format(Resources.NoProfilesFoundForCommandline, "/sync /profile \"Unknown\"");
            Assert.Contains(entries, e => e.StartsWith("InstanceID: " + (int)EventIdType.GeneralError) && e.Contains(notFound));
        }

        [Fact]
        public void WebRequestSelectsTheProfileAndKeysAndGivesTheCommandLine()
        {
            ProfileSelection selection = ProfileSelection.GetFromRequestInput("Sync=Profile!Nightly contacts&SourceKey=crm&Key=42&DbItemKey=7");
            Assert.Equal((SelectionKind.Profile, "Nightly contacts"), (selection.Kind, selection.ProfileName));
            Assert.Equal(("crm", "42", "7"), (selection.DynDataSourceKey, selection.DynDataKey, selection.DbItemKey));
            // The service starts the program with these arguments, and with the machine-wide settings the service uses.
            Assert.Equal("/sync /profile \"Nightly contacts\" /sourcekey \"crm\" /key \"42\" /dbitemkey \"7\" /commonsettings", selection.SyncArguments);

            Assert.Equal(SelectionKind.All, ProfileSelection.GetFromRequestInput("Sync=All").Kind);
            // A body that selects nothing makes the server read the selection from the "cmd" header instead.
            Assert.Null(ProfileSelection.GetFromRequestInput("Name=value"));
        }
    }
}
