/*
 * Turns an Appointment plus a list of e-mail addresses into a meeting. _ToEvent takes the event
 * the appointment builds and replaces its attendees with one Attendee per address, in list order.
 * The parameterless constructor leaves the appointment null, so it must be set through
 * _Appointment before _New or _ToEvent.
 */
using Sage.O365Management.Classes.OData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace brinoria.o365
{
    public class Meeting : EventClass
    {
        private Appointment _oAppointment;
        public Appointment _Appointment
        {
            get
            {
                return _oAppointment;
            }
            set
            {
                _oAppointment = value;
            }
        }
        
        public List<String> _Emails
        {
            get 
            {
                return _lisEmails;
            }
            set 
            {
                _lisEmails = value;
            }
        }

        private List<String> _lisEmails = new List<String>();


        public Meeting() : base()
        {
        }
        public Meeting(Appointment toAppointment, List<String> tlisEmails)
        {
            _oAppointment = toAppointment;
            _lisEmails = tlisEmails;
        }

        public override Event _ToEvent()
        {
            Event toEvento = _oAppointment._ToEvent();
            
            //Asistentes
            ObservableCollection<Attendee> toAsistentes = new ObservableCollection<Attendee>();
            // An empty list gives an event with an empty attendee collection, not a null one.
            foreach (String cEmail in _lisEmails)
            {
                Attendee toAsistente = new Attendee();
                EmailAddress toEmail = new EmailAddress();
                toEmail.Address = cEmail;
                toAsistente.EmailAddress = toEmail;
                toAsistentes.Add(toAsistente);
            }
            toEvento.Attendees = toAsistentes;
            return toEvento;
        }
    }
}
