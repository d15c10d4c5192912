/*
 * Reads the OEM settings from a file in the program's base directory the first time Settings is
 * used, and keeps that one instance for later reads. If the file is missing, or loads as null,
 * default settings with everything off are used instead.
 */
using System;
using System.IO;

namespace OutlookSyncDb.Oem
{
    /// <summary> The OEM settings of this installation, read once from OemSettings.xml beside the program. </summary>
    public static class OemHelpers
    {
        public const string SettingsFileName = "OemSettings.xml";

        private static readonly Lazy<OemSettings> settings = new Lazy<OemSettings>(load);

        public static OemSettings Settings
        {
            get { return settings.Value; }
        }

        public static string SettingsFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFileName); }
        }

        private static OemSettings load()
        {
            string path = SettingsFilePath;
            if (File.Exists(path))
            {
                // Both branches return an object, so Settings never yields null.
                return TelteZa.Shared.Serializer.Load<OemSettings>(path) ?? new OemSettings();
            }
            return new OemSettings();
        }
    }
}
