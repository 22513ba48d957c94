using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Saving a line of a warehouse transfer: the upsert the line sends, captured and cancelled at
    /// DB._SQLEXEC_Before (no SQL Server here), for the program's own user; those a test answers
    /// come from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class StockTraspasoLineaTests : System.IDisposable
    {
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<string> _aSql = new List<string>();
        private readonly Dictionary<string, DB._TableInformationSchema> _dicCacheSchema = DB._dicCacheSchema;
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();

        public StockTraspasoLineaTests()
        {
            foreach (var loGlobal in new Dictionary<string, object> { { "wc_empresa", "01" }, { "wc_usuario", "SAGESYSTEM" }, { "wo_lotesconfig", new LotesConfig() }, { "wl_nuevoCalculoStock", false }, { "wl_torbetro", false }, { "wl_series", false } })
            {
                _dicGlobales[loGlobal.Key] = EW_GLOBAL._GetVariable(loGlobal.Key);
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._dicCacheSchema = new Dictionary<string, DB._TableInformationSchema>();
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._dicCacheSchema = _dicCacheSchema;
            DB._oAliasDB = _oAliasAnterior;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _aSql.Add(tcSql);
            string lcSql = tcSql;
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
                MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), System.DateTimeOffset.Now.AddMinutes(1));
            tlOk = loRespuesta.Value != null;
        }

        // A line already saved is updated with the item's name in NOMBRE, as its insert writes it.
        [Fact]
        public void LaLineaGuardada_ActualizaElNombreDelArticulo()
        {
            var loLinea = new velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso(new velnetor.StockAlbTraspaso()) { _Linea = 1, _NombreArticulo = "Tornillo" };
            var loCampo = (brinoria.ewbase.ewCampo)typeof(velnetor.DocumentStock<velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso>.DocumentStockLinea)
                .GetField("_cArticulo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(loLinea);
            loCampo._NewVal = "TOR01";

            loLinea._Save();

            Assert.Contains("NOMBRE = 'Tornillo'", _aSql.Find(s => s.Contains("IF EXISTS") && s.Contains("D_ALBATR")));
        }

        // Leaving a transfer note with no lines deletes it. When the database takes neither the
        // delete nor the save, the note is not left: it keeps its number.
        [Fact]
        public void AlbaranSinLineas_AlAbandonarloSeBorraYSiNoSeGuardaNoSeDeja()
        {
            // The columns of the note's header (C_ALBATR) that the note reads.
            var ldtEsquema = new DataTable();
            foreach (string lcColumna in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "COLUMN_DEFAULT" })
                ldtEsquema.Columns.Add(lcColumna);
            ldtEsquema.Rows.Add("EMPRESA", "char", "2", null, null);
            ldtEsquema.Rows.Add("NUMERO", "char", "10", null, null);
            ldtEsquema.Rows.Add("FECHA", "smalldatetime", null, null, null);
            ldtEsquema.Rows.Add("ALMORIG", "char", "2", null, null);
            ldtEsquema.Rows.Add("ALMDEST", "char", "2", null, null);
            ldtEsquema.Rows.Add("OBRA", "char", "5", null, null);
            ldtEsquema.Rows.Add("OPERARIO", "char", "5", null, null);
            _dicRespuestas["INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'C_ALBATR'"] = ldtEsquema;
            // Its lines (D_ALBATR): none.
            var ldtLineas = new DataTable();
            foreach (string lcColumna in new[] { "Empresa", "Numero", "Articulo", "Nombre" })
                ldtLineas.Columns.Add(lcColumna);
            ldtLineas.Columns.Add("Linia", typeof(int));
            ldtLineas.Columns.Add("Unidades", typeof(decimal));
            _dicRespuestas["Select D_ALBATR.Empresa, D_ALBATR.Numero, D_ALBATR.Linia"] = ldtLineas;
            // A new note, as its screen enters it.
            var loAlbaran = new velnetor.AlbaranTraspaso();
            loAlbaran._Codigo = "01|         7";
            loAlbaran._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
            _aSql.Clear();

            bool llAbandonado = loAlbaran._Abandonar_Documento();

            Assert.Contains(_aSql, s => s.TrimStart().StartsWith("DELETE", System.StringComparison.OrdinalIgnoreCase) && s.Contains("C_ALBATR"));
            Assert.False(llAbandonado);
            Assert.Equal("01|         7", loAlbaran._Codigo);
        }

        // A line inserted at an existing number moves that line and the later ones down by one,
        // also when it goes first.
        [Fact]
        public void LineaInsertada_RenumeraLasSiguientesYSeAnadeAunqueVayaPrimero()
        {
            var loAlbaran = new velnetor.StockAlbTraspaso();
            foreach (string lcNombre in new[] { "A", "B", "C" })
                loAlbaran._AddLinea(new velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso(loAlbaran) { _NombreArticulo = lcNombre });

            loAlbaran._AddLinea(new velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso(loAlbaran) { _NombreArticulo = "N" }, 2);
            loAlbaran._AddLinea(new velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso(loAlbaran) { _NombreArticulo = "P" }, 1);

            Assert.Equal(new[] { "P1", "A2", "N3", "B4", "C5" }, loAlbaran._DocumentLineas.Select(l => l._NombreArticulo + l._Linea));
        }

        // Stock costing: a group left uncosted (a row with no date) does not stop the calculation,
        // and a count's surplus over the calculated stock counts the previous stock once.
        [Fact]
        public void PreciosMedios_GrupoSinFechaNoParaYElRecuentoCuentaElStockUnaVez()
        {
            var ldtSinFecha = new DataTable();
            foreach (string lcColumna in new[] { "ALMACEN", "ARTICULO", "TALLA", "COLOR" })
                ldtSinFecha.Columns.Add(lcColumna);
            ldtSinFecha.Columns.Add("FECHA", typeof(System.DateTime));
            ldtSinFecha.Columns.Add("PMSTOCK", typeof(decimal));
            ldtSinFecha.Columns.Add("PMSTOCKUNI", typeof(decimal));
            ldtSinFecha.Rows.Add("01", "ART1", "", "", null, 0m, 0m);

            new velnetor.CalculoPreciosMedios().Calcular_PMS(ldtSinFecha, velnetor.Stock.TipoCalculo.Stocks);

            Assert.Equal(0m, ldtSinFecha.Rows[0]["PMSTOCKUNI"]);

            // 10 units bought for 100, then a count of 12: 2 units more than calculated.
            var ldtStock = new DataTable();
            foreach (string lcColumna in new[] { "ALMACEN", "ARTICULO", "TALLA", "COLOR" })
                ldtStock.Columns.Add(lcColumna);
            ldtStock.Columns.Add("FECHA", typeof(System.DateTime));
            ldtStock.Columns.Add("STOCKCERO", typeof(bool));
            foreach (string lcColumna in new[] { "ENTRADAS", "COMPRA", "FINAL", "REGULARIZA", "INICIAL", "ENTRADA_TRANS", "ENTRADA_PROD", "TRASP_ENT", "DEPCOM", "SALIDAS", "TRASP_SAL", "DEPOSITO", "MONTAJES", "SALIDA_TRANS", "ALBAREGU", "SALIDA_PROD", "COM_STOCK", "COM_REGU", "DEV_STOCK", "DEV_COMPRA", "PMCOM", "PMCOMPRA", "PMCOMPRAUNI" })
                ldtStock.Columns.Add(lcColumna, typeof(decimal)).DefaultValue = 0m;
            ldtStock.Rows.Add("01", "ART1", "", "", new System.DateTime(2024, 1, 10), false, 10m, 100m, 10m);
            ldtStock.Rows.Add("01", "ART1", "", "", new System.DateTime(2024, 2, 10), true, 0m, 0m, 12m, 12m);

            new velnetor.CalculoPreciosMedios().Calcular_PMC(ldtStock, velnetor.Stock.TipoCalculo.Stocks);

            Assert.Equal(12m, ldtStock.Rows[0]["PMCOMPRAUNI"]);
        }
    }
}
