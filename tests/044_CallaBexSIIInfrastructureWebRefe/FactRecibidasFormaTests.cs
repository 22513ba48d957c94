using System.Linq;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.Facturas;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Recibidas = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;

namespace Tests.CallaBexSIIInfrastructureWebReferences
{
    public class FactRecibidasFormaTests
    {
        [Fact]
        public void AltaYBajaFacturasRecibidas_WriteTheRecordsInTheAgencySchemaOrder()
        {
            var service = new AeatServiceDouble { Reply = new Recibidas.RespuestaLRFRecibidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaFacturasRecibidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            alta.Cabecera.Titular.NIF = "B28000000";
            var factura = alta.FacturasRecibidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2017";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.IDEmisorFactura.NIF = "A28000000";
            factura.IDFactura.NumSerieFacturaEmisor = "R-17/0009";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "03-07-2017";
            var detalle = factura.FacturaRecibidaDetalle;
            detalle.TipoFactura = ClaveTipoFacturaType.F1;
            detalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item01;
            detalle.ImporteTotal = "121.00";
            detalle.DescripcionOperacion = "COMPRA";
            detalle.FacturaSimplificadaArticulos72_73Specified = true;
            detalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.N;
            var iva = detalle.DesgloseFactura.DesgloseIVA.Create();
            iva.TipoImpositivo = "21";
            iva.BaseImponible = "100.00";
            iva.CuotaSoportada = "21.00";
            detalle.DesgloseFactura.DesgloseIVA.Add(iva);
            detalle.Contraparte.NombreRazon = "PROVEEDOR SA";
            detalle.Contraparte.NIF = "A28000000";
            detalle.FechaRegContable = "05-07-2017";
            detalle.CuotaDeducible = "21.00";
            alta.FacturasRecibidas.Add(factura);
            var repositorio = AeatTest.Repository((key, config) => new FacturasRecibidasRepository(key, null, null, config, service));

            repositorio.AltaFacturasRecibidas(alta);

            XElement xml = FormaSii.Xml(service.Sent);
            Assert.Equal(new[] { "sii:IDVersionSii", "sii:Titular", "sii:TipoComunicacion" }, FormaSii.Hijos(FormaSii.Hijo(xml, "Cabecera")));
            XElement registro = FormaSii.Hijo(xml, "RegistroLRFacturasRecibidas");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:IDFactura", "lr:FacturaRecibida" }, FormaSii.Hijos(registro));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(registro, "IDFactura")));
            XElement recibida = FormaSii.Hijo(registro, "FacturaRecibida");
            Assert.Equal(new[]
            {
                "sii:TipoFactura", "sii:ClaveRegimenEspecialOTrascendencia", "sii:ImporteTotal", "sii:DescripcionOperacion",
                "sii:FacturaSimplificadaArticulos7.2_7.3", "sii:DesgloseFactura", "sii:Contraparte", "sii:FechaRegContable", "sii:CuotaDeducible"
            }, FormaSii.Hijos(recibida));
            XElement detalleIva = FormaSii.Hijo(FormaSii.Hijo(FormaSii.Hijo(recibida, "DesgloseFactura"), "DesgloseIVA"), "DetalleIVA");
            Assert.Equal(new[] { "sii:TipoImpositivo", "sii:BaseImponible", "sii:CuotaSoportada" }, FormaSii.Hijos(detalleIva));
            Assert.Equal(new[] { "sii:NombreRazon", "sii:NIF" }, FormaSii.Hijos(FormaSii.Hijo(recibida, "Contraparte")));

            var baja = new BajaFacturasRecibidas();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var anulada = baja.RegistroBaja.Create();
            anulada.PeriodoImpositivo.Ejercicio = "2017";
            anulada.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            anulada.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            anulada.IDFactura.IDEmisorFactura.NIF = "A28000000";
            anulada.IDFactura.NumSerieFacturaEmisor = "R-17/0009";
            anulada.IDFactura.FechaExpedicionFacturaEmisor = "03-07-2017";
            anulada.RefExterna = "REF-9";
            baja.RegistroBaja.Add(anulada);
            service.Reply = new Recibidas.RespuestaLRBajaFRecibidasType { EstadoEnvio = EstadoEnvioType.Correcto };

            repositorio.BajaFacturasRecibidas(baja);

            XElement registroBaja = FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRBajaRecibidas");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:IDFactura", "lr:RefExterna" }, FormaSii.Hijos(registroBaja));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(registroBaja, "IDFactura")));
        }

        [Fact]
        public void ConsultaFacturasRecibidas_WritesTheFilterAndReadsTheInvoiceDetailsOfTheReply()
        {
            string respuesta =
                "<siiLRRC:RespuestaConsultaLRFacturasRecibidas " + FormaSii.Espacios + ">"
                + "<sii:Cabecera><sii:IDVersionSii>1.0</sii:IDVersionSii><sii:Titular><sii:NombreRazon>EMPRESA SL</sii:NombreRazon><sii:NIF>B28000000</sii:NIF></sii:Titular></sii:Cabecera>"
                + "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion>"
                + "<siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>"
                + "<siiLRRC:RegistroRespuestaConsultaLRFacturasRecibidas>"
                + "<siiLRRC:IDFactura><sii:IDEmisorFactura><sii:NIF>A28000000</sii:NIF></sii:IDEmisorFactura>"
                + "<sii:NumSerieFacturaEmisor>R-17/0009</sii:NumSerieFacturaEmisor><sii:FechaExpedicionFacturaEmisor>03-07-2017</sii:FechaExpedicionFacturaEmisor></siiLRRC:IDFactura>"
                + "<siiLRRC:DatosFacturaRecibida>"
                + "<siiLRRC:TipoFactura>F1</siiLRRC:TipoFactura>"
                + "<siiLRRC:ClaveRegimenEspecialOTrascendencia>01</siiLRRC:ClaveRegimenEspecialOTrascendencia>"
                + "<siiLRRC:ImporteTotal>121.00</siiLRRC:ImporteTotal>"
                + "<siiLRRC:DescripcionOperacion>COMPRA</siiLRRC:DescripcionOperacion>"
                + "<siiLRRC:DesgloseFactura><sii:DesgloseIVA><sii:DetalleIVA><sii:TipoImpositivo>21</sii:TipoImpositivo>"
                + "<sii:BaseImponible>100.00</sii:BaseImponible><sii:CuotaSoportada>21.00</sii:CuotaSoportada></sii:DetalleIVA></sii:DesgloseIVA></siiLRRC:DesgloseFactura>"
                + "<siiLRRC:Contraparte><sii:NombreRazon>PROVEEDOR SA</sii:NombreRazon><sii:NIF>A28000000</sii:NIF></siiLRRC:Contraparte>"
                + "<siiLRRC:FechaRegContable>05-07-2017</siiLRRC:FechaRegContable>"
                + "<siiLRRC:CuotaDeducible>21.00</siiLRRC:CuotaDeducible>"
                + "<siiLRRC:Pagos>S</siiLRRC:Pagos>"
                + "</siiLRRC:DatosFacturaRecibida>"
                + "<siiLRRC:EstadoFactura><siiLRRC:EstadoRegistro>Correcta</siiLRRC:EstadoRegistro></siiLRRC:EstadoFactura>"
                + "</siiLRRC:RegistroRespuestaConsultaLRFacturasRecibidas>"
                + "</siiLRRC:RespuestaConsultaLRFacturasRecibidas>";
            var service = new AeatServiceDouble { Reply = FormaSii.Leer<Recibidas.RespuestaConsultaLRFacturasRecibidasType>(respuesta) };
            var consulta = new ConsultaFacturasRecibidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.Cabecera.Titular.NIF = "B28000000";
            var filtro = consulta.FiltroFacturas;
            filtro.PeriodoImpositivo.Ejercicio = "2017";
            filtro.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            filtro.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            filtro.IDFactura.IDEmisorFactura.NIF = "A28000000";
            filtro.IDFactura.NumSerieFacturaEmisor = "R-17/0009";
            filtro.IDFactura.FechaExpedicionFacturaEmisor = "03-07-2017";

            var resultado = AeatTest.Repository((key, config) => new FacturasRecibidasRepository(key, null, null, config, service)).ConsultaFacturasRecibidas(consulta);

            XElement xml = FormaSii.Xml(service.Sent);
            Assert.Equal("con:ConsultaLRFacturasRecibidas", FormaSii.Nombre(xml));
            XElement filtroXml = FormaSii.Hijo(xml, "FiltroConsulta");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "con:IDFactura" }, FormaSii.Hijos(filtroXml));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(filtroXml, "IDFactura")));
            var registro = Assert.Single(resultado.RespuestaConsultaLrFacturasRecibidas.ToList());
            var datos = registro.DatosFacturaRecibida;
            Assert.Equal("121.00", datos.ImporteTotal);
            Assert.Equal("COMPRA", datos.DescripcionOperacion);
            Assert.Equal("05-07-2017", datos.FechaRegContable);
            Assert.Equal(FacturaARType.S, datos.Pagos);
            Assert.Equal("A28000000", datos.Contraparte.NIF);
            Assert.Equal("21.00", Assert.Single(datos.DesgloseFactura.DesgloseIVA.ToList()).CuotaSoportada);
        }
    }
}
