/*
 * Holds the machine-wide value of every ISettings property as a plain auto-property, filled on
 * construction from the defaults declared for the user settings. The constructor walks the
 * interface's properties by reflection and copies each default it can match by name and type.
 * Anything else keeps the CLR default (0, false or null) until a caller or a deserializer sets it.
 */
using System.Configuration;
using System.Reflection;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.TelFix;

namespace OutlookSyncDb.Common
{
  /// <summary>
  /// The settings shared by all users of the machine (CommonAppSettings.xml, written with TelteZa.Shared.Serializer).
  /// A new instance holds the defaults of the user settings (Properties.Settings).
  /// </summary>
  public class CommonAppSettings : ISettings
  {
    public CommonAppSettings()
    {
      // A new SettingsPropertyValue built from the SettingsProperty holds no stored value, so its
      // PropertyValue yields the declared default deserialized from the setting, not the user's
      // saved value.
      var defaults = OutlookSyncDb.Properties.Settings.Default;
      // Reflecting over ISettings limits the copy to the shared settings. SetValue through the
      // interface PropertyInfo works on this instance because the class implements each member as
      // a public property.
      foreach (PropertyInfo property in typeof(ISettings).GetProperties())
      {
        SettingsProperty setting = defaults.Properties[property.Name];
        // A property with no same-named setting is skipped. So is a default that is null or of
        // another type, which means a renamed or retyped setting silently leaves the CLR default.
        if (setting == null)
          continue;
        object value = new SettingsPropertyValue(setting).PropertyValue;
        if (value != null && property.PropertyType.IsInstanceOfType(value))
          property.SetValue(this, value, null);
      }
    }

    public int AnalyseValidPastTimeThreshold { get; set; }

    public string CommonSyncStateConnectionStringEncrypted { get; set; }

    public string Culture { get; set; }

    public int DbCommandTimeout { get; set; }

    public TextSubstitutions GlobalTextSubstitutions { get; set; }

    public int LicenseCheckTimeout { get; set; }

    public string LicenseUrl { get; set; }

    public string LogDbItem { get; set; }

    public int LogLevel { get; set; }

    public string LogOutlookItem { get; set; }

    public int MaxConcurrentProcessesAll { get; set; }

    public long MaxTotalRamUsageInMb { get; set; }

    public string MdfFilePath { get; set; }

    public bool NoProfileUnlockWarning { get; set; }

    public bool OverrideSslCertificateValidationToNoCheck { get; set; }

    public string ProfilesPath { get; set; }

    public string ProxyCredentialPassword { get; set; }

    public string ProxyCredentialUsername { get; set; }

    public string ProxyHost { get; set; }

    public int ProxyPort { get; set; }

    public string SmtpFromMailAddress { get; set; }

    public int SmtpOption { get; set; }

    public string SmtpPassword { get; set; }

    public string SmtpSenderName { get; set; }

    public string SmtpServer { get; set; }

    public string SmtpToMailAddress { get; set; }

    public string SmtpUser { get; set; }

    public bool SmtpEnableSsl { get; set; }

    public string SyncStateConnectionStringEncrypted { get; set; }

    public ParseSettings TelFixParseSettings { get; set; }

    public bool TraceEws { get; set; }

    public bool UpdateCheck { get; set; }

    public string UpdateHintVersion { get; set; }

    public int UpdateInterval { get; set; }

    public bool UseCommonSyncStateDb { get; set; }

    public bool UseMdfForSyncState { get; set; }

    public bool UseProxy { get; set; }

    public TimePartBase TimePartBaseDate { get; set; }

    public bool ShowLegacyOutlookFields { get; set; }

    public int RecurrenceFindDayChuckCount { get; set; }

    public bool ForceSecurityProtocolTypeTls12 { get; set; }

    public bool ForceSecurityProtocolTypeTls11 { get; set; }

    public bool ForceSecurityProtocolTypeTls10 { get; set; }

    public bool ForceSecurityProtocolTypeSsl3 { get; set; }

    public bool ResizeContactPicture { get; set; }

    public int MaxContactPictureHeight { get; set; }

    public int MaxContactPictureWidth { get; set; }

    public DynDataSources DynDataSources { get; set; }

    public ConfidentialClientAppConfigs ConfidentialClientAppConfigs { get; set; }
  }
}
