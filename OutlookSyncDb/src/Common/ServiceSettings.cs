/*
 * Holds the tunable settings of the sync service, each property tagged with a resource key for its
 * localized description. Numeric setters reject negative values with ArgumentOutOfRangeException
 * and a localized message, and the connection lifetime is also capped at 30. The constructor
 * assigns its defaults through those setters, so the defaults pass the same checks.
 */
using System;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Common;

public class ServiceSettings
{
    /// <summary>
    /// Default argument string for a sync task; %ProfileName% is a literal placeholder left in the
    /// text.
    /// </summary>
    public string SyncTaskBatchArgs = "/sync /profile \"%ProfileName%\" /commonsettings";
    private int _MinutesConnectionLivetime;
    private int _MinutesRunRefreshProfilesIntervall;
    private int _MinutesWaitToRunTimeout;
    private int _SecondsRunSyncTimerIntervall;
    private int _SecondsWaitOnErrorReconnect;

    /// <summary>
    /// RemoteStartActivated and ForceSyncDuringRefreshProfiles are not set here and start false.
    /// </summary>
    public ServiceSettings()
    {
        MinutesConnectionLivetime = 30;
        SecondsRunSyncTimerIntervall = 5;
        MinutesWaitToRunTimeout = 120;
        MaxProcessCount = 10;
        MinutesRunRefreshProfilesIntervall = 60;
        SecondsWaitOnErrorReconnect = 60;
        VerboseLogging = false;
        WebServiceUrlPrefix = "http://*:80/anysync/";
        LiveSyncActivated = true;
    }

    [LocalizedDescription("ServiceSettings_RemoteStartActivated")]
    public bool RemoteStartActivated { get; set; }

    [LocalizedDescription("ServiceSettings_LiveSyncActivated")]
    public bool LiveSyncActivated { get; set; }

    /// <summary>
    /// The valid range is 0 to 30 inclusive, so the default of 30 is already the maximum and 31
    /// throws.
    /// </summary>
    [LocalizedDescription("ServiceSettings_MinutesConnectionLivetime")]
    public int MinutesConnectionLivetime
    {
        get => _MinutesConnectionLivetime;
        set
        {
            if (value < 0) throw new ArgumentOutOfRangeException(nameof(MinutesConnectionLivetime), Resources.OutOfRangeExceptionSmaller0);
            if (value > 30) throw new ArgumentOutOfRangeException(nameof(MinutesConnectionLivetime), Resources.OutOfRangeExceptionGreater30);
            _MinutesConnectionLivetime = value;
        }
    }

    /// <summary>
    /// Only negative values are rejected; zero is accepted here and in the other interval setters.
    /// </summary>
    [LocalizedDescription("ServiceSettings_SecondsRunSyncTimerIntervall")]
    public int SecondsRunSyncTimerIntervall
    {
        get => _SecondsRunSyncTimerIntervall;
        set
        {
            if (value < 0) throw new ArgumentOutOfRangeException(nameof(SecondsRunSyncTimerIntervall), Resources.OutOfRangeExceptionSmaller0);
            _SecondsRunSyncTimerIntervall = value;
        }
    }

    [LocalizedDescription("ServiceSettings_MinutesWaitToRunTimeout")]
    public int MinutesWaitToRunTimeout
    {
        get => _MinutesWaitToRunTimeout;
        set
        {
            if (value < 0) throw new ArgumentOutOfRangeException(nameof(MinutesWaitToRunTimeout), Resources.OutOfRangeExceptionSmaller0);
            _MinutesWaitToRunTimeout = value;
        }
    }

    /// <summary>
    /// Unlike the interval settings, this has no range check, so zero or negative counts are stored
    /// as given.
    /// </summary>
    [LocalizedDescription("ServiceSettings_MaxProcessCount")]
    public int MaxProcessCount { get; set; }

    [LocalizedDescription("ServiceSettings_MinutesRunRefreshProfilesIntervall")]
    public int MinutesRunRefreshProfilesIntervall
    {
        get => _MinutesRunRefreshProfilesIntervall;
        set
        {
            if (value < 0) throw new ArgumentOutOfRangeException(nameof(MinutesRunRefreshProfilesIntervall), Resources.OutOfRangeExceptionSmaller0);
            _MinutesRunRefreshProfilesIntervall = value;
        }
    }

    [LocalizedDescription("ServiceSettings_SecondsWaitOnErrorReconnect")]
    public int SecondsWaitOnErrorReconnect
    {
        get => _SecondsWaitOnErrorReconnect;
        set
        {
            if (value < 0) throw new ArgumentOutOfRangeException(nameof(SecondsWaitOnErrorReconnect), Resources.OutOfRangeExceptionSmaller0);
            _SecondsWaitOnErrorReconnect = value;
        }
    }

    [LocalizedDescription("ServiceSettings_VerboseLogging")]
    public bool VerboseLogging { get; set; }

    /// <summary>
    /// Holds a URL prefix string with a wildcard host; the default is assigned in the constructor.
    /// </summary>
    [LocalizedDescription("ServiceSettings_WebServiceUrlPrefix")]
    public string WebServiceUrlPrefix { get; set; }

    [LocalizedDescription("ServiceSettings_ForceSyncDuringRefreshProfiles")]
    public bool ForceSyncDuringRefreshProfiles { get; set; }
}
