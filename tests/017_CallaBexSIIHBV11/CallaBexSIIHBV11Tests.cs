using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSII;
using Xunit;

namespace Tests.CallaBexSIIHBV11
{
    public class CallaBexSIIHBV11Tests
    {
        [Fact]
        public void EachServiceClass_BindsThePluginOfItsTaxAgencyAndVersion()
        {
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.SiiServicesHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.SiiServicesSoapHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.Forales.SiiServicesCanariasHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias", VersionSiiLocatorType.Item11Canarias);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.Forales.SiiServicesArabaHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.Forales.SiiServicesBizkaiaHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Bizkaia", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.Forales.SiiServicesGipuzkoaHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.Forales.SiiServicesSoapCanariasHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias", VersionSiiLocatorType.Item11Canarias);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.Forales.SiiServicesSoapArabaHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.Forales.SiiServicesSoapBizkaiaHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Bizkaia", VersionSiiLocatorType.Item11);
            SiiBinding.AssertBinds(new CallaBex.SII.HB.V_1_1.Forales.SiiServicesSoapGipuzkoaHb(), "CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa", VersionSiiLocatorType.Item11);
        }
    }
}
