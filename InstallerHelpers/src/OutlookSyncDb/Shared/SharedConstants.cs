/*
 * Central names and paths shared by the installer and the product: the event log name and source,
 * the per-machine and per-user data folders, the licence file, a single-mode lock file, and the
 * licence parameter XML handed to the licensing library. The path properties are rebuilt from the
 * current special folders on every read, so they follow the machine and user running the code. The
 * installer uses the log names to create and delete the log, and uses the licence path and
 * parameters to open the licence provider.
 */
using System;
using System.IO;

namespace OutlookSyncDb.Shared
{
  public static class SharedConstants
  {
    public static string EventLogSource { get { return eventLogSource; } }
    public static string EventLogName { get { return eventLogName; } }
    /// <summary>
    /// CommonApplicationData is machine-wide, so the licence file and the lock file below are
    /// shared by every user, while AppDataFolder resolves per roaming user; both append the same
    /// sub folder.
    /// </summary>
    public static string CommonAppDataFolder { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), subAppDataFolder); } }
    public static string AppDataFolder { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subAppDataFolder); } }
    public static string LicenseParameters { get { return licenseParameters; } }
    /// <summary>
    /// Path.Combine with three parts puts the licence file in a "License" subfolder of the
    /// machine-wide folder, which is the location the installer hands to the licence provider.
    /// </summary>
    public static string LicensePath { get { return Path.Combine(CommonAppDataFolder, "License", licenseFileName); } }
    public static string SingleModeLockFilePath { get { return Path.Combine(CommonAppDataFolder, "Single-mode.lck"); } }

    /// <summary>
    /// These values are reached only through the read-only properties above; Install registers the
    /// source under this log name and Uninstall deletes both, so all three places must use the same
    /// strings.
    /// </summary>
    private static string eventLogName = "Jalvorio Outlook Synchronizer Log";
    private static string eventLogSource = "Jalvorio Outlook Synchronizer";
    private static string subAppDataFolder = @"Jalvorio\JalvorioOutlookSynchronizer";
    private static string licenseFileName = "JalvorioAppLicenseV2.Lic";
    /// <summary>
    /// Passed unchanged to the AuthenticatedLicenseProvider together with LicensePath; only the
    /// licensing library reads its content.
    /// </summary>
    private static string licenseParameters =
    #region License parameters
         @"<AuthenticatedLicenseParameters>
	              <EncryptedLicenseParameters>
	                <ProductName>Outlook Sync Db</ProductName>
	                <RSAKeyValue>
	                  <Modulus>uJkC1RoILTr5fHX+5x7mn1eMMO+r5ZINtFtUkKZ8UFx5A1l9B8Xux8DAvF+9OCxbUAd4ldaYVd+rbX1kWDQ6cvKwjncSoyudoHZThD6AXvSXfb43Qi9wearcbYckugqJVoW+5dB4sY7tcf/ftnru/zF6MlhsEAsrALWaaYnuNc0=</Modulus>
	                  <Exponent>AQAB</Exponent>
	                </RSAKeyValue>
	                <DesignSignature>DESIGN_SIGNATURE_PLACEHOLDER</DesignSignature>
	                <RuntimeSignature>RUNTIME_SIGNATURE_PLACEHOLDER</RuntimeSignature>
	                <KeyStrength>7</KeyStrength>
	                <TextEncoding>Base32</TextEncoding>
	                <ShortSerialNo>False</ShortSerialNo>
	              </EncryptedLicenseParameters>
	              <BlockTerminalServices>False</BlockTerminalServices>
	              <DisableExpiredLicenses>True</DisableExpiredLicenses>
	              <AuthenticationServerURL>http://licensing.example/ils/AuthenticationService.asmx</AuthenticationServerURL>
	              <ServerRSAKeyValue>
	                <Modulus>uibeQsJ6sTW+JqRi/3796f8tGM04nLv7hBlMvulsecOM2A5xDaAA5LOWIH2mSXcI6ukNIgc+Uz1MolaXtOqDO937F9kmmHcNDg5ujokNqoKskzUgUJusKBu3Kh3g+RoXCLSFfMPg9rsXq78aADWxKkhwHEhiUCJ+2BfU0qakaJ0=</Modulus>
	                <Exponent>AQAB</Exponent>
	              </ServerRSAKeyValue>
	            </AuthenticatedLicenseParameters>";
    #endregion
  }
}
