using System.Linq;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosMetalicos.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.OperacionesSeguros;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.OperacionesSeguros.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa
{
    /// <summary>
    /// Travel agencies, cash collections and insurance operations of the provincial 1.0 service,
    /// written and read by the plug-in's own XML serializers.
    /// </summary>
    public class OpTrascendTribuFormaTests
    {
        private static XElement Xml(string xml)
        {
            return XDocument.Parse(xml).Root;
        }

        [Fact]
        public void CobrosMetalicosYAgenciasViajes_PutThePeriodFirst_AndTheCollectionIsReadBack()
        {
            var cobros = new AltaCobrosMetalicos();
            cobros.Cabecera.IDVersionSii = VersionSiiType.Item10;
            cobros.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            cobros.Cabecera.Titular.NIF = "B20000000";
            cobros.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var cobro = cobros.Registro.Create();
            cobro.PeriodoImpositivo.Ejercicio = "2017";
            cobro.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            cobro.Contraparte.NIF = "A20000000";
            cobro.Contraparte.NombreRazon = "CLIENTE SA";
            cobro.ImporteTotal = "7000.00";
            cobro.EntidadSucedida.NIF = "B20999999";
            cobro.EntidadSucedida.NombreRazon = "ABSORBIDA SL";
            cobros.Registro.Add(cobro);
            var agencias = new AltaAgenciasViajes();
            agencias.Cabecera.IDVersionSii = VersionSiiType.Item10;
            agencias.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            agencias.Cabecera.Titular.NIF = "B20000000";
            agencias.Cabecera.Titular.NombreRazon = "VIAJES SL";
            var agencia = agencias.Registro.Create();
            agencia.PeriodoImpositivo.Ejercicio = "2017";
            agencia.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            agencia.Contraparte.NIF = "A20000000";
            agencia.Contraparte.NombreRazon = "CLIENTE SA";
            agencia.ImporteTotal = "3500.00";
            agencias.Registro.Add(agencia);
            const string reply =
                "<siiLRRC:RespuestaConsultaLRCobrosMetalico" + GipuzkoaV11Forma.Ns + "><siiLRRC:RegistroRespuestaConsultaLRCobrosMetalico>" +
                "<siiLRRC:DatosCobroMetalico><siiLRRC:Contraparte><sii:NombreRazon>CLIENTE SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></siiLRRC:Contraparte>" +
                "<siiLRRC:ImporteTotal>7000.00</siiLRRC:ImporteTotal></siiLRRC:DatosCobroMetalico>" +
                "</siiLRRC:RegistroRespuestaConsultaLRCobrosMetalico></siiLRRC:RespuestaConsultaLRCobrosMetalico>";
            var config = new GipuzkoaTestConfig();

            XElement cobrosEnviados = Xml(new AltaCobrosMetalicosXmlSerializer(new SerializeToXmlService(), config).GetStringXml(cobros));
            XElement agenciasEnviadas = Xml(new AltaAgenciasViajesXmlSerializer(new SerializeToXmlService(), config).GetStringXml(agencias));
            var respuesta = (IRespuestaConsultaCobrosMetalicos)new ConsultaRespuestaCobrosMetalicosXmlSerializer(config)
                .FromStringXml(new RespuestaConsultaCobrosMetalicos(), reply);

            Assert.Equal(
                "siiLR:SuministroLRCobrosMetalico(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                "siiLR:RegistroLRCobrosMetalico(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) siiLR:Contraparte(sii:NombreRazon sii:NIF) " +
                "siiLR:ImporteTotal siiLR:EntidadSucedida(sii:NombreRazon sii:NIF)))",
                GipuzkoaV11Forma.Shape(cobrosEnviados));
            Assert.Equal(
                "siiLR:RegistroLRAgenciasViajes(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) siiLR:Contraparte(sii:NombreRazon sii:NIF) siiLR:ImporteTotal)",
                GipuzkoaV11Forma.Shape(agenciasEnviadas.Elements().Last()));
            Assert.Equal("7000.00", Assert.Single(respuesta.RegistroRespuestaConsulta.ToList()).Datos.ImporteTotal);
        }

        [Fact]
        public void ConsultaOperacionesSeguros_AsksUnderItsRootWithThePagingKey_AndReadsTheOperation()
        {
            var consulta = new ConsultaOperacionesSeguros();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "ASEGURADORA SA";
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.Contraparte.NIF = "A20000000";
            consulta.FiltroConsulta.Contraparte.NombreRazon = "CLIENTE SA";
            consulta.FiltroConsulta.ClavePaginacion.NIF = "A20000000";
            consulta.FiltroConsulta.ClavePaginacion.NombreRazon = "CLIENTE SA";
            const string reply =
                "<siiLRRC:RespuestaConsultaLROperacionesSeguros" + GipuzkoaV11Forma.Ns + "><siiLRRC:RegistroRespuestaConsultaLROperacionesSeguros>" +
                "<siiLRRC:DatosOperacionesSeguros><siiLRRC:Contraparte><sii:NombreRazon>CLIENTE SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></siiLRRC:Contraparte>" +
                "<siiLRRC:ClaveOperacion>C0</siiLRRC:ClaveOperacion><siiLRRC:ImporteTotal>900.00</siiLRRC:ImporteTotal></siiLRRC:DatosOperacionesSeguros>" +
                "</siiLRRC:RegistroRespuestaConsultaLROperacionesSeguros></siiLRRC:RespuestaConsultaLROperacionesSeguros>";
            var config = new GipuzkoaTestConfig();

            XElement pedido = Xml(new ConsultaOperacionesSegurosXmlSerializer(new SerializeToXmlService(), config).GetStringXml(consulta));
            var respuesta = (IRespuestaConsultaOperacionesSeguros)new ConsultaRespuestaOperacionesSegurosXmlSerializer(config)
                .FromStringXml(new RespuestaConsultaOperacionesSeguros(), reply);

            Assert.Equal(
                "siiLRC:ConsultaLROperacionesSeguros(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                "siiLRC:FiltroConsulta(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) siiLRC:Contraparte(sii:NombreRazon sii:NIF) " +
                "siiLRC:ClavePaginacion(siiLRC:Contraparte(sii:NombreRazon sii:NIF) siiLRC:ClaveOperacion)))",
                GipuzkoaV11Forma.Shape(pedido));
            Assert.Equal("900.00", Assert.Single(respuesta.RegistroRespuestaConsulta.ToList()).Datos.ImporteTotal);
        }
    }
}
