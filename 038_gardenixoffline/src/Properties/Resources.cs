// Written from its callers in 038 (the communications screen, the priority panel and the set-up
// wizard): the module's strongly typed resources, in the form of the generated designer class.
namespace gardenix.offline.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("gardenix.offline.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap I
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("I", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap t
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("t", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_broadcast_2x
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_broadcast_2x", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap enviar_offline_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("enviar_offline_32x32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap recibir_offline_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("recibir_offline_32x32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_user_grey_x2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_user_grey_x2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Logo_central
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Logo_central", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Logo_sucursal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Logo_sucursal", resourceCulture); }
        }
    }
}
