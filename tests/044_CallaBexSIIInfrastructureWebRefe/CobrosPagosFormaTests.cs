using System.Linq;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.CobrosEmitidas;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas;
using CallaBex.SII.Domain.Entities.PagosCobros.Consulta;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.PagosRecibidas;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Cobros = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.cobrosemitidas;
using Pagos = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.pagosrecibidas;

namespace Tests.CallaBexSIIInfrastructureWebReferences
{
    public class CobrosPagosFormaTests
    {
        private const string Cabecera =
            "<sii:Cabecera><sii:IDVersionSii>1.0</sii:IDVersionSii><sii:Titular><sii:NombreRazon>EMPRESA SL</sii:NombreRazon><sii:NIF>B28000000</sii:NIF></sii:Titular></sii:Cabecera>";

        [Fact]
        public void CobrosEmitidas_WriteEachCollectionAsACobroAndReadTheCollectionsOfTheReply()
        {
            var service = new AeatServiceDouble { Reply = new Cobros.RespuestaLRCobrosEmitidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var repositorio = AeatTest.Repository((key, config) => new CobrosEmitidasRepository(key, null, null, config, service));
            var alta = new AltaCobrosEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var registro = alta.RegistroCobros.Create();
            registro.IdFactura.IDEmisorFactura.NIF = "B28000000";
            registro.IdFactura.NumSerieFacturaEmisor = "E-17/0001";
            registro.IdFactura.FechaExpedicionFacturaEmisor = "01-07-2017";
            registro.Cobros.Add(new DatosPagoCobro { Fecha = "05-07-2017", Importe = "100.00", Medio = MedioPagoType.Item01, Cuenta_O_Medio = "ES00" });
            registro.Cobros.Add(new DatosPagoCobro { Fecha = "06-07-2017", Importe = "21.00", Medio = MedioPagoType.Item04, Cuenta_O_Medio = "caja" });
            alta.RegistroCobros.Add(registro);

            repositorio.AltaCobrosEmitidas(alta);

            XElement registroXml = FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRCobros");
            Assert.Equal(new[] { "lr:IDFactura", "lr:Cobros" }, FormaSii.Hijos(registroXml));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(registroXml, "IDFactura")));
            XElement cobros = FormaSii.Hijo(registroXml, "Cobros");
            Assert.Equal(new[] { "sii:Cobro", "sii:Cobro" }, FormaSii.Hijos(cobros));
            Assert.Equal(new[] { "sii:Fecha", "sii:Importe", "sii:Medio", "sii:Cuenta_O_Medio" }, FormaSii.Hijos(cobros.Elements().First()));

            service.Reply = FormaSii.Leer<Cobros.RespuestaConsultaCobrosType>(
                "<siiLRRC:RespuestaConsultaCobros " + FormaSii.Espacios + ">" + Cabecera
                + "<siiLRRC:IDFactura><sii:IDEmisorFactura><sii:NIF>B28000000</sii:NIF></sii:IDEmisorFactura>"
                + "<sii:NumSerieFacturaEmisor>E-17/0001</sii:NumSerieFacturaEmisor><sii:FechaExpedicionFacturaEmisor>01-07-2017</sii:FechaExpedicionFacturaEmisor></siiLRRC:IDFactura>"
                + "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>"
                + "<siiLRRC:RegistroRespuestaConsultaCobros><siiLRRC:DatosCobro><sii:Fecha>05-07-2017</sii:Fecha><sii:Importe>100.00</sii:Importe>"
                + "<sii:Medio>01</sii:Medio><sii:Cuenta_O_Medio>ES00</sii:Cuenta_O_Medio></siiLRRC:DatosCobro></siiLRRC:RegistroRespuestaConsultaCobros>"
                + "</siiLRRC:RespuestaConsultaCobros>");
            var consulta = new ConsultaCobrosEmitidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsultaCobros.IDFactura.IDEmisorFactura.NIF = "B28000000";
            consulta.FiltroConsultaCobros.IDFactura.NumSerieFacturaEmisor = "E-17/0001";
            consulta.FiltroConsultaCobros.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2017";

