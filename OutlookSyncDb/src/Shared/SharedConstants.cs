using System;
using System.IO;

namespace OutlookSyncDb.Shared
{
    /// <summary>
    /// Contains constants that are used also be the different projects (Synccontroller,...)
    /// </summary>
    public static class SharedConstants
    {
        /// <summary>
        /// Source name for event log entries.
        /// </summary>
        /// <remarks>
        /// Do no change this value or the program won't find its event log entries anymore!
        /// </remarks>
        private static string eventLogSource = "AnySyncToExchange";
        /// <summary>
        /// Client-visible name of the event log.
        /// </summary>
        private static string eventLogName = "AnySync to Exchange";
        /// <summary>
        /// Sub-folder under %appdata% for saving files on the local machine
        /// </summary>
        private static string subAppDataFolder = @"ExampleVendor\AnySync to Exchange";
        /// <summary>
        /// Blob that contains the parameters for authenticated licensing.
        /// It defines (among others) the public RSA key, the target product, and the download URL.
        /// </summary>
        private static string licenseParameters = @"<AuthenticatedLicenseParameters>
	              <EncryptedLicenseParameters>
	                <ProductName>Outlook Sync Db</ProductName>
	                <RSAKeyValue>
	                  <Modulus>PLACEHOLDER_LICENSE_RSA_MODULUS</Modulus>
	                  <Exponent>AQAB</Exponent>
	                </RSAKeyValue>
	                <DesignSignature>PLACEHOLDER_DESIGN_SIGNATURE</DesignSignature>
	                <RuntimeSignature>PLACEHOLDER_RUNTIME_SIGNATURE</RuntimeSignature>
	                <KeyStrength>7</KeyStrength>
	                <TextEncoding>Base32</TextEncoding>
	                <ShortSerialNo>False</ShortSerialNo>
	              </EncryptedLicenseParameters>
	              <BlockTerminalServices>False</BlockTerminalServices>
	              <DisableExpiredLicenses>True</DisableExpiredLicenses>
	              <AuthenticationServerURL>http://licensing.example/ils/AuthenticationService.asmx</AuthenticationServerURL>
	              <ServerRSAKeyValue>
	                <Modulus>PLACEHOLDER_SERVER_RSA_MODULUS</Modulus>
	                <Exponent>AQAB</Exponent>
	              </ServerRSAKeyValue>
	            </AuthenticatedLicenseParameters>";
        private static string licenseFileName = "AppLicenseV2.lic";

        /// <summary>
        /// Source name for event log entries.
        /// </summary>
        /// <remarks>
        /// Do no change this value or the program won't find its event log entries anymore!
        /// </remarks>
        public static string EventLogSource
        {
            get
            {
                return eventLogSource;
            }
        }

        /// <summary>
        /// Client-visible name of the event log.
        /// </summary>
        public static string EventLogName
        {
            get
            {
                return eventLogName;
            }
        }

        /// <summary>
        /// Static path to the folder containing files shared by all users.
        /// </summary>
        public static string CommonAppDataFolder
        {
            get
            {
                string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), subAppDataFolder);
                return result;
            }
        }

        /// <summary>
        /// Path to the folder containing files for the user profile.
        /// </summary>
        public static string AppDataFolder
        {
            get
            {
                string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subAppDataFolder);
                return result;
            }
        }

        /// <summary>
        /// Blob that contains the parameters for authenticated licensing.
        /// It defines (among others) the public RSA key, the target product, and the download URL.
        /// </summary>
        public static string LicenseParameters
        {
            get
            {
                return licenseParameters;
            }
        }

        /// <summary>
        /// Full path to the file containing the current ("general") license.
        /// </summary>
        public static string LicensePath
        {
            get
            {
                return Path.Combine(CommonAppDataFolder, "License", licenseFileName );
            }
        }

        /// <summary>
        /// Full path to the file indicating single-mode.
        /// </summary>
        public static string SingleModeLockFilePath
        {
            get
            {
                return Path.Combine(CommonAppDataFolder, "Single-mode.lck");
            }
        }
    }
}
