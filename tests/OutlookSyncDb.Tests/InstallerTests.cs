using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using InstallerHelpers;
using OutlookSyncDb.Shared;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The installer helper as the installer tool runs it: Install, then Uninstall, through an InstallContext.
    /// </summary>
    [Collection("Event log")]
    public class InstallerTests
    {
        [Fact]
        public void InstallCreatesAndUninstallRemovesTheEventLog()
        {
            var store = Path.Combine(Path.GetTempPath(), "evl-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + store);
            // The setup window is this process: with no licence installed the uninstall asks nothing.
            var context = new InstallContext(null, new[] { "/PID=" + Process.GetCurrentProcess().Id });
            var installer = new OutlookSyncDbInstaller { Context = context };

            installer.Install(new Hashtable());
            Assert.True(EventLog.SourceExists(SharedConstants.EventLogSource));
            Assert.True(EventLog.Exists(SharedConstants.EventLogName));

            installer.Uninstall(new Hashtable());
            Assert.False(EventLog.SourceExists(SharedConstants.EventLogSource));
            Assert.False(EventLog.Exists(SharedConstants.EventLogName));
        }
    }
}
