using System;
using System.IO;
using CallaBex.SII;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Enum;
using Xunit;

namespace Tests.CallaBexSII
{
    public class CallaBexSIITests
    {
        private static readonly string ConfigFile = typeof(SiiServices).Assembly.Location + ".config";

        private static void WriteConfigFile(string endpoint)
        {
            File.WriteAllText(ConfigFile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                "<add key=\"EndpointSuministroFactEmitidas\" value=\"" + endpoint + "\" />" +
                "<add key=\"TraceMode\" value=\"Off\" />" +
                "</appSettings></configuration>");
        }

        private sealed class ProbeSiiServices : SiiServices
        {
            public ISiiConfig Union { get { return ConfigUnion; } }
        }

        [Fact]
        public void CreateConfig_ReadsTheLibrarySettingsFile_AndEndpointsAreSelectedByName()
        {
            WriteConfigFile("http://127.0.0.1:8443/fe");
            try
            {
                ISiiConfig config = new SiiServices().CreateConfig();

                Assert.Equal("http://127.0.0.1:8443/fe", config.EndpointSuministroFactEmitidas);
                Assert.Equal("http://127.0.0.1:8443/fe", config.SelectEndpoint("EndpointSuministroFactEmitidas"));
                Assert.Null(config.EndpointSuministroFactRecibidas);
                Assert.Null(config.SelectEndpoint("NoSuchEndpoint"));
            }
            finally
            {
                File.Delete(ConfigFile);
            }
        }

        [Fact]
        public void InitializeConfig_BindsTheStatePlugin_JoinsCallerSettingsOverTheFile_AndStopsAtTheWebReferences()
        {
            SiiWebReferencesStandIn.Install();
            WriteConfigFile("http://127.0.0.1:8443/fe");
            try
            {
                var services = new ProbeSiiServices();
                ISiiConfig mine = services.CreateConfig();
                mine.EndpointSuministroFactEmitidas = null;
                mine.EndpointSuministroFactRecibidas = "http://127.0.0.1:8443/fr";

                Exception stop = Record.Exception(() => services.InitializeConfig("thumbprint", mine));

                Assert.Equal(VersionSiiLocatorType.Item10, services.PluginManager.VersionLocatorSii);
                Assert.Equal("CallaBex.SII.Infrastructure.WebReferences", services.PluginManager.WebReferencesPlugin.Namespace);
                Assert.Equal("http://127.0.0.1:8443/fe", services.Union.EndpointSuministroFactEmitidas);
                Assert.Equal("http://127.0.0.1:8443/fr", services.Union.EndpointSuministroFactRecibidas);
                Assert.Equal("thumbprint", services.CertificationKey);
                Assert.NotNull(services.EnumParser);
                // Where it stops: the first serializer the state web-reference plugin lacks.
                Assert.Contains("AltaCobrosEmitidasXmlSerializer", stop.Message);
            }
            finally
            {
                File.Delete(ConfigFile);
            }
        }

        [Fact]
        public void EnumParser_ReadsTheValueAsTheSiiWritesIt()
        {
            SiiWebReferencesStandIn.Install();
            var services = new SiiServices();
            Record.Exception(() => services.Initialize("thumbprint"));

            Assert.Equal(VersionSiiLocatorType.Item11, services.EnumParser.Parse(typeof(VersionSiiLocatorType), "1.1"));
            Assert.Equal(ClaveTipoFacturaType.F1, services.EnumParser.ParseString("CallaBex.SII.Interfaces.Enum.ClaveTipoFacturaType", "F1"));
            Assert.Throws<ArgumentException>(() => services.EnumParser.Parse(typeof(VersionSiiLocatorType), "9.9"));
        }
    }
}
