using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The invoice pages' operation check, the DER browse, the
    /// issued-invoices book, the journal ordered by plan, the VAT dialog, the invoices' plan tree
    /// and the account zoom, run from their callers under Xvfb. No SQL Server here: each statement
    /// is captured and cancelled at DB._SQLEXEC_Before, except those a test answers in the
    /// program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class ContabilidadAsientosIvaTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly string _cDbComunes = DB.DbComunes;
        // Read before wc_usuario is set: the first read of Usuario makes the session's user.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public ContabilidadAsientosIvaTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // No currency of the company read yet (its fields would be read from SQL Server), and no
            // company loaded: a screen built by an earlier test may leave a blank one (FormBase).
            Global("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            // A global the session lacked is taken out again, as its readers take their default then.
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // A statement that begins as one a test answers is served by the query cache.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _dicRespuestas.Where(r => lcSql.StartsWith(r.Key, StringComparison.OrdinalIgnoreCase)).Select(r => r.Value).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespuestas) _lstRespuestas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            return toObjeto.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(toObjeto, taArgs);
        }

        /// <summary>An output-VAT line of the entry screen once its VAT dialog was accepted.</summary>
        private class LineaIvaRepercutido : AsientosLinea
        {
            public LineaIvaRepercutido(Asientos toAsiento) : base(toAsiento)
            {
                _eTipoLinea = eTipoCuenta.IVARepercutido;
                _llEsIva = true;
            }
        }

        // 13. On an invoice's posting page the operation check is the invoice's: a business
        // premises rental sale invoice with two VAT rates is refused.
        [Fact]
        public void PaginaDeFactura_ElTipoDeOperacionSeCompruebaConLaFactura()
        {
            // The session's settings an invoice reads when it is built.
            Global("wo_lotesconfig", new LotesConfig());
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            bool llValido = true;
            List<string> laIncidencias = null;
            var loResultado = Abrir(() =>
            {
                var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "1" };
                var ldtIva = new DataTable();
                ldtIva.Columns.Add("codigo", typeof(string));
                ldtIva.Rows.Add("03");
                ldtIva.Rows.Add("02");
                loFactura._Pie._Iva = ldtIva;
                // As the page hands it its document (DatosFacturaContabilizacion._Documento) and its
                // operation (ValidarOperaciones).
                var loValidacion = new AsientosValidacionesOperaciones { _Documento = loFactura, _Operacion = eOperacionesAsientos.Arrendamientos };
                llValido = loValidacion._Valid(new Dictionary<string, object>());
                laIncidencias = loValidacion._Incidencias.ToList();
                return null;
            });

            Assert.False(llValido);
            Assert.Contains(laIncidencias, i => i.Contains("Arrendamiento locales de negocio"));
        }

        // 15. The DER browse of the travellers' regime page lists, over the years, the issued
        // invoices with a DER number of the entry's customer (IVAREPER's numfra and siinumder).
        [Fact]
        public void BrowseDER_BuscaEnIvarepDelClienteDelAsientoPorEjercicios()
        {
            var ldtEjercicios = new DataTable();
            ldtEjercicios.Columns.Add("any", typeof(string));
            ldtEjercicios.Rows.Add("2024");
            _dicRespuestas["SELECT * FROM [COMU0001].dbo.EJERCICI"] = ldtEjercicios;
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                loAsiento._Empresa = "01";
                var loLinea = new LineaIvaRepercutido(loAsiento);
                loLinea._DatosIva = new AsientosDatosIva(loLinea, null, false) { _Cuenta = "43000001", _TipoIva = "03" };
                loAsiento._Lineas.Add(loLinea);
                var loDatos = new DatosAdicionalesFactura();
                typeof(DatosAdicionalesFactura).GetField("_oAsiento", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loDatos, loAsiento);
                using (var loPagina = new brinoria.contabilidad.UserControls.DatosFacturaContabilizacionRegimenViajeros())
                {
                    loPagina._DatosAdicionalesFactura = loDatos;
                    // The program builds its buttons populated (btBrowser's constructor).
                    var loBoton = (brinoria.botones.btBrowser)VentanaPrograma.Campo(loPagina, "btBrowDERSII");
                    lock (_lstSql) _lstSql.Clear();
                    loBoton._Mostrar_Browser();
                }
                return null;
            });

            string lcSql = Assert.Single(_lstSql, s => s.Contains("[2024AB].dbo.ivareper"));
            Assert.Contains("ivareper.numfra AS factura", lcSql);
            Assert.Contains("MAX(ivareper.siinumder) AS der", lcSql);
            Assert.Contains("ivareper.cuenta = @cuenta", lcSql);
        }

        // 20. The plan tree of an invoice's analytic plans shows the invoice's breakdown
        // (C_FACTVANA, keyed by company and invoice).
        [Fact]
        public void PlanesDeFactura_ElArbolMuestraElDesgloseDeLaFactura()
        {
            // The session's settings an invoice reads when it is built.
            Global("wo_lotesconfig", new LotesConfig());
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            Global("wl_secundar", true);
            var loResultado = Abrir(() =>
            {
                var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "1" };
                loFactura._Cabecera._Factura = "A       12";
                // The company, loaded at login (its analytic settings shape the plans' grid).
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                using (var loPlanes = new brinoria.contabilidad.UserControls.gridPlanesAnaliticos())
                {
                    loPlanes.InicializarControl(loFactura);
                    lock (_lstSql) _lstSql.Clear();
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(VentanaPrograma.Campo(loPlanes, "ewbtArbol"), new object[] { EventArgs.Empty });
                }
                return null;
            });

            Assert.Contains(_lstSql, s => s.Contains("C_FACTVANA") && s.Contains("A.EMPRESA = '01'") && s.Contains("A.FACTURA = 'A       12'"));
        }

        // 21. The entry line's zoom names the line's account, not its third party.
        [Fact]
        public void ZoomCuenta_MuestraElNombreDeLaCuenta()
        {
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                var loLinea = new AsientosLinea(loAsiento);
                loLinea._Nombre = "Cliente Uno";
                var loCuenta = new Cuenta();
                loCuenta._Campo("NOMBRE", "Ventas de mercaderias");
                loLinea._oCuenta = loCuenta;
                // The line as loaded (the account's setter reads the account).
                object loCampoCuenta = typeof(AsientosLinea).GetField("_ewCampoCuenta", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(loLinea);
                ((brinoria.ewbase.ewCampo)loCampoCuenta)._NewVal = "70000000";
                new ZoomCuenta { _AsientoLinea = loLinea }._Show();
                return null;
            });

            Assert.Contains(loResultado.Mensajes, m => m.Contains("Cuenta: 70000000 - Ventas de mercaderias"));
        }

        // 16. The issued-invoices book reads the service flag of the VAT type (TIPO_IVA.INMOVIL),
        // the corrected invoice's date and the exempt rows' original invoice from their tables,
        // and the VAT type's model 303 row (MODTIPO), in the three queries its _DataTable runs
        // (taxed, exempt and official cash-basis rows).
        [Fact]
        public void LibroEmitidas_LeeDeSusTablasLasColumnasQueMuestra()
        {
            // The working year, which the start leaves in globals.
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2025, 1, 1));
            // The company's VAT periods (DATA_IVA and LLIS_PER), which the book reads when built.
            var ldtPeriodos = new DataTable();
            foreach (string lcColumna in new[] { "PERIODO", "REPER", "SOPOR", "LIQUIDADO", "LIQUI_RET", "ASI_IVA", "EMPRESA" })
                ldtPeriodos.Columns.Add(lcColumna, lcColumna == "LIQUIDADO" ? typeof(bool) : typeof(string));
            _dicRespuestas["SELECT d.PERIODO, d.REPER, d.SOPOR"] = ldtPeriodos;
            var ldtPeriodosEmpresa = new DataTable();
            foreach (string lcColumna in new[] { "empresa", "periodo", "reper", "sopor" })
                ldtPeriodosEmpresa.Columns.Add(lcColumna, typeof(string));
            ldtPeriodosEmpresa.Columns.Add("liquidado", typeof(bool));
            _dicRespuestas["SELECT d.empresa,d.periodo, d.reper, d.sopor"] = ldtPeriodosEmpresa;
            string lcOficial = null;
            var loResultado = Abrir(() =>
            {
                var loLibro = new IVARepercutido();
                // The years the book's filters give (IVA.PeriodoIVA).
                typeof(IVA).GetField("_cEjercicios", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loLibro, new[] { "2024" });
                object[] laResultado = { new DataTable() };
                Llamar(loLibro, "ConsultarIVA", laResultado);
                Llamar(loLibro, "ConsultarIVAExento", laResultado);
                lcOficial = (string)Llamar(loLibro, "ConsultarIVACJOficial_Consulta", "", "");
                return null;
            });

            Assert.Empty(loResultado.Errores);
            string lcIva = Assert.Single(_lstSql, s => s.Contains("FROM [2024AB].dbo.ivareper i "));
            string lcExento = Assert.Single(_lstSql, s => s.Contains("FROM [2024AB].dbo.iva_exen i "));
            foreach (string lcSql in new[] { lcIva, lcExento })
            {
                Assert.Contains("COALESCE(t.inmovil, CAST(0 as bit)) AS servicio", lcSql);
                Assert.Contains(" i.siiorifec,", lcSql);
                Assert.Contains(" i.siiframod,", lcSql);
                Assert.Contains("COALESCE(mt303.tipo, '') AS tipoivamod303", lcSql);
                Assert.Contains("[2024AB].dbo.modtipo mt WHERE mt.modelo = '303'", lcSql);
            }
            Assert.Contains("COALESCE(MAX(mt303.tipo), '') AS tipoivamod303", lcOficial);
            Assert.Contains("mt303.tipo_iva = icj.tipo_iva", lcOficial);
        }

        /// <summary>
        /// A VAT line of an automatic proposal, posted in the credit (a line of the default type,
        /// which keeps its VAT data when the dialog clones the entry).
        /// </summary>
        private class LineaIvaPropuesta : AsientosLinea
        {
            public LineaIvaPropuesta(Asientos toAsiento) : base(toAsiento)
            {
                _eTipoLinea = eTipoCuenta.Defecto;
                _llEsIva = true;
                _Haber = 21;
            }
        }

        // 19. The VAT dialog's breakdown is entered in it (its base and VAT columns editable), and
        // accepting a VAT amount changed in an automatic proposal brings it to the
        // entry's VAT line (PatronModificacionIvaRetencion).
        [Fact]
        public void DialogoIva_DesgloseEditableYLaPropuestaTomaElIvaCambiado()
        {
            // The entry's patterns (COMUNES ASIPATRON): the VAT and withholding change one.
            var ldtPatrones = new DataTable();
            foreach (string lcColumna in new[] { "nombre", "libreria", "peso" })
                ldtPatrones.Columns.Add(lcColumna, typeof(string));
            ldtPatrones.Columns.Add("id", typeof(int));
            ldtPatrones.Rows.Add("Modificación IVA/retención", "brinoria.contabilidad.PatronModificacionIvaRetencion", "", 7);
            _dicRespuestas["Select p.id, p.nombre, p.libreria"] = ldtPatrones;
            bool llBaseEditable = false, llIvaEditable = false;
            AsientosLinea loLinea = null;
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                loAsiento._Empresa = "01";
                loAsiento._PropuestaAutomatica = true;
                loLinea = new LineaIvaPropuesta(loAsiento);
                loLinea._DatosIva = new AsientosDatosIva(loLinea, null, false) { _Cuenta = "43000001", _Bimpo = 100, _PorcenIVA = 21, _IVA = 21 };
                loAsiento._Lineas.Add(loLinea);
                using (var loForm = new frmAsientosIvaRepercutido())
                {
                    // As frmAsientos.ShowIvaRepercutido hands it the line (the dialog edits a copy).
                    loForm._AsientoLinea = loLinea;
                    var loGrid = (gridIvaAsientos)VentanaPrograma.Campo(loForm, "gridDesgloseIva");
                    llBaseEditable = !loGrid._Grid.Columns["_Bimpo"].ReadOnly;
                    llIvaEditable = !loGrid._Grid.Columns["_Iva"].ReadOnly;
                    // The VAT amount typed in the breakdown, then accepted (frmAsientosBaseTipo._Aceptar).
                    loForm._AsientoLineaBind._DatosIva._IVA = 25;
                    Llamar(loForm, "_AceptarBindings");
                }
                return null;
            });

            Assert.True(llBaseEditable && llIvaEditable);
            Assert.Equal(25m, loLinea._Haber);
        }

        // 17. The journal ordered by plan and grouped by analytic code finds each code's prior
        // balance ("Acumulado anterior"): the prior rows are keyed by their analytic code.
        [Fact]
        public void LibroDiarioPorCodigoAnalitico_EncuentraElAcumuladoAnteriorDelCodigo()
        {
            DataTable ldtAcumulado = null;
            var loResultado = Abrir(() =>
            {
                var loLibro = new LibroDiario();
                // The listing's option "Agrupación" = código analítico (LibroDiario.OficialMensualYSecundarias.cs).
                FieldInfo loAgrupacion = typeof(LibroDiario).GetField("agrupacionAnalitica", BindingFlags.Instance | BindingFlags.NonPublic);
                loAgrupacion.SetValue(loLibro, Enum.ToObject(loAgrupacion.FieldType, 5));
                // A prior-period row of plan P1 and analytic code A1.B1, as the grouped query
                // gives it (codigona1 empty, the code in codigoanalitico).
                var ldtAnterior = new DataTable();
                foreach (string lcColumna in new[] { "codplan", "nomplan", "codigona1", "codigona2", "codigoanalitico" })
                    ldtAnterior.Columns.Add(lcColumna, typeof(string));
                foreach (string lcColumna in new[] { "debeanaliticas", "haberanaliticas", "divisa_debeanaliticas", "divisa_haberanaliticas" })
                    ldtAnterior.Columns.Add(lcColumna, typeof(decimal));
                ldtAnterior.Rows.Add("P1", "Plan 1", "", "", "A1.B1", 100m, 0m, 0m, 0m);
                // As tratamientoAcumuladosBaseOrdenado groups them, and the grouped listing then
                // looks up the code it closes (TratarOrdenadoPlanAgrupado).
                object[] laAgrupar = { new DataTable(), ldtAnterior };
                Llamar(loLibro, "AgruparAnaliticaAcumulado", laAgrupar);
                object[] laBuscar = { new DataTable(), laAgrupar[0], "P1", "A1.B1" };
                Llamar(loLibro, "AcumuladosAgrupadoAnaliticaNA1", laBuscar);
                ldtAcumulado = (DataTable)laBuscar[0];
                return null;
            });

            Assert.Empty(loResultado.Errores);
            DataRow loFila = Assert.Single(ldtAcumulado.Rows.Cast<DataRow>());
            Assert.Equal(100m, Convert.ToDecimal(loFila["debeanaliticas"]));
        }

    }
}
