using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.OperacionTributaria;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Mappers.PagosRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Repositories.AgenciasViajes;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Pagos = CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.pagosrecibidas;
using VersionSiiType = CallaBex.SII.Interfaces.Enum.VersionSiiType;

namespace Tests.CallaBexSIIInfrastructureWebReferencesBizkaia
{
    public class BizkaiaWebReferenceTests
    {
        private const string SuministroLR = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd";

        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "018_CallaBexSIIDomain", "sii-test-client.pfx");
        }

        private static AgenciasViajesRepository Repository(BizkaiaTestConfig config, BizkaiaServiceDouble service)
        {
            // The client certificate is looked up by thumbprint in the user's store, where the
            // test puts its own one for the time of the set-up.
            config.FindCertificationOnlyValid = "false";
            var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                return new AgenciasViajesRepository(certificate.Thumbprint, null, null, config, service);
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }

        private static string Xml(object request)
        {
            var writer = new StringWriter();
            new XmlSerializer(request.GetType()).Serialize(writer, request);
            return writer.ToString();
        }

        [Fact]
        public void AltaAgenciasViajes_SendsTheRecordsAndReadsTheReplyLines()
        {
            var service = new BizkaiaServiceDouble
            {
                Reply = new RespuestaLRAgenciasViajesType
                {
                    CSV = "CSV-1",
                    EstadoEnvio = EstadoEnvioType.Correcto,
                    RespuestaLinea = new[]
                    {
                        new RespuestaAgenciasViajesType { EstadoRegistro = EstadoRegistroType.Correcto, Contraparte = new PersonaFisicaJuridicaType { NombreRazon = "CLIENTE SA", Item = "A48000000" } }
                    }
                }
            };
            var alta = new AltaAgenciasViajes();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B95000000";
            alta.Cabecera.Titular.NombreRazon = "AGENCIA SL";
            var agencia = new AgenciasViaje { ImporteTotal = "4000.00" };
            agencia.Contraparte.NIF = "A48000000";
            agencia.Contraparte.NombreRazon = "CLIENTE SA";
            agencia.PeriodoImpositivo.Ejercicio = "2017";
            agencia.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            alta.Registro.Add(agencia);

            var respuesta = Repository(new BizkaiaTestConfig(), service).AltaAgenciasViajes(alta);

            var sent = Assert.IsType<SuministroLRAgenciasViajes>(service.Sent);
            Assert.Equal(CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.optrascendtribu.VersionSiiType.Item10, sent.Cabecera.IDVersionSii);
            Assert.Equal("B95000000", sent.Cabecera.Titular.NIF);
            Assert.Equal("A48000000", Assert.Single(sent.RegistroLRAgenciasViajes).Contraparte.Item);
            Assert.Equal("4000.00", sent.RegistroLRAgenciasViajes[0].ImporteTotal);
            string xml = Xml(sent);
            Assert.Contains(SuministroLR, xml);
            Assert.Contains(">A48000000<", xml);
            Assert.Contains(">1.0<", xml);

            Assert.Equal("CSV-1", respuesta.CSV);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
            var linea = Assert.Single(respuesta.RespuestaLinea.ToList());
            Assert.Equal(EstadoRegistroType.Correcto, linea.EstadoRegistro);
            Assert.Equal("A48000000", linea.Contraparte.NIF);
        }

        [Fact]
        public void BajaAgenciasViajes_SendsAForeignCounterpartAsIDOtro()
        {
            var service = new BizkaiaServiceDouble
            {
                Reply = new RespuestaLRBajaAgenciasViajesType
                {
                    EstadoEnvio = EstadoEnvioType.Incorrecto,
                    RespuestaLinea = new[] { new RespuestaAgenciasViajesBajaType { EstadoRegistro = EstadoRegistroType.Incorrecto, CodigoErrorRegistro = "3000", DescripcionErrorRegistro = "No existe" } }
                }
            };
            var baja = new BajaAgenciasViajes();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            baja.Cabecera.Titular.NIF = "B95000000";
            var agencia = new AgenciasViaje();
            agencia.Contraparte.NombreRazon = "CLIENT SARL";
            agencia.Contraparte.IDOtro.CodigoPais = CountryType2.FR;
            agencia.Contraparte.IDOtro.CodigoPaisSpecified = true;
            agencia.Contraparte.IDOtro.IDType = PersonaFisicaJuridicaIDTypeType.Item02;
            agencia.Contraparte.IDOtro.ID = "FR12345678901";
            baja.RegistroBaja.Add(agencia);

            var respuesta = Repository(new BizkaiaTestConfig(), service).BajaAgenciasViajes(baja);

            var sent = Assert.IsType<BajaLRAgenciasViajes>(service.Sent);
            var idOtro = Assert.IsType<IDOtroType>(Assert.Single(sent.RegistroLRBajaAgenciasViajes).Contraparte.Item);
            Assert.Equal(CountryType2.FR, idOtro.CodigoPais);
            Assert.Equal("FR12345678901", idOtro.ID);
            Assert.Contains("<IDOtro>", Xml(sent).Replace(" xmlns=\"http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd\"", ""));

            Assert.Equal(EstadoEnvioType.Incorrecto, respuesta.EstadoEnvio);
            Assert.Equal("3000", Assert.Single(respuesta.RespuestaLinea.ToList()).CodigoErrorRegistro);
        }

        [Fact]
        public void ConsultaAgenciasViajes_TakesTheConfiguredVersion_AndReadsTheFoundRecords()
        {
            var service = new BizkaiaServiceDouble
            {
                Reply = new RespuestaConsultaLRAgenciasViajesType
                {
                    IndicadorPaginacion = IndicadorPaginacionType.N,
                    ResultadoConsulta = ResultadoConsultaType.ConDatos,
                    RegistroRespuestaConsultaLRAgenciasViajes = new[]
                    {
                        new RegistroRespuestaConsultaAgenciasViajesType
                        {
                            DatosAgenciasViajes = new DatosAgenciasViajesType { ImporteTotal = "4000.00", Contraparte = new PersonaFisicaJuridicaType { NombreRazon = "CLIENTE SA", Item = "A48000000" } },
                            EstadoAgenciasViajes = new EstadoFactura2Type { EstadoRegistro = EstadoRegistroSIIType.Correcta, TimestampUltimaModificacion = "01-02-2018 10:00:00" }
                        }
                    }
                }
            };
            var consulta = new ConsultaAgenciasViajes();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B95000000";
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.Contraparte.NIF = "A48000000";

            var respuesta = Repository(new BizkaiaTestConfig { IDVersionSii = "1.0" }, service).ConsultaAgenciasViajes(consulta);

            var sent = Assert.IsType<LRConsultaAgenciasViajesType>(service.Sent);
            Assert.Equal(CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.optrascendtribu.VersionSiiType.Item10, sent.Cabecera.IDVersionSii);
            Assert.Equal("A48000000", sent.FiltroConsulta.Contraparte.Item);
            Assert.Equal("2017", sent.FiltroConsulta.PeriodoImpositivo.Ejercicio);

            Assert.Equal(ResultadoConsultaType.ConDatos, respuesta.ResultadoConsulta);
            var registro = Assert.Single(respuesta.RegistroRespuestaConsulta.ToList());
            Assert.Equal("4000.00", registro.Datos.ImporteTotal);
            Assert.Equal("A48000000", registro.Datos.Contraparte.NIF);
            Assert.Equal(EstadoRegistroSIIType.Correcta, registro.Estado.EstadoRegistro);
            Assert.False(registro.DatosPresentacionInstantiated);
        }

        [Fact]
        public void PagosRecibidasAltaMapper_WritesEachPaymentOfTheInvoice()
        {
            var pagos = new AltaPagosRecibidas();
            pagos.Cabecera.IDVersionSii = VersionSiiType.Item10;
            pagos.Cabecera.Titular.NIF = "B95000000";
            var pago = new PagoRecibida();
            pago.IdFactura.NumSerieFacturaEmisor = "F-17/0001";
            pago.IdFactura.FechaExpedicionFacturaEmisor = "15-03-2017";
            pago.IdFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            pago.IdFactura.IDEmisorFactura.NIF = "A48000000";
            pago.Pagos.Add(new DatosPagoCobro { Fecha = "20-03-2017", Importe = "100.00", Medio = MedioPagoType.Item01, Cuenta_O_Medio = "ES00" });
            pago.Pagos.Add(new DatosPagoCobro { Fecha = "20-04-2017", Importe = "21.00", Medio = MedioPagoType.Item04, Cuenta_O_Medio = "caja" });
            pagos.RegistroPagos.Add(pago);

            Pagos.SuministroLRPagosRecibidas suministro = new PagosRecibidasAltaMapper(new BizkaiaTestConfig()).MapDomainToInfra(pagos);

            var registro = Assert.Single(suministro.RegistroLRPagos);
            Assert.Equal("A48000000", registro.IDFactura.IDEmisorFactura.Item);
            Assert.Equal(new[] { "100.00", "21.00" }, new[] { registro.Pagos[0].Importe, registro.Pagos[1].Importe });
            Assert.Equal(MedioPagoType.Item04, registro.Pagos[1].Medio);
            string xml = Xml(suministro);
            Assert.Contains(SuministroLR, xml);
            Assert.Contains(">F-17/0001<", xml);
        }
    }
}
