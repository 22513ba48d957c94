using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The articles' screens: the warehouse cost screen, the tax-type wizard's finish
    /// page, the article browser's TPV warehouse, the breakdown tree, the labels of a document and
    /// the price lists' menu, run under Xvfb. No SQL
    /// Server here: statements are captured at DB._SQLEXEC_Before; those the test answers go on
    /// to the program's query cache, the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class ArticulosPantallasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<KeyValuePair<Func<string, bool>, DataTable>> _lstRespuestas = new List<KeyValuePair<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstCache = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<KeyDiccionarioLenCampos, int?> _dicAnchos = new Dictionary<KeyDiccionarioLenCampos, int?>();

        public ArticulosPantallasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "TPV", "[TPV2024].dbo." }, { "LOTES", "[LOTE2024].dbo." } };
            DB.DbComunes = "COMU0001";
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            // The session's user as the start builds it (SAGESYSTEM is taken without reading its row).
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstCache.ForEach(s => MemoryCache.Default.Remove(s));
            EW_GLOBAL._ConsolidaEmp.Clear();
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int?> loAncho in _dicAnchos)
            {
                if (loAncho.Value.HasValue)
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loAncho.Key, loAncho.Value.Value);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(loAncho.Key);
            }
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // The width of a code, which the company's load sets.
        private void Ancho(KeyDiccionarioLenCampos teCampo, int tnAncho)
        {
            var loAnchos = DiccionarioFactory.GetDiccionarioLenCampos();
            if (!_dicAnchos.ContainsKey(teCampo))
                _dicAnchos[teCampo] = loAnchos.TryGetValue(teCampo, out int lnAnterior) ? lnAnterior : null;
            loAnchos.SetValue(teCampo, tnAncho);
        }

        /// <summary>A statement that toSql accepts gets this table.</summary>
        private void Responder(Func<string, bool> toSql, DataTable tdt)
        {
            _lstRespuestas.Add(new KeyValuePair<Func<string, bool>, DataTable>(toSql, tdt));
        }

        private static DataTable Tabla(string tcColumnas, params object[] taFila)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna);
            if (taFila.Length > 0)
                ldt.Rows.Add(taFila);
            return ldt;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.FirstOrDefault(r => r.Key(lcSql)).Value;
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstCache) _lstCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // 1. The average cost per warehouse opened from an article with no code yet (frmArticulo's
        // "P.M.S. por almacén" on a blank record): the screen shows the general row alone instead
        // of stopping on the summary row's columns.
        [Fact]
        public void CostesAlmacenes_SinArticulo_MuestraSoloLaFilaGeneral()
        {
            foreach (KeyDiccionarioLenCampos leCampo in new[] { KeyDiccionarioLenCampos.wn_articulo, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_color, KeyDiccionarioLenCampos.wn_almacen })
                Ancho(leCampo, 5);
            // A company that keeps its own stock, in its 2024 period.
            Global("wl_normal", true);
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new[] { "01" });
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            EW_GLOBAL._ConsolidaEmp.Clear();
            int lnFilas = -1;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.articulo.Forms.frmCostesAlmacenes(0))
                {
                    loForm._Articulo = "";
                    loForm._TipoCalculo = 0;
                    loForm._MostrarCombo = false;
                    loForm.Show();
                    lnFilas = ((DataTable)((DataGridView)VentanaPrograma.Campo(loForm, "ewgridDatos")).DataSource).Rows.Count;
                    loForm.Close();
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(1, lnFilas);
        }

        // 2. The tax-type wizard's finish page when the creation running on its worker fails with
        // an exception: the page reports the failure instead of throwing on the UI thread.
        [Fact]
        public void AsistenteTiposIva_SiLaCreacionFalla_NoSeCaeAlTerminar()
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new Form())
                {
                    var loPagina = new brinoria.articulo.UserControls.TipoIvaAsistenteFinalizar();
                    loForm.Controls.Add(loPagina);
                    loPagina._DatosIva = new brinoria.articulo.Clases.DatosIva { _Codigo = "05", _Nombre = "IVA 5%", _Porcentaje = 5m };
                    loForm.Show();
                    // What the BackgroundWorker hands its RunWorkerCompleted when DoWork threw.
                    typeof(brinoria.articulo.UserControls.TipoIvaAsistenteFinalizar).GetMethod("ewWorker_RunWorkerCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(loPagina, new object[] { null, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("Conexión perdida"), false) });
                    loForm.Close();
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
        }

        // 3. The article browser's warehouse outside any document, with the TPV module and a cash
        // desk: the cash desk's warehouse is taken, not the company's.
        [Fact]
        public void BrowserArticulos_ConCajaTpv_TomaElAlmacenDeLaCaja()
        {
            Global("wc_cajatpv", "C1");
            Global("wc_almacen", "A1");
            Responder(s => s.Contains("MODULOS"), Tabla("NOMBRE", "TPV"));
            // The warehouses the browser's combo lists: none.
            Responder(s => s.StartsWith("Select codigo, codigo + ' - ' + nombre as codigonombre From"), Tabla("codigo,codigonombre"));
            Responder(s => s.Contains("[TPV2024].dbo.cajas") || s.Contains("[TPV2024].dbo.CAJAS"), Tabla("almacen", "A2"));
            object lcAlmacen = null;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loExtension = new brinoria.articulo.UserControls.ArticulosBrowserExtension())
                    lcAlmacen = typeof(brinoria.articulo.UserControls.ArticulosBrowserExtension).GetMethod("ObtenerAlmacen", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loExtension, null);
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("A2", lcAlmacen);
        }

        // 4. The breakdown tree of article 12 (frmArbolEscandallos) whose component is article 123:
        // the article's code selects no component whose code merely starts with it.
        [Fact]
        public void ArbolEscandallos_ElCodigoNoSeleccionaUnComponenteQueSoloEmpiezaIgual()
        {
            string lcSeleccion = null;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loArbol = new brinoria.articulo.UserControls.tvEscandallos())
                {
                    var loTree = (TreeView)loArbol.Controls.Find("tvEscandal", true).Single();
                    loTree.Nodes.Add(new TreeNode("ESCANDALLO"));
                    var loComponente = new brinoria.articulo.Escandallos { _Codigo = "123" };
                    loTree.Nodes[0].Nodes.Add(new TreeNode("123 - Tornillo") { Tag = loComponente });
                    loArbol._ArticuloEscandallo = "12";
                    lcSeleccion = loTree.SelectedNode?.Text;
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Null(lcSeleccion);
        }
        // 5. The labels of an initial-stock document with lots (btEtiquetasArticulo opens the
        // screen on it), all label kinds: lot-tracked articles get their labels per lot only, not
        // a second time summed per article.
        [Fact]
        public void EtiquetasDeDocumentoConLotes_Todas_NoSumaOtraVezLosArticulosConLote()
        {
            Global("wo_lotesconfig", new LotesConfig { _ModuloLotes = true });
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.articulo.Forms.frmEtiquetasArticulos { _Documento = new velnetor.StockINI { _Fecha = new DateTime(2024, 1, 1) } })
                {
                    // The selection column as the screen's grid builds it (Init_grid).
                    DataGridView loGrid = ((brinoria.objetos.UserControls.Mantegrid)VentanaPrograma.Campo(loForm, "grdArticulos"))._Grid;
                    loGrid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Sel", Tag = "checked" });
                    typeof(brinoria.articulo.Forms.frmEtiquetasArticulos).GetMethod("ConsultarDatos", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(loForm, new object[] { brinoria.articulo.Clases.Etiquetas.TipoEtiqueta.Todas });
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Contains(_lstSql, s => s.Contains("[LOTE2024].dbo.LTSTINI"));
            Assert.Contains(_lstSql, s => s.Contains("L.LOTE = 0"));
            Assert.DoesNotContain(_lstSql, s => s.Contains("L.LOTE = 1"));
        }
        // 6. The price lists' screen: a new list has its recalculation options off; once it is
        // saved and shown (the screen refreshes), they are offered again.
        [Fact]
        public void Tarifas_TrasGuardarLaNueva_VuelvenLasOpcionesDeRecalcular()
        {
            bool? llAlEntrar = null, llAlMostrar = null;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                var loTarifa = new brinoria.articulo.Tarifa();
                using (var loForm = new brinoria.articulo.Forms.frmTarifas())
                {
                    typeof(brinoria.formul.Forms.FormMante).GetField("_oewMante", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, loTarifa);
                    loTarifa._FormMante = loForm;
                    loTarifa._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
                    loForm._Refresh();
                    llAlEntrar = loForm._MenuContext_OpcProc.Items["recalculartarifa"].Enabled;
                    loTarifa._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro;
                    loForm._Refresh();
                    llAlMostrar = loForm._MenuContext_OpcProc.Items["recalculartarifa"].Enabled;
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.False(llAlEntrar);
            Assert.True(llAlMostrar);
        }

        // 7. An article's prices and costs page (frmArticulo) with the wl_torbetro option, stock
        // valued (configerp ValorarStock 1) at the average stock price (CalculoPrecioMedio 0): the
        // last-cost label reads "P.M. stock:", from the options' stored values.
        [Fact]
        public void TarifasCostes_ConStockValorado_RenombraElUltimoCoste()
        {
            Global("wl_torbetro", true);
            // The screen's access level and the company's currency, which the login loads.
            Responder(s => s.Contains("dbo.FORMULS"), Tabla("NIVEL", "3"));
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            Responder(s => s.Contains("configerp") && s.Contains("'ValorarStock'"), Tabla("OPCION,VALOR", "ValorarStock", "1"));
            Responder(s => s.Contains("configerp") && s.Contains("'CalculoPrecioMedio'"), Tabla("OPCION,VALOR", "CalculoPrecioMedio", "0"));
            string lcEtiqueta = null;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loPagina = new brinoria.articulo.UserControls.ArticulosPaginaTarifasCostes(new brinoria.articulo.Articulo()))
                    lcEtiqueta = ((Control)VentanaPrograma.Campo(loPagina, "ewlblUltimoCoste")).Text;
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("P.M. stock:", lcEtiqueta);
        }

        // 8. The tax-type wizard's data page: a 21% type with its "0% sujeto" box ticked is refused
        // when moving on, for VAT as for IGIC.
        [Theory]
        [InlineData(brinoria.articulo.TipoIVA.TipoImpuesto.IVA)]
        [InlineData(brinoria.articulo.TipoIVA.TipoImpuesto.IGIC)]
        public void AsistenteTiposIva_CeroSujetoConPorcentaje_NoPasa(brinoria.articulo.TipoIVA.TipoImpuesto teTipo)
        {
            bool? llSigue = null;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new Form())
                {
                    var loPagina = new brinoria.articulo.UserControls.TipoIvaAsistenteResumenDatos();
                    loForm.Controls.Add(loPagina);
                    loForm.Show();
                    loPagina._DatosIva = new brinoria.articulo.Clases.DatosIva { _Tipo = teTipo, _Codigo = "T9", _Nombre = "TIPO 21%", _Porcentaje = 21m };
                    ((CheckBox)VentanaPrograma.Campo(loPagina, "ewCkIGIC0")).Checked = true;
                    loPagina.ValidateChildren();
                    llSigue = loPagina._ValidaSiguiente();
                    loForm.Close();
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.False(llSigue);
        }
    }
}
