using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSII;
using Xunit;

namespace Tests.CallaBexSIIS200c
{
    public class CallaBexSIIS200cTests
    {
        [Fact]
        public void EachServiceClass_BindsThePluginOfItsTaxAgencyAndVersion()
        {
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.SiiServicesSage200(), "CallaBex.SII.Infrastructure.WebReferences", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.SiiServicesSoapSage200(), "CallaBex.SII.Infrastructure.WebReferences", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.Forales.SiiServicesArabaSage200(), "CallaBex.SII.Infrastructure.WebReferences.Araba", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.Forales.SiiServicesBizkaiaSage200(), "CallaBex.SII.Infrastructure.WebReferences.Bizkaia", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.Forales.SiiServicesGipuzkoaSage200(), "CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.Forales.SiiServicesSoapArabaSage200(), "CallaBex.SII.Infrastructure.WebReferences.Araba", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.Forales.SiiServicesSoapBizkaiaSage200(), "CallaBex.SII.Infrastructure.WebReferences.Bizkaia", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.S200c.Forales.SiiServicesSoapGipuzkoaSage200(), "CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa", VersionSiiLocatorType.Item10);
        }
    }
}
