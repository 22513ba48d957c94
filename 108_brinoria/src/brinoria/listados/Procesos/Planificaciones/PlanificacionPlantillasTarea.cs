/*
 * Holds one scheduling rule and a date window, and decides day by day whether a date is due. The
 * rule is daily every N days, weekly on named weekdays every N weeks, or monthly on listed day
 * numbers or on ordinal weekdays. Assigning _Configuracion parses XML into the periodicity fields,
 * and _CheckTarea validates them and sets _Error_Message. _CheckProcesarTarea is then called per
 * day by the generator, which appends due dates to _PlanificacionesGeneradas. Daily and weekly
 * decisions depend on the last date in that list, so results depend on the order of earlier calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
using System.Data;
using brinoria.functions;

namespace brinoria.listados.Procesos.Planificaciones
{
    public class PlanificacionPlantillasTarea
    {
        #region Properties
        /// <summary>
        /// Set only by _CheckTarea when validation fails and never reset on success, so a message
        /// from an earlier failed check can remain.
        /// </summary>
        public string _Error_Message = string.Empty;

        #region Variables fechas
        /// <summary>
        /// Compared as full DateTime values in _CheckTareaDateTime. For example, if _FechaIni
        /// carries 10:00, the generator's midnight value for that same day is earlier and is
        /// rejected.
        /// </summary>
        public DateTime _FechaIni { get; set; }
        public DateTime _FechaFin { get; set; }
        #endregion Variables fechas

        #region Variables para <Periodicidad>
        private string _lConfiguracion = "";
        /// <summary>
        /// Parsing happens only when the new string differs from the stored one. If the root lacks
        /// the expected children, the stored string becomes empty and the fields keep their old
        /// values. An exception from parsing leaves the old string, but fields assigned before the
        /// failure keep their new values.
        /// </summary>
        public string _Configuracion
        {
            get { return _lConfiguracion; }
            set
            {
                if (_lConfiguracion != value)
                {
                    string lConfiguracion = value;
                    if (this._ParseXML(lConfiguracion))
                    {
                        this._lConfiguracion = lConfiguracion;
                    }
                    else
                    {
                        this._lConfiguracion = "";
                    }
                }
            }
        }
        private brinoria.formul.UserControls.TipoPeriodicidad _lTipoPeriodicidad;
        public brinoria.formul.UserControls.TipoPeriodicidad _TipoPeriodicidad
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
        /// <summary>
        /// Read only in monthly mode, where it chooses between the day-number list and the
        /// ordinal/weekday lists.
        /// </summary>
        private brinoria.formul.UserControls.TipoPeriodicidadMensual _lTipoMensual;
        public brinoria.formul.UserControls.TipoPeriodicidadMensual _TipoMensual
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
        /// <summary>
        /// Days added to the last generated date in daily mode. _CheckTarea demands a value above
        /// 0. At 0, every day in the window is due.
        /// </summary>
        public int _DiariamenteRepetirCada { get; set; }
        /// <summary>
        /// Weeks added to the start of the last generated date's week when the next candidate falls
        /// outside that week.
        /// </summary>
        public int _SemanalmenteRepetirCada { get; set; }
        /// <summary>
        /// Compared with the current culture's weekday name after its first letter is upper-cased.
        /// For example, Spanish "lunes" must be stored as "Lunes".
        /// </summary>
        public string[] _SemanalmenteDias { get; set; }
        public string[] _MensualmenteMeses { get; set; }
        /// <summary>
        /// Day numbers as plain strings, such as "5" and not "05", because they are matched against
        /// Day.ToString(). "Último" matches the last day of the month.
        /// </summary>
        public string[] _MensualmenteDias { get; set; }
        /// <summary>
        /// Matched against the ordinal words "Primer", "Segundo", "Tercer", "Cuarto" and "Último".
        /// Any other entry is ignored.
        /// </summary>
        public string[] _El1 { get; set; }
        /// <summary>
        /// Weekday names in the same capitalised current-culture form as _SemanalmenteDias.
        /// </summary>
        public string[] _El2 { get; set; }
        #endregion Variables para <Periodicidad>
        #endregion Properties

        public PlanificacionPlantillasTarea()
        {

        }

        /// <summary>
        /// Appended by the generator. The last element is the reference for the daily and weekly
        /// intervals.
        /// </summary>
        public List<DateTime> _PlanificacionesGeneradas = new List<DateTime>();
        /// <summary>
        /// Dates outside the window are never due. Any periodicity other than weekly or monthly is
        /// treated as daily.
        /// </summary>
        public bool _CheckProcesarTarea(DateTime toDateTime)
        {
            if (_CheckTareaDateTime(toDateTime))
            {
                switch (this._TipoPeriodicidad)
                {
                    case brinoria.formul.UserControls.TipoPeriodicidad.Semanalmente:
                        return _CheckProcesarTareaSemanalmente(toDateTime);

                    case brinoria.formul.UserControls.TipoPeriodicidad.Mensualmente:
                        return _CheckProcesarTareaMensualmente(toDateTime);

                    case brinoria.formul.UserControls.TipoPeriodicidad.Diariamente:
                    default:
                        return _CheckProcesarTareaDiariamente(toDateTime);
                }
            }
            return false;
        }

        /// <summary>
        /// Due when nothing has been generated yet, or when the date is at least the last date plus
        /// the interval. Example with interval 2 and a last date of the 3rd: the 4th is not due and
        /// the 5th is. Starting on the 1st, the generator yields the 1st, 3rd, 5th and so on.
        /// </summary>
        private bool _CheckProcesarTareaDiariamente(DateTime toDateTime)
        {
            DateTime? loUltimaPlanificacion = _GetFechaUltimoRegistro(toDateTime);

            if (loUltimaPlanificacion != null && !loUltimaPlanificacion.Equals(DateTime.MinValue))
            {
                loUltimaPlanificacion = loUltimaPlanificacion.Value.AddDays(this._DiariamenteRepetirCada);
                if (DateTime.Compare(toDateTime, loUltimaPlanificacion.Value) >= 0)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only listed weekdays can be due. A null day list, which _CheckTarea reports as an error,
        /// makes Contains throw here.
        /// </summary>
        private bool _CheckProcesarTareaSemanalmente(DateTime toDateTime)
        {
            string lcDiaSemana = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)toDateTime.DayOfWeek];
            // The upper-casing follows the current culture, like the day name itself.
            lcDiaSemana = lcDiaSemana.First().ToString().ToUpper() + lcDiaSemana.Substring(1);

            if (this._SemanalmenteDias.Contains(lcDiaSemana))
            {
                DateTime? loUltimaPlanificacion = _GetFechaUltimoRegistro(toDateTime);

                if (loUltimaPlanificacion != null && !loUltimaPlanificacion.Equals(DateTime.MinValue))
                {
                    // A date on or before the last generated one counts as due again.
                    if (DateTime.Compare(toDateTime, loUltimaPlanificacion.Value) <= 0)
                    {
                        return true;
                    }

                    // When the extension reports the dates are not within one week, the reference
                    // moves to that week's Monday-based start plus the interval in weeks. Example:
                    // if that start is Monday the 6th and the interval is 2, days before Monday
                    // the 20th are not due. Within one week the reference stays the last date, so
                    // any later listed weekday is due.
                    if (!DateTimeExtensions.DateInsideOneWeek(toDateTime, loUltimaPlanificacion.Value))
                    {
                        loUltimaPlanificacion = loUltimaPlanificacion.Value
                            .StartOfWeek(DayOfWeek.Monday)
                            .AddDays(this._SemanalmenteRepetirCada * 7);
                    }

                    if (DateTime.Compare(toDateTime, loUltimaPlanificacion.Value) >= 0)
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

        /// <summary>
        /// The month name must be in _MensualmenteMeses, in the same capitalised current-culture
        /// form. Unlike daily and weekly mode, this check never reads the previously generated
        /// dates.
        /// </summary>
        private bool _CheckProcesarTareaMensualmente(DateTime toDateTime)
        {
            string lcMesActual = DateTimeFormatInfo.CurrentInfo.GetMonthName(toDateTime.Month);
            lcMesActual = lcMesActual.First().ToString().ToUpper() + lcMesActual.Substring(1);
            if (this._MensualmenteMeses.Contains(lcMesActual))
            {
                switch (this._TipoMensual)
                {
                    case brinoria.formul.UserControls.TipoPeriodicidadMensual.Dias:
                        {
                            if (this._MensualmenteDias.Contains(toDateTime.Day.ToString()))
                            {
                                return true;
                            }
                            else if (this._MensualmenteDias.Contains("Último") && DateTime.DaysInMonth(toDateTime.Year, toDateTime.Month) == toDateTime.Day)
                            {
                                return true;
                            }
                        }
                        break;
                    case brinoria.formul.UserControls.TipoPeriodicidadMensual.El:
                    default:
                        {
                            // Due when the weekday is listed in _El2 and any entry of _El1 holds
                            // for this date, as reported by the date extensions. For example, _El1
                            // {"Primer","Último"} with _El2 {"Lunes"} selects the first and the
                            // last Monday of each listed month.
                            string lcDia = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)toDateTime.DayOfWeek];
                            lcDia = lcDia.First().ToString().ToUpper() + lcDia.Substring(1);

                            if (this._El2.Contains(lcDia))
                            {
                                foreach (string lcValue in this._El1)
                                {
                                    switch (lcValue)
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
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Both ends are inclusive. If _FechaIni is later than _FechaFin, no date passes.
        /// </summary>
        public bool _CheckTareaDateTime(DateTime toDateTime)
        {
            if (DateTime.Compare(this._FechaIni, toDateTime) <= 0 &&
                DateTime.Compare(this._FechaFin, toDateTime) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a configuration is stored and the current mode has the values it
        /// needs. Daily mode with an interval of 0 or less returns false without setting a message.
        /// </summary>
        public bool _CheckTarea()
        {
            if (!String.IsNullOrWhiteSpace(_Configuracion))
            {
                switch (this._TipoPeriodicidad)
                {
                    case brinoria.formul.UserControls.TipoPeriodicidad.Semanalmente:
                        if (this._SemanalmenteRepetirCada > 0 && this._SemanalmenteDias != null && this._SemanalmenteDias.Count() > 0)
                        {
                            return true;
                        }
                        else
                        {
                            // The interval is checked before the weekday list, so only one message
                            // is reported even when both are missing.
                            if (this._SemanalmenteRepetirCada <= 0)
                            {
                                this._Error_Message = "La repetición por días es inferior o igual a 0.";
                            } 
                            else if (this._SemanalmenteDias == null || this._SemanalmenteDias.Count() <= 0)
                            {
                                this._Error_Message = "No tiene ningún día de la semana seleccionado.";
                            }
                        }
                        break;
                    case brinoria.formul.UserControls.TipoPeriodicidad.Mensualmente:
                        if (this._MensualmenteMeses != null && this._MensualmenteMeses.Count() > 0)
                        {
                            switch (this._TipoMensual)
                            {
                                case brinoria.formul.UserControls.TipoPeriodicidadMensual.Dias:
                                    {
                                        if (this._MensualmenteDias != null && this._MensualmenteDias.Count() > 0)
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                             this._Error_Message = "No tiene ningún día del mes o meses seleccionados";
                                        }
                                    }
                                    break;
                                case brinoria.formul.UserControls.TipoPeriodicidadMensual.El:
                                default:
                                    {
                                        if (this._El1 != null && this._El1.Count() > 0 && this._El2 != null && this._El2.Count() > 0)
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            // If _El1 has entries, the missing part is _El2.
                                            // Otherwise _El1 is reported, whatever _El2 holds.
                                            if (this._El1 != null && this._El1.Count() > 0)
                                            {
                                                this._Error_Message = "No tiene ningún día de la semana seleccionado.";
                                            }
                                            else
                                            {
                                                this._Error_Message = "No tiene ningún orden de día seleccionado.";
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            this._Error_Message = "No tiene ningún mes seleccionado.";
                        }
                        break;
                    case brinoria.formul.UserControls.TipoPeriodicidad.Diariamente:
                    default:
                        if (this._DiariamenteRepetirCada > 0)
                        {
                            return true;
                        }
                        break;
                }
            }
            // An empty configuration overrides any message set above.
            if (String.IsNullOrWhiteSpace(_Configuracion))
            {
                this._Error_Message = "La planificación no se ha configurado correctamente.";
            }
            return false;
        }

        /// <summary>
        /// Expects a root with "Periodicidad" and "Variables" children. "Variables" is only tested
        /// for presence. Every child read below must exist, or reading its Value throws. The repeat
        /// counts must also be valid integers, or Convert.ToInt32 throws.
        /// </summary>
        private bool _ParseXML(string lcXml)
        {
            XElement rootNode = XElement.Parse(lcXml);
            // XElement.Parse throws on malformed text instead of returning null.
            if (rootNode != null)
            {
                XElement tosPeriodicidad = rootNode.Element("Periodicidad");
                XElement tosVariables = rootNode.Element("Variables");

                if (tosPeriodicidad != null && tosVariables != null)
                {
                    string loTipoPeriodicidad = tosPeriodicidad.Element("tipoperiodicidad").Value;
                    // Any unrecognised value falls back to daily mode.
                    switch (loTipoPeriodicidad)
                    {
                        case "ewrbSemanalmente":
                            this._TipoPeriodicidad = brinoria.formul.UserControls.TipoPeriodicidad.Semanalmente;
                            break;
                        case "ewrbMensualmente":
                            this._TipoPeriodicidad = brinoria.formul.UserControls.TipoPeriodicidad.Mensualmente;
                            break;
                        case "ewrbDiariamente":
                        default:
                            this._TipoPeriodicidad = brinoria.formul.UserControls.TipoPeriodicidad.Diariamente;
                            break;
                    }

                    brinoria.formul.UserControls.TipoPeriodicidadMensual loTipoPeriodicidadMensual;
                    // On a failed parse, _TipoMensual keeps its previous value.
                    if (Enum.TryParse<brinoria.formul.UserControls.TipoPeriodicidadMensual>(tosPeriodicidad.Element("mensualmente_tab").Value, out loTipoPeriodicidadMensual))
                    {
                        this._TipoMensual = loTipoPeriodicidadMensual;
                    }

                    this._DiariamenteRepetirCada = Convert.ToInt32(tosPeriodicidad.Element("diariamente_repetir").Value);
                    this._SemanalmenteRepetirCada = Convert.ToInt32(tosPeriodicidad.Element("semanalmente_repetir").Value);
                    // The lists are reset so that an element left blank in the new XML does not
                    // keep the previous configuration's list.
                    this._SemanalmenteDias = null;
                    this._MensualmenteMeses = null;
                    this._MensualmenteDias = null;
                    this._El1 = null;
                    this._El2 = null;
                    if (!String.IsNullOrWhiteSpace(tosPeriodicidad.Element("semanalmente_dias").Value))
                    {
                        // Comma-separated and trimmed. For example, "Lunes, Miércoles" gives
                        // {"Lunes","Miércoles"}.
                        this._SemanalmenteDias = tosPeriodicidad.Element("semanalmente_dias").Value.Split(
                            new Char[] { ',' }).Select(sValue => sValue.Trim()).ToArray();
                    }
                    if (!String.IsNullOrWhiteSpace(tosPeriodicidad.Element("mensualmente_meses").Value))
                    {
                        this._MensualmenteMeses = tosPeriodicidad.Element("mensualmente_meses").Value.Split(
                            new Char[] { ',' }).Select(sValue => sValue.Trim()).ToArray();
                    }
                    if (!String.IsNullOrWhiteSpace(tosPeriodicidad.Element("mensualmente_dias").Value))
                    {
                        this._MensualmenteDias = tosPeriodicidad.Element("mensualmente_dias").Value.Split(
                            new Char[] { ',' }).Select(sValue => sValue.Trim()).ToArray();
                    }
                    if (!String.IsNullOrWhiteSpace(tosPeriodicidad.Element("mensualmente_el1").Value))
                    {
                        this._El1 = tosPeriodicidad.Element("mensualmente_el1").Value.Split(
                            new Char[] { ',' }).Select(sValue => sValue.Trim()).ToArray();
                    }
                    if (!String.IsNullOrWhiteSpace(tosPeriodicidad.Element("mensualmente_el2").Value))
                    {
                        this._El2 = tosPeriodicidad.Element("mensualmente_el2").Value.Split(
                            new Char[] { ',' }).Select(sValue => sValue.Trim()).ToArray();
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the most recently appended date, or null when nothing has been generated. It is
        /// the latest date only if dates were appended in ascending order.
        /// </summary>
        public DateTime? _GetFechaUltimoRegistro(DateTime? toDateTime)
        {
            if (_PlanificacionesGeneradas.Count > 0)
            {
                return this._PlanificacionesGeneradas.Last();
            }
            return null;
        }
    }
}
