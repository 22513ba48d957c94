/*
 * Gives the SOAP SII services their own COM identity and attaches the Gipuzkoa foral plugin by
 * overriding BindPlugin, with all remaining behaviour inherited from SiiServicesXmlSoap.
 */
using System;
using CallaBex.SII.Interfaces;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.PluginManager;

namespace CallaBex.SII.HB.Forales
{
    /// <summary>
    /// COM clients create this class through its ProgId and GUID, so changing either one breaks
    /// every client already registered against it.
    /// </summary>
    [ProgId("CallaBex_SII_HB.SiiServicesSoapGipuzkoaHb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [Guid("0935CA6B-AEBF-4536-A5BB-4CB09EA4130F")]
    public class SiiServicesSoapGipuzkoaHb : SiiServicesXmlSoap
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public SiiServicesSoapGipuzkoaHb()
            : base()
        {
        }

        /// <summary>
        /// Method which is used for binding the plugin : Gipuzkoa Foral Plugin
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.PluginManager.GipuzkoaForalPlugin();
        }
    }
}
