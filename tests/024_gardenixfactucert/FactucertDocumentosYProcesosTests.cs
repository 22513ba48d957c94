using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using gardenix.factucert;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// Documents, listings, models and processes of the certified-invoicing add-on, run from their
    /// callers. Statements are captured at DB._SQLEXEC_Before; those the test answers go
    /// on to the query cache, the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class FactucertDocumentosYProcesosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<KeyValuePair<string, DataTable>> _lstRespuestas = new List<KeyValuePair<string, DataTable>>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wa_consolid", "wc_usuario", "wl_serfact", "wc_defestcer" }.ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly bool _lComprobarCambioAutomatico = FACTUCERT._ComprobarCambioAutomatico, _lFacturacionMasiva = FACTUCERT._Facturacion_Masiva, _lMostrarAnomalias = FACTUCERT._Mostrar_Anomalias;
        private readonly ConfigFactuCert _oConfig = new ConfigFactuCert();
        private readonly bool _lLongitudPuesta;
        private readonly object _oAddon;
        private readonly Dictionary<string, object> _dicAddons = (Dictionary<string, object>)typeof(CallaBex.S50.Addons.AddonsManager)
            .GetField("_addons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(CallaBex.S50.Addons.AddonsController.Instance.AddonsManager);

        public FactucertDocumentosYProcesosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            // The add-on as the add-on manager holds it once loaded.
            _dicAddons.TryGetValue("FACTUCERT", out _oAddon);
            _dicAddons["FACTUCERT"] = FormatterServices.GetUninitializedObject(typeof(factucert));
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[FACT01].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            new gardenix.factucert.RegisterTypesAddon().RegisterTypes();
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = _oConfig;
            // The company's VAT types of the 303 (read from its data, here none).
            typeof(brinoria.empresa.Empresa).GetField("_oTiposModelo303", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(EW_GLOBAL._Empresa, new CallaBex.S50.Modelos.Clases.TiposModelo303("01"));
            // The invoice number's length, as the company's settings give it (the models' books read it).
            if (!DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(KeyDiccionarioLenCampos.wn_factcompra, out int lnLongitud))
            {
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_factcompra, 12);
                _lLongitudPuesta = true;
            }
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            if (_oAddon == null) _dicAddons.Remove("FACTUCERT"); else _dicAddons["FACTUCERT"] = _oAddon;
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oSesion;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            EW_GLOBAL._ConsolidaEmp.Clear();
            if (_lLongitudPuesta) DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_factcompra);
            FACTUCERT._ComprobarCambioAutomatico = _lComprobarCambioAutomatico;
            FACTUCERT._Facturacion_Masiva = _lFacturacionMasiva;
            FACTUCERT._Mostrar_Anomalias = _lMostrarAnomalias;
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        /// <summary>A statement containing tcTexto gets this table.</summary>
        private void Responder(string tcTexto, DataTable tdt)
        {
            _lstRespuestas.Add(new KeyValuePair<string, DataTable>(tcTexto, tdt));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            string lcSql = tcSql;
            DataTable ldt = _lstRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key)).Value;
            if (ldt != null)
            {
                MemoryCache.Default.Set(tcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstEnCache.Add(tcSql);
            }
            tlOk = ldt != null;
        }

        // Parentheses outside the statement's quoted texts.
        private static int ParentesisAbiertos(string tcSql)
        {
            string lcSinTextos = Regex.Replace(tcSql, "'(?:[^']|'')*'", "''");
            return lcSinTextos.Count(c => c == '(') - lcSinTextos.Count(c => c == ')');
        }

        // Status of certified documents, tickets only, with no record type ticked and only a lower
        // ticket number: the statement is well formed and keeps the tickets from that number on.
        [Fact]
        public void EstadoDocumentos_TicketsDesdeUnNumero_SinTiposDeRegistro()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wl_serfact", true);
            _oConfig._Sistema = (int)SistemasFacturacionCertificada.TicketBai;
            var loListado = new gardenix.factucert.Negocio.Listados.EstadoDocumentos();
            loListado._Opciones["nFacturasTicketsAm"] = 1;
            loListado._Filtros["FacturaDesde"] = "AB      10";

            loListado._DataTable();

            string lcSql = _lstSql.Last(s => s.Contains("FCTICKETS"));
            Assert.Equal(0, ParentesisAbiertos(lcSql));
            Assert.Contains("tic.borrador >= " + DB.SQLString("        10") + " AND tic.letra >= " + DB.SQLString("AB"), lcSql);
        }
        // Verification of the NO VERI*FACTU records: the neighbours of the filtered records are looked
        // for from their exact creation time, milliseconds included (records of one bulk run share
        // the second).
        [Fact]
        public void VerificacionRegistros_LosVecinosSeBuscanDesdeElInstanteExacto()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("guid_id", typeof(string));
            ldt.Columns.Add("created", typeof(DateTime));
            ldt.Rows.Add("G1", new DateTime(2025, 3, 4, 10, 20, 30, 450));
            Responder(" UNION ", ldt);
            // In a bulk run the anomalies are only flagged, no window is opened.
            FACTUCERT._Facturacion_Masiva = true;

            new gardenix.factucert.Negocio.Procesos.VerificacionRegistrosFacturacion()._Process();

            Assert.Contains(_lstSql, s => s.Contains("SELECT TOP 1") && s.Contains("AND created < '2025-03-04T10:20:30.450'"));
            Assert.Contains(_lstSql, s => s.Contains("SELECT TOP 1") && s.Contains("AND created > '2025-03-04T10:20:30.450'"));
        }

        /// <summary>Model 240 for the period, as the models' screen creates it.</summary>
        private static gardenix.factucert.Negocio.ModelosFiscalLibros._240.ModeloFiscal240 Modelo240(DateTime tdDesde, DateTime tdHasta)
        {
            return new gardenix.factucert.Negocio.ModelosFiscalLibros._240.ModeloFiscal240(new CallaBex.S50.Modelos.ConfiguracionFiltros { _Fechas = true, _FechaMin = tdDesde, _FechaMax = tdHasta });
        }

        // Model 240: once the data is released and the period changed, the quarterly property rents
        // are read again for the new period.
        [Fact]
        public void Modelo240_TrasDescargarDatos_LosAlquileresTrimestralesSeLeenDelNuevoPeriodo()
        {
            var loModelo = Modelo240(new DateTime(2024, 1, 1), new DateTime(2024, 3, 31));
            DataTable ldtPrimerTrimestre = loModelo._DatosReferenciasCatastralesTrimestre;

            loModelo._DescargarDatos();
            loModelo._ConfiguracionFiltros._FechaMin = new DateTime(2024, 4, 1);
            loModelo._ConfiguracionFiltros._FechaMax = new DateTime(2024, 6, 30);
            DataTable ldtSegundoTrimestre = loModelo._DatosReferenciasCatastralesTrimestre;

            Assert.NotSame(ldtPrimerTrimestre, ldtSegundoTrimestre);
            Assert.Contains(_lstSql, s => s.Contains("modrefec") && s.Contains("i.fechaoper >= " + DB.SQLString(new DateTime(2024, 4, 1))));
        }

        // Model 240: a lock column left NULL (or holding a value without "user#time") is cleared to be
        // taken for this user; while those updates take no row, no lock is reported.
        [Fact]
        public void Modelo240_BloqueoEnNulo_SeTomaParaElUsuario_YSinFilaNoHayBloqueo()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("generar240", typeof(string));
            ldt.Rows.Add(DBNull.Value);
            Responder("SELECT generar240", ldt);
            var loModelo = Modelo240(new DateTime(2024, 1, 1), new DateTime(2024, 3, 31));

            bool llBloqueado = loModelo._BloquearModelo();

            Assert.False(llBloqueado);
            Assert.Contains(_lstSql.SkipWhile(s => !s.Contains("SELECT generar240")), s => s.Contains("SET generar240 = ''"));
        }

        // Posting a sales invoice when the generator's document did not arrive: the check stops it
        // with its message instead of throwing.
        [Fact]
        public void AsientoFacturaVenta_SinDocumentoGenerador_SeDetieneConSuMensaje()
        {
            // Active TicketBAI, registered at the company's period (here none: DateTime.MinValue).
            _oConfig._Sistema = (int)SistemasFacturacionCertificada.TicketBai;
            _oConfig._Activar = true;
            _oConfig._Fec_Alta = DateTime.MinValue;
            var loExtension = new gardenix.factucert.Negocio.Documentos.ExtensionAsientosFacturasVenta();

            bool llContinuar = loExtension._Generar_AsientoFactura_Before_Errors();

            Assert.False(llContinuar);
            Assert.Contains("No se ha recibido el objeto generador", loExtension._Error_Message);
        }
    }
}
