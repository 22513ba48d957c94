// Written from its callers (the new-year wizard: Config, GrupoEmpConfig, AsistenteBienvenida):
// the strongly typed class of the wizard's resources, in the form of the other folders'
// Properties/Resources.Designer.cs.
namespace CallaBex.S50.NuevoEjercicio.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("sage._50.Core.CallaBex.S50.NuevoEjercicio.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string Contadores {
            get {
                return ResourceManager.GetString("Contadores", resourceCulture);
            }
        }

        internal static string tabla_maestros {
            get {
                return ResourceManager.GetString("tabla_maestros", resourceCulture);
            }
        }

        internal static string tabla_tablas {
            get {
                return ResourceManager.GetString("tabla_tablas", resourceCulture);
            }
        }

        internal static string TraspasoDatos {
            get {
                return ResourceManager.GetString("TraspasoDatos", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap nuevoejer {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("nuevoejer", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap traspaso {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("traspaso", resourceCulture)));
            }
        }
    }
}
