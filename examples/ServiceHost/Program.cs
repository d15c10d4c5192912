using System;
using System.IO;
using System.Threading;
using OutlookSyncDb.Common;
using OutlookSyncDb.LiveSync;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Examples.ServiceHost;

/// <summary>
/// Does what the program's Windows service (RmLvSyncSvc) does with WebServer and NotificationSubscriber, and no
/// more: reads the service settings, starts the remote-start web server and the live sync subscriptions, and
/// prints the work item of each notification until Ctrl+C.
/// </summary>
internal static class Program
{
    private static int Main()
    {
        // As the service: the machine-wide settings and profile folder, those of the program that WebServer starts
        // (its selections carry /commonsettings). Set before AppSettings is first read.
        AppSettings.UseCommonSettings = true;

        // Hooking Ctrl+C sets up Mono's terminal, which clears it: before anything is written.
        using var stopped = new ManualResetEvent(false);
        Console.CancelKeyPress += (sender, e) =>
        {
            e.Cancel = true;
            stopped.Set();
        };

        ServiceSettings settings = AppSettings.Default.ServiceSettings;
        Console.WriteLine($"Service settings: {AppSettings.ServiceSettingsFilePath.Replace('\\', Path.DirectorySeparatorChar)}");
        Console.WriteLine($"Profiles: {Profile.GetFolderPathFromFolderString(AppSettings.Default.ProfilesPath)}");

        WebServer webServer = null;
        if (settings.RemoteStartActivated)
        {
            webServer = new WebServer();
            webServer.Listen();
            Console.WriteLine($"Remote start: listening on {settings.WebServiceUrlPrefix}");
        }
        else
        {
            Console.WriteLine("Remote start: off (RemoteStartActivated)");
        }

        NotificationSubscriber subscriber = null;
        Timer refreshTimer = null;
        if (settings.LiveSyncActivated)
        {
            subscriber = new NotificationSubscriber(settings);
            subscriber.NotificationReceived += (sender, e) =>
            {
                var package = e.WorkItem;
                Console.WriteLine($"{package.CreateTime:yyyy-MM-dd HH:mm:ss} work item: profile \"{package.MainWorkItem.ProfileName}\" ({package.MainWorkItem.Uid}), {package.SubscriptionIdOrSyncReason}");
            };

            // The profiles are read again every MinutesRunRefreshProfilesIntervall minutes (0: once).
            var interval = settings.MinutesRunRefreshProfilesIntervall > 0 ? TimeSpan.FromMinutes(settings.MinutesRunRefreshProfilesIntervall) : Timeout.InfiniteTimeSpan;
            refreshTimer = new Timer(_ =>
            {
                try
                {
                    subscriber.TryRefreshSubscriptions();
                    Console.WriteLine("Live sync: subscriptions refreshed");
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine($"Live sync: {ex.Message}");
                }
            }, null, TimeSpan.Zero, interval);
        }
        else
        {
            Console.WriteLine("Live sync: off (LiveSyncActivated)");
        }

        Console.WriteLine("Press Ctrl+C to stop.");
        stopped.WaitOne();

        refreshTimer?.Dispose();
        subscriber?.DisconnectAll();
        webServer?.ShutDown();
        return 0;
    }
}
