/*
 * Gathers the income, expense and withholding lines of the company's eos ledger for the chosen
 * liquidation period, merges them per invoice and turns them into fiscal records for a tax model.
 * The inherited framework calls the overrides in order: _LoadConfiguracion sets the
 * agricultural-activity flag, and _ConsultarPeriodos decides between quarterly and monthly
 * periods. It must also build quarter rows from monthly ones when needed. _ExecuteLoadData then
 * runs the SQL loaders, whose WHERE and SELECT fragments read both of those results. Each record
 * gets an operation type and a tax identifier string, and figures from earlier declarations of the
 * same year are carried into the business totals.
 */
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CallaBex.S50.Modelos.enumerados;
using brinoria.empresa;
using brinoria.db;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.enumerations;

namespace CallaBex.S50.Modelos
{
    #region Modelo130

    public class Modelo130 : ModelosFiscalTerritorioComun
    {
        /// <summary>
        /// True when the company has a main activity with the agricultural/fishing key.
        /// RegimenActividadAgriculturaGanaderiaPesca sets it from _LoadConfiguracion. Until then it
        /// stays false, so the period range, the SQL fragments and the operation descriptions all
        /// behave as for a non-agricultural company. Code that reads it must run after the
        /// configuration load.
        /// </summary>
        private bool _lRegimenActividadAgriculturaGanaderiaPesca = false;
        /// <summary>
        /// Chooses how PeriodosLiquidacion reads _Periodo: as a quarter number when true, or as a
        /// quarter whose three months are expanded when false. _ConsultarPeriodos recomputes it
        /// from the number of periods found, so the default true only holds before that call.
        /// </summary>
        private bool _lTrimestral = true;
        /// <summary>
        /// Raised only for the duration of WhereLiquidacionLiquidacionAgricola's call to
        /// _WhereLiquidacionFecha and WhereLiquidacionEOS. While it is true they emit an equality
        /// on the end period instead of a range.
        /// </summary>
        private bool _lSoloOperacionesPeriodoActual = false;
        /// <summary>
        /// When non-null, _SourceEntriesDataFechaTransaccion copies it into the transaction date of
        /// items whose record is flagged as belonging to a previous period. While null, that
        /// override leaves items untouched.
        /// </summary>
        private DateTime? _dFechaPeriodoAnterior = null;
        /// <summary>
        /// Cleared at the start of every _ConsultarPeriodos and filled by PopulateDatatablePeriodos
        /// when no quarter could be built. A non-blank value replaces the base class message in
        /// _MensajeSinPeriodos.
        /// </summary>
        private string _cMensajeSinPeriodos = string.Empty;
        /// <summary>
        /// Holds _dFechaIni for agricultural companies outside the first period and null otherwise.
        /// The three SqlPeriodoAnterior* builders emit a real comparison only while it is non-null.
        /// In every other case they emit a constant false column.
        /// </summary>
        private DateTime? _dFechaInicialAgriculturaGanaderiaPesca = null;
        /// <summary>
        /// Quarter rows built from monthly periods, which _PeriodosVisual returns. It is replaced
        /// only when at least one fully liquidated quarter was found, so on a failed build it keeps
        /// whatever it held before.
        /// </summary>
        private DataTable _dPeriodosPopulate;
        /// <summary>
        /// Keeps the original monthly period table when _ConsultarPeriodos converts the periods to
        /// quarters, so the month-level rows remain available on the instance.
        /// </summary>
        private DataTable _dPeriodosIVA;
        /// <summary>
        /// Registers the model under the codes "130" and "IT" through the base helper. It then
        /// enables complementary declarations and direct submission for this model.
        /// </summary>
        public Modelo130() : base()
        {
            //Creamos le modelo
            _ConstructorPrivadoModelo("130", "IT");

            _lComplementaria = true;
            _lPresentacionDirecta = true;
        }

        /// <summary>
        /// Builds an empty quarter table with the period schema and fills it from the monthly rows.
        /// The monthly table passed in is only read, never changed.
        /// </summary>
        private DataTable PeriodosTrimestral(ref DataTable tdtPeriodos)
        {
            DataTable dtTrimestrales = DatatablePeriodos();
            PopulateDatatablePeriodos(tdtPeriodos, ref dtTrimestrales);
            return dtTrimestrales;
        }

        /// <summary>
        /// The column set must match what PopulateDatatablePeriodos writes, and the "periodo",
        /// "liquidado", "fechaini" and "fechafin" columns it reads elsewhere. Renaming a column
        /// here breaks those writes at run time, not at compile time.
        /// </summary>
        private DataTable DatatablePeriodos()
        {
            DataTable dtPeriodos = new DataTable
            {
                Columns = {
                { "empresa", typeof(string) },
                { "ejercicio", typeof(int) },
                { "periodo", typeof(int) },
                { "reper", typeof(DateTime) },
                { "sopor", typeof(DateTime) },
                { "liquidado", typeof(bool) },
                { "fechaini", typeof(DateTime) },
                { "fechafin", typeof(DateTime) },
                { "ejercicioanterior", typeof(string) },
                { "periodoejer", typeof(string) },
                { "periodofiscal", typeof(string) },
                { "mensual", typeof(bool) },
            }
            };

            return dtPeriodos;
        }

        /// <summary>
        /// Reports whether every monthly row falling in the quarter's months is liquidated. For
        /// quarter 2 it maps to April..June and counts rows in that range with liquidado false. It
        /// returns true only when that count is zero, which also holds when the quarter has no rows
        /// at all.
        /// </summary>
        private bool PeriodosMensualesTrimestreLiquidado(DataTable tdtPeriodosActuales, int tnTrimestre, int tnEjercicio)
        {
            int lnLiquidacionIni = 0;
            int lnLiquidacionFin = 0;

            PeriodosLiquidacionMensualDelTrimestre(tnTrimestre, ref lnLiquidacionIni, ref lnLiquidacionFin);
            int lnNoLiquidados = 0;

            
            // With a split fiscal year, the same month numbers can appear in two calendar years.
            // Filtering on the ejercicio column keeps one year's months from counting against
            // another's. The column check avoids a lookup failure on tables that lack it.
            if (_lEjercicio_Partido && tdtPeriodosActuales.Columns.Contains("ejercicio"))
            {
                lnNoLiquidados = tdtPeriodosActuales.AsEnumerable().Where(row => row.Field<bool>("liquidado") == false
                && (row.Field<int>("ejercicio") == tnEjercicio) && row.Field<int>("periodo") >= lnLiquidacionIni && row.Field<int>("periodo") <= lnLiquidacionFin).Count();
            }
            else
            {
                lnNoLiquidados = tdtPeriodosActuales.AsEnumerable().Where(row => row.Field<bool>("liquidado") == false
                && row.Field<int>("periodo") >= lnLiquidacionIni && row.Field<int>("periodo") <= lnLiquidacionFin).Count();
            }
          
            return lnNoLiquidados == 0;

        }

