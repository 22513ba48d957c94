/*
 * Base for calendar items sent to Office 365. A subclass turns its own data into an Event through
 * _ToEvent, and _New sends that Event to a calendar after _ValidateCalendarId has adjusted the id.
 * The created or fetched event is kept in _oEvent; _Delete uses it when no id is given, and _Show
 * displays it in a read-only frmNuevoEvento dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Sage.O365Management.Classes.OData;
using brinoria.formul.Forms;
using brinoria.formul;


namespace brinoria.o365
{
    public abstract class EventClass : o365consumer
    {
        /// <summary>
        /// Last event created by _New or loaded by _ShowEventById; null until then.
        /// </summary>
        protected Event _oEvent;


        public bool _New(String tcCalendarId = "")
        {
            Boolean tlRetorna = true;
            // _ToEvent runs outside the try, so its exceptions reach the caller. Exceptions from
            // validation and creation are reported instead and give false.
            Event e = _ToEvent();
            try
            {
                _ValidateCalendarId(ref tcCalendarId);
                _oEvent = (Event)O365Management.CreateEvent(e, tcCalendarId);
                tlRetorna = _oEvent != null;
                return tlRetorna;
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
                tlRetorna = false;
            }
            return tlRetorna;
        }

        public Boolean _Delete(String tcEventId = "")
        {
            if (String.IsNullOrWhiteSpace(tcEventId) && _oEvent != null)
            {
                tcEventId = _oEvent.Id;
            }
            return O365Management.DeleteEvent(tcEventId);
        }

        public virtual Boolean _Show(String tcCalendarId = "")
        {
            // With nothing loaded, the subclass's own data is shown instead.
            if (_oEvent == null)
            {
                _oEvent = _ToEvent();
            }
            frmNuevoEvento toNuevoEvento = new frmNuevoEvento();
            
            toNuevoEvento._ReadOnly = true;
            if (!String.IsNullOrWhiteSpace(tcCalendarId))
            {
                toNuevoEvento._CalendarId = tcCalendarId;
            }
            toNuevoEvento._Asunto       = _oEvent.Subject;            
            toNuevoEvento._Description = _oEvent.Body == null ? "" : _oEvent.BodyPreview;
            toNuevoEvento._IsAllDay     = _oEvent.IsAllDay ?? false;

            TimeZoneInfo tz = TimeZoneInfo.FindSystemTimeZoneById(_oEvent.Start.TimeZone);

            // Uses the same time handling as the event table: all-day times are not converted and
            // the end is one minute earlier; other times are converted from the event's zone to
            // local time.
            if (toNuevoEvento._IsAllDay)
            {
                toNuevoEvento._FechaInicio = Convert.ToDateTime(_oEvent.Start.DateTime);
                toNuevoEvento._FechaFin = Convert.ToDateTime(_oEvent.End.DateTime).AddMinutes(-1);
            }
            else
            {
                toNuevoEvento._FechaInicio  = TimeZoneInfo.ConvertTime(Convert.ToDateTime(_oEvent.Start.DateTime), tz, TimeZoneInfo.Local);
                toNuevoEvento._FechaFin     = TimeZoneInfo.ConvertTime(Convert.ToDateTime(_oEvent.End.DateTime), tz, TimeZoneInfo.Local);
            }

            if (_oEvent.Attendees != null)
            {
                List<String> atendees = new List<String>();
                foreach (Attendee a in _oEvent.Attendees)
                {
                    atendees.Add(a.EmailAddress.Address);
                }
                // Attendee addresses are joined with ";", the same separator O365CalendarEntry
                // splits on.
                toNuevoEvento._Asistentes = String.Join(";", atendees);
            }
            toNuevoEvento._ShowDialog();
            return true;
        }

        public virtual Boolean _ShowEventById(String tcEventId, String tcCalendarId = "")
        {
            try
            {
                _oEvent = (Event)O365Management.GetEvent(tcEventId);
                return _Show(tcCalendarId);
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
            }
            return false;
        }

        public abstract Event _ToEvent();
    }
}
