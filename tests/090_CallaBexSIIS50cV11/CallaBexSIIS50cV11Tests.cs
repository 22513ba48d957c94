using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSII;
using Xunit;

namespace Tests.CallaBexSIIS50cV11
{
    public class CallaBexSIIS50cV11Tests
    {
        [Fact]
        public void EachServiceClass_BindsThePluginOfItsTaxAgencyAndVersion()
        {
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.SiiServicesSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.SiiServicesSoapSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesCanariasSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias", VersionSiiLocatorType.Item11Canarias);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesArabaSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesBizkaiaSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Bizkaia", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesGipuzkoaSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesSoapCanariasSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias", VersionSiiLocatorType.Item11Canarias);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesSoapArabaSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesSoapBizkaiaSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Bizkaia", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesSoapGipuzkoaSage50(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa", VersionSiiLocatorType.Item11);
        }
    }
}
