using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The event-log tool's jobs, each run as its Main runs it: as a process against Mono's local event-log store.
    /// </summary>
    [Collection("Event log")]
    public class EventLogToolTests
    {
        private static int runTool(string store, params string[] args)
        {
            var exe = typeof(TelteZa.EventLogHelpers.EventLogTask).Assembly.Location;
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + store;
            // No display: where the tool would show its error box, it ends instead of waiting for a click.
            start.EnvironmentVariables.Remove("DISPLAY");
            using (var process = Process.Start(start))
            {
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                return process.ExitCode;
            }
        }

        [Fact]
        public void CreateClearAndDeleteLog()
        {
            var store = Path.Combine(Path.GetTempPath(), "evl-" + Guid.NewGuid().ToString("N"));
            Assert.Equal(0, runTool(store));
            Assert.False(Directory.Exists(Path.Combine(store, "TestLog")));

            // Mono's local store refuses the size and overflow policy after the log and source exist.
            runTool(store, "-createlog", "TestLog", "TestSource");
            Assert.True(Directory.Exists(Path.Combine(store, "TestLog", "TestSource")));

            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + store);
            EventLog.WriteEntry("TestSource", "entry");
            Assert.Single(new EventLog("TestLog").Entries);
            Assert.Equal(0, runTool(store, "-clearlog", "TestLog"));
            Assert.Empty(new EventLog("TestLog").Entries);

            Assert.Equal(0, runTool(store, "-deletelog", "TestLog", "TestSource"));
            Assert.False(Directory.Exists(Path.Combine(store, "TestLog")));
        }
    }
}
