// Written for the build: the COM interface of the form service (Sage.O365Forms.Interfaces.Services),
// which the first commit names and lacks: the forms a host opens and their data.
using System;
using System.Runtime.InteropServices;
using Sage.O365Forms.Interfaces.Entities;

namespace Sage.O365Forms.Interfaces.Services
{
    [ComVisible(true)]
    public interface IFormService
    {
        string Style { get; set; }
        ICalendarFormData CreateCalendarData(string refreshToken, string clientID, string serviceResourceIDJson);
        bool ShowCalendarForm(ICalendarFormData data, object parentObject, IntPtr parentHWnd, int parentId = 0);
        IContextMenuFormData CreateContextMenuFormData(string refreshToken, string clientID, string serviceResourceIDJson);
        IContextMenuFormDataItem ShowContextMenuForm(IContextMenuFormData data, int x, int y);
        bool ShowContextMenuConfigForm(IContextMenuFormData data);
        IContextMenuFormDataItem[] GetDefaultApps();
    }
}
