namespace CallaBex.S50.WizardBase.Properties
{
    using System.Drawing;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("CallaBex.S50.WizardBase.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Bienvenida { get { return ResourceManager.GetString("Bienvenida", resourceCulture); } }
        internal static string contrato { get { return ResourceManager.GetString("contrato", resourceCulture); } }
        internal static string contrato_style { get { return ResourceManager.GetString("contrato_style", resourceCulture); } }
        internal static string contrato_web { get { return ResourceManager.GetString("contrato_web", resourceCulture); } }
        internal static System.Drawing.Bitmap eye_16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("eye_16", resourceCulture); } }
        internal static System.Drawing.Bitmap icon_quick_info_20 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_quick_info_20", resourceCulture); } }
        internal static System.Drawing.Bitmap icon_quick_info_32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_quick_info_32", resourceCulture); } }
        internal static System.Drawing.Bitmap info_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("info_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap logo_verde_asistentes_32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo_verde_asistentes_32", resourceCulture); } }
        internal static System.Drawing.Bitmap options_16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("options_16", resourceCulture); } }
        internal static System.Drawing.Bitmap options_32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("options_32", resourceCulture); } }
        internal static System.Drawing.Bitmap Phone_16x16black { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Phone_16x16black", resourceCulture); } }
        internal static System.Drawing.Bitmap Phone_32x32white { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Phone_32x32white", resourceCulture); } }
        internal static System.Drawing.Bitmap progress_asesor { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("progress_asesor", resourceCulture); } }
        internal static System.Drawing.Bitmap progress_base { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("progress_base", resourceCulture); } }
        internal static System.Drawing.Bitmap sage_2016 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sage_2016", resourceCulture); } }
        internal static System.Drawing.Bitmap sage_50 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sage_50", resourceCulture); } }
        internal static System.Drawing.Bitmap sage50_instalador { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sage50_instalador", resourceCulture); } }
        internal static System.Drawing.Bitmap WizardBarra { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WizardBarra", resourceCulture); } }
        internal static System.Drawing.Bitmap WizardError { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WizardError", resourceCulture); } }
        internal static System.Drawing.Bitmap WizardPendiente { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WizardPendiente", resourceCulture); } }
        internal static System.Drawing.Bitmap WizardTerminado { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WizardTerminado", resourceCulture); } }
        internal static System.Drawing.Bitmap WizardTrabajando { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WizardTrabajando", resourceCulture); } }
    }
}
