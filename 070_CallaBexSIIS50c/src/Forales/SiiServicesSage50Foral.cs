/*
 * Six COM-registered classes each bind the Sage50 SII services to one of three foral regions.
 * Three derive from SiiServices and three from SiiServicesXmlSoap, and the two classes for a
 * region return the same plugin type from their BindPlugin override. Each class has its own Guid
 * and ProgId, so a COM client chooses both the region and the service flavour by the ProgId it
 * creates.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.PluginManager;

namespace CallaBex.SII.S50c.Forales
{
    /// <summary>
    /// Servicios SII para Sage50 específico para Araba 
    /// </summary>
    [ComVisible(true), Guid("98D59FD9-B0BE-445F-895D-742B9591E9C0"), ProgId("CallaBex_SII_S50c.SiiServicesArabaSage50"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(CallaBex.SII.Interfaces.Services.ISiiServices))]
    public class SiiServicesArabaSage50 : SiiServices
    {
        /// <summary>
        /// COM activation by ProgId needs a public parameterless constructor, and this one adds
        /// nothing to the base constructor.
        /// </summary>
        public SiiServicesArabaSage50() { }

        /// <summary>
        /// Kept out of the COM view of the class, so COM clients cannot call this override
        /// directly.
        /// </summary>
        [ComVisible(false)]
        protected override CallaBex.SII.Interfaces.IPluginManager BindPlugin()
        {
            // Each call creates a new plugin instance.
            return new ArabaForalPlugin();
        }

    }

    /// <summary>
    /// Servicios SII para Sage50 específico para Bizkaia 
    /// </summary>
    [ComVisible(true), Guid("363FB514-D8F3-4B8A-AC04-39780F36D91C"), ProgId("CallaBex_SII_S50c.SiiServicesBizkaiaSage50"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(CallaBex.SII.Interfaces.Services.ISiiServices))]
    public class SiiServicesBizkaiaSage50 : SiiServices
    {
        /// <summary>
        /// Same shape as the Araba class. Changing the Guid or ProgId here changes the identity
        /// that COM clients register and create.
        /// </summary>
        public SiiServicesBizkaiaSage50() { }

        [ComVisible(false)]
        protected override CallaBex.SII.Interfaces.IPluginManager BindPlugin()
        {
            // The only behavioural difference from the Araba class is this plugin type.
            return new BizkaiaForalPlugin();
        }

    }

    /// <summary>
    /// Servicios SII para Sage50 específico para Gipuzkoa 
    /// </summary>
    [ComVisible(true), Guid("2A446EA5-A892-48E4-92AE-7A022B5F422B"), ProgId("CallaBex_SII_S50c.SiiServicesGipuzkoaSage50"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(CallaBex.SII.Interfaces.Services.ISiiServices))]
    public class SiiServicesGipuzkoaSage50 : SiiServices
    {
        public SiiServicesGipuzkoaSage50() { }

        /// <summary>
        /// As in the other regional classes, this override stays hidden from COM.
        /// </summary>
        [ComVisible(false)]
        protected override CallaBex.SII.Interfaces.IPluginManager BindPlugin()
        {
            // Gipuzkoa gets its own plugin type here and in the SOAP class below.
            return new GipuzkoaForalPlugin();
        }

    }
       
    /// <summary>
    /// Servicios SII para Sage50 específico para Araba 
    /// </summary>
    [ComVisible(true), Guid("5FAC726D-2369-42E3-91AE-510508D57690"), ProgId("CallaBex_SII_S50c.SiiServicesSoapArabaSage50"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(CallaBex.SII.Interfaces.Services.ISiiServicesXmlSoap))]
    public class SiiServicesSoapArabaSage50 : SiiServicesXmlSoap
    {
        /// <summary>
        /// The SOAP variants pair the XML SOAP base with the same regional plugins. Their summaries
        /// match the non-SOAP classes, and only the ProgId, which contains Soap, tells them apart.
        /// </summary>
        public SiiServicesSoapArabaSage50() { }

        [ComVisible(false)]
        protected override CallaBex.SII.Interfaces.IPluginManager BindPlugin()
        {
            // Same plugin type as SiiServicesArabaSage50, so both Araba flavours bind to one
            // regional plugin.
            return new ArabaForalPlugin();
        }

    }

    /// <summary>
    /// Servicios SII para Sage50 específico para Bizkaia 
    /// </summary>
    [ComVisible(true), Guid("EA542217-AA3B-4645-BC5A-C5E44B367C04"), ProgId("CallaBex_SII_S50c.SiiServicesSoapBizkaiaSage50"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(CallaBex.SII.Interfaces.Services.ISiiServicesXmlSoap))]
    public class SiiServicesSoapBizkaiaSage50 : SiiServicesXmlSoap
    {
        public SiiServicesSoapBizkaiaSage50() { }

        [ComVisible(false)]
        protected override CallaBex.SII.Interfaces.IPluginManager BindPlugin()
        {
            // Matches the plugin returned by SiiServicesBizkaiaSage50.
            return new BizkaiaForalPlugin();
        }

    }

    /// <summary>
    /// Servicios SII para Sage50 específico para Gipuzkoa 
    /// </summary>
    [ComVisible(true), Guid("EA83478C-312E-4B4C-ACF3-014E467082A6"), ProgId("CallaBex_SII_S50c.SiiServicesSoapGipuzkoaSage50"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(CallaBex.SII.Interfaces.Services.ISiiServicesXmlSoap))]
    public class SiiServicesSoapGipuzkoaSage50 : SiiServicesXmlSoap
    {
        public SiiServicesSoapGipuzkoaSage50() { }

        [ComVisible(false)]
        protected override CallaBex.SII.Interfaces.IPluginManager BindPlugin()
        {
            // Matches the plugin returned by SiiServicesGipuzkoaSage50.
            return new GipuzkoaForalPlugin();
        }

    }
}
