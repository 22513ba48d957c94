/*
 * Models a scheduled run of a predefined accounting entry, stored as one row of the ASIPERIOD
 * table, and decides whether it is due on a given date. Assigning the XML configuration parses it
 * into the periodicity type, repeat intervals, weekday, month and day lists, and the accounts and
 * variables tables. _CheckProcesarTarea first checks the enabled flag, the date range and the
 * configuration, then runs a daily, weekly or monthly rule. Those rules read earlier runs from
 * ASIGENE through _ExisteRegistro and _GetFechaUltimoRegistro, and _GenerarRegistro writes the
 * ASIGENE row that records a run. Static helpers read and delete ASIPERIOD rows, while _Save
 * updates the matching row or inserts one with an id from _GetNextId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.formul.UserControls;

namespace brinoria.contabilidad
{
    public class AsientoPredefinidoTarea
    {
        private TipoPeriodicidad _lTipoPeriodicidad;
        private TipoPeriodicidadMensual _lTipoMensual;

        /// <summary>
        /// Backing value for _Configuration. It starts empty, so assigning an empty configuration
        /// skips parsing and leaves the task unconfigured, which _CheckTarea then reports.
        /// </summary>
        private string _lConfiguracion = "";

        /// <summary>
        /// Accounts read from the "cuentas" element of the configuration, one row per entry with
        /// string columns Variable, Valor and Nombre created by _InitDataTables.
        /// </summary>
        public DataTable _dtCuentas;
        /// <summary>
        /// Variables read from the "variables" element of the configuration, with string columns
        /// Variable and Valor.
        /// </summary>
        public DataTable _dtVariables;

        public int _Id { get; set; }
        public string _IdAsientoPredefinido { get; set; }
        public DateTime _FechaIni { get; set; }
        public DateTime _FechaFin { get; set; }
        public bool _Habilitado { get; set; }
        /// <summary>
        /// Taken from the configuration's "siempre" element. When true, _CheckTareaDateTime ignores
        /// _FechaIni and _FechaFin.
        /// </summary>
        public bool _Siempre { get; set; }
        public string _Nombre { get; set; }
        public string _Configuracion
        {
            get
            {
                return _lConfiguracion;
            }
            // Parsing runs only when the value differs from the stored one, so assigning the same
            // string again does not reload the tables. Text that is not well-formed XML makes
            // XElement.Parse throw out of this setter. XML that lacks Periodicidad or Variables
            // stores an empty configuration, but fields already set by an earlier parse are kept.
            set
            {
                if (_lConfiguracion != value)
                {
                    string lcConfiguracion = value;
                    if (_ParseXML(lcConfiguracion))
                    {
                        _lConfiguracion = lcConfiguracion;
                    }
                    else
                    {
                        _lConfiguracion = "";
                    }
                }
            }
        }

        public TipoPeriodicidad _TipoPeriodicidad
        {
            get
            {
                return _lTipoPeriodicidad;
            }
            set
            {
                _lTipoPeriodicidad = value;
            }
        }

        public TipoPeriodicidadMensual _TipoMensual
        {
            get
            {
                return _lTipoMensual;
            }
            set
            {
                _lTipoMensual = value;
            }
        }

        public int _DiariamenteRepetirCada { get; set; }

        public int _SemanalmenteRepetirCada { get; set; }
        /// <summary>
        /// Weekday names matched against the current culture's DayNames with the first letter
        /// capitalised. The array stays null until a configuration has a non-blank
        /// semanalmente_dias element, and a later parse with a blank element keeps the earlier
        /// array.
        /// </summary>
        public string[] _SemanalmenteDias { get; set; }

        /// <summary>
        /// Month names compared with the current culture's month name, first letter capitalised. It
        /// keeps its earlier value when the element is blank.
        /// </summary>
        public string[] _MensualmenteMeses { get; set; }
        /// <summary>
        /// Day-of-month numbers as strings, such as "15", plus the marker "Último" for the last day
        /// of the month.
        /// </summary>
        public string[] _MensualmenteDias { get; set; }

        /// <summary>
        /// Ordinal words ("Primer", "Segundo", "Tercer", "Cuarto", "Último") used with _El2 when
        /// _TipoMensual is not Dias. Other strings never match.
        /// </summary>
        public string[] _El1 { get; set; }
        /// <summary>
        /// Weekday names for the ordinal monthly mode, compared the same way as _SemanalmenteDias.
        /// </summary>
        public string[] _El2 { get; set; }

        /// <summary>
        /// Builds a fresh dictionary on each read, from account rows first and then variable rows,
        /// keyed by Variable. Dictionary.Add throws if the same Variable name appears twice,
        /// whether inside one table or across both. With both tables empty the result is an empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, string> _VariablesInformadas
        {
            get
            {
                Dictionary<string, string> loVariablesInformadas = new Dictionary<string, string>();
                if (_dtCuentas.Rows.Count > 0 || _dtVariables.Rows.Count > 0)
                {
                    //Cuentas
                    foreach (DataRow loEachRow in _dtCuentas.Rows)
                    {
                        loVariablesInformadas.Add(Convert.ToString(loEachRow["Variable"]), Convert.ToString(loEachRow["Valor"]));
                    }

                    //Variables
                    foreach (DataRow loEachRow in _dtVariables.Rows)
                    {
                        loVariablesInformadas.Add(Convert.ToString(loEachRow["Variable"]), Convert.ToString(loEachRow["Valor"]));
                    }
                }
                return loVariablesInformadas;
            }
        }

        /// <summary>
        /// Set by _CheckTarea and _Save when they fail. Nothing resets it on success, so it may
        /// still hold an earlier message.
        /// </summary>
        public string _Error_Message = string.Empty;

        public AsientoPredefinidoTarea()
        {
            _InitDataTables();
        }

        /// <summary>
        /// Loads the stored row for this entry code and id. When _GetTask finds nothing, because
        /// the id is not positive, the code is blank or no row matches, every loaded field keeps
        /// its default and the configuration stays empty.
        /// </summary>
        public AsientoPredefinidoTarea(string tcCodigo, int tnId)
        {
            this._IdAsientoPredefinido = tcCodigo;
            this._Id = tnId;

            _InitDataTables();

            DataRow loTask = _GetTask(this._Id, this._IdAsientoPredefinido);
            if (loTask != null)
            {
                _Nombre = Convert.ToString(loTask["nombre"]).Trim();
                _Habilitado = Convert.ToBoolean(loTask["habilitado"]);
                _FechaIni = Convert.ToDateTime(loTask["fechaini"]);
                _FechaFin = Convert.ToDateTime(loTask["fechafin"]);
                // Assigned last because the setter parses the XML and fills the tables and
                // periodicity fields. An empty config column leaves everything at its defaults.
                _Configuracion = Convert.ToString(loTask["config"]).Trim();
            }
        }

        /// <summary>
        /// Fills the caller's table with every schedule row of one entry. Returns true only when
        /// the query succeeds and at least one row comes back.
        /// </summary>
        public static bool _GetAsiPeriod(string tcIdAsiento, ref DataTable toDataTable)
        {
            if (DB.SQLExec("SELECT * from " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " WHERE idasiento=" + DB.SQLString(tcIdAsiento), ref toDataTable) && toDataTable.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first ASIPERIOD row for the id and entry code, or null when the id is not
        /// positive, the code is blank or no row matches. The parameter defaults therefore always
        /// yield null.
        /// </summary>
        public static DataRow _GetTask(int tnId = 0, string tcCodigo = "")
        {
            if (tnId > 0 && !string.IsNullOrWhiteSpace(tcCodigo))
            {
                DataTable loDataTable = new DataTable();

                string lcSQL = "SELECT * FROM " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " WHERE id=" + DB.SQLString(tnId);
                if (!string.IsNullOrWhiteSpace(tcCodigo))
                {
                    lcSQL += " AND Idasiento=" + DB.SQLString(tcCodigo);
                }

                if (DB.SQLExec(lcSQL, ref loDataTable) && loDataTable.Rows.Count > 0)
                {
                    return loDataTable.Rows[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes every schedule row of an entry and then its ASIGENE run records. Because of the
        /// &amp;&amp; short-circuit, the second delete is skipped when the first fails, and true
        /// means both succeeded. A blank code deletes nothing and returns false.
        /// </summary>
        public static bool _Delete(string tcIdAsientoPredefinido)
        {
            bool lExito = false;

            if (!string.IsNullOrWhiteSpace(tcIdAsientoPredefinido))
            {
                string query = "DELETE FROM " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " WHERE idasiento=" + DB.SQLString(tcIdAsientoPredefinido);
                lExito = DB.SQLExec(query);

                query = "DELETE FROM " + DB.SQLDatabase("GESTION", "ASIGENE") + " WHERE idasipre=" + DB.SQLString(tcIdAsientoPredefinido);
                lExito = lExito && DB.SQLExec(query);
            }

            return lExito;
        }

        /// <summary>
        /// Recreates both tables with string columns. ReadXml in _ParseXML fills them by these
        /// column names, so renaming a column changes what _VariablesInformadas and the
        /// configuration import see.
        /// </summary>
        private void _InitDataTables()
        {
            this._dtCuentas = new DataTable("cuentas");
            DataColumn dcVariable = new DataColumn("Variable");
            DataColumn dcValor = new DataColumn("Valor");
            DataColumn dcNombre = new DataColumn("Nombre");
            this._dtCuentas.Columns.AddRange(new[] { dcVariable, dcValor, dcNombre });

            this._dtVariables = new DataTable("variables");
            dcVariable = new DataColumn("Variable");
            dcValor = new DataColumn("Valor");
            this._dtVariables.Columns.AddRange(new[] { dcVariable, dcValor });
        }

        /// <summary>
        /// Returns true only when _CheckTareaDateTime passes and the rule for the periodicity type
        /// says the date is due. Because that check runs first, the weekly and monthly rules can
        /// rely on their lists being non-null and non-empty. Any type other than weekly or monthly
        /// uses the daily rule.
        /// </summary>
        public bool _CheckProcesarTarea(DateTime toDateTime)
        {
            if (_CheckTareaDateTime(toDateTime))
            {
                switch (_TipoPeriodicidad)
                {
                    case TipoPeriodicidad.Semanalmente:
                        return _CheckProcesarTareaSemanalmente(toDateTime);
                    case TipoPeriodicidad.Mensualmente:
                        return _CheckProcesarTareaMensualmente(toDateTime);
                    case TipoPeriodicidad.Diariamente:
                    default:
                        return _CheckProcesarTareaDiariamente(toDateTime);
                }
            }
            return false;
        }

        /// <summary>
        /// Due when no run is recorded for exactly this date-time, and either there is no earlier
        /// run or at least _DiariamenteRepetirCada days have passed since the latest earlier one.
        /// For example, with a repeat of 3, a last run 3 days before is due, but 2 days before is
        /// not.
        /// </summary>
        private bool _CheckProcesarTareaDiariamente(DateTime toDateTime)
        {
            if (!_ExisteRegistro(toDateTime))
            {
                DateTime? ldUltimaFecha = _GetFechaUltimoRegistro(toDateTime);
                if (ldUltimaFecha != null && !ldUltimaFecha.Equals(DateTime.MinValue))
                {
                    ldUltimaFecha = ldUltimaFecha.Value.AddDays(_DiariamenteRepetirCada);
                    if (DateTime.Compare(toDateTime, (DateTime)ldUltimaFecha) >= 0)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        private bool _CheckProcesarTareaSemanalmente(DateTime toDateTime)
        {
            // DayNames is indexed by DayOfWeek, where Sunday is 0. The name depends on the current
            // culture, so the stored weekday names only match when the configuration used the same
            // language.
            string lcDia = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)toDateTime.DayOfWeek];
            lcDia = lcDia.First().ToString().ToUpper() + lcDia.Substring(1);

            // A day that is not selected is never due, whatever the interval.
            if (_SemanalmenteDias.Contains(lcDia))
            {
                if (!_ExisteRegistro(toDateTime))
                {
                    //si el ultimo registro + el valor que indica cada cuanto tiene que repetirse, nos da mayor indica que no tiene que procesarse
                    DateTime? ldUltimaFecha = _GetFechaUltimoRegistro(toDateTime);
                    if (ldUltimaFecha != null && !ldUltimaFecha.Equals(DateTime.MinValue))
                    {
                        if (DateTime.Compare(toDateTime, (DateTime)ldUltimaFecha) <= 0)
                        {
                            return true;
                        }
                        // _GetFechaUltimoRegistro returns only dates strictly before toDateTime.
                        // If DateInsideOneWeek reports that both dates share a week, the last date
                        // is left as it is and the comparison below returns true. Otherwise the
                        // threshold becomes the StartOfWeek(Monday) value of the last run plus 7 ×
                        // _SemanalmenteRepetirCada days. For example, a repeat of 2 adds 14 days.
                        if (!DateTimeExtensions.DateInsideOneWeek(toDateTime, (DateTime)ldUltimaFecha))
                        {
                            ldUltimaFecha = ((DateTime)ldUltimaFecha).StartOfWeek(DayOfWeek.Monday).AddDays((double)(_SemanalmenteRepetirCada * 7));
                        }
                        if (DateTime.Compare(toDateTime, (DateTime)ldUltimaFecha) >= 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Due only in a selected month and when no run is recorded for this exact date-time. The
        /// day is then matched either against listed day numbers or against ordinal weekday rules.
        /// </summary>
        private bool _CheckProcesarTareaMensualmente(DateTime toDateTime)
        {
            string lcMes = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(toDateTime.Month);
            lcMes = lcMes.First().ToString().ToUpper() + lcMes.Substring(1);

            if (_MensualmenteMeses.Contains(lcMes))
            {
                if (!_ExisteRegistro(toDateTime))
                {
                    if (_TipoMensual == TipoPeriodicidadMensual.Dias)
                    {
                        if (_MensualmenteDias.Contains(toDateTime.Day.ToString()))
                        {
                            return true;
                        }
                        else if (_MensualmenteDias.Contains("Último"))
                        {
                            if (System.DateTime.DaysInMonth(toDateTime.Year, toDateTime.Month) == toDateTime.Day)
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        string lcDia = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)toDateTime.DayOfWeek];
                        lcDia = lcDia.First().ToString().ToUpper() + lcDia.Substring(1);

                        // The weekday must be one of _El2. Then any ordinal in _El1 that
                        // IsOcurrenceDayOf or IsLastDayOf confirms for this weekday makes the date
                        // due.
                        if (_El2.Contains(lcDia))
                        {
                            foreach (string lcStatement in _El1)
                            {
                                switch (lcStatement)
                                {
                                    case "Primer":
                                        if (toDateTime.IsOcurrenceDayOf(1, toDateTime.DayOfWeek))
                                        {
                                            return true;
                                        }
                                        break;
                                    case "Segundo":
                                        if (toDateTime.IsOcurrenceDayOf(2, toDateTime.DayOfWeek))
                                        {
                                            return true;
                                        }
                                        break;
                                    case "Tercer":
                                        if (toDateTime.IsOcurrenceDayOf(3, toDateTime.DayOfWeek))
                                        {
                                            return true;
                                        }
                                        break;
                                    case "Cuarto":
                                        if (toDateTime.IsOcurrenceDayOf(4, toDateTime.DayOfWeek))
                                        {
                                            return true;
                                        }
                                        break;
                                    case "Último":
                                        if (toDateTime.IsLastDayOf(toDateTime.DayOfWeek))
                                        {
                                            return true;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Both range ends are inclusive and compare full date-times, so a time later than
        /// _FechaFin on the same day falls outside the range. A disabled task is rejected before
        /// the configuration is checked, so no error message is set for it.
        /// </summary>
        public bool _CheckTareaDateTime(DateTime toDateTime)
        {
            if (_Habilitado)
            {
                if (_Siempre || (DateTime.Compare(_FechaIni, toDateTime) <= 0 && DateTime.Compare(_FechaFin, toDateTime) >= 0))
                {
                    return _CheckTarea();
                }
            }
            return false;
        }

        /// <summary>
        /// Checks that the configuration holds what the periodicity type needs and writes a Spanish
        /// reason to _Error_Message when it does not. The message includes the id and entry code
        /// only when _Id is positive. For example, it reads "La tarea 5 (ABC) ..." for id 5 and
        /// code ABC.
        /// </summary>
        public bool _CheckTarea()
        {
            string mensaje = _Id > 0 ? " " + _Id + " ("+_IdAsientoPredefinido+") " : " ";

            if (!string.IsNullOrWhiteSpace(_Configuracion))
            {
                switch (_TipoPeriodicidad)
                {
                    case TipoPeriodicidad.Semanalmente:
                        {
                            if (_SemanalmenteRepetirCada > 0)
                            {
                                if (_SemanalmenteDias != null && _SemanalmenteDias.Count() > 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    _Error_Message = "La tarea" + mensaje + "no tiene ningún dia de la semana seleccionado.";
                                }
                            }
                            else
                            {
                                _Error_Message = "La tarea" + mensaje + "tiene una repeticion por dias inferior o igual a 0.";
                            }
                        }
                        break;
                    case TipoPeriodicidad.Mensualmente:
                        {
                            // The monthly mode needs at least one month, plus either days (Dias
                            // mode) or both ordinal and weekday lists (the other mode).
                            if (_MensualmenteMeses != null && _MensualmenteMeses.Count() > 0)
                            {
                                if (_TipoMensual == TipoPeriodicidadMensual.Dias)
                                {
                                    if (_MensualmenteDias != null && _MensualmenteDias.Count() > 0)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        _Error_Message = "La tarea" + mensaje + "no tiene ningún dia seleccionado de la pestaña \"Dias\".";
                                    }
                                }
                                else
                                {
                                    if (_El1 != null && _El1.Count() > 0)
                                    {
                                        if (_El2 != null && _El2.Count() > 0)
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            _Error_Message = "La tarea" + mensaje + "no tiene ningún dia seleccionado de la pestaña \"El\".";
                                        }
                                    }
                                    else
                                    {
                                        _Error_Message = "La tarea" + mensaje + "no tiene ningún dia seleccionado de la pestaña \"El\".";
                                    }
                                }
                            }
                            else
                            {
                                _Error_Message = "La tarea" + mensaje + "no tiene ningún mes de la lista seleccionado.";
                            }
                        }
                        break;
                    case TipoPeriodicidad.Diariamente:
                    default:
                        {
                            if (_DiariamenteRepetirCada > 0)
                            {
                                return true;
                            }
                            else
                            {
                                _Error_Message = "La tarea" + mensaje + "tiene una repeticion por dias inferior o igual a 0.";
                            }
                        }
                        break;
                }
            }
            else if(string.IsNullOrWhiteSpace(_Configuracion))
            {
                _Error_Message = "La tarea" + mensaje + "no se ha configurado correctamente.";
            }
            return false;
        }

        /// <summary>
        /// Expects a root element holding Periodicidad and Variables. Periodicidad must contain
        /// siempre, tipoperiodicidad, mensualmente_tab, diariamente_repetir and
        /// semanalmente_repetir, and the five list elements are read as well. Variables must
        /// contain cuentas and variables. None of these children are null-checked, and the repeat
        /// values go through Convert.ToInt32, so a missing element or a non-numeric value throws
        /// out of the _Configuracion setter.
        /// </summary>
        private bool _ParseXML(string lcXml)
        {
            //parsear XML para obtener Tipo de periodicidad y variables
            XElement loPadre = XElement.Parse(lcXml);

            XElement loPeriodicidad = loPadre.Element("Periodicidad");
            XElement loVariables = loPadre.Element("Variables");

            if (loPadre == null || loPeriodicidad == null || loVariables == null)
            {
                return false;
            }

            _Siempre = Convert.ToBoolean(loPeriodicidad.Element("siempre").Value);

            //elemento variables
            XmlReader reader = loVariables.Element("cuentas").CreateReader();
            // ReadXml adds rows to the existing tables, so both are cleared first. If a second
            // configuration is parsed on the same instance, its accounts and variables replace
            // the earlier ones.
            _dtCuentas.Clear();
            // ReadXml uses the tables' existing columns, so the XML column names must match those
            // set in _InitDataTables.
            _dtCuentas.ReadXml(reader);

            reader = loVariables.Element("variables").CreateReader();
            _dtVariables.Clear();
            _dtVariables.ReadXml(reader);

            string lctipoperiodicidad = loPeriodicidad.Element("tipoperiodicidad").Value;
            // Any value other than the two listed ones, including an unknown one, selects the
            // daily rule.
            switch (lctipoperiodicidad)
            {
                case "ewrbSemanalmente":
                    _TipoPeriodicidad = TipoPeriodicidad.Semanalmente;
                    break;
                case "ewrbMensualmente":
                    _TipoPeriodicidad = TipoPeriodicidad.Mensualmente;
                    break;
                default:
                    _TipoPeriodicidad = TipoPeriodicidad.Diariamente;
                    break;
            }

            //Tipo Mensual
            if (System.Enum.TryParse(loPeriodicidad.Element("mensualmente_tab").Value, out TipoPeriodicidadMensual resultEnum))
            {
                // When TryParse fails, _TipoMensual keeps its previous value, which is the enum
                // default on a new instance.
                _TipoMensual = resultEnum;
            }

            //diariamente
            _DiariamenteRepetirCada = Convert.ToInt32(loPeriodicidad.Element("diariamente_repetir").Value);

            //semanalmente
            _SemanalmenteRepetirCada = Convert.ToInt32(loPeriodicidad.Element("semanalmente_repetir").Value);
            // Each list is split on commas and trimmed, so "Lunes, Martes" becomes two entries.
            // Blank elements leave the previous array untouched.
            if (!string.IsNullOrWhiteSpace(loPeriodicidad.Element("semanalmente_dias").Value))
            {
                _SemanalmenteDias = loPeriodicidad.Element("semanalmente_dias").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();
            }

            //mensualmente
            if (!string.IsNullOrWhiteSpace(loPeriodicidad.Element("mensualmente_meses").Value))
            {
                _MensualmenteMeses = loPeriodicidad.Element("mensualmente_meses").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();
            }
            if (!string.IsNullOrWhiteSpace(loPeriodicidad.Element("mensualmente_dias").Value))
            {
                _MensualmenteDias = loPeriodicidad.Element("mensualmente_dias").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();
            }
            if (!string.IsNullOrWhiteSpace(loPeriodicidad.Element("mensualmente_el1").Value))
            {
                _El1 = loPeriodicidad.Element("mensualmente_el1").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();
            }
            if (!string.IsNullOrWhiteSpace(loPeriodicidad.Element("mensualmente_el2").Value))
            {
                _El2 = loPeriodicidad.Element("mensualmente_el2").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();
            }
            return true;
        }

        /// <summary>
        /// Zero or blank arguments fall back to this instance's id and code, then _GetTask applies
        /// its own rules. With _Id at 0 the lookup always returns null.
        /// </summary>
        public DataRow _GetDataRowProgramador(int tnId = 0, string tcCodigo = "")
        {
            if (tnId == 0) { tnId = _Id; }
            if (string.IsNullOrWhiteSpace(tcCodigo)) { tcCodigo = _IdAsientoPredefinido; }

            return _GetTask(tnId, tcCodigo);
        }

        /// <summary>
        /// Updates the row that matches _Id and the entry code. When no row matches, which is
        /// always the case for _Id 0, it inserts a new row instead, but only if no row of the same
        /// entry already uses the name. The instance's fields, including _Id, are not changed by
        /// either path.
        /// </summary>
        public bool _Save(bool tlHabilitado, string tcNombre, DateTime tcFechaIni, DateTime tcFechaFin, string tcConfig)
        {
            if (_Id >= 0 && !string.IsNullOrWhiteSpace(_IdAsientoPredefinido))
            {
                // For a new task (_Id 0) this returns null, so the insert path is taken.
                if (_GetDataRowProgramador() != null)
                {
                    string query = "UPDATE " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " SET " +
                        " nombre=" + DB.SQLString(tcNombre) + "," +
                        " habilitado=" + DB.SQLString(tlHabilitado) + ", " +
                        " fechaini=" + DB.SQLString(tcFechaIni) + "," +
                        " fechafin=" + DB.SQLString(tcFechaFin) + ", " +
                        " Config=" + DB.SQLString(tcConfig) +
                        " WHERE id=" + DB.SQLString(_Id) + " and Idasiento=" + DB.SQLString(_IdAsientoPredefinido);
                    
                    return DB.SQLExec(query);
                }
                else
                {
                    DataTable loProgram = new DataTable();
                    string query = "SELECT * FROM " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " WHERE Idasiento=" + DB.SQLString(_IdAsientoPredefinido) + " AND nombre="+DB.SQLString(tcNombre);
                    DB.SQLExec(query, ref loProgram);
                    if (loProgram != null && loProgram.Rows.Count <= 0)
                    {
                        // A new id is taken only when the name is free. _Error_Message is set
                        // otherwise.
                        int lnNextId = _GetNextId();
                        query = "INSERT INTO " + DB.SQLDatabase("GESTION", "ASIPERIOD") +
                        " (id, idasiento, habilitado, nombre, fechaini, fechafin, config)" +
                        " VALUES (" + DB.SQLString(lnNextId) + "," + DB.SQLString(_IdAsientoPredefinido) + ","
                        + DB.SQLString(tlHabilitado) + "," + DB.SQLString(tcNombre) + "," + DB.SQLString(tcFechaIni) + "," + DB.SQLString(tcFechaFin) + "," + DB.SQLString(tcConfig) + ")";
                    }
                    else
                    {
                        _Error_Message = "Ya existe un registro para este asiento predefinido con el mismo nombre que intenta guardar.";
                        return false;
                    }

                    return DB.SQLExec(query);
                }
            }
            return false;
        }

        /// <summary>
        /// With _Id ≤ 0, returns the entry's highest id plus 1, so ids 1, 2 and 5 give 6 and no
        /// rows give 1. Otherwise, or when that query fails, it probes upward from _Id + 1 until no
        /// row of the entry has the id. For example, _Id 3 with ids 4 and 5 taken gives 6.
        /// </summary>
        private int _GetNextId()
        {
            DataTable loDatatable = new DataTable();
            int lnNextId = _Id;

            if (lnNextId <= 0 && DB.SQLExec("SELECT COALESCE(MAX(id), 0) + 1 as nextId FROM " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " WHERE idasiento=" + DB.SQLString(_IdAsientoPredefinido), ref loDatatable) && loDatatable.Rows.Count > 0)
            {
                return Convert.ToInt32(loDatatable.Rows[0]["nextId"]);
            }
            else
            {
                do
                {
                    lnNextId += 1;

                    string query = "SELECT id FROM " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " WHERE idasiento=" + DB.SQLString(_IdAsientoPredefinido) + " AND id=" + DB.SQLString(lnNextId);
                    // The loop condition reads the rows this query left in loDatatable, so each
                    // pass checks only the candidate id just built.
                    DB.SQLExec(query, ref loDatatable);

                } while (loDatatable.Rows.Count > 0);

                return lnNextId;
            }
        }

        /// <summary>
        /// Deletes only this task's schedule row. Unlike the static _Delete, it leaves the entry's
        /// ASIGENE run records in place. Returns false without querying when the row is not found.
        /// </summary>
        public bool _Delete()
        {
            if (_GetDataRowProgramador() != null)
            {
                string query = "DELETE FROM " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " WHERE idasiento=" + DB.SQLString(_IdAsientoPredefinido) + " AND id="+DB.SQLString(_Id);
                return DB.SQLExec(query);
            }
            return false;
        }

        /// <summary>
        /// Records a run of this task for the given date-time, together with the current company
        /// and user from the global variables. _ExisteRegistro and _GetFechaUltimoRegistro read
        /// these rows, so without this insert the same date stays due on every check.
        /// </summary>
        public bool _GenerarRegistro(DateTime toDateTime, string tcAsi)
        {
            string empresa = (string)EW_GLOBAL._GetVariable("wc_empresa");
            string lcUser = (string)EW_GLOBAL._GetVariable("wc_usuario");

            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "ASIGENE") +
                                    " (empresa, asi, idasipre, idtask, fecha, usuario)" +
                                " VALUES (" + DB.SQLString(empresa) +
                                        ", " + DB.SQLString(tcAsi) +
                                        ", " + DB.SQLString(_IdAsientoPredefinido) +
                                        ", " + DB.SQLString(_Id) +
                                        ", " + DB.SQLString(toDateTime) +
                                        ", " + DB.SQLString(lcUser) + ")");
        }

        /// <summary>
        /// Matches the entry code, the task id and the exact fecha value. A run stored with a
        /// different time of day on the same date does not count.
        /// </summary>
        public bool _ExisteRegistro(DateTime toDateTime)
        {
            DataTable loData = new DataTable();
            string empresa = (string)EW_GLOBAL._GetVariable("wc_empresa");
            string lcUser = (string)EW_GLOBAL._GetVariable("wc_usuario");

            if (DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "ASIGENE") +
                " WHERE idasipre=" + DB.SQLString(_IdAsientoPredefinido)
                + " AND idtask=" + DB.SQLString(_Id)
                + " AND fecha=" + DB.SQLString(toDateTime), ref loData) && loData.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the latest recorded run strictly before the given date-time, or the latest run
        /// overall when the argument is null. MAX over no rows yields a null value, which the
        /// blank-string test turns into a null result.
        /// </summary>
        public DateTime? _GetFechaUltimoRegistro(DateTime? toDateTime)
        {
            DataTable loData = new DataTable();
            string empresa = (string)EW_GLOBAL._GetVariable("wc_empresa");
            string lcUser = (string)EW_GLOBAL._GetVariable("wc_usuario");

            string lcSql = "SELECT MAX(fecha) as ultexec FROM " + DB.SQLDatabase("GESTION", "ASIGENE") +
                       " WHERE idasipre=" + DB.SQLString(_IdAsientoPredefinido)
                       + " AND idtask=" + DB.SQLString(_Id);
            if (toDateTime != null)
            {
                lcSql += " AND fecha < " + DB.SQLString(toDateTime);
            }

            if (DB.SQLExec(lcSql, ref loData) && loData.Rows.Count > 0 && !string.IsNullOrWhiteSpace(loData.Rows[0]["ultexec"].ToString()))
            {
                return Convert.ToDateTime(loData.Rows[0]["ultexec"]);
            }

            return null;
        }
    }
}
