using System.Linq;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.CobrosEmitidas;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas;
using CallaBex.SII.Domain.Entities.PagosCobros.Consulta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.PagosRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy;
using CallaBex.SII.Interfaces.Enum;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11
{
    /// <summary>
    /// The collections of issued invoices and the payments of received ones (1.1 service), sent
    /// and queried through the repositories and the SOAP clients.
    /// </summary>
    public class CobrosPagosFormaTests
    {
        [Fact]
        public void AltaYConsultaCobrosEmitidas_ListTheCollections_AndReadThem()
        {
            var alta = new AltaCobrosEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var registro = alta.RegistroCobros.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "E-18/0001";
            registro.IdFactura.FechaExpedicionFacturaEmisor = "01-07-2018";
            registro.IdFactura.IDEmisorFactura.NIF = "B20000000";
            var cobro = registro.Cobros.Create();
            cobro.Fecha = "05-07-2018";
            cobro.Importe = "121.00";
            cobro.Medio = MedioPagoType.Item01;
            registro.Cobros.Add(cobro);
            alta.RegistroCobros.Add(registro);
            var consulta = new ConsultaCobrosEmitidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroConsultaCobros.IDFactura.NumSerieFacturaEmisor = "E-18/0001";
            consulta.FiltroConsultaCobros.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2018";
            consulta.FiltroConsultaCobros.IDFactura.IDEmisorFactura.NIF = "B20000000";

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLRCobrosEmitidas" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRCobrosEmitidas>",
                "<siiLRRC:RespuestaConsultaCobros" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaCobros><siiLRRC:DatosCobro><sii:Fecha>05-07-2018</sii:Fecha><sii:Importe>121.00</sii:Importe>" +
                "<sii:Medio>01</sii:Medio></siiLRRC:DatosCobro></siiLRRC:RegistroRespuestaConsultaCobros></siiLRRC:RespuestaConsultaCobros>"))
            {
                var repository = GipuzkoaV11Forma.Repository(server, "EndpointSuministroCobrosEmitidas",
                    (key, config) => new CobrosEmitidasRepository(key, null, null, config, new CobrosEmitidasWsProxy()));
                repository.AltaCobrosEmitidas(alta);
                var respuesta = repository.ConsultaCobrosEmitidas(consulta);

                Assert.Equal(
                    "siiLR:SuministroLRCobrosEmitidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLR:RegistroLRCobros(siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                    "siiLR:Cobros(sii:Cobro(sii:Fecha sii:Importe sii:Medio))))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Equal(
                    "siiLRC:ConsultaCobros(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLRC:FiltroConsultaCobros(siiLRC:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)))",
                    GipuzkoaV11Forma.Shape(server.Body(1)));
                var leido = Assert.Single(respuesta.RegistroRespuestaConsultaCobros.ToList()).DatosCobro;
                Assert.Equal("05-07-2018", leido.Fecha);
                Assert.Equal("121.00", leido.Importe);
            }
        }

        [Fact]
        public void AltaYConsultaPagosRecibidas_ListThePayments_AndReadThem()
        {
            var alta = new AltaPagosRecibidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var registro = alta.RegistroPagos.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "P-18/0031";
            registro.IdFactura.FechaExpedicionFacturaEmisor = "03-07-2018";
            registro.IdFactura.IDEmisorFactura.NIF = "A20000000";
            registro.IdFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            var pago = registro.Pagos.Create();
            pago.Fecha = "09-07-2018";
            pago.Importe = "53.50";
            pago.Medio = MedioPagoType.Item02;
            registro.Pagos.Add(pago);
            alta.RegistroPagos.Add(registro);
            var consulta = new ConsultaPagosRecibidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroConsultaPagos.IDFactura.NumSerieFacturaEmisor = "P-18/0031";
            consulta.FiltroConsultaPagos.IDFactura.FechaExpedicionFacturaEmisor = "03-07-2018";
            consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIF = "A20000000";
            consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLRPagosRecibidas" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRPagosRecibidas>",
                "<siiLRRC:RespuestaConsultaPagos" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaPagos><siiLRRC:DatosPago><sii:Fecha>09-07-2018</sii:Fecha><sii:Importe>53.50</sii:Importe>" +
                "<sii:Medio>02</sii:Medio></siiLRRC:DatosPago></siiLRRC:RegistroRespuestaConsultaPagos></siiLRRC:RespuestaConsultaPagos>"))
            {
                var repository = GipuzkoaV11Forma.Repository(server, "EndpointSuministroPagosRecibidas",
                    (key, config) => new PagosRecibidasRepository(key, null, null, config, new PagosRecibidasWsProxy()));
                repository.AltaPagosRecibidas(alta);
                var respuesta = repository.ConsultaPagosRecibidas(consulta);

                Assert.Equal(
                    "siiLR:SuministroLRPagosRecibidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLR:RegistroLRPagos(siiLR:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                    "siiLR:Pagos(sii:Pago(sii:Fecha sii:Importe sii:Medio))))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Equal(
                    "siiLRC:ConsultaPagos(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLRC:FiltroConsultaPagos(siiLRC:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)))",
                    GipuzkoaV11Forma.Shape(server.Body(1)));
                var leido = Assert.Single(respuesta.RegistroRespuestaConsultaPagos.ToList()).DatosPago;
                Assert.Equal("09-07-2018", leido.Fecha);
                Assert.Equal("53.50", leido.Importe);
            }
        }

        [Fact]
        public void PagosRecibidasConIssuerSinIDOtro_GoAsNif_AndTheQueriesKeepTheCsv()
        {
            var alta = new AltaPagosRecibidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var registro = alta.RegistroPagos.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "P-18/0031";
            registro.IdFactura.IDEmisorFactura.IDOtro = null;
            registro.IdFactura.IDEmisorFactura.NIF = "A20000000";
            alta.RegistroPagos.Add(registro);
            var consulta = new ConsultaPagosRecibidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroConsultaPagos.IDFactura.NumSerieFacturaEmisor = "P-18/0031";
            consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro = null;
            consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIF = "A20000000";
            var consultaCobros = new ConsultaCobrosEmitidas();
            consultaCobros.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consultaCobros.Cabecera.Titular.NIF = "B20000000";
            consultaCobros.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consultaCobros.FiltroConsultaCobros.IDFactura.NumSerieFacturaEmisor = "E-18/0001";
            const string presentacion = "<siiLRRC:DatosPresentacion><sii:CSV>CSV-1</sii:CSV><sii:NIFPresentador>B20000000</sii:NIFPresentador></siiLRRC:DatosPresentacion>";

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLRPagosRecibidas" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRPagosRecibidas>",
                "<siiLRRC:RespuestaConsultaPagos" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaPagos><siiLRRC:DatosPago><sii:Fecha>09-07-2018</sii:Fecha></siiLRRC:DatosPago>" + presentacion +
                "</siiLRRC:RegistroRespuestaConsultaPagos></siiLRRC:RespuestaConsultaPagos>",
                "<siiLRRC:RespuestaConsultaCobros" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaCobros><siiLRRC:DatosCobro><sii:Fecha>05-07-2018</sii:Fecha></siiLRRC:DatosCobro>" + presentacion +
                "</siiLRRC:RegistroRespuestaConsultaCobros></siiLRRC:RespuestaConsultaCobros>"))
            {
                var pagos = GipuzkoaV11Forma.Repository(server, "EndpointSuministroPagosRecibidas",
                    (key, config) => new PagosRecibidasRepository(key, null, null, config, new PagosRecibidasWsProxy()));
                pagos.AltaPagosRecibidas(alta);
                var respuestaPagos = pagos.ConsultaPagosRecibidas(consulta);
                var respuestaCobros = GipuzkoaV11Forma.Repository(server, "EndpointSuministroCobrosEmitidas",
                    (key, config) => new CobrosEmitidasRepository(key, null, null, config, new CobrosEmitidasWsProxy())).ConsultaCobrosEmitidas(consultaCobros);

                Assert.Contains("siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor)", GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Contains("siiLRC:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor)", GipuzkoaV11Forma.Shape(server.Body(1)));
                Assert.Equal("CSV-1", Assert.Single(respuestaPagos.RegistroRespuestaConsultaPagos.ToList()).DatosPresentacion.CSV);
                Assert.Equal("CSV-1", Assert.Single(respuestaCobros.RegistroRespuestaConsultaCobros.ToList()).DatosPresentacion.CSV);
            }
        }
    }
}
