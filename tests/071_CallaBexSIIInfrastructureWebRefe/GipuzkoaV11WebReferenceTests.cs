using System.Linq;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Domain.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.Facturas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.InmueblesAdicionales;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.Intracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Emitidas = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factemitidas;
using Recibidas = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas;
using Trascend = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using Cobros = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas;
using Intra = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using Inmuebles = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11
{
    public class GipuzkoaV11WebReferenceTests
    {
        private const string Ws = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/";

        private static AltaFacturasEmitidas AltaEmitida(string numSerie)
        {
            var alta = new AltaFacturasEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            var factura = alta.FacturasEmitidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2018";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.NumSerieFacturaEmisor = numSerie;
            factura.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2018";
            factura.IDFactura.IDEmisorFactura.NIF = "B20000000";
            factura.FacturaEmitidaDetalle.ImporteTotal = "121.00";
            factura.FacturaEmitidaDetalle.Contraparte.NIF = "A20000000";
            factura.FacturaEmitidaDetalle.Contraparte.NombreRazon = "CLIENTE SA";
            alta.FacturasEmitidas.Add(factura);
            return alta;
        }

        [Fact]
        public void AltaFacturasEmitidas_SendsTheInvoices_AndReadsTheReply()
        {
            var service = new GipuzkoaV11ServiceDouble
            {
                Reply = new Emitidas.RespuestaLRFEmitidasType
                {
                    CSV = "CSV-11",
                    EstadoEnvio = EstadoEnvioType.ParcialmenteCorrecto,
                    RespuestaLinea = new[] { new Emitidas.RespuestaExpedidaType { EstadoRegistro = EstadoRegistroType.Incorrecto, CodigoErrorRegistro = "1100" } }
                }
            };

            var respuesta = GipuzkoaV11Test.Repository((key, config) => new FacturasEmitidasRepository(key, null, null, config, service))
                .AltaFacturasEmitidas(AltaEmitida("E-18/0001"));

            var sent = Assert.IsType<Emitidas.SuministroLRFacturasEmitidas>(service.Sent);
            var registro = Assert.Single(sent.RegistroLRFacturasEmitidas);
            Assert.Equal("E-18/0001", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("2018", registro.PeriodoLiquidacion.Ejercicio);
            Assert.Equal(Emitidas.VersionSiiType.Item11, sent.Cabecera.IDVersionSii);
            Assert.Equal("CSV-11", respuesta.CSV);
            Assert.Equal(EstadoEnvioType.ParcialmenteCorrecto, respuesta.EstadoEnvio);
            Assert.Equal("1100", Assert.Single(respuesta.RespuestaFacturaLinea.ToList()).CodigoErrorRegistro);
        }

        [Fact]
        public void BajaFacturasRecibidas_SendsTheInvoiceToCancel()
        {
            var service = new GipuzkoaV11ServiceDouble { Reply = new Recibidas.RespuestaLRBajaFRecibidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var baja = new BajaFacturasRecibidas();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item11;
            var factura = baja.RegistroBaja.Create();
            factura.IDFactura.NumSerieFacturaEmisor = "R-18/0009";
            factura.IDFactura.IDEmisorFactura.NIF = "A20000000";
            baja.RegistroBaja.Add(factura);

            var respuesta = GipuzkoaV11Test.Repository((key, config) => new FacturasRecibidasRepository(key, null, null, config, service)).BajaFacturasRecibidas(baja);

            var registro = Assert.Single(Assert.IsType<Recibidas.BajaLRFacturasRecibidas>(service.Sent).RegistroLRBajaRecibidas);
            Assert.Equal("R-18/0009", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaCobrosMetalicos_SendsTheCashCollections()
        {
            var service = new GipuzkoaV11ServiceDouble { Reply = new Trascend.RespuestaLRIMetalicoType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaCobrosMetalicos();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            var cobro = alta.Registro.Create();
            cobro.ImporteTotal = "7000.00";
            cobro.Contraparte.NIF = "A20000000";
            cobro.PeriodoImpositivo.Ejercicio = "2018";
            alta.Registro.Add(cobro);

            var respuesta = GipuzkoaV11Test.Repository((key, config) => new CobrosMetalicosRepository(key, null, null, config, service)).AltaCobrosMetalicos(alta);

            var registro = Assert.Single(Assert.IsType<Trascend.SuministroLRCobrosMetalico>(service.Sent).RegistroLRCobrosMetalico);
            Assert.Equal("7000.00", registro.ImporteTotal);
            Assert.Equal("2018", registro.PeriodoLiquidacion.Ejercicio);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaCobrosEmitidas_SendsTheCollectionsOfAnInvoice()
        {
            var service = new GipuzkoaV11ServiceDouble { Reply = new Cobros.RespuestaLRCobrosEmitidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaCobrosEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            var registro = alta.RegistroCobros.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "E-18/0001";
            var cobro = registro.Cobros.Create();
            cobro.Fecha = "05-07-2018";
            cobro.Importe = "121.00";
            registro.Cobros.Add(cobro);
            alta.RegistroCobros.Add(registro);

            var respuesta = GipuzkoaV11Test.Repository((key, config) => new CobrosEmitidasRepository(key, null, null, config, service)).AltaCobrosEmitidas(alta);

            var sent = Assert.Single(Assert.IsType<Cobros.SuministroLRCobrosEmitidas>(service.Sent).RegistroLRCobros);
            Assert.Equal("E-18/0001", sent.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("121.00", Assert.Single(sent.Cobros).Importe);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaIntracomunitarias_SendsTheOperation()
        {
            var service = new GipuzkoaV11ServiceDouble { Reply = new Intra.RespuestaLROComunitariasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaIntracomunitarias();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            var operacion = alta.RegistroIntracomunitaria.Create();
            operacion.IDFactura.NumSerieFacturaEmisor = "I-18/0003";
            operacion.OperacionIntracomunitaria.TipoOperacion = OperacionIntracomunitariaTypeTipoOperacion.A;
            operacion.OperacionIntracomunitaria.DescripcionBienes = "PIEZAS";
            alta.RegistroIntracomunitaria.Add(operacion);

            var respuesta = GipuzkoaV11Test.Repository((key, config) => new IntracomunitariasRepository(key, null, null, config, service)).AltaIntracomunitarias(alta);

            var registro = Assert.Single(Assert.IsType<Intra.SuministroLRDetOperacionIntracomunitaria>(service.Sent).RegistroLRDetOperacionIntracomunitaria);
            Assert.Equal("I-18/0003", registro.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("PIEZAS", registro.OperacionIntracomunitaria.DescripcionBienes);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }

        [Fact]
        public void AltaInmueblesAdicionales_SendsThePropertiesOfAnInvoice()
        {
            var service = new GipuzkoaV11ServiceDouble { Reply = new Inmuebles.RespuestaLRInmueblesType { CSV = "CSV-INM", EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaInmueblesAdicionales();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            var registro = alta.RegistroInmueblesAdicionales.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "E-18/0004";
            var inmueble = registro.DatosInmueble.Create();
            inmueble.ReferenciaCatastral = "9872023VH5797S0001WX";
            inmueble.SituacionInmueble = SituacionInmuebleType.Item1;
            registro.DatosInmueble.Add(inmueble);
            alta.RegistroInmueblesAdicionales.Add(registro);

            var respuesta = GipuzkoaV11Test.Repository((key, config) => new InmueblesAdicionalesRepository(key, null, null, config, service)).AltaInmueblesAdicionales(alta);

            var sent = Assert.Single(Assert.IsType<Inmuebles.SuministroLRInmueblesAdicionales>(service.Sent).RegistroLRInmueblesAdicionales);
            Assert.Equal("E-18/0004", sent.IDFactura.NumSerieFacturaEmisor);
            Assert.Equal("9872023VH5797S0001WX", Assert.Single(sent.DatosInmueble).ReferenciaCatastral);
            Assert.Equal("CSV-INM", respuesta.CSV);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }
    }
}
