using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The expenses service's account sync and disconnection, and the payment service's invoice
    /// sync and customer/supplier screens: statements are captured and cancelled at
    /// DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ExpensesYRedSincronizacionTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private bool _lTRelVacias;
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly object _oEmpresa = EW_GLOBAL._GetVariable("wc_empresa");

        public ExpensesYRedSincronizacionTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", _oEmpresa);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            // The lines of a customer's or supplier's sub-tables, which the program loads by their
            // columns: none.
            var loTRel = System.Text.RegularExpressions.Regex.Match(tcSql, @"^Select (\w+\.\w+(, \w+\.\w+)*) From .* Order By ");
            if (_lTRelVacias && loTRel.Success && !MemoryCache.Default.Contains(tcSql))
            {
                var ldt = new DataTable();
                foreach (string lcColumna in loTRel.Groups[1].Value.Split(','))
                    ldt.Columns.Add(lcColumna.Split('.')[1]);
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                _lstRespuestas.Add(tcSql);
            }
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        private void LineasVacias()
        {
            _lTRelVacias = true;
            DB._SetTimeCacheTo(1);
        }

        // The accounts sent as deleted are this company's only, and a deleted 472 account (no
        // CUENTAS row left to read its description from) is still among them.
        [Fact]
        public void CuentasBorradasEnviadasAExpenses_SonLasDeLaEmpresa()
        {
            using (var loDA = new CallaBex.S50.SageExpenses.DataAccess.SageExpensesSincroDA())
                loDA.GetCuentasContables("01").ToList();

            string lcBorradas = Assert.Single(_lstSql, s => s.Contains("SN_CUENTAS.DELETED = 1"));
            Assert.Contains("SN_CUENTAS.EMPRESA = @codigoEmpresa", lcBorradas);
            Assert.DoesNotContain("CUENTAS.DESCRIP", lcBorradas);
        }

        // A disconnection whose deletes fail reports false and logs no success.
        [Fact]
        public void DesconexionDeExpenses_ConBorradosFallidos_NoSeDaPorHecha()
        {
            bool llHecho;
            using (var loDA = new CallaBex.S50.SageExpenses.DataAccess.SageExpensesEmpresaDA())
                llHecho = loDA.Desconectar("01");

            Assert.False(llHecho);
            Assert.Contains(_lstSql, s => s.Contains("DELETE FROM [COMU0001].dbo.EXPENSES"));
            Assert.DoesNotContain(_lstSql, s => s.Contains("SN_SINCLOG"));
        }

        // The automatic sync reads the company's own invoices, once each, and the forecasts whose
        // invoice this company changed.
        [Fact]
        public void SincroAutomaticaDeFacturas_LeeSoloLasDeLaEmpresaYUnaVezCadaUna()
        {
            var loDA = new CallaBex.S50.SageNetwork.DataAccess.SageNetworkSincroDA();
            loDA.GetFacturasEmitidas("01", CallaBex.S50.SageNetwork.Negocio.SincroAutomatica.Activada);
            loDA.GetFacturasUpdated("01", CallaBex.S50.SageNetwork.Negocio.SincroAutomatica.Activada);
            loDA.GetFacturasDeleted("01", CallaBex.S50.SageNetwork.Negocio.SincroAutomatica.Activada);
            loDA.GetPrevisionesModificadasCuyaFacturaNo("01");

            string lcEmitidas = Assert.Single(_lstSql, s => s.Contains("dbo.C_FACTUVEN C_FACTUVEN"));
            Assert.Contains("GROUP BY EMPRESA, FACTURA) C_ALBVEN ON C_FACTUVEN.EMPRESA = C_ALBVEN.EMPRESA AND C_FACTUVEN.NUMERO = C_ALBVEN.FACTURA", lcEmitidas);
            Assert.Contains("MAX(LETRA) AS LETRA", lcEmitidas);
            Assert.Contains("SN_CFACVEN.EMPRESA = @empresa AND SN_CFACVEN.DELETED = 0", Assert.Single(_lstSql, s => s.Contains("SN_CFACVEN.DELETED = 0 AND SN_CFACVEN.MODIFIED")));
            Assert.Contains("SN_CFACVEN.EMPRESA = @empresa AND SN_CFACVEN.DELETED = 1", Assert.Single(_lstSql, s => s.Contains("SN_CFACVEN.DELETED = 1")));
            Assert.Contains("SN_EMPRESA ON SN_CFACVEN.EMPRESA = SN_EMPRESA.CODIGO", Assert.Single(_lstSql, s => s.Contains("SN_PREVICL")));
        }

        // Saving a new customer or supplier (no snapshot taken at load, the code was empty) goes
        // through the payment service's extension without failing.
        [Fact]
        public void ClienteYProveedorNuevos_SeGuardan()
        {
            LineasVacias();
            var loCliente = new brinoria.cliente.Cliente();
            loCliente._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
            Assert.True(new CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoClientesBU(loCliente) { _eBeforeAfter = TipoExecute.After }._Save());

            var loProveedor = new brinoria.docscompra.Proveedor();
            loProveedor._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
            Assert.True(new CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoProveedoresBU(loProveedor) { _eBeforeAfter = TipoExecute.After }._Save());
        }

        // Both contacts removed from an edited customer are flagged deleted for the sync.
        [Fact]
        public void ClienteEditado_ConDosContactosQuitados_MarcaLosDos()
        {
            LineasVacias();
            // The customer had two contacts when it was loaded (the extension's snapshot) and
            // has none when it is saved.
            var loCliente = new brinoria.cliente.Cliente();
            var loExtension = new CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoClientesBU(loCliente) { _eBeforeAfter = TipoExecute.Before };
            var lstIniciales = (List<brinoria.cliente.Cliente.ContacTelefs.ContacTelef>)VentanaPrograma.Campo(loExtension, "_listaContactosIniciales");
            typeof(CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoClientesBU).GetField("_datosGeneralesIniciales", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(loExtension, System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CallaBex.S50.SageNetwork.Negocio.DatosSincronizablesCliente)));
            foreach (string lcGuid in new[] { "G1", "G2" })
            {
                var loContacto = loCliente._TRelContacTelefs._NewItem();
                loContacto._Cliente = "43000001";
                loContacto._Guid_Id = lcGuid;
                lstIniciales.Add(loContacto);
            }
            loCliente._TRelContacTelefs._Items.Clear();
            loCliente._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
            _lstSql.Clear();
            loExtension._Save();

            var lstMarcas = _lstSql.Where(s => s.Contains("dbo.SN_CONTCLI SET DELETED = 1")).ToList();
            Assert.Equal(2, lstMarcas.Count);
        }
    }
}
