/*
 * Backs a calendar entry form. Bindable properties hold the chosen calendar, subject, location,
 * text, dates, all-day flag and attendees, and each setter raises PropertyChanged only when the
 * value actually changes. _New copies these into an Appointment and sends either the Appointment
 * or, when attendees are given, a Meeting around it. Calendar lists, event tables and subject
 * filters go through a CalendarClass built outside register mode, and an authentication failure
 * from it closes the owning form. It also offers a user picker that returns e-mail addresses and a
 * list of the screens in the calendar table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Script.Serialization;

using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.usuario;
using brinoria.@global;
using brinoria.db;

using System.Linq;
using Sage.O365Management.Classes.OData;
using brinoria.botones;
using brinoria.o365;

namespace brinoria.o365
{
    public class O365CalendarEntry : INotifyPropertyChanged, IO365CalendarEntry
    {
        private FormBase _oForm;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Built with register mode off, so its register and unregister calls return false.
        /// </summary>
        private CalendarClass _oCalendar = new CalendarClass(false);
        private Appointment _oAppointment = new Appointment();
        /// <summary>
        /// Used only to fetch and display events by id; it is never given an appointment.
        /// </summary>
        private Meeting _oMeeting = new Meeting();

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private String _cCalendarId = "";
        private DateTime _dStartDate;
        private DateTime _dEndDate;
        private Boolean _lAllDay;
        private String _cSubject = "";
        private String _cLocation = "";
        private String _cDescription = "";
        public String _CalendarId
        {
            get
            {
                return _cCalendarId;
            }
            set
            {
                if (value != _cCalendarId)
                {
                    _cCalendarId = value;
                    NotifyPropertyChanged("_CalendarId");
                }
            }
        }
        public String _Subject
        {
            get
            {
                return _cSubject;
            }
            set
            {
                if (value != _cSubject)
                {
                    _cSubject = value;
                    NotifyPropertyChanged("_Subject");
                }
            }
        }
        public String _Location
        {
            get
            {
                return _cLocation;
            }
            set
            {
                if (value != _cLocation)
                {
                    _cLocation = value;
                    NotifyPropertyChanged("_Location");
                }
            }
        }
        public String _Description
        {
            get
            {
                return _cDescription;
            }
            set
            {
                if (value != _cDescription)
                {
                    _cDescription = value;
                    NotifyPropertyChanged("_Description");
                }
            }
        }
        public DateTime _StartDate
        {
            get
            {
                return _dStartDate;
            }
            set
            {
                if (value != _dStartDate)
                {
                    _dStartDate = value;
                    NotifyPropertyChanged("_StartDate");
                }
            }
        }
        public DateTime _EndDate
        {
            get
            {
                return _dEndDate;
            }
            set
            {
                if (value != _dEndDate)
                {
                    _dEndDate = value;
                    NotifyPropertyChanged("_EndDate");
                }
            }
        }
        public Boolean _AllDay
        {
            get
            {
                return _lAllDay;
            }
            set
            {
                if (value != _lAllDay)
                {
                    _lAllDay = value;
                    NotifyPropertyChanged("_AllDay");
                }
            }
        }
        private String _cAttendants = "";
        public String _Attendants
        {
            get 
            {
                return _cAttendants;
            }
            set 
            {
                if (value != _cAttendants)
                {
                    _cAttendants = value;
                    NotifyPropertyChanged("_Attendants");
                }
            }
        }
        /// <summary>
        /// Reads go through CalendarClass._AvailableCalendars, which may load from the stored JSON
        /// or from Office 365. The setter replaces that cache without saving it.
        /// </summary>
        public Dictionary<String, String> _UserCalendars
        {
            get
            {
                return _oCalendar._AvailableCalendars;
            }
            set
            {
                _oCalendar._AvailableCalendars = value;
                NotifyPropertyChanged("_UserCalendars");
            }
        }


        public O365CalendarEntry()
            : base()
        {
        }
        /// <summary>
        /// Only this constructor hooks the authentication-failure handler, so an entry built
        /// without a form never closes anything.
        /// </summary>
        public O365CalendarEntry(FormBase toForm)
        {
            _oForm = toForm;
            _oCalendar._OnAuthenticationFailed += new CalendarClass._Authentication_Failed(_oCalendar__OnAuthenticationFailed);
        }

        /// <summary>
        /// Closes the form only when the event comes with a sender and a form was given.
        /// </summary>
        private void _oCalendar__OnAuthenticationFailed(Object sender, EventArgs e)
        {
            if (sender != null && _oForm != null)
            {
                _oForm.Close();
            }
        }

        public Boolean _New()
        {
            Boolean ret = false;

            // A fresh Appointment is built on each call, so nothing from an earlier save carries
            // over.
            _oAppointment = new Appointment();

            _oAppointment._Subject = _Subject;
            _oAppointment._Description = _Description;
            _oAppointment._Location = _Location;
            _oAppointment._AllDay = _AllDay;
            _oAppointment._StartDate = _StartDate;
            _oAppointment._EndDate = _EndDate;

            // The shared connection is chosen when the selected calendar is the registered shared
            // one.
            _oAppointment._UseSharedCalendar = _oCalendar._RegisteredSharedCalendar == _CalendarId;

            if (String.IsNullOrWhiteSpace(_Attendants))
            {
                ret = _oAppointment._New(_CalendarId);
            }
            else
            {
                // Attendees are split on ';', the format _ShowUsers produces, with each address
                // followed by ';'.
                String[] tLista = _Attendants.Split(';');
                Meeting toReunion = new Meeting(_oAppointment, tLista.ToList<String>());
                ret = toReunion._New(_CalendarId);
            }

            return ret;
        }

        public void _RefreshUserCalendars()
        {
            _oCalendar._GetCalendars();
        }
        /// <summary>
        /// A non-blank literal takes precedence and is matched as a bracketed prefix. Otherwise
        /// tcPantalla is a screen code whose stored prefix filters subjects, and a blank code
        /// returns every current event.
        /// </summary>
        public DataTable _GetEvents(String tcPantalla = "", String tcLiteral = "")
        {
            if (String.IsNullOrWhiteSpace(tcLiteral))
            {
                return _oCalendar._GetEvents(_CalendarId, tcPantalla);
            }
            else
            {
                return _oCalendar._GetEvents(_CalendarId, tcLiteral, true);
            }

        }
        /// <summary>
        /// The pattern is handed back through tcFilterPattern even when the result is false. When
        /// the screen has no stored prefix the pattern is "", and any subject passes because every
        /// string starts with "".
        /// </summary>
        public bool _CheckSubjectForFiltering(String tcPantalla, String tcSubject, out String tcFilterPattern)
        {
            Boolean tlRetorna = false;
            tcFilterPattern = _oCalendar._GetFilterString(tcPantalla);
            if (tcSubject.StartsWith(tcFilterPattern))
            {
                tlRetorna = true;
            }
            return tlRetorna;
        }

        public void _ShowEventById(String tcEventId)
        {
            _oMeeting._ShowEventById(tcEventId,_CalendarId);
        }

        public static void CgfBrowserEmulation()
        {
        }
        
        /// <summary>
        /// Opens a multi-select browser over USUARIOS in COMUNES, limited to rows with a MAIL, and
        /// concatenates the chosen mails, each ending in ';'. Picking two users with mails m1 and
        /// m2 returns "m1;m2;"; picking nothing returns "".
        /// </summary>
        public virtual String _ShowUsers()
        {
            String emails = "";
            btBrowser toBtBt = new btBrowser();

            toBtBt._Seleccion_Multiple = true;
            toBtBt._Tabla = "USUARIOS";
            toBtBt._DataBase = "COMUNES";
            toBtBt._Codigo = "NOMBRE";
            toBtBt._Clave = "NOMBRE";
            toBtBt._Campo_Predet = "NOMBRE";
            toBtBt._Titulos_Campos = "Nombre, Email";
            toBtBt._Campos = "NOMBRE, MAIL";
            toBtBt._Condicion = "MAIL<>'' ";

            toBtBt.PerformClick();

            if (toBtBt._Codigo_List != null && toBtBt._Codigo_List.Count > 0)
            {
                foreach (KeyValuePair<String, Object> c in toBtBt._Codigo_List)
                {
                    DataRow dr = c.Value as DataRow;
                    if (dr != null)
                    {
                        // A row that fails is logged with DB.Registrar_Error and skipped; the
                        // remaining rows are still added.
                        try
                        {
                            String mail = Convert.ToString(dr["mail"]).Trim();
                            if (!String.IsNullOrWhiteSpace(mail))
                            {
                                if (!mail.EndsWith(";"))
                                {
                                    mail = mail + ";";
                                }
                            }
                            emails = emails + mail;
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }
                    }
                }
            }
            return emails;
        }



        /// <summary>
        /// Maps each trimmed display name to its screen code, the same code that _GetFilterString
        /// looks up in this table. Two rows with the same name make Add throw. No rows, or a failed
        /// query, gives an empty map.
        /// </summary>
        public Dictionary<string, string> _ObtenerPantallas()
        {
            DataTable tblPantallas = new DataTable();
            Dictionary<string, string> dicPantallas = new Dictionary<string, string>();
            if (DB.SQLExec("SELECT pantalla, nombre FROM " + DB.SQLDatabase("comunes", "calendar"),
                ref tblPantallas) && tblPantallas != null && tblPantallas.Rows.Count > 0)
            {
                foreach (DataRow toRow in tblPantallas.Rows)
                {
                    dicPantallas.Add(Convert.ToString(toRow["nombre"]).Trim(), Convert.ToString(toRow["pantalla"]).Trim());
                }
            }
            return dicPantallas;
        }
    }
}
