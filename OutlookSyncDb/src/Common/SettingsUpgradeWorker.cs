/*
 * Migrates configuration left by an earlier installation. Run first moves the newest per-user
 * config version folder from the old config directory into the new one. It then moves the
 * machine-wide settings files, the token cache and the license folder to the current common data
 * folder. Next it calls Upgrade on the user and behavior settings once each, guarded by their
 * PreviousSettingsUpgraded flags. Last, it moves the personal profiles folder when no custom
 * profiles path is set. Every move happens only when the source exists and the target does not, so
 * nothing present is overwritten and repeated runs move nothing further.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;

namespace OutlookSyncDb.Common
{
  public static class SettingsUpgradeWorker
  {
    #region Static Fields

    /// <summary>
    /// Names of the old and new per-user config folders under LocalApplicationData and baseDirName;
    /// their subfolders are named by version number.
    /// </summary>
    private const string oldStrongFileName = "OutlookSyncDb.exe_StrongName_pno1plm4j3f3wlwxnlxerubh1puuidmo";
    private const string newStrongFileName = "SyncApp.exe_StrongName_vogpfxsu5bhb5hurmrjgvxqshodkjmml";

    #endregion

    #region Fields

    private static string oldCommonAppDataFolder;
    private static bool changeOutlookSyncDbToAnySync;
    private static string baseDirName;

    #endregion

    #region Construction

    static SettingsUpgradeWorker()
    {
      oldCommonAppDataFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TelteZa Software\Outlook Sync Db");
      changeOutlookSyncDbToAnySync = true;
      baseDirName = "TelteZa_Software";
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// The config folder move must precede Settings.Default.Upgrade, which looks for a previous
    /// version's settings beside the current one in the config directory. Each Upgrade runs only
    /// once, because its flag is saved as true right afterwards.
    /// </summary>
    public static void Run()
    {
      moveOldPersonalConfigDirIfNeeded();

      if (changeOutlookSyncDbToAnySync)
      {
        moveCommonAppDataFiles();
      }

      if (!Settings.Default.PreviousSettingsUpgraded)
      {
        Settings.Default.Upgrade();
        Settings.Default.PreviousSettingsUpgraded = true;
        Settings.Default.Save();

        VisibilitySettings.Default.Upgrade();
      }

      if (!SettingsBehavior.Default.PreviousSettingsUpgraded)
      {
        SettingsBehavior.Default.Upgrade();
        SettingsBehavior.Default.PreviousSettingsUpgraded = true;
        SettingsBehavior.Default.Save();
      }

      // An empty ProfilesPath is the one that AppSettings replaces with its initial profile
      // folder; a custom path leaves the profiles where they are.
      if (changeOutlookSyncDbToAnySync && string.IsNullOrEmpty(Settings.Default.ProfilesPath))
      {
        movePersonalProfiles();
      }
    }

    #endregion

    #region Static Methods

    /// <summary>
    /// Creates the target folder first, because File.Move does not create directories. When both
    /// old and new copies exist, the old one stays in place.
    /// </summary>
    private static void moveCommonAppDataFiles()
    {
      var oldCommonAppSettingsFile = Path.Combine(oldCommonAppDataFolder, "CommonAppSettings.xml");
      var oldServiceSettingsFile = Path.Combine(oldCommonAppDataFolder, "ServiceSettings.xml");
      var oldCategoriesSyncSettingsFile = Path.Combine(oldCommonAppDataFolder, "CategoriesSyncSettings.xml");
      var oldSharedOAuthTokenCacheFile = Path.Combine(oldCommonAppDataFolder, "SharedOAuthTokenCache.bin");
      var newSharedOAuthTokenCacheFile = Path.Combine(SharedConstants.CommonAppDataFolder, "SharedOAuthTokenCache.bin");
      string oldCommonAppDataLicFolder = Path.Combine(oldCommonAppDataFolder, "License");
      string newCommonAppDataLicFolder = Path.Combine(SharedConstants.CommonAppDataFolder, "License");

      if (!Directory.Exists(SharedConstants.CommonAppDataFolder))
      {
        Directory.CreateDirectory(SharedConstants.CommonAppDataFolder);
      }

      if (File.Exists(oldCommonAppSettingsFile) && !File.Exists(AppSettings.CommonAppSettingsFilePath))
      {
        File.Move(oldCommonAppSettingsFile, AppSettings.CommonAppSettingsFilePath);
      }

      if (File.Exists(oldServiceSettingsFile) && !File.Exists(AppSettings.ServiceSettingsFilePath))
      {
        File.Move(oldServiceSettingsFile, AppSettings.ServiceSettingsFilePath);
      }

      if (File.Exists(oldCategoriesSyncSettingsFile) && !File.Exists(AppSettings.CategoriesSyncSettingsFilePath))
      {
        File.Move(oldCategoriesSyncSettingsFile, AppSettings.CategoriesSyncSettingsFilePath);
      }

      if (File.Exists(oldSharedOAuthTokenCacheFile) && !File.Exists(newSharedOAuthTokenCacheFile))
      {
        File.Move(oldSharedOAuthTokenCacheFile, newSharedOAuthTokenCacheFile);
      }

      if (Directory.Exists(oldCommonAppDataLicFolder) && !Directory.Exists(newCommonAppDataLicFolder))
      {
        Directory.Move(oldCommonAppDataLicFolder, newCommonAppDataLicFolder);
      }
    }

    /// <summary>
    /// Renames the profiles folder under the user's Documents folder, only when the old folder
    /// exists and the new one does not.
    /// </summary>
    private static void movePersonalProfiles()
    {
      string oldProfilesFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.Personal), "OutlookSyncDb");
      string newProfilesFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.Personal), "AnySync to Exchange");
      if (Directory.Exists(oldProfilesFolder) && !Directory.Exists(newProfilesFolder))
      {
        Directory.Move(oldProfilesFolder, newProfilesFolder);
      }
    }
    
    private static void moveOldPersonalConfigDirIfNeeded()
    {
      var oldConfigDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        baseDirName, oldStrongFileName);
      var newConfigDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        baseDirName, newStrongFileName);
      if (Directory.Exists(newConfigDir))
      {
        foreach (string dir in Directory.GetDirectories(newConfigDir))
        {
          if (Version.TryParse(Path.GetFileName(dir), out Version newConfigVersion))
          {
            if (newConfigVersion > new Version("9.1.0.0"))
            {
              return;
            }
          }
        }
      }

      if (!Settings.Default.PreviousSettingsUpgraded && Directory.Exists(oldConfigDir))
      {
        var oldVersionDirs = Directory.GetDirectories(oldConfigDir);
        List<Version> versions = new List<Version>();
        foreach (string versionDir in oldVersionDirs)
        {
          if (Version.TryParse(Path.GetFileName(versionDir), out Version version))
          {
            versions.Add(version);
          }
        }

        if (versions.Count > 0)
        {
          var highestVersion = versions.OrderByDescending(x => x).First();
          if (!Directory.Exists(newConfigDir))
          {
            Directory.CreateDirectory(newConfigDir);
          }
          string to = Path.Combine(newConfigDir, $@"{highestVersion}");
          if (!Directory.Exists(to))
          {
            Directory.Move(Path.Combine(oldConfigDir, $@"{highestVersion}"), to);
          }

        }
        
      }
    }

    #endregion
  }
}
