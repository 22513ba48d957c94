using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSII;
using Xunit;

namespace Tests.CallaBexSIIS200cV11
{
    public class CallaBexSIIS200cV11Tests
    {
        [Fact]
        public void EachServiceClass_BindsThePluginOfItsTaxAgencyAndVersion()
        {
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.SiiServicesSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.SiiServicesSoapSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.Forales.SiiServicesCanariasSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias", VersionSiiLocatorType.Item11Canarias);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.Forales.SiiServicesArabaSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.Forales.SiiServicesBizkaiaSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Bizkaia", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.Forales.SiiServicesGipuzkoaSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.Forales.SiiServicesSoapCanariasSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias", VersionSiiLocatorType.Item11Canarias);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.Forales.SiiServicesSoapArabaSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.Forales.SiiServicesSoapBizkaiaSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Bizkaia", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.V_1_1.Forales.SiiServicesSoapGipuzkoaSage200(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa", VersionSiiLocatorType.Item11);
        }
    }
}
