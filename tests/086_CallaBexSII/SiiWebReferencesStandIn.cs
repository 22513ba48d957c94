using System;
using System.Reflection;
using CallaBex.SII.Domain.Entities.ValidarNif;

namespace Tests.CallaBexSII
{
    /// <summary>
    /// Test stand-in for a web-reference plugin that is not beside the library:
    /// a request for one of those assemblies is answered with the entities
    /// assembly, which holds none of their classes. A service then binds its plugin and stops at
    /// the first web-reference class it looks up.
    /// </summary>
    internal static class SiiWebReferencesStandIn
    {
        private static bool _installed;

        public static void Install()
        {
            if (_installed)
                return;
            _installed = true;
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
                new AssemblyName(e.Name).Name.StartsWith("CallaBex.SII.Infrastructure.WebReferences")
                    ? typeof(NIF).Assembly
                    : null;
        }
    }
}

namespace Tests.CallaBexSII
{
    using CallaBex.SII;
    using CallaBex.SII.Interfaces.Enum;
    using Xunit;

    /// <summary>
    /// Initializes a service as its callers do and checks the plugin it bound: the web-reference
    /// assembly (tax agency) and the SII version. Initialization itself stops at the web
    /// references (see SiiWebReferencesStandIn).
    /// </summary>
    internal static class SiiBinding
    {
        public static void AssertBinds(SiiServicesBase service, string webReferences, VersionSiiLocatorType version)
        {
            SiiWebReferencesStandIn.Install();
            if (service is SiiServices)
                Record.Exception(() => ((SiiServices) service).Initialize("thumbprint"));
            else if (service is SiiServicesXmlSoap)
                Record.Exception(() => ((SiiServicesXmlSoap) service).Initialize());
            else
                Record.Exception(() => ((SiiServicesVNifBase) service).Initialize("thumbprint"));

            Assert.Equal(webReferences, service.PluginManager.WebReferencesPlugin.Namespace);
            Assert.Equal(version, service.PluginManager.VersionLocatorSii);
            Assert.Equal("CallaBex.SII.Domain.Controllers", service.PluginManager.ControllersPlugin.Namespace);
        }
    }
}
