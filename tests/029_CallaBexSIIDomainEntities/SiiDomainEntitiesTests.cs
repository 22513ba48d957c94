using CallaBex.SII.Domain.Entities.ValidarNif;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using Xunit;

namespace Tests.CallaBexSIIDomainEntities
{
    public class SiiDomainEntitiesTests
    {
        [Fact]
        public void NIFMasivoList_CallerFillsListThroughCreatedItems_AndSectionIsMarkedInstantiated()
        {
            INIFMasivoList request = new NIFMasivoList();
            Assert.False(request.NIFListInstantiated);

            INIF first = request.NIFList.Create();
            first.Nif = "12345678Z";
            first.Nombre = "ACME SL";
            request.NIFList.Add(first);

            Assert.True(request.NIFListInstantiated);
            Assert.IsType<NIF>(first);
            Assert.Equal("12345678Z", Assert.Single(request.NIFList.ToArray()).Nif);
        }

        [Fact]
        public void NIFMasivoList_SettingNullDropsTheSection()
        {
            var request = new NIFMasivoList();
            request.NIFList.Add(new NIF());

            request.NIFList = null;

            Assert.False(request.NIFListInstantiated);
        }
    }
}
