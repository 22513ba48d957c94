using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSII;
using Xunit;

namespace Tests.CallaBexSIIS50c
{
    public class CallaBexSIIS50cTests
    {
        [Fact]
        public void EachServiceClass_BindsThePluginOfItsTaxAgencyAndVersion()
        {
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.SiiServicesSage50(), "CallaBex.SII.Infrastructure.WebReferences", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.SiiServicesSoapSage50(), "CallaBex.SII.Infrastructure.WebReferences", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.Forales.SiiServicesArabaSage50(), "CallaBex.SII.Infrastructure.WebReferences.Araba", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.Forales.SiiServicesBizkaiaSage50(), "CallaBex.SII.Infrastructure.WebReferences.Bizkaia", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.Forales.SiiServicesGipuzkoaSage50(), "CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.Forales.SiiServicesSoapArabaSage50(), "CallaBex.SII.Infrastructure.WebReferences.Araba", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.Forales.SiiServicesSoapBizkaiaSage50(), "CallaBex.SII.Infrastructure.WebReferences.Bizkaia", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S50c.Forales.SiiServicesSoapGipuzkoaSage50(), "CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa", VersionSiiLocatorType.Item10);
        }
    }
}
