using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Modelos.Clases;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Tax-model, communications and production screens of 108, under Xvfb for the
    /// program's own user: statements are captured and cancelled at DB._SQLEXEC_Before, except the
    /// list of tax codes, answered from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class ModelosComunicadosFabricacionTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly object _oDesignMode = EW_GLOBAL._GetVariable("wl_designmode", true);
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_usuario", "wc_empresa", "wc_any", "wc_point", "wc_separator", "wa_consolid" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));

        public ModelosComunicadosFabricacionTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            brinoria.usuario.Usuario._This = _oSesion;
            EW_GLOBAL.ValorEnClave_VarGlob("wl_designmode", _oDesignMode);
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            // The company's tax codes (TIPO_IVA), as the tax-model configuration lists them: 03.
            if (DB._UsamosCache() && tcSql.Contains("TIPO_IVA t LEFT JOIN"))
            {
                var ldt = new DataTable();
                ldt.Columns.Add("CODIGO");
                ldt.Columns.Add("NOMBRE");
                ldt.Rows.Add("03", "IVA 21%");
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            }
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        /// <summary>
        /// Runs a step on the program's UI thread; each window of type T it opens is given once to
        /// toVentana, which closes it (Mono may need the close repeated).
        /// </summary>
        private VentanaPrograma.Resultado Abrir<T>(Func<object> toAbrir, Action<T> toVentana) where T : Form
        {
            var loAtendidas = new HashSet<Form>();
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loTimer = new Timer { Interval = 200 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (T loVentana in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                    {
                        if (loAtendidas.Add(loVentana))
                            toVentana(loVentana);
                        else
                            loVentana.Close();
                    }
                };
                loTimer.Start();
                try { return toAbrir(); }
                finally { loTimer.Stop(); }
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        private static void Pulsar(Control toVentana, string tcBoton)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(VentanaPrograma.Campo(toVentana, tcBoton), new object[] { EventArgs.Empty });
        }

        private static IEnumerable<Control> Controles(Control toControl)
        {
            foreach (Control loHijo in toControl.Controls)
                foreach (Control loControl in new[] { loHijo }.Concat(Controles(loHijo)))
                    yield return loControl;
        }

        // Item 1: "Añadir" opens the key's taxes to be chosen (not read-only); the ticks reach the
        // configuration only when the dialog is accepted, as the screen keeps a cancelled one unchanged.
        [Fact]
        public void ClaveDeOperacion_AlAnadirSeEligenSusImpuestosQueSoloCambianAlAceptar()
        {
            // The 347 configuration: its one key (EXCLUI) already leaves out VAT 03.
            var loTipos = new TiposModelo347("01");
            var loClave = loTipos._TiposOperacionModelos[0];
            loTipos._AddTipo(loClave, "03", "IVA 21%");
            var laEstados = new List<string>();
            bool llAceptar = false;
            DB._SetTimeCacheTo(1);
            try
            {
                Abrir<CallaBex.S50.Modelos.Forms.frmTiposOperacion>(() =>
                {
                    using (var loForm = new Form())
                    {
                        var loConfiguracion = new CallaBex.S50.Modelos.UserControls.ConfiguracionModelos();
                        loForm.Controls.Add(loConfiguracion);
                        loForm.Show();
                        loConfiguracion._TiposModelo = loTipos;
                        // VAT 03 unticked, cancelled first and then accepted.
                        foreach (bool llOk in new[] { false, true })
                        {
                            llAceptar = llOk;
                            Pulsar(loConfiguracion, "ewBtAnadir");
                            laEstados.Add(string.Join(",", loTipos._Tipos(loClave).Select(t => t._Tipo_Iva.Trim())));
                        }
                    }
                    return null;
                }, f =>
                {
                    var loLista = (CheckedListBox)VentanaPrograma.Campo(f, "chlImpuestos");
                    laEstados.Add(loLista.Enabled + ":" + loLista.Items.Count);
                    loLista.SetItemChecked(0, false);
                    Pulsar(f, llAceptar ? "btDocAceptar1" : "btDocCancelar1");
                });
            }
            finally
            {
                DB._SetTimeCacheTo(0);
            }

            Assert.Equal(new[] { "True:1", "03", "True:1", "" }, laEstados);
        }

        // Item 2: the summary of a sending shows each invoice's answer (the first commit's UserEnvio):
        // its incidence and the column that opens the answer's XML.
        [Fact]
        public void ResumenDelEnvio_MuestraLaRespuestaDeCadaFactura()
        {
            var loEmpresa = EW_GLOBAL._Empresa;
            var laFilas = new List<string>();
            try
            {
                // The session's company, with itself as the companies it adds up.
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
                EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
                // The invoice number's length, which the summary sizes its column by.
                brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().SetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra, 10);
                var loModelo = new CallaBex.S50.Modelos.ModeloFiscalLibrosBase();
                typeof(CallaBex.S50.Modelos.ModeloFiscalLibrosBase).GetField("_generadorXml", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loModelo, new CallaBex.S50.Modelos.ModelosFiscalLibros.GenerarXMLBase());
                var loRespuesta = new CallaBex.S50.Modelos.ModelosFiscalLibros.RespuestaFacturaBase { _Factura = "F-1", _Libro = new CallaBex.S50.Modelos.LibroBase() };
                loRespuesta._Error._Descripcion = "NIF no identificado";
                loModelo._GeneradorXML._Resultado.Add(loRespuesta);
                Abrir<CallaBex.S50.Modelos.Forms.FormEnvio>(() =>
                {
                    using (var loForm = new CallaBex.S50.Modelos.Forms.FormEnvio(loModelo))
                        loForm._ShowDialog();
                    return null;
                }, f =>
                {
                    var loGrid = (DataGridView)VentanaPrograma.Campo(Controles(f).OfType<CallaBex.S50.Modelos.UserControls.UserEnvio>().Single(), "gridRespuestas");
                    foreach (DataGridViewRow loFila in loGrid.Rows)
                        laFilas.Add(loFila.Cells["_Factura"].Value + "|" + loFila.Cells["_DescripcionIncidencia"].Value + "|" + loGrid.Columns.Contains("respuesta"));
                    f.Close();
                });
            }
            finally
            {
                EW_GLOBAL._Empresa = loEmpresa;
                EW_GLOBAL._ConsolidaEmp.Clear();
                brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().Remove(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra);
            }

            Assert.Equal(new[] { "F-1|NIF no identificado|True" }, laFilas);
        }

        // Item 3: a run with incidences shows them grouped by entry with their detail (the first
        // commit's UserIncidencias).
        [Fact]
        public void IncidenciasDelModelo_SeMuestranPorAsientoConSuDetalle()
        {
            var loModelo = new CallaBex.S50.Modelos.Modelo420();
            loModelo._Errores.Add(new ValidacionRegistro { _Asiento = 12, _Ejercicio = "2024", _TipoValidacion = brinoria.enumerations.TipoValidacion.Error, _Descripcion = "Cuenta sin NIF", _ParametrosAdicionales = "4300001" });
            var laFilas = new List<string>();
            Abrir<CallaBex.S50.Modelos.Forms.FormIncidencias>(() => loModelo._ShowIncidencias(), f =>
            {
                var loIncidencias = Controles(f).OfType<CallaBex.S50.Modelos.UserControls.UserIncidencias>().Single();
                foreach (string lcGrid in new[] { "gridIncidencias", "gridDetalleIncidencias" })
                    foreach (DataGridViewRow loFila in ((DataGridView)VentanaPrograma.Campo(loIncidencias, lcGrid)).Rows)
                        laFilas.Add(lcGrid + ":" + ((CallaBex.S50.Modelos.Interficies.IValidacionRegistroModelo)loFila.DataBoundItem)._Asiento);
                f.Close();
            });

            Assert.Equal(new[] { "gridIncidencias:12", "gridDetalleIncidencias:12" }, laFilas);
        }

        // The incidences panel given another model (after a first one) lists that model's
        // incidences, not the first model's.
        [Fact]
        public void IncidenciasDelModelo_OtroModelo_MuestraLasSuyas()
        {
            var laAsientos = new List<int>();
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loForm = new Form();
                try
                {
                    var loIncidencias = new CallaBex.S50.Modelos.UserControls.UserIncidencias();
                    loForm.Controls.Add(loIncidencias);
                    loForm.Show();
                    foreach (int lnAsiento in new[] { 12, 34 })
                    {
                        var loModelo = new CallaBex.S50.Modelos.Modelo420();
                        loModelo._Errores.Add(new ValidacionRegistro { _Asiento = lnAsiento, _Ejercicio = "2024", _TipoValidacion = brinoria.enumerations.TipoValidacion.Error, _Descripcion = "Cuenta sin NIF", _ParametrosAdicionales = "4300001" });
                        loIncidencias._Modelo = loModelo;
                    }
                    foreach (DataGridViewRow loFila in ((DataGridView)VentanaPrograma.Campo(loIncidencias, "gridIncidencias")).Rows)
                        laAsientos.Add(((CallaBex.S50.Modelos.Interficies.IValidacionRegistroModelo)loFila.DataBoundItem)._Asiento);
                }
                finally
                {
                    loForm.Close();
                    loForm.Dispose();
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { 34 }, laAsientos);
        }

        // Item 5: an operation's type and a cost type's section are looked up as codes (tipooperac,
        // SECCIONES), the way the first commit's boxes txtTipoOperacionFab and txtSeccionFab do.
        [Theory]
        [InlineData(typeof(CallaBex.S50.Fabricacion.Negocio.Mantes.Operaciones), "_Tipo", "[2024AB].dbo.tipooperac")]
        [InlineData(typeof(CallaBex.S50.Fabricacion.Negocio.Mantes.TipoCost), "_Seccion", "[2024AB].dbo.SECCIONES")]
        public void Fabricacion_ElTipoYLaSeccionSeBuscanEnSusTablas(Type ttMante, string tcCampo, string tcTabla)
        {
            // The program's boxes load their look-up once the start has set wl_designmode off.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_designmode", false);
            var loMante = (brinoria.ewbase.ewMante)Activator.CreateInstance(ttMante);
            Abrir<brinoria.formul.Forms.FormMante>(() => { loMante._Show(); return null; }, f =>
            {
                // The code typed in the field bound to the record's column.
                Binding loEnlace = Controles(f).SelectMany(c => c.DataBindings.Cast<Binding>()).First(b => b.BindingMemberInfo.BindingField == tcCampo);
                lock (_lstSql) _lstSql.Clear();
                loEnlace.Control.GetType().GetProperty(loEnlace.PropertyName).SetValue(loEnlace.Control, "MON");
                f.Close();
            });

            Assert.Contains(_lstSql, s => s.Contains(tcTabla) && s.Contains("MON"));
        }

        // Item 4: a communication printed to one recipient with "generate PDF" asks the program's
        // browser control (009's WebView2 host) for the PDF copy; here it stops at the engine, which
        // Mono lacks.
        [Fact]
        public void ComunicadoImpreso_ConPdfLoPideAlNavegadorDelPrograma()
        {
            var laControles = new List<Control>();
            string lcRuta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            Abrir<Form>(() =>
            {
                using (var loForm = new CallaBex.S50.Comunicados.Visual.Forms.frmPreview("Impresión de Carta", "<p>Hola</p>", null))
                {
                    loForm.ControlAdded += (s, e) => laControles.Add(e.Control);
                    loForm._ImprimirComunicado = true;
                    loForm._ImprimirTiempoEspera = 100;
                    loForm._ImprimirTitulo = "4300001";
                    loForm._GenerarPDF = true;
                    loForm._RutaPDF = lcRuta;
                    loForm._ShowDialog();
                }
                return null;
            }, f => f.Close());

            var loNavegador = Assert.IsType<brinoria.objetos.WebView>(laControles.Single(c => c is brinoria.objetos.WebView));
            Assert.False(loNavegador._WebViewOk);
        }
    }
}
