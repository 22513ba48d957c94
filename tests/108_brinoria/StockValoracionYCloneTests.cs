using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The stock calculation (velnetor.Stock) as the stock valuation and the stock recalculation
    /// run it, and its clone: the statements it sends are captured and cancelled at
    /// DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class StockValoracionYCloneTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cVersionMotor = DB._VersionMotor;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        // The widths of the codes, which the company's load sets.
        private static readonly KeyDiccionarioLenCampos[] _aAnchos = { KeyDiccionarioLenCampos.wn_articulo, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_color,
            KeyDiccionarioLenCampos.wn_almacen, KeyDiccionarioLenCampos.wn_familias, KeyDiccionarioLenCampos.wn_subfamilia, KeyDiccionarioLenCampos.wn_marcas };

        public StockValoracionYCloneTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTE2024].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            foreach (var loGlobal in new Dictionary<string, object> { { "wc_empresa", "01" }, { "wc_empstock", "01" }, { "wc_any", "2024" }, { "wl_normal", true }, { "wa_consolid", new[] { "01" } }, { "wa_empstock", new[] { "01" } },
                                                                      { "wd_periodoini", new DateTime(2024, 1, 1) }, { "wd_periodofin", new DateTime(2024, 12, 31) }, { "wo_lotesconfig", new LotesConfig() } })
            {
                _dicGlobales[loGlobal.Key] = EW_GLOBAL._GetVariable(loGlobal.Key);
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
            foreach (KeyDiccionarioLenCampos leCampo in _aAnchos)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(leCampo, 3);
            EW_GLOBAL._ConsolidaEmp.Clear();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            EW_GLOBAL._ConsolidaEmp.Clear();
            DB._oAliasDB = _oAliasDB;
            DB._VersionMotor = _cVersionMotor;
            // Every Stock built turns the session's messages off.
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            foreach (KeyDiccionarioLenCampos leCampo in _aAnchos)
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(leCampo);
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // The stock valuation by weight (ValoracionStock.consultarStock) values the inventories
        // at weight times their average purchase price, as it does their average stock price.
        [Fact]
        public void ValoracionPorPeso_LosInventariosValoranElPesoPorSuPrecioMedioDeCompra()
        {
            new velnetor.Stock { _TipoCalculo = velnetor.Stock.TipoCalculo.Peso, _Fecha = new DateTime(2024, 6, 30) }._GetStock();

            string lcInventarios = Assert.Single(_lstSql, s => s.Contains("[2024AB].dbo.REGULARI C"));
            Assert.Contains("Sum(C.PESO * C.PMCOM) As PMCPES", lcInventarios);
        }

        // The recalculation of stocks (Recalculo_Stocks) for a range of sizes and colours keeps the
        // rows inside the range, and drops the temporary results of a previous pass first.
        [Theory]
        [InlineData("10.50.1600")]
        [InlineData("15.0.2000")]
        public void RecalculoDeTallasYColores_QuedaConLasDelRangoYBorraLosResultadosAnteriores(string tcVersionMotor)
        {
            DB._VersionMotor = tcVersionMotor;

            new velnetor.Stock { _TipoCalculo = velnetor.Stock.TipoCalculo.Recalculo, _Talla_Min = "S", _Talla_Max = "M", _Color_Min = "AZ", _Color_Max = "RO" }._GetStock();

            string lcCalculo = Assert.Single(_lstSql, s => s.Contains("INTO #RESULTADOS"));
            Assert.Contains("DROP TABLE #RESULTADOS", lcCalculo);
            Assert.Contains("WHERE LEVEL3.TALLA>='S", lcCalculo);
            Assert.DoesNotContain("LEVEL3.TALLA<'S", lcCalculo);
        }

        // A clone (StockArt._Clonar, StockSnapshot) calculates with the original's valuation
        // and filters; changing the clone's article list leaves the original's alone.
        [Fact]
        public void ElClon_CalculaConLaValoracionYLosFiltrosDelOriginalSinCompartirSusListas()
        {
            var loOriginal = new velnetor.Stock { _TipoValoracion = velnetor.Stock.TipoValoracion.SoloDepositos, _IncluirNegativos = false, _CalcularCostes = false, _Condicion_Configurada = "alias_articulo.FAMILIA = 'F1'" };
            loOriginal._Articulo_Lista.Add("ART1");

            var loClon = (velnetor.Stock)loOriginal._Clonar();
            loClon._Articulo_Lista.Add("ART2");

            Assert.Equal(velnetor.Stock.TipoValoracion.SoloDepositos, loClon._TipoValoracion);
            Assert.False(loClon._IncluirNegativos);
            Assert.False(loClon._CalcularCostes);
            Assert.Equal("alias_articulo.FAMILIA = 'F1'", loClon._Condicion_Configurada);
            Assert.Equal(new[] { "ART1" }, loOriginal._Articulo_Lista);
        }
    }
}
