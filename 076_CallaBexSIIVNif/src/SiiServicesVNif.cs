/*
 * Exposes a COM-creatable services class whose only own behavior is picking the plugin: the
 * override of BindPlugin supplies a new VNifV2Plugin.
 */
namespace CallaBex.SII.VNif
{
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.PluginManager;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach the class only through the interfaces it
    /// implements.
    /// </summary>
    [ComVisible(true),
    Guid("BAFE9885-0176-4585-A973-ACE000368B68"),
    ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(ISiiServices)),
    ProgId("CallaBex_SII.SiiServicesVNif")]
    public class SiiServicesVNif : SiiServicesVNifBase, ISiiServicesNifMasivo
    {
        public SiiServicesVNif()
        {
        }

        /// <summary>
        /// Hidden from COM; only the base class should call it.
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new VNifV2Plugin();
        }
    }
}
