/*
 * Provides the same three plugin bindings as the SiiServices variants, but over
 * SiiServicesXmlSoap, with ISiiServicesXmlSoap declared as the COM event source interface. Each
 * class needs its own GUID and ProgId, distinct from the SiiServices variants, because COM
 * registration keys a creatable class by them and a repeated value would overwrite another
 * registration.
 */
using System;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using System.Runtime.InteropServices;

namespace CallaBex.SII.S200c.Forales
{
    [Guid("D93D22A3-E70C-4863-BA69-0DBF1DA8BF2A"),
	ClassInterface(ClassInterfaceType.None),
	ComSourceInterfaces(typeof (ISiiServicesXmlSoap)),
	ProgId("CallaBex_SII_S200C.SiiServicesSoapArabaSage200"),
	ComVisible(true)]
    public class SiiServicesSoapArabaSage200 : SiiServicesXmlSoap
    {
        /// <summary>
        /// COM can only create the class through a public parameterless constructor, so this one
        /// must stay.
        /// </summary>
        public SiiServicesSoapArabaSage200() : base() { }

        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new PluginManager.ArabaForalPlugin();
        }
    }

    [Guid("5BFA3778-BF09-4CF2-8600-B8E5CFAEF291"),
    ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(ISiiServicesXmlSoap)),
    ProgId("CallaBex_SII_S200C.SiiServicesSoapBizkaiaSage200"),
    ComVisible(true)]
    public class SiiServicesSoapBizkaiaSage200 : SiiServicesXmlSoap
    {
        public SiiServicesSoapBizkaiaSage200() : base() { }

        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new PluginManager.BizkaiaForalPlugin();
        }
    }

    [Guid("2CE40248-DB09-4EA5-AD8D-AA89234AA85A"),
    ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(ISiiServicesXmlSoap)),
    ProgId("CallaBex_SII_S200C.SiiServicesSoapGipuzkoaSage200"),
    ComVisible(true)]
    public class SiiServicesSoapGipuzkoaSage200 : SiiServicesXmlSoap
    {
        public SiiServicesSoapGipuzkoaSage200() : base() { }

        /// <summary>
        /// Returns a new instance on every call; nothing is cached here.
        /// </summary>
        [ComVisible(false)]
        protected override IPluginManager BindPlugin()
        {
            return new PluginManager.GipuzkoaForalPlugin();
        }
    }
}
