using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.V_1_1;
using CallaBex.SII.V_1_1.PluginManager;

namespace CallaBex.SII.HB.V_1_1
{
    /// <summary>
    /// Implementación de la funcionalidad SII V1.1
    /// </summary>
    [ComVisible(true)]
    [Guid("E7125228-1A10-4976-906F-2E081C5EED40")]
    [ProgId("CallaBex_SII_HB.SiiServicesHb.V_1_1")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesHb : SiiServicesV_1_1
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SiiServicesHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // The general state agency variant differs from the forales classes only in this
            // plugin. Each call builds a new PluginV_1_1, so instances share no plugin state
            // through this method.
            return new PluginV_1_1();
        }

    }

    /// <summary>
    /// Implementación de los servicios web SII V1.1
    /// </summary>
    [ComVisible(true)]
    [Guid("77C228C1-D7A0-4DE2-A761-88D84A87E36B")]
    [ProgId("CallaBex_SII_HB.SiiServicesSoapHb.V_1_1")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapHb : SiiServicesXmlSoapV_1_1
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SiiServicesSoapHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // The SOAP variant binds the same plugin as SiiServicesHb, so both variants reach the
            // same tax office and differ only in the inherited SiiServicesXmlSoapV_1_1 base.
            return new PluginV_1_1();
        }

    }
}
