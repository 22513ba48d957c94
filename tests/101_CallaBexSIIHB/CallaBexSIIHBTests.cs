using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSII;
using Xunit;

namespace Tests.CallaBexSIIHB
{
    public class CallaBexSIIHBTests
    {
        [Fact]
        public void EachServiceClass_BindsThePluginOfItsTaxAgencyAndVersion()
        {
            SiiBinding.AssertBinds(new CallaBex.SII.HB.SiiServicesHb(), "CallaBex.SII.Infrastructure.WebReferences", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.SiiServicesSoapHb(), "CallaBex.SII.Infrastructure.WebReferences", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.Forales.SiiServicesArabaHb(), "CallaBex.SII.Infrastructure.WebReferences.Araba", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.Forales.SiiServicesBizkaiaHb(), "CallaBex.SII.Infrastructure.WebReferences.Bizkaia", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.Forales.SiiServicesGipuzkoaHb(), "CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.Forales.SiiServicesSoapArabaHb(), "CallaBex.SII.Infrastructure.WebReferences.Araba", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.Forales.SiiServicesSoapBizkaiaHb(), "CallaBex.SII.Infrastructure.WebReferences.Bizkaia", VersionSiiLocatorType.Item10);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.Forales.SiiServicesSoapGipuzkoaHb(), "CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa", VersionSiiLocatorType.Item10);
        }
    }
}
