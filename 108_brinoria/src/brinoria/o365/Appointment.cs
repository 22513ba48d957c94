/*
 * Holds the editable fields of one calendar appointment and turns them into an OData Event for
 * Microsoft 365 through the overridden _ToEvent. The properties are plain get/set pairs with no
 * validation, and _ToEvent always builds a single, non-recurring event.
 */
using Sage.DriveManagement.Interfaces;
using Sage.O365Management.Classes.OData;
using System;
using Event = Sage.O365Management.Classes.OData.Event;

namespace brinoria.o365
{
    public class Appointment : EventClass
    {

        #region " Propiedades "

        private string _cSubject = "";
        /// <summary>
        /// Declared with new, so it hides the base _Subject. Code holding an EventClass reference
        /// reads the base member, not this one.
        /// </summary>
        public new string _Subject
        {
            get { return _cSubject; }
            set { _cSubject = value; }
        }

        private string _cLocation = "";
        public string _Location
        {
            get { return _cLocation; }
            set { _cLocation = value; }
        }

        private string _cDescription = "";
        public string _Description
        {
            get { return _cDescription; }
            set { _cDescription = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until set, and _ToEvent formats whatever value is here.
        /// </summary>
        private DateTime _dStartDate ;
        public DateTime _StartDate
        {
            get { return _dStartDate; }
            set { _dStartDate = value; }
        }

        private DateTime _dEndDate ;
        public DateTime _EndDate
        {
            get { return _dEndDate; }
            set { _dEndDate = value; }
        }

        private bool _lAllDay;
        public bool _AllDay
        {
            get { return _lAllDay; }
            set { _lAllDay = value; }
        }


        public override Event _ToEvent()
        {
            var Event = new Event();
            Event.Subject = _Subject;
            // The slash in a custom format is the current culture's date separator, so this text
            // depends on the machine culture. The string itself carries no offset.
            Event.Start = DateTimeTimeZone.CreateDateTimeTimeZone(String.Format("{0:yyyy/MM/dd HH:mm:ss}", _StartDate));
            Event.End = DateTimeTimeZone.CreateDateTimeTimeZone(String.Format("{0:yyyy/MM/dd HH:mm:ss}", _EndDate));
            // A new Event may lack Body or Location, so each is created before its members are
            // written.
            if (Event.Body == null)
            { Event.Body = new ItemBody(); }
            Event.Body.Content = Event.Body.Content = _Description;
            if (Event.Location == null)
            { Event.Location = new Location(); }
            Event.Location.DisplayName = _Location;
            Event.IsAllDay = _AllDay;
            Event.Recurrence = null;
            Event.Type = EventType.SingleInstance;
            return Event;
        }
        #endregion
    }

}
