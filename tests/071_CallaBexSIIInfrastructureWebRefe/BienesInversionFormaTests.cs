using System.Linq;
using CallaBex.SII.Domain.Entities.BienesInversion.Alta;
using CallaBex.SII.Domain.Entities.BienesInversion.Consulta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy;
using CallaBex.SII.Interfaces.Enum;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11
{
    /// <summary>
    /// The investment-goods book of the 1.1 service and its query, through the repository and the
    /// SOAP client.
    /// </summary>
    public class BienesInversionFormaTests
    {
        [Fact]
        public void AltaYConsultaBienesInversion_SendInTheServiceShape_AndReadTheGoods()
        {
            var alta = new AltaBienesInversion();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var bien = alta.RegistroBienesInversion.Create();
            bien.PeriodoImpositivo.Ejercicio = "2018";
            bien.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            bien.IDFactura.NumSerieFacturaEmisor = "P-18/0100";
            bien.IDFactura.FechaExpedicionFacturaEmisor = "10-01-2018";
            bien.IDFactura.IDEmisorFactura.NIF = "A20000000";
            bien.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            bien.DetalleBienInversion.IdentificacionBien = "NAVE 1";
            bien.DetalleBienInversion.FechaInicioUtilizacion = "15-01-2018";
            bien.DetalleBienInversion.ProrrataAnualDefinitiva = "100";
            bien.DetalleBienInversion.RefExterna = "INMOVILIZADO 9";
            alta.RegistroBienesInversion.Add(bien);

            var consulta = new ConsultaBienesInversion();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2018";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.IDFactura.NumSerieFacturaEmisor = "P-18/0100";
            consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NIF = "A20000000";
            consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            consulta.FiltroConsulta.IdentificacionBien = "NAVE 1";

            const string altaReply = "<siiR:RespuestaLRBienesInversion" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRBienesInversion>";
            const string consultaReply =
                "<siiLRRC:RespuestaConsultaLRBienesInversion" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaLRBienesInversion><siiLRRC:DatosBienInversion><sii:IdentificacionBien>NAVE 1</sii:IdentificacionBien>" +
                "<sii:FechaInicioUtilizacion>15-01-2018</sii:FechaInicioUtilizacion><sii:ProrrataAnualDefinitiva>100</sii:ProrrataAnualDefinitiva>" +
                "</siiLRRC:DatosBienInversion></siiLRRC:RegistroRespuestaConsultaLRBienesInversion></siiLRRC:RespuestaConsultaLRBienesInversion>";

            using (var server = new FormaSoapServer(altaReply, consultaReply))
            {
                var repository = GipuzkoaV11Forma.Repository(server, "EndpointSuministroBienesInversion",
                    (key, config) => new BienesInversionRepository(key, null, null, config, new BienesInversionWsProxy()));
                repository.AltaBienesInversion(alta);
                var respuesta = repository.ConsultaBienesInversion(consulta);

                Assert.Equal(
                    "siiLR:SuministroLRBienesInversion(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                    "siiLR:RegistroLRBienesInversion(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) " +
                    "siiLR:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                    "siiLR:BienesInversion(sii:IdentificacionBien sii:FechaInicioUtilizacion sii:ProrrataAnualDefinitiva sii:RefExterna)))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Equal(
                    "siiLRC:ConsultaLRBienesInversion(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLRC:FiltroConsulta(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) " +
                    "siiLRC:IDFactura(sii:IDEmisorFactura(sii:NombreRazon sii:NIF) sii:NumSerieFacturaEmisor) siiLRC:IdentificacionBien))",
                    GipuzkoaV11Forma.Shape(server.Body(1)));
                var leido = Assert.Single(respuesta.RegistroRespuestaConsultaBienesInversion.ToList()).DetalleBienInversion;
                Assert.Equal("NAVE 1", leido.IdentificacionBien);
                Assert.Equal("100", leido.ProrrataAnualDefinitiva);
            }
        }

        [Fact]
        public void AltaYConsultaBienesInversion_AnIssuerWithoutIDOtroGoesAsNif_AndTheRepliesKeepNameAndCsv()
        {
            var alta = new AltaBienesInversion();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var bien = alta.RegistroBienesInversion.Create();
            bien.IDFactura.NumSerieFacturaEmisor = "P-18/0100";
            bien.IDFactura.IDEmisorFactura.IDOtro = null;
            bien.IDFactura.IDEmisorFactura.NIF = "A20000000";
            bien.DetalleBienInversion.IdentificacionBien = "NAVE 1";
            alta.RegistroBienesInversion.Add(bien);
            var consulta = new ConsultaBienesInversion();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroConsulta.IDFactura.NumSerieFacturaEmisor = "P-18/0100";
            consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro = null;
            consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NIF = "A20000000";

            const string altaReply = "<siiR:RespuestaLRBienesInversion" + GipuzkoaV11Forma.Ns + "><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio>" +
                "<siiR:RespuestaLinea><siiR:IdentificacionBien>NAVE 1</siiR:IdentificacionBien><siiR:EstadoRegistro>Correcto</siiR:EstadoRegistro>" +
                "<siiR:IDFactura><sii:IDEmisorFactura><sii:NombreRazon>PROVEEDOR SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></sii:IDEmisorFactura>" +
                "<sii:NumSerieFacturaEmisor>P-18/0100</sii:NumSerieFacturaEmisor></siiR:IDFactura></siiR:RespuestaLinea></siiR:RespuestaLRBienesInversion>";
            const string consultaReply =
                "<siiLRRC:RespuestaConsultaLRBienesInversion" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaLRBienesInversion><siiLRRC:DatosBienInversion><sii:IdentificacionBien>NAVE 1</sii:IdentificacionBien></siiLRRC:DatosBienInversion>" +
                "<siiLRRC:DatosPresentacion><sii:CSV>CSV-BIEN</sii:CSV><sii:NIFPresentador>B20000000</sii:NIFPresentador></siiLRRC:DatosPresentacion>" +
                "</siiLRRC:RegistroRespuestaConsultaLRBienesInversion></siiLRRC:RespuestaConsultaLRBienesInversion>";

            using (var server = new FormaSoapServer(altaReply, consultaReply))
            {
                var repository = GipuzkoaV11Forma.Repository(server, "EndpointSuministroBienesInversion",
                    (key, config) => new BienesInversionRepository(key, null, null, config, new BienesInversionWsProxy()));
                var enviado = repository.AltaBienesInversion(alta);
                var respuesta = repository.ConsultaBienesInversion(consulta);

                Assert.Contains("siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor)", GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Contains("siiLRC:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor)", GipuzkoaV11Forma.Shape(server.Body(1)));
                Assert.Equal("PROVEEDOR SA", Assert.Single(enviado.RespuestaLinea.ToList()).IDFactura.IDEmisorFactura.NombreRazon);
                Assert.Equal("CSV-BIEN", Assert.Single(respuesta.RegistroRespuestaConsultaBienesInversion.ToList()).DatosPresentacion.CSV);
            }
        }
    }
}
