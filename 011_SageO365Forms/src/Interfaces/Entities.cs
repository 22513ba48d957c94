// Written for the build: the COM-facing data interfaces of the office forms, which the first commit
// names (Sage.O365Forms.Interfaces.Entities) and lacks, with the members that the forms, the form
// service and the host read and set through them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sage.DriveManagement.Interfaces;

namespace Sage.O365Forms.Interfaces.Entities
{
    /// <summary>
    /// Input and result of the calendar form: the stored session, the new event's fields and the
    /// events that changed while the form was open.
    /// </summary>
    [ComVisible(true)]
    public interface ICalendarFormData
    {
        string RefreshToken { get; set; }
        string ClientID { get; set; }
        string ServiceResourceIDJson { get; set; }
        string Subject { get; set; }
        string Description { get; set; }
        string Attendees { get; set; }
        bool AllowAttendees { get; set; }
        string EventID { get; }
        string CalendarID { get; set; }
        DateTime StartDateTime { get; }
        DateTime EndDateTime { get; }
        bool IsAllDay { get; }
        string Location { get; set; }
        IEventData[] ChangedCalendarEvents { get; set; }
    }

    /// <summary>
    /// One calendar event listed by the host and checked against the service.
    /// </summary>
    [ComVisible(true)]
    public interface IEventData
    {
        string EventID { get; set; }
        string Subject { get; set; }
        DateTime StartDateTime { get; set; }
        DateTime EndDateTime { get; set; }
        string WebLink { get; set; }
        Enums.EventDataStatus Status { get; set; }
        string CalendarID { get; set; }
    }

    /// <summary>
    /// Input of the context menu: the stored session, the opacity of its host window, its items and
    /// the account shown at its top.
    /// </summary>
    [ComVisible(true)]
    public interface IContextMenuFormData
    {
        string RefreshToken { get; set; }
        string ClientID { get; set; }
        string ServiceResourceIDJson { get; set; }
        double Opacity { get; set; }
        List<IContextMenuFormDataItem> Items { get; }
        IContextMenuFormDataItem AddItem(string name, string text, string url = "");
        IContextMenuFormDataItem GetItem(int index);
        int CountItems { get; }
        IAccountInfo AccountInfo { get; }
        void SetAccountInfo(string id, string displayName);
    }

    /// <summary>
    /// One entry of the context menu: an office app (AppType) or an address of its own (Url).
    /// </summary>
    [ComVisible(true)]
    public interface IContextMenuFormDataItem
    {
        string Name { get; set; }
        string Text { get; set; }
        string Url { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        AppTypes AppType { get; set; }
    }
}
