/*
 * Carries the input and results of the calendar dialog: the connection values (refresh token,
 * client id, service resource JSON), the event fields, and the events the dialog reports as
 * changed. Attendees is kept as one delimited text. The static GetAttendees splits it,
 * ParseAttendees rewrites it as tidy text, and the instance GetAttendees turns each entry into a
 * required attendee for the OData calendar classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;

using Sage.O365Forms.Interfaces.Entities;

namespace Sage.O365Forms.Entities
{
    public class CalendarFormData: ICalendarFormData
    {
        #region ICalendarFormData Members

        public string RefreshToken { get; set; }
        public string ClientID { get; set; }
        public string ServiceResourceIDJson { get; set; }

        public string Subject { get; set; }
        public string Description { get; set; }
        public string Attendees { get; set; }

        public bool AllowAttendees { get; set; }
        /// <summary>
        /// EventID, the dates and IsAllDay have internal setters, so only code in this assembly can
        /// fill them.
        /// </summary>
        public string EventID { get; internal set; }
        public string CalendarID { get; set; }

        public DateTime StartDateTime { get; internal set; }
        public DateTime EndDateTime { get; internal set; }
        public bool IsAllDay { get; internal set; }

        public string Location { get; set; }

        /// <summary>
        /// Filled by FormService.ShowCalendarForm after the dialog closes, from the form's list of
        /// changed events.
        /// </summary>
        public IEventData[] ChangedCalendarEvents { get; set; }

        public List<O365Management.Classes.OData.Attendee> GetAttendees()
        {
            // Blank text gives null rather than an empty list.
            if (string.IsNullOrWhiteSpace(Attendees))
            {
                return null;
            }

            return GetAttendees(Attendees).ConvertAll(x =>
            {
                var address = x.Trim();
                MailAddress email = null;

                try
                {
                    // An address that MailAddress rejects stops the whole conversion with an
                    // exception naming that address; no partial list is returned.
                    email = new MailAddress(address);
                }
                catch
                {
                    throw new Exception(string.Format("El asistente '{0}' no es válido.", address));
                }

                return new O365Management.Classes.OData.Attendee
                {
                    EmailAddress = new O365Management.Classes.OData.EmailAddress
                    {
                        Address = email.Address,
                        Name = email.DisplayName
                    },
                    Type = O365Management.Classes.OData.AttendeeType.Required
                };
            });
        }

        /// <summary>
        /// return a list with the emails in the text separated by comma or semicolon
        /// </summary>
        /// <param name="attendees">a string or null</param>
        /// <returns></returns>
        public static List<string> GetAttendees(string attendees)
        {
            var result =  attendees.Split(";,".ToCharArray()).ToList().Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList();
            return result;
        }

        /// <summary>
        /// parse the emails in the text with the rules of GetAttendees()
        /// </summary>
        /// <param name="attendees"></param>
        /// <returns></returns>
        public static string ParseAttendees(string attendees)
        {
            if (string.IsNullOrWhiteSpace(attendees))
                return "";
            var result = GetAttendees(attendees);
            return string.Join("; ", result);
        }

        #endregion
    }
}
