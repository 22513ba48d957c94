using System.Linq;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.Intracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.OperacionesSeguros;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy;
using CallaBex.SII.Interfaces.Enum;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11
{
    /// <summary>
    /// Cash collections, insurance operations, travel agencies and intra-community operations of
    /// the 1.1 service (the messages every territory sends through), through the repositories and
    /// the SOAP clients.
    /// </summary>
    public class OpTrascendTribuFormaTests
    {
        [Fact]
        public void AltaYConsultaCobrosMetalicos_PutThePeriodFirst_AndReadTheCollection()
        {
            var alta = new AltaCobrosMetalicos();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var cobro = alta.Registro.Create();
            cobro.PeriodoImpositivo.Ejercicio = "2018";
            cobro.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            cobro.Contraparte.NIF = "A20000000";
            cobro.Contraparte.NombreRazon = "CLIENTE SA";
            cobro.ImporteTotal = "7000.00";
            alta.Registro.Add(cobro);
            var consulta = new ConsultaCobrosMetalicos();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2018";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.Contraparte.NIF = "A20000000";
            consulta.FiltroConsulta.Contraparte.NombreRazon = "CLIENTE SA";
            consulta.FiltroConsulta.FechaPresentacion.Desde = "01-01-2019";
            consulta.FiltroConsulta.FechaPresentacion.Hasta = "31-03-2019";

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLRCobrosMetalico" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRCobrosMetalico>",
                "<siiLRRC:RespuestaConsultaLRCobrosMetalico" + GipuzkoaV11Forma.Ns + "><siiLRRC:RegistroRespuestaConsultaLRCobrosMetalico>" +
                "<siiLRRC:DatosCobroMetalico><siiLRRC:Contraparte><sii:NombreRazon>CLIENTE SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></siiLRRC:Contraparte>" +
                "<siiLRRC:ImporteTotal>7000.00</siiLRRC:ImporteTotal></siiLRRC:DatosCobroMetalico>" +
                "</siiLRRC:RegistroRespuestaConsultaLRCobrosMetalico></siiLRRC:RespuestaConsultaLRCobrosMetalico>"))
            {
                var repository = GipuzkoaV11Forma.Repository(server, "EndpointSuministroOpTrascendTribu",
                    (key, config) => new CobrosMetalicosRepository(key, null, null, config, new CobrosMetalicosWsProxy()));
                repository.AltaCobrosMetalicos(alta);
                var respuesta = repository.ConsultaCobrosMetalicos(consulta);

                Assert.Equal(
                    "siiLR:SuministroLRCobrosMetalico(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                    "siiLR:RegistroLRCobrosMetalico(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) siiLR:Contraparte(sii:NombreRazon sii:NIF) siiLR:ImporteTotal))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Equal(
                    "siiLRC:ConsultaLRCobrosMetalico(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLRC:FiltroConsulta(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) siiLRC:Contraparte(sii:NombreRazon sii:NIF) " +
                    "siiLRC:FechaPresentacion(sii:Desde sii:Hasta)))",
                    GipuzkoaV11Forma.Shape(server.Body(1)));
                Assert.Equal("7000.00", Assert.Single(respuesta.RegistroRespuestaConsulta.ToList()).Datos.ImporteTotal);
            }
        }

        [Fact]
        public void AltaYConsultaOperacionesSeguros_AskUnderTheOperationNameWithThePagingKey_AndReadTheOperation()
        {
            var alta = new AltaOperacionesSeguros();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "ASEGURADORA SA";
            var operacion = alta.Registro.Create();
            operacion.PeriodoImpositivo.Ejercicio = "2018";
            operacion.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            operacion.Contraparte.NIF = "A20000000";
            operacion.Contraparte.NombreRazon = "CLIENTE SA";
            operacion.ClaveOperacion = ClaveOperacionType.C0;
            operacion.ImporteTotal = "900.00";
            alta.Registro.Add(operacion);
            var consulta = new ConsultaOperacionesSeguros();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "ASEGURADORA SA";
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2018";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.ClavePaginacion.NIF = "A20000000";
            consulta.FiltroConsulta.ClavePaginacion.NombreRazon = "CLIENTE SA";

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLROperacionesSeguros" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLROperacionesSeguros>",
                "<siiLRRC:RespuestaConsultaLROperacionesSeguros" + GipuzkoaV11Forma.Ns + "><siiLRRC:RegistroRespuestaConsultaLROperacionesSeguros>" +
                "<siiLRRC:DatosOperacionesSeguros><siiLRRC:Contraparte><sii:NombreRazon>CLIENTE SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></siiLRRC:Contraparte>" +
                "<siiLRRC:ClaveOperacion>C0</siiLRRC:ClaveOperacion><siiLRRC:ImporteTotal>900.00</siiLRRC:ImporteTotal></siiLRRC:DatosOperacionesSeguros>" +
                "</siiLRRC:RegistroRespuestaConsultaLROperacionesSeguros></siiLRRC:RespuestaConsultaLROperacionesSeguros>"))
            {
                var repository = GipuzkoaV11Forma.Repository(server, "EndpointSuministroOpTrascendTribu",
                    (key, config) => new OperacionesSegurosRepository(key, null, null, config, new OperacionesSegurosWsProxy()));
                repository.AltaOperacionesSeguros(alta);
                var respuesta = repository.ConsultaOperacionesSeguros(consulta);

                Assert.Equal(
                    "siiLR:SuministroLROperacionesSeguros(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                    "siiLR:RegistroLROperacionesSeguros(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) siiLR:Contraparte(sii:NombreRazon sii:NIF) " +
                    "siiLR:ClaveOperacion siiLR:ImporteTotal))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Equal(
                    "siiLRC:ConsultaLROperacionesSeguros(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLRC:FiltroConsulta(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) " +
                    "siiLRC:ClavePaginacion(siiLRC:Contraparte(sii:NombreRazon sii:NIF) siiLRC:ClaveOperacion)))",
                    GipuzkoaV11Forma.Shape(server.Body(1)));
                Assert.Equal("900.00", Assert.Single(respuesta.RegistroRespuestaConsulta.ToList()).Datos.ImporteTotal);
            }
        }

        [Fact]
        public void AltaAgenciasViajesEIntracomunitarias_PutThePeriodFirstAndTheRecordsInTheServiceOrder()
        {
            var agencias = new AltaAgenciasViajes();
            agencias.Cabecera.IDVersionSii = VersionSiiType.Item11;
            agencias.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            agencias.Cabecera.Titular.NIF = "B20000000";
            agencias.Cabecera.Titular.NombreRazon = "VIAJES SL";
            var agencia = agencias.Registro.Create();
            agencia.PeriodoImpositivo.Ejercicio = "2018";
            agencia.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            agencia.Contraparte.NIF = "A20000000";
            agencia.Contraparte.NombreRazon = "CLIENTE SA";
            agencia.ImporteTotal = "3500.00";
            agencias.Registro.Add(agencia);
            var intra = new AltaIntracomunitarias();
            intra.Cabecera.IDVersionSii = VersionSiiType.Item11;
            intra.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            intra.Cabecera.Titular.NIF = "B20000000";
            intra.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var operacion = intra.RegistroIntracomunitaria.Create();
            operacion.PeriodoImpositivo.Ejercicio = "2018";
            operacion.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            operacion.IDFactura.NumSerieFacturaEmisor = "I-18/0003";
            operacion.IDFactura.FechaExpedicionFacturaEmisor = "04-07-2018";
            operacion.IDFactura.IDEmisorFactura.NIF = "B20000000";
            operacion.IDFactura.IDEmisorFactura.NombreRazon = "EMPRESA SL";
            operacion.Contraparte.NIF = "A20000000";
            operacion.Contraparte.NombreRazon = "CLIENTE SA";
            operacion.OperacionIntracomunitaria.DescripcionBienes = "PIEZAS";
            intra.RegistroIntracomunitaria.Add(operacion);
            var baja = new BajaIntracomunitarias();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item11;
            baja.Cabecera.Titular.NIF = "B20000000";
            baja.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var anulada = baja.RegistroBajaIntracomunitarias.Create();
            anulada.PeriodoImpositivo.Ejercicio = "2018";
            anulada.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            anulada.IDFactura.NumSerieFacturaEmisor = "I-18/0002";
            anulada.IDFactura.FechaExpedicionFacturaEmisor = "03-07-2018";
            anulada.IDFactura.IDEmisorFactura.NIF = "B20000000";
            anulada.IDFactura.IDEmisorFactura.NombreRazon = "EMPRESA SL";
            anulada.RefExterna = "ASIENTO 12";
            baja.RegistroBajaIntracomunitarias.Add(anulada);

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLRAgenciasViajes" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRAgenciasViajes>",
                "<siiR:RespuestaLRDetOperacionIntracomunitaria" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRDetOperacionIntracomunitaria>",
                "<siiR:RespuestaLRBajaDetOperacionIntracomunitaria" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRBajaDetOperacionIntracomunitaria>"))
            {
                GipuzkoaV11Forma.Repository(server, "EndpointSuministroOpTrascendTribu",
                    (key, config) => new AgenciasViajesRepository(key, null, null, config, new AgenciasViajesWsProxy())).AltaAgenciasViajes(agencias);
                var intraRepository = GipuzkoaV11Forma.Repository(server, "EndpointSuministroOpIntracomunitarias",
                    (key, config) => new IntracomunitariasRepository(key, null, null, config, new IntracomunitariasWsProxy()));
                intraRepository.AltaIntracomunitarias(intra);
                intraRepository.BajaIntracomunitarias(baja);

                Assert.Equal(
                    "siiLR:SuministroLRAgenciasViajes(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                    "siiLR:RegistroLRAgenciasViajes(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) siiLR:Contraparte(sii:NombreRazon sii:NIF) siiLR:ImporteTotal))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                var registro = server.Body(1).Elements().Last();
                Assert.Equal(
                    "siiLR:RegistroLRDetOperacionIntracomunitaria(sii:PeriodoLiquidacion siiLR:IDFactura siiLR:Contraparte siiLR:OperacionIntracomunitaria)",
                    GipuzkoaV11Forma.Shape(registro, 1));
                Assert.Equal(
                    "siiLR:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)",
                    GipuzkoaV11Forma.Shape(registro.Elements().ElementAt(1)));
                Assert.Equal(
                    "siiLR:BajaLRDetOperacionIntracomunitaria(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLR:RegistroLRBajaDetOperacionIntracomunitaria(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) " +
                    "siiLR:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) siiLR:RefExterna))",
                    GipuzkoaV11Forma.Shape(server.Body(2)));
            }
        }

        [Fact]
        public void IntracomunitariasYCobrosMetalicos_PartiesWithoutIDOtro_GoAsNif()
        {
            var intra = new AltaIntracomunitarias();
            intra.Cabecera.IDVersionSii = VersionSiiType.Item11;
            intra.Cabecera.Titular.NIF = "B20000000";
            intra.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var operacion = intra.RegistroIntracomunitaria.Create();
            operacion.IDFactura.NumSerieFacturaEmisor = "I-18/0003";
            operacion.IDFactura.IDEmisorFactura.IDOtro = null;
            operacion.IDFactura.IDEmisorFactura.NIF = "B20000000";
            operacion.Contraparte.IDOtro = null;
            operacion.Contraparte.NIF = "A20000000";
            operacion.Contraparte.NombreRazon = "CLIENTE SA";
            intra.RegistroIntracomunitaria.Add(operacion);
            var consulta = new ConsultaCobrosMetalicos();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroConsulta.Contraparte.IDOtro = null;
            consulta.FiltroConsulta.Contraparte.NIF = "A20000000";
            consulta.FiltroConsulta.Contraparte.NombreRazon = "CLIENTE SA";

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLRDetOperacionIntracomunitaria" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRDetOperacionIntracomunitaria>",
                "<siiLRRC:RespuestaConsultaLRCobrosMetalico" + GipuzkoaV11Forma.Ns + "><siiLRRC:RegistroRespuestaConsultaLRCobrosMetalico>" +
                "<siiLRRC:DatosCobroMetalico><siiLRRC:ImporteTotal>7000.00</siiLRRC:ImporteTotal></siiLRRC:DatosCobroMetalico>" +
                "</siiLRRC:RegistroRespuestaConsultaLRCobrosMetalico></siiLRRC:RespuestaConsultaLRCobrosMetalico>"))
            {
                GipuzkoaV11Forma.Repository(server, "EndpointSuministroOpIntracomunitarias",
                    (key, config) => new IntracomunitariasRepository(key, null, null, config, new IntracomunitariasWsProxy())).AltaIntracomunitarias(intra);
                GipuzkoaV11Forma.Repository(server, "EndpointSuministroOpTrascendTribu",
                    (key, config) => new CobrosMetalicosRepository(key, null, null, config, new CobrosMetalicosWsProxy())).ConsultaCobrosMetalicos(consulta);

                Assert.Equal(
                    "siiLR:RegistroLRDetOperacionIntracomunitaria(siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor) siiLR:Contraparte(sii:NombreRazon sii:NIF))",
                    GipuzkoaV11Forma.Shape(server.Body(0).Elements().Last()));
                Assert.Contains("siiLRC:Contraparte(sii:NombreRazon sii:NIF)", GipuzkoaV11Forma.Shape(server.Body(1)));
            }
        }
    }
}
