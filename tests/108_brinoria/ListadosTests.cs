using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// A listing from its screen's controls to its query and report. Statements that would reach
    /// SQL Server are captured at DB._SQLEXEC_Before; those a test answers are served from the
    /// program's query cache, the rest cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class ListadosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.ewbase.Divisa _oMoneda = brinoria.@global.EW_GLOBAL._Moneda;
        private readonly Dictionary<string, string> _oAliasEjer = DB._oAliasDBEjer;

        public ListadosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            // The companies the session consolidates; the listings' statements are kept to them.
            Global("wa_consolid", new[] { "01" });
            brinoria.@global.EW_GLOBAL._ConsolidaEmp.Clear();
            // The number separators the program reads from the system on start; the numeric boxes take them.
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            if (_lstRespuestas.Count > 0)
                DB._SetTimeCacheTo(0);
            _lstRespondidas.ForEach(c => MemoryCache.Default.Remove(c));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            brinoria.@global.EW_GLOBAL._ConsolidaEmp.Clear();
            brinoria.@global.EW_GLOBAL._Moneda = _oMoneda;
            DB._oAliasDBEjer = _oAliasEjer;
        }

        // Sets a global of the session for this test; Dispose puts the value it had back.
        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = brinoria.@global.EW_GLOBAL._GetVariable(tcNombre);
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // The statements that meet toSi get tdtFilas from the program's query cache (DB._SetTimeCacheTo).
        private void Responder(Func<string, bool> toSi, DataTable tdtFilas)
        {
            _lstRespuestas.Add(Tuple.Create(toSi, tdtFilas));
            DB._SetTimeCacheTo(1);
        }

        private void Responder(Func<string, bool> toSi, string tcColumnas, params object[] taFilas)
        {
            // Column types come from the first row's values.
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(' '))
                ldt.Columns.Add(lcColumna, taFilas[ldt.Columns.Count].GetType());
            for (int i = 0; i < taFilas.Length; i += ldt.Columns.Count)
                ldt.Rows.Add(taFilas.Skip(i).Take(ldt.Columns.Count).ToArray());
            Responder(toSi, ldt);
        }

        // Runs the listing for company 01, in the company's currency, with the statements that hold
        // tcSql answered.
        private DataTable _DataTableRespondido(brinoria.listados.Clases.Listados toListado, string tcSql, DataTable tdtRespuesta)
        {
            Global("wc_empresa", "01");
            Global("wl_normal", false);
            brinoria.@global.EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            Responder(s => s.Contains(tcSql), tdtRespuesta);
            return toListado._DataTable();
        }

        // The screen hands the listing its option controls; the listing reads each option by the
        // name it keeps it under ("chMostrardatosbancar" is read as "lMostrardatosbancar").
        [Fact]
        public void LasOpcionesDeLaPantalla_LleganAlaConsultaDelListado()
        {
            var loListado = new brinoria.listados.Listados.Clientes();
            loListado._ConvertVisualFiltersOptionsToObjects(new Dictionary<string, object>(), new Dictionary<string, object>
            {
                { "chMostrardatosbancar", new brinoria.objetos.ewcheckbox { Name = "chMostrardatosbancar", Checked = true } },
            });

            loListado._DataTable();

            // With the bank details the query takes the bank accounts, each client's main one first.
            Assert.Contains(_lstSql, s => s.Contains("coalesce(b.iban,'') as iban") && s.EndsWith("ORDER BY cl.codigo , b_orden DESC"));
        }

        // The results screen prints and exports through its panel with the listing's own report
        // file (FormListadoResultados sets it from the listing, e.g. list_LibroMayor.report). The
        // screen reads its designer resources and is built for the session's user; the
        // program's own SAGESYSTEM user needs no row.
        [Fact]
        public void ElPanelDeImprimir_CargaElFicheroDeReportDelListado()
        {
            object loUsuario = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
            brinoria.usuario.Usuario loSesion = brinoria.usuario.Usuario._This;
            VentanaPrograma.Resultado loResultado;
            try
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new brinoria.formul.Forms.FormListadoResultados())
                    {
                        var loPanel = loForm._ImprimirExportar;
                        loPanel._ReportTitle = "Libro mayor";
                        loPanel._ReportFile = "list_LibroMayor.report";
                        object[] laArgs = { null };
                        typeof(brinoria.formul.UserControls.ImprimirExportar).GetMethod("_LoadReport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPanel, laArgs);
                        return laArgs[0];
                    }
                });
            }
            finally
            {
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", loUsuario);
                brinoria.usuario.Usuario._This = loSesion;
            }

            var loReport = Assert.IsType<brinoria.ewbase.Clases.ReportTPV>(loResultado.Estado);
            Assert.IsType<brinoria.reports.ReportPath>(loReport._Path);
            Assert.Equal("list_LibroMayor.report", loReport._ReportFile);
        }

        // At start the program registers the report engine's data provider (main_s50 runs
        // _RegistrerSageReport on a background task); preview and export create the provider
        // from that registration.
        [Fact]
        public void ElInicioRegistraElProveedorDeDatosDeLosReports()
        {
            brinoria.reports.Report._UnRegisterReportsDataSource();
            typeof(sage._50.main_s50).GetMethod("_RegistrerSageReport", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            Sage.Reporting.Services.RegisteredDataSource loRegistro = null;
            for (int i = 0; i < 100 && (loRegistro = Sage.Reporting.Services.DataSourceRegistry.Current["Sage Zallavia Provider"]) == null; i++)
                System.Threading.Thread.Sleep(100);

            Assert.NotNull(loRegistro);
            Assert.IsType<brinoria.reports.ReportDataProvider>(Assembly.LoadFrom(loRegistro.Filename).CreateInstance(loRegistro.TypeName));
        }

        // The screen that adds columns to a listing (FormListadoAddColumns through FormBaseColumns)
        // asks for the fields of all the listing's entities in one query: every entity stays
        // under the LISTADOS and named-field conditions.
        [Fact]
        public void LasColumnasDeVariasEntidades_CumplenTodasLasCondicionesDelListado()
        {
            var loEntidades = new List<brinoria.interficies.IDefEntidad>
            {
                new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false },
                new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false },
            };

            brinoria.formul.Clases.ColumnDefinitionBase._GetColumns(loEntidades);

            Assert.Contains(_lstSql, s => s.Contains("WHERE ca.LISTADOS = 1 AND ca.NOMBRE <> '' AND ((ta.TABLA = 'CLIENTES' AND ta.BASEDATOS = 'GESTION' AND ca.CAMPO = 'CODIGO') OR (ta.TABLA = 'ARTICULO' AND ta.BASEDATOS = 'GESTION' AND ca.CAMPO = 'CODIGO'))"));
        }

        // In the mass printing of sales invoices the user ticks "Crea factura electrónica" on a row
        // of the results. The grid shows a copy of the listing's results that sorting reorders
        // (gridViewList: DefaultView.ToTable), and the tick is copied into the original results,
        // which the printing signs, on the same invoice: the row with the same _ids50.
        [Fact]
        public void LaFacturaElectronicaMarcada_LlegaAlaMismaFacturaConLaRejillaOrdenada()
        {
            var loOriginal = new System.Data.DataTable();
            loOriginal.Columns.Add("_ids50", typeof(int));
            loOriginal.Columns.Add("FACTURA", typeof(string));
            loOriginal.Columns.Add("FRAESI", typeof(bool));
            loOriginal.Rows.Add(0, "A-1", false);
            loOriginal.Rows.Add(1, "A-2", false);
            var loListado = new brinoria.listados.Listados.ImpresionMasivaVenta { _ResultadoOriginal = loOriginal };
            loOriginal.DefaultView.Sort = "FACTURA DESC";
            loListado._Resultados = loOriginal.DefaultView.ToTable();

            object loUsuario = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
            brinoria.usuario.Usuario loSesion = brinoria.usuario.Usuario._This;
            VentanaPrograma.Resultado loResultado;
            try
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new brinoria.formul.Forms.FormListadoResultados { _Listado = loListado })
                    {
                        var loGrid = (brinoria.objetos.gridViewList)VentanaPrograma.Campo(loForm, "gridViewList1");
                        loGrid.AutoGenerateColumns = true;
                        loGrid.DataSource = loListado._Resultados;
                        // The first grid row is A-2.
                        loGrid["FRAESI", 0].Value = true;
                        typeof(brinoria.formul.Forms.FormListadoResultados).GetMethod("GridViewList1_CellValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(loForm, new object[] { loGrid, new System.Windows.Forms.DataGridViewCellEventArgs(loGrid.Columns["FRAESI"].Index, 0) });
                        return null;
                    }
                });
            }
            finally
            {
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", loUsuario);
                brinoria.usuario.Usuario._This = loSesion;
            }

            Assert.Empty(loResultado.Errores);
            Assert.True((bool)loOriginal.Select("FACTURA = 'A-2'")[0]["FRAESI"]);
            Assert.False((bool)loOriginal.Select("FACTURA = 'A-1'")[0]["FRAESI"]);
        }

        // The current account lists each assembly line's components as outflows, one row per
        // component (CuentaCorriente.consultarMontajes): the amount adds up every costing row of the
        // component, as its units do.
        [Fact]
        public void LosMontajesDeLaCuentaCorriente_SumanElImporteDeCadaComponente()
        {
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            Global("wo_lotesconfig", new brinoria.@global.LotesConfig());
            // Assemblies are listed when serial numbers are in use.
            Global("wl_series", true);
            var loListado = new brinoria.listados.Listados.CuentaCorriente { _Ejercicios = new[] { "2024" } };
            try
            {
                loListado._DataTable();
            }
            finally
            {
                // The periods the listing read from the cancelled statements are not kept.
                brinoria.ewbase.Periodos._Refresh();
            }

            Assert.Contains(_lstSql, s => s.Contains("'Montajes'") && s.Contains("SUM(c.coste * c.unidades) as importe"));
        }

        // The custom report designer moves an option down the list: an option listed with a
        // suffix because its name repeats another's ("Lista 1" twice, the second listed as
        // "Lista 1 1") keeps its place in the report.
        [Fact]
        public void ElDisenoDeUnInformeConDosOpcionesDelMismoNombre_LasConservaAlMoverlas()
        {
            var loGenerador = new brinoria.listados.Clases.ListadosPersonalizables();
            loGenerador._AddOpcion("combo", "Lista 1");
            loGenerador._AddOpcion("combo", "Lista");
            // The screen is built for the session's user; the program's own SAGESYSTEM user needs no row.
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario loSesion = brinoria.usuario.Usuario._This;
            VentanaPrograma.Resultado loResultado;
            try
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new brinoria.listados.Forms.FormListadoPersonalizable(loGenerador))
                    {
                        var loTipo = typeof(brinoria.listados.Forms.FormListadoPersonalizable);
                        loTipo.GetMethod("_LoadFiltrosOpciones", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, null);
                        ((System.Windows.Forms.ListBox)loTipo.GetField("listBoxOpciones", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loForm)).SelectedIndex = 0;
                        loTipo.GetMethod("btBajar_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { null, EventArgs.Empty });
                        return null;
                    }
                });
            }
            finally
            {
                brinoria.usuario.Usuario._This = loSesion;
            }

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { "combo1", "combo" }, loGenerador._AddOpciones.Keys);
        }

        // The forecasts listing's older constructor, kept for other modules, gives only the due
        // dates: the amount range is then the whole one and adds no amount condition.
        [Fact]
        public void LasPrevisionesPorFechas_NoSeLimitanAlImporteCero()
        {
            var loListado = new brinoria.listados.Clases.ListadosBusquedaPrevisiones(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));

            loListado._DataTable();

            Assert.Contains(_lstSql, s => s.Contains("p.vencim >= "));
            Assert.DoesNotContain(_lstSql, s => s.Contains("p.importe >= ") || s.Contains("p.importediv >= "));
        }

        // The communications wizard copies its listing (_Clonar) before the listing has run, so
        // there are no results yet to copy; the listing's row of LISTADOS is read already.
        [Fact]
        public void UnListadoSinEjecutar_SeClona()
        {
            var ldtPropiedades = new DataTable();
            ldtPropiedades.Columns.Add("id", typeof(int));
            ldtPropiedades.Rows.Add(1);
            var loListado = new brinoria.listados.Listados.Clientes { _PropiedadesListado = ldtPropiedades.Rows[0] };

            var loClon = loListado._Clonar();

            Assert.IsType<brinoria.listados.Listados.Clientes>(loClon);
            Assert.Null(loClon._Resultados);
        }

        // The results screen exports the invoices listing to CSV (ImprimirExportar: _ExportarCSV);
        // a name with quotes stays in its own field, its quotes doubled.
        [Fact]
        public void LaExportacionCsv_DoblaLasComillasDeUnNombre()
        {
            var loResultados = new DataTable();
            loResultados.Columns.Add("factura", typeof(string));
            loResultados.Columns.Add("nombre", typeof(string));
            loResultados.Rows.Add("A-1", "Ferretería \"El Clavo\"");
            var loListado = new brinoria.listados.Listados.Facturas(new brinoria.listados.DataAccess.FacturasVentaDA())
            {
                _Ejercicios = new[] { "2024" },
                _Resultados = loResultados
            };
            string lcFichero = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                Assert.True(loListado._ExportarCSV(ref lcFichero));

                Assert.Contains("\"A-1\";\"Ferretería \"\"El Clavo\"\"\";", System.IO.File.ReadAllLines(lcFichero));
            }
            finally
            {
                System.IO.File.Delete(lcFichero);
            }
        }

        // The gaps of the invoices of one series also read the export-exempt invoices of that
        // series alone, as the VAT register and the intra-community invoices are read.
        [Fact]
        public void LosHuecosDeFacturasDeUnaSerie_LeenSoloEsaSerieEnLasExentas()
        {
            // Invoice series are on: the first two characters of the number are the series.
            Global("wl_serFact", true);
            var loListado = new brinoria.listados.Listados.AlbaranesHuecos();
            loListado._Opciones["nAlbaranesFacturas"] = 1;
            loListado._Filtros["LetraUnico"] = "AB";

            loListado._DataTable();

            Assert.Contains(_lstSql, s => s.Contains("IVA_EXEN") && s.Contains("LEFT(i.factura,2) = " + DB.SQLString("AB")));
        }

        // A discontinued article without a discontinuation date has no active time: its row keeps
        // zeros and the others are still worked out (800 days are 2 years, 2 months and 10 days).
        [Fact]
        public void UnArticuloDeBajaSinFecha_NoImpideElListado()
        {
            var ldtArticulos = new DataTable();
            ldtArticulos.Columns.Add("articulo");
            ldtArticulos.Columns.Add("nombre");
            ldtArticulos.Columns.Add("fechaalta", typeof(DateTime));
            ldtArticulos.Columns.Add("fechabaja", typeof(DateTime));
            foreach (string lcColumna in new[] { "diferencia", "anysactiu", "mesosactiu", "diesactiu" })
                ldtArticulos.Columns.Add(lcColumna, typeof(int));
            ldtArticulos.Rows.Add("A1", "Arandela", new DateTime(2020, 1, 1), DBNull.Value, DBNull.Value, 0, 0, 0);
            ldtArticulos.Rows.Add("T1", "Tornillo", new DateTime(2020, 1, 1), new DateTime(2022, 3, 11), 800, 0, 0, 0);
            Responder(s => s.Contains("DATEDIFF(DAY, a.fechaalta, a.fechabaja)"), ldtArticulos);

            DataTable ldtListado = new brinoria.listados.Listados.ArticulosBaja()._DataTable();

            DataRow ldrSinFecha = ldtListado.Select("articulo = 'A1'")[0];
            Assert.Equal(new[] { 0, 0, 0 }, new[] { ldrSinFecha["anysactiu"], ldrSinFecha["mesosactiu"], ldrSinFecha["diesactiu"] }.Select(Convert.ToInt32));
            DataRow ldrConFecha = ldtListado.Select("articulo = 'T1'")[0];
            Assert.Equal(new[] { 2, 2, 10 }, new[] { ldrConFecha["anysactiu"], ldrConFecha["mesosactiu"], ldrConFecha["diesactiu"] }.Select(Convert.ToInt32));
        }

        // A family filter without dates on the articles on offer: the listing is valid and runs
        // (a single date is only taken from FechaUnico when there is one).
        [Fact]
        public void LasOfertasFiltradasSoloPorFamilia_SonValidas()
        {
            var loListado = new brinoria.listados.Listados.ArticulosOferta();
            loListado._Filtros["FamiliaUnico"] = "01";

            Assert.True(loListado._Valid());
        }

        // The minimums worked out from a start date alone run to the end of the period: 300 units
        // sold from 1 to 31 December, with 30 days of stock, give a new minimum of 300.
        [Fact]
        public void ElCalculoDeMinimosDesdeUnaFecha_LlegaAlFinDelPeriodo()
        {
            var ldtVentas = new DataTable();
            ldtVentas.Columns.Add("articulo");
            ldtVentas.Columns.Add("nombre");
            foreach (string lcColumna in new[] { "unidades", "Minimo", "Cost_Ult1", "PmCom1" })
                ldtVentas.Columns.Add(lcColumna, typeof(decimal));
            ldtVentas.Rows.Add("T1", "Tornillo", 300m, 0m, 0m, 0m);
            var ldtArticulos = new DataTable();
            ldtArticulos.Columns.Add("codigo");
            ldtArticulos.Columns.Add("nombre");
            ldtArticulos.Columns.Add("Minimo", typeof(decimal));
            ldtArticulos.Columns.Add("Cost_Ult1", typeof(decimal));
            ldtArticulos.Rows.Add("T1", "Tornillo", 10m, 2m);
            Responder(s => s.Contains("SUM(d.unidades) as unidades"), ldtVentas);
            Responder(s => s.Contains("SELECT codigo, nombre, Minimo, Cost_Ult1"), ldtArticulos);
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            // The stock today, which the listing reads for the average price, knows the lots'
            // settings and the widths of the codes, which the company's load sets.
            Global("wo_lotesconfig", new brinoria.@global.LotesConfig());
            Global("wa_empstock", new[] { "01" });
            var loAnchos = DiccionarioFactory.GetDiccionarioLenCampos();
            var laCampos = new[] { KeyDiccionarioLenCampos.wn_articulo, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_color, KeyDiccionarioLenCampos.wn_almacen,
                                   KeyDiccionarioLenCampos.wn_familias, KeyDiccionarioLenCampos.wn_subfamilia, KeyDiccionarioLenCampos.wn_marcas };
            foreach (KeyDiccionarioLenCampos leCampo in laCampos)
                loAnchos.SetValue(leCampo, 5);
            var loListado = new brinoria.listados.Listados.CalculoMinimos();
            loListado._Filtros["FechaDesde"] = new DateTime(2024, 12, 1);
            DataTable ldtListado;
            try
            {
                ldtListado = loListado._DataTable();
            }
            finally
            {
                foreach (KeyDiccionarioLenCampos leCampo in laCampos)
                    loAnchos.Remove(leCampo);
            }

            Assert.Equal(300m, Convert.ToDecimal(ldtListado.Select("articulo = 'T1'")[0]["minimo2"]));
        }

        // The results screen sets the column titles at every run of a listing and when columns
        // are added (Listados._Execute, _ExecuteAddedColumns): the grouped deposits listing
        // (Depositos._SetColumnCaptions) sets them again on its second run.
        [Fact]
        public void LosDepositos_PonenSusTitulosEnLaSegundaEjecucion()
        {
            var ldtResultado = new DataTable();
            ldtResultado.Columns.Add("cliente", typeof(string));
            // The lot settings the program loads on start.
            Global("wo_lotesconfig", new brinoria.@global.LotesConfig());
            var loListado = new brinoria.listados.Listados.Depositos { _ResultadoOriginal = ldtResultado };

            loListado._ExecuteAddedColumns();
            loListado._ExecuteAddedColumns();

            Assert.Equal("Código", loListado._Resultados.Columns["cliente"].Caption);
        }

        // The deposits by salesperson take the sales of each salesperson, customer, article, size,
        // colour and currency from a subquery: each deposit line meets only the sales row of its
        // own size and colour, so its deposit units and amounts are counted once.
        [Fact]
        public void LosDepositosPorVendedor_CruzanLasVentasDeSuTallaYColor()
        {
            var loTipo = typeof(brinoria.listados.Listados.Depositos).Assembly.GetType("brinoria.listados.Listados.DepositosVendedor");
            var loListado = (brinoria.listados.Clases.Listados)Activator.CreateInstance(loTipo);

            loListado._DataTable();

            Assert.Contains(_lstSql, s => s.Contains("tmp ON tmp.codigo=c.vendedor AND tmp.codigo1=c.cliente AND tmp.codigo2=d.articulo AND tmp.talla=d.talla AND tmp.color=d.color AND tmp.Divisa=c.divisa"));
        }

        // With a split fiscal year (July to June) the pending fees are listed month by month; the
        // months of the first calendar year (July to December) are due only from fees that had
        // started by 31 December, so a fee starting in March 2024 is not due in July-December 2023.
        [Fact]
        public void CuotasPendientesEnEjercicioPartido_LosMesesDelPrimerAnioPidenQueLaCuotaHayaEmpezado()
        {
            Global("wc_empresa", "01");
            Global("wl_Parti", true);
            Global("wd_periodoini", new DateTime(2023, 7, 1));
            Global("wd_periodofin", new DateTime(2024, 6, 30));
            var loListado = new brinoria.listados.Listados.FactCuotasPendientesDetalle();
            loListado._Filtros = new Dictionary<string, object> { { "FechaDesde", new DateTime(2023, 7, 1) }, { "FechaHasta", new DateTime(2024, 6, 30) } };
            loListado._Opciones = new Dictionary<string, object>();

            loListado._DataTable();

            Assert.Contains(_lstSql, s => s.Contains(" and (((cuo.fecha_ini is null or cuo.fecha_ini <= '2023-12-31T00:00:00') and CASE WHEN year(coalesce(cuo.fecha_ini,'2023-07-01T00:00:00'))"));
        }

        // The purchase invoices listing limited to invoices under the cash criterion (RECC) keeps
        // only the invoices whose payment forecasts are under it (or whose delivery notes are).
        [Fact]
        public void FacturasDeCompraSoloAcogidasAlRECC_DejanFueraLasQueNoTienenPrevisionesAcogidas()
        {
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wl_normal", true);
            var loListado = new brinoria.listados.Listados.FacturasCompra();
            loListado._Filtros = new Dictionary<string, object>();
            loListado._Opciones = new Dictionary<string, object> { { "nAcogidosNoacogido", 0 } };
            loListado._Ejercicios = new[] { "2024" };

            loListado._ObtenerDatos();

            Assert.Contains(_lstSql, s => s.Contains(" AND p.recc = 1   and p.periodo = '2024'  GROUP BY p.empresa, p.factura) AS p ")
                && s.Contains(" WHERE ( iva.Empresa in ('01') )  AND p.factura IS NOT NULL "));
        }

        // In the mass printing of purchase invoices an invoice adds up the totals of its delivery
        // notes: each note is joined once, not once per line.
        [Fact]
        public void ImpresionMasivaDeFacturasDeCompra_SumaCadaAlbaranUnaVez()
        {
            Global("wc_empresa", "01");
            Global("wl_normal", true);

            new brinoria.listados.Listados.ImpresionMasivaCompra { _TipoDocumento = brinoria.docsven.eTipoDocumento.FacturaCompra }._DataTable();

            Assert.Contains(_lstSql, s => s.Contains("SUM(c.TOTALDOC) as importe")
                && s.Contains(" FROM [2024AB].dbo.C_ALBCOM c INNER JOIN (SELECT DISTINCT EMPRESA, NUMERO, PROVEEDOR FROM [2024AB].dbo.D_ALBCOM) d ON "));
        }

        // Cash operations grouped by till, all currencies, with takings of one till in two
        // currencies: the till's rows come together by currency, one subtotal for each.
        [Fact]
        public void OperacionesCajaPorCajaEnDosDivisas_UnTotalPorDivisa()
        {
            var ldtCobros = new DataTable();
            foreach (string lcColumna in new[] { "caja", "nomcaja", "forma_cob", "nomfcobro", "divisa" })
                ldtCobros.Columns.Add(lcColumna);
            ldtCobros.Columns.Add("importe", typeof(decimal));
            ldtCobros.Rows.Add("01", "Caja 1", "01", "CONTADO", "000", 100m);
            ldtCobros.Rows.Add("01", "Caja 1", "02", "DOLARES", "001", 20m);
            ldtCobros.Rows.Add("01", "Caja 1", "03", "TARJETAS", "000", 50m);
            var loListado = new brinoria.listados.Listados.OperacionesCaja();
            loListado._Opciones["nOperarioCajaForma"] = 1;
            loListado._DivisaConfig._DivisaTodas = true;

            DataTable ldtListado = _DataTableRespondido(loListado, "(ticket.entrega - ticket.cambio)", ldtCobros);

            Assert.Equal(new[] { 150m, 20m }, ldtListado.AsEnumerable().Where(r => r["forma_cob"].ToString().StartsWith("TOTAL")).Select(r => Convert.ToDecimal(r["importe"])));
        }

        // The quotes listing: a line priced per thousand (TipoPrec 3) takes its currency unit
        // price divided by 1000, as its company-currency one.
        [Fact]
        public void PresupuestosPrecioPorMil_PrecioEnDivisaEntreMil()
        {
            var ldtLineas = new DataTable();
            foreach (string lcColumna in new[] { "letra", "documento", "linia" })
                ldtLineas.Columns.Add(lcColumna);

            _DataTableRespondido(new brinoria.listados.Listados.Presupuestos(), " as divisa_precio, ", ldtLineas);

            Assert.Contains(_lstSql, s => s.Contains("CASE WHEN d.TipoPrec=3 THEN D.PREDIVIVA/1000 ELSE D.PREDIVIVA END as divisa_precio"));
        }

        // Top-ups itemised by till, all currencies: every till keeps its subtotal; the grand
        // total, which adds up currencies, is the row taken out.
        [Fact]
        public void ReposicionesPorCajaEnTodasLasDivisas_CadaCajaConSuTotal()
        {
            var ldtReposiciones = new DataTable();
            foreach (string lcColumna in new[] { "caja", "nombrecaja", "moneda", "operario", "nombreoperario", "cajanav" })
                ldtReposiciones.Columns.Add(lcColumna);
            ldtReposiciones.Columns.Add("fecha", typeof(DateTime));
            ldtReposiciones.Columns.Add("importe", typeof(decimal));
            ldtReposiciones.Columns.Add("arqueo", typeof(int));
            ldtReposiciones.Rows.Add("01", "Caja 1", "000", "01", "Ana", "01", new DateTime(2024, 3, 1), 100m, 0);
            ldtReposiciones.Rows.Add("02", "Caja 2", "000", "01", "Ana", "02", new DateTime(2024, 3, 1), 40m, 0);
            Global("wl_sage50", true);
            Global("wl_divisaventa", true);
            var loListado = new brinoria.listados.Listados.Reposiciones();
            loListado._Opciones["nOperarioCajacombo"] = 1;
            loListado._Opciones["nAgrupadoDesglosad"] = 1;
            loListado._DivisaConfig._DivisaTodas = true;

            DataTable ldtListado = _DataTableRespondido(loListado, "re.reposicion as importe", ldtReposiciones);

            Assert.Equal(new[] { 100m, 40m }, ldtListado.AsEnumerable().Where(r => r["titulo"].ToString().StartsWith("TOTAL")).Select(r => Convert.ToDecimal(r["importe"])));
        }

        // The serials' movement history with a technicians' movement, whose date no document
        // holds: the listing loads, the row without a document date.
        [Fact]
        public void HistoricoSeriesConMovimientoDeTecnicos_CargaSinFechaDeDocumento()
        {
            var ldtMovimientos = new DataTable();
            foreach (string lcColumna in new[] { "empresa", "serie", "hora", "observa", "movimiento", "doc", "num", "cuenta", "usuario", "ordenador", "almacen", "modelo", "nombre_almacen" })
                ldtMovimientos.Columns.Add(lcColumna);
            ldtMovimientos.Columns.Add("fechadoc", typeof(DateTime));
            ldtMovimientos.Columns.Add("fecha", typeof(DateTime));
            ldtMovimientos.Columns.Add("coste", typeof(decimal));
            ldtMovimientos.Columns.Add("precio", typeof(decimal));
            ldtMovimientos.Rows.Add("01", "S-0001", "10:00:00", "Reparación", "Alta", "TECNICOS", "         7", "", "SAGESYSTEM", "PC1", "00", "", "Central", DBNull.Value, new DateTime(2024, 3, 1), 0m, 0m);

            DataTable ldtListado = _DataTableRespondido(new brinoria.listados.Listados.SeriesHistoricoMovimientos(), "HISSERIE", ldtMovimientos);

            Assert.Equal(1, ldtListado.Rows.Count);
            Assert.Equal(DBNull.Value, ldtListado.Rows[0]["fechadoc"]);
        }

        // A sale's order was paid on account on two days: the payments query gives one row per
        // order and day, and what was delivered takes both.
        [Fact]
        public void LasEntregasDelPedidoEnDosDias_SeSumanEnLaVenta()
        {
            var ldFecha = new DateTime(2024, 3, 1);
            Responder(s => s.Contains(" as nombrecliente, "),
                "empresa documento serie fecha divisa cliente nombrecliente caja nombrecaja operario nombreoperario vendedor nombrevendedor factura importe divisa_importe importeiva divisa_importeiva",
                "01", "T1", "A", ldFecha, "EUR", "C1", "CLIENTE", "1", "CAJA", "O1", "OPERARIO", "V1", "VENDEDOR", "", 100m, 100m, 121m, 121m);
            Responder(s => s.Contains(" as regs, "),
                "empresa pedido documento serie fecha divisa regs entrega",
                "01", "P1", "T1", "A", ldFecha, "EUR", 1, 0m);
            Responder(s => s.Contains(" e.ped_num, e.ped_letra, "),
                "empresa importe importediv ped_num ped_letra pedido divisa",
                "01", 10m, 10m, "P", "1", "P1", "EUR",
                "01", 15m, 15m, "P", "1", "P1", "EUR");

            DataTable ldtVentas = new brinoria.listados.Listados.Ventas()._DataTable();

            Assert.Equal(25m, ldtVentas.Rows[0]["entrega"]);
        }

        // The risk view of delivery notes pending invoicing takes off the payments on account of
        // every listed note, also of those with no salesman (the notes' query joins the salesman
        // with LEFT JOIN).
        [Fact]
        public void LasEntregasDeAlbaranesSinVendedor_SeRestanDelRiesgo()
        {
            var loLongitudes = DiccionarioFactory.GetDiccionarioLenCampos();
            bool llLongitud = loLongitudes.TryGetValue(KeyDiccionarioLenCampos.wn_tarifas, out int lnLongitud);
            try
            {
                if (!llLongitud)
                    loLongitudes.SetValue(KeyDiccionarioLenCampos.wn_tarifas, 2);
                var loListado = new brinoria.listados.Listados.AlbaranesPendientesFacturar();
                loListado._Opciones.Add("Riesgo", 1);

                loListado._DataTable();
            }
            finally
            {
                if (!llLongitud)
                    loLongitudes.Remove(KeyDiccionarioLenCampos.wn_tarifas);
            }

            Assert.Contains(_lstSql, s => s.Contains(" as suma_entregas ") && s.Contains(" LEFT JOIN [2024AB].dbo.VENDEDOR ven "));
        }

        // Sales hours: a ticket rung up before the first slot goes to that slot only; the office
        // row (hour 0) takes only the sales flagged as office ones.
        [Fact]
        public void ElTicketAntesDeLaPrimeraHora_NoSeSumaEnLaFilaDeOficina()
        {
            brinoria.@global.EW_GLOBAL._Moneda = _oMoneda ?? new brinoria.ewbase.Divisa();
            var loListado = new brinoria.listados.Listados.VentasPorHora();
            loListado._Opciones.Add("lIncluirventasofici", true);
            loListado._Opciones.Add("lTicket", true);
            string lcDivisa = brinoria.ewbase.Divisa._ObtenerSimboloDivisa(loListado._DivisaConfig._DivisaCodigo);
            Responder(s => s.Contains(" AS oficina, "),
                "tipo_doc oficina divisa num_regs total divisa_total total_siva divisa_total_siva hora coste",
                1, false, lcDivisa, 1, 10m, 10m, 10m, 10m, 7, 6m);

            DataTable ldtHoras = loListado._DataTable();

            Assert.Equal(0m, ldtHoras.Select("horas = ' Oficina'")[0]["total_tickets"]);
            Assert.Equal(10m, ldtHoras.Select("horas = 'TOTAL'")[0]["total_tickets"]);
        }

        // Quotes listed by a state outside the five filtered ones (e.g. 5, served and delivered):
        // both queries still close with the grouping that their MAX and SUM columns need.
        [Fact]
        public void LosPresupuestosServidosEntregados_AgrupanPorPresupuesto()
        {
            Global("wa_empstock", new[] { "01" });
            Responder(s => s.Contains("c_presuv"),
                "empresa serie documento fecha nombre_cliente importe divisa_importe",
                "01", "A", "1", new DateTime(2024, 3, 1), "CLIENTE", 100m, 100m);
            var loListado = new brinoria.listados.Listados.PresupuestosEstado();
            loListado._Opciones.Add("nAceptadosPorentre", 5);
            loListado._Opciones.Add("nFechaClientecombo", 0);

            loListado._DataTable();

            Assert.Equal(2, _lstSql.Count(s => s.Contains("c_presuv")));
            Assert.All(_lstSql.Where(s => s.Contains("c_presuv")), s => Assert.EndsWith(" GROUP BY c.empresa, c.letra, c.numero ", s));
        }

        // The VAT renumbering reports success only when the renumbering was committed. A year
        // without unsettled supported-VAT records renumbers nothing (the renumberer rolls back),
        // so the process doesn't end with "Renumeración ejecutada con éxito.".
        [Fact]
        public void RenumeracionIvaSinRegistros_NoTerminaConExito()
        {
            Global("wl_normal", true);
            Global("wc_any", "2024");

            Assert.False(new brinoria.listados.Procesos.RenumeracionIva(new RenumeracionIvaDAPeriodosAbiertos())._Process());
        }

        // The summary of cost sheets with a sheet that has no lines yet: the left join gives its
        // line columns as nulls, and the sheet is listed with zero units and total.
        [Fact]
        public void PartesDeCostesResumidos_ListanElParteSinLineas()
        {
            var ldtPartes = new DataTable();
            foreach (string lcColumna in new[] { "numero_parte", "cod_tipocost", "nombre_tipocoste", "cod_seccion", "nombre_seccion", "cod_operacion", "nombre_operacion", "nombre", "totalhoras" })
                ldtPartes.Columns.Add(lcColumna);
            ldtPartes.Columns.Add("totalminutos", typeof(int));
            ldtPartes.Columns.Add("fecha", typeof(DateTime));
            foreach (string lcColumna in new[] { "horas", "hora_ini", "hora_fin" })
                ldtPartes.Columns.Add(lcColumna);
            foreach (string lcColumna in new[] { "unidades", "coste", "total" })
                ldtPartes.Columns.Add(lcColumna, typeof(decimal));
            ldtPartes.Columns.Add("tipo_alb", typeof(int));
            foreach (string lcColumna in new[] { "nombre_tipoalbaran", "albaran", "articulo", "numero_albpro", "numero_albtran" })
                ldtPartes.Columns.Add(lcColumna);
            ldtPartes.Rows.Add("P1", "01", "Mano de obra", "S1", "Montaje", "", "", " ", "", 0);

            DataTable ldtListado = _DataTableRespondido(new CallaBex.ELRIVEX.Fabricacion.Negocio.Listados.PartesDeCostes(), "AS numero_parte", ldtPartes);

            DataRow ldrParte = ldtListado.Select("numero_parte = 'P1'").Single();
            Assert.Equal(new[] { 0m, 0m }, new[] { ldrParte["unidades"], ldrParte["total"] }.Select(Convert.ToDecimal));
        }

        // The transformation notes broken down by lines, for a note whose lines the filter leaves
        // out: the note's header row is still listed.
        [Fact]
        public void AlbaranesTransformacionDesglosadosSinLineas_ListanLaCabecera()
        {
            var loListado = new CallaBex.S50.Fabricacion.Negocio.Listados.AlbaranesTransformacion();
            loListado._Opciones["nAtransformaragrup"] = 1;
            var ldtCabeceras = new DataTable();
            foreach (string lcColumna in new[] { "tipo", "empresa", "documento" })
                ldtCabeceras.Columns.Add(lcColumna);
            ldtCabeceras.Columns.Add("fecha", typeof(DateTime));
            ldtCabeceras.Rows.Add("C", "01", "T1", new DateTime(2024, 3, 1));

            DataTable ldtListado = _DataTableRespondido(loListado, "SELECT 'C' as tipo", ldtCabeceras);

            Assert.Equal(new[] { "T1" }, ldtListado.AsEnumerable().Select(r => r.Field<string>("documento")));
        }

        // The production needs with planned units and finishing kept on the notes' headers: the
        // query asks for the unfinished notes, not for notes finished and unfinished at once.
        [Fact]
        public void NecesidadesProduccionConUnidadesPrevistas_PidenLosAlbaranesSinAcabar()
        {
            Global("wl_uni_previs", true);
            Global("wl_ewproduc", false);
            Global("wl_modif_produc_stock_detalle", false);
            // The lot settings the program loads on start, which the stock of each row reads.
            Global("wo_lotesconfig", new brinoria.@global.LotesConfig());

            new CallaBex.S50.Fabricacion.Negocio.Listados.NecesidadesProduccion()._DataTable();

            string lcSql = Assert.Single(_lstSql, s => s.Contains("D_PROD"));
            Assert.Contains("C.ACABADO = 0 And C.ACABADO = 0", lcSql);
            Assert.DoesNotContain("ACABADO = 1", lcSql);
        }

        // The production generator's order filter with invoice series on, for an order number
        // shorter than its ten characters ("AB123"): the series and the number are split, and a
        // second run on the same filters keeps them.
        [Fact]
        public void GenerarProduccionesPorPedidoCorto_SeparaLaSerieYSeRepite()
        {
            Global("wl_factser", true);
            Global("wo_lotesconfig", new brinoria.@global.LotesConfig());
            // The company's common database, whose name the supplier box of the screen reads.
            string lcComunes = DB.DbComunes;
            DB.DbComunes = "COMU0001";
            GenerarProduccionesPedidos loListado;
            string lcWhere;
            try
            {
                loListado = new GenerarProduccionesPedidos();
                loListado._Filtros["PedidoDesde"] = "AB123";

                loListado.FiltroPedidos();
                lcWhere = loListado.FiltroPedidos();
            }
            finally
            {
                DB.DbComunes = lcComunes;
            }

            Assert.Equal(new object[] { "AB", "123".PadLeft(10) }, new[] { loListado._Filtros["SerieDocumentoDesde"], loListado._Filtros["PedidoDesde"] });
            Assert.Contains("d.letra", lcWhere);
        }

        private class GenerarProduccionesPedidos : CallaBex.S50.Fabricacion.Negocio.Listados.GenerarProducciones
        {
            public string FiltroPedidos() => _WhereFiltroPedidos();
        }

        // The program's data access with its VAT periods open and the backup copy made (a SELECT
        // INTO that needs the server).
        private class RenumeracionIvaDAPeriodosAbiertos : brinoria.contabilidad.DataAccess.RenumeracionIvaDA, brinoria.contabilidad.DataAccess.IRenumeracionIvaDA
        {
            public new bool TodosLosPeriodosLiquidados() => false;
            public new bool RealizarCopiaDeSeguridad(string prefijo, string codigoEmpresa, string tcEjercicio) => true;
        }
    }
}
