// Written for the build: the first commit has no Properties/Resources.Designer.cs for this part.
// It reads the strings of Resources.resx beside it, in the form the resource designer gives.
namespace Sage.AppMirror.Pendo.Properties {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.AppMirror.Pendo.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string APP_MIRROR_URL_DOMAIN {
            get {
                return ResourceManager.GetString("APP_MIRROR_URL_DOMAIN", resourceCulture);
            }
        }
        
        internal static string DEFAULT_IPD_MODULE {
            get {
                return ResourceManager.GetString("DEFAULT_IPD_MODULE", resourceCulture);
            }
        }
        
        internal static string DEFAULT_USER_ID {
            get {
                return ResourceManager.GetString("DEFAULT_USER_ID", resourceCulture);
            }
        }
        
        internal static string HKEY_PENDO {
            get {
                return ResourceManager.GetString("HKEY_PENDO", resourceCulture);
            }
        }
        
        internal static string HKEY_PENDO_VALUE_DEBUG {
            get {
                return ResourceManager.GetString("HKEY_PENDO_VALUE_DEBUG", resourceCulture);
            }
        }
        
        internal static string HKEY_PENDO_VALUE_MODE {
            get {
                return ResourceManager.GetString("HKEY_PENDO_VALUE_MODE", resourceCulture);
            }
        }
        
        internal static string HKEY_PENDO_VALUE_STAGED {
            get {
                return ResourceManager.GetString("HKEY_PENDO_VALUE_STAGED", resourceCulture);
            }
        }
        
        internal static string STAGED_URL_PREFIX {
            get {
                return ResourceManager.GetString("STAGED_URL_PREFIX", resourceCulture);
            }
        }
    }
}
