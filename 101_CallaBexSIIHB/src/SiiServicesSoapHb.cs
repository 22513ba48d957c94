/*
 * Exposes SiiServicesXmlSoap to COM under its own ProgId and GUID with no overrides, so its plugin
 * binding comes unchanged from the base class.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Services;
namespace CallaBex.SII.HB
{
    [Guid("925C9E2C-CD7A-4A59-8EA8-E1331CD7193E")]
    [ProgId("CallaBex_SII_HB.SiiServicesSoapHb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    public class SiiServicesSoapHb : SiiServicesXmlSoap
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public SiiServicesSoapHb() : base()
        {
        }
    }
}
