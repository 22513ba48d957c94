using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Lines of the stock documents (velnetor): their units, weight and delete, and the transfer
    /// note a sales line creates. Statements are captured at DB._SQLEXEC_Before; the article CAJA's
    /// fields are answered from the program's query cache, the rest cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class DocumentosStockLineasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        // The article CAJA: 12 units a box, 2.5 a unit; a field not named here reads 0.
        private readonly Dictionary<string, object> _dicArticulo = new Dictionary<string, object> { { "LCOLOR", false }, { "UNICAJA", 12m }, { "PESO", "2.5" }, { "NOMBRE", "Caja" } };

        public DocumentosStockLineasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            foreach (var loGlobal in new Dictionary<string, object> { { "wc_empresa", "01" }, { "wc_any", "2024" }, { "wc_usuario", "SAGESYSTEM" },
                { "wo_lotesconfig", new LotesConfig() }, { "wl_Peso", true }, { "wl_series", true } })
            {
                _dicGlobales[loGlobal.Key] = EW_GLOBAL._GetVariable(loGlobal.Key);
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            Match loCampo = Regex.Match(tcSql, @"^SELECT TOP 1 (\w+) FROM \[2024AB\]\.dbo\.ARTICULO WHERE CODIGO = 'CAJA'$");
            if (loCampo.Success && !MemoryCache.Default.Contains(tcSql))
            {
                var ldt = new DataTable();
                ldt.Columns.Add(loCampo.Groups[1].Value, typeof(object));
                ldt.Rows.Add(_dicArticulo.TryGetValue(loCampo.Groups[1].Value.ToUpper(), out object loValor) ? loValor : 0);
                Responder(tcSql, ldt);
            }
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        private void Responder(string tcSql, DataTable tdt)
        {
            _lstRespuestas.Add(tcSql);
            MemoryCache.Default.Set(tcSql, tdt, DateTimeOffset.Now.AddMinutes(1));
        }

        private static void Valor(object toLinea, string tcCampo, object toValor)
        {
            for (Type loTipo = toLinea.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcCampo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null)
                {
                    ((brinoria.ewbase.ewCampo)loCampo.GetValue(toLinea))._NewVal = toValor;
                    return;
                }
            }
        }

        // A line given in boxes, as the import of a file (_Importar_Articulos) adds it: 3 boxes
        // of 12 are 36 units, which weigh 36 x 2.5.
        [Fact]
        public void LineaEnCajas_PesaSusUnidades()
        {
            var loLinea = new velnetor.StockAlbRegulari()._AddLinea();

            loLinea._Add("CAJA", 0m, "", "", 3m, 0m);

            Assert.Equal(36m, loLinea._Unidades);
            Assert.Equal(90m, loLinea._Peso);
        }

        // A line of a serial article just given 3 units: putting them to 0 is refused and the
        // line keeps its 3 units.
        [Fact]
        public void LineaConSeries_NoPasaDeTresUnidadesACero()
        {
            _dicArticulo["VENSERIE"] = true;
            // An article without stock control.
            _dicArticulo["STOCK"] = true;
            var loLinea = new velnetor.StockAlbRegulari()._AddLinea();
            loLinea._oArticulo._Codigo = "CAJA";
            Valor(loLinea, "_cArticulo", "CAJA");
            Valor(loLinea, "_nUnidades", 3m);

            Record.Exception(() => loLinea._Unidades = 0m);

            Assert.Equal(3m, loLinea._Unidades);
        }

        // Deleting an initial stock whose serial line is not deleted (the check of its serials gets
        // no answer from SQL Server): the document's rows are not deleted in bulk behind it.
        [Fact]
        public void BorrarStockInicialConUnaLineaDeSeriesQueFalla_NoBorraElDocumento()
        {
            _dicArticulo["VENSERIE"] = true;
            var loStock = new velnetor.StockINI();
            var loLinea = loStock._AddLinea();
            loLinea._oArticulo._Codigo = "CAJA";
            Valor(loLinea, "_cArticulo", "CAJA");
            _lstSql.Clear();

            Assert.False(loStock._Delete());
            Assert.DoesNotContain(_lstSql, s => s.StartsWith("DELETE FROM [2024AB].dbo.STOCKINI", StringComparison.OrdinalIgnoreCase) && !s.ToUpper().Contains("LINIA"));
        }

        // A sale's transfer from warehouse 01 (frmTraspasoArticuloAlmacen's accept) when operators
        // are used, no till is set and CODIGOS has no row: the new note takes operator 01.
        [Fact]
        public void TraspasoDeUnaVentaSinOperarioEnCodigos_TomaElOperario01()
        {
            foreach (var loGlobal in new Dictionary<string, object> { { "wl_operari", true }, { "wc_cajatpv", "" } })
            {
                _dicGlobales[loGlobal.Key] = EW_GLOBAL._GetVariable(loGlobal.Key);
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
            var ldtCodigos = new DataTable();
            ldtCodigos.Columns.Add("operario");
            Responder(" Select operario From [2024AB].dbo.CODIGOS", ldtCodigos);
            var loForm = (velnetor.Forms.frmTraspasoArticuloAlmacen)FormatterServices.GetUninitializedObject(typeof(velnetor.Forms.frmTraspasoArticuloAlmacen));
            dynamic loLineaVenta = new ExpandoObject();
            loLineaVenta._Traspaso = ""; loLineaVenta._Almacen = "02"; loLineaVenta._Talla = ""; loLineaVenta._Color = ""; loLineaVenta._Coste = 1m;
            dynamic loVenta = new ExpandoObject();
            loVenta._Letra = ""; loVenta._Numero = "         5";
            loForm._DocVentaLinea = loLineaVenta;
            loForm._Documento = loVenta;
            loForm._Articulo = "CAJA";

            Record.Exception(() => typeof(velnetor.Forms.frmTraspasoArticuloAlmacen).GetMethod("CrearAlbaranTraspaso", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { "01", 2m }));

            Assert.Contains("SELECT TOP 1 CODIGO FROM [COMU0001].dbo.OPERARIO WHERE CODIGO = '01'", _lstSql);
        }
    }
}
