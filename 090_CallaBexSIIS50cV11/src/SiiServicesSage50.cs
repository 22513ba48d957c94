/*
 * Registers two COM entry points that bind the general PluginV_1_1 rather than a regional plugin
 * type. One derives from SiiServicesV_1_1 and the other from SiiServicesXmlSoapV_1_1. Neither
 * holds state, and they differ only in base class, source interface, GUID and ProgId.
 */
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.V_1_1;
using CallaBex.SII.V_1_1.PluginManager;


namespace CallaBex.SII.S50c.V_1_1
{
    /// <summary>
    /// The CLSID and ProgId here must not collide with the regional classes, because COM resolves
    /// creation requests by these values alone.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E05ED062-5D09-4D49-A400-C9B5E4D53F2C")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50c.SiiServicesSage50.V_1_1")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServices))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SiiServicesSage50 : SiiServicesV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
		protected override IPluginManager BindPlugin()
        {
            // Creates a new PluginV_1_1 for every call, with nothing cached, and is kept out of
            // COM exposure by ComVisible(false).
            return new PluginV_1_1();
        }        
    }
    #region Implementación de ISiiServicesXmlSoap
    [System.Runtime.InteropServices.GuidAttribute("722DF0E6-982A-4FE4-81FC-87120F9C2904")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgIdAttribute("CallaBex_SII_S50c.SiiServicesSoapSage50.V_1_1")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [System.Runtime.InteropServices.ComVisible(true)]
	public class SiiServicesSoapSage50: SiiServicesXmlSoapV_1_1
    {
        [System.Runtime.InteropServices.ComVisible(false)]
		protected override IPluginManager BindPlugin()
        {
            return new PluginV_1_1();
        }
    }
    #endregion
}
