using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Threading;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using Xunit;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// What the certification adapters record and send, and the series counters' count of
    /// certified tickets. Statements are captured at DB._SQLEXEC_Before; those the test answers go
    /// on to the query cache, the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class CertificacionAdaptadoresTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<KeyValuePair<Func<string, bool>, DataTable>> _lstRespuestas = new List<KeyValuePair<Func<string, bool>, DataTable>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wl_privolia" }.ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly DB._ModuloSchema _oModuloTPV;
        private readonly System.Globalization.CultureInfo _oCultura = Thread.CurrentThread.CurrentCulture;

        public CertificacionAdaptadoresTests()
        {
            // The program's culture (comma as decimal separator), company 01 in 2024, with the point-of-sale module.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "TPV", "[TPV01].dbo." }, { "FACTUCERT", "[FACT01].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_privolia", false);
            DB._dicCacheModulos.TryGetValue("tpv", out _oModuloTPV);
            DB._dicCacheModulos["tpv"] = new DB._ModuloSchema { _Nombre = "TPV", _Visible = true, _Instalado = true, _Activo = true };
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            if (_oModuloTPV == null) DB._dicCacheModulos.Remove("tpv"); else DB._dicCacheModulos["tpv"] = _oModuloTPV;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            DB._oAliasDB = _oAliasDB;
            Thread.CurrentThread.CurrentCulture = _oCultura;
        }

        /// <summary>A statement that passes tlEs gets these rows of (empresa, numero).</summary>
        private void Responder(Func<string, bool> tlEs, params string[][] taFilas)
        {
            var ldt = new DataTable();
            ldt.Columns.Add("empresa", typeof(string));
            ldt.Columns.Add("numero", typeof(string));
            foreach (string[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            _lstRespuestas.Add(new KeyValuePair<Func<string, bool>, DataTable>(tlEs, ldt));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            string lcSql = tcSql;
            DataTable ldt = _lstRespuestas.FirstOrDefault(r => r.Key(lcSql)).Value;
            if (ldt != null)
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            tlOk = ldt != null;
        }

        [Fact]
        public void ContadorDeSerie_TicketsSinCertificar_NoCuentanComoCertificados()
        {
            // Series "A " has a ticket in the point of sale and in sales, but none in the certified tickets table.
            Responder(s => s.Contains("[TPV01].dbo.c_albven"), new[] { "01", "        12" });
            Responder(s => s.Contains("FCTICKETS"));
            Responder(s => s.Contains("[2024AB].dbo.c_albven"), new[] { "01", "        12" });

            // What the series counters ask before letting a ticket counter go down (ContadoresSerie_ext).
            Assert.Equal(0, gardenix.factucert.FACTUCERT._GetTicketsCertificadosPorSerie("A ", true, "01"));
        }

        /// <summary>The adapter's steps that the send and the record generation take.</summary>
        private sealed class Adaptador : CertificationAdapterVerifactu
        {
            public TipoRegistroCertif Ajustar(bool tlAnulacion, TipoRegistroCertif teTipo) => AjustarTipoRegistroParaAnulaciones(tlAnulacion, teTipo);
            public List<string> BasesExentas(List<string> taBases, AsientosFacturasGenerador toFactura, EntregasEnFactura toEntregas) => CalcularBasesExentasAplicandoEntregas(taBases, toFactura, toEntregas);
            public static gardenix.factucert.DataAccess.Interfaz.ICertificationDA Datos { get => DataAccess; set => DataAccess = value; }
        }

        /// <summary>Company data for an online send: territory 4 (VERI*FACTU), chaining type 1, a terminal certificate.</summary>
        private sealed class DatosEnvio : gardenix.factucert.DataAccess.Clases.CertificationDA, gardenix.factucert.DataAccess.Interfaz.ICertificationDA
        {
            public new int ObtenerTerritorio(string codigoEmpresa) => 4;
            public new int ObtenerTipoEncadenamiento() => 1;
            public new gardenix.factucert.DataAccess.CertificadoInfoDTO ObtenerDatosCertificado(string nombreTerminal, string codigoEmpresa) => new gardenix.factucert.DataAccess.CertificadoInfoDTO();
        }

        [Fact]
        public void AnulacionNoEnviadaSinConexion_SeRegistraComoProblemaDeConexion()
        {
            Assert.Equal(TipoRegistroCertif.AnulacionNoEnviadaProblemaConexionInternet,
                new Adaptador().Ajustar(true, TipoRegistroCertif.NoConexionInternetOServicio));
        }

        [Fact]
        public void BasesExentasConEntregasACuenta_SeEnvianConPuntoDecimal()
        {
            // An invoice with an exempt VAT line and exempt bases of 100 and 300, of which 40 was paid in advance.
            var loFactura = (AsientosFacturasVentaGenerador)FormatterServices.GetUninitializedObject(typeof(AsientosFacturasVentaGenerador));
            loFactura._TipoIvaLineas.Add(new AsientosFacturasGenerador.TipoIvaLinea(loFactura));
            var loEntregas = new EntregasEnFactura(null);
            typeof(EntregasEnFactura).GetProperty("HayEntregasAplicadas").SetValue(loEntregas, true);
            ((List<EntregasEnFactura.EntregaEnFactura>)typeof(EntregasEnFactura).GetField("_lisEntregas", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loEntregas))
                .Add(new EntregasEnFactura.EntregaEnFactura { CodigoIva = "00", PorcentajeIva = 0, Importe = 40 });

            List<string> laBases = new Adaptador().BasesExentas(new List<string> { "100.00", "300.00" }, loFactura, loEntregas);

            Assert.Equal(new[] { "90.00", "270.00" }, laBases);
        }

        [Fact]
        public void SegundoEnvioEscogido_EnviaLosDocumentosDeEseEnvio()
        {
            // Two sends of hand-picked documents in the background, one after the other; the second counts how often it is read.
            int lnLecturasSegundo = 0;
            IEnumerable<EnvioPendiente> Documentos(Action toLeido) { toLeido(); yield return null; }
            var loDatos = Adaptador.Datos;
            var loContexto = SynchronizationContext.Current;
            Adaptador.Datos = new DatosEnvio();
            // The worker's end is posted to the thread pool, not to a screen's message loop that nothing pumps here.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                var loAdaptador = new Adaptador();
                foreach (IEnumerable<EnvioPendiente> laDocumentos in new[] { Documentos(() => { }), Documentos(() => lnLecturasSegundo++) })
                {
                    Assert.True(loAdaptador.ExecuteCustomSend(laDocumentos, null));
                    Assert.True(SpinWait.SpinUntil(() => !loAdaptador.IsMassiveSendAsyncProcessRunning(), 10000));
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(loContexto);
                Adaptador.Datos = loDatos;
            }

            // Beyond the count that starts it, the second send reads its own documents.
            Assert.True(lnLecturasSegundo > 1);
        }
    }

    /// <summary>The wait before the next send, as the agency's answer sets it (CertificationAdapterVerifactu).</summary>
    public class ControlFlujoEnviosTests
    {
        [Fact]
        public void EsperaDeCeroSegundos_ElEnvioSiguienteSeLanza()
        {
            using (var loLanzado = new ManualResetEventSlim())
            {
                new ControlFlujoEnvios().Update(0, () => loLanzado.Set());

                Assert.True(loLanzado.Wait(5000));
            }
        }
    }
}
