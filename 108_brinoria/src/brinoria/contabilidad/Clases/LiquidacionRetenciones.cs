/*
 * Liquidates the oldest pending withholding period of the current company. At construction it
 * loads the withholding periods, from llis_ret joined with Data_ret or, when _lEjerPartido is set,
 * from data_re2, and picks the earliest unliquidated one with its end dates and pag_ values.
 * _Process validates the state first. Then, inside one transaction, it can build a liquidation
 * journal entry (one debit per retention code, one credit to _Banco), stamps the pending retreper
 * and retsopor rows with the period number, and flags the period row as liquidated. The steps
 * share state through instance fields, so _GenAsiLiq, _FechaAsiLiq and _Banco must be set before
 * _Process, and a failing step rolls back every write.
 */
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.Clases
{
    public class LiquidacionRetenciones : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// These global variables are read once, when the object is created, because field
        /// initializers run before the constructor body; later changes to the globals are not seen
        /// by this instance.
        /// </summary>
        private string _lcAny = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        private string _cMonedaEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));    // moneda de la empresa
        private string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _lEmpresaNormal = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Chooses between the two storage layouts used throughout: llis_ret and Data_ret keyed by
        /// periodo alone, or data_re2 keyed by ejercicio and periodo.
        /// </summary>
        private bool _lEjerPartido = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_parti"));
        private DateTime _dPeriodoIni = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dPeriodoFin = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// Only its first four characters are used, as a LIKE prefix on asientos.cuenta that
        /// selects the entries carrying withholdings; a value shorter than four characters makes
        /// Substring throw inside the callers' try blocks, which turns the step into a failure.
        /// </summary>
        private string _cCtaRetReper = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_RetReper"));

        /// <summary>
        /// Working tables for one run (tipo_ret rows, raw retreper rows, per-code totals);
        /// inicializarPropiedades recreates them so a second run starts empty.
        /// </summary>
        private DataTable _dtTiposRet = new DataTable();
        private DataTable _dtRetReper = new DataTable();
        private DataTable _dtAgrupRetReper = new DataTable();
        /// <summary>
        /// Filled only when _lEjerPartido is set, with every ejercicio from _lcAny minus 2 onward,
        /// so obtenerEjerciciosConsultas can see the period before the chosen one even when it lies
        /// outside the current date range.
        /// </summary>
        private DataTable _dtTodosPeriodosRetencionesEjerParti = new DataTable();

        /// <summary>
        /// Holds the number returned by _Asi_Primera_Linea after the entry is saved; it stays empty
        /// when no entry is made, and then asi_ret is not written.
        /// </summary>
        private string _cAsiLiqRet = "";
        private DateTime _dFechaAsiLiq = DateTime.Today;
        private string _cBanco = "";
        private DataTable _dtPeriodosRetenciones = new DataTable();
        private PeriodoRetencionesALiquidar _oPeriodoRetencionesALiquidar = new PeriodoRetencionesALiquidar();
        /// <summary>
        /// Ejercicios handed to every SQLExecEjer call. It is only set by
        /// obtenerEjerciciosConsultas, which runs only when an unliquidated period exists.
        /// </summary>
        private string[] _aEjercicios;
        private bool _lGenAsiLiq;

        /// <summary>
        /// When true, the run also builds and saves the journal entry, and the checks then require
        /// an open month for _FechaAsiLiq and a non-blank _Banco.
        /// </summary>
        public bool _GenAsiLiq { get => _lGenAsiLiq; set => _lGenAsiLiq = value; }
        public DateTime _FechaAsiLiq { get => _dFechaAsiLiq; set => _dFechaAsiLiq = value; }
        /// <summary>
        /// Account that receives the single credit line, whose amount is the sum of all debited
        /// retention amounts.
        /// </summary>
        public string _Banco { get => _cBanco; set => _cBanco = value; }
        public DataTable _PeriodosRetenciones
        {
            get { return _dtPeriodosRetenciones; }
            set { _dtPeriodosRetenciones = value; }
        }
        public PeriodoRetencionesALiquidar _PeriodoRetencionesALiquidar
        {
            get { return _oPeriodoRetencionesALiquidar; }
            set { _oPeriodoRetencionesALiquidar = value; }
        }

        /// <summary>
        /// Order matters: the period to liquidate is chosen from the table that the first call
        /// loads.
        /// </summary>
        public LiquidacionRetenciones()
        {
            obtenerPeriodosRetenciones();
            obtenerPeriodoRetencionesALiquidar();

            // Built here so it names the chosen period (0 when none is pending);
            // obtenerRegRetReper replaces it when the period has no retention records.
            _ProcessSuccessful_Message = "Proceso de liquidación del periodo de retenciones " + this._PeriodoRetencionesALiquidar._Periodo.ToString() + " ejecutado con éxito.";
        }
        /// <summary>
        /// Fills _dtPeriodosRetenciones with rows that carry liqui_ret, reper, sopor and the pag_
        /// columns. In the non-split case the rows come ordered by reper. Otherwise it first loads
        /// a wider set and keeps only the rows whose reper falls inside the current period range.
        /// The result only reflects the SQL query; the constructor ignores it.
        /// </summary>
        private bool obtenerPeriodosRetenciones()
        {
            bool lResult = false;
            if (!_lEjerPartido)
            {
                lResult = DB.SQLExec(""
                    + "select Data_ret.reper, Data_ret.sopor, llis_ret.empresa,  llis_ret.periodo, llis_ret.pag_sopor, llis_ret.pag_reper,  llis_ret.liqui_ret, llis_ret.pag_com, llis_ret.asi_ret "
                    + " from " + DB.SQLDatabase("gestion", "Data_ret") + ", " + DB.SQLDatabase("gestion", "llis_ret") + " where llis_ret.empresa = Data_ret.empresa and llis_ret.periodo = Data_ret.periodo and llis_ret.empresa = " + DB.SQLString(_cEmpresa) + " order by data_ret.reper"
                    , ref _dtPeriodosRetenciones);
            }
            else
            {
                // Si es ejercicios partidos, tomo los tres últimos ejercicios como referencia
                lResult = DB.SQLExec(""
                    + "select * from " + DB.SQLDatabase("comunes", "data_re2") + " where empresa=" + DB.SQLString(_cEmpresa)
                    + " and ejercicio >= " + Convert.ToString(Convert.ToInt32(_lcAny.Trim()) - 2)
                    + " order by ejercicio, periodo", ref _dtTodosPeriodosRetencionesEjerParti);

                // Clone copies only the schema, so the filtered copy below has the same columns as
                // the full set but starts with no rows.
                _dtPeriodosRetenciones = _dtTodosPeriodosRetencionesEjerParti.Clone();

                // Keeps rows whose reper lies between _dPeriodoIni and _dPeriodoFin, both ends
                // included; the full three-year set stays in the other table for later lookups.
                _dtTodosPeriodosRetencionesEjerParti.AsEnumerable().Where(r => r.Field<DateTime>("reper") >= _dPeriodoIni && r.Field<DateTime>("reper") <= _dPeriodoFin)
                    .CopyToDataTable(_dtPeriodosRetenciones, LoadOption.OverwriteChanges);
            }
            return lResult;
        }

        // Aquí tengo que considerar dos casos, el ejercicio es partido y no es partido.
        private void obtenerPeriodoRetencionesALiquidar()
        {
            // Valores por defecto:
            this._PeriodoRetencionesALiquidar._EjerPeriodo = 0;
            // These defaults remain when no period is pending, so _Periodo 0 and null end dates
            // mean that nothing is to be liquidated.
            this._PeriodoRetencionesALiquidar._Periodo = 0;
            this._PeriodoRetencionesALiquidar._FinPeriodoReper = null;
            this._PeriodoRetencionesALiquidar._FinPeriodoSopor = null;
            this._PeriodoRetencionesALiquidar._PrimPagReper = 0;
            this._PeriodoRetencionesALiquidar._PrimPagSopor = 0;
            this._PeriodoRetencionesALiquidar._PrimPagComunit = 0;

            // Rows not yet liquidated. In the non-split case the source query is ordered by reper,
            // so the first row is taken as the oldest pending period.
            DataRow[] dataRowPeriodoAntiguo = _PeriodosRetenciones.Select("liqui_ret=false");

            if (dataRowPeriodoAntiguo.Count() == 0)
            {
                // Returning here also skips obtenerEjerciciosConsultas, leaving _aEjercicios
                // unset; liqRetComprobacionesPrevias then stops the process with the
                // all-liquidated message before any query needs it.
                return;
            }

            if (!_lEjerPartido)
            {
                // In this layout periods carry no ejercicio, so the current year is used as their
                // ejercicio.
                this._PeriodoRetencionesALiquidar._EjerPeriodo = Convert.ToInt32(_lcAny);
                this._PeriodoRetencionesALiquidar._Periodo = Convert.ToInt32(dataRowPeriodoAntiguo[0]["periodo"]);
                this._PeriodoRetencionesALiquidar._FinPeriodoReper = Convert.ToDateTime(dataRowPeriodoAntiguo[0]["reper"]);
                this._PeriodoRetencionesALiquidar._FinPeriodoSopor = Convert.ToDateTime(dataRowPeriodoAntiguo[0]["sopor"]);
                this._PeriodoRetencionesALiquidar._PrimPagReper = Convert.ToInt32(dataRowPeriodoAntiguo[0]["pag_reper"]);
                this._PeriodoRetencionesALiquidar._PrimPagSopor = Convert.ToInt32(dataRowPeriodoAntiguo[0]["pag_sopor"]);
                this._PeriodoRetencionesALiquidar._PrimPagComunit = Convert.ToInt32(dataRowPeriodoAntiguo[0]["pag_com"]);
            }
            else
            {

                // Finds the smallest ejercicio and periodo among pending rows by building a
                // sortable key: ejercicio followed by periodo padded to two digits. For example,
                // 2023/3 becomes "202303" and 2024/1 becomes "202401"; the string minimum "202303"
                // splits back into ejercicio 2023 (first four characters) and periodo 3 (next
                // two). The row with that pair then supplies reper, sopor and the pag_ values. The
                // grouping key is constant, so there is at most one group.
                var queryHaypeviosPeriodoNoConsolidadoyConsolidado = _PeriodosRetenciones.AsEnumerable()
                               .Where(row => row.Field<bool>("liqui_ret") == false)
                               .GroupBy(g => g.Field<bool>("liqui_ret"))
                               .Select(g => new { g, ejercicioMin = Convert.ToInt32(g.Min(x => "" + Convert.ToString(x.Field<int>("ejercicio")).Trim() + Convert.ToString(x.Field<int>("periodo")).Trim().PadLeft(2, '0')).Substring(0, 4)) })
                               .Select(a => new { a, periodoMin = Convert.ToInt32(a.g.Min(x => "" + Convert.ToString(x.Field<int>("ejercicio")).Trim() + Convert.ToString(x.Field<int>("periodo")).Trim().PadLeft(2, '0')).Substring(4, 2)) })
                               .Select(a => new
                               {
                                   ejercicioMin = a.a.ejercicioMin,
                                   periodoMin = a.periodoMin,
                                   reper_min = a.a.g.Where(x => x.Field<int>("ejercicio") == a.a.ejercicioMin && x.Field<int>("periodo") == a.periodoMin).Select(x => x.Field<DateTime>("reper")).First(),
                                   sopor_min = a.a.g.Where(x => x.Field<int>("ejercicio") == a.a.ejercicioMin && x.Field<int>("periodo") == a.periodoMin).Select(x => x.Field<DateTime>("sopor")).First(),
                                   pag_reper_min = a.a.g.Where(x => x.Field<int>("ejercicio") == a.a.ejercicioMin && x.Field<int>("periodo") == a.periodoMin).Select(x => x.Field<int>("pag_reper")).First(),
                                   pag_sopor_min = a.a.g.Where(x => x.Field<int>("ejercicio") == a.a.ejercicioMin && x.Field<int>("periodo") == a.periodoMin).Select(x => x.Field<int>("pag_sopor")).First(),
                                   pag_comunit_min = a.a.g.Where(x => x.Field<int>("ejercicio") == a.a.ejercicioMin && x.Field<int>("periodo") == a.periodoMin).Select(x => x.Field<int>("pag_com")).First()
                               });

                // The query is deferred, so Count() and each First() below run it again; all of
                // them yield the same single result.
                if (queryHaypeviosPeriodoNoConsolidadoyConsolidado.Count() > 0)
                {
                    this._PeriodoRetencionesALiquidar._EjerPeriodo = queryHaypeviosPeriodoNoConsolidadoyConsolidado.First().ejercicioMin;
                    this._PeriodoRetencionesALiquidar._Periodo = queryHaypeviosPeriodoNoConsolidadoyConsolidado.First().periodoMin;
                    this._PeriodoRetencionesALiquidar._FinPeriodoReper = queryHaypeviosPeriodoNoConsolidadoyConsolidado.First().reper_min;
                    this._PeriodoRetencionesALiquidar._FinPeriodoSopor = queryHaypeviosPeriodoNoConsolidadoyConsolidado.First().sopor_min;
                    this._PeriodoRetencionesALiquidar._PrimPagReper = queryHaypeviosPeriodoNoConsolidadoyConsolidado.First().pag_reper_min;
                    this._PeriodoRetencionesALiquidar._PrimPagSopor = queryHaypeviosPeriodoNoConsolidadoyConsolidado.First().pag_sopor_min;
                    this._PeriodoRetencionesALiquidar._PrimPagComunit = queryHaypeviosPeriodoNoConsolidadoyConsolidado.First().pag_comunit_min;
                }
            }

            // Runs only after a period has been chosen, because it looks that period up by
            // ejercicio and periodo.
            obtenerEjerciciosConsultas();
        }

        /// <summary>
        /// Decides which ejercicios the retention queries must cover: by default only _lcAny. In
        /// split mode, it adds _lcAny minus 1 when the period just before the chosen one in the
        /// three-year table ends more than one day before _dPeriodoIni.
        /// </summary>
        private void obtenerEjerciciosConsultas()
        {
            _aEjercicios = new string[] { _lcAny };

            if (_lEjerPartido)
            {
                // In the non-split layout this table stays empty and this branch is not entered.
                DataRow[] lDataRowPeriodoRetAliquidar = _dtTodosPeriodosRetencionesEjerParti.Select("ejercicio = " + this._PeriodoRetencionesALiquidar._EjerPeriodo.ToString() + " and periodo = "
                    + this._PeriodoRetencionesALiquidar._Periodo.ToString());
                // Requires exactly one match; with none or duplicates, only the current ejercicio
                // is used.
                if (lDataRowPeriodoRetAliquidar.Count() == 1)
                {
                    // The table is ordered by ejercicio and periodo, so the previous index is the
                    // period immediately before the chosen one. Index 0 has no predecessor.
                    int lnIndexCurrent = _dtTodosPeriodosRetencionesEjerParti.Rows.IndexOf(lDataRowPeriodoRetAliquidar[0]);
                    if (lnIndexCurrent > 0)
                    {
                        DateTime lDateTime = Convert.ToDateTime(_dtTodosPeriodosRetencionesEjerParti.Rows[lnIndexCurrent - 1]["reper"]);
                        // For example, if the previous period's reper is three days before
                        // _dPeriodoIni, adding one day is still earlier, so the previous ejercicio
                        // is added; if it ends the day before, it is not.
                        if (lDateTime.AddDays(1) < _dPeriodoIni)
                        {
                            _aEjercicios = new string[] { _lcAny, Convert.ToString(Convert.ToInt32(_lcAny) - 1) };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets _Error_Message and returns false at the first failed rule. The checks run in order:
        /// company type, periods present, at least one pending period, and, only when an entry is
        /// to be generated, an open month for the entry date and a bank account.
        /// </summary>
        private bool liqRetComprobacionesPrevias()
        {
            if (!_lEmpresaNormal)
            {
                this._Error_Message = "No se puede ejecutar el proceso de liquidación de retenciones en una empresa consolidada.";
                return false;
            }

            // The table is created by a field initializer, but the property setter lets a caller
            // replace it, including with null.
            if (_dtPeriodosRetenciones == null || _dtPeriodosRetenciones.Rows.Count == 0)
            {
                this._Error_Message = "No se han detectado periodos de retenciones.";
                return false;
            }

            if (_dtPeriodosRetenciones.Select("liqui_ret=false").Count() == 0)
            {
                this._Error_Message = "Todos los periodos de retenciones están liquidados.";
                return false;
            }

            if (this._GenAsiLiq)
            {
                // A closed month for _FechaAsiLiq blocks the whole run, not just the entry,
                // because the process stops before any write.
                if (FUNCTIONS._Comprovar_Mes_Cerrado(Convert.ToDateTime(this._FechaAsiLiq)))
                {
                    this._Error_Message = "El mes en el que se pretende realizar el asiento de liquidación ya está cerrado.";
                    return false;
                }

                if (string.IsNullOrWhiteSpace(this._Banco))
                {
                    this._Error_Message = "No está declarada la cuenta.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Wraps all writes in one transaction: a true result commits, and any false result rolls
        /// back the entry, the record updates and the period flags together.
        /// </summary>
        private bool procesoLiqRetencionesEjecutar()
        {
            DB.SQLBegin();
            bool bResult = liquidarPeriodoRetenciones();
            if (bResult)
            {
                DB.SQLCommit();
                return bResult;
            }
            else
            {
                DB.SQLRollback();
                return bResult;
            }
        }

        /// <summary>
        /// Runs the steps in a fixed order. The entry comes first so that _cAsiLiqRet is known when
        /// actualizarCamposAsiPeriodo writes asi_ret, and the records are stamped before the period
        /// row is flagged. Each step stops the chain on failure so the caller rolls back.
        /// </summary>
        private bool liquidarPeriodoRetenciones()
        {
            bool lbResult = true;
            inicializarPropiedades();

            if (this._GenAsiLiq)
            {
                // Skipped when no entry is wanted; the records are still stamped and the period
                // still flagged.
                lbResult = calcularGenerarAsientoRetenciones();
                if (!lbResult)
                {
                    return false;
                }
            }

            lbResult = liquidarRegRetRepSop();
            if (!lbResult)
            {
                return false;
            }

            lbResult = actualizarCamposAsiPeriodo();
            if (!lbResult)
            {
                return false;
            }

            return lbResult;
        }

        /// <summary>
        /// Clears state left by an earlier run on the same instance, including any asi_ret from a
        /// previous entry.
        /// </summary>
        private void inicializarPropiedades()
        {
            //Inicializo propiedades para volver a ejecutar el proceso.
            this._PeriodoRetencionesALiquidar._Asi_Ret = "";
            _cAsiLiqRet = "";
            this._Error_Message = "";
            _dtTiposRet = new DataTable();
            _dtRetReper = new DataTable();
            _dtAgrupRetReper = new DataTable();
        }

        /// <summary>
        /// Loads the pending retention records, totals them per retention code and saves the entry
        /// from those totals; the first failure ends the chain.
        /// </summary>
        private bool calcularGenerarAsientoRetenciones()
        {
            if (!obtenerRegRetReper())
            {
                return false;
            }
            if (!agruparRegRetReperPorTipoRet())
            {
                return false;
            }
            if (!generarAsientoLiq())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the pending retreper rows of the company (liquidacio below 1) whose asi belongs to
        /// an entry with an account matching the _cCtaRetReper prefix, dated on or before the
        /// period's reper end. The cuentas join only adds the account name. Errors are logged and
        /// turned into false.
        /// </summary>
        private bool obtenerRegRetReper()
        {
            bool lbResult = true;
            try
            {
                // The [multiples_ejercicios] token and _aEjercicios are passed to SQLExecEjer
                // together, so the same text is used for each chosen ejercicio.
                DB.SQLExecEjer(""
                    + "select r.cuenta, c.nombre, r.fecha, r.numfra, r.base, r.codigo_ret, r.tipo_ret, r.retencio, r.basediv, r.retdiv from ("
                    + "( [multiples_ejercicios].dbo.retreper r " + " LEFT JOIN [multiples_ejercicios].dbo.cuentas c " + " ON r.cuenta = c.codigo) inner join (select distinct asi from [multiples_ejercicios].dbo.asientos) a on r.asi=a.asi) " + " where r.empresa="
                    + DB.SQLString(_cEmpresa) + " and r.liquidacio < 1 and r.asi in (select asi from [multiples_ejercicios].dbo.asientos " + " where empresa=" + DB.SQLString(_cEmpresa) + " and cuenta like " + DB.SQLString(this._cCtaRetReper.Trim().Substring(0, 4) + "%")
                    + " and fecha<=" + DB.SQLString(this._PeriodoRetencionesALiquidar._FinPeriodoReper) + ") "
                    , ref _dtRetReper
                    , _aEjercicios
                    );

                // An empty result is not an error: the run continues, no entry is produced because
                // the grouped table will be empty, and the period is still flagged as liquidated,
                // as the message tells the user.
                if (_dtRetReper.Rows.Count == 0)
                {
                    _ProcessSuccessful_Message = "Atención, el periodo que pretende liquidar no tiene movimiento de retenciones." + Environment.NewLine + Environment.NewLine
                        + "No se ha generado asiento de liquidación de retenciones, no obstante, el periodo ha quedado marcado como liquidado." + Environment.NewLine + Environment.NewLine
                        + "Si desea poder trabajar con este periodo de retenciones deberá desliquidarlo antes manualmente.";
                    lbResult = true;
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbResult = false;
            }
            return lbResult;
        }

        /// <summary>
        /// Joins each retention record to its tipo_ret row on codigo = codigo_ret, then totals per
        /// code. Records whose code has no tipo_ret row are dropped by the inner join and so never
        /// reach the entry.
        /// </summary>
        private bool agruparRegRetReperPorTipoRet()
        {

            bool llbResult = true;

            // A failed load of the retention types stops the run with a fixed message before any
            // grouping is attempted.
            if (!obtenerDtTiposRet())
            {
                _Error_Message = "No se han podido obtener los tipos de retención.";
                return false;
            }

            try
            {
                // Flattens each matched pair into one row with the type's name, rate and
                // cta_re_rep plus the record's base and retention amounts, in company currency and
                // in the div columns.
                DataTable newDt1 = ExtensionesListados.__CopyToDataTable(_dtTiposRet.AsEnumerable()
                    .Join(_dtRetReper.AsEnumerable(), t => t.Field<string>("codigo"), r => r.Field<string>("codigo_ret"),
                     (t, r) => new
                     {
                         codigo_ret = r.Field<string>("codigo_ret"),
                         nombre = t.Field<string>("nombre"),
                         retencion = t.Field<decimal>("retencion"),
                         cta_re_rep = t.Field<string>("cta_re_rep"),
                         baseret = r.Field<decimal>("base"),
                         imporet = r.Field<decimal>("retencio"),
                         baseretdiv = r.Field<decimal>("basediv"),
                         imporetdiv = r.Field<decimal>("retdiv")
                     }));

                // Groups by code and sums the amounts. Max is used only to carry the per-type
                // values, which are equal within a code when codigo is unique in tipo_ret. For
                // example, two rows of one code with retencio 15 and 30 give sumaimporet 45. The
                // result is ordered by code, which sets the order of the debit lines.
                _dtAgrupRetReper = ExtensionesListados.__CopyToDataTable(newDt1
                     .AsEnumerable()
                     .GroupBy(reg => new { codigo = reg.Field<string>("codigo_ret") })
                     .Select(gsc => new
                     {
                         codigo = gsc.Key.codigo,
                         nombre = gsc.Max(x => x.Field<string>("nombre")),
                         retencion = gsc.Max(x => x.Field<decimal>("retencion")),
                         cta_re_rep = gsc.Max(x => x.Field<string>("cta_re_rep")),
                         sumabaseret = gsc.Sum(x => x.Field<decimal>("baseret")),
                         sumaimporet = gsc.Sum(x => x.Field<decimal>("imporet")),
                         sumaretdiv = gsc.Sum(x => x.Field<decimal>("baseretdiv")),
                         sumaimporetdiv = gsc.Sum(x => x.Field<decimal>("imporetdiv"))
                     })
                .OrderBy(c => c.codigo));
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                llbResult = false;
            }

            return llbResult;
        }

        /// <summary>
        /// Builds one journal entry in company currency at rate 1: a debit line per code row on its
        /// cta_re_rep for sumaimporet, then one credit line on _Banco for the total, so the entry
        /// balances. With no grouped rows it returns true without an entry, leaving _cAsiLiqRet
        /// empty.
        /// </summary>
        private bool generarAsientoLiq()
        {
            bool lbResult = true;
            string lcCtaReRep = "";
            string lcDefinicion = "";
            string lcMonedaConsol = this._cMonedaEmpresa;
            decimal lnImporteCtaReper = 0;
            decimal lnCambio = 1;
            decimal lnImporteCtaBanco = 0;

            if (_dtAgrupRetReper.Rows.Count <= 0)
            {
                return true;
            }

            try
            {
                //El _FechaAsiLiq, por defecto es DateTime.Today pero el usuario la puede cambiar.

                lcDefinicion = "LIQUIDACION RETENCIONES PERIODO: " + this._PeriodoRetencionesALiquidar._Periodo.ToString().Trim();
                Asientos lAsiento = new Asientos();
                // _New prepares an empty entry for the company; lines are added only after the
                // header values below are set.
                lAsiento._New(this._cEmpresa, eTipoOrigenAsiento.Defecto);
                lAsiento._Fecha = this._FechaAsiLiq; // Esta fecha la modifica el usuario opcionalmente.
                lAsiento._Divisa = lcMonedaConsol;
                lAsiento._Cambio = lnCambio;
                lAsiento._Tipo_mov = 10;

                // For example, rows with 45 and 20 give debit lines of 45 and 20 and a running
                // total of 65 for the bank credit.
                foreach (DataRow row1 in _dtAgrupRetReper.Rows)
                {
                    lcCtaReRep = Convert.ToString(row1["cta_re_rep"]);
                    lnImporteCtaReper = Convert.ToDecimal(row1["sumaimporet"]);
                    this.asientoNuevaLinea(lAsiento, lcCtaReRep, lcDefinicion, lnCambio, "D", lnImporteCtaReper);
                    lnImporteCtaBanco = lnImporteCtaBanco + lnImporteCtaReper;
                }

                this.asientoNuevaLinea(lAsiento, this._Banco, lcDefinicion, lnCambio, "H", lnImporteCtaBanco);

                // Nothing is written for the entry unless _Save succeeds; its message becomes the
                // process error and the caller rolls back.
                if (!lAsiento._Save())
                {
                    this._Error_Message = lAsiento._Mensaje_Error;
                    return false;
                }
                // Kept so actualizarCamposAsiPeriodo can store the entry number in the period row.
                _cAsiLiqRet = lAsiento._Asi_Primera_Linea();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbResult = false;
            }

            return lbResult;
        }

        /// <summary>
        /// Appends one line to the entry. The line number is the entry's current _MaxLinea plus
        /// one, so each call continues the numbering of lines already added. "D" fills _Debe; any
        /// other value fills _Haber, with the other side set to 0.
        /// </summary>
        private void asientoNuevaLinea(Asientos toAsiento,
                                      string tcCuenta,
                                      string tcDefinicion,
                                      decimal tnCambio,
                                      string tcDebeHaber,//Debe o Haber
                                      decimal tnImporte
                                      )
        {
            AsientosLinea lAsientoLinea = new AsientosLinea(toAsiento, null);
            // Hay que incrementarlo manualmente
            int lnLinea = toAsiento._MaxLinea + 1;
            lAsientoLinea._Linea = lnLinea;

            lAsientoLinea._Cuenta = tcCuenta;
            lAsientoLinea._Definicion = tcDefinicion;
            lAsientoLinea._Cambio = tnCambio;

            if (tcDebeHaber == "D")
            {
                lAsientoLinea._Debe = tnImporte;
                lAsientoLinea._Haber = 0;
            }
            else
            {
                lAsientoLinea._Haber = tnImporte;
                lAsientoLinea._Debe = 0;
            }

            toAsiento._AddLinea(lAsientoLinea);
        }

        /// <summary>
        /// Stamps every pending record with the liquidated period: retsopor rows dated on or before
        /// the sopor end, and retreper rows selected by the same entry-account and reper-date rule
        /// as obtenerRegRetReper, so the stamped rows match those totalled into the entry. Split
        /// mode also stores the ejercicio in ejer_liq. Once stamped, liquidacio is no longer below
        /// 1, so later runs skip these rows.
        /// </summary>
        private bool liquidarRegRetRepSop()
        {
            bool lbResult = true;
            try
            {
                // Runs whether or not an entry was generated, so records are marked as liquidated
                // even without an entry.
                DB.SQLExecEjer(""
                + "update i set i.liquidacio=" + DB.SQLString(this._PeriodoRetencionesALiquidar._Periodo)
                                   + (_lEjerPartido ? ", i.ejer_liq" + "=" + DB.SQLString(this._PeriodoRetencionesALiquidar._EjerPeriodo) : "")
                                   + " from [multiples_ejercicios].dbo.retsopor i where i.liquidacio<1 AND i.fecha<=" + DB.SQLString(this._PeriodoRetencionesALiquidar._FinPeriodoSopor) + " and i.empresa=" + DB.SQLString(_cEmpresa)
                , _aEjercicios);

                DB.SQLExecEjer(""
                    + "update i set i.liquidacio=" + DB.SQLString(this._PeriodoRetencionesALiquidar._Periodo)
                                       + (_lEjerPartido ? ", i.ejer_liq" + "=" + DB.SQLString(this._PeriodoRetencionesALiquidar._EjerPeriodo) : "")
                                       + " from [multiples_ejercicios].dbo.retreper i where i.liquidacio<1 and i.empresa=" + DB.SQLString(_cEmpresa)
                + " and i.asi in (select asi from [multiples_ejercicios].dbo.asientos where empresa=" + DB.SQLString(_cEmpresa) + " and cuenta like " + DB.SQLString(this._cCtaRetReper.Trim().Substring(0, 4) + "%") + " and fecha<=" + DB.SQLString(this._PeriodoRetencionesALiquidar._FinPeriodoReper) + ") "
                , _aEjercicios);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbResult = false;
            }

            return lbResult;
        }

        /// <summary>
        /// Flags the chosen period as liquidated, adding asi_ret only when an entry was saved in
        /// this run. It then copies the period's pag_ values onto that period and every later one
        /// (periodo &gt;=), limited to the same ejercicio in split mode. Any failed update sets a
        /// fixed message and returns false so the transaction rolls back.
        /// </summary>
        private bool actualizarCamposAsiPeriodo()
        {
            string lcAsiLiqRet = "";
            bool lbResult = true;
            try
            {
                // Also mirrors the entry number into _PeriodoRetencionesALiquidar so the caller
                // can read it after the run.
                if ((this._GenAsiLiq && (!string.IsNullOrWhiteSpace(_cAsiLiqRet))))
                {
                    lcAsiLiqRet = ", asi_ret" + "=" + DB.SQLString(_cAsiLiqRet) + " ";
                    this._PeriodoRetencionesALiquidar._Asi_Ret = _cAsiLiqRet;
                }

                // Non-split periods are keyed by company and periodo in llis_ret; split periods
                // also need ejercicio in data_re2.
                if (!_lEjerPartido)
                {
                    if (!DB.SQLExec("update " + DB.SQLDatabase("gestion", "llis_ret")
                    + " set liqui_ret=" + DB.SQLTrue() + " "
                    + lcAsiLiqRet
                    + " where empresa=" + DB.SQLString(_cEmpresa)
                    + " and periodo=" + DB.SQLString(this._PeriodoRetencionesALiquidar._Periodo)
                    ))
                    {
                        _Error_Message = "No se ha podido actualizar el periodo de retenciones.";
                        return false;
                    }
                    // Uses >= so the later periods start from the same pag_ values as the one just
                    // liquidated.
                    if (!DB.SQLExec("update " + DB.SQLDatabase("gestion", "llis_ret")
                    + " set pag_reper=" + DB.SQLString(this._PeriodoRetencionesALiquidar._PrimPagReper)
                    + ", pag_com=" + DB.SQLString(this._PeriodoRetencionesALiquidar._PrimPagComunit)
                    + ", pag_sopor=" + DB.SQLString(this._PeriodoRetencionesALiquidar._PrimPagSopor)
                    + " where empresa=" + DB.SQLString(_cEmpresa)
                    + " and periodo>=" + DB.SQLString(this._PeriodoRetencionesALiquidar._Periodo)
                    ))
                    {
                        _Error_Message = "No se ha podido actualizar el periodo de retenciones.";
                        return false;
                    }
                }
                else
                {
                    if (!DB.SQLExec("update " + DB.SQLDatabase("comunes", "data_re2")
                    + " set liqui_ret=" + DB.SQLTrue() + " "
                    + lcAsiLiqRet
                    + " where empresa=" + DB.SQLString(_cEmpresa)
                    + " and ejercicio=" + DB.SQLString(this._PeriodoRetencionesALiquidar._EjerPeriodo)
                    + " and periodo=" + DB.SQLString(this._PeriodoRetencionesALiquidar._Periodo)
                    ))
                    {
                        _Error_Message = "No se ha podido actualizar el periodo de retenciones.";
                        return false;
                    }
                    // Restricted to the period's ejercicio, so periods of other ejercicios keep
                    // their pag_ values.
                    if (!DB.SQLExec("update " + DB.SQLDatabase("comunes", "data_re2")
                    + " set pag_reper=" + DB.SQLString(this._PeriodoRetencionesALiquidar._PrimPagReper)
                    + ", pag_com=" + DB.SQLString(this._PeriodoRetencionesALiquidar._PrimPagComunit)
                    + ", pag_sopor=" + DB.SQLString(this._PeriodoRetencionesALiquidar._PrimPagSopor)
                    + " where empresa=" + DB.SQLString(_cEmpresa)
                    + " and ejercicio=" + DB.SQLString(this._PeriodoRetencionesALiquidar._EjerPeriodo)
                    + " and periodo>=" + DB.SQLString(this._PeriodoRetencionesALiquidar._Periodo)
                    ))
                    {
                        _Error_Message = "No se ha podido actualizar el periodo de retenciones.";
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbResult = false;
            }

            return lbResult;
        }

        /// <summary>
        /// Loads every tipo_ret row; codigo, nombre, retencion and cta_re_rep are used by the
        /// grouping.
        /// </summary>
        private bool obtenerDtTiposRet()
        {
            return DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("gestion", "tipo_ret") + " ", ref this._dtTiposRet);
        }

        #region Métodos para ejecutar el proceso de forma modal 

        /// <summary>
        /// Entry point for running the process: validation failures return false without opening a
        /// transaction, and otherwise the transactional run decides the result, with _Error_Message
        /// holding the reason on failure.
        /// </summary>
        public override bool _Process()
        {
            bool lbResult = true;

            if (!liqRetComprobacionesPrevias())
            {
                return false;
            }

            if (!procesoLiqRetencionesEjecutar())
            {
                lbResult = false;
            }

            return lbResult;

        }

        /// <summary>
        /// Runs only the validation, so a caller can check the state and show _Error_Message before
        /// starting the process; _Process repeats the same checks.
        /// </summary>
        public bool _ComprobacionesPrevias()
        {
            return liqRetComprobacionesPrevias();
        }
        #endregion
    }
}
