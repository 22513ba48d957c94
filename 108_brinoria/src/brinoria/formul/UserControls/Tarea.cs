/*
 * Holds a task's schedule, loads it from an XML string, and decides whether the task should run on
 * a given date or when it runs next. Assigning _Configuracion parses the XML into the date range,
 * the enabled flags, the periodicity type and the comma-separated day, month and occurrence lists.
 * The text is kept only if a Periodicidad element is found. _CheckTarea checks that the lists the
 * chosen periodicity needs are present, and writes a Spanish message to _Error_Message when they
 * are not. _CheckProcesarTarea and _ProximaEjecucion first apply the enabled, date-range and
 * configuration checks, then pass to a daily, weekly or monthly routine that consults
 * _ExisteRegistro and _GetFechaUltimoRegistro. Day and month names come from the current culture
 * and are compared exactly against the stored lists.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using brinoria.functions;
using System.Globalization;

namespace brinoria.formul.UserControls
{

    /// <summary>
    /// Has no constructor logic; every schedule field is filled by assigning _Configuracion or by
    /// setting properties directly, and the check methods read those fields in place.
    /// </summary>
    public class Tarea
    {
        #region Configuración Tarea
        public int _Id { get; set; }
        public string _Nombre { get; set; }
        /// <summary>
        /// _FechaIni and _FechaFin bound an inclusive run window unless _Siempre is true. The
        /// comparisons use the full DateTime, so a time part on _FechaFin excludes later hours of
        /// that day.
        /// </summary>
        public DateTime _FechaIni { get; set; }
        public DateTime _FechaFin { get; set; }
        /// <summary>
        /// When false, both _CheckTareaDateTime and _ProximaEjecucion reject the task whatever its
        /// schedule.
        /// </summary>
        public Boolean _Habilitado { get; set; }
        public Boolean _Siempre { get; set; }
        /// <summary>
        /// Backing text for _Configuracion. It starts empty, and _CheckTarea treats empty as not
        /// configured.
        /// </summary>
        private string _lConfiguracion = "";
        /// <summary>
        /// A new value is parsed at once. A value equal to the current one is ignored, so assigning
        /// the same XML again does not reload fields that were changed directly since.
        /// </summary>
        public string _Configuracion
        {
            get
            {
                return _lConfiguracion;
            }
            set
            {
                if (_lConfiguracion != value)
                {
                    string lcValue = value;

                    // When _ParseXML returns false (no Periodicidad element), the stored text
                    // becomes empty. If parsing throws, the exception leaves this setter before
                    // the assignment, so the previous text stays while fields already set by
                    // _ParseXML keep their new values.
                    if (this._ParseXML(lcValue) == true)
                        _lConfiguracion = lcValue;
                    else
                        _lConfiguracion = "";
                }
            }
        }

        private TipoPeriodicidad _lTipoPeriodicidad;
        public TipoPeriodicidad _TipoPeriodicidad { get { return _lTipoPeriodicidad; } set { _lTipoPeriodicidad = value; } }
        private TipoPeriodicidadMensual _lTipoMensual;
        public TipoPeriodicidadMensual _TipoMensual { get { return _lTipoMensual; } set { _lTipoMensual = value; } }

        /// <summary>
        /// Defaults to 1, so a new instance already has a one-day interval until the XML value
        /// overwrites it.
        /// </summary>
        private int _nDiariamenteRepetirCada = 1;
        public int _DiariamenteRepetirCada { get { return _nDiariamenteRepetirCada; } set { _nDiariamenteRepetirCada = value; } }

        public int _SemanalmenteRepetirCada { get; set; }
        /// <summary>
        /// The list properties hold trimmed entries from comma-separated XML text and stay null
        /// until non-blank text is parsed. _CheckTarea requires the lists used by the selected
        /// periodicity to be non-empty.
        /// </summary>
        public string[] _SemanalmenteDias { get; set; }
        public string[] _MensualmenteMeses { get; set; }
        public string[] _MensualmenteDias { get; set; }
        /// <summary>
        /// _El1 holds the occurrence labels matched in the monthly routines (Primer, Segundo,
        /// Tercer, Cuarto, Último), and _El2 holds weekday names.
        /// </summary>
        public string[] _El1 { get; set; }
        public string[] _El2 { get; set; }

        /// <summary>
        /// Reads each child of Periodicidad in a fixed order. A missing child makes .Value throw
        /// NullReferenceException, and bad date or boolean text throws FormatException.
        /// Convert.ToDateTime reads the date text with the current culture.
        /// </summary>
        private Boolean _ParseXML(string lcXml)
        {
            // XElement.Parse throws XmlException on malformed text rather than returning null, so
            // the test below in effect catches only a missing Periodicidad child.
            XElement loXml = XElement.Parse(lcXml);
            XElement loPeriodicidad = loXml.Element("Periodicidad");

            if (loXml is null || loPeriodicidad is null)
            {
                return false;
            }

            _Nombre = loPeriodicidad.Element("nombre").Value;

            _FechaIni = Convert.ToDateTime(loPeriodicidad.Element("fechainicio").Value);
            _FechaFin = Convert.ToDateTime(loPeriodicidad.Element("fechafin").Value);
            // Convert.ToBoolean accepts True or False in any letter case; other text throws
            // FormatException.
            _Siempre = Convert.ToBoolean(loPeriodicidad.Element("siempre").Value);
            _Habilitado = Convert.ToBoolean(loPeriodicidad.Element("habilitado").Value);

            string lcTipoPeriodicidad = loPeriodicidad.Element("tipoperiodicidad").Value;
            // Labels are matched exactly. Any other text, including a different letter case, falls
            // back to Diariamente instead of failing.
            switch (lcTipoPeriodicidad)
            {
                case "ewrbDiariamente":
                    _TipoPeriodicidad = TipoPeriodicidad.Diariamente;
                    break;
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

            TipoPeriodicidadMensual tipoPeriodicidadMensual;
            // Unrecognised or empty text leaves _TipoMensual at its previous value. A new instance
            // starts at Dias, the first enum member.
            if (Enum.TryParse(loPeriodicidad.Element("mensualmente_tab").Value, out tipoPeriodicidadMensual))
            {
                _TipoMensual = tipoPeriodicidadMensual;
            }

            // Both intervals are required numeric elements even when the periodicity does not use
            // them; empty text makes Convert.ToInt32 throw FormatException.
            _DiariamenteRepetirCada = Convert.ToInt32(loPeriodicidad.Element("diariamente_repetir").Value);
            _SemanalmenteRepetirCada = Convert.ToInt32(loPeriodicidad.Element("semanalmente_repetir").Value);

            // Each list is assigned only from non-blank text, so a blank element keeps whatever
            // array the property held before. For example, "Lunes, Miércoles" becomes [Lunes,
            // Miércoles] after splitting on commas and trimming.
            if(string.IsNullOrWhiteSpace(loPeriodicidad.Element("semanalmente_dias").Value) == false)
            _SemanalmenteDias = loPeriodicidad.Element("semanalmente_dias").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();

            if (string.IsNullOrWhiteSpace(loPeriodicidad.Element("mensualmente_meses").Value) == false)
                _MensualmenteMeses = loPeriodicidad.Element("mensualmente_meses").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();

            if (string.IsNullOrWhiteSpace(loPeriodicidad.Element("mensualmente_dias").Value) == false)
            _MensualmenteDias = loPeriodicidad.Element("mensualmente_dias").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();

            if (string.IsNullOrWhiteSpace(loPeriodicidad.Element("mensualmente_el1").Value) == false)
                _El1 = loPeriodicidad.Element("mensualmente_el1").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();

            if (string.IsNullOrWhiteSpace(loPeriodicidad.Element("mensualmente_el2").Value) == false)
                _El2 = loPeriodicidad.Element("mensualmente_el2").Value.Split(',').Select(sValue => sValue.Trim()).ToArray();
            
            return true;
        }

        /// <summary>
        /// Checks the parsed configuration for the current periodicity and returns true only when
        /// the fields that periodicity's routine reads are present. On false it writes a message to
        /// _Error_Message; on true it leaves any earlier message in place.
        /// </summary>
        public Boolean _CheckTarea(string tcIdTarea = "")
        {
            //Uso ID tarea o Nombre tarea
            string lcTituloTarea = _Id > 0 ? " " + _Id.ToString() + " " : " ";
            if (string.IsNullOrWhiteSpace(tcIdTarea) == false)
            {
                lcTituloTarea = tcIdTarea;
            }

            //Primero comprobamos si tiene alguna configuración.
            if (string.IsNullOrWhiteSpace(_Configuracion) == false)
            {
                //**Ahora comprobamos que la cofniguración por periodicidad tiene todos los datos necesarios.
                switch (_TipoPeriodicidad)
                {
                    //Comprobamos que la Tarea tiene seleccionado algún check
                    case TipoPeriodicidad.Semanalmente:
                        // Because this requires _SemanalmenteDias to be non-null,
                        // _CheckProcesarTareaSemanalmente, reached through _CheckTareaDateTime,
                        // can call Contains on it without a null test.
                        if (_SemanalmenteRepetirCada > 0 && _SemanalmenteDias != null && _SemanalmenteDias.Count() > 0)
                            return true;
                        else
                        {
                            // Only the first failing condition is reported.
                            if (_SemanalmenteRepetirCada <= 0)
                                _Error_Message = "La tarea" + lcTituloTarea + "tiene una repeticion por dias inferior o igual a 0.";
                            else if (_SemanalmenteDias == null || _SemanalmenteDias.Count() <= 0)
                                _Error_Message = "La tarea" + lcTituloTarea + "no tiene ningún dia de la semana seleccionado.";
                        }
                        break;
                    case TipoPeriodicidad.Mensualmente:
                        // The month list is checked first, and the tab-specific list only after
                        // it, so a missing month list is reported even when the day list is also
                        // missing.
                        if (_MensualmenteMeses != null && _MensualmenteMeses.Count() > 0)
                        {
                            //**Comprobamos que la Tarea tiene seleccionado algún check.
                            if (_TipoMensual == TipoPeriodicidadMensual.Dias)
                            {
                                if (_MensualmenteDias != null && _MensualmenteDias.Count() > 0)
                                    return true;
                                else
                                    _Error_Message = "La tarea" + lcTituloTarea + "no tiene ningún dia seleccionado de la pestaña \"Dias\".";
                            }
                            else
                            {
                                // Any option other than Dias is validated as
                                // the "El" tab, which needs at least one occurrence in _El1 and
                                // one weekday in _El2.
                                if (_El1 != null && _El1.Count() > 0 && _El2 != null && _El2.Count() > 0)
                                    return true;
                                else
                                    _Error_Message = "La tarea" + lcTituloTarea + "no tiene ningún dia seleccionado de la pestaña \"El\".";
                            }
                        }
                        else
                            _Error_Message = "La tarea" + lcTituloTarea + "no tiene ningún mes de la lista seleccionado.";
                        break;
                    default:
                        // Diariamente and any other value land here, matching the fallback in
                        // _ParseXML.
                        if (_DiariamenteRepetirCada > 0)
                            return true;
                        else
                            _Error_Message = "La tarea" + lcTituloTarea + "tiene una repeticion por dias inferior o igual a 0.";
                        break;
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(_Configuracion))
                    _Error_Message = "La tarea" + lcTituloTarea + "no se ha configurado correctamente.";
            }
            return false;
        }

        /* Comprueba:
         * - Configuración tarea.
         * **Comprueba cualquier configuración mensual mediante TipoPeriodicidadMensual
         *  - DatosPeriodicidadTareaMensual_ewDias 
         *  - DatosPeriodicidadTareaMensual_ewEl 
         */
        public string _Error_Message = string.Empty;
        /// <summary>
        /// Decides whether the task should be processed at toDateTime. The enabled, date-range and
        /// configuration checks run first through _CheckTareaDateTime, and only then the
        /// periodicity routine, which relies on the lists those checks validated.
        /// </summary>
        public Boolean _CheckProcesarTarea(DateTime toDateTime)
        {
            if (_CheckTareaDateTime(toDateTime) == true)
            {
                switch (_TipoPeriodicidad)
                {
                    case TipoPeriodicidad.Diariamente:
                    default:
                        // Stacking the Diariamente label on default sends any unlisted enum value
                        // to the daily rule.
                        return _CheckProcesarTareaDiariamente(toDateTime);
                    case TipoPeriodicidad.Semanalmente:
                        return _CheckProcesarTareaSemanalmente(toDateTime);
                    case TipoPeriodicidad.Mensualmente:
                        return _CheckProcesarTareaMensualmente(toDateTime);
                }
            }
            return false;
        }

        /// <summary>
        /// Runs when no record exists for the date and either no last run is known or at least
        /// _DiariamenteRepetirCada days have passed since it. For example, a last run on day D at
        /// 08:00 with interval 2 allows any toDateTime from day D+2 at 08:00 onward.
        /// </summary>
        private Boolean _CheckProcesarTareaDiariamente(DateTime toDateTime)
        {
            //Comprobamos si existe registro
            if (_ExisteRegistro(toDateTime) == false)
            {
                //Cogemos la ultima fecha
                System.Nullable<DateTime> laUltimaFecha = _GetFechaUltimoRegistro(toDateTime);
                // DateTime.MinValue is treated the same as having no last date, so the task runs.
                if (laUltimaFecha.HasValue && laUltimaFecha.Equals(DateTime.MinValue) == false)
                {
                    //Comprobamos si se cumple la tarea
                    laUltimaFecha = laUltimaFecha.Value.AddDays(_DiariamenteRepetirCada);
                    if (DateTime.Compare(toDateTime, laUltimaFecha.Value) >= 0)
                    {
                        return true;
                    }
                }
                else {
                    return true;
                }
            }
            return false;
        }

        private Boolean _CheckProcesarTareaSemanalmente(DateTime toDateTime)
        {
            // DayOfWeek numbers Sunday as 0, matching the index order of DayNames. The name comes
            // from the current culture with its first letter upper-cased, e.g. "lunes" becomes
            // "Lunes" under a Spanish culture. Contains compares case-sensitively, so stored names
            // must use the same culture and capitalisation.
            string nombreDia = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)toDateTime.DayOfWeek];
            nombreDia = nombreDia.First().ToString().ToUpper() + nombreDia.Substring(1);

            if (_SemanalmenteDias.Contains(nombreDia))
            {
                if (_ExisteRegistro(toDateTime) == false)
                {
                    //Cogemos la ultima fecha
                    System.Nullable<DateTime> laUltimaFecha = _GetFechaUltimoRegistro(toDateTime);
                    if (laUltimaFecha.HasValue && laUltimaFecha.Equals(DateTime.MinValue) == false)
                    {
                        //Comprobamos si se debe de generar hoy
                        if (DateTime.Compare(toDateTime, laUltimaFecha.Value) <= 0)
                        {
                            return true;
                        }
                        //Comprobamos si la última fecha se encuentra en la semana de hoy.
                        else if (DateTimeExtensions.DateInsideOneWeek(toDateTime, laUltimaFecha.Value) == false)
                        {
                            laUltimaFecha = laUltimaFecha.Value.StartOfWeek(DayOfWeek.Monday).AddDays(_SemanalmenteRepetirCada * 7);
                        }

                        if (DateTime.Compare(toDateTime, laUltimaFecha.Value) >= 0)
                        {
                            return true;
                        }
                    }
                    else {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs when the current-culture month name, capitalised as in the weekly check, is in
        /// _MensualmenteMeses, no record exists for the date, and the day matches the active tab.
        /// </summary>
        private Boolean _CheckProcesarTareaMensualmente(DateTime toDateTime)
        {
            string nombreMes = DateTimeFormatInfo.CurrentInfo.GetMonthName(toDateTime.Month);
            nombreMes = nombreMes.First().ToString().ToUpper() + nombreMes.Substring(1);

            if (_MensualmenteMeses.Contains(nombreMes) ) {
                if(_ExisteRegistro(toDateTime) == false)
                {
                    //Comprobacion DIAS: en esta pestaña  "Dias" del mes XXX o el último día del mes XXX
                    if (_TipoMensual == TipoPeriodicidadMensual.Dias)
                    {
                        // Day numbers are compared as unpadded text, so the 5th matches "5" but
                        // not "05".
                        string lcNumeroSemana = toDateTime.Day.ToString();

                        //si el número de día está seleccionado, lo generamos
                        if (_MensualmenteDias.Contains(lcNumeroSemana))
                            return true;

                        //miramos si el día de última ocurrencia está seleccionado y también es el último día del mes.
                        else if (_MensualmenteDias.Contains("Último") && DateTime.DaysInMonth(toDateTime.Year, toDateTime.Month) == toDateTime.Day)
                            return true;
                    }
                    //Comprobacion DIAS: en esta pestaña  "El". ej: El tercer lunes del mes XXX o El último sábado del mes XXX
                    else
                    {
                        string lcNombreSemana = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)toDateTime.DayOfWeek];
                        lcNombreSemana = lcNombreSemana.First().ToString().ToUpper() + lcNombreSemana.Substring(1);
                            
                        // The weekday must be selected in _El2 before any label in _El1 is tried.
                        // Unknown labels in _El1 are ignored, and the first label that matches
                        // returns true.
                        if (_El2.Contains(lcNombreSemana))
                        {
                            foreach (string lcSemana in _El1)
                            {
                                switch (lcSemana)
                                {
                                    // Primer to Cuarto pass occurrences 1 to 4 of this weekday to
                                    // IsOcurrenceDayOf; Último uses IsLastDayOf instead.
                                    case "Primer":
                                        if (toDateTime.IsOcurrenceDayOf(1, toDateTime.DayOfWeek))
                                            return true;
                                        break;
                                    case "Segundo":
                                        if (toDateTime.IsOcurrenceDayOf(2, toDateTime.DayOfWeek))
                                            return true;
                                        break;
                                    case "Tercer":
                                        if (toDateTime.IsOcurrenceDayOf(3, toDateTime.DayOfWeek))
                                            return true;
                                        break;
                                    case "Cuarto":
                                        if (toDateTime.IsOcurrenceDayOf(4, toDateTime.DayOfWeek))
                                            return true;
                                        break;
                                    case "Último":
                                        if (toDateTime.IsLastDayOf(toDateTime.DayOfWeek))
                                            return true;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /* Comprueba solamente la Configuración General de la tarea y ponemos un mensaje de error sino se ha configurado correctamente */
        public Boolean _CheckTareaDateTime(DateTime toDateTime)
        {
            // This check is used by _CheckProcesarTarea. A disabled task fails first. Then the
            // date must lie inclusively between _FechaIni and _FechaFin unless _Siempre is set.
            // Last, the configuration must pass _CheckTarea, which may set _Error_Message.
            if (this._Habilitado == false)
                return false;

            //Comprobamos si la tarea se ha configurado para un rango de fechas concreto o para siempre.
            if (this._Siempre || (DateTime.Compare(_FechaIni, toDateTime) <= 0 && DateTime.Compare(_FechaFin, toDateTime) >= 0))
            {
                return _CheckTarea();
            }
            return false;
        }

        /// <summary>
        /// Returns the next run time worked out from DateTime.Now. It returns null when the
        /// configuration fails _CheckTarea, the task is disabled, or now lies outside the inclusive
        /// date window. _CheckTarea runs before the enabled test, so _Error_Message can be set even
        /// for a disabled task.
        /// </summary>
        public DateTime? _ProximaEjecucion()
        {
            if (_CheckTarea() && _Habilitado)
            {
                if (_Siempre || (_FechaIni <= DateTime.Now && _FechaFin >= DateTime.Now))
                {
                    switch (_TipoPeriodicidad)
                    {
                        case TipoPeriodicidad.Diariamente:
                        default:
                            return _ProximaEjecucionTareaDiariamente();
                        case TipoPeriodicidad.Semanalmente:
                            return _ProximaEjecucionTareaSemanalmente();
                        case TipoPeriodicidad.Mensualmente:
                            return _ProximaEjecucionTareaMensualmente();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// With no last run the base is now minus one day, so an interval of 1 gives the current
        /// moment and an interval of 3 gives two days from now. The time of day comes from
        /// DateTime.Now or from the last run, and the result is not checked against _FechaFin.
        /// </summary>
        private DateTime _ProximaEjecucionTareaDiariamente()
        {
            //Cogemos la ultima fecha
            System.Nullable<DateTime> loFechaUltima = _GetFechaUltimoRegistro(DateTime.Now);
            if (loFechaUltima == null)
            {
                loFechaUltima = DateTime.Now.AddDays(-1);
            }

            loFechaUltima = loFechaUltima.Value.AddDays(_DiariamenteRepetirCada);

            return loFechaUltima.Value;
        }

        /// <summary>
        /// Starts from now when there is no last run, otherwise from the last run plus
        /// _SemanalmenteRepetirCada weeks, then moves forward one day at a time.
        /// </summary>
        private DateTime _ProximaEjecucionTareaSemanalmente()
        {
            //Cogemos la ultima fecha
            System.Nullable<DateTime> loFechaUltima = _GetFechaUltimoRegistro(DateTime.Now);
            if (loFechaUltima == null)
            {
                loFechaUltima = DateTime.Now;
            }

            else if (_SemanalmenteRepetirCada > 0)
            {
                loFechaUltima = loFechaUltima.Value.AddDays(_SemanalmenteRepetirCada * 7);
            }

            Boolean lbContinue = false;
            string lcNombreDia = string.Empty;
            // The loop ends only on a date whose culture day name is in _SemanalmenteDias and that
            // has no record, so the list must contain at least one name that matches the current
            // culture's day names.
            while (lbContinue == false)
            {
                lcNombreDia = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)loFechaUltima.Value.DayOfWeek];
                lcNombreDia = lcNombreDia.First().ToString().ToUpper() + lcNombreDia.Substring(1);

                if (_SemanalmenteDias.Contains(lcNombreDia))
                {
                    if (_ExisteRegistro(loFechaUltima.Value) == false)
                    {
                        lbContinue = true;
                    }
                    else
                    {
                        loFechaUltima = loFechaUltima.Value.AddDays(1);
                    }
                }
                else
                {
                    loFechaUltima = loFechaUltima.Value.AddDays(1);
                }
            }

            return loFechaUltima.Value;
        }

        /// <summary>
        /// Starts at the last run date itself, with no interval added, or at now. It steps forward
        /// one day until a day passes the same month and tab tests that
        /// _CheckProcesarTareaMensualmente uses, and returns that day with the starting time of
        /// day.
        /// </summary>
        private DateTime _ProximaEjecucionTareaMensualmente()
        {
            //Cogemos la ultima fecha
            System.Nullable<DateTime> loFechaUltima = _GetFechaUltimoRegistro(DateTime.Now);
            if (loFechaUltima == null)
            {
                loFechaUltima = DateTime.Now;
            }

            Boolean lbContinue = false;
            // lbContinue is set only when a day in a selected month matches, so the month and day
            // lists must describe at least one real date; for example, day "31" needs a 31-day
            // month in the list.
            while (lbContinue == false)
            {
                string lcNombreMes = DateTimeFormatInfo.CurrentInfo.GetMonthName(loFechaUltima.Value.Month);
                lcNombreMes = lcNombreMes.First().ToString().ToUpper() + lcNombreMes.Substring(1);

                //**Comprobamos si esta seleccionado el mes en la lista de meses.
                if (_MensualmenteMeses.Contains(lcNombreMes) )
                {
                   if(_ExisteRegistro(loFechaUltima.Value) ==false)
                   {
                        //Comprobacion DIAS: en esta pestaña  "Dias" del mes XXX o el último día del mes XXX
                        if (_TipoMensual == TipoPeriodicidadMensual.Dias)
                        {
                            string lcNumeroDia = loFechaUltima.Value.Day.ToString();

                            //si el número de día está seleccionado, lo generamos
                            if (_MensualmenteDias.Contains(lcNumeroDia))
                                lbContinue = true;

                            //miramos si el día de última ocurrencia está seleccionado y también es el último día del mes.
                            else if (_MensualmenteDias.Contains("Último"))
                            {
                                if (DateTime.DaysInMonth(loFechaUltima.Value.Year, loFechaUltima.Value.Month) == loFechaUltima.Value.Day)
                                    lbContinue = true;
                            }
                        }

                        //Comprobacion DIAS: en esta pestaña  "El". ej: El tercer lunes del mes XXX o El último sábado del mes XXX
                        else
                        {
                            string lcNombreSemana = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)loFechaUltima.Value.DayOfWeek];
                            lcNombreSemana = lcNombreSemana.First().ToString().ToUpper() + lcNombreSemana.Substring(1);
                            
                            if (_El2.Contains(lcNombreSemana))
                            {
                                // Unlike the check routine, this keeps looping through _El1 after
                                // a match; lbContinue stays true once set.
                                foreach (string lcSemana in _El1)
                                {
                                    switch (lcSemana)
                                    {
                                        case "Primer":
                                            if (loFechaUltima.Value.IsOcurrenceDayOf(1, loFechaUltima.Value.DayOfWeek))
                                                lbContinue = true;
                                            break;
                                        case "Segundo":
                                            if (loFechaUltima.Value.IsOcurrenceDayOf(2, loFechaUltima.Value.DayOfWeek))
                                                lbContinue = true;
                                            break;
                                        case "Tercer":
                                            if (loFechaUltima.Value.IsOcurrenceDayOf(3, loFechaUltima.Value.DayOfWeek))
                                                lbContinue = true;
                                            break;
                                        case "Cuarto":
                                            if (loFechaUltima.Value.IsOcurrenceDayOf(4, loFechaUltima.Value.DayOfWeek))
                                                lbContinue = true;
                                            break;
                                        case "Último":
                                            if (loFechaUltima.Value.IsLastDayOf(loFechaUltima.Value.DayOfWeek))
                                                lbContinue = true;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                
                //Si no se cumple los tipos de día del día seleccionado, pasamos al día siguiente.
                if (lbContinue == false)
                {
                    loFechaUltima = loFechaUltima.Value.AddDays(1);
                }
            }

            return loFechaUltima.Value;
        }

        /// <summary>
        /// Callers treat true as already handled on this date and skip that date; as written it
        /// returns false for every date.
        /// </summary>
        public Boolean _ExisteRegistro(DateTime toDateTime)
        {
            return false;
        }

        /// <summary>
        /// Callers treat null as no previous run; as written it returns null for any argument.
        /// </summary>
        public System.Nullable<DateTime> _GetFechaUltimoRegistro(DateTime? toDateTime)
        {
            return null;
        }
        #endregion
    }
}
