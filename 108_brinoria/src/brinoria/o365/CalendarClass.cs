/*
 * Keeps the user's list of Office 365 calendars, creates or registers the product's own calendar,
 * and reads calendar events into a DataTable. Calendar names and ids come from
 * O365Management.GetCalendars and pass through the _Calendars setter into a name-to-id dictionary.
 * That dictionary is saved as JSON in the inherited _UserCalendars and persisted through
 * Usuario._This._Save, and _AvailableCalendars reads that JSON before it fetches live. Registering
 * writes the calendar id, account id, refresh token and resource ids into the inherited shared
 * fields and saves them through OSharedCalendarData; a snapshot taken at construction lets
 * _RestoreSharedBackupData put them back. Event reads convert each event's time zone to local
 * time, drop ended events, and can filter subjects by a prefix stored in the calendar table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Sage.O365Management.Classes.OData;
using Sage.DriveManagement.Interfaces;
using System.Data;
using System.Web.Script.Serialization;
using brinoria.@global;
using brinoria.db;
using brinoria.usuario;


namespace brinoria.o365
{
    public class CalendarClass : o365consumer
    {
        /// <summary>
        /// Cached name-to-id map of calendars. Null means not loaded yet, which makes the next
        /// _AvailableCalendars read load it.
        /// </summary>
        private Dictionary<String, String> _dicCalendariosUsuario;

        private Calendars _oCalendars;
        private Calendar _oCalendar;

        /// <summary>
        /// Part of the snapshot of the shared settings that _GetSharedBackupData takes in both
        /// constructors; _RestoreSharedBackupData writes these values back.
        /// </summary>
        private bool _OldSharedCalendarActive;


        public String _Name
        {
            get
            {
                return _cName;
            }
            set
            {
                _cName = value;
            }
        }
        public CalendarColor _Color
        {
            get
            {
                return _oColor;
            }
            set
            {
                _oColor = value;
            }
        }
        public Dictionary<String, String> _AvailableCalendars
        {
            get
            {
                // When _Sage50User is set and differs from _CurrentUserCode, the cache is dropped
                // on every read, so each read goes back to the stored JSON or to a live fetch.
                if (!String.IsNullOrWhiteSpace(_Sage50User) && _Sage50User != _CurrentUserCode)
                {
                    _dicCalendariosUsuario = null;
                }
                if (_dicCalendariosUsuario == null)
                {
                    // The stored JSON is used before a live fetch. If UpdateCalendarList saved a
                    // null dictionary, the stored text is "null", which deserializes to null and
                    // so also ends in a fetch.
                    if (!String.IsNullOrWhiteSpace(_UserCalendars))
                    {
                        JavaScriptSerializer js = new JavaScriptSerializer();
                        Dictionary<String, String> tDic = js.Deserialize<Dictionary<String, String>>(_UserCalendars);
                        if (tDic != null && tDic.Count > 0)
                        {
                            _dicCalendariosUsuario = tDic;
                        }
                        else
                        {
                            // An empty or null deserialized dictionary triggers a live fetch,
                            // which rebuilds and persists the cache.
                            _GetCalendars();
                        }
                    }
                    else
                    {
                        // _GetCalendars fills _dicCalendariosUsuario through the _Calendars
                        // setter. If that fetch fails, the field stays null and this getter
                        // returns null.
                        _GetCalendars();
                    }
                }
                return _dicCalendariosUsuario;
            }
            set
            {
                _dicCalendariosUsuario = value;
            }
        }


        //SHARING
        public String _RegisteredSharedEmail
        {
            get
            {
                return _SharedEmail;
            }
        }
        public String _RegisteredSharedCalendar
        {
            get
            {
                return _SharedCalendarId;
            }
        }
        public Boolean _RegisteredShareCalendar
        {
            get
            {
                return _SharedCalendarActive;
            }
            set
            {
                if (_SharedCalendarActive != value)
                {
                    _SharedCalendarActive = value;
                }
            }
        }


        /// <summary>
        /// Assigning here rebuilds the dictionary. The raw list is stored first because
        /// _Montar_Diccionario reads it back through the getter, and UpdateCalendarList then saves
        /// the result to the user record.
        /// </summary>
        private Calendars _Calendars
        {
            get
            {
                return _oCalendars;
            }
            set
            {
                _oCalendars = value;
                _dicCalendariosUsuario = _Montar_Diccionario();
                UpdateCalendarList();
            }
        }
        private Calendar _Calendar
        {
            get
            {
                return _oCalendar;
            }
            set
            {
                _oCalendar = value;
            }
        }
        #region Internal variables
        private String _cName = "";
        private CalendarColor _oColor = (CalendarColor)(-1);
        /// <summary>
        /// The old values stay as "" only until the constructor's _GetSharedBackupData copies the
        /// current shared settings into them.
        /// </summary>
        private String _OldSharedCalendarId = "";
        private String _OldSharedEmail = "";
        private String _OldSharedRefreshToken = "";
        private String _OldSharedServiceResourceIds = "";
        #endregion

        public CalendarClass(): base()
        {
            _GetSharedBackupData();
        }
        /// <summary>
        /// tlRegisterMode lets _RegisterSharedCalendar and _UnregisterSharedCalendar run, and lets
        /// _New save shared data; otherwise those calls leave the shared settings untouched.
        /// </summary>
        public CalendarClass(Boolean tlRegisterMode) : base()
        {
            _lRegisterMode = tlRegisterMode;
            _GetSharedBackupData();
        }

        //METODOS CALENDARIO     
        public Boolean _New()
        {
            // Returns true when a product calendar was found or created, and false when creation
            // returned null or any step threw.
            Boolean tlRetorna = true;
           
            Calendar toCalendario = new Calendar();
            toCalendario.Name = _Name;
            toCalendario.Color = _Color;

            try
            {
                // Reuses the first existing calendar whose name contains "Calendario " plus the
                // wc_nameproducto variable. Only when none matches is a new calendar created, and
                // it is named from _Name, not from that pattern. For product X, a calendar named
                // "Calendario X (2)" would be reused.
                Calendars userCalendars = (Calendars)O365Management.GetCalendars();
                Boolean lYaExiste = false;
                foreach (Calendar c in userCalendars.Data)
                {
                    if (c.Name.Contains("Calendario " + EW_GLOBAL._GetVariable("wc_nameproducto")))
                    {
                        lYaExiste = true;
                        _Calendar = c;
                        break;
                    }
                }
                if (!lYaExiste)
                {
                    _Calendar = (Calendar)O365Management.CreateCalendar(_Name);
                }
                tlRetorna = _Calendar != null;
                // In register mode the found or created calendar becomes the shared one. Its id,
                // the signed-in account id, the refresh token and the resource ids (as JSON) are
                // stored and saved.
                if (tlRetorna && _lRegisterMode)
                {
                    AccountInfo _OAccountInfo = (AccountInfo)O365Management.GetAccountInfo();
                    _SharedCalendarId = _Calendar.Id;
                    _SharedEmail = _OAccountInfo.Id;
                    _SharedRefreshToken = O365Management.RefreshToken;
                    _SharedServiceResourceIds = new JavaScriptSerializer().Serialize(O365Management.ServiceResourceIds);
                    OSharedCalendarData._Save();
                }
                return tlRetorna;
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; they go to _RaiseException.
                _RaiseException(ex);
                tlRetorna = false;
            }
            // Reached only after an exception; tlRetorna is false here.
            return tlRetorna;
        }
        /// <summary>
        /// Follows the same find-or-create flow as _New, but through O365ManagementSage50, which
        /// _ResetOManagers rebuilds first. It ends with _ResetUserStoredCalendars and returns false
        /// at once outside register mode.
        /// </summary>
        internal Boolean _RegisterSharedCalendar()
        {
            if(!_lRegisterMode)
            {
                return false;
            }

            Boolean tlRetorna = true;

            Calendar toCalendario = new Calendar();
            toCalendario.Name = _Name;
            toCalendario.Color = _Color;

            try
            {
                _ResetOManagers();
                Calendars userCalendars = (Calendars)O365ManagementSage50.GetCalendars();
                Boolean lYaExiste = false;
                foreach (Calendar c in userCalendars.Data)
                {
                    if (c.Name.Contains("Calendario " + EW_GLOBAL._GetVariable("wc_nameproducto")))
                    {
                        lYaExiste = true;
                        _Calendar = c;
                        break;
                    }
                }
                if (!lYaExiste)
                {
                    _Calendar = (Calendar)O365ManagementSage50.CreateCalendar(_Name);
                }
                tlRetorna = _Calendar != null;
                if (tlRetorna && _lRegisterMode)
                {
                    AccountInfo _OAccountInfo = (AccountInfo)O365ManagementSage50.GetAccountInfo();

                    _SharedCalendarId = _Calendar.Id;
                    _SharedEmail = _OAccountInfo.Id;
                    _SharedRefreshToken = O365ManagementSage50.RefreshToken;
                    _SharedServiceResourceIds = new JavaScriptSerializer().Serialize(O365ManagementSage50.ServiceResourceIds);
                    OSharedCalendarData._Save();

                    _ResetUserStoredCalendars();
                }
                return tlRetorna;
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
                tlRetorna = false;
            }
            return tlRetorna;
        }

        private void _GetSharedBackupData()
        {
            _OldSharedCalendarActive = _SharedCalendarActive;
            _OldSharedCalendarId = _SharedCalendarId;
            _OldSharedEmail = _SharedEmail;
            _OldSharedRefreshToken = _SharedRefreshToken;
            _OldSharedServiceResourceIds = _SharedServiceResourceIds;
        }
        /// <summary>
        /// Puts back the values captured when this instance was built and saves them, discarding
        /// anything _New or _RegisterSharedCalendar wrote since then.
        /// </summary>
        internal void _RestoreSharedBackupData() 
        {
            _SharedCalendarActive = _OldSharedCalendarActive;
            _SharedCalendarId = _OldSharedCalendarId;
            _SharedEmail = _OldSharedEmail;
            _SharedRefreshToken = _OldSharedRefreshToken;
            _SharedServiceResourceIds = _OldSharedServiceResourceIds;
            OSharedCalendarData._Save();
        }
        /// <summary>
        /// Runs only in register mode while a calendar is being shared. It clears the id, email,
        /// token and resource ids but leaves _SharedCalendarActive as it was. The result is that of
        /// the save, and the managers and stored calendars are reset even when the save returns
        /// false.
        /// </summary>
        internal Boolean _UnregisterSharedCalendar()
        {
            if (!_lRegisterMode || !_IsSharingCalendar)
            {
                return false;
            }
            _SharedCalendarId = "";
            _SharedEmail = "";
            _SharedRefreshToken = "";
            _SharedServiceResourceIds = "";
            Boolean b = OSharedCalendarData._Save();
            _ResetOManagers();
            _ResetUserStoredCalendars();
            return b;
        }

        /// <summary>
        /// Unlike the other calls in this class, exceptions from DeleteCalendar are not caught
        /// here.
        /// </summary>
        public Boolean _Delete(String tcIdCalendar)
        {
            return O365Management.DeleteCalendar(tcIdCalendar);
        }
        //METODOS EVENTOS
        public Boolean _Add(Appointment toAppointment, String tcIdCalendar = "")
        {
            // Delegates to the item's own _New. Any exception is reported through _RaiseException
            // and gives false; the Meeting overload below does the same.
            Boolean tlRetorna = true;
            try
            {
                return toAppointment._New(tcIdCalendar);
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
                tlRetorna = false;
            }
            return tlRetorna;
        }
        public Boolean _Add(Meeting toMeeting, String tcIdCalendar = "")
        {
            Boolean tlRetorna = true;
            try
            {
                return toMeeting._New(tcIdCalendar);
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
                tlRetorna = false;
            }
            return tlRetorna;
        }

        /// <summary>
        /// Loads one calendar straight into the backing field. On failure the exception is reported
        /// and its message is kept in _ErrorMessage, and the previous calendar stays in place.
        /// </summary>
        public void _GetCalendar(String tcIdCalendar = "")
        {
            try
            {
                _oCalendar = (Calendar)O365Management.GetCalendar(tcIdCalendar);
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
                _ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Serializes the current dictionary into _UserCalendars and saves the user record, so the
        /// next _AvailableCalendars read can skip the live fetch.
        /// </summary>
        public void UpdateCalendarList()
        {
            _UserCalendars = new JavaScriptSerializer().Serialize(_dicCalendariosUsuario);
            Usuario._This._Save();
        }
        /// <summary>
        /// On success this returns the rebuilt dictionary. On failure it returns a new empty
        /// dictionary, while the cached field keeps its previous value.
        /// </summary>
        public Dictionary<String, String> _GetCalendars()
        {
            try
            {
                _Calendars = (Calendars)O365Management.GetCalendars();
                return _dicCalendariosUsuario;
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
            }
            return new Dictionary<String, String>();
        }
        /// <summary>
        /// Dropping the cache makes the next _AvailableCalendars read reload it.
        /// </summary>
        private void _This__Evento_UsuarioCambiado(Object sender, EventArgs e)
        {
            _dicCalendariosUsuario = null;
        }
        /// <summary>
        /// On failure an empty Events is returned, which is why the caller checks Data for null.
        /// </summary>
        private Events _GetEvents(String tcIdCalendar)
        {
            Events events = new Events();
            try
            {
                events = (Events)O365Management.GetEvents(tcIdCalendar);
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
            }

            return events;
        }
        public DataTable _GetEvents(String tcIdCalendar, String tcPattern, Boolean tlLiteral = false)
        {

            // Sets the inherited _UseSharedCalendar flag to whether this id is the registered
            // shared calendar, before the events are fetched.
            CheckForSharedCalendarOperation(tcIdCalendar);

            DataTable tblEventos = new DataTable();
            tblEventos.Columns.Add("Subject", typeof(System.String));
            tblEventos.Columns.Add("Start", typeof(System.DateTime));
            tblEventos.Columns.Add("End", typeof(System.DateTime));
            tblEventos.Columns.Add("Id", typeof(System.String));

            Events events = _GetEvents(tcIdCalendar);
            if (events.Data == null)
            {
                return tblEventos;
            }
            foreach (Event e in events.Data)
            {
                // The event's time-zone id must be known to FindSystemTimeZoneById on this
                // machine; otherwise it throws, and the whole read stops.
                TimeZoneInfo tz = TimeZoneInfo.FindSystemTimeZoneById(e.Start.TimeZone);

                DataRow tRow = tblEventos.NewRow();
                tRow["Subject"] = e.Subject;
                // All-day times are kept as written, without zone conversion, and the end moves
                // back one minute so it stays on the last day: an end at midnight of the next day
                // shows as 23:59 of the event's day.
                if (e.IsAllDay ?? false)
                {
                    tRow["Start"] = Convert.ToDateTime(e.Start.DateTime);
                    tRow["End"] = Convert.ToDateTime(e.End.DateTime).AddMinutes(-1);
                }
                else
                {
                    tRow["Start"] = TimeZoneInfo.ConvertTime(Convert.ToDateTime(e.Start.DateTime), tz, TimeZoneInfo.Local);
                    tRow["End"] = TimeZoneInfo.ConvertTime(Convert.ToDateTime(e.End.DateTime), tz, TimeZoneInfo.Local);
                }
                tRow["Id"] = e.Id;

                // The expiry test uses the zone-converted raw end even for all-day events, not the
                // value stored in the row.
                if (DateTime.Compare(TimeZoneInfo.ConvertTime(Convert.ToDateTime(e.End.DateTime), tz, TimeZoneInfo.Local), DateTime.Now) > 0)
                {
                    // SOLO ANYADIMOS LOS EVENTOS NO CADUCADOS.
                    tblEventos.Rows.Add(tRow);
                }

            }
            // Sorting by Start and then End and copying the view gives a table already in date
            // order, which the filtered copy below keeps.
            tblEventos.DefaultView.Sort = "Start ASC, End ASC";

            // Guardamos la vista ordenada por fechas
            tblEventos = tblEventos.DefaultView.ToTable();


            if (!String.IsNullOrWhiteSpace(tcPattern))
            {
                String cFiltro = "";
                // Literal mode takes the first bracket-free piece of the pattern and matches
                // subjects that begin with that piece inside brackets. For "[ABC] notes" the split
                // gives "ABC" and the filter becomes like '[[]ABC[]]%', where [[] and []] are
                // escaped bracket characters, so "[ABC] visit" passes.
                if (tlLiteral)
                {
                    String[] tRes = tcPattern.Split(new Char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    cFiltro = tRes[0];
                    tblEventos.DefaultView.RowFilter = "Subject like '[[]" + cFiltro + "[]]%'";
                }
                else
                {
                    // Otherwise the pattern is a screen code whose stored prefix is looked up, and
                    // any "[" in that prefix is escaped: a stored "[CLI" becomes like '[[]CLI%'.
                    // When no prefix is found the filter is like '%'.
                    cFiltro = _GetFilterString(tcPattern);
                    tblEventos.DefaultView.RowFilter = "Subject like '" + cFiltro.Replace("[", "[[]") + "%'";
                }

                return tblEventos.DefaultView.ToTable();
            }
            else
                return tblEventos;
        }

        private void CheckForSharedCalendarOperation(String tcIdCalendar)
        {
            _UseSharedCalendar = _RegisteredSharedCalendar == tcIdCalendar;
        }
            

        /// <summary>
        /// Returns the prefix stored for a screen in the comunes calendar table, matching the
        /// trimmed, upper-cased code and reading only the first row's valor. The text before the
        /// first ':' is used; failing that, the text before the first ']', so "[CLI] x" yields
        /// "[CLI". A value with neither separator, or no row at all, gives "".
        /// </summary>
        public String _GetFilterString(String tcPantalla)
        {
            DataTable tblFiltros = new DataTable();
            String filtro = "";
            if (DB.SQLExec("SELECT pantalla, valor FROM " + DB.SQLDatabase("comunes", "calendar") +
                " WHERE pantalla = " + DB.SQLString(tcPantalla.Trim().ToUpper()), ref tblFiltros) && tblFiltros != null && tblFiltros.Rows.Count > 0)
            {
                String tiposEntidades = Convert.ToString(tblFiltros.Rows[0]["valor"]).Trim();
                // Comprobamos el separador utilizado, para el caso de que no sea el que utilizamaos nosotros mismos.
                String[] tRes;
                tRes = tiposEntidades.Split(':');
                if (tRes.Count() > 1)
                {
                    filtro = tRes[0];
                }
                else
                {
                    tRes = tiposEntidades.Split(']');
                    if (tRes.Count() > 1)
                    {
                        filtro = tRes[0];
                    }
                    else
                    {
                        filtro = "";
                    }
                }
            }
            return filtro;
        }

        /// <summary>
        /// Builds the name-to-id list shown to users. The shared calendar, any calendar named like
        /// the product calendar, and names containing "Cumpleaños" or "ías festivos de" are left
        /// out. While sharing is on, the shared calendar is added back under the product calendar
        /// name. Kept names must be unique because Add throws on a duplicate key; the excluded
        /// product-named calendars cannot clash with the added entry.
        /// </summary>
        private Dictionary<String, String> _Montar_Diccionario()
        {
            // SortedDictionary orders the entries by calendar name before they are copied into the
            // returned Dictionary.
            SortedDictionary<String, String> diccionario = new SortedDictionary<String, String>();
            foreach (Calendar c in _Calendars.Data)
            {
                if (c.Id == _SharedCalendarId ||
                    c.Name.Contains("Calendario " + EW_GLOBAL._GetVariable("wc_nameproducto")) ||
                    c.Name.Contains("Cumpleaños") ||
                    c.Name.Contains("ías festivos de"))
                {
                    continue;
                }
                diccionario.Add(c.Name, c.Id);
            }
            if (_IsSharingCalendar)
            {
                diccionario.Add("Calendario " + EW_GLOBAL._GetVariable("wc_nameproducto"), _SharedCalendarId);
            }
            return new Dictionary<String, String>(diccionario);
        }
    }
}
