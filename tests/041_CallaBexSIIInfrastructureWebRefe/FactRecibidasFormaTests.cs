using System.Linq;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas;
using CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta.PagosRecibidas;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.PagosRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.PagosRecibidas.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa
{
    /// <summary>
    /// The received-invoices book and the payments of received invoices of the provincial 1.0
    /// service, written and read by the plug-in's own XML serializers.
    /// </summary>
    public class FactRecibidasFormaTests
    {
        private static XElement Xml(string xml)
        {
            return XDocument.Parse(xml).Root;
        }

        [Fact]
        public void FacturasRecibidas_WritesRecordCancellationAndFilterInTheServiceShape_AndReadsTheInvoiceData()
        {
            var alta = new AltaFacturasRecibidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var factura = alta.FacturasRecibidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2017";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.NumSerieFacturaEmisor = "P-17/0031";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "03-07-2017";
            factura.IDFactura.IDEmisorFactura.NIF = "A20000000";
            var detalle = factura.FacturaRecibidaDetalle;
            detalle.TipoFactura = ClaveTipoFacturaType.F1;
            var agrupada = detalle.FacturasAgrupadas.Create();
            agrupada.NumSerieFacturaEmisor = "P-17/0030";
            agrupada.FechaExpedicionFacturaEmisor = "02-07-2017";
            detalle.FacturasAgrupadas.Add(agrupada);
            detalle.ImporteTotal = "121.00";
            detalle.DescripcionOperacion = "MATERIAL";
            detalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S;
            detalle.FacturaSimplificadaArticulos72_73Specified = true;
            var iva = detalle.DesgloseFactura.DesgloseIVA.Create();
            iva.TipoImpositivo = "21";
            iva.BaseImponible = "100.00";
            iva.CuotaSoportada = "21.00";
            detalle.DesgloseFactura.DesgloseIVA.Add(iva);
            detalle.Contraparte.NIF = "A20000000";
            detalle.Contraparte.NombreRazon = "PROVEEDOR SA";
            detalle.FechaRegContable = "04-07-2017";
            detalle.CuotaDeducible = "21.00";
            alta.FacturasRecibidas.Add(factura);
            var baja = new BajaFacturasRecibidas();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            baja.Cabecera.Titular.NIF = "B20000000";
            baja.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var anulada = baja.RegistroBaja.Create();
            anulada.PeriodoImpositivo.Ejercicio = "2017";
            anulada.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            anulada.IDFactura.NumSerieFacturaEmisor = "P-17/0029";
            anulada.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2017";
            anulada.IDFactura.IDEmisorFactura.NIF = "A20000000";
            anulada.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            anulada.RefExterna = "ASIENTO 77";
            baja.RegistroBaja.Add(anulada);
            var consulta = new ConsultaFacturasRecibidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroFacturas.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            consulta.FiltroFacturas.IDFactura.NumSerieFacturaEmisor = "P-17/0031";
            consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NIF = "A20000000";
            consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            consulta.FiltroFacturas.FechaCuadre.Desde = "01-08-2017";
            consulta.FiltroFacturas.FechaCuadre.Hasta = "31-08-2017";
            const string reply =
                "<siiLRRC:RespuestaConsultaLRFacturasRecibidas" + GipuzkoaV11Forma.Ns + ">" +
                "<siiLRRC:RegistroRespuestaConsultaLRFacturasRecibidas><siiLRRC:DatosFacturaRecibida><siiLRRC:TipoFactura>F1</siiLRRC:TipoFactura>" +
                "<siiLRRC:ImporteTotal>121.00</siiLRRC:ImporteTotal><siiLRRC:DescripcionOperacion>MATERIAL</siiLRRC:DescripcionOperacion>" +
                "<siiLRRC:DesgloseFactura><sii:DesgloseIVA><sii:DetalleIVA><sii:TipoImpositivo>21</sii:TipoImpositivo>" +
                "<sii:BaseImponible>100.00</sii:BaseImponible><sii:CuotaSoportada>21.00</sii:CuotaSoportada></sii:DetalleIVA></sii:DesgloseIVA></siiLRRC:DesgloseFactura>" +
                "<siiLRRC:Contraparte><sii:NombreRazon>PROVEEDOR SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></siiLRRC:Contraparte>" +
                "<siiLRRC:FechaRegContable>04-07-2017</siiLRRC:FechaRegContable>" +
                "</siiLRRC:DatosFacturaRecibida></siiLRRC:RegistroRespuestaConsultaLRFacturasRecibidas></siiLRRC:RespuestaConsultaLRFacturasRecibidas>";
            var config = new GipuzkoaTestConfig();

            XElement enviado = Xml(new AltaFacturasRecibidasXmlSerializer(new SerializeToXmlService(), config).GetStringXml(alta));
            XElement anulado = Xml(new BajaFacturasRecibidasXmlSerializer(new SerializeToXmlService(), config).GetStringXml(baja));
            XElement pedido = Xml(new ConsultaFacturasRecibidasXmlSerializer(new SerializeToXmlService(), config).GetStringXml(consulta));
            var respuesta = (IRespuestaConsultaFacturasRecibidas)new ConsultaRespuestaFacturasRecibidasXmlSerializer(config)
                .FromStringXml(new RespuestaConsultaFacturasRecibidas(), reply);

            Assert.Equal(
                "siiLR:SuministroLRFacturasRecibidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                "siiLR:RegistroLRFacturasRecibidas(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) " +
                "siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                "siiLR:FacturaRecibida(sii:TipoFactura " +
                "sii:FacturasAgrupadas(sii:IDFacturaAgrupada(sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)) " +
                "sii:ClaveRegimenEspecialOTrascendencia sii:ImporteTotal sii:DescripcionOperacion sii:FacturaSimplificadaArticulos7.2_7.3 " +
                "sii:DesgloseFactura(sii:DesgloseIVA(sii:DetalleIVA(sii:TipoImpositivo sii:BaseImponible sii:CuotaSoportada))) " +
                "sii:Contraparte(sii:NombreRazon sii:NIF) sii:FechaRegContable sii:CuotaDeducible)))",
                GipuzkoaV11Forma.Shape(enviado));
            Assert.Equal(
                "siiLR:RegistroLRBajaRecibidas(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) " +
                "siiLR:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) siiLR:RefExterna)",
                GipuzkoaV11Forma.Shape(anulado.Elements().Last()));
            Assert.Equal(
                "siiLRC:FiltroConsulta(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) " +
                "siiLRC:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor))",
                GipuzkoaV11Forma.Shape(pedido.Elements().Last()));
            var leida = Assert.Single(respuesta.RespuestaConsultaLrFacturasRecibidas.ToList()).DatosFacturaRecibida;
            Assert.Equal("MATERIAL", leida.DescripcionOperacion);
            Assert.Equal("PROVEEDOR SA", leida.Contraparte.NombreRazon);
            Assert.Equal("100.00", Assert.Single(leida.DesgloseFactura.DesgloseIVA.ToList()).BaseImponible);
        }

        [Fact]
        public void PagosRecibidas_ListsThePaymentsInTheServiceShape_AndReadsThem()
        {
            var alta = new AltaPagosRecibidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var registro = alta.RegistroPagos.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "P-17/0031";
            registro.IdFactura.FechaExpedicionFacturaEmisor = "03-07-2017";
            registro.IdFactura.IDEmisorFactura.NIF = "A20000000";
            registro.IdFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            var pago = registro.Pagos.Create();
            pago.Fecha = "09-07-2017";
            pago.Importe = "53.50";
            pago.Medio = MedioPagoType.Item02;
            registro.Pagos.Add(pago);
            alta.RegistroPagos.Add(registro);
            const string reply =
                "<siiLRRC:RespuestaConsultaPagos" + GipuzkoaV11Forma.Ns + "><siiLRRC:RegistroRespuestaConsultaPagos><siiLRRC:DatosPago>" +
                "<sii:Fecha>09-07-2017</sii:Fecha><sii:Importe>53.50</sii:Importe><sii:Medio>02</sii:Medio>" +
                "</siiLRRC:DatosPago></siiLRRC:RegistroRespuestaConsultaPagos></siiLRRC:RespuestaConsultaPagos>";
            var config = new GipuzkoaTestConfig();

            XElement enviado = Xml(new AltaPagosRecibidasXmlSerializer(new SerializeToXmlService(), config).GetStringXml(alta));
            var respuesta = (IRespuestaConsultaPagosRecibidas)new ConsultaRespuestaPagosRecibidasXmlSerializer(config)
                .FromStringXml(new RespuestaConsultaPagosRecibidas(), reply);

            Assert.Equal(
                "siiLR:SuministroLRPagosRecibidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                "siiLR:RegistroLRPagos(siiLR:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                "siiLR:Pagos(sii:Pago(sii:Fecha sii:Importe sii:Medio))))",
                GipuzkoaV11Forma.Shape(enviado));
            var leido = Assert.Single(respuesta.RegistroRespuestaConsultaPagos.ToList()).DatosPago;
            Assert.Equal("09-07-2017", leido.Fecha);
            Assert.Equal("53.50", leido.Importe);
        }
    }
}
