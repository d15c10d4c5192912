/*
 * Lists the settings, by name and type, that exist both per user and machine-wide, and
 * CommonAppSettings implements each one as a plain property. Adding a member here requires a
 * matching property on every implementer. CommonAppSettings picks up the member's default only
 * when Properties.Settings has a setting of the same name whose default is of this exact type;
 * otherwise the member starts at 0, false or null.
 */
#region Using Directives

using TelteZa.TelFix;
using OutlookSyncDb.SynchronizeProfile;

#endregion

namespace OutlookSyncDb.Common
{
  /// <summary>
  /// The settings that AppSettings copies between itself, CommonAppSettings and Properties.Settings.
  /// </summary>
  public interface ISettings
  {
    int AnalyseValidPastTimeThreshold { get; set; }

    string CommonSyncStateConnectionStringEncrypted { get; set; }

    string Culture { get; set; }

    int DbCommandTimeout { get; set; }

    /// <summary>
    /// Reference-typed members such as this one, TelFixParseSettings, DynDataSources and
    /// ConfidentialClientAppConfigs start as null in a new CommonAppSettings unless the matching
    /// setting's default deserializes to that type.
    /// </summary>
    TextSubstitutions GlobalTextSubstitutions { get; set; }

    int LicenseCheckTimeout { get; set; }

    string LicenseUrl { get; set; }

    string LogDbItem { get; set; }

    int LogLevel { get; set; }

    string LogOutlookItem { get; set; }

    int MaxConcurrentProcessesAll { get; set; }

    long MaxTotalRamUsageInMb { get; set; }

    string MdfFilePath { get; set; }

    bool NoProfileUnlockWarning { get; set; }

    bool OverrideSslCertificateValidationToNoCheck { get; set; }

    string ProfilesPath { get; set; }

    string ProxyCredentialPassword { get; set; }

    string ProxyCredentialUsername { get; set; }

    string ProxyHost { get; set; }

    int ProxyPort { get; set; }

    string SmtpFromMailAddress { get; set; }

    int SmtpOption { get; set; }

    string SmtpPassword { get; set; }

    string SmtpSenderName { get; set; }

    string SmtpServer { get; set; }

    string SmtpToMailAddress { get; set; }

    string SmtpUser { get; set; }

    bool SmtpEnableSsl { get; set; }

    string SyncStateConnectionStringEncrypted { get; set; }

    ParseSettings TelFixParseSettings { get; set; }

    bool TraceEws { get; set; }

    bool UpdateCheck { get; set; }

    string UpdateHintVersion { get; set; }

    int UpdateInterval { get; set; }

    bool UseCommonSyncStateDb { get; set; }

    bool UseMdfForSyncState { get; set; }

    bool UseProxy { get; set; }

    TimePartBase TimePartBaseDate { get; set; }

    bool ShowLegacyOutlookFields { get; set; }

    int RecurrenceFindDayChuckCount { get; set; }

    bool ForceSecurityProtocolTypeTls12 { get; set; }

    bool ForceSecurityProtocolTypeTls11 { get; set; }

    bool ForceSecurityProtocolTypeTls10 { get; set; }

    bool ForceSecurityProtocolTypeSsl3 { get; set; }

    bool ResizeContactPicture { get; set; }

    int MaxContactPictureHeight { get; set; }

    int MaxContactPictureWidth { get; set; }

    DynDataSources DynDataSources { get; set; }

    ConfidentialClientAppConfigs ConfidentialClientAppConfigs { get; set; }
  }
}
