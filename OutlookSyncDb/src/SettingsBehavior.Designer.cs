namespace OutlookSyncDb {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.1.0.0")]
    internal sealed partial class SettingsBehavior : global::System.Configuration.ApplicationSettingsBase {
        
        private static SettingsBehavior defaultInstance = ((SettingsBehavior)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SettingsBehavior())));
        
        public static SettingsBehavior Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseCommonSettings {
            get {
                return ((bool)(this["UseCommonSettings"]));
            }
            set {
                this["UseCommonSettings"] = value;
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
    }
}
