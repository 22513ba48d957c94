/*
 * COM-visible entry point for the dialogs: callers create a data object with connection values,
 * pass it to a Show method, and then read the results back. Each form gets the service's Style
 * before it is shown, and each Show call blocks until its modal dialog closes.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using CallaBex.Controls;
using Sage.O365Forms.Factories;
using Sage.O365Forms.Interfaces.Entities;
using Sage.O365Forms.Interfaces.Services;
using Sage.O365Forms.UI;

namespace Sage.O365Forms.Services
{
    [ComVisible(true)]
    [Guid("3C120A56-2090-441F-BBF0-74D8D04C7437")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Sage_O365Forms.FormService")]
    [ComSourceInterfaces(typeof(IFormService))]
    public class FormService: IFormService
    {
        public FormService()
        {
            // Visual styles are set up here, before any form that this service opens is created.
            ControlHelper.InitializeVisualStyles();
        }

        #region properties
        public string Style { get; set; }
        #endregion

        #region methods for calendar form

        public ICalendarFormData CreateCalendarData(string refreshToken, string clientID, string serviceResourceIDJson)
        {
            return new Sage.O365Forms.Entities.CalendarFormData()
            {
                RefreshToken = refreshToken,
                ClientID = clientID,
                ServiceResourceIDJson = serviceResourceIDJson,
            };
        }

        public Boolean ShowCalendarForm(ICalendarFormData data, object parentObject, IntPtr parentHWnd, int parentId = 0)
        {
            var form = new CalendarForm ( data, parentObject, parentHWnd, parentId);
            form.Style = Style;
            var dialogResult = form.ShowDialog();

            // Changed events are copied back whatever the dialog result, so data reflects the
            // form's list even when the result is not OK.
            data.ChangedCalendarEvents = form.ChangedCalendarEvents.ToArray();

            return dialogResult == System.Windows.Forms.DialogResult.OK;
        }

        #endregion

        #region methods for contextMenu form

        public IContextMenuFormData CreateContextMenuFormData(string refreshToken, string clientID, string serviceResourceIDJson)
        {
            return new Sage.O365Forms.Entities.ContextMenuFormData()
            {
                RefreshToken = refreshToken,
                ClientID = clientID,
                ServiceResourceIDJson = serviceResourceIDJson
            };
        }

        public IContextMenuFormDataItem ShowContextMenuForm(IContextMenuFormData data, int x, int y)
        {
            var form = new ContextMenuForm(data, x, y)
            {
                Style = Style
            };
            form.ShowDialog();

            // The dialog result is ignored; the caller gets the clicked entry, or null when the
            // menu closed without a usable click.
            return form.SelectedItem;
        }

        public Boolean ShowContextMenuConfigForm(IContextMenuFormData data)
        {
            var form = new ContextMenuConfigForm(data)
            {
                Style = Style
            };


            // True only when the config dialog closes with OK.
            return form.ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }

        #endregion

        #region methods default apps
        public IContextMenuFormDataItem[] GetDefaultApps()
        {
            var factory = new O365AppsFactory();
            // Returns a new array, but its elements are the factory's shared cached items.
            return factory.GetDefaultApps().ToArray();
        }
        #endregion
    }
}