        /// <summary>
        /// Maps a fiscal period code to its quarter. Quarter codes such as "1T" and two-digit
        /// months both work, so "05" and "2T" give TRIMESTRE2. Any code not listed, including "4T",
        /// "10", "12" or an empty string, falls to TRIMESTRE4.
        /// </summary>
        private int PeriodoFiscalToTrimestre(string lcPeriodoFiscal)
        {
            int lnPeriodo = (int)INDICES_TABLAS_LISTADOS.I_0;
            switch (lcPeriodoFiscal)
            {
                case "1T":
                case "01":
                case "02":
                case "03":
                    lnPeriodo = (int)TRIMESTRES.TRIMESTRE1;
                    break;
                case "2T":
                case "04":
                case "05":
                case "06":
                    lnPeriodo = (int)TRIMESTRES.TRIMESTRE2;
                    break;
                case "3T":
                case "07":
                case "08":
                case "09":
                    lnPeriodo = (int)TRIMESTRES.TRIMESTRE3;
                    break;
                default:
                    lnPeriodo = (int)TRIMESTRES.TRIMESTRE4;
                    break;
            }

            return lnPeriodo;
        }
        /// <summary>
        /// Walks the monthly rows and adds one quarter row for each quarter whose months are all
        /// liquidated. Duplicates are suppressed only against the previous key, so the monthly rows
        /// must arrive grouped by quarter and year. For example, "01","02","03" are handled once at
        /// "01". If "02" is unliquidated, quarter 1 gets no row.
        /// </summary>
        private void PopulateDatatablePeriodos(DataTable tdtPeriodosActuales, ref DataTable tdtPeriodos)
        {

            string lcPeriodoFiscal,lcPeriodoAnterior, lcEjercicioActualString, lcEjercicioAnteriorString = string.Empty ;
            string lcPeriodoProcesado = string.Empty;
            bool llMensualTrimestre = false;
            // Without a split fiscal year, every row uses the year held in the global "wc_any"
            // variable. With a split year, the loop below replaces it per row.
            string lcEjercicioActual = EW_GLOBAL._GetVariable("wc_any").ToString();
            lcEjercicioActualString = lcEjercicioActual;
            // Convert.ToInt16 throws on a non-numeric year string, and that failure aborts the
            // whole period query.
            int lnEjercicio= Convert.ToInt16(lcEjercicioActual);
            DateTime ldDesdeSopor = new DateTime(lnEjercicio, (int)MESES.ENERO, (int)DIAS_MESES.PRIMER_DIA_MES);
            DateTime ldDesde, ldHasta;
            int lnTrimestre = (int)INDICES_TABLAS_LISTADOS.I_0;
            int lnLiquidacionIni = (int)INDICES_TABLAS_LISTADOS.I_0;
            int lnLiquidacionFin = (int)INDICES_TABLAS_LISTADOS.I_0;
            foreach (DataRow row in tdtPeriodosActuales.Rows)
            {
                lcPeriodoFiscal = Convert.ToString(row["periodofiscal"]);
                // For split fiscal years each row carries its own year, which then feeds the dedup
                // key, the date range and the "periodoejer" label.
                if (_lEjercicio_Partido)
                {
                    lcEjercicioActualString = Convert.ToString(row["ejercicio"]);
                    lnEjercicio = Convert.ToInt16(row["ejercicio"]);
                }

                lnTrimestre = PeriodoFiscalToTrimestre(lcPeriodoFiscal);
                lcPeriodoAnterior = Convert.ToString(lnTrimestre);
                // The key concatenates quarter and year, for example "2" + "2023" = "22023". It
                // changes only when either part changes, so consecutive months of one quarter are
                // tested just once.
                if (lcPeriodoAnterior + lcEjercicioActualString != lcPeriodoProcesado)
                {
                    if (PeriodosMensualesTrimestreLiquidado(tdtPeriodosActuales, lnTrimestre, lnEjercicio))
                    {
                        llMensualTrimestre = true;
                        DataRow drowPeriodos = tdtPeriodos.NewRow();
                        drowPeriodos["empresa"] = _cEmpresa;
                        drowPeriodos["periodo"] = lnTrimestre;
                        if (_lEjercicio_Partido)
                        {
                            drowPeriodos["ejercicio"] = lnEjercicio;
                            // Takes the largest non-blank previous-year label among rows of the
                            // same year and fiscal period. Max over an empty sequence of strings
                            // yields null, which the null check further down guards against.
                            lcEjercicioAnteriorString = tdtPeriodosActuales.AsEnumerable().Where(row => Convert.ToInt16(row.Field<int>("ejercicio")) == lnEjercicio
                            && Convert.ToString(row.Field<string>("periodofiscal")) == lcPeriodoFiscal
                            && !string.IsNullOrWhiteSpace(Convert.ToString(row.Field<string>("ejercicioanterior"))))
                            .Max(rowMax => rowMax.Field<string>("ejercicioanterior"));
                        }
                        // Recomputes the month range of this quarter for the date span. Ini and
                        // Fin are reused variables, so they are overwritten on every iteration.
                        PeriodosLiquidacionMensualDelTrimestre(lnTrimestre, ref lnLiquidacionIni, ref lnLiquidacionFin);
                        // The last day comes from one named constant when the quarter ends in
                        // March or December and from the other constant for June and September.
                        // The month and the day together must form a valid DateTime, or the
                        // constructor throws.
                        int lnFinMes = lnLiquidacionFin == (int)MESES.MARZO || lnLiquidacionFin == (int)MESES.DICIEMBRE ? (int)DIAS_MESES.ULTIMO_DIA_MES_CERRADO : (int)DIAS_MESES.TRIMESTRE_ABRIL;
                        ldDesde = new DateTime(lnEjercicio, lnLiquidacionIni, (int)DIAS_MESES.PRIMER_DIA_MES);
                        ldHasta = new DateTime(lnEjercicio, lnLiquidacionFin, lnFinMes);

                        // The end of the quarter doubles as the output and input VAT dates and as
                        // the end of the range. The start is the first day of the quarter's first
                        // month.
                        drowPeriodos["reper"] = ldHasta;
                        drowPeriodos["sopor"] = ldHasta;
                        drowPeriodos["fechaini"] = ldDesde;
                        drowPeriodos["fechafin"] = ldHasta;
                        if (_lEjercicio_Partido)
                        {
                            if (lcEjercicioAnteriorString != null)
                            {
                                drowPeriodos["ejercicioanterior"] = lcEjercicioAnteriorString.Trim();
                            }                       
                            // The label uses characters 2-3 of the year string plus the quarter,
                            // so year "2023" and quarter 2 give "23/2". The year string must
                            // therefore have at least four characters.
                            drowPeriodos["periodoejer"] = String.Format("{0}/{1}", lcEjercicioActualString.Substring(2, 2), lnTrimestre);
                        }
                        // Quarter rows are always marked liquidated, with code "nT" and mensual
                        // false, because they are only created after every month passed the check.
                        drowPeriodos["liquidado"] = true;
                        drowPeriodos["periodofiscal"] = String.Format("{0}T", lnTrimestre);
                        drowPeriodos["mensual"] = false;
                        tdtPeriodos.Rows.Add(drowPeriodos);
                    }  
                    

                    // The key is updated whether or not a row was added, so an unliquidated
                    // quarter is skipped for its remaining months instead of being retested.
                    lcPeriodoProcesado = lcPeriodoAnterior + lcEjercicioActualString;
                }
            }
            // The flag records that at least one quarter row was added. Only then is the built
            // table published for _PeriodosVisual.
            if (llMensualTrimestre)
            {
                _dPeriodosPopulate = tdtPeriodos;
            }
            else
            {
                // No quarter qualified. If some month is liquidated the generic no-period text is
                // used, and if none is, the text asks for every VAT/IRPF period of the quarter to
                // be liquidated.
                if (tdtPeriodosActuales.AsEnumerable().Where(row => row.Field<bool>("liquidado") == true).Count() > 0)
                {
                    _cMensajeSinPeriodos = _MensajeNingunPeriodoLiquidado();
                }
                else
                {
                    _cMensajeSinPeriodos = string.Format("Es necesario tener liquidados todos los periodos de {0}/IRPF del trimestre.", _cIVA);
                }
            }
        }

        #region Informacion EOS
        /// <summary>
        /// Applies the accrual mapping first and then the retention recalculation to one grouped
        /// row. The DataRow is a reference, so the changes land in its table.
        /// </summary>
        private void RevisarInformacionEOS(ref DataRow tdrModelo)
        {
            RevisarInformacionEOSTipoDevengado(ref tdrModelo);
            RevisarInformacionEOSRetencion(ref tdrModelo);
        }

        /// <summary>
        /// Only for rows from the eos ledger that have a non-deductible base. The retention is
        /// recomputed on the deductible part as (baseimp − baseimpnd) × tipo_ret / 100, rounded to
        /// _nDecimalesRedondeo. For example, 1000 − 200 = 800 at 15 gives 120.00.
        /// </summary>
        private void RevisarInformacionEOSRetencion(ref DataRow tdrModelo)
        {
            if (Convert.ToBoolean(tdrModelo["eos"]))
            {
                decimal lnBaseRetencion = Convert.ToDecimal(tdrModelo["base_ret"]);

                // When baseimpnd is zero, the retention already returned by the query is kept
                // untouched. This is why rows zeroed for whole-invoice mode keep a retention of
                // zero.
                if (Convert.ToDecimal(tdrModelo["baseimpnd"]) != decimal.Zero)
                {
                    decimal lnRetencion = ((Convert.ToDecimal(tdrModelo["baseimp"]) - Convert.ToDecimal(tdrModelo["baseimpnd"])) * Convert.ToDecimal(tdrModelo["tipo_ret"])) / 100;
                    tdrModelo["retencio"] = FUNCTIONS._Round(lnRetencion, _nDecimalesRedondeo);
                }
            }
        }

        /// <summary>
        /// Sets the accrual flag from the eos type: DEDUCIBLE gives false and DEVENGADO gives true.
        /// Any other type leaves the grouped value as it was. DataRow column lookup here is
        /// case-insensitive, so "Devengado" addresses the "devengado" column.
        /// </summary>
        private void RevisarInformacionEOSTipoDevengado(ref DataRow tdrModelo)
        {
            int lnTipo = Convert.ToInt16(tdrModelo["tipoeos"]);
            switch (lnTipo)
            {
                case (int)TIPOS_EOS_AEAT.DEDUCIBLE:
                    tdrModelo["Devengado"] = false;
                    break;

                case (int)TIPOS_EOS_AEAT.DEVENGADO:
                    tdrModelo["Devengado"] = true;
                    break;
            }

        }
        #endregion

        #region Evidencias

        /// <summary>
        /// Returns the start date for cumulative figures. Agricultural companies asking for the
        /// current agricultural quarter get the stored start date when one exists. Otherwise the
        /// first quarter starts at _dFechaIni, and later quarters start on 1 January of
        /// _dFechaFin's year, so the range runs from the beginning of the year.
        /// </summary>
        private DateTime FechaInicial(bool tlTrimestreActualAgricola = false)
        {
            //Si el contribuyente ejerce actividades agrícolas, ganaderas, forestales o pesqueras y solamente una parte de la actividad es en régimen de estimación objetiva, el resto de operaciones se declararán en el apartado  “V – Otras operaciones del periodo” o si son en modulos, en el apartado “VI - Actividades agrícolas, ganaderas, forestales o pesqueras: operaciones en módulos”.
            if ((_lRegimenActividadAgriculturaGanaderiaPesca && tlTrimestreActualAgricola) && _dFechaInicialAgriculturaGanaderiaPesca != null)
            {
                return Convert.ToDateTime(_dFechaInicialAgriculturaGanaderiaPesca);
            }


            if (_Periodo == (int)TRIMESTRES.TRIMESTRE1)
            {
                return _dFechaIni;
            }
            else
            {
                return new DateTime(_dFechaFin.Year, (int)MESES.ENERO, (int)DIAS_MESES.PRIMER_DIA_MES);
            }
        }

        #endregion

