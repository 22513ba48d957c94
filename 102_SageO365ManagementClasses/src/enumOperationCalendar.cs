namespace Sage.O365Management.Classes
{
    /// <summary>
    /// Each member's OperationInfo gives the HTTP verb, a path template, a second path (null for
    /// every calendar operation), the expected result type and two flags. Braced names such as
    /// {calendarId} and {eventId} are placeholders in the template. Several members share a path,
    /// so the member, not the path, identifies the operation. The PerPage variants differ from
    /// their plain counterparts only in the last flag. The totals expect an int. The event totals
    /// request the count through the $count=true query option, while GetCalendarsTotal uses the
    /// /$count path segment. GetCalendar reads /me/calendar, singular, without an id, whereas
    /// GetCalendarById needs {calendarId}.
    /// </summary>
    public enum enumOperationCalendar
    {
        // ================================================================ Account ==========================================================
        /// <summary>
        /// Gets options Account
        /// </summary>
        [OperationInfo("GET", "/me", null, typeof(Sage.DriveManagement.Interfaces.AccountInfo), false, false)]
        GetAccountInfo,

        // ================================================================ NODES ==========================================================
        /// <summary>
        /// Gets events
        /// </summary>
        [OperationInfo("GET", "/me/events", null, typeof(OData.Events), true, false)]
        GetEvents,

        /// <summary>
        /// Gets events by id Calendar
        /// </summary>
        [OperationInfo("GET", "/me/calendars/{calendarId}/events", null, typeof(OData.Events), true, false)]
        GetEventsByIdCalendar,

        /// <summary>
        /// Gets events using paging
        /// </summary>
        [OperationInfo("GET", "/me/events", null, typeof(OData.Events), true, true)]
        GetEventsPerPage,

        /// <summary>
        /// Gets events by id Calendar using paging
        /// </summary>
        [OperationInfo("GET", "/me/calendars/{calendarId}/events", null, typeof(OData.Events), true, true)]
        GetEventsByIdCalendarPerPage,

        /// <summary>
        /// Gets events total
        /// </summary>
        [OperationInfo("GET", "/me/events?$count=true", null, typeof(int), true, false)]
        GetEventsTotal,

        /// <summary>
        /// Gets events total by Id Calendar
        /// </summary>
        [OperationInfo("GET", "/me/calendars/{calendarId}/events?$count=true", null, typeof(int), true, true)]
        GetEventsTotalByIdCalendar,

        /// <summary>
        /// Gets event
        /// </summary>
        [OperationInfo("GET", "/me/events/{eventId}", null, typeof(OData.Event), false, false)]
        GetEvent,

        /// <summary>
        /// Create event
        /// </summary>
        [OperationInfo("POST", "/me/events", null, typeof(OData.Event), false, false)]
        CreateEvent,

        /// <summary>
        /// Create event by id Calendar
        /// </summary>
        [OperationInfo("POST", "/me/calendars/{calendarId}/events", null, typeof(OData.Event), false, false)]
        CreateEventByIdCalendar,

        /// <summary>
        /// UpdateEvent
        /// </summary>
        [OperationInfo("PATCH", "/me/events/{eventId}", null, typeof(OData.Event), false, false)]
        UpdateEvent,

        /// <summary>
        /// DeleteEvent
        /// </summary>
        [OperationInfo("DELETE", "/me/events/{eventId}", null, typeof(OData.Event), false, false)]
        DeleteEvent,

        /// <summary>
        /// Gets Calendars
        /// </summary>
        [OperationInfo("GET", "/me/calendars", null, typeof(OData.Calendars), false, false)]
        GetCalendars,

        /// <summary>
        /// Gets Calendar
        /// </summary>
        [OperationInfo("GET", "/me/calendar", null, typeof(OData.Calendar), false, false)]
        GetCalendar,

        /// <summary>
        /// Gets Calendar by Id
        /// </summary>
        [OperationInfo("GET", "/me/calendars/{calendarId}", null, typeof(OData.Calendar), false, false)]
        GetCalendarById,

        /// <summary>
        /// Gets Calendars using paging
        /// </summary>
        [OperationInfo("GET", "/me/calendars", null, typeof(OData.Calendars), true, true)]
        GetCalendarsPerPage,

        /// <summary>
        /// GetCalendarsTotal
        /// </summary>
        [OperationInfo("GET", "/me/calendars/$count", null, typeof(int), true, false)]
        GetCalendarsTotal,

        /// <summary>
        /// CreateCalendar
        /// </summary>
        [OperationInfo("POST", "/me/calendars", null, typeof(OData.Calendar), false, false)]
        CreateCalendar,

        /// <summary>
        /// UpdateCalendar
        /// </summary>
        [OperationInfo("PATCH", "/me/calendars/{calendarId}", null, typeof(OData.Calendar), false, false)]
        UpdateCalendar,

        /// <summary>
        /// DeleteCalendar
        /// </summary>
        [OperationInfo("DELETE", "/me/calendars/{calendarId}", null, typeof(OData.Calendar), false, false)]
        DeleteCalendar,

        /// <summary>
        /// GetAttachments
        /// </summary>
        [OperationInfo("GET", "/me/events/{eventId}/attachments", null, typeof(OData.ItemAttachment), false, false)]
        GetAttachments,

        /// <summary>
        /// CreateAttachments
        /// </summary>
        [OperationInfo("POST", "/me/events/{eventId}/attachments", null, typeof(OData.ItemAttachment), false, false)]
        CreateAttachments,

        /// <summary>
        /// DeleteAttachments
        /// </summary>
        [OperationInfo("DELETE", "/me/events/{eventId}/attachments/{attachment_id}", null, typeof(OData.ItemAttachment), false, false)]
        DeleteAttachments
    }
}
