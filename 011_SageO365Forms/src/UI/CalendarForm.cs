/*
 * Runs a dialog that creates a Microsoft 365 calendar event and lists events whose data callers
 * supply, checking that list against the server. The constructor validates the token data,
 * configures the lazily built management object and starts a background task that loads the
 * calendars. Background work reaches the controls only through SetCursor, SetCalendars,
 * SetMessageToast and UpdateCalendarEvents, each of which marshals to the UI thread. User actions
 * go out as named notifications through NotifyEventHandler, and SetCalendarEvents,
 * CreateCalendarEvent and ClearCalendarEvents fill the grid, whose events CheckCalendarEvents then
 * compares with the server, recording differences in ChangedCalendarEvents. On OK, ValidateData
 * copies the controls into the data object, CreateEvent sends it and stores the returned id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CallaBex.Controls;
using CallaBex.Repository.EventHandler.Entities;
using CallaBex.Repository.EventHandler.Interfaces.Entities;
using CallaBex.Repository.EventHandler.Services;
using Sage.O365Forms.Entities;
using Sage.O365Forms.Interfaces.Entities;
using Sage.O365Forms.Interfaces.Enums;
using Sage.O365Forms.Interfaces.UI;
using Sage.O365Forms.Properties;
using ES = CallaBex;

namespace Sage.O365Forms.UI
{
    public partial class CalendarForm : ES.Controls.Form, IParentObject, ICalendarForm
    {
        /// <summary>
        /// Created on first use by the NotifyEventHandler property; every outgoing notification
        /// goes through it.
        /// </summary>
        private NotifyEventHandler _notifyEventHandler;
        /// <summary>
        /// Holds the concrete data object: ValidateData writes the edited fields into it,
        /// CreateEvent reads them back, and CalendarID is also used as a one-shot preselection hint
        /// for SetCalendars.
        /// </summary>
        private CalendarFormData _data;
        private DriveManagement.Interfaces.IManagement _O365Management;

        /// <summary>
        /// Set when the events combo changes or calendars are rebound while another tab is showing;
        /// TabControl_Selected clears it and runs the deferred events load once the events tab is
        /// opened.
        /// </summary>
        private bool _pendingRefreshEvents;
        private List<IEventData> _events;
        /// <summary>
        /// Last accepted start and end of the new event, built by GetDateTime from the pickers; the
        /// picker handlers use them to work out how far a value moved and to revert invalid edits.
        /// </summary>
        private DateTime _startDateTime;
        private DateTime _endDateTime;
        /// <summary>
        /// Not a loading flag on its own: SetCursor sets it true whenever the wait cursor is shown
        /// and false otherwise, so RefreshCalendars and CheckCalendarEvents skip their work while
        /// any operation holds the wait cursor.
        /// </summary>
        private bool _loadingCalendars;
        /// <summary>
        /// Events found deleted or updated on the server, kept without duplicate ids by
        /// AddChangedCalendarEvent.
        /// </summary>
        private List<IEventData> _changedEvents;
        private MessageToast _messageToastWarning;
        private MessageToast _messageToastInfo;
        /// <summary>
        /// Index of the grid column last used for sorting, -1 before the first header click,
        /// together with its direction.
        /// </summary>
        private int _lastSortedColumnIndex = -1;
        private bool _lastSortedColumnAscending = true;

        public CalendarForm(ICalendarFormData data, object parentObject, IntPtr parentHWnd, int parentId = 0)
        {
            // Replaces the process-wide protocol set for every later HTTP connection, not just
            // this form's.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            // The three credentials are checked before anything else so that a missing value
            // throws ArgumentNullException before the management object or any control is created.
            if (string.IsNullOrEmpty(data.RefreshToken))
            {
                throw new ArgumentNullException("refreshToken");
            }

            if (string.IsNullOrEmpty(data.ClientID))
            {
                throw new ArgumentNullException("clientID");
            }

            if (string.IsNullOrEmpty(data.ServiceResourceIDJson))
            {
                throw new ArgumentNullException("ServiceResourceIDJson");
            }

            // The management object must be configured before the background calendar load at the
            // end of the constructor calls it.
            O365Management.RefreshToken = data.RefreshToken;
            O365Management.ClientId = data.ClientID;
            O365Management.ServiceResourceIdsJson = data.ServiceResourceIDJson;

            Data = data;

            // Both stored values start at today's midnight; SetDateTime below reads their dates to
            // seed the pickers, so they must be set before it runs.
            _startDateTime = DateTime.Today;
            _endDateTime = DateTime.Today;

            InitializeComponent();

            // Only disables the picker button; the attendees text box stays editable.
            if (!data.AllowAttendees)
            {
                buttonAttendees.Enabled = false;
            }

            textBoxSubject.Text = data.Subject;
            textBoxLocation.Text = "";
            // Called after InitializeComponent because it writes the picker controls; true means
            // timed, not all-day, values.
            SetDateTime(true);
            textBoxDescription.Text = data.Description;
            textBoxAttendees.Text = data.Attendees;

            labelEventsCount.Text = "";
            // The grid uses only the three designer columns bound by property name, and a single
            // row is needed by the double-click handler.
            dataGridViewEvents.AutoGenerateColumns = false;
            dataGridViewEvents.MultiSelect = false;

            // None keeps the dialog open; only the OK and Cancel handlers set a closing result.
            DialogResult = System.Windows.Forms.DialogResult.None;

            ParentObject = parentObject;
            ParentHWnd = parentHWnd;
            ParentId = parentId;
            // Passed on to whatever consumes the parent fields through IParentObject; this class
            // does not use it itself.
            ParentMethodName = "CalendarForm_EventRaised";
            
            buttonOK.Click += ButtonOK_Click;
            buttonCancel.Click += ButtonCancel_Click;
            buttonRefreshCalendar.Click += ButtonRefreshCalendar_Click;
            checkBoxAllDay.CheckedChanged += CheckBoxAllDay_CheckedChanged;
            buttonAttendees.Click += ButtonAttendees_Click;
            buttonRefreshCalendarEvents.Click += ButtonRefreshCalendarEvents_Click;
            comboBoxCalendarEvents.SelectedValueChanged += ComboBoxCalendarEvents_SelectedValueChanged;
            dataGridViewEvents.CellMouseDoubleClick += DataGridViewEvents_CellMouseDoubleClick;
            dataGridViewEvents.ColumnHeaderMouseClick += DataGridViewEvents_ColumnHeaderMouseClick;
            tabControl.Selected += TabControl_Selected;
            buttonCalendar.Click += ButtonCalendar_Click;

            // Both toasts start hidden and docked at the top; SetMessageToast shows or hides them.
            _messageToastWarning = new MessageToast(MessageToastStyles.Warning)
            {
                Dock = DockStyle.Top,
                Visible = false
            };

            _messageToastInfo = new MessageToast(MessageToastStyles.Information)
            {
                Dock = DockStyle.Top,
                Visible = false
            };

            Controls.Add(_messageToastWarning);
            Controls.Add(_messageToastInfo);

            // Reading Handle forces the window handle to exist now, so the background task below
            // can use InvokeRequired and Invoke before the form is shown; without a handle
            // InvokeRequired reports false and controls would be touched from the wrong thread.
            var handle = Handle;

            // Runs RefreshCalendars on a thread-pool thread so the constructor returns without
            // waiting for the server.
            var task = new Task(RefreshCalendars);

            task.Start();
        }

        public NotifyEventHandler NotifyEventHandler
        {
            get
            {
                if (_notifyEventHandler == null)
                {
                    _notifyEventHandler = new NotifyEventHandler(this);
                }

                return _notifyEventHandler;
            }
        }

        /// <summary>
        /// The setter casts to CalendarFormData, so any other ICalendarFormData implementation
        /// makes it throw InvalidCastException.
        /// </summary>
        public ICalendarFormData Data
        {
            get
            {
                return _data;
            }

            internal set
            {
                _data = (CalendarFormData)value;
            }
        }

        /// <summary>
        /// Built on first access; the constructor's first access creates and configures it.
        /// </summary>
        public DriveManagement.Interfaces.IManagement O365Management
        {
            get
            {
                if (_O365Management == null)
                {
                    _O365Management = new O365Management.Classes.O365Management();
                }

                return _O365Management;
            }
        }

        /// <summary>
        /// The getter never returns null, creating an empty list on demand.
        /// </summary>
        public List<IEventData> CalendarEvents
        {
            get
            {
                if (_events == null)
                {
                    _events = new List<IEventData>();
                }

                return _events;
            }

            // The previous list is emptied before the reference is replaced, so any other holder
            // of that list sees it empty.
            internal set
            {
                if (_events != null)
                {
                    _events.Clear();
                }

                _events = value;
            }
        }

        public List<IEventData> ChangedCalendarEvents
        {
            get
            {
                if (_changedEvents == null)
                {
                    _changedEvents = new List<IEventData>();
                }

                return _changedEvents;
            }

            internal set
            {
                if (_changedEvents != null)
                {
                    _changedEvents.Clear();
                }

                _changedEvents = value;
            }
        }

        public IntPtr ParentHWnd
        {
            get;
            set;
        }

        public object ParentObject
        {
            get;
            set;
        }

        public string ParentMethodName
        {
            get;
            set;
        }

        public int ParentId
        {
            get;
            set;
        }

        /// <summary>
        /// The given list becomes the backing list and is bound directly to the grid, so later
        /// in-place removals and sorts affect the caller's list too.
        /// </summary>
        public void SetCalendarEvents(List<IEventData> events)
        {
            CalendarEvents = events;

            UpdateCalendarEvents(events);
        }

        /// <summary>
        /// The new event is appended to CalendarEvents and the whole list is rebound so the count
        /// label includes it; webLink defaults to empty, which makes a later double-click build a
        /// link from the event id.
        /// </summary>
        public IEventData CreateCalendarEvent(string eventID, string subject, DateTime startDateTime, DateTime endDateTime, string webLink = "")
        {
            var calendarEvent = new EventData
            {
                EventID = eventID,
                Subject = subject,
                StartDateTime = startDateTime,
                EndDateTime = endDateTime,
                WebLink = webLink,
            };

            CalendarEvents.Add(calendarEvent);

            UpdateCalendarEvents(CalendarEvents);

            return calendarEvent;
        }

        public void ClearCalendarEvents()
        {
            CalendarEvents.Clear();

            // Null unbinds the grid and sets the label to zero events.
            UpdateCalendarEvents(null);
        }

        public void AddAttendees(string attendees)
        {
            // The current text and the new attendees are joined with ';' and the result is passed
            // through CalendarFormData.ParseAttendees before being written back.
            textBoxAttendees.Text = CalendarFormData.ParseAttendees(textBoxAttendees.Text.Trim() + ";" + attendees);
        }

        private void ButtonRefreshCalendar_Click(object sender, EventArgs e)
        {
            // The selected calendar's id is stored so that SetCalendars can reselect it in
            // comboBoxCalendar after the list is reloaded.
            if (comboBoxCalendarEvents.SelectedItem != null)
            {
                var calendar = comboBoxCalendarEvents.SelectedItem as O365Management.Classes.OData.Calendar;
                _data.CalendarID = calendar.Id;
            }

            // Runs on the UI thread here, so the window does not respond until the server replies.
            RefreshCalendars();
        }

        /// <summary>
        /// Checking all-day disables both time pickers, and SetDateTime(false) sets both times to
        /// midnight of the stored start and end dates; unchecking restores rounded current times.
        /// </summary>
        private void CheckBoxAllDay_CheckedChanged(object sender, EventArgs e)
        {
            var enabled = !checkBoxAllDay.Checked;

            dateTimePickerStartTime.Enabled = enabled;
            dateTimePickerEndTime.Enabled = enabled;

            SetDateTime(enabled);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// ValidateData throws on missing data before anything is sent; any failure, including the
        /// mapped server message from CreateEvent, is shown and the dialog stays open.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateData();

                CreateEvent();

                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void ButtonAttendees_Click(object sender, EventArgs e)
        {
            // Sends a notification with no parameters; AddAttendees is the public way to put new
            // addresses into the box.
            NotifyEventHandler.SendEvent("ButtonAttendeesClick", null);
        }

        /// <summary>
        /// Stores the selected calendar id, reloads calendars, then calls the selection handler
        /// directly because SetCalendars detaches that handler while rebinding, so no load happens
        /// on its own.
        /// </summary>
        private void ButtonRefreshCalendarEvents_Click(object sender, EventArgs e)
        {
            if (comboBoxCalendarEvents.SelectedItem != null)
            {
                var calendar = comboBoxCalendarEvents.SelectedItem as O365Management.Classes.OData.Calendar;

                _data.CalendarID = calendar.Id;
            }

            RefreshCalendars();

            if (comboBoxCalendarEvents.SelectedItem != null)
            {
                ComboBoxCalendarEvents_SelectedValueChanged(comboBoxCalendarEvents, EventArgs.Empty);
            }
        }

        private void ComboBoxCalendarEvents_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Loading is skipped while the events tab is hidden; the flag set in the else
                // branch defers it to TabControl_Selected.
                if (tabControl.SelectedTab.Equals(tabPageEvents))
                {
                    SetCursor(Cursors.WaitCursor);

                    labelEventsCount.Text = "Obteniendo eventos...";

                    SetMessageToast(_messageToastInfo, "Obteniendo eventos...");

                    var calendar = comboBoxCalendarEvents.SelectedItem as O365Management.Classes.OData.Calendar;
                    // The notification carries the calendar id then its name, in that order;
                    // nothing is sent when no calendar is selected.
                    var parameters = new Params();

                    if (parameters != null && calendar != null)
                    {
                        parameters.Items.Add(calendar.Id);
                        parameters.Items.Add(calendar.Name);

                        NotifyEventHandler.SendEvent("GetCalendarEvents", parameters);
                    }

                    // The wait cursor is cleared before the task starts because SetCursor also
                    // clears the busy flag, and CheckCalendarEvents would return at once if it
                    // were still set.
                    SetCursor(Cursors.Default);

                    var task = new Task(CheckCalendarEvents);

                    task.Start();
                }
                else
                {
                    _pendingRefreshEvents = true;
                }
            }
            catch
            {
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }

        private void TabControl_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                // Only a deferred load is run here; opening the tab without a pending flag loads
                // nothing.
                if (e.TabPage.Equals(tabPageEvents))
                {
                    if (_pendingRefreshEvents)
                    {
                        _pendingRefreshEvents = false;

                        ComboBoxCalendarEvents_SelectedValueChanged(comboBoxCalendarEvents, EventArgs.Empty);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves the end date by the stored duration so the span is kept. Example: stored start 3
        /// Mar 10:00 and end 3 Mar 11:00 give about 0.04 days; picking 7 Mar as start sets the end
        /// picker to 7 Mar, and only its date part is used afterwards.
        /// </summary>
        private void DateTimePickerStartDate_ValueChanged(object sender, EventArgs e)
        {
            var endDate = dateTimePickerEndDate.Value.Date;

            if (_startDateTime.Date.CompareTo(endDate) <= 0)
            {
                // The end-date handler is detached so this programmatic change does not run its
                // checks.
                dateTimePickerEndDate.ValueChanged -= DateTimePickerEndDate_ValueChanged;

                var duration = _endDateTime.Subtract(_startDateTime).TotalDays;
                
                dateTimePickerEndDate.Value = dateTimePickerStartDate.Value.AddDays(duration);

                dateTimePickerEndDate.ValueChanged += DateTimePickerEndDate_ValueChanged;

                _startDateTime = GetDateTime(dateTimePickerStartDate.Value, dateTimePickerStartTime.Value);
                _endDateTime = GetDateTime(dateTimePickerEndDate.Value, dateTimePickerEndTime.Value);
            }
        }

        private void DateTimePickerEndDate_ValueChanged(object sender, EventArgs e)
        {
            var startDate = dateTimePickerStartDate.Value;
            var endDate = dateTimePickerEndDate.Value;

            // Compares full picker values; when the new end is before the start, the end picker is
            // put back to the last accepted end and nothing else changes.
            if (startDate.CompareTo(endDate) > 0)
            {
                dateTimePickerEndDate.ValueChanged -= DateTimePickerEndDate_ValueChanged;
                dateTimePickerEndDate.Value = _endDateTime;
                dateTimePickerEndDate.ValueChanged += DateTimePickerEndDate_ValueChanged;

                return;
            }

            _endDateTime = GetDateTime(dateTimePickerEndDate.Value, dateTimePickerEndTime.Value);

            // Same dates but an earlier end time: the end time becomes the start time plus one
            // minute rounded up to the half hour. Example: start 3 Mar 14:00 and end 3 Mar 13:00
            // give an end time of 14:30.
            if (_startDateTime.CompareTo(_endDateTime) > 0)
            {
                dateTimePickerEndTime.ValueChanged -= DateTimePickerEndTime_ValueChanged;

                _endDateTime = GetDateTime(dateTimePickerEndDate.Value, dateTimePickerStartTime.Value);
                _endDateTime = RoundUpDateTime(_endDateTime.AddMinutes(1), TimeSpan.FromMinutes(30));

                dateTimePickerEndTime.Value = _endDateTime;

                dateTimePickerEndTime.ValueChanged += DateTimePickerEndTime_ValueChanged;
            }
        }

        /// <summary>
        /// Shifts the end time by the same amount the start time moved, keeping the duration.
        /// Example: stored start 09:00, new start 10:30 gives -1.5 hours, so an end time of 10:00
        /// becomes 11:30.
        /// </summary>
        private void DateTimePickerStartTime_ValueChanged(object sender, EventArgs e)
        {
            var startTime = GetDateTime(DateTime.Today, dateTimePickerStartTime.Value);

            dateTimePickerEndTime.ValueChanged -= DateTimePickerEndTime_ValueChanged;

            // Only clock times are compared, both placed on today's date, so the shift ignores the
            // picker dates.
            var newStartTime = GetDateTime(DateTime.Today, _startDateTime);
            var duration = newStartTime.Subtract(startTime).TotalHours;

            dateTimePickerEndTime.Value = dateTimePickerEndTime.Value.AddHours(-duration);

            _startDateTime = GetDateTime(dateTimePickerStartDate.Value, dateTimePickerStartTime.Value);
            _endDateTime = GetDateTime(dateTimePickerEndDate.Value, dateTimePickerEndTime.Value);

            dateTimePickerEndTime.ValueChanged += DateTimePickerEndTime_ValueChanged;
        }

        /// <summary>
        /// An end time earlier than the start time is accepted only when the end date is after the
        /// start date. Example: start 3 Mar 10:00 and end 3 Mar 09:00 reverts to the stored end,
        /// while an end on 4 Mar at 09:00 is kept.
        /// </summary>
        private void DateTimePickerEndTime_ValueChanged(object sender, EventArgs e)
        {
            var startTime = GetDateTime(DateTime.Today, dateTimePickerStartTime.Value);
            var endTime = GetDateTime(DateTime.Today, dateTimePickerEndTime.Value);

            if (startTime.CompareTo(endTime) > 0)
            {
                if (dateTimePickerStartDate.Value.Date.CompareTo(dateTimePickerEndDate.Value.Date) >= 0)
                {
                    dateTimePickerEndTime.ValueChanged -= DateTimePickerEndTime_ValueChanged;
                    dateTimePickerEndTime.Value = _endDateTime;
                    dateTimePickerEndTime.ValueChanged += DateTimePickerEndTime_ValueChanged;

                    return;
                }
            }

            _endDateTime = GetDateTime(dateTimePickerEndDate.Value, dateTimePickerEndTime.Value);
        }

        private void DataGridViewEvents_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);

                var calendar = comboBoxCalendarEvents.SelectedItem as O365Management.Classes.OData.Calendar;
                // The row index selects from the bound list, so the grid must be bound to a List
                // of IEventData; a header double-click gives index -1, which throws and is
                // swallowed by the empty catch.
                var calendarEvent = ((List<IEventData>)dataGridViewEvents.DataSource)[e.RowIndex];

                if (calendarEvent != null && calendar != null)
                {
                    calendarEvent.CalendarID = calendar.Id;
                }

                if (string.IsNullOrEmpty(calendarEvent.WebLink))
                {
                    // The unescaped web-app address is used as a composite format with the event
                    // id as argument 0; in the escaped id '-' becomes %2F and '_' becomes %2B, so
                    // an id AB-c_d becomes AB%2Fc%2Bd.
                    var url = Uri.UnescapeDataString(((O365Management.WebBrowserApp)O365Management.CreateWebBrowserApp(DriveManagement.Interfaces.AppTypes.Event)).uriNavigate.AbsoluteUri);

                    calendarEvent.WebLink = string.Format(url, Uri.EscapeDataString(calendarEvent.EventID).Replace("-", "%2F").Replace("_", "%2B"));
                }

                // Verifies the event against the server first; a deleted event is removed from the
                // list and reported in a message box before the open notification is still sent.
                CheckCalendarEvent(calendarEvent);

                var parameters = new Params();

                parameters.Items.Add(calendarEvent);

                NotifyEventHandler.SendEvent("OpenCalendarEvent", parameters);

                // The status is read after the notification, so an event whose status is Unlinked
                // at that point is taken out of the changed list.
                if (calendarEvent.Status == EventDataStatus.Unlinked)
                {
                    ChangedCalendarEvents.Remove(calendarEvent);
                }
            }
            catch
            {
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }

        private void ButtonCalendar_Click(object sender, EventArgs e)
        {
            try
            {
                // The calendar web-app address goes to the parent as the only parameter; any
                // failure is ignored and nothing is opened.
                var appWeb = (O365Management.WebBrowserApp)O365Management.CreateWebBrowserApp(DriveManagement.Interfaces.AppTypes.Calendar);
                var parameters = new Params();

                parameters.Items.Add(appWeb.uriNavigate.AbsoluteUri);

                NotifyEventHandler.SendEvent("OpenCalendar", parameters);
            }
            catch
            {
            }
        }

        private void DataGridViewEvents_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                var events = CalendarEvents;

                // Clears the arrow on the previously sorted column before the new one is drawn.
                if (_lastSortedColumnIndex != -1)
                {
                    dataGridViewEvents.Columns[_lastSortedColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Clicking the same header again flips the direction; a different header starts
                // ascending. Example: Start, Start, Subject gives Start ascending, Start
                // descending, Subject ascending.
                if (_lastSortedColumnIndex == e.ColumnIndex)
                {
                    _lastSortedColumnAscending = !_lastSortedColumnAscending;
                }
                else
                {
                    _lastSortedColumnAscending = true;
                }

                _lastSortedColumnIndex = e.ColumnIndex;

                // Sorts CalendarEvents in place; any column other than the two date columns sorts
                // by subject.
                events.Sort(delegate (IEventData x, IEventData y)
                {
                    if (e.ColumnIndex == columnEventEndDateTime.Index)
                    {
                        if (!_lastSortedColumnAscending)
                        {
                            return y.EndDateTime.CompareTo(x.EndDateTime);
                        }

                        return x.EndDateTime.CompareTo(y.EndDateTime);
                    }

                    if (e.ColumnIndex == columnEventStartDateTime.Index)
                    {
                        if (!_lastSortedColumnAscending)
                        {
                            return y.StartDateTime.CompareTo(x.StartDateTime);
                        }

                        return x.StartDateTime.CompareTo(y.StartDateTime);
                    }

                    if (!_lastSortedColumnAscending)
                    {
                        return y.Subject.CompareTo(x.Subject);
                    }

                    return x.Subject.CompareTo(y.Subject);
                });

                // Setting null first forces the grid to reread the list, since the same list
                // instance is assigned again.
                dataGridViewEvents.DataSource = null;
                dataGridViewEvents.DataSource = events;
                dataGridViewEvents.Columns[_lastSortedColumnIndex].HeaderCell.SortGlyphDirection = _lastSortedColumnAscending ? SortOrder.Ascending : SortOrder.Descending;
            }
            catch
            {
            }
        }

        private List<O365Management.Classes.OData.Calendar> LoadCalendars()
        {
            // Blocking call to the server; the result is cast to the concrete calendars type and
            // copied to a list.
            return ((O365Management.Classes.OData.Calendars)O365Management.GetCalendars()).Data.ToList();
        }

        private void RefreshCalendars()
        {
            // Returns at once while any operation holds the wait cursor, so a refresh click during
            // the startup load is dropped.
            if (_loadingCalendars)
            {
                return;
            }

            try
            {
                SetCursor(Cursors.WaitCursor);

                SetMessageToast(_messageToastInfo, "Obteniendo calendarios...");

                var calendars = LoadCalendars();

                SetCalendars(calendars);

                SetMessageToast(_messageToastInfo, null);
            }
            catch (Exception ex)
            {
                // The error is mapped to a user message and shown in the warning toast; the info
                // toast is hidden first so only the warning remains.
                var error = CheckO365Exception(ex);

                SetMessageToast(_messageToastInfo, null);

                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Relies on ValidateData having filled _data; start and end are sent as formatted strings
        /// built from the local date and time values.
        /// </summary>
        private void CreateEvent()
        {
            try
            {
                var e = new O365Management.Classes.OData.Event
                {
                    Subject = _data.Subject,
                    IsAllDay = _data.IsAllDay,
                    Start = global::Sage.O365Management.Classes.OData.DateTimeTimeZone.CreateDateTimeTimeZone(string.Format("{0:yyyy/MM/dd HH:mm:ss}", _data.StartDateTime)),
                    End = global::Sage.O365Management.Classes.OData.DateTimeTimeZone.CreateDateTimeTimeZone(string.Format("{0:yyyy/MM/dd HH:mm:ss}", _data.EndDateTime)),
                    Body = new O365Management.Classes.OData.ItemBody(),
                    Location = new O365Management.Classes.OData.Location(),
                    Recurrence = null,
                    Type = global::Sage.O365Management.Classes.OData.EventType.SingleInstance,
                };

                e.Body.ContentType = global::Sage.O365Management.Classes.OData.BodyType.Html;
                e.Body.Content = _data.Description;
                e.Location.DisplayName = _data.Location;

                if (_data.IsAllDay)
                {
                    // When Equals reports start and end equal for an all-day event, the end is
                    // moved one day later. Example: 5 Mar 00:00 to 5 Mar 00:00 is sent as 5 Mar to
                    // 6 Mar.
                    if (e.Start.Equals(e.End))
                    {
                        e.End = global::Sage.O365Management.Classes.OData.DateTimeTimeZone.CreateDateTimeTimeZone(string.Format("{0:yyyy/MM/dd HH:mm:ss}", Convert.ToDateTime(e.End.DateTime).AddDays(1)));
                    }
                }

                // Attendees are added only when the text is not blank, taken from GetAttendees on
                // the data object.
                if (!string.IsNullOrWhiteSpace(_data.Attendees))
                {
                    foreach (var attendee in _data.GetAttendees())
                    {
                        e.Attendees.Add(attendee);
                    }
                }

                var res = (O365Management.Classes.OData.Event)O365Management.CreateEvent(e, _data.CalendarID);

                // The server-assigned id is kept in the data object after the dialog closes.
                _data.EventID = res.Id;
            }
            catch (Exception error)
            {
                // Rethrows with the mapped message so ButtonOK_Click shows readable text instead
                // of the raw server message.
                throw new Exception(CheckO365Exception(error));
            }
        }

        private void SetDateTime(bool enabled)
        {
            // All four handlers are detached so the assignments below do not trigger each other's
            // corrections; they are attached again at the end.
            dateTimePickerStartDate.ValueChanged -= DateTimePickerStartDate_ValueChanged;
            dateTimePickerEndDate.ValueChanged -= DateTimePickerEndDate_ValueChanged;
            dateTimePickerStartTime.ValueChanged -= DateTimePickerStartTime_ValueChanged;
            dateTimePickerEndTime.ValueChanged -= DateTimePickerEndTime_ValueChanged;

            var now = DateTime.Now;

            dateTimePickerStartDate.Value = _startDateTime.Date;
            // Timed events start at the current time rounded up to the next half hour, for example
            // 09:10 gives 09:30; all-day events use midnight.
            dateTimePickerStartTime.Value = enabled ? RoundUpDateTime(now, TimeSpan.FromMinutes(30)) : _startDateTime.Date;
            // Adding one minute before rounding forces the end past the start even when the start
            // already sits on a half hour, so 10:30 gives an end of 11:00 rather than 10:30. An end
            // that rounds past midnight (23:30 gives 00:00) falls on the next day.
            now = RoundUpDateTime(dateTimePickerStartTime.Value.AddMinutes(1), TimeSpan.FromMinutes(30));
            // The day difference between the rounded end time and the start time value is added to
            // the stored end date; all-day events keep the stored end date.
            dateTimePickerEndDate.Value = enabled ? _endDateTime.Date.AddDays((now.Date - dateTimePickerStartTime.Value.Date).Days) : _endDateTime.Date;
            dateTimePickerEndTime.Value = enabled ? now : _endDateTime.Date;
            _startDateTime = GetDateTime(dateTimePickerStartDate.Value, dateTimePickerStartTime.Value);
            _endDateTime = GetDateTime(dateTimePickerEndDate.Value, dateTimePickerEndTime.Value);

            dateTimePickerStartDate.ValueChanged += DateTimePickerStartDate_ValueChanged;
            dateTimePickerEndDate.ValueChanged += DateTimePickerEndDate_ValueChanged;
            dateTimePickerStartTime.ValueChanged += DateTimePickerStartTime_ValueChanged;
            dateTimePickerEndTime.ValueChanged += DateTimePickerEndTime_ValueChanged;
        }

        /// <summary>
        /// Integer ceiling division on ticks: 09:10 with 30 minutes gives 09:30, while 09:30 stays
        /// 09:30; the Kind of the input is kept.
        /// </summary>
        private DateTime RoundUpDateTime(DateTime dateTime, TimeSpan timeSpan)
        {
            return new DateTime((dateTime.Ticks + timeSpan.Ticks - 1) / timeSpan.Ticks * timeSpan.Ticks, dateTime.Kind);
        }

        /// <summary>
        /// Takes the date from the first value and only hour and minute from the second, so seconds
        /// are dropped. Example: 5 Mar 13:00 and 1 Jan 09:45:30 give 5 Mar 09:45.
        /// </summary>
        private DateTime GetDateTime(DateTime date, DateTime time)
        {
            var result = date.Date;

            result = result.AddHours(time.Hour);
            result = result.AddMinutes(time.Minute);

            return result;
        }

        private void ValidateData()
        {
            // Calendar and subject are checked before any field is copied, so these failures leave
            // _data unchanged.
            if (comboBoxCalendar.SelectedItem == null)
            {
                throw new Exception("Debe seleccionar un calendario.");
            }

            if (string.IsNullOrEmpty(textBoxSubject.Text.Trim()))
            {
                throw new Exception("No ha informado el asunto.");
            }

            _data.CalendarID = (comboBoxCalendar.SelectedItem as O365Management.Classes.OData.Calendar).Id;
            _data.Subject = textBoxSubject.Text.Trim();
            _data.Location = textBoxLocation.Text.Trim();
            _data.StartDateTime = GetDateTime(dateTimePickerStartDate.Value, dateTimePickerStartTime.Value);
            _data.EndDateTime = GetDateTime(dateTimePickerEndDate.Value, dateTimePickerEndTime.Value);
            _data.IsAllDay = checkBoxAllDay.Checked;
            _data.Description = textBoxDescription.Text.Trim();
            _data.Attendees = CalendarFormData.ParseAttendees(textBoxAttendees.Text.Trim());

            // Checked after the copy, so on this failure _data already holds the new values; equal
            // start and end pass.
            if (_data.StartDateTime.CompareTo(_data.EndDateTime) > 0)
            {
                throw new Exception("La fecha de finalización especificada es anterior a la fecha de inicio.");
            }
        }

        /// <summary>
        /// Invoke blocks the background caller until the UI thread has applied the cursor.
        /// </summary>
        private void SetCursor(Cursor cursor)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Cursor>(SetCursor), new object[] { cursor });
            }
            else
            {
                Cursor = cursor;
                // This is the only place the busy flag is written: true for the wait cursor, false
                // for any other.
                _loadingCalendars = cursor == Cursors.WaitCursor;
            }
        }

        private void SetCalendars(List<O365Management.Classes.OData.Calendar> calendars)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<List<O365Management.Classes.OData.Calendar>>(SetCalendars), new object[] { calendars });
            }
            else
            {
                try
                {
                    // Detached while the data sources change, because binding moves the selection
                    // and would otherwise fire an events load; the finally block reattaches it
                    // even on failure.
                    comboBoxCalendarEvents.SelectedValueChanged -= ComboBoxCalendarEvents_SelectedValueChanged;

                    comboBoxCalendar.DataSource = calendars;
                    comboBoxCalendar.DisplayMember = "Name";
                    comboBoxCalendar.ValueMember = "Id";

                    comboBoxCalendarEvents.DataSource = calendars;
                    comboBoxCalendarEvents.DisplayMember = "Name";
                    comboBoxCalendarEvents.ValueMember = "Id";

                    // The stored id is matched case-insensitively and then cleared, so it
                    // preselects only once; an id with no match is cleared too.
                    if (!string.IsNullOrEmpty(_data.CalendarID))
                    {
                        var calendar = calendars.Find(x => string.Compare(_data.CalendarID, x.Id, true) == 0);

                        if (calendar != null)
                        {
                            comboBoxCalendar.SelectedItem = calendar;
                        }

                        _data.CalendarID = "";
                    }

                    // Calendars loaded while another tab is showing leave the events load pending
                    // until the events tab opens.
                    if (!tabControl.SelectedTab.Equals(tabPageEvents))
                    {
                        _pendingRefreshEvents = true;
                    }
                }
                catch
                {
                }
                finally
                {
                    comboBoxCalendarEvents.SelectedValueChanged += ComboBoxCalendarEvents_SelectedValueChanged;
                }
            }
        }

        private O365Management.Classes.OData.Event GetCalendarEvent(string eventID)
        {
            try
            {
                return (O365Management.Classes.OData.Event)O365Management.GetEvent(eventID);
            }
            catch (Exception ex)
            {
                // Returns null only when the mapped message is empty, which CheckCalendarEvent
                // treats as a deleted event; every other failure is rethrown.
                if (string.IsNullOrEmpty(CheckO365Exception(ex)))
                {
                    return null;
                }

                throw ex;
            }
        }

        /// <summary>
        /// Runs on a background task, started by OnActivated and after an events load; it works on
        /// the list currently bound to the grid and skips while the busy flag is set.
        /// </summary>
        private void CheckCalendarEvents()
        {
            if (_loadingCalendars)
            {
                return;
            }

            try
            {
                var count = 0;
                var events = (List<IEventData>)dataGridViewEvents.DataSource;

                if (events != null)
                {
                    SetCursor(Cursors.WaitCursor);

                    SetMessageToast(_messageToastInfo, "Sincronizando eventos...");

                    // Iterates over a copy because CheckCalendarEvent may remove deleted events
                    // from CalendarEvents during the loop.
                    events.ToList().ForEach(delegate (IEventData e) 
                    {
                        // Passing false suppresses per-event message boxes and grid redraws; a
                        // single rebind follows when anything changed.
                        CheckCalendarEvent(e, false);
                        if (e.Status == EventDataStatus.Updated || e.Status == EventDataStatus.Deleted)
                        {
                            count++;
                        }
                    });
                }

                // Events marked Updated or Deleted are counted, and the rebind happens only then;
                // otherwise the info toast is just hidden.
                if (count > 0)
                {
                    SetMessageToast(_messageToastInfo, string.Format("{0} eventos actualizados", count));

                    UpdateCalendarEvents(CalendarEvents);
                }
                else
                {
                    SetMessageToast(_messageToastInfo, null);
                }
            }
            catch (Exception ex)
            {
                var error = CheckO365Exception(ex);

                SetMessageToast(_messageToastInfo, null);

                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// A missing server event is marked Deleted, recorded and removed from CalendarEvents; an
        /// existing one is compared on subject, start and end, and on any difference it is marked
        /// Updated and takes the server's values.
        /// </summary>
        private void CheckCalendarEvent(IEventData calendarEvent, bool refresh = true)
        {
            var e = GetCalendarEvent(calendarEvent.EventID);

            if (e == null)
            {
                calendarEvent.Status = EventDataStatus.Deleted;

                AddChangedCalendarEvent(calendarEvent);

                CalendarEvents.Remove(calendarEvent);

                if (refresh)
                {
                    MessageBox.Show(string.Format("El evento '{0}' no existe.", calendarEvent.Subject), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    dataGridViewEvents.DataSource = null;
                    dataGridViewEvents.DataSource = CalendarEvents;
                }

                return;
            }

            DateTime start;

            // A one-day all-day event ends at the next midnight on the server; its end is set to
            // its start so it compares equal to a local event whose start and end are the same.
            // Example: 5 Mar to 6 Mar becomes 5 Mar to 5 Mar.
            if (e.IsAllDay.Value)
            {
                start = Convert.ToDateTime(e.Start.DateTime);

                if (start.CompareTo(Convert.ToDateTime(e.End.DateTime).AddDays(-1)) == 0)
                {
                    e.End = e.Start;
                }
            }

            // Subjects are compared ignoring case, so a change only in letter case does not mark
            // the event updated.
            if (string.Compare(calendarEvent.Subject, e.Subject, true) != 0 ||
                calendarEvent.StartDateTime.CompareTo(Convert.ToDateTime(e.Start.DateTime)) != 0 ||
                calendarEvent.EndDateTime.CompareTo(Convert.ToDateTime(e.End.DateTime)) != 0)
            {
                calendarEvent.Status = EventDataStatus.Updated;

                AddChangedCalendarEvent(calendarEvent);

                calendarEvent.Subject = e.Subject;
                calendarEvent.StartDateTime = Convert.ToDateTime(e.Start.DateTime);
                calendarEvent.EndDateTime = Convert.ToDateTime(e.End.DateTime);

                if (refresh)
                {
                    dataGridViewEvents.Refresh();
                }
            }
        }

        /// <summary>
        /// Only the first event seen with a given id is kept, compared ignoring case.
        /// </summary>
        private void AddChangedCalendarEvent(IEventData calendarEvent)
        {
            if (ChangedCalendarEvents.Find(x => string.Compare(x.EventID, calendarEvent.EventID, true) == 0) == null)
            {
                ChangedCalendarEvents.Add(calendarEvent);
            }
        }

        private void SetMessageToast(MessageToast messageToast, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<MessageToast, string>(SetMessageToast), new object[] { messageToast, message });
            }
            else
            {
                // Null or empty text hides the toast; any other text shows it.
                if (string.IsNullOrEmpty(message))
                {
                    messageToast.Hide();
                }
                else
                {
                    messageToast.Show(message);

                    // Pumps pending messages so the toast paints even while the UI thread is busy,
                    // then pauses 250 ms, which delays every caller that shows a toast.
                    System.Windows.Forms.Application.DoEvents();

                    Thread.Sleep(250);
                }
            }
        }

        private void UpdateCalendarEvents(List<IEventData> events)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<List<IEventData>>(UpdateCalendarEvents), new object[] { events });
            }
            else
            {
                // Unbinding first makes the grid reread the list even when the same instance is
                // passed again; null leaves the grid empty.
                dataGridViewEvents.DataSource = null;

                if (events != null)
                {
                    dataGridViewEvents.DataSource = events;
                    labelEventsCount.Text = string.Format("{0} eventos encontrados", events.Count);
                }
                else
                {
                    labelEventsCount.Text = "0 eventos encontrados";
                }
            }
        }

        private string CheckO365Exception(Exception error)
        {
            // Returns the original message unless one of the checks below matches; a null message
            // becomes an empty string.
            string result = error.Message ?? "";

            // HTTP request failures, direct or inner, map to the no-connection text whatever their
            // message; the specific server messages are checked only after that.
            if (result.IndexOf("resolve") > 0 ||
                result.IndexOf("BaseAddress") > 0 ||
                error is System.Net.Http.HttpRequestException ||
                error.InnerException is System.Net.Http.HttpRequestException)
            {
                result = "Parece que no hay conexión a Internet o no es posible conectar con Microsoft 365.";
            }
            else if (result.IndexOf("At least one recipient isn't valid.", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                result = "Uno de los asistentes informados no es válido.";
            }
            else if (result.IndexOf("Your request can't be completed. Read-only calendars can't be modified.", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                result = "No es posible crear el evento porque el calendario no es modificable.";
            }
            else if (error is System.InvalidOperationException && result.IndexOf("object was not found", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                result = "Objeto de Microsoft 365 no encontrado.";
            }

            return result;
        }

        /// <summary>
        /// Each activation starts a background check of the listed events against the server; a
        /// check already holding the wait cursor makes the new one return at once.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            var task = new Task(CheckCalendarEvents);

            task.Start();
        }
    }
}