        #region Visual
        /// <summary>
        /// Collapses the query rows to one row per company, invoice, account and year. The amount
        /// bases are summed and the other columns take the group maximum, so for booleans the
        /// result is true if any line is true. For example, two lines of invoice F1 with baseimp
        /// 100 and 50 become one row with 150.
        /// </summary>
        private void AgruparInformacion(ref DataTable tdtModelo)
        {
            DataTable ldtInformacionAgrupada = new DataTable();

            // The optional columns are probed first, because the loaders do not all select eosnet,
            // periodoanterior or the retention columns. A missing column then yields a default
            // instead of a lookup failure.
            bool llEosNet = tdtModelo.Columns.Contains("eosnet");
            // Whether retention columns are taken depends only on the first row's irpf value. The
            // caller must pass a table whose rows are all of one kind.
            bool llRetencion = (tdtModelo.Rows.Count > 0 && tdtModelo.Columns.Contains("irpf") ? Convert.ToBoolean(tdtModelo.Rows[0]["irpf"]) : false);
            bool llPeriodoAnterior = tdtModelo.Columns.Contains("periodoanterior");

            #region Agrupamos informacion por factura, tipo y ejercicio

            // The input must contain string columns EMPRESA, NUMFRA, CUENTA and EJERCICIO. A null
            // or DBNull operacion or asiento counts as 0. Columns not listed, such as fecha,
            // baseex or liq_op from the loaders without invoices, do not survive into the grouped
            // table. Fields such as iva, porcen_iva and liq_op come out as fixed zeros or false.
            ldtInformacionAgrupada = tdtModelo.AsEnumerable()
                .OrderBy(gInformacion => gInformacion.Field<string>("EMPRESA"))
                .ThenBy(gInformacion => gInformacion.Field<string>("NUMFRA"))
                .GroupBy(gInformacion => new { empresa = gInformacion.Field<string>("EMPRESA"), numfra = gInformacion.Field<string>("NUMFRA"), cuenta = gInformacion.Field<string>("CUENTA"), ejercicio = gInformacion.Field<string>("EJERCICIO") })
                
                .Select(gnAgrupado => new
                {
                    
                    ejercicio = gnAgrupado.Key.ejercicio,
                    empresa = gnAgrupado.Key.empresa,
                    numfra = gnAgrupado.Key.numfra,
                    cuenta = gnAgrupado.Key.cuenta,
                    t_registro = gnAgrupado.Max(max => max.Field<string>("t_registro")),
                    tipo_conf = 0,
                    
                    tipo_iva = gnAgrupado.Max(max => max.Field<string>("tipo_iva")),
                    porcen_iva = 0,
                    iva = 0,
                    tipoeos = gnAgrupado.Max(max => max.Field<int>("tipoeos")),
                    baseimp = gnAgrupado.Sum(sum => sum.Field<decimal>("baseimp")),
                    baseimpde = gnAgrupado.Sum(sum => sum.Field<decimal>("baseimpde")),
                    baseimpnd = gnAgrupado.Sum(sum => sum.Field<decimal>("baseimpnd")),
                    excluir = gnAgrupado.Max(max => max.Field<bool>("excluir")),
                    codigo_ret = llRetencion ? gnAgrupado.Max(max => max.Field<string>("codigo_ret")) : string.Empty,
                    tipo_ret = llRetencion ? gnAgrupado.Max(max => max.Field<decimal>("tipo_ret")) : decimal.Zero,
                    base_ret = llRetencion ? gnAgrupado.Max(max => max.Field<decimal>("base_ret")): decimal.Zero,
                    retencio = llRetencion ? gnAgrupado.Max(max => max.Field<decimal>("retencio")) : decimal.Zero,
                    modo_ret = llRetencion ? gnAgrupado.Max(max => max.Field<int>("modo_ret")) : 0,
                    eos = gnAgrupado.Max(max => max.Field<bool>("eos")),
                    eosnet = llEosNet ? gnAgrupado.Max(max => max.Field<bool>("eosnet")) : false,
                    irpf = llRetencion ? gnAgrupado.Max(max => max.Field<bool>("irpf")) : false,
                    operacion = gnAgrupado.Max(max => max.Field<object>("operacion") != null ? max.Field<int>("operacion") : 0),
                    asiento = gnAgrupado.Max(max => max.Field<object>("asiento") != null ? max.Field<int>("asiento") : 0),
                    liq_op = 0,
                    comunitari = false,
                    proaplicar = false,
                    devengado = gnAgrupado.Max(max => max.Field<bool>("devengado")),
                    comunita_c = false,
                    devolucion = false,
                    anual = gnAgrupado.Max(max => max.Field<bool>("anual")),
                    periodoanterior = llPeriodoAnterior ? gnAgrupado.Max(max => max.Field<bool>("periodoanterior")) : false,
                    pronodeduc = false,
                    nodevengocuotaendebito = false
                })
                .__CopyToDataTable();
            #endregion

            // The caller's table is disposed and the ref is repointed to a copy of the grouped
            // result. The caller must not keep other references to the original table.
            FUNCTIONS._DisposeDatatable(tdtModelo);
            tdtModelo = ldtInformacionAgrupada.Copy();
            FUNCTIONS._DisposeDatatable(ldtInformacionAgrupada);
        }
        #endregion
        #region Validaciones
        /// <summary>
        /// Looks for a main activity with the agricultural/fishing key among the territory
        /// activities, falling back to the company's. When one is found it also fixes the
        /// agricultural start date for the current period.
        /// </summary>
        private void RegimenActividadAgriculturaGanaderiaPesca()
        {
            IEnumerable<Empresa.ActividadesModelo.ActividadModelo> loRegimenACuentaga = ActividadesTC_Canarias()._Items.Where(act => act._Actividad == (int)TIPOS_ACTIVIDAD.ACTIVIDAD && act._Clave == (int)CLAVE_ACTIVIDAD.AGRICOLA_PESCA);
            _lRegimenActividadAgriculturaGanaderiaPesca = loRegimenACuentaga is not null && loRegimenACuentaga.Count() > 0;

            if (_lRegimenActividadAgriculturaGanaderiaPesca)
            {
                RevisarFechaInicialAgriculturaGanaderiaPesca();
            }
        }

        /// <summary>
        /// Builds a select-list item of the form IIF(MAX(NVL(ig.liq_op, ie.liq_op)) &lt;&gt; p1 AND
        /// ... &lt;&gt; pn, true, false) AS periodoanterior, in the SQL dialect of the DB helpers.
        /// It is true when the grouped period matches none of Ini..Fin. The trailing comma is
        /// required because the caller concatenates the next column straight after it.
        /// </summary>
        private string SqlPeriodoAnterior()
        {
            string lcPeriodoAnterior = string.Empty;
            if (_lRegimenActividadAgriculturaGanaderiaPesca && _dFechaInicialAgriculturaGanaderiaPesca != null)
            {
                int lnLiquidacionIni = (int)INDICES_TABLAS_LISTADOS.I_0;
                int lnLiquidacionFin = (int)INDICES_TABLAS_LISTADOS.I_0;

                PeriodosLiquidacion(ref lnLiquidacionIni, ref lnLiquidacionFin);
                string lcWherePeriodos = string.Empty;
                for (int lnPeriodoActual = lnLiquidacionIni; lnPeriodoActual <= lnLiquidacionFin; lnPeriodoActual++)
                {
                    if (!string.IsNullOrWhiteSpace(lcWherePeriodos))
                    {
                        lcWherePeriodos += " AND ";
                    }
                    // Each period in the range adds one inequality, joined with AND. A range of
                    // 1..3 therefore produces three conditions, and a single period produces just
                    // one.
                    lcWherePeriodos += string.Concat("MAX(", DB.SQLNvl("ig.liq_op", "ie.liq_op"), ") <> ", DB.SQLString(lnPeriodoActual));
                }
                // Without the agricultural date this falls through to a constant false column, so
                // the periodoanterior column always exists for AgruparInformacion to read.
                lcPeriodoAnterior = string.Concat(DB.SQLIif(lcWherePeriodos, DB.SQLTrue(), DB.SQLFalse()), " AS ", "periodoanterior", ",");
            }
            else
            {
                lcPeriodoAnterior = string.Concat(DB.SQLFalse(), " AS ", "periodoanterior", ",");
            }
            return lcPeriodoAnterior;
        }

        /// <summary>
        /// Variant for entries without an invoice. It marks the row as a previous period when its
        /// latest entry date is before the agricultural start date, and otherwise emits a constant
        /// false column.
        /// </summary>
        private string SqlPeriodoAnteriorSinFactura()
        {
            string lcPeriodoAnterior = string.Empty;
            if (_lRegimenActividadAgriculturaGanaderiaPesca && _dFechaInicialAgriculturaGanaderiaPesca != null)
            {
                
                lcPeriodoAnterior = string.Concat(DB.SQLIif(string.Concat("MAX(a.", "fecha", ") < ", DB.SQLString(_dFechaInicialAgriculturaGanaderiaPesca)), DB.SQLTrue(), DB.SQLFalse()), " AS ", "periodoanterior", ",");
            }
            else
            {
                lcPeriodoAnterior = string.Concat(DB.SQLFalse()," AS ", "periodoanterior", ",");
            }
            return lcPeriodoAnterior;
        }

        /// <summary>
        /// Same comparison for the retention loader, using the retention line's date r.fecha. It
        /// keeps the trailing comma the SELECT in _IRPFDevengado expects.
        /// </summary>
        private string SqlPeriodoAnteriorIRPF()
        {
            string lcPeriodoAnterior = string.Empty;
            if (_lRegimenActividadAgriculturaGanaderiaPesca && _dFechaInicialAgriculturaGanaderiaPesca != null)
            {
                lcPeriodoAnterior = string.Concat(DB.SQLIif(string.Concat("MAX(r.", "fecha", ") < ", DB.SQLString(_dFechaInicialAgriculturaGanaderiaPesca)), DB.SQLTrue(), DB.SQLFalse()), " AS ", "periodoanterior", ",");
            }
            else
            {
                lcPeriodoAnterior = string.Concat(DB.SQLFalse(), " AS ", "periodoanterior", ",");
            }
            return lcPeriodoAnterior;
        }
        /// <summary>
        /// For agricultural companies the accrued-sales filter is narrowed to the end period alone.
        /// The flag is set and cleared around the call, so later callers get the normal range
        /// again.
        /// </summary>
        private string WhereLiquidacionLiquidacionAgricola()
        {
            string lcWhereFechaActual = " ";
            if (_lRegimenActividadAgriculturaGanaderiaPesca)
            {
                _lSoloOperacionesPeriodoActual = true;
                lcWhereFechaActual = _WhereLiquidacionFecha();
                _lSoloOperacionesPeriodoActual = false;
            }
            else
            {
                lcWhereFechaActual = _WhereLiquidacionFecha();
            }

            return lcWhereFechaActual;
        }

        /// <summary>
        /// Adds one warning incidence for the retention details calculated on the whole invoice. It
        /// never blocks generation, because it returns true whether or not warnings were added.
        /// </summary>
        private bool ValidarModoRetenciones()
        {
            var lstIncidenciasRetenciones = _lstDetalleRegistrosFiscales.Where(r => r._DatosRetencion != null && r._DatosRetencion._Modo == (int)TIPOS_MODO_RETENCION.TODAS_FACTURAS).ToList();
            if (lstIncidenciasRetenciones is not null && lstIncidenciasRetenciones.Count > 0)
            {
                _AddIncidencias(lstIncidenciasRetenciones, TipoValidacion.Aviso, TipoIncidenciaModelo.RetencionVentaSobreTotalFactura);
            }
            return true;
        }
        #endregion

        #region Business
        /// <summary>
        /// When an earlier declaration of the year shows a positive box07, the difference box07 −
        /// box16 is added to box05. For example, box07 300 and box16 50 add 250, while a box07 of
        /// zero or less adds nothing.
        /// </summary>
        private void Business_PreviousPeriodsTotalPaymentsMinusLoanPayments(HistoricoModelo.Generacion toDeclaracionAnterior, ref decimal tnBox05)
        {
            decimal lnResultadoEnCampo07 = _ConvertToDecimalNVL(_ValorResultadosDeclaracion(toDeclaracionAnterior._Calculations, "box07"));
            decimal lnResultadoEnCampo16 = _ConvertToDecimalNVL(_ValorResultadosDeclaracion(toDeclaracionAnterior._Calculations, "box16"));

            if (lnResultadoEnCampo07 > decimal.Zero)
            {
                decimal lnRecuperacionPago = lnResultadoEnCampo07 - lnResultadoEnCampo16;
                if (lnRecuperacionPago != decimal.Zero)
                {
                    tnBox05 = tnBox05 + lnRecuperacionPago;
                }
            }
        }

