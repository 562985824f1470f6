namespace VELMERIX.Application.Properties {
    
    
    /// <summary>
    /// A class that exposes application settings.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DevelopmentMode {
            get {
                return ((bool)(this["DevelopmentMode"]));
            }
            set {
                this["DevelopmentMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TimeSeriesDatabase_ShowRecordingServerId {
            get {
                return ((bool)(this["TimeSeriesDatabase_ShowRecordingServerId"]));
            }
            set {
                this["TimeSeriesDatabase_ShowRecordingServerId"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisableTimelineTooltips {
            get {
                return ((bool)(this["DisableTimelineTooltips"]));
            }
            set {
                this["DisableTimelineTooltips"] = value;
            }
        }
    }
}
