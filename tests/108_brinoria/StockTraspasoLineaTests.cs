using System.Collections.Generic;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Saving a line of a warehouse transfer: the upsert the line sends, captured and cancelled at
    /// DB._SQLEXEC_Before (no SQL Server here), for the program's own user.
    /// </summary>
    public class StockTraspasoLineaTests : System.IDisposable
    {
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<string> _aSql = new List<string>();

        public StockTraspasoLineaTests()
        {
            foreach (var loGlobal in new Dictionary<string, object> { { "wc_empresa", "01" }, { "wc_usuario", "SAGESYSTEM" }, { "wo_lotesconfig", new LotesConfig() } })
            {
                _dicGlobales[loGlobal.Key] = EW_GLOBAL._GetVariable(loGlobal.Key);
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasAnterior;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _aSql.Add(tcSql);
            tlOk = false;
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
    }
}
