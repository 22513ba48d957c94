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
    }
}
