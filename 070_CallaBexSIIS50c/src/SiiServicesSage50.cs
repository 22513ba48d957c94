/*
 * Exposes the SiiServices base to COM under its own Guid and ProgId. Because it does not override
 * BindPlugin, this class chooses no regional plugin.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.S50c
{
    /// <summary>
    /// Servicios SII para Sage50. 
    /// </summary>
    [ComVisible(true), Guid("FAA3BB0B-9454-41CD-8D2E-17BE871C015B"), ProgId("CallaBex_SII_S50c.SiiServicesSage50"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(CallaBex.SII.Interfaces.Services.ISiiServices))]
    public class SiiServicesSage50 : SiiServices
    {
        public SiiServicesSage50() { }
    }
}
