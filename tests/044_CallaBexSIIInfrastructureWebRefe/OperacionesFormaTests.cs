using System.Linq;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities.BienesInversion.Alta;
using CallaBex.SII.Domain.Entities.BienesInversion.Baja;
using CallaBex.SII.Domain.Entities.BienesInversion.Consulta;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.Intracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Repositories.OperacionesSeguros;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Bienes = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.bienesinversion;
using Intra = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;
using Trascend = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;

namespace Tests.CallaBexSIIInfrastructureWebReferences
{
    public class OperacionesFormaTests
    {
        private const string Cabecera =
            "<sii:Cabecera><sii:IDVersionSii>1.0</sii:IDVersionSii><sii:Titular><sii:NombreRazon>EMPRESA SL</sii:NombreRazon><sii:NIF>B28000000</sii:NIF></sii:Titular></sii:Cabecera>"
            + "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>";

        [Fact]
        public void CobrosMetalicos_WriteThePeriodFirstAndReadTheCollectionOfTheReply()
        {
            var service = new AeatServiceDouble { Reply = new Trascend.RespuestaLRIMetalicoType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var repositorio = AeatTest.Repository((key, config) => new CobrosMetalicosRepository(key, null, null, config, service));
            var alta = new AltaCobrosMetalicos();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var cobro = alta.Registro.Create();
            cobro.PeriodoImpositivo.Ejercicio = "2017";
            cobro.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            cobro.Contraparte.NombreRazon = "CLIENTE SA";
            cobro.Contraparte.NIF = "A28000000";
            cobro.ImporteTotal = "7000.00";
            alta.Registro.Add(cobro);

            repositorio.AltaCobrosMetalicos(alta);

            XElement registro = FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRCobrosMetalico");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:Contraparte", "lr:ImporteTotal" }, FormaSii.Hijos(registro));
            Assert.Equal(new[] { "sii:NombreRazon", "sii:NIF" }, FormaSii.Hijos(FormaSii.Hijo(registro, "Contraparte")));

            var baja = new BajaCobrosMetalicos();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var anulado = baja.RegistroBaja.Create();
            anulado.PeriodoImpositivo.Ejercicio = "2017";
            anulado.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            anulado.Contraparte.NIF = "A28000000";
            baja.RegistroBaja.Add(anulado);
            service.Reply = new Trascend.RespuestaLRBajaIMetalicoType { EstadoEnvio = EstadoEnvioType.Correcto };

