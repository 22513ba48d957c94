/*
 * Gives the SOAP SII services their own COM identity and binds them to the Araba foral plugin by
 * overriding BindPlugin, while every other member comes unchanged from SiiServicesXmlSoap.
 */
using System;
using CallaBex.SII.Interfaces;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.PluginManager;

namespace CallaBex.SII.HB.Forales
{
    /// <summary>
    /// COM clients find this class by its ProgId and GUID, so changing either breaks clients that
    /// already registered or created it.
    /// </summary>
    [ProgId("CallaBex_SII_HB.SiiServicesSoapArabaHb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [Guid("AA6F4F4D-6C30-46F9-9C81-A2F1F81D1860")]
    public class SiiServicesSoapArabaHb : SiiServicesXmlSoap
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public SiiServicesSoapArabaHb()
            : base()
        {
        }

        /// <summary>
        /// Method which is used for binding the plugin : Araba Foral Plugin
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.PluginManager.ArabaForalPlugin();
        }
    }
}
