/*
 * Provides the two COM-creatable entry points that have no regional variant, one on the
 * SiiServicesV_1_1 base and one on the SiiServicesXmlSoapV_1_1 base, and both bind the generic
 * PluginV_1_1 plugin manager.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.V_1_1.PluginManager;

namespace CallaBex.SII.S200c.V_1_1
{
    /// <summary>
    /// This ProgId puts the version suffix after the class name, unlike the regional classes in the
    /// Forales namespace, so clients must use this exact string.
    /// </summary>
    [ComVisible(true)]
    [Guid("A2869BCE-022C-4BA1-857D-C78A8FD5B0D3")]
    [ProgId("CallaBex_SII_S200C.SiiServicesSage200.V_1_1")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSage200 : CallaBex.SII.V_1_1.SiiServicesV_1_1
    {
        #region Constructors
        public SiiServicesSage200() : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.V_1_1.PluginManager.PluginV_1_1();
        }
    }


    [ComVisible(true)]
    [Guid("17264946-1B1D-4D34-803B-1DA57B815F69")]
    [ProgId("CallaBex_SII_S200C.SiiServicesSoapSage200.V_1_1")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapSage200 : CallaBex.SII.V_1_1.SiiServicesXmlSoapV_1_1
    {
        #region Constructors
        public SiiServicesSoapSage200() : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Same plugin type as SiiServicesSage200, so both transports share one plugin
            // behaviour.
            return new CallaBex.SII.V_1_1.PluginManager.PluginV_1_1();
        }
    }
}
