using System.IO;
using CallaBex.SII.Domain.Controllers.CobrosEmitidas;
using CallaBex.SII.Domain.Entities.PagosCobros.Consulta;
using CallaBex.SII.Domain.Entities.ValidarNif;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.PluginManager;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.Services.UnityLocator;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Interfaces.Controllers;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.Services;
using Xunit;

namespace Tests.CallaBexSIIDomainControllers
{
    public class SiiDomainControllersTests
    {
        private sealed class NifRepositoryProbe : INifRepository
        {
            public INIF Asked;

            public INIFResult ValidarNif(INIF checkNif)
            {
                Asked = checkNif;
                return new NIFResult { Result = true, NIF = checkNif };
            }
        }

        [Fact]
        public void ControllerValidarNif_FoundByNameInTheControllersPlugin_AsksItsRepository()
        {
            var plugins = new PluginManager(VersionSiiLocatorType.Item11, "http://127.0.0.1/sii/",
                                            new WebReferencesPlugin("CallaBex.SII.Domain.Entities"),
                                            new EntitiesPlugin("CallaBex.SII.Domain.Entities"),
                                            new ControllersPlugin("CallaBex.SII.Domain.Controllers"));
            var locator = new UnityLocator(new Tests.CallaBexSIIDomain.SiiDomainTestConfig()) { Interceptions = false };
            locator.InitContainer(plugins);
            var repository = new NifRepositoryProbe();
            locator.RegisterController<IControllerValidarNif, INifRepository>(
                plugins.ControllersPlugin.GetType("ControllerValidarNif"), repository);

            var nif = new NIF { Nif = "12345678Z" };
            INIFResult result = locator.InstanceOf<IControllerValidarNif>().ValidarNif(nif);

            Assert.Same(nif, repository.Asked);
            Assert.True(result.Result);
        }

        private sealed class ConsultaCobrosToArrayMapper : MapperBase<IConsultaCobrosEmitidas, string[]>
        {
            public ConsultaCobrosToArrayMapper() : base(new Tests.CallaBexSIIDomain.SiiDomainTestConfig()) { }

            public override string[] MapDomainToInfra(IConsultaCobrosEmitidas from)
            {
                return new[] { "ConsultaCobros", from.CabeceraInstantiated.ToString() };
            }
        }

        [Fact]
        public void SerializerController_ReturnsTheXml_AndWritesItOnlyWhenAPathIsGiven()
        {
            var controller = new ControllerCobrosEmitidasSerializer(
                new XmlCobrosEmitidasSerializerServices(new DefaultXmlSerializer(), new IXmlSerializer[]
                {
                    new XmlSerializer<IConsultaCobrosEmitidas, string[]>(new SerializeToXmlService(), new ConsultaCobrosToArrayMapper())
                }));
            string path = Path.Combine(Path.GetTempPath(), "sii-consulta-cobros-" + System.Guid.NewGuid() + ".xml");
            var consulta = new ConsultaCobrosEmitidas { CabeceraInstantiated = true };

            try
            {
                string xml = controller.Consulta(consulta, path);

                Assert.Contains("<string>ConsultaCobros</string>", xml);
                Assert.Contains("<string>True</string>", xml);
                Assert.True(File.Exists(path));
                Assert.Contains("<string>ConsultaCobros</string>", File.ReadAllText(path));
                Assert.Equal(xml, controller.Consulta(consulta, null));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
