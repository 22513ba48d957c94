// Written from its callers (the charts' forms and controls): the strongly typed class of the
// charts' images, in the form of the other folders' Properties/Resources.Designer.cs.
namespace brinoria.graficas.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("sage._50.Core.brinoria.graficas.Properties.Resources", typeof(Resources).Assembly);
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

        internal static global::System.Drawing.Bitmap doc_print_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_print_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_area_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_area_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_bar_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_bar_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_calculate_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_calculate_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_circle_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_circle_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_cylinder_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_cylinder_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_data_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_data_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_line_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_line_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_point_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_point_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap graph_type_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("graph_type_16", resourceCulture)));
            }
        }
    }
}
