/*
 * Exposes eight COM-creatable service classes, in pairs for the Canarias, Araba, Bizkaia and
 * Gipuzkoa plugin types. In each pair, one class derives from SiiServicesV_1_1 and the other from
 * SiiServicesXmlSoapV_1_1. No class holds state. The only code each one has is a BindPlugin
 * override that returns a new plugin manager of its pair's type. So the two classes of a pair
 * differ only in base class, source interface, GUID and ProgId. COM clients choose a variant by
 * ProgId or GUID, so these must stay distinct across the assembly and unchanged once registered.
 */
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.V_1_1;
using CallaBex.SII.V_1_1.PluginManager;


namespace CallaBex.SII.S50c.V_1_1.Forales
{  
    /// <summary>
    /// The GUID becomes the CLSID and the ProgId the creation name under which this class is
    /// registered. Changing either breaks clients that already create it by the old value.
    /// ClassInterfaceType.None stops .NET from generating a class interface, so COM callers reach
    /// the object only through interfaces it implements, with ISiiServices listed as the source
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("06EA49E6-37A5-42B9-BB59-564B7D250333")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50C.V_1_1.SiiServicesCanariasSage50")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServices))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SiiServicesCanariasSage50 : SiiServicesV_1_1
    {
        /// <summary>
        /// ComVisible(false) keeps this override out of what COM sees. Each call builds a new
        /// CanariasForalPluginV_1_1 and nothing is cached here, so sharing one instance across
        /// calls would need a field.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CanariasForalPluginV_1_1();
        }
    }
    /// <summary>
    /// This is the same pattern as the Canarias class but with its own GUID and ProgId. Reusing a
    /// sibling's GUID would make the two registrations overwrite each other.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9143C6CD-9DE0-4E98-810C-73D319BDF762")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50C.V_1_1.SiiServicesArabaSage50")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServices))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SiiServicesArabaSage50 : SiiServicesV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Returns a fresh ArabaForalPluginV_1_1 on every call, with no instance kept by this
            // class.
            return new ArabaForalPluginV_1_1();
        }
    }
    /// <summary>
    /// This class follows the same COM pattern and binds the Bizkaia plugin type.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D556EC16-246E-4999-9B74-CB2379A1F78B")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50C.V_1_1.SiiServicesBizkaiaSage50")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServices))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SiiServicesBizkaiaSage50 : SiiServicesV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new BizkaiaForalPluginV_1_1();
        }
    }
    /// <summary>
    /// This class follows the same COM pattern and binds the Gipuzkoa plugin type. Its GUID must
    /// stay unique, like those of the classes above.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D42641A8-C34D-47E9-8664-3069F809109C")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50c.V_1_1.SiiServicesGipuzkoaSage50")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServices))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SiiServicesGipuzkoaSage50 : SiiServicesV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new GipuzkoaForalPluginV_1_1();
        }
    }
    #region Implementación de ISiiServicesXmlSoap
    /// <summary>
    /// These SOAP variants mirror the four classes above, with SiiServicesXmlSoapV_1_1 as base and
    /// ISiiServicesXmlSoap as source interface. Each one needs a GUID and ProgId distinct from its
    /// ISiiServices counterpart even though both bind the same plugin type.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DDCAD71A-FA4D-4C70-BB97-758FA524AAEA")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50C.V_1_1.SiiServicesSoapCanariasSage50")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SiiServicesSoapCanariasSage50 : SiiServicesXmlSoapV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Binds the same plugin type as SiiServicesCanariasSage50, so both interfaces of a
            // region are backed by the same plugin type.
            return new CanariasForalPluginV_1_1();
        }
    }
    [System.Runtime.InteropServices.GuidAttribute("9B7BC472-0789-4FA4-8586-F82792259E71")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50C.V_1_1.SiiServicesSoapArabaSage50")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SiiServicesSoapArabaSage50 : SiiServicesXmlSoapV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new ArabaForalPluginV_1_1();
        }
    }
    [System.Runtime.InteropServices.GuidAttribute("2028E6E5-2B0A-4B4F-8FFA-0CB533A74175")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50C.V_1_1.SiiServicesSoapBizkaiaSage50")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SiiServicesSoapBizkaiaSage50 : SiiServicesXmlSoapV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new BizkaiaForalPluginV_1_1();
        }
    }
    [System.Runtime.InteropServices.GuidAttribute("B9700C33-FB0E-4D4B-B7C8-31C01F574F46")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50c.V_1_1.SiiServicesSoapGipuzkoaSage50")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [System.Runtime.InteropServices.ComVisible(true)]
	public class SiiServicesSoapGipuzkoaSage50 : SiiServicesXmlSoapV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Like the other overrides, this one is hidden from COM and returns a new instance on
            // each call.
            return new GipuzkoaForalPluginV_1_1();
        }
    }
    #endregion
}
