using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The stock calculation (velnetor.Stock) of one article, followed from its callers; the
    /// statements are captured at DB._SQLEXEC_Before, those given an answer answered from the
    /// program's query cache, the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class StockFiltrosYAgrupacionTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly brinoria.interficies.Diccionario.IDiccionarioLenCampos _oAnchos = DiccionarioFactory.GetDiccionarioLenCampos();
        private readonly KeyDiccionarioLenCampos[] _aCampos = { KeyDiccionarioLenCampos.wn_articulo, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_color, KeyDiccionarioLenCampos.wn_almacen,
                                                                 KeyDiccionarioLenCampos.wn_familias, KeyDiccionarioLenCampos.wn_subfamilia, KeyDiccionarioLenCampos.wn_marcas };

        public StockFiltrosYAgrupacionTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTE2024].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            Global("wc_any", "2024");
            Global("wc_empresa", "01");
            Global("wl_normal", true);
            Global("wl_color", true);
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new[] { "01" });
            Global("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL._ConsolidaEmp.Clear();
            // The widths of the codes, which the company's load sets.
            foreach (KeyDiccionarioLenCampos leCampo in _aCampos)
                _oAnchos.SetValue(leCampo, 5);
        }

        public void Dispose()
        {
            foreach (KeyDiccionarioLenCampos leCampo in _aCampos)
                _oAnchos.Remove(leCampo);
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._ConsolidaEmp.Clear();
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
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(tcSql);
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
                MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
            tlOk = loRespuesta.Value != null;
        }

        // What SQL Server would answer to the period stock query (STOCKS) of ART1: one row per
        // {warehouse, size, colour, final units}.
        private static DataTable Movimientos(params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in "GRUPTOTAL,ALMACEN,ARTICULO,TALLA,COLOR".Split(','))
                ldt.Columns.Add(lcColumna);
            ldt.Columns.Add("FECHA", typeof(DateTime));
            foreach (string lcColumna in "FINAL,INICIAL,ENTRADAS,ENTRADA_TRANS,ENTRADA_PROD,TRASP_ENT,TRASP_SAL,SALIDAS,DEPCOM,DEPOSITO,MONTAJES,SALIDA_TRANS,SALIDA_PROD,ALBAREGU,REGULARIZA,DEVOLPRO,STOCKCERO,PMSTOCK,PMCOMPRA,PMSTOCKUNI,PMCOMPRAUNI,REGULARIZAUNI,COST_ULT,COM_STOCK".Split(','))
                ldt.Columns.Add(lcColumna, typeof(decimal)).DefaultValue = 0m;
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add("TOTAL", laFila[0], "ART1", laFila[1], laFila[2], new DateTime(2024, 1, 1), laFila[3]);
            return ldt;
        }

        // The stock of ART1 as Update_Stocks reads it (Stock._GetStock, then its detail rows), for
        // size M and no colour given.
        private velnetor.Stock StockTallaM()
        {
            var loStock = new velnetor.Stock { _Articulo_Min = "ART1", _Articulo_Max = "ART1", _Talla_Min = "M", _Talla_Max = "M", _CalcularCostes = false };
            loStock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks;
            loStock._GetStock();
            return loStock;
        }

        // Size M in all its colours: no row is filtered out for its colour.
        [Fact]
        public void StockDeUnaTallaSinColor_GuardaTodosSusColores()
        {
            _dicRespuestas["From [2024AB].dbo.STOCKS S"] = Movimientos(new object[] { "A1", "M", "AZ", 3m }, new object[] { "A1", "M", "RO", 5m });

            velnetor.Stock loStock = StockTallaM();

            Assert.Equal(new[] { "AZ:3", "RO:5" }, loStock._dtDetallStock.AsEnumerable().Select(r => r["COLOR"] + ":" + r.Field<decimal>("FINAL")).ToArray());
        }

        // Units in production when planned units are used (wl_uni_previs) and finishing is kept on
        // the order's header: the query asks for unfinished orders only.
        [Fact]
        public void EnProduccionConUnidadesPrevistas_PideLasOrdenesSinAcabar()
        {
            Global("wl_protran", true);
            Global("wl_uni_previs", true);
            Global("wl_ewproduc", false);
            Global("wl_modif_produc_stock_detalle", false);

            StockTallaM();

            string lcSql = Assert.Single(_lstSql, s => s.Contains("[2024AB].dbo.D_PROD D "));
            Assert.Contains(" And C.ACABADO = 0", lcSql);
            Assert.DoesNotContain("ACABADO = 1", lcSql);
        }
    }
}