            var respuesta = repositorio.ConsultaCobrosEmitidas(consulta);

            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(FormaSii.Hijo(FormaSii.Xml(service.Sent), "FiltroConsultaCobros"), "IDFactura")));
            var cobro = Assert.Single(respuesta.RegistroRespuestaConsultaCobros.ToList()).DatosCobro;
            Assert.Equal("100.00", cobro.Importe);
            Assert.Equal(MedioPagoType.Item01, cobro.Medio);
        }

        [Fact]
        public void PagosRecibidas_WriteEachPaymentAsAPagoAndReadThePaymentsOfTheReply()
        {
            var service = new AeatServiceDouble { Reply = new Pagos.RespuestaLRPagosRecibidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var repositorio = AeatTest.Repository((key, config) => new PagosRecibidasRepository(key, null, null, config, service));
            var alta = new AltaPagosRecibidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var registro = alta.RegistroPagos.Create();
            registro.IdFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            registro.IdFactura.IDEmisorFactura.NIF = "A28000000";
            registro.IdFactura.NumSerieFacturaEmisor = "R-17/0009";
            registro.IdFactura.FechaExpedicionFacturaEmisor = "03-07-2017";
            registro.Pagos.Add(new DatosPagoCobro { Fecha = "10-07-2017", Importe = "50.00", Medio = MedioPagoType.Item02, Cuenta_O_Medio = "ES11" });
            alta.RegistroPagos.Add(registro);

            repositorio.AltaPagosRecibidas(alta);

            XElement registroXml = FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRPagos");
            Assert.Equal(new[] { "lr:IDFactura", "lr:Pagos" }, FormaSii.Hijos(registroXml));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(registroXml, "IDFactura")));
            XElement pago = Assert.Single(FormaSii.Hijo(registroXml, "Pagos").Elements());
            Assert.Equal("sii:Pago", FormaSii.Nombre(pago));
            Assert.Equal(new[] { "sii:Fecha", "sii:Importe", "sii:Medio", "sii:Cuenta_O_Medio" }, FormaSii.Hijos(pago));

            service.Reply = FormaSii.Leer<Pagos.RespuestaConsultaPagosType>(
                "<siiLRRC:RespuestaConsultaPagos " + FormaSii.Espacios + ">" + Cabecera
                + "<siiLRRC:IDFactura><sii:IDEmisorFactura><sii:NombreRazon>PROVEEDOR SA</sii:NombreRazon><sii:NIF>A28000000</sii:NIF></sii:IDEmisorFactura>"
                + "<sii:NumSerieFacturaEmisor>R-17/0009</sii:NumSerieFacturaEmisor><sii:FechaExpedicionFacturaEmisor>03-07-2017</sii:FechaExpedicionFacturaEmisor></siiLRRC:IDFactura>"
                + "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>"
                + "<siiLRRC:RegistroRespuestaConsultaPagos><siiLRRC:DatosPago><sii:Fecha>10-07-2017</sii:Fecha><sii:Importe>50.00</sii:Importe>"
                + "<sii:Medio>02</sii:Medio><sii:Cuenta_O_Medio>ES11</sii:Cuenta_O_Medio></siiLRRC:DatosPago></siiLRRC:RegistroRespuestaConsultaPagos>"
                + "</siiLRRC:RespuestaConsultaPagos>");
            var consulta = new ConsultaPagosRecibidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIF = "A28000000";
            consulta.FiltroConsultaPagos.IDFactura.NumSerieFacturaEmisor = "R-17/0009";
            consulta.FiltroConsultaPagos.IDFactura.FechaExpedicionFacturaEmisor = "03-07-2017";

            var respuesta = repositorio.ConsultaPagosRecibidas(consulta);

            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(FormaSii.Hijo(FormaSii.Xml(service.Sent), "FiltroConsultaPagos"), "IDFactura")));
            var datos = Assert.Single(respuesta.RegistroRespuestaConsultaPagos.ToList()).DatosPago;
            Assert.Equal("50.00", datos.Importe);
            Assert.Equal("ES11", datos.Cuenta_O_Medio);
        }
    }
}
