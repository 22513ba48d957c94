/*
 * Exposes eight COM-creatable classes that differ only in the base class they extend and the
 * plugin manager they bind. Four extend SiiServicesV_1_1 and expose events through ISiiServices.
 * The four under the web services banner extend SiiServicesXmlSoapV_1_1 and expose events through
 * ISiiServicesXmlSoap. Each regional plugin type is bound by one class in each group, so both
 * classes for a region share a plugin type and take all other behaviour from their base.
 */
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using System;
using System.Runtime.InteropServices;
using CallaBex.SII.V_1_1;
using CallaBex.SII.V_1_1.PluginManager;

namespace CallaBex.SII.HB.V_1_1.Forales
{
    /// <summary>
    /// ClassInterfaceType.None suppresses the generated class interface, so COM clients reach this
    /// object only through the interfaces it implements. The Guid and ProgId are its registry
    /// identity, and changing either breaks clients registered against the old values.
    /// </summary>
    [ComVisible(true)]
    [Guid("6E025977-C052-4E5F-9275-06468FF9B00A")]
    [ProgId("CallaBex_SII_HB.V_1_1.SiiServicesCanariasHb")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesCanariasHb :SiiServicesV_1_1
    {
        /// <summary>
        /// COM activation needs a public parameterless constructor, so removing this one stops the
        /// class from being created through its ProgId.
        /// </summary>
        public SiiServicesCanariasHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Each call creates a new plugin manager, and nothing is cached here.
            // ComVisible(false) keeps this override out of the COM surface.
            return new CanariasForalPluginV_1_1();
        }
    }

    /// <summary>
    /// Follows the same pattern as the Canarias class. Every class in this file needs its own Guid
    /// and ProgId, or registering one overwrites the other.
    /// </summary>
    [ComVisible(true)]
    [Guid("227D32AB-6C7C-44A3-ABB8-83CAE1EB0231")]
    [ProgId("CallaBex_SII_HB.V_1_1.SiiServicesBizkaiaHb")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesBizkaiaHb : SiiServicesV_1_1
    {
        public SiiServicesBizkaiaHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Binds the Bizkaia plugin, and the SOAP Bizkaia class below returns the same type.
            return new BizkaiaForalPluginV_1_1();
        }
    }

    [ComVisible(true)]
    [Guid("7F614A05-46AF-4CBB-BF02-0AF314DA3940")]
    [ProgId("CallaBex_SII_HB.V_1_1.SiiServicesArabaHb")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesArabaHb : SiiServicesV_1_1
    {
        public SiiServicesArabaHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Binds the Araba plugin, which the SOAP Araba class also uses.
            return new ArabaForalPluginV_1_1();
        }
    }

    [ComVisible(true)]
    [Guid("8647B0D6-39B9-406B-BA00-656DC2EEDB3F")]
    [ProgId("CallaBex_SII_HB.V_1_1.SiiServicesGipuzkoaHb")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesGipuzkoaHb : SiiServicesV_1_1
    {
        public SiiServicesGipuzkoaHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Binds the Gipuzkoa plugin, which the SOAP Gipuzkoa class also uses.
            return new GipuzkoaForalPluginV_1_1();
        }
    }

///-----------------------------------------------------------
/// SERVICIOS WEB ----------------------------------------------
/// ----------------------------------------------------------
    [ComVisible(true)]
    [Guid("7BFB0340-AA1C-4706-A707-FB37CDE82BCC")]
    [ProgId("CallaBex_SII_HB.V_1_1.SiiServicesSoapCanariasHb")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapCanariasHb : SiiServicesXmlSoapV_1_1
    {
        /// <summary>
        /// This class exposes its events through ISiiServicesXmlSoap rather than ISiiServices,
        /// because it derives from SiiServicesXmlSoapV_1_1.
        /// </summary>
        public SiiServicesSoapCanariasHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Returns the same plugin type as SiiServicesCanariasHb, so the two Canarias classes
            // differ only through their base class.
            return new CanariasForalPluginV_1_1();
        }
    }

    /// <summary>
    /// Its ProgId differs from the plain Bizkaia class only by the Soap infix, so late-bound
    /// callers choose the service flavour by name.
    /// </summary>
    [ComVisible(true)]
    [Guid("B1F247D8-DA4E-4661-9F5A-DDFCF5D0C6B0")]
    [ProgId("CallaBex_SII_HB.V_1_1.SiiServicesSoapBizkaiaHb")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapBizkaiaHb : SiiServicesXmlSoapV_1_1
    {
        public SiiServicesSoapBizkaiaHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new BizkaiaForalPluginV_1_1();
        }
    }

    [ComVisible(true)]
    [Guid("6C134CC4-0C48-41F1-8CD6-A06B85588E3F")]
    [ProgId("CallaBex_SII_HB.V_1_1.SiiServicesSoapArabaHb")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapArabaHb : SiiServicesXmlSoapV_1_1
    {
        public SiiServicesSoapArabaHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new ArabaForalPluginV_1_1();
        }
    }

    [ComVisible(true)]
    [Guid("6B97B328-4EE4-4351-A362-44980CCC0F21")]
    [ProgId("CallaBex_SII_HB.V_1_1.SiiServicesSoapGipuzkoaHb")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapGipuzkoaHb : SiiServicesXmlSoapV_1_1
    {
        public SiiServicesSoapGipuzkoaHb() { }

        ///<summary>
        /// Asocia un plugin a la Dll actual
        /// </summary>
        ///<returns></returns>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Returns the same plugin type as SiiServicesGipuzkoaHb, completing the pairing of one
            // plain and one SOAP class per region.
            return new GipuzkoaForalPluginV_1_1();
        }
    }

}