        /// <summary>
        /// Adds the positive box19 of a complementary declaration to box18. Non-complementary
        /// declarations are ignored even when a caller passes them.
        /// </summary>
        private void Business_ReSubmissionTotalPayments(HistoricoModelo.Generacion toDeclaracionAnterior, ref decimal tnBox18)
        {
            if (!toDeclaracionAnterior._Complementaria)
            {
                return;
            }

            decimal lnResultadoEnCampo19 = _ConvertToDecimalNVL(_ValorResultadosDeclaracion(toDeclaracionAnterior._Calculations, "box19"));

            if (lnResultadoEnCampo19 > decimal.Zero)
            {
                tnBox18 = tnBox18 + lnResultadoEnCampo19;
            }

        }

        #endregion

        #region Descripcion operacion
        /// <summary>
        /// Matches the eos type of a fiscal record, and a record without eos data never matches.
        /// </summary>
        private bool TipoEos(IRegistroFiscal toRegistroFiscal, int tnTipo)
        {
            return toRegistroFiscal._DatosEOS != null && toRegistroFiscal._DatosEOS._Tipo == tnTipo;
        }

        /// <summary>
        /// Classifies an income record. With both the VAT type and the invoice blank, an accrued
        /// eos entry or a "RECC_DEV" record is income without an invoice. With both present, it is
        /// a sale under the agricultural or the general regime according to the company flag. Mixed
        /// cases return NoDefinida.
        /// </summary>
        private eOperacionFiscal DescripcionOperacionIngreso(IRegistroFiscal toRegistroFiscal)
        {
            eOperacionFiscal leOperacion = eOperacionFiscal.NoDefinida;
            if (string.IsNullOrWhiteSpace(toRegistroFiscal._TipoIVA) && string.IsNullOrWhiteSpace(toRegistroFiscal._Factura))
            {
                if (TipoEos(toRegistroFiscal, (int)TIPOS_EOS_AEAT.DEVENGADO) || toRegistroFiscal._TipoRegistro == "RECC_DEV")
                {
                    return eOperacionFiscal.IngresosSinFactura;
                }
            }

            if (!string.IsNullOrWhiteSpace(toRegistroFiscal._TipoIVA) && !string.IsNullOrWhiteSpace(toRegistroFiscal._Factura))
            {
                if (TipoEos(toRegistroFiscal, (int)TIPOS_EOS_AEAT.DEVENGADO) || toRegistroFiscal._TipoRegistro == "RECC_DEV")
                {
                    if (_lRegimenActividadAgriculturaGanaderiaPesca)
                    {
                        return eOperacionFiscal.VentasREAGyP;
                    }
                    else
                    {
                        return eOperacionFiscal.VentasRegimenGeneral;
                    }
                }
            }

            return leOperacion;
        }

        /// <summary>
        /// Classifies an expense record the same way. Blank VAT type and invoice with a deductible
        /// eos entry give expenses without an invoice. Both present with a deductible entry or
        /// "RECC_DED" give current purchases, and anything else is NoDefinida.
        /// </summary>
        private eOperacionFiscal DescripcionOperacionGasto(IRegistroFiscal toRegistroFiscal)
        {
            eOperacionFiscal leOperacion = eOperacionFiscal.NoDefinida;
            if (string.IsNullOrWhiteSpace(toRegistroFiscal._TipoIVA) && string.IsNullOrWhiteSpace(toRegistroFiscal._Factura))
            {
                if (TipoEos(toRegistroFiscal, (int)TIPOS_EOS_AEAT.DEDUCIBLE))
                {
                    return eOperacionFiscal.GastosSinFactura;
                }
            }

            if (!string.IsNullOrWhiteSpace(toRegistroFiscal._TipoIVA) && !string.IsNullOrWhiteSpace(toRegistroFiscal._Factura))
            {
                if (TipoEos(toRegistroFiscal, (int)TIPOS_EOS_AEAT.DEDUCIBLE) || toRegistroFiscal._TipoRegistro == "RECC_DED")
                {
                    return eOperacionFiscal.ComprasBBySSCorrientes;
                }
            }

            return leOperacion;
        }

        /// <summary>
        /// Uses the same rules as the expense classification, returning expenses without an invoice
        /// or current purchases for deductible eos records and NoDefinida otherwise.
        /// </summary>
        private eOperacionFiscal DescripcionOperacionIRPF(IRegistroFiscal toRegistroFiscal)
        {
            eOperacionFiscal leOperacion = eOperacionFiscal.NoDefinida;

            if (string.IsNullOrWhiteSpace(toRegistroFiscal._TipoIVA) && string.IsNullOrWhiteSpace(toRegistroFiscal._Factura))
            {
                if (TipoEos(toRegistroFiscal, (int)TIPOS_EOS_AEAT.DEDUCIBLE))
                {
                    return eOperacionFiscal.GastosSinFactura;
                }
            }

            if (!string.IsNullOrWhiteSpace(toRegistroFiscal._TipoIVA) && !string.IsNullOrWhiteSpace(toRegistroFiscal._Factura))
            {
                if (TipoEos(toRegistroFiscal, (int)TIPOS_EOS_AEAT.DEDUCIBLE) || toRegistroFiscal._TipoRegistro == "RECC_DED")
                {
                    return eOperacionFiscal.ComprasBBySSCorrientes;
                }

            }

            return leOperacion;
        }
        #endregion

        #region Consultas


        /// <summary>
        /// Produces the liquidation-period range used by every WHERE builder. In quarterly mode the
        /// end is _Periodo and the start is I_1, or for agricultural companies one less than the
        /// incoming end. In monthly mode the quarter's months are used, and non-agricultural
        /// companies have the start reset to I_1. For example, monthly quarter 2 gives I_1..June,
        /// so the figures accumulate from the start of the year.
        /// </summary>
        private void PeriodosLiquidacion(ref int tnLiquidacionIni, ref int tnLiquidacionFin)
        {
            if (_lTrimestral)
            {
                if (!_lRegimenActividadAgriculturaGanaderiaPesca)
                {
                    tnLiquidacionIni = (int)INDICES_TABLAS_LISTADOS.I_1;
                }
                else
                {
                    // The start depends on the tnLiquidacionFin value passed in. Callers in this
                    // class pass I_0, so the start normally becomes I_1.
                    tnLiquidacionIni = tnLiquidacionFin > (int)INDICES_TABLAS_LISTADOS.I_1? tnLiquidacionFin -1: (int)INDICES_TABLAS_LISTADOS.I_1;
                }

                int lnLiquiacionFin = _Periodo;
                tnLiquidacionFin = lnLiquiacionFin; 
            }
            else
            {
                //Si es mensual se buscan los periodos a liquidar 
                PeriodosLiquidacionMensualDelTrimestre(_Periodo, ref tnLiquidacionIni, ref tnLiquidacionFin);
                if (!_lRegimenActividadAgriculturaGanaderiaPesca)
                {
                    tnLiquidacionIni = (int)INDICES_TABLAS_LISTADOS.I_1;
                }
            }
        }

        /// <summary>
        /// Expands a quarter into its first and last month. Any value other than quarters 2-4,
        /// including I_0, falls to January..March.
        /// </summary>
        private void PeriodosLiquidacionMensualDelTrimestre(int tnTrimestre, ref int tnLiquidacionIni, ref int tnLiquidacionFin)
        {
            //Si es mensual se busca según el periodo a liquidar 

            switch (tnTrimestre)
            {
                case (int)TRIMESTRES.TRIMESTRE2:
                    tnLiquidacionIni = (int)MESES.ABRIL;
                    tnLiquidacionFin = (int)MESES.JUNIO;
                    break;
                case (int)TRIMESTRES.TRIMESTRE3:
                    tnLiquidacionIni = (int)MESES.JULIO;
                    tnLiquidacionFin = (int)MESES.SEPTIEMBRE;
                    break;
                case (int)TRIMESTRES.TRIMESTRE4:
                    tnLiquidacionIni = (int)MESES.OCTUBRE;
                    tnLiquidacionFin = (int)MESES.DICIEMBRE;
                    break;
                default:
                    tnLiquidacionIni = (int)MESES.ENERO;
                    tnLiquidacionFin = (int)MESES.MARZO;
                    break;
            }
        }

        /// <summary>
        /// Checks the eos table for at least one company row within the consolidated companies and
        /// the chosen years. A failed query and an empty result both give false.
        /// </summary>
        private bool HayRegistrosEOS()
        {
            DataTable ldtDatosEOS = new DataTable();

            bool llCorrecto = DB.SQLExecEjer("SELECT empresa FROM [multiples_ejercicios].dbo.eos WHERE " + EW_GLOBAL._Consolida("Empresa") + " GROUP BY empresa", ref ldtDatosEOS, _cEjercicios);
            bool llRecordCount = ldtDatosEOS.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(ldtDatosEOS);

            return llCorrecto && llRecordCount;
        }

        /// <summary>
        /// Uses the activities configured for the territory and falls back to the company-wide list
        /// when that list is empty.
        /// </summary>
        private Empresa.ActividadesModelo ActividadesTC_Canarias()
        {
            Empresa.ActividadesModelo loActividadesModeloEspecifico = _ActividadesTerritorio();

            if (loActividadesModeloEspecifico.Count() == (int)INDICES_TABLAS_LISTADOS.I_0)
            {
                loActividadesModeloEspecifico = _oEmpresa._ActividadesModelos;
            }

            return loActividadesModeloEspecifico;
        }
        #endregion

        #region Prevalidar el modelo
        /// <summary>
        /// Collects warnings instead of stopping. Execution mode skips every check. A missing main
        /// activity, or the absence of eos data, adds a message and makes the result false.
        /// Messages go to _lstMensajes_Informativos for the caller to show.
        /// </summary>
        private bool PrevalidateModel(bool tlExecute)
        {
            if (tlExecute)
            {
                return true;
            }

            bool llCorrecto = true;
            bool llEos = true;
            List<string> lcErrores = new List<string>();

            string lcContinuar = Environment.NewLine + Environment.NewLine + "¿Desea continuar con la generación del modelo?";

            llEos = HayRegistrosEOS();

            Empresa.ActividadesModelo loActividades = ActividadesTC_Canarias();

            //Si no ha informado la actividad principal lanzar un aviso indicando que se acumularan en I
            if (loActividades.Count() == (int)INDICES_TABLAS_LISTADOS.I_0
                || loActividades._Items.Where(act => act._Actividad == (int)TIPOS_ACTIVIDAD.ACTIVIDAD).Count() == (int)INDICES_TABLAS_LISTADOS.I_0)
            {
                // The "continue?" question is appended here only when eos data exists. Otherwise
                // the second message carries it, so the question appears once.
                lcErrores.Add("No ha informado actividad principal para la empresa y todas las operaciones se acumularán en apartado ‘I - Actividades económicas distintas de las agrícolas, ganaderas, forestales o pesqueras'." + (llEos ? lcContinuar : string.Empty));
                llCorrecto = false;
            }

            //Si en Asientos no tiene datos de EOS informar validacion: No se consignaran .....
            if (!llEos)
            {
                lcErrores.Add("No se han registrado datos para los libros de ingresos y gastos en los asientos por lo que no se enviarán importes de gastos, ingresos y retenciones al modelo ." + lcContinuar);
                llCorrecto = false;
            }
            if (lcErrores.Count() > (int)INDICES_TABLAS_LISTADOS.I_0)
            {
                _lstMensajes_Informativos.AddRange(lcErrores);
            }

            return llCorrecto;
        }

