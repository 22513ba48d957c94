using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The buttons' mends (browsers, file capture, selection, cancelled clicks), each
    /// run from the button where a run can show it. Statements are captured at
    /// DB._SQLEXEC_Before; those given an answer are answered from the program's query cache
    /// (DB._SetTimeCacheTo), the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class BotonesBrowsersYCapturaTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstFicheros = new List<string>();
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;

        public BotonesBrowsersYCapturaTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            foreach (string lcSql in _dicRespuestas.Keys)
                MemoryCache.Default.Remove(lcSql);
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            _lstFicheros.ForEach(File.Delete);
            // An article's stock sets it off when built.
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // A statement whose text contains a given piece is answered with its table (put in the
        // query cache under the statement's own text); the rest are cancelled.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            string lcSql = tcSql;
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
            {
                MemoryCache.Default.Set(tcSql, loRespuesta.Value, DateTimeOffset.Now.AddMinutes(1));
                _dicRespuestas[tcSql] = loRespuesta.Value;
            }
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        private void Escribir()
        {
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        /// <summary>
        /// Runs a step on a UI thread under Xvfb; the windows it opens modally are closed (their
        /// names kept), and the step's error, if any, comes back.
        /// </summary>
        private static Exception EnPantalla(Action toPaso, List<string> toVentanas = null)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                var loTimer = new System.Windows.Forms.Timer { Interval = 300 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        toVentanas?.Add(loVentana.GetType().Name);
                        // A list's rows (the import's incidences) are kept too.
                        if (loVentana is brinoria.formul.Forms.Seleccionar loLista && loLista._DataTable != null)
                            foreach (DataRow loFila in loLista._DataTable.Rows)
                                toVentanas?.Add(string.Join(" | ", loFila.ItemArray));
                        loVentana.Close();
                    }
                };
                loTimer.Start();
                try { toPaso(); }
                catch (Exception ex) { loError = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex; }
                loTimer.Stop();
                foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    loVentana.Dispose();
            });
            loHilo.IsBackground = true;
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(120000));
            return loError;
        }

        private static void Pulsar(Control toBoton)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toBoton, new object[] { EventArgs.Empty });
        }

        private string Fichero(params string[] taLineas)
        {
            string lcFichero = Path.Combine(Path.GetTempPath(), "capturar_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(lcFichero, taLineas);
            _lstFicheros.Add(lcFichero);
            return lcFichero;
        }

        /// <summary>
        /// A document as btCapturarArchivo uses it: each line added is kept as "article:units",
        /// a blank line as "(blank)"; the article line added in the _RechazarLlamada-th call is
        /// refused.
        /// </summary>
        public class DocumentoCaptura
        {
            public readonly List<string> _Anadidas = new List<string>();
            public int _RechazarLlamada;
            private int _nLlamadas;
            public bool _Guardado;
            public bool _Solo_Lectura => false;
            public string _Numero => "1";

            public object _AddLinea(int tnInsertLinea = -1)
            {
                _Anadidas.Add("(blank)");
                return new ExpandoObject();
            }

            public object _AddLinea(brinoria.articulo.Articulo toArticulo, int tnInsertLinea = -1, decimal tnUnidades = 0, decimal tnPrecio = 0, decimal tnPeso = 0)
            {
                string lcArticulo = toArticulo._Codigo.Trim();
                if (++_nLlamadas == _RechazarLlamada)
                    throw new InvalidOperationException("El documento rechaza el artículo " + lcArticulo + ".");
                _Anadidas.Add(lcArticulo + ":" + tnUnidades.ToString(System.Globalization.CultureInfo.InvariantCulture));
                return new ExpandoObject();
            }

            public void _Save()
            {
                _Guardado = true;
            }
        }

        // Imports a file through the capture button on the given document, its grid a plain one.
        private Exception Importar(DocumentoCaptura toDocumento, string tcFichero, List<string> toVentanas = null)
        {
            Global("wl_color", false);
            Global("wl_cajas", false);
            Global("wl_torbetro", false);
            Global("wo_lotesconfig", new LotesConfig());
            // The program's types and session user, as the start leaves them (an article's stock
            // loads its add-ons).
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            // Every article looked up exists (its row answered by code), none of them dropped.
            var ldtArticulo = new DataTable();
            ldtArticulo.Columns.Add("codigo");
            ldtArticulo.Columns.Add("baja", typeof(bool));
            ldtArticulo.Rows.Add("A1", false);
            _dicRespuestas["SELECT TOP 1 * FROM [2024AB].dbo.ARTICULO WHERE CODIGO"] = ldtArticulo;
            var ldtBaja = new DataTable();
            ldtBaja.Columns.Add("baja", typeof(bool));
            ldtBaja.Rows.Add(false);
            _dicRespuestas["SELECT TOP 1 BAJA FROM [2024AB].dbo.ARTICULO WHERE CODIGO"] = ldtBaja;

            Exception loError = EnPantalla(() =>
            {
                using (var loRejilla = new DataGridView())
                using (var loBoton = new brinoria.botones.btCapturarArchivo())
                {
                    loRejilla.Columns.Add("articulo", "articulo");
                    dynamic loGridArt = new ExpandoObject();
                    loGridArt._Grid = loRejilla;
                    loBoton._Documento = toDocumento;
                    loBoton._GridArt = loGridArt;
                    loBoton._Importar_Articulos(tcFichero, ";");
                }
            }, toVentanas);
            Escribir();
            return loError;
        }

        // 1. A file whose header has spaces around the names (after the separator): the units
        // column is still read, and each row adds only its article's line, no blank one before it.
        [Fact]
        public void CapturarArchivo_CabeceraConEspacios_CadaFilaDaSuLineaConSusUnidades()
        {
            var loDocumento = new DocumentoCaptura();
            var loVentanas = new List<string>();

            Exception loError = Importar(loDocumento, Fichero("articulo ; unidades", "A1;5", "A1;2"), loVentanas);

            Assert.Null(loError);
            Assert.Empty(loVentanas);
            Assert.Equal(new[] { "A1:5", "A1:2" }, loDocumento._Anadidas);
            Assert.True(loDocumento._Guardado);
        }

        // 2. The document refuses the first row's line: that row is listed as an incidence and
        // the rows after it are still imported.
        [Fact]
        public void CapturarArchivo_UnaFilaRechazada_LasSiguientesSeImportan()
        {
            var loDocumento = new DocumentoCaptura { _RechazarLlamada = 1 };
            var loVentanas = new List<string>();

            Exception loError = Importar(loDocumento, Fichero("articulo;unidades", "A1;5", "A1;2", "A1;3"), loVentanas);

            Assert.Null(loError);
            Assert.Equal(new[] { "A1:2", "A1:3" }, loDocumento._Anadidas);
            Assert.Contains(loVentanas, v => v.StartsWith("2 | A1;5 | El documento rechaza"));
            Assert.True(loDocumento._Guardado);
        }

        // 3. The F4 check of a browser whose key has two fields and that has a condition: the
        // condition applies to the rows of either key field, not just to the last one.
        [Fact]
        public void BrowserF4_ClaveDeDosCampos_LaCondicionValeParaAmbos()
        {
            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.btBrowser { _DataBase = "GESTION", _Tabla = "ARTICULO", _Clave = "CODIGO,TALLA", _Campo_Predet = "CODIGO", _Condicion = "BAJA = 0" })
                    loBoton._ValidarAbrirConTeclaF4();
            });
            Escribir();

            Assert.Null(loError);
            Assert.Contains(_lstSql, s => s.Contains("FROM [2024AB].dbo.ARTICULO WHERE (CODIGO LIKE '%+%' OR TALLA LIKE '%+%')  AND (BAJA = 0)"));
        }

        // 4. The VAT types' browser reads the surcharge column it lists ("recarg").
        [Fact]
        public void BrowserTiposIva_LaConsultaTraeElRecargo()
        {
            Global("wl_recc", false);
            Global("wl_prorrata_aplicar", false);

            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.btBrowTipoIva())
                    typeof(brinoria.botones.btBrowTipoIva).GetMethod("_PopulateBrowser", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loBoton, null);
            });
            Escribir();

            Assert.Null(loError);
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT CODIGO, NOMBRE,") && s.Contains(", IVA, RECARG, CTA_IV_SOP,") && s.Contains("FROM [2024AB].dbo.TIPO_IVA"));
        }

        // 5. The selection button in menu mode: _Click_After comes when a row is chosen, with that
        // row (not at once, with none); a later pick from the same menu, still attached to the
        // button, does not fail.
        [Fact]
        public void Seleccionar_EnMenu_ElClickAfterLlevaLaFilaElegida()
        {
            var ldtDatos = new DataTable();
            ldtDatos.Columns.Add("codigo");
            ldtDatos.Columns.Add("nombre");
            ldtDatos.Rows.Add("01", "Norte");
            ldtDatos.Rows.Add("02", "Sur");
            var llstPasos = new List<string>();

            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.btSeleccionar { _Mostrar_en_Formulario = false, _Datatable = ldtDatos })
                {
                    loBoton._Click_After += (s, r) => llstPasos.Add(r == null ? "(ninguna)" : r["codigo"].ToString());
                    try
                    {
                        Pulsar(loBoton);
                        llstPasos.Add("menú");
                        loBoton.ContextMenuStrip.Items[1].PerformClick();
                        loBoton.ContextMenuStrip.Items[0].PerformClick();
                    }
                    finally
                    {
                        loBoton.ContextMenuStrip?.Dispose();
                    }
                }
            });

            Assert.Null(loError);
            Assert.Equal(new[] { "menú", "02" }, llstPasos.Take(2));
        }

        // 6. "See deliveries on account" cancelled by a _Click_Before handler: nothing follows
        // (no warning about the document's number).
        [Fact]
        public void VerEntregasACuenta_CanceladoAntes_NoSigue()
        {
            var llstMensajes = new List<string>();
            dynamic loDocumento = new ExpandoObject();
            loDocumento._Numero = "";
            loDocumento._MessageBox = (Func<string, MessageBoxButtons, MessageBoxIcon, MessageBoxDefaultButton, DialogResult, DialogResult>)((m, b, i, d, r) => { llstMensajes.Add(m); return r; });

            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.btVerEntregasACuenta { _Documento = loDocumento })
                {
                    loBoton._Click_Before += (ref bool tlOk) => tlOk = false;
                    Pulsar(loBoton);
                }
            });

            Assert.Null(loError);
            Assert.Empty(llstMensajes);
        }

        // 7. The kit breakdown cancelled by a _Click_Before handler: nothing follows (no warning
        // about the document's number, no query of the kit).
        [Fact]
        public void DesgloseEscandallo_CanceladoAntes_NoSigue()
        {
            Global("wl_TerminalSeguridad", false);
            var llstMensajes = new List<string>();
            dynamic loDocumento = new ExpandoObject();
            loDocumento._Numero = "";
            loDocumento._MessageBox = (Func<string, MessageBoxButtons, MessageBoxIcon, MessageBoxDefaultButton, DialogResult, DialogResult>)((m, b, i, d, r) => { llstMensajes.Add(m); return r; });

            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.btDesgloseEscandallo { _Documento = loDocumento, _Articulo = "A1" })
                {
                    loBoton._Click_Before += (ref bool tlOk) => tlOk = false;
                    Pulsar(loBoton);
                }
            });

            Assert.Null(loError);
            Assert.Empty(llstMensajes);
            Assert.DoesNotContain(_lstSql, s => s.Contains("escandal"));
        }
    }
}
