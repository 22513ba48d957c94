using System;
using CallaBex.SII.Interfaces;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.PluginManager;

namespace CallaBex.SII.HB.Forales
{
    /// <summary>
    /// COM entry point for Bizkaia submissions. The registered ProgId and Guid must stay unique and
    /// unchanged, or existing callers stop resolving this class.
    /// </summary>
    [ProgId("CallaBex_SII_HB.SiiServicesBizkaiaHb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [Guid("59E26AEB-B9B4-41F8-9BBB-93F2BABD9BE2")]
    public class SiiServicesBizkaiaHb : SiiServices
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public SiiServicesBizkaiaHb()
            : base()
        {
        }

        /// <summary>
        /// Method which is used for binding the plugin : Bizkaia Foral Plugin
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Hidden from COM so that plugin selection stays internal. Callers only choose the
            // region through the ProgId they instantiate.
            return new CallaBex.SII.PluginManager.BizkaiaForalPlugin();
        }
    }
}
