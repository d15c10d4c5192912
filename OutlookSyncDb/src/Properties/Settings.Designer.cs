// User-scoped settings of the program (Properties.Settings). Hand-written in the style of the settings designer;
// Common/AppSettings copies the ISettings members to and from Settings.Default.
namespace OutlookSyncDb.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.1.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase, global::OutlookSyncDb.Common.ISettings {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PreviousSettingsUpgraded {
            get {
                return ((bool)(this["PreviousSettingsUpgraded"]));
            }
            set {
                this["PreviousSettingsUpgraded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int AnalyseValidPastTimeThreshold {
            get {
                return ((int)(this["AnalyseValidPastTimeThreshold"]));
            }
            set {
                this["AnalyseValidPastTimeThreshold"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CommonSyncStateConnectionStringEncrypted {
            get {
                return ((string)(this["CommonSyncStateConnectionStringEncrypted"]));
            }
            set {
                this["CommonSyncStateConnectionStringEncrypted"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en")]
        public string Culture {
            get {
                return ((string)(this["Culture"]));
            }
            set {
                this["Culture"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DbCommandTimeout {
            get {
                return ((int)(this["DbCommandTimeout"]));
            }
            set {
                this["DbCommandTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::OutlookSyncDb.SynchronizeProfile.TextSubstitutions GlobalTextSubstitutions {
            get {
                return ((global::OutlookSyncDb.SynchronizeProfile.TextSubstitutions)(this["GlobalTextSubstitutions"]));
            }
            set {
                this["GlobalTextSubstitutions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int LicenseCheckTimeout {
            get {
                return ((int)(this["LicenseCheckTimeout"]));
            }
            set {
                this["LicenseCheckTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.example.com/licence")]
        public string LicenseUrl {
            get {
                return ((string)(this["LicenseUrl"]));
            }
            set {
                this["LicenseUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogDbItem {
            get {
                return ((string)(this["LogDbItem"]));
            }
            set {
                this["LogDbItem"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int LogLevel {
            get {
                return ((int)(this["LogLevel"]));
            }
            set {
                this["LogLevel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogOutlookItem {
            get {
                return ((string)(this["LogOutlookItem"]));
            }
            set {
                this["LogOutlookItem"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int MaxConcurrentProcessesAll {
            get {
                return ((int)(this["MaxConcurrentProcessesAll"]));
            }
            set {
                this["MaxConcurrentProcessesAll"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2048")]
        public long MaxTotalRamUsageInMb {
            get {
                return ((long)(this["MaxTotalRamUsageInMb"]));
            }
            set {
                this["MaxTotalRamUsageInMb"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MdfFilePath {
            get {
                return ((string)(this["MdfFilePath"]));
            }
            set {
                this["MdfFilePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoProfileUnlockWarning {
            get {
                return ((bool)(this["NoProfileUnlockWarning"]));
            }
            set {
                this["NoProfileUnlockWarning"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OverrideSslCertificateValidationToNoCheck {
            get {
                return ((bool)(this["OverrideSslCertificateValidationToNoCheck"]));
            }
            set {
                this["OverrideSslCertificateValidationToNoCheck"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProfilesPath {
            get {
                return ((string)(this["ProfilesPath"]));
            }
            set {
                this["ProfilesPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyCredentialPassword {
            get {
                return ((string)(this["ProxyCredentialPassword"]));
            }
            set {
                this["ProxyCredentialPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyCredentialUsername {
            get {
                return ((string)(this["ProxyCredentialUsername"]));
            }
            set {
                this["ProxyCredentialUsername"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyHost {
            get {
                return ((string)(this["ProxyHost"]));
            }
            set {
                this["ProxyHost"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8080")]
        public int ProxyPort {
            get {
                return ((int)(this["ProxyPort"]));
            }
            set {
                this["ProxyPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SmtpFromMailAddress {
            get {
                return ((string)(this["SmtpFromMailAddress"]));
            }
            set {
                this["SmtpFromMailAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SmtpOption {
            get {
                return ((int)(this["SmtpOption"]));
            }
            set {
                this["SmtpOption"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SmtpPassword {
            get {
                return ((string)(this["SmtpPassword"]));
            }
            set {
                this["SmtpPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SmtpSenderName {
            get {
                return ((string)(this["SmtpSenderName"]));
            }
            set {
                this["SmtpSenderName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SmtpServer {
            get {
                return ((string)(this["SmtpServer"]));
            }
            set {
                this["SmtpServer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SmtpToMailAddress {
            get {
                return ((string)(this["SmtpToMailAddress"]));
            }
            set {
                this["SmtpToMailAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SmtpUser {
            get {
                return ((string)(this["SmtpUser"]));
            }
            set {
                this["SmtpUser"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SmtpEnableSsl {
            get {
                return ((bool)(this["SmtpEnableSsl"]));
            }
            set {
                this["SmtpEnableSsl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyncStateConnectionStringEncrypted {
            get {
                return ((string)(this["SyncStateConnectionStringEncrypted"]));
            }
            set {
                this["SyncStateConnectionStringEncrypted"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::TelteZa.TelFix.ParseSettings TelFixParseSettings {
            get {
                return ((global::TelteZa.TelFix.ParseSettings)(this["TelFixParseSettings"]));
            }
            set {
                this["TelFixParseSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TraceEws {
            get {
                return ((bool)(this["TraceEws"]));
            }
            set {
                this["TraceEws"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateCheck {
            get {
                return ((bool)(this["UpdateCheck"]));
            }
            set {
                this["UpdateCheck"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UpdateHintVersion {
            get {
                return ((string)(this["UpdateHintVersion"]));
            }
            set {
                this["UpdateHintVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int UpdateInterval {
            get {
                return ((int)(this["UpdateInterval"]));
            }
            set {
                this["UpdateInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseCommonSyncStateDb {
            get {
                return ((bool)(this["UseCommonSyncStateDb"]));
            }
            set {
                this["UseCommonSyncStateDb"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseMdfForSyncState {
            get {
                return ((bool)(this["UseMdfForSyncState"]));
            }
            set {
                this["UseMdfForSyncState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseProxy {
            get {
                return ((bool)(this["UseProxy"]));
            }
            set {
                this["UseProxy"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("D01011900")]
        public global::OutlookSyncDb.Common.TimePartBase TimePartBaseDate {
            get {
                return ((global::OutlookSyncDb.Common.TimePartBase)(this["TimePartBaseDate"]));
            }
            set {
                this["TimePartBaseDate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLegacyOutlookFields {
            get {
                return ((bool)(this["ShowLegacyOutlookFields"]));
            }
            set {
                this["ShowLegacyOutlookFields"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RecurrenceFindDayChuckCount {
            get {
                return ((int)(this["RecurrenceFindDayChuckCount"]));
            }
            set {
                this["RecurrenceFindDayChuckCount"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceSecurityProtocolTypeTls12 {
            get {
                return ((bool)(this["ForceSecurityProtocolTypeTls12"]));
            }
            set {
                this["ForceSecurityProtocolTypeTls12"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceSecurityProtocolTypeTls11 {
            get {
                return ((bool)(this["ForceSecurityProtocolTypeTls11"]));
            }
            set {
                this["ForceSecurityProtocolTypeTls11"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceSecurityProtocolTypeTls10 {
            get {
                return ((bool)(this["ForceSecurityProtocolTypeTls10"]));
            }
            set {
                this["ForceSecurityProtocolTypeTls10"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceSecurityProtocolTypeSsl3 {
            get {
                return ((bool)(this["ForceSecurityProtocolTypeSsl3"]));
            }
            set {
                this["ForceSecurityProtocolTypeSsl3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ResizeContactPicture {
            get {
                return ((bool)(this["ResizeContactPicture"]));
            }
            set {
                this["ResizeContactPicture"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        public int MaxContactPictureHeight {
            get {
                return ((int)(this["MaxContactPictureHeight"]));
            }
            set {
                this["MaxContactPictureHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        public int MaxContactPictureWidth {
            get {
                return ((int)(this["MaxContactPictureWidth"]));
            }
            set {
                this["MaxContactPictureWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::OutlookSyncDb.Common.DynDataSources DynDataSources {
            get {
                return ((global::OutlookSyncDb.Common.DynDataSources)(this["DynDataSources"]));
            }
            set {
                this["DynDataSources"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::OutlookSyncDb.Common.ConfidentialClientAppConfigs ConfidentialClientAppConfigs {
            get {
                return ((global::OutlookSyncDb.Common.ConfidentialClientAppConfigs)(this["ConfidentialClientAppConfigs"]));
            }
            set {
                this["ConfidentialClientAppConfigs"] = value;
            }
        }
    }
}
