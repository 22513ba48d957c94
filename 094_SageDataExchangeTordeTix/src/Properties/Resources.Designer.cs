namespace Sage.Data.Exchange.TordeTix.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   (Written for the build from its callers: the first commit holds neither this class nor its .resx.)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.Data.Exchange.TordeTix.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AdapterDescription {
            get {
                return ResourceManager.GetString("AdapterDescription", resourceCulture);
            }
        }
        
        internal static string AdapterName {
            get {
                return ResourceManager.GetString("AdapterName", resourceCulture);
            }
        }
        
        internal static string ConfigModifiedSinceRead {
            get {
                return ResourceManager.GetString("ConfigModifiedSinceRead", resourceCulture);
            }
        }
        
        internal static string DataSourcesNotSpecified {
            get {
                return ResourceManager.GetString("DataSourcesNotSpecified", resourceCulture);
            }
        }
        
        internal static string EmailNotificationDefaultText {
            get {
                return ResourceManager.GetString("EmailNotificationDefaultText", resourceCulture);
            }
        }
    }
}
