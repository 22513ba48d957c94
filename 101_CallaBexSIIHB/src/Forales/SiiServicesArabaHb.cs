using System;
using CallaBex.SII.Interfaces;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.PluginManager;

namespace CallaBex.SII.HB.Forales
{
    /// <summary>
    /// COM entry point for Araba submissions. It inherits every exposed method and only overrides
    /// which plugin handles the request.
    /// </summary>
    [ProgId("CallaBex_SII_HB.SiiServicesArabaHb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [Guid("2AC3025D-4FFB-4B09-9E84-AA00FDDCD41C")]
    public class SiiServicesArabaHb : SiiServices
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public SiiServicesArabaHb()
            : base()
        {
        }

        /// <summary>
        /// Method which is used for binding the plugin : Araba Foral Plugin
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Binds the Araba plugin. Returning a different plugin here would silently route
            // submissions to the wrong treasury.
            return new CallaBex.SII.PluginManager.ArabaForalPlugin();
        }
    }
}
