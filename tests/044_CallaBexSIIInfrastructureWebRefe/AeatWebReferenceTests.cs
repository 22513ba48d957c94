using CallaBex.SII.Domain.Entities.BienesInversion.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.CobrosEmitidas;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.Facturas;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.Intracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.OperacionesSeguros;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.PagosRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Emitidas = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
using Recibidas = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
using Trascend = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using Cobros = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.cobrosemitidas;
using Pagos = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.pagosrecibidas;
using Intra = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;
using Bienes = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.bienesinversion;

namespace Tests.CallaBexSIIInfrastructureWebReferences
{
    public class AeatWebReferenceTests
    {
        private const string Ws = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/";

        [Fact]
        public void AltaFacturasEmitidas_SendsTheInvoicesInTheAgencySchema_AndReadsTheReply()
        {
            var service = new AeatServiceDouble
            {
                Reply = new Emitidas.RespuestaLRFEmitidasType
                {
                    CSV = "CSV-1",
                    EstadoEnvio = EstadoEnvioType.ParcialmenteCorrecto,
                    RespuestaLinea = new[] { new Emitidas.RespuestaExpedidaType { EstadoRegistro = EstadoRegistroType.Incorrecto, CodigoErrorRegistro = "1100" } }
                }
            };
            var alta = new AltaFacturasEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B28000000";
            var factura = alta.FacturasEmitidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2017";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.NumSerieFacturaEmisor = "E-17/0001";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2017";
            factura.IDFactura.IDEmisorFactura.NIF = "B28000000";
            factura.FacturaEmitidaDetalle.ImporteTotal = "121.00";
            factura.FacturaEmitidaDetalle.Contraparte.NIF = "A28000000";
            factura.FacturaEmitidaDetalle.Contraparte.NombreRazon = "CLIENTE SA";
            alta.FacturasEmitidas.Add(factura);

            var respuesta = AeatTest.Repository((key, config) => new FacturasEmitidasRepository(key, null, null, config, service)).AltaFacturasEmitidas(alta);

            var sent = Assert.IsType<Emitidas.SuministroLRFacturasEmitidas>(service.Sent);
            var registro = Assert.Single(sent.RegistroLRFacturasEmitidas);
            Assert.Equal("E-17/0001", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("2017", registro.PeriodoImpositivo.Ejercicio);
            Assert.Equal("A28000000", registro.FacturaExpedida.Contraparte.Item);
            Assert.Equal(Emitidas.VersionSiiType.Item10, sent.Cabecera.IDVersionSii);
            string xml = AeatTest.Xml(sent);
            Assert.Contains(Ws + "SuministroLR.xsd", xml);
            Assert.Contains(">1.0<", xml);
            Assert.Equal("CSV-1", respuesta.CSV);
            Assert.Equal(EstadoEnvioType.ParcialmenteCorrecto, respuesta.EstadoEnvio);
            Assert.Equal("1100", Assert.Single(respuesta.RespuestaFacturaLinea.ToList()).CodigoErrorRegistro);
        }

        [Fact]
        public void AltaFacturasEmitidasXmlSerializer_WritesTheRequestTheServiceWouldGet()
        {
            var alta = new AltaFacturasEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.Titular.NIF = "B28000000";
            var factura = alta.FacturasEmitidas.Create();
            factura.IDFactura.NumSerieFacturaEmisor = "E-17/0002";
            alta.FacturasEmitidas.Add(factura);

            string xml = new AltaFacturasEmitidasXmlSerializer(new SerializeToXmlService(), new AeatTestConfig()).GetStringXml(alta);

            Assert.Contains(Ws + "SuministroLR.xsd", xml);
            Assert.Contains("E-17/0002", xml);
        }

        [Fact]
        public void BajaFacturasRecibidas_SendsTheInvoiceToCancel()
        {
            var service = new AeatServiceDouble { Reply = new Recibidas.RespuestaLRBajaFRecibidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var baja = new BajaFacturasRecibidas();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var factura = baja.RegistroBaja.Create();
            factura.IDFactura.NumSerieFacturaEmisor = "R-17/0009";
            factura.IDFactura.IDEmisorFactura.NIF = "A28000000";
            baja.RegistroBaja.Add(factura);

            var respuesta = AeatTest.Repository((key, config) => new FacturasRecibidasRepository(key, null, null, config, service)).BajaFacturasRecibidas(baja);

            var registro = Assert.Single(Assert.IsType<Recibidas.BajaLRFacturasRecibidas>(service.Sent).RegistroLRBajaRecibidas);
            Assert.Equal("R-17/0009", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaCobrosMetalicos_SendsTheCashCollections()
        {
            var service = new AeatServiceDouble { Reply = new Trascend.RespuestaLRIMetalicoType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaCobrosMetalicos();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var cobro = alta.Registro.Create();
            cobro.ImporteTotal = "7000.00";
            cobro.Contraparte.NIF = "A28000000";
            cobro.PeriodoImpositivo.Ejercicio = "2017";
            alta.Registro.Add(cobro);

            var respuesta = AeatTest.Repository((key, config) => new CobrosMetalicosRepository(key, null, null, config, service)).AltaCobrosMetalicos(alta);

            var registro = Assert.Single(Assert.IsType<Trascend.SuministroLRCobrosMetalico>(service.Sent).RegistroLRCobrosMetalico);
            Assert.Equal("7000.00", registro.ImporteTotal);
            Assert.Equal("2017", registro.PeriodoImpositivo.Ejercicio);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaCobrosEmitidas_SendsTheCollectionsOfAnInvoice()
        {
            var service = new AeatServiceDouble { Reply = new Cobros.RespuestaLRCobrosEmitidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaCobrosEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var registro = alta.RegistroCobros.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "E-17/0001";
            var cobro = registro.Cobros.Create();
            cobro.Fecha = "05-07-2017";
            cobro.Importe = "121.00";
            registro.Cobros.Add(cobro);
            alta.RegistroCobros.Add(registro);

            var respuesta = AeatTest.Repository((key, config) => new CobrosEmitidasRepository(key, null, null, config, service)).AltaCobrosEmitidas(alta);

            var sent = Assert.Single(Assert.IsType<Cobros.SuministroLRCobrosEmitidas>(service.Sent).RegistroLRCobros);
            Assert.Equal("E-17/0001", sent.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("121.00", Assert.Single(sent.Cobros).Importe);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaPagosRecibidas_SendsThePaymentsOfAnInvoice()
        {
            var service = new AeatServiceDouble { Reply = new Pagos.RespuestaLRPagosRecibidasType { EstadoEnvio = EstadoEnvioType.Incorrecto } };
            var alta = new AltaPagosRecibidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var registro = alta.RegistroPagos.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "R-17/0009";
            var pago = registro.Pagos.Create();
            pago.Importe = "50.00";
            registro.Pagos.Add(pago);
            alta.RegistroPagos.Add(registro);

            var respuesta = AeatTest.Repository((key, config) => new PagosRecibidasRepository(key, null, null, config, service)).AltaPagosRecibidas(alta);

            var sent = Assert.Single(Assert.IsType<Pagos.SuministroLRPagosRecibidas>(service.Sent).RegistroLRPagos);
            Assert.Equal("R-17/0009", sent.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("50.00", Assert.Single(sent.Pagos).Importe);
            Assert.Equal(EstadoEnvioType.Incorrecto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaIntracomunitarias_SendsTheOperation()
        {
            var service = new AeatServiceDouble { Reply = new Intra.RespuestaLROComunitariasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaIntracomunitarias();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var operacion = alta.RegistroIntracomunitaria.Create();
            operacion.IDFactura.NumSerieFacturaEmisor = "I-17/0003";
            operacion.OperacionIntracomunitaria.TipoOperacion = OperacionIntracomunitariaTypeTipoOperacion.A;
            operacion.OperacionIntracomunitaria.DescripcionBienes = "PIEZAS";
            alta.RegistroIntracomunitaria.Add(operacion);

            var respuesta = AeatTest.Repository((key, config) => new IntracomunitariasRepository(key, null, null, config, service)).AltaIntracomunitarias(alta);

            var registro = Assert.Single(Assert.IsType<Intra.SuministroLRDetOperacionIntracomunitaria>(service.Sent).RegistroLRDetOperacionIntracomunitaria);
            Assert.Equal("I-17/0003", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("PIEZAS", registro.OperacionIntracomunitaria.DescripcionBienes);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaOperacionesSeguros_SendsTheInsuranceOperation()
        {
            var service = new AeatServiceDouble { Reply = new Trascend.RespuestaLROperacionesSegurosType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaOperacionesSeguros();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var operacion = alta.Registro.Create();
            operacion.ImporteTotal = "900.00";
            operacion.Contraparte.NIF = "A28000000";
            alta.Registro.Add(operacion);

            var respuesta = AeatTest.Repository((key, config) => new OperacionesSegurosRepository(key, null, null, config, service)).AltaOperacionesSeguros(alta);

            var registro = Assert.Single(Assert.IsType<Trascend.SuministroLROperacionesSeguros>(service.Sent).RegistroLROperacionesSeguros);
            Assert.Equal("900.00", registro.ImporteTotal);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaBienesInversion_SendsTheGoodAndItsInvoice()
        {
            var service = new AeatServiceDouble { Reply = new Bienes.RespuestaLRBienesInversionType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaBienesInversion();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var bien = alta.RegistroBienesInversion.Create();
            bien.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            bien.DetalleBienInversion.IdentificacionBien = "CAMION-1";
            alta.RegistroBienesInversion.Add(bien);

            var respuesta = AeatTest.Repository((key, config) => new BienesInversionRepository(key, null, null, config, service)).AltaBienesInversion(alta);

            var registro = Assert.Single(Assert.IsType<Bienes.SuministroLRBienesInversion>(service.Sent).RegistroLRBienesInversion);
            Assert.Equal("CAMION-1", registro.BienesInversion.IdentificacionBien);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }
    }
}
