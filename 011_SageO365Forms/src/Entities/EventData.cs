/*
 * Plain record for one calendar event that the calendar dialog reports back, with its id, subject,
 * times, web link, status and calendar id.
 */
using System;
using Sage.O365Forms.Interfaces.Enums;

namespace Sage.O365Forms.Entities
{
    public class EventData: Sage.O365Forms.Interfaces.Entities.IEventData
    {
        #region IEventData
        public string EventID { get; set; }
        public string Subject { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string WebLink { get; set; }
        public EventDataStatus Status { get; set; }
        public string CalendarID { get; set; }
        #endregion
    }
}
