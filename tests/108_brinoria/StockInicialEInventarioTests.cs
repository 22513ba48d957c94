using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using brinoria.global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Opening stock, stock counts, regularisation types and the stock update a document line
    /// sends, for the program's own user. Statements are captured at DB._SQLEXEC_Before (no SQL
    /// Server here); those a test answers come from the program's query cache, the rest are
    /// cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class StockInicialEInventarioTests : IDisposable
    {
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<KeyDiccionarioLenCampos, int?> _dicLongitudes = new Dictionary<KeyDiccionarioLenCampos, int?>();

        public StockInicialEInventarioTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            // What the start and the login publish for a normal company 01 of year 2024.
            foreach (var loGlobal in new Dictionary<string, object> { { "wc_empresa", "01" }, { "wc_empstock", "01" }, { "wc_any", "2024" },
                { "wc_usuario", "SAGESYSTEM" }, { "wo_lotesconfig", new LotesConfig() }, { "wl_normal", true }, { "wa_consolid", new[] { "01" } },
                { "wa_empstock", new[] { "01" } }, { "wl_color", false }, { "wl_escan_produc", false },
                { "wd_periodoini", new DateTime(2024, 1, 1) }, { "wd_periodofin", new DateTime(2024, 12, 31) } })
            {
                _dicGlobales[loGlobal.Key] = EW_GLOBAL._GetVariable(loGlobal.Key);
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            // The code widths the start reads from the database (the stock summary pads its keys to them).
            foreach (var leCampo in new[] { KeyDiccionarioLenCampos.wn_almacen, KeyDiccionarioLenCampos.wn_articulo, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_color })
            {
                _dicLongitudes[leCampo] = DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(leCampo, out int lnLongitud) ? lnLongitud : null;
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(leCampo, 8);
            }
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            foreach (string lcSql in Sql)
                MemoryCache.Default.Remove(lcSql);
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int?> loLongitud in _dicLongitudes)
                if (loLongitud.Value == null)
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(loLongitud.Key);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loLongitud.Key, loLongitud.Value.Value);
            // A variable that read as nothing is taken out again, so its readers' defaults stand.
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                if (loGlobal.Value == null)
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
                else
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        // A statement holding a key the test answers gets that answer; the rest are cancelled.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
                MemoryCache.Default.Set(lcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
            tlOk = loRespuesta.Value != null;
        }

        // The statements sent so far (the program's finalizers may send more meanwhile).
        private string[] Sql
        {
            get { lock (_lstSql) return _lstSql.ToArray(); }
        }

        private static DataTable Tabla(string tcColumnas, params object[] taFila)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
            {
                string[] laColumna = lcColumna.Split(':');
                ldt.Columns.Add(laColumna[0], laColumna.Length > 1 ? Type.GetType("System." + laColumna[1]) : typeof(string));
            }
            if (taFila.Length > 0)
                ldt.Rows.Add(taFila);
            return ldt;
        }

        // An item's fields as ARTICULO answers them, one look-up each.
        private void Articulo(string tcCodigo, params object[] taCampos)
        {
            for (int i = 0; i < taCampos.Length; i += 2)
                _dicRespuestas["TOP 1 " + taCampos[i] + " FROM [2024AB].dbo.ARTICULO WHERE CODIGO = '" + tcCodigo + "'"] = Tabla(taCampos[i] + ":" + taCampos[i + 1].GetType().Name, taCampos[i + 1]);
        }

        // A kit (ESCANDAL) and its components; a component with no row is no kit.
        private void Escandallo(string tcArticulo, params object[] taComponentes)
        {
            DataTable ldt = Tabla("articulo,componente,unidades:Decimal,talla,color,linia:Int32");
            for (int i = 0; i < taComponentes.Length; i += 2)
                ldt.Rows.Add(tcArticulo, taComponentes[i], taComponentes[i + 1], "", "", i / 2 + 1);
            _dicRespuestas["ESCANDAL where articulo='" + tcArticulo + "'"] = ldt;
        }

        // A sale note line of tcArticulo, as the line hands it to its stock update.
        private static velnetor.Update_Stocks LineaDeVenta(string tcArticulo, string tcAlmacenAntes, string tcAlmacen, DateTime tdFechaAntes, DateTime tdFecha)
        {
            var loStocks = new velnetor.Update_Stocks();
            loStocks._InicializarPropiedades();
            loStocks._Documento = velnetor.Update_Stocks._TipoDocumento.Albaven;
            loStocks._Almacen._OldVal = tcAlmacenAntes;
            loStocks._Almacen._NewVal = tcAlmacen;
            loStocks._Articulo._OldVal = loStocks._Articulo._NewVal = tcArticulo;
            loStocks._Talla._OldVal = loStocks._Talla._NewVal = loStocks._Color._OldVal = loStocks._Color._NewVal = "";
            loStocks._Unidades._OldVal = loStocks._Unidades._NewVal = 2m;
            loStocks._Fecha._OldVal = tdFechaAntes;
            loStocks._Fecha._NewVal = tdFecha;
            return loStocks;
        }

        // A count entered on its screen is dated with the time of day (txtFecha.Value = DateTime.Now);
        // its lines are stored under the day alone, and the articles already counted are looked up so.
        [Fact]
        public void LosArticulosYaContados_SeBuscanPorElDiaDelDocumento()
        {
            _dicRespuestas["ALMACEN WHERE CODIGO"] = Tabla("CODIGO", "01");
            var ldFecha = new DateTime(2024, 3, 5, 10, 30, 0);

            string lcInventario = new velnetor.StockInventario { _Empresa = "01", _Almacen = "01", _Documento = "INV1", _Fecha = ldFecha }._Obtener_Condicion_Configurada();
            string lcInicial = new velnetor.StockINI { _Empresa = "01", _Almacen = "01", _Fecha = ldFecha }._Obtener_Condicion_Configurada();

            Assert.Contains("REGULARI WHERE empresa = '01' AND almacen = '01' AND documento = 'INV1' AND fecha = '2024-03-05T00:00:00')", lcInventario);
            Assert.Contains("STOCKINI WHERE empresa = '01' AND almacen = '01' AND fecha = '2024-03-05T00:00:00')", lcInicial);
        }

        // A regularisation type still used by a regularisation note is kept, and its delete says so.
        [Fact]
        public void UnTipoDeRegularizacionEnUso_NoSeDaPorBorrado()
        {
            var loTipo = new velnetor.TipoReg { _Codigo = "R1" };
            _dicRespuestas["FROM [2024AB].dbo.C_ALBARE WHERE  tipo_reg = 'R1'"] = Tabla("tipo_reg", "R1");

            Assert.False(loTipo._Delete());
        }

        // A sale line moved to next year while its stock row can't be read: the update fails, and
        // neither the summary nor the handlers are told otherwise.
        [Fact]
        public void SiNoSeQuitaLaLineaDelStock_LaActualizacionFalla()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wl_escan_produc", true);
            Articulo("A1", "STOCK", false);
            var loStocks = LineaDeVenta("A1", "01", "01", new DateTime(2024, 5, 10), new DateTime(2025, 1, 10));
            int lnAvisos = 0;
            loStocks._OnUpdateStocks += s => lnAvisos++;

            Assert.False(loStocks._Update());
            Assert.Equal(0, lnAvisos);
            Assert.DoesNotContain(Sql, s => s.Contains("STOCKS2"));
        }

        // A sale line of a kit (2 × K1, 3 × C1 each at 5) moved from warehouse 01 to 02: C1's sale
        // value leaves 01 (-30) and 01's summary of C1 is rebuilt.
        [Fact]
        public void UnEscandalloVendidoCambiadoDeAlmacen_SacaSusComponentesDelAnterior()
        {
            Articulo("K1", "STOCK", true, "DESGLOSE", 0, "DES_ESC", false, "MODELO", "");
            Articulo("C1", "STOCK", false, "PMCOM1", 5m, "DESGLOSE", 0, "DES_ESC", false, "MODELO", "");
            Escandallo("K1", "C1", 3m);
            Escandallo("C1");
            _dicRespuestas["Select *  From [2024AB].dbo.STOCK_ES"] = Tabla("unidades:Decimal");
            _dicRespuestas["As COST_ULT  From [2024AB].dbo.STOCKS Where"] = Tabla("EMPRESA,ALMACEN,ARTICULO,TALLA,COLOR,FECHA:DateTime,SALIDAS:Decimal,ENTRADAS:Decimal,FINAL:Decimal,COMPRA:Decimal,PMCOM:Decimal,VENTA:Decimal,COSTE:Decimal,COM_STOCK:Decimal,COM_REGU:Decimal,DEV_STOCK:Decimal,DEV_COMPRA:Decimal,STOCKCERO:Boolean");

            LineaDeVenta("K1", "01", "02", new DateTime(2024, 5, 10), new DateTime(2024, 5, 10))._Update();

            Assert.Contains(Sql, s => s.StartsWith("Insert Into[2024AB].dbo.STOCKS (") && s.Contains("'01', 'C1', '', '', '2024-05-10T00:00:00', -6, 6, 0, 0, -30, 0,"));
            Assert.Contains(Sql, s => s.Contains("STOCKS2 Where EMPRESA = '01' And ALMACEN = '01' And ARTICULO = 'C1'"));
        }

        // A kit within a kit, on a sale line dated after the year: the inner kit's components are
        // taken out of the note's component rows too, not entered.
        [Fact]
        public void UnEscandalloDentroDeOtro_FueraDelEjercicio_BorraLosComponentesDeAmbos()
        {
            Articulo("K1", "STOCK", true, "DESGLOSE", 0, "DES_ESC", false, "MODELO", "");
            Articulo("K2", "STOCK", false, "PMCOM1", 5m, "DESGLOSE", 0, "DES_ESC", false, "MODELO", "");
            Articulo("C1", "STOCK", false, "PMCOM1", 5m, "DESGLOSE", 0, "DES_ESC", false, "MODELO", "");
            Escandallo("K1", "K2", 3m);
            Escandallo("K2", "C1", 2m);
            Escandallo("C1");
            _dicRespuestas["Select *  From [2024AB].dbo.STOCK_ES"] = Tabla("unidades:Decimal");

            LineaDeVenta("K1", "01", "01", new DateTime(2025, 1, 10), new DateTime(2025, 1, 12))._Update();

            Assert.Contains(Sql, s => s.Contains("Delete  From [2024AB].dbo.STOCK_ES") && s.Contains("ARTICULO = 'K2'"));
            Assert.Contains(Sql, s => s.Contains("Delete  From [2024AB].dbo.STOCK_ES") && s.Contains("ARTICULO = 'C1'"));
            Assert.DoesNotContain(Sql, s => s.Contains("Insert Into [2024AB].dbo.STOCK_ES"));
        }
    }
}
