using System.Linq;
using CallaBex.SII.Domain.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Domain.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.InmueblesAdicionales;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy;
using CallaBex.SII.Interfaces.Enum;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11
{
    /// <summary>
    /// The additional properties of an issued invoice (1.1 service), sent and queried through the
    /// repository and the SOAP client.
    /// </summary>
    public class InmueblesAdicionalesFormaTests
    {
        [Fact]
        public void AltaYConsultaInmueblesAdicionales_ListThePropertiesAndAskUnderTheOperationName()
        {
            var alta = new AltaInmueblesAdicionales();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var registro = alta.RegistroInmueblesAdicionales.Create();
            registro.IdFactura.NumSerieFacturaEmisor = "E-18/0004";
            registro.IdFactura.FechaExpedicionFacturaEmisor = "01-07-2018";
            registro.IdFactura.IDEmisorFactura.NIF = "B20000000";
            var inmueble = registro.DatosInmueble.Create();
            inmueble.SituacionInmueble = SituacionInmuebleType.Item1;
            inmueble.ReferenciaCatastral = "9872023VH5797S0001WX";
            registro.DatosInmueble.Add(inmueble);
            alta.RegistroInmueblesAdicionales.Add(registro);
            var consulta = new ConsultaInmueblesAdicionales();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroInmueblesAdicionales.IDFactura.NumSerieFacturaEmisor = "E-18/0004";
            consulta.FiltroInmueblesAdicionales.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2018";
            consulta.FiltroInmueblesAdicionales.IDFactura.IDEmisorFactura.NIF = "B20000000";

            using (var server = new FormaSoapServer(
                "<siiR:RespuestaLRInmueblesAdicionales" + GipuzkoaV11Forma.Ns + "><siiR:CSV>CSV-INM</siiR:CSV><siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRInmueblesAdicionales>",
                "<siiLRRC:RespuestaConsultaInmueblesAdicionales" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaInmueblesAdicionales><siiLRRC:DatosInmueblesAdicionales><sii:SituacionInmueble>1</sii:SituacionInmueble>" +
                "<sii:ReferenciaCatastral>9872023VH5797S0001WX</sii:ReferenciaCatastral></siiLRRC:DatosInmueblesAdicionales>" +
                "</siiLRRC:RegistroRespuestaConsultaInmueblesAdicionales></siiLRRC:RespuestaConsultaInmueblesAdicionales>"))
            {
                var repository = GipuzkoaV11Forma.Repository(server, "EndpointInmueblesAdicionales",
                    (key, config) => new InmueblesAdicionalesRepository(key, null, null, config, new InmueblesAdicionalesWsProxy()));
                var enviado = repository.AltaInmueblesAdicionales(alta);
                var respuesta = repository.ConsultaInmueblesAdicionales(consulta);

                Assert.Equal(
                    "siiLR:SuministroLRInmueblesAdicionales(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLR:RegistroLRInmueblesAdicionales(siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                    "siiLR:DatosInmueble(siiLR:DetalleInmueble(sii:SituacionInmueble sii:ReferenciaCatastral))))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Equal(
                    "siiLRC:ConsultaInmueblesAdicionales(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLRC:FiltroConsultaInmueblesAdicionales(siiLRC:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)))",
                    GipuzkoaV11Forma.Shape(server.Body(1)));
                Assert.Equal("CSV-INM", enviado.CSV);
                Assert.Equal("9872023VH5797S0001WX", Assert.Single(respuesta.RegistroRespuestaConsultaInmuebleAdicionales.ToList()).DatosInmuebles.ReferenciaCatastral);
            }
        }

        [Fact]
        public void ConsultaInmueblesAdicionales_KeepsEachRecordsCsv()
        {
            var consulta = new ConsultaInmueblesAdicionales();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroInmueblesAdicionales.IDFactura.NumSerieFacturaEmisor = "E-18/0004";

            using (var server = new FormaSoapServer(
                "<siiLRRC:RespuestaConsultaInmueblesAdicionales" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaInmueblesAdicionales><siiLRRC:DatosInmueblesAdicionales><sii:SituacionInmueble>1</sii:SituacionInmueble></siiLRRC:DatosInmueblesAdicionales>" +
                "<siiLRRC:DatosPresentacion><sii:CSV>CSV-INM</sii:CSV><sii:NIFPresentador>B20000000</sii:NIFPresentador></siiLRRC:DatosPresentacion>" +
                "</siiLRRC:RegistroRespuestaConsultaInmueblesAdicionales></siiLRRC:RespuestaConsultaInmueblesAdicionales>"))
            {
                var respuesta = GipuzkoaV11Forma.Repository(server, "EndpointInmueblesAdicionales",
                    (key, config) => new InmueblesAdicionalesRepository(key, null, null, config, new InmueblesAdicionalesWsProxy())).ConsultaInmueblesAdicionales(consulta);

                Assert.Equal("CSV-INM", Assert.Single(respuesta.RegistroRespuestaConsultaInmuebleAdicionales.ToList()).DatosPresentacion.CSV);
            }
        }
    }
}
