using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The stock of an item (batches, deposits, a document's look-up, the extensions' final
    /// grouping) and the deferred operations' run, followed from the program's callers; statements
    /// are captured at DB._SQLEXEC_Before, those given an answer answered from the program's query
    /// cache (DB._SetTimeCacheTo), the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class StockCalculoYRecalculoTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstRespuestas = new List<string>();
        // The widths of the codes, which the company's load sets.
        private static readonly KeyDiccionarioLenCampos[] _aAnchos = { KeyDiccionarioLenCampos.wn_articulo, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_color,
            KeyDiccionarioLenCampos.wn_almacen, KeyDiccionarioLenCampos.wn_familias, KeyDiccionarioLenCampos.wn_subfamilia, KeyDiccionarioLenCampos.wn_marcas };

        public StockCalculoYRecalculoTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTE2024].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            Global("wc_any", "2024");
            Global("wc_empresa", "01");
            Global("wl_normal", true);
            Global("wc_usuario", "SAGESYSTEM");
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new[] { "01" });
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            Global("wo_lotesconfig", new LotesConfig());
            foreach (KeyDiccionarioLenCampos leCampo in _aAnchos)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(leCampo, 5);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            EW_GLOBAL._ConsolidaEmp.Clear();
            foreach (KeyDiccionarioLenCampos leCampo in _aAnchos)
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(leCampo);
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            string lcSql = tcSql;
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
            {
                MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespuestas.Add(tcSql);
            }
            tlOk = loRespuesta.Value != null;
        }

        // The batch stock of an item over all warehouses (blank warehouse) adds up the rows of
        // every warehouse that STOCKLOTES groups.
        [Fact]
        public void StockDeLotesSinAlmacen_SumaTodosLosAlmacenes()
        {
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "articulo", "almacen", "talla", "color" })
                ldt.Columns.Add(lcColumna);
            ldt.Columns.Add("unidades", typeof(decimal));
            ldt.Rows.Add("ART1", "A1", "", "", 5m);
            ldt.Rows.Add("ART1", "A2", "", "", 7m);
            _dicRespuestas["STOCKLOTES"] = ldt;

            var loStock = velnetor.StockArt.GetCalculatedStockArt(Guid.NewGuid(), null, "", "ART1", "", "", velnetor.Stock.TipoCalculo.Lotes);

            Assert.Equal(12m, loStock._Total_Existencias);
        }

        // A document's stock look-up for a second warehouse asks for that warehouse, not for the
        // first one it was asked about.
        [Fact]
        public void StockDeUnDocumento_EnOtroAlmacen_ConsultaEseAlmacen()
        {
            var loFuncs = new velnetor.FuncsDocsStock();
            var loArticulo = new brinoria.articulo.Articulo();
            loArticulo._Codigo = "ART1";
            loFuncs._Obtener_Stock(loArticulo, "A1", "", "");
            _lstSql.Clear();

            loFuncs._Obtener_Stock(loArticulo, "A2", "", "");

            Assert.Contains(_lstSql, s => s.Contains("'A2"));
            Assert.DoesNotContain(_lstSql, s => s.Contains("'A1"));
        }

        // The weight stock of deposits carries the amounts of their lines: sales under
        // VENTA_DEPO, purchases under COMPRA_DEPO and PMCOM_DEPO.
        [Fact]
        public void StockDeDepositos_TraeLosImportes()
        {
            var loStock = new velnetor.Stock { _Articulo_Min = "ART1", _Articulo_Max = "ART1", _TipoCalculo = velnetor.Stock.TipoCalculo.Peso };

            loStock._GetStock();

            string lcVentas = _lstSql.Single(s => s.Contains("C_ALBDEP") && s.StartsWith("Select DATOS."));
            Assert.Contains("Sum(DATOS.IMPORTE) As IMPORTE ", lcVentas);
            // The unit weight of a dismantled item keeps its decimals (a bare decimal has none).
            Assert.Contains("dbo.val(A.PESO) as decimal(", lcVentas);
            Assert.Contains("Sum(DATOS.IMPORTE2) As IMPORTE2 ", _lstSql.Single(s => s.Contains("C_DEPCOM") && s.StartsWith("Select DATOS.")));
        }

        /// <summary>An extension that notes which of its hooks ran.</summary>
        private class ExtensionAnotadora : brinoria.ewbase.Clases.StockExtension, IStockExtension
        {
            public readonly List<string> _lstHooks = new List<string>();
            void IStockExtension._Agrupar_Final(TipoExecute teBeforeAfter, ref DataTable dataTableStock) => _lstHooks.Add("Agrupar_Final " + teBeforeAfter);
            void IStockExtension._ConsultarEnProduccio(TipoExecute teBeforeAfter, ref DataTable dataTableProduccion) => _lstHooks.Add("ConsultarEnProduccio " + teBeforeAfter);
        }

        // The stock's final grouping runs each extension's grouping hook, before and after.
        [Fact]
        public void AgrupacionFinal_LlamaAlHookDeAgrupacionDeLasExtensiones()
        {
            var loExtension = new ExtensionAnotadora();
            var loStock = new velnetor.Stock { _Articulo_Min = "ART1", _Articulo_Max = "ART1", _TipoCalculo = velnetor.Stock.TipoCalculo.Stocks };
            loStock._Addons["PRUEBA"] = loExtension;

            loStock._GetStock();

            Assert.Contains("Agrupar_Final Before", loExtension._lstHooks);
            Assert.Contains("Agrupar_Final After", loExtension._lstHooks);
        }

        /// <summary>An operation whose run fails.</summary>
        private class OperacionQueFalla : IOperacion
        {
            public bool _Execute() => throw new InvalidOperationException("falla");
        }

        // When an operation of the run fails, the user's connection is released all the same.
        [Fact]
        public void OperacionQueFalla_LiberaLaConexion()
        {
            var loBroker = new velnetor.OperationBroker();
            loBroker._AddOperacion(new OperacionQueFalla());

            Assert.Throws<InvalidOperationException>(() => loBroker._EjecutarOperaciones());

            Assert.Contains("RAZON = ''", _lstSql.Last());
        }
    }
}
