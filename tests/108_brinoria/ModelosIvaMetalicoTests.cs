using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Text;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The tax forms' history and books, the tax-type wizard and the cash
    /// collections, run from their first-commit callers. Statements are captured at
    /// DB._SQLEXEC_Before; those the test answers go on to the query cache, the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class ModelosIvaMetalicoTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<KeyValuePair<Func<string, bool>, DataTable>> _lstRespuestas = new List<KeyValuePair<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstCache = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB, _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly string _cComunes = DB.DbComunes, _cEjercicioEW = DB.Ejercicio_EW;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly System.Globalization.CultureInfo _oCultura = System.Threading.Thread.CurrentThread.CurrentCulture;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wa_consolid", "wc_usuario", "wc_point", "wc_separator", "wl_recc", "wl_Parti" }
            .ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));

        public ModelosIvaMetalicoTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "2024", "[2024AB].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2023", "[2023AB].dbo." }, { "2024", "[2024AB].dbo." }, { "2025", "[2025AB].dbo." } };
            DB.DbComunes = "COMU0001";
            DB.Ejercicio_EW = "2024";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            // The fiscal years' periods are read once per session: this test's are read afresh.
            brinoria.ewbase.Periodos._Refresh();
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstCache.ForEach(s => MemoryCache.Default.Remove(s));
            brinoria.ewbase.Periodos._Refresh();
            System.Threading.Thread.CurrentThread.CurrentCulture = _oCultura;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB.DbComunes = _cComunes;
            DB.Ejercicio_EW = _cEjercicioEW;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oSesion;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            EW_GLOBAL._ConsolidaEmp.Clear();
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        /// <summary>A statement that toSql accepts gets this table.</summary>
        private void Responder(Func<string, bool> toSql, DataTable tdt)
        {
            _lstRespuestas.Add(new KeyValuePair<Func<string, bool>, DataTable>(toSql, tdt));
        }

        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            string[] laColumnas = tcColumnas.Split(',');
            for (int i = 0; i < laColumnas.Length; i++)
                ldt.Columns.Add(laColumnas[i], taFilas.Length == 0 ? typeof(string) : taFilas[0][i].GetType());
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        private bool _lTRelVacias;

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.FirstOrDefault(r => r.Key(lcSql)).Value;
            var loTRel = System.Text.RegularExpressions.Regex.Match(lcSql, @"^Select (\w+\.\w+(, \w+\.\w+)*) From .* Order By ");
            if (ldt == null && _lTRelVacias && loTRel.Success)
                ldt = Tabla(string.Join(",", loTRel.Groups[1].Value.Split(',').Select(c => c.Split('.')[1])));
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstCache) _lstCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // 1. Model 111's generation saved into its history (ModeloFiscal.AddHistorico, then _Save): two
        // generations stored before, of other years; the new one is line 3 of the company's model.
        [Fact]
        public void GeneracionDeUnModelo_SeGuardaConLaLineaSiguienteDeSuHistorial()
        {
            Responder(s => s.StartsWith("Select HISTORICOMODELO."), Historial());
            // The lines stored for the company and model; none has an empty natural year.
            Responder(s => s.StartsWith("Select Linea From [COMU0001].dbo.HISTORICOMODELO") && !s.Contains("EjercicioNatural"),
                      Tabla("Linea", new object[] { 1 }, new object[] { 2 }));
            Responder(s => s.StartsWith("Select Linea From [COMU0001].dbo.HISTORICOMODELO"), Tabla("Linea"));
            // The model's other sub-tables, which the program loads by their columns: none.
            _lTRelVacias = true;

            var loModelo = new CallaBex.S50.Modelos.Modelo111 { _Ejercicio = "2024", _Periodo = 2 };
            typeof(CallaBex.S50.Modelos.ModeloFiscal).GetMethod("AddHistorico", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loModelo, new object[] { "MOD1" });
            loModelo._Save();

            string lcInsert = _lstSql.Single(s => s.StartsWith("Insert Into [COMU0001].dbo.HISTORICOMODELO"));
            Assert.Contains("Values ('01', '111', 3,", lcInsert);
        }

        /// <summary>Two generations of model 111 stored, in 2023 and 2024, lines 1 and 2.</summary>
        private static DataTable Historial()
        {
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "Empresa", "Modelo", "EjercicioNatural", "Descripcion", "Numero", "Mod_id", "FicheroBorrador", "FicheroDEC", "Calculations", "Detalle", "SourceEntries" })
                ldt.Columns.Add(lcColumna, typeof(string));
            ldt.Columns.Add("Linea", typeof(int));
            ldt.Columns.Add("Version", typeof(int));
            ldt.Columns.Add("Ejercicio", typeof(short));
            ldt.Columns.Add("Periodo", typeof(short));
            foreach (string lcColumna in new[] { "PeriodoIni", "PeriodoFin", "Fecha" })
                ldt.Columns.Add(lcColumna, typeof(DateTime));
            ldt.Columns.Add("Sustitutiva", typeof(bool));
            ldt.Columns.Add("Complementaria", typeof(bool));
            for (int i = 1; i <= 2; i++)
            {
                DataRow ldr = ldt.NewRow();
                foreach (DataColumn loColumna in ldt.Columns)
                    ldr[loColumna] = loColumna.DataType == typeof(string) ? "" : loColumna.DataType == typeof(DateTime) ? new DateTime(2022 + i, 1, 1) : loColumna.DataType == typeof(bool) ? false : Convert.ChangeType(0, loColumna.DataType);
                ldr["Empresa"] = "01";
                ldr["Modelo"] = "111";
                ldr["EjercicioNatural"] = (2022 + i).ToString();
                ldr["Linea"] = i;
                ldr["Version"] = i;
                ldr["Ejercicio"] = (short)(2022 + i);
                ldr["Periodo"] = (short)1;
                ldt.Rows.Add(ldr);
            }
            return ldt;
        }

        /// <summary>
        /// Fiscal years from July to June, each named by its start year (COMUNES.EJERCICI), as the
        /// periods read them.
        /// </summary>
        private void EjerciciosPartidos()
        {
            Responder(s => s.StartsWith("SELECT [any] AS ejer, periodoini, periodofin, anterior FROM [COMU0001].dbo.EJERCICI"),
                      Tabla("ejer,periodoini,periodofin,anterior",
                            new object[] { "2023", new DateTime(2023, 7, 1), new DateTime(2024, 6, 30), "2022" },
                            new object[] { "2024", new DateTime(2024, 7, 1), new DateTime(2025, 6, 30), "2023" },
                            new object[] { "2025", new DateTime(2025, 7, 1), new DateTime(2026, 6, 30), "2024" }));
        }

        // 2. The issued-invoices and cash-basis collections books of the first quarter of 2025 of a
        // company whose years run from July: the invoices are in fiscal year 2024's database, the
        // collections also in 2023's.
        [Fact]
        public void LibrosDeUnEjercicioPartido_ConsultanLosEjerciciosDelPeriodo()
        {
            EjerciciosPartidos();
            var loFiltros = new CallaBex.S50.Modelos.ConfiguracionFiltros { _FechaMin = new DateTime(2025, 1, 1), _FechaMax = new DateTime(2025, 3, 31) };
            var loModelo = new CallaBex.S50.Modelos.ModeloFiscalLibrosBase(loFiltros);

            var ldtReper = loModelo._DatosIVARepercutido;
            var ldtRecc = loModelo._DatosCobrosRECC;

            List<string> laReper = _lstSql.Where(s => s.Contains(".dbo.ivareper iva")).ToList();
            Assert.Equal(new[] { "[2024AB]" }, laReper.Select(s => s.Substring(s.IndexOf(".dbo.ivareper iva") - 8, 8)));
            List<string> laRecc = _lstSql.Where(s => s.Contains("ivacjreper icj")).ToList();
            Assert.Equal(new[] { "[2023AB]", "[2024AB]" }, laRecc.Select(s => s.Substring(s.IndexOf(".dbo.ivareper i ON") - 8, 8)));
        }

        // 3. An issued invoice whose operation description holds ';' saved in the book: its change
        // reaches the previous year's copy (LibroBase.updatarIvareperExenEjerAnt after the batch ran).
        [Fact]
        public void LibroEmitidas_ConPuntoYComaEnLaDescripcion_ActualizaElEjercicioAnterior()
        {
            Responder(s => s.StartsWith("select [any], UPPER(conexion) as conexion from [COMU0001].dbo.ejercici"),
                      Tabla("any,conexion", new object[] { "2024", "2024AB" }, new object[] { "2023", "2023AB" }));
            // The invoice as 2024 holds it, carried over from 2023 (trasejant), whose copy stays there.
            Responder(s => s.StartsWith("select empresa, numfra as factura, asi, trasejant from [2024AB].dbo.ivareper"),
                      Tabla("empresa,factura,asi,trasejant", new object[] { "01", "F1", "A1", true }));
            // The company's VAT types of the 303 (read from its data, here none).
            typeof(brinoria.empresa.Empresa).GetField("_oTiposModelo303", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(EW_GLOBAL._Empresa, new CallaBex.S50.Modelos.Clases.TiposModelo303("01"));
            var loModelo = (CallaBex.S50.Modelos.ModeloFiscalLibrosBase)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CallaBex.S50.Modelos.ModeloFiscalLibrosBase));
            var loLibro = new CallaBex.S50.Modelos.LibroEmitidas(loModelo);
            var ldt = Tabla("factura,cuenta,ejercicio,fecha,guid_id,siidescope", new object[] { "F1", "4300001", 2024, new DateTime(2024, 3, 1), "G1", "Venta; portes incluidos" });
            var loFila = loLibro._AddDatosIVABase(CallaBex.S50.Modelos.Clases.InformacionModelos.IVARepercutido, ldt.Rows[0]);
            loFila._Seleccion = true;
            loLibro._Filas.Add(loFila);

            // _Save: the book's statements for the row, then (once the batch ran) the previous year's review.
            var loSql = new StringBuilder();
            object[] laParametros = { loFila, loSql };
            typeof(CallaBex.S50.Modelos.LibroBase).GetMethod("_DatosSave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loLibro, laParametros);
            typeof(CallaBex.S50.Modelos.LibroBase).GetMethod("updatarIvareperExenEjerAnt", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loLibro, new object[] { laParametros[1] });

            Assert.Contains(_lstSql, s => s.StartsWith("update i set ") && s.Contains("siidescope = 'Venta; portes incluidos'") && s.Contains("[2023AB]"));
        }

        /// <summary>
        /// Runs a wizard page on the program's UI thread inside a window, with the wizard's data.
        /// </summary>
        private VentanaPrograma.Resultado Pagina<T>(brinoria.articulo.Clases.DatosIva toDatos, Action<T> toAccion) where T : Control, new()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new Form())
                using (var loTimer = new Timer { Interval = 300 })
                {
                    // A message the page shows is closed (its text kept in the output).
                    loTimer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != loForm && f.Visible).ToList()
                        .ForEach(f => { _oSalida.WriteLine("message: " + f.Text); f.Close(); });
                    loTimer.Start();
                    var loPagina = new T();
                    loForm.Controls.Add(loPagina);
                    ((brinoria.articulo.Clases.IDatosAsiententeIva)loPagina)._DatosIva = toDatos;
                    loForm.Show();
                    Application.DoEvents();
                    toAccion(loPagina);
                    loTimer.Stop();
                    loForm.Close();
                }
                return null;
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            return loResultado;
        }

        // 5. The wizard's finish page (frmAsistenteTiposIvas._BeforeFinalizar starts its worker): the
        // type is not saved (no database), and the page shows the state and the error.
        [Fact]
        public void AsistenteTiposIva_AlFinalizar_MuestraElEstadoYElError()
        {
            var loDatos = new brinoria.articulo.Clases.DatosIva { _Codigo = "05", _Nombre = "IVA 5%", _Porcentaje = 5m };
            string lcEstado = null, lcError = null;
            Pagina<brinoria.articulo.UserControls.TipoIvaAsistenteFinalizar>(loDatos, p =>
            {
                // The worker reports to this thread's page (Mono's forms context posts to the first UI thread of the run, which an earlier test may have ended).
                System.Threading.SynchronizationContext.SetSynchronizationContext(new ContextoPagina(p));
                loDatos._BackgroundWorker.RunWorkerAsync();
                var ldLimite = DateTime.Now.AddSeconds(30);
                while (loDatos._BackgroundWorker.IsBusy && DateTime.Now < ldLimite)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Application.DoEvents();
                lcEstado = ((Label)VentanaPrograma.Campo(p, "ewlLabelEstado")).Text;
                lcError = ((TextBox)VentanaPrograma.Campo(p, "txtBoxError")).Text;
            });

            _oSalida.WriteLine("state: " + lcEstado + " | box: " + lcError + " | error: " + loDatos._ErroMessage);
            Assert.Null(loDatos._TipoIva);
            Assert.Equal(loDatos._ErroMessage, lcEstado);
            Assert.StartsWith("No se ha podido crear el tipo de IVA 05.", lcError);
        }

        private class ContextoPagina : System.Threading.SynchronizationContext
        {
            private readonly Control _oControl;
            public ContextoPagina(Control toControl) { _oControl = toControl; }
            public override void Post(System.Threading.SendOrPostCallback d, object state) { _oControl.BeginInvoke(d, state); }
        }

        // 6. The cash-basis accounts step of the wizard: the pending supported VAT account typed is
        // checked against the Expenses-only accounts, as the maintenance checks it.
        [Fact]
        public void AsistenteTiposIva_CuentaPendienteDeSoportado_SeCompruebaParaExpenses()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wl_recc", true);
            var loDatos = new brinoria.articulo.Clases.DatosIva();
            Pagina<brinoria.articulo.UserControls.TipoIvaAsistenteResumenCriterioCaja>(loDatos, p =>
            {
                var loCuenta = (brinoria.txtbox.UserControls.ewtxtcodlabel)p.Controls.Find("txtCuentaSopor", true).Single();
                bool llOk = true;
                loCuenta.LanzarEvento_Codigo_Cambiado_Before_Extended("4720001", ref llOk);
            });

            Assert.Contains(_lstSql, s => s.Contains("CUENTAS.DESCRIP") && s.Contains("@descripcion"));
        }

        // 7. The cash-collections listing of a customer up to a date (frmClientes' menu): the date
        // the listing validates reaches the query.
        [Fact]
        public void ListadoCobrosEnMetalico_FiltraHastaLaFechaDelListado()
        {
            var loListado = new brinoria.contabilidad.ListadoCobrosEnMetalico();
            loListado._Filtros.Add("FechaUnico", "30/06/2024");
            loListado._Filtros.Add("ClienteUnico", "4300001");

            using (loListado._DataTable()) { }

            Assert.Contains(_lstSql, s => s.Contains("FROM [2024AB].dbo.asientos a") && s.Contains("x.fecha <= @hasta"));
        }

        // 8. The 347 listing's cash collections (Listado347: CONTABILIDAD._CobrosEnMetalico("TODO", ...)):
        // every fiscal year is asked for, and the table carries the recc column the listing reads.
        [Fact]
        public void CobrosEnMetalicoDel347_DeTodosLosEjercicios_ConColumnaRecc()
        {
            DataTable ldt = brinoria.contabilidad.CONTABILIDAD._CobrosEnMetalico("TODO", new Dictionary<string, object>());

            Assert.Contains(_lstSql, s => s.StartsWith("SELECT [any] FROM [COMU0001].dbo.EJERCICI"));
            Assert.True(ldt.Columns.Contains("recc"));
        }
    }
}
