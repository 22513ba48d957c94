/*
 * Builds the opening stock of the default exercise from the closing stock of the exercise before
 * it. _Process checks the company and the current exercise, then switches to the previous exercise
 * and recalculates stock there. Next it pulls valued stock per warehouse, article, size and colour
 * (and per lot when lots are on), merging several ValoracionStock and Lote runs into one table.
 * After restoring the exercise, it writes STOCKINI lines dated at the period start, then LTSTINI
 * lot rows that reuse their STOCKINI line number, and per-lot costs when enabled. Order matters:
 * the lot pass looks up lines written by the stock pass, and the period dates are read on either
 * side of the exercise switch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.serie.Clases;
using brinoria.db;
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using brinoria.functions;
using brinoria.lote.Clases;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Runs as a Clases.Procesos process: _SetDefaultValues prepares the option controls and
    /// _Process does the work. Every return path of _Process yields true, so the outcome is
    /// reported through _Error_Message or _cProcessSuccessful_Message.
    /// </summary>
    public class CalculoStockInicial : Clases.Procesos
    {
        /// <summary>
        /// Company code under which every stock, lot and cost row here is deleted, looked up and
        /// written. Like the other initialisers below, it is read from the globals once when the
        /// object is built, so it keeps the value it had before _Process switches exercise.
        /// </summary>
        private string _cEmp_Stock = Convert.ToString(EW_GLOBAL._GetVariable("wc_empstock"));
        private DateTime _dPeriodoIni;
        private DateTime _dPeriodoFin;
        /// <summary>
        /// _lUsaLotes turns on the lot pass in _Process and the visibility of the lot checkbox;
        /// _cDefLotes is the lot term used in that checkbox caption.
        /// </summary>
        private bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        private string _cDefLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
        /// <summary>
        /// When on, series and assemblies also get their opening stock generated after the general
        /// and lot passes.
        /// </summary>
        private readonly bool _UsarSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        private bool _lDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos"));
        /// <summary>
        /// Enables per-lot costs: the COSTELOT delete plus the cost insert and Asi updates inside
        /// generarStockInicialLotes.
        /// </summary>
        private bool _lcoste_lote = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_lcoste_lote"));
        /// <summary>
        /// Exercise read at construction, before any switch, so COSTELOT rows are deleted and
        /// inserted under the current exercise, not the previous one.
        /// </summary>
        private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Only matters for articles with zero stock that are still included: when on, their PMCOM
        /// column takes pmsto; when off, it takes ultcost.
        /// </summary>
        private bool _llNuevoCalculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));

        /// <summary>
        /// Both flags may be preset by a caller or by _SetDefaultValues. _Process reads the form
        /// option only while a flag is false, and clears both at the end.
        /// </summary>
        public bool IncluirArticulosConStock0 { get; set; }
        public bool IncluirLotesConStock0 { get; set; }

        /// <summary>
        /// Set in _Process from the lActualizarcostes option; true turns generarStockInicial into a
        /// price update of existing lines, skipping its delete, and skips the lot pass entirely.
        /// </summary>
        private bool _lActualizarcostes;

        public override bool _Process()
        {
            _CerrarForm = false;

            DataTable ldtData = new DataTable();
            DataTable ldtStockAnterior = new DataTable();
            DataTable ldtLotesAnterior = new DataTable();
            string lcExercici = string.Empty;
            // Only normal companies continue; consolidated ones stop here with an error message,
            // before any query runs or the exercise changes.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Error_Message = "Operación no válida para empresas consolidadas.";
                return true;
            }
            // Reads the exercise flagged as default together with its 'anterior' column, which
            // names the exercise whose closing stock is carried over.
            DB.SQLExec($"SELECT [any] AS ejer, anterior FROM {DB.SQLDatabase("COMUNES", "EJERCICI")} WHERE predet = 1 ", ref ldtData);
            if (ldtData.Rows.Count > 0)
            {
                lcExercici = Convert.ToString(ldtData.Rows[0]["ejer"]).Trim();
                // The process must be run from the default exercise. With no default exercise, or
                // a different current one, it stops with an informational message and nothing is
                // written.
                if (lcExercici != Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                {
                    _cProcessSuccessful_Message = "Para realizar el cálculo de stock inicial debe situarse en el ejercicio predeterminado.";
                    return true;
                }
            }
            else
            {
                _cProcessSuccessful_Message = "Para realizar el cálculo de stock inicial debe situarse en el ejercicio predeterminado.";
                return true;
            }
            // OBTENEMOS EL EJERCICIO ANTERIOR
            if (ldtData.Rows.Count > 0)
            {
                // A blank 'anterior' value means there is nothing to carry over, so the run ends
                // before switching exercise.
                lcExercici = Convert.ToString(ldtData.Rows[0]["anterior"]).Trim();
                if (string.IsNullOrWhiteSpace(lcExercici))
                {
                    _cProcessSuccessful_Message = "No existe ningún ejercicio anterior del que recuperar los datos.";
                    return true;
                }
            }
            // CAMBIAMOS AL EJERCICIO ANTERIOR
            functions.Clases.CambioEjercicio loCambioEjercicio = null;
            // _Cambiar selects the exercise held in lcExercici. The recalculation, valuation and
            // lot queries that follow all run before _Restablecer, so they work under that
            // selection.
            loCambioEjercicio = new functions.Clases.CambioEjercicio();
            loCambioEjercicio._Cambiar(lcExercici);
            velnetor.Recalculo_Stocks loRecalculos = new velnetor.Recalculo_Stocks();

            // Obtenemos valores del Form
            if (!IncluirArticulosConStock0)
            {
                // A true value preset by a caller or by _SetDefaultValues wins over the form; only
                // a false flag is refreshed from the option.
                IncluirArticulosConStock0 = _Opcion_Logico("lIncluirarticulosco");
            }

            if (!IncluirLotesConStock0)
            {
                IncluirLotesConStock0 = _Opcion_Logico("lIncluirlotesconsto");
            }
            // Generamos el filtro para las tablas del ejercicio anterior
            string lcFiltro = string.Empty;
            string lcFiltroLotes = string.Empty;
            // Fragments are appended one after another using the alias 'alias_articulo'. That is
            // the alias the STOCKINI delete in generarStockInicial gives ARTICULO, so the same
            // string can be appended there. The article fragment is built with an explicit And
            // operator and false as last argument.
            lcFiltro += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "alias_articulo", "familia");
            lcFiltro += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "alias_articulo", "subfamilia");
            lcFiltro += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "alias_articulo", "marca");
            lcFiltro += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "alias_articulo", "codigo", _Operador_Condicional.And, false);

            // The recalculation, limited by lcFiltro, runs before the valuation reads stock; a
            // second one with the same filter runs at the end after the new rows are written.
            loRecalculos._Condicion_Configurada = lcFiltro;
            loRecalculos._Recalcular_Stocks();

            // Works on a copy of the filters, so the valuation's own date range can be set without
            // touching this process's _Filtros. Any FechaDesde/FechaHasta chosen on the form is
            // dropped and replaced by the period end.
            Dictionary<string, object> lcFiltros = new Dictionary<string, object>(_Filtros);
            // Read after _Cambiar, so this is the period end as held in the globals while the
            // previous exercise is selected; IncluirNombresColumnas also stamps it into each row's
            // fecha column.
            _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            lcFiltros.Remove("FechaDesde");
            lcFiltros.Remove("FechaHasta");
            lcFiltros.Add("FechaHasta", _dPeriodoFin);
            ValoracionStock lolistValstock = new ValoracionStock();
            lolistValstock._Filtros = lcFiltros;
            // Returns one row per warehouse, article, size and colour with quantities, prices and
            // transfer columns, sorted by warehouse and then article.
            ldtStockAnterior = calcularStockEjercicioAnterior(lolistValstock, lcFiltro);

            if (_lUsaLotes)
            {
                // Same four filters as lcFiltro but on alias 'a', the alias the LTSTINI delete in
                // generarStockInicialLotes gives ARTICULO.
                lcFiltroLotes += this.ObtenerFiltros("a");
                ldtLotesAnterior = calcularStockEjercicioAnteriorLotes(lcFiltroLotes);
            }

            // Returns to the exercise in place before the switch; everything written after this
            // goes into it.
            if (loCambioEjercicio != null)
            {
                loCambioEjercicio._Restablecer();
            }

            // Read after _Restablecer, so it is the period start of the restored exercise. Every
            // STOCKINI, LTSTINI and COSTELOT row written below is dated with it, and
            // obtenerCosteLote uses it as its cut-off.
            _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoIni"));
            // ContainsKey guards the lookup, so a form without this option means a full
            // regeneration rather than a cost update.
            _lActualizarcostes = _Opciones.ContainsKey("lActualizarcostes") && _Opcion_Logico("lActualizarcostes");
            // Must run before the lot pass, because generarStockInicialLotes only writes lots
            // whose warehouse, article, size and colour already have a STOCKINI line at the period
            // start.
            generarStockInicial(ldtStockAnterior, lcFiltro);
            // In cost-update mode the lot rows stay as they are, since only the prices of existing
            // general lines are rewritten.
            if (_lUsaLotes && !_lActualizarcostes)
            {
                generarStockInicialLotes(ldtLotesAnterior, lcFiltroLotes);
            }

            // Series and assemblies take the article filter built on alias ARTICULO and are
            // generated for the same company and period start.
            if (_UsarSeries)
            {
                string cFiltro = this.ObtenerFiltros("ARTICULO");
                // Both generators receive the same company, period start and filter; what they
                // write is decided inside them.
                StockInicialAutomaticoSeries.Generar(_cEmp_Stock, _dPeriodoIni, cFiltro);
                StockInicialAutomaticoMontajes.Generar(_cEmp_Stock, _dPeriodoIni, cFiltro);
            }

            // Runs in the restored exercise, with the same filter, once the opening stock rows
            // exist.
            velnetor.Recalculo_Stocks loRecalculo2 = new velnetor.Recalculo_Stocks();
            loRecalculo2._Condicion_Configurada = lcFiltro;
            loRecalculo2._Recalcular_Stocks();

            _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";

            //restablecer 
            this.IncluirArticulosConStock0 = false;
            // Both flags return to false, so a later run on the same object reads the form again
            // unless a caller presets them.
            this.IncluirLotesConStock0 = false;

            return true;
        }
    
        /// <summary>
        /// Builds the family, subfamily, brand and article fragments for the given alias, in the
        /// same order and with the same arguments as lcFiltro in _Process. The alias must match the
        /// one the ARTICULO table has in the query the fragment is appended to.
        /// </summary>
        private string ObtenerFiltros(string aliasTabla)
        {
            return this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Familia, aliasTabla, "familia") +
                   this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, aliasTabla, "subfamilia") +
                   this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Marca, aliasTabla, "marca") +
                   this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, aliasTabla, "codigo", _Operador_Condicional.And, false);
        }

        /// <summary>
        /// Restricts the Lote query to the exercise and period dates read from the globals at call
        /// time. In _Process that is while the previous exercise is selected. It then lists lots
        /// with _Todos and hands the result to calcularDepositosEjercicioAnteriorLotes.
        /// </summary>
        private DataTable calcularStockEjercicioAnteriorLotes(string lcFiltroLotes)
        {
            DataTable ldtStocklotes = new DataTable();
            var loLote = new Lote();
            // Each fragment starts with AND and refers to alias lt.
            loLote._FiltroPeriodo = " AND lt.periodo = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            loLote._FiltroFechaInicial = " AND lt.fecha >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
            loLote._FiltroFechaFinal = " AND lt.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));

            ldtStocklotes = loLote._Inventa_Lotes(lcFiltroLotes, Lote.InventaLotesTipo._Todos);
            return calcularDepositosEjercicioAnteriorLotes(ldtStocklotes, lcFiltroLotes, loLote);
        }
        /// <summary>
        /// Adds two pairs of transfer totals to each lot row through two left joins by warehouse,
        /// article, size, colour and lot: first from the ltdepve transfer list, then from the
        /// ltdepco one. Each list is grouped first, summing units and weight and keeping the latest
        /// non-null expiry, so one group stands for all transfers of its key.
        /// </summary>
        private static DataTable calcularDepositosEjercicioAnteriorLotes(DataTable ldtStocklotes, string lcFiltroLotes, Lote loLote)
        {
            //Obtenemos traspasos de entrada lt
            var ldtTraspasosEntradaLotes = loLote._Inventa_Lotes_Ltdepve_Traspados_Ejercicio(lcFiltroLotes)
                                 .AsEnumerable()
                                 .GroupBy(item => new
                                 {
                                     almacen = item.Field<string>("almacen"),
                                     articulo = item.Field<string>("articulo"),
                                     talla = item.Field<string>("talla"),
                                     color = item.Field<string>("color"),
                                     lote = item.Field<string>("lote"),
                                 })
                                 .Select(g => new
                                 {
                                     g.Key.almacen,
                                     g.Key.articulo,
                                     g.Key.talla,
                                     g.Key.color,
                                     g.Key.lote,
                                     caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                                     unidades = g.Sum(y => y.Field<decimal>("UNIDADES")),
                                     peso = g.Sum(y => y.Field<decimal>("PESO")),
                                 })
                                 .__CopyToDataTable();

            // Left join: every lot row stays. Without a matching group its transfer units and
            // weight are 0; with several matching groups the row repeats once per match. Keys are
            // trimmed on both sides so padded codes still match.
            ldtStocklotes = (from a in ldtStocklotes.AsEnumerable()
                             let key = new
                             {
                                 almacen = a.Field<string>("ALMACEN").Trim(),
                                 articulo = a.Field<string>("ARTICULO").Trim(),
                                 talla = a.Field<string>("TALLA").Trim(),
                                 color = a.Field<string>("COLOR").Trim(),
                                 lote = a.Field<string>("LOTE").Trim()
                             }
                             join b in ldtTraspasosEntradaLotes.AsEnumerable() on key equals new
                             {
                                 almacen = b.Field<string>("ALMACEN").Trim(),
                                 articulo = b.Field<string>("ARTICULO").Trim(),
                                 talla = b.Field<string>("TALLA").Trim(),
                                 color = b.Field<string>("COLOR").Trim(),
                                 lote = b.Field<string>("LOTE").Trim()
                             } into joined
                             from leftJoin in joined.DefaultIfEmpty()
                             select new
                             {
                                 // Output keeps the untrimmed original values; trimming is used
                                 // only to match.
                                 ALMACEN = a.Field<string>("ALMACEN"),
                                 ARTICULO = a.Field<string>("ARTICULO"),
                                 TALLA = a.Field<string>("TALLA"),
                                 COLOR = a.Field<string>("COLOR"),
                                 LOTE = a.Field<string>("LOTE"),
                                 CADUCIDAD = a.Field<DateTime?>("CADUCIDAD"),
                                 UNIDADES = a.Field<decimal>("UNIDADES"),
                                 PESO = a.Field<decimal>("PESO"),
                                 UNIDADES_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("UNIDADES") : Convert.ToDecimal(0),
                                 PESO_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("PESO") : Convert.ToDecimal(0)
                             })
                  .__CopyToDataTable();


            // Obtenemos Traspasos de entrada a unidades comercios
            var ldtTraspasosEntradaLotesComercios = loLote._Inventa_Lotes_Ltdepco_Traspados_Ejercicio(lcFiltroLotes)
                    .AsEnumerable()
                    .GroupBy(item => new
                    {
                        almacen = item.Field<string>("almacen"),
                        articulo = item.Field<string>("articulo"),
                        talla = item.Field<string>("talla"),
                        color = item.Field<string>("color"),
                        lote = item.Field<string>("lote"),
                    })
                    .Select(g => new
                    {
                        g.Key.almacen,
                        g.Key.articulo,
                        g.Key.talla,
                        g.Key.color,
                        g.Key.lote,
                        caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                        unidades = g.Sum(y => y.Field<decimal>("UNIDADES")),
                        peso = g.Sum(y => y.Field<decimal>("PESO")),
                    })
                    .__CopyToDataTable();

            // Same left join against the ltdepco groups. The TRASPASO columns of the result come
            // from this join only, because the first join's transfer columns are not projected
            // again.
            ldtStocklotes = (from a in ldtStocklotes.AsEnumerable()
                             let key = new
                             {
                                 almacen = a.Field<string>("ALMACEN").Trim(),
                                 articulo = a.Field<string>("ARTICULO").Trim(),
                                 talla = a.Field<string>("TALLA").Trim(),
                                 color = a.Field<string>("COLOR").Trim(),
                                 lote = a.Field<string>("LOTE").Trim()
                             }
                             join b in ldtTraspasosEntradaLotesComercios.AsEnumerable() on key equals new
                             {
                                 almacen = b.Field<string>("ALMACEN").Trim(),
                                 articulo = b.Field<string>("ARTICULO").Trim(),
                                 talla = b.Field<string>("TALLA").Trim(),
                                 color = b.Field<string>("COLOR").Trim(),
                                 lote = b.Field<string>("LOTE").Trim()
                             } into joined
                             from leftJoin in joined.DefaultIfEmpty()
                             select new
                             {
                                 ALMACEN = a.Field<string>("ALMACEN"),
                                 ARTICULO = a.Field<string>("ARTICULO"),
                                 TALLA = a.Field<string>("TALLA"),
                                 COLOR = a.Field<string>("COLOR"),
                                 LOTE = a.Field<string>("LOTE"),
                                 CADUCIDAD = a.Field<DateTime?>("CADUCIDAD"),
                                 UNIDADES = a.Field<decimal>("UNIDADES"),
                                 PESO = a.Field<decimal>("PESO"),
                                 UNIDADES_DEPOVEN = a.Field<decimal>("UNIDADES_DEPOVEN"),
                                 PESO_DEPOVEN = a.Field<decimal>("PESO_DEPOVEN"),
                                 UNIDADES_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("UNIDADES") : Convert.ToDecimal(0),
                                 PESO_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("PESO") : Convert.ToDecimal(0)
                             })
                 .__CopyToDataTable();

            return ldtStocklotes;
        }

        /// <summary>
        /// Writes lot opening stock at the period start. It first deletes existing LTSTINI rows of
        /// the company and date, limited by the article filter on alias a. It then inserts one row
        /// per lot whose combination already has a STOCKINI line, reusing that line number.
        /// </summary>
        private void generarStockInicialLotes(DataTable ldtStocklotes, string lcFiltroLotes)
        {

            //Set initial values
            int liLinia = 0;
            decimal ldPMCOM = 0;
            string lcAsi = string.Empty;
            // Last warehouse/article/size/colour that received an Asi; a new Asi is drawn only
            // when a row differs from it.
            string lcAlmacen = string.Empty, lcArticulo = string.Empty, lcTalla = string.Empty, lcColor = string.Empty;

            //Eliminamos todos los stocks para el ejercicio actual antes de generarlo
            DB.SQLExec($"Delete from {DB.SQLDatabase("LOTES", "LTSTINI")}" +
                                     $"  From {DB.SQLDatabase("LOTES", "LTSTINI")} lt" +
                                     $"  Inner Join {DB.SQLDatabase("GESTION", "ARTICULO")} a " +
                                     $" On lt.articulo = a.codigo" +
                                     $" Where lt.empresa = {DB.SQLString(_cEmp_Stock)} And lt.fecha = {DB.SQLString(_dPeriodoIni)} {lcFiltroLotes}");

            // Per-lot costs of type S for this company and exercise are deleted, so a rerun does
            // not pile up cost rows; the insert below writes the same type.
            if (_lcoste_lote)
            {
                DB.SQLExec($"DELETE {DB.SQLDatabase("LOTES", "COSTELOT")} " +
                                         $"From {DB.SQLDatabase("LOTES", "COSTELOT")} c" +
                                         $"  Inner Join {DB.SQLDatabase("GESTION", "ARTICULO")} a " +
                                         $"  On c.articulo = a.codigo " +
                                         $"  WHERE c.empresa =  {DB.SQLString(_cEmp_Stock)} " +
                                         $"  AND c.ejercicio = {DB.SQLString(_cAny)} " +
                                         $"  AND c.tipo = {DB.SQLString("S")} {lcFiltroLotes}");
            }

            foreach (DataRow ldrFila in ldtStocklotes.Rows)
            {
                // Looks up the line number of the STOCKINI row for this warehouse, size, colour
                // and article at the period start in GESTION. Those rows were written just before
                // by generarStockInicial.
                liLinia = Convert.ToInt32(DB.SQLValor("STOCKINI", $"empresa = {DB.SQLString(_cEmp_Stock)} and fecha = {DB.SQLString(_dPeriodoIni)} and almacen = {DB.SQLString(ldrFila["almacen"])} and talla = {DB.SQLString(ldrFila["talla"])} and color = {DB.SQLString(ldrFila["color"])} and articulo", ldrFila["articulo"].ToString(), "linia", "GESTION"));
                // Lots whose lookup gives 0 are skipped, even when IncluirLotesConStock0 is on.
                if (liLinia != 0)
                {
                    // A lot is written when zero-stock lots are included, or when any of its own,
                    // purchase-deposit or sale-deposit units is non-zero.
                    if (IncluirLotesConStock0 || Convert.ToDecimal(ldrFila["unidades"]) != 0 || Convert.ToDecimal(ldrFila["unidades_depocom"]) != 0 || Convert.ToDecimal(ldrFila["unidades_depoven"]) != 0)
                    {
                        // LINIA carries the STOCKINI line number, tying the lot row to its general
                        // line; FECHA and FECHA2 both take the period start.
                        DB.SQLExec($"Insert Into {DB.SQLDatabase("LOTES", "LTSTINI")}(EMPRESA, ALMACEN, FECHA, FECHA2, LINIA, ARTICULO, UNIDADES, TALLA, COLOR, PESO, LOTE, CADUCIDAD,  DEPOCOM, DEPOVEN, PESOCOM, PESOVEN " +
                                            $") Values({DB.SQLString(_cEmp_Stock)}, {DB.SQLString(ldrFila["almacen"])}, {DB.SQLString(_dPeriodoIni)}, {DB.SQLString(_dPeriodoIni)}, {DB.SQLString(liLinia)}, {DB.SQLString(ldrFila["articulo"])}, {DB.SQLString(ldrFila["unidades"])}, {DB.SQLString(ldrFila["talla"])}, {DB.SQLString(ldrFila["color"])}, {DB.SQLString(ldrFila["peso"])}, {DB.SQLString(ldrFila["lote"])}, {DB.SQLString(ldrFila["caducidad"])}, {DB.SQLString(ldrFila["unidades_depocom"])}, {DB.SQLString(ldrFila["unidades_depoven"])}, {DB.SQLString(ldrFila["peso_depocom"])}, {DB.SQLString(ldrFila["peso_depoven"])}) ");

                        //actualizamos costes por lote
                        if (_lcoste_lote)
                        {
                            // Consecutive lots of the same warehouse, article, size and colour
                            // share one Asi. Rows of one combination that are not consecutive get
                            // separate values, so row order matters here.
                            if (lcAlmacen != ldrFila["almacen"].ToString() || lcArticulo != ldrFila["articulo"].ToString() || lcTalla != ldrFila["talla"].ToString() || lcColor != ldrFila["color"].ToString())
                            {
                                lcAsi = functions.FUNCTIONS._Random_Asi();
                                lcAlmacen = ldrFila["almacen"].ToString();
                                lcArticulo = ldrFila["articulo"].ToString();
                                lcTalla = ldrFila["talla"].ToString();
                                lcColor = ldrFila["color"].ToString();
                            }

                            // Latest COSTELOT cost on or before the period start, or 0 when there
                            // is none.
                            ldPMCOM = obtenerCosteLote(ldrFila["articulo"].ToString(), ldrFila["lote"].ToString(), ldrFila["talla"].ToString(), ldrFila["Color"].ToString());

                            // PCOMPRA and COSTE both hold the looked-up cost, and every discount
                            // and expense is 0, so the cost row reproduces that cost unchanged;
                            // NUMERO and PROVEEDOR stay empty.
                            DB.SQLExec($" Insert into {DB.SQLDatabase("LOTES", "COSTELOT")}  (USUARIO,EJERCICIO,EMPRESA,NUMERO,PROVEEDOR,ASI,ARTICULO,LOTE,FECHA,PCOMPRA,DTO1,DTO2,DTO3,DTO4,DTO5,DTO6,DTO7,GASTOS,COSTE,TIPO,LINIA,TALLA,COLOR) " +
                                                     $"VALUES ({DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario"))}, {DB.SQLString(_cAny)}, {DB.SQLString(_cEmp_Stock)}, {DB.SQLString("")}, {DB.SQLString("")}, {DB.SQLString(lcAsi)}, {DB.SQLString(ldrFila["articulo"])}, {DB.SQLString(ldrFila["lote"])}, {DB.SQLString(_dPeriodoIni)}," +
                                                     $" {DB.SQLString(ldPMCOM)}, {DB.SQLString(0d)}, {DB.SQLString(0d)}, {DB.SQLString(0d)}, {DB.SQLString(0d)}, {DB.SQLString(0d)}, {DB.SQLString(0d)}, {DB.SQLString(0)}, {DB.SQLString(0d)}, {DB.SQLString(ldPMCOM)}, {DB.SQLString("S")}, {DB.SQLString(liLinia)}, {DB.SQLString(ldrFila["talla"])}, {DB.SQLString(ldrFila["Color"])} ) ");

                            //Tambien actualizamos los stocks iniciales de lote y de gestion para que tengan asignado el asi en la tabla
                            DB.SQLExec($" Update {DB.SQLDatabase("LOTES", "LTSTINI")} Set Asi = {DB.SQLString(lcAsi)} WHERE EMPRESA = {DB.SQLString(_cEmp_Stock)}  AND ALMACEN = {DB.SQLString(ldrFila["almacen"])}  AND FECHA = {DB.SQLString(_dPeriodoIni)} AND LINIA = {DB.SQLString(liLinia)} ");
                            // Both updates match by company, warehouse, period start and line.
                            // They therefore touch every lot row of that line, not only the one
                            // just inserted, and give it and its STOCKINI line the current Asi.
                            DB.SQLExec($" Update {DB.SQLDatabase("GESTION", "STOCKINI")} Set Asi = {DB.SQLString(lcAsi)} WHERE EMPRESA = {DB.SQLString(_cEmp_Stock)}  AND ALMACEN = {DB.SQLString(ldrFila["almacen"])}  AND FECHA = {DB.SQLString(_dPeriodoIni)} AND LINIA = {DB.SQLString(liLinia)} ");

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the most recent per-lot cost. It takes rows of this article and lot dated on or
        /// before the period start, sorted newest first, and reads Coste from the first one. Size
        /// and colour narrow the search only when both are non-blank. Example: costs 5 and then 6,
        /// both before the start, give 6.
        /// </summary>
        private decimal obtenerCosteLote(string tcArticulo, string tcLote, string tcTalla = "", string tcColor = "")
        {
            decimal ldValor = 0;
            DataTable ldtTable = new DataTable();

            string lcWhere = string.Empty;
            lcWhere = $" AND ARTICULO = {DB.SQLString(tcArticulo)} AND LOTE = {DB.SQLString(tcLote)}";
            if (!String.IsNullOrWhiteSpace(tcTalla) && !String.IsNullOrWhiteSpace(tcColor))
            {
                lcWhere += $" AND TALLA = {DB.SQLString(tcTalla)} AND COLOR = {DB.SQLString(tcColor)}";
            }

            // A failed query or an empty result leaves ldValor at 0.
            if (DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("LOTES", "COSTELOT")} " +
                           $" WHERE FECHA <= {DB.SQLString(_dPeriodoIni)} {lcWhere}" +
                           $" ORDER BY ARTICULO,LOTE,FECHA DESC ", ref ldtTable) && ldtTable.Rows.Count > 0)
            {
                ldValor = Convert.ToDecimal(ldtTable.Rows[0]["Coste"]);
            }
            ldtTable = null;
            return ldValor;
        }
        /// <summary>
        /// Writes or updates the general STOCKINI lines from the previous exercise's valued stock.
        /// In normal mode it deletes the company's lines at the period start for the filtered
        /// articles, then inserts new ones numbered after the company's highest line. In
        /// cost-update mode it leaves lines in place and rewrites their three prices.
        /// </summary>
        private void generarStockInicial(DataTable ldtStockInicial, string lcFiltro)
        {
            int liLinia = 0;
            decimal ldPMCOM = 0;
            decimal ldPMSTO = 0;
            decimal ldULTCOST = 0;
            DataTable ldtUltimaLinia = new DataTable();

            //Eliminamos todos lso stocks para el ejercicio actual antes de generarlo
            if (!_lActualizarcostes)
            {
                DB.SQLExec($"Delete from {DB.SQLDatabase("GESTION", "STOCKINI")}" + $"  From {DB.SQLDatabase("GESTION", "STOCKINI")} i" + $"  Inner Join {DB.SQLDatabase("GESTION", "ARTICULO")} alias_articulo " + $" On i.articulo = alias_articulo.codigo " + $" Where i.empresa = {DB.SQLString(_cEmp_Stock)} And i.fecha = {DB.SQLString(_dPeriodoIni)} {lcFiltro} ");
            }
            // Highest line across all dates of the company, not just the period start, so new
            // numbers follow every existing one. With no lines or a NULL maximum the counter
            // starts at 0 and the first insert gets 1.
            DB.SQLExec($" Select MAX(linia) as linia From {DB.SQLDatabase("GESTION", "STOCKINI")} " + $" Where empresa = {DB.SQLString(_cEmp_Stock)}", ref ldtUltimaLinia);
            if (ldtUltimaLinia.Rows.Count > 0 && ldtUltimaLinia.Rows[0]["linia"] != DBNull.Value)
            {
                liLinia = Convert.ToInt32(ldtUltimaLinia.Rows[0]["linia"]);
            }



            // lbRegistroCreado marks rows that get a line: any non-zero quantity, or zero
            // quantities with IncluirArticulosConStock0. The counter also advances in update mode,
            // where it is not written.
            foreach (DataRow ldrFila in ldtStockInicial.Rows)
            {
                bool lbRegistroCreado = false;
                if (Convert.ToDecimal(ldrFila["unidades"]) != 0 || Convert.ToDecimal(ldrFila["unidades_depocom"]) != 0 || Convert.ToDecimal(ldrFila["unidades_depoven"]) != 0)
                {
                    liLinia += 1;
                    ldPMCOM = Convert.ToDecimal(ldrFila["pmcom"]);
                    ldPMSTO = Convert.ToDecimal(ldrFila["pmsto"]);
                    ldULTCOST = Convert.ToDecimal(ldrFila["ultcost"]);
                    lbRegistroCreado = true;
                }
                else if (IncluirArticulosConStock0)
                {
                    liLinia += 1;
                    ldPMCOM = Convert.ToDecimal(ldrFila["pmcom"]);
                    // Example: pmsto 0 and ultcost 12.5 store 12.5 under the old calculation and 0
                    // under the new one.
                    ldPMSTO = _llNuevoCalculo ? Convert.ToDecimal(ldrFila["pmsto"]) : Convert.ToDecimal(ldrFila["ultcost"]);
                    ldULTCOST = Convert.ToDecimal(ldrFila["ultcost"]);
                    lbRegistroCreado = true;
                }

                if (_lActualizarcostes)
                {
                    if (lbRegistroCreado)
                    {
                        // Matches the existing line by company, warehouse, article, size, colour
                        // and period start. As in the insert, the PMCOM column receives the pmsto
                        // value and PMCOM2 receives the pmcom value.
                        DB.SQLExec($" UPDATE {DB.SQLDatabase("GESTION", "STOCKINI")} " +
                                   $" SET PMCOM = {DB.SQLString(ldPMSTO)},  PMCOM2 = {DB.SQLString(ldPMCOM)},  COST_ULT = {DB.SQLString(ldULTCOST)} " +
                                   $" WHERE EMPRESA = {DB.SQLString(_cEmp_Stock)} " +
                                   $" AND ALMACEN = {DB.SQLString(ldrFila["almacen"])} " +
                                   $" AND ARTICULO = {DB.SQLString(ldrFila["articulo"])} " +
                                   $" AND TALLA = {DB.SQLString(ldrFila["talla"])}" +
                                   $" AND COLOR = {DB.SQLString(ldrFila["color"])}" +
                                   $" AND FECHA = {DB.SQLString(_dPeriodoIni)}");
                    }
                }
                else
                {
                   if (lbRegistroCreado)
                    {
                        // New line marked AUTOMATICO true, with FECHA and FECHASTOCK at the period
                        // start and empty OBSERVACIONES. Numbering follows row order, so lines run
                        // by warehouse and then article.
                        DB.SQLExec($"Insert Into {DB.SQLDatabase("GESTION", "STOCKINI")}(EMPRESA, ALMACEN, FECHA, FECHASTOCK, OBSERVACIONES, ARTICULO, UNIDADES, LINIA, PMCOM, PMCOM2" +
                                            $", COST_ULT, TALLA, COLOR, PESO, CAJAS,  DEPCOM, DEPOSITO, C_DEPCOM, C_DEPVEN, P_DEPCOM, P_DEPVEN, AUTOMATICO " +
                                            $") Values({DB.SQLString(_cEmp_Stock)}, {DB.SQLString(ldrFila["almacen"])}, {DB.SQLString(_dPeriodoIni)}, {DB.SQLString(_dPeriodoIni)}, " +
                                            $"{DB.SQLString("")}, {DB.SQLString(ldrFila["articulo"])}, {DB.SQLString(ldrFila["unidades"])}, " +
                                            $"{DB.SQLString(liLinia)}, {DB.SQLString(ldPMSTO)}, {DB.SQLString(ldPMCOM)}, {DB.SQLString(ldULTCOST)}, {DB.SQLString(ldrFila["talla"])}" +
                                            $", {DB.SQLString(ldrFila["color"])}, {DB.SQLString(ldrFila["peso"])}, {DB.SQLString(ldrFila["cajas"])}, {DB.SQLString(ldrFila["unidades_depocom"])}" +
                                            $", {DB.SQLString(ldrFila["unidades_depoven"])}, {DB.SQLString(ldrFila["cajas_depocom"])}, {DB.SQLString(ldrFila["cajas_depoven"])}" +
                                            $", {DB.SQLString(ldrFila["peso_depocom"])}, {DB.SQLString(ldrFila["peso_depoven"])}, {DB.SQLString(true)}) ");
                    }
                }
            }
        }

        /// <summary>
        /// Builds the previous exercise's valued stock from several ValoracionStock runs on the
        /// same object, changing only nPMStockUltimocost between the first three. It then adds
        /// deposit-transfer columns and sorts the result. calcularDepositosEjercicioAnterior later
        /// removes and re-adds options set here and relies on them.
        /// </summary>
        private DataTable calcularStockEjercicioAnterior(ValoracionStock loStockAnterior, string lcFiltro)
        {
            DataTable ldtResult = new DataTable();

            //Obtener valor medio ponderado de compra
            loStockAnterior._Opciones.Add("lDesglosarporalmace", true);
            loStockAnterior._Opciones.Add("lCalculodelprecio", true);
            loStockAnterior._Opciones.Add("lIncluirarticulosde", true);
            loStockAnterior._Opciones.Add("lExistenciassindepo", true);
            loStockAnterior._Opciones.Add("lDepositosdecompra", true);
            loStockAnterior._Opciones.Add("lDepositosdeventa", true);
            loStockAnterior._Opciones.Add("lIncluirstocksacero", true);
            loStockAnterior._Opciones.Add("lIncluirstocksnegat", true);
            loStockAnterior._Opciones.Add("nPMStockUltimocost", 2); // el último precio de compra/coste

            DataTable ldtStockAnteriorCalculoPMC = loStockAnterior._Execute();

            // Obtenemos valor medio ponderado de stock
            loStockAnterior._Opciones.Remove("nPMStockUltimocost");
            // The key is removed before it is added again, so the Add never meets an existing key;
            // the same holds for the next change.
            loStockAnterior._Opciones.Add("nPMStockUltimocost", 1);
            DataTable ldtStockAnteriorCalculoPMS = loStockAnterior._Execute();

            // Obtenemos el ultimo precio de stock
            loStockAnterior._Opciones.Remove("nPMStockUltimocost");
            loStockAnterior._Opciones.Add("nPMStockUltimocost", 0); // Ultimo precio de stock independientemente de la configuración en compras
            DataTable ldtStockAnteriorCalculoUS = loStockAnterior._Execute();

            // Each table gets filled article and name, fecha, and empty size and colour when
            // missing, so the trimmed keys below never read a null value.
            IncluirNombresColumnas(ref ldtStockAnteriorCalculoUS);
            IncluirNombresColumnas(ref ldtStockAnteriorCalculoPMC);
            IncluirNombresColumnas(ref ldtStockAnteriorCalculoPMS);

            // Renamed so the prices of different runs stay apart after the joins: precioPMC comes
            // from the run with 2, precioPUC from the run with 1.
            ldtStockAnteriorCalculoPMC.Columns["precio"].ColumnName = "precioPMC";
            ldtStockAnteriorCalculoPMS.Columns["precio"].ColumnName = "precioPUC";

            // Starts from the run with 0 and drops rows whose bold flag is true; a null bold
            // counts as false. Left joins then attach precioPMC from the first run and precioPUC,
            // as ULTCOST, from the second, with 0 for rows without a match.
            ldtStockAnteriorCalculoUS = (from a in ldtStockAnteriorCalculoUS.AsEnumerable().Where(a => !a.Field<Boolean?>("bold").GetValueOrDefault())
                                         let key = new
                                         {
                                             almacen = a.Field<string>("ALMACEN").Trim(),
                                             articulo = a.Field<string>("ARTICULO").Trim(),
                                             talla = a.Field<string>("TALLA").Trim(),
                                             color = a.Field<string>("COLOR").Trim()
                                         }
                                         join b in ldtStockAnteriorCalculoPMC.AsEnumerable() on key equals new
                                         {
                                             almacen = b.Field<string>("ALMACEN").Trim(),
                                             articulo = b.Field<string>("ARTICULO").Trim(),
                                             talla = b.Field<string>("TALLA").Trim(),
                                             color = b.Field<string>("COLOR").Trim()
                                         } into joined
                                         from leftJoin in joined.DefaultIfEmpty()
                                         select new
                                         {
                                             ALMACEN = a.Field<string>("ALMACEN"),
                                             ARTICULO = a.Field<string>("ARTICULO"),
                                             UNIDADES = a.Field<decimal>("UNIDADES"),
                                             precioPMC = leftJoin != null ? leftJoin.Field<decimal>("precioPMC") : Convert.ToDecimal(0),
                                             precioUS = a.Field<decimal>("PRECIO"),
                                             TALLA = a.Field<string>("TALLA"),
                                             COLOR = a.Field<string>("COLOR"),
                                             PESO = a.Field<decimal>("PESO"),
                                             CAJAS = a.Field<decimal>("CAJAS")
                                         })
                  .__CopyToDataTable();

            ldtStockAnteriorCalculoUS = (from a in ldtStockAnteriorCalculoUS.AsEnumerable()
                                         let key = new
                                         {
                                             almacen = a.Field<string>("ALMACEN").Trim(),
                                             articulo = a.Field<string>("ARTICULO").Trim(),
                                             talla = a.Field<string>("TALLA").Trim(),
                                             color = a.Field<string>("COLOR").Trim()
                                         }
                                         join b in ldtStockAnteriorCalculoPMS.AsEnumerable() on key equals new
                                         {
                                             almacen = b.Field<string>("ALMACEN").Trim(),
                                             articulo = b.Field<string>("ARTICULO").Trim(),
                                             talla = b.Field<string>("TALLA").Trim(),
                                             color = b.Field<string>("COLOR").Trim()
                                         } into joined
                                         from leftJoin in joined.DefaultIfEmpty()
                                         select new
                                         {
                                             ALMACEN = a.Field<string>("ALMACEN"),
                                             ARTICULO = a.Field<string>("ARTICULO"),
                                             UNIDADES = a.Field<decimal>("UNIDADES"),
                                             PMCOM = a.Field<decimal>("pmcom"),
                                             PMSTO = a.Field<decimal>("pmsto"),
                                             ULTCOST = leftJoin != null ? leftJoin.Field<decimal>("precioPUC") : Convert.ToDecimal(0),
                                             TALLA = a.Field<string>("TALLA"),
                                             COLOR = a.Field<string>("COLOR"),
                                             PESO = a.Field<decimal>("PESO"),
                                             CAJAS = a.Field<decimal>("CAJAS")

                                         })
                  .__CopyToDataTable();

            ldtResult = ldtStockAnteriorCalculoUS;
            ldtResult = calcularDepositosEjercicioAnterior(ldtResult, loStockAnterior);
            // Sorting through DefaultView and ToTable gives a new table ordered by warehouse and
            // then article; the insert loop numbers lines in that order.
            ldtResult.DefaultView.Sort = " almacen ASC, articulo ASC ";
            ldtResult = ldtResult.DefaultView.ToTable();
            return ldtResult;

        }
        /// <summary>
        /// Prepares a ValoracionStock result for joining. It adds fecha, zero-valued peso and
        /// cajas, and empty talla and color when missing, fills blank Articulo and Nombre from the
        /// nearest row above that has an article, and sets fecha to _dPeriodoFin. Example: rows
        /// A1/X, blank, blank become A1/X three times. Adding fecha throws if it already exists, so
        /// each table goes through only once.
        /// </summary>
        private void IncluirNombresColumnas(ref DataTable datos)
        {
            string lcArticulo = string.Empty;
            string lcNombre = string.Empty;

            bool temporalmenteTallaVacia = false;
            bool temporalmenteColorVacio = false;
            datos.Columns.Add("fecha", typeof(DateTime));

            if (!datos.Columns.Contains("peso"))
            {
                // Expression column with a constant 0.00: it reads 0 in every row and cannot be
                // assigned.
                datos.Columns.Add(new DataColumn("peso", typeof(decimal), "0.00"));
            }

            if (!datos.Columns.Contains("cajas"))
            {
                datos.Columns.Add(new DataColumn("cajas", typeof(decimal), "0.00"));
            }

            if (!datos.Columns.Contains("talla"))
            {
                // The flag records that the column was created here, so its null cells are set to
                // empty strings, which the Trim calls in the joins need.
                datos.Columns.Add("talla", typeof(string));
                temporalmenteTallaVacia = true;
            }

            if (!datos.Columns.Contains("color"))
            {
                datos.Columns.Add("color", typeof(string));
                temporalmenteColorVacio = true;
            }

            foreach (DataRow ldrFila in datos.Rows)
            {
                // lcArticulo and lcNombre keep the last non-blank pair; rows before the first
                // article get empty strings.
                if (!String.IsNullOrWhiteSpace(Convert.ToString(ldrFila["Articulo"])))
                {
                    lcArticulo = Convert.ToString(ldrFila["Articulo"]);
                    lcNombre = Convert.ToString(ldrFila["Nombre"]);
                }
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldrFila["Articulo"])))
                {
                    ldrFila["Articulo"] = lcArticulo;
                    ldrFila["Nombre"] = lcNombre;
                }
                ldrFila["fecha"] = _dPeriodoFin;
                if (temporalmenteTallaVacia)
                {
                    ldrFila["talla"] = string.Empty;
                }

                if (temporalmenteColorVacio)
                {
                    ldrFila["color"] = string.Empty;
                }
            }
        }

        /// <summary>
        /// Adds deposit-transfer columns to the stock table. It runs the valuation twice more with
        /// different deposit options and left joins each result on trimmed warehouse, article, size
        /// and colour. It depends on the options set in calcularStockEjercicioAnterior and leaves
        /// them changed.
        /// </summary>
        private DataTable calcularDepositosEjercicioAnterior(DataTable ldtStockInicial, ValoracionStock loStockAnterior)
        {
            // Obtenemos unidades propias del almacén (no tratamos depopsitos de compré o vent)
            bool temporalmenteTallaVacia = false;
            bool temporalmenteColorVacio = false;

            // With these two removed, lDepositosdeventa from the earlier set-up is still on for
            // this run.
            loStockAnterior._Opciones.Remove("lExistenciassindepo");
            loStockAnterior._Opciones.Remove("lDepositosdecompra");

            // Units, boxes and weight of this run fill the TRASPASO columns of the first join
            // below.
            DataTable ldtStockAnterior = loStockAnterior._Execute();

            IncluirNombresColumnas(ref ldtStockAnterior);

            if (!ldtStockAnterior.Columns.Contains("peso"))
            {
                ldtStockAnterior.Columns.Add(new DataColumn("peso", typeof(decimal), "0.00"));
            }

            if (!ldtStockAnterior.Columns.Contains("cajas"))
            {
                ldtStockAnterior.Columns.Add(new DataColumn("cajas", typeof(decimal), "0.00"));
            }

            if (!ldtStockAnterior.Columns.Contains("talla"))
            {
                ldtStockAnterior.Columns.Add("talla", typeof(string));
                temporalmenteTallaVacia = true;
            }

            if (!ldtStockAnterior.Columns.Contains("color"))
            {
                ldtStockAnterior.Columns.Add("color", typeof(string));
                temporalmenteColorVacio = true;
            }

            foreach (DataRow ldrFila in ldtStockAnterior.Rows)
            {
                if (temporalmenteTallaVacia)
                {
                    ldrFila["talla"] = string.Empty;
                }

                if (temporalmenteColorVacio)
                {
                    ldrFila["color"] = string.Empty;
                }
            }

            // Left join: every stock row is kept. Its UNIDADES, CAJAS and PESO TRASPASO columns
            // come from the matching row of this run, or 0 when there is none; several matches
            // would repeat the row.
            ldtStockInicial = (from a in ldtStockInicial.AsEnumerable()
                               let key = new
                               {
                                   almacen = a.Field<string>("ALMACEN").Trim(),
                                   articulo = a.Field<string>("ARTICULO").Trim(),
                                   talla = a.Field<string>("TALLA").Trim(),
                                   color = a.Field<string>("COLOR").Trim(),
                               }
                               join b in ldtStockAnterior.AsEnumerable() on key equals new
                               {
                                   almacen = b.Field<string>("ALMACEN").Trim(),
                                   articulo = b.Field<string>("ARTICULO").Trim(),
                                   talla = b.Field<string>("TALLA").Trim(),
                                   color = b.Field<string>("COLOR").Trim(),
                               } into joined
                               from leftJoin in joined.DefaultIfEmpty()
                               select new
                               {
                                   ALMACEN = a.Field<string>("ALMACEN"),
                                   ARTICULO = a.Field<string>("ARTICULO"),
                                   UNIDADES = a.Field<decimal>("UNIDADES"),
                                   PMCOM = a.Field<decimal>("PMCOM"),
                                   PMSTO = a.Field<decimal>("PMSTO"),
                                   ULTCOST = a.Field<decimal>("ULTCOST"),
                                   TALLA = a.Field<string>("TALLA"),
                                   COLOR = a.Field<string>("COLOR"),
                                   PESO = a.Field<decimal>("PESO"),
                                   CAJAS = a.Field<decimal>("CAJAS"),
                                   UNIDADES_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("UNIDADES") : Convert.ToDecimal(0),
                                   CAJAS_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("CAJAS") : Convert.ToDecimal(0),
                                   PESO_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("PESO") : Convert.ToDecimal(0)
                               })
                    .__CopyToDataTable();

            // Obtenemos las unidades propias de un depósito de un comercio(no tratamos los de venta)
            loStockAnterior._Opciones.Remove("lDepositosdeventa");
            // The remove and the add swap the deposit options for the second run, keeping each key
            // present only once.
            loStockAnterior._Opciones.Add("lDepositosdecompra", true);
            // New table from the second run, prepared like the first before joining.
            ldtStockAnterior = loStockAnterior._Execute();
            IncluirNombresColumnas(ref ldtStockAnterior);
            if (!ldtStockAnterior.Columns.Contains("peso"))
            {
                ldtStockAnterior.Columns.Add(new DataColumn("peso", typeof(decimal), "0.00"));
            }

            if (!ldtStockAnterior.Columns.Contains("cajas"))
            {
                ldtStockAnterior.Columns.Add(new DataColumn("cajas", typeof(decimal), "0.00"));
            }

            if (!ldtStockAnterior.Columns.Contains("talla"))
            {
                ldtStockAnterior.Columns.Add("talla", typeof(string));
                temporalmenteTallaVacia = true;
            }

            if (!ldtStockAnterior.Columns.Contains("color"))
            {
                ldtStockAnterior.Columns.Add("color", typeof(string));
                temporalmenteColorVacio = true;
            }

            foreach (DataRow ldrFila in ldtStockAnterior.Rows)
            {
                if (temporalmenteTallaVacia)
                {
                    ldrFila["talla"] = string.Empty;
                }

                if (temporalmenteColorVacio)
                {
                    ldrFila["color"] = string.Empty;
                }
            }

            // Unimos la información de los traspasos a posible que contengan más o menos unidades que las obtenidas inicialmente
            ldtStockInicial = (from a in ldtStockInicial.AsEnumerable()
                               let key = new
                               {
                                   almacen = a.Field<string>("ALMACEN").Trim(),
                                   articulo = a.Field<string>("ARTICULO").Trim(),
                                   talla = a.Field<string>("TALLA").Trim(),
                                   color = a.Field<string>("COLOR").Trim(),
                               }
                               join b in ldtStockAnterior.AsEnumerable() on key equals new
                               {
                                   almacen = b.Field<string>("ALMACEN").Trim(),
                                   articulo = b.Field<string>("ARTICULO").Trim(),
                                   talla = b.Field<string>("TALLA").Trim(),
                                   color = b.Field<string>("COLOR").Trim(),
                               } into joined
                               from leftJoin in joined.DefaultIfEmpty()
                               select new
                               {
                                   // In the returned table, the TRASPASO columns come from this
                                   // second run; the values from the first join are not carried
                                   // forward.
                                   ALMACEN = a.Field<string>("ALMACEN"),
                                   ARTICULO = a.Field<string>("ARTICULO"),
                                   UNIDADES = a.Field<decimal>("UNIDADES"),
                                   PMCOM = a.Field<decimal>("PMCOM"),
                                   PMSTO = a.Field<decimal>("PMSTO"),
                                   ULTCOST = a.Field<decimal>("ULTCOST"),
                                   TALLA = a.Field<string>("TALLA"),
                                   COLOR = a.Field<string>("COLOR"),
                                   PESO = a.Field<decimal>("PESO"),
                                   CAJAS = a.Field<decimal>("CAJAS"),
                                   UNIDADES_DEPOVEN = a.Field<decimal>("UNIDADES_DEPOVEN"),
                                   CAJAS_DEPOVEN = a.Field<decimal>("CAJAS_DEPOVEN"),
                                   PESO_DEPOVEN = a.Field<decimal>("PESO_DEPOVEN"),
                                   UNIDADES_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("UNIDADES") : Convert.ToDecimal(0),
                                   CAJAS_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("CAJAS") : Convert.ToDecimal(0),
                                   PESO_TRASPASO = leftJoin != null ? leftJoin.Field<decimal>("PESO") : Convert.ToDecimal(0)
                               })
                    .__CopyToDataTable();

            return ldtStockInicial;
        }

        /// <summary>
        /// Sets form defaults after the base call. Both price checkboxes are checked. The lot
        /// checkbox is captioned with the lot term, checked, and shown only when lots are used. The
        /// cost-update checkbox is checked but hidden, and when it exists both include flags become
        /// true, so _Process skips reading their form options.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, dynamic> toControlsFiltros = null, Dictionary<string, dynamic> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("chCalcularpreciomedi"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chCalcularpreciomedi"]).Checked = true;
            }
            if (toControlsOpciones.ContainsKey("chCalcularpreciomedi1"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chCalcularpreciomedi1"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chIncluirlotesconsto"))
            {
                var cbIncluirlotesconsto = (objetos.ewcheckbox)toControlsOpciones["chIncluirlotesconsto"];
                // Example: with the lot term 'Lotes' the caption reads 'Incluir lotes con stock
                // 0'.
                cbIncluirlotesconsto.Text = $"Incluir {_cDefLotes.ToLower()} con stock 0";
                cbIncluirlotesconsto.Checked = true;
                cbIncluirlotesconsto.Visible = _lUsaLotes;
            }
            if (toControlsOpciones.ContainsKey("chActualizarcostes"))
            {
                var cbActualizarcostes = (objetos.ewcheckbox)toControlsOpciones["chActualizarcostes"];
                cbActualizarcostes.Checked = true;
                cbActualizarcostes.Visible = false;
                this.IncluirArticulosConStock0 = true;
                this.IncluirLotesConStock0 = true;
            }
        }
    }
}