        /// <summary>
        /// WHERE fragment on the eos table's own liquidation period, e.liq_op. A range 1..3 gives "
        /// AND ( e.liq_op &gt;= '1' AND e.liq_op &lt;= '3')", with the values in whatever form
        /// DB.SQLString renders. Equal bounds or the current-period-only flag give a single
        /// equality.
        /// </summary>
        private string WhereLiquidacionEOS()
        {
            string lcWhereFechaActual = string.Empty;
            string lcWherePeriodoAnterior = string.Empty;
            int lnLiquidacionIni = (int)INDICES_TABLAS_LISTADOS.I_0;
            int lnLiquidacionFin = (int)INDICES_TABLAS_LISTADOS.I_0;

            PeriodosLiquidacion(ref lnLiquidacionIni, ref lnLiquidacionFin);

            if (lnLiquidacionIni == lnLiquidacionFin || _lSoloOperacionesPeriodoActual)
            {
                lcWhereFechaActual = string.Concat(" e.", "liq_op", " = ", DB.SQLString(lnLiquidacionFin));
            }
            else
            {

                lcWhereFechaActual = string.Concat(" e.", "liq_op", " >= ", DB.SQLString(lnLiquidacionIni),
                    " AND e.", "liq_op", " <= ", DB.SQLString(lnLiquidacionFin));
            }

            // With a split fiscal year the period numbers repeat across years, so the liquidation
            // year must also equal _Ejercicio.
            if (_lEjercicio_Partido)
            {
                lcWhereFechaActual = string.Concat("(", lcWhereFechaActual, " AND e.", "ejerliq_op", " = ", DB.SQLString(_Ejercicio), ")");
            }

            lcWhereFechaActual = " AND (" + lcWhereFechaActual + ")";

            return lcWhereFechaActual;
        }

        protected override bool _PreValidateModel(bool tlExecute)
        {

            // The base validation runs first, but when the global "wl_eos" option is off the
            // method returns false with its own error whatever the base said.
            bool llCorrecto = base._PreValidateModel(tlExecute);

            //Si hay trabajado en asientos no tiene activado ‘Trabarjar con Libro Registro de Ingresos y Gastos’: Aparecera como obligatorio.

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_eos")))
            {
                _Mensaje_Error = "Es necesario tener activada la opción en el mantenimiento de empresa 'Trabajar con Libro Registro de Ingresos y Gastos’.";
                return false;
            }

            // The && skips the activity and eos checks when the base validation already failed.
            llCorrecto = llCorrecto && PrevalidateModel(tlExecute);

            return llCorrecto;
        }

        /// <summary>
        /// Configuration prevalidation always succeeds for this model and leaves tcErrores and
        /// tstErrores untouched.
        /// </summary>
        protected override bool _PreValidateModelConfiguracion(bool tlExecute, ref string tcErrores, System.Collections.Generic.List<string> tstErrores)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Must run before any loader, because the agricultural flag drives the period range, the
        /// SQL fragments and whether the deductible loaders run at all.
        /// </summary>
        protected override bool _LoadConfiguracion()
        {
            RegimenActividadAgriculturaGanaderiaPesca();
            return true;
        }

        /// <summary>
        /// The agricultural start date depends on _dFechaIni and _NumeroPeriodo, so it is
        /// recomputed after the base class has set the new period.
        /// </summary>
        protected override void _PeriodoLiquidacion()
        {
            base._PeriodoLiquidacion();
            RevisarFechaInicialAgriculturaGanaderiaPesca();
        }

        /// <summary>
        /// The first period never gets a start date, so no rows there can be flagged as
        /// previous-period. Later periods of agricultural companies use the period's start date as
        /// the cut-off.
        /// </summary>
        private void RevisarFechaInicialAgriculturaGanaderiaPesca()
        {
            if (_lRegimenActividadAgriculturaGanaderiaPesca && _NumeroPeriodo != "1")
            {
                _dFechaInicialAgriculturaGanaderiaPesca = _dFechaIni;
            }
            else
            {
                _dFechaInicialAgriculturaGanaderiaPesca = null;
            }
        }

        protected override string _MensajeSinPeriodos()
        {
            if (string.IsNullOrWhiteSpace(_cMensajeSinPeriodos))
            {
                return base._MensajeSinPeriodos();
            }
            else
            {
                return _cMensajeSinPeriodos;
            }
        }
        public override string _MensajeNingunPeriodoLiquidado()
        {
            return String.Format("No hay ningún periodo de {0}/IRPF liquidado.", _cIVA);
        }

        /// <summary>
        /// Takes the base period list and decides between quarterly and monthly mode. In monthly
        /// mode it returns the derived quarter rows instead. The message is cleared first, so a
        /// message left from an earlier query is not shown.
        /// </summary>
        protected override DataTable _ConsultarPeriodos()
        {
            DataTable tdtPeriodos = base._ConsultarPeriodos();
            _cMensajeSinPeriodos = string.Empty;
            if (_lEjercicio_Partido)
            {
                // Rows are kept when their start or end date falls inside the global filter dates.
                // When none match, the unfiltered table is kept.
                DateTime ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                DateTime ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                //Filtramos los que esten entre las fechas del filtro
                IEnumerable<DataRow> loTablaFiltrada = tdtPeriodos.AsEnumerable().Where(row => (row.Field<DateTime>("fechaini") >= ldPeriodoIni && row.Field<DateTime>("fechaini") <= ldPeriodoFin) || (row.Field<DateTime>("fechafin") >= ldPeriodoIni && row.Field<DateTime>("fechafin") <= ldPeriodoFin));

                if (loTablaFiltrada is not null && loTablaFiltrada.Count() > 0)
                {
                    tdtPeriodos = loTablaFiltrada.__CopyToDataTable();
                }
                // With a split year, fewer than 12 periods is taken as quarterly. Otherwise the
                // mode is quarterly only when the count equals TRIMESTRE4.
                _lTrimestral = tdtPeriodos.Rows.Count < 12;
            }
            else
            {
                _lTrimestral = tdtPeriodos.Rows.Count == (int)TRIMESTRES.TRIMESTRE4;
            }

            if (_lTrimestral)
            {
                return tdtPeriodos;
            }
            else
            {
                // The monthly table is kept aside before being replaced by the quarter table,
                // which then feeds the period list.
                _dPeriodosIVA = tdtPeriodos;
                return PeriodosTrimestral(ref tdtPeriodos);
            }
        }

        /// <summary>
        /// Loaders run in sequence and the &amp;&amp; chain stops at the first failed query.
        /// Agricultural companies skip both deductible loaders, so they contribute only accrued and
        /// withholding records.
        /// </summary>
        protected override bool _ExecuteLoadData()
        {
            bool llCorrecto = true;
            if (!_lRegimenActividadAgriculturaGanaderiaPesca)
            {
                llCorrecto = _Deducible();
                llCorrecto = llCorrecto && _DeducibleSinFactura();
            }
            // Each loader appends its own records through _DataTableToRegistrosFiscales, so the
            // loader order decides the order of the records.
            llCorrecto = llCorrecto && _Devengado();
            llCorrecto = llCorrecto && _DevengadoSinFactura();
            llCorrecto = llCorrecto && _IRPFDevengado();
            return llCorrecto;
        }
        protected override void _SourceEntriesDataFechaTransaccion(IRegistroFiscal toRegistroFiscal, Interficies.IItem toItem)
        {
            //Cuando es del periodo anterior y es agricultura la fecha de transaccion se pone a FechaInicial, para calcular devengado o deducido
            if (_dFechaPeriodoAnterior != null && toRegistroFiscal._PeriodoAnterior)
            {
                // Records flagged as belonging to a previous period get that date as their
                // transaction date, replacing the one the base class assigned.
                toItem._TransactionTaxDate = Convert.ToDateTime(_dFechaPeriodoAnterior);
            }
        }

        /// <summary>
        /// Sums two values from the stored declarations of the current year and hands them to the
        /// business object. Earlier periods feed box05, and complementary declarations of the same
        /// period feed box18. It returns true whatever the base call returned.
        /// </summary>
        protected override bool _BusinessCuotasPeriodoAnterior()
        {

            base._BusinessCuotasPeriodoAnterior();

            if (_Business != null)
            {
                #region Parametros

                decimal toBox05 = new decimal(), toBox18 = new decimal(); // Parámetros
                int lnEjercicio = Convert.ToInt16(_Ejercicio);
                foreach (HistoricoModelo.Generacion loHistoricoModelo in _HistoricoModelo._Items)
                {
                    if (loHistoricoModelo._Ejercicio == lnEjercicio)
                    {
                        // Only periods strictly before the current one add to box05, so
                        // regenerating a period never counts its own earlier submissions there.
                        if (_Periodo > loHistoricoModelo._Periodo)
                        {
                            Business_PreviousPeriodsTotalPaymentsMinusLoanPayments(loHistoricoModelo, ref toBox05);
                        }

                        if (loHistoricoModelo._Complementaria && loHistoricoModelo._Periodo == _Periodo)
                        {
                            Business_ReSubmissionTotalPayments(loHistoricoModelo, ref toBox18);
                        }
                    }
                }
                #endregion
                #region Asignar parámetros
                // With _lNoOptionalData every value is written, zero included. Otherwise a zero
                // total is left out, so the property keeps whatever value it already had.
                bool llValorBusiness = false; //si es todos los datos no se evalua

                if (_lNoOptionalData)
                {
                    llValorBusiness = true;
                }
                else
                {
                    llValorBusiness = toBox05 != decimal.Zero;
                }

                if (llValorBusiness)
                {
                    _Business._PreviousPeriodsTotalPaymentsMinusLoanPayments = toBox05;
                }

                llValorBusiness = false; //si es todos los datos no se evalua

                if (_lNoOptionalData)
                {
                    llValorBusiness = true;
                }
                else
                {
                    llValorBusiness = toBox18 != decimal.Zero;
                }

                if (llValorBusiness)
                {
                    _Business._ReSubmissionTotalPayments = toBox18;
                }
                #endregion
            }
            return true;
        }

