using System;
using System.Diagnostics;
using System.Windows.Forms;
using OutlookSyncDb.Common;
using OutlookSyncDb.Forms;
using OutlookSyncDb.Log;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeWorker;

namespace OutlookSyncDb
{
    /// <summary>
    /// The program's start: a command line runs the batch worker without a window, otherwise the main window opens.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            // Moves the settings of older versions before AppSettings first reads them.
            SettingsUpgradeWorker.Run();

            ProfileSelection selection = ProfileSelection.GetFromArgs(args);
            // Before AppSettings or OAuthHelper are touched: both read where the settings are kept.
            if (selection?.UseCommonAppSettings == true)
                AppSettings.UseCommonSettings = true;

            if (!EventLog.SourceExists(SharedConstants.EventLogSource))
            {
                try
                {
                    EventLogTask.CreateLog();
                }
                catch (NotSupportedException)
                {
                    // Mono's local event log: the log and source are made, its size and overflow policy are refused.
                }
            }

            if (selection != null)
            {
                try
                {
                    if (selection.Command == SelectionCommand.ResetIcs)
                        SilentWorker.ResetIcs(selection);
                    else
                        SilentWorker.DoSync(selection);
                    return 0;
                }
                catch (Exception ex)
                {
                    LogWriter.Write(ex.Message, ex, EventIdType.SilentSyncError);
                    return 1;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm;
            using (var splash = new MainSplashScreen())
            {
                splash.Show();
                splash.Update();
                mainForm = new MainForm();
            }
            Application.Run(mainForm);
            return 0;
        }
    }
}
