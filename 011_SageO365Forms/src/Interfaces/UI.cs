// Written for the build: what the host may call on the open calendar form when the form raises its
// events (Sage.O365Forms.Interfaces.UI), which the first commit names and lacks.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sage.O365Forms.Interfaces.Entities;

namespace Sage.O365Forms.Interfaces.UI
{
    [ComVisible(true)]
    public interface ICalendarForm
    {
        void SetCalendarEvents(List<IEventData> events);
        IEventData CreateCalendarEvent(string eventID, string subject, DateTime startDateTime, DateTime endDateTime, string webLink = "");
        void ClearCalendarEvents();
        void AddAttendees(string attendees);
    }
}
