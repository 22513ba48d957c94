using System;
using CallaBex.SII.Interfaces;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.PluginManager;

namespace CallaBex.SII.HB.Forales
{
    /// <summary>
    /// COM entry point for Gipuzkoa submissions. It differs from the base service only in the
    /// plugin it binds. The Guid must differ from every other variant.
    /// </summary>
    [ProgId("CallaBex_SII_HB.SiiServicesGipuzkoaHb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [Guid("CAF51402-800B-470D-814F-437A85E61B3C")]
    public class SiiServicesGipuzkoaHb : SiiServices
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public SiiServicesGipuzkoaHb()
            : base()
        {
        }

        /// <summary>
        /// Method which is used for binding the plugin : Gipuzkoa Foral Plugin
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // A new plugin instance is returned on each call, so no state is shared between
            // service objects through this method.
            return new CallaBex.SII.PluginManager.GipuzkoaForalPlugin();
        }
    }
}
