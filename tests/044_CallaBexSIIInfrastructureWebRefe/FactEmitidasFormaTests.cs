using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.Facturas;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Emitidas = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;

namespace Tests.CallaBexSIIInfrastructureWebReferences
{
    /// <summary>
    /// The state agency's messages as the first commit's copies of its services give them: each
    /// element under its schema's namespace (sii: SuministroInformacion, lr: SuministroLR, con:
    /// ConsultaLR, rc: RespuestaConsultaLR, rs: RespuestaSuministro), in the schema's order.
    /// </summary>
    internal static class FormaSii
    {
        public const string Ws = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/";

        public const string Espacios = "xmlns:sii='" + Ws + "SuministroInformacion.xsd' xmlns:siiLR='" + Ws + "SuministroLR.xsd' "
            + "xmlns:siiLRC='" + Ws + "ConsultaLR.xsd' xmlns:siiLRRC='" + Ws + "RespuestaConsultaLR.xsd' xmlns:siiR='" + Ws + "RespuestaSuministro.xsd'";

        /// <summary>The message as the serializer writes it.</summary>
        public static XElement Xml(object mensaje)
        {
            var writer = new StringWriter();
            new XmlSerializer(mensaje.GetType()).Serialize(writer, mensaje);
            return XElement.Parse(writer.ToString());
        }

        /// <summary>A reply of the agency, read as the service's client reads it.</summary>
        public static T Leer<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        public static string Nombre(XElement e)
        {
            string ns = e.Name.NamespaceName;
            string prefijo = ns == Ws + "SuministroInformacion.xsd" ? "sii:"
                : ns == Ws + "SuministroLR.xsd" ? "lr:"
                : ns == Ws + "ConsultaLR.xsd" ? "con:"
                : ns == Ws + "RespuestaConsultaLR.xsd" ? "rc:"
                : ns == Ws + "RespuestaSuministro.xsd" ? "rs:" : "{" + ns + "}";
            return prefijo + e.Name.LocalName;
        }

        /// <summary>The child elements, in order, with their namespaces.</summary>
        public static string[] Hijos(XElement e)
        {
            return e.Elements().Select(Nombre).ToArray();
        }

        /// <summary>The first child element of the given local name.</summary>
        public static XElement Hijo(XElement e, string nombre)
        {
            return e.Elements().First(x => x.Name.LocalName == nombre);
        }
    }

