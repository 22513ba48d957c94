/*
 * Undoes the most recent settlement of a retention period for the session's company. On
 * construction it loads the company's retention periods, picks the latest one flagged liqui_ret,
 * and works out which fiscal years the updates must reach. In split-year mode the periods come
 * from comunes data_re2 and are filtered to the session's date range; otherwise they come from a
 * join of gestion data_ret and llis_ret. _Process runs the checks and then, in one DB transaction,
 * clears the settlement marks on the retsopor and retreper records, resets the period row and
 * deletes the settlement entry. It commits only if every step succeeds.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.global;

namespace brinoria.contabilidad.Clases
{
    public class DesLiquidacionRetenciones : brinoria.listados.Clases.Procesos
    {
        #region Constructor
        /// <summary>
        /// Field initializers have already read the session values, so both loaders can use the
        /// company, year and mode. If no period is settled, _Periodo stays 0 and the success
        /// message shows 0.
        /// </summary>
        public DesLiquidacionRetenciones()
        {
            obtenerPeriodosRetenciones();
            // La siguiente función pone a vacío el período a liquidar si no hay ningún período liquidado.
            obtenerPeriodoRetencionesADesLiquidar();
            _ProcessSuccessful_Message = "Proceso de desliquidación del periodo de retenciones " + _PeriodoRetencionesADesLiquidar._Periodo.ToString() + " ejecutado con éxito.";
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Obtiene los datos de los períodos de retenciones
        /// </summary>
        private bool obtenerPeriodosRetenciones()
        {
            // The result only reports whether the SQL call succeeded; the split-year filtering
            // step does not change it.
            bool blnresult = false;
            if (!_lEjerPartido)
            {
                // The rows are ordered by periodo. obtenerPeriodoRetencionesADesLiquidar depends
                // on that order when it takes the last settled row as the latest.
                blnresult = DB.SQLExec("select Data_ret.reper, Data_ret.sopor, Llis_ret.empresa,  Llis_ret.periodo, Llis_ret.pag_sopor, Llis_ret.pag_reper,  Llis_ret.liqui_ret, Llis_ret.asi_ret " +
                                       "from " + DB.SQLDatabase("gestion", "data_ret") + ", " + DB.SQLDatabase("gestion", "llis_ret") + " " +
                                       "where Llis_ret.empresa = Data_ret.empresa " +
                                       "and Llis_ret.periodo = Data_ret.periodo " +
                                       "and Llis_ret.empresa = " + DB.SQLString(_cEmpresa) + " " +
                                       "order by Llis_ret.periodo", ref _dtPeriodosRetenciones);
            }
            else
            {
                // This loads two years before the current one as well, e.g. _lcAny "2024" gives
                // ejercicio >= 2022. obtenerEjerciciosConsultas needs the earlier rows to look at
                // the period before the one being undone.
                blnresult = DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "data_re2") + " " +
                                       "where empresa = " + DB.SQLString(_cEmpresa) + " " +
                                       "and ejercicio >= " + Convert.ToString((Convert.ToInt32(_lcAny.Trim()) - 2)) + " " +
                                       "order by ejercicio, periodo", ref _dtTodosPeriodosRetencionesEjerParti);
                // Clone copies only the schema, so the filtered table gets the same columns but
                // starts empty.
                _dtPeriodosRetenciones = _dtTodosPeriodosRetencionesEjerParti.Clone();
                // This keeps only the periods whose reper end date falls inside the session's
                // [_dPeriodoIni, _dPeriodoFin] range. The full table stays unfiltered for the
                // lookups in obtenerEjerciciosConsultas.
                _dtTodosPeriodosRetencionesEjerParti.AsEnumerable().Where(r => r.Field<DateTime>("reper") >= _dPeriodoIni && r.Field<DateTime>("reper") <= _dPeriodoFin).CopyToDataTable(_dtPeriodosRetenciones, LoadOption.OverwriteChanges);
            }
            return blnresult;
        }

        /// <summary>
        /// Obtiene el período de retenciones a desliquidar.
        /// Si el período a liquidar es 0, significa que no hay peridos liquidados.
        /// </summary>
        private void obtenerPeriodoRetencionesADesLiquidar()
        {
            // Inicializar propiedades.
            _PeriodoRetencionesADesLiquidar._EjerPeriodo = 0;
            // Every field is reset first, so a period chosen by an earlier call cannot carry over
            // when nothing is settled now.
            _PeriodoRetencionesADesLiquidar._Periodo = 0;
            _PeriodoRetencionesADesLiquidar._FinPeriodoReper = null;
            _PeriodoRetencionesADesLiquidar._FinPeriodoSopor = null;
            _PeriodoRetencionesADesLiquidar._PrimPagReper = 0;
            _PeriodoRetencionesADesLiquidar._PrimPagSopor = 0;
            _PeriodoRetencionesADesLiquidar._PrimPagComunit = 0;

            // The rows are read through the property, so a table assigned through
            // _PeriodosRetenciones is used instead of the loaded one.
            DataRow[] rowsPeriodosRetenciones = _PeriodosRetenciones.Select("liqui_ret=true");
            if (rowsPeriodosRetenciones.Count() == 0)
            {
                // This exits before obtenerEjerciciosConsultas, so _aEjercicios stays null.
                // _Process stops anyway, because the same liqui_ret check fails in
                // desLiqRetComprobacionesPrevias.
                return;
            }
            if (!_lEjerPartido)
            {
                // The rows were loaded ordered by periodo, so the last settled row is the highest
                // settled period.
                int iUltimaFila = (rowsPeriodosRetenciones.Count() - 1);
                // Without split years, a period belongs to the current year, so the year comes
                // from the session rather than from the row. The _PrimPag fields keep their reset
                // value of 0 in this branch.
                _PeriodoRetencionesADesLiquidar._EjerPeriodo = Convert.ToInt32(_lcAny);
                _PeriodoRetencionesADesLiquidar._Periodo = Convert.ToInt32(rowsPeriodosRetenciones[iUltimaFila]["periodo"]);
                _PeriodoRetencionesADesLiquidar._FinPeriodoReper = Convert.ToDateTime(rowsPeriodosRetenciones[iUltimaFila]["reper"]);
                _PeriodoRetencionesADesLiquidar._FinPeriodoSopor = Convert.ToDateTime(rowsPeriodosRetenciones[iUltimaFila]["sopor"]);
                _PeriodoRetencionesADesLiquidar._Asi_Ret = Convert.ToString(rowsPeriodosRetenciones[iUltimaFila]["asi_ret"]);
            }
            else
            {
                // Grouping on liqui_ret after filtering on it always yields a single group of
                // settled rows. The LINQ query runs lazily, so each result.First() below evaluates
                // it again.
                var result = _PeriodosRetenciones.AsEnumerable().Where(row => row.Field<bool>("liqui_ret"))
                    .GroupBy(row => row.Field<bool>("liqui_ret"))
                    .Select(g => new
                    {
                        g,
                        ejercicioMax = Convert.ToInt32(g.Max(x => Convert.ToString(x.Field<int>("ejercicio")).Trim() + Convert.ToString(x.Field<int>("periodo")).Trim().PadLeft(2,'0')).Substring(0,4))
                    })
                    .Select(a => new
                    {
                        a,
                        periodoMax = Convert.ToInt32(a.g.Max(x => Convert.ToString(x.Field<int>("ejercicio")).Trim() + Convert.ToString(x.Field<int>("periodo")).Trim().PadLeft(2, '0')).Substring(4, 2))
                    })
                    .Select(cpvg => new
                    {
                        ejercicio = cpvg.a.ejercicioMax,
                        periodo = cpvg.periodoMax,
                        reper = cpvg.a.g.Where(x => x.Field<int>("ejercicio") == cpvg.a.ejercicioMax && x.Field<int>("periodo") == cpvg.periodoMax).Select(x => x.Field<DateTime>("reper")).First(),
                        sopor = cpvg.a.g.Where(x => x.Field<int>("ejercicio") == cpvg.a.ejercicioMax && x.Field<int>("periodo") == cpvg.periodoMax).Select(x => x.Field<DateTime>("sopor")).First(),
                        pag_reper = cpvg.a.g.Where(x => x.Field<int>("ejercicio") == cpvg.a.ejercicioMax && x.Field<int>("periodo") == cpvg.periodoMax).Select(x => x.Field<int>("pag_reper")).First(),
                        pag_sopor = cpvg.a.g.Where(x => x.Field<int>("ejercicio") == cpvg.a.ejercicioMax && x.Field<int>("periodo") == cpvg.periodoMax).Select(x => x.Field<int>("pag_sopor")).First(),
                        pag_com = cpvg.a.g.Where(x => x.Field<int>("ejercicio") == cpvg.a.ejercicioMax && x.Field<int>("periodo") == cpvg.periodoMax).Select(x => x.Field<int>("pag_com")).First(),
                        asi_ret = cpvg.a.g.Where(x => x.Field<int>("ejercicio") == cpvg.a.ejercicioMax && x.Field<int>("periodo") == cpvg.periodoMax).Select(x => x.Field<string>("asi_ret")).First()
                    });

                if (result.Count() > 0)
                {
                    _PeriodoRetencionesADesLiquidar._EjerPeriodo = result.First().ejercicio;
                    _PeriodoRetencionesADesLiquidar._Periodo = result.First().periodo;
                    _PeriodoRetencionesADesLiquidar._FinPeriodoReper = result.First().reper;
                    _PeriodoRetencionesADesLiquidar._FinPeriodoSopor = result.First().sopor;
                    _PeriodoRetencionesADesLiquidar._PrimPagReper = result.First().pag_reper;
                    _PeriodoRetencionesADesLiquidar._PrimPagSopor = result.First().pag_sopor;
                    _PeriodoRetencionesADesLiquidar._Asi_Ret = result.First().asi_ret;
                }
            }
            // This runs only when a period was found, because the year list depends on
            // _EjerPeriodo and _Periodo.
            obtenerEjerciciosConsultas();
        }

        /// <summary>
        /// Obtiene los ejercicios a los que hacer la consulta para después actualizar la tabla retenciones.
        /// </summary>
        private void obtenerEjerciciosConsultas()
        {
            // By default the updates reach only the current fiscal year.
            _aEjercicios = new string[] { _lcAny };
            if (_lEjerPartido)
            {
                // This searches the unfiltered table, which is ordered by ejercicio and periodo,
                // so the row just before the match is the previous period.
                DataRow[] rows = this._dtTodosPeriodosRetencionesEjerParti.Select("ejercicio = " + _PeriodoRetencionesADesLiquidar._EjerPeriodo.ToString() + " and periodo = " + _PeriodoRetencionesADesLiquidar._Periodo.ToString());
                if (rows.Count() == 1)
                {
                    int idx = this._dtTodosPeriodosRetencionesEjerParti.Rows.IndexOf(rows[0]);
                    // If the matching row is the first one loaded, there is no previous period to
                    // compare, and only the current year is used.
                    if (idx > 0)
                    {
                        // The period being undone starts the day after the previous period's
                        // reper. If that start falls before _dPeriodoIni, the period reaches back
                        // into the prior year. Example: the previous reper is 2024-03-31 and
                        // _dPeriodoIni is 2024-07-01; 2024-04-01 < 2024-07-01, so with _lcAny
                        // "2024" the list becomes {"2024","2023"}.
                        if (Convert.ToDateTime(_dtTodosPeriodosRetencionesEjerParti.Rows[(idx - 1)]["reper"]).AddDays(1) < _dPeriodoIni)
                        {
                            _aEjercicios = new string[] { _lcAny, Convert.ToString(Convert.ToInt32(_lcAny) - 1) };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in this order, and the first one that fails sets _Error_Message and
        /// stops: consolidated company, no periods, then no settled period.
        /// </summary>
        private bool desLiqRetComprobacionesPrevias()
        {
            if (!_lEmpresaNormal)
            {
                _Error_Message = "No se puede ejecutar el proceso de desliquidación de retenciones en una empresa consolidada.";
                return false;
            }

            if (_dtPeriodosRetenciones == null || _dtPeriodosRetenciones.Rows.Count == 0)
            {
                this._Error_Message = "No se han detectado periodos de retenciones.";
                return false;
            }

            // This is the same liqui_ret filter the constructor used to choose the period, so
            // passing this check means a period was chosen.
            DataRow[] rowsFilteredByBlocked = _dtPeriodosRetenciones.Select("liqui_ret=true");
            if (rowsFilteredByBlocked.Count() == 0)
            {
                _Error_Message = "No hay ningún periodo de retenciones para desliquidar. Todos los periodos están liquidados.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// All three steps of the undo share one transaction. A failure in any of them leads to
        /// SQLRollback, so earlier updates are not committed alone.
        /// </summary>
        private bool procesoDesLiqRetencionesEjecutar()
        {
            DB.SQLBegin();
            bool blnDesLiquidarPeriodoRetenciones = desLiquidarPeriodoRetenciones();
            if (blnDesLiquidarPeriodoRetenciones)
            {
                DB.SQLCommit();
                return blnDesLiquidarPeriodoRetenciones;
            }

            DB.SQLRollback();
            return blnDesLiquidarPeriodoRetenciones;
        }

        /// <summary>
        /// Realiza la desliquidación del período de retenciones:
        /// - Actualiza los campos liquidacio y ejer_liq de las tablas multiples_ejercicios.dbo.retsopor y multiples_ejercicios.dbo.retreper
        /// - Actualiza los campos liqui_ret y asi_ret en la tabla gestion.dbo.llis_ret o comunes.dbo.data_re2.
        /// - Borra el asiento de liquidación de retenciones.
        /// </summary>
        /// <returns>false si se produce un error.</returns>
        private bool desLiquidarPeriodoRetenciones()
        {
            // The steps run in order and stop at the first failure. The calling method then rolls
            // back everything done so far.
            bool blnProceso = true;
            inicializarPropiedades();

            // The record flags are cleared first, while _PeriodoRetencionesADesLiquidar still
            // holds the period and year that identify them.
            blnProceso = desLiquidarRegRetRepSop();
            if (!blnProceso)
                return false;

            blnProceso = actualizarCamposAsiPeriodo();
            if (!blnProceso)
                return false;

            blnProceso = borrarAsientoLiquidacionRet();
            if (!blnProceso)
                return false;

            return blnProceso;
        }

        /// <summary>
        /// Inicializa las propiedades utilizadas en el proceso de desliquidación del período de retenciones.
        /// </summary>
        private void inicializarPropiedades()
        {
            // Only the error message is reset, so a message from an earlier run does not survive a
            // successful one.
            _Error_Message = "";
        }

        /// <summary>
        /// Marca como no liquidado los registros del período de retenciones en las tablas retsopor y retreper de multiples_ejercicios.dbo.
        /// </summary>
        private bool desLiquidarRegRetRepSop()
        {
            bool blnProceso = true;

            try
            {
                // This clears liquidacio on every retsopor record marked with the chosen period,
                // in each year in _aEjercicios. In split-year mode it also requires ejer_liq to
                // match the period's year and resets ejer_liq to 0, so records settled in another
                // year with the same period number are left alone.
                DB.SQLExecEjer("update i set i.liquidacio=0 " + 
                                (_lEjerPartido ? ", i.ejer_liq=0 " : "") + 
                               "from [multiples_ejercicios].dbo.retsopor i where i.liquidacio = " + DB.SQLString(_PeriodoRetencionesADesLiquidar._Periodo) + " " + (_lEjerPartido ? " and i.ejer_liq = " + DB.SQLString(_PeriodoRetencionesADesLiquidar._EjerPeriodo) : " ") + " and i.empresa = " + DB.SQLString(_cEmpresa)
                    , _aEjercicios);
                // The same reset is applied to the retreper records, using the same conditions and
                // the same year list.
                DB.SQLExecEjer("update i set i.liquidacio=0 " + 
                                (_lEjerPartido ? ", i.ejer_liq=0 " : "") + 
                               "from [multiples_ejercicios].dbo.retreper i where i.liquidacio = " + DB.SQLString(_PeriodoRetencionesADesLiquidar._Periodo) + " " + (_lEjerPartido ? " and i.ejer_liq = " + DB.SQLString(_PeriodoRetencionesADesLiquidar._EjerPeriodo) : " ") + " and i.empresa = " + DB.SQLString(_cEmpresa)
                    , _aEjercicios);
                
            }
            catch (Exception ex)
            {
                // Failure is detected here only through an exception, which is logged and its
                // message kept for the caller.
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                blnProceso = false;
            }

            return blnProceso;
        }

        /// <summary>
        /// Actualiza los campos liqui_ret y asi_ret en las tablas gestion.dbo.llis_ret y comunes.dbo.data_re2
        /// </summary>
        /// <returns>True si todo ha ido bien y false si ha habido algún error.</returns>
        private bool actualizarCamposAsiPeriodo()
        {
            bool blnProceso = true;

            try
            {
                if (!_lEjerPartido)
                {
                    // Without split years, llis_ret is keyed by company and period only, so the
                    // period number identifies the row.
                    blnProceso = DB.SQLExec("update " + DB.SQLDatabase("gestion", "llis_ret") + " " +
                               "set liqui_ret=" + DB.SQLFalse() + ", asi_ret=" + DB.SQLString("") + " " +
                               "where empresa=" + DB.SQLString(_cEmpresa) + " and periodo=" + DB.SQLString(_PeriodoRetencionesADesLiquidar._Periodo));
                }
                else
                {
                    // data_re2 holds several years, so ejercicio is part of the condition to avoid
                    // resetting the same period number in another year.
                    blnProceso = DB.SQLExec("update " + DB.SQLDatabase("comunes", "data_re2") + " " +
                               "set liqui_ret=" + DB.SQLFalse() + ", asi_ret=" + DB.SQLString("") + " " +
                               "where empresa=" + DB.SQLString(_cEmpresa) + " and ejercicio=" + DB.SQLString(_PeriodoRetencionesADesLiquidar._EjerPeriodo) + " and periodo=" + DB.SQLString(_PeriodoRetencionesADesLiquidar._Periodo));
                }

            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                blnProceso = false;
            }

            return blnProceso;
        }

        /// <summary>
        /// Borra el asiento de generación de la liquidación de retenciones.
        /// </summary>
        /// <returns>false si no se ha podido eliminar el asiento.</returns>
        private bool borrarAsientoLiquidacionRet()
        {
            // This holds the settlement entry identifier read from asi_ret, despite its name.
            string strCuentaPuente = "";
            bool blnProceso = true;

            strCuentaPuente = _PeriodoRetencionesADesLiquidar._Asi_Ret;

            // An empty asi_ret means there is no entry to delete, and that counts as success.
            if (!String.IsNullOrWhiteSpace(strCuentaPuente))
            {
                Asientos oAsientoCuentaPuente = new Asientos(strCuentaPuente, eTipoOrigenAsiento.Defecto);
                int ilNumeroAP = oAsientoCuentaPuente._Numero;
                // The entry is deleted only if it loaded with a non-zero number and has lines.
                // Otherwise nothing is deleted and the step still succeeds.
                if (ilNumeroAP != 0 && oAsientoCuentaPuente._Lineas.Count > 0)
                {
                    blnProceso = oAsientoCuentaPuente._Delete();
                    if (!blnProceso)
                    {
                        // The entry number is included in the message so the user can find the
                        // entry that was not removed.
                        _Error_Message = "No se ha podido eliminar el asiento de liquidación de retenciones nº " + Convert.ToString(ilNumeroAP);
                    }
                }
            }
            return blnProceso;
        }

        /// <summary>
        /// Ejecuta el proceso de desliquidación del período de retenciones.
        /// </summary>
        public override bool _Process()
        {
            bool blnProceso = true;

            // The checks are repeated here, so _Process never opens a transaction when there is
            // nothing to undo.
            if (!desLiqRetComprobacionesPrevias())
                return false;

            if (!procesoDesLiqRetencionesEjecutar())
                blnProceso = false;

            return blnProceso;
        }

        /// <summary>
        /// Realiza las comprobaciones previas a la desliquidación.
        /// </summary>
        public bool _ComprobacionesPrevias()
        {
            // This lets a caller run the same checks and read _Error_Message before starting the
            // process.
            return desLiqRetComprobacionesPrevias();
        }
        #endregion

        #region Propiedades
        public DataTable _PeriodosRetenciones
        {
            get { return _dtPeriodosRetenciones; }
            set { _dtPeriodosRetenciones = value; }
        }

        public PeriodoRetencionesALiquidar _PeriodoRetencionesADesLiquidar
        {
            get { return _oPeriodoRetencionesADesLiquidar; }
            set { _oPeriodoRetencionesADesLiquidar = value; }
        }
        #endregion

        /// <summary>
        /// The session's fiscal year as a string. It is both compared as an integer in SQL and
        /// passed as text in the year list.
        /// </summary>
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        /// <summary>
        /// This is filled by obtenerEjerciciosConsultas and tells SQLExecEjer which years the
        /// record updates should cover.
        /// </summary>
        private string[] _aEjercicios = null;

        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// The split-year flag chooses the tables, the filters and how the period is picked in
        /// every method above.
        /// </summary>
        private bool _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        /// <summary>
        /// These bounds select the current fiscal year's periods in split-year mode, and
        /// _dPeriodoIni also decides whether the prior year is included.
        /// </summary>
        private DateTime _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// This table is filled only in split-year mode. It keeps every loaded period so the
        /// previous period can be found.
        /// </summary>
        private DataTable _dtTodosPeriodosRetencionesEjerParti = new DataTable();
        private DataTable _dtPeriodosRetenciones = new DataTable();
        private PeriodoRetencionesALiquidar _oPeriodoRetencionesADesLiquidar = new PeriodoRetencionesALiquidar();
    }
}
