/*
 * Holds the application's settings in one process-wide instance and moves them between stores: the
 * per-user Settings.Default, a shared CommonAppSettings.xml in the common application-data folder,
 * and two separate XML files for service and category-sync settings. UseCommonSettings decides
 * which of the first two is the source on Load and Reload and the target on Save.
 * copySettingsProperties is the one place that maps fields across any two ISettings objects. After
 * each load, initPropertiesIfNull fills missing values with defaults, and changePathIfNeeded
 * redirects placeholder profile paths to the shared folder when common settings are in use.
 */
#region Using Directives

using System;
using TelteZa.TelFix;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;

#endregion

namespace OutlookSyncDb.Common
{
  public class AppSettings : ISettings
  {
    #region Private Methods

    /// <summary>
    /// Private so that the only instance is the one SingletonCreator builds; calling Load here
    /// means Default is populated before any caller reads it.
    /// </summary>
    private AppSettings()
    {
      Load();
    }

    /// <summary>
    /// Sets defaults only for values the stores left null or empty, so a loaded value is never
    /// overwritten; Load and Reload call it last for that reason.
    /// </summary>
    private void initPropertiesIfNull()
    {
      if (string.IsNullOrEmpty(ProfilesPath))
      {
        ProfilesPath = Constants.InitialProfileFolder;
      }

      if (TelFixParseSettings == null)
      {
        // Default phone-number parse options, used only when no store supplied any.
        TelFixParseSettings = new ParseSettings
          {ChangeSwissAreaCode1To44 = true, HyphenWithSpace = true, ReturnDialingControlChars = true};
      }

      if (CategoriesSyncProperties == null)
      {
        CategoriesSyncProperties = new CategoriesSyncProperties();
        // Creates CategoriesListCount groups with indexes 0 to count-1; names are formatted with
        // the one-based number, so index 0 is passed 1 through Resources.GroupX.
        for (int i = 0; i < CategoriesSyncProperties.CategoriesListCount; i++)
        {
          CategoriesSyncProperties.CategoryGroups.Add(new CategoryGroup
            {Index = i, Name = string.Format(Resources.GroupX, i + 1)});
        }
      }

      if (ServiceSettings == null)
      {
        ServiceSettings = new ServiceSettings();
      }

      if (DynDataSources == null)
      {
        DynDataSources = new DynDataSources();
      }

      if (ConfidentialClientAppConfigs == null)
      {
        ConfidentialClientAppConfigs = new ConfidentialClientAppConfigs();
      }

      // ProfilesPath is non-empty by this point, so the StartsWith checks in changePathIfNeeded
      // never run on a null path left by a store.
      changePathIfNeeded();
    }

