/*
 * Runs scheduled predefined journal-entry tasks for a set of dates and entry codes read from a
 * filter dictionary. _ProcesarAsientosAutomaticos works out the dates (a single date, a range or a
 * list) and the codes (a single code, a range over the ordered ASINOM table, a list, or every
 * code). It then calls _ProcesarAsientosFecha for each date, which fetches each code's tasks and
 * passes each task to _ProcesarTarea. _ProcesarTarea reuses this generator instance: it overwrites
 * _Codigo and _Id, loads, sets the variables and dates, generates the entries and records their
 * numbers. Failures are appended to _Errors, which these methods never clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.functions;
using brinoria.db;

namespace brinoria.contabilidad
{
    public class AsientosPredefinidosProgramador : AsientosPredefinidosGenerador
    {

        #region " PROPIEDADES "

        private int _Id;

        /// <summary>
        /// Error messages from failed tasks. They are not reset between runs, so an error left from
        /// an earlier run makes later runs return false.
        /// </summary>
        public List<string> _Errors = new List<string>();

        /// <summary>
        /// Numbers of the entries generated by the current run; cleared at the start of
        /// _ProcesarAsientosAutomaticos.
        /// </summary>
        public List<int> _AsientosGenerados = new List<int>();

        #endregion

        #region " CONSTRUCTORS "
        public AsientosPredefinidosProgramador()
        {
            
        }
        /// <summary>
        /// The code goes to the base generator; tnId is overwritten later by _ProcesarTarea for
        /// each task.
        /// </summary>
        public AsientosPredefinidosProgramador(int tnId, string tcCodigo)
            : base(tcCodigo)
        {
            _Id = tnId;
        }
        #endregion

        #region " METHODS "

        /// <summary>
        /// Fills toDataTable with the task rows for one entry code; _ProcesarAsientosFecha reads an
        /// "Id" column from each row.
        /// </summary>
        public bool _GetAsientosPredefinidosTareas(string tcIdAsiento, ref System.Data.DataTable toDataTable)
        {
            return (AsientoPredefinidoTarea._GetAsiPeriod(tcIdAsiento, ref toDataTable));
        }

        /// <summary>
        /// Procesamiento automático de asientos predefinidos
        /// </summary>
        public bool _ProcesarAsientosAutomaticos(Dictionary<string, object> loFiltros)
        {
            // Filter keys are built as name + "1" + suffix, e.g. "Fecha1Unico",
            // "Fecha1Desde"/"Fecha1Hasta", "Fecha1Lista".
            const string _czFecha = "Fecha";
            const string _czUnico = "Unico";
            const string _czDesde = "Desde";
            const string _czHasta = "Hasta";
            const string _czLista = "Lista";
            List<string> _oFechaLista = new List<string>();
            // With no date filter, both bounds stay at today, so only today is processed.
            DateTime _oFechaDesde = DateTime.Today;
            DateTime _oFechaHasta = DateTime.Today;
            // Precedence is Unico, then the Desde/Hasta pair (both keys required), then Lista.
            if (loFiltros.ContainsKey(_czFecha + "1" + _czUnico))
            {
                _oFechaDesde = _oFechaHasta = Convert.ToDateTime(loFiltros[_czFecha + "1" + _czUnico]);
            }
            else
            {
                if (loFiltros.ContainsKey(_czFecha + "1" + _czDesde) && loFiltros.ContainsKey(_czFecha + "1" + _czHasta))
                {
                    _oFechaDesde = Convert.ToDateTime(loFiltros[_czFecha + "1" + _czDesde]);
                    _oFechaHasta = Convert.ToDateTime(loFiltros[_czFecha + "1" + _czHasta]);
                }
                else
                {
                    if (loFiltros.ContainsKey(_czFecha + "1" + _czLista))
                    {
                        // The list holds date strings; each one is converted with
                        // Convert.ToDateTime when it is processed.
                        _oFechaLista = (List<string>)loFiltros[_czFecha + "1" + _czLista];
                    }
                }
            }

            List<string> _loListaAsientos = new List<string>();
            System.Data.DataTable _oDataTable = new System.Data.DataTable();
            // Rows are ordered by codigo, so the range branch below walks the codes in order.
            DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("GESTION", "ASINOM") + " ORDER BY codigo", ref _oDataTable);

            if (loFiltros.ContainsKey("AsientoPredefinido1" + _czUnico))
            {
                _loListaAsientos.Add(Convert.ToString(loFiltros["AsientoPredefinido1" + _czUnico]));
            }
            else
            {
                if (loFiltros.ContainsKey("AsientoPredefinido1" + _czDesde) && loFiltros.ContainsKey("AsientoPredefinido1" + _czHasta))
                {
                    // Collection starts at the row whose trimmed code equals Desde and stops after
                    // the row equal to Hasta. For codes A,B,C,D with Desde B and Hasta C, this
                    // yields B,C. If Desde is absent, nothing is added. If Hasta is absent or
                    // comes earlier, everything from Desde to the end is added. Codes are added
                    // untrimmed.
                    bool _oActive = false;
                    foreach (System.Data.DataRow dr in _oDataTable.Rows)
                    {
                        if (!_oActive && dr["codigo"].ToString().Trim() == loFiltros["AsientoPredefinido1" + _czDesde].ToString().Trim())
                        { _oActive = true; }
                        if (_oActive) _loListaAsientos.Add(dr["codigo"].ToString());
                        if (_oActive && dr["codigo"].ToString().Trim() == loFiltros["AsientoPredefinido1" + _czHasta].ToString().Trim())
                        {
                            break;
                        }
                    }
                }
                else
                {
                    if (loFiltros.ContainsKey("AsientoPredefinido1" + _czLista))
                    {
                        _loListaAsientos = (List<string>)loFiltros["AsientoPredefinido1" + _czLista];
                    }
                    else
                    {
                        // No code filter: every code in ASINOM is processed.
                        foreach (System.Data.DataRow dr in _oDataTable.Rows)
                        {
                            _loListaAsientos.Add(dr["codigo"].ToString());
                        }
                    }
                }
            }

            // Runs over the list of dates when one was given, otherwise over each day from Desde
            // to Hasta.
            _AsientosGenerados.Clear();
         
            bool _lbRes = false;

            if (_oFechaLista.Count > 0)
            {
                foreach (string dt in _oFechaLista)
                {
                    // _lbRes sits on the right of ||, so every date is still processed after one
                    // succeeds; the result is true if any date generated entries.
                    _lbRes = _ProcesarAsientosFecha(Convert.ToDateTime(dt), _loListaAsientos) || _lbRes;
                }
            }
            else
            {
                foreach (DateTime dt in DateTimeExtensions.EachDay(_oFechaDesde, _oFechaHasta))
                {
                    _lbRes = _ProcesarAsientosFecha(dt, _loListaAsientos) || _lbRes;
                }
            }

            // Succeeds only if at least one task generated entries and no error has been recorded
            // at all.
            if (_Errors.Count() <= 0 && _lbRes) return true;
            return false;
        }

        private bool _ProcesarAsientosFecha(DateTime toDateTime, List<string> toAsientosPredefinidos)
        {
            System.Data.DataTable _dt;
            bool _lbRes = false;

            foreach (string cVar in toAsientosPredefinidos)
            {
                _dt = new System.Data.DataTable();
                // Codes whose task lookup fails are skipped silently.
                if (_GetAsientosPredefinidosTareas(cVar, ref _dt))
                {
                    foreach (System.Data.DataRow dr in _dt.Rows)
                    {
                        _lbRes = _ProcesarTarea(toDateTime, Convert.ToInt32(dr["Id"]), cVar) || _lbRes;
                    }
                }
            }

            if (_Errors.Count() <= 0 && _lbRes) return true;
            return false;
        }

        /// <summary>
        /// Works through this instance's shared state: _Codigo and _Id must be set before _Load,
        /// and the variables and dates before _GenerarAsientos.
        /// </summary>
        private bool _ProcesarTarea(DateTime toDateTime, int tnIdTarea, string tcCodigo)
        {
            this._Codigo = tcCodigo;
            this._Id = tnIdTarea;

            var _oAsientoPredefinidoTarea = new AsientoPredefinidoTarea(tcCodigo, tnIdTarea);
            // _Load runs only when the task is due on this date, because && short-circuits.
            if (_oAsientoPredefinidoTarea._CheckProcesarTarea(toDateTime) && this._Load())
            {
                this._ObtenerNombresDeVariablesTodos();
                this._EstablecerVariables(_oAsientoPredefinidoTarea._VariablesInformadas);
                this._Fecha = toDateTime;
                this._FechaFactura = toDateTime;
                if (this._GenerarAsientos(false))
                {
                    foreach (var al in this.AsientosGenerados())
                    {
                        // Logs the run against the task, using the _Asi of each generated entry's
                        // first line.
                        _oAsientoPredefinidoTarea._GenerarRegistro(toDateTime, al._Lineas[0]._Asi);
                        this._AsientosGenerados.Add(al._Numero);
                    }
                    return true;
                }
                else
                {
                    this._Errors.Add("Errores en la tarea " + tnIdTarea.ToString() + " (" + tcCodigo + ") : " + this._Error_Message);
                }
            }
            else
            {
                // A failed check with no message, meaning the task is simply not due, is not
                // reported. The same holds when _Load fails.
                if (!string.IsNullOrWhiteSpace(_oAsientoPredefinidoTarea._Error_Message))
                {
                    this._Errors.Add("Comprobación erronea en la tarea " + tnIdTarea.ToString() + " (" + tcCodigo + ") : " + _oAsientoPredefinidoTarea._Error_Message);
                    _oAsientoPredefinidoTarea._Error_Message = "";
                }
            }
            return false;
        }
        #endregion

    }
}
