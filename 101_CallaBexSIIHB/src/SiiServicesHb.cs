/*
 * Exposes SiiServices to COM under its own ProgId and GUID without overriding anything, so it
 * keeps whatever plugin binding the base class supplies.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Services;
namespace CallaBex.SII.HB
{
    [Guid("A6C8D393-FC79-4722-8FA6-7C22F862CA39")]
    [ProgId("CallaBex_SII_HB.SiiServicesHb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISiiServices))]
    public class SiiServicesHb : SiiServices
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public SiiServicesHb() : base()
        {
        }
    }
}