    /// <summary>
    /// With common settings on, a ProfilesPath beginning with one of the three placeholder
    /// prefixes, for example "|MyDocuments|" followed by a subfolder, is replaced by
    /// Profile.SharedProfileFolder; any other path is kept. With common settings off, nothing
    /// changes.
    /// </summary>
    private void changePathIfNeeded()
    {
      if (UseCommonSettings)
      {
        if (ProfilesPath.StartsWith("|MyDocuments|") ||
            ProfilesPath.StartsWith("|LocalApplicationData|") ||
            ProfilesPath.StartsWith("|AppPathUserSid|"))
        {
          ProfilesPath = Profile.SharedProfileFolder;
        }
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Order matters: main fields come first from the common XML file or from the user settings,
    /// then the service and category-sync objects are read from their own files, which
    /// copySettingsProperties never touches, and only then are remaining nulls defaulted. A missing
    /// file is not an error: common mode starts from a fresh CommonAppSettings, and the side files
    /// leave their properties unchanged.
    /// </summary>
    public void Load()
    {
      if (UseCommonSettings)
      {
        if (System.IO.File.Exists(CommonAppSettingsFilePath))
        {
          copySettingsProperties(
            TelteZa.Shared.Serializer.Load<CommonAppSettings>(CommonAppSettingsFilePath), this);
        }
        else
        {
          copySettingsProperties(new CommonAppSettings(), this);
        }
      }
      else
      {
        copySettingsProperties(Settings.Default, this);
      }

      if (System.IO.File.Exists(ServiceSettingsFilePath))
      {
        ServiceSettings = TelteZa.Shared.Serializer.Load<ServiceSettings>(ServiceSettingsFilePath);
      }

      if (System.IO.File.Exists(CategoriesSyncSettingsFilePath))
      {
        CategoriesSyncProperties =
          TelteZa.Shared.Serializer.Load<CategoriesSyncProperties>(CategoriesSyncSettingsFilePath);
      }

      initPropertiesIfNull();
    }

    /// <summary>
    /// Mirrors Load: main fields go to CommonAppSettings.xml or to the user settings, while the
    /// service and category-sync objects are written to their own files in either mode.
    /// </summary>
    public void Save()
    {
      if (UseCommonSettings)
      {
        var settings = new CommonAppSettings();
        // A fresh CommonAppSettings receives every mapped field, so the file is fully rewritten,
        // not merged.
        copySettingsProperties(this, settings);
        TelteZa.Shared.Serializer.Save(settings, CommonAppSettingsFilePath);
      }
      else
      {
        copySettingsProperties(this, Settings.Default);
        Settings.Default.Save();
      }

      TelteZa.Shared.Serializer.Save(ServiceSettings, ServiceSettingsFilePath);
      TelteZa.Shared.Serializer.Save(CategoriesSyncProperties, CategoriesSyncSettingsFilePath);
    }

    /// <summary>
    /// Re-reads the user settings from disk first, so the copy below sees persisted values rather
    /// than in-memory edits. In common mode with no common file, this falls back to the reloaded
    /// user settings instead of a fresh CommonAppSettings.
    /// </summary>
    public void Reload()
    {
      Settings.Default.Reload();
      if (UseCommonSettings && System.IO.File.Exists(CommonAppSettingsFilePath))
      {
        copySettingsProperties(
          TelteZa.Shared.Serializer.Load<CommonAppSettings>(CommonAppSettingsFilePath), this);
      }
      else
      {
        copySettingsProperties(Settings.Default, this);
      }

      if (System.IO.File.Exists(ServiceSettingsFilePath))
      {
        ServiceSettings = TelteZa.Shared.Serializer.Load<ServiceSettings>(ServiceSettingsFilePath);
      }

      if (System.IO.File.Exists(CategoriesSyncSettingsFilePath))
      {
        CategoriesSyncProperties =
          TelteZa.Shared.Serializer.Load<CategoriesSyncProperties>(CategoriesSyncSettingsFilePath);
      }

      initPropertiesIfNull();
    }

    /// <summary>
    /// Switches to shared settings. The current Default values pass through a new
    /// CommonAppSettings, the behavior flag is set so UseCommonSettings turns true, and the values
    /// are copied back so Default holds what the common store received. The profile path is then
    /// redirected if needed. Nothing is written to disk here; a later Save writes
    /// CommonAppSettings.xml.
    /// </summary>
    public static void CopyUserToCommonSettings()
    {
      // Copy user config to CommonAppSettings
      var settings = new CommonAppSettings();
      copySettingsProperties(Default, settings);

      // Enable Common App Settings
      SettingsBehavior.Default.UseCommonSettings = true;

      // Copy CommonAppSettings to AppSettings
      copySettingsProperties(settings, Default);

      Default.changePathIfNeeded();
    }

    /// <summary>
    /// Field-by-field copy used in every direction between the stores. A setting not listed here is
    /// not carried by Load, Reload, Save or CopyUserToCommonSettings; ServiceSettings and
    /// CategoriesSyncProperties travel through their own files instead.
    /// </summary>
    private static void copySettingsProperties(ISettings fromSettings, ISettings toSettings)
    {
      toSettings.AnalyseValidPastTimeThreshold = fromSettings.AnalyseValidPastTimeThreshold;
      toSettings.CommonSyncStateConnectionStringEncrypted = fromSettings.CommonSyncStateConnectionStringEncrypted;
      toSettings.Culture = fromSettings.Culture;
      toSettings.DbCommandTimeout = fromSettings.DbCommandTimeout;
      toSettings.GlobalTextSubstitutions = fromSettings.GlobalTextSubstitutions;
      toSettings.LicenseCheckTimeout = fromSettings.LicenseCheckTimeout;
      toSettings.LicenseUrl = fromSettings.LicenseUrl;
      toSettings.LogDbItem = fromSettings.LogDbItem;
      toSettings.LogLevel = fromSettings.LogLevel;
      toSettings.LogOutlookItem = fromSettings.LogOutlookItem;
      toSettings.MaxConcurrentProcessesAll = fromSettings.MaxConcurrentProcessesAll;
      toSettings.MaxTotalRamUsageInMb = fromSettings.MaxTotalRamUsageInMb;
      toSettings.MdfFilePath = fromSettings.MdfFilePath;
      toSettings.NoProfileUnlockWarning = fromSettings.NoProfileUnlockWarning;
      toSettings.OverrideSslCertificateValidationToNoCheck = fromSettings.OverrideSslCertificateValidationToNoCheck;
      toSettings.ProfilesPath = fromSettings.ProfilesPath;
      toSettings.ProxyCredentialPassword = fromSettings.ProxyCredentialPassword;
      toSettings.ProxyCredentialUsername = fromSettings.ProxyCredentialUsername;
      toSettings.ProxyHost = fromSettings.ProxyHost;
      toSettings.ProxyPort = fromSettings.ProxyPort;
      toSettings.SmtpFromMailAddress = fromSettings.SmtpFromMailAddress;
      toSettings.SmtpOption = fromSettings.SmtpOption;
      toSettings.SmtpPassword = fromSettings.SmtpPassword;
      toSettings.SmtpSenderName = fromSettings.SmtpSenderName;
      toSettings.SmtpServer = fromSettings.SmtpServer;
      toSettings.SmtpToMailAddress = fromSettings.SmtpToMailAddress;
      toSettings.SmtpUser = fromSettings.SmtpUser;
      toSettings.SmtpEnableSsl = fromSettings.SmtpEnableSsl;
      toSettings.SyncStateConnectionStringEncrypted = fromSettings.SyncStateConnectionStringEncrypted;
      toSettings.TelFixParseSettings = fromSettings.TelFixParseSettings;
      toSettings.TraceEws = fromSettings.TraceEws;
      toSettings.UpdateCheck = fromSettings.UpdateCheck;
      toSettings.UpdateHintVersion = fromSettings.UpdateHintVersion;
      toSettings.UpdateInterval = fromSettings.UpdateInterval;
      toSettings.UseCommonSyncStateDb = fromSettings.UseCommonSyncStateDb;
      toSettings.UseMdfForSyncState = fromSettings.UseMdfForSyncState;
      toSettings.UseProxy = fromSettings.UseProxy;
      toSettings.TimePartBaseDate = fromSettings.TimePartBaseDate;
      toSettings.ShowLegacyOutlookFields = fromSettings.ShowLegacyOutlookFields;
      toSettings.RecurrenceFindDayChuckCount = fromSettings.RecurrenceFindDayChuckCount;
      toSettings.ForceSecurityProtocolTypeTls12 = fromSettings.ForceSecurityProtocolTypeTls12;
      toSettings.ForceSecurityProtocolTypeTls11 = fromSettings.ForceSecurityProtocolTypeTls11;
      toSettings.ForceSecurityProtocolTypeTls10 = fromSettings.ForceSecurityProtocolTypeTls10;
      toSettings.ForceSecurityProtocolTypeSsl3 = fromSettings.ForceSecurityProtocolTypeSsl3;
      toSettings.ResizeContactPicture = fromSettings.ResizeContactPicture;
      toSettings.MaxContactPictureHeight = fromSettings.MaxContactPictureHeight;
      toSettings.MaxContactPictureWidth = fromSettings.MaxContactPictureWidth;
      toSettings.DynDataSources = fromSettings.DynDataSources;
      toSettings.ConfidentialClientAppConfigs = fromSettings.ConfidentialClientAppConfigs;
      toSettings.GlobalTextSubstitutions = fromSettings.GlobalTextSubstitutions;
    }
    #endregion

    #region Properties

    // ReSharper disable InconsistentNaming
    // ReSharper disable UnusedAutoPropertyAccessor.Global
    // ReSharper disable UnusedMember.Global
    public int AnalyseValidPastTimeThreshold { get; set; }

    public CategoriesSyncProperties CategoriesSyncProperties { get; set; }
    public string CommonSyncStateConnectionStringEncrypted { get; set; }

    public string Culture { get; set; }

    public int DbCommandTimeout { get; set; }

    public TextSubstitutions GlobalTextSubstitutions { get; set; }

    public int LicenseCheckTimeout { get; set; }

    public string LicenseUrl { get; set; }

    public ServiceSettings ServiceSettings { get; set; }

    public string LogDbItem { get; set; }

    public int LogLevel { get; set; }

    public string LogOutlookItem { get; set; }

    public int MaxConcurrentProcessesAll { get; set; }

    public long MaxTotalRamUsageInMb { get; set; }

    public string MdfFilePath { get; set; }

    public bool NoProfileUnlockWarning { get; set; }

    public bool OverrideSslCertificateValidationToNoCheck { get; set; }

    /// <summary>
    /// May begin with a placeholder prefix such as "|MyDocuments|"; never empty after
    /// initPropertiesIfNull.
    /// </summary>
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

    public BodyFieldSettings BodyFieldSettings { get; set; }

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
    // ReSharper restore InconsistentNaming
    // ReSharper restore UnusedAutoPropertyAccessor.Global
    // ReSharper restore UnusedMember.Global
    #endregion

    #region Static Properties

    public static AppSettings Default => SingletonCreator.instance;

    /// <summary>
    /// These side files live in the common application-data folder whether or not UseCommonSettings
    /// is on.
    /// </summary>
    public static string ServiceSettingsFilePath =>
      System.IO.Path.Combine(SharedConstants.CommonAppDataFolder, "ServiceSettings.xml");

    public static string CategoriesSyncSettingsFilePath =>
      System.IO.Path.Combine(SharedConstants.CommonAppDataFolder, "CategoriesSyncSettings.xml");

    public static string CommonAppSettingsFilePath =>
      System.IO.Path.Combine(SharedConstants.CommonAppDataFolder, "CommonAppSettings.xml");

    /// <summary>
    /// Per-process switch that can only turn common settings on: when the stored behavior flag is
    /// set, the getter returns true whatever this field holds.
    /// </summary>
    private static bool useCommonSettings;
    public static bool UseCommonSettings
    {
      get
      {
        if (SettingsBehavior.Default.UseCommonSettings)
        {
          return true;
        }
        return useCommonSettings;
      }
      set => useCommonSettings = value;
    }

    #endregion

    #region Nested Types

    /// <summary>
    /// Holds the single instance; the private constructor, and with it Load, runs during this
    /// nested class's static initialization.
    /// </summary>
    private class SingletonCreator
    {
      #region Fields

      internal static readonly AppSettings instance = new AppSettings();

      #endregion
    }

    #endregion
  }
}