        /// <summary>
        /// Retention data wins over everything else. After that, income rules are tried, and only
        /// when they give NoDefinida is the expense result returned, which may itself be
        /// NoDefinida.
        /// </summary>
        protected override eOperacionFiscal _DescripcionOperacion(IRegistroFiscal toRegistroFiscal)
        {
            eOperacionFiscal leDescripcion = eOperacionFiscal.NoDefinida;

            if (toRegistroFiscal._DatosRetencion != null)
            {
                return eOperacionFiscal.Withholding;
            }

            //Ingresos
            leDescripcion = DescripcionOperacionIngreso(toRegistroFiscal);
            if (leDescripcion != eOperacionFiscal.NoDefinida)
            {
                return leDescripcion;
            }

            //Gastos
            leDescripcion = DescripcionOperacionGasto(toRegistroFiscal);

            return leDescripcion;
        }

        /// <summary>
        /// Composes the tax identifier from the operation, tax type, rate code, country and an
        /// accrual suffix. An accrued general-regime sale gives
        /// "ES.VentasRegimenGeneral_ES.IVANormal21ES.IVADev", and an expense without an invoice
        /// gives "ES.GastosSinFactura_ES.IRPFES.IRPFDed".
        /// </summary>
        protected override string _TaxUID(IRegistroFiscal toRegistroFiscal)
        {
            string lcTaxUID = "";
            string lcDescripcionOperacion = string.Empty;
            string lcTaxType = string.Empty;
            string lcTipoImpositivo = string.Empty;
            string lcTaxName = string.Empty;
            string lcCountry = string.Empty;

            eOperacionFiscal leDescripcion = _DescripcionOperacion(toRegistroFiscal);

            // Records the operation logic cannot classify get an empty identifier instead of a
            // partial one.
            if (leDescripcion == eOperacionFiscal.NoDefinida)
            {
                return "";
            }

            lcDescripcionOperacion = Convert.ToString(leDescripcion);

            switch (leDescripcion)
            {
                case eOperacionFiscal.ComprasBBySSCorrientes:
                case eOperacionFiscal.VentasRegimenGeneral:
                    lcTaxType = "IVA";
                    lcTipoImpositivo = "Normal21";

                    break;
                case eOperacionFiscal.VentasREAGyP:
                    lcTaxType = "IVA";
                    lcTipoImpositivo = "REAGyP105";
                    break;
                case eOperacionFiscal.GastosSinFactura:
                    lcTaxType = "IRPF";
                    break;
                case eOperacionFiscal.IngresosSinFactura:
                case eOperacionFiscal.Withholding:
                    lcTaxType = "IRPF";
                    if (_lRegimenActividadAgriculturaGanaderiaPesca)
                    {
                        lcTipoImpositivo = "REAGyP";
                    }
                    break;
            }

            // Only the accrued flag is checked, so every non-accrued record ends in "Ded".
            if (toRegistroFiscal._Devengado)
            {
                lcTaxName = "Dev";
            }
            else
            {
                lcTaxName = "Ded";
            }

            lcCountry = "ES";

            System.Text.StringBuilder Sb = new System.Text.StringBuilder();
            // The empty argument fills the exemption slot of the pattern. Operations without a
            // rate code, such as withholding outside the agricultural regime, collapse to "IRPF"
            // directly followed by "ES".
            Sb.AppendFormat("ES.{0}_ES.{1}{2}{3}{4}.{5}{6}", lcDescripcionOperacion, lcTaxType, lcTipoImpositivo, "", lcCountry, lcTaxType, lcTaxName);
            // <TaxAuthorityCountryRegion>_<DescripciónDeLaOperación>_<TaxType><TipoImpositivo><Exención><Pais>.<TaxType><TaxName>

            return Sb.ToString();
        }

        /// <summary>
        /// Reads cash-criterion input VAT rows whose payment date falls in the period and that
        /// match an eos entry by company, VAT entry and invoice. These rows go straight to fiscal
        /// records without the per-invoice grouping the eos loaders apply.
        /// </summary>
        protected override bool _CriterioCajaDeducible()
        {
            DataTable ldtRegistrosAsientosOS = new DataTable();
            string[] lcEjercicios = _EjerciciosConsulta();
            bool llEjecucionCorrecta = DB.SQLExecEjer(
             "SELECT 'RECC_ITDEV' As t_registro,'       ' "
             + " AS tipo_conf, i.empresa, i.cuenta, MAX(i.factura) AS numfra, i.tipo_iva, SUM(i.bimpo) AS bimpo, MAX(t.iva) AS porcen_iva , SUM(i.iva) AS iva, "
             + " MAX(t.recarg) AS porcen_rec, SUM(i.recargo) AS recargo, MAX(i.nomclavepg) AS nomclavepg, MAX(pro.cif) AS cif, MAX(pro.nombre) AS nombre, "
             + DB.SQLFalse() + " AS comunitari, MAX( " + DB.SQLNvl("pro.comunitari", DB.SQLFalse()) + ") AS comunita_c, " + DB.SQLFalse() + " AS devolucion,"
             + DB.SQLFalse() + " AS tratamientonacional, " + DB.SQLFalse() + " AS devengado,"
             + DB.SQLFalse() + " AS isp," + DB.SQLFalse() + " AS nosujeta," + DB.SQLBit("t.inmovil") + " AS servicio,"
             + DB.SQLBit("t.b_inv") + " AS bien_inv, MAX(t.tipo_imp) AS tipo_imp, MAX(ti.descrip) AS d_impuesto,"
             + DB.SQLBit("t.igic_impli") + " AS igic_impli, MAX(ti.por_real) AS por_real, "
             + DB.SQLFalse() + " AS critcaja,"
             + DB.SQLBit("i.proaplicar") + " AS proaplicar , " + DB.SQLBit("i.pronodeduc") + " AS pronodeduc"
             + ", MAX(a.numero) AS asiento, MAX(i.liq_op) AS liq_op "
             + ",  00"
             + " AS operacion "
             + "FROM " + DB.SQLDatabase("comunes", "ivacjsopor") + " i "
             + " INNER JOIN [multiples_ejercicios].dbo.eos e ON i.empresa = e.empresa "
             + " AND i.asi_iva = e.asiiva AND i.factura = e.factura "
             + " LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva"
             + " LEFT JOIN [multiples_ejercicios].dbo.proveed pro ON i.cuenta = pro.codigo"
             + " LEFT JOIN " + DB.SQLDatabase("comunes", "tiposimp") + " ti ON ti.codigo = t.tipo_imp"
             + " WHERE " + EW_GLOBAL._Consolida("i.Empresa")
             + " AND i.fechapago >= " + DB.SQLString(_dFechaIni)
             + " AND i.fechapago <= " + DB.SQLString(_dFechaFin)
             + " GROUP BY i.empresa, i.factura, i.cuenta, i.tipo_iva, i.asi, i.asi_iva "
             , ref ldtRegistrosAsientosOS, lcEjercicios
                );

            _DataTableToRegistrosFiscales(ldtRegistrosAsientosOS);
            return llEjecucionCorrecta;

        }

        /// <summary>
        /// Loads deductible eos lines that have an invoice, are not excluded and are not flagged
        /// non-deductible. They are joined to input VAT and VAT-exempt records for the account and
        /// liquidation period. Rows matching neither join have no liquidation period and fail the
        /// date filter.
        /// </summary>
        protected override bool _Deducible()
        {
            DataTable ldtEOSDed = new DataTable();
            bool llEjecucionCorrecta = DB.SQLExecEjer(
             "SELECT 'EOS_DED' As t_registro, " +
             " e.empresa "
             + ",MAX( " + DB.SQLNvl("ig.cuenta", "ie.cuenta") + ") AS cuenta "
             + ", e.factura AS numfra, e.asi, " // Declarar para mostrar en CDE
             + " 0 AS bimpo, "
             + " 0 AS iva, "
             + " 0 AS recargo, e.codiva AS tipo_iva " // No existen en context
             + ", MAX(e.tipo) AS tipoeos, MAX(e.baseimp) AS baseimp, MAX(e.baseimpde) AS baseimpde "
             + ", MAX(e.baseimpnd) AS baseimpnd, " + DB.SQLBit("e.excluir") + " AS excluir "
             + ",   '' AS codigo_ret, 0 AS tipo_ret, 0 AS base_ret, 0 AS retencio, 0 AS modo_ret "
             + ", " + DB.SQLTrue() + " AS eos, " + DB.SQLTrue() + " AS eosnet"
             + "," + DB.SQLFalse() + " AS irpf"
             + "," + DB.SQLFalse() + " AS comunitari, 0 AS comunita_c, " + DB.SQLFalse() + " AS devolucion"
             + "," + DB.SQLFalse() + " AS devengado"
             + "," + DB.SQLFalse() + " AS nosujeta, " + DB.SQLFalse() + " AS critcaja,"
             + DB.SQLFalse() + " AS anual,"
             + DB.SQLFalse() + " AS proaplicar,"
             + DB.SQLFalse() + " AS pronodeduc"
             + ", MAX(a.numero) AS asiento, MAX(a.operacion) AS operacion "
             + "FROM [multiples_ejercicios].dbo.eos e "
             + " LEFT JOIN [multiples_ejercicios].dbo.asientos a "
             + " ON a.empresa = e.empresa AND a.asi = e.asi"
             + " LEFT JOIN [multiples_ejercicios].dbo.ivasopor ig"
             + " ON ig.empresa = e.empresa AND ig.numfra = e.factura AND ig.asi = e.asiiva "
             + " LEFT JOIN [multiples_ejercicios].dbo.iva_exen ie"
             + " ON ie.empresa = e.empresa AND ie.factura = e.factura AND ie.cuenta = a.proveedor"
             + " AND ie.tipo = 1 "
             + " WHERE " + EW_GLOBAL._Consolida("e.Empresa")
             + " AND e.tipo = 0 AND e.factura != ''"
             + " AND e.excluir = " + DB.SQLFalse()
             + " AND e.pronodedu = " + DB.SQLFalse()
             + _WhereLiquidacionFecha()
             + " GROUP BY e.empresa, e.factura, e.codiva, e.linea, e.asi"
             , ref ldtEOSDed, _cEjercicios);

            // Grouping and the accrual fix run only when rows came back. An empty or failed result
            // still goes to _DataTableToRegistrosFiscales unchanged.
            if (ldtEOSDed != null && ldtEOSDed.Rows.Count > (int)INDICES_TABLAS_LISTADOS.I_0)
            {
                AgruparInformacion(ref ldtEOSDed);

                // Deductible rows default to devengado false, but a DEVENGADO eos type among them
                // is switched to true here.
                ldtEOSDed.AsEnumerable().ToList().ForEach((myrow) => RevisarInformacionEOSTipoDevengado(ref myrow));

            }


            _DataTableToRegistrosFiscales(ldtEOSDed);
            return llEjecucionCorrecta;

        }