            repositorio.BajaCobrosMetalicos(baja);

            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:Contraparte" }, FormaSii.Hijos(FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRBajaCobrosMetalico")));

            service.Reply = FormaSii.Leer<Trascend.RespuestaConsultaLRCobrosMetalicoType>(
                "<siiLRRC:RespuestaConsultaLRCobrosMetalico " + FormaSii.Espacios + ">" + Cabecera
                + "<siiLRRC:RegistroRespuestaConsultaLRCobrosMetalico><siiLRRC:DatosCobroMetalico>"
                + "<siiLRRC:Contraparte><sii:NombreRazon>CLIENTE SA</sii:NombreRazon><sii:NIF>A28000000</sii:NIF></siiLRRC:Contraparte>"
                + "<siiLRRC:ImporteTotal>7000.00</siiLRRC:ImporteTotal></siiLRRC:DatosCobroMetalico>"
                + "<siiLRRC:EstadoCobroMetalico><siiLRRC:EstadoRegistro>Correcta</siiLRRC:EstadoRegistro></siiLRRC:EstadoCobroMetalico>"
                + "</siiLRRC:RegistroRespuestaConsultaLRCobrosMetalico></siiLRRC:RespuestaConsultaLRCobrosMetalico>");
            var consulta = new ConsultaCobrosMetalicos();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.Contraparte.NIF = "A28000000";
            consulta.FiltroConsulta.FechaPresentacion.Desde = "01-01-2018";
            consulta.FiltroConsulta.FechaPresentacion.Hasta = "31-03-2018";

            var respuesta = repositorio.ConsultaCobrosMetalicos(consulta);

            Assert.Equal(new[] { "sii:PeriodoImpositivo", "con:Contraparte", "con:FechaPresentacion" },
                FormaSii.Hijos(FormaSii.Hijo(FormaSii.Xml(service.Sent), "FiltroConsulta")));
            var datos = Assert.Single(respuesta.RegistroRespuestaConsulta.ToList()).Datos;
            Assert.Equal("7000.00", datos.ImporteTotal);
            Assert.Equal("A28000000", datos.Contraparte.NIF);
        }

        [Fact]
        public void OperacionesSeguros_WriteThePeriodFirstQueryUnderTheirOperationNameAndReadTheReply()
        {
            var service = new AeatServiceDouble { Reply = new Trascend.RespuestaLROperacionesSegurosType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var repositorio = AeatTest.Repository((key, config) => new OperacionesSegurosRepository(key, null, null, config, service));
            var alta = new AltaOperacionesSeguros();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var operacion = alta.Registro.Create();
            operacion.PeriodoImpositivo.Ejercicio = "2017";
            operacion.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            operacion.Contraparte.NombreRazon = "ASEGURADO SA";
            operacion.Contraparte.NIF = "A28000000";
            operacion.ClaveOperacion = ClaveOperacionType.C1;
            operacion.ImporteTotal = "900.00";
            alta.Registro.Add(operacion);

            repositorio.AltaOperacionesSeguros(alta);

            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:Contraparte", "lr:ClaveOperacion", "lr:ImporteTotal" },
                FormaSii.Hijos(FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLROperacionesSeguros")));

            var baja = new BajaOperacionesSeguros();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var anulada = baja.RegistroBaja.Create();
            anulada.PeriodoImpositivo.Ejercicio = "2017";
            anulada.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            anulada.Contraparte.NIF = "A28000000";
            anulada.ClaveOperacion = ClaveOperacionType.C1;
            baja.RegistroBaja.Add(anulada);
            service.Reply = new Trascend.RespuestaLRBajaOperacionesSegurosType { EstadoEnvio = EstadoEnvioType.Correcto };

            repositorio.BajaOperacionesSeguros(baja);

            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:Contraparte", "lr:ClaveOperacion" },
                FormaSii.Hijos(FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRBajaOperacionesSeguros")));

            service.Reply = FormaSii.Leer<Trascend.RespuestaConsultaLROperacionesSegurosType>(
                "<siiLRRC:RespuestaConsultaLROperacionesSeguros " + FormaSii.Espacios + ">" + Cabecera
                + "<siiLRRC:RegistroRespuestaConsultaLROperacionesSeguros><siiLRRC:DatosOperacionesSeguros>"
                + "<siiLRRC:Contraparte><sii:NombreRazon>ASEGURADO SA</sii:NombreRazon><sii:NIF>A28000000</sii:NIF></siiLRRC:Contraparte>"
                + "<siiLRRC:ClaveOperacion>C1</siiLRRC:ClaveOperacion><siiLRRC:ImporteTotal>900.00</siiLRRC:ImporteTotal></siiLRRC:DatosOperacionesSeguros>"
                + "<siiLRRC:EstadoOperacionesSeguros><siiLRRC:EstadoRegistro>Correcta</siiLRRC:EstadoRegistro></siiLRRC:EstadoOperacionesSeguros>"
                + "</siiLRRC:RegistroRespuestaConsultaLROperacionesSeguros></siiLRRC:RespuestaConsultaLROperacionesSeguros>");
            var consulta = new ConsultaOperacionesSeguros();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.Contraparte.NIF = "A28000000";
            consulta.FiltroConsulta.ClaveOperacionSpecified = true;
            consulta.FiltroConsulta.ClaveOperacion = ClaveOperacionType.C1;

            var respuesta = repositorio.ConsultaOperacionesSeguros(consulta);

            XElement xml = FormaSii.Xml(service.Sent);
            Assert.Equal("con:ConsultaLROperacionesSeguros", FormaSii.Nombre(xml));
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "con:Contraparte", "con:ClaveOperacion" }, FormaSii.Hijos(FormaSii.Hijo(xml, "FiltroConsulta")));
            var datos = Assert.Single(respuesta.RegistroRespuestaConsulta.ToList()).Datos;
            Assert.Equal("900.00", datos.ImporteTotal);
            Assert.Equal(ClaveOperacionType.C1, datos.ClaveOperacion);
        }

        [Fact]
        public void Intracomunitarias_WriteThePeriodAndTheEmitterFirstAndReadTheOperationOfTheReply()
        {
            var service = new AeatServiceDouble { Reply = new Intra.RespuestaLROComunitariasType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var repositorio = AeatTest.Repository((key, config) => new IntracomunitariasRepository(key, null, null, config, service));
            var alta = new AltaIntracomunitarias();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var operacion = alta.RegistroIntracomunitaria.Create();
            operacion.PeriodoImpositivo.Ejercicio = "2017";
            operacion.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            operacion.IDFactura.IDEmisorFactura.NombreRazon = "EMPRESA SL";
            operacion.IDFactura.IDEmisorFactura.NIF = "B28000000";
            operacion.IDFactura.NumSerieFacturaEmisor = "I-17/0003";
            operacion.IDFactura.FechaExpedicionFacturaEmisor = "04-07-2017";
            operacion.Contraparte.NombreRazon = "KUNDE GMBH";
            operacion.Contraparte.NIF = "A28000000";
            operacion.OperacionIntracomunitaria.TipoOperacion = OperacionIntracomunitariaTypeTipoOperacion.A;
            operacion.OperacionIntracomunitaria.DescripcionBienes = "PIEZAS";
            alta.RegistroIntracomunitaria.Add(operacion);

            repositorio.AltaIntracomunitarias(alta);

            XElement registro = FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRDetOperacionIntracomunitaria");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:IDFactura", "lr:Contraparte", "lr:OperacionIntracomunitaria" }, FormaSii.Hijos(registro));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(registro, "IDFactura")));

            var baja = new BajaIntracomunitarias();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var anulada = baja.RegistroBajaIntracomunitarias.Create();
            anulada.PeriodoImpositivo.Ejercicio = "2017";
            anulada.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            anulada.IDFactura.IDEmisorFactura.NIF = "B28000000";
            anulada.IDFactura.NumSerieFacturaEmisor = "I-17/0003";
            anulada.IDFactura.FechaExpedicionFacturaEmisor = "04-07-2017";
            anulada.RefExterna = "REF-3";
            baja.RegistroBajaIntracomunitarias.Add(anulada);
            service.Reply = new Intra.RespuestaLRBajaOComunitariasType { EstadoEnvio = EstadoEnvioType.Correcto };

            repositorio.BajaIntracomunitarias(baja);

            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:IDFactura", "lr:RefExterna" },
                FormaSii.Hijos(FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRBajaDetOperacionIntracomunitaria")));

            service.Reply = FormaSii.Leer<Intra.RespuestaConsultaLRDetOperIntracomunitariasType>(
                "<siiLRRC:RespuestaConsultaLRDetOperIntracomunitarias " + FormaSii.Espacios + ">" + Cabecera
                + "<siiLRRC:RegistroRespuestaConsultaLRDetOperIntracomunitarias>"
                + "<siiLRRC:IDFactura><sii:IDEmisorFactura><sii:NIF>B28000000</sii:NIF></sii:IDEmisorFactura>"
                + "<sii:NumSerieFacturaEmisor>I-17/0003</sii:NumSerieFacturaEmisor><sii:FechaExpedicionFacturaEmisor>04-07-2017</sii:FechaExpedicionFacturaEmisor></siiLRRC:IDFactura>"
                + "<siiLRRC:DatosDetOperIntracomunitarias>"
                + "<siiLRRC:Contraparte><sii:NombreRazon>KUNDE GMBH</sii:NombreRazon><sii:NIF>A28000000</sii:NIF></siiLRRC:Contraparte>"
                + "<siiLRRC:DetOperIntracomunitarias><sii:TipoOperacion>A</sii:TipoOperacion><sii:DescripcionBienes>PIEZAS</sii:DescripcionBienes></siiLRRC:DetOperIntracomunitarias>"
                + "</siiLRRC:DatosDetOperIntracomunitarias>"
                + "<siiLRRC:EstadoFactura><siiLRRC:EstadoRegistro>Correcta</siiLRRC:EstadoRegistro></siiLRRC:EstadoFactura>"
                + "</siiLRRC:RegistroRespuestaConsultaLRDetOperIntracomunitarias></siiLRRC:RespuestaConsultaLRDetOperIntracomunitarias>");
            var consulta = new ConsultaIntracomunitarias();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroFacturas.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NIF = "B28000000";
            consulta.FiltroFacturas.IDFactura.NumSerieFacturaEmisor = "I-17/0003";
            consulta.FiltroFacturas.IDFactura.FechaExpedicionFacturaEmisor = "04-07-2017";

            var respuesta = repositorio.ConsultaIntracomunitarias(consulta);

            XElement filtro = FormaSii.Hijo(FormaSii.Xml(service.Sent), "FiltroConsulta");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "con:IDFactura" }, FormaSii.Hijos(filtro));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(filtro, "IDFactura")));
            var detalle = Assert.Single(respuesta.RegistroRespuestaConsultaIntracomunitarias.ToList()).DetalleRespuestaIntracomunitaria;
            Assert.Equal("A28000000", detalle.Contraparte.NIF);
        }

        [Fact]
        public void BienesInversion_WriteTheGoodInTheAgencySchemaOrder()
        {
            var service = new AeatServiceDouble { Reply = new Bienes.RespuestaLRBienesInversionType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var repositorio = AeatTest.Repository((key, config) => new BienesInversionRepository(key, null, null, config, service));
            var alta = new AltaBienesInversion();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var bien = alta.RegistroBienesInversion.Create();
            bien.PeriodoImpositivo.Ejercicio = "2017";
            bien.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            bien.IDFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            bien.IDFactura.IDEmisorFactura.NIF = "A28000000";
            bien.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            bien.IDFactura.FechaExpedicionFacturaEmisor = "07-07-2017";
            var detalle = bien.DetalleBienInversion;
            detalle.IdentificacionBien = "CAMION-1";
            detalle.FechaInicioUtilizacion = "10-07-2017";
            detalle.ProrrataAnualDefinitiva = "100";
            detalle.RefExterna = "REF-7";
            detalle.NumRegistroAcuerdoFacturacion = "ACU-1";
            alta.RegistroBienesInversion.Add(bien);

            repositorio.AltaBienesInversion(alta);

            XElement registro = FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRBienesInversion");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:IDFactura", "lr:BienesInversion" }, FormaSii.Hijos(registro));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(registro, "IDFactura")));
            Assert.Equal(new[]
            {
                "sii:IdentificacionBien", "sii:FechaInicioUtilizacion", "sii:ProrrataAnualDefinitiva", "sii:RefExterna", "sii:NumRegistroAcuerdoFacturacion"
            }, FormaSii.Hijos(FormaSii.Hijo(registro, "BienesInversion")));

            var baja = new BajaBienesInversion();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var anulado = baja.RegistroBajaBienesInversion.Create();
            anulado.PeriodoImpositivo.Ejercicio = "2017";
            anulado.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            anulado.IDFactura.IDEmisorFactura.NIF = "A28000000";
            anulado.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            anulado.IDFactura.FechaExpedicionFacturaEmisor = "07-07-2017";
            anulado.DetalleBienInversion.IdentificacionBien = "CAMION-1";
            anulado.DetalleBienInversion.RefExterna = "REF-7";
            baja.RegistroBajaBienesInversion.Add(anulado);
            service.Reply = new Bienes.RespuestaLRBajaBienesInversionType { EstadoEnvio = EstadoEnvioType.Correcto };

            repositorio.BajaBienesInversion(baja);

            Assert.Equal(new[] { "sii:PeriodoImpositivo", "lr:IDFactura", "lr:IdentificacionBien", "lr:RefExterna" },
                FormaSii.Hijos(FormaSii.Hijo(FormaSii.Xml(service.Sent), "RegistroLRBajaBienesInversion")));

            var consulta = new ConsultaBienesInversion();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NIF = "A28000000";
            consulta.FiltroConsulta.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            consulta.FiltroConsulta.IdentificacionBien = "CAMION-1";
            consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIF = "A28000000";
            consulta.FiltroConsulta.ClavePaginacion.NumSerieFacturaEmisor = "F-17/0008";
            consulta.FiltroConsulta.ClavePaginacion.FechaExpedicionFacturaEmisor = "08-07-2017";
            service.Reply = new Bienes.RespuestaConsultaLRBienesInversionType();

            repositorio.ConsultaBienesInversion(consulta);

            XElement filtro = FormaSii.Hijo(FormaSii.Xml(service.Sent), "FiltroConsulta");
            Assert.Equal(new[] { "sii:PeriodoImpositivo", "con:IDFactura", "con:IdentificacionBien", "con:ClavePaginacion" }, FormaSii.Hijos(filtro));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor" }, FormaSii.Hijos(FormaSii.Hijo(filtro, "IDFactura")));
            Assert.Equal(new[] { "sii:IDEmisorFactura", "sii:NumSerieFacturaEmisor", "sii:FechaExpedicionFacturaEmisor" },
                FormaSii.Hijos(FormaSii.Hijo(filtro, "ClavePaginacion")));
        }
    }
}
