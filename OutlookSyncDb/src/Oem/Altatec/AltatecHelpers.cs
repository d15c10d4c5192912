using Microsoft.Win32;

namespace OutlookSyncDb.Oem.Altatec
{
    /// <summary>
    /// What the import of the Altatec profiles reads from the Altatec program's settings of the
    /// current user (HKCU\Software\VB and VBA Program Settings\DalneNex - Dienstleistungen\ALTATEC).
    /// </summary>
    public static class AltatecHelpers
    {
        public const string RegistryKeyPath = @"Software\VB and VBA Program Settings\DalneNex - Dienstleistungen\ALTATEC";

        /// <summary>
        /// Whether the Altatec program has left its settings for the current user.
        /// </summary>
        public static bool AltatecInstalled
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
                    {
                        return key != null;
                    }
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The database password from the value that the Altatec settings keep ("ODBCKennwort").
        /// The value is kept as it was entered there, so it is the password itself; an empty or
        /// missing value gives an empty password.
        /// </summary>
        public static string GetPassword(string storedValue)
        {
            return storedValue?.Trim() ?? string.Empty;
        }
    }
}
