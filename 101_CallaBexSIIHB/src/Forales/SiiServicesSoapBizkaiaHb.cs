/*
 * Gives the SOAP SII services a separate COM identity and ties them to the Bizkaia foral plugin
 * through the BindPlugin override, leaving all remaining behaviour to SiiServicesXmlSoap.
 */
using System;
using CallaBex.SII.Interfaces;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.PluginManager;

namespace CallaBex.SII.HB.Forales
{
    /// <summary>
    /// Existing COM registrations and callers rely on this ProgId and GUID, so neither can change
    /// without breaking them.
    /// </summary>
    [ProgId("CallaBex_SII_HB.SiiServicesSoapBizkaiaHb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [Guid("6BFFF3CB-E70B-4D74-A0FA-2C78E2BBB010")]
    public class SiiServicesSoapBizkaiaHb : SiiServicesXmlSoap
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public SiiServicesSoapBizkaiaHb()
            : base()
        {
        }

        /// <summary>
        /// Method which is used for binding the plugin : Bizkaia Foral Plugin
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.PluginManager.BizkaiaForalPlugin();
        }
    }
}
