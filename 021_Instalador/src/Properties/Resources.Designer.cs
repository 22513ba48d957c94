namespace Instalador.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Instalador.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string actopcflags {
            get {
                return ResourceManager.GetString("actopcflags", resourceCulture);
            }
        }

        internal static string Bienvenida {
            get {
                return ResourceManager.GetString("Bienvenida", resourceCulture);
            }
        }

        internal static string BienvenidaActua {
            get {
                return ResourceManager.GetString("BienvenidaActua", resourceCulture);
            }
        }

        internal static string BienvenidaDts {
            get {
                return ResourceManager.GetString("BienvenidaDts", resourceCulture);
            }
        }

        internal static string CDAddons {
            get {
                return ResourceManager.GetString("CDAddons", resourceCulture);
            }
        }

        internal static string config_sqlserver_2014 {
            get {
                return ResourceManager.GetString("config_sqlserver_2014", resourceCulture);
            }
        }

        internal static string config_sqlserver_2017 {
            get {
                return ResourceManager.GetString("config_sqlserver_2017", resourceCulture);
            }
        }

        internal static string config_sqlserver_2019 {
            get {
                return ResourceManager.GetString("config_sqlserver_2019", resourceCulture);
            }
        }

        internal static string config_sqlserver_2022 {
            get {
                return ResourceManager.GetString("config_sqlserver_2022", resourceCulture);
            }
        }

        internal static string config_sqlserver_2025 {
            get {
                return ResourceManager.GetString("config_sqlserver_2025", resourceCulture);
            }
        }

        internal static string configura_actualizar {
            get {
                return ResourceManager.GetString("configura_actualizar", resourceCulture);
            }
        }

        internal static string configura_origen_internet {
            get {
                return ResourceManager.GetString("configura_origen_internet", resourceCulture);
            }
        }

        internal static string configura_origen_local {
            get {
                return ResourceManager.GetString("configura_origen_local", resourceCulture);
            }
        }

        internal static string configura_reparar {
            get {
                return ResourceManager.GetString("configura_reparar", resourceCulture);
            }
        }

        internal static string contrato {
            get {
                return ResourceManager.GetString("contrato", resourceCulture);
            }
        }

        internal static string contrato_rtf {
            get {
                return ResourceManager.GetString("contrato_rtf", resourceCulture);
            }
        }

        internal static string contrato_style {
            get {
                return ResourceManager.GetString("contrato_style", resourceCulture);
            }
        }

        internal static string contrato_web {
            get {
                return ResourceManager.GetString("contrato_web", resourceCulture);
            }
        }

        internal static byte[] Criptografia {
            get {
                object obj = ResourceManager.GetObject("Criptografia", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Bitmap error_warning_red_16 {
            get {
                object obj = ResourceManager.GetObject("error_warning_red_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap eye_16 {
            get {
                object obj = ResourceManager.GetObject("eye_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_error {
            get {
                object obj = ResourceManager.GetObject("icon_error", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_quick_info_20 {
            get {
                object obj = ResourceManager.GetObject("icon_quick_info_20", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_quick_info_32 {
            get {
                object obj = ResourceManager.GetObject("icon_quick_info_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap info_16x16 {
            get {
                object obj = ResourceManager.GetObject("info_16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap logo_verde_asistentes_32 {
            get {
                object obj = ResourceManager.GetObject("logo_verde_asistentes_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap message_warning_64 {
            get {
                object obj = ResourceManager.GetObject("message_warning_64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string oldpass {
            get {
                return ResourceManager.GetString("oldpass", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap options_16 {
            get {
                object obj = ResourceManager.GetObject("options_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap options_32 {
            get {
                object obj = ResourceManager.GetObject("options_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Phone_16x16black {
            get {
                object obj = ResourceManager.GetObject("Phone_16x16black", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Phone_32x32white {
            get {
                object obj = ResourceManager.GetObject("Phone_32x32white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap progress_asesor {
            get {
                object obj = ResourceManager.GetObject("progress_asesor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap progress_base {
            get {
                object obj = ResourceManager.GetObject("progress_base", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap sage_50 {
            get {
                object obj = ResourceManager.GetObject("sage_50", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Icon Sage50 {
            get {
                object obj = ResourceManager.GetObject("Sage50", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap sage50_instalador {
            get {
                object obj = ResourceManager.GetObject("sage50_instalador", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap sage50_instaladorCloud {
            get {
                object obj = ResourceManager.GetObject("sage50_instaladorCloud", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap warning_16 {
            get {
                object obj = ResourceManager.GetObject("warning_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap WizardBarra {
            get {
                object obj = ResourceManager.GetObject("WizardBarra", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap WizardError {
            get {
                object obj = ResourceManager.GetObject("WizardError", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap WizardPendiente {
            get {
                object obj = ResourceManager.GetObject("WizardPendiente", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap WizardTerminado {
            get {
                object obj = ResourceManager.GetObject("WizardTerminado", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap WizardTrabajando {
            get {
                object obj = ResourceManager.GetObject("WizardTrabajando", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
