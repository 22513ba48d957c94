using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.BienesInversion;
using CallaBex.SII.Domain.Entities.BienesInversion.Alta;
using CallaBex.SII.Domain.Entities.BienesInversion.Baja;
using CallaBex.SII.Domain.Entities.BienesInversion.Consulta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Infrastructure.WebReferences.Araba.Repositories.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.Araba.Repositories.BienesInversion;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Bienes = CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.bienesinversion;
using Agencias = CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.optrascendtribu;

namespace Tests.CallaBexSIIInfrastructureWebReferencesAraba
{
    public class ArabaWebReferenceTests
    {
        private const string SuministroLR = "https://sii.araba.eus/documentos/SuministroLR.xsd";
        private const string ConsultaLR = "https://sii.araba.eus/documentos/ConsultaLR.xsd";

        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "018_CallaBexSIIDomain", "sii-test-client.pfx");
        }

        /// <summary>
        /// Builds a repository as the locator does. The client certificate is looked up by
        /// thumbprint in the user's store, where the test puts its own one for the set-up.
        /// </summary>
        private static T Repository<T>(System.Func<string, T> create)
        {
            var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                return create(certificate.Thumbprint);
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }

        private static AgenciasViajesRepository Agencias(ArabaServiceDouble service, ArabaTestConfig config = null)
        {
            config = config ?? new ArabaTestConfig();
            config.FindCertificationOnlyValid = "false";
            return Repository(key => new AgenciasViajesRepository(key, null, null, config, service));
        }

        private static BienesInversionRepository Bienes(ArabaServiceDouble service)
        {
            var config = new ArabaTestConfig { FindCertificationOnlyValid = "false" };
            return Repository(key => new BienesInversionRepository(key, null, null, config, service));
        }

        private static string Xml(object request)
        {
            var writer = new StringWriter();
            new XmlSerializer(request.GetType()).Serialize(writer, request);
            return writer.ToString();
        }

        [Fact]
        public void AltaAgenciasViajes_SendsTheRecordsInTheArabaSchema_AndReadsTheReply()
        {
            var service = new ArabaServiceDouble
            {
                Reply = new Agencias.RespuestaLRAgenciasViajesType
                {
                    CSV = "CSV-A",
                    EstadoEnvio = EstadoEnvioType.ParcialmenteCorrecto,
                    RespuestaLinea = new[] { new Agencias.RespuestaAgenciasViajesType { EstadoRegistro = EstadoRegistroType.AceptadoConErrores, CodigoErrorRegistro = "2011" } }
                }
            };
            var alta = new AltaAgenciasViajes();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.Titular.NIF = "B01000000";
            var agencia = new AgenciasViaje { ImporteTotal = "3500.00" };
            agencia.Contraparte.NIF = "A01000000";
            agencia.Contraparte.NombreRazon = "CLIENTE SA";
            alta.Registro.Add(agencia);

            var respuesta = Agencias(service).AltaAgenciasViajes(alta);

            var sent = Assert.IsType<Agencias.SuministroLRAgenciasViajes>(service.Sent);
            Assert.Equal("A01000000", Assert.Single(sent.RegistroLRAgenciasViajes).Contraparte.Item);
            Assert.Contains(SuministroLR, Xml(sent));
            Assert.Equal("CSV-A", respuesta.CSV);
            Assert.Equal(EstadoEnvioType.ParcialmenteCorrecto, respuesta.EstadoEnvio);
            Assert.Equal("2011", Assert.Single(respuesta.RespuestaLinea.ToList()).CodigoErrorRegistro);
        }

        [Fact]
        public void BajaAgenciasViajes_SendsTheCancelledRecord()
        {
            var service = new ArabaServiceDouble { Reply = new Agencias.RespuestaLRBajaAgenciasViajesType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var baja = new BajaAgenciasViajes();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var agencia = new AgenciasViaje();
            agencia.Contraparte.NIF = "A01000000";
            agencia.PeriodoImpositivo.Ejercicio = "2017";
            agencia.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            baja.RegistroBaja.Add(agencia);

            var respuesta = Agencias(service).BajaAgenciasViajes(baja);

            var registro = Assert.Single(Assert.IsType<Agencias.BajaLRAgenciasViajes>(service.Sent).RegistroLRBajaAgenciasViajes);
            Assert.Equal("A01000000", registro.Contraparte.Item);
            Assert.Equal("2017", registro.PeriodoImpositivo.Ejercicio);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
            Assert.False(respuesta.RespuestaLineaInstantiated);
        }

        [Fact]
        public void ConsultaAgenciasViajes_WithoutRecordsInTheReply_GivesNoList()
        {
            var service = new ArabaServiceDouble { Reply = new Agencias.RespuestaConsultaLRAgenciasViajesType { ResultadoConsulta = ResultadoConsultaType.SinDatos } };
            var consulta = new ConsultaAgenciasViajes();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;

            var respuesta = Agencias(service).ConsultaAgenciasViajes(consulta);

            Assert.Contains(ConsultaLR, Xml(Assert.IsType<Agencias.LRConsultaAgenciasViajesType>(service.Sent)));
            Assert.Equal(ResultadoConsultaType.SinDatos, respuesta.ResultadoConsulta);
            Assert.False(respuesta.RegistroRespuestaConsultaInstantiated);
        }

        [Fact]
        public void AltaBienesInversion_SendsTheGoodAndItsInvoice_AndReadsTheReplyLines()
        {
            var service = new ArabaServiceDouble
            {
                Reply = new Bienes.RespuestaLRBienesInversionType
                {
                    EstadoEnvio = EstadoEnvioType.Correcto,
                    RespuestaLinea = new[] { new Bienes.RespuestaBienType { IdentificacionBien = "CAMION-1", EstadoRegistro = EstadoRegistroType.Correcto } }
                }
            };
            var alta = new AltaBienesInversion();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.Titular.NIF = "B01000000";
            var bien = new BienInversion();
            bien.PeriodoImpositivo.Ejercicio = "2017";
            bien.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            bien.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            bien.IDFactura.FechaExpedicionFacturaEmisor = "10-01-2017";
            bien.IDFactura.IDEmisorFactura.NIF = "A01000000";
            bien.DetalleBienInversion.IdentificacionBien = "CAMION-1";
            bien.DetalleBienInversion.FechaInicioUtilizacion = "15-01-2017";
            bien.DetalleBienInversion.ProrrataAnualDefinitiva = "80";
            alta.RegistroBienesInversion.Add(bien);

            var respuesta = Bienes(service).AltaBienesInversion(alta);

            var registro = Assert.Single(Assert.IsType<Bienes.SuministroLRBienesInversion>(service.Sent).RegistroLRBienesInversion);
            Assert.Equal("F-17/0007", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("A01000000", registro.IDFactura.IDEmisorFactura.Item);
            Assert.Equal("CAMION-1", registro.BienesInversion.IdentificacionBien);
            Assert.Equal("80", registro.BienesInversion.ProrrataAnualDefinitiva);
            string xml = Xml(service.Sent);
            Assert.Contains(SuministroLR, xml);
            Assert.Contains(">CAMION-1<", xml);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
            Assert.Equal("CAMION-1", Assert.Single(respuesta.RespuestaLinea.ToList()).IdentificacionBien);
        }

        [Fact]
        public void BajaBienesInversion_SendsTheGoodToCancel()
        {
            var service = new ArabaServiceDouble
            {
                Reply = new Bienes.RespuestaLRBajaBienesInversionType
                {
                    EstadoEnvio = EstadoEnvioType.Incorrecto,
                    RespuestaLinea = new[] { new Bienes.RespuestaBienBajaType { IdentificacionBien = "CAMION-1", EstadoRegistro = EstadoRegistroType.Incorrecto, DescripcionErrorRegistro = "No existe" } }
                }
            };
            var baja = new BajaBienesInversion();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var bien = new BienInversion();
            bien.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            bien.IDFactura.FechaExpedicionFacturaEmisor = "10-01-2017";
            bien.DetalleBienInversion.IdentificacionBien = "CAMION-1";
            baja.RegistroBajaBienesInversion.Add(bien);

            var respuesta = Bienes(service).BajaBienesInversion(baja);

            var registro = Assert.Single(Assert.IsType<Bienes.BajaLRBienesInversion>(service.Sent).RegistroLRBajaBienesInversion);
            Assert.Equal("CAMION-1", registro.IdentificacionBien);
            Assert.Equal("F-17/0007", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal(EstadoEnvioType.Incorrecto, respuesta.EstadoEnvio);
            Assert.Equal("No existe", Assert.Single(respuesta.RespuestaLinea.ToList()).DescripcionErrorRegistro);
        }

        [Fact]
        public void ConsultaBienesInversion_FiltersByTheGood_AndReadsTheFoundGoods()
        {
            var service = new ArabaServiceDouble
            {
                Reply = new Bienes.RespuestaConsultaLRBienesInversionType
                {
                    ResultadoConsulta = ResultadoConsultaType.ConDatos,
                    RegistroRespuestaConsultaLRBienesInversion = new[]
                    {
                        new Bienes.RegistroRespuestaConsultaBienesType
                        {
                            IDFactura = new Bienes.IDFacturaComunitariaType { NumSerieFacturaEmisor = "F-17/0007", FechaExpedicionFacturaEmisor = "10-01-2017" },
                            DatosBienInversion = new Bienes.BienDeInversionType { IdentificacionBien = "CAMION-1", ProrrataAnualDefinitiva = "80" },
                            EstadoFactura = new Bienes.EstadoFactura2Type { EstadoRegistro = EstadoRegistroSIIType.Correcta }
                        }
                    }
                }
            };
            var consulta = new ConsultaBienesInversion();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsulta.IdentificacionBien = "CAMION-1";
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;

            var respuesta = Bienes(service).ConsultaBienesInversion(consulta);

            var sent = Assert.IsType<Bienes.LRConsultaBienesInversionType>(service.Sent);
            Assert.Equal("CAMION-1", sent.FiltroConsulta.IdentificacionBien);
            Assert.Contains(ConsultaLR, Xml(sent));
            Assert.Equal(ResultadoConsultaType.ConDatos, respuesta.ResultadoConsulta);
            var registro = Assert.Single(respuesta.RegistroRespuestaConsultaBienesInversion.ToList());
            Assert.Equal("F-17/0007", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("80", registro.DetalleBienInversion.ProrrataAnualDefinitiva);
            Assert.Equal(EstadoRegistroSIIType.Correcta, registro.EstadoFactura.EstadoRegistro);
        }
    }
}
