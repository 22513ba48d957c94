/*
 * Exposes eight COM-creatable classes, one for each pairing of a regional plugin (Canarias, Araba,
 * Bizkaia, Gipuzkoa) with either the SiiServicesV_1_1 base or the SiiServicesXmlSoapV_1_1 base.
 * None of the classes adds behaviour of its own. Each only overrides BindPlugin to give the base
 * class a new regional plugin manager, so all service logic lives in the base and the plugin. The
 * SOAP and non-SOAP classes for the same region return the same plugin type. They differ only in
 * their base class and in the event interface they declare to COM.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.V_1_1.PluginManager;


namespace CallaBex.SII.S200c.V_1_1.Forales
{
    /// <summary>
    /// The Guid is the COM class id and the ProgId is the name clients create the class by. Both
    /// must stay unique across every class here and unchanged once registered, or existing clients
    /// stop finding the class. ClassInterfaceType.None generates no class interface, so COM callers
    /// reach only the interfaces the class implements. ComSourceInterfaces names ISiiServices as
    /// its COM event interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("2CD5515D-16B3-40B5-89AE-4992EE0FF2E7")]
    [ProgId("CallaBex_SII_S200C.V_1_1.SiiServicesCanariasSage200")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesCanariasSage200 : CallaBex.SII.V_1_1.SiiServicesV_1_1
    {
        #region Constructors
        /// <summary>
        /// COM activation needs this public parameterless constructor, and it only runs the base
        /// constructor.
        /// </summary>
        public SiiServicesCanariasSage200()
            : base()
        {
        }
        #endregion
        /// <summary>
        /// Hidden from COM so the hook stays internal to .NET, and it returns a new Canarias plugin
        /// on each call.
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.V_1_1.PluginManager.CanariasForalPluginV_1_1();
        }
    }



    /// <summary>
    /// Same shape as the Canarias class, differing only in its Guid, ProgId and the Araba plugin it
    /// binds.
    /// </summary>
    [ComVisible(true)]
    [Guid("C57D8DE9-7AFE-432E-9D99-E0A2602E6DBF")]
    [ProgId("CallaBex_SII_S200C.V_1_1.SiiServicesArabaSage200")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesArabaSage200 : CallaBex.SII.V_1_1.SiiServicesV_1_1
    {
        #region Constructors
        public SiiServicesArabaSage200()
            : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.V_1_1.PluginManager.ArabaForalPluginV_1_1();
        }
    }

    [ComVisible(true)]
    [Guid("66AEC93B-75D1-49D1-AEA7-B740C6913846")]
    [ProgId("CallaBex_SII_S200C.V_1_1.SiiServicesBizkaiaSage200")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesBizkaiaSage200 : CallaBex.SII.V_1_1.SiiServicesV_1_1
    {
        #region Constructors
        public SiiServicesBizkaiaSage200()
            : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.V_1_1.PluginManager.BizkaiaForalPluginV_1_1();
        }
    }


    [ComVisible(true)]
    [Guid("17BABE67-AC80-44D3-86B1-06DCB473678B")]
    [ProgId("CallaBex_SII_S200C.V_1_1.SiiServicesGipuzkoaSage200")]
    [ComSourceInterfaces(typeof(ISiiServices))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesGipuzkoaSage200 : CallaBex.SII.V_1_1.SiiServicesV_1_1
    {
        #region Constructors
        public SiiServicesGipuzkoaSage200()
            : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.V_1_1.PluginManager.GipuzkoaForalPluginV_1_1();
        }
    }







    /// <summary>
    /// SOAP variant for Canarias. It derives from SiiServicesXmlSoapV_1_1 and declares
    /// ISiiServicesXmlSoap as its COM event interface, yet binds the same plugin type as
    /// SiiServicesCanariasSage200.
    /// </summary>
    [ComVisible(true)]
    [Guid("F125FC79-A2D6-4A93-9708-463F6932D356")]
    [ProgId("CallaBex_SII_S200C.V_1_1.SiiServicesSoapCanariasSage200")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapCanariasSage200 : CallaBex.SII.V_1_1.SiiServicesXmlSoapV_1_1
    {
        #region Constructors
        public SiiServicesSoapCanariasSage200()
            : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.V_1_1.PluginManager.CanariasForalPluginV_1_1();
        }
    }



    [ComVisible(true)]
    [Guid("4A0E160E-7F7B-4EFB-B5E9-ACA5168157BA")]
    [ProgId("CallaBex_SII_S200C.V_1_1.SiiServicesSoapArabaSage200")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapArabaSage200 : CallaBex.SII.V_1_1.SiiServicesXmlSoapV_1_1
    {
        #region Constructors
        public SiiServicesSoapArabaSage200() : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.V_1_1.PluginManager.ArabaForalPluginV_1_1();
        }
    }

    [ComVisible(true)]
    [Guid("D07C315C-C779-4F58-A4C4-7AF5D05E1E5F")]
    [ProgId("CallaBex_SII_S200C.V_1_1.SiiServicesSoapBizkaiaSage200")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapBizkaiaSage200 : CallaBex.SII.V_1_1.SiiServicesXmlSoapV_1_1
    {
        #region Constructors
        public SiiServicesSoapBizkaiaSage200()
            : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new CallaBex.SII.V_1_1.PluginManager.BizkaiaForalPluginV_1_1();
        }
    }


    /// <summary>
    /// Last of the SOAP variants. Like every other class here, its Guid and ProgId must not be
    /// reused by a new class.
    /// </summary>
    [ComVisible(true)]
    [Guid("553A6C80-A89B-4C3E-A273-69D3079A408E")]
    [ProgId("CallaBex_SII_S200C.V_1_1.SiiServicesSoapGipuzkoaSage200")]
    [ComSourceInterfaces(typeof(ISiiServicesXmlSoap))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SiiServicesSoapGipuzkoaSage200 : CallaBex.SII.V_1_1.SiiServicesXmlSoapV_1_1
    {
        #region Constructors
        public SiiServicesSoapGipuzkoaSage200()
            : base()
        {
        }
        #endregion
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            // Returns a new Gipuzkoa plugin instance on each call, the same type bound by
            // SiiServicesGipuzkoaSage200.
            return new CallaBex.SII.V_1_1.PluginManager.GipuzkoaForalPluginV_1_1();
        }
    }
}
