/*
 * Exposes three COM-creatable subclasses of SiiServices that differ only in the plugin manager
 * their BindPlugin override returns: ArabaForalPlugin, BizkaiaForalPlugin or GipuzkoaForalPlugin.
 * A COM client selects a variant by its ProgId or GUID, and all other behaviour comes from
 * SiiServices.
 */
using System;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using System.Runtime.InteropServices;

namespace CallaBex.SII.S200c.Forales
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach the
    /// object only through the interfaces it implements.
    /// </summary>
    [Guid("58EF520D-6D19-463F-B3C2-7A8CB8F178F3"),
	ClassInterface(ClassInterfaceType.None),
	ComSourceInterfaces(typeof (ISiiServices)),
	ProgId("CallaBex_SII_S200C.SiiServicesArabaSage200"),
	ComVisible(true)]
    public class SiiServicesArabaSage200 : SiiServices
    {
        public SiiServicesArabaSage200() : base() { }

        /// <summary>
        /// Kept off COM so clients cannot call this hook; each call builds a new plugin instance.
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new PluginManager.ArabaForalPlugin();
        }
    }

    [Guid("6B81983B-ED5F-4835-958C-4AAB7B0ECB2F"),
    ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(ISiiServices)),
    ProgId("CallaBex_SII_S200C.SiiServicesBizkaiaSage200"),
    ComVisible(true)]
    public class SiiServicesBizkaiaSage200 : SiiServices
    {
        public SiiServicesBizkaiaSage200() : base() { }

        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new PluginManager.BizkaiaForalPlugin();
        }
    }

    [Guid("99AAE2BA-8238-49F2-915D-6262DFB30E24"),
    ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(ISiiServices)),
    ProgId("CallaBex_SII_S200C.SiiServicesGipuzkoaSage200"),
    ComVisible(true)]
    public class SiiServicesGipuzkoaSage200 : SiiServices
    {
        public SiiServicesGipuzkoaSage200() : base() { }

        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new PluginManager.GipuzkoaForalPlugin();
        }
    }
}
