using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using brinoria.db;
using Xunit;

namespace Tests.GardenixOffline
{
    /// <summary>
    /// Screens and controls of the offline add-on built under Xvfb: statements are
    /// cancelled at DB._SQLEXEC_Before, except the configurations list (MULTCONF), which the query
    /// cache answers with its columns and no row, as SQL Server does before any configuration exists.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixOfflinePantallasRevisionTests : IDisposable
    {
        private static readonly FieldInfo _oCampoEmpExclu = typeof(gardenix.offline.Negocio.Clases.offlineEmpExcluBizRule).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
        private readonly object _oEmpExclu = _oCampoEmpExclu.GetValue(null);
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly List<string> _lstCache = new List<string>();

        public GardenixOfflinePantallasRevisionTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.offline.RegisterTypesAddon().RegisterTypes();
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "OFFLINE", "[OFFL0001].dbo." } };
            DB._SQLEXEC_Before += Responder;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Responder;
            DB._SetTimeCacheTo(0);
            _lstCache.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            _oCampoEmpExclu.SetValue(null, _oEmpExclu);
        }

        private void Responder(ref string tcSql, ref bool tlOk)
        {
            if (tcSql.Contains("MULTCONF"))
            {
                var ldt = new DataTable();
                ldt.Columns.Add("codigo");
                ldt.Columns.Add("nombre");
                ldt.Columns.Add("completo");
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                lock (_lstCache) _lstCache.Add(tcSql);
                return;
            }
            tlOk = false;
        }

        private static Exception EnHiloUI(Action toAccion)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toAccion(); }
                catch (Exception ex) { loError = ex; }
            }) { IsBackground = true };
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000), "a message box was shown");
            return loError;
        }

        // The deposit note's extension handed a screen of another kind stays without subscriptions;
        // disposing it then has nothing to remove.
        [Fact]
        public void ExtensionDeDepositoParaOtraPantalla_SeDesechaSinError()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.offline.Visual.Forms.frmDetalleComunicacion("ART", "Artículos", "3 artículos enviados"))
                    new gardenix.offline.Visual.Forms.ExtensionFrmDocVentaDeposito(loForm).Dispose();
            });
            Assert.Null(loError);
        }

        // Before any communications configuration exists, the configuration selector is built with
        // an empty list.
        [Fact]
        public void SinConfiguraciones_ElSelectorDeConfiguracionSeConstruye()
        {
            DB._SetTimeCacheTo(1);
            Exception loError = EnHiloUI(() =>
            {
                using (new gardenix.offline.Visual.UserControls.txtSeleccionConfComm()) { }
            });
            Assert.Null(loError);
        }

        // The send page of the company group built by its run-time constructor has its excluded
        // companies grid, so binding it works.
        [Fact]
        public void PaginaDeEnvioCreadaEnEjecucion_SeEnlaza()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loPagina = new gardenix.offline.Visual.UserControls.offlineGECnfEnvio(null, null))
                    loPagina._Binding();
            });
            Assert.Null(loError);
        }

        private class PaginaDePrueba : brinoria.formul.UserControls.PaginaManteBase
        {
            public bool? Bloqueada;
            public override void _BloquearControles(bool llReadOnlyPaginas) => Bloqueada = llReadOnlyPaginas;
        }

        // The branches' screen leaves its pages editable while a new branch is entered, and locks
        // them while it waits for a code, as every maintenance screen does.
        [Fact]
        public void SucursalNueva_SusPaginasSeEditan_YEsperandoCodigoSeBloquean()
        {
            bool? llNueva = null, llEsperando = null;
            var loUsuario = brinoria.usuario.Usuario._This;
            var loGlobales = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal();
            bool llHabia = loGlobales.ContainsKey("wc_usuario");
            object loCodigo = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
            // The session's user as the start builds it (SAGESYSTEM is taken without reading its
            // row), which the screen asks for its access.
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            Exception loError = EnHiloUI(() =>
            {
                // A plain record stands in for the branch, whose series, warehouses and tills only
                // the database holds.
                using (var loForm = new gardenix.offline.Visual.Forms.frmSucursales(null) { _ewMante = new brinoria.ewbase.ewMante() })
                {
                    var loPagina = new PaginaDePrueba();
                    loForm.tpGeneral.Controls.Add(loPagina);
                    var loBloquear = typeof(gardenix.offline.Visual.Forms.frmSucursales).GetMethod("_BloquearControles", BindingFlags.Instance | BindingFlags.NonPublic);
                    loForm._ewMante._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
                    loBloquear.Invoke(loForm, null);
                    llNueva = loPagina.Bloqueada;
                    loForm._ewMante._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                    loBloquear.Invoke(loForm, null);
                    llEsperando = loPagina.Bloqueada;
                }
            });
            brinoria.usuario.Usuario._This = loUsuario;
            if (llHabia)
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", loCodigo);
            else
                loGlobales.Remove("wc_usuario");
            Assert.Null(loError);
            Assert.False(llNueva);
            Assert.True(llEsperando);
        }
    }
}
