using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSII;
using Xunit;

namespace Tests.CallaBexSIIVNif
{
    public class CallaBexSIIVNifTests
    {
        [Fact]
        public void EachServiceClass_BindsThePluginOfItsTaxAgencyAndVersion()
        {
            SiiBinding.AssertBinds(new CallaBex.SII.VNif.SiiServicesVNif(), "CallaBex.SII.Infrastructure.WebReferences.VNif", VersionSiiLocatorType.Item10);
        }
    }
}