        /// <summary>
        /// Loads accrued eos lines with an invoice, joined to output VAT and VAT-exempt records.
        /// Agricultural companies filter on the end period only and get the previous-period column
        /// computed in SQL.
        /// </summary>
        protected override bool _Devengado()
        {

            DataTable ldtEOSDev = new DataTable();
            bool llEjecucionCorrecta = DB.SQLExecEjer(
             "SELECT 'EOS_DEV' As t_registro, " +
             " e.empresa "
             + ", MAX( " + DB.SQLNvl("ig.cuenta", "ie.cuenta") + ") AS cuenta "
             + ", e.factura AS numfra, e.asi, " // Declarar para mostrar en CDE
             + " 0 AS bimpo, "
             + " 0 AS iva, "
             + " 0 AS recargo, e.codiva AS tipo_iva " // No existen en context
             + ", MAX(e.tipo) AS tipoeos, MAX(e.baseimp) AS baseimp, MAX(e.baseimpde) AS baseimpde "
             + ", MAX(e.baseimpnd) AS baseimpnd, " + DB.SQLBit("e.excluir") + " AS excluir "
             + ",   '' AS codigo_ret, 0 AS tipo_ret, 0 AS base_ret, 0 AS retencio, 0 AS modo_ret "
             + ", " + DB.SQLTrue() + " AS eos, " + DB.SQLTrue() + " AS eosnet"
             + "," + DB.SQLFalse() + " AS irpf"
             + "," + DB.SQLFalse() + " AS comunitari, 0 AS comunita_c, " + DB.SQLFalse() + " AS devolucion"
             + "," + DB.SQLTrue() + " AS devengado"
             + "," + DB.SQLFalse() + " AS nosujeta, " + DB.SQLFalse() + " AS critcaja,"
             + DB.SQLFalse() + " AS anual,"
             + DB.SQLFalse() + " AS proaplicar,"
             + DB.SQLFalse() + " AS pronodeduc,"
             + SqlPeriodoAnterior()
             + " MAX(a.numero) AS asiento, MAX(a.operacion) AS operacion "
             + "FROM [multiples_ejercicios].dbo.eos e "
             + " LEFT JOIN [multiples_ejercicios].dbo.asientos a "
             + " ON a.empresa = e.empresa AND a.asi = e.asi"
             + " LEFT JOIN [multiples_ejercicios].dbo.ivareper ig"
             + " ON ig.empresa = e.empresa AND ig.numfra = e.factura "
             + " LEFT JOIN [multiples_ejercicios].dbo.iva_exen ie"
             + " ON ie.empresa = e.empresa AND ie.factura = e.factura "
             + " AND ie.tipo = 2 "
             + " WHERE " + EW_GLOBAL._Consolida("e.Empresa")
             + " AND e.tipo = 1 AND e.factura != ''"
             + " AND e.excluir = " + DB.SQLFalse()
             + WhereLiquidacionLiquidacionAgricola()
             + " GROUP BY e.empresa, e.factura, e.codiva, e.linea, e.asi"
             , ref ldtEOSDev, _cEjercicios);

            if (ldtEOSDev != null && ldtEOSDev.Rows.Count > (int)INDICES_TABLAS_LISTADOS.I_0)
            {
                AgruparInformacion(ref ldtEOSDev);
            }


            _DataTableToRegistrosFiscales(ldtEOSDev);
            return llEjecucionCorrecta;

        }

        /// <summary>
        /// Builds the period filter on the two joined VAT tables. A row passes when either its
        /// input/output VAT line (ig) or its exempt line (ie) falls in the range. For example,
        /// range 1..3 yields " AND ((ig.liq_op &gt;= '1' AND ig.liq_op &lt;= '3') OR (ie.liq_op
        /// &gt;= '1' AND ie.liq_op &lt;= '3'))".
        /// </summary>
        protected override string _WhereLiquidacionFecha()
        {
            string lcWhereFechaActual = string.Empty;
            string lcWhereFechaAnterior = string.Empty;
            int lnLiquidacionIni = (int)INDICES_TABLAS_LISTADOS.I_0;
            int lnLiquidacionFin = (int)INDICES_TABLAS_LISTADOS.I_0;

            PeriodosLiquidacion(ref lnLiquidacionIni, ref lnLiquidacionFin);

            // A one-period range, or the current-period-only flag, reduces both sides to equality
            // with the end period.
            if (lnLiquidacionIni == lnLiquidacionFin || _lSoloOperacionesPeriodoActual)
            {
                lcWhereFechaActual = string.Concat(" ig.", "liq_op", " = ", DB.SQLString(lnLiquidacionFin));
                lcWhereFechaAnterior = string.Concat(" ie.", "liq_op", " = ", DB.SQLString(lnLiquidacionFin));
            }
            else
            {

                lcWhereFechaActual = string.Concat(" ig.", "liq_op", " >= ", DB.SQLString(lnLiquidacionIni),
                    " AND ig.", "liq_op", " <= ", DB.SQLString(lnLiquidacionFin));
                lcWhereFechaAnterior = string.Concat(" ie.", "liq_op", " >= ", DB.SQLString(lnLiquidacionIni),
                    " AND ie.", "liq_op", " <= ", DB.SQLString(lnLiquidacionFin));
            }

            if (_lEjercicio_Partido)
            {
                lcWhereFechaActual = string.Concat("(", lcWhereFechaActual, " AND ig.", "ejerliq_op", " = ", DB.SQLString(_Ejercicio), ")");
                lcWhereFechaAnterior = string.Concat("(", lcWhereFechaAnterior, " AND ie.", "ejerliq_op", " = ", DB.SQLString(_Ejercicio), ")");
            }

            // The OR between the ig and ie sides relies on the loaders joining those aliases.
            // Using this fragment with other aliases breaks the SQL.
            lcWhereFechaActual = " AND ((" + lcWhereFechaActual + ") OR (" + lcWhereFechaAnterior + "))";

            return lcWhereFechaActual;
        }

        /// <summary>
        /// Boxes 1 to 20 start as editable, and the complementary-declaration rule then disables
        /// whichever of them it marks.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string> _EditableObjectsModelo()
        {
            var lstDatosEditables = new System.Collections.Generic.Dictionary<string, string>();

            //Agregamos los datos editables del modelo
            _BoxesEditables(ref lstDatosEditables, 1, 20);
            _DisableObjectsComplementary(ref lstDatosEditables);
            return lstDatosEditables;
        }

        /// <summary>
        /// Loads withholdings linked to eos lines through the accounting entry: eos line, its
        /// entry, every entry with the same number, and the retention rows of those entries.
        /// Retention columns take the group maximum per eos line. Devengado is true for periods
        /// starting in 2024 or later.
        /// </summary>
        protected virtual bool _IRPFDevengado()
        {
            DataTable ldtRegistrosAsientosOS = new DataTable();

            string lcNuevoCriterio = (_dFechaIni.Year >= 2024) ? DB.SQLTrue() : DB.SQLFalse();

            bool llEjecucionCorrecta = DB.SQLExecEjer(

                "SELECT 'EOS_IRPF' As t_registro, " +
                " e.empresa "
                + ",MAX(r.cuenta) AS cuenta "
                + ", e.factura AS numfra, e.asi, " // Declarar para mostrar en CDE
                + " 0 AS bimpo, "
                + " 0 AS iva, "
                + " 0 AS recargo, MAX(e.codiva) AS tipo_iva " // No existen en context
                + ", MAX(e.tipo) AS tipoeos, MAX(e.baseimp) AS baseimp, MAX(e.baseimpde) AS baseimpde "
                + ", MAX(e.baseimpnd) AS baseimpnd, " + DB.SQLBit("e.excluir") + " AS excluir "
                + ", MAX(r.codigo_ret) AS codigo_ret, MAX(r.tipo_ret) AS tipo_ret, MAX(base) AS base_ret"
                + ", MAX(r.retencio) AS retencio, MAX(r.modo_ret) AS modo_ret"
                + ", " + DB.SQLTrue() + " AS eos"
                + ", " + DB.SQLTrue() + " AS irpf"
                + "," + DB.SQLFalse() + " AS comunitari, 0 AS comunita_c, " + DB.SQLFalse() + " AS devolucion"
                + "," + lcNuevoCriterio + " AS devengado"
                + "," + DB.SQLFalse() + " AS nosujeta, " + DB.SQLFalse() + " AS critcaja,"
                + DB.SQLFalse() + " AS anual,"
                + DB.SQLFalse() + " AS proaplicar,"
                + DB.SQLBit("e.pronodedu") + " AS pronodeduc,"
                + SqlPeriodoAnteriorIRPF()
                + " MAX(ao.numero) AS asiento, MAX(ao.operacion) AS operacion "
                + "FROM [multiples_ejercicios].dbo.eos e"
                // fro enlazar con eos
                + " INNER JOIN [multiples_ejercicios].dbo.asientos ao"
                + " ON e.empresa = ao.empresa AND e.asi = ao.asi "
                // fro enlazar con asto del retsopor
                + " INNER JOIN [multiples_ejercicios].dbo.asientos an"
                + " ON an.empresa = ao.empresa"
                + " AND an.numero = ao.numero "
                // enlazar buscar el asto del retsopor
                + " INNER JOIN [multiples_ejercicios].dbo.retsopor r"
                + " ON r.empresa = an.empresa"
                + " AND r.asi = an.asi "

                + " LEFT JOIN [multiples_ejercicios].dbo.ivareper ig"
                + " ON ig.empresa = r.empresa AND ig.numfra = r.numfra"
                + " LEFT JOIN [multiples_ejercicios].dbo.iva_exen ie"
                + " ON ie.empresa = r.empresa AND ie.factura = r.numfra "
                + " AND ie.tipo = 2"
                + " LEFT JOIN [multiples_ejercicios].dbo.cuentas c"
                + " on c.codigo = r.cuenta"
                + " WHERE " + EW_GLOBAL._Consolida("e.Empresa")
                + WhereLiquidacionEOS()
                + " GROUP BY e.empresa, e.factura, e.asi, e.linea",
                ref ldtRegistrosAsientosOS, _cEjercicios);

            // The order matters. Amounts are adjusted per line, the line-level details are built
            // and checked for warnings, the details are discarded, and only then are the rows
            // grouped and retentions recomputed.
            if (ldtRegistrosAsientosOS != null && ldtRegistrosAsientosOS.Rows.Count > (int)INDICES_TABLAS_LISTADOS.I_0)
            {

                // modo_ret must be a non-null integer column, because Field<int> is read on every
                // row.
                List<DataRow> lcIdModRetFacturaTotal = ldtRegistrosAsientosOS.AsEnumerable().Where(row => Convert.ToInt16(row.Field<int>("modo_ret")) == (int)TIPOS_MODO_RETENCION.TODAS_FACTURAS).ToList();

                if (lcIdModRetFacturaTotal is not null && lcIdModRetFacturaTotal.Count > (int)INDICES_TABLAS_LISTADOS.I_0)
                {
                    //Actualizar la cuota cuando el modo de retención es Total Facturas.
                    ldtRegistrosAsientosOS.AsEnumerable().Where(row => Convert.ToInt16(row.Field<int>("modo_ret")) == (int)TIPOS_MODO_RETENCION.TODAS_FACTURAS).ToList().ForEach((myrow) => RetencionesModoTotalFacturaActualizarImportes(myrow));
                }
                
                
                //Las retenciones excluidas se mueven a no sujetos

                ldtRegistrosAsientosOS.AsEnumerable().Where(row => Convert.ToBoolean(row.Field<bool>("excluir"))).ToList().ForEach((myrow) => RetencionesImportesExcluidos(myrow));

                // Line-level details exist only so ValidarModoRetenciones can warn per line. They
                // are cleared right after so they do not mix with the grouped records.
                _DataTableToDetalleRegistrosFiscales(ldtRegistrosAsientosOS, false);

                ValidarModoRetenciones();
                _lstDetalleRegistrosFiscales.Clear();

                AgruparInformacion(ref ldtRegistrosAsientosOS);

                // Rows zeroed for whole-invoice mode have baseimpnd 0, so their retention stays 0.
                // An excluded row with baseimp 1000 and baseimpde 1000 gets baseimpnd 1000, so
                // (1000 − 1000) × rate gives 0.
                ldtRegistrosAsientosOS.AsEnumerable().ToList().ForEach((myrow) => RevisarInformacionEOSRetencion(ref myrow));

            }

            _DataTableToRegistrosFiscales(ldtRegistrosAsientosOS);
            return llEjecucionCorrecta;

        }

