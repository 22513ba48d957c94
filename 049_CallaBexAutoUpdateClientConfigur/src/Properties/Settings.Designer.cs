namespace CallaBex.AutoUpdateClient.Configuration.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PT3H")]
        public string DefaultPeriodForCheckFeeds {
            get {
                return ((string)(this["DefaultPeriodForCheckFeeds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int DefaultCheckAndDownloadsAtTimeOfDay {
            get {
                return ((int)(this["DefaultCheckAndDownloadsAtTimeOfDay"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("22")]
        public int DefaultInstallAtTimeOfDay {
            get {
                return ((int)(this["DefaultInstallAtTimeOfDay"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DefaultUserWarning {
            get {
                return ((bool)(this["DefaultUserWarning"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DefaultUpdateMode {
            get {
                return ((int)(this["DefaultUpdateMode"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PT3H")]
        public string GenericPeriodForCheckFeeds {
            get {
                return ((string)(this["GenericPeriodForCheckFeeds"]));
            }
            set {
                this["GenericPeriodForCheckFeeds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("21")]
        public int GenericCheckAndDownloadsAtTimeOfDay {
            get {
                return ((int)(this["GenericCheckAndDownloadsAtTimeOfDay"]));
            }
            set {
                this["GenericCheckAndDownloadsAtTimeOfDay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int GenericInstallAtTimeOfDay {
            get {
                return ((int)(this["GenericInstallAtTimeOfDay"]));
            }
            set {
                this["GenericInstallAtTimeOfDay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GenericUserWarning {
            get {
                return ((bool)(this["GenericUserWarning"]));
            }
            set {
                this["GenericUserWarning"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GenericUpdateMode {
            get {
                return ((int)(this["GenericUpdateMode"]));
            }
            set {
                this["GenericUpdateMode"] = value;
            }
        }
    }
}