    public class FactEmitidasFormaTests
    {
        [Fact]
        public void AltaFacturasEmitidas_WritesTheRecordInTheAgencySchemaOrder()
        {
            var service = new AeatServiceDouble { Reply = new Emitidas.RespuestaLRFEmitidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaFacturasEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            alta.Cabecera.Titular.NIF = "B28000000";
            var factura = alta.FacturasEmitidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2017";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.IDEmisorFactura.NIF = "B28000000";
            factura.IDFactura.NumSerieFacturaEmisor = "E-17/0001";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2017";
            var detalle = factura.FacturaEmitidaDetalle;
            detalle.TipoFactura = ClaveTipoFacturaType.F4;
            detalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item01;
            detalle.ImporteTotal = "121.00";
            detalle.DescripcionOperacion = "ALQUILER";
            var agrupada = detalle.FacturasAgrupadas.Create();
            agrupada.NumSerieFacturaEmisor = "T-17/0001";
            agrupada.FechaExpedicionFacturaEmisor = "01-07-2017";
            detalle.FacturasAgrupadas.Add(agrupada);
            detalle.FacturaSimplificadaArticulos72_73Specified = true;
            detalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S;
            var inmueble = detalle.DatosInmueble.Create();
            inmueble.SituacionInmueble = SituacionInmuebleType.Item1;
            inmueble.ReferenciaCatastral = "9872023VH5797S0001WX";
            detalle.DatosInmueble.Add(inmueble);
            detalle.Contraparte.NombreRazon = "CLIENTE SA";
            detalle.Contraparte.NIF = "A28000000";
            var noExenta = detalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta;
            noExenta.TipoNoExenta = TipoOperacionSujetaNoExentaType.S1;
            var iva = noExenta.DesgloseIVA.Create();
            iva.TipoImpositivo = "21";
            iva.BaseImponible = "100.00";
            iva.CuotaRepercutida = "21.00";
            noExenta.DesgloseIVA.Add(iva);
            alta.FacturasEmitidas.Add(factura);

            AeatTest.Repository((key, config) => new FacturasEmitidasRepository(key, null, null, config, service)).AltaFacturasEmitidas(alta);

            XElement xml = FormaSii.Xml(service.Sent);
            Assert.Equal(new[] { "sii:Cabecera", "lr:RegistroLRFacturasEmitidas" }, FormaSii.Hijos(xml));
            XElement cabecera = FormaSii.Hijo(xml, "Cabecera");
            Assert.Equal(new[] { "sii:IDVersionSii", "sii:Titular", "sii:TipoComunicacion" }, FormaSii.Hijos(cabecera));
            Assert.Equal(new[] { "sii:NombreRazon", "sii:NIF" }, FormaSii.Hijos(FormaSii.Hijo(cabecera, "Titular")));
            XElement registro = FormaSii.Hijo(xml, "RegistroLRFacturasEmitidas");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:IDFactura", "lr:FacturaExpedida" }, FormaSii.Hijos(registro));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(registro, "IDFactura")));
            XElement expedida = FormaSii.Hijo(registro, "FacturaExpedida");
            Assert.Equal(new[]
            {
                "sii:TipoFactura", "sii:FacturasAgrupadas", "sii:ClaveRegimenEspecialOTrascendencia", "sii:ImporteTotal",
                "sii:DescripcionOperacion", "sii:FacturaSimplificadaArticulos7.2_7.3", "sii:DatosInmueble", "sii:Contraparte", "sii:TipoDesglose"
            }, FormaSii.Hijos(expedida));
            XElement agrupadaXml = FormaSii.Hijo(FormaSii.Hijo(expedida, "FacturasAgrupadas"), "IDFacturaAgrupada");
            Assert.Equal(new[] { "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" }, FormaSii.Hijos(agrupadaXml));
            XElement detalleInmueble = FormaSii.Hijo(FormaSii.Hijo(expedida, "DatosInmueble"), "DetalleInmueble");
            Assert.Equal(new[] { "sii:SituacionInmueble", "sii:ReferenciaCatastral" }, FormaSii.Hijos(detalleInmueble));
            Assert.Equal(new[] { "sii:NombreRazon", "sii:NIF" }, FormaSii.Hijos(FormaSii.Hijo(expedida, "Contraparte")));
            XElement noExentaXml = FormaSii.Hijo(FormaSii.Hijo(FormaSii.Hijo(FormaSii.Hijo(expedida, "TipoDesglose"), "DesgloseFactura"), "Sujeta"), "NoExenta");
            Assert.Equal(new[] { "sii:TipoNoExenta", "sii:DesgloseIVA" }, FormaSii.Hijos(noExentaXml));
            XElement detalleIva = FormaSii.Hijo(FormaSii.Hijo(noExentaXml, "DesgloseIVA"), "DetalleIVA");
            Assert.Equal(new[] { "sii:TipoImpositivo", "sii:BaseImponible", "sii:CuotaRepercutida" }, FormaSii.Hijos(detalleIva));
        }

        [Fact]
        public void BajaYConsultaFacturasEmitidas_WriteThePeriodFirstAndTheQueryUnderItsOperationName()
        {
            var service = new AeatServiceDouble { Reply = new Emitidas.RespuestaLRBajaFEmitidasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var baja = new BajaFacturasEmitidas();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var factura = baja.RegistroBajaExpedida.Create();
            factura.PeriodoImpositivo.Ejercicio = "2017";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.IDEmisorFactura.NIF = "B28000000";
            factura.IDFactura.NumSerieFacturaEmisor = "E-17/0001";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2017";
            factura.RefExterna = "REF-1";
            baja.RegistroBajaExpedida.Add(factura);
            var repositorio = AeatTest.Repository((key, config) => new FacturasEmitidasRepository(key, null, null, config, service));

            repositorio.BajaFacturasEmitidas(baja);

            XElement registro = FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRBajaExpedidas");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:IDFactura", "lr:RefExterna" }, FormaSii.Hijos(registro));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(registro, "IDFactura")));

            var consulta = new ConsultaFacturasEmitidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.Cabecera.Titular.NIF = "B28000000";
            var filtro = consulta.FiltroFacturas;
            filtro.PeriodoImpositivo.Ejercicio = "2017";
            filtro.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            filtro.IDFactura.NumSerieFacturaEmisor = "E-17/0001";
            filtro.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2017";
            filtro.FechaPresentacion.Desde = "01-07-2017";
            filtro.FechaPresentacion.Hasta = "31-07-2017";
            filtro.FechaCuadre.Desde = "01-08-2017";
            filtro.FechaCuadre.Hasta = "31-08-2017";
            filtro.ClavePaginacion.IDEmisorFactura.NIF = "B28000000";
            filtro.ClavePaginacion.NumSerieFacturaEmisor = "E-17/0009";
            filtro.ClavePaginacion.FechaExpedicionFacturaEmisor = "09-07-2017";
            service.Reply = new Emitidas.RespuestaConsultaLRFacturasEmitidasType();

            repositorio.ConsultaFacturasEmitidas(consulta);

            XElement xml = FormaSii.Xml(service.Sent);
            Assert.Equal("con:ConsultaLRFacturasEmitidas", FormaSii.Nombre(xml));
            XElement filtroXml = FormaSii.Hijo(xml, "FiltroConsulta");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "con:IDFactura", "con:FechaPresentacion", "con:FechaCuadre", "con:ClavePaginacion" },
                FormaSii.Hijos(filtroXml));
            Assert.Equal(new[] { "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" }, FormaSii.Hijos(FormaSii.Hijo(filtroXml, "IDFactura")));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(filtroXml, "ClavePaginacion")));
        }

        [Fact]
        public void ConsultaFacturasEmitidas_ReadsTheInvoiceDetailsOfTheReply()
        {
            string respuesta =
                "<siiLRRC:RespuestaConsultaLRFacturasEmitidas " + FormaSii.Espacios + ">"
                + "<sii:Cabecera><sii:IDVersionSii>1.0</sii:IDVersionSii><sii:Titular><sii:NombreRazon>EMPRESA SL</sii:NombreRazon><sii:NIF>B28000000</sii:NIF></sii:Titular></sii:Cabecera>"
                + "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion>"
                + "<siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>"
                + "<siiLRRC:RegistroRespuestaConsultaLRFacturasEmitidas>"
                + "<siiLRRC:IDFactura><sii:IDEmisorFactura><sii:NIF>B28000000</sii:NIF></sii:IDEmisorFactura>"
                + "<sii:NumSerieFacturaEmisor>E-17/0001</sii:NumSerieFacturaEmisor><sii:FechaExpedicionFacturaEmisor>01-07-2017</sii:FechaExpedicionFacturaEmisor></siiLRRC:IDFactura>"
                + "<siiLRRC:DatosFacturaEmitida>"
                + "<siiLRRC:TipoFactura>F4</siiLRRC:TipoFactura>"
                + "<siiLRRC:FacturasAgrupadas><siiLRRC:IDFacturaAgrupada><sii:NumSerieFacturaEmisor>T-17/0001</sii:NumSerieFacturaEmisor>"
                + "<sii:FechaExpedicionFacturaEmisor>01-07-2017</sii:FechaExpedicionFacturaEmisor></siiLRRC:IDFacturaAgrupada></siiLRRC:FacturasAgrupadas>"
                + "<siiLRRC:ClaveRegimenEspecialOTrascendencia>01</siiLRRC:ClaveRegimenEspecialOTrascendencia>"
                + "<siiLRRC:ImporteTotal>121.00</siiLRRC:ImporteTotal>"
                + "<siiLRRC:DescripcionOperacion>ALQUILER</siiLRRC:DescripcionOperacion>"
                + "<siiLRRC:FacturaSimplificadaArticulos7.2_7.3>S</siiLRRC:FacturaSimplificadaArticulos7.2_7.3>"
                + "<siiLRRC:DatosInmueble><siiLRRC:DetalleInmueble><sii:SituacionInmueble>1</sii:SituacionInmueble>"
                + "<sii:ReferenciaCatastral>9872023VH5797S0001WX</sii:ReferenciaCatastral></siiLRRC:DetalleInmueble></siiLRRC:DatosInmueble>"
                + "<siiLRRC:Contraparte><sii:NombreRazon>CLIENTE SA</sii:NombreRazon><sii:NIF>A28000000</sii:NIF></siiLRRC:Contraparte>"
                + "<siiLRRC:TipoDesglose><siiLRRC:DesgloseFactura><sii:Sujeta><sii:NoExenta><sii:TipoNoExenta>S1</sii:TipoNoExenta>"
                + "<sii:DesgloseIVA><sii:DetalleIVA><sii:TipoImpositivo>21</sii:TipoImpositivo><sii:BaseImponible>100.00</sii:BaseImponible>"
                + "<sii:CuotaRepercutida>21.00</sii:CuotaRepercutida></sii:DetalleIVA></sii:DesgloseIVA></sii:NoExenta></sii:Sujeta></siiLRRC:DesgloseFactura></siiLRRC:TipoDesglose>"
                + "<siiLRRC:Cobros>S</siiLRRC:Cobros>"
                + "</siiLRRC:DatosFacturaEmitida>"
                + "<siiLRRC:EstadoFactura><siiLRRC:EstadoRegistro>Correcta</siiLRRC:EstadoRegistro></siiLRRC:EstadoFactura>"
                + "</siiLRRC:RegistroRespuestaConsultaLRFacturasEmitidas>"
                + "</siiLRRC:RespuestaConsultaLRFacturasEmitidas>";
            var service = new AeatServiceDouble { Reply = FormaSii.Leer<Emitidas.RespuestaConsultaLRFacturasEmitidasType>(respuesta) };
            var consulta = new ConsultaFacturasEmitidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;

            var resultado = AeatTest.Repository((key, config) => new FacturasEmitidasRepository(key, null, null, config, service)).ConsultaFacturasEmitidas(consulta);

            var registro = Assert.Single(resultado.RespuestaConsultaLrFacturasEmitidas.ToList());
            Assert.Equal("E-17/0001", registro.IDFactura.NumSerieFacturaEmisor);
            var datos = registro.DatosFacturaEmitida;
            Assert.Equal(ClaveTipoFacturaType.F4, datos.TipoFactura);
            Assert.Equal("121.00", datos.ImporteTotal);
            Assert.Equal("ALQUILER", datos.DescripcionOperacion);
            Assert.Equal(FacturaARType.S, datos.Cobros);
            Assert.True(datos.FacturaSimplificadaArticulos72_73Specified);
            Assert.Equal("T-17/0001", Assert.Single(datos.FacturasAgrupadas.ToList()).NumSerieFacturaEmisor);
            Assert.Equal("9872023VH5797S0001WX", Assert.Single(datos.DatosInmueble.ToList()).ReferenciaCatastral);
            Assert.Equal("A28000000", datos.Contraparte.NIF);
            Assert.Equal("21.00", Assert.Single(datos.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.ToList()).CuotaRepercutida);
        }
    }
}
