using System.Linq;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities.BienesInversion.Alta;
using CallaBex.SII.Domain.Entities.BienesInversion.Consulta;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa
{
    /// <summary>
    /// The issued-invoices and investment-goods books of the provincial 1.0 service, written and
    /// read by the plug-in's own XML serializers (request from the domain record, reply into the
    /// domain answer).
    /// </summary>
    public class FactEmitidasFormaTests
    {
        private static XElement Xml(string xml)
        {
            return XDocument.Parse(xml).Root;
        }

        [Fact]
        public void FacturasEmitidas_WritesTheRecordAndTheFilterInTheServiceShape_AndReadsTheInvoiceData()
        {
            var alta = new AltaFacturasEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var factura = alta.FacturasEmitidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2017";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.NumSerieFacturaEmisor = "E-17/0005";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "02-07-2017";
            factura.IDFactura.IDEmisorFactura.NIF = "B20000000";
            var detalle = factura.FacturaEmitidaDetalle;
            detalle.TipoFactura = ClaveTipoFacturaType.R1;
            detalle.TipoRectificativa = ClaveTipoRectificativaType.I;
            detalle.TipoRectificativaSpecified = true;
            var rectificada = detalle.FacturasRectificadas.Create();
            rectificada.NumSerieFacturaEmisor = "E-17/0001";
            rectificada.FechaExpedicionFacturaEmisor = "01-07-2017";
            detalle.FacturasRectificadas.Add(rectificada);
            detalle.ImporteTotal = "-121.00";
            detalle.DescripcionOperacion = "ABONO";
            detalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S;
            detalle.FacturaSimplificadaArticulos72_73Specified = true;
            var inmueble = detalle.DatosInmueble.Create();
            inmueble.SituacionInmueble = SituacionInmuebleType.Item1;
            inmueble.ReferenciaCatastral = "9872023VH5797S0001WX";
            detalle.DatosInmueble.Add(inmueble);
            detalle.Contraparte.NIF = "A20000000";
            detalle.Contraparte.NombreRazon = "CLIENTE SA";
            var noExenta = detalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta;
            noExenta.TipoNoExenta = TipoOperacionSujetaNoExentaType.S1;
            var iva = noExenta.DesgloseIVA.Create();
            iva.TipoImpositivo = "21";
            iva.BaseImponible = "-100.00";
            iva.CuotaRepercutida = "-21.00";
            noExenta.DesgloseIVA.Add(iva);
            alta.FacturasEmitidas.Add(factura);
            var consulta = new ConsultaFacturasEmitidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroFacturas.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            consulta.FiltroFacturas.FechaPresentacion.Desde = "01-07-2017";
            consulta.FiltroFacturas.FechaPresentacion.Hasta = "31-07-2017";
            consulta.FiltroFacturas.FechaCuadre.Desde = "01-08-2017";
            consulta.FiltroFacturas.FechaCuadre.Hasta = "31-08-2017";
            consulta.FiltroFacturas.ClavePaginacion.NumSerieFacturaEmisor = "E-17/0004";
            consulta.FiltroFacturas.ClavePaginacion.FechaExpedicionFacturaEmisor = "01-07-2017";
            consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF = "B20000000";
            const string reply =
                "<siiLRRC:RespuestaConsultaLRFacturasEmitidas" + GipuzkoaV11Forma.Ns + ">" +
                "<siiLRRC:RegistroRespuestaConsultaLRFacturasEmitidas><siiLRRC:DatosFacturaEmitida><siiLRRC:TipoFactura>R1</siiLRRC:TipoFactura>" +
                "<siiLRRC:ImporteTotal>-121.00</siiLRRC:ImporteTotal><siiLRRC:DescripcionOperacion>ABONO</siiLRRC:DescripcionOperacion>" +
                "<siiLRRC:DatosInmueble><siiLRRC:DetalleInmueble><sii:SituacionInmueble>1</sii:SituacionInmueble>" +
                "<sii:ReferenciaCatastral>9872023VH5797S0001WX</sii:ReferenciaCatastral></siiLRRC:DetalleInmueble></siiLRRC:DatosInmueble>" +
                "<siiLRRC:Contraparte><sii:NombreRazon>CLIENTE SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></siiLRRC:Contraparte>" +
                "</siiLRRC:DatosFacturaEmitida></siiLRRC:RegistroRespuestaConsultaLRFacturasEmitidas></siiLRRC:RespuestaConsultaLRFacturasEmitidas>";
            var config = new GipuzkoaTestConfig();

            XElement enviado = Xml(new AltaFacturasEmitidasXmlSerializer(new SerializeToXmlService(), config).GetStringXml(alta));
            XElement pedido = Xml(new ConsultaFacturasEmitidasXmlSerializer(new SerializeToXmlService(), config).GetStringXml(consulta));
            var respuesta = (IRespuestaConsultaFacturasEmitidas)new ConsultaRespuestaFacturasEmitidasXmlSerializer(config)
                .FromStringXml(new RespuestaConsultaFacturasEmitidas(), reply);

            Assert.Equal(
                "siiLR:SuministroLRFacturasEmitidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                "siiLR:RegistroLRFacturasEmitidas(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) " +
                "siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                "siiLR:FacturaExpedida(sii:TipoFactura sii:TipoRectificativa " +
                "sii:FacturasRectificadas(sii:IDFacturaRectificada(sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)) " +
                "sii:ClaveRegimenEspecialOTrascendencia sii:ImporteTotal sii:DescripcionOperacion sii:FacturaSimplificadaArticulos7.2_7.3 " +
                "sii:DatosInmueble(sii:DetalleInmueble(sii:SituacionInmueble sii:ReferenciaCatastral)) sii:Contraparte(sii:NombreRazon sii:NIF) " +
                "sii:TipoDesglose(sii:DesgloseFactura(sii:Sujeta(sii:NoExenta(sii:TipoNoExenta " +
                "sii:DesgloseIVA(sii:DetalleIVA(sii:TipoImpositivo sii:BaseImponible sii:CuotaRepercutida)))))))))",
                GipuzkoaV11Forma.Shape(enviado));
            Assert.Equal(
                "siiLRC:FiltroConsulta(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) siiLRC:FechaPresentacion(sii:Desde sii:Hasta) " +
                "siiLRC:ClavePaginacion(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor))",
                GipuzkoaV11Forma.Shape(pedido.Elements().Last()));
            var leida = Assert.Single(respuesta.RespuestaConsultaLrFacturasEmitidas.ToList()).DatosFacturaEmitida;
            Assert.Equal("ABONO", leida.DescripcionOperacion);
            Assert.Equal("CLIENTE SA", leida.Contraparte.NombreRazon);
            Assert.Equal("9872023VH5797S0001WX", Assert.Single(leida.DatosInmueble.ToList()).ReferenciaCatastral);
        }

        [Fact]
        public void BienesInversion_WritesTheRecordAndTheFilterInTheServiceShape()
        {
            var alta = new AltaBienesInversion();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var bien = alta.RegistroBienesInversion.Create();
            bien.PeriodoImpositivo.Ejercicio = "2017";
            bien.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            bien.IDFactura.NumSerieFacturaEmisor = "P-17/0100";
            bien.IDFactura.FechaExpedicionFacturaEmisor = "10-01-2017";
            bien.IDFactura.IDEmisorFactura.NIF = "A20000000";
            bien.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            bien.DetalleBienInversion.IdentificacionBien = "NAVE 1";
            bien.DetalleBienInversion.FechaInicioUtilizacion = "15-01-2017";
            bien.DetalleBienInversion.ProrrataAnualDefinitiva = "100";
            bien.DetalleBienInversion.RefExterna = "INMOVILIZADO 9";
            alta.RegistroBienesInversion.Add(bien);
            var consulta = new ConsultaBienesInversion();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.IDFactura.NumSerieFacturaEmisor = "P-17/0100";
            consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NIF = "A20000000";
            consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            consulta.FiltroConsulta.IdentificacionBien = "NAVE 1";
            var config = new GipuzkoaTestConfig();

            XElement enviado = Xml(new AltaBienesInversionXmlSerializer(new SerializeToXmlService(), config).GetStringXml(alta));
            XElement pedido = Xml(new ConsultaBienesInversionXmlSerializer(new SerializeToXmlService(), config).GetStringXml(consulta));

            Assert.Equal(
                "siiLR:SuministroLRBienesInversion(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                "siiLR:RegistroLRBienesInversion(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) " +
                "siiLR:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                "siiLR:BienesInversion(sii:IdentificacionBien sii:FechaInicioUtilizacion sii:ProrrataAnualDefinitiva sii:RefExterna)))",
                GipuzkoaV11Forma.Shape(enviado));
            Assert.Equal(
                "siiLRC:FiltroConsulta(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) " +
                "siiLRC:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor) siiLRC:IdentificacionBien)",
                GipuzkoaV11Forma.Shape(pedido.Elements().Last()));
        }
    }
}
