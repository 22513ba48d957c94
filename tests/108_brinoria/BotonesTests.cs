using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The buttons' mends, each run from the button's click where a run can show it;
    /// statements are captured at DB._SQLEXEC_Before, those given an answer answered from the
    /// program's query cache (DB._SetTimeCacheTo), the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class BotonesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;

        public BotonesTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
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

        /// <summary>
        /// Runs a step on a UI thread under Xvfb; the windows it opens modally are closed, and the
        /// step's error, if any, comes back.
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

        private static object Campo(object toObjeto, string tcCampo)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcCampo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (loCampo != null) return loCampo.GetValue(toObjeto);
            }
            return null;
        }

        // 1. "Capture template" pressed on a screen with no document: the warning is shown, the
        // click does not fail.
        [Fact]
        public void CapturarPlantillaSinDocumento_AvisaSinFallar()
        {
            var loVentanas = new List<string>();
            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.Clases.btCapturarPlantillaVenta())
                    Pulsar(loBoton);
            }, loVentanas);

            Assert.Null(loError);
            Assert.NotEmpty(loVentanas);
        }

        // 2. "Deliver line" on a reserved document whose button has no grid nor line: nothing is
        // done, the click does not fail.
        [Fact]
        public void EntregaSinRejillaNiLinea_NoFalla()
        {
            dynamic loCabecera = new ExpandoObject();
            loCabecera._Reservar = true;
            dynamic loDocumento = new ExpandoObject();
            loDocumento._Cabecera = loCabecera;
            loDocumento._Lineas = new List<object>();

            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.Clases.btEntrega { _Documento = loDocumento })
                    Pulsar(loBoton);
            });

            Assert.Null(loError);
        }

        // 3. The configurable chart's button finds its chart (LISTADOS, type 3) when the query
        // hands back a new table, as the program's query cache does: the chart's screen is opened
        // on it and reads its listing (instead of "Error creando la instancia de la gráfica").
        [Fact]
        public void GraficaConfigurable_SeEncuentraConLaTablaQueDaLaConsulta()
        {
            var ldtGrafica = new DataTable();
            ldtGrafica.Columns.Add("pantalla");
            ldtGrafica.Columns.Add("id", typeof(int));
            ldtGrafica.Rows.Add("GRAF_VENTAS", 7);
            _dicRespuestas["MAX(id) AS id"] = ldtGrafica;
            // The session's user, whose access the chart's screen reads (the program's own one: no
            // row of it is read here).
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();

            // The screen stops at the listing's own row, which no stand-in answers.
            EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.Clases.btGraficas { _NombreListado = "GRAF_VENTAS" })
                    Pulsar(loBoton);
            });

            Assert.Contains(_lstSql, s => s.Contains("MAX(id) AS id") && s.Contains("'GRAF_VENTAS'") && s.Contains("tipo = 3"));
            Assert.Contains(_lstSql, s => s.StartsWith("select top 1 ID,PANTALLA,") && s.Contains("where PANTALLA = 'GRAF_VENTAS'"));
        }

        // 4. The touch keypad in digits-only mode, linked to a box with a Value (a numeric
        // up-down), is cleared: the box is left at 0.
        [Fact]
        public void TecladoNumericoSoloDigitos_SeBorraSobreUnaCajaConValor()
        {
            decimal lnValor = -1;
            Exception loError = EnPantalla(() =>
            {
                using (var loCaja = new NumericUpDown { Value = 5 })
                using (var loTeclado = new brinoria.botones.UserControls.btNumerosTactiles { _BotonsNumeric = false })
                {
                    loTeclado._otxtBox = loCaja;
                    loTeclado._Clear();
                    lnValor = loCaja.Value;
                }
            });

            Assert.Null(loError);
            Assert.Equal(0m, lnValor);
        }

        // 5. One digit more than the keypad's length is refused, and the next key still acts: the
        // sign key makes 12 into -12.
        [Fact]
        public void TecladoNumerico_TrasUnDigitoDeMasSigueRespondiendo()
        {
            decimal lnNumero = 0;
            Exception loError = EnPantalla(() =>
            {
                using (var loCaja = new TextBox())
                using (var loTeclado = new brinoria.botones.UserControls.btNumerosTactiles { _MaxLenght = 2 })
                {
                    loTeclado._otxtBox = loCaja;
                    foreach (string lcTecla in new[] { "bt1", "bt2", "bt3", "btMenos" })
                        Pulsar((Control)Campo(loTeclado, lcTecla));
                    lnNumero = loTeclado._Numero;
                }
            });

            Assert.Null(loError);
            Assert.Equal(-12m, lnNumero);
        }

        // 6. The touch letters' keyboard with no field linked: back, shift, the accent key and
        // intro (multi-line) are pressed without failing.
        [Fact]
        public void TecladoDeLetrasSinCampo_SusTeclasNoFallan()
        {
            Exception loError = EnPantalla(() =>
            {
                using (var loTeclado = new brinoria.botones.UserControls.btLetrasTactiles { _Multiline = true })
                    foreach (string lcTecla in new[] { "btBack", "btShiftLeft", "btAccentTancat", "btIntro" })
                        Pulsar((Control)Campo(loTeclado, lcTecla));
            });

            Assert.Null(loError);
        }

        // 7. Weighing pressed with no grid line while the document is not valid: the next press
        // weighs again (validates the document again) instead of being ignored.
        [Fact]
        public void PesoConDocumentoNoValido_LaSiguientePulsacionVuelveAPesar()
        {
            int lnValidaciones = 0;
            dynamic loBotones = new ExpandoObject();
            loBotones._Validar_Documento = (Func<bool>)(() => { lnValidaciones++; return false; });
            dynamic loDocumento = new ExpandoObject();
            loDocumento._Botones = loBotones;

            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.UserControls.btPeso { _Documento = loDocumento })
                {
                    // The terminal's scale, as the first press loads it.
                    typeof(brinoria.botones.UserControls.btPeso).GetField("_oBascula", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loBoton, new brinoria.tpv.Bascula("T1"));
                    Pulsar(loBoton);
                    Pulsar(loBoton);
                }
            });

            Assert.Null(loError);
            Assert.Equal(2, lnValidaciones);
        }

        // 8. The accrual invoices' browser groups an invoice with two VAT lines at 21%: the row
        // shows 21%, not the sum of the lines' rates (its query runs once per year, which no stand-in
        // answers, so its grouping is run on the rows it would give).
        [Fact]
        public void FacturasDevengo_DosLineasAlMismoTipo_MuestranElTipo()
        {
            Global("wl_divisaconta", false);
            var ldtLineas = new DataTable();
            foreach (string lcColumna in "EJERCICIO,FACTURA".Split(','))
                ldtLineas.Columns.Add(lcColumna);
            ldtLineas.Columns.Add("FECHA", typeof(DateTime));
            ldtLineas.Columns.Add("FECHAOPER", typeof(DateTime));
            foreach (string lcColumna in "BIMPO,TPCIVA,IVA,RECARGO".Split(','))
                ldtLineas.Columns.Add(lcColumna, typeof(decimal));
            foreach (string lcColumna in "___DAY_fecha,___MONTH_fecha,___YEAR_fecha".Split(','))
                ldtLineas.Columns.Add(lcColumna, typeof(int));
            ldtLineas.Rows.Add("2023", "F1", new DateTime(2023, 5, 2), null, 100m, 21m, 21m, 0m, 2, 5, 2023);
            ldtLineas.Rows.Add("2023", "F1", new DateTime(2023, 5, 2), null, 50m, 21m, 10.5m, 0m, 2, 5, 2023);
            DataTable ldtFilas = null;

            Exception loError = EnPantalla(() =>
            {
                using (var loBoton = new brinoria.botones.btBrowDevengoSII())
                    ldtFilas = (DataTable)typeof(brinoria.botones.btBrowDevengoSII).GetMethod("AgruparFacturas", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loBoton, new object[] { ldtLineas, "2024" });
            });

            Assert.Null(loError);
            DataRow loFila = Assert.Single(ldtFilas.Rows.Cast<DataRow>());
            Assert.Equal(21m, Convert.ToDecimal(loFila["tpciva"]));
            Assert.Equal(150m, Convert.ToDecimal(loFila["bimpo"]));
        }
    }
}
