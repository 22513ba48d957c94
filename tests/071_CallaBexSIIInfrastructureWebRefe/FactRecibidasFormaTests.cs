using System.Linq;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.Facturas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy;
using CallaBex.SII.Interfaces.Enum;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11
{
    /// <summary>
    /// The received-invoices book of the 1.1 service (the messages every territory sends through),
    /// its cancellation and its query, through the repository and the SOAP client.
    /// </summary>
    public class FactRecibidasFormaTests
    {
        private static FacturasRecibidasRepository Repository(FormaSoapServer server)
        {
            return GipuzkoaV11Forma.Repository(server, "EndpointSuministroFactRecibidas",
                (key, config) => new FacturasRecibidasRepository(key, null, null, config, new FactRecibidasWsProxy()));
        }

        [Fact]
        public void AltaYBajaFacturasRecibidas_SendTheRecordsInTheServiceShape()
        {
            var alta = new AltaFacturasRecibidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var factura = alta.FacturasRecibidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2018";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.NumSerieFacturaEmisor = "P-18/0031";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "03-07-2018";
            factura.IDFactura.IDEmisorFactura.NIF = "A20000000";
            var detalle = factura.FacturaRecibidaDetalle;
            detalle.TipoFactura = ClaveTipoFacturaType.F1;
            var agrupada = detalle.FacturasAgrupadas.Create();
            agrupada.NumSerieFacturaEmisor = "P-18/0030";
            agrupada.FechaExpedicionFacturaEmisor = "02-07-2018";
            detalle.FacturasAgrupadas.Add(agrupada);
            detalle.ImporteTotal = "121.00";
            detalle.DescripcionOperacion = "MATERIAL";
            detalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S;
            detalle.FacturaSimplificadaArticulos72_73Specified = true;
            var isp = detalle.DesgloseFactura.InversionSujetoPasivo.Create();
            isp.TipoImpositivo = "21";
            isp.BaseImponible = "50.00";
            isp.CuotaSoportada = "10.50";
            detalle.DesgloseFactura.InversionSujetoPasivo.Add(isp);
            var iva = detalle.DesgloseFactura.DesgloseIVA.Create();
            iva.TipoImpositivo = "21";
            iva.BaseImponible = "100.00";
            iva.CuotaSoportada = "21.00";
            detalle.DesgloseFactura.DesgloseIVA.Add(iva);
            detalle.Contraparte.NIF = "A20000000";
            detalle.Contraparte.NombreRazon = "PROVEEDOR SA";
            detalle.FechaRegContable = "04-07-2018";
            detalle.CuotaDeducible = "21.00";
            alta.FacturasRecibidas.Add(factura);

            var baja = new BajaFacturasRecibidas();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item11;
            baja.Cabecera.Titular.NIF = "B20000000";
            baja.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var anulada = baja.RegistroBaja.Create();
            anulada.PeriodoImpositivo.Ejercicio = "2018";
            anulada.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            anulada.IDFactura.NumSerieFacturaEmisor = "P-18/0029";
            anulada.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2018";
            anulada.IDFactura.IDEmisorFactura.NIF = "A20000000";
            anulada.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            anulada.RefExterna = "ASIENTO 77";
            baja.RegistroBaja.Add(anulada);

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLRFacturasRecibidas" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRFacturasRecibidas>",
                "<siiR:RespuestaLRBajaFacturasRecibidas" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRBajaFacturasRecibidas>"))
            {
                var repository = Repository(server);
                repository.AltaFacturasRecibidas(alta);
                repository.BajaFacturasRecibidas(baja);

                Assert.Equal(
                    "siiLR:SuministroLRFacturasRecibidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                    "siiLR:RegistroLRFacturasRecibidas(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) " +
                    "siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                    "siiLR:FacturaRecibida(sii:TipoFactura " +
                    "sii:FacturasAgrupadas(sii:IDFacturaAgrupada(sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)) " +
                    "sii:ClaveRegimenEspecialOTrascendencia sii:ImporteTotal sii:DescripcionOperacion sii:FacturaSimplificadaArticulos7.2_7.3 " +
                    "sii:DesgloseFactura(sii:InversionSujetoPasivo(sii:DetalleIVA(sii:TipoImpositivo sii:BaseImponible sii:CuotaSoportada)) " +
                    "sii:DesgloseIVA(sii:DetalleIVA(sii:TipoImpositivo sii:BaseImponible sii:CuotaSoportada))) " +
                    "sii:Contraparte(sii:NombreRazon sii:NIF) sii:FechaRegContable sii:CuotaDeducible)))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Equal(
                    "siiLR:BajaLRFacturasRecibidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLR:RegistroLRBajaRecibidas(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) " +
                    "siiLR:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                    "siiLR:RefExterna))",
                    GipuzkoaV11Forma.Shape(server.Body(1)));
            }
        }

        [Fact]
        public void ConsultaFacturasRecibidas_AsksUnderTheOperationName_AndReadsTheInvoiceData()
        {
            var consulta = new ConsultaFacturasRecibidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio = "2018";
            consulta.FiltroFacturas.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            consulta.FiltroFacturas.IDFactura.NumSerieFacturaEmisor = "P-18/0031";
            consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NIF = "A20000000";
            consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            consulta.FiltroFacturas.FechaCuadre.Desde = "01-08-2018";
            consulta.FiltroFacturas.FechaCuadre.Hasta = "31-08-2018";
            const string reply =
                "<siiLRRC:RespuestaConsultaLRFacturasRecibidas" + GipuzkoaV11Forma.Ns + ">" +
                "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaLRFacturasRecibidas>" +
                "<siiLRRC:IDFactura><sii:IDEmisorFactura><sii:NIF>A20000000</sii:NIF></sii:IDEmisorFactura>" +
                "<sii:NumSerieFacturaEmisor>P-18/0031</sii:NumSerieFacturaEmisor><sii:FechaExpedicionFacturaEmisor>03-07-2018</sii:FechaExpedicionFacturaEmisor></siiLRRC:IDFactura>" +
                "<siiLRRC:DatosFacturaRecibida><siiLRRC:TipoFactura>F1</siiLRRC:TipoFactura>" +
                "<siiLRRC:ClaveRegimenEspecialOTrascendencia>01</siiLRRC:ClaveRegimenEspecialOTrascendencia>" +
                "<siiLRRC:ImporteTotal>121.00</siiLRRC:ImporteTotal><siiLRRC:DescripcionOperacion>MATERIAL</siiLRRC:DescripcionOperacion>" +
                "<siiLRRC:DesgloseFactura><sii:DesgloseIVA><sii:DetalleIVA><sii:TipoImpositivo>21</sii:TipoImpositivo>" +
                "<sii:BaseImponible>100.00</sii:BaseImponible><sii:CuotaSoportada>21.00</sii:CuotaSoportada></sii:DetalleIVA></sii:DesgloseIVA></siiLRRC:DesgloseFactura>" +
                "<siiLRRC:Contraparte><sii:NombreRazon>PROVEEDOR SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></siiLRRC:Contraparte>" +
                "<siiLRRC:FechaRegContable>04-07-2018</siiLRRC:FechaRegContable><siiLRRC:CuotaDeducible>21.00</siiLRRC:CuotaDeducible>" +
                "</siiLRRC:DatosFacturaRecibida></siiLRRC:RegistroRespuestaConsultaLRFacturasRecibidas>" +
                "</siiLRRC:RespuestaConsultaLRFacturasRecibidas>";

            using (var server = new FormaSoapServer(reply))
            {
                var respuesta = Repository(server).ConsultaFacturasRecibidas(consulta);

                Assert.Equal(
                    "siiLRC:ConsultaLRFacturasRecibidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLRC:FiltroConsulta(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) " +
                    "siiLRC:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor) siiLRC:FechaCuadre(sii:Desde sii:Hasta)))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                var factura = Assert.Single(respuesta.RespuestaConsultaLrFacturasRecibidas.ToList()).DatosFacturaRecibida;
                Assert.Equal("MATERIAL", factura.DescripcionOperacion);
                Assert.Equal("PROVEEDOR SA", factura.Contraparte.NombreRazon);
                Assert.Equal("04-07-2018", factura.FechaRegContable);
                Assert.Equal("100.00", Assert.Single(factura.DesgloseFactura.DesgloseIVA.ToList()).BaseImponible);
            }
        }
    }
}
