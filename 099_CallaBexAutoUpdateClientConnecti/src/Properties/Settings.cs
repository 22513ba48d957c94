/*
 * Holds the built-in defaults that ConnectionService falls back to, exposed through one shared
 * instance. Each property reads its value by name through the ApplicationSettingsBase indexer and
 * casts it. The default attribute value is used when no configured value replaces it.
 */
namespace CallaBex.AutoUpdateClient.ConnectionService.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Wrapped with Synchronized so the one instance can be read from several threads; Default
        /// always returns it.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped and without a setter; the default string "8845" is converted to int.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("8845")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int port {
            get {
                return ((int)(this["port"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool useIPv6 {
            get {
                // ConnectionService turns this back into text with ToString before parsing it
                // again.
                return ((bool)(this["useIPv6"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Sage Live Update Service")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string serviceName {
            get {
                return ((string)(this["serviceName"]));
            }
        }
        
        /// <summary>
        /// ConnectionService returns this literal unchanged when no file override matches.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("@ServerName")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string serverName {
            get {
                return ((string)(this["serverName"]));
            }
        }
    }
}
