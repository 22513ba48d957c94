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
    /// The articles' business classes (stock, prices by size and colour, warehouses, offers, VAT
    /// types), each from its caller: statements are captured at DB._SQLEXEC_Before, those given an
    /// answer answered from the program's query cache (DB._SetTimeCacheTo), the rest cancelled (no
    /// SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ArticulosClasesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private static readonly KeyDiccionarioLenCampos[] _aAnchos = { KeyDiccionarioLenCampos.wn_articulo, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_color,
            KeyDiccionarioLenCampos.wn_almacen };

        public ArticulosClasesTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            Global("wc_any", "2024");
            Global("wc_empresa", "01");
            Global("wl_normal", true);
            Global("wc_usuario", "SAGESYSTEM");
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new[] { "01" });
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
            foreach (KeyDiccionarioLenCampos leCampo in _aAnchos)
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(leCampo);
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Moneda = _oMoneda;
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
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

        // The stock asked again for the same item, warehouse and date but another size is read
        // for that size, not taken from the previous size's figures.
        [Fact]
        public void Stock_DeOtraTalla_SeVuelveAConsultar()
        {
            var loArticulo = new brinoria.articulo.Articulo();
            loArticulo._Codigo = "ART1";
            var ldFecha = new DateTime(2024, 5, 10);
            loArticulo._Calcular_Stock(ldFecha, "A1", "T1", "");
            _lstSql.Clear();

            loArticulo._Calcular_Stock(ldFecha, "A1", "T2", "");

            Assert.Contains(_lstSql, s => s.Contains("'T2"));
        }

        // Removing a size drops the prices of that size and keeps those of the other sizes.
        [Fact]
        public void QuitarTalla_QuitaSusPreciosYDejaLosDeOtras()
        {
            var loArticulo = new brinoria.articulo.Articulo();
            loArticulo._Codigo = "ART1";
            foreach (string lcTalla in new[] { "S", "M" })
                loArticulo._PreciosTyC._Items.Add(new brinoria.articulo.Articulo.PreciosTyC.PrecioTyC { _Articulo = "ART1", _Tarifa = "T1", _Talla = lcTalla, _Color = "S" });

            loArticulo._RemoveTalla(new brinoria.articulo.Articulo.ArticuloTallas.ArticuloTalla { _Talla = "S" });

            Assert.Equal(new[] { "M" }, loArticulo._PreciosTyC._Items.Select(p => p._Talla).ToArray());
        }

        // A warehouse still used by stock is not deleted, and keeps its stock-per-warehouse rows.
        [Fact]
        public void AlmacenEnUso_NoSeBorraNiSeBorranSusStocksPorAlmacen()
        {
            Global("WL_STALM", true);
            var ldt = new DataTable();
            ldt.Columns.Add("ALMACEN");
            ldt.Rows.Add("A1");
            _dicRespuestas["FROM [2024AB].dbo.STOCKS WHERE"] = ldt;
            var loAlmacen = new brinoria.articulo.Almacen("A1");

            Assert.False(loAlmacen._Delete());

            Assert.DoesNotContain(_lstSql, s => s.Contains("STOALMMM"));
        }

        // An article free of movements whose own row is not deleted (SQL Server gives no answer)
        // keeps its last costs.
        [Fact]
        public void ArticuloQueNoSeBorra_ConservaSusUltimosCostes()
        {
            var loArticulo = new brinoria.articulo.Articulo();
            loArticulo._Codigo = "ART1";

            Assert.False(loArticulo._Delete());

            Assert.DoesNotContain(_lstSql, s => s.ToLower().Contains("delete from [2024ab].dbo.art_ultcos"));
        }

        // An offer's hours stored with the hours option on are read back, so saving it again
        // writes the same hours instead of blanks.
        [Fact]
        public void OfertaConHoras_SeLeenYSeGuardanIguales()
        {
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            Global("wl_torbetro", true);
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "ARTICULO", "ARTICULORE", "TARIFA", "CLIENTE", "COLOR", "TALLA", "COLORE", "TALLARE", "GUID_ID", "HORA_INI", "HORA_FIN", "MONEDA" })
                ldt.Columns.Add(lcColumna);
            ldt.Columns.Add("LINEA", typeof(int));
            ldt.Columns.Add("FECHA_IN", typeof(DateTime));
            ldt.Columns.Add("FECHA_FIN", typeof(DateTime));
            foreach (string lcColumna in new[] { "PVP", "REGALO", "DESCUENTO", "DESDE", "HASTA" })
                ldt.Columns.Add(lcColumna, typeof(decimal));
            ldt.Columns.Add("CAJAS", typeof(bool));
            ldt.Columns.Add("UNIDADES", typeof(bool));
            DataRow ldr = ldt.NewRow();
            ldr["ARTICULO"] = "ART1"; ldr["LINEA"] = 1; ldr["FECHA_IN"] = new DateTime(2024, 5, 1); ldr["FECHA_FIN"] = new DateTime(2024, 5, 31);
            ldr["PVP"] = 9m; ldr["REGALO"] = 0m; ldr["DESCUENTO"] = 0m; ldr["DESDE"] = 0m; ldr["HASTA"] = 0m; ldr["CAJAS"] = false; ldr["UNIDADES"] = false;
            ldr["ARTICULORE"] = ""; ldr["TARIFA"] = ""; ldr["CLIENTE"] = ""; ldr["COLOR"] = ""; ldr["TALLA"] = ""; ldr["COLORE"] = ""; ldr["TALLARE"] = "";
            ldr["GUID_ID"] = "G1"; ldr["HORA_INI"] = "10:00"; ldr["HORA_FIN"] = "14:00"; ldr["MONEDA"] = "000";
            ldt.Rows.Add(ldr);
            _dicRespuestas["SELECT * FROM [2024AB].dbo.OFERTAS"] = ldt;
            var loOfertas = new brinoria.articulo.Clases.ArticulosOfertas(new DateTime(2024, 5, 1), new DateTime(2024, 5, 31));
            loOfertas._Load();
            _lstSql.Clear();

            loOfertas._Save();

            string lcUpdate = Assert.Single(_lstSql, s => s.Contains("UPDATE"));
            Assert.Contains("HORA_INI = '10:00", lcUpdate);
            Assert.Contains("HORA_FIN = '14:00", lcUpdate);
        }

        // A VAT type whose output account is already another type's is refused, as an input
        // account is.
        [Fact]
        public void TipoIva_CuentaRepercutidaDeOtroTipo_SeRechaza()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("CODIGO");
            ldt.Columns.Add("NOMBRE");
            ldt.Columns.Add("TIPO", typeof(int));
            ldt.Rows.Add("03", "Reducido", 0);
            _dicRespuestas["cta_iv_rep = "] = ldt;
            var loTipoIva = new brinoria.articulo.TipoIVA();

            bool llOk = loTipoIva._Comprobar_Ctas_Iva("", "47700001", "", "", "", "", "", "", "", "", out string lcMensaje);

            Assert.False(llOk);
            Assert.Contains("03", lcMensaje);
        }

        // With a standard account prefix left blank the VAT type is still created, so its own
        // check can tell which accounts are missing.
        [Fact]
        public void TipoIva_ConCuentasEstandarEnBlanco_SeCrea()
        {
            Global("wc_IvaRep", "");
            Global("wc_prtivsopnd", "");

            var loTipoIva = new brinoria.articulo.TipoIVA();

            Assert.NotNull(loTipoIva);
        }
    }
}
