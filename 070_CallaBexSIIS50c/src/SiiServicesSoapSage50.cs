/*
 * Exposes the XML SOAP base to COM under its own Guid and ProgId. Unlike the foral SOAP classes,
 * it keeps the inherited BindPlugin and binds no regional plugin.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.S50c
{
    /// <summary>
    /// Servicios SII para Sage50. 
    /// </summary>
    [ComVisible(true), Guid("D5F0CA1D-D8F9-4769-91F2-AB71BD50FBA4"), ProgId("CallaBex_SII_S50c.SiiServicesSoapSage50"), ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(CallaBex.SII.Interfaces.Services.ISiiServicesXmlSoap))]
    public class SiiServicesSoapSage50 : SiiServicesXmlSoap
    {
        public SiiServicesSoapSage50() { }
    }
}