        /// <summary>
        /// Moves the deductible base into the non-deductible one, for example baseimpnd 0 and
        /// baseimpde 500 become 500 and 0. The retention recalculation then applies only to what
        /// remains.
        /// </summary>
        private void RetencionesImportesExcluidos(DataRow tdrRetencion)
        {
            tdrRetencion["baseimpnd"] = Convert.ToDecimal(tdrRetencion["baseimpnd"]) + Convert.ToDecimal(tdrRetencion["baseimpde"]);
            tdrRetencion["baseimpde"] = 0;
        }

        /// <summary>
        /// Zeroing the non-deductible base also keeps RevisarInformacionEOSRetencion from
        /// recomputing, so only the retention rate remains informative on these rows.
        /// </summary>
        private void RetencionesModoTotalFacturaActualizarImportes(DataRow tdrRetencion)
        {
            // El total de factura se debe considerar como una variable libre; 
            //por lo tanto todos los campos de base y cuota se deberán facilitar a cero (importe, base no sujeta, base deducible, cuota), 
            //a el único campo de facilitar será; tipo de retención aplicado.
            tdrRetencion["baseimp"] = 0;
            tdrRetencion["baseimpde"] = 0;
            tdrRetencion["baseimpnd"] = 0;
            tdrRetencion["retencio"] = 0;
        }

        /// <summary>
        /// Loads deductible eos lines without an invoice, filtered on the eos liquidation period.
        /// The current period is written as their liq_op, which grouping then drops.
        /// </summary>
        protected virtual bool _DeducibleSinFactura()
        {
            DataTable ldtEOSDedSinFactura = new DataTable();
            bool llEjecucionCorrecta = DB.SQLExecEjer(
             "SELECT 'EOS_DED_SF' As t_registro, " +
             " e.empresa "
             + ", MAX(a.fecha) As fecha"
             + ",MAX(e.cuenta) AS cuenta "
             + ", e.factura AS numfra, e.asi, " // Declarar para mostrar en CDE
             + " 0 AS bimpo, "
             + " 0 AS iva, "
             + " 0 AS recargo, e.codiva AS tipo_iva " // No existen en context
             + ", MAX(e.tipo) AS tipoeos, MAX(e.baseimp) AS baseimp, 0.00 AS baseex, MAX(e.baseimpde) AS baseimpde "
             + ", MAX(e.baseimpnd) AS baseimpnd, " + DB.SQLBit("e.excluir") + " AS excluir "
             + ", " + DB.SQLTrue() + " AS eos, " + DB.SQLTrue() + " AS eosnet"
             + ", '' AS codigo_ret, 0 AS tipo_ret, "
             + " 0 AS base_ret, 0 AS retencio, 0 AS modo_ret "
             + ", " + DB.SQLFalse() + " AS irpf"
             + "," + DB.SQLFalse() + " AS comunitari, 0 AS comunita_c, " + DB.SQLFalse() + " AS devolucion"
             + "," + DB.SQLFalse() + " AS devengado"
             + "," + DB.SQLFalse() + " AS nosujeta, " + DB.SQLFalse() + " AS critcaja,"
             + DB.SQLFalse() + " AS anual,"
             + DB.SQLFalse() + " AS proaplicar,"
             + DB.SQLFalse() + " AS pronodeduc,"
             + DB.SQLString(_Periodo) + " AS liq_op, "
             + " MAX(a.numero) AS asiento, MAX(a.operacion) AS operacion "
             + "FROM [multiples_ejercicios].dbo.eos e "
             + " LEFT JOIN [multiples_ejercicios].dbo.asientos a "
             + " ON a.empresa = e.empresa AND a.asi = e.asi "
             + " WHERE " + EW_GLOBAL._Consolida("e.Empresa")
             + " AND e.tipo = 0 AND e.factura = ''"
             + " AND e.excluir = " + DB.SQLFalse()
             + WhereLiquidacionEOS()
             + " GROUP BY e.empresa, e.factura, e.codiva, e.linea, e.asi"
             , ref ldtEOSDedSinFactura, _cEjercicios);

            if (ldtEOSDedSinFactura != null && ldtEOSDedSinFactura.Rows.Count > (int)INDICES_TABLAS_LISTADOS.I_0)
            {
                AgruparInformacion(ref ldtEOSDedSinFactura);

                ldtEOSDedSinFactura.AsEnumerable().ToList().ForEach((myrow) => RevisarInformacionEOSTipoDevengado(ref myrow));
            }

            _DataTableToRegistrosFiscales(ldtEOSDedSinFactura);
            return llEjecucionCorrecta;

        }

        /// <summary>
        /// Loads accrued eos lines without an invoice. Their previous-period flag is computed from
        /// the entry date against the agricultural start date.
        /// </summary>
        protected virtual bool _DevengadoSinFactura()
        {
            DataTable ldtEOSDevSinFactura = new DataTable();
            bool llEjecucionCorrecta = DB.SQLExecEjer(
             "SELECT 'EOS_DEV_SF' As t_registro, " +
             " e.empresa "
             + ", MAX(a.fecha) As fecha"
             + ",MAX(e.cuenta) AS cuenta "
             + ", e.factura AS numfra, e.asi, " // Declarar para mostrar en CDE
             + " 0 AS bimpo, "
             + " 0 AS iva, "
             + " 0 AS recargo, e.codiva AS tipo_iva " // No existen en context
             + ", MAX(e.tipo) AS tipoeos, MAX(e.baseimp) AS baseimp, MAX(e.baseimpde) AS baseimpde "
             + ", MAX(e.baseimpnd) AS baseimpnd, " + DB.SQLBit("e.excluir") + " AS excluir "
             + ", " + DB.SQLTrue() + " AS eos, " + DB.SQLTrue() + " AS eosnet"
             + ", '' AS codigo_ret, 0 AS tipo_ret, "
             + " 0 AS base_ret, 0 AS retencio, 0 AS modo_ret "
             + ", " + DB.SQLFalse() + " AS irpf"
             + "," + DB.SQLFalse() + " AS comunitari, 0 AS comunita_c, " + DB.SQLFalse() + " AS devolucion"
             + "," + DB.SQLTrue() + " AS devengado"
             + "," + DB.SQLFalse() + " AS nosujeta, " + DB.SQLFalse() + " AS critcaja,"
             + DB.SQLFalse() + " AS anual,"
             + DB.SQLFalse() + " AS proaplicar,"
             + DB.SQLFalse() + " AS pronodeduc,"
             + DB.SQLString(_Periodo) + " AS liq_op, "
             + SqlPeriodoAnteriorSinFactura()
             + " MAX(a.numero) AS asiento, MAX(a.operacion) AS operacion "
             + "FROM [multiples_ejercicios].dbo.eos e "
             + " LEFT JOIN [multiples_ejercicios].dbo.asientos a "
             + " ON a.empresa = e.empresa AND a.asi = e.asi "
             + " WHERE " + EW_GLOBAL._Consolida("e.Empresa")
             + " AND e.tipo = 1 AND e.factura = ''"
             + " AND e.excluir = " + DB.SQLFalse()
             + WhereLiquidacionEOS()
             + " GROUP BY e.empresa, e.factura, e.codiva, e.linea, e.asi"
             , ref ldtEOSDevSinFactura, _cEjercicios);

            if (ldtEOSDevSinFactura != null && ldtEOSDevSinFactura.Rows.Count > (int)INDICES_TABLAS_LISTADOS.I_0)
            {
                AgruparInformacion(ref ldtEOSDevSinFactura);
            }


            _DataTableToRegistrosFiscales(ldtEOSDevSinFactura);
            return llEjecucionCorrecta;

        }

        /// <summary>
        /// Returns the quarter table built from monthly periods. It stays null until a
        /// monthly-to-quarter conversion has produced at least one row.
        /// </summary>
        public override System.Data.DataTable _PeriodosVisual()
        {
            return _dPeriodosPopulate;
        }
    }
    #endregion
}
