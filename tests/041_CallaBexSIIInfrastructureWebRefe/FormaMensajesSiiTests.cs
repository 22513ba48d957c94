using System.Linq;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.BienesInversion.Consulta;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.CobrosEmitidas;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Repositories.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Repositories.Intracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Enum;
using Tests.CallaBexSIIInfrastructureWebReferences;
using Tests.CallaBexSIIInfrastructureWebReferencesAraba;
using Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11;
using Xunit;
using Araba = CallaBex.SII.Infrastructure.WebReferences.Araba;
using Cobros = CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas;
using Estado = CallaBex.SII.Infrastructure.WebReferences;
using Intra = CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using V11 = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa
{
    /// <summary>
    /// The messages of the SII web references as the first commit's copies of their services lay
    /// them out: Gipuzkoa 1.0 (041), the state agency (044), Araba (015), and the
    /// stored Gipuzkoa 1.1 invoice messages read back (071).
    /// </summary>
    public class FormaMensajesSiiTests
    {
        [Fact]
        public void Gipuzkoa10_IntracomunitariasYCobros_WriteHeaderIdsAndPersonsInTheSchemaOrder()
        {
            var service = new GipuzkoaServiceDouble { Reply = new Intra.RespuestaLROComunitariasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new AltaIntracomunitarias();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var operacion = alta.RegistroIntracomunitaria.Create();
            operacion.PeriodoImpositivo.Ejercicio = "2017";
            operacion.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            operacion.IDFactura.IDEmisorFactura.NIF = "B20000000";
            operacion.IDFactura.NumSerieFacturaEmisor = "I-17/0003";
            operacion.IDFactura.FechaExpedicionFacturaEmisor = "04-07-2017";
            operacion.Contraparte.NombreRazon = "KUNDE GMBH";
            operacion.Contraparte.NIFRepresentante = "X0000000T";
            operacion.Contraparte.IDOtro.CodigoPais = CountryType2.DE;
            operacion.Contraparte.IDOtro.CodigoPaisSpecified = true;
            operacion.Contraparte.IDOtro.IDType = PersonaFisicaJuridicaIDTypeType.Item02;
            operacion.Contraparte.IDOtro.ID = "DE123456789";
            alta.RegistroIntracomunitaria.Add(operacion);

            GipuzkoaTest.Repository((key, config) => new IntracomunitariasRepository(key, null, null, config, service)).AltaIntracomunitarias(alta);

            XElement enviado = XElement.Parse(GipuzkoaTest.Xml(service.Sent));
            Assert.Equal("sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion)", GipuzkoaV11Forma.Shape(enviado.Elements().First()));
            Assert.Equal(
                "siiLR:RegistroLRDetOperacionIntracomunitaria(sii:PeriodoImpositivo(sii:Ejercicio sii:Periodo) " +
                "siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                "siiLR:Contraparte(sii:NombreRazon sii:NIFRepresentante sii:IDOtro(sii:CodigoPais sii:IDType sii:ID)))",
                GipuzkoaV11Forma.Shape(enviado.Elements().Last()));

            service.Reply = new Cobros.RespuestaLRCobrosEmitidasType { EstadoEnvio = EstadoEnvioType.Correcto };
            var cobros = new AltaCobrosEmitidas();
            cobros.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var registro = cobros.RegistroCobros.Create();
            registro.IdFactura.IDEmisorFactura.NIF = "B20000000";
            registro.IdFactura.NumSerieFacturaEmisor = "E-17/0001";
            registro.IdFactura.FechaExpedicionFacturaEmisor = "01-07-2017";
            registro.Cobros.Add(new DatosPagoCobro { Fecha = "05-07-2017", Importe = "121.00", Medio = MedioPagoType.Item01, Cuenta_O_Medio = "ES00" });
            cobros.RegistroCobros.Add(registro);

            GipuzkoaTest.Repository((key, config) => new CobrosEmitidasRepository(key, null, null, config, service)).AltaCobrosEmitidas(cobros);

            Assert.Equal(
                "siiLR:RegistroLRCobros(siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                "siiLR:Cobros(sii:Cobro(sii:Fecha sii:Importe sii:Medio sii:Cuenta_O_Medio)))",
                GipuzkoaV11Forma.Shape(XElement.Parse(GipuzkoaTest.Xml(service.Sent)).Elements().Last()));
        }

        [Fact]
        public void Gipuzkoa10_BienesInversion_ThePagingKeyCarriesIdentificacionBienBothWays()
        {
            var consulta = new ConsultaBienesInversion();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.ClavePaginacion.NumSerieFacturaEmisor = "P-17/0100";
            consulta.FiltroConsulta.ClavePaginacion.FechaExpedicionFacturaEmisor = "10-01-2017";
            consulta.FiltroConsulta.ClavePaginacion.IdentificacionBien = "NAVE 1";
            var serializer = new ConsultaBienesInversionXmlSerializer(new SerializeToXmlService(), new GipuzkoaTestConfig());

            string xml = serializer.GetStringXml(consulta);
            var leida = (IConsultaBienesInversion)serializer.FromStringXml(new ConsultaBienesInversion(), xml);

            Assert.Equal("siiLRC:ClavePaginacion(sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor sii:IdentificacionBien)",
                GipuzkoaV11Forma.Shape(XElement.Parse(xml).Elements().Last().Elements().Last()));
            Assert.Equal("NAVE 1", leida.FiltroConsulta.ClavePaginacion.IdentificacionBien);
        }

        [Fact]
        public void Gipuzkoa10_FacturasEmitidas_TheFilterSendsNoFechaCuadre()
        {
            var consulta = new ConsultaFacturasEmitidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroFacturas.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            consulta.FiltroFacturas.FechaCuadre.Desde = "01-08-2017";
            consulta.FiltroFacturas.FechaCuadre.Hasta = "31-08-2017";

            string xml = new ConsultaFacturasEmitidasXmlSerializer(new SerializeToXmlService(), new GipuzkoaTestConfig()).GetStringXml(consulta);

            Assert.Equal("siiLRC:FiltroConsulta(sii:PeriodoImpositivo)", GipuzkoaV11Forma.Shape(XElement.Parse(xml).Elements().Last(), 1));
        }

        [Fact]
        public void Gipuzkoa11_FacturasEmitidasYRecibidas_StoredMessagesReadTheArticulo25DataBack()
        {
            var config = new GipuzkoaV11TestConfig();
            var emitidas = new CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta.AltaFacturasEmitidas();
            emitidas.Cabecera.IDVersionSii = VersionSiiType.Item11;
            var emitida = emitidas.FacturasEmitidas.Create();
            emitida.FacturaEmitidaDetalle.DatosArticulo25.Add(new DetalleArticulo25 { PagoAnticipadoArt25 = PagoAnticipadoArt25Type.S, TipoBienArt25 = TipoBienArt25Type.Item2 });
            emitidas.FacturasEmitidas.Add(emitida);
            var recibidas = new CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta.AltaFacturasRecibidas();
            recibidas.Cabecera.IDVersionSii = VersionSiiType.Item11;
            var recibida = recibidas.FacturasRecibidas.Create();
            recibida.FacturaRecibidaDetalle.DatosArticulo25.Add(new DetalleArticulo25 { PagoAnticipadoArt25 = PagoAnticipadoArt25Type.S, TipoBienArt25 = TipoBienArt25Type.Item2 });
            recibidas.FacturasRecibidas.Add(recibida);
            var serializerEmitidas = new V11.FacturasEmitidas.AltaFacturasEmitidasXmlSerializer(new SerializeToXmlService(), config);
            var serializerRecibidas = new V11.FacturasRecibidas.AltaFacturasRecibidasXmlSerializer(new SerializeToXmlService(), config);

            var emitidasLeidas = (IAltaFacturasEmitidas)serializerEmitidas.FromStringXml(
                new CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta.AltaFacturasEmitidas(), serializerEmitidas.GetStringXml(emitidas));
            var recibidasLeidas = (IAltaFacturasRecibidas)serializerRecibidas.FromStringXml(
                new CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta.AltaFacturasRecibidas(), serializerRecibidas.GetStringXml(recibidas));

            var art25Emitida = Assert.Single(Assert.Single(emitidasLeidas.FacturasEmitidas.ToList()).FacturaEmitidaDetalle.DatosArticulo25.ToList());
            var art25Recibida = Assert.Single(Assert.Single(recibidasLeidas.FacturasRecibidas.ToList()).FacturaRecibidaDetalle.DatosArticulo25.ToList());
            Assert.Equal(TipoBienArt25Type.Item2, art25Emitida.TipoBienArt25);
            Assert.Equal(TipoBienArt25Type.Item2, art25Recibida.TipoBienArt25);
        }

        [Fact]
        public void Estado_OperacionesSeguros_ThePagingKeyEndsWithClaveOperacion()
        {
            var service = new AeatServiceDouble { Reply = new Estado.es.gob.agenciatributaria.www.optrascendtribu.RespuestaConsultaLROperacionesSegurosType() };
            var consulta = new ConsultaOperacionesSeguros();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.ClavePaginacion.NIF = "A28000000";
            consulta.FiltroConsulta.ClavePaginacion.NombreRazon = "CLIENTE SA";

            AeatTest.Repository((key, config) => new Estado.Repositories.OperacionesSeguros.OperacionesSegurosRepository(key, null, null, config, service))
                .ConsultaOperacionesSeguros(consulta);

            Assert.Equal(new[] { "con:Contraparte", "con:ClaveOperacion" },
                FormaSii.Hijos(FormaSii.Hijo(FormaSii.Hijo(FormaSii.Xml(service.Sent), "FiltroConsulta"), "ClavePaginacion")));
        }

        [Fact]
        public void Araba_BienesInversion_WritesNumRegistroAcuerdoFacturacionBeforeEntidadSucedida()
        {
            var service = new ArabaServiceDouble { Reply = new Araba.eus.araba.sii.bienesinversion.RespuestaLRBienesInversionType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var alta = new CallaBex.SII.Domain.Entities.BienesInversion.Alta.AltaBienesInversion();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var bien = alta.RegistroBienesInversion.Create();
            bien.IDFactura.IDEmisorFactura.NIF = "A01000000";
            bien.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            bien.DetalleBienInversion.IdentificacionBien = "CAMION-1";
            bien.DetalleBienInversion.NumRegistroAcuerdoFacturacion = "ACUERDO-1";
            bien.DetalleBienInversion.EntidadSucedida.NIF = "B01000000";
            bien.DetalleBienInversion.EntidadSucedida.NombreRazon = "ABSORBIDA SL";
            alta.RegistroBienesInversion.Add(bien);

            GipuzkoaTest.Repository((key, config) => new Araba.Repositories.BienesInversion.BienesInversionRepository(
                key, null, null, new ArabaTestConfig { FindCertificationOnlyValid = "false" }, service)).AltaBienesInversion(alta);

            XElement detalle = XElement.Parse(GipuzkoaTest.Xml(service.Sent)).Descendants().First(e => e.Name.LocalName == "BienesInversion");
            Assert.Equal(new[] { "IdentificacionBien", "NumRegistroAcuerdoFacturacion", "EntidadSucedida" }, detalle.Elements().Select(e => e.Name.LocalName));
        }
    }
}
